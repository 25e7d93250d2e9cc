/*
 * Sets up the central module of an Excel add-in built on Add-in Express, with the COM identity
 * Office uses to load it. It declares shared constants, user32 window and keyboard imports, and
 * the state that ribbon, task pane, hook and event code reads and changes. That state covers the
 * cube builder form, the active and copied pivot table settings, and lists of pivot tables,
 * connections and embedded cube projects. It also holds hook handles, flags that suppress Excel or
 * chart event handling, and licence status. The constructor turns on visual styles before any
 * component is built, then calls InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AddinExpress.MSO;
using AddinExpress.XL;
using MeldeTra.Tools.ExcelHooks;
using EXCEL = Microsoft.Office.Interop.Excel;
using System.Threading;
using System.Drawing.Printing;
using Microsoft.AnalysisServices.AdomdClient;
using Infragistics.Win.UltraWinEditors;
using Microsoft.AnalysisServices;
using OlapControls;
using Infragistics.Win.UltraWinToolbars;
using JaldeRix;
using Licensing;
using CubeBuilder;
using Microsoft.Win32;
using Infragistics.Win;

namespace LansaNo {
    // ProgId and Guid together form the COM registration under which Office finds and loads the
    // module, so changing either makes Office treat it as a different add-in.
    [ProgId("LansaNo.AddinModule")]
    [Guid("FCA6F315-D2CC-4595-8756-4125F084F144")]
#pragma warning disable CS1591
    public partial class AddinModule : AddinExpress.MSO.ADXAddinModule {

        #region Constants

        /// <summary>
        /// Being public const, this value is copied into any assembly that reads it when that
        /// assembly is compiled, so changing it requires rebuilding those callers too.
        /// </summary>
        public const string GUID_PIVOTTABLE_NAMES = "_C38EC1DC88C24200AB0AFC226357BABE";
        /// <summary>
        /// Format string with one placeholder, e.g. string.Format(EMBEDDED_CUBE_PROJECT_CONN_NAME,
        /// "Sales") yields "(Embedded Cube Project 'Sales')".
        /// </summary>
        public const string EMBEDDED_CUBE_PROJECT_CONN_NAME = "(Embedded Cube Project '{0}')";
        public const string EMBEDDED_CUBE_PROJECT_NAME = "Embedded Cube Project";

        #endregion

        #region Native methods

        /// <summary>
        /// Returns IntPtr.Zero when no top-level window matches, and a null argument matches any
        /// class or title, so callers must test the result before using it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string strclassName, string strWindowName);

        /// <summary>
        /// Returns the handle of the window currently receiving user input, which can be zero while
        /// focus is changing between windows.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Copies at most count minus one characters plus a terminator into the builder, so its
        /// capacity must be at least count. The return is the number of characters copied, and zero
        /// means no title or a failure.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowText")]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int count);

        /// <summary>
        /// Reads the key state at the moment of the call instead of from the thread's message
        /// queue, so it sees keys regardless of which window has focus.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetAsyncKeyState")]
        private static extern bool GetAsyncKeyState(Keys vKey);

        /// <summary>
        /// A zero bEnable disables the window so it stops receiving mouse and keyboard input, and
        /// nonzero enables it. The result reports whether the window was disabled before the call.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "EnableWindow")]
        private static extern bool EnableWindow(IntPtr hWnd, int bEnable);

        /// <summary>
        /// Returns the previous parent handle, or zero on failure. It is internal rather than
        /// private, so other classes in the assembly can call it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetParent")]
        internal static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        #endregion

        #region Members

        /// <summary>
        /// Starts null; the separate shown flag lets code track whether the form was displayed
        /// independently of whether an instance exists.
        /// </summary>
        JaldeRix.CubeBuilderForm m_formCubeBuilder = null;
        bool m_formCubeBuilderShown = false;
        OlapControls.PivotTableControlSettings m_activePivotTableSettings = null;  // The control settings for the pivot table that is selected (point to any cell in the pivot table)
        /// <summary>
        /// Held in its own field apart from the active settings, so assigning the active pivot
        /// table does not overwrite this value.
        /// </summary>
        OlapControls.PivotTableControlSettings m_clipboardPivotTableSettings = null;
        /// <summary>
        /// Adding a key that already exists through Add throws, while assigning through the indexer
        /// overwrites the old value silently.
        /// </summary>
        Dictionary<string, string> m_camaraReferences = new Dictionary<string, string>();  // Holds list of embedded resources
        bool m_camaraReferencesAreDeleted = false;
        List<string> m_tempConnectionList = new List<string>();  // List of connections that are temporarlily deleted by the task pane 
        
        // The error string when building Pivot Table
        string m_pivotTableErrorString = "";
        bool m_undoStackPush = true; // This is a kludge to stop the undo stack and redo stack clearing when getting page fields, etc

        // Used to keep track of embedded cube projects
        List<string> m_embeddedCubeProjectListUniqueNames = new List<string>();

        // Used to hold a list of existing workbook names in case a task pane closes 
        int m_workbookNamesCount = -1;

        /// <summary>
        /// This list and the two below are created empty at construction, so code can enumerate
        /// them without a null check.
        /// </summary>
        List<PivotTableControlSettings> m_pivotTableList = new List<PivotTableControlSettings>(); // A list of Pivot Tables
        List<MDConnection> m_mdConnectionList = new List<MDConnection>();
        List<CubeProject> m_embeddedCubeProjectList = new List<CubeProject>();

        WorkbookSettings m_workbookSettings = new WorkbookSettings(); // So we can tell if the pivot table is a cube file, etc

        /// <summary>
        /// Stays null until something assigns it, so any use before that point needs a null check.
        /// </summary>
        AddinExpress.MSO.IRibbonUI m_ribbonUI;
        OlapControls.PivotTableRendererExcel m_pivotTableRenderer;
        OlapControls.PivotTableRendererExcel m_pivotMultipleTableRenderer;
        BuildCubesTaskPane m_buildCubeTaskPane;
        TutorialTaskPane m_tutorialTaskPane;

        /// <summary>
        /// The mouse hook starts null with the installed flag false. The click counters start at
        /// zero, and the two handle fields start at IntPtr zero, which means no window has been
        /// recorded yet.
        /// </summary>
        MouseHook m_mouseHook = null;
        int m_contextMenuClickCount = 0;
        int m_contextMenuClickCount2 = 0;
        IntPtr m_contextMenuHandle = new IntPtr(0);
        bool m_mouseHookInstalled = false;
        bool m_clearKeyboardBufferPending = false;
        IntPtr m_xlDeskHAnde = new IntPtr(0);

        /// <summary>
        /// Null until a message hook is created.
        /// </summary>
        GetMessageHook m_excelMessageHook = null;

        /// <summary>
        /// Both event-suppression flags start false so events are handled by default, while chart
        /// handlers start enabled.
        /// </summary>
        bool m_disableExcelEvents = false;
        bool m_disableEvents = false;
        bool m_chartHandersEnabled = true;

        /// <summary>
        /// Start false, so no workbook is treated as closing or opening until one of these flags is
        /// set.
        /// </summary>
        bool m_isWorkbookClosing = false;
        bool m_isWorkbookOpening = false;

        /// <summary>
        /// Licence state starts as Unknown and not valid, and holds that way until something
        /// assigns it.
        /// </summary>
        Licensing.LicenceType m_licenseType = LicenceType.Unknown;
        bool m_hasValidLicense = false;

        #endregion

        #region Components

        /// <summary>
        /// Every component field from here down is null until InitializeComponent assigns it, so
        /// none may be touched earlier in the constructor.
        /// </summary>
        private ADXRibbonMenuSeparator adxRibbonMenuSeparator7;
        private ADXRibbonButton adxRibbonButtonDEBUG;
        private ADXRibbonGroup adxRibbonGroupError;
        private ADXRibbonButton adxRibbonButtonWarning;
        private ADXRibbonMenuSeparator adxRibbonMenuSeparator9;
        private ADXRibbonButton adxRibbonButtonFromCSVStream;
        private ADXRibbonMenuSeparator adxRibbonMenuSeparator8;
        private ADXRibbonButton adxRibbonButtonAutomaticallyUpdateReportOnLayoutChange;
        private ToolStripMenuItem formatLegendColorsToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemExcludeMembers;
        private ToolStripMenuItem editReportToolStripMenuItem;
        private ToolStripSeparator toolStripSeparatorEditReport;
        private ToolStripMenuItem insertMicroChartstoolStripMenuItem;
        private ToolStripMenuItem selectMicroChartChartTypeToolStripMenuItem;
        private ToolStripMenuItem editMicroChartDataSourceToolStripMenuItem;
        private ToolStripMenuItem formatMicroChartToolStripMenuItem;
        private ToolStripSeparator toolStripSeparatorMicroCharts;
        private ADXRibbonGroup adxRibbonGroupControls;
        private ADXRibbonButton adxRibbonButtonInsertFilter;
        private ADXRibbonButton adxRibbonButtonFromExternalData;
        private ADXExcelTaskPanesManager adxExcelTaskPanesManager;
        private ADXExcelTaskPanesCollectionItem adxExcelTaskPaneCubeBrowser;
        private ADXRibbonTab adxRibbonJaldeRix;
        private ADXRibbonGroup adxRibbonGroupData;
        private ADXRibbonButton adxRibbonRefresh;
        private ADXRibbonButton adxRibbonButtonUndo;
        private ADXRibbonButton adxRibbonButtonRedo;
        private ADXRibbonButton adxRibbonButtonChartType;
        private ADXRibbonButton adxRibbonButtonSwapAxis;
        private ADXExcelAppEvents adxExcelEvents;
        private ADXRibbonGroup adxRibbonGroupChart;
        private ADXRibbonGroup adxRibbonGroupTable;
        private ADXRibbonButton adxRibbonButtonClearTable;
        private ADXRibbonButton adxRibbonButtonSortDescending;
        private ADXRibbonButton adxRibbonButtonSortAscending;
        private ADXRibbonButton adxRibbonButtonShowHorizontalGridlines;
        private ADXRibbonButton adxRibbonButtonShowVerticalGridlines;
        private ADXRibbonGroup adxRibbonGroupView;
        private ADXRibbonButton adxRibbonButtonShowDrillDownIndicators;
        private ADXRibbonButton adxRibbonButtonReportPane;
        private ADXRibbonSplitButton adxRibbonSplitButtonOptions;
        private ADXRibbonMenu adxRibbonMenu1;
        private ADXRibbonSplitButton adxRibbonSplitButton3;
        private ADXRibbonMenu adxRibbonMenu3;
        private ADXRibbonButton adxRibbonButtonTableFromAnalysisServicesCube;
        private ADXRibbonButton adxRibbonButtonTableFromCubeFile;
        private ADXRibbonButton adxRibbonButtonBuildCube;
        private ADXRibbonMenuSeparator adxRibbonMenuSeparator1;
        private ADXRibbonMenuSeparator adxRibbonMenuSeparator2;
        private ADXRibbonButton adxRibbonButtonFromMicrosoftAccess;
        private ADXRibbonButton adxRibbonButtonFromFromMicrosoftSQLServer;
        private ADXRibbonButton adxRibbonButtonFromOracle;
        private ADXRibbonButton adxRibbonButtonFromOthers;
        /// <summary>
        /// Windows Forms timers raise Tick on the UI thread through the message loop, so their
        /// handlers can touch Excel and control objects without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer timerResizeGrid;
        private ADXRibbonGroup adxRibbonGroupCubeProject;
        private ADXRibbonSplitButton adxRibbonSplitButtonCreateCube;
        private ADXRibbonMenu adxRibbonMenu2;
        private ContextMenuStrip contextMenuStripCubeBrowserGrid;
        private ToolStripMenuItem selectMembersToolStripMenuItem;
        private ToolStripMenuItem selectCategoryMembersToolStripMenuItem;
        private ToolStripMenuItem selectColorMembersToolStripMenuItem;
        private ToolStripSeparator toolStripSeparatorSelectors;
        private ToolStripMenuItem drillDownToolStripMenuItem;
        private ToolStripMenuItem rollUpToolStripMenuItem;
        private ToolStripMenuItem resetDrillDownListToolStripMenuItem;
        private ToolStripSeparator toolStripSeparatorNavigation;
        private ToolStripMenuItem sortDescendingToolStripMenuItem;
        private ToolStripMenuItem sortAscendingToolStripMenuItem;
        private ToolStripMenuItem clearSortToolStripMenuItem;
        private ToolStripMenuItem keepMembersToolStripMenuItem;
        private ToolStripSeparator toolStripSeparatorSort;
        private ToolStripSeparator toolStripSeparatorSetAsMeasureAxisSeperator;
        private ToolStripMenuItem toolStripMenuItemShowMemberCaptionWithFullPath;
        private ToolStripMenuItem setAsMeasureAxisToolStripMenuItem;
        private ADXRibbonButton adxRibbonButtonVisualTotalsOn;
        private ADXRibbonButton adxRibbonButtonFreezePanes;
        private ADXRibbonSplitButton adxRibbonSplitButtonGridlines;
        private ADXRibbonMenu adxRibbonMenu5;
        private ADXRibbonSplitButton adxRibbonSplitButtonDataLabels;
        private ADXRibbonMenu adxRibbonMenu6;
        private ADXRibbonButton adxRibbonButtonShowDataLabels;
        private ADXRibbonButton adxRibbonButtonHideDataLabels;
        private ADXRibbonSplitButton adxRibbonSplitButtonAxes;
        private ADXRibbonMenu adxRibbonMenu7;
        private ADXRibbonMenu adxRibbonMenuHozAxis;
        private ADXRibbonButton adxRibbonButtonCategoryAxisHideTicklabels;
        private ADXRibbonMenu adxRibbonMenu9;
        private ADXRibbonButton adxRibbonButtonShowCategoryAxisTicklabels;
        private ADXRibbonButton adxRibbonButtonFormatVerticalAxis;
        private ADXRibbonSplitButton adxRibbonSplitButtonVisualTotals;
        private ADXRibbonMenu adxRibbonMenu10;
        private ADXRibbonButton adxRibbonButtonVisualTotalsOff;
        private ADXRibbonButtonGroup adxRibbonButtonGroup1;
        private ADXRibbonButton adxRibbonButtonFromText;
        private ADXRibbonButton adxRibbonButtonFromExcel;
        private ToolStripMenuItem formatHorizontalAxisToolStripMenuItem;
        private ToolStripMenuItem formatVerticalAxisToolStripMenuItem;
        private ToolStripSeparator toolStripSeparatorFormat;
        private ADXRibbonButton adxRibbonButtonChartDefaults;
        private ToolStripMenuItem formatDataSeriestoolStripMenuItem;
        private ToolStripMenuItem formatChartToolStripMenuItem;
        private ToolStripMenuItem formatLegendToolStripMenuItem;
        private ToolStripMenuItem formatTableToolStripMenuItem;
        private ADXRibbonButton adxRibbonButtonPivotTableOptions;
        private ADXRibbonSplitButton adxRibbonSplitButtonRefresh;
        private ADXRibbonMenu adxRibbonMenu12;
        private ADXRibbonButton adxRibbonButtonRefreshAll;
        private ADXRibbonButton adxRibbonButtonFromEmbeddedCubeProject;
        private ADXRibbonMenuSeparator adxRibbonMenuSeparator3;
        private ADXRibbonButton adxRibbonButtonFromExistingConnection;
        private ADXRibbonButton adxRibbonButtonEditConnections;
        private ADXRibbonMenuSeparator adxRibbonMenuSeparator6;
        private ADXRibbonSeparator adxRibbonSeparator1;
        private ADXRibbonSplitButton adxRibbonSplitButtonEditCube;
        private ADXRibbonMenu adxRibbonMenu4;
        private ADXRibbonButton adxRibbonButtonEditCube;
        private ADXRibbonSeparator adxRibbonSeparator2;
        private ADXRibbonSeparator adxRibbonSeparator3;
        private ADXRibbonMenu adxRibbonMenuOptions;
        private ADXRibbonButton adxRibbonButtonConvertToFormulas;
        /// <summary>
        /// Holds a message box manager component; like the other component fields it is null before
        /// InitializeComponent runs.
        /// </summary>
        private Infragistics.Win.UltraMessageBox.UltraMessageBoxManager ultraMessageBoxManager1;
        private ADXExcelTaskPanesCollectionItem adxExcelTaskPaneErrorList;
        private ADXRibbonButton adxRibbonButtonFormatHorizontalAxis;
        private ADXRibbonLabel adxRibbonLabelPivotTableName;
        private ADXRibbonGroup adxRibbonGroupPivotTableOptions;
        private ADXRibbonEditBox adxRibbonEditBoxPivotTableName;
        private ADXRibbonDialogBoxLauncher adxRibbonDialogBoxLauncherFormatChartSeries;
        private ADXRibbonSplitButton adxRibbonSplitButtonChangeDatasource;
        private ADXRibbonMenu adxRibbonMenu8;
        private ADXRibbonButton adxRibbonButtonChangeDatasource;
        private ADXRibbonButton adxRibbonButtonConnectionProperties;
        private ADXRibbonButton adxRibbonButtonFormatTable;
        private ADXRibbonSplitButton adxRibbonSplitButtonEditPivotTable;
        private ADXRibbonMenu adxRibbonMenuSelectPivotTable;
        private ADXRibbonButton adxRibbonButtonSelectPivotTable;
        private ADXRibbonButton adxRibbonButtonCopyPivotTable;
        private ADXRibbonButton adxRibbonButtonPastePivotTable;
        private ADXRibbonButton adxRibbonButtonDeletePivotTable;
        private ADXRibbonMenuSeparator adxRibbonMenuSeparator4;
        private ADXExcelTaskPanesCollectionItem adxExcelTaskPaneBuildCube;
        private ADXExcelTaskPanesCollectionItem adxExcelTaskPaneTutorial;
        private ADXRibbonMenuSeparator adxRibbonMenuSeparator5;
        private ADXRibbonButton adxRibbonButtonHelp;
        private ADXRibbonButton adxRibbonButtonAbout;
        /// <summary>
        /// Also a Windows Forms timer, so its Tick runs on the UI thread and only while the message
        /// loop is pumping.
        /// </summary>
        private System.Windows.Forms.Timer timerExecuteTotorialCommand;
        private ADXRibbonButton adxRibbonButtonPastePivotTableAsLinkedPicture;
        private ImageList imageListRibbonIconsLarge;
        private ImageList imageListRibbonIconsSmall;
        /// <summary>
        /// Another UI-thread timer whose Tick is delivered through the message loop like the two
        /// timers above.
        /// </summary>
        private System.Windows.Forms.Timer timerSetChartHandlers;
        private ToolStripMenuItem formatCategoryMembersToolStripMenuItem;
        private ADXRibbonSplitButton adxRibbonSplitButtonChartType;
        private ADXRibbonMenu adxRibbonMenuChartType;
        private ADXRibbonButton adxRibbonButton1;
        private ADXRibbonLabel adxRibbonLabelCubeProject;
        private ADXRibbonButton adxRibbonButtonDeleteCubeProject;
        private ADXRibbonComboBox adxRibbonComboBoxCubeProjects;
        private ADXRibbonItem adxRibbonItem1;
        /// <summary>
        /// Container in which designer-created components are usually registered so they can be
        /// disposed together.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Construction

        /// <summary>
        /// Order matters: visual styles must be enabled before InitializeComponent creates any
        /// controls, because EnableVisualStyles only affects controls created after it.
        /// </summary>
        public AddinModule() {

            // Set up visual styles
            try {
                // SetCompatibleTextRenderingDefault throws InvalidOperationException once any
                // window has been created in the process, which is likely inside Excel. The empty
                // catch swallows that, so construction continues. If this line throws,
                // EnableVisualStyles below is skipped as well.
                Application.SetCompatibleTextRenderingDefault(false);
                Application.EnableVisualStyles();
            }
            catch { }

            // Builds the ribbon, menus, task panes, timers and event components. Those fields hold
            // null until this call returns.
            InitializeComponent();
        }
        #endregion
    }
#pragma warning restore CS1591
}
