/*
 * Parameterless handler shape for the check box LostFocus, hidden from COM.
 */
using System.Runtime.InteropServices;
namespace Access;

[ComVisible(false)]
public delegate void _CheckBoxEvents_LostFocusEventHandler();
