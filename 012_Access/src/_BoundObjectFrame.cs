/*
 * Declares the dual COM interface, identified by the GUID below, that managed code calls on a
 * bound object frame. Each method is an InternalCall stub with no managed body: the runtime
 * forwards the call through COM, marshaling strings as BSTRs and object arguments as VARIANTs. The
 * accessibility members come first, followed by the frame's own actions such as SizeToFit,
 * Requery, Goto and SetFocus. Vtable calls bind by slot in declaration order, so members must not
 * be reordered, inserted or removed.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Access;

/// <summary>
/// The runtime queries the COM object for this GUID, so changing it breaks the cast to this
/// interface. FDual allows both vtable and IDispatch binding, and FHidden keeps the interface out
/// of type-library browsers.
/// </summary>
[Guid("3B06E958-E47C-11CD-8701-00AA003F0F07")]
[ComImport]
[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
public interface _BoundObjectFrame : Office.IAccessible
{
	/// <summary>
	/// TypeLibFunc 0x440 is FHidden (0x40) combined with FNonBrowsable (0x400). DispId -5003 is the
	/// standard accessibility name id, and varChild is optional and marshaled as a VARIANT.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[TypeLibFunc((short)0x440)]
	[DispId(-5003)]
	[return: MarshalAs(UnmanagedType.BStr)]
	string get_accName([Optional][MarshalAs(UnmanagedType.Struct)][In] object varChild);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[TypeLibFunc((short)0x440)]
	[DispId(-5004)]
	[return: MarshalAs(UnmanagedType.BStr)]
	string get_accValue([Optional][MarshalAs(UnmanagedType.Struct)][In] object varChild);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[TypeLibFunc((short)0x440)]
	[DispId(-5005)]
	[return: MarshalAs(UnmanagedType.BStr)]
	string get_accDescription([Optional][MarshalAs(UnmanagedType.Struct)][In] object varChild);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[TypeLibFunc((short)0x440)]
	[DispId(-5006)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object get_accRole([Optional][MarshalAs(UnmanagedType.Struct)][In] object varChild);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[TypeLibFunc((short)0x440)]
	[DispId(-5007)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object get_accState([Optional][MarshalAs(UnmanagedType.Struct)][In] object varChild);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[TypeLibFunc((short)0x440)]
	[DispId(-5008)]
	[return: MarshalAs(UnmanagedType.BStr)]
	string get_accHelp([Optional][MarshalAs(UnmanagedType.Struct)][In] object varChild);

	/// <summary>
	/// The help topic id comes back as the return value, while the help file path comes back
	/// through the out string.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[TypeLibFunc((short)0x440)]
	[DispId(-5009)]
	int get_accHelpTopic([MarshalAs(UnmanagedType.BStr)] out string pszHelpFile, [Optional][MarshalAs(UnmanagedType.Struct)][In] object varChild);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[TypeLibFunc((short)0x440)]
	[DispId(-5010)]
	[return: MarshalAs(UnmanagedType.BStr)]
	string get_accKeyboardShortcut([Optional][MarshalAs(UnmanagedType.Struct)][In] object varChild);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[TypeLibFunc((short)0x440)]
	[DispId(-5013)]
	[return: MarshalAs(UnmanagedType.BStr)]
	string get_accDefaultAction([Optional][MarshalAs(UnmanagedType.Struct)][In] object varChild);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[TypeLibFunc((short)0x440)]
	[DispId(-5014)]
	void accSelect([In] int flagsSelect, [Optional][MarshalAs(UnmanagedType.Struct)][In] object varChild);

	/// <summary>
	/// The rectangle comes back as four separate out integers rather than one struct: left, top,
	/// width and height.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[TypeLibFunc((short)0x440)]
	[DispId(-5015)]
	void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, [Optional][MarshalAs(UnmanagedType.Struct)][In] object varChild);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[TypeLibFunc((short)0x440)]
	[DispId(-5016)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object accNavigate([In] int navDir, [Optional][MarshalAs(UnmanagedType.Struct)][In] object varStart);

	/// <summary>
	/// The result is an untyped VARIANT, so callers must check its runtime type before using it.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[TypeLibFunc((short)0x440)]
	[DispId(-5017)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object accHitTest([In] int xLeft, [In] int yTop);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[TypeLibFunc((short)0x440)]
	[DispId(-5018)]
	void accDoDefaultAction([Optional][MarshalAs(UnmanagedType.Struct)][In] object varChild);

	/// <summary>
	/// The setters reuse the getters' DispIds (-5003 and -5004); IDispatch tells a property put
	/// from a get by the invoke kind, not by the id.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[TypeLibFunc((short)0x440)]
	[DispId(-5003)]
	void set_accName([Optional][MarshalAs(UnmanagedType.Struct)][In] object varChild, [Optional][MarshalAs(UnmanagedType.BStr)][In] string pszName);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[TypeLibFunc((short)0x440)]
	[DispId(-5004)]
	void set_accValue([Optional][MarshalAs(UnmanagedType.Struct)][In] object varChild, [Optional][MarshalAs(UnmanagedType.BStr)][In] string pszValue);

	/// <summary>
	/// From here the DispIds are positive, and most of these members carry no TypeLibFunc flags, so
	/// they remain visible to type-library browsers.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(2105)]
	[return: MarshalAs(UnmanagedType.BStr)]
	string get_ObjectVerbs([In] int Index);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(2151)]
	void SizeToFit();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(2018)]
	void Requery();

	/// <summary>
	/// Flag 64 is FHidden, so Goto is hidden from browsers but can still be called.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(2023)]
	[TypeLibFunc((short)64)]
	void Goto();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(2022)]
	void SetFocus();

	/// <summary>
	/// DispId -5 is the standard Automation evaluate id. Because of params, callers can pass extra
	/// arguments without building the array themselves.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(-5)]
	[TypeLibFunc((short)64)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object _Evaluate([In][MarshalAs(UnmanagedType.BStr)] string bstrExpr, [In] params object[] ppsa);
}
