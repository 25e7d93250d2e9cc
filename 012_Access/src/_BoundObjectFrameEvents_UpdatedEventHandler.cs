/*
 * Handler for Updated; Code is by-ref, so a changed value returns to the caller.
 */
using System.Runtime.InteropServices;
namespace Access;

[ComVisible(false)]
public delegate void _BoundObjectFrameEvents_UpdatedEventHandler([In][Out] ref short Code);
