/*
 * Declares the wrapper class for a list box COM object. Constructing it creates the object by its
 * CLSID, and every extern method forwards to COM by DispId with no managed body. The class has the
 * same accessibility group as the label wrapper, plus list members: column and row values, per-row
 * selection, item data, requery, undo and focus. Per-row selection is a get/put pair on one
 * dispatch ID that takes a row index. Events come through the _ListBoxEvents source interface.
 */
namespace Access
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Attribute order differs from the label wrapper, but the meaning is the same: ClassInterface
    /// None, creatable-control type flags, and a double-null-ended list of event interfaces.
    /// </summary>
    [Guid("3B06E959-E47C-11CD-8701-00AA003F0F07"), ClassInterface((short) 0), ComSourceInterfaces("Access._ListBoxEvents\0\0"), TypeLibType((short) 0x22)]
    [ComImport]
    public class ListBoxClass : _ListBox, ListBox, _ListBoxEvents_Event
    {
        /// <summary>
        /// Every accessibility member below has an optional VARIANT child argument. Callers may
        /// omit it, and those members are flagged hidden and non-browsable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [SpecialName, DispId(-5003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x440)]
        public virtual extern string get_accName([Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
        [return: MarshalAs(UnmanagedType.BStr)]
        [TypeLibFunc((short) 0x440), SpecialName, DispId(-5004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string get_accValue([MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        [return: MarshalAs(UnmanagedType.BStr)]
        [TypeLibFunc((short) 0x440), SpecialName, DispId(-5005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string get_accDescription([MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        /// <summary>
        /// The role arrives as a boxed VARIANT, so its runtime type must be checked before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5006), SpecialName, TypeLibFunc((short) 0x440)]
        public virtual extern object get_accRole([Optional, MarshalAs(UnmanagedType.Struct), In] object varChild);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(-5007), SpecialName, TypeLibFunc((short) 0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object get_accState([MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(-5008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x440), SpecialName]
        public virtual extern string get_accHelp([MarshalAs(UnmanagedType.Struct), In, Optional] object varChild);
        /// <summary>
        /// The help topic number is the return value. The help file path arrives separately through
        /// the out string.
        /// </summary>
        [SpecialName, DispId(-5009), TypeLibFunc((short) 0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_accHelpTopic([MarshalAs(UnmanagedType.BStr)] out string pszHelpFile, [MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(-5010), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, TypeLibFunc((short) 0x440)]
        public virtual extern string get_accKeyboardShortcut([MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(-5013), TypeLibFunc((short) 0x440), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string get_accDefaultAction([MarshalAs(UnmanagedType.Struct), In, Optional] object varChild);
        [TypeLibFunc((short) 0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5014)]
        public virtual extern void accSelect([In] int flagsSelect, [MarshalAs(UnmanagedType.Struct), In, Optional] object varChild);
        /// <summary>
        /// Left, top, width and height come back through the four out ints, in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5015), TypeLibFunc((short) 0x440)]
        public virtual extern void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, [Optional, In, MarshalAs(UnmanagedType.Struct)] object varChild);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(-5016), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x440)]
        public virtual extern object accNavigate([In] int navDir, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varStart);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(-5017), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x440)]
        public virtual extern object accHitTest([In] int xLeft, [In] int yTop);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x440), DispId(-5018)]
        public virtual extern void accDoDefaultAction([MarshalAs(UnmanagedType.Struct), Optional, In] object varChild);
        /// <summary>
        /// This setter shares DispId -5003 with get_accName, making the pair one dispatch property.
        /// The new name is passed after varChild.
        /// </summary>
        [SpecialName, TypeLibFunc((short) 0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5003)]
        public virtual extern void set_accName([Optional, MarshalAs(UnmanagedType.Struct), In] object varChild, [Optional, In, MarshalAs(UnmanagedType.BStr)] string pszName);
        [SpecialName, TypeLibFunc((short) 0x440), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5004)]
        public virtual extern void set_accValue([MarshalAs(UnmanagedType.Struct), Optional, In] object varChild, [MarshalAs(UnmanagedType.BStr), In, Optional] string pszValue);
        /// <summary>
        /// Undo takes no arguments, and whatever it reverts is decided inside the COM object.
        /// </summary>
        [DispId(0x860), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Undo();
        /// <summary>
        /// Index picks the column. Row is an optional VARIANT, and when it is omitted a
        /// missing-argument value is sent. The cell value returns boxed as object, so its type
        /// depends on the data.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [SpecialName, DispId(0x835), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object get_Column([In] int Index, [MarshalAs(UnmanagedType.Struct), Optional, In] object Row);
        /// <summary>
        /// Selection is read per row through an int index. The state comes back as an int rather
        /// than a bool, so compare it with zero, not true.
        /// </summary>
        [DispId(0x841), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern int get_Selected([In] int lRow);
        /// <summary>
        /// This setter shares DispId 0x841 with get_Selected. Despite its name, pRet is the value
        /// written for row lRow, not an output.
        /// </summary>
        [SpecialName, DispId(0x841), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Selected([In] int lRow, [In] int pRet);
        /// <summary>
        /// Item data for the given index is returned as a boxed VARIANT. Callers must cast it to
        /// the type they expect.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [SpecialName, DispId(0x837), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object get_ItemData([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x867)]
        public virtual extern void SizeToFit();
        /// <summary>
        /// Requery takes no arguments. Any reload of the list happens inside the COM object.
        /// </summary>
        [DispId(0x7e2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Requery();
        /// <summary>
        /// TypeLibFunc 0x40 hides Goto from type-library browsing. It takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x7e7)]
        public virtual extern void Goto();
        /// <summary>
        /// SetFocus takes no arguments and is forwarded straight to the object.
        /// </summary>
        [DispId(0x7e6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetFocus();
        /// <summary>
        /// This is the hidden evaluate member on DispId -5. Its inline arguments travel as a
        /// SAFEARRAY of VARIANTs after the expression string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-5), TypeLibFunc((short) 0x40)]
        public virtual extern object _Evaluate([MarshalAs(UnmanagedType.BStr), In] string bstrExpr, [In] params object[] ppsa);
    }
}
