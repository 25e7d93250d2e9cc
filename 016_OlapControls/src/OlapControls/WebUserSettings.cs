/*
 * Holds chart and table formatting preferences for web reports as public fields whose defaults
 * come from their initializers. The constructor adds nothing, so a new instance carries exactly
 * those defaults, and callers read and write the fields directly.
 */
using System.Drawing;

namespace OlapControls
{
	public class WebUserSettings
	{
		public int AxesAndTickMarks=0;
		public int BarBorder=0;
		public int BarFill1=0;
		public int BarFill2=0;
		public int BarFill3=0;
		public int BarFill4=0;
		public int BarFill5=0;
		public int BarFill6=0;
		public int ChartBorder=0;
		public int ChartFill=0;
		/// <summary>
		/// The custom colours are stored as long, while every other colour field is an int.
		/// </summary>
		public long CustomColor1=0;
		public long CustomColor2=0;
		public long CustomColor3=0;
		public long CustomColor4=0;
		/// <summary>
		/// Point is a struct, so this starts at (0, 0) rather than null.
		/// </summary>
		public Point FormatBodersPosition; 
		public int GridLines=0;
		public int LegendBorder=0;
		public int LegendFill=0;
		public int Line1=0;
		public int Line2=0;
		public int Line3=0;
		public int Line4=0;
		public int Line5=0;
		public int Line6=0;
		public int LinePointColor=0;
		public int PlotAreaBorder=0;
		public int PlotAreaFill=0;
		public int PointFill1=0;
		public int PointFill2=0;
		public int PointFill3=0;
		public int PointFill4=0;
		public int PointFill5=0;
		public int PointFill6=0;
		public bool PointFillsVisible=false;
		public int TableBandColor=49;
		public int TableBandSize=2;
		public int TableGridColor=15;
		public TextSettings TableAxisLabels;
		public TextSettings Numbers;
		public TextSettings ChartTableAxisLabels;
		public int ChartTableRowAxisLabelDirection=90;
		public TextSettings TableFilter;
		public TextSettings TableDimensionCaption;
		/// <summary>
		/// This field has no initializer, so it stays null until a caller assigns a format string.
		/// </summary>
		public string TableNumberFormat;
		/// <summary>
		/// By default the captions of non-leaf row and column members are bold, but their data
		/// cells (the two fields below) are not.
		/// </summary>
		public bool TableFormatNonLeafRowMembersBold=true;
		public bool TableFormatNonLeafColumnMembersBold=true;
		public bool TableFormatNonLeafRowCellsBold=false;
		public bool TableFormatNonLeafColumnCellsBold=false;

		public WebUserSettings()
		{
			
		}
	}
}
