using System.Collections.Generic;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    /// <summary>
    /// The series of external MicroLine charts, one per output cell.
    /// </summary>
    internal class MicroLineArguments : List<MicroLineArgument>
    {
    }
}
