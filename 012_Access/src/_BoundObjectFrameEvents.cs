/*
 * Declares the callback interface through which a bound object frame reports update, focus, click,
 * mouse and keyboard events to a sink. It is IUnknown-based, so callbacks bind only by vtable slot
 * in declaration order. Each method has a matching delegate in its own file.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Access;

[Guid("BC9E4349-F037-11CD-8701-00AA003F0F07")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public interface _BoundObjectFrameEvents
{
	/// <summary>
	/// Code is passed by reference, so a sink can read it and also change the value the caller sees
	/// after the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	void Updated([In][Out] ref short Code);

	/// <summary>
	/// Cancel is an out parameter, so every implementation must assign it before returning.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	void BeforeUpdate(out short Cancel);

	[MethodImpl(MethodImplOptions.InternalCall)]
	void AfterUpdate();

	[MethodImpl(MethodImplOptions.InternalCall)]
	void Enter();

	[MethodImpl(MethodImplOptions.InternalCall)]
	void Exit(out short Cancel);

	[MethodImpl(MethodImplOptions.InternalCall)]
	void GotFocus();

	[MethodImpl(MethodImplOptions.InternalCall)]
	void LostFocus();

	[MethodImpl(MethodImplOptions.InternalCall)]
	void Click();

	[MethodImpl(MethodImplOptions.InternalCall)]
	void DblClick(out short Cancel);

	/// <summary>
	/// All four mouse values are passed by reference in both directions: button, shift state and
	/// float X and Y coordinates.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	void MouseDown([In][Out] ref short Button, [In][Out] ref short Shift, [In][Out] ref float X, [In][Out] ref float Y);

	[MethodImpl(MethodImplOptions.InternalCall)]
	void MouseMove([In][Out] ref short Button, [In][Out] ref short Shift, [In][Out] ref float X, [In][Out] ref float Y);

	[MethodImpl(MethodImplOptions.InternalCall)]
	void MouseUp([In][Out] ref short Button, [In][Out] ref short Shift, [In][Out] ref float X, [In][Out] ref float Y);

	[MethodImpl(MethodImplOptions.InternalCall)]
	void KeyDown([In][Out] ref short KeyCode, [In][Out] ref short Shift);

	[MethodImpl(MethodImplOptions.InternalCall)]
	void KeyPress([In][Out] ref short KeyAscii);

	[MethodImpl(MethodImplOptions.InternalCall)]
	void KeyUp([In][Out] ref short KeyCode, [In][Out] ref short Shift);
}
