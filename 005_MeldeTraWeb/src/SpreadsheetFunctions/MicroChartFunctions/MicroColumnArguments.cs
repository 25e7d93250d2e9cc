using System.Collections.Generic;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    /// <summary>
    /// The series of external MicroColumn charts, one per output cell.
    /// </summary>
    internal class MicroColumnArguments : List<MicroColumnArgument>
    {
    }
}
