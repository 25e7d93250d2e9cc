/*
 * Declares COM interop contracts for two Access form controls: the list box's event interface, the
 * object frame's programmable interface, and the object frame's event interface. Each event
 * interface is paired with one delegate per event, and each delegate's parameters match that event
 * exactly. None of the members has a managed body, so every call goes through the runtime's COM
 * interop layer to the native object named by the Guid attribute. A COM event sink implements an
 * event interface to receive calls from a control and can forward them to handlers of the delegate
 * shapes. Because these interfaces are bound by vtable position, the order of members inside each
 * interface is part of the contract.
 */
namespace Access
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceType 1 is ComInterfaceType.InterfaceIsIUnknown, so native code reaches these
    /// methods by vtable slot in declaration order, not by dispatch id. Inserting, removing or
    /// reordering members shifts every later slot, and native code would then call the wrong
    /// method. TypeLibType 0x10 is the hidden flag.
    /// </summary>
    [ComImport, TypeLibType((short) 0x10), InterfaceType((short) 1), Guid("BC9E434B-F037-11CD-8701-00AA003F0F07")]
    public interface _ListBoxEvents
    {
        /// <summary>
        /// InternalCall means there is no managed body. For out short Cancel, C# requires every
        /// implementation to assign Cancel before returning, so the native caller always receives a
        /// defined value.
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
        /// Button, Shift, X and Y are all passed by reference, so any value a receiver stores into
        /// them is what the native caller sees after the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void KeyDown(ref short KeyCode, ref short Shift);
        /// <summary>
        /// KeyAscii is passed by reference, so a value written by the receiver is read back by the
        /// native caller after return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void KeyPress(ref short KeyAscii);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void KeyUp(ref short KeyCode, ref short Shift);
    }

    /// <summary>
    /// ComVisible(false) keeps these delegate types off the COM-visible surface. Each delegate
    /// copies the parameter list of the same-named _ListBoxEvents method, including out and ref
    /// modifiers, so a sink can pass its own arguments straight through.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ListBoxEvents_AfterUpdateEventHandler();

    /// <summary>
    /// Cancel is out here as well, so a handler must assign it. When a sink forwards its own out
    /// parameter, the value the handler stores becomes the sink's result.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ListBoxEvents_BeforeUpdateEventHandler(out short Cancel);

    [ComVisible(false)]
    public delegate void _ListBoxEvents_ClickEventHandler();

    [ComVisible(false)]
    public delegate void _ListBoxEvents_DblClickEventHandler(out short Cancel);

    [ComVisible(false)]
    public delegate void _ListBoxEvents_EnterEventHandler();

    [ComVisible(false)]
    public delegate void _ListBoxEvents_ExitEventHandler(out short Cancel);

    [ComVisible(false)]
    public delegate void _ListBoxEvents_GotFocusEventHandler();

    [ComVisible(false)]
    public delegate void _ListBoxEvents_KeyDownEventHandler(ref short KeyCode, ref short Shift);

    [ComVisible(false)]
    public delegate void _ListBoxEvents_KeyPressEventHandler(ref short KeyAscii);

    [ComVisible(false)]
    public delegate void _ListBoxEvents_KeyUpEventHandler(ref short KeyCode, ref short Shift);

    [ComVisible(false)]
    public delegate void _ListBoxEvents_LostFocusEventHandler();

    [ComVisible(false)]
    public delegate void _ListBoxEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);

    [ComVisible(false)]
    public delegate void _ListBoxEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);

    [ComVisible(false)]
    public delegate void _ListBoxEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);

    /// <summary>
    /// TypeLibType 0x1050 combines the dispatchable, dual and hidden flags, so this interface can
    /// be called through its vtable or by dispatch id. COM interop does not lay out inherited
    /// members for an imported interface. For that reason the Office.IAccessible members are
    /// declared again here, ahead of the object frame's own members, to fill the leading vtable
    /// slots.
    /// </summary>
    [ComImport, TypeLibType((short) 0x1050), Guid("3B06E95E-E47C-11CD-8701-00AA003F0F07")]
    public interface _ObjectFrame : Office.IAccessible
    {
        /// <summary>
        /// DispIds -5003 through -5018 are the standard accessibility dispatch ids, and TypeLibFunc
        /// 0x440 marks each one as hidden and non-browsable. varChild is marshaled as a VARIANT and
        /// is optional in the type library. The BSTR result is converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-5003), TypeLibFunc((short) 0x440)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accName([Optional, MarshalAs(UnmanagedType.Struct), In] object varChild);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-5004), TypeLibFunc((short) 0x440)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accValue([Optional, MarshalAs(UnmanagedType.Struct), In] object varChild);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-5005), TypeLibFunc((short) 0x440)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accDescription([Optional, MarshalAs(UnmanagedType.Struct), In] object varChild);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-5006), TypeLibFunc((short) 0x440)]
        object get_accRole([Optional, MarshalAs(UnmanagedType.Struct), In] object varChild);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-5007), TypeLibFunc((short) 0x440)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_accState([Optional, MarshalAs(UnmanagedType.Struct), In] object varChild);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-5008), TypeLibFunc((short) 0x440)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accHelp([Optional, MarshalAs(UnmanagedType.Struct), In] object varChild);
        /// <summary>
        /// The integer result is returned directly, and the help file path comes back through the
        /// out BSTR parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-5009), TypeLibFunc((short) 0x440)]
        int get_accHelpTopic([MarshalAs(UnmanagedType.BStr)] out string pszHelpFile, [Optional, MarshalAs(UnmanagedType.Struct), In] object varChild);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-5010), TypeLibFunc((short) 0x440)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accKeyboardShortcut([Optional, MarshalAs(UnmanagedType.Struct), In] object varChild);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-5013), TypeLibFunc((short) 0x440)]
        string get_accDefaultAction([Optional, MarshalAs(UnmanagedType.Struct), In] object varChild);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-5014), TypeLibFunc((short) 0x440)]
        void accSelect([In] int flagsSelect, [Optional, MarshalAs(UnmanagedType.Struct), In] object varChild);
        /// <summary>
        /// The native side fills in the rectangle through four out integers rather than a return
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-5015), TypeLibFunc((short) 0x440)]
        void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, [Optional, MarshalAs(UnmanagedType.Struct), In] object varChild);
        /// <summary>
        /// The result is a VARIANT unwrapped into object, so its managed type depends on what the
        /// native object stores in it; the same holds for accHitTest.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-5016), TypeLibFunc((short) 0x440)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object accNavigate([In] int navDir, [Optional, MarshalAs(UnmanagedType.Struct), In] object varStart);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-5017), TypeLibFunc((short) 0x440)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object accHitTest([In] int xLeft, [In] int yTop);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-5018), TypeLibFunc((short) 0x440)]
        void accDoDefaultAction([Optional, MarshalAs(UnmanagedType.Struct), In] object varChild);
        /// <summary>
        /// set_accName reuses get_accName's DispId -5003, and set_accValue reuses -5004. A
        /// property's getter and setter share one dispatch id and differ only in invoke kind. Their
        /// vtable slots still follow accDoDefaultAction, because slot order comes from position,
        /// not from DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-5003), TypeLibFunc((short) 0x440)]
        void set_accName([Optional, MarshalAs(UnmanagedType.Struct), In] object varChild, [Optional, MarshalAs(UnmanagedType.BStr), In] string pszName);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(-5004), TypeLibFunc((short) 0x440)]
        void set_accValue([Optional, MarshalAs(UnmanagedType.Struct), In] object varChild, [Optional, MarshalAs(UnmanagedType.BStr), In] string pszValue);
        /// <summary>
        /// The object frame's own members begin here, with positive DispIds. get_ObjectVerbs takes
        /// an integer index and returns the matching entry as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2105), SpecialName]
        string get_ObjectVerbs([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x867)]
        void SizeToFit();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7e2)]
        void Requery();
        /// <summary>
        /// TypeLibFunc 0x40 is the hidden flag, so Goto is left out of type-library browsing but
        /// can still be called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7e7), TypeLibFunc((short) 0x40)]
        void Goto();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7e6)]
        void SetFocus();
        /// <summary>
        /// DispId -5 is the standard evaluate dispatch id. The expression goes in as a BSTR, the
        /// array is passed by reference, and the VARIANT result comes back as object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-5), TypeLibFunc((short) 0x40)]
        object _Evaluate([MarshalAs(UnmanagedType.BStr), In] string bstrExpr, [In] ref object[] ppsa);
    }

    /// <summary>
    /// This interface has the same hidden, IUnknown-based layout as _ListBoxEvents, so member order
    /// again fixes the vtable slots.
    /// </summary>
    [ComImport, TypeLibType((short) 0x10), InterfaceType((short) 1), Guid("BC9E434D-F037-11CD-8701-00AA003F0F07")]
    public interface _ObjectFrameEvents
    {
        /// <summary>
        /// Code is passed by reference, so the receiver can read it, and any value it writes goes
        /// back to the native caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Updated(ref short Code);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Enter();
        /// <summary>
        /// As with the list box, the out Cancel parameter forces every implementation to assign a
        /// value before returning.
        /// </summary>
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
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
    }

    /// <summary>
    /// There is one delegate for each _ObjectFrameEvents member, with matching parameters and
    /// modifiers, kept out of COM visibility like the list box set.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ObjectFrameEvents_ClickEventHandler();

    [ComVisible(false)]
    public delegate void _ObjectFrameEvents_DblClickEventHandler(out short Cancel);

    [ComVisible(false)]
    public delegate void _ObjectFrameEvents_EnterEventHandler();

    [ComVisible(false)]
    public delegate void _ObjectFrameEvents_ExitEventHandler(out short Cancel);

    [ComVisible(false)]
    public delegate void _ObjectFrameEvents_GotFocusEventHandler();

    [ComVisible(false)]
    public delegate void _ObjectFrameEvents_LostFocusEventHandler();

    [ComVisible(false)]
    public delegate void _ObjectFrameEvents_MouseDownEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);

    [ComVisible(false)]
    public delegate void _ObjectFrameEvents_MouseMoveEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);

    [ComVisible(false)]
    public delegate void _ObjectFrameEvents_MouseUpEventHandler(ref short Button, ref short Shift, ref float X, ref float Y);

    /// <summary>
    /// Updated is first in the interface, but its delegate is declared last. Delegate declaration
    /// order has no binding meaning, unlike the member order inside an interface.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ObjectFrameEvents_UpdatedEventHandler(ref short Code);
}
