/*
 * Draws a pie by turning the renderer's values into running totals and painting nested sectors
 * clockwise from 12 o'clock. ValueRanges holds these totals, starting with 0. Its setter also
 * records the smallest and largest total in XMin and XMax, and Draw treats XMax as the full
 * circle. Colors come from the palette and cycle per slice. An empty color list falls back to a
 * single default color and forces monochrome mode, in which totals are read as fractions of a full
 * turn and the circle is outlined.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace BraneTia.Drawing
{
	/// <summary>
	/// Summary description for PieChart.
	/// </summary>
	public class PieChart : Chart
	{
		private bool monochrome_;
		private double[] valueRanges_;
		public double[] ValueRanges
		{
			get
			{
				return valueRanges_;
			}
			// XMin and XMax both start from the first element, so totals [0, 3, 5, 10] give 0 and
			// 10. A null array is stored, but XMin and XMax stay as they were.
			set
			{
				valueRanges_ = value;
				if(value == null)
				{
					return;
				}
				if(valueRanges_.Length>0)
				{
					XMin = XMax = (float)valueRanges_[0];
					foreach(double d in valueRanges_)
					{
						float f = (float)d;
						if(f>XMax)
						{
							XMax = (float)f;
						}
						if(f<XMin)
						{
							XMin = (float)f;
						}
					}
				}
			}
		}
		private List<Color> colors_;
		public List<Color> Colors
		{
			get
			{
				return colors_;
			}
			set
			{
				colors_ = value;
			}
		}
		/// <summary>
		/// Replaces the color list with a copy of the array and returns the count. A null array
		/// leaves the current list in place and returns 0.
		/// </summary>
		public int SetColorsFromArray(Color[] colors)
		{
			if(colors!=null)
			{
				colors_ = new List<Color>();
				foreach(Color color in colors)
				{
					colors_.Add(color);
				}
				return colors_.Count;
			}
			return 0;
		}

		public PieChart()
		{
			SetColorsFromArray(new Color[]{
											  Color.DarkBlue,
			Color.Bisque ,Color.LightBlue, Color.Aqua, Color.Aquamarine, Color.Azure});
		}
		public PieChart(SparkPieRenderer pieChartRenderer, int []excelPalette)
		{
			PlotAreaPadding = new Padding(0f);
			CopyValues(pieChartRenderer, excelPalette);
		}
		private void CopyValues(SparkPieRenderer pieChartRenderer, int[] excelPalette)
		{
			// Builds running totals with a leading zero. Abs makes negative values count by their
			// size, so [3, -2, 5] becomes [0, 3, 5, 10].
			double [] doubleValues  = new double[pieChartRenderer.Values.GetLength(0)+1];
			doubleValues[0]= 0;
			for(int index = 0; index<=pieChartRenderer.Values.GetUpperBound(0);index++)
			{
				doubleValues[index+1] = System.Math.Abs(pieChartRenderer.Values[index])+doubleValues[index];
			}

			ValueRanges = doubleValues;
			PlotAreaBackGroundColor = Color.White;
			PlotAreaPadding = new Padding(1,1,1,1);

			// A null result is replaced by an empty list so that the Count check below cannot
			// fail.
			Colors = PickerColor.IntArrayToMatchingColorList(pieChartRenderer.Colors, excelPalette); 
			if(colors_ == null)
			{
				colors_ = new List<Color>();
			}
			monochrome_ = pieChartRenderer.Monochrome;
			if(Colors.Count == 0)
			{
				Colors.Add(PickerColor.EmptyToDefault(Color.Empty));
				monochrome_ = true;
			}
			Size = pieChartRenderer.Size;;
		}
		private float referenceFontSize_ = 0;
		/// <summary>
		/// A positive size fixes a square plot area 1.6 times the font size, so 10 gives 16 by 16.
		/// Zero or less leaves any earlier fixed size in place.
		/// </summary>
		public override float ReferenceFontSize
		{
			get
			{
				return referenceFontSize_;
			}
			set
			{
				referenceFontSize_ = value;
				if(referenceFontSize_ >0)
				{
					FixedPlotAreaHeight = referenceFontSize_*1.6f;
					FixedPlotAreaWidth = FixedPlotAreaHeight;
				}
			}
		}

		public override void  Draw(System.Drawing.Graphics g)
		{
			// The plot area is drawn before the license check, so an expired license still returns
			// the background.
			DrawArea(g);
			if(ImageSettings.GetInstance().LicenseExpired())
			{
				return;
			}
			// Fewer than two entries means there were no values to draw.
			if(ValueRanges.Length<2)
			{
				return;
			}
			g.SmoothingMode =  System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			// Setting XMax to 1 on the chart makes totals read as fractions of a turn, so 0.25
			// sweeps 90 degrees.
			if(monochrome_)
			{
				XMax= 1;
			}
			// When every total is zero, no sectors are filled.
			if(XMax!=0 || XMin!=0 )
			{
				// Sectors are drawn from the largest total down, so each smaller one covers part
				// of the last. Totals [0, 3, 5, 10] give sweeps of 360, 180 and 108 degrees,
				// leaving visible slices of 108, 72 and 180 degrees.
				for (int index = ValueRanges.Length-1; index>0;index--)
				{
					double sweep = 360f/XMax*ValueRanges[index] ;
					// Slice index-1 takes its color modulo the list length, so with two colors the
					// third slice reuses the first.
					using(SolidBrush brush = new SolidBrush(Colors[(index-1)%Colors.Count]))
					{
						// Subtracting 1 keeps the right and bottom edges inside the plot area.
						g.FillPie(brush, 0, 0, PlotAreaWidth-1, PlotAreaHeight-1, -90, (float)sweep);
					}
				}
			}
			if(monochrome_)
			{
				// In monochrome mode the full circle is outlined in the first color, so the
				// unfilled part of the pie stays visible.
				using(Pen pen = new Pen(Colors[0%Colors.Count]))
				{
					g.DrawPie(pen, 0, 0, PlotAreaWidth-1, PlotAreaHeight-1, -90,  360f);
				}
			}
		}
	}
}
