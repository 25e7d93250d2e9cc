namespace BraneTia
{
    /// <summary>
    /// Base of all micro chart renderers: the chart kinds and the limit of a chart string.
    /// </summary>
    public class SparkRenderer
    {
        /// <summary>
        /// Longest chart string a cell can hold (the text limit of an Excel cell).
        /// </summary>
        public const int MaxChartSize = 32767;

        /// <summary>
        /// The chart kinds. The alias names of the dialogs and functions have the value of their kind.
        /// </summary>
        public enum ChartType
        {
            Line = 0, SparkLine = 0, LineChart = 0,
            Area = 1, SparkArea = 1, Variance = 1, LineChartWithDots = 1,
            Columns = 2, SparkColumns = 2, SparkColumn = 2, ColumnsChart = 2,
            WinLose = 3, SparkWinLose = 3, WinLoseLine = 3, WinLoseChart = 3,
            Bar = 4, SparkBar = 4, Stacked = 4, BarChart = 4,
            Pie = 5, SparkPie = 5, PieChart = 5,
            BulletGraph = 6,
            Icon = 7, IconSet = 7, IconChart = 7,
            Axis = 8,
            BoxPlot = 9, BoxPlotChart = 9
        }

        private bool renderChartString_ = true;

        /// <summary>
        /// False for renderers that only colour the cell text (labels).
        /// </summary>
        public bool RenderChartString
        {
            get { return renderChartString_; }
            set { renderChartString_ = value; }
        }
    }
}
