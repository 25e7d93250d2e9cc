/*
 * Delegate for subform Exit; handlers must assign the out Cancel.
 */
namespace Access
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _SubFormEvents_ExitEventHandler(out short Cancel);
}
