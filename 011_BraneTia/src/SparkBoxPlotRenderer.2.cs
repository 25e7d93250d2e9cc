namespace BraneTia
{
    /// <summary>
    /// Defines the Center Mark type for the Box Plot.
    /// </summary>
    public enum CenterMarkType
    {
        Cross,
        Dot,
        High,
        Low
    }

    /// <summary>
    /// Defines the type of the Box Plot.
    /// </summary>
    public enum BoxPlotType
    {
        Value3Line,
        Value3Box,
        Value4Box,
        Value5Box
    }
}
