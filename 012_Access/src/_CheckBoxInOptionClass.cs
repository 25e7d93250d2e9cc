/*
 * Declares a COM-imported class for the Access CheckBoxInOption object whose members have no
 * managed bodies: each is an extern InternalCall stub that the runtime routes to the underlying
 * COM object. ClassInterfaceType.None means no class interface is generated, so callers reach the
 * object through the interfaces it implements, such as _Checkbox. The ComSourceInterfaces string
 * names _CheckBoxInOptionEvents as the event source, in the null-separated, double-null-terminated
 * list format that attribute expects. The type library flags mark it as a creatable control.
 */
namespace Access
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Access.CheckBoxInOption coclass.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Access._CheckBoxInOptionEvents\0\0")]
    [Guid("BC9E435C-F037-11CD-8701-00AA003F0F07")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComImport]
    public class _CheckBoxInOptionClass : _Checkbox, _CheckBoxInOption, _CheckBoxInOptionEvents_Event
    {
        /// <summary>
        /// The negative DispIds from -5003 to -5018 are the standard IAccessible dispatch
        /// identifiers, matching _Checkbox's base Office.IAccessible, and changing one would send
        /// the call to a different member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(-5003)]
        public virtual extern string get_accName([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(-5004)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_accValue([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(-5005)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_accDescription([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// Role and state come back as a VARIANT (UnmanagedType.Struct) rather than a BSTR, so the
        /// caller receives an object and must check its runtime type before using it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-5006)]
        [SpecialName]
        public virtual extern object get_accRole([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        [return: MarshalAs(UnmanagedType.Struct)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-5007)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_accState([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(-5008)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_accHelp([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// The help topic identifier is the int result, and the help file path comes back through
        /// the out BSTR, which is placed before the optional varChild.
        /// </summary>
        [DispId(-5009)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        public virtual extern int get_accHelpTopic([MarshalAs(UnmanagedType.BStr)] out string pszHelpFile, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-5010)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_accKeyboardShortcut([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(-5013)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern string get_accDefaultAction([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// flagsSelect is passed through unchanged as an int, and the COM object interprets
        /// whatever selection flags it combines.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-5014)]
        public virtual extern void accSelect([In] int flagsSelect, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// The rectangle comes back in four out values: left and top position, then width and
        /// height, not right and bottom edges.
        /// </summary>
        [DispId(-5015)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// accNavigate takes its starting element as varStart rather than varChild and returns the
        /// element it reaches as a VARIANT.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-5016)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object accNavigate([In] int navDir, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varStart);
        /// <summary>
        /// Hit testing takes screen coordinates and has no varChild, because the result itself
        /// identifies which child, or the object itself, lies at that point.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(-5017)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        public virtual extern object accHitTest([In] int xLeft, [In] int yTop);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-5018)]
        public virtual extern void accDoDefaultAction([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// set_accName and set_accValue reuse their getters' DispIds, -5003 and -5004, because
        /// SpecialName pairs each get_ and set_ method as accessors of one property.
        /// </summary>
        [DispId(-5003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        public virtual extern void set_accName([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild, [In, Optional, MarshalAs(UnmanagedType.BStr)] string pszName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(-5004)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        public virtual extern void set_accValue([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild, [In, Optional, MarshalAs(UnmanagedType.BStr)] string pszValue);
        /// <summary>
        /// Control methods use positive DispIds, which must match the entries of the same name in
        /// _Checkbox.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x860)]
        public virtual extern void Undo();
        [DispId(0x867)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SizeToFit();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x7E2)]
        public virtual extern void Requery();
        /// <summary>
        /// FHidden keeps Goto out of type library browsers but leaves it callable.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x7E7)]
        public virtual extern void Goto();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x7E6)]
        public virtual extern void SetFocus();
        /// <summary>
        /// _Evaluate uses DISPID_EVALUATE (-5), and its argument array is passed by reference,
        /// marshaled by default as a SAFEARRAY of VARIANTs.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-5)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object _Evaluate([In, MarshalAs(UnmanagedType.BStr)] string bstrExpr, [In] ref object[] ppsa);
    }
}
