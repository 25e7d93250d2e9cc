using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolTip;

namespace JaldeRix
{
    public partial class CubeBuilderForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates, lays out and wires the controls of the cube designer. The images are blank
        /// placeholders under the keys the code looks up.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageListIcons = new ImageList(this.components);
            this.imageListCubeTree = new ImageList(this.components);
            this.imageListQueryDesigner = new ImageList(this.components);
            this.imageListFunctionBrowser = new ImageList(this.components);
            this.imageListErrorList = new ImageList(this.components);
            this.msAccessSyntaxProvider1 = new ActiveDatabaseSoftware.ActiveQueryBuilder.MSAccessSyntaxProvider();
            this.oledbMetadataProvider1 = new ActiveDatabaseSoftware.ActiveQueryBuilder.OLEDBMetadataProvider();
            this.autoSyntaxProvider1 = new ActiveDatabaseSoftware.ActiveQueryBuilder.AutoSyntaxProvider();
            this.plainTextSQLBuilder = new ActiveDatabaseSoftware.ActiveQueryBuilder.PlainTextSQLBuilder();
            this.queryBuilder = new ActiveDatabaseSoftware.ActiveQueryBuilder.QueryBuilder();
            this.ultraPanelMain = new Infragistics.Win.Misc.UltraPanel();
            this.ultraTabDesigner = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageData = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageCube = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageCalculations = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageCubeBrowser = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.splitContainerData = new SplitContainer();
            this.splitContainerCalculations = new SplitContainer();
            this.splitContainerCalculationsLeft = new SplitContainer();
            this.splitContainerCubeStructure0 = new SplitContainer();
            this.toolStripDataView = new ToolStrip();
            this.toolStripCube = new ToolStrip();
            this.toolStripCalculations = new ToolStrip();
            this.toolStripEmbeddedCubeProject = new ToolStrip();
            this.menuStripStandard = new MenuStrip();
            this.contextMenuStripCubeTree = new ContextMenuStrip(this.components);
            this.contextMenuStripSelectedFields = new ContextMenuStrip(this.components);
            this.contextMenuStripCalculations = new ContextMenuStrip(this.components);
            this.contextMenuStripCalculationEditor = new ContextMenuStrip(this.components);
            this.panelDataGrid = new Panel();
            this.dataGridView1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.labelSelectedFields = new Label();
            this.treeViewSelectedFields = new Infragistics.Win.UltraWinTree.UltraTree();
            this.labelCube = new Label();
            this.treeViewCubeStructure = new TreeView();
            this.listViewCalculations = new ListView();
            this.columnHeaderCommands = new ColumnHeader();
            this.tabControlMetaData = new TabControl();
            this.tabPageMetaData = new TabPage();
            this.tabPageFunctions = new TabPage();
            this.olapMetaDataTreeControl = new OlapControls.OLAPTreeControl();
            this.treeViewMDXFunctions = new TreeView();
            this.tabControlMDXCalculations = new TabControl();
            this.tabPageMDXCalculation = new TabPage();
            this.tabPageMDXSet = new TabPage();
            this.tabPageNoCalculations = new TabPage();
            this.labelName = new Label();
            this.textBoxCalculationName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraExpandableGroupBoxCalculatedMembersParentProperties = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.label3 = new Label();
            this.dropDownHierachyTree = new OlapControls.DropDownHierachyTree();
            this.checkBoxCalculatedMemberParentMember = new CheckBox();
            this.dropDownMemberTree = new OlapControls.DropDownMemberTree();
            this.buttonHelpMdxExpression = new Button();
            this.ultraExpandableGroupBoxCalculatedMembersExpression = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.textBoxCalculationExpression = new OlapControls.SyntaxColoringRichEditBoxMDX();
            this.ultraExpandableGroupBoxCalculatedMembersAdvancedOptions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel3 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.labelFormatString = new Label();
            this.comboBoxCalculationNumberFormat = new OlapControls.NumberFormatComboBox();
            this.label2 = new Label();
            this.textBoxCalculationSolveOrder = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.checkBoxCalculationHidden = new CheckBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label6 = new Label();
            this.textBoxSetName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraExpandableGroupBoxSetExpression = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel4 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.textBoxSetExpression = new OlapControls.SyntaxColoringRichEditBoxMDX();
            this.ultraExpandableGroupBoxSetAdvancedOptions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel5 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.checkBoxSetHidden = new CheckBox();
            this.label4 = new Label();
            this.cubeBrowserControl1 = new OlapControls.CubeBrowserControl();
            this.ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.tableLayoutPanelStatusBar = new TableLayoutPanel();
            this.labelStatusText = new Label();
            this.labelStatusBar = new Label();
            this.ultraProgressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.ultraTrackBarZoom = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
            this.ultraDockManager1 = new UltraDockManager(this.components);
            this._formCubeBuilderUnpinnedTabAreaLeft = new UnpinnedTabArea();
            this._formCubeBuilderUnpinnedTabAreaRight = new UnpinnedTabArea();
            this._formCubeBuilderUnpinnedTabAreaTop = new UnpinnedTabArea();
            this._formCubeBuilderUnpinnedTabAreaBottom = new UnpinnedTabArea();
            this._formCubeBuilderAutoHideControl = new AutoHideControl();
            this.windowDockingArea1 = new WindowDockingArea();
            this.dockableWindow1 = new DockableWindow();
            this.ultraPanelErrorList = new Infragistics.Win.Misc.UltraPanel();
            this.listViewErrorList = new ListView();
            this.columnHeaderErrorIcon = new ColumnHeader();
            this.columnHeaderErrorDesc = new ColumnHeader();
            this.columnHeaderErrorObject = new ColumnHeader();
            this.columnHeaderErrorSolution = new ColumnHeader();
            this.errorProviderSmall = new ErrorProvider(this.components);
            this.ultraMessageBoxManager1 = new Infragistics.Win.UltraMessageBox.UltraMessageBoxManager(this.components);
            this.ultraToolTipManager1 = new UltraToolTipManager(this.components);
            this.openFileDialog = new OpenFileDialog();
            this.saveFileDialog = new SaveFileDialog();
            this.timerInitCubeDesigner = new System.Windows.Forms.Timer(this.components);
            this.timerCreateCube = new System.Windows.Forms.Timer(this.components);

            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.toolStripSeparator12 = new ToolStripSeparator();
            this.toolStripSeparator13 = new ToolStripSeparator();
            this.toolStripSeparator14 = new ToolStripSeparator();
            this.toolStripSeparator15 = new ToolStripSeparator();
            this.toolStripSeparator16 = new ToolStripSeparator();
            this.toolStripSeparator17 = new ToolStripSeparator();
            this.toolStripSeparator18 = new ToolStripSeparator();
            this.toolStripSeparator19 = new ToolStripSeparator();
            this.toolStripSeparator20 = new ToolStripSeparator();
            this.toolStripSeparatorExit3 = new ToolStripSeparator();
            this.toolStripSeparatorFileMenu1 = new ToolStripSeparator();
            this.toolStripSeparatorMRULIst = new ToolStripSeparator();

            this.SuspendLayout();

            // 
            // image lists
            // 
            AddPlaceholderImages(this.imageListCubeTree, "Cube.png", "Folder.png", "Dimension.png", "Dimension_New.png",
                "TimeDimension.png", "BinDimension.png", "Hierarchy.png", "Level.png", "Level_New.png", "Property.png",
                "Property_New.png", "PropertyKey.png", "PropertyParent.png", "Measure.png", "Measure_New.png");
            AddPlaceholderImages(this.imageListQueryDesigner, "table2.png", "Date.png", "Number.png", "String.png",
                "folder2.png", "CalculatedDate.png", "CalculatedNumber.png", "CalculatedString.png");
            AddPlaceholderImages(this.imageListIcons, "Calculation.png", "NamedSet.png");
            AddPlaceholderImages(this.imageListFunctionBrowser, "Folder.png", "Function.png");
            AddPlaceholderImages(this.imageListErrorList, "error.png", "warning.png", "lightbulb_on.png");

