/*
 * KeyDown delegate; both shorts pass by reference in and out.
 */
namespace Access
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _TabControlEvents_KeyDownEventHandler([In, Out] ref short KeyCode, [In, Out] ref short Shift);
}
