/*
 * Handler for DblClick; because Cancel is out, every return path must set it.
 */
using System.Runtime.InteropServices;
namespace Access;

[ComVisible(false)]
public delegate void _BoundObjectFrameEvents_DblClickEventHandler(out short Cancel);
