/*
 * Chart hit-test key colours, the project's own code in the chart vendor's namespace: a chart
 * part (ChartItem) and two small arguments (e.g. series and point index) are packed into an
 * opaque RGB colour, so a chart drawn in key colours tells for each pixel which part it shows:
 * red holds the item, green arg1 and blue arg2 (each 0..255); red 255 (white) is no part.
 * SelectedObjectBorder marks the selected part.
 */
namespace SpreadsheetGear.Charts
{
    public enum ChartItem : byte
    {
        None = 0,
        DataPoint = 1,
        Series = 2,
        Axis = 3,
        MajorGridlines = 4,
        ChartArea = 5,
        PlotArea = 6,
        PlotAreaBorder = 7,
        AxisTitle = 8,
        ChartTitle = 9,
        Legend = 10
    }

    public static class ChartColors
    {
        public static readonly SpreadsheetGear.Drawing.Color SelectedObjectBorder = SpreadsheetGear.Drawing.Color.FromArgb(unchecked((int)0xFFFF0000));

        public static int ChartKeyToSsgArgb(ChartItem item, long arg1, long arg2)
        {
            int r = (int)item;
            int g = (int)(arg1 & 0xFF);
            int b = (int)(arg2 & 0xFF);
            return unchecked((int)0xFF000000) | (r << 16) | (g << 8) | b;
        }

        public static void SsgArgbToChartKey(int argb, out ChartItem item, out long arg1, out long arg2)
        {
            int r = (argb >> 16) & 0xFF, g = (argb >> 8) & 0xFF, b = argb & 0xFF;
            item = r <= (int)ChartItem.Legend ? (ChartItem)r : ChartItem.None;
            arg1 = g;
            arg2 = b;
        }
    }
}
