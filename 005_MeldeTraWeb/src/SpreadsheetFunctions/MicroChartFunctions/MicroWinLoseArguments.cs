using System.Collections.Generic;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    /// <summary>
    /// The series of external MicroWinLose charts, one per output cell.
    /// </summary>
    internal class MicroWinLoseArguments : List<MicroWinLoseArgument>
    {
    }
}
