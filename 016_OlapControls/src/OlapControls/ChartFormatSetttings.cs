using System.ComponentModel.Design;
using BraneTiaUI;

namespace OlapControls
{
	public class ChartFormatSetttings
	{
		private bool m_ChartAreaFillVisible = true;
		private int m_ChartAreaFillColor = -1;
		private bool m_ChartAreaBorderVisible = true;
		private int m_ChartAreaBorderColor = -1;
		private bool m_PlotAreaFillVisible = true;
		private int m_PlotAreaFillColor = -1;
		private bool m_PlotAreaBorderVisible = true;
		private int m_PlotAreaBorderColor = -1;
		private bool m_LegendFillVisible = true;
		private int m_LegendFillColor = -1;
		private bool m_LegendBorderVisible = true;
		private int m_LegendBorderColor = -1;
		private TextSettings m_legendTextSettings = new TextSettings("Arial",8);
		private bool m_hasLegendTitle = false;
		private TextSettings m_legendTitleTextSettings = new TextSettings("Arial",8);
		private double m_gapWidth = 20;
		private double m_bubbleSize = 100;

		public ChartFormatSetttings()
		{
			SetDefaults();
		}

		private void SetDefaults()
		{
			if(UserSettings.Instance.ChartBorder == -1)
			{
				m_ChartAreaBorderVisible = false;
				m_ChartAreaBorderColor = -1;				
			}
			else
			{
				m_ChartAreaBorderVisible = true;
				m_ChartAreaBorderColor = UserSettings.Instance.ChartBorder;
			}
			
			if(UserSettings.Instance.ChartFill == -1)
			{
				m_ChartAreaFillVisible = false;
				m_ChartAreaFillColor = -1;
			}
			else
			{
				m_ChartAreaFillVisible = true;
				m_ChartAreaFillColor = UserSettings.Instance.ChartFill;
			}
						
			if(UserSettings.Instance.PlotAreaBorder == -1)
			{
				m_PlotAreaBorderVisible = false;
				m_PlotAreaBorderColor = -1;				
			}
			else
			{
				m_PlotAreaBorderVisible = true;
				m_PlotAreaBorderColor = UserSettings.Instance.PlotAreaBorder;
			}

			if(UserSettings.Instance.PlotAreaFill == -1)
			{
				m_PlotAreaFillVisible = false;
				m_PlotAreaFillColor = -1;				
			}
			else
			{
				m_PlotAreaFillVisible = true;
				m_PlotAreaFillColor = UserSettings.Instance.PlotAreaFill;
			}
			
			if(UserSettings.Instance.LegendBorder == -1)
			{
				m_LegendBorderVisible = false;
				m_LegendBorderColor = -1;				
			}
			else
			{
				m_LegendBorderVisible = true;
				m_LegendBorderColor = UserSettings.Instance.LegendBorder;
			}
			
			if(UserSettings.Instance.LegendFill == -1)
			{
				m_LegendFillVisible = false;
				m_LegendFillColor = -1;				
			}
			else
			{
				m_LegendFillVisible = true;
				m_LegendFillColor = UserSettings.Instance.LegendFill;
			}			
		}

		/// <summary>
		/// Visible when defining the chart fill
		/// </summary>
		public bool ChartAreaFillVisible
		{
			get { return(m_ChartAreaFillVisible); }
			set { m_ChartAreaFillVisible = value; }
		}

		/// <summary>
		/// Determines chart fill colors
		/// </summary>
		public int ChartAreaFillColor
		{
			get { return(m_ChartAreaFillColor); }
			set { m_ChartAreaFillColor = value; }
		}

		/// <summary>
		/// Returns a valid color for the chart fill.  If no chart fill color is set, then it returns
		/// a default fill color.
		/// </summary>
		public int ValidChartAreaFillColor
		{
			get 
			{ 
				if (m_ChartAreaFillColor == -1)
				{
					return(11);
				}
				else
				{
					return(m_ChartAreaFillColor);
				}
			}
		}
		
		/// <summary>
		/// Visible when defining the chart border
		/// </summary>
		public bool ChartAreaBorderVisible
		{
			get { return(m_ChartAreaBorderVisible); }
			set { m_ChartAreaBorderVisible = value; }
		}

		/// <summary>
		/// Determines chart border colors
		/// </summary>
		public int ChartAreaBorderColor
		{
			get { return(m_ChartAreaBorderColor); }
			set { m_ChartAreaBorderColor = value; }
		}

