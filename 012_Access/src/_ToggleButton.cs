/*
 * A COM-imported interface, identified by its Guid, that extends Office.IAccessible and declares
 * two groups of members: accessibility members at negative DispIds from -5003 to -5018, and
 * control methods at positive DispIds. No member has a managed body. Because of InternalCall with
 * MethodCodeType.Runtime, the runtime routes every call to the COM object that sits behind the
 * reference. Strings cross the boundary as BSTRs, and each object parameter or result is
 * marshalled as a VARIANT. The DispIds and signatures are what bind to the COM side, so changing
 * them breaks calls.
 */
#pragma warning disable 1591

namespace Access
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(((short)(4304)))]
    [Guid("3B06E962-E47C-11CD-8701-00AA003F0F07")]
    [ComImport()]
    public interface _ToggleButton : Office.IAccessible
    {
        #region _ToggleButton Methods

        /// <summary>
        /// The optional varChild VARIANT selects the element being queried. The BSTR result comes
        /// back as a managed string. The DispId -5003 is shared with set_accName, and the two form
        /// one property with a getter and a setter.
        /// </summary>
        [DispId(-5003)]
        [TypeLibFunc(((short)(1088)))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accName([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [DispId(-5004)]
        [TypeLibFunc(((short)(1088)))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accValue([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [DispId(-5005)]
        [TypeLibFunc(((short)(1088)))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accDescription([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [DispId(-5006)]
        [TypeLibFunc(((short)(1088)))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_accRole([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [DispId(-5007)]
        [TypeLibFunc(((short)(1088)))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_accState([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [DispId(-5008)]
        [TypeLibFunc(((short)(1088)))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accHelp([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object varChild);
        
        /// <summary>
        /// This call gives two outputs: the int return value and the help file name, which arrives
        /// through the out string as a BSTR.
        /// </summary>
        [DispId(-5009)]
        [TypeLibFunc(((short)(1088)))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_accHelpTopic([MarshalAs(UnmanagedType.BStr)] out string pszHelpFile, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [DispId(-5010)]
        [TypeLibFunc(((short)(1088)))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accKeyboardShortcut([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [DispId(-5013)]
        [TypeLibFunc(((short)(1088)))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accDefaultAction([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object varChild);
        
        /// <summary>
        /// The flagsSelect int is passed through unchanged. Callers build its bit combination
        /// themselves.
        /// </summary>
        [DispId(-5014)]
        [TypeLibFunc(((short)(1088)))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void accSelect([In] int flagsSelect, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object varChild);
        
        /// <summary>
        /// The method returns nothing directly. The left, top, width and height all come back
        /// through the four out ints, and they are assigned on every successful call.
        /// </summary>
        [DispId(-5015)]
        [TypeLibFunc(((short)(1088)))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object varChild);
        
        /// <summary>
        /// The navDir int and the optional start VARIANT are passed through. The target comes back
        /// as a VARIANT, so callers must check its runtime type.
        /// </summary>
        [DispId(-5016)]
        [TypeLibFunc(((short)(1088)))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object accNavigate([In] int navDir, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object varStart);
        
        /// <summary>
        /// The method takes two int coordinates and returns the hit element as a VARIANT object
        /// rather than a typed reference.
        /// </summary>
        [DispId(-5017)]
        [TypeLibFunc(((short)(1088)))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object accHitTest([In] int xLeft, [In] int yTop);
        
        [DispId(-5018)]
        [TypeLibFunc(((short)(1088)))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void accDoDefaultAction([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object varChild);
        
        /// <summary>
        /// Shares DispId -5003 with get_accName, so the two act as one property. The varChild
        /// argument comes first and the new BSTR name comes second.
        /// </summary>
        [DispId(-5003)]
        [TypeLibFunc(((short)(1088)))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_accName([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object varChild, [In, Optional, MarshalAs(UnmanagedType.BStr)] string pszName);
        
        /// <summary>
        /// Shares DispId -5004 with get_accValue, so the two act as one property. The varChild
        /// argument comes first and the new BSTR value comes second.
        /// </summary>
        [DispId(-5004)]
        [TypeLibFunc(((short)(1088)))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_accValue([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object varChild, [In, Optional, MarshalAs(UnmanagedType.BStr)] string pszValue);
        
        /// <summary>
        /// The control methods take no arguments and return nothing. Their DispIds must stay as
        /// declared for dispatch to reach the right member.
        /// </summary>
        [DispId(2144)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Undo();
        
        [DispId(2151)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SizeToFit();
        
        [DispId(2018)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Requery();
        
        /// <summary>
        /// Goto carries a TypeLibFunc attribute, unlike the other plain control methods here;
        /// _Evaluate below carries the same one.
        /// </summary>
        [DispId(2023)]
        [TypeLibFunc(((short)(64)))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Goto();
        
        [DispId(2022)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetFocus();
        
        /// <summary>
        /// The expression goes in as a BSTR. The object array is marshalled as a SAFEARRAY and
        /// passed by ref, so the callee can replace it. The result comes back as a VARIANT, with
        /// DispId -5.
        /// </summary>
        [DispId(-5)]
        [TypeLibFunc(((short)(64)))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object _Evaluate([In, MarshalAs(UnmanagedType.BStr)] string bstrExpr, [In, MarshalAs(UnmanagedType.SafeArray)] ref object[] ppsa);
        #endregion
    }
}
