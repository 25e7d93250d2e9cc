/*
 * Declares the managed wrapper class for a label COM object. Constructing it creates the COM
 * object registered under the class GUID. Every method is extern with a runtime-supplied body, so
 * each call is forwarded through COM to the object by its DispId, with arguments and results
 * marshaled as the attributes state. Most members are accessibility getters and setters, where a
 * getter and setter share one dispatch ID. SizeToFit and _Evaluate follow, and events reach
 * handlers through the _LabelEvents source interface named on the class.
 */
namespace Access
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport plus Guid make `new LabelClass()` create the COM object by that CLSID rather than
    /// run a managed constructor. ClassInterface 0 (None) means no class interface is generated, so
    /// COM sees only the listed interfaces. TypeLibType 0x22 sets the creatable and control flags.
    /// The ComSourceInterfaces string names event interfaces, each ended by a null character, and
    /// the extra null closes the list.
    /// </summary>
    [Guid("3B06E947-E47C-11CD-8701-00AA003F0F07"), TypeLibType((short) 0x22), ComSourceInterfaces("Access._LabelEvents\0\0"), ClassInterface((short) 0)]
    [ComImport]
    public class LabelClass : _Label, Label, _LabelEvents_Event
    {
        /// <summary>
        /// Negative DispIds -5003 through -5018 are the standard accessibility dispatch IDs.
        /// TypeLibFunc 0x440 marks these members hidden and non-browsable. varChild is marshaled as
        /// a VARIANT, and because it is Optional a C# caller may leave it out, in which case a
        /// missing-argument value is sent instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(-5003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, TypeLibFunc((short) 0x440)]
        public virtual extern string get_accName([MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        [return: MarshalAs(UnmanagedType.BStr)]
        [TypeLibFunc((short) 0x440), DispId(-5004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern string get_accValue([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
        [return: MarshalAs(UnmanagedType.BStr)]
        [SpecialName, DispId(-5005), TypeLibFunc((short) 0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string get_accDescription([MarshalAs(UnmanagedType.Struct), In, Optional] object varChild);
        /// <summary>
        /// The role comes back as a VARIANT boxed into object, so callers must test its runtime
        /// type before casting.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [SpecialName, DispId(-5006), TypeLibFunc((short) 0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object get_accRole([MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        /// <summary>
        /// The state is likewise a boxed VARIANT, not a typed enum, and needs the same runtime type
        /// check as the role.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(-5007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, TypeLibFunc((short) 0x440)]
        public virtual extern object get_accState([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
        [return: MarshalAs(UnmanagedType.BStr)]
        [TypeLibFunc((short) 0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(-5008)]
        public virtual extern string get_accHelp([MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        /// <summary>
        /// A single call yields two results: the int return value and the help file path, which
        /// comes back through the out BSTR parameter.
        /// </summary>
        [TypeLibFunc((short) 0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5009), SpecialName]
        public virtual extern int get_accHelpTopic([MarshalAs(UnmanagedType.BStr)] out string pszHelpFile, [Optional, MarshalAs(UnmanagedType.Struct), In] object varChild);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x440), DispId(-5010), SpecialName]
        public virtual extern string get_accKeyboardShortcut([MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(-5013), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x440), SpecialName]
        public virtual extern string get_accDefaultAction([MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        /// <summary>
        /// flagsSelect is passed through unchanged as a plain int. Any combination of selection
        /// flags is valid only if the COM object accepts it, because no check is made on the
        /// managed side.
        /// </summary>
        [DispId(-5014), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x440)]
        public virtual extern void accSelect([In] int flagsSelect, [Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// The four out parameters receive left, top, width and height in that order. The optional
        /// varChild comes last, after the outputs.
        /// </summary>
        [TypeLibFunc((short) 0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5015)]
        public virtual extern void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, [Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// The result is a boxed VARIANT. Depending on what the object returns, it may hold an
        /// object, a child id or nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [TypeLibFunc((short) 0x440), DispId(-5016), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object accNavigate([In] int navDir, [Optional, In, MarshalAs(UnmanagedType.Struct)] object varStart);
        /// <summary>
        /// The two coordinates go in as plain ints. Whatever lies at that point comes back as a
        /// boxed VARIANT.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5017), TypeLibFunc((short) 0x440)]
        public virtual extern object accHitTest([In] int xLeft, [In] int yTop);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5018), TypeLibFunc((short) 0x440)]
        public virtual extern void accDoDefaultAction([Optional, MarshalAs(UnmanagedType.Struct), In] object varChild);
        /// <summary>
        /// This setter uses DispId -5003, the same as get_accName, so both map to the get and put
        /// sides of one dispatch property. Note that the value is the second argument, after
        /// varChild.
        /// </summary>
        [SpecialName, DispId(-5003), TypeLibFunc((short) 0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_accName([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild, [MarshalAs(UnmanagedType.BStr), Optional, In] string pszName);
        [DispId(-5004), TypeLibFunc((short) 0x440), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_accValue([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild, [MarshalAs(UnmanagedType.BStr), In, Optional] string pszValue);
        /// <summary>
        /// SizeToFit takes no arguments and returns nothing. Any resizing happens inside the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x867)]
        public virtual extern void SizeToFit();
        /// <summary>
        /// DispId -5 is the standard evaluate dispatch ID, and TypeLibFunc 0x40 hides the member.
        /// Because of params, callers can list arguments inline. The array is marshaled as a
        /// SAFEARRAY of VARIANTs next to the expression string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(-5)]
        public virtual extern object _Evaluate([MarshalAs(UnmanagedType.BStr), In] string bstrExpr, [In] params object[] ppsa);
    }
}
