/*
 * Declares COM interop types through which .NET code drives an option-button control and an
 * option-group control. Each method is extern with InternalCall, so the runtime supplies the body
 * and forwards the call to the underlying COM object, and no managed logic runs here. The class is
 * tied to the event interface named in ComSourceInterfaces, and the delegates give managed
 * handlers the same signatures as that interface's methods. _OptionGroup declares its
 * accessibility members ahead of its control methods, and that order fixes its vtable slots.
 */
namespace Access
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The Guid is the CLSID the runtime uses to create or match the COM object, so it must stay as
    /// it is. ClassInterfaceType.None means no class interface is generated, and callers reach
    /// members through the interfaces the class lists. The ComSourceInterfaces string is a
    /// null-separated list ended by a double null. It names the single event interface whose
    /// connection point the runtime hooks up when handlers are added through the _Event interface.
    /// </summary>
    [Guid("BC9E435A-F037-11CD-8701-00AA003F0F07")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Access._OptionButtonInOptionEvents\0\0")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    public class _OptionButtonInOptionClass : _OptionButton, _OptionButtonInOption, _OptionButtonInOptionEvents_Event
    {
        
        /// <summary>
        /// This is the read half of an accessibility property: SpecialName plus the get_ prefix
        /// marks it as an accessor, and sharing DispId -5003 with set_accName makes the two one
        /// dispatch property. varChild is marshalled as an optional VARIANT, so callers may omit
        /// it, and the BSTR result arrives as a string. Hidden and NonBrowsable only keep it out of
        /// object browsers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5003)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_accName([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5004)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_accValue([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5005)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_accDescription([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        /// <summary>
        /// Unlike the text getters, role and state come back as a VARIANT, so the managed result's
        /// runtime type depends on what the COM side stores in it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5006)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_accRole([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5007)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_accState([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5008)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_accHelp([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        /// <summary>
        /// The int is the method's return value, and the help file path arrives separately through
        /// the out BSTR. Because the out parameter comes before the optional varChild, positional
        /// callers must supply it first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5009)]
        public virtual extern int get_accHelpTopic([MarshalAs(UnmanagedType.BStr)] out string pszHelpFile, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5010)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_accKeyboardShortcut([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5013)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_accDefaultAction([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        /// <summary>
        /// flagsSelect is passed straight through as an int, and its meaning is set by the COM
        /// side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-5014)]
        public virtual extern void accSelect([In] int flagsSelect, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        /// <summary>
        /// The COM call fills all four out values, so a caller needs a variable for each even when
        /// only one coordinate is wanted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-5015)]
        public virtual extern void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        /// <summary>
        /// navDir selects the direction and varStart the starting element. The VARIANT result may
        /// hold whatever kind of value the COM side returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-5016)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object accNavigate([In] int navDir, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varStart);
        
        /// <summary>
        /// This takes only a point, with no varChild, and returns a VARIANT for the element found
        /// there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-5017)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object accHitTest([In] int xLeft, [In] int yTop);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-5018)]
        public virtual extern void accDoDefaultAction([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        /// <summary>
        /// This is the write half paired with get_accName through DispId -5003. The index argument
        /// varChild comes before the value pszName, following the property-put rule that the
        /// assigned value is last. Swapping them would send the name as the child index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5003)]
        public virtual extern void set_accName([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild, [In, Optional, MarshalAs(UnmanagedType.BStr)] string pszName);
        
        /// <summary>
        /// It has the same layout as set_accName and is paired with get_accValue through DispId
        /// -5004.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5004)]
        public virtual extern void set_accValue([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild, [In, Optional, MarshalAs(UnmanagedType.BStr)] string pszValue);
        
        /// <summary>
        /// From here on the members are plain control methods with positive DispIds, and they take
        /// no arguments that need marshalling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2151)]
        public virtual extern void SizeToFit();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2018)]
        public virtual extern void Requery();
        
        /// <summary>
        /// Hidden only keeps Goto out of browsing lists, and it stays callable like its neighbours.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(2023)]
        public virtual extern void Goto();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2022)]
        public virtual extern void SetFocus();
        
        /// <summary>
        /// bstrExpr goes across as a BSTR and ppsa by reference as an array of objects, so the
        /// callee can replace the array the caller holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(-5)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object _Evaluate([In, MarshalAs(UnmanagedType.BStr)] string bstrExpr, [In] ref object[] ppsa);
    }
    
    /// <summary>
    /// This is the event sink interface named by the class's ComSourceInterfaces string, and its
    /// Guid identifies the connection point. Because it is IUnknown-based, each method occupies a
    /// vtable slot in declaration order, so reordering would route events to the wrong method.
    /// </summary>
    [Guid("BC9E435B-F037-11CD-8701-00AA003F0F07")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface _OptionButtonInOptionEvents
    {
        
        /// <summary>
        /// The focus events carry no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GotFocus();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LostFocus();
        
        /// <summary>
        /// Button and Shift arrive as 16-bit values and X and Y as floats. All four are [In, Out]
        /// by reference, so a handler's changes are marshalled back to the code that raised the
        /// event.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MouseDown([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MouseMove([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MouseUp([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
        
        /// <summary>
        /// KeyDown and KeyUp share one shape, a key code and a shift state, both short and both
        /// passed by reference in each direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void KeyDown([In, Out] ref short KeyCode, [In, Out] ref short Shift);
        
        /// <summary>
        /// The single short is passed by reference, so a value the handler assigns is what the
        /// event source reads back after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void KeyPress([In, Out] ref short KeyAscii);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void KeyUp([In, Out] ref short KeyCode, [In, Out] ref short Shift);
    }
    
    /// <summary>
    /// ComVisible(false) keeps these delegates out of what COM sees, so they serve managed
    /// subscribers only. Each one matches one method of the event interface in parameter order,
    /// types and ref modifiers, and it must keep matching for the event wiring to bind.
    /// </summary>
    [ComVisible(false)]
    public delegate void _OptionButtonInOptionEvents_GotFocusEventHandler();
    
    [ComVisible(false)]
    public delegate void _OptionButtonInOptionEvents_LostFocusEventHandler();
    
    /// <summary>
    /// Its parameters mirror MouseDown on the event interface, including by-reference passing.
    /// </summary>
    [ComVisible(false)]
    public delegate void _OptionButtonInOptionEvents_MouseDownEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
    
    [ComVisible(false)]
    public delegate void _OptionButtonInOptionEvents_MouseMoveEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
    
    [ComVisible(false)]
    public delegate void _OptionButtonInOptionEvents_MouseUpEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
    
    /// <summary>
    /// It has the same shape as the KeyUp handler below.
    /// </summary>
    [ComVisible(false)]
    public delegate void _OptionButtonInOptionEvents_KeyDownEventHandler([In, Out] ref short KeyCode, [In, Out] ref short Shift);
    
    [ComVisible(false)]
    public delegate void _OptionButtonInOptionEvents_KeyPressEventHandler([In, Out] ref short KeyAscii);
    
    [ComVisible(false)]
    public delegate void _OptionButtonInOptionEvents_KeyUpEventHandler([In, Out] ref short KeyCode, [In, Out] ref short Shift);
    
    /// <summary>
    /// Being dual and dispatchable, the interface can be called through its vtable or through
    /// IDispatch, and nonextensible fixes its dispatch set to what is declared. It derives from
    /// Office.IAccessible but declares the accessibility members again first, because a ComImport
    /// interface's vtable is laid out from its own declarations in order. Removing or moving them
    /// would shift every later slot.
    /// </summary>
    [Guid("3B06E956-E47C-11CD-8701-00AA003F0F07")]
    [ComImport()]
    [TypeLibType((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable))]
    public interface _OptionGroup : Office.IAccessible
    {
        /// <summary>
        /// The accessor pattern and DispIds match the class, and a getter and a setter with the
        /// same DispId form one dispatch property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5003)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accName([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5004)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accValue([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5005)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accDescription([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5006)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_accRole([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5007)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_accState([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5008)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accHelp([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        /// <summary>
        /// As in the class, the out help-file string comes before the optional varChild, and the
        /// int is the return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5009)]
        int get_accHelpTopic([MarshalAs(UnmanagedType.BStr)] out string pszHelpFile, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5010)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accKeyboardShortcut([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5013)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accDefaultAction([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-5014)]
        void accSelect([In] int flagsSelect, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        /// <summary>
        /// It takes four out coordinates followed by the optional child selector.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-5015)]
        void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-5016)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object accNavigate([In] int navDir, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varStart);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-5017)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object accHitTest([In] int xLeft, [In] int yTop);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-5018)]
        void accDoDefaultAction([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        
        /// <summary>
        /// varChild comes before the value being assigned, as in the class's set_accName.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5003)]
        void set_accName([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild, [In, Optional, MarshalAs(UnmanagedType.BStr)] string pszName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName()]
        [DispId(-5004)]
        void set_accValue([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild, [In, Optional, MarshalAs(UnmanagedType.BStr)] string pszValue);
        
        /// <summary>
        /// Undo sits ahead of SizeToFit here, so its position fixes the vtable slot of each member
        /// after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2144)]
        void Undo();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2151)]
        void SizeToFit();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2018)]
        void Requery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(2023)]
        void Goto();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2022)]
        void SetFocus();
        
        /// <summary>
        /// This is the last slot of the interface, and because ppsa is a by-reference array of
        /// objects, the callee can hand back a different array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(-5)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object _Evaluate([In, MarshalAs(UnmanagedType.BStr)] string bstrExpr, [In] ref object[] ppsa);
    }
}
