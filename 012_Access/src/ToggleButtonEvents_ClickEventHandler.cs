/*
 * Parameterless delegate, kept out of COM by ComVisible(false), for click handlers.
 */
#pragma warning disable 1591

namespace Access
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _ToggleButtonEvents_ClickEventHandler();
}
