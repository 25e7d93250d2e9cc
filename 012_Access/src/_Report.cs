#pragma warning disable CS1591
#pragma warning disable CS0108
#pragma warning disable CS0465
#pragma warning disable CS8981

namespace Access {
    
    
    /// <summary>
    /// _PaletteButtonEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _PaletteButtonEvents_MouseDownEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
    
    /// <summary>
    /// _PaletteButtonEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _PaletteButtonEvents_MouseMoveEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
    
    /// <summary>
    /// _PaletteButtonEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _PaletteButtonEvents_MouseUpEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
    
    /// <summary>
    /// _Rectangle
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3B06E94A-E47C-11CD-8701-00AA003F0F07")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4304)))]
    public interface _Rectangle {
        
        /// <summary>
        /// SizeToFit
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2151)]
        void SizeToFit();
        
        /// <summary>
        /// _Evaluate
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-5)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object _Evaluate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrExpr, [System.Runtime.InteropServices.InAttribute()] ref object[] ppsa);
    }
    
    /// <summary>
    /// _RectangleEvents
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("BC9E4342-F037-11CD-8701-00AA003F0F07")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(1)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(16)))]
    public interface _RectangleEvents {
        
        /// <summary>
        /// Click
        /// </summary>
        void Click();
        
        /// <summary>
        /// DblClick
        /// </summary>
        void DblClick(out short Cancel);
        
        /// <summary>
        /// MouseDown
        /// </summary>
        void MouseDown([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
        
        /// <summary>
        /// MouseMove
        /// </summary>
        void MouseMove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
        
        /// <summary>
        /// MouseUp
        /// </summary>
        void MouseUp([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
    }
    
    /// <summary>
    /// _RectangleEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _RectangleEvents_ClickEventHandler();
    
    /// <summary>
    /// _RectangleEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _RectangleEvents_DblClickEventHandler(out short Cancel);
    
    /// <summary>
    /// _RectangleEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _RectangleEvents_MouseDownEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
    
    /// <summary>
    /// _RectangleEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _RectangleEvents_MouseMoveEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
    
    /// <summary>
    /// _RectangleEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _RectangleEvents_MouseUpEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
    
    /// <summary>
    /// References
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Reflection.DefaultMemberAttribute("Item")]
    [System.Runtime.InteropServices.GuidAttribute("EB106213-9C89-11CF-A2B3-00A0C90542FF")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    public interface _References : System.Collections.IEnumerable {
        
        /// <summary>
        /// Item
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Access.Reference Item([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object @var);
        
        /// <summary>
        /// NewEnum
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshale" +
            "r, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// AddFromGuid
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Access.Reference AddFromGuid([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Guid, [System.Runtime.InteropServices.InAttribute()] int Major, [System.Runtime.InteropServices.InAttribute()] int Minor);
        
        /// <summary>
        /// AddFromFile
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Access.Reference AddFromFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Remove
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Access.Reference Reference);
    }
    
    /// <summary>
    /// DispInterface _References_Events
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Reflection.DefaultMemberAttribute("ItemAdded")]
    [System.Runtime.InteropServices.GuidAttribute("F163F201-ADA2-11CF-89A9-00A0C9054129")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4240)))]
    public interface _References_Events {
        
        /// <summary>
        /// ItemAdded
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        void ItemAdded([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Access.Reference Reference);
        
        /// <summary>
        /// ItemRemoved
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        void ItemRemoved([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Access.Reference Reference);
    }
    
    /// <summary>
    /// _References_Events
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _References_Events_ItemAddedEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Access.Reference Reference);
    
    /// <summary>
    /// _References_Events
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _References_Events_ItemRemovedEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Access.Reference Reference);
    
    /// <summary>
    /// _Report
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3E8B6B00-91FF-101B-AF4E-00AA003F0F07")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4176)))]
    public interface _Report : System.Collections.IEnumerable {
        
        /// <summary>
        /// Circle
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2118)]
        void Circle([System.Runtime.InteropServices.InAttribute()] short flags, [System.Runtime.InteropServices.InAttribute()] float X, [System.Runtime.InteropServices.InAttribute()] float Y, [System.Runtime.InteropServices.InAttribute()] float radius, [System.Runtime.InteropServices.InAttribute()] int color, [System.Runtime.InteropServices.InAttribute()] float start, [System.Runtime.InteropServices.InAttribute()] float end, [System.Runtime.InteropServices.InAttribute()] float aspect);
        
        /// <summary>
        /// Line
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2152)]
        void Line([System.Runtime.InteropServices.InAttribute()] short flags, [System.Runtime.InteropServices.InAttribute()] float x1, [System.Runtime.InteropServices.InAttribute()] float y1, [System.Runtime.InteropServices.InAttribute()] float x2, [System.Runtime.InteropServices.InAttribute()] float y2, [System.Runtime.InteropServices.InAttribute()] int color);
        
        /// <summary>
        /// PSet
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2117)]
        void PSet([System.Runtime.InteropServices.InAttribute()] short flags, [System.Runtime.InteropServices.InAttribute()] float X, [System.Runtime.InteropServices.InAttribute()] float Y, [System.Runtime.InteropServices.InAttribute()] int color);
        
        /// <summary>
        /// Scale
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2116)]
        void Scale([System.Runtime.InteropServices.InAttribute()] short flags, [System.Runtime.InteropServices.InAttribute()] float x1, [System.Runtime.InteropServices.InAttribute()] float y1, [System.Runtime.InteropServices.InAttribute()] float x2, [System.Runtime.InteropServices.InAttribute()] float y2);
        
        /// <summary>
        /// TextWidth
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2114)]
        float TextWidth([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Expr);
        
        /// <summary>
        /// TextHeight
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2115)]
        float TextHeight([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Expr);
        
        /// <summary>
        /// Print
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2153)]
        void Print([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Expr);
        
        /// <summary>
        /// get_Section
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2088)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Access._Section get_Section([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// get_GroupLevel
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2098)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Access.GroupLevel get_GroupLevel([System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// _NewEnum
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(65)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshale" +
            "r, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// _Evaluate
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-5)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object _Evaluate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrExpr, [System.Runtime.InteropServices.InAttribute()] ref object[] ppsa);
    }
    
    /// <summary>
    /// _ReportEvents
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("BC9E4357-F037-11CD-8701-00AA003F0F07")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(1)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(16)))]
    public interface _ReportEvents {
        
        /// <summary>
        /// Open
        /// </summary>
        void Open(out short Cancel);
        
        /// <summary>
        /// Close
        /// </summary>
        void Close();
        
        /// <summary>
        /// Activate
        /// </summary>
        void Activate();
        
        /// <summary>
        /// Deactivate
        /// </summary>
        void Deactivate();
        
        /// <summary>
        /// Error
        /// </summary>
        void Error([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short DataErr, out short Response);
        
        /// <summary>
        /// NoData
        /// </summary>
        void NoData(out short Cancel);
        
        /// <summary>
        /// Page
        /// </summary>
        void Page();
    }
    
    /// <summary>
    /// _ReportEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _ReportEvents_ActivateEventHandler();
    
    /// <summary>
    /// _ReportEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _ReportEvents_CloseEventHandler();
    
    /// <summary>
    /// _ReportEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _ReportEvents_DeactivateEventHandler();
    
    /// <summary>
    /// _ReportEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _ReportEvents_ErrorEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short DataErr, out short Response);
    
    /// <summary>
    /// _ReportEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _ReportEvents_NoDataEventHandler(out short Cancel);
    
    /// <summary>
    /// _ReportEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _ReportEvents_OpenEventHandler(out short Cancel);
    
    /// <summary>
    /// _ReportEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _ReportEvents_PageEventHandler();
    
    /// <summary>
    /// _SectionEvents
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("BC9E4353-F037-11CD-8701-00AA003F0F07")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(1)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(16)))]
    public interface _SectionEvents {
        
        /// <summary>
        /// Click
        /// </summary>
        void Click();
        
        /// <summary>
        /// DblClick
        /// </summary>
        void DblClick(out short Cancel);
        
        /// <summary>
        /// MouseDown
        /// </summary>
        void MouseDown([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
        
        /// <summary>
        /// MouseMove
        /// </summary>
        void MouseMove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
        
        /// <summary>
        /// MouseUp
        /// </summary>
        void MouseUp([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
    }
    
    /// <summary>
    /// _SectionEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _SectionEvents_ClickEventHandler();
    
    /// <summary>
    /// _SectionEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _SectionEvents_DblClickEventHandler(out short Cancel);
    
    /// <summary>
    /// _SectionEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _SectionEvents_MouseDownEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
    
    /// <summary>
    /// _SectionEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _SectionEvents_MouseMoveEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
    
    /// <summary>
    /// _SectionEvents
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _SectionEvents_MouseUpEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Button, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Shift, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Y);
}
