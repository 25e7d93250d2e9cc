/*
 * Delegate passing button, shift and float X/Y by ref, so handler changes reach the caller.
 */
#pragma warning disable 1591

namespace Access
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _ToggleButtonEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);
}
