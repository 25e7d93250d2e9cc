/*
 * Finds which chart part sits under a pixel by painting each part in a key color from ChartColors
 * and rendering the chart to a bitmap, then brings the user's formatting back. GenerateTestBitmap
 * recolors the chart, renders it once with the series hidden so GetPlotAreaRectangle can locate
 * the axes and plot border, then renders again with the series keyed too. Every change goes
 * through GenericProperties into a property stack that ResetChartPropertyStack replays, and
 * HighlightChartObject uses the same stacks so the caller can undo a selection. The plot rectangle
 * returned here is the frame that ChartPositionToValue uses to map pixels to axis values, with
 * GetSeriesDoubleData reading the series numbers.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using SpreadsheetGear;
using SpreadsheetGear.Charts;
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear.Charts
{
    /// <summary>
    /// Class ChartHelper.
    /// </summary>
    public class ChartHelper
    {
        /// <summary>
        /// Generates the test bitmap.
        /// </summary>
        /// <param name="chartShape">The chart shape.</param>
        /// <param name="plotAreaRectangle">The plot area rectangle.</param>
        /// <returns>Bitmap.</returns>
        public static System.Drawing.Bitmap GenerateTestBitmap(IShape chartShape, out Rectangle plotAreaRectangle)
        {
            Bitmap testBitmap = null;
            IChart chart = chartShape.Chart;
            // Two stacks are kept because the data changes must be undone halfway through, while
            // the non-data colors must stay until the end.
            Dictionary<ChartPropertyKey, object> nonDataShapePropertyStack = new Dictionary<ChartPropertyKey, object>();
            Dictionary<ChartPropertyKey, object> dataShapePropertyStack = new Dictionary<ChartPropertyKey, object>();
            GenericProperties.RefreshChartIDList((IWorksheet)chartShape.Sheet);
            // Non-data parts get their key colors first; the series are then hidden so nothing
            // drawn over the plot area covers the axis and border pixels that the scan looks for.
            SetNonDataObjects(chartShape, nonDataShapePropertyStack);
            HideDataObjects(chartShape, dataShapePropertyStack);
            // Generate the chart image.
            SpreadsheetGear.Drawing.Image image = new SpreadsheetGear.Drawing.Image(chartShape.Chart);
            // This first render, with the series hidden, is used only to measure the plot area;
            // the variable is overwritten below.
            testBitmap = image.GetBitmap();
            GetPlotAreaRectangle(testBitmap, out plotAreaRectangle);
            testBitmap.Dispose();

            // Replaying only the data stack makes the series visible again but leaves the non-data
            // key colors in place for the second render.
            GenericProperties.ResetChartPropertyStack((IWorksheet)chartShape.Sheet, dataShapePropertyStack);

            // Take the chart back to it normal data colors.
            SetDataObjects(chartShape, nonDataShapePropertyStack);
            // Generate the chart image.
            image = new SpreadsheetGear.Drawing.Image(chartShape.Chart);
            // The second render shows every part, series included, in its key color; this is the
            // bitmap that is returned.
            testBitmap = image.GetBitmap();

            // Restore the chart back to its original format.
            GenericProperties.ResetChartPropertyStack((IWorksheet)chartShape.Sheet, nonDataShapePropertyStack);

            return testBitmap;


        }

        /// <summary>
        /// Hides the data objects.
        /// </summary>
        /// <param name="chartShape">The chart shape.</param>
        /// <param name="propertyStack">The property stack.</param>
        /// <remarks>Charts designed to work within the standard Gear environment usually have no user interface for formatting the non-data chart areas.
        /// The workaround for this was to format the data areas with a light color until the chart was generated. The problem with this approach is that
        /// non-supported chart types (as of the March 2009 release this is all chart types) don't expose the appropriate methods and properties to be able to format
        /// the appropriate color slots. This means there may be a pallet of colors that we are not able to determine when we start processing images. 
        /// The workaround is to format the appropriate non-chart area colors in pure white and have the data color slot show the data areas.
        /// This way we can tell when we click on part of a chart which chart dialog is appropriate to show. 
        /// This function allows this all to happen behind the scenes.</remarks>
        private static void HideDataObjects(IShape chartShape, Dictionary<ChartPropertyKey, object> propertyStack)
        {
            // Hides each series' data shapes in a way that depends on its type, and records every
            // change in propertyStack so one ResetChartPropertyStack call brings them back.
            IChart chart = chartShape.Chart;
            for (int seriesIndex = 0; seriesIndex < chart.SeriesCollection.Count; seriesIndex++)
            {
                ISeries series = chart.SeriesCollection[seriesIndex];
                // The type is tested per series through the enum name prefix, so every Area, Line
                // or XYScatter variant takes the same branch, and combination charts are handled
                // series by series.
                if (series.ChartType.ToString().StartsWith("Area"))
                {
                    // Both the fill and the outline go, so no trace of the area is left over the
                    // plot area.
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Series, seriesIndex, 0, "Format.Fill.Visible", false);
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Series, seriesIndex, 0, "Format.Line.Visible", false);
                }
                else if (series.ChartType.ToString().StartsWith("Line"))
                {
                    // The size is written back unchanged, which records it in propertyStack
                    // together with the marker style stored by hand below.
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Series, seriesIndex, 0, "MarkerSize", series.MarkerSize);
                    // The old marker style is added to the stack by hand and the property is then
                    // set directly; Dictionary.Add throws if this key is already in the stack.
                    propertyStack.Add(new ChartPropertyKey(chartShape.ID, ChartItem.Series, seriesIndex, 0L, "MarkerStyle"), series.MarkerStyle);
                    series.MarkerStyle = MarkerStyle.None;
                }
                else if (series.ChartType.ToString().StartsWith("XYScatter"))
                {
                    // Scatter series lose both their connecting line and their markers.
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Series, seriesIndex, 0, "Format.Line.Visible", false);
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Series, seriesIndex, 0, "MarkerStyle", MarkerStyle.None);
                }
                else
                {
                    // Every other series type is hidden only by turning its fill off.
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Series, seriesIndex, 0, "Format.Fill.Visible", false);
                }
            }
        }

        /// <summary>
        /// Sets the data objects.
        /// </summary>
        /// <param name="chartShape">The chart shape.</param>
        /// <param name="propertyStack">The property stack.</param>
        /// <remarks>Charts designed to work within the standard Gear environment usually have no user interface for formatting the non-data chart areas.
        /// The workaround for this was to format the data areas with a light color until the chart was generated. The problem with this approach is that
        /// non-supported chart types (as of the March 2009 release this is all chart types) don't expose the appropriate methods and properties to be able to format
        /// the appropriate color slots. This means there may be a pallet of colors that we are not able to determine when we start processing images. 
        /// The workaround is to format the appropriate non-chart area colors in pure white and have the data color slot show the data areas.
        /// This way we can tell when we click on part of a chart which chart dialog is appropriate to show. 
        /// This function allows this all to happen behind the scenes.</remarks>
        private static void SetDataObjects(IShape chartShape, Dictionary<ChartPropertyKey, object> propertyStack)
        {
            // Paints every series in the key color built from (Series, seriesIndex, 0), so all
            // points of one series share one key and a pixel names only the series.
            IChart chart = chartShape.Chart;
            for (int seriesIndex = 0; seriesIndex < chart.SeriesCollection.Count; seriesIndex++)
            {
                ISeries series = chart.SeriesCollection[seriesIndex];
                // Area series take the key color on their fill.
                if (series.ChartType.ToString().StartsWith("Area"))
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Series, seriesIndex, 0, "Format.Fill.ForeColor.RGB", SpreadsheetGear.Drawing.Color.FromArgb(ChartColors.ChartKeyToSsgArgb(ChartItem.Series, seriesIndex, 0)));
                else if (series.ChartType.ToString().StartsWith("Line"))
                {
                    // For line series the key goes on the line, and the weight grows by 4 points
                    // to give a wider target in the bitmap, for example 0.75 becomes 4.75.
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Series, seriesIndex, 0, "Format.Line.ForeColor.RGB", SpreadsheetGear.Drawing.Color.FromArgb(ChartColors.ChartKeyToSsgArgb(ChartItem.Series, seriesIndex, 0)));
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Series, seriesIndex, 0, "Format.Line.Weight", series.Format.Line.Weight + 4.0);
                }
                else if (series.ChartType.ToString().StartsWith("XYScatter"))
                {
                    // Scatter markers are filled and outlined in the key color, and given a fixed
                    // size of 8 whatever their own size was.
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Series, seriesIndex, 0, "MarkerBackgroundColor", SpreadsheetGear.Drawing.Color.FromArgb(ChartColors.ChartKeyToSsgArgb(ChartItem.Series, seriesIndex, 0)));
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Series, seriesIndex, 0, "MarkerForegroundColor", SpreadsheetGear.Drawing.Color.FromArgb(ChartColors.ChartKeyToSsgArgb(ChartItem.Series, seriesIndex, 0)));
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Series, seriesIndex, 0, "MarkerSize", 8);
                }
                else
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Series, seriesIndex, 0, "Format.Fill.ForeColor.RGB", SpreadsheetGear.Drawing.Color.FromArgb(ChartColors.ChartKeyToSsgArgb(ChartItem.Series, seriesIndex, 0)));
            }
        }

        /// <summary>
        /// Sets the non data objects.
        /// </summary>
        /// <param name="chartShape">The chart shape.</param>
        /// <param name="propertyStack">The property stack.</param>
        /// <remarks>Charts designed to work within the standard Gear environment usually have no user interface for formatting the non-data chart areas.
        /// The workaround for this was to format the data areas with a light color until the chart was generated. The problem with this approach is that
        /// non-supported chart types (as of the March 2009 release this is all chart types) don't expose the appropriate methods and properties to be able to format
        /// the appropriate color slots. This means there may be a pallet of colors that we are not able to determine when we start processing images. 
        /// The workaround is to format the appropriate non-chart area colors in pure white and have the data color slot show the data areas.
        /// This way we can tell when we click on part of a chart which chart dialog is appropriate to show. 
        /// This function allows this all to happen behind the scenes.</remarks>
        private static void SetNonDataObjects(IShape chartShape, Dictionary<ChartPropertyKey, object> propertyStack)
        {
            // Gives the title, legend, axes, gridlines, axis titles, plot area and chart area
            // their key colors, each as an undoable change in propertyStack.
            IChart chart = chartShape.Chart;
            if (chart.HasTitle)
            {
                // The fill is forced visible and the font gets the same key as the fill, so the
                // whole title box reads as a single key color with no text pixels of another
                // color.
                GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.ChartTitle, 0L, 0L, "Format.Fill.Visible", true);
                GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.ChartTitle, 0L, 0L, "Format.Fill.ForeColor.RGB", SpreadsheetGear.Drawing.Color.FromArgb(ChartColors.ChartKeyToSsgArgb(ChartItem.ChartTitle, 0L, 0L)));
                GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.ChartTitle, 0L, 0L, "Font.Color", SpreadsheetGear.Drawing.Color.FromArgb(ChartColors.ChartKeyToSsgArgb(ChartItem.ChartTitle, 0L, 0L)));
            }
            if (chart.HasLegend)
            {
                // The legend is treated like the title: a solid fill and text in the same key
                // color.
                GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Legend, 0L, 0L, "Format.Fill.Visible", true);
                GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Legend, 0L, 0L, "Format.Fill.ForeColor.RGB", SpreadsheetGear.Drawing.Color.FromArgb(ChartColors.ChartKeyToSsgArgb(ChartItem.Legend, 0L, 0L)));
                GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Legend, 0L, 0L, "Font.Color", SpreadsheetGear.Drawing.Color.FromArgb(ChartColors.ChartKeyToSsgArgb(ChartItem.Legend, 0L, 0L)));
            }
            // The loop walks the AxisType values from Category through Series in enum order, and
            // the axis type cast to int becomes Arg1, which tells the axes apart in the key.
            for (AxisType axisLoop = AxisType.Category; axisLoop <= AxisType.Series; axisLoop++)
            {
                if (chart.HasAxis[axisLoop])
                {
                    // Axis lines are widened to 2 so that even hairline axes leave pixels for
                    // GetPlotAreaRectangle to find.
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Axis, (int)axisLoop, 0L, "Format.Line.Weight", 2);
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Axis, (int)axisLoop, 0L, "Format.Line.ForeColor.RGB", SpreadsheetGear.Drawing.Color.FromArgb(ChartColors.ChartKeyToSsgArgb(ChartItem.Axis, (int)axisLoop, 0L)));
                    // Tick labels take the ChartArea key rather than the axis key, so clicking a
                    // label resolves to the chart area.
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Axis, (int)axisLoop, 0L, "TickLabels.Font.Color", SpreadsheetGear.Drawing.Color.FromArgb(ChartColors.ChartKeyToSsgArgb(ChartItem.ChartArea, 0L, 0L)));
                    if (chart.Axes[axisLoop].HasMajorGridlines)
                    {
                        // The gridline color uses the MajorGridlines key with the axis in Arg1,
                        // but the change is stored under the Axis item, with the property path
                        // leading through MajorGridlines.
                        GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Axis, (int)axisLoop, 0L, "MajorGridlines.Format.Line.ForeColor.RGB", SpreadsheetGear.Drawing.Color.FromArgb(ChartColors.ChartKeyToSsgArgb(ChartItem.MajorGridlines, (int)axisLoop, 0L)));
                        GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Axis, (int)axisLoop, 0L, "MajorGridlines.Format.Line.Weight", 2);
                    }
                    if (chart.Axes[axisLoop].HasTitle)
                    {
                        GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.AxisTitle, (int)axisLoop, 0L, "Format.Fill.Visible", true);
                        GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.AxisTitle, (int)axisLoop, 0L, "Format.Fill.ForeColor.RGB", SpreadsheetGear.Drawing.Color.FromArgb(ChartColors.ChartKeyToSsgArgb(ChartItem.AxisTitle, (int)axisLoop, 0L)));
                        GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.AxisTitle, (int)axisLoop, 0L, "Font.Color", SpreadsheetGear.Drawing.Color.FromArgb(ChartColors.ChartKeyToSsgArgb(ChartItem.AxisTitle, (int)axisLoop, 0L)));
                    }
                }
            }
            // The plot area fill is forced visible so that empty plot space decodes to PlotArea
            // and not to the chart area behind it.
            GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.PlotArea, 0L, 0L, "Format.Fill.Visible", true);
            GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.PlotArea, 0L, 0L, "Format.Fill.ForeColor.RGB", SpreadsheetGear.Drawing.Color.FromArgb(ChartColors.ChartKeyToSsgArgb(ChartItem.PlotArea, 0L, 0L)));
            // The border is forced visible at weight 2 because GetPlotAreaRectangle uses its
            // pixels, together with the axis pixels, as the edges of the plot.
            GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.PlotAreaBorder, 0L, 0L, "Format.Line.Visible", true);
            GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.PlotAreaBorder, 0L, 0L, "Format.Line.ForeColor.RGB", SpreadsheetGear.Drawing.Color.FromArgb(ChartColors.ChartKeyToSsgArgb(ChartItem.PlotAreaBorder, 0L, 0L)));
            GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.PlotAreaBorder, 0L, 0L, "Format.Line.Weight", 2);
            // The chart area is keyed last and covers the whole background behind all other parts.
            GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.ChartArea, 0L, 0L, "Format.Fill.Visible", true);
            GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.ChartArea, 0L, 0L, "Format.Fill.ForeColor.RGB", SpreadsheetGear.Drawing.Color.FromArgb(ChartColors.ChartKeyToSsgArgb(ChartItem.ChartArea, 0L, 0L)));
        }

        /// <summary>
        /// Gets the plot area rectangle.
        /// </summary>
        /// <param name="bitmap">The bitmap.</param>
        /// <param name="plotAreaRectangle">The plot area rectangle.</param>
        private static void GetPlotAreaRectangle(Bitmap bitmap, out Rectangle plotAreaRectangle)
        {
            // Scans one row at mid-height and one column at mid-width, decoding each pixel with
            // SsgArgbToChartKey; the first and last pixels that decode to Axis or PlotAreaBorder
            // give the edges.
            ChartItem elementID;
            long arg1, arg2;
            // The starting right and bottom values are always replaced after the scans, by a found
            // pixel position or by -1.
            int left = 0, top = 0, right = bitmap.Width, bottom = bitmap.Height;
            int tempRight = -1, tempBottom = -1;
            for (int x = 0; x < bitmap.Width; x++)
            {
                // Only the middle row is read. For a 400×300 bitmap this is y = 150, and hits at x
                // = 50 and x = 351 give left 50 and right 351.
                ChartColors.SsgArgbToChartKey(bitmap.GetPixel(x, bitmap.Height / 2).ToArgb(), out elementID, out arg1, out arg2);
                // A left value of 0 stands for 'not found yet', so only the first hit along the
                // row is kept.
                if ((elementID == ChartItem.Axis || elementID == ChartItem.PlotAreaBorder) && left == 0)
                    left = x;
                // Each later hit moves tempRight, so right ends at the last axis or border pixel
                // on the row.
                if (elementID == ChartItem.Axis || elementID == ChartItem.PlotAreaBorder)
                    tempRight = x;
            }
            // If no pixel on the row decodes to those items, right becomes -1.
            right = tempRight;
            for (int y = 0; y < bitmap.Height; y++)
            {
                // The column scan mirrors the row scan, reading x = Width / 2 from top to bottom.
                ChartColors.SsgArgbToChartKey(bitmap.GetPixel(bitmap.Width / 2, y).ToArgb(), out elementID, out arg1, out arg2);
                if ((elementID == ChartItem.Axis || elementID == ChartItem.PlotAreaBorder) && top == 0)
                    top = y;
                if (elementID == ChartItem.Axis || elementID == ChartItem.PlotAreaBorder)
                    tempBottom = y;
            }
            bottom = tempBottom;
            // Width and height are the differences of the edge positions: with left 50 and right
            // 351 the width is 301.
            plotAreaRectangle = new Rectangle();
            plotAreaRectangle.X = left;
            plotAreaRectangle.Y = top;
            plotAreaRectangle.Width = right - left;
            plotAreaRectangle.Height = bottom - top;
        }

        /// <summary>
        /// Dumps the test bitmap.
        /// </summary>
        /// <param name="bitmap">The bitmap.</param>
        private void DumpTestBitmap(Bitmap bitmap)
        {
            // Lists to the debug output each distinct key found in a bitmap, reading R, G and B as
            // element, Arg1 and Arg2 directly rather than through SsgArgbToChartKey.
            long arg1 = -1, arg2 = -1;
            System.Drawing.Color rgb;
            ChartItem elementID;
            List<ChartPropertyKey> dumpedKeys = new List<ChartPropertyKey>();
            dumpedKeys.Clear();
            for (int x = 0; x < bitmap.Width; x++)
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    rgb = bitmap.GetPixel(x, y);
                    // Pixels with a red channel of 255 are skipped and never listed.
                    if (rgb.R != 255)
                    {
                        elementID = (ChartItem)rgb.R;
                        arg1 = rgb.G;
                        arg2 = rgb.B;
                        // The shape ID is 0 and the property name empty, so keys differ only in
                        // element and arguments, and Contains decides duplicates through
                        // ChartPropertyKey equality.
                        ChartPropertyKey chartKey = new ChartPropertyKey(0, elementID, arg1, arg2, "");
                        if (!dumpedKeys.Contains(chartKey))
                            dumpedKeys.Add(chartKey);
                    }
                }
            }
            // One line is printed per distinct key, in the order the column-by-column scan first
            // met it.
            foreach (ChartPropertyKey chartKey in dumpedKeys)
                Debug.Print("ElementID:" + chartKey.ElementID + " / Arg1: " + chartKey.Arg1.ToString() + " /Arg2: " + chartKey.Arg2.ToString());
        }

        /// <summary>
        /// Highlights a chart object.
        /// </summary>
        /// <param name="chartShape">The chart shape.</param>
        /// <param name="propertyStack">The property stack.</param>
        /// <param name="key">The key.</param>
        public static void HighlightChartObject(IShape chartShape, Dictionary<ChartPropertyKey, object> propertyStack, ChartPropertyKey key)
        {
            // Applies selection styling to the part named by key and records every change in the
            // caller's propertyStack, so the caller decides when to undo the highlight.
            GenericProperties.RefreshChartIDList((IWorksheet)chartShape.Sheet);
            IChart chart = chartShape.Chart;
            AxisType axisType;
            // For axes, gridlines and series, Arg1 holds the axis type or series index; for data
            // points, Arg2 holds the point index.
            if (key.ElementID == ChartItem.Axis)
            {
                // The line weight grows by one point, so a 0.75 axis is drawn at 1.75.
                axisType = (AxisType)key.Arg1;
                // Increase the width of the line;(chart objects can be zero width lines.)
                GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Axis, (int)axisType, 0L, "Format.Line.Weight", chart.Axes[axisType].Format.Line.Weight + 1.0);
            }
            else if (key.ElementID == ChartItem.MajorGridlines)
            {
                // Gridlines are thickened the same way, by adding one point to their current
                // weight.
                axisType = (AxisType)key.Arg1;
                // Increase the width of the line;(chart objects can be zero width lines.)
                GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.MajorGridlines, (int)axisType, 0L, "MajorGridlines.Format.Line.Weight", chart.Axes[axisType].MajorGridlines.Format.Line.Weight + 1.0);
            }
            else if (key.ElementID == ChartItem.AxisTitle)
                ChartHelper.SelectWithGrayBorder(propertyStack, chartShape, key.ElementID, key.Arg1, key.Arg2);
            else if (key.ElementID == ChartItem.ChartTitle)
                ChartHelper.SelectWithGrayBorder(propertyStack, chartShape, key.ElementID, key.Arg1, key.Arg2);
            else if (key.ElementID == ChartItem.PlotArea)
                ChartHelper.SelectWithGrayBorder(propertyStack, chartShape, key.ElementID, key.Arg1, key.Arg2);
            else if (key.ElementID == ChartItem.ChartArea)
                ChartHelper.SelectWithGrayBorder(propertyStack, chartShape, key.ElementID, key.Arg1, key.Arg2);
            else if (key.ElementID == ChartItem.Legend)
                ChartHelper.SelectWithGrayBorder(propertyStack, chartShape, key.ElementID, key.Arg1, key.Arg2);
            else if (key.ElementID == ChartItem.DataPoint)
            {
                // For a data point, Arg1 is the series index and Arg2 the index within that
                // series' Points.
                int seriesIndex = (int)key.Arg1;
                int pointIndex = (int)key.Arg2;
                IPoint point = chart.SeriesCollection[seriesIndex].Points[pointIndex];
                // The series type decides the styling, since a line point without a marker has no
                // shape that a border could go on.
                if (chart.SeriesCollection[seriesIndex].ChartType.ToString().StartsWith("Line"))
                {
                    MarkerStyle markerStyle = point.MarkerStyle;
                    // When the point has no marker, a circle is shown in the line color with the
                    // selection border, sized two points above the line weight; for example, a
                    // weight of 2 gives a size of 4.
                    if (markerStyle == MarkerStyle.None)
                    {
                        GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.DataPoint, seriesIndex, pointIndex, "MarkerForegroundColor", ChartColors.SelectedObjectBorder);
                        GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.DataPoint, seriesIndex, pointIndex, "MarkerBackgroundColor", chart.SeriesCollection[seriesIndex].Format.Line.ForeColor.RGB);
                        GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.DataPoint, seriesIndex, pointIndex, "MarkerSize", chart.SeriesCollection[seriesIndex].Format.Line.Weight + 2.0);
                        // The old marker style is stored by hand and the point is then set
                        // directly, just as in HideDataObjects; Dictionary.Add throws if the key
                        // is already present.
                        propertyStack.Add(new ChartPropertyKey(chartShape.ID, ChartItem.DataPoint, seriesIndex, pointIndex, "MarkerStyle"), markerStyle);
                        point.MarkerStyle = MarkerStyle.Circle;
                    }
                    else
                        GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.DataPoint, seriesIndex, pointIndex, "MarkerForegroundColor", ChartColors.SelectedObjectBorder);
                }
                else if (chart.SeriesCollection[seriesIndex].ChartType.ToString().StartsWith("XYScatter"))
                {
                    // A scatter point keeps its marker, which gets the selection border color and
                    // grows by two points.
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.DataPoint, seriesIndex, pointIndex, "MarkerForegroundColor", ChartColors.SelectedObjectBorder);
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.DataPoint, seriesIndex, pointIndex, "MarkerSize", point.MarkerSize + 2.0);
                }
                else
                    ChartHelper.SelectWithGrayBorder(propertyStack, chartShape, ChartItem.DataPoint, seriesIndex, pointIndex);
            }
            else if (key.ElementID == ChartItem.Series)
            {
                // Arg2 is read here, but a series highlight is always recorded with 0 as its
                // second argument.
                int seriesIndex = (int)key.Arg1;
                int pointIndex = (int)key.Arg2;
                // A selected line series is shown only by a thicker line, one point above its
                // current weight.
                if (chart.SeriesCollection[seriesIndex].ChartType.ToString().StartsWith("Line"))
                    // Increase the width of the line;(chart objects can be zero width lines.)
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Series, seriesIndex, 0L, "Format.Line.Weight", chart.SeriesCollection[seriesIndex].Format.Line.Weight + 1.0);
                else if (chart.SeriesCollection[seriesIndex].ChartType.ToString().StartsWith("XYScatter"))
                {

                    // Scatter series are marked through all their markers: border color and a size
                    // two points larger.
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Series, seriesIndex, 0L, "MarkerForegroundColor", ChartColors.SelectedObjectBorder);
                    GenericProperties.SetUndoableProperty(propertyStack, chartShape, ChartItem.Series, seriesIndex, 0L, "MarkerSize", chart.SeriesCollection[seriesIndex].MarkerSize + 2.0);
                }
                else
                    ChartHelper.SelectWithGrayBorder(propertyStack, chartShape, ChartItem.Series, seriesIndex, 0L);
            }
        }

        /// <summary>
        /// Turns on a 2-point outline in ChartColors.SelectedObjectBorder for the given part,
        /// recording each step in propertyStack so the outline can be undone with the rest.
        /// </summary>
        private static void SelectWithGrayBorder(Dictionary<ChartPropertyKey, object> propertyStack, IShape chartShape, ChartItem chartItem, long arg1, long arg2)
        {
            GenericProperties.SetUndoableProperty(propertyStack, chartShape, chartItem, arg1, arg2, "Format.Line.Visible", true);
            GenericProperties.SetUndoableProperty(propertyStack, chartShape, chartItem, arg1, arg2, "Format.Line.Weight", 2);
            GenericProperties.SetUndoableProperty(propertyStack, chartShape, chartItem, arg1, arg2, "Format.Line.ForeColor.RGB", ChartColors.SelectedObjectBorder);
        }

        /// <summary>
        /// Gets the chart winforms shape from range.
        /// </summary>
        /// <param name="rng">The RNG.</param>
        /// <returns>ChartShape.</returns>
        public static IShape GetChartShapeFromRange(IRange rng)
        {
            // Returns the chart shape whose cell span covers the top-left cell of rng, or null
            // when none does.
            IShape chartShape = null;
            foreach (IShape shapeLoop in rng.Worksheet.Shapes)
            {
                // The test is inclusive on both corner cells, shapes without a chart are skipped,
                // and the loop runs on to the end, so of overlapping charts the last in Shapes
                // order wins.
                if (shapeLoop.TopLeftCell.Row <= rng.Row && shapeLoop.TopLeftCell.Column <= rng.Column && shapeLoop.BottomRightCell.Row >= rng.Row && shapeLoop.BottomRightCell.Column >= rng.Column && shapeLoop.Chart != null)
                    chartShape = shapeLoop;
            }
            return chartShape;
        }

        /// <summary>
        /// Gets the series double data.
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <param name="series">The series.</param>
        /// <param name="axisType">Type of the axis.</param>
        /// <param name="seriesData">The series data.</param>
        public static void GetSeriesDoubleData(IChart chart, ISeries series, AxisType axisType, out double?[] seriesData)
        {
            // Produces one nullable double per category or value; entries that cannot be read as
            // numbers stay null.
            object seriesValues;
            // The Category axis reads XValues and any other axis reads Values, both as the series'
            // formula-like object.
            if (axisType == AxisType.Category)
                seriesValues = series.XValues;
            else
                seriesValues = series.Values;
            // Line charts plot categories by position, so their category data is just the indices
            // 0 to n-1, whatever the XValues hold.
            if (chart.ChartType.ToString().StartsWith("Line") && axisType == AxisType.Category)
            {
                // The count comes from the first series, so every series of a line chart gets the
                // same index array.
                int categoryCount = chart.SeriesCollection[0].Points.Count;
                seriesData = new double?[categoryCount];
                for (int categoryLoop = 0; categoryLoop < categoryCount; categoryLoop++)
                    // Need to use this notation because SpreadSheetGear uses a nullable class
                    seriesData[categoryLoop] = (double)categoryLoop;
            }
            else
            {
                if (!seriesValues.ToString().StartsWith("={"))
                {
                    //Lookup the named range or reference.
                    ISheet sheet = chart.Sheet;
                    // Values that do not start with "={" are taken as a reference: the leading '='
                    // is removed, so "=Sheet1!$B$2:$B$5" becomes "Sheet1!$B$2:$B$5", which is then
                    // evaluated on the chart's sheet.
                    string valuesName = seriesValues.ToString().Substring(1);
                    IRange range = sheet.EvaluateRange(valuesName);
                    int cellCounter = 0;
                    // The array has one slot per cell, so each result index matches a cell's
                    // position in the range.
                    seriesData = new double?[range.Cells.CellCount];
                    foreach (IRange cell in range.Cells)
                    {
                        // Empty cells are skipped and their slots stay null.
                        if (cell.Value != null)
                        {
                            try
                            {
                                // Unboxing to double throws for any value not stored as a double,
                                // such as text, and the empty catch leaves that slot null.
                                seriesData[cellCounter] = (double)cell.Value;
                            }
                            catch
                            {
                                // If the cell does not have a number value keep it null.
                            }
                        }
                        // The counter moves on for every cell, whether or not it was read, which
                        // keeps indices aligned with the cells.
                        cellCounter++;
                    }
                }
                else
                {
                    //String list is inlined as in ="{1, 2, 3}"  
                    string stringValues = seriesValues.ToString().Substring(2, seriesValues.ToString().Length - 3);
                    // Substring(2, Length - 3) removes the leading "={" and the trailing "}", so
                    // "={1,2,#N/A}" becomes "1,2,#N/A" and splits into three parts.
                    string[] parseArray = stringValues.ToString().Split(',');
                    // Each entry of the inline array gets one slot in the result.
                    seriesData = new double?[parseArray.Length];
                    int cellCounter = 0;
                    foreach (string stringLoop in parseArray)
                    {
                        // A "#N/A" entry is left null, so "1,2,#N/A" gives 1, 2 and null.
                        if (stringLoop != "#N/A")
                            // Need to use this notation because SpreadSheetGear uses a nullable class
                            seriesData[cellCounter] = double.Parse(stringLoop, System.Globalization.CultureInfo.InvariantCulture);
                        // The counter advances for every entry, so a skipped #N/A keeps its own
                        // null slot and later values stay at their positions.
                        cellCounter++;
                    }
                }
            }
        }

        /// <summary>
        /// Convert the cell's pixel position in the image into the actual 
        /// value in the series
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <param name="plotAreaRectangle">The plot area rectangle.</param>
        /// <param name="pointX">The point X.</param>
        /// <param name="pointY">The point Y.</param>
        /// <param name="X">The X.</param>
        /// <param name="Y">The Y.</param>
        public static void ChartPositionToValue(IChart chart, Rectangle plotAreaRectangle, double pointX, double pointY, out double X, out double Y)
        {
            // Maps a pixel inside the rectangle from GenerateTestBitmap to axis values by linear
            // interpolation across the rectangle, with Y inverted because pixel rows grow
            // downward.
            double minimumX = 0, maximumX = 0, minimumY = 0, maximumY = 0;
            // The category count is read from the first series and used only on the non-scatter
            // path.
            int categoryCount = chart.SeriesCollection[0].Points.Count;
            if (chart.ChartType.ToString().StartsWith("XYScatter"))
            {
                // Scatter charts have a numeric X axis, so both ranges come from the axis scale
                // limits.
                minimumX = chart.Axes[AxisType.Category].MinimumScale;
                maximumX = chart.Axes[AxisType.Category].MaximumScale;
                minimumY = chart.Axes[AxisType.Value].MinimumScale;
                maximumY = chart.Axes[AxisType.Value].MaximumScale;

                // Formula for converting a pixel X into a chart X value
                double positionX = (pointX - plotAreaRectangle.X) / plotAreaRectangle.Width;
                // With X = 50, Width = 300 and pointX = 200, positionX is 0.5, and a 0 to 10 scale
                // gives X = 5.
                X = positionX * (maximumX - minimumX) + minimumX;

                // Formula for converting a pixel Y into a chart Y value
                double positionY = 1 - ((pointY - plotAreaRectangle.Y) / plotAreaRectangle.Height);
                // With Y = 20, Height = 200 and pointY = 70, positionY is 1 - 50/200 = 0.75, and a
                // 0 to 100 scale gives Y = 75.
                Y = minimumY + positionY * (maximumY - minimumY);
            }
            else
            {
                // Other chart types measure X in category indices starting at 0.
                minimumX = 0;
                // When categories sit on the tick marks the span runs from 0 to count - 1; between
                // tick marks it is widened to count.
                if (!chart.Axes[AxisType.Category].AxisBetweenCategories)
                    maximumX = categoryCount - 1;
                else
                    maximumX = categoryCount;
                // The Y range comes from the value axis scale, as on the scatter path.
                minimumY = chart.Axes[AxisType.Value].MinimumScale;
                maximumY = chart.Axes[AxisType.Value].MaximumScale;

                // Formula for converting a pixel X into a chart X value
                double positionX = (pointX - plotAreaRectangle.X) / plotAreaRectangle.Width;
                // If the axis is Between Categories we need to offset it by half a category width.
                if (!chart.Axes[AxisType.Category].AxisBetweenCategories)
                    X = positionX * (maximumX - minimumX) + minimumX;
                else
                    X = positionX * (maximumX - minimumX) + minimumX - 0.5;

                // Formula for converting a pixel Y into a chart Y value
                double positionY = 1 - ((pointY - plotAreaRectangle.Y) / plotAreaRectangle.Height);
                // A zero Width or Height makes the division give Infinity or NaN, not an
                // exception. With four categories between tick marks, positionX 0.5 gives 0.5 × 4
                // - 0.5 = 1.5, halfway between categories 1 and 2.
                Y = minimumY + positionY * (maximumY - minimumY);
            }
        }

    }
}
