/*
 * Turns each kind of sparkline renderer into a chart object and passes it to Imager for output.
 * Every overload builds one chart from the renderer and excelPalette, may set its plot background,
 * and returns the result of Imager.CreateAutoSizeBitmap, CreateInterpolatedBitmap or
 * CreateMetaFile. The overload that runs is picked by the renderer's static type. A few renderer
 * types need an extra choice first, such as the columns chart type or bar chart versus bullet
 * graph. In the background overloads, a negative color means white. Any other value is resolved
 * through PickerColor.IntToMatchingRGB against the same palette the chart was built with.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace BraneTia.Drawing
{
	/// <summary>
	/// Summary description for ChartImager.
	/// </summary>
	public class ChartImager
	{
		
		/// <summary>
		/// Summary description for GetBitmap.
		/// </summary>
		public static Bitmap GetBitmap(SparkColumnsRenderer renderer, float referenceFontSize, int[] excelPalette)
		{
			// Standard columns. The same ColumnsChart class also draws win/lose charts, so
			// ColumnsChartType must be set before imaging, or the wrong style would be drawn.
			ColumnsChart colChart = new ColumnsChart(renderer, excelPalette);
			colChart.ColumnsChartType = ColumnsChart.ColumnsChartTypeType.Standard;
			// CreateAutoSizeBitmap measures the chart at referenceFontSize and draws it at the
			// measured size. When the size is 0, it uses the chart's own Size instead.
			return Imager.CreateAutoSizeBitmap(colChart, referenceFontSize);
		}
		/// <summary>
		/// Same as the overload above, plus a plot background. For example, -1 gives Color.White,
		/// while 0 or above is looked up with PickerColor.IntToMatchingRGB in excelPalette.
		/// </summary>
		public static Bitmap GetBitmap(SparkColumnsRenderer renderer, float referenceFontSize, int[] excelPalette, int backgroundColor)
		{
			ColumnsChart colChart = new ColumnsChart(renderer, excelPalette);
			colChart.ColumnsChartType = ColumnsChart.ColumnsChartTypeType.Standard;

			// The background has to be assigned before CreateAutoSizeBitmap, because that call
			// draws the chart at once; setting it afterwards would have no effect on the returned
			// bitmap.
			if(backgroundColor < 0)
			{
				colChart.PlotAreaBackGroundColor = System.Drawing.Color.White;
			}
			else
			{
				colChart.PlotAreaBackGroundColor = PickerColor.IntToMatchingRGB(backgroundColor, excelPalette);
			}
			return Imager.CreateAutoSizeBitmap(colChart, referenceFontSize);
		}
		/// <summary>
		/// Line sparklines map to LineChart and need no type setting. The local name colChart holds
		/// a LineChart here.
		/// </summary>
		public static Bitmap GetBitmap(SparkLineRenderer renderer, float referenceFontSize, int[] excelPalette)
		{
			LineChart colChart = new LineChart(renderer, excelPalette);
			return Imager.CreateAutoSizeBitmap(colChart, referenceFontSize);
		}
		/// <summary>
		/// Background variant of the line overload, with the same negative-means-white rule.
		/// </summary>
		public static Bitmap GetBitmap(SparkLineRenderer renderer, float referenceFontSize, int[] excelPalette, int backgroundColor)
		{
			LineChart colChart = new LineChart(renderer, excelPalette);
			if(backgroundColor < 0)
			{
				colChart.PlotAreaBackGroundColor = System.Drawing.Color.White;
			}
			else
			{
				colChart.PlotAreaBackGroundColor = PickerColor.IntToMatchingRGB(backgroundColor, excelPalette);
			}
			return Imager.CreateAutoSizeBitmap(colChart, referenceFontSize);
		}

		/// <summary>
		/// Win/lose sparklines reuse ColumnsChart. Setting ColumnsChartType to WinLose is the only
		/// step that tells them apart from the standard columns overload.
		/// </summary>
		public static Bitmap GetBitmap(SparkWinLoseRenderer renderer, float referenceFontSize, int[] excelPalette)
		{
			ColumnsChart colChart = new ColumnsChart(renderer, excelPalette);
			colChart.ColumnsChartType = ColumnsChart.ColumnsChartTypeType.WinLose;
			return Imager.CreateAutoSizeBitmap(colChart, referenceFontSize);
		}
		/// <summary>
		/// Background variant of the win/lose overload. Type and background are both set before the
		/// single imaging call.
		/// </summary>
		public static Bitmap GetBitmap(SparkWinLoseRenderer renderer, float referenceFontSize, int[] excelPalette, int backgroundColor)
		{
			ColumnsChart colChart = new ColumnsChart(renderer, excelPalette);
			colChart.ColumnsChartType = ColumnsChart.ColumnsChartTypeType.WinLose;
			if(backgroundColor < 0)
			{
				colChart.PlotAreaBackGroundColor = System.Drawing.Color.White;
			}
			else
			{
				colChart.PlotAreaBackGroundColor = PickerColor.IntToMatchingRGB(backgroundColor, excelPalette);
			}
			return Imager.CreateAutoSizeBitmap(colChart, referenceFontSize);
		}
		/// <summary>
		/// A StandardGauge renderer is drawn as a plain BarChart, and any other BulletGraphType as
		/// a BulletGraph. Both branches end in the same auto-size imaging call.
		/// </summary>
		public static Bitmap GetBitmap(BulletGraphRenderer renderer, float referenceFontSize, int[] excelPalette)
		{
			if(renderer.BulletGraphType == BulletGraphRenderer.BulletGraphTypeType.StandardGauge)
			{
				BarChart barChart = new BarChart(renderer, excelPalette);
				return Imager.CreateAutoSizeBitmap(barChart, referenceFontSize);
			}
			else
			{
				BulletGraph barChart = new BulletGraph(renderer, excelPalette);
				return Imager.CreateAutoSizeBitmap(barChart, referenceFontSize);
			}
		}
		/// <summary>
		/// The background choice is repeated in each branch because the two branches build objects
		/// of different chart classes.
		/// </summary>
		public static Bitmap GetBitmap(BulletGraphRenderer renderer, float referenceFontSize, int[] excelPalette, int backgroundColor)
		{
			if(renderer.BulletGraphType == BulletGraphRenderer.BulletGraphTypeType.StandardGauge)
			{
				BarChart barChart = new BarChart(renderer, excelPalette);
				if(backgroundColor < 0)
				{
					barChart.PlotAreaBackGroundColor = System.Drawing.Color.White;
				}
				else
				{
					barChart.PlotAreaBackGroundColor = PickerColor.IntToMatchingRGB(backgroundColor, excelPalette);
				}
				return Imager.CreateAutoSizeBitmap(barChart, referenceFontSize);
			}
			else
			{
				BulletGraph barChart = new BulletGraph(renderer, excelPalette);
				if(backgroundColor < 0)
				{
					barChart.PlotAreaBackGroundColor = System.Drawing.Color.White;
				}
				else
				{
					barChart.PlotAreaBackGroundColor = PickerColor.IntToMatchingRGB(backgroundColor, excelPalette);
				}
				return Imager.CreateAutoSizeBitmap(barChart, referenceFontSize);
			}
		}
		/// <summary>
		/// Bar sparklines use BarChart, the same class that standard-gauge bullet renderers
		/// produce.
		/// </summary>
		public static Bitmap GetBitmap(SparkBarRenderer renderer, float referenceFontSize, int[] excelPalette)
		{
			BarChart barChart = new BarChart(renderer, excelPalette);
			return Imager.CreateAutoSizeBitmap(barChart, referenceFontSize);
		}
		/// <summary>
		/// Background variant for bar sparklines.
		/// </summary>
		public static Bitmap GetBitmap(SparkBarRenderer renderer, float referenceFontSize, int[] excelPalette, int backgroundColor)
		{
			BarChart barChart = new BarChart(renderer, excelPalette);
			if(backgroundColor < 0)
			{
				barChart.PlotAreaBackGroundColor = System.Drawing.Color.White;
			}
			else
			{
				barChart.PlotAreaBackGroundColor = PickerColor.IntToMatchingRGB(backgroundColor, excelPalette);
			}
			return Imager.CreateAutoSizeBitmap(barChart, referenceFontSize);
		}
		/// <summary>
		/// Box plots map one-to-one to BoxPlot with no further setup.
		/// </summary>
		public static Bitmap GetBitmap(SparkBoxPlotRenderer renderer, float referenceFontSize, int[] excelPalette)
		{
			BoxPlot boxPlot = new BoxPlot(renderer, excelPalette);
			return Imager.CreateAutoSizeBitmap(boxPlot, referenceFontSize);
		}
		/// <summary>
		/// Background variant for box plots.
		/// </summary>
		public static Bitmap GetBitmap(SparkBoxPlotRenderer renderer, float referenceFontSize, int[] excelPalette, int backgroundColor)
		{
			BoxPlot boxPlot = new BoxPlot(renderer, excelPalette);
			if(backgroundColor < 0)
			{
				boxPlot.PlotAreaBackGroundColor = System.Drawing.Color.White;
			}
			else
			{
				boxPlot.PlotAreaBackGroundColor = PickerColor.IntToMatchingRGB(backgroundColor, excelPalette);
			}
			return Imager.CreateAutoSizeBitmap(boxPlot, referenceFontSize);
		}
		/// <summary>
		/// The PieChart constructor already sets a white plot background, so this overload yields
		/// white without being asked.
		/// </summary>
		public static Bitmap GetBitmap(SparkPieRenderer renderer, float referenceFontSize, int[] excelPalette)
		{
			PieChart pieChart = new PieChart(renderer, excelPalette);
			return Imager.CreateAutoSizeBitmap(pieChart, referenceFontSize);
		}
		/// <summary>
		/// Background variant for pies. The value set here replaces the white that the PieChart
		/// constructor assigns.
		/// </summary>
		public static Bitmap GetBitmap(SparkPieRenderer renderer, float referenceFontSize, int[] excelPalette, int backgroundColor)
		{
			PieChart pieChart = new PieChart(renderer, excelPalette);
			if(backgroundColor < 0)
			{
				pieChart.PlotAreaBackGroundColor = System.Drawing.Color.White;
			}
			else
			{
				pieChart.PlotAreaBackGroundColor = PickerColor.IntToMatchingRGB(backgroundColor, excelPalette);
			}
			return Imager.CreateAutoSizeBitmap(pieChart, referenceFontSize);
		}
		/// <summary>
		/// Axis sparklines map to AxisChart with no further setup.
		/// </summary>
		public static Bitmap GetBitmap(SparkAxisRenderer renderer, float referenceFontSize, int[] excelPalette)
		{
			AxisChart axisChart = new AxisChart(renderer, excelPalette);
			
			return Imager.CreateAutoSizeBitmap(axisChart, referenceFontSize);
		}
		
		/// <summary>
		/// Background variant for axis charts.
		/// </summary>
		public static Bitmap GetBitmap(SparkAxisRenderer renderer, float referenceFontSize, int[] excelPalette, int backgroundColor)
		{
			AxisChart axisChart = new AxisChart(renderer, excelPalette);
			
			if(backgroundColor < 0)
			{
				axisChart.PlotAreaBackGroundColor = System.Drawing.Color.White;
			}
			else
			{
				axisChart.PlotAreaBackGroundColor = PickerColor.IntToMatchingRGB(backgroundColor, excelPalette);
			}
			return Imager.CreateAutoSizeBitmap(axisChart, referenceFontSize);
		}

		/// <summary>
		/// Icon sparklines map to IconChart with no further setup.
		/// </summary>
		public static Bitmap GetBitmap(SparkIconRenderer renderer, float referenceFontSize, int[] excelPalette)
		{
			IconChart iconChart = new IconChart(renderer, excelPalette);
			
			return Imager.CreateAutoSizeBitmap(iconChart, referenceFontSize);
		}
		
		/// <summary>
		/// Background variant for icon charts.
		/// </summary>
		public static Bitmap GetBitmap(SparkIconRenderer renderer, float referenceFontSize, int[] excelPalette, int backgroundColor)
		{
			IconChart iconChart = new IconChart(renderer, excelPalette);
			
			if(backgroundColor < 0)
			{
				iconChart.PlotAreaBackGroundColor = System.Drawing.Color.White;
			}
			else
			{
				iconChart.PlotAreaBackGroundColor = PickerColor.IntToMatchingRGB(backgroundColor, excelPalette);
			}
			return Imager.CreateAutoSizeBitmap(iconChart, referenceFontSize);
		}

		/// <summary>
		/// These overloads render the chart once at interpolateFromFontSize, then resample that
		/// image to the size measured at referenceFontSize. For example, rendering at 20 for a
		/// target of 10 draws a larger image and shrinks it. No background override is applied, so
		/// each chart keeps what its constructor sets.
		/// </summary>
		public static Bitmap GetInterpolatedBitmap(SparkColumnsRenderer renderer, float referenceFontSize, float interpolateFromFontSize, int[] excelPalette)
		{
			ColumnsChart colChart = new ColumnsChart(renderer, excelPalette);
			colChart.ColumnsChartType = ColumnsChart.ColumnsChartTypeType.Standard;
			return Imager.CreateInterpolatedBitmap(colChart, referenceFontSize, interpolateFromFontSize);
		}
		public static Bitmap GetInterpolatedBitmap(SparkLineRenderer renderer, float referenceFontSize, float interpolateFromFontSize, int[] excelPalette)
		{
			LineChart colChart = new LineChart(renderer, excelPalette);
			return Imager.CreateInterpolatedBitmap(colChart, referenceFontSize, interpolateFromFontSize);
		}
		/// <summary>
		/// Win/lose still needs its ColumnsChartType set before the two-pass render.
		/// </summary>
		public static Bitmap GetInterpolatedBitmap(SparkWinLoseRenderer renderer, float referenceFontSize, float interpolateFromFontSize, int[] excelPalette)
		{
			ColumnsChart colChart = new ColumnsChart(renderer, excelPalette);
			colChart.ColumnsChartType = ColumnsChart.ColumnsChartTypeType.WinLose;
			return Imager.CreateInterpolatedBitmap(colChart, referenceFontSize, interpolateFromFontSize);
		}
		/// <summary>
		/// The same StandardGauge split as the bitmap overloads decides between BarChart and
		/// BulletGraph.
		/// </summary>
		public static Bitmap GetInterpolatedBitmap(BulletGraphRenderer renderer, float referenceFontSize, float interpolateFromFontSize, int[] excelPalette)
		{
			if(renderer.BulletGraphType == BulletGraphRenderer.BulletGraphTypeType.StandardGauge)
			{
				BarChart barChart = new BarChart(renderer, excelPalette);
				return Imager.CreateInterpolatedBitmap(barChart, referenceFontSize, interpolateFromFontSize);
			}
			else
			{
				BulletGraph barChart = new BulletGraph(renderer, excelPalette);
				return Imager.CreateInterpolatedBitmap(barChart, referenceFontSize, interpolateFromFontSize);
			}
		}
		public static Bitmap GetInterpolatedBitmap(SparkBarRenderer renderer, float referenceFontSize, float interpolateFromFontSize, int[] excelPalette)
		{
			BarChart barChart = new BarChart(renderer, excelPalette);
			return Imager.CreateInterpolatedBitmap(barChart, referenceFontSize, interpolateFromFontSize);
		}
		public static Bitmap GetInterpolatedBitmap(SparkBoxPlotRenderer renderer, float referenceFontSize, float interpolateFromFontSize, int[] excelPalette)
		{
			BoxPlot boxPlot = new BoxPlot(renderer, excelPalette);
			return Imager.CreateInterpolatedBitmap(boxPlot, referenceFontSize, interpolateFromFontSize);
		}
		public static Bitmap GetInterpolatedBitmap(SparkPieRenderer renderer, float referenceFontSize, float interpolateFromFontSize, int[] excelPalette)
		{
			PieChart pieChart = new PieChart(renderer, excelPalette);
			return Imager.CreateInterpolatedBitmap(pieChart, referenceFontSize,  interpolateFromFontSize);
		}
		/// <summary>
		/// Axis and icon charts follow the same render-then-resample path. The local name pieChart
		/// holds a chart of the named class.
		/// </summary>
		public static Bitmap GetInterpolatedBitmap(SparkAxisRenderer renderer, float referenceFontSize,float interpolateFromFontSize,  int[] excelPalette)
		{
			AxisChart pieChart = new AxisChart(renderer, excelPalette);
			return Imager.CreateInterpolatedBitmap(pieChart, referenceFontSize, interpolateFromFontSize);
		}
		public static Bitmap GetInterpolatedBitmap(SparkIconRenderer renderer, float referenceFontSize,float interpolateFromFontSize,  int[] excelPalette)
		{
			IconChart pieChart = new IconChart(renderer, excelPalette);
			return Imager.CreateInterpolatedBitmap(pieChart, referenceFontSize, interpolateFromFontSize);
		}
		/// <summary>
		/// These overloads record vector drawing commands instead of pixels. CreateMetaFile bounds
		/// the recording by the chart's auto-measured width and height at referenceFontSize. No
		/// background override is applied here either.
		/// </summary>
		public static Metafile GetMetafile(SparkColumnsRenderer renderer, float referenceFontSize, int[] excelPalette)
		{
			ColumnsChart colChart = new ColumnsChart(renderer, excelPalette);
			colChart.ColumnsChartType = ColumnsChart.ColumnsChartTypeType.Standard;
			return Imager.CreateMetaFile(colChart, referenceFontSize);
		}
		public static Metafile GetMetafile(SparkLineRenderer renderer, float referenceFontSize, int[] excelPalette)
		{
			LineChart colChart = new LineChart(renderer, excelPalette);
			return Imager.CreateMetaFile(colChart, referenceFontSize);
		}
		/// <summary>
		/// As with the bitmaps, WinLose must be set on the ColumnsChart before recording.
		/// </summary>
		public static Metafile GetMetafile(SparkWinLoseRenderer renderer, float referenceFontSize, int[] excelPalette)
		{
			ColumnsChart colChart = new ColumnsChart(renderer, excelPalette);
			colChart.ColumnsChartType = ColumnsChart.ColumnsChartTypeType.WinLose;
			return Imager.CreateMetaFile(colChart, referenceFontSize);
		}
		/// <summary>
		/// Bullet renderers again split into BarChart for StandardGauge and BulletGraph for every
		/// other type.
		/// </summary>
		public static Metafile GetMetafile(BulletGraphRenderer renderer, float referenceFontSize, int[] excelPalette)
		{
			if(renderer.BulletGraphType == BulletGraphRenderer.BulletGraphTypeType.StandardGauge)
			{
				BarChart barChart = new BarChart(renderer, excelPalette);
				return Imager.CreateMetaFile(barChart, referenceFontSize);
			}
			else
			{
				BulletGraph barChart = new BulletGraph(renderer, excelPalette);
				return Imager.CreateMetaFile(barChart, referenceFontSize);
			}
		}
		public static Metafile GetMetafile(SparkBoxPlotRenderer renderer, float referenceFontSize, int[] excelPalette)
		{
			BoxPlot boxPlot = new BoxPlot(renderer, excelPalette);
			return Imager.CreateMetaFile(boxPlot, referenceFontSize);
		}
		public static Metafile GetMetafile(SparkBarRenderer renderer, float referenceFontSize, int[] excelPalette)
		{
			BarChart barChart = new BarChart(renderer, excelPalette);
			return Imager.CreateMetaFile(barChart, referenceFontSize);
		}
		/// <summary>
		/// The pie keeps the white background set by its constructor, because no override is
		/// offered here.
		/// </summary>
		public static Metafile GetMetafile(SparkPieRenderer renderer, float referenceFontSize, int[] excelPalette)
		{
			PieChart pieChart = new PieChart(renderer, excelPalette);
			return Imager.CreateMetaFile(pieChart, referenceFontSize);
		}
		public static Metafile GetMetafile(SparkAxisRenderer renderer, float referenceFontSize, int[] excelPalette)
		{
			AxisChart pieChart = new AxisChart(renderer, excelPalette);
			return Imager.CreateMetaFile(pieChart, referenceFontSize);
		}
		public static Metafile GetMetafile(SparkIconRenderer renderer, float referenceFontSize, int[] excelPalette)
		{
			IconChart pieChart = new IconChart(renderer, excelPalette);
			return Imager.CreateMetaFile(pieChart, referenceFontSize);
		}
	}
}
