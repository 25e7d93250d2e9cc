/*
 * Delegate for subreport Exit; handlers must assign the out Cancel.
 */
namespace Access
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _SubReportEvents_ExitEventHandler(out short Cancel);
}
