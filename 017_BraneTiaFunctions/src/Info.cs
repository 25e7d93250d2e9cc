/*
 * Works out the size a chart of each kind would take up. Each method builds a local chart object,
 * or in one overload a rendered image, and fills it with placeholder data of the requested count.
 * It then sets the font size and any other layout inputs and lets the chart calculate its
 * dimensions. The resulting width and height are returned as a SizeF. Nothing is shared between
 * calls, so the methods can be called in any order.
 */
using System;
using BraneTia.Drawing;
using System.Drawing;


namespace BraneTia.Functions
{
    public static class Info
    {
        public static SizeF BarChartSize(float fontSize, float barWidth)
        {
            // Throwaway chart with four placeholder ranges; only its computed plot-area dimensions
            // are read afterwards.
            BarChart sChart = new BarChart();
            sChart.ValueRanges = new double[] { 0, 1, 2, 3 };
            sChart.BarLength = barWidth;
            sChart.CalculateWidth();
            sChart.ReferenceFontSize = fontSize;
            // Two units are added to the width only; the height is returned as calculated.
            return new SizeF(sChart.FixedPlotAreaWidth + 2, sChart.FixedPlotAreaHeight);
        }
        public static SizeF BarCHartSize(float fontSize, float barWidth, SparkFormattedRenderer.DataLabelAlignmentType dataLabelAlignment, string dataLabelFontName, string dataLabelFormatString, double dataLabelFontSize)
        {
            Size s;
            // Renders a placeholder three-value bar through CMicroBar with the caller's data-label
            // settings and keeps only the image's integer Size.
            s = Image.CMicroBar(new double[] { 1, 2, 3 }, fontSize, false, barWidth, 1, 1, 1, 1, 1, 1, 1, 1, 
                dataLabelAlignment, -1, dataLabelFontName, dataLabelFormatString, dataLabelFontSize, false, false, 0, false, 0, null, -1).Size;

            return new SizeF(s.Width, s.Height);
        }
        public static SizeF BullatGraphSize(float fontSize, float barWidth)
        {
            // Delegates directly, so a bullet graph and a bar chart with the same font size and
            // bar width report the same size.
            return BarChartSize(fontSize, barWidth);
        }
        public static SizeF LineChartSize(float fontSize, int dataCount, float scaleFactor)
        {
            LineChartC lChart = new LineChartC();
            // The array holds dataCount nulls; only its length carries anything from the caller.
            double?[] values = new double?[dataCount];
            lChart.NullableValues = values;
            lChart.ReferenceFontSize = fontSize;
            lChart.ScaleFactor = scaleFactor;
            lChart.AutoSize = true;
            lChart.CalculateWidth();
            // Height is floored to a whole unit, but width is returned unrounded.
            return new SizeF(lChart.Width, (float)Math.Floor(lChart.Height));
        }

        public static SizeF LineChartSize(float fontSize, int dataCount, float scaleFactor, bool hasPoints)
        {
            LineChartC lChart = new LineChartC();
            double?[] values = new double?[dataCount];
            lChart.NullableValues = values;
            lChart.ReferenceFontSize = fontSize;
            lChart.ScaleFactor = scaleFactor;

            // Same as the other overload, except that hasPoints switches the line type to LineDots
            // before the width is calculated.
            if (hasPoints)
            {
                lChart.lineType_ = SparkLineRenderer.LineTypeValues.LineDots;
            }
            lChart.AutoSize = true;

            lChart.CalculateWidth();
            return new SizeF(lChart.Width, (float)Math.Floor(lChart.Height));
        }

        public static SizeF ColumnsChartSize(float fontSize, int dateCount)
        {
            ColumnsChart cChart = new ColumnsChart();
            // dateCount zeros stand in for real data.
            double[] values = new double[dateCount];
            cChart.Values = values;
            cChart.ReferenceFontSize = fontSize;
            cChart.CalculateWidth();
            // Width adds both side paddings plus 2, while height adds only the bottom padding, so
            // top padding is not counted.
            return new SizeF(cChart.FixedPlotAreaWidth + cChart.PlotAreaPadding.Right + cChart.PlotAreaPadding.Left + 2, cChart.FixedPlotAreaHeight + cChart.PlotAreaPadding.Bottom);
        }

        public static SizeF PieChartWidth(float fontSize)
        {
            PieChart p = new PieChart();
            p.ReferenceFontSize = fontSize;
            p.CalculateWidth();
            // Two units are added to both dimensions.
            return new SizeF(p.FixedPlotAreaWidth + 2, p.FixedPlotAreaHeight + 2);
        }

        public static SizeF IconChartSize(float fontSize)
        {
            IconChart sChart = new IconChart();
            sChart.ReferenceFontSize = fontSize;
            // One unit of padding on every side, which is then added to both dimensions below.
            sChart.PlotAreaPadding = new Padding(1);
            sChart.CalculateWidth();
            return new SizeF(sChart.FixedPlotAreaWidth + sChart.PlotAreaPadding.Left + sChart.PlotAreaPadding.Right,
                sChart.FixedPlotAreaHeight + sChart.PlotAreaPadding.Top + sChart.PlotAreaPadding.Bottom);
        }
    }
}
