/*
 * Declares COM interop views of an Access combo box and command button, an event interface for the
 * button, and managed delegate shapes for handling those events. Calls on the two control
 * interfaces go straight to the COM object through bodies the runtime supplies, with strings
 * crossing as BSTRs and object values as VARIANTs. Each control interface first restates the
 * accessibility members it inherits, then adds its own control methods. The runtime maps members
 * to COM slots by declaration order, so the order of members is part of the contract. Each
 * delegate mirrors the signature of one event method.
 */
namespace Access
{
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// <para>Interop type library: Microsoft Access 9.0 Object Library.</para>
/// </summary>
/// <summary>
/// <para>GUID: 3B06E95C-E47C-11CD-8701-00AA003F0F07</para>
/// </summary>
[ComImport, Guid("3B06E95C-E47C-11CD-8701-00AA003F0F07"), TypeLibType((short)4304)]
public interface _Combobox : Office.IAccessible
{
    /// <summary>
    /// The accessibility members are declared again even though the base interface has them,
    /// because a COM import interface lays out its slots from its own declarations alone. Dropping
    /// or moving them would shift Undo, Dropdown and every later method onto the wrong slot.
    /// DispIds -5003 to -5018 are the standard accessibility dispatch ids.
    /// </summary>
    [TypeLibFunc((short)0x440), DispId(-5003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_accName([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    /// <summary>
    /// When varChild is left out, the call sends a missing-parameter VARIANT rather than null, so
    /// the server can tell an omitted argument from an empty one.
    /// </summary>
    [TypeLibFunc((short)0x440), DispId(-5004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_accValue([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    [DispId(-5005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short)0x440)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_accDescription([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    [DispId(-5006), TypeLibFunc((short)0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_accRole([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    [TypeLibFunc((short)0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5007)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_accState([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    [TypeLibFunc((short)0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5008)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_accHelp([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    /// <summary>
    /// The help topic number comes back as the return value, while the help file path comes back
    /// through the out BSTR, which the marshaler turns into a managed string.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short)0x440), DispId(-5009)]
    int get_accHelpTopic([MarshalAs(UnmanagedType.BStr)] out string pszHelpFile, [Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5010), TypeLibFunc((short)0x440)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_accKeyboardShortcut([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    [DispId(-5013), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short)0x440)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_accDefaultAction([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short)0x440), DispId(-5014)]
    void accSelect([In] int flagsSelect, [Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    /// <summary>
    /// The four outputs are left, top, width and height, not a right and bottom edge. For example,
    /// left 10 and width 50 put the right edge at 60.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5015), TypeLibFunc((short)0x440)]
    void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, [Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short)0x440), DispId(-5016)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object accNavigate([In] int navDir, [Optional, In, MarshalAs(UnmanagedType.Struct)] object varStart);
    [DispId(-5017), TypeLibFunc((short)0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object accHitTest([In] int xLeft, [In] int yTop);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short)0x440), DispId(-5018)]
    void accDoDefaultAction([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    /// <summary>
    /// This setter shares DispId -5003 with get_accName, so under late binding the two form one
    /// property that differs only by invoke kind. The same holds for set_accValue and -5004.
    /// </summary>
    [DispId(-5003), TypeLibFunc((short)0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void set_accName([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild, [Optional, In, MarshalAs(UnmanagedType.BStr)] string pszName);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short)0x440), DispId(-5004)]
    void set_accValue([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild, [Optional, In, MarshalAs(UnmanagedType.BStr)] string pszValue);

    /// <summary>
    /// The combo box's own methods start here, after the accessibility block. Any member inserted
    /// above this point moves the slot of every method that follows it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x860)]
    void Undo();
    [DispId(0x85f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void Dropdown();
    /// <summary>
    /// Index picks the column. Row is optional, and leaving it out sends a missing-parameter
    /// VARIANT. The result is a VARIANT, so its managed type depends on the value returned.
    /// </summary>
    [DispId(0x835), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_Column([In] int Index, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Row);
    /// <summary>
    /// ItemData is read by index alone and comes back as a VARIANT like Column.
    /// </summary>
    [DispId(0x837), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_ItemData([In] int Index);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x867)]
    void SizeToFit();
    [DispId(0x7e2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void Requery();
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short)0x40), DispId(0x7e7)]
    void Goto();
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7e6)]
    void SetFocus();

    /// <summary>
    /// DispId -5 is the standard evaluate dispatch id. The params array lets callers pass arguments
    /// inline, and the In/Out marking copies any element the callee changes back into the caller's
    /// array.
    /// </summary>
    [TypeLibFunc((short)0x40), DispId(-5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object _Evaluate([In, MarshalAs(UnmanagedType.BStr)] string bstrExpr, [In, Out] params object[] ppsa);
}

/// <summary>
/// <para>Interop type library: Microsoft Access 9.0 Object Library.</para>
/// </summary>
/// <summary>
/// <para>GUID: 3B06E950-E47C-11CD-8701-00AA003F0F07</para>
/// </summary>
[ComImport, Guid("3B06E950-E47C-11CD-8701-00AA003F0F07"), TypeLibType((short)4304)]
public interface _CommandButton : Office.IAccessible
{
    /// <summary>
    /// The command button restates the same accessibility block. Its own methods start directly at
    /// SizeToFit, with no Undo, Dropdown, Column or ItemData, so after the accessibility block its
    /// slot layout differs from the combo box's.
    /// </summary>
    [TypeLibFunc((short)0x440), DispId(-5003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_accName([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    [DispId(-5004), TypeLibFunc((short)0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_accValue([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    [DispId(-5005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short)0x440)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_accDescription([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    [TypeLibFunc((short)0x440), DispId(-5006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_accRole([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5007), TypeLibFunc((short)0x440)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_accState([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    [TypeLibFunc((short)0x440), DispId(-5008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_accHelp([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    [DispId(-5009), TypeLibFunc((short)0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    int get_accHelpTopic([MarshalAs(UnmanagedType.BStr)] out string pszHelpFile, [Optional, MarshalAs(UnmanagedType.Struct), In] object varChild);
    [DispId(-5010), TypeLibFunc((short)0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_accKeyboardShortcut([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    [TypeLibFunc((short)0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5013)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_accDefaultAction([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    [TypeLibFunc((short)0x440), DispId(-5014), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void accSelect([In] int flagsSelect, [Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    [TypeLibFunc((short)0x440), DispId(-5015), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, [Optional, MarshalAs(UnmanagedType.Struct), In] object varChild);
    [TypeLibFunc((short)0x440), DispId(-5016), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object accNavigate([In] int navDir, [Optional, In, MarshalAs(UnmanagedType.Struct)] object varStart);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short)0x440), DispId(-5017)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object accHitTest([In] int xLeft, [In] int yTop);
    [TypeLibFunc((short)0x440), DispId(-5018), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void accDoDefaultAction([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
    [DispId(-5003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short)0x440)]
    void set_accName([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild, [Optional, In, MarshalAs(UnmanagedType.BStr)] string pszName);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short)0x440), DispId(-5004)]
    void set_accValue([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild, [Optional, In, MarshalAs(UnmanagedType.BStr)] string pszValue);

    /// <summary>
    /// SizeToFit, Requery, Goto and SetFocus carry the same DispIds here as on the combo box
    /// (0x867, 0x7e2, 0x7e7, 0x7e6). A late-bound call by id therefore reaches the same member on
    /// either control. Early-bound calls still depend on each interface's own order.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x867)]
    void SizeToFit();
    [DispId(0x7e2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void Requery();
    [TypeLibFunc((short)0x40), DispId(0x7e7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void Goto();
    [DispId(0x7e6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void SetFocus();

    /// <summary>
    /// This is the same evaluate entry as on the combo box. The array is marshaled both ways, so
    /// the callee's changes to its elements reach the caller.
    /// </summary>
    [DispId(-5), TypeLibFunc((short)0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object _Evaluate([In, MarshalAs(UnmanagedType.BStr)] string bstrExpr, [Out, In] params object[] ppsa);
}

/// <summary>
/// <para>Interop type library: Microsoft Access 9.0 Object Library.</para>
/// </summary>
[ComImport, Guid("BC9E4345-F037-11CD-8701-00AA003F0F07"), InterfaceType((short)1), TypeLibType((short)0x10)]
public interface _CommandButtonEvents
{
    /// <summary>
    /// The event methods carry no DispIds, so their declaration order fixes the slot order the
    /// event source uses: Click first, KeyUp last. Reordering them would route events to the wrong
    /// handler.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void Click();
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void Enter();
    /// <summary>
    /// Cancel is an out parameter, so an implementer must assign it before returning, and the
    /// assigned value travels back to the control.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void Exit(out short Cancel);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void GotFocus();
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void LostFocus();
    /// <summary>
    /// DblClick hands back Cancel the same way as Exit and needs an assignment on every path.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void DblClick(out short Cancel);
    /// <summary>
    /// All four values arrive filled in and are passed by ref, so any change the handler makes is
    /// returned to the source. X and Y are floats, not whole pixels.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
    /// <summary>
    /// KeyDown and KeyUp share one parameter shape, the key code and the shift state, both passed
    /// by ref.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void KeyDown(ref short KeyCode, ref short Shift);
    /// <summary>
    /// KeyAscii is passed by ref, so a handler can replace the character value before control
    /// returns to the source.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void KeyPress(ref short KeyAscii);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void KeyUp(ref short KeyCode, ref short Shift);
}

/// <summary>
/// ComVisible(false) keeps these delegates out of anything exported to COM. They are managed
/// handler shapes only, each matching one event method's parameter list exactly, including out and
/// ref. That match lets a sink forward an event to a handler without converting any argument.
/// </summary>
[ComVisible(false)]
public delegate void _CommandButtonEvents_ClickEventHandler();

/// <summary>
/// This delegate matches DblClick's out Cancel, so every handler must assign Cancel, and the value
/// flows back through the sink.
/// </summary>
[ComVisible(false)]
public delegate void _CommandButtonEvents_DblClickEventHandler(out short Cancel);

[ComVisible(false)]
public delegate void _CommandButtonEvents_EnterEventHandler();

/// <summary>
/// This delegate matches Exit, whose Cancel is likewise an out value that each handler must set.
/// </summary>
[ComVisible(false)]
public delegate void _CommandButtonEvents_ExitEventHandler(out short Cancel);

[ComVisible(false)]
public delegate void _CommandButtonEvents_GotFocusEventHandler();

/// <summary>
/// KeyDown handlers receive the key code and shift state by ref, so changes made in the handler are
/// returned to the caller.
/// </summary>
[ComVisible(false)]
public delegate void _CommandButtonEvents_KeyDownEventHandler(ref short KeyCode, ref short Shift);

/// <summary>
/// The KeyPress handler shape passes KeyAscii by ref, like the event method it mirrors.
/// </summary>
[ComVisible(false)]
public delegate void _CommandButtonEvents_KeyPressEventHandler(ref short KeyAscii);

[ComVisible(false)]
public delegate void _CommandButtonEvents_KeyUpEventHandler(ref short KeyCode, ref short Shift);

[ComVisible(false)]
public delegate void _CommandButtonEvents_LostFocusEventHandler();

/// <summary>
/// The MouseDown handler takes the button, the shift state and float coordinates by ref, in the
/// same order as the event method, since a sink passes them through position by position.
/// </summary>
[ComVisible(false)]
public delegate void _CommandButtonEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);

}
