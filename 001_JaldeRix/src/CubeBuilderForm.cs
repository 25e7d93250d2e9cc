/*
 * A partial Windows Forms window that hosts the cube designer: a query builder for the source
 * data, cube structure and selected-field trees, MDX calculation editors, and an embedded cube
 * browser. The host sets public properties such as IsEmbeddedCubeProject and CurrentPath before
 * the form loads, because formCubeBuilder_Load reads them once. Load wires events from the
 * browser, expression boxes, trees and the static DatasetTransformation class to this form's
 * handlers. It then fills the MDX function browser, shows either the embedded toolbar or the
 * standard menu, and starts a timer that finishes setup after Load returns. The CubeProject
 * property moves state in both directions between the CubeProject object and the on-screen
 * controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Data;
using System.Data.OracleClient;
using System.Globalization;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.AnalysisServices.AdomdClient;
using ActiveDatabaseSoftware.ActiveQueryBuilder;
using ActiveDatabaseSoftware.ActiveQueryBuilder.View;
using OlapControls;
using CubeBuilder;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;


namespace JaldeRix
{
    public partial class CubeBuilderForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Win32 import that asks whether a key is down at the moment of the call, read directly
        /// from the keyboard state rather than from the message queue.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool GetAsyncKeyState(Keys vKey);

        //------------------------------------
        // embedded cube project properties
        //------------------------------------

        private bool m_isEmbeddedCubeProject = false;
        /// <summary>
        /// Read only once, in formCubeBuilder_Load, to choose between the embedded toolbar and the
        /// standard menu. Setting it after the form has loaded does not toggle those controls
        /// again.
        /// </summary>
        public bool IsEmbeddedCubeProject
        {
            get { return m_isEmbeddedCubeProject; }
            set { m_isEmbeddedCubeProject = value; }
        }
        /// <summary>
        /// Starts false.
        /// </summary>
        private bool m_embeddedCubeProjectMustBeSavedOnExit = false;
     
        /// <summary>
        /// Path of the workbook tied to an embedded project; empty by default.
        /// </summary>
        private string m_embeddedWorkbookFile = "";
        /// <summary>
        /// Plain pass-through to m_embeddedWorkbookFile with no validation, so an empty string is
        /// accepted.
        /// </summary>
        public string EmbeddedWorkbookFile
        {
            get { return m_embeddedWorkbookFile; }
            set { m_embeddedWorkbookFile = value; }
        }

        /// <summary>
        /// Has no backing field: it reads and writes the menu item's Text directly, so until it is
        /// set it returns whatever caption the designer gave the item.
        /// </summary>
        public string ExitMenuText
        {
            get { return this.exitToolStripMenuItem.Text; }
            set { this.exitToolStripMenuItem.Text = value; }
        }

        /// <summary>
        /// Same pass-through pattern as ExitMenuText, for the second exit item.
        /// </summary>
        public string ExitMenu2Text
        {
            get { return this.exit2ToolStripMenuItem.Text; }
            set { this.exit2ToolStripMenuItem.Text = value; }
        }

        /// <summary>
        /// Visibility of the second exit item only; unlike ExitMenu3Visible, no separator is tied
        /// to it.
        /// </summary>
        public bool ExitMenu2Visible
        {
            get { return this.exit2ToolStripMenuItem.Visible; }
            set { this.exit2ToolStripMenuItem.Visible = value; }
        }

        public string ExitMenu3Text
        {
            get { return this.exit3ToolStripMenuItem.Text; }
            set { this.exit3ToolStripMenuItem.Text = value; }
        }

        /// <summary>
        /// The getter reports only the menu item's visibility, but the setter also shows or hides
        /// toolStripSeparatorExit3. This keeps the separator from being left on its own when the
        /// third exit item is hidden.
        /// </summary>
        public bool ExitMenu3Visible
        {
            get { return this.exit3ToolStripMenuItem.Visible; }
            set 
            {
                toolStripSeparatorExit3.Visible = value;
                this.exit3ToolStripMenuItem.Visible = value; 
            }
        }

        /// <summary>
        /// Stored flag for the host to set before the form is shown; its field defaults to false.
        /// </summary>
        public bool ShowNewProjectWizardOnStartup
        {
            get { return m_showNewProjectWizardOnStartup; }
            set { m_showNewProjectWizardOnStartup = value; }
        }
        private bool m_showNewProjectWizardOnStartup = false;

        /// <summary>
        /// Connection type for the new-project wizard; when the host sets nothing, the field's
        /// initializer makes it ConnectionTypes.Excel.
        /// </summary>
        public ConnectionTypes NewProjectWizardConnectionType
        {
            get { return m_newProjectWizardConnectionType; }
            set { m_newProjectWizardConnectionType = value; }
        }
        private ConnectionTypes m_newProjectWizardConnectionType = ConnectionTypes.Excel;

        //-------------------------

        private enum eDragSource 
        { 
            FieldList, 
            CalculatedMemberGroup, 
            CalculatedMember, 
            SelectedFields, 
            Dimension,
            Hierachie,
            HierachieLevel,
            HierachieProperty,
            Measure,
            DummyMeasure,
            MeasureAggregate,
            CubeTree
        };
        /// <summary>
        /// Records where the current drag began so drop handlers can tell what kind of payload they
        /// are receiving. It must be assigned before DoDragDrop, because that call blocks until the
        /// drop has finished.
        /// </summary>
        private eDragSource m_dragSource = eDragSource.FieldList;

        // index of the fixed child nodes under the cube node of treeViewCubeStructure
        private enum eCubeNodeType { DimensionNode = 0, MeasuresNode = 1 };

        // the licence read in Load (ReadLicenseType)
        private static Licensing.LicenceType m_licenseType = Licensing.LicenceType.NoLicense;

        /// <summary>
        /// Placeholder captions for new-dimension, new-level, new-property and new-measure entries.
        /// As constants they match only the exact strings shown here.
        /// </summary>
        private const string DRAG_NEW_DIMENSION_TEXT = "<Drag New Dimension>";
        private const string DRAG_NEW_LEVEL_TEXT = "<Drag New Level>";
        private const string DRAG_NEW_PROPERTY_TEXT = "<Drag New Property>";
        private const string DRAG_NEW_MEASURE_TEXT = "<Drag New Measure>";

        /// <summary>
        /// Created unopened when the form is constructed; no connection string is set here.
        /// </summary>
        private AdomdConnection m_QueryConnection = new AdomdConnection();
        /// <summary>
        /// Null until a query result is assigned.
        /// </summary>
        private DataTable m_QueryTable;
        private string m_pivotTableSettingsString;

        /// <summary>
        /// Initialized at construction, so the CubeProject getter has an object to fill even if the
        /// host never assigns one.
        /// </summary>
        private CubeProject m_cubeProject = new CubeProject();

        private string m_currectProjectFile = "";
        /// <summary>
        /// Preview row limit; starts at 100.
        /// </summary>
        private int m_countOfPreviewRecords = 100;
        
        private DataSourceObject m_SelectedDataSourceObject;

        private Point m_DragAndDrop_LastMouseDownPoint;

        private bool             m_disableEvents = false;
        /// <summary>
        /// Neither accessor is a plain field access. Each read first pushes the current UI state
        /// into m_cubeProject, so repeated reads are not free and always reflect the latest edits.
        /// Each write replaces the object and then loads it into the controls. Assigning null
        /// fails, at the latest, when m_cubeProject.SQL is read.
        /// </summary>
        public  CubeProject      CubeProject 
        { 
            get 
            {
                // Runs before the SQL copy so the returned project holds the designer's current
                // metadata and not what it held when it was last assigned.
                SaveMetadataToCubeProject();
                // Copies both the layout and the query text from the query builder, so a saved
                // project can reproduce the visual query as well as its SQL.
                m_cubeProject.LayoutSQL = queryBuilder.LayoutSQL;
                m_cubeProject.SQL = queryBuilder.SQL;
                return m_cubeProject; 
            } 
            set 
            { 
                // The reference is stored before anything is read, because
                // ReadMetadataFromCubeProject and the next lines work on m_cubeProject and not on
                // value.
                m_cubeProject = value;
                ReadMetadataFromCubeProject();
                // The SQL is applied first and LayoutSQL second; the query builder receives both
                // strings in that order on every assignment.
                queryBuilder.SQL = m_cubeProject.SQL;
                queryBuilder.LayoutSQL = m_cubeProject.LayoutSQL;
            } 
        }
        /// <summary>
        /// Starts false for a freshly created form.
        /// </summary>
        private bool m_cubeIsDirty = false;
        /// <summary>
        /// Empty by default; it holds a file to open during initialization.
        /// </summary>
        private string m_setOpenFileOnInit = "";
        /// <summary>
        /// Null by default; it holds a project to open during initialization.
        /// </summary>
        private CubeProject m_setOpenCubeProjectOnInit = null;

        //---------------------------------------

        private string m_currentPath = "";
        /// <summary>
        /// Used by formCubeBuilder_Load as the working directory when it is not empty. Setting it
        /// after Load has no effect on the directory.
        /// </summary>
        public string CurrentPath
        {
            get 
            {
                return m_currentPath;
            }
            set 
            { 
                m_currentPath = value; 
            }
        }

        /// <summary>
        /// Designer component container; null until InitializeComponent creates it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only builds the controls. All event wiring and mode-dependent UI changes wait until the
        /// Load event.
        /// </summary>
        public CubeBuilderForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the form first loads. The order is: licence, event wiring, function
        /// browser, temp cleanup, MRU list, docking, embedded or standard UI, init timer, working
        /// directory, then culture.
        /// </summary>
        private void formCubeBuilder_Load(object sender, EventArgs e)
        {
            // The licence is read before anything else so the later setup steps can rely on
            // m_licenseType.
            ReadLicenseType();
            // Attaches a mouse-wheel handler whose body is empty, so wheel events on the form
            // itself do nothing.
            this.MouseWheel += new MouseEventHandler(formCubeBuilder_MouseWheel);
            
            // Status text from both the query executor and the pivot renderer goes to the same
            // form handler, StatusBarUpdateEvent.
            cubeBrowserControl1.QueryRenderer.QueryExecutor.StatusBarUpdateEvent += new OlapControls.QueryExecutor.StatusBarUpdateDelegate(StatusBarUpdateEvent);
            cubeBrowserControl1.QueryRenderer.StatusBarUpdateEvent += new OlapControls.PivotTableRenderer.StatusBarUpdateDelegate(StatusBarUpdateEvent);
            // Progress and error notifications from the browser control go to this form's
            // handlers.
            cubeBrowserControl1.QueryRenderer.ProgressUpdateEvent += new OlapControls.PivotTableRenderer.ProgressUpdateDelegate(ProgressUpdateEvent);
            cubeBrowserControl1.CubeBrowserErrorEvent += new CubeBrowserControl.CubeBrowserErrorDelegate(cubeBrowserControl1_CubeBrowserErrorEvent);

            // AllowDrop must be true, or the DragEnter and DragDrop handlers attached below are
            // never raised.
            textBoxCalculationExpression.AllowDrop = true;
            textBoxCalculationExpression.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBoxCalculationExpression_DragDrop);
            textBoxCalculationExpression.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBoxCalculationExpression_DragEnter);

            // The set-expression box reuses the calculation box's drag handlers, so both editors
            // accept drops in the same way.
            textBoxSetExpression.AllowDrop = true;
            textBoxSetExpression.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBoxCalculationExpression_DragDrop);
            textBoxSetExpression.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBoxCalculationExpression_DragEnter);

            // Handlers are attached to the control's inner TreeView, not to the wrapper control.
            // Mouse down and mouse move together let a drag start from the metadata tree.
            this.olapMetaDataTreeControl.TreeView.DoubleClick += new EventHandler(olapMetaDataTreeControl_DoubleClick);
            this.olapMetaDataTreeControl.TreeView.AllowDrop = true;
            this.olapMetaDataTreeControl.TreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.olapMetaDataTreeControl_DragEnter);
            this.olapMetaDataTreeControl.TreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.olapMetaDataTreeControl_MouseDown);
            this.olapMetaDataTreeControl.TreeView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.olapMetaDataTreeControl_MouseMove);

            // Unlike the other trees this is an UltraTree, and besides mouse handlers it raises
            // SelectionDragStart, which starts the drag for the active node.
            treeViewSelectedFields.AllowDrop = true;
            treeViewSelectedFields.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewSelectedFields_DragEnter);
            treeViewSelectedFields.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewSelectedFields_MouseDown);
            treeViewSelectedFields.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeViewSelectedFields_MouseMove);
            treeViewSelectedFields.SelectionDragStart += new EventHandler(treeViewSelectedFields_SelectionDragStart);

            // These are static events on the DatasetTransformation class. Subscribing registers
            // this form instance with the class itself, not with one object.
            DatasetTransformation.ProgressUpdateEvent += new DatasetTransformation.ProgressUpdateDelegate(cubeBuilderProgressUpdateEvent);
            DatasetTransformation.StatusUpdateEvent += new DatasetTransformation.StatusUpdateDelegate(m_datasetTransformation_StatusBarUpdateEvent);

            // Create the items for the Function Browser
            foreach (var descr in OlapControls.SyntaxColoringRichEditBoxMDX.MdxFuncs)
                foreach (TreeNode node in treeViewMDXFunctions.Nodes)
                    if (node.Text == descr.Value.category)
                    {
                        // The node key is the function name, the caption is its syntax, and image
                        // index 1 is used for both states. A function is added under every
                        // top-level node whose Text equals its category, so a function whose
                        // category matches no node is not listed. The Tag keeps the whole
                        // descriptor for later lookups.
                        TreeNode newNode = node.Nodes.Add(descr.Value.name, descr.Value.syntax,1,1);
                        newNode.Tag = descr.Value;
                    }

            // Called before the MRU list and the init timer so leftover temporary data is cleared
            // before any project is opened.
            FileHelpers.CleanupTempData();

            // Initialize MRU List
            InitializeMRUList();

            // Close errors and warnings window
            ultraDockManager1.ControlPanes[0].Close();

            // Embedded mode hides Save and Close along with the standard menu and shows the
            // embedded toolbar instead, which leaves the host in charge of saving.
            if (IsEmbeddedCubeProject == true)
            {
                saveCubeProjectToolStripMenuItem.Visible = false;
                closeCubeProjectToolStripMenuItem.Visible = false;
                toolStripEmbeddedCubeProject.Visible = true;
                menuStripStandard.Visible = false;
            }
            else
            {
                // In standalone mode the exit item loses its icon and the standard menu is shown.
                exitToolStripMenuItem.Image = null;
                toolStripEmbeddedCubeProject.Visible = false;
                menuStripStandard.Visible = true;
            }

            // The rest of the setup happens on the timer's tick, after Load has returned and the
            // form is on screen.
            timerInitCubeDesigner.Start();

            // Set directory to the location of the bvcp project file
            try
            {
                // The current directory is changed only for a non-empty path. A
                // DirectoryNotFoundException is swallowed, so a missing folder leaves the process
                // directory unchanged. Any other exception thrown by SetCurrentDirectory still
                // propagates out of Load.
                if (!String.IsNullOrEmpty(CurrentPath))
                {
                    Directory.SetCurrentDirectory(CurrentPath);
                }
            }
            catch (DirectoryNotFoundException)
            {
            }

            // Use the US English culture
            Thread.CurrentThread.CurrentCulture = new CultureInfo("EN-US");
        }

        /// <summary>
        /// Starts a drag from the selected-fields tree. If the sender is not an UltraTree, or the
        /// active node has no Tag, no drag starts. A node tagged with a DataColumn drags its
        /// ColumnName rather than its caption, so a column named Amount is dropped as "Amount"
        /// whatever text the node shows. Any other tag drags the node's Text.
        /// </summary>
        void treeViewSelectedFields_SelectionDragStart(object sender, EventArgs e)
        {
            UltraTree utv = sender as UltraTree;

            // If there's no source or tag data, don't start anything
            if (utv == null || utv.ActiveNode.Tag == null) return;

            // Set before DoDragDrop because that call blocks until the drop completes, and the
            // drop target reads m_dragSource during it.
            m_dragSource = eDragSource.FieldList;
            if (utv.ActiveNode.Tag is DataColumn)
            {
                utv.DoDragDrop(((DataColumn)utv.ActiveNode.Tag).ColumnName, DragDropEffects.All);
            }
            else
            {
                utv.DoDragDrop(utv.ActiveNode.Text, DragDropEffects.All);
            }
        }

        /// <summary>
        /// Attached in Load; its empty body makes the wheel event a no-op on the form.
        /// </summary>
        private void formCubeBuilder_MouseWheel(Object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Only delegates to UpdateMRUItemsInMenu, which fills the four MRU menu items.
        /// </summary>
        private void InitializeMRUList()
        {
            UpdateMRUItemsInMenu();
        }

        //---------------------------------------
        // controls
        //---------------------------------------

        private ImageList imageListIcons;
        private ActiveDatabaseSoftware.ActiveQueryBuilder.MSAccessSyntaxProvider msAccessSyntaxProvider1;
        private ImageList imageListCubeTree;
        private ActiveDatabaseSoftware.ActiveQueryBuilder.OLEDBMetadataProvider oledbMetadataProvider1;
        private ActiveDatabaseSoftware.ActiveQueryBuilder.AutoSyntaxProvider autoSyntaxProvider1;
        private Infragistics.Win.Misc.UltraPanel ultraPanelMain;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabDesigner;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageData;
        private SplitContainer splitContainerData;
        private ToolStrip toolStripDataView;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageCube;
        private ToolStrip toolStripCube;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageCalculations;
        private SplitContainer splitContainerCalculations;
        private SplitContainer splitContainerCalculationsLeft;
        private ListView listViewCalculations;
        private TabControl tabControlMetaData;
        private TabPage tabPageMetaData;
        /// <summary>
        /// Its inner TreeView, not the control itself, gets the drag and double-click handlers in
        /// Load.
        /// </summary>
        private OlapControls.OLAPTreeControl olapMetaDataTreeControl;
        private TabPage tabPageFunctions;
        private Label labelFormatString;
        private ToolStrip toolStripCalculations;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageCubeBrowser;
        /// <summary>
        /// Started at the end of Load so further initialization runs on its tick.
        /// </summary>
        private System.Windows.Forms.Timer timerInitCubeDesigner;
        private ToolStripButton toolStripButtonConnect;
        private ToolStripButton toolStripButtonAddTable;
        private ToolStripButton toolStripButtonBuildCube;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newCubeProjectToolStripMenuItem;
        private ToolStripMenuItem openCubeProjectToolStripMenuItem;
        private ToolStripMenuItem saveCubeProjectToolStripMenuItem;
        private ToolStripMenuItem closeCubeProjectToolStripMenuItem;
        private ToolStripMenuItem saveCubeProjectAsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparatorFileMenu1;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem cubeProjectToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private MenuStrip menuStripStandard;
        /// <summary>
        /// Its SQL and LayoutSQL are read and written by the CubeProject property.
        /// </summary>
        private ActiveDatabaseSoftware.ActiveQueryBuilder.QueryBuilder queryBuilder;
        private ImageList imageListQueryDesigner;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private ContextMenuStrip contextMenuStripCubeTree;
        private ToolStripMenuItem propertyToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ActiveDatabaseSoftware.ActiveQueryBuilder.PlainTextSQLBuilder plainTextSQLBuilder;
        private ToolStripButton toolStripButtonShowSQL;
        private ToolStripSeparator toolStripSeparator1;
        private Label labelStatusText;
        private TableLayoutPanel tableLayoutPanelStatusBar;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBar1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelStatusBar;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar;
        private Infragistics.Win.UltraWinEditors.UltraTrackBar ultraTrackBarZoom;
        private TabControl tabControlMDXCalculations;
        private TabPage tabPageMDXCalculation;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxCalculationName;
        private Label labelName;
        private TabPage tabPageMDXSet;
        private Label label2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxCalculationSolveOrder;
        private Label label3;
        private ColumnHeader columnHeaderCommands;
        private ToolStripButton toolStripButtonNewCalculatedMember;
        private ToolStripButton toolStripButtonNewSet;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButtonCalculationDeleteCommand;
        private ToolStripButton toolStripButtonCommandUp;
        private ToolStripButton toolStripButtonCommandDown;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButtonBuildCube1;
        private Label label4;
        private OlapControls.DropDownMemberTree dropDownMemberTree;
        private OlapControls.DropDownHierachyTree dropDownHierachyTree;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxSetName;
        private Label label6;
        private CheckBox checkBoxCalculationHidden;
        private ToolStripButton toolStripButtonHelpDataSource;
        private ToolStripButton toolStripButtonHelpCubeStructur;
        private ToolStripButton toolStripButtonHelpCalculations;
        private Panel panelDataGrid;
        private Infragistics.Win.UltraWinGrid.UltraGrid dataGridView1;
        /// <summary>
        /// One of four fixed MRU slots, filled by UpdateMRUItemsInMenu.
        /// </summary>
        private ToolStripMenuItem mruItem1ToolStripMenuItem;
        private ToolStripMenuItem mruItem2ToolStripMenuItem;
        private ToolStripMenuItem mruItem3ToolStripMenuItem;
        private ToolStripMenuItem mruItem4ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparatorMRULIst;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBoxCalculatedMembersParentProperties;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBoxCalculatedMembersAdvancedOptions;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBoxCalculatedMembersExpression;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        /// <summary>
        /// Accepts drops through textBoxCalculationExpression_DragDrop, wired in Load.
        /// </summary>
        private OlapControls.SyntaxColoringRichEditBoxMDX textBoxCalculationExpression;
        private OlapControls.NumberFormatComboBox comboBoxCalculationNumberFormat;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBoxSetExpression;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
        /// <summary>
        /// Shares the drag handlers of textBoxCalculationExpression.
        /// </summary>
        private OlapControls.SyntaxColoringRichEditBoxMDX textBoxSetExpression;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBoxSetAdvancedOptions;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
        private CheckBox checkBoxSetHidden;
        private ToolStripButton toolStripButtonCheckSyntax;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem buildCubeToolStripMenuItem;
        private ToolStripButton toolStripButtonRunSQLQuery;
        private ToolStripButton toolStripButtonAutoSQLQuery;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton toolStripButtonShowQueryPane;
        private ToolStripButton toolStripButtonShowTablePane;
        private ToolStripMenuItem addHierachyToolStripMenuItem;
        private ToolStripMenuItem moveLevelUpToolStripMenuItem;
        private ToolStripMenuItem moveLevelDownToolStripMenuItem;
        private ToolStripButton toolStripButtonNewHierachy;
        private TabPage tabPageNoCalculations;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton toolStripButtonLevelMoveUp;
        private ToolStripButton toolStripButtonLevelMoveDown;
        private ToolStripMenuItem addDimensionToolStripMenuItem;
        private ToolStripButton toolStripButtonDeleteCubeObject;
        private ToolStripButton toolStripButtonNewDimension;
        private CheckBox checkBoxCalculatedMemberParentMember;
        /// <summary>
        /// Its top-level nodes are categories whose Text is matched against each MDX function's
        /// category in Load.
        /// </summary>
        private TreeView treeViewMDXFunctions;
        private ImageList imageListFunctionBrowser;
        private ToolStripButton toolStripButtonAddBusinessInteligence;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton toolStripButtonAddBusinessIntelligence2;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripSplitButton toolStripButtonAddCalculatedColumn;
        private ToolStripMenuItem insertToolStripMenuItemCalculatedStringColumn;
        private ToolStripMenuItem insertToolStripMenuItemCalculatedDateColumn;
        private ToolStripMenuItem insertToolStripMenuItemCalculatedNumericColumn;
        private ToolStripButton toolStripButtonDeleteCalculatedColumn;
        private ToolStripButton toolStripButtonEditCalculatedColumn;
        private ToolStripSeparator toolStripSeparator11;
        private ContextMenuStrip contextMenuStripSelectedFields;
        private ToolStripMenuItem newCalculatedColumnToolStripMenuItem;
        private ToolStripMenuItem editCalculatedColumnToolStripMenuItem;
        private ToolStripMenuItem deleteCalculatedColumnToolStripMenuItem;
        private ToolStripMenuItem calculatedColumnFromThisFieldToolStripMenuItem;
        private ToolStripButton toolStripButtonBrowseDatasourceView;
        private ContextMenuStrip contextMenuStripCalculations;
        private ToolStripMenuItem toolStripMenuItemDeleteCalculation;
        private ToolStripMenuItem toolStripMenuItemCalculationMoveUp;
        private ToolStripMenuItem toolStripMenuItemCalculationMoveDown;
        private ToolStripMenuItem cubeProjectOptionsToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripButton toolStripButtonUndoEdit;
        private ToolStripButton toolStripButtonRedoEdit;
        private ToolStripButton toolStripButtonCut;
        private ToolStripButton toolStripButtonCopy;
        private ToolStripButton toolStripButtonPaste;
        private ContextMenuStrip contextMenuStripCalculationEditor;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripButton toolStripButtonComment;
        private ToolStripButton toolStripButtonUncomment;
        private ToolStripButton toolStripButtonIncreaseIndent;
        private ToolStripButton toolStripButtonDecreaseIndent;
        /// <summary>
        /// Load closes its first control pane, the errors and warnings window, so the form opens
        /// with that pane closed.
        /// </summary>
        private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _formCubeBuilderUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _formCubeBuilderUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _formCubeBuilderUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _formCubeBuilderUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.AutoHideControl _formCubeBuilderAutoHideControl;
        private Infragistics.Win.Misc.UltraPanel ultraPanelErrorList;
        private ListView listViewErrorList;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private ImageList imageListErrorList;
        private ColumnHeader columnHeaderErrorIcon;
        private ColumnHeader columnHeaderErrorDesc;
        private ColumnHeader columnHeaderErrorObject;
        private ColumnHeader columnHeaderErrorSolution;
        private ToolStripMenuItem addTimeDimensionToolStripMenuItem;
        private ErrorProvider errorProviderSmall;
        /// <summary>
        /// Its query executor, renderer and error events are routed to this form's status, progress
        /// and error handlers in Load.
        /// </summary>
        private OlapControls.CubeBrowserControl cubeBrowserControl1;
        private Infragistics.Win.UltraMessageBox.UltraMessageBoxManager ultraMessageBoxManager1;
        private ToolStripMenuItem exit2ToolStripMenuItem;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
        private ToolStripButton toolStripButtonNext1;
        /// <summary>
        /// Shown and hidden together with toolStripSeparatorExit3 through ExitMenu3Visible.
        /// </summary>
        private ToolStripMenuItem exit3ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparatorExit3;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem cubePropertiesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem newBinDimensionToolStripMenuItem;
        /// <summary>
        /// Visible only when IsEmbeddedCubeProject is true at load time.
        /// </summary>
        private ToolStrip toolStripEmbeddedCubeProject;
        private ToolStripButton toolStripButtonInsertPivotTable;
        private ToolStripButton toolStripButtonCancel;
        private ToolStripButton toolStripButtonOK;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripSeparator toolStripSeparator18;
        private SplitContainer splitContainerCubeStructure0;
        private Label labelSelectedFields;
        /// <summary>
        /// An UltraTree, so drags start from its SelectionDragStart event and use the active node's
        /// Tag or Text.
        /// </summary>
        private Infragistics.Win.UltraWinTree.UltraTree treeViewSelectedFields;
        private Label labelCube;
        private TreeView treeViewCubeStructure;
        private ToolStripButton toolStripButtonOptions;
        private ToolStripButton toolStripButton3;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripButton toolStripButtonSaveAs;
        private ToolStripButton toolStripButtonOpen;
        private ToolStripButton toolStripButtonNewCubeProject;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.Timer timerCreateCube;
        private Button buttonHelpMdxExpression;

    }
}
