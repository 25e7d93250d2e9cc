/*
 * Keeps the shared, process-wide formatting preferences for tables and charts as public mutable
 * fields on one static instance. Colours are palette indices, with -1 meaning none chosen.
 * SeriesFormatSettings reads these fields when it works out each series' default colours.
 */
namespace OlapControls
{
    public class UserSettings
    {
        private UserSettings()
        {
            // Field initializers run before this body, so the three arrays already exist with six
            // zeros, which these loops turn into -1 (unset).
            for (int index = 0; index < 6; index++)
            {
                PointFill[index] = -1;
            }

            for (int index = 0; index < 6; index++)
            {
                Line[index] = -1;
            }

            for (int index = 0; index < 6; index++)
            {
                BarFill[index] = -1;
            }
        }

        /// <summary>
        /// A public, assignable static field created when the type is first used; every reader
        /// shares this single object.
        /// </summary>
        public static UserSettings Instance = new UserSettings();

        // Plot Area and Legend colors
        public int PlotAreaBorder = -1;
        public int PlotAreaFill = -1;
        public int LegendBorder = -1;
        public int LegendFill = -1;
        public int ChartFill = -1;
        public int ChartBorder = 15;
        public int AxesAndTickMarks = 48;
        public int GridLines = 49;

        // Series Colors
        public int[] PointFill = new int[6];
        /// <summary>
        /// Each array has one slot per series modulo 6.
        /// </summary>
        public int[] Line = new int[6];
        public int[] BarFill = new int[6];
        /// <summary>
        /// -1 makes new series hide bar borders while still getting border colour 15.
        /// </summary>
        public int BarBorder = -1;
        public int LinePointColor = -1;

        // User settings
        public bool PointFillsVisible = false;

        public TextSettings TableAxisLabels = new TextSettings();
        public TextSettings Numbers = new TextSettings();

        // Chart Style
        public TextSettings ChartTableAxisLabels = new TextSettings();
        public TextSettings TableFilter = new TextSettings();
        public TextSettings TableDimensionCaption = new TextSettings();
        public int TableBandColor = 49;
        public int TableBandSize = 2;

        public bool TableFormatNonLeafRowMembersBold = false;
        public bool TableFormatNonLeafColumnMembersBold = false;
        public bool TableFormatNonLeafRowCellsBold = false;
        public bool TableFormatNonLeafColumnCellsBold = false;

        public int TableGridColor = 15;

        public int ChartTableRowAxisLabelDirection = 90;
    }
}
