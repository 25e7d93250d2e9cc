/*
 * Delegate for the section Format event; handlers must assign Cancel.
 */
namespace Access
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _SectionInReportEvents_FormatEventHandler(out short Cancel, [In, Out] ref short FormatCount);
}
