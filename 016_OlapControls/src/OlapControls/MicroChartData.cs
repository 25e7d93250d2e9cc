using System.Collections.Generic;
using BraneTia;

namespace OlapControls
{
    /// <summary>
    /// One micro chart of a report (a micro-chart member on an axis) and the renderers made for
    /// its cells in the last render, by cell address.
    /// </summary>
    public class MicroChartData
    {
        public MicroChartData(MdMemberFunctionMicroChart function)
        {
            MicroChartFunction = function;
        }

        public MdMemberFunctionMicroChart MicroChartFunction { get; private set; }

        public Dictionary<string, SparkFormattedRenderer> FormattedRenderers { get; } = new Dictionary<string, SparkFormattedRenderer>();

        /// <summary>Width of its column after the last render.</summary>
        public double ColumnWidth { get; set; }

        /// <summary>Sheet rows and columns of the cells (relative to the first data cell), by address.</summary>
        public Dictionary<string, PivotTableRenderer.CellPos> Cells { get; } = new Dictionary<string, PivotTableRenderer.CellPos>();
    }
}
