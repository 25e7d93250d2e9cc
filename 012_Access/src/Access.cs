/*
 * Declares managed bindings for COM types: a creatable control class with accessibility members, a
 * sizing method and a hidden evaluation entry point; an IUnknown-based sink interface for combo
 * box events; and delegates that mirror that interface. No member has a managed body, because
 * every extern InternalCall method is routed by the runtime to the underlying COM object. Getters
 * and setters that share a DispId form one property. The delegates copy each sink method's
 * parameter list one for one, so .NET handlers keep the same by-reference and out parameters.
 */
namespace Access {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with a Guid means instances come from COM and the class has no managed
    /// implementation. ClassInterfaceType.None means no class interface is produced, so callers
    /// reach members through the implemented interfaces. The ComSourceInterfaces string separates
    /// source interface names with null characters and ends with two of them.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("BC9E4359-F037-11CD-8701-00AA003F0F07")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComSourceInterfacesAttribute("Access._ChildLabelEvents\0\0")]
    [ComImportAttribute()]
    public class _ChildLabelClass : _Label, _ChildLabel, _ChildLabelEvents_Event {
        
        /// <summary>
        /// DispId -5003 also marks set_accName below. SpecialName makes the pair one indexed
        /// property, accName, keyed by the varChild VARIANT. The BSTR result is marshaled to a
        /// managed string.
        /// </summary>
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispIdAttribute(-5003)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern string get_accName([Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object varChild);
        
        /// <summary>
        /// Shares DispId -5004 with set_accValue, forming the accValue property in the same get/put
        /// pattern as accName.
        /// </summary>
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispIdAttribute(-5004)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern string get_accValue([Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object varChild);
        
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispIdAttribute(-5005)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern string get_accDescription([Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object varChild);
        
        /// <summary>
        /// Returns a VARIANT rather than a string, because a role may arrive as either a number or
        /// text, so callers must check the returned object's type.
        /// </summary>
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispIdAttribute(-5006)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern object get_accRole([Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object varChild);
        
        /// <summary>
        /// The state also comes back as a VARIANT, boxed into object, and callers unpack it
        /// themselves.
        /// </summary>
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispIdAttribute(-5007)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern object get_accState([Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object varChild);
        
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispIdAttribute(-5008)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern string get_accHelp([Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object varChild);
        
        /// <summary>
        /// Returns two values: the topic number as the int result, and the help file path through
        /// the out string.
        /// </summary>
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispIdAttribute(-5009)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern int get_accHelpTopic([MarshalAs(UnmanagedType.BStr)] out string pszHelpFile, [Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object varChild);
        
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispIdAttribute(-5010)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern string get_accKeyboardShortcut([Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object varChild);
        
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispIdAttribute(-5013)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern string get_accDefaultAction([Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object varChild);
        
        /// <summary>
        /// flagsSelect is passed through unchanged as a bit set, and the result depends entirely on
        /// how the COM object reads those flags.
        /// </summary>
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispIdAttribute(-5014)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void accSelect([In()] int flagsSelect, [Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object varChild);
        
        /// <summary>
        /// The rectangle arrives as origin plus size, not two corners. The right edge is pxLeft +
        /// pcxWidth, so left 10 and width 50 give 60, and the bottom is pyTop + pcyHeight.
        /// </summary>
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispIdAttribute(-5015)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, [Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object varChild);
        
        /// <summary>
        /// varStart names the element to move from. The destination comes back as a VARIANT that
        /// may hold either a child number or an object.
        /// </summary>
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispIdAttribute(-5016)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern object accNavigate([In()] int navDir, [Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object varStart);
        
        /// <summary>
        /// Takes a point and returns a VARIANT that names whatever lies at that point.
        /// </summary>
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispIdAttribute(-5017)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern object accHitTest([In()] int xLeft, [In()] int yTop);
        
        /// <summary>
        /// Returns nothing, so a failure can only surface as an exception raised by COM interop.
        /// </summary>
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispIdAttribute(-5018)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void accDoDefaultAction([Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object varChild);
        
        /// <summary>
        /// The setter takes the varChild key first and the new value second, in the same order as
        /// the COM property put.
        /// </summary>
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispIdAttribute(-5003)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void set_accName([Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object varChild, [Optional()] [MarshalAs(UnmanagedType.BStr)] [In()] string pszName);
        
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispIdAttribute(-5004)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void set_accValue([Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object varChild, [Optional()] [MarshalAs(UnmanagedType.BStr)] [In()] string pszValue);
        
        /// <summary>
        /// Its positive DispId places it in the control's own dispatch interface, and it is neither
        /// hidden nor marked non-browsable.
        /// </summary>
        [DispIdAttribute(2151)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SizeToFit();
        
        /// <summary>
        /// DispId -5 is the standard evaluate slot. The argument array is passed by reference as a
        /// SAFEARRAY, so the callee may replace it.
        /// </summary>
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [DispIdAttribute(-5)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern object _Evaluate([In()] [MarshalAs(UnmanagedType.BStr)] string bstrExpr, [In()] ref object[] ppsa);
    }
    
    /// <summary>
    /// Because the interface derives from IUnknown, the object calls it through vtable slots in
    /// declaration order, and reordering or inserting members would send events to the wrong
    /// methods.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("BC9E434C-F037-11CD-8701-00AA003F0F07")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public interface _ComboBoxEvents {
        
        /// <summary>
        /// Cancel is out, so a handler never sees an incoming value and must assign one before
        /// returning.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void BeforeUpdate(out short Cancel);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AfterUpdate();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Change();
        
        /// <summary>
        /// NewData is in/out, so a handler both reads the typed text and may change it. Response is
        /// out only.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void NotInList([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string NewData, out short Response);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Enter();
        
        /// <summary>
        /// Exit takes the same out Cancel parameter as BeforeUpdate.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Exit(out short Cancel);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GotFocus();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void LostFocus();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Click();
        
        /// <summary>
        /// DblClick also supplies an out Cancel parameter.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void DblClick(out short Cancel);
        
        /// <summary>
        /// Button and Shift are passed as shorts and the coordinates as floats, all by reference
        /// with both In and Out, so changes a handler makes are marshaled back.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void MouseDown([In()] [Out()] ref short Button, [In()] [Out()] ref short Shift, [In()] [Out()] ref float X, [In()] [Out()] ref float Y);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void MouseMove([In()] [Out()] ref short Button, [In()] [Out()] ref short Shift, [In()] [Out()] ref float X, [In()] [Out()] ref float Y);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void MouseUp([In()] [Out()] ref short Button, [In()] [Out()] ref short Shift, [In()] [Out()] ref float X, [In()] [Out()] ref float Y);

        /// <summary>
        /// KeyCode and Shift are in/out, so a handler can change the key that the source goes on to
        /// see.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void KeyDown([In()] [Out()] ref short KeyCode, [In()] [Out()] ref short Shift);
        
        /// <summary>
        /// KeyAscii is passed by reference with both In and Out, so a handler can replace the
        /// character with another value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void KeyPress([In()] [Out()] ref short KeyAscii);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void KeyUp([In()] [Out()] ref short KeyCode, [In()] [Out()] ref short Shift);
    }
}

namespace Access
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComVisible(false) keeps these delegates out of COM exposure. They exist only to type managed
    /// handlers.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ComboBoxEvents_BeforeUpdateEventHandler(out short Cancel);
    
    [ComVisible(false)]
    public delegate void _ComboBoxEvents_AfterUpdateEventHandler();
    
    [ComVisible(false)]
    public delegate void _ComboBoxEvents_ChangeEventHandler();
    
    /// <summary>
    /// Matches NotInList exactly, with a by-reference BSTR and an out short, so a handler can
    /// rewrite NewData and set Response.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ComboBoxEvents_NotInListEventHandler([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string NewData, out short Response);
    
    [ComVisible(false)]
    public delegate void _ComboBoxEvents_EnterEventHandler();
    
    /// <summary>
    /// Same shape as the BeforeUpdate delegate: a single out Cancel that the handler must assign.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ComboBoxEvents_ExitEventHandler(out short Cancel);
    
    [ComVisible(false)]
    public delegate void _ComboBoxEvents_GotFocusEventHandler();
    
    [ComVisible(false)]
    public delegate void _ComboBoxEvents_LostFocusEventHandler();
    
    [ComVisible(false)]
    public delegate void _ComboBoxEvents_ClickEventHandler();
    
    [ComVisible(false)]
    public delegate void _ComboBoxEvents_DblClickEventHandler(out short Cancel);
    
    /// <summary>
    /// MouseDown, MouseMove and MouseUp share one parameter shape, yet each keeps its own delegate
    /// type to match its sink method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ComboBoxEvents_MouseDownEventHandler([In()] [Out()] ref short Button, [In()] [Out()] ref short Shift, [In()] [Out()] ref float X, [In()] [Out()] ref float Y);
    
    [ComVisible(false)]
    public delegate void _ComboBoxEvents_MouseMoveEventHandler([In()] [Out()] ref short Button, [In()] [Out()] ref short Shift, [In()] [Out()] ref float X, [In()] [Out()] ref float Y);
    
    [ComVisible(false)]
    public delegate void _ComboBoxEvents_MouseUpEventHandler([In()] [Out()] ref short Button, [In()] [Out()] ref short Shift, [In()] [Out()] ref float X, [In()] [Out()] ref float Y);
    
    /// <summary>
    /// Mirrors KeyDown. Both parameters are by reference, and the same shape is repeated for KeyUp.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ComboBoxEvents_KeyDownEventHandler([In()] [Out()] ref short KeyCode, [In()] [Out()] ref short Shift);
    
    [ComVisible(false)]
    public delegate void _ComboBoxEvents_KeyPressEventHandler([In()] [Out()] ref short KeyAscii);
    
    /// <summary>
    /// Last of the mirrored delegates. Its parameters keep the sink's order, KeyCode before Shift.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ComboBoxEvents_KeyUpEventHandler([In()] [Out()] ref short KeyCode, [In()] [Out()] ref short Shift);
}
