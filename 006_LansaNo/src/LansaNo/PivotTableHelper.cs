/*
 * Finds the name of the workbook connection behind a pivot table's cache through late-bound
 * property reads. It yields null when there is no connection or when any step throws.
 */
using System.Reflection;
using System.Windows.Forms;

using Microsoft.Office.Interop.Excel;


namespace LansaNo
{
    class PivotTableHelper
    {
        public static string GetConnectionName(PivotTable pivotTable)
        {
            string connectionName = null;
            try
            {
                PivotCache pc = pivotTable.PivotCache();
                // Reads WorkbookConnection by reflection on the COM object instead of through the
                // typed interop interface.
                object workbookConnection =
                    pc.GetType().InvokeMember("WorkbookConnection",
                                              System.Reflection.BindingFlags.GetProperty, null,
                                              pc, null);
                if (workbookConnection != null)
                    connectionName = workbookConnection.GetType().InvokeMember("Name",
                             System.Reflection.BindingFlags.GetProperty, null, workbookConnection, null) as string;
            }
            catch
            {
            }
            
            return connectionName;
        }
    }
}
