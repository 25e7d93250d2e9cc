/*
 * Declares the COM interop surface for an option button control. _OptionButton combines
 * accessibility members with the control methods SizeToFit, Requery, Goto, SetFocus and _Evaluate;
 * every member is InternalCall with no managed body, so each call goes straight to the COM object.
 * _OptionButtonEvents describes the event interface, and each delegate below mirrors one of its
 * methods with the same parameter list. For these ComImport interfaces the order in which methods
 * are declared maps calls onto the native table, so members must not be reordered, inserted or
 * removed.
 */
namespace Access
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The flags decode to hidden, dual, non-extensible and dispatchable. The accessibility members
    /// are declared again here, ahead of the control's own members, because a managed COM interface
    /// does not inherit its base interface's table slots and must list them itself.
    /// </summary>
    [TypeLibType((short) 4304), Guid("3B06E952-E47C-11CD-8701-00AA003F0F07"), ComImport]
    public interface _OptionButton : Office.IAccessible
    {
        /// <summary>
        /// Each accessibility getter takes an optional VARIANT child id. The DispIds -5003 through
        /// -5018 are the standard accessibility dispatch ids, and TypeLibFunc 0x440 marks these
        /// members hidden and non-browsable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-5003), TypeLibFunc((short) 0x440)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accName([In, MarshalAs(UnmanagedType.Struct), Optional] object varChild);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short) 0x440), SpecialName, DispId(-5004)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accValue([In, MarshalAs(UnmanagedType.Struct), Optional] object varChild);
        [DispId(-5005), MethodImpl(MethodImplOptions.InternalCall), SpecialName, TypeLibFunc((short) 0x440)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accDescription([In, MarshalAs(UnmanagedType.Struct), Optional] object varChild);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short) 0x440), SpecialName, DispId(-5006)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_accRole([In, MarshalAs(UnmanagedType.Struct), Optional] object varChild);
        [TypeLibFunc((short) 0x440), MethodImpl(MethodImplOptions.InternalCall), DispId(-5007), SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_accState([In, MarshalAs(UnmanagedType.Struct), Optional] object varChild);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short) 0x440), DispId(-5008)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accHelp([In, MarshalAs(UnmanagedType.Struct), Optional] object varChild);
        /// <summary>
        /// Unlike the other getters, this one returns the help file path through the out parameter
        /// and the topic number as its return value, so both must be read together.
        /// </summary>
        [TypeLibFunc((short) 0x440), MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-5009)]
        int get_accHelpTopic([MarshalAs(UnmanagedType.BStr)] out string pszHelpFile, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, TypeLibFunc((short) 0x440), DispId(-5010)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accKeyboardShortcut([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-5013), SpecialName, TypeLibFunc((short) 0x440)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accDefaultAction([In, MarshalAs(UnmanagedType.Struct), Optional] object varChild);
        /// <summary>
        /// flagsSelect is an integer bit set that is passed through unchanged, with no managed
        /// validation.
        /// </summary>
        [DispId(-5014), TypeLibFunc((short) 0x440), MethodImpl(MethodImplOptions.InternalCall)]
        void accSelect([In] int flagsSelect, [MarshalAs(UnmanagedType.Struct), In, Optional] object varChild);
        /// <summary>
        /// The four out values give the rectangle as left, top, width and height, not as two corner
        /// points.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short) 0x440), DispId(-5015)]
        void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, [MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        [DispId(-5016), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short) 0x440)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object accNavigate([In] int navDir, [Optional, In, MarshalAs(UnmanagedType.Struct)] object varStart);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-5017), TypeLibFunc((short) 0x440)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object accHitTest([In] int xLeft, [In] int yTop);
        [DispId(-5018), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short) 0x440)]
        void accDoDefaultAction([MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        /// <summary>
        /// Setters reuse the getters' DispIds, -5003 and -5004. SpecialName with the get_ and set_
        /// prefixes pairs each getter and setter as one property, with the child id first and the
        /// new string second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-5003), TypeLibFunc((short) 0x440)]
        void set_accName([In, MarshalAs(UnmanagedType.Struct), Optional] object varChild, [In, MarshalAs(UnmanagedType.BStr), Optional] string pszName);
        [TypeLibFunc((short) 0x440), DispId(-5004), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void set_accValue([In, MarshalAs(UnmanagedType.Struct), Optional] object varChild, [In, MarshalAs(UnmanagedType.BStr), Optional] string pszValue);
        /// <summary>
        /// The control's own methods follow the inherited accessibility slots and use positive
        /// DispIds from this type library.
        /// </summary>
        [DispId(0x867), MethodImpl(MethodImplOptions.InternalCall)]
        void SizeToFit();
        [DispId(0x7e2), MethodImpl(MethodImplOptions.InternalCall)]
        void Requery();
        /// <summary>
        /// TypeLibFunc 0x40 marks Goto as hidden only, so unlike the accessibility members it stays
        /// browsable.
        /// </summary>
        [TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall), DispId(0x7e7)]
        void Goto();
        [DispId(0x7e6), MethodImpl(MethodImplOptions.InternalCall)]
        void SetFocus();
        /// <summary>
        /// DispId -5 is the standard evaluate id. The expression travels as a BSTR and the
        /// arguments as a SAFEARRAY of VARIANTs passed by reference, so the callee may replace the
        /// array.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall), DispId(-5)]
        object _Evaluate([MarshalAs(UnmanagedType.BStr), In] string bstrExpr, [In] ref object[] ppsa);
    }

    /// <summary>
    /// InterfaceType 1 makes this an IUnknown-based interface, so it is called only through its
    /// table in declaration order, and its methods carry no DispIds. TypeLibType 0x10 marks it
    /// hidden.
    /// </summary>
    [TypeLibType((short) 0x10), InterfaceType((short) 1), Guid("BC9E4346-F037-11CD-8701-00AA003F0F07"), ComImport]
    public interface _OptionButtonEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Click();
        /// <summary>
        /// BeforeUpdate, Exit and DblClick hand a short Cancel back through an out parameter. Every
        /// other event returns nothing.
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
        void DblClick(out short Cancel);
        /// <summary>
        /// The mouse events pass button and shift state as shorts and the pointer position as
        /// floats. All are passed by reference in both directions, so a receiver can overwrite them
        /// before control returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MouseDown([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MouseMove([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MouseUp([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void KeyDown([In, Out] ref short KeyCode, [In, Out] ref short Shift);
        /// <summary>
        /// KeyPress carries one character code by reference, while KeyDown and KeyUp pair a key
        /// code with shift state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void KeyPress([In, Out] ref short KeyAscii);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void KeyUp([In, Out] ref short KeyCode, [In, Out] ref short Shift);
    }

    /// <summary>
    /// Each delegate matches one event method's signature exactly, including its out and ref
    /// modifiers. ComVisible(false) keeps these managed-only types out of any exported type
    /// library.
    /// </summary>
    [ComVisible(false)]
    public delegate void _OptionButtonEvents_AfterUpdateEventHandler();

    [ComVisible(false)]
    public delegate void _OptionButtonEvents_BeforeUpdateEventHandler(out short Cancel);

    [ComVisible(false)]
    public delegate void _OptionButtonEvents_ClickEventHandler();

    [ComVisible(false)]
    public delegate void _OptionButtonEvents_DblClickEventHandler(out short Cancel);

    [ComVisible(false)]
    public delegate void _OptionButtonEvents_EnterEventHandler();

    [ComVisible(false)]
    public delegate void _OptionButtonEvents_ExitEventHandler(out short Cancel);

    [ComVisible(false)]
    public delegate void _OptionButtonEvents_GotFocusEventHandler();

    /// <summary>
    /// The In, Out marshaling on these ref parameters matches the event interface, so values a
    /// handler changes flow back the same way.
    /// </summary>
    [ComVisible(false)]
    public delegate void _OptionButtonEvents_KeyDownEventHandler([In, Out] ref short KeyCode, [In, Out] ref short Shift);

    [ComVisible(false)]
    public delegate void _OptionButtonEvents_KeyPressEventHandler([In, Out] ref short KeyAscii);

    [ComVisible(false)]
    public delegate void _OptionButtonEvents_KeyUpEventHandler([In, Out] ref short KeyCode, [In, Out] ref short Shift);

    [ComVisible(false)]
    public delegate void _OptionButtonEvents_LostFocusEventHandler();

    [ComVisible(false)]
    public delegate void _OptionButtonEvents_MouseDownEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);

    [ComVisible(false)]
    public delegate void _OptionButtonEvents_MouseMoveEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);

    /// <summary>
    /// This one-to-one pairing holds only while each method in _OptionButtonEvents has a delegate
    /// here with the same parameter list.
    /// </summary>
    [ComVisible(false)]
    public delegate void _OptionButtonEvents_MouseUpEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
}
