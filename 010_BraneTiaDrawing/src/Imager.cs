/*
 * Produces the final images for charts: auto-sized or explicitly sized bitmaps, resampled bitmaps,
 * and enhanced metafiles, plus helpers that place a metafile or bitmap on the Windows clipboard
 * through user32. Each creator sets ReferenceFontSize on the chart, and sometimes Size or Width
 * and Height. It then calls CalculateWidth so the chart derives its dimensions, and dispatches to
 * the concrete chart's Draw by testing its runtime type. These methods write to the chart passed
 * in, so the chart is left in the state of its last render. New images take their resolution from
 * the ImageSettings singleton.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace BraneTia.Drawing
{
	/// <summary>
	/// Insets for a chart's plot area. The one-value constructor applies the same inset to all four
	/// sides; the four-value constructor takes them in left, top, right, bottom order.
	/// </summary>
	public struct Padding
	{
		public float Left;
		public float Right;
		public float Top;
		public float Bottom;
		public Padding(float value)
		{
			Left = value;
			Top = value;
			Right = value;
			Bottom = value;
		}
		public Padding(float l, float t, float r, float b)
		{
			Left = l;
			Top = t;
			Right = r;
			Bottom = b;
		}
	}
	/// <summary>
	/// Summary description for Imager.
	/// </summary>
	public class Imager
	{
		[DllImport("user32.dll")]
		static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);
       
		[DllImport("user32.dll")]
		static extern bool OpenClipboard(IntPtr hWndNewOwner);
       
		[DllImport("user32.dll")]
		static extern bool EmptyClipboard();
       
		[DllImport("user32.dll")]
		static extern bool CloseClipboard();

		/// <summary>
		/// These are the Windows clipboard format identifiers for an enhanced metafile and a bitmap
		/// handle.
		/// </summary>
		public static uint CF_ENHMETAFILE = 14;
		public static uint CF_BITMAP = 2;

		/// <summary>
		/// Opens the clipboard for the given window handle, clears it, and stores the metafile's
		/// HENHMETAFILE. It returns true in every case.
		/// </summary>
		public static bool CopyMetaFileToClipBoard(Metafile metafile, int hWnd)
		{
			OpenClipboard(new IntPtr(hWnd));
			EmptyClipboard();
			SetClipboardData(CF_ENHMETAFILE, metafile.GetHenhmetafile());
			CloseClipboard();
			return true;
		}
		/// <summary>
		/// Same sequence for a bitmap. GetHbitmap creates a new GDI bitmap handle, and that handle
		/// is what is placed on the clipboard.
		/// </summary>
		public static bool CopyBitmapToClipBoard(Bitmap bitmap, int hWnd)
		{
			OpenClipboard(new IntPtr(hWnd));
			EmptyClipboard();
			SetClipboardData(CF_BITMAP, bitmap.GetHbitmap());
			CloseClipboard();
			return true;
		}
		/// <summary>
		/// The auto-sized chart is measured first, so its Width and Height can bound the metafile
		/// in pixel units.
		/// </summary>
		public static Metafile CreateMetaFile(Chart chart, float referenceFontSize)
		{
			chart.AutoSize = true;
			chart.ReferenceFontSize = referenceFontSize;
			chart.CalculateWidth();

			// This bitmap only supplies a reference device context at the configured DPI. The
			// metafile is created against its HDC, which must be released before any drawing
			// starts.
			Bitmap bmp = new Bitmap((int) chart.Width,(int)chart.Height);
			bmp.SetResolution(ImageSettings.GetInstance().ImageResolutionDpiX, ImageSettings.GetInstance().ImageResolutionDpiY);
			Graphics bmpGraph = Graphics.FromImage(bmp);
			Metafile mtf = new Metafile(
				bmpGraph.GetHdc(), 
				new RectangleF(0,0,chart.Width,chart.Height), 
				MetafileFrameUnit.Pixel,
				EmfType.EmfOnly);

			bmpGraph.ReleaseHdc() ;
			// From here on, every drawing call goes into the metafile recording rather than the
			// bitmap.
			bmpGraph = Graphics.FromImage(mtf);
			bmpGraph.InterpolationMode =InterpolationMode.HighQualityBicubic;

			if(chart is LineChart)
			{
				LineChart lineChart = (LineChart )chart;
				lineChart.Draw(bmpGraph);
			}
			if(chart is LineChartC)
			{
				LineChartC lineChart = (LineChartC )chart;
				lineChart.Draw(bmpGraph);
			}
			else if(chart is ColumnsChart)
			{
				ColumnsChart columnsChart = (ColumnsChart )chart;
				columnsChart.Draw(bmpGraph);
			}
			else if(chart is BarChart && !(chart is BulletGraph))
			{
				BarChart barChart = (BarChart )chart;
				barChart.Draw(bmpGraph);
			}
			else if(chart is BoxPlot)
			{
				BoxPlot boxPlot = (BoxPlot )chart;
				boxPlot.Draw(bmpGraph);
			}
			else if(chart is BulletGraph)
			{
				BulletGraph barChart = (BulletGraph )chart;
				barChart.Draw(bmpGraph);
			}
			else if(chart is PieChart)
			{
				PieChart pieChart = (PieChart)chart;
				pieChart.Draw(bmpGraph);
			}
			else if(chart is AxisChart)
			{
				AxisChart axisChart = (AxisChart)chart;
				axisChart.Draw(bmpGraph);
			}
			else if(chart is IconChart)
			{
				IconChart axisChart = (IconChart)chart;
				axisChart.Draw(bmpGraph);
			}
			// Disposing the Graphics ends the recording, so the metafile is complete only after
			// this line.
			bmpGraph.Dispose();

			return mtf;
			
		}
		/// <summary>
		/// Draws into a bitmap of exactly width by height pixels, with fractions dropped by the int
		/// cast (120.9 becomes 120). The chart's Width and Height are set to match before
		/// CalculateWidth, so its layout fits the given box.
		/// </summary>
		public static Bitmap CreateBitmap(Chart chart, float width, float height, float referenceFontSize)
		{
			Bitmap img = new Bitmap((int) width,(int)height);
			chart.Width = width;
			chart.Height = height;
			chart.ReferenceFontSize = referenceFontSize;
			img.SetResolution(ImageSettings.GetInstance().ImageResolutionDpiX, ImageSettings.GetInstance().ImageResolutionDpiY);
			chart.CalculateWidth();
			Graphics graph = Graphics.FromImage(img);
			if(chart is LineChart)
			{
				LineChart lineChart = (LineChart )chart;
				lineChart.Draw(graph);
			}
			if(chart is LineChartC)
			{
				LineChartC lineChart = (LineChartC )chart;
				lineChart.Draw(graph);
			}
			else if(chart is ColumnsChart)
			{
				ColumnsChart columnsChart = (ColumnsChart )chart;
				columnsChart.Draw(graph);
			}
			else if(chart is BarChart && !(chart is BulletGraph))
			{
				BarChart barChart = (BarChart )chart;
				barChart.Draw(graph);
			}
			else if(chart is BoxPlot)
			{
				BoxPlot boxPlot = (BoxPlot )chart;
				boxPlot.Draw(graph);
			}
			else if(chart is BulletGraph)
			{
				BulletGraph barChart = (BulletGraph )chart;
				barChart.Draw(graph);
			}
			else if(chart is PieChart)
			{
				PieChart pieChart = (PieChart)chart;
				pieChart.Draw(graph);
			}
			else if(chart is AxisChart)
			{
				AxisChart axisChart = (AxisChart)chart;
				axisChart.Draw(graph);
			}
			else if(chart is IconChart)
			{
				IconChart axisChart = (IconChart)chart;
				axisChart.Draw(graph);
			}
			graph.Dispose();

			return img;
		}

		/// <summary>
		/// Measures the chart at referenceFontSize, then draws it at the resulting Width and
		/// Height.
		/// </summary>
		public static Bitmap CreateAutoSizeBitmap(Chart chart, float referenceFontSize)
		{
			chart.AutoSize = true;
			chart.ReferenceFontSize = referenceFontSize;
			chart.CalculateWidth();
			// At size 0 the measured width and height are replaced by chart.Size, which callers
			// set beforehand, as the Size-based CreateInterpolatedBitmap does.
			if(referenceFontSize==0)
			{
				chart.Width = chart.Size.Width ;
				chart.Height = chart.Size.Height ;

			}
			return CreateBitmap(chart, chart.Width, chart.Height, referenceFontSize);
		}


		/// <summary>
		/// Created a bitmap image that is interpolated using the font size.  This works quite well
		/// but does not include the rounding of the line drawing.  In general, it is superior to the
		/// normalized bitmaps
		/// </summary>
		public static Bitmap CreateInterpolatedBitmap(Chart chart, float referencefontSize, float interpolateFromFontSize)
		{
			// The first pass renders at interpolateFromFontSize; the second re-measures at
			// referencefontSize and scales the first image to fit. For example, if a chart
			// measures 200×40 at size 20 and 100×20 at size 10, it is drawn at 200×40 and shrunk
			// by half.
			chart.AutoSize = true;
			chart.ReferenceFontSize = interpolateFromFontSize;
			chart.CalculateWidth();
			Bitmap interpolateImage = CreateAutoSizeBitmap(chart, chart.ReferenceFontSize);

			// Re-measuring changes chart.Width and Height to the target, and those values set the
			// output bitmap's dimensions.
			chart.ReferenceFontSize = referencefontSize;
			chart.CalculateWidth();

			Bitmap bestImage = new Bitmap((int) chart.Width,(int)chart.Height);
			Graphics graph = Graphics.FromImage(bestImage);
			// The output takes the DPI of the rendered source image.
			bestImage.SetResolution(interpolateImage.HorizontalResolution, interpolateImage.VerticalResolution);
			graph.InterpolationMode = InterpolationMode.HighQualityBilinear;
			graph.DrawImage(interpolateImage, new Rectangle(0, 0,bestImage.Width, bestImage.Height), 0, 0,interpolateImage.Width, interpolateImage.Height,GraphicsUnit.Pixel);
			graph.Dispose();

			return bestImage;
			
		}

		/// <summary>
		/// Creates a graph that is the same size as a size struct using a doubling algorithium
		/// to create the internal bitmap.  This gives a rough but quick image.
		/// </summary>
		public static Bitmap CreateInterpolatedBitmap(Chart chart, Size size, float interpolationFactor)
		{
			// Renders at size times interpolationFactor with font-based sizing off, then scales
			// the result down to size. For a 100×20 size and a factor of 2, the chart is drawn at
			// 200×40 and resampled to 100×20.
			chart.AutoSize = true;
			chart.ReferenceFontSize = 0;
			chart.Size  = new SizeF(size.Width*interpolationFactor,size.Height*interpolationFactor);
			chart.CalculateWidth();
			Bitmap interpolateImage = CreateAutoSizeBitmap(chart, 0);
			chart.ReferenceFontSize = 0;
			// Size is restored to the requested value so the chart is left measured for the final
			// image dimensions.
			chart.Size  = size;
			chart.CalculateWidth();
			Bitmap bestImage = new Bitmap(size.Width, size.Height);
			Graphics graph = Graphics.FromImage(bestImage);
			bestImage.SetResolution(interpolateImage.HorizontalResolution, interpolateImage.VerticalResolution);
			graph.InterpolationMode = InterpolationMode.HighQualityBilinear;
			graph.DrawImage(interpolateImage, new Rectangle(0, 0,bestImage.Width, bestImage.Height), 0, 0,interpolateImage.Width, interpolateImage.Height,GraphicsUnit.Pixel);
			graph.Dispose();
			return bestImage;
		}

		/// <summary>
		/// This function is obsolete and has been superceeded by CreateInterpolatedBitmap.
		/// </summary>
		public static Bitmap CreateInterpolatedBitmap(Chart chart, float referencefontSize)
		{
			// With both font sizes equal, render and target dimensions match, so the result is the
			// auto-size image redrawn once at the same scale.
			return CreateInterpolatedBitmap(chart, referencefontSize, referencefontSize);
		}
	}
}
