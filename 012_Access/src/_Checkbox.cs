namespace Access
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The CheckBox object is a control on a form that visually indicates whether some condition is on or off. You use the <b>CheckBox</b> to obtain an input from the user to a true or false question, or set of choices. To associate a <b>CheckBox</b> with a field in a database, you bind it to that field by setting the control source (ControlSource property) in Microsoft Access. This interface implements the default interface for the CheckBox object.
    /// </summary>
    [Guid("3B06E954-E47C-11CD-8701-00AA003F0F07")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface _Checkbox : Office.IAccessible
    {
        /// <summary>
        /// Returns a string that is a short name or noun phrase for this object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(-5003)]
        string get_accName([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <returns>
        /// Returns a string that indicates the value of this object. For example, the value of an option button group or a scroll bar that moves. An empty string if nothing is returned.
        /// </returns>
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(-5004)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accValue([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <returns>
        /// Returns a string that describes visually what this object is or what it does. For example, a button, whose name is "OK", might have a description like "Closes the current window and uses the changes". An empty string if nothing is returned.
        /// </returns>
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName]
        [DispId(-5005)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string get_accDescription([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// Returns information describing the role this object performs in the interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(-5006)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        object get_accRole([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// Returns an object that describes the current state of this object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-5007)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object get_accState([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <returns>
        /// Returns a string containing a description of what a user must do to interact with this object. Only returns help text where keyboard shortcuts are exposed in the user interface, such as "Alt+F" for the "File" menu. An empty string if nothing is returned.
        /// </returns>
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-5008)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accHelp([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <returns>
        /// Returns an identifier for a Help topic and the path to the Help file associated with this object. An identifier for a Help topic is a DWORD, and you determine the value of this identifier based on information you receive from the class factory in an IClassFactory::CreateInstance call. An empty string if nothing is returned.
        /// </returns>
        [DispId(-5009)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [SpecialName]
        int get_accHelpTopic([MarshalAs(UnmanagedType.BStr)] out string pszHelpFile, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <returns>
        /// Returns a string that describes this object's keyboard shortcut. When a shortcut exists, but is not obvious (for example, the keyboard shortcut for the print toolbar button is CTRL+P), return that in this property. Keyboard shortcuts are typically used as an alternative to the mouse or arrow keys for manipulating commonly used interface elements, such as toolbar buttons and menu items, and are always rendered with an underscore under the accelerated letter. In Microsoft Office, when an object contains a visual indicator of its accelerator, this is returned. Return an empty string if there is no visual indicator. For example, in Microsoft Office Word, the File menu has an underlined "F", the access character <i>(The underlined letter in a word, such as one of the letters in the File, Edit, View menu headings for the F, E, and V accelerator keys.</i><i>)</i>, which a user can press with the ALT key to open the File menu. In this instance, get_accKeyboardShortcut returns ALT+F. An empty string if nothing is returned.
        /// </returns>
        [DispId(-5010)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accKeyboardShortcut([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <returns>
        /// Returns a string that describes the default action of this object. An object's default action describes what happens when a user performs the default action associated with the object, for example, pressing a button is the default action of a button object. An empty string if nothing is returned.
        /// </returns>
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-5013)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_accDefaultAction([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// Modifies the selection or moves the keyboard focus of the specified object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-5014)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        void accSelect([In] int flagsSelect, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// Retrieves the specified object's current screen location.<br/>
        /// If the object has visual representation, the location is where the object is drawn. Otherwise it is the bounding rectangle of the object's subcontainer.
        /// </summary>
        [DispId(-5015)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <summary>
        /// Traverses to another object or spatial direction within a container.
        /// </summary>
        [DispId(-5016)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object accNavigate([In] int navDir, [In, Optional, MarshalAs(UnmanagedType.Struct)] object varStart);
        /// <summary>
        /// Returns the child object or itself at a certain screen location.
        /// </summary>
        [DispId(-5017)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object accHitTest([In] int xLeft, [In] int yTop);
        /// <summary>
        /// Performs the object's default action.
        /// </summary>
        [DispId(-5018)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        void accDoDefaultAction([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild);
        /// <param name="varChild">
        /// [in] The object to be accessed. This is a VT_Empty if the call is on the caller's object.
        /// </param>
        /// <param name="pszName">
        /// [in] String that contains the new name to apply to the target object
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-5003)]
        void set_accName([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild, [In, Optional, MarshalAs(UnmanagedType.BStr)] string pszName);
        /// <param name="varChild">
        /// [in] The object to be accessed. This is a VT_Empty if the call is on the caller's object.
        /// </param>
        /// <param name="pszValue">
        /// [in] String that contains the value to set for the target object
        /// </param>
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(-5004)]
        void set_accValue([In, Optional, MarshalAs(UnmanagedType.Struct)] object varChild, [In, Optional, MarshalAs(UnmanagedType.BStr)] string pszValue);
        /// <summary>
        /// Reverses the most recent edit made to this object.
        /// </summary>
        [DispId(0x860)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Undo();
        [DispId(0x867)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SizeToFit();
        /// <summary>
        /// Updates the data underlying this control by re-querying its source.
        /// </summary>
        [DispId(0x7E2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Requery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x7E7)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void Goto();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x7E6)]
        void SetFocus();
        /// <returns>
        /// Evaluates an expression.
        /// </returns>
        [DispId(-5)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object _Evaluate([In, MarshalAs(UnmanagedType.BStr)] string bstrExpr, [In] ref object[] ppsa);
    }
}
