/*
 * Parameterless delegate for the tab control Click event.
 */
namespace Access
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _TabControlEvents_ClickEventHandler();
}
