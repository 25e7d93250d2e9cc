/*
 * Chart-type enum plus a value struct describing one microchart call: its type, value count,
 * length, scale factor and size.
 */
namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    internal enum MicroChartsFunctionType
    {
        None,
        WinLose,
        Columns,
        Bar,
        Bulletgraph,
        Line,
        Icon,
        Axis,
        Pie
    }

    internal struct MicroChartsFunctionInfo
    {
        internal int ValueCount;
        internal float Length;
        internal MicroChartsFunctionType FunctionType;
        internal float ScaleFactor;
        internal System.Drawing.SizeF Size;

        /// <summary>
        /// Leaves Size empty, to be filled later, for example by MeasureMicroChart.
        /// </summary>
        internal MicroChartsFunctionInfo(MicroChartsFunctionType functionType, int valueCount, float length, float scaleFactor)
        {
            ValueCount = valueCount;
            FunctionType = functionType;
            Length = length;
            ScaleFactor = scaleFactor;
            Size = System.Drawing.SizeF.Empty;
        }

        /// <summary>
        /// Type-only form: count and length 0, scale factor 1, empty size.
        /// </summary>
        internal MicroChartsFunctionInfo(MicroChartsFunctionType functionType)
        {
            FunctionType = functionType;
            ValueCount = 0;
            Length = 0;
            ScaleFactor = 1;
            Size = System.Drawing.SizeF.Empty;
        }

        internal MicroChartsFunctionInfo(MicroChartsFunctionType functionType, int valueCount, float length, float scaleFactor, System.Drawing.SizeF size)
        {
            ValueCount = valueCount;
            FunctionType = functionType;
            Length = length;
            ScaleFactor = scaleFactor;
            Size = size;
        }
    }
}
