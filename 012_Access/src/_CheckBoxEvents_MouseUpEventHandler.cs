/*
 * Check box MouseUp handler; changes to its four by-ref values reach the caller.
 */
using System.Runtime.InteropServices;
namespace Access;

[ComVisible(false)]
public delegate void _CheckBoxEvents_MouseUpEventHandler([In][Out] ref short Button, [In][Out] ref short Shift, [In][Out] ref float X, [In][Out] ref float Y);
