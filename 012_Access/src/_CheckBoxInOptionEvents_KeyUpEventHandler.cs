/*
 * A KeyUp delegate that takes KeyCode and Shift by reference, so handlers may change them.
 */
namespace Access
{
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    [ComVisible(false)]
    public delegate void _CheckBoxInOptionEvents_KeyUpEventHandler([In, Out] ref short KeyCode, [In, Out] ref short Shift);
}
