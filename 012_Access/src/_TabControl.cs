/*
 * Declares the dual COM interface of a tab control. Its members repeat those of the Office
 * IAccessible base, as a ComImport vtable requires, then add control methods and an enumerator.
 * IEnumerable lets C# code loop over the control with foreach. GetEnumerator's custom marshaler
 * wraps the COM IEnumVARIANT the object returns as a .NET IEnumerator. Slot order, DispIds and
 * marshalling attributes must match the object's layout exactly, so members may not be reordered.
 */
namespace Access
{
    using Office;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    /// <summary>
    /// Same 0x10d0 dual, dispatchable and hidden flags as the subform interface, so late-bound
    /// callers can reach members by DispId.
    /// </summary>
    [ComImport, TypeLibType((short) 0x10d0), Guid("3B06E971-E47C-11CD-8701-00AA003F0F07")]
    public interface _TabControl : IAccessible, IEnumerable
    {
        /// <summary>
        /// Accessibility members keep the standard negative DispIds and the hidden, non-browsable
        /// 0x440 flag. Each optional varChild VARIANT may be omitted by C# callers.
        /// </summary>
        [TypeLibFunc((short) 0x440), SpecialName, DispId(-5003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accName([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        [SpecialName, DispId(-5004), TypeLibFunc((short) 0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accValue([MarshalAs(UnmanagedType.Struct), In, Optional] object varChild);
        [TypeLibFunc((short) 0x440), SpecialName, DispId(-5005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accDescription([MarshalAs(UnmanagedType.Struct), In, Optional] object varChild);
        /// <summary>
        /// Role and state return boxed VARIANTs whose runtime type callers must test.
        /// </summary>
        [TypeLibFunc((short) 0x440), SpecialName, DispId(-5006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_accRole([MarshalAs(UnmanagedType.Struct), In, Optional] object varChild);
        [TypeLibFunc((short) 0x440), DispId(-5007), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_accState([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        [SpecialName, DispId(-5008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x440)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accHelp([MarshalAs(UnmanagedType.Struct), In, Optional] object varChild);
        /// <summary>
        /// Returns the help context id, and the help file path is written to the out BSTR.
        /// </summary>
        [DispId(-5009), SpecialName, TypeLibFunc((short) 0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_accHelpTopic([MarshalAs(UnmanagedType.BStr)] out string pszHelpFile, [MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        [DispId(-5010), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x440), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accKeyboardShortcut([Optional, MarshalAs(UnmanagedType.Struct), In] object varChild);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5013), TypeLibFunc((short) 0x440), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accDefaultAction([In, MarshalAs(UnmanagedType.Struct), Optional] object varChild);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x440), DispId(-5014)]
        void accSelect([In] int flagsSelect, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// Writes the element's left, top, width and height to the four out integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5015), TypeLibFunc((short) 0x440)]
        void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// Navigates from varStart in direction navDir and returns a VARIANT that must be
        /// type-checked.
        /// </summary>
        [TypeLibFunc((short) 0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5016)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object accNavigate([In] int navDir, [Optional, MarshalAs(UnmanagedType.Struct), In] object varStart);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x440), DispId(-5017)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object accHitTest([In] int xLeft, [In] int yTop);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5018), TypeLibFunc((short) 0x440)]
        void accDoDefaultAction([In, MarshalAs(UnmanagedType.Struct), Optional] object varChild);
        /// <summary>
        /// Property put for DispId -5003, paired with get_accName. It takes varChild first and the
        /// new name second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, TypeLibFunc((short) 0x440), DispId(-5003)]
        void set_accName([Optional, MarshalAs(UnmanagedType.Struct), In] object varChild, [Optional, MarshalAs(UnmanagedType.BStr), In] string pszName);
        /// <summary>
        /// Property put for DispId -5004, paired with get_accValue and ordered the same way.
        /// </summary>
        [TypeLibFunc((short) 0x440), DispId(-5004), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_accValue([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild, [In, Optional, MarshalAs(UnmanagedType.BStr)] string pszValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2151)]
        void SizeToFit();
        /// <summary>
        /// Reserved evaluate DispId -5, hidden. The argument array goes by reference as a
        /// SAFEARRAY.
        /// </summary>
        [DispId(-5), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object _Evaluate([In, MarshalAs(UnmanagedType.BStr)] string bstrExpr, [In] ref object[] ppsa);
        /// <summary>
        /// Hidden by flag 0x40 yet still a vtable slot that later members depend on.
        /// </summary>
        [DispId(2023), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Goto();
        [DispId(2022), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetFocus();
        [DispId(2018), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Requery();
        /// <summary>
        /// DispId -4 is the standard enumerator id, and flags 0x41 make it restricted and hidden.
        /// EnumeratorToEnumVariantMarshaler turns the returned IEnumVARIANT into an IEnumerator,
        /// which is what the IEnumerable base needs for foreach.
        /// </summary>
        [DispId(-4), TypeLibFunc((short) 0x41), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
    }
}
