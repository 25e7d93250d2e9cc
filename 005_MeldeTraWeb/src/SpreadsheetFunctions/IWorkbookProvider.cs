/*
 * Read-only access to a workbook plus the context for rendering it: the culture, the client DPI
 * and microchart rendering DPI, and the associated Websheet.
 */
using SpreadsheetGear;

using MeldeTra.Web.Spreadsheet;

namespace MeldeTra.Web.SpreadsheetFunctions
{
    interface IWorkbookProvider
    {
        IWorkbook Workbook
        {
            get;
        }

        System.Globalization.CultureInfo CurrentCulture
        {
            get;
        }

        int ClientDpi
        {
            get;
        }

        int MicrochartRenderDpi
        {
            get;
        }

        Websheet Websheet
        {
            get;
        }

    }
}