		/// <summary>
		/// Returns a valid color for the chart border.  If no chart border color is set, then it returns
		/// a default border color.
		/// </summary>
		public int ValidChartAreaBorderColor
		{
			get 
			{ 
				if (m_ChartAreaBorderColor == -1)
				{
					return(15);
				}
				else
				{
					return(m_ChartAreaBorderColor);
				}
			}
		}

		/// <summary>
		/// Visible when defining the plot area fill
		/// </summary>
		public bool PlotAreaFillVisible
		{
			get { return(m_PlotAreaFillVisible); }
			set { m_PlotAreaFillVisible = value; }
		}

		/// <summary>
		/// Determines plot area fill colors
		/// </summary>
		public int PlotAreaFillColor
		{
			get { return(m_PlotAreaFillColor); }
			set { m_PlotAreaFillColor = value; }
		}

		/// <summary>
		/// Returns a valid color for the plot area fill.  If no plot area fill color is set, then it returns
		/// a default fill color.
		/// </summary>
		public int ValidPlotAreaFillColor
		{
			get 
			{ 
				if (m_PlotAreaFillColor == -1)
				{
					return(11);
				}
				else
				{
					return(m_PlotAreaFillColor);
				}
			}
		}

		/// <summary>
		/// Visible when defining the plot area border
		/// </summary>
		public bool PlotAreaBorderVisible
		{
			get { return(m_PlotAreaBorderVisible); }
			set { m_PlotAreaBorderVisible = value; }
		}

		/// <summary>
		/// Determines plot area border colors
		/// </summary>
		public int PlotAreaBorderColor
		{
			get { return(m_PlotAreaBorderColor); }
			set { m_PlotAreaBorderColor = value; }
		}

		/// <summary>
		/// Returns a valid color for the plot area border.  If no plot area border color is set, then it returns
		/// a default border color.
		/// </summary>
		public int ValidPlotAreaBorderColor
		{
			get 
			{ 
				if (m_PlotAreaBorderColor == -1)
				{
					return(15);
				}
				else
				{
					return(m_PlotAreaBorderColor);
				}
			}
		}

		/// <summary>
		/// Visible when defining the Legend fill
		/// </summary>
		public bool LegendFillVisible
		{
			get { return(m_LegendFillVisible); }
			set { m_LegendFillVisible = value; }
		}

		/// <summary>
		/// Determines Legend fill colors
		/// </summary>
		public int LegendFillColor
		{
			get { return(m_LegendFillColor); }
			set { m_LegendFillColor = value; }
		}

		/// <summary>
		/// Returns a valid color for the legend fill.  If no legend fill color is set, then it returns
		/// a default fill color.
		/// </summary>
		public int ValidLegendFillColor
		{
			get 
			{ 
				if (m_LegendFillColor == -1)
				{
					return(11);
				}
				else
				{
					return(m_LegendFillColor);
				}
			}
		}

		/// <summary>
		/// Visible when defining the Legend border
		/// </summary>
		public bool LegendBorderVisible
		{
			get { return(m_LegendBorderVisible); }
			set { m_LegendBorderVisible = value; }
		}

		/// <summary>
		/// Determines Legend border colors
		/// </summary>
		public int LegendBorderColor
		{
			get { return(m_LegendBorderColor); }
			set { m_LegendBorderColor = value; }
		}

		/// <summary>
		/// Returns a valid color for the legend border.  If no legend border color is set, then it returns
		/// a default border color.
		/// </summary>
		public int ValidLegendBorderColor
		{
			get 
			{ 
				if (m_LegendBorderColor == -1)
				{
					return(15);
				}
				else
				{
					return(m_LegendBorderColor);
				}
			}
		}

		/// <summary>
		/// Gets or sets the legend display text settings.
		/// </summary>				
		public TextSettings LegendTextSettings
		{
			get { return(m_legendTextSettings); }
			set { m_legendTextSettings = value; }
		}

		/// <summary>
		/// Gets or sets the legend title display.
		/// </summary>
		public bool HasLegendTitle
		{
			get { return(m_hasLegendTitle); }
			set { m_hasLegendTitle = value; }
		}

		/// <summary>
		/// Gets or sets the legend title display text settings.
		/// </summary>
		public TextSettings LegendTitleTextSettings
		{
			get { return(m_legendTitleTextSettings); }
			set { m_legendTitleTextSettings = value; }
		}

		/// <summary>
		/// Gets or sets the gap width.
		/// </summary>
		public double GapWidth
		{
			get { return(m_gapWidth); }
			set { m_gapWidth = value; }
		}

		/// <summary>
		/// Gets or sets the bubble size.
		/// </summary>
		public double BubbleSize
		{
			get { return(m_bubbleSize); }
			set { m_bubbleSize = value; }
		}
	}
}
