/*
 * A MouseDown delegate that takes the button, shift state and X and Y coordinates, all as in/out
 * references.
 */
namespace Access
{
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    [ComVisible(false)]
    public delegate void _CheckBoxInOptionEvents_MouseDownEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
}
