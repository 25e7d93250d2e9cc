/*
 * Check box KeyUp handler, with the same by-ref shape as KeyDown.
 */
using System.Runtime.InteropServices;
namespace Access;

[ComVisible(false)]
public delegate void _CheckBoxEvents_KeyUpEventHandler([In][Out] ref short KeyCode, [In][Out] ref short Shift);
