using System;

namespace OlapControls
{
    /// <summary>
    /// Chart types of a report. Powers of two: the chart picker keeps the value in its cell names
    /// and combines allowed types as flags. The chart logic tests the names with
    /// ToString().Contains("Bar"|"Column"|"Line"|"Scatter"|"Bubble").
    /// </summary>
    [Flags]
    public enum ChartType
    {
        None = 0,
        Bar = 1,
        BarStacked = 2,
        Bubble = 4,
        Column = 8,
        ColumnStacked = 16,
        ColumnPoints = 32,
        Scatter = 64,
        Line = 128,
        LinePoints = 256,
        Dot = 512,
        Stock = 1024,
        Box = 2048,
        Strip = 4096,
        All = Bar | BarStacked | Bubble | Column | ColumnStacked | ColumnPoints | Scatter | Line | LinePoints | Dot | Stock | Box | Strip,
        Unset = 8192
    }

    /// <summary>What the categories of a chart relate: the preset of the chart picker.</summary>
    [Flags]
    public enum RelationType
    {
        None = 0,
        Value = 1,
        TimeSeries = 2,
        PartToWhole = 4,
        DistributionSingle = 8,
        DistributionMultiple = 16,
        Correlation = 32
    }

    /// <summary>Which features of the data a chart shows.</summary>
    [Flags]
    public enum FeatureType
    {
        None = 0,
        OverallTrends = 1,
        IndividualValues = 2,
        Both = OverallTrends | IndividualValues
    }
}
