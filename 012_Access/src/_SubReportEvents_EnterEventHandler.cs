/*
 * Parameterless delegate for the subreport Enter event, hidden from COM.
 */
namespace Access
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _SubReportEvents_EnterEventHandler();
}
