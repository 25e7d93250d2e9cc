/*
 * Wraps a SpreadsheetGear workbook for web display and ties it to OLAP cube connections, pivot
 * tables, cube formulas and micro-chart functions. A constructor opens the workbook, InitBook
 * wraps each worksheet in a Websheet, and SetupBook registers the function runtime, connections,
 * pivot tables and cube formulas, in that order. All pivot-table actions share one renderer: each
 * action first points it at the settings and connection of the pivot table under the chosen cell,
 * then runs it. Connections are kept in a ConnectionManager under the key "workbook
 * name|connection name". Errors from setup, connecting and rendering are gathered in ErrorList
 * instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.IO;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Caching;

using SpreadsheetGear;
using OlapControls;
using CubeBuilder;
using System.Collections.Concurrent;

using MeldeTra;
using MeldeTra.Documents;
using MeldeTra.Web;
using MeldeTra.Web.SpreadsheetFunctions;
using MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions;
using MeldeTra.Documents.Common;
using MeldeTra.Documents.Publisher;
using CubeFormulas;
using MeldeTra.Web.Extensions;
using MeldeTra.Documents.Spreadsheet;
using SpreadsheetGear.Shapes;
using WorkbookSettings = MeldeTra.Documents.Publisher.WorkbookSettings;

namespace MeldeTra.Web.Spreadsheet
{
    /// <summary>
    /// Document subclass holding one workbook plus its sheets, connections, pivot-table state and
    /// formula engines; most members work on the workbook held in _workBook.
    /// </summary>
    public class Webbook : Document
    {
        public BaseConfig BaseConfig;
        public Events _events;
        private bool _canLoadPaloFunctions;
        /// <summary>
        /// When set before SetupBook, these connections are registered instead of the ones read
        /// from the workbook.
        /// </summary>
        private List<OlapControls.MDConnection> _localConnections;
        private CubeProject _cubeProject;
        private WorkbookSettings _workbookSettings;
        private IWorkbook _workBook;
        /// <summary>
        /// Instance created by reflection in TryLoadPaloFunctions; stays null if that load fails.
        /// </summary>
        private object _oPaloFormulaEngine;
        /// <summary>
        /// Replaced by a new GUID at the end of every OnCalculate, so the value changes with each
        /// calculation.
        /// </summary>
        public string CalculationId
        {
            get { return _calculationId; }
            set { _calculationId = value; }
        }
        public bool SaveExcelSettings
        {
            get
            {
                return _saveExcelSettings;

            }
            set
            {
                _saveExcelSettings = value;
            }
        }
        public bool GetExcelSettingsOnLoad
        {
            get
            {
                return _getExcelSettings; 
            }
            set
            {
                _getExcelSettings = value;
            }
        }
        public WorkbookSettings WorkbookSettings
        {
            get
            {
                return _workbookSettings;
            }
        }
        public IWorkbook WorkBook
        {
            get { return _workBook; }
        }
        public NamedObjectsList<Websheet> Sheets
        {
            get { return _sheets; }
            set { _sheets = value; }
        }
        public OlapControls.WorkbookSettings OlapWorkbookSettings
        {
            get { return _olapWorkbookSettings; }
            set { _olapWorkbookSettings = value; }
        }
        public List<string> Errors = new List<string>();
        private string _calculationId = string.Empty;
        private bool _saveExcelSettings = true;
        private bool _getExcelSettings = true;
        private NamedObjectsList<Websheet> _sheets = new NamedObjectsList<Websheet>();
        private OlapControls.WorkbookSettings _olapWorkbookSettings = new OlapControls.WorkbookSettings();
        /// <summary>
        /// Keyed by the message itself, so AddError records each distinct message once.
        /// </summary>
        private Dictionary<string, string> _errorList = new Dictionary<string, string>();
        private AsFormulaEngine _asFormulaEngine = new AsFormulaEngine();
        /// <summary>
        /// Pivot table definitions read from the workbook by RegisterPivotTables.
        /// </summary>
        private List<OlapControls.PivotTableControlSettings> _pivotTableList = new List<OlapControls.PivotTableControlSettings>();
        /// <summary>
        /// Shared by registration, rendering and the cube formula engine; keys are "workbook
        /// name|connection name", e.g. "Sales.xlsx|Cube1".
        /// </summary>
        private ConnectionManager _connectionManager = new ConnectionManager();
        /// <summary>
        /// Single renderer reused for every pivot table; whichever action ran last decides which
        /// settings and connection it holds.
        /// </summary>
        private OlapControls.PivotTableRendererSSG _pivotTableRenderer = new OlapControls.PivotTableRendererSSG();
        /// <summary>
        /// Copies of _pivotTableList made by InitPivotTables; every pivot lookup by cell or name
        /// searches this list.
        /// </summary>
        private List<OlapControls.PivotTableControlSettings> _pivotTableSettings = new List<OlapControls.PivotTableControlSettings>();

        public Dictionary<string, string> ErrorList
        {
            get { return _errorList; }
            set { _errorList = value; }
        }

        /// <summary>
        /// Adds the message only if it is not already present, so repeated failures such as one
        /// connection failing for several pivot tables produce a single entry; a null list is
        /// skipped.
        /// </summary>
        public void AddError(string errorMessage)
        {
            if (_errorList != null && !_errorList.ContainsKey(errorMessage))
            {
                _errorList.Add(errorMessage, errorMessage);
            }
        }
        /// <summary>
        /// Only creates an empty workbook: no sheets are wrapped and no functions, connections or
        /// pivot tables are registered.
        /// </summary>
        public Webbook(CultureInfo cultureInfo)
        {
            _workBook = SpreadsheetGear.Factory.GetWorkbook(cultureInfo);
        }
        /// <summary>
        /// ReadBook must come before InitBook, because InitBook wraps the worksheets of the
        /// workbook that ReadBook opens; SetupBook then needs those sheets.
        /// </summary>
        public Webbook(string path, CultureInfo cultureInfo)
        {
            ReadBook(path, cultureInfo);
            InitBook();
            SetupBook();
            if (string.IsNullOrEmpty(Id))
            {
                _id = GetID();
            }
        }
        /// <summary>
        /// Reads the workbook from memory and uses the given connections instead of the workbook's
        /// own. If initialzeBook is false, Sheets stays empty and nothing is registered. The
        /// Analysis Services account from the application's BaseConfig is only available when an
        /// HTTP context exists.
        /// </summary>
        public Webbook(byte[] content, WorkbookSettings settings, List<OlapControls.MDConnection> connections, CubeProject cubeProject, CultureInfo cultureInfo, bool initialzeBook)
        {
            if (HttpContext.Current != null)
            {
                this.BaseConfig = HttpContext.Current.Application[EldaRex.Forms.Constants.BaseConfig] as BaseConfig;
            }
            _localConnections = connections;
            _cubeProject = cubeProject;
            _saveExcelSettings = false;
            _workbookSettings = settings;
            var workbookSet = SpreadsheetGear.Factory.GetWorkbookSet(cultureInfo);
            _workBook = workbookSet.Workbooks.OpenFromMemory(content);
            Name = _workBook.Name;
            if (initialzeBook)
            {
                InitBook();
                SetupBook();
            }
            if (string.IsNullOrEmpty(Id))
            {
                _id = GetID();
            }
        }
        /// <summary>
        /// Settings are stored before ReadBook, which keeps them, so InitBook can apply each
        /// sheet's stored settings.
        /// </summary>
        public Webbook(string path, WorkbookSettings settings, CultureInfo cultureInfo)
        {
            _saveExcelSettings = false;
            _workbookSettings = settings;
            ReadBook(path, cultureInfo);
            InitBook();
            SetupBook();
            if (string.IsNullOrEmpty(Id))
            {
                _id = GetID();
            }
        }
        /// <summary>
        /// Keeps the document's Id, so no new Id is generated here.
        /// </summary>
        public Webbook(IDocument document, CultureInfo cultureInfo)
        {
            _id = document.Id;
            ReadBook(document.Path, cultureInfo);
            InitBook();
            SetupBook();
        }

        public WorkbookSettings GetWorkbookSettings()
        {
            if (_workbookSettings != null)
                return _workbookSettings;
            else return null;
        }

        /// <summary>
        /// Closes the formula engine's non-local cube connections, then drops the engine and the
        /// renderer; AsFormulaEngine and PivotTableRenderer are null afterwards.
        /// </summary>
        public void Close()
        {
            //hack to remove sessions
            _asFormulaEngine.ConnectionManager.CloseNonLocalCubeConnections();
            _asFormulaEngine = null;

            _pivotTableList.Clear();
           
            _pivotTableRenderer = null;
        }
        /// <summary>
        /// Needs Sheets filled by InitBook first. Failures in pivot setup, sheet controls, cube
        /// formulas and the open event are recorded in ErrorList; form shapes get their own try, so
        /// they are initialised even when the earlier block failed.
        /// </summary>
        protected void SetupBook()
        {
            //Starter Function 
            RegisterMicroChartFunctions();

            // The shared connections are used when given; otherwise they come from the workbook's
            // stored list merged with WorkbookSettings.
            if (_localConnections != null)
            {
                //pass in the sessions
                RegisterConnections(WorkBook, _localConnections);
            }
            else
                InitConnections();
            // Pivot tables must be read and copied into _pivotTableSettings before
            // UpdatePivotTables, which renders only that list.
            RegisterPivotTables();

            try
            {
                // A failure while copying pivot settings is ignored here, so the sheets still get
                // their controls.
                try 
                {
                    InitPivotTables();
                }
                catch {}

                foreach(Websheet s in Sheets)
                {
                    s.SetupControls();
                }
                //Register User Functions, once the sheets hold their cube fields (the reports' filters among them)
                RegisterOlapFunctions();

                // Runs after connections are registered, because each pivot table looks up its
                // connection by workbook and connection name.
                UpdatePivotTables();

                if (_events != null)
                {
                    _events.OnWorkbookOpen(this);
                }
            }
            catch (Exception ex)
            {
                AddError(ex.Message);
            }
            try
            {
                foreach(Websheet s in Sheets)
                {
                    s.Shapes.InitFormShapes();
                }
            }
            catch{}
        }
        /// <summary>
        /// Relies on _functionRuntime, which only exists after RegisterMicroChartFunctions has run.
        /// </summary>
        public string GetArgument(string Formula, string FunctionName, int ArgumentIndex)
        {
            return _functionRuntime.GetArgument(Formula, FunctionName, ArgumentIndex);
        }

        private FunctionRuntime _functionRuntime;
        internal FunctionRuntime FunctionRuntime
        {
            get { return _functionRuntime; }
        }
        /// <summary>
        /// Builds the function runtime on the first sheet, so at least one sheet must be in Sheets.
        /// Listeners are switched on by function name, and the three handlers below react when
        /// those functions fire.
        /// </summary>
        protected void RegisterMicroChartFunctions()
        {
            WorkbookProvider wb = new WorkbookProvider(Sheets[0].Worksheet, Sheets[0]);
            _functionRuntime = new FunctionRuntime(wb); //load the runtime globally;

            _functionRuntime.SetupCustomFunctions();

            _functionRuntime.SetFunctionListener("BulletGraph", true);
            _functionRuntime.SetFunctionListener("CMicroBar", true);
            _functionRuntime.SetFunctionListener("CMicroColumns", true);
            _functionRuntime.SetFunctionListener("CMicroIcon", true);
            _functionRuntime.SetFunctionListener("CMicroLine", true);
            _functionRuntime.SetFunctionListener("CMicroPie", true);
            _functionRuntime.SetFunctionListener("CMicroWinLose", true);
            _functionRuntime.SetFunctionListener("MicroBar", true);
            _functionRuntime.SetFunctionListener("MicroColumns", true);
            _functionRuntime.SetFunctionListener("MicroLine", true);
            _functionRuntime.SetFunctionListener("MicroPie", true);
            _functionRuntime.SetFunctionListener("MicroWinLose", true);
            _functionRuntime.SetFunctionListener("ParamLink", true);
            _functionRuntime.SetFunctionListener("MDX", true);
            
            // FunctionCalled reports these names in upper case, e.g. "CMicroBar" arrives as
            // "CMICROBAR".
            _functionRuntime.MicroChartAdded += new EventHandler<MicroChartAddedEventArgs>(_functionRuntime_MicroChartAdded);
            _functionRuntime.FunctionCalled += new EventHandler<FunctionFiredEventArgs>(_functionRuntime_FunctionCalled);
            _functionRuntime.ParamLinkCalled += new EventHandler<ParamLinkEventArgs>(_functionRuntime_ParamLinkCalled);
        }

        /// <summary>
        /// Stores the link formula on the sheet named in the event; an unknown sheet name is
        /// skipped.
        /// </summary>
        void _functionRuntime_ParamLinkCalled(object sender, ParamLinkEventArgs e)
        {
            Websheet sheet = Sheets[e.SheetName];
            if (sheet != null)
            {
                sheet.SetParamLinkFormula(e.Row, e.Column, e.Link);
            }            
        }


        public void RunAndDisplayPivotTableRenderer(OlapControls.PivotTableRendererSSG pt, bool resetInternalMetrics)
        {
            pt.RunAndDisplay(resetInternalMetrics);
        }
        /// <summary>
        /// Example for a local cube: "OLEDB;Provider=MSOLAP.2;Data Source=a.cub" loses the
        /// 6-character prefix, becomes MSOLAP.3 and gets ";ConnectTo=8.0;". A server connection
        /// instead gets ";Connect Timeout=5;".
        /// </summary>
        protected string PrepareADOMD8ConnectionString(string connectionString, bool isLocalCube)
        {
            // The prefix test is case-insensitive, so "OLEDB;" and "oledb;" are both removed.
            if (connectionString.ToLower().StartsWith("oledb;"))
                connectionString = connectionString.Substring(6);
            if (isLocalCube)
            {
                //these three are needed to declare a adomd8 connection
                connectionString = connectionString.Replace("MSOLAP.2", "MSOLAP.3");
                connectionString += ";ConnectTo=8.0;";
            }
            else
            {
                //Add these settings so that the connection will timeout and fail faster
                //when the server is not up instead of the default500ms
                connectionString += ";Connect Timeout=5;";
            }

        
            // Parsing into a builder lets one key be dropped by name wherever it appears, then
            // rebuilds the string.
            System.Data.Common.DbConnectionStringBuilder csb = new System.Data.Common.DbConnectionStringBuilder(false);

            csb.ConnectionString = connectionString;            
            csb.Remove("MDX Missing Member Mode");

            return csb.ConnectionString;
        }
        /// <summary>
        /// Prepares each string, adds account credentials for server connections that have none,
        /// writes the result back into the caller's MDConnection, and registers a new MDConnection
        /// once per key.
        /// </summary>
        public void RegisterConnections(IWorkbook workbook, List<OlapControls.MDConnection> connections)
        {
            foreach (OlapControls.MDConnection c in connections)
            {
                //create MDConnection and Register them 
                string connectionString =  c.ConnectionString;
                connectionString = PrepareADOMD8ConnectionString(c.ConnectionString, c.IsLocalCube);            

                // Credentials are only added for server connections, and only when BaseConfig was
                // found in the application state.
                if (!c.IsLocalCube && BaseConfig  != null)
                {
                    DbConnectionStringBuilder dbConnectionStringBuilder = new DbConnectionStringBuilder(false);
                    dbConnectionStringBuilder.ConnectionString = connectionString;
                    // A connection string that already carries a user id is left as is.
                    if (!dbConnectionStringBuilder.ContainsKey("user id"))
                    {
                        if (BaseConfig.GetAccount(BaseConfig.AccountType.AnalysisServices) != null)
                        {
                            MeldeTra.Web.Credentials account = BaseConfig.GetAccount(BaseConfig.AccountType.AnalysisServices);
                            // Written as "domain\name", e.g. domain "CORP" and name "olap" give
                            // "CORP\olap".
                            dbConnectionStringBuilder.Add("user id", account.Domain + "\\" + account.Name);
                            dbConnectionStringBuilder.Add("password", account.Password);

                            connectionString = dbConnectionStringBuilder.ConnectionString;
                        }
                    }

                }
                // The caller's object keeps the prepared string, so a later read of
                // c.ConnectionString sees the final value.
                c.ConnectionString = connectionString;


                // A name that is already registered for this workbook is skipped, so the first
                // registration of a key wins.
                string key = workbook.Name + "|" + c.Name;
                if (_connectionManager.ContainsKey(key) == false)
                {
                    MDConnection connection = new MDConnection(connectionString);
                    connection.Name = c.Name;
                    connection.ServerNumberFormat = c.ServerNumberFormat;
                    connection.CubeName = c.CubeName;
                    _connectionManager.Add(key, connection);
                }
                 
            }
        }
        public AsFormulaEngine AsFormulaEngine
        {
            get { return _asFormulaEngine; }
        }
        /// <summary>
        /// Returns null when the workbook holds no "EmbeddedCubeProjectList" name.
        /// </summary>
        public List<CubeProject> GetCubeProject()
        {
            if (SSGStorage.LongNameExits(WorkBook, "EmbeddedCubeProjectList"))
            {
                object obj = new List<CubeProject>();
                SSGStorage.GetLongNameAsObject(WorkBook, "EmbeddedCubeProjectList", ref obj);
                return (List<CubeProject>)obj;
            }
            return null;
        }
        public List<OlapControls.PivotTableControlSettings> PivotTableList
        {
            get { return _pivotTableList; }
            set { _pivotTableList = value; }
        }
        /// <summary>
        /// Looks for "PivotTables" in every workbook of the workbook set, reading into the same
        /// object; a failing read for one workbook is skipped. If no workbook has the name, the
        /// list stays empty.
        /// </summary>
        protected void RegisterPivotTables()
        {
            object obj = new List<OlapControls.PivotTableControlSettings>();         //Register Pivottables
            //Apparently we don't always register the pivot table on the workbook so we need to loop thru the windows
            foreach (IWorkbook wb in WorkBook.WorkbookSet.Workbooks)
            {
                try
                {
                        if (SSGStorage.LongNameExits(wb, "PivotTables"))
                        {
                            SSGStorage.GetLongNameAsObject(wb, "PivotTables", ref obj);
                        }
                }
                catch (Exception)
                {
                }
            }
            _pivotTableList = (List<OlapControls.PivotTableControlSettings>)obj;
        }
        public ConnectionManager ConnectionManager
        {
            get { return _connectionManager; }
        }
        public OlapControls.PivotTableRendererSSG PivotTableRenderer
        {
            get { return _pivotTableRenderer; }
        }
        public List<OlapControls.PivotTableControlSettings> PivotTableSettings
        {
            get { return _pivotTableSettings; }
        }
        /// <summary>
        /// Copies each pivot table read from the workbook into _pivotTableSettings; calling it
        /// twice would add every entry again.
        /// </summary>
        private void InitPivotTables()
        {
            foreach (OlapControls.PivotTableControlSettings settings in _pivotTableList)
            {
                _pivotTableSettings.Add(settings);
                List<IShape> dubericousShapes = new List<IShape>();
                IWorksheet w = WorkBook.Worksheets[settings.WorksheetName];
                if (w != null)
                {
                    foreach (IShape s in w.Shapes)
                    {
                        if (s.Type != SpreadsheetGear.Shapes.ShapeType.Picture)
                            continue;
                        if (s.TopLeftCell.Column > settings.TopLeftCellColumn + settings.ColumnsCount)
                            continue;
                        if (s.BottomRightCell.Column < settings.TopLeftCellColumn)
                            continue;
                        if (s.TopLeftCell.Row > settings.TopLeftCellRow + settings.RowsCount)
                            continue;
                        if (s.BottomRightCell.Row < settings.TopLeftCellRow)
                            continue;
                        dubericousShapes.Add(s);
                    }
                    dubericousShapes.Clear();
                }
            }
        }
        /// <summary>
        /// Removes every shape on every sheet whose name starts with the publisher's placebo
        /// prefix.
        /// </summary>
        public void RemovePlaceboShapes()
        {
            List<IShape> placeboshapes = new List<IShape>();
            foreach (IWorksheet sheet in WorkBook.Worksheets)
            {
                foreach (IShape s in sheet.Shapes)
                {
                    if(s.Name.StartsWith(MeldeTra.Documents.Publisher.Publisher.PlaceboControlNamePrefix))
                        placeboshapes.Add(s);
                }
            }
            // Shapes are deleted after both scans, so no Shapes collection is changed while it is
            // enumerated.
            for (int i = 0; i < placeboshapes.Count; i++)
            {
                placeboshapes[i].Delete();   
            }
            placeboshapes.Clear();
        }
        /// <summary>
        /// Renders each pivot table in turn through the one shared renderer. A failed connect is
        /// recorded but rendering is still tried, and a failure on one pivot table does not stop
        /// the rest.
        /// </summary>
        private void UpdatePivotTables()
        {
            _pivotTableRenderer.Workbook = WorkBook;            
            foreach (OlapControls.PivotTableControlSettings s in _pivotTableSettings)
            {
                MDConnection mdConnection = _connectionManager.Get(WorkBook.Name + "|" + s.ConnectionName);
                // Connects lazily, only when the registered connection is not already open.
                if (mdConnection.Connection.State != ConnectionState.Open)
                {
                    try
                    {
                        mdConnection.Connect();
                    }
                    catch (Exception exception)
                    {
                        AddError(exception.Message);
                    }
                }
                try
                {                    
                    _pivotTableRenderer.QueryExecutor.Connection = mdConnection.Connection;
                    _pivotTableRenderer.Settings = s;
                    _pivotTableRenderer.RunAndDisplay(true);
                }
                catch(Exception exception)
                {
                    AddError(exception.Message);
                }
            }                                     
        }
        public bool SetActivePivotTableRenderer(string sheetName, CellCoordinate cell)
        {
            return SetActivePivotTableRenderer(sheetName, cell, true);
        }
        /// <summary>
        /// Activates the cell, finds the pivot table covering it and points the shared renderer at
        /// that table and its connection. Returns false when no pivot table covers the cell,
        /// leaving the renderer unchanged.
        /// </summary>
        public bool SetActivePivotTableRenderer(string sheetName, CellCoordinate cell, bool runAndDisplay)
        {
            WorkBook.Worksheets[sheetName].Range[cell.Row, cell.Column].Activate();
            OlapControls.PivotTableControlSettings s = GetActivePivotTable(sheetName, cell.Row, cell.Column);
            if (s == null)
                return false;
            MDConnection mdConnection = _connectionManager.Get(WorkBook.Name + "|" + s.ConnectionName);
            if (mdConnection.Connection.State != ConnectionState.Open)
            {
                try
                {
                    mdConnection.Connect();
                }
                catch(Exception exception )
                {
                    AddError(exception.Message);
                }
            }
            _pivotTableRenderer.QueryExecutor.Connection = mdConnection.Connection;
            _pivotTableRenderer.Settings = s;
            // With runAndDisplay the table is rerun without resetting its internal metrics.
            if (runAndDisplay)
            {
                // the run selects its remembered cell again: the report's commands then act on this one
                _pivotTableRenderer.RemeberCellAddress();
                _pivotTableRenderer.RunAndDisplay(false);
            }
            return true;
        }
        /// <summary>
        /// Same lookup as SetActivePivotTableRenderer but also selects the cell and never runs the
        /// table; returns null when no pivot table covers the cell.
        /// </summary>
        public OlapControls.PivotTableRendererSSG GetActivePivotTableRenderer(string sheetName, CellCoordinate cell)
        {
            WorkBook.Worksheets[sheetName].Range[cell.Row, cell.Column].Activate();
            WorkBook.Worksheets[sheetName].Range[cell.Row, cell.Column].Select();
            OlapControls.PivotTableControlSettings s = GetActivePivotTable(sheetName, cell.Row, cell.Column);
            if (s == null)
                return null;
            MDConnection mdConnection = _connectionManager.Get(WorkBook.Name + "|" + s.ConnectionName);
            if (mdConnection.Connection.State != ConnectionState.Open)
            {
                try
                {
                    mdConnection.Connect();
                }
                catch (Exception exception)
                {
                    AddError(exception.Message);
                }
            }
            _pivotTableRenderer.QueryExecutor.Connection = mdConnection.Connection;
            _pivotTableRenderer.Settings = s;
            return _pivotTableRenderer;
        }

        /// <summary>
        /// Parses "row|column", e.g. "7|3" gives row 7, column 3; a missing part or non-number
        /// throws.
        /// </summary>
        public CellCoordinate GetCellCoordinate(string cellCoordinate)
        {
            string[] args = cellCoordinate.Split(new char[] { '|' });
            int row = Int32.Parse(args[0]);
            int column = Int32.Parse(args[1]);
            return new CellCoordinate(row, column);
        }
        /// <summary>
        /// Looks up the cube member tag cached for this cell by the formula engine. Returns null
        /// with an empty memberTagString when the sheet or the cached tag is missing.
        /// </summary>
        public CubeMemberTag GetCubeMemberTag(int row, int column, string sheetName, out string memberTagString)
        {
            memberTagString = "";
            IWorksheet worksheet = WorkBook.Worksheets[sheetName];
            if (worksheet != null)
            {
                SheetCellTagKey key = new SheetCellTagKey(row, column, worksheet);
                CubeMemberTag cubeMemberTag = null;
                if (_asFormulaEngine.MemberNameTagCache.ContainsKey(key))
                {
                    cubeMemberTag = _asFormulaEngine.MemberNameTagCache[new SheetCellTagKey(row, column, worksheet)];
                    memberTagString = cubeMemberTag.MembersTag;
                    // A tag that splits into several members, e.g. two, is a tuple and is returned
                    // wrapped as "(tag)"; a single member is returned bare.
                    if (_asFormulaEngine.SplitTupleToMembers(cubeMemberTag.MembersTag).Length > 1)
                    {
                        memberTagString = "(" + memberTagString + ")";
                    }
                }
                if (cubeMemberTag != null)
                {
                    return cubeMemberTag;
                }
            }
            return null;
        }
        /// <summary>
        /// SetActivePivotTableRenderer already reruns the table for this cell; the double click is
        /// then applied and the table runs again to show its result.
        /// </summary>
        public void PivotTableDoubleClicked(string sheetName, CellCoordinate cell)
        {
            WorkBook.Worksheets[sheetName].Range[cell.Row, cell.Column].Activate();
            WorkBook.Worksheets[sheetName].Range[cell.Row, cell.Column].Select();
            if (SetActivePivotTableRenderer(sheetName, cell))
            {
                _pivotTableRenderer.DoubleClick();
                _pivotTableRenderer.RunAndDisplay(false);
            }
        }
        /// <summary>
        /// The table first runs without resetting metrics inside SetActivePivotTableRenderer, then
        /// again here with a reset.
        /// </summary>
        public void RefreshPivotTable(string sheetName, CellCoordinate cell)
        {
            if (SetActivePivotTableRenderer(sheetName, cell))
            {
                _pivotTableRenderer.RunAndDisplay(true);
            }
        }

        /// <summary>
        /// Runs a sort command on the pivot table at cellCoordinate ("row|column") and returns the
        /// sheet's new CSS in cssText. Returns true whenever a pivot table covers the cell, even
        /// for an unknown command, which does nothing and leaves cssText empty.
        /// </summary>
        public bool PivotTableCommand(string command, string sheetName, string cellCoordinate, out string cssText)
        {
            bool keyboardCommand = true;
            cssText = "";
            Websheet sheet = Sheets[sheetName];

            // The used range is taken before the rerun, so it can be compared with the range after
            // it.
            IRange oldRange = sheet.Worksheet.UsedRange;
            if (SetActivePivotTableRenderer(sheetName, GetCellCoordinate(cellCoordinate)))
            {
                switch (command)
                {
                    case "sorta":
                        _pivotTableRenderer.Sort(true);
                        break;
                    case "sortd":
                        _pivotTableRenderer.Sort(false);
                        break;
                    case "clearsort":
                        _pivotTableRenderer.ClearSort();
                        break;
                    default:
                        keyboardCommand = false;
                        break;
                }
                if (keyboardCommand)
                {
                    _pivotTableRenderer.RunAndDisplay(false);
                    // If the table shrank in rows or columns, styles are generated over the larger
                    // old range so the vacated cells are styled again.
                    if(oldRange.RowCount > sheet.Worksheet.UsedRange.RowCount || oldRange.ColumnCount > sheet.Worksheet.UsedRange.ColumnCount)
                    {
                        sheet.GenerateCellStyles(oldRange);
                    }
                    else
                    {
                        sheet.GenerateCellStyles();
                    }
                    cssText = sheet.CssClasses;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches sheet names ignoring case; rows and columns are half-open, e.g.
        /// TopLeftCellColumn 3 with ColumnsCount 4 covers columns 3 to 6. The first matching table
        /// in _pivotTableSettings wins.
        /// </summary>
        public OlapControls.PivotTableControlSettings GetActivePivotTable(string sheetName, int row, int column)
        {
            foreach (OlapControls.PivotTableControlSettings s in _pivotTableSettings)
            {
                if (string.Compare(s.WorksheetName, sheetName, true) == 0 &&
                   s.TopLeftCellColumn <= column &&
                   s.TopLeftCellColumn + s.ColumnsCount > column &&
                   s.TopLeftCellRow <= row &&
                   s.TopLeftCellRow + s.RowsCount > row)
                {
                    return s;
                }
            }
            return null;
        }
        public OlapControls.PivotTableControlSettings GetActivePivotTable(string sheetName, string name)
        {
            foreach (OlapControls.PivotTableControlSettings s in _pivotTableSettings)
            {
                if (string.Compare(s.WorksheetName, sheetName, true) == 0 && string.Compare(s.Name, name, true) == 0)
                {
                    return s;
                }
            }
            return null;
        }
        /// <summary>
        /// Unlike GetActivePivotTable, matches the sheet name exactly, case included.
        /// </summary>
        public List<OlapControls.PivotTableControlSettings> GetPivotTables(string sheetName)
        {
            List<OlapControls.PivotTableControlSettings> l = new List<OlapControls.PivotTableControlSettings>();
            foreach (OlapControls.PivotTableControlSettings s in _pivotTableSettings)
            {
                if (s.WorksheetName == sheetName)
                {
                    l.Add(s);
                }
            }
            return l;
        }
        //retrieve the connectionsettings written in the workbook
        public List<OlapControls.MDConnection> LoadMDConnectionsFromLongName(IWorkbook workbook)
        {
            // Returns an empty list when the workbook has no "Connections" name; a failed read is
            // caught and returns obj.
            object obj = new List<OlapControls.MDConnection>();
            try
            {
                if (SSGStorage.LongNameExits(workbook, "Connections"))
                {
                    SSGStorage.GetLongNameAsObject(workbook, "Connections", ref obj);
                }
                return (List<OlapControls.MDConnection>)obj;
            }
            catch
            {
                return (List<OlapControls.MDConnection>)obj;
            }
        }
        /// <summary>
        /// Starts from the workbook's stored connections and merges in WorkbookSettings connections
        /// by name, a case-sensitive match.
        /// </summary>
        public List<OlapControls.MDConnection> GetMDConnections()
        {
            List<OlapControls.MDConnection> connections = new List<OlapControls.MDConnection>();
            connections = LoadMDConnectionsFromLongName(WorkBook);

            if(_workbookSettings != null)
            {
                foreach(ConnectionSetting setting in _workbookSettings.Connections)
                {
                    bool found = false;
                    foreach(OlapControls.MDConnection connection in connections)
                    {
                        if(string.Compare(connection.Name, setting.Name) == 0)
                        {
                            // A matching local cube without a cube name takes the setting's
                            // CommandText as its cube name.
                            if(connection.IsLocalCube && string.IsNullOrEmpty(connection.CubeName))
                            {
                                connection.CubeName = setting.CommandText;
                            }
                            found = true;
                            break;
                        }
                    }
                    if(!found)
                    {
                        OlapControls.MDConnection connection = new OlapControls.MDConnection();
                        // Only MSOLAP providers are added: "Provider = MSOLAP.3;..." becomes
                        // "provider=msolap.3;..." after lowering and removing spaces, and so
                        // matches.
                        if(setting.ConnectionString.ToLower().Replace(" ", "").Contains("provider=msolap"))
                        {
                            connection.ConnectionString = setting.ConnectionString;
                            connection.CubeName = setting.CommandText;
                            connection.Name = setting.Name;
                            connection.ServerNumberFormat = false;
                            connections.Add(connection);
                        }
                    }
                }
            }
            return connections;
        }
        /// <summary>
        /// Returns a new list of the registered connections, so changing the list does not change
        /// the manager.
        /// </summary>
        public List<OlapControls.MDConnection> Connections
        {
            get
            {
                List<OlapControls.MDConnection> list = new List<OlapControls.MDConnection>();
                foreach(OlapControls.MDConnection c in _connectionManager._connections.Values)
                {
                    list.Add(c);
                }
                return list;
            }
        }
        /// <summary>
        /// Registers the merged connections and returns every connection in the manager, including
        /// any registered earlier under this workbook name.
        /// </summary>
        public List<OlapControls.MDConnection> InitConnections()
        {
            List<OlapControls.MDConnection> mdConnections = new List<OlapControls.MDConnection>();
            mdConnections = GetMDConnections();
            RegisterConnections(WorkBook, mdConnections);
            mdConnections.Clear();

            foreach(OlapControls.MDConnection c in _connectionManager._connections.Values)
            {
                mdConnections.Add(c);
            }
            return mdConnections;
        }
        public void SetConnections(List<OlapControls.MDConnection> connections)
       {
            _localConnections  = connections;            
        }
        /// <summary>
        /// Installs cube formulas on the whole workbook set and gives the engine this book's
        /// connection manager, which GetConnection below relies on.
        /// </summary>
        protected void RegisterOlapFunctions()
        {
            _asFormulaEngine.RegisterCubeFormulas(WorkBook.WorkbookSet);
            _asFormulaEngine.ConnectionManager = _connectionManager;
           
            // Cube Field
            foreach (Websheet websheet in this.Sheets)
            {
                // Each cube field's current page becomes a member tag at the field's cell, where
                // GetCubeMemberTag can find it later.
                List<CubeFieldSettings> cubeFieldSettings = websheet.GetCubeFields();
                foreach (CubeFieldSettings setting in cubeFieldSettings)
                {
                    MDConnection connection = websheet.Book.AsFormulaEngine.GetConnection(WorkBook.Name + "|" + setting.ConnectionName);
                    MdMember member = new MdMember(connection.CubeName, setting.CurrentPageName);
                    websheet.Book.AsFormulaEngine.AddCubeMemberTag(WorkBook.Name + "|" + setting.ConnectionName, member.UniqueName, setting.Coordinate.Row, setting.Coordinate.Column, websheet.Worksheet);
                }
            }
        }
        /// <summary>
        /// Tries only while the flag is set and stores the result, so a failed load is not retried.
        /// </summary>
        protected void RegisterPaloFunctions()
        {
            if (_canLoadPaloFunctions)
            {
                _canLoadPaloFunctions = TryLoadPaloFunctions();
            }
        }
        /// <summary>
        /// Loads PaloFormulas.dll from an "Assemblies" folder one level above the executing
        /// assembly's folder, creates the engine by reflection and calls its RegisterPaloFunctions
        /// on the workbook set. Any failure returns false.
        /// </summary>
        public bool TryLoadPaloFunctions()
        {
            string assemblyDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
            assemblyDir = assemblyDir.Substring(0, assemblyDir.LastIndexOf("\\")) + "\\Assemblies\\";
            // Strips the "file:\" prefix left by using CodeBase, which is a URI, as a path.
            assemblyDir = assemblyDir.Replace("file:\\", "");

            try
            {
                Assembly paloAssembly = Assembly.LoadFrom(assemblyDir + "PaloFormulas.dll");
                // The type name is matched ignoring case.
                _oPaloFormulaEngine = paloAssembly.CreateInstance("PaloCubeFormulas.PaloFormulaEngine", true, BindingFlags.CreateInstance, null, null, null, null);
                MethodInfo registerMethod = _oPaloFormulaEngine.GetType().GetMethod("RegisterPaloFunctions");
                registerMethod.Invoke(_oPaloFormulaEngine, new object[] { WorkBook.WorkbookSet });

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        
        public delegate void CalculateEventHandler();
        public event CalculateEventHandler Calculate;

        public delegate void AfterCalculateEventHandler();
        public event AfterCalculateEventHandler AfterCalculate;
        /// <summary>
        /// Runs the calculation in two passes: the function runtime recalculates first, then the
        /// workbook set calculates with no pass set, the engine updates its caches, and a second
        /// calculation runs as SecondPass. A failure in the second pass is swallowed, so the
        /// completion steps and events still run.
        /// </summary>
        public void OnCalculate()
        {
            // The engine shares this book's error dictionary, so its errors land in ErrorList.
            _asFormulaEngine.ErrorList = ErrorList;
            if (_events != null)
            {
                _events.OnWorkbookBeforeCalculate(this,null);
            }

            //start the function engine
            _functionRuntime.ExecBeforeCalculate();

            _functionRuntime.RecalculateAll();

            _functionRuntime.ExecFirstPassComplete();
            // The pass value tells the cube formulas which phase the following Calculate belongs
            // to.
            _asFormulaEngine.CalculationPass = AsFormulaEngine.eCalculationPass.None;
            WorkBook.WorkbookSet.Calculate();
            try
            {
                _asFormulaEngine.UpdateCaches();
                _asFormulaEngine.CalculationPass = AsFormulaEngine.eCalculationPass.SecondPass;
                WorkBook.WorkbookSet.Calculate();
            }
            catch (Exception)
            {
            }

            _functionRuntime.ExecSecondPassComplete();
            CalculationId = System.Guid.NewGuid().ToString();

            if (_events != null)
            {
                _events.OnWorkbookAfterCalculate(this,null);
            }

            // Each sheet is told after the book's after-calculate event has fired.
            foreach (Websheet s in Sheets)
            {
                s.OnAfterCalculate();
            }
        }

        /// <summary>
        /// Marks the cell of each micro-chart call on its sheet; ParamLink and MDX calls fall to
        /// the default case and are not marked here.
        /// </summary>
        private void _functionRuntime_FunctionCalled(object sender, FunctionFiredEventArgs e)
        {
            switch (e.FunctionName)
            {
                case "BULLETGRAPH":
                case "CMICROBAR":
                case "CMICROCOLUMNS":
                case "CMICROICON":
                case "CMICROLINE":
                case "CMICROPIE":
                case "CMICROWINLOSE":
                case "MICROBAR":
                case "MICROCOLUMNS":
                case "MICROLINE":
                case "MICROPIE":
                case "MICROWINLOSE":
                    Sheets[e.SheetName].SetCellFormula(e.Row, e.Column, true);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Stores the chart's function info on the sheet; an unknown sheet name is skipped.
        /// </summary>
        private void _functionRuntime_MicroChartAdded(object sender, MicroChartAddedEventArgs e)
        {
            Websheet sheet = Sheets[e.SheetName];
            if (sheet != null)
            {
                sheet.SetCellFormula(e.Row, e.Column, e.FunctionInfo);
            }
        }

        /// <summary>
        /// Declares the RegisterPaloFunctions signature, the same one TryLoadPaloFunctions calls by
        /// reflection.
        /// </summary>
        public interface IPaloFormulaEngine
        {
            void RegisterPaloFunctions(IWorkbookSet workbookSet);
        }
        /// <summary>
        /// Opens the workbook from a file and takes its name as the document name.
        /// </summary>
        public void ReadBook(string path, CultureInfo cultureInfo)
        {
            _path = path;
            // Returns the current _workbookSettings, so settings set before ReadBook are kept.
            _workbookSettings = GetWorkbookSettings();
            _workBook = SpreadsheetGear.Factory.GetWorkbook(path, cultureInfo);
            base.Name = _workBook.Name;
        }
        /// <summary>
        /// Wraps every worksheet in a Websheet and applies stored sheet settings by position, the
        /// first settings to the first sheet and so on.
        /// </summary>
        public void InitBook()
        {
            _asFormulaEngine.ErrorList = ErrorList;
            int i = 0;
            foreach (IWorksheet worksheet in _workBook.Worksheets)
            {
                // Every sheet is reset to 100% zoom before it is wrapped.
                worksheet.WindowInfo.Zoom = 100;

                Websheet s = new Websheet(this, worksheet);
                _sheets.Add(s);
                if(_workbookSettings != null)
                {
                    try
                    {
                        // A missing entry, e.g. fewer stored settings than sheets, throws and is
                        // ignored, so that sheet keeps its own sizes.
                        WorksheetSettings wss = _workbookSettings.SheetSettings[i];
                        s.ExcelSettings = wss;
                        s.FixRowColumnSizes();
                        s.FixShapeSizes();
                    }
                    catch{}
                    i++;
                }
            }
            // Marks the document loaded only after every sheet has been wrapped.
            _isLoaded = true;
        }
    }
}	
