/*
 * Error texts for microchart functions. Hierarchy and Member share "#mem!", so the text alone
 * cannot tell them apart.
 */
namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    static class Errors
    {
        internal const string Argument = "#args!";
        internal const string Connection = "#con!";
        internal const string Hierarchy = "#mem!";
        internal const string Member = "#mem!";
        internal const string Query = "#query!";
        internal const string General = "#err!";
    }
}
