using System.Collections.Generic;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    /// <summary>
    /// A list of MicroIconArgument from Spreadsheet Functions.
    /// </summary>
    internal class MicroIconArguments : List<MicroIconArgument>
    {
        /// <summary>
        /// Initialize a new instance of the MicroIconArguments type.
        /// </summary>
        public MicroIconArguments()
        {
        }
    }
}
