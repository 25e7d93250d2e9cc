namespace Access
{
    /// <summary>
    /// Interface to the Access Application Object
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("68CCE6C0-6129-101B-AF4E-00AA003F0F07")]
    [global::System.Runtime.InteropServices.TypeLibType(((short)(4304)))]
    public interface _Application
    {
        
        /// <summary>
        /// Create a new Access database.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2142)]
        void NewCurrentDatabase([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filepath);
        
        /// <summary>
        /// Open an Access database.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2140)]
        void OpenCurrentDatabase([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filepath, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.DefaultParameterValue(false)] bool Exclusive);
        
        /// <summary>
        /// Return the current setting of the specified option.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2013)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetOption([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string OptionName);
        
        /// <summary>
        /// Set the value of the specified option.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2014)]
        void SetOption([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string OptionName, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Setting);
        
        /// <summary>
        /// Turns screen updating on or off in Access.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2015)]
        void Echo([global::System.Runtime.InteropServices.In()] short EchoOn, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.DefaultParameterValue("")] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrStatusBarText);
        
        /// <summary>
        /// Close the current Access database.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2141)]
        void CloseCurrentDatabase();
        
        /// <summary>
        /// Quit the Access application and give you the opportunity to save all changed objects.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2016)]
        void Quit([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.DefaultParameterValue(Access.AcQuitOption.acQuitSaveAll)] Access.AcQuitOption Option);
        
        /// <summary>
        /// Retrieve information about the program itself or the Windows environment
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2028)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object SysCmd([global::System.Runtime.InteropServices.In()] Access.AcSysCmdAction Action, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Argument2, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Argument3);
        
        /// <summary>
        /// Create a new form based on the specified template. If you don't specify a template, a
        /// blank form will be created?however, CreateForm doesn't open the new form for you.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2029)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Access.Form CreateForm([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Database, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object FormTemplate);
        
        /// <summary>
        /// Create a new object based on the specified template. If you don't specify a template, a
        /// blank report will be created?however, CreateReport doesn't open the new report for you.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2030)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Access.Report CreateReport([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Database, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object ReportTemplate);
        
        /// <summary>
        /// Add a new control to a specified form that is currently in Design view.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2031)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Access._Control CreateControl([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string FormName, [global::System.Runtime.InteropServices.In()] Access.AcControlType ControlType, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.DefaultParameterValue(Access.AcSection.acDetail)] Access.AcSection Section, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Parent, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object ColumnName, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Left, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Top, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Width, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Height);
        
        /// <summary>
        /// Add a new control to a specified report that is currently in Design view.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2032)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Access._Control CreateReportControl([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ReportName, [global::System.Runtime.InteropServices.In()] Access.AcControlType ControlType, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.DefaultParameterValue(Access.AcSection.acDetail)] Access.AcSection Section, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Parent, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object ColumnName, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Left, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Top, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Width, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Height);
        
        /// <summary>
        /// Create a control.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2164)]
        [global::System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Access._Control CreateControlEx([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string FormName, [global::System.Runtime.InteropServices.In()] Access.AcControlType ControlType, [global::System.Runtime.InteropServices.In()] Access.AcSection Section, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Parent, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ControlSource, [global::System.Runtime.InteropServices.In()] int Left, [global::System.Runtime.InteropServices.In()] int Top, [global::System.Runtime.InteropServices.In()] int Width, [global::System.Runtime.InteropServices.In()] int Height);
        
        /// <summary>
        /// Create a control.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2165)]
        [global::System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Access._Control CreateReportControlEx([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ReportName, [global::System.Runtime.InteropServices.In()] Access.AcControlType ControlType, [global::System.Runtime.InteropServices.In()] Access.AcSection Section, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Parent, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ControlName, [global::System.Runtime.InteropServices.In()] int Left, [global::System.Runtime.InteropServices.In()] int Top, [global::System.Runtime.InteropServices.In()] int Width, [global::System.Runtime.InteropServices.In()] int Height);
        
        /// <summary>
        /// Delete a control on a form.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2033)]
        void DeleteControl([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string FormName, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ControlName);
        
        /// <summary>
        /// Delete a control on a report.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2034)]
        void DeleteReportControl([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ReportName, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ControlName);
        
        /// <summary>
        /// Create a group level.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2051)]
        int CreateGroupLevel([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ReportName, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Expression, [global::System.Runtime.InteropServices.In()] short Header, [global::System.Runtime.InteropServices.In()] short Footer);
        
        /// <summary>
        /// Return a value representing the minimum value in a specified set of records (a domain).
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2035)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object DMin([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Expr, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Domain, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Criteria);
        
        /// <summary>
        /// Return a value representing the maximum value in a specified set of records (a domain).
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2036)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object DMax([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Expr, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Domain, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Criteria);
        
        /// <summary>
        /// Calculates the sum of a set of values in a set of records (a domain)
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2037)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object DSum([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Expr, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Domain, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Criteria);
        
        /// <summary>
        /// Calculates the average of a set of values in a set of records (a domain)
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2038)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object DAvg([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Expr, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Domain, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Criteria);
        
        /// <summary>
        /// Returns a field value from a specified set of records (a domain)
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2039)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object DLookup([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Expr, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Domain, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Criteria);
        
        /// <summary>
        /// Returns a field value from the last record in a set of records (a domain)
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2040)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object DLast([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Expr, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Domain, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Criteria);
        
        /// <summary>
        /// Estimate statistical variance from a sample set of records (a domain)
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2041)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object DVar([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Expr, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Domain, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Criteria);
        
        /// <summary>
        /// Calculate the variance based on the entire population from a set of records (a domain)
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2042)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object DVarP([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Expr, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Domain, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Criteria);
        
        /// <summary>
        /// Estimate statistical Standand Deviation from a sample set of records (a domain)
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2043)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object DStDev([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Expr, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Domain, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Criteria);
        
        /// <summary>
        /// Calculate the Standard Deviation based on the entire population from a set of records (a domain)
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2044)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object DStDevP([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Expr, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Domain, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Criteria);
        
        /// <summary>
        /// Returns a field value from the first record in a set of records (a domain).
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2045)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object DFirst([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Expr, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Domain, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Criteria);
        
        /// <summary>
        /// Calculates the number of items in a set of records (a domain)
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2046)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object DCount([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Expr, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Domain, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Criteria);
        
        /// <summary>
        /// Evaluate an expression
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2047)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object Eval([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string StringExpr);
        
        /// <summary>
        /// Return the current user of the workgroup.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2048)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CurrentUser();
        
        /// <summary>
        /// Establish a link with another application using dynamic data exchange (DDE).
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2052)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object DDEInitiate([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Application, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Topic);
        
        /// <summary>
        /// Send a string expression to an application that's linked using dynamic data exchange
        /// (DDE).
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2053)]
        void DDEExecute([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object ChanNum, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Command);
        
        /// <summary>
        /// Update the value of an item using dynamic data exchange (DDE).
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2054)]
        void DDEPoke([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object ChanNum, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Item, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Data);
        
        /// <summary>
        /// Request a value from another application that's linked using dynamic data exchange
        /// (DDE).
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2055)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string DDERequest([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object ChanNum, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Item);
        
        /// <summary>
        /// Close a dynamic-data-exchange (DDE) channel opened by the DDEInitiate function.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2056)]
        void DDETerminate([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object ChanNum);
        
        /// <summary>
        /// Close all open dynamic-data-exchange (DDE) conversations.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2057)]
        void DDETerminateAll();
        
        /// <summary>
        /// Access property. Return an object variable that references the current database.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2049)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        dao.Database CurrentDb();
        
        /// <summary>
        /// Access property. Return an object variable that references the code database.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2050)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        dao.Database CodeDb();
        
        /// <summary>
        /// BeginUndoable method. Begins a new undo recording.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2099)]
        [global::System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
        void BeginUndoable([global::System.Runtime.InteropServices.In()] int Hwnd);
        
        /// <summary>
        /// SetUndoRecording method. Turns Access's automatic undo recording on and off.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2100)]
        [global::System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
        void SetUndoRecording([global::System.Runtime.InteropServices.In()] short yesno);
        
        /// <summary>
        /// Build a criteria string to use in filtering queries
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2138)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string BuildCriteria([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Field, [global::System.Runtime.InteropServices.In()] short FieldType, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Expression);
        
        /// <summary>
        /// Insert the specified string at the beginning of the specified module.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2093)]
        [global::System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
        void InsertText([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Text, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ModuleName);
        
        /// <summary>
        /// Refresh the list of available custom functions from Access Add-ins.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2154)]
        [global::System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
        void ReloadAddIns();
        
        /// <summary>
        /// Return a clone of the default workspace.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2157)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        dao.Workspace DefaultWorkspaceClone();
        
        /// <summary>
        /// Refresh the data of the Application title bar
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2158)]
        void RefreshTitleBar();
        
        /// <summary>
        /// AddAutoCorrect Method. Add an new autocorrect item.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2159)]
        [global::System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
        void AddAutoCorrect([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ChangeFrom, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ChangeTo);
        
        /// <summary>
        /// DelAutoCorrect Method. Delete an autocorrect item.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2160)]
        [global::System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
        void DelAutoCorrect([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ChangeFrom);
        
        /// <summary>
        /// hWndAccessApp Method. Retrieve the application window handle.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2163)]
        int hWndAccessApp();
        
        /// <summary>
        /// Run executed the function/subroutine defined in procedure
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2134)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object Run([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Procedure, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg1, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg2, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg3, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg4, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg5, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg6, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg7, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg8, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg9, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg10, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg11, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg12, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg13, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg14, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg15, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg16, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg17, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg18, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg19, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg20, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg21, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg22, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg23, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg24, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg25, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg26, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg27, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg28, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg29, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Arg30);
        
        /// <summary>
        /// Nz will return either the value of the variant (if it has been populated with a value)
        /// or a zero value (if the variant is not populated).
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2135)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object Nz([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Value, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object ValueIfNull);
        
        /// <summary>
        /// Load a picture from a file.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2166)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object LoadPicture([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Replaces the code of module as specified data in file
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2168)]
        [global::System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
        void ReplaceModule([global::System.Runtime.InteropServices.In()] int objtyp, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ModuleName, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [global::System.Runtime.InteropServices.In()] int token);
        
        /// <summary>
        /// Convert a number into its text equivalent by using the constants defined in the Jet
        /// database Engine.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2169)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object AccessError([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object ErrorNumber);
        
        /// <summary>
        /// BuilderString method
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2170)]
        [global::System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object BuilderString();
        
        /// <summary>
        /// Convert the Globally Unique Identifier (GUID) number passed in this procedure into a
        /// 16-byte string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2171)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object StringFromGUID([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Guid);
        
        /// <summary>
        /// Convert the 16-byte string passed in this procedure into a Globally Unique Identifier
        /// (GUID).
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2172)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GUIDFromString([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object String);
        
        /// <summary>
        /// Returns a string from a constant defined in the Access Type Library
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2173)]
        [global::System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object AppLoadString([global::System.Runtime.InteropServices.In()] int id);
        
        /// <summary>
        /// Jumps to a hyperlink and customizes the way in which the hyperlink is followed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2176)]
        void FollowHyperlink([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Address, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.DefaultParameterValue("")] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string SubAddress, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.DefaultParameterValue(false)] bool NewWindow, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.DefaultParameterValue(true)] bool AddHistory, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object ExtraInfo, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.DefaultParameterValue(Office.MsoExtraInfoMethod.msoMethodGet)] Office.MsoExtraInfoMethod Method, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.DefaultParameterValue("")] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string HeaderInfo);
        
        /// <summary>
        /// Serializes an AccessObject to a text file with the specified FileName.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2178)]
        [global::System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
        void SaveAsText([global::System.Runtime.InteropServices.In()] Access.AcObjectType ObjectType, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectName, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Loads an AccessObject from text with the specified FileName.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2179)]
        [global::System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
        void LoadFromText([global::System.Runtime.InteropServices.In()] Access.AcObjectType ObjectType, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectName, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// AddToFavorites method add the current database file to the favorites list.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2184)]
        void AddToFavorites();
        
        /// <summary>
        /// Refresh the database window so that any changes will be visible.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2186)]
        void RefreshDatabaseWindow();
        
        /// <summary>
        /// Run the specified intrinsic application command.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2194)]
        void RunCommand([global::System.Runtime.InteropServices.In()] Access.AcCommand Command);
        
        /// <summary>
        /// Return a specific part of a hyperlink, either Address or SubAddress.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2195)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HyperlinkPart([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Hyperlink, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.DefaultParameterValue(Access.AcHyperlinkPart.acDisplayedValue)] Access.AcHyperlinkPart Part);
        
        /// <summary>
        /// Returns the objects hidden status
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2197)]
        bool GetHiddenAttribute([global::System.Runtime.InteropServices.In()] Access.AcObjectType ObjectType, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectName);
        
        /// <summary>
        /// Sets the objects hidden status
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2198)]
        void SetHiddenAttribute([global::System.Runtime.InteropServices.In()] Access.AcObjectType ObjectType, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectName, [global::System.Runtime.InteropServices.In()] bool fHidden);
        
        /// <summary>
        /// Create a new DataAccessPage.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2213)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Access.DataAccessPage CreateDataAccessPage([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object FileName, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.DefaultParameterValue(true)] bool CreateNewFile);
        
        /// <summary>
        /// Create a new Access project file.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2262)]
        void NewAccessProject([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filepath, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Connect);
        
        /// <summary>
        /// Opens a project and sets the current project to a previously opened or newly created
        /// database
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2263)]
        void OpenAccessProject([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filepath, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.DefaultParameterValue(false)] bool Exclusive);
        
        /// <summary>
        /// Creates an Access project file that is a project file (.adp)
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2264)]
        void CreateAccessProject([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filepath, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Connect);
        
        /// <summary>
        /// Converts a currency amount from one Euro member currency into another.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2325)]
        double EuroConvert([global::System.Runtime.InteropServices.In()] double Number, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string SourceCurrency, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string TargetCurrency, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object FullPrecision, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object TriangulationPrecision);
    }
}
