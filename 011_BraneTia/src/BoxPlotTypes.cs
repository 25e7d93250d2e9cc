namespace BraneTia
{
    /// <summary>
    /// Defines the Center Mark type for the Box Plot.
    /// </summary>
    public enum CenterMarkType
    {
        Cross = 0, Symbol = 0,
        Dot = 1, Circle = 1,
        High,
        Low
    }

    /// <summary>
    /// Defines the type of the Box Plot.
    /// </summary>
    public enum BoxPlotType
    {
        Value3Line = 0, Whisker = 0,
        Value3Box = 1, Box = 1,
        Value4Box = 2, BoxAndWhisker = 2,
        Value5Box = 3
    }
}
