/*
 * Holds the two constants the member browser needs until issue 11's full
 * src/OlapControls/PivotTableControlSettings.cs compiles; this file goes then.
 */
namespace OlapControls
{
    public class PivotTableControlSettings
    {
        /// <summary>Marks the placeholder measures of chart data: [Measures].[ChartData_&lt;guid&gt; ...].</summary>
        public const string CHART_DATA_GUID = "6F3C1A2B";

        /// <summary>Marks the name of the default data series of a chart.</summary>
        public const string CHART_SERIES_NAME_GUID = "0E8F1C7A4B2D4E6F8A9B3C5D7E1F2A4B";
    }
}
