/*
 * Declares the dual COM interface of a subform control: the accessibility members of the Office
 * IAccessible base, then a few control methods. A ComImport interface's vtable holds only the
 * members it declares itself, so the inherited members are repeated here. The runtime supplies
 * every body and calls the COM object through these slots. Member order, DispIds and marshalling
 * attributes must therefore match the object's layout, and moving any member shifts every later
 * slot.
 */
namespace Access
{
    using Office;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The 0x10d0 flags mark the interface hidden, dual, non-extensible and dispatchable, so it can
    /// be called through its vtable or through IDispatch by DispId.
    /// </summary>
    [ComImport, TypeLibType((short) 0x10d0), Guid("3B06E964-E47C-11CD-8701-00AA003F0F07")]
    public interface _SubForm : IAccessible
    {
        /// <summary>
        /// DispIds -5003 to -5018 are the standard accessibility dispatch ids, and flag 0x440 hides
        /// these members and makes them non-browsable. varChild travels as a VARIANT and is
        /// optional, so C# callers may omit it and the compiler passes Type.Missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5003), TypeLibFunc((short) 0x440), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accName([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        [SpecialName, DispId(-5004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x440)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accValue([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5005), SpecialName, TypeLibFunc((short) 0x440)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accDescription([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// Role comes back as a VARIANT, so the boxed result's runtime type must be checked before
        /// use.
        /// </summary>
        [DispId(-5006), TypeLibFunc((short) 0x440), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_accRole([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// State is also returned as a boxed VARIANT rather than a typed integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x440), DispId(-5007), SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_accState([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        [SpecialName, DispId(-5008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x440)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accHelp([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// The help context id is the return value, while the help file path comes back through the
        /// out BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5009), SpecialName, TypeLibFunc((short) 0x440)]
        int get_accHelpTopic([MarshalAs(UnmanagedType.BStr)] out string pszHelpFile, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        [DispId(-5010), TypeLibFunc((short) 0x440), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accKeyboardShortcut([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x440), DispId(-5013), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accDefaultAction([In, MarshalAs(UnmanagedType.Struct), Optional] object varChild);
        /// <summary>
        /// flagsSelect is an integer of selection flags and is passed by value with no marshalling
        /// attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5014), TypeLibFunc((short) 0x440)]
        void accSelect([In] int flagsSelect, [In, MarshalAs(UnmanagedType.Struct), Optional] object varChild);
        /// <summary>
        /// Fills the four out values with the element's left, top, width and height.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5015), TypeLibFunc((short) 0x440)]
        void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// navDir picks the direction, and varStart is the element to start from. The VARIANT
        /// result must be type-checked like the role.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5016), TypeLibFunc((short) 0x440)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object accNavigate([In] int navDir, [In, MarshalAs(UnmanagedType.Struct), Optional] object varStart);
        /// <summary>
        /// Takes a point as two integers and returns a VARIANT describing what lies there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x440), DispId(-5017)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object accHitTest([In] int xLeft, [In] int yTop);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5018), TypeLibFunc((short) 0x440)]
        void accDoDefaultAction([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// The setter shares DispId -5003 with get_accName, so through IDispatch it acts as the put
        /// side of the same property. varChild comes before the new name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, TypeLibFunc((short) 0x440), DispId(-5003)]
        void set_accName([Optional, MarshalAs(UnmanagedType.Struct), In] object varChild, [In, Optional, MarshalAs(UnmanagedType.BStr)] string pszName);
        /// <summary>
        /// Put side of the value property, which shares DispId -5004 with get_accValue. The
        /// argument order is the same as in set_accName.
        /// </summary>
        [TypeLibFunc((short) 0x440), SpecialName, DispId(-5004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_accValue([Optional, MarshalAs(UnmanagedType.Struct), In] object varChild, [In, Optional, MarshalAs(UnmanagedType.BStr)] string pszValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2151)]
        void SizeToFit();
        /// <summary>
        /// DispId -5 is the reserved evaluate id, and flag 0x40 hides the member. ppsa is an
        /// argument array passed by reference, marshalled as a SAFEARRAY.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(-5)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object _Evaluate([In, MarshalAs(UnmanagedType.BStr)] string bstrExpr, [In] ref object[] ppsa);
        /// <summary>
        /// Hidden by flag 0x40 but still callable through the vtable.
        /// </summary>
        [DispId(2023), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40)]
        void Goto();
        [DispId(2022), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetFocus();
        [DispId(2018), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Requery();
    }
}
