/*
 * Check box BeforeUpdate handler; the out Cancel must be assigned before returning.
 */
using System.Runtime.InteropServices;
namespace Access;

[ComVisible(false)]
public delegate void _CheckBoxEvents_BeforeUpdateEventHandler(out short Cancel);
