/*
 * Declares managed views of existing COM interfaces so .NET code can call into a COM object model
 * through runtime callable wrappers. Each interface carries ComImport and a Guid, so nothing here
 * has a managed implementation: casting a wrapped object to one of these interfaces makes the
 * runtime query the object for that interface id, and each InternalCall member is forwarded across
 * the COM boundary. _FormEvents and _ImageEvents are vtable-only interfaces, and each is paired
 * with one delegate per method whose parameters match that method exactly. The other interfaces
 * are dual and expose operations and properties for format conditions, hyperlinks, images and
 * selected-item lists. Calls bind by vtable slot and by DispId, so member order, signatures, Guids
 * and DispIds must all stay as declared.
 */
namespace Access {
    /// <summary>
    /// ComImport with this Guid ties _FormEvents to an existing COM interface id. Casting a wrapped
    /// COM object to it makes the runtime query the object for that id, and the cast throws
    /// InvalidCastException if the object lacks the interface. InterfaceIsIUnknown means calls go
    /// through the vtable only, with no IDispatch path and no DispIds. The members below must
    /// therefore keep exactly this order: inserting, removing or reordering one shifts every later
    /// slot and sends calls to the wrong COM method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("331FDCFB-CF31-11CD-8701-00AA003F0F07")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface _FormEvents {
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime, repeated on every member, means there is no
        /// managed body. The runtime's interop layer supplies the call into COM and converts
        /// arguments on the way. Because no member uses PreserveSig, a failing HRESULT from the COM
        /// side reaches managed code as an exception rather than a return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Load();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Current();
        
        /// <summary>
        /// On the managed side, out short Cancel starts with no value. C# forces any implementation
        /// to assign Cancel on every return path, and the 16-bit value it assigns is what the COM
        /// caller reads back. The same rule holds for each later out Cancel and out Response.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void BeforeInsert(out short Cancel);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void AfterInsert();
        
        /// <summary>
        /// BeforeUpdate has the same single out Cancel shape as BeforeInsert. Its slot sits between
        /// AfterInsert and AfterUpdate, and that position, not its name, decides which COM method a
        /// vtable call reaches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void BeforeUpdate(out short Cancel);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void AfterUpdate();
        
        /// <summary>
        /// Delete is the first member taking Cancel after the four insert and update slots. As
        /// before, an implementation must write Cancel before it returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Delete(out short Cancel);
        
        /// <summary>
        /// BeforeDelConfirm returns two independent out values. An implementation has to assign
        /// both Cancel and Response before returning, even if only one of them matters to it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void BeforeDelConfirm(out short Cancel, out short Response);
        
        /// <summary>
        /// AfterDelConfirm takes Status by ref with both In and Out, unlike the out parameters
        /// above. The implementation receives the caller's current value and may overwrite it, and
        /// whatever Status holds on return is what the caller sees.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void AfterDelConfirm([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Status);
        
        /// <summary>
        /// Open takes an out Cancel while Load, declared first, takes nothing. The two differ both
        /// in slot and in whether the implementation hands back a value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Open(out short Cancel);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Resize();
        
        /// <summary>
        /// Unload has an out Cancel, but Close, the next slot, has no parameters. Of the pair, only
        /// Unload lets an implementation return a value to its caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Unload(out short Cancel);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Close();
        
        /// <summary>
        /// Activate, Deactivate, GotFocus and LostFocus take no arguments. They differ only by slot
        /// position, so swapping any two would silently route calls to the wrong method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Activate();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Deactivate();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void GotFocus();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void LostFocus();
        
        /// <summary>
        /// Click takes no arguments, while DblClick just below carries an out Cancel. Code written
        /// against one cannot be reused for the other without changing its signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Click();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void DblClick(out short Cancel);
        
        /// <summary>
        /// Button and Shift are 16-bit integers, and X and Y are 32-bit floats. All four are passed
        /// by reference with In and Out, so the implementation reads the caller's values and may
        /// replace any of them, and the caller sees the final values. MouseMove and MouseUp below
        /// use the identical four-parameter shape in the same order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void MouseDown([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void MouseMove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void MouseUp([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
        
        /// <summary>
        /// KeyDown and KeyUp both take KeyCode and Shift as in-out shorts in that order. Arguments
        /// are matched by position across the vtable call, not by name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void KeyDown([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short KeyCode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift);
        