            // 
            // menuStripStandard
            // 
            this.fileToolStripMenuItem = MenuItem("fileToolStripMenuItem", "&File", null);
            this.newCubeProjectToolStripMenuItem = MenuItem("newCubeProjectToolStripMenuItem", "&New Cube Project...", this.newCubeProjectToolStripMenuItem_Click);
            this.newCubeProjectToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+N";
            this.openCubeProjectToolStripMenuItem = MenuItem("openCubeProjectToolStripMenuItem", "&Open Cube Project...", this.openCubeProjectToolStripMenuItem_Click);
            this.openCubeProjectToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+O";
            this.saveCubeProjectToolStripMenuItem = MenuItem("saveCubeProjectToolStripMenuItem", "&Save Cube Project", this.saveCubeProjectToolStripMenuItem_Click);
            this.saveCubeProjectToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+S";
            this.saveCubeProjectAsToolStripMenuItem = MenuItem("saveCubeProjectAsToolStripMenuItem", "Save Cube Project &As...", this.saveCubeProjectAsToolStripMenuItem_Click);
            this.closeCubeProjectToolStripMenuItem = MenuItem("closeCubeProjectToolStripMenuItem", "&Close Cube Project", this.closeCubeProjectToolStripMenuItem_Click);
            this.mruItem1ToolStripMenuItem = MenuItem("mruItem1ToolStripMenuItem", "&1", this.OnMRUExec);
            this.mruItem1ToolStripMenuItem.Tag = "MRUItem1";
            this.mruItem2ToolStripMenuItem = MenuItem("mruItem2ToolStripMenuItem", "&2", this.OnMRUExec);
            this.mruItem2ToolStripMenuItem.Tag = "MRUItem2";
            this.mruItem3ToolStripMenuItem = MenuItem("mruItem3ToolStripMenuItem", "&3", this.OnMRUExec);
            this.mruItem3ToolStripMenuItem.Tag = "MRUItem3";
            this.mruItem4ToolStripMenuItem = MenuItem("mruItem4ToolStripMenuItem", "&4", this.OnMRUExec);
            this.mruItem4ToolStripMenuItem.Tag = "MRUItem4";
            this.exitToolStripMenuItem = MenuItem("exitToolStripMenuItem", "E&xit", this.exitToolStripMenuItem_Click);
            this.exitToolStripMenuItem.Image = Placeholder();
            this.exit2ToolStripMenuItem = MenuItem("exit2ToolStripMenuItem", "Exit and Insert Pivot Table", this.exit2ToolStripMenuItem_Click);
            this.exit2ToolStripMenuItem.Visible = false;
            this.exit3ToolStripMenuItem = MenuItem("exit3ToolStripMenuItem", "Exit without Saving", this.exit3ToolStripMenuItem_Click);
            this.exit3ToolStripMenuItem.Visible = false;
            this.toolStripSeparatorExit3.Visible = false;
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.newCubeProjectToolStripMenuItem, this.openCubeProjectToolStripMenuItem, this.saveCubeProjectToolStripMenuItem,
                this.saveCubeProjectAsToolStripMenuItem, this.closeCubeProjectToolStripMenuItem, this.toolStripSeparatorFileMenu1,
                this.mruItem1ToolStripMenuItem, this.mruItem2ToolStripMenuItem, this.mruItem3ToolStripMenuItem, this.mruItem4ToolStripMenuItem,
                this.toolStripSeparatorMRULIst, this.exitToolStripMenuItem, this.exit2ToolStripMenuItem, this.toolStripSeparatorExit3,
                this.exit3ToolStripMenuItem });
            this.cubeProjectToolStripMenuItem = MenuItem("cubeProjectToolStripMenuItem", "&Cube Project", null);
            this.buildCubeToolStripMenuItem = MenuItem("buildCubeToolStripMenuItem", "&Build Cube", this.buildCubeToolStripMenuItem_Click);
            this.buildCubeToolStripMenuItem.ShortcutKeyDisplayString = "F5";
            this.cubePropertiesToolStripMenuItem = MenuItem("cubePropertiesToolStripMenuItem", "Cube &Properties...", this.cubePropertiesToolStripMenuItem_Click);
            this.cubeProjectOptionsToolStripMenuItem = MenuItem("cubeProjectOptionsToolStripMenuItem", "&Options...", this.cubeProjectOptionsToolStripMenuItem_Click);
            this.cubeProjectToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.buildCubeToolStripMenuItem, this.toolStripSeparator18, this.cubePropertiesToolStripMenuItem, this.cubeProjectOptionsToolStripMenuItem });
            this.helpToolStripMenuItem = MenuItem("helpToolStripMenuItem", "&Help", null);
            this.helpToolStripMenuItem1 = MenuItem("helpToolStripMenuItem1", "&Contents", this.helpToolStripMenuItem1_Click);
            this.aboutToolStripMenuItem = MenuItem("aboutToolStripMenuItem", "&About...", this.aboutToolStripMenuItem_Click);
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.helpToolStripMenuItem1, this.toolStripSeparator20, this.aboutToolStripMenuItem });
            this.menuStripStandard.Name = "menuStripStandard";
            this.menuStripStandard.Items.AddRange(new ToolStripItem[] {
                this.fileToolStripMenuItem, this.cubeProjectToolStripMenuItem, this.helpToolStripMenuItem });

            // 
            // toolStripEmbeddedCubeProject: the three ways back to the host (see the exit menu items)
            // 
            this.toolStripButtonOK = Button("toolStripButtonOK", "OK", "Save the cube project and return", this.exitToolStripMenuItem_Click);
            this.toolStripButtonInsertPivotTable = Button("toolStripButtonInsertPivotTable", "Insert Pivot Table", "Save the cube project and insert a pivot table", this.exit2ToolStripMenuItem_Click);
            this.toolStripButtonCancel = Button("toolStripButtonCancel", "Cancel", "Return without saving", this.exit3ToolStripMenuItem_Click);
            this.toolStripEmbeddedCubeProject.Name = "toolStripEmbeddedCubeProject";
            this.toolStripEmbeddedCubeProject.Visible = false;
            this.toolStripEmbeddedCubeProject.Items.AddRange(new ToolStripItem[] {
                this.toolStripButtonOK, this.toolStripSeparator16, this.toolStripButtonInsertPivotTable, this.toolStripSeparator17, this.toolStripButtonCancel });

            // 
            // toolStripDataView
            // 
            this.toolStripButtonConnect = Button("toolStripButtonConnect", "Connect", "Connect to a data source", this.toolStripButtonConnect_Click);
            this.toolStripButtonAddTable = Button("toolStripButtonAddTable", "Add Table", "Add a table to the query", this.toolStripButtonAddTable_Click);
            this.toolStripButtonShowSQL = Button("toolStripButtonShowSQL", "SQL", "Edit the SQL statement", this.toolStripButtonShowSQL_Click);
            this.toolStripButtonRunSQLQuery = Button("toolStripButtonRunSQLQuery", "Run Query", "Run the query", this.toolStripButtonRunSQLQuery_Click);
            this.toolStripButtonAutoSQLQuery = Button("toolStripButtonAutoSQLQuery", "Auto Run", "Run the query after each change", this.toolStripButtonAutoSQLQuery_Click);
            this.toolStripButtonAutoSQLQuery.CheckState = CheckState.Checked;
            this.toolStripButtonShowTablePane = Button("toolStripButtonShowTablePane", "Tables", "Show the table pane", this.toolStripButtonShowTablePane_Click);
            this.toolStripButtonShowTablePane.CheckState = CheckState.Checked;
            this.toolStripButtonShowQueryPane = Button("toolStripButtonShowQueryPane", "Query", "Show the query pane", this.toolStripButtonShowQueryPane_Click);
            this.toolStripButtonShowQueryPane.CheckState = CheckState.Checked;
            this.toolStripButtonBrowseDatasourceView = Button("toolStripButtonBrowseDatasourceView", "Browse Data", "Browse all rows of the data source view", this.toolStripButtonBrowseDatasourceView_Click);
            this.toolStripButtonNext1 = Button("toolStripButtonNext1", "Next >", "Design the cube structure", this.toolStripButtonNext1_Click);
            this.toolStripButtonHelpDataSource = Button("toolStripButtonHelpDataSource", "Help", "Help", this.toolStripButtonHelpDataSource_Click);
            this.toolStripButtonNewCubeProject = Button("toolStripButtonNewCubeProject", "New", "New cube project", null);
            this.toolStripButtonOpen = Button("toolStripButtonOpen", "Open", "Open cube project", null);
            this.toolStripButtonSaveAs = Button("toolStripButtonSaveAs", "Save As", "Save cube project as", null);
            this.toolStripButtonOptions = Button("toolStripButtonOptions", "Options", "Options", null);
            this.toolStripButton3 = Button("toolStripButton3", "", "", null);
            foreach (ToolStripItem unused in new ToolStripItem[] { this.toolStripButtonNewCubeProject, this.toolStripButtonOpen,
                this.toolStripButtonSaveAs, this.toolStripSeparator19, this.toolStripButtonOptions, this.toolStripButton3 })
                unused.Visible = false;
            this.toolStripDataView.Name = "toolStripDataView";
            this.toolStripDataView.Dock = DockStyle.Top;
            this.toolStripDataView.Items.AddRange(new ToolStripItem[] {
                this.toolStripButtonConnect, this.toolStripButtonAddTable, this.toolStripSeparator1, this.toolStripButtonShowSQL,
                this.toolStripButtonRunSQLQuery, this.toolStripButtonAutoSQLQuery, this.toolStripSeparator7, this.toolStripButtonShowTablePane,
                this.toolStripButtonShowQueryPane, this.toolStripButtonBrowseDatasourceView, this.toolStripButtonNext1,
                this.toolStripButtonHelpDataSource, this.toolStripSeparator19, this.toolStripButtonNewCubeProject, this.toolStripButtonOpen,
                this.toolStripButtonSaveAs, this.toolStripButtonOptions, this.toolStripButton3 });

            // 
            // toolStripCube
            // 
            this.toolStripButtonNewDimension = Button("toolStripButtonNewDimension", "New Dimension", "New dimension", this.toolStripButtonNewDimension_Click);
            this.toolStripButtonNewHierachy = Button("toolStripButtonNewHierachy", "New Hierarchy", "New hierarchy", this.toolStripButtonNewHierachy_Click);
            this.toolStripButtonDeleteCubeObject = Button("toolStripButtonDeleteCubeObject", "Delete", "Delete the selected object", this.toolStripButtonDeleteCubeObject_Click);
            this.toolStripButtonLevelMoveUp = Button("toolStripButtonLevelMoveUp", "Level Up", "Move the level up", this.toolStripButtonLevelMoveUp_Click);
            this.toolStripButtonLevelMoveDown = Button("toolStripButtonLevelMoveDown", "Level Down", "Move the level down", this.toolStripButtonLevelMoveDown_Click);
            this.insertToolStripMenuItemCalculatedStringColumn = MenuItem("insertToolStripMenuItemCalculatedStringColumn", "Calculated String Field...", this.insertToolStripMenuItemCalculatedStringColumn_Click);
            this.insertToolStripMenuItemCalculatedDateColumn = MenuItem("insertToolStripMenuItemCalculatedDateColumn", "Calculated Date Field...", this.insertToolStripMenuItemCalculatedDateColumn_Click);
            this.insertToolStripMenuItemCalculatedNumericColumn = MenuItem("insertToolStripMenuItemCalculatedNumericColumn", "Calculated Numeric Field...", this.insertToolStripMenuItemCalculatedNumericColumn_Click);
            this.toolStripButtonAddCalculatedColumn = new ToolStripSplitButton();
            this.toolStripButtonAddCalculatedColumn.Name = "toolStripButtonAddCalculatedColumn";
            this.toolStripButtonAddCalculatedColumn.Text = "Calculated Field";
            this.toolStripButtonAddCalculatedColumn.ToolTipText = "Add a calculated field";
            this.toolStripButtonAddCalculatedColumn.DropDownItems.AddRange(new ToolStripItem[] {
                this.insertToolStripMenuItemCalculatedStringColumn, this.insertToolStripMenuItemCalculatedDateColumn,
                this.insertToolStripMenuItemCalculatedNumericColumn });
            this.toolStripButtonAddCalculatedColumn.ButtonClick += new EventHandler(this.toolStripButtonAddCalculatedColumn_ButtonClick);
            this.toolStripButtonEditCalculatedColumn = Button("toolStripButtonEditCalculatedColumn", "Edit Field", "Edit the calculated field", this.toolStripButtonEditCalculatedColumn_Click);
            this.toolStripButtonEditCalculatedColumn.Enabled = false;
            this.toolStripButtonDeleteCalculatedColumn = Button("toolStripButtonDeleteCalculatedColumn", "Delete Field", "Delete the calculated field", this.toolStripButtonDeleteCalculatedColumn_Click);
            this.toolStripButtonDeleteCalculatedColumn.Enabled = false;
            this.toolStripButtonAddBusinessInteligence = Button("toolStripButtonAddBusinessInteligence", "Add Business Intelligence", "Add business intelligence", this.toolStripButtonAddBusinessInteligence_Click);
            this.toolStripButtonBuildCube = Button("toolStripButtonBuildCube", "Build Cube", "Build the cube (F5)", this.toolStripButtonBuildCube_Click);
            this.toolStripButtonHelpCubeStructur = Button("toolStripButtonHelpCubeStructur", "Help", "Help", this.toolStripButtonHelpCubeStructur_Click);
            this.toolStripCube.Name = "toolStripCube";
            this.toolStripCube.Dock = DockStyle.Top;
            this.toolStripCube.Items.AddRange(new ToolStripItem[] {
                this.toolStripButtonNewDimension, this.toolStripButtonNewHierachy, this.toolStripButtonDeleteCubeObject, this.toolStripSeparator8,
                this.toolStripButtonLevelMoveUp, this.toolStripButtonLevelMoveDown, this.toolStripSeparator9, this.toolStripButtonAddCalculatedColumn,
                this.toolStripButtonEditCalculatedColumn, this.toolStripButtonDeleteCalculatedColumn, this.toolStripSeparator10,
                this.toolStripButtonAddBusinessInteligence, this.toolStripSeparator11, this.toolStripButtonBuildCube, this.toolStripButtonHelpCubeStructur });

            // 
            // toolStripCalculations
            // 
            this.toolStripButtonNewCalculatedMember = Button("toolStripButtonNewCalculatedMember", "New Calculated Member", "New calculated member", this.toolStripButtonNewCalculatedMember_Click);
            this.toolStripButtonNewSet = Button("toolStripButtonNewSet", "New Set", "New named set", this.toolStripButtonNewSet_Click);
            this.toolStripButtonCalculationDeleteCommand = Button("toolStripButtonCalculationDeleteCommand", "Delete", "Delete the calculation", this.toolStripButtonCalculationDelete_Click);
            this.toolStripButtonCommandUp = Button("toolStripButtonCommandUp", "Up", "Move the calculation up", this.toolStripButtonCommandCalculationUp_Click);
            this.toolStripButtonCommandDown = Button("toolStripButtonCommandDown", "Down", "Move the calculation down", this.toolStripButtonCommandCalculationDown_Click);
            this.toolStripButtonUndoEdit = Button("toolStripButtonUndoEdit", "Undo", "Undo", this.toolStripButtonUndoEdit_Click);
            this.toolStripButtonRedoEdit = Button("toolStripButtonRedoEdit", "Redo", "Redo", this.toolStripButtonRedoEdit_Click);
            this.toolStripButtonCut = Button("toolStripButtonCut", "Cut", "Cut", this.toolStripButtonCut_Click);
            this.toolStripButtonCopy = Button("toolStripButtonCopy", "Copy", "Copy", this.toolStripButtonCopy_Click);
            this.toolStripButtonPaste = Button("toolStripButtonPaste", "Paste", "Paste", this.toolStripButtonPaste_Click);
            this.toolStripButtonComment = Button("toolStripButtonComment", "Comment", "Comment out the selected lines", this.toolStripButtonComment_Click);
            this.toolStripButtonUncomment = Button("toolStripButtonUncomment", "Uncomment", "Uncomment the selected lines", this.toolStripButtonUncomment_Click);
            this.toolStripButtonIncreaseIndent = Button("toolStripButtonIncreaseIndent", "Indent", "Increase indent", this.toolStripButtonIncreaseIndent_Click);
            this.toolStripButtonDecreaseIndent = Button("toolStripButtonDecreaseIndent", "Outdent", "Decrease indent", this.toolStripButtonDecreaseIndent_Click);
            this.toolStripButtonCheckSyntax = Button("toolStripButtonCheckSyntax", "Check Syntax", "Check the syntax on the built cube", this.toolStripButtonCheckSyntax_Click);
            this.toolStripButtonAddBusinessIntelligence2 = Button("toolStripButtonAddBusinessIntelligence2", "Add Business Intelligence", "Add business intelligence", this.toolStripButtonAddBusinessIntelligence2_Click);
            this.toolStripButtonBuildCube1 = Button("toolStripButtonBuildCube1", "Build Cube", "Build the cube (F5)", this.toolStripButtonBuildCube_Click);
            this.toolStripButtonHelpCalculations = Button("toolStripButtonHelpCalculations", "Help", "Help", this.toolStripButtonHelpCalculations_Click);
            this.toolStripCalculations.Name = "toolStripCalculations";
            this.toolStripCalculations.Dock = DockStyle.Top;
            this.toolStripCalculations.Items.AddRange(new ToolStripItem[] {
                this.toolStripButtonNewCalculatedMember, this.toolStripButtonNewSet, this.toolStripSeparator2,
                this.toolStripButtonCalculationDeleteCommand, this.toolStripButtonCommandUp, this.toolStripButtonCommandDown, this.toolStripSeparator3,
                this.toolStripButtonUndoEdit, this.toolStripButtonRedoEdit, this.toolStripSeparator13, this.toolStripButtonCut,
                this.toolStripButtonCopy, this.toolStripButtonPaste, this.toolStripSeparator15, this.toolStripButtonComment,
                this.toolStripButtonUncomment, this.toolStripButtonIncreaseIndent, this.toolStripButtonDecreaseIndent, this.toolStripSeparator5,
                this.toolStripButtonCheckSyntax, this.toolStripSeparator6, this.toolStripButtonAddBusinessIntelligence2,
                this.toolStripButtonBuildCube1, this.toolStripButtonHelpCalculations });

            // 
            // context menus
            // 
            this.propertyToolStripMenuItem = MenuItem("propertyToolStripMenuItem", "&Properties...", this.editToolStripMenuItem_Click);
            this.deleteToolStripMenuItem = MenuItem("deleteToolStripMenuItem", "&Delete", this.deleteToolStripMenuItem_Click);
            this.addDimensionToolStripMenuItem = MenuItem("addDimensionToolStripMenuItem", "New Dimension...", this.addDimensionToolStripMenuItem_Click);
            this.addTimeDimensionToolStripMenuItem = MenuItem("addTimeDimensionToolStripMenuItem", "New Time Dimension...", this.newTimeDimensionToolStripMenuItem_Click);
            this.newBinDimensionToolStripMenuItem = MenuItem("newBinDimensionToolStripMenuItem", "New Bin Dimension...", this.newBinDimensionToolStripMenuItem_Click);
            this.addHierachyToolStripMenuItem = MenuItem("addHierachyToolStripMenuItem", "New Hierarchy...", this.addHierachyToolStripMenuItem_Click);
            this.moveLevelUpToolStripMenuItem = MenuItem("moveLevelUpToolStripMenuItem", "Move Level Up", this.moveLevelUpToolStripMenuItem_Click);
            this.moveLevelDownToolStripMenuItem = MenuItem("moveLevelDownToolStripMenuItem", "Move Level Down", this.moveLevelDownToolStripMenuItem_Click);
            this.contextMenuStripCubeTree.Name = "contextMenuStripCubeTree";
            this.contextMenuStripCubeTree.Items.AddRange(new ToolStripItem[] {
                this.propertyToolStripMenuItem, this.deleteToolStripMenuItem, this.toolStripSeparator4, this.addDimensionToolStripMenuItem,
                this.addTimeDimensionToolStripMenuItem, this.newBinDimensionToolStripMenuItem, this.addHierachyToolStripMenuItem,
                this.toolStripSeparator12, this.moveLevelUpToolStripMenuItem, this.moveLevelDownToolStripMenuItem });
            this.contextMenuStripCubeTree.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripCubeTree_Opening);

            this.newCalculatedColumnToolStripMenuItem = MenuItem("newCalculatedColumnToolStripMenuItem", "New Calculated Field...", this.newCalculatedColumnToolStripMenuItem_Click);
            this.calculatedColumnFromThisFieldToolStripMenuItem = MenuItem("calculatedColumnFromThisFieldToolStripMenuItem", "New Calculated Field from this Field...", this.calculatedColumnFromThisFieldToolStripMenuItem_Click);
            this.editCalculatedColumnToolStripMenuItem = MenuItem("editCalculatedColumnToolStripMenuItem", "Edit Calculated Field...", this.editCalculatedColumnToolStripMenuItem_Click);
            this.deleteCalculatedColumnToolStripMenuItem = MenuItem("deleteCalculatedColumnToolStripMenuItem", "Delete Calculated Field", this.deleteCalculatedColumnToolStripMenuItem_Click);
            this.contextMenuStripSelectedFields.Name = "contextMenuStripSelectedFields";
            this.contextMenuStripSelectedFields.Items.AddRange(new ToolStripItem[] {
                this.newCalculatedColumnToolStripMenuItem, this.calculatedColumnFromThisFieldToolStripMenuItem,
                this.editCalculatedColumnToolStripMenuItem, this.deleteCalculatedColumnToolStripMenuItem });
            this.contextMenuStripSelectedFields.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripSelectedFields_Opening);

            this.toolStripMenuItemDeleteCalculation = MenuItem("toolStripMenuItemDeleteCalculation", "&Delete", this.toolStripMenuItemDeleteCalculation_Click);
            this.toolStripMenuItemCalculationMoveUp = MenuItem("toolStripMenuItemCalculationMoveUp", "Move &Up", this.toolStripMenuItemCalculationMoveUp_Click);
            this.toolStripMenuItemCalculationMoveDown = MenuItem("toolStripMenuItemCalculationMoveDown", "Move D&own", this.toolStripMenuItemCalculationMoveDown_Click);
            this.contextMenuStripCalculations.Name = "contextMenuStripCalculations";
            this.contextMenuStripCalculations.Items.AddRange(new ToolStripItem[] {
                this.toolStripMenuItemDeleteCalculation, this.toolStripMenuItemCalculationMoveUp, this.toolStripMenuItemCalculationMoveDown });
            this.contextMenuStripCalculations.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripCalculations_Opening);

            this.undoToolStripMenuItem = MenuItem("undoToolStripMenuItem", "&Undo", this.undoToolStripMenuItem_Click);
            this.redoToolStripMenuItem = MenuItem("redoToolStripMenuItem", "&Redo", this.redoToolStripMenuItem_Click);
            this.cutToolStripMenuItem = MenuItem("cutToolStripMenuItem", "Cu&t", this.cutToolStripMenuItem_Click);
            this.copyToolStripMenuItem = MenuItem("copyToolStripMenuItem", "&Copy", this.copyToolStripMenuItem_Click);
            this.pasteToolStripMenuItem = MenuItem("pasteToolStripMenuItem", "&Paste", this.pasteToolStripMenuItem_Click);
            this.contextMenuStripCalculationEditor.Name = "contextMenuStripCalculationEditor";
            this.contextMenuStripCalculationEditor.Items.AddRange(new ToolStripItem[] {
                this.undoToolStripMenuItem, this.redoToolStripMenuItem, this.toolStripSeparator14, this.cutToolStripMenuItem,
                this.copyToolStripMenuItem, this.pasteToolStripMenuItem });

            // 
            // tab "Data Source": the query builder over the preview grid
            // 
            this.queryBuilder.Name = "queryBuilder";
            this.queryBuilder.Dock = DockStyle.Fill;
            this.queryBuilder.SyntaxProvider = this.autoSyntaxProvider1;
            this.queryBuilder.SQLUpdated += new EventHandler(this.queryBuilder_SQLUpdated);
            this.queryBuilder.ValidateContextMenu += new ActiveDatabaseSoftware.ActiveQueryBuilder.ValidateContextMenuEventHandler(this.queryBuilder_ValidateContextMenu);
            this.queryBuilder.FilterTable += new ActiveDatabaseSoftware.ActiveQueryBuilder.FilterTableEventHandler(this.queryBuilder_FilterTable);
            this.queryBuilder.DiagramObjectAdded += new ActiveDatabaseSoftware.ActiveQueryBuilder.DiagramObjectAddedEventHandler(this.queryBuilder_DiagramObjectAdded);
            this.plainTextSQLBuilder.QueryBuilder = this.queryBuilder;
            this.ultraToolTipManager1.SetUltraToolTip(this.queryBuilder, new UltraToolTipInfo(
                "Add the tables of the cube from the table pane, then select the fields of the cube.", "Design the data source query"));
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Dock = DockStyle.Fill;
            this.panelDataGrid.Name = "panelDataGrid";
            this.panelDataGrid.Dock = DockStyle.Fill;
            this.panelDataGrid.Controls.Add(this.dataGridView1);
            this.splitContainerData.Name = "splitContainerData";
            this.splitContainerData.Dock = DockStyle.Fill;
            this.splitContainerData.Orientation = Orientation.Horizontal;
            this.splitContainerData.Size = new Size(990, 600);
            this.splitContainerData.SplitterDistance = 330;
            this.splitContainerData.Panel1.Controls.Add(this.queryBuilder);
            this.splitContainerData.Panel2.Controls.Add(this.panelDataGrid);
            this.ultraTabPageData.Name = "ultraTabPageData";
            this.ultraTabPageData.Controls.Add(this.splitContainerData);
            this.ultraTabPageData.Controls.Add(this.toolStripDataView);

            // 
            // tab "Cube Structure": selected fields beside the cube tree
            // 
            this.labelSelectedFields.Name = "labelSelectedFields";
            this.labelSelectedFields.Text = "Selected Fields";
            this.labelSelectedFields.Dock = DockStyle.Top;
            this.labelSelectedFields.Height = 20;
            this.treeViewSelectedFields.Name = "treeViewSelectedFields";
            this.treeViewSelectedFields.Dock = DockStyle.Fill;
            this.treeViewSelectedFields.ImageList = this.imageListQueryDesigner;
            this.treeViewSelectedFields.Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.ExtendedAutoDrag;
            this.treeViewSelectedFields.HideSelection = false;
            this.treeViewSelectedFields.ContextMenuStrip = this.contextMenuStripSelectedFields;
            this.treeViewSelectedFields.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treeViewSelectedFields_AfterSelect);
            this.treeViewSelectedFields.KeyDown += new KeyEventHandler(this.treeViewSelectedFields_KeyDown);
            this.ultraToolTipManager1.SetUltraToolTip(this.treeViewSelectedFields, new UltraToolTipInfo(
                "Drag the fields onto the cube: onto Dimensions, Measures or the cube itself.", "Design the cube"));
            this.labelCube.Name = "labelCube";
            this.labelCube.Text = "Cube";
            this.labelCube.Dock = DockStyle.Top;
            this.labelCube.Height = 20;
            TreeNode dimensionsNode = new TreeNode("Dimensions");
            dimensionsNode.Name = "Dimensions";
            dimensionsNode.ImageKey = dimensionsNode.SelectedImageKey = "Folder.png";
            TreeNode measuresNode = new TreeNode("Measures");
            measuresNode.Name = "Measures";
            measuresNode.ImageKey = measuresNode.SelectedImageKey = "Folder.png";
            TreeNode cubeNode = new TreeNode("New Cube", new TreeNode[] { dimensionsNode, measuresNode });
            cubeNode.Name = "Cube";
            cubeNode.ImageKey = cubeNode.SelectedImageKey = "Cube.png";
            this.treeViewCubeStructure.Name = "treeViewCubeStructure";
            this.treeViewCubeStructure.Dock = DockStyle.Fill;
            this.treeViewCubeStructure.Nodes.Add(cubeNode);
            this.treeViewCubeStructure.ImageList = this.imageListCubeTree;
            this.treeViewCubeStructure.LabelEdit = true;
            this.treeViewCubeStructure.AllowDrop = true;
            this.treeViewCubeStructure.HideSelection = false;
            this.treeViewCubeStructure.ShowNodeToolTips = true;
            this.treeViewCubeStructure.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.treeViewCubeStructure.ContextMenuStrip = this.contextMenuStripCubeTree;
            this.treeViewCubeStructure.AfterLabelEdit += new NodeLabelEditEventHandler(this.treeViewCubeStructure_AfterLabelEdit);
            this.treeViewCubeStructure.AfterSelect += new TreeViewEventHandler(this.treeViewCubeStructure_AfterSelect);
            this.treeViewCubeStructure.BeforeCollapse += new TreeViewCancelEventHandler(this.treeViewCubeStructure_BeforeCollapse);
            this.treeViewCubeStructure.BeforeLabelEdit += new NodeLabelEditEventHandler(this.treeViewCubeStructure_BeforeLabelEdit);
            this.treeViewCubeStructure.DragDrop += new DragEventHandler(this.treeViewCubeStructure_DragDrop);
            this.treeViewCubeStructure.DragEnter += new DragEventHandler(this.treeViewCubeStructure_DragEnter);
            this.treeViewCubeStructure.DrawNode += new DrawTreeNodeEventHandler(this.treeViewCubeStructure_DrawNode);
            this.treeViewCubeStructure.ItemDrag += new ItemDragEventHandler(this.treeViewCubeStructure_ItemDrag);
            this.treeViewCubeStructure.KeyDown += new KeyEventHandler(this.treeViewCubeStructure_KeyDown);
            this.splitContainerCubeStructure0.Name = "splitContainerCubeStructure0";
            this.splitContainerCubeStructure0.Dock = DockStyle.Fill;
            this.splitContainerCubeStructure0.Size = new Size(990, 600);
            this.splitContainerCubeStructure0.SplitterDistance = 300;
            this.splitContainerCubeStructure0.Panel1.Controls.Add(this.treeViewSelectedFields);
            this.splitContainerCubeStructure0.Panel1.Controls.Add(this.labelSelectedFields);
            this.splitContainerCubeStructure0.Panel2.Controls.Add(this.treeViewCubeStructure);
            this.splitContainerCubeStructure0.Panel2.Controls.Add(this.labelCube);
            this.ultraTabPageCube.Name = "ultraTabPageCube";
            this.ultraTabPageCube.Controls.Add(this.splitContainerCubeStructure0);
            this.ultraTabPageCube.Controls.Add(this.toolStripCube);

            // 
            // tab "Calculations": list, metadata and functions on the left, the editor on the right
            // 
            this.columnHeaderCommands.Text = "Name";
            this.columnHeaderCommands.Width = 200;
            this.listViewCalculations.Name = "listViewCalculations";
            this.listViewCalculations.Dock = DockStyle.Fill;
            this.listViewCalculations.View = View.Details;
            this.listViewCalculations.Columns.Add(this.columnHeaderCommands);
            this.listViewCalculations.HeaderStyle = ColumnHeaderStyle.None;
            this.listViewCalculations.FullRowSelect = true;
            this.listViewCalculations.HideSelection = false;
            this.listViewCalculations.MultiSelect = false;
            this.listViewCalculations.OwnerDraw = true;
            this.listViewCalculations.ShowItemToolTips = true;
            this.listViewCalculations.SmallImageList = this.imageListIcons;
            this.listViewCalculations.ContextMenuStrip = this.contextMenuStripCalculations;
            this.listViewCalculations.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.listViewCalculations_DrawColumnHeader);
            this.listViewCalculations.DrawItem += new DrawListViewItemEventHandler(this.listViewCalculations_DrawItem);
            this.listViewCalculations.KeyDown += new KeyEventHandler(this.listViewCalculations_KeyDown);
            this.listViewCalculations.SelectedIndexChanged += new EventHandler(this.listViewCalculations_SelectedIndexChanged);
            this.olapMetaDataTreeControl.Name = "olapMetaDataTreeControl";
            this.olapMetaDataTreeControl.Dock = DockStyle.Fill;
            this.tabPageMetaData.Name = "tabPageMetaData";
            this.tabPageMetaData.Text = "Metadata";
            this.tabPageMetaData.Controls.Add(this.olapMetaDataTreeControl);
            this.treeViewMDXFunctions.Name = "treeViewMDXFunctions";
            this.treeViewMDXFunctions.Dock = DockStyle.Fill;
            this.treeViewMDXFunctions.ImageList = this.imageListFunctionBrowser;
            this.treeViewMDXFunctions.HideSelection = false;
            foreach (string category in new string[] { "Array Functions", "Dimension Functions", "Hierarchy Functions",
                "Level Functions", "Logical Functions", "Member Functions", "Numeric Functions", "Set Functions",
                "String Functions", "Tuple Functions" })
                this.treeViewMDXFunctions.Nodes.Add(category, category, 0, 0);
            this.treeViewMDXFunctions.DoubleClick += new EventHandler(this.treeViewMDXFunctions_DoubleClick);
            this.treeViewMDXFunctions.DragEnter += new DragEventHandler(this.treeViewMDXFunctions_DragEnter);
            this.treeViewMDXFunctions.ItemDrag += new ItemDragEventHandler(this.treeViewMDXFunctions_ItemDrag);
            this.tabPageFunctions.Name = "tabPageFunctions";
            this.tabPageFunctions.Text = "Functions";
            this.tabPageFunctions.Controls.Add(this.treeViewMDXFunctions);
            this.tabControlMetaData.Name = "tabControlMetaData";
            this.tabControlMetaData.Dock = DockStyle.Fill;
            this.tabControlMetaData.Controls.Add(this.tabPageMetaData);
            this.tabControlMetaData.Controls.Add(this.tabPageFunctions);
            this.splitContainerCalculationsLeft.Name = "splitContainerCalculationsLeft";
            this.splitContainerCalculationsLeft.Dock = DockStyle.Fill;
            this.splitContainerCalculationsLeft.Orientation = Orientation.Horizontal;
            this.splitContainerCalculationsLeft.Size = new Size(990, 600);
            this.splitContainerCalculationsLeft.SplitterDistance = 200;
            this.splitContainerCalculationsLeft.Panel1.Controls.Add(this.listViewCalculations);
            this.splitContainerCalculationsLeft.Panel1.Resize += new EventHandler(this.splitContainerCalculationsLeft_Panel1_Resize);
            this.splitContainerCalculationsLeft.Panel1.VisibleChanged += new EventHandler(this.splitContainerCalculationsLeft_Panel1_Resize);
            this.splitContainerCalculationsLeft.Panel2.Controls.Add(this.tabControlMetaData);

            // calculated member page
            this.labelName.Name = "labelName";
            this.labelName.Text = "Name:";
            this.labelName.SetBounds(8, 11, 90, 20);
            this.textBoxCalculationName.Name = "textBoxCalculationName";
            this.textBoxCalculationName.SetBounds(100, 8, 380, 21);
            this.textBoxCalculationName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxCalculationName.TextChanged += new EventHandler(this.textBoxCommands_TextChanged);
            this.label3.Name = "label3";
            this.label3.Text = "Parent hierarchy:";
            this.label3.SetBounds(8, 11, 110, 20);
            this.dropDownHierachyTree.Name = "dropDownHierachyTree";
            this.dropDownHierachyTree.SetBounds(126, 8, 334, 21);
            this.dropDownHierachyTree.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dropDownHierachyTree.TextChanged += new EventHandler(this.dropDownHierachyTree_TextChanged);
            this.dropDownHierachyTree.HierachySelectedEvent += new OlapControls.DropDownHierachyTree.HierachySelectedDelegate(this.dropDownHierachyTree_HierachySelectedEvent);
            this.checkBoxCalculatedMemberParentMember.Name = "checkBoxCalculatedMemberParentMember";
            this.checkBoxCalculatedMemberParentMember.Text = "Parent member:";
            this.checkBoxCalculatedMemberParentMember.SetBounds(8, 36, 116, 20);
            this.checkBoxCalculatedMemberParentMember.CheckedChanged += new EventHandler(this.checkBoxCalculatedMemberParentMember_CheckedChanged);
            this.dropDownMemberTree.Name = "dropDownMemberTree";
            this.dropDownMemberTree.SetBounds(126, 35, 334, 21);
            this.dropDownMemberTree.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dropDownMemberTree.Enabled = false;
            this.dropDownMemberTree.TextChanged += new EventHandler(this.dropDownMemberTree_TextChanged);
            this.dropDownMemberTree.MemberSelectedEvent += new OlapControls.DropDownMemberTree.MemberSelectedDelegate(this.dropDownMemberTree_MemberSelectedEvent);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new Size(476, 65);
            this.ultraExpandableGroupBoxPanel1.Controls.AddRange(new Control[] { this.label3, this.dropDownHierachyTree,
                this.checkBoxCalculatedMemberParentMember, this.dropDownMemberTree });
            this.ultraExpandableGroupBoxCalculatedMembersParentProperties.Name = "ultraExpandableGroupBoxCalculatedMembersParentProperties";
            this.ultraExpandableGroupBoxCalculatedMembersParentProperties.Text = "Parent Properties";
            this.ultraExpandableGroupBoxCalculatedMembersParentProperties.SetBounds(4, 36, 476, 85);
            this.ultraExpandableGroupBoxCalculatedMembersParentProperties.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ultraExpandableGroupBoxCalculatedMembersParentProperties.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.ultraExpandableGroupBoxCalculatedMembersParentProperties.ExpandedStateChanged += new EventHandler(this.ultraExpandableGroupBoxCalculatedMembers_ExpandedStateChanged);
            this.buttonHelpMdxExpression.Name = "buttonHelpMdxExpression";
            this.buttonHelpMdxExpression.Text = "?";
            this.buttonHelpMdxExpression.SetBounds(456, 120, 22, 20);
            this.buttonHelpMdxExpression.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.textBoxCalculationExpression.Name = "textBoxCalculationExpression";
            this.textBoxCalculationExpression.Dock = DockStyle.Fill;
            this.textBoxCalculationExpression.ContextMenuStrip = this.contextMenuStripCalculationEditor;
            this.textBoxCalculationExpression.TextChanged += new EventHandler(this.textBoxCalculationExpression_TextChanged);
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.textBoxCalculationExpression);
            this.ultraExpandableGroupBoxCalculatedMembersExpression.Name = "ultraExpandableGroupBoxCalculatedMembersExpression";
            this.ultraExpandableGroupBoxCalculatedMembersExpression.Text = "Expression";
            this.ultraExpandableGroupBoxCalculatedMembersExpression.SetBounds(4, 118, 476, 220);
            this.ultraExpandableGroupBoxCalculatedMembersExpression.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ultraExpandableGroupBoxCalculatedMembersExpression.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this.ultraExpandableGroupBoxCalculatedMembersExpression.ExpandedStateChanged += new EventHandler(this.ultraExpandableGroupBoxCalculatedMembers_ExpandedStateChanged);
            this.labelFormatString.Name = "labelFormatString";
            this.labelFormatString.Text = "Format string:";
            this.labelFormatString.SetBounds(8, 11, 90, 20);
            this.comboBoxCalculationNumberFormat.Name = "comboBoxCalculationNumberFormat";
            this.comboBoxCalculationNumberFormat.SetBounds(120, 8, 200, 21);
            this.comboBoxCalculationNumberFormat.TextChanged += new EventHandler(this.textBoxCalculationFormatString_TextChanged);
            this.label2.Name = "label2";
            this.label2.Text = "Solve order:";
            this.label2.SetBounds(8, 38, 90, 20);
            this.textBoxCalculationSolveOrder.Name = "textBoxCalculationSolveOrder";
            this.textBoxCalculationSolveOrder.SetBounds(120, 35, 80, 21);
            this.textBoxCalculationSolveOrder.TextChanged += new EventHandler(this.textBoxCommands_TextChanged);
            this.checkBoxCalculationHidden.Name = "checkBoxCalculationHidden";
            this.checkBoxCalculationHidden.Text = "Hidden";
            this.checkBoxCalculationHidden.SetBounds(8, 62, 150, 20);
            this.checkBoxCalculationHidden.CheckedChanged += new EventHandler(this.checkBoxCommands_Changed);
            this.ultraExpandableGroupBoxPanel3.Name = "ultraExpandableGroupBoxPanel3";
            this.ultraExpandableGroupBoxPanel3.Controls.AddRange(new Control[] { this.labelFormatString, this.comboBoxCalculationNumberFormat,
                this.label2, this.textBoxCalculationSolveOrder, this.checkBoxCalculationHidden });
            this.ultraExpandableGroupBoxCalculatedMembersAdvancedOptions.Name = "ultraExpandableGroupBoxCalculatedMembersAdvancedOptions";
            this.ultraExpandableGroupBoxCalculatedMembersAdvancedOptions.Text = "Advanced Options";
            this.ultraExpandableGroupBoxCalculatedMembersAdvancedOptions.SetBounds(4, 335, 476, 110);
            this.ultraExpandableGroupBoxCalculatedMembersAdvancedOptions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ultraExpandableGroupBoxCalculatedMembersAdvancedOptions.Controls.Add(this.ultraExpandableGroupBoxPanel3);
            this.ultraExpandableGroupBoxCalculatedMembersAdvancedOptions.ExpandedStateChanged += new EventHandler(this.ultraExpandableGroupBoxCalculatedMembers_ExpandedStateChanged);
            this.tabPageMDXCalculation.Name = "tabPageMDXCalculation";
            this.tabPageMDXCalculation.Text = "Calculated Member";
            this.tabPageMDXCalculation.AutoScroll = true;
            this.tabPageMDXCalculation.Size = new Size(484, 450);
            this.tabPageMDXCalculation.Controls.AddRange(new Control[] { this.labelName, this.textBoxCalculationName,
                this.buttonHelpMdxExpression, this.ultraExpandableGroupBoxCalculatedMembersParentProperties,
                this.ultraExpandableGroupBoxCalculatedMembersExpression, this.ultraExpandableGroupBoxCalculatedMembersAdvancedOptions });
            this.buttonHelpMdxExpression.BringToFront();

            // named set page
            this.label6.Name = "label6";
            this.label6.Text = "Name:";
            this.label6.Anchor = AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.textBoxSetName.Name = "textBoxSetName";
            this.textBoxSetName.Dock = DockStyle.Fill;
            this.textBoxSetName.TextChanged += new EventHandler(this.textBoxCommands_TextChanged);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.SetBounds(4, 4, 476, 28);
            this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 96F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxSetName, 1, 0);
            this.textBoxSetExpression.Name = "textBoxSetExpression";
            this.textBoxSetExpression.Dock = DockStyle.Fill;
            this.textBoxSetExpression.ContextMenuStrip = this.contextMenuStripCalculationEditor;
            this.textBoxSetExpression.TextChanged += new EventHandler(this.textBoxSetExpression_TextChanged);
            this.ultraExpandableGroupBoxPanel4.Name = "ultraExpandableGroupBoxPanel4";
            this.ultraExpandableGroupBoxPanel4.Controls.Add(this.textBoxSetExpression);
            this.ultraExpandableGroupBoxSetExpression.Name = "ultraExpandableGroupBoxSetExpression";
            this.ultraExpandableGroupBoxSetExpression.Text = "Expression";
            this.ultraExpandableGroupBoxSetExpression.SetBounds(4, 36, 476, 250);
            this.ultraExpandableGroupBoxSetExpression.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ultraExpandableGroupBoxSetExpression.Controls.Add(this.ultraExpandableGroupBoxPanel4);
            this.ultraExpandableGroupBoxSetExpression.ExpandedStateChanged += new EventHandler(this.ultraExpandableGroupBoxSet_ExpandedStateChange);
            this.checkBoxSetHidden.Name = "checkBoxSetHidden";
            this.checkBoxSetHidden.Text = "Hidden";
            this.checkBoxSetHidden.SetBounds(8, 8, 150, 20);
            this.checkBoxSetHidden.CheckedChanged += new EventHandler(this.checkBoxSetHidden_CheckedChanged);
            this.ultraExpandableGroupBoxPanel5.Name = "ultraExpandableGroupBoxPanel5";
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.checkBoxSetHidden);
            this.ultraExpandableGroupBoxSetAdvancedOptions.Name = "ultraExpandableGroupBoxSetAdvancedOptions";
            this.ultraExpandableGroupBoxSetAdvancedOptions.Text = "Advanced Options";
            this.ultraExpandableGroupBoxSetAdvancedOptions.SetBounds(4, 283, 476, 60);
            this.ultraExpandableGroupBoxSetAdvancedOptions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ultraExpandableGroupBoxSetAdvancedOptions.Controls.Add(this.ultraExpandableGroupBoxPanel5);
            this.ultraExpandableGroupBoxSetAdvancedOptions.ExpandedStateChanged += new EventHandler(this.ultraExpandableGroupBoxSet_ExpandedStateChange);
            this.tabPageMDXSet.Name = "tabPageMDXSet";
            this.tabPageMDXSet.Text = "Named Set";
            this.tabPageMDXSet.AutoScroll = true;
            this.tabPageMDXSet.Size = new Size(484, 350);
            this.tabPageMDXSet.Controls.AddRange(new Control[] { this.tableLayoutPanel1, this.ultraExpandableGroupBoxSetExpression,
                this.ultraExpandableGroupBoxSetAdvancedOptions });

            this.label4.Name = "label4";
            this.label4.Text = "The cube has no calculations. Click New Calculated Member or New Set to add one.";
            this.label4.Dock = DockStyle.Fill;
            this.label4.TextAlign = ContentAlignment.MiddleCenter;
            this.tabPageNoCalculations.Name = "tabPageNoCalculations";
            this.tabPageNoCalculations.Text = "No Calculations";
            this.tabPageNoCalculations.Controls.Add(this.label4);
            this.tabControlMDXCalculations.Name = "tabControlMDXCalculations";
            this.tabControlMDXCalculations.Dock = DockStyle.Fill;
            this.tabControlMDXCalculations.Controls.Add(this.tabPageMDXCalculation);
            this.tabControlMDXCalculations.Controls.Add(this.tabPageMDXSet);
            this.tabControlMDXCalculations.Controls.Add(this.tabPageNoCalculations);
            this.tabControlMDXCalculations.SelectedTab = this.tabPageNoCalculations;
            this.splitContainerCalculations.Name = "splitContainerCalculations";
            this.splitContainerCalculations.Dock = DockStyle.Fill;
            this.splitContainerCalculations.Size = new Size(990, 600);
            this.splitContainerCalculations.SplitterDistance = 260;
            this.splitContainerCalculations.Panel1.Controls.Add(this.splitContainerCalculationsLeft);
            this.splitContainerCalculations.Panel2.Controls.Add(this.tabControlMDXCalculations);
            this.ultraTabPageCalculations.Name = "ultraTabPageCalculations";
            this.ultraTabPageCalculations.Controls.Add(this.splitContainerCalculations);
            this.ultraTabPageCalculations.Controls.Add(this.toolStripCalculations);

            // 
            // tab "Cube Browser"
            // 
            this.cubeBrowserControl1.Name = "cubeBrowserControl1";
            this.cubeBrowserControl1.Dock = DockStyle.Fill;
            this.ultraTabPageCubeBrowser.Name = "ultraTabPageCubeBrowser";
            this.ultraTabPageCubeBrowser.Controls.Add(this.cubeBrowserControl1);

            // 
            // ultraTabDesigner: the tabs are found by index and by key
            // 
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabDesigner)).BeginInit();
            this.ultraTabDesigner.Name = "ultraTabDesigner";
            this.ultraTabDesigner.Dock = DockStyle.Fill;
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabDesigner.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabDesigner.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabDesigner.Controls.Add(this.ultraTabPageData);
            this.ultraTabDesigner.Controls.Add(this.ultraTabPageCube);
            this.ultraTabDesigner.Controls.Add(this.ultraTabPageCalculations);
            this.ultraTabDesigner.Controls.Add(this.ultraTabPageCubeBrowser);
            this.ultraTabDesigner.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
                Tab("Data Source", "Data Source", this.ultraTabPageData),
                Tab("Cube Structure", "Cube Structure", this.ultraTabPageCube),
                Tab("Calculations", "Calculations", this.ultraTabPageCalculations),
                Tab("Cube Browser", "Cube Browser", this.ultraTabPageCubeBrowser) });
            this.ultraTabDesigner.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.ultraTabDesigner_ActiveTabChanged);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabDesigner)).EndInit();
            this.ultraPanelMain.Name = "ultraPanelMain";
            this.ultraPanelMain.Dock = DockStyle.Fill;
            this.ultraPanelMain.ClientArea.Controls.Add(this.ultraTabDesigner);

            // 
            // status bar: status texts, build progress and the cube browser's zoom
            // 
            this.labelStatusText.Name = "labelStatusText";
            this.labelStatusText.Dock = DockStyle.Fill;
            this.labelStatusText.TextAlign = ContentAlignment.MiddleLeft;
            this.labelStatusBar.Name = "labelStatusBar";
            this.labelStatusBar.Dock = DockStyle.Fill;
            this.labelStatusBar.TextAlign = ContentAlignment.MiddleLeft;
            this.ultraProgressBar.Name = "ultraProgressBar";
            this.ultraProgressBar.Dock = DockStyle.Fill;
            this.ultraProgressBar.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
            this.ultraProgressBar.Visible = false;
            this.ultraTrackBarZoom.Name = "ultraTrackBarZoom";
            this.ultraTrackBarZoom.Dock = DockStyle.Fill;
            this.ultraTrackBarZoom.Minimum = 10;
            this.ultraTrackBarZoom.MaxValue = 200;
            this.ultraTrackBarZoom.Value = 100;
            this.ultraTrackBarZoom.Visible = false;
            this.ultraTrackBarZoom.ValueChanged += new EventHandler(this.ultraTrackBarZoom_ValueChanged);
            this.tableLayoutPanelStatusBar.Name = "tableLayoutPanelStatusBar";
            this.tableLayoutPanelStatusBar.Dock = DockStyle.Fill;
            this.tableLayoutPanelStatusBar.ColumnCount = 4;
            this.tableLayoutPanelStatusBar.RowCount = 1;
            this.tableLayoutPanelStatusBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelStatusBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelStatusBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.tableLayoutPanelStatusBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.tableLayoutPanelStatusBar.Controls.Add(this.labelStatusText, 0, 0);
            this.tableLayoutPanelStatusBar.Controls.Add(this.labelStatusBar, 1, 0);
            this.tableLayoutPanelStatusBar.Controls.Add(this.ultraProgressBar, 2, 0);
            this.tableLayoutPanelStatusBar.Controls.Add(this.ultraTrackBarZoom, 3, 0);
            this.ultraStatusBar1.Name = "ultraStatusBar1";
            this.ultraStatusBar1.Height = 26;
            this.ultraStatusBar1.Controls.Add(this.tableLayoutPanelStatusBar);

            // 
            // the error list: a dock pane at the bottom, ControlPanes[0] of the dock manager
            // 
            this.columnHeaderErrorIcon.Text = "";
            this.columnHeaderErrorIcon.Width = 24;
            this.columnHeaderErrorDesc.Text = "Description";
            this.columnHeaderErrorDesc.Width = 400;
            this.columnHeaderErrorObject.Text = "Object";
            this.columnHeaderErrorObject.Width = 150;
            this.columnHeaderErrorSolution.Text = "Solution";
            this.columnHeaderErrorSolution.Width = 400;
            this.listViewErrorList.Name = "listViewErrorList";
            this.listViewErrorList.Dock = DockStyle.Fill;
            this.listViewErrorList.View = View.Details;
            this.listViewErrorList.FullRowSelect = true;
            this.listViewErrorList.MultiSelect = false;
            this.listViewErrorList.SmallImageList = this.imageListErrorList;
            this.listViewErrorList.Columns.AddRange(new ColumnHeader[] { this.columnHeaderErrorIcon, this.columnHeaderErrorDesc,
                this.columnHeaderErrorObject, this.columnHeaderErrorSolution });
            this.listViewErrorList.ColumnWidthChanging += new ColumnWidthChangingEventHandler(this.listViewErrorList_ColumnWidthChanging);
            this.listViewErrorList.DoubleClick += new EventHandler(this.listViewErrorList_DoubleClick);
            this.ultraPanelErrorList.Name = "ultraPanelErrorList";
            this.ultraPanelErrorList.Dock = DockStyle.Fill;
            this.ultraPanelErrorList.ClientArea.Controls.Add(this.listViewErrorList);
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).BeginInit();
            this.ultraDockManager1.ControlPanes.Add(new DockableControlPane(this.ultraPanelErrorList) { Text = "Errors and Warnings" });
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.ultraDockManager1;
            this.dockableWindow1.Dock = DockStyle.Fill;
            this.dockableWindow1.Controls.Add(this.ultraPanelErrorList);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.ultraDockManager1;
            this.windowDockingArea1.Dock = DockStyle.Bottom;
            this.windowDockingArea1.Height = 160;
            this.windowDockingArea1.Controls.Add(this.dockableWindow1);
            foreach (UnpinnedTabArea area in new UnpinnedTabArea[] { this._formCubeBuilderUnpinnedTabAreaLeft,
                this._formCubeBuilderUnpinnedTabAreaRight, this._formCubeBuilderUnpinnedTabAreaTop, this._formCubeBuilderUnpinnedTabAreaBottom })
            {
                area.Owner = this.ultraDockManager1;
                area.Size = Size.Empty;
            }
            this._formCubeBuilderUnpinnedTabAreaLeft.Dock = DockStyle.Left;
            this._formCubeBuilderUnpinnedTabAreaRight.Dock = DockStyle.Right;
            this._formCubeBuilderUnpinnedTabAreaTop.Dock = DockStyle.Top;
            this._formCubeBuilderUnpinnedTabAreaBottom.Dock = DockStyle.Bottom;
            this._formCubeBuilderAutoHideControl.Owner = this.ultraDockManager1;
            this._formCubeBuilderAutoHideControl.Visible = false;
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).EndInit();

            // 
            // components
            // 
            this.ultraToolTipManager1.ContainingControl = this;
            this.openFileDialog.Filter = "Cube Project Files (*.CubeProject)|*.CubeProject|All Files (*.*)|*.*";
            this.openFileDialog.Title = "Open Cube Project";
            this.saveFileDialog.Filter = "Cube Project Files (*.CubeProject)|*.CubeProject";
            this.saveFileDialog.DefaultExt = "CubeProject";
            this.saveFileDialog.Title = "Save Cube Project As";
            this.timerInitCubeDesigner.Interval = 100;
            this.timerInitCubeDesigner.Tick += new EventHandler(this.timerInitCubeDesigner_Tick);
            this.timerCreateCube.Interval = 100;
            this.timerCreateCube.Tick += new EventHandler(this.timerCreateCube_Tick);
            this.errorProviderSmall.ContainerControl = this;

            // 
            // formCubeBuilder
            // 
            this.Name = "formCubeBuilder";
            this.Text = "MeldeTra Dimensions";
            this.ClientSize = new Size(1000, 700);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStripStandard;
            this.Controls.Add(this.ultraPanelMain);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._formCubeBuilderUnpinnedTabAreaLeft);
            this.Controls.Add(this._formCubeBuilderUnpinnedTabAreaRight);
            this.Controls.Add(this._formCubeBuilderUnpinnedTabAreaTop);
            this.Controls.Add(this._formCubeBuilderUnpinnedTabAreaBottom);
            this.Controls.Add(this._formCubeBuilderAutoHideControl);
            this.Controls.Add(this.ultraStatusBar1);
            this.Controls.Add(this.toolStripEmbeddedCubeProject);
            this.Controls.Add(this.menuStripStandard);
            this.Load += new EventHandler(this.formCubeBuilder_Load);
            this.FormClosing += new FormClosingEventHandler(this.formCubeBuilder_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.formCubeBuilder_FormClosed);
            this.KeyDown += new KeyEventHandler(this.formCubeBuilder_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static ToolStripMenuItem MenuItem(string name, string text, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Name = name;
            if (click != null)
                item.Click += click;
            return item;
        }

        private static ToolStripButton Button(string name, string text, string toolTip, EventHandler click)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.Name = name;
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            button.ToolTipText = toolTip;
            if (click != null)
                button.Click += click;
            return button;
        }

        private static Infragistics.Win.UltraWinTabControl.UltraTab Tab(string key, string text, Infragistics.Win.UltraWinTabControl.UltraTabPageControl page)
        {
            Infragistics.Win.UltraWinTabControl.UltraTab tab = new Infragistics.Win.UltraWinTabControl.UltraTab(key, text);
            tab.TabPage = page;
            return tab;
        }

        // The product's icons are not part of the sources: each key gets a blank image.
        private static Bitmap Placeholder()
        {
            return new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        }

        private static void AddPlaceholderImages(ImageList imageList, params string[] keys)
        {
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = new Size(16, 16);
            foreach (string key in keys)
                imageList.Images.Add(key, Placeholder());
        }

        #endregion
    }
}
