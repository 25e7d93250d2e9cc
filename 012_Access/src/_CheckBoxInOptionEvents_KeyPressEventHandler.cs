/*
 * A KeyPress delegate that takes KeyAscii by reference, so a handler may overwrite it.
 */
namespace Access
{
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    [ComVisible(false)]
    public delegate void _CheckBoxInOptionEvents_KeyPressEventHandler([In, Out] ref short KeyAscii);
}