        /// <summary>
        /// KeyPress receives a single ref KeyAscii instead of the KeyCode and Shift pair used by
        /// KeyDown and KeyUp. As an in-out value it can be read and replaced before returning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void KeyPress([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short KeyAscii);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void KeyUp([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short KeyCode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift);
        
        /// <summary>
        /// Error mixes both parameter kinds. DataErr arrives with a value and may be changed, while
        /// Response has no incoming value and must be assigned before the implementation returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Error([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short DataErr, out short Response);
        
        /// <summary>
        /// Timer takes no arguments. Like every member here, it is reached by its slot number in
        /// the vtable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Timer();
        
        /// <summary>
        /// Filter and ApplyFilter both put the out Cancel first and the in-out short second.
        /// Implementations must keep that order, because the COM call matches arguments by
        /// position; swapping them would write Cancel into FilterType or ApplyType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Filter(out short Cancel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short FilterType);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void ApplyFilter(out short Cancel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short ApplyType);
        
        /// <summary>
        /// Dirty occupies the final slot of the interface. Its single out Cancel follows the same
        /// assign-before-return rule as the earlier Cancel members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Dirty(out short Cancel);
    }
    
    /// <summary>
    /// Each _FormEvents_…EventHandler delegate copies the parameter list of the _FormEvents method
    /// with the same suffix, including ref and out modifiers and the In and Out attributes, so one
    /// managed method can satisfy both shapes. ComVisible(false) keeps these delegate types out of
    /// what the assembly exposes to COM, so they are usable from managed code only. This first one,
    /// like Load, takes nothing.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_LoadEventHandler();
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_CurrentEventHandler();
    
    /// <summary>
    /// Cancel is an out parameter here too. Any method or lambda bound to this delegate must assign
    /// it before returning, or the code will not compile.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_BeforeInsertEventHandler(out short Cancel);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_AfterInsertEventHandler();
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_BeforeUpdateEventHandler(out short Cancel);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_AfterUpdateEventHandler();
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_DeleteEventHandler(out short Cancel);
    
    /// <summary>
    /// Both Cancel and Response are out, so a handler bound here must set both values on every
    /// path.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_BeforeDelConfirmEventHandler(out short Cancel, out short Response);
    
    /// <summary>
    /// Status is passed by reference with In and Out. A handler sees the invoker's value, and any
    /// change it makes is visible to the invoker after the call.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_AfterDelConfirmEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Status);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_OpenEventHandler(out short Cancel);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_ResizeEventHandler();
    
    /// <summary>
    /// UnloadEventHandler carries an out Cancel, while CloseEventHandler just below takes nothing,
    /// mirroring the two interface methods.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_UnloadEventHandler(out short Cancel);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_CloseEventHandler();
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_ActivateEventHandler();
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_DeactivateEventHandler();
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_GotFocusEventHandler();
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_LostFocusEventHandler();
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_ClickEventHandler();
    
    /// <summary>
    /// DblClickEventHandler has an out Cancel, unlike the argument-free ClickEventHandler above it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_DblClickEventHandler(out short Cancel);
    
    /// <summary>
    /// A handler bound here receives Button, Shift, X and Y by reference in the same order as
    /// MouseDown. Changes it makes to any of them are visible to whoever invoked the delegate;
    /// MouseMove and MouseUp below share this shape.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_MouseDownEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_MouseMoveEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_MouseUpEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_KeyDownEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short KeyCode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift);
    
    /// <summary>
    /// KeyAscii is the only parameter and is passed by reference, so a handler can read it and
    /// replace it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_KeyPressEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short KeyAscii);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_KeyUpEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short KeyCode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift);
    
    /// <summary>
    /// DataErr comes in with a value and may be changed, while Response must be assigned by every
    /// handler before it returns.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_ErrorEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short DataErr, out short Response);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_TimerEventHandler();
    
    /// <summary>
    /// The out Cancel comes first and FilterType second, matching the Filter method, so a method
    /// group written for one fits the other.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_FilterEventHandler(out short Cancel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short FilterType);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_ApplyFilterEventHandler(out short Cancel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short ApplyType);
    
    /// <summary>
    /// DirtyEventHandler closes the set. There is one delegate for each _FormEvents method, in the
    /// same order.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _FormEvents_DirtyEventHandler(out short Cancel);
    
    /// <summary>
    /// No InterfaceType attribute is given, so the runtime treats this ComImport interface as dual.
    /// Calls go through the vtable in declaration order, and the DispIds let the same members be
    /// reached by id through IDispatch. The TypeLibType flags record the type library's own
    /// description of the interface as hidden, dual, non-extensible and dispatchable.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("E27A992C-A330-11D0-81DD-00C04FC2F51B")]
    public interface _FormatCondition {
        /// <summary>
        /// Only Type is required. Operator is optional, and when it is left out the compiler
        /// inserts AcFormatConditionOperator.acBetween from DefaultParameterValue. Expression1 and
        /// Expression2 are optional objects marshaled as VARIANTs; when a C# caller omits them on
        /// this COM interface, the compiler passes Type.Missing, which reaches COM as the standard
        /// parameter-not-found VARIANT. For example, Modify(someType) sends someType, acBetween and
        /// two missing markers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2202)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Modify([System.Runtime.InteropServices.InAttribute()] AcFormatConditionType Type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(AcFormatConditionOperator.acBetween)] AcFormatConditionOperator Operator, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Expression1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Expression2);
        
        /// <summary>
        /// Delete takes no arguments and returns nothing. A failure reported by the COM side
        /// surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2063)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Delete();
    }
    
    /// <summary>
    /// _Hyperlink is dual like _FormatCondition, so declaration order must match the COM vtable,
    /// and each DispId must match the id the COM object uses for the same member.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("50D56611-60AC-11CF-82C9-00AA004B9FE6")]
    public interface _Hyperlink {
        /// <summary>
        /// A get_ and set_ pair sharing one DispId forms a single automation property, and
        /// IDispatch tells the two apart by the property-get or property-put flag, not by id. These
        /// are declared as plain methods, so C# calls them as get_SubAddress() and
        /// set_SubAddress(value) rather than with property syntax.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2182)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_SubAddress();
        
        /// <summary>
        /// The setter takes object marshaled as a VARIANT, while the getter returns a string
        /// marshaled as a BSTR. A non-string argument is therefore sent as a VARIANT of its own
        /// type, not turned into text on the managed side. The parameter keeps the name
        /// pbstrResult, and the same getter and setter shape repeats for Address, EmailSubject,
        /// ScreenTip and TextToDisplay.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2182)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void set_SubAddress([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pbstrResult);
        
        /// <summary>
        /// Address reuses the get_ and set_ pattern under its own shared DispId, distinct from
        /// SubAddress's.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2183)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Address();
        
        [System.Runtime.InteropServices.DispIdAttribute(2183)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void set_Address([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pbstrResult);
        
        /// <summary>
        /// AddToFavorites takes no arguments. Its effect depends entirely on the COM object, and
        /// failures come back as exceptions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2184)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void AddToFavorites();
        
        /// <summary>
        /// NewWindow defaults to false and AddHistory to true through DefaultParameterValue.
        /// ExtraInfo is an optional VARIANT that becomes Type.Missing when omitted, and Method and
        /// HeaderInfo use C# default values that the compiler writes into each call site. So
        /// Follow() sends false, true, a missing marker, msoMethodGet and the declared HeaderInfo
        /// default. Because these defaults are fixed into callers at compile time, changing them
        /// here affects only code that is recompiled.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2185)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Follow([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool NewWindow, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool AddHistory, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object ExtraInfo, [System.Runtime.InteropServices.InAttribute()] Office.MsoExtraInfoMethod Method = Office.MsoExtraInfoMethod.msoMethodGet, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string HeaderInfo = "");
        
        /// <summary>
        /// EmailSubject follows the same split: the getter returns a BSTR string, and the setter
        /// under the same DispId accepts any VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2209)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_EmailSubject();
        
        [System.Runtime.InteropServices.DispIdAttribute(2209)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void set_EmailSubject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pbstrResult);
        
        /// <summary>
        /// ScreenTip is another shared-DispId property pair with the same BSTR getter and VARIANT
        /// setter shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2211)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ScreenTip();
        
        [System.Runtime.InteropServices.DispIdAttribute(2211)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void set_ScreenTip([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pbstrResult);
        
        /// <summary>
        /// TextToDisplay is the last property pair on this interface and uses the same shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2231)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_TextToDisplay();
        
        [System.Runtime.InteropServices.DispIdAttribute(2231)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void set_TextToDisplay([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pbstrResult);
        
        /// <summary>
        /// All three parameters are required, and none has a default. FileName is marshaled as a
        /// BSTR, and EditNow and Overwrite use the default COM marshaling for bool, VARIANT_BOOL,
        /// so every call must supply all three.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2232)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void CreateNewDocument([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.InAttribute()] bool EditNow, [System.Runtime.InteropServices.InAttribute()] bool Overwrite);
    }
    
    /// <summary>
    /// _Image is another dual interface, bound by vtable order and by DispId, whose members take no
    /// data arguments except _Evaluate.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("3B06E94E-E47C-11CD-8701-00AA003F0F07")]
    public interface _Image {
        /// <summary>
        /// SizeToFit and Requery take no arguments and return nothing. Any error comes back from
        /// the COM side as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2151)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void SizeToFit();
        
        [System.Runtime.InteropServices.DispIdAttribute(2018)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Requery();
        
        /// <summary>
        /// TypeLibFunc FHidden on Goto only marks it hidden in the type library. It remains
        /// callable through this interface like any other member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2023)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Goto();
        
        /// <summary>
        /// SetFocus takes no arguments. Its DispId differs from Goto's, so the two cannot be
        /// swapped in late-bound calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2022)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void SetFocus();
        
        /// <summary>
        /// DispId -5 is the standard COM id for evaluating a name or expression, and FHidden keeps
        /// the member out of type-library browsing. bstrExpr is sent as a BSTR, and the params
        /// array lets a caller list any number of extra arguments after it: _Evaluate(expr, a, b)
        /// builds a two-element object[], and _Evaluate(expr) passes an empty array. The result
        /// comes back as a VARIANT converted to object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-5)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object _Evaluate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrExpr, [System.Runtime.InteropServices.InAttribute()] params object[] ppsa);
    }
    
    /// <summary>
    /// _ImageEvents, like _FormEvents, is a vtable-only interface with InterfaceIsIUnknown and no
    /// DispIds. Its five members must keep this order, and their signatures repeat the same-named
    /// _FormEvents members exactly.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("BC9E4344-F037-11CD-8701-00AA003F0F07")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface _ImageEvents {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Click();
        
        /// <summary>
        /// DblClick has an out Cancel, so any implementation must assign it before returning, as in
        /// _FormEvents.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void DblClick(out short Cancel);
        
        /// <summary>
        /// MouseDown, MouseMove and MouseUp each pass Button and Shift as shorts and X and Y as
        /// floats, all in-out by reference and in that order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void MouseDown([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void MouseMove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void MouseUp([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
    }
    
    /// <summary>
    /// The five _ImageEvents_…EventHandler delegates mirror the five _ImageEvents methods
    /// one-for-one and are hidden from COM by ComVisible(false).
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ImageEvents_ClickEventHandler();
    
    /// <summary>
    /// Cancel is out, so a handler bound here must assign it on every path.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ImageEvents_DblClickEventHandler(out short Cancel);
    
    /// <summary>
    /// The four by-reference values reach the handler in the same order as MouseDown declares them,
    /// and the invoker sees any changes the handler makes.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ImageEvents_MouseDownEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ImageEvents_MouseMoveEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ImageEvents_MouseUpEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
    
    /// <summary>
    /// _ItemsSelected extends IEnumerable so that foreach works over the COM collection. The
    /// GetEnumerator declared at the end is the member that supplies the enumerator.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("31B09710-EADC-11CD-B9F7-00AA004753B5")]
    public interface _ItemsSelected : System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId 0 marks this indexer as the default member, so a late-bound call on the object
        /// with an index argument reaches it. The index is an object marshaled as a VARIANT, so a
        /// caller may pass an int or another type, and the result is an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        int this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index] {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Count is read-only and has only a getter. Paired with the indexer, it supports
        /// index-based loops as an alternative to foreach.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2001)]
        int Count {
            [System.Runtime.InteropServices.DispIdAttribute(2001)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is the standard COM id for the enumerator factory, and FRestricted with
        /// FHidden only mark it in the type library. The COM side returns an IEnumVARIANT, which
        /// EnumeratorToEnumVariantMarshaler wraps as a managed IEnumerator. The marshaler's
        /// assembly-qualified name is split across three string literals joined with +, which form
        /// one constant. Any edit must keep the joined name exact, or the marshaler cannot be
        /// loaded and enumeration fails.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted | System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
            "a")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        System.Collections.IEnumerator GetEnumerator();
    }
}
