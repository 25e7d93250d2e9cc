namespace OlapControls
{
    partial class CubeBrowserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CubeBrowserControl));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("CubeBrowser");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonRunQuery");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonUndo");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonRedo");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ButtonAutoQuery", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonSwapAxis");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonClearReport");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonPivotTableOptions");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonSortAscending");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonSortDescending");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonChartType");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ButtonShowDataLabels", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ButtonVisualTotals", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ButtonShowHorizontalGridlines", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ButtonShowVerticalGridlines", "");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("LabelTool1");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("LabelTool2");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("ComboBoxCubes");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("ComboBoxDatabases");
            Infragistics.Win.ValueList valueList2 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonRunQuery");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonUndo");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonRedo");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonSwapAxis");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonClearReport");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonSortAscending");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonSortDescending");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonChartType");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonHelp");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool1 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("PopupControlContainerZoom");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool2 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("PopupControlContainerPan");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ButtonShowHorizontalGridlines", "");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ButtonShowVerticalGridlines", "");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ButtonAutoQuery", "");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonCancelQuery");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ButtonPresentationMode", "");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ButtonShowDataLabels", "");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ButtonVisualTotals", "");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonChartDefaults");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonPivotTableOptions");
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            this.contextMenuStripCubeBrowserGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectMembersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectSeriesMembersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectCategoriesMembersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorSelectMembers = new System.Windows.Forms.ToolStripSeparator();
            this.drillDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rollUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetDrillDownListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.keepMembersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorDrillDown = new System.Windows.Forms.ToolStripSeparator();
            this.formatDataSeriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formatVerticallAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formatHorizontalAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formatChartAreaAndPlotAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorFormatAxis = new System.Windows.Forms.ToolStripSeparator();
            this.runQueryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorRefresh = new System.Windows.Forms.ToolStripSeparator();
            this.sortDescendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortAscendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearSortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorSort = new System.Windows.Forms.ToolStripSeparator();
            this.setAsMeasureAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._CubeBrowserControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._CubeBrowserControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CubeBrowserControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CubeBrowserControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraSplitter1 = new Infragistics.Win.Misc.UltraSplitter();
            this.workbookViewCubeBrowser = new SpreadsheetGear.Windows.Forms.WorkbookViewEx();
            this.olapBrowserControl = new PivotTableControl();
            this.contextMenuStripCubeBrowserGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStripCubeBrowserGrid
            // 
            this.contextMenuStripCubeBrowserGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectMembersToolStripMenuItem,
            this.selectSeriesMembersToolStripMenuItem,
            this.selectCategoriesMembersToolStripMenuItem,
            this.toolStripSeparatorSelectMembers,
            this.drillDownToolStripMenuItem,
            this.rollUpToolStripMenuItem,
            this.resetDrillDownListToolStripMenuItem,
            this.keepMembersToolStripMenuItem,
            this.toolStripSeparatorDrillDown,
            this.formatDataSeriesToolStripMenuItem,
            this.formatVerticallAxisToolStripMenuItem,
            this.formatHorizontalAxisToolStripMenuItem,
            this.formatChartAreaAndPlotAreaToolStripMenuItem,
            this.toolStripSeparatorFormatAxis,
            this.runQueryToolStripMenuItem,
            this.toolStripSeparatorRefresh,
            this.sortDescendingToolStripMenuItem,
            this.sortAscendingToolStripMenuItem,
            this.clearSortToolStripMenuItem,
            this.toolStripSeparatorSort,
            this.setAsMeasureAxisToolStripMenuItem});
            this.contextMenuStripCubeBrowserGrid.Name = "contextMenuStripBrowserGrid";
            this.contextMenuStripCubeBrowserGrid.Size = new System.Drawing.Size(288, 386);
            this.contextMenuStripCubeBrowserGrid.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripCubeBrowserGrid_Opening);
            // 
            // selectMembersToolStripMenuItem
            // 
            this.selectMembersToolStripMenuItem.Name = "selectMembersToolStripMenuItem";
            this.selectMembersToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.selectMembersToolStripMenuItem.Text = "Select &Members...";
            this.selectMembersToolStripMenuItem.Click += new System.EventHandler(this.selectMembersToolStripMenuItem_Click);
            // 
            // selectSeriesMembersToolStripMenuItem
            // 
            this.selectSeriesMembersToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.selectSeriesMembersToolStripMenuItem.Name = "selectSeriesMembersToolStripMenuItem";
            this.selectSeriesMembersToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.selectSeriesMembersToolStripMenuItem.Text = "Select Cate&gories Members...";
            this.selectSeriesMembersToolStripMenuItem.Click += new System.EventHandler(this.selectSeriesMembersToolStripMenuItem_Click);
            // 
            // selectCategoriesMembersToolStripMenuItem
            // 
            this.selectCategoriesMembersToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.selectCategoriesMembersToolStripMenuItem.Name = "selectCategoriesMembersToolStripMenuItem";
            this.selectCategoriesMembersToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.selectCategoriesMembersToolStripMenuItem.Text = "Select &Color Members...";
            this.selectCategoriesMembersToolStripMenuItem.Click += new System.EventHandler(this.selectCategoriesMembersToolStripMenuItem_Click);
            // 
            // toolStripSeparatorSelectMembers
            // 
            this.toolStripSeparatorSelectMembers.Name = "toolStripSeparatorSelectMembers";
            this.toolStripSeparatorSelectMembers.Size = new System.Drawing.Size(284, 6);
            // 
            // drillDownToolStripMenuItem
            // 
            this.drillDownToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drillDownToolStripMenuItem.Name = "drillDownToolStripMenuItem";
            this.drillDownToolStripMenuItem.ShortcutKeyDisplayString = "Double-click";
            this.drillDownToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.drillDownToolStripMenuItem.Text = "Drill Do&wn";
            this.drillDownToolStripMenuItem.Click += new System.EventHandler(this.drillDownToolStripMenuItem_Click);
            // 
            // rollUpToolStripMenuItem
            // 
            this.rollUpToolStripMenuItem.Name = "rollUpToolStripMenuItem";
            this.rollUpToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.rollUpToolStripMenuItem.Text = "Roll &Up";
            this.rollUpToolStripMenuItem.Click += new System.EventHandler(this.rollUpToolStripMenuItem_Click);
            // 
            // resetDrillDownListToolStripMenuItem
            // 
            this.resetDrillDownListToolStripMenuItem.Name = "resetDrillDownListToolStripMenuItem";
            this.resetDrillDownListToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.resetDrillDownListToolStripMenuItem.Text = "Res&et Drill Down List";
            this.resetDrillDownListToolStripMenuItem.Click += new System.EventHandler(this.resetDrillDownListToolStripMenuItem_Click);
            // 
            // keepMembersToolStripMenuItem
            // 
            this.keepMembersToolStripMenuItem.Name = "keepMembersToolStripMenuItem";
            this.keepMembersToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.keepMembersToolStripMenuItem.Text = "&Keep Members";
            this.keepMembersToolStripMenuItem.Click += new System.EventHandler(this.keepMembersToolStripMenuItem_Click);
            // 
            // toolStripSeparatorDrillDown
            // 
            this.toolStripSeparatorDrillDown.Name = "toolStripSeparatorDrillDown";
            this.toolStripSeparatorDrillDown.Size = new System.Drawing.Size(284, 6);
            // 
            // formatDataSeriesToolStripMenuItem
            // 
            this.formatDataSeriesToolStripMenuItem.Name = "formatDataSeriesToolStripMenuItem";
            this.formatDataSeriesToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.formatDataSeriesToolStripMenuItem.Text = "Format &Series...";
            this.formatDataSeriesToolStripMenuItem.Click += new System.EventHandler(this.formatDataSeriesToolStripMenuItem_Click);
            // 
            // formatVerticallAxisToolStripMenuItem
            // 
            this.formatVerticallAxisToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("formatVerticallAxisToolStripMenuItem.Image")));
            this.formatVerticallAxisToolStripMenuItem.Name = "formatVerticallAxisToolStripMenuItem";
            this.formatVerticallAxisToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.formatVerticallAxisToolStripMenuItem.Text = "Format &Vertical Axis...";
            this.formatVerticallAxisToolStripMenuItem.Click += new System.EventHandler(this.formatVerticalAxisToolStripMenuItem_Click);
            // 
            // formatHorizontalAxisToolStripMenuItem
            // 
            this.formatHorizontalAxisToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("formatHorizontalAxisToolStripMenuItem.Image")));
            this.formatHorizontalAxisToolStripMenuItem.Name = "formatHorizontalAxisToolStripMenuItem";
            this.formatHorizontalAxisToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.formatHorizontalAxisToolStripMenuItem.Text = "Format &Horizontal Axis...";
            this.formatHorizontalAxisToolStripMenuItem.Click += new System.EventHandler(this.formatHorizontalAxisToolStripMenuItem_Click);
            // 
            // formatChartAreaAndPlotAreaToolStripMenuItem
            // 
            this.formatChartAreaAndPlotAreaToolStripMenuItem.Name = "formatChartAreaAndPlotAreaToolStripMenuItem";
            this.formatChartAreaAndPlotAreaToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.formatChartAreaAndPlotAreaToolStripMenuItem.Text = "F&ormat Chart Area and Plot Area...";
            this.formatChartAreaAndPlotAreaToolStripMenuItem.Click += new System.EventHandler(this.formatChartAreaAndPlotAreaToolStripMenuItem_Click);
            // 
            // toolStripSeparatorFormatAxis
            // 
            this.toolStripSeparatorFormatAxis.Name = "toolStripSeparatorFormatAxis";
            this.toolStripSeparatorFormatAxis.Size = new System.Drawing.Size(284, 6);
            // 
            // runQueryToolStripMenuItem
            // 
            this.runQueryToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("runQueryToolStripMenuItem.Image")));
            this.runQueryToolStripMenuItem.Name = "runQueryToolStripMenuItem";
            this.runQueryToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.runQueryToolStripMenuItem.Text = "&Refresh";
            this.runQueryToolStripMenuItem.Click += new System.EventHandler(this.runQueryToolStripMenuItem_Click);
            // 
            // toolStripSeparatorRefresh
            // 
            this.toolStripSeparatorRefresh.Name = "toolStripSeparatorRefresh";
            this.toolStripSeparatorRefresh.Size = new System.Drawing.Size(284, 6);
            // 
            // sortDescendingToolStripMenuItem
            // 
            this.sortDescendingToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("sortDescendingToolStripMenuItem.Image")));
            this.sortDescendingToolStripMenuItem.Name = "sortDescendingToolStripMenuItem";
            this.sortDescendingToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.sortDescendingToolStripMenuItem.Text = "Sort &Descending";
            this.sortDescendingToolStripMenuItem.Click += new System.EventHandler(this.sortDescendingToolStripMenuItem_Click);
            // 
            // sortAscendingToolStripMenuItem
            // 
            this.sortAscendingToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("sortAscendingToolStripMenuItem.Image")));
            this.sortAscendingToolStripMenuItem.Name = "sortAscendingToolStripMenuItem";
            this.sortAscendingToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.sortAscendingToolStripMenuItem.Text = "Sort &Ascending";
            this.sortAscendingToolStripMenuItem.Click += new System.EventHandler(this.sortAscendingToolStripMenuItem_Click);
            // 
            // clearSortToolStripMenuItem
            // 
            this.clearSortToolStripMenuItem.Name = "clearSortToolStripMenuItem";
            this.clearSortToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.clearSortToolStripMenuItem.Text = "&Clear Sort";
            this.clearSortToolStripMenuItem.Click += new System.EventHandler(this.clearSortToolStripMenuItem_Click);
            // 
            // toolStripSeparatorSort
            // 
            this.toolStripSeparatorSort.Name = "toolStripSeparatorSort";
            this.toolStripSeparatorSort.Size = new System.Drawing.Size(284, 6);
            // 
            // setAsMeasureAxisToolStripMenuItem
            // 
            this.setAsMeasureAxisToolStripMenuItem.Name = "setAsMeasureAxisToolStripMenuItem";
            this.setAsMeasureAxisToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.setAsMeasureAxisToolStripMenuItem.Text = "&Independent Scales for Each Row or Column";
            this.setAsMeasureAxisToolStripMenuItem.Click += new System.EventHandler(this.setAsMeasureAxisToolStripMenuItem_Click);
            // 
            // _CubeBrowserControl_Toolbars_Dock_Area_Left
            // 
            this._CubeBrowserControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CubeBrowserControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._CubeBrowserControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._CubeBrowserControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CubeBrowserControl_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._CubeBrowserControl_Toolbars_Dock_Area_Left.Name = "_CubeBrowserControl_Toolbars_Dock_Area_Left";
            this._CubeBrowserControl_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 686);
            this._CubeBrowserControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // ultraToolbarsManager
            // 
            this.ultraToolbarsManager.DesignerFlags = 1;
            this.ultraToolbarsManager.DockWithinContainer = this;
            this.ultraToolbarsManager.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            buttonTool1.InstanceProps.IsFirstInGroup = true;
            stateButtonTool1.InstanceProps.IsFirstInGroup = true;
            buttonTool7.InstanceProps.IsFirstInGroup = true;
            buttonTool9.InstanceProps.IsFirstInGroup = true;
            stateButtonTool4.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            stateButtonTool1,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            stateButtonTool2,
            stateButtonTool3,
            stateButtonTool4,
            stateButtonTool5});
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
            ultraToolbar1.Text = "CubeBrowser";
            this.ultraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            labelTool1.SharedPropsInternal.Caption = "&Cubes:";
            labelTool2.SharedPropsInternal.Caption = "&Databases:";
            labelTool2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            comboBoxTool1.SharedPropsInternal.Caption = "Cubes";
            comboBoxTool1.ValueList = valueList1;
            comboBoxTool2.SharedPropsInternal.Caption = "Databases";
            comboBoxTool2.ValueList = valueList2;
            appearance12.Image = resources.GetObject("appearance12.Image");
            buttonTool10.SharedPropsInternal.AppearancesSmall.Appearance = appearance12;
            buttonTool10.SharedPropsInternal.Caption = "Refresh";
            buttonTool10.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance13.Image = resources.GetObject("appearance13.Image");
            buttonTool11.SharedPropsInternal.AppearancesSmall.Appearance = appearance13;
            buttonTool11.SharedPropsInternal.Caption = "Undo";
            appearance14.Image = resources.GetObject("appearance14.Image");
            buttonTool12.SharedPropsInternal.AppearancesSmall.Appearance = appearance14;
            buttonTool12.SharedPropsInternal.Caption = "Redo";
            appearance16.Image = resources.GetObject("appearance16.Image");
            buttonTool13.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            buttonTool13.SharedPropsInternal.Caption = "Swap Rows and Columns";
            appearance17.Image = resources.GetObject("appearance17.Image");
            buttonTool14.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
            buttonTool14.SharedPropsInternal.Caption = "Clear Report";
            appearance18.Image = resources.GetObject("appearance18.Image");
            buttonTool15.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
            buttonTool15.SharedPropsInternal.Caption = "Sort Ascending";
            appearance19.Image = resources.GetObject("appearance19.Image");
            buttonTool16.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
            buttonTool16.SharedPropsInternal.Caption = "Sort Descending";
            appearance15.Image = resources.GetObject("appearance15.Image");
            buttonTool17.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
            buttonTool17.SharedPropsInternal.Caption = "Chart Type";
            buttonTool17.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool17.SharedPropsInternal.Visible = false;
            appearance23.Image = resources.GetObject("appearance23.Image");
            buttonTool18.SharedPropsInternal.AppearancesSmall.Appearance = appearance23;
            buttonTool18.SharedPropsInternal.Caption = "Help";
            appearance24.Image = resources.GetObject("appearance24.Image");
            popupControlContainerTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance24;
            popupControlContainerTool1.SharedPropsInternal.Caption = "Zoom";
            appearance25.Image = resources.GetObject("appearance25.Image");
            popupControlContainerTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance25;
            popupControlContainerTool2.SharedPropsInternal.Caption = "Pan";
            appearance26.Image = resources.GetObject("appearance26.Image");
            stateButtonTool6.SharedPropsInternal.AppearancesSmall.Appearance = appearance26;
            stateButtonTool6.SharedPropsInternal.Caption = "Show Horizontal Gridlines";
            stateButtonTool6.SharedPropsInternal.Visible = false;
            appearance27.Image = resources.GetObject("appearance27.Image");
            stateButtonTool7.SharedPropsInternal.AppearancesSmall.Appearance = appearance27;
            stateButtonTool7.SharedPropsInternal.Caption = "Show Vertical Gridlines";
            stateButtonTool7.SharedPropsInternal.Visible = false;
            appearance28.Image = resources.GetObject("appearance28.Image");
            stateButtonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance28;
            stateButtonTool8.SharedPropsInternal.Caption = "Auto Query";
            appearance11.Image = resources.GetObject("appearance11.Image");
            buttonTool19.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
            buttonTool19.SharedPropsInternal.Caption = "Cancel Query";
            appearance20.Image = resources.GetObject("appearance20.Image");
            stateButtonTool9.SharedPropsInternal.AppearancesSmall.Appearance = appearance20;
            stateButtonTool9.SharedPropsInternal.Caption = "Presentation Mode";
            appearance21.Image = resources.GetObject("appearance21.Image");
            stateButtonTool10.SharedPropsInternal.AppearancesSmall.Appearance = appearance21;
            stateButtonTool10.SharedPropsInternal.Caption = "Show Data Labels";
            stateButtonTool10.SharedPropsInternal.Visible = false;
            appearance22.Image = resources.GetObject("appearance22.Image");
            stateButtonTool11.SharedPropsInternal.AppearancesSmall.Appearance = appearance22;
            stateButtonTool11.SharedPropsInternal.Caption = "Visual Totals";
            appearance29.Image = resources.GetObject("appearance29.Image");
            buttonTool20.SharedPropsInternal.AppearancesSmall.Appearance = appearance29;
            buttonTool20.SharedPropsInternal.Caption = "Chart Defaults";
            appearance30.Image = resources.GetObject("appearance30.Image");
            buttonTool21.SharedPropsInternal.AppearancesSmall.Appearance = appearance30;
            buttonTool21.SharedPropsInternal.Caption = "VisualTable Options";
            this.ultraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            labelTool1,
            labelTool2,
            comboBoxTool1,
            comboBoxTool2,
            buttonTool10,
            buttonTool11,
            buttonTool12,
            buttonTool13,
            buttonTool14,
            buttonTool15,
            buttonTool16,
            buttonTool17,
            buttonTool18,
            popupControlContainerTool1,
            popupControlContainerTool2,
            stateButtonTool6,
            stateButtonTool7,
            stateButtonTool8,
            buttonTool19,
            stateButtonTool9,
            stateButtonTool10,
            stateButtonTool11,
            buttonTool20,
            buttonTool21});
            this.ultraToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager_ToolClick);
            // 
            // _CubeBrowserControl_Toolbars_Dock_Area_Right
            // 
            this._CubeBrowserControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CubeBrowserControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._CubeBrowserControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._CubeBrowserControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CubeBrowserControl_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1226, 28);
            this._CubeBrowserControl_Toolbars_Dock_Area_Right.Name = "_CubeBrowserControl_Toolbars_Dock_Area_Right";
            this._CubeBrowserControl_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 686);
            this._CubeBrowserControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // _CubeBrowserControl_Toolbars_Dock_Area_Top
            // 
            this._CubeBrowserControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CubeBrowserControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._CubeBrowserControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._CubeBrowserControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CubeBrowserControl_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._CubeBrowserControl_Toolbars_Dock_Area_Top.Name = "_CubeBrowserControl_Toolbars_Dock_Area_Top";
            this._CubeBrowserControl_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1226, 28);
            this._CubeBrowserControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // _CubeBrowserControl_Toolbars_Dock_Area_Bottom
            // 
            this._CubeBrowserControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CubeBrowserControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._CubeBrowserControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._CubeBrowserControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CubeBrowserControl_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 714);
            this._CubeBrowserControl_Toolbars_Dock_Area_Bottom.Name = "_CubeBrowserControl_Toolbars_Dock_Area_Bottom";
            this._CubeBrowserControl_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1226, 0);
            this._CubeBrowserControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // ultraSplitter1
            // 
            this.ultraSplitter1.BackColor = System.Drawing.SystemColors.Control;
            this.ultraSplitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.ultraSplitter1.Location = new System.Drawing.Point(970, 28);
            this.ultraSplitter1.Name = "ultraSplitter1";
            this.ultraSplitter1.RestoreExtent = 200;
            this.ultraSplitter1.Size = new System.Drawing.Size(6, 686);
            this.ultraSplitter1.TabIndex = 10;
            this.ultraSplitter1.SplitterDragCompleted += new Infragistics.Win.Misc.SplitterDragCompletedEventHandler(this.ultraSplitter1_SplitterDragCompleted);
            // 
            // workbookViewCubeBrowser
            // 
            this.workbookViewCubeBrowser.AllowChartExplorer = false;
            this.workbookViewCubeBrowser.AllowEditCommands = false;
            this.workbookViewCubeBrowser.AllowRangeExplorer = false;
            this.workbookViewCubeBrowser.AllowShapeExplorer = false;
            this.workbookViewCubeBrowser.AllowWorkbookDesigner = false;
            this.workbookViewCubeBrowser.AllowWorkbookExplorer = false;
            this.workbookViewCubeBrowser.ContextMenuStrip = this.contextMenuStripCubeBrowserGrid;
            this.workbookViewCubeBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workbookViewCubeBrowser.Location = new System.Drawing.Point(0, 28);
            this.workbookViewCubeBrowser.LockCharts = true;
            this.workbookViewCubeBrowser.Name = "workbookViewCubeBrowser";
            this.workbookViewCubeBrowser.Size = new System.Drawing.Size(970, 686);
            this.workbookViewCubeBrowser.TabIndex = 8;
            this.workbookViewCubeBrowser.WorkbookSetState = resources.GetString("workbookViewCubeBrowser.WorkbookSetState");
            this.workbookViewCubeBrowser.MouseDown += new System.Windows.Forms.MouseEventHandler(this.workbookViewCubeBrowser_MouseDown);
            this.workbookViewCubeBrowser.RangeSelectionChanged += new SpreadsheetGear.Windows.Forms.RangeSelectionChangedEventHandler(this.workbookViewCubeBrowser_RangeSelectionChanged);
            this.workbookViewCubeBrowser.CellBeginEdit += new SpreadsheetGear.Windows.Forms.CellBeginEditEventHandler(this.workbookViewCubeBrowser_CellBeginEdit);
            // 
            // olapBrowserControl
            // 
            this.olapBrowserControl.AllowDrop = true;
            this.olapBrowserControl.AllowMicroCharts = false;
            this.olapBrowserControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.olapBrowserControl.ExcelNames = null;
            this.olapBrowserControl.Location = new System.Drawing.Point(976, 28);
            this.olapBrowserControl.MaxMemberCount = 10000;
            this.olapBrowserControl.Name = "olapBrowserControl";
            this.olapBrowserControl.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.olapBrowserControl.ShowHiddenObjects = true;
            this.olapBrowserControl.Size = new System.Drawing.Size(250, 686);
            this.olapBrowserControl.TabIndex = 9;
            this.olapBrowserControl.WorkbookName = "";
            this.olapBrowserControl.QueryUpdateButtonPressedEvent += new PivotTableControl.QueryUpdateButtonPressedDelegate(this.olapBrowserControl_QueryUpdateButtonPressedEvent);
            this.olapBrowserControl.FormatSeriesEvent += new PivotTableControl.FormatSeriesDelegate(this.olapBrowserControl_FormatSeriesEvent);
            // 
            // CubeBrowserControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.workbookViewCubeBrowser);
            this.Controls.Add(this.ultraSplitter1);
            this.Controls.Add(this.olapBrowserControl);
            this.Controls.Add(this._CubeBrowserControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._CubeBrowserControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._CubeBrowserControl_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._CubeBrowserControl_Toolbars_Dock_Area_Bottom);
            this.Name = "CubeBrowserControl";
            this.Size = new System.Drawing.Size(1226, 714);
            this.Load += new System.EventHandler(this.CubeBrowserControl_Load);
            this.contextMenuStripCubeBrowserGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStripCubeBrowserGrid;
        private System.Windows.Forms.ToolStripMenuItem selectMembersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectSeriesMembersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectCategoriesMembersToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSelectMembers;
        private System.Windows.Forms.ToolStripMenuItem drillDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rollUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetDrillDownListToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorDrillDown;
        private System.Windows.Forms.ToolStripMenuItem runQueryToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorRefresh;
        private System.Windows.Forms.ToolStripMenuItem sortDescendingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sortAscendingToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSort;
        private System.Windows.Forms.ToolStripMenuItem setAsMeasureAxisToolStripMenuItem;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CubeBrowserControl_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CubeBrowserControl_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CubeBrowserControl_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CubeBrowserControl_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.ToolStripMenuItem clearSortToolStripMenuItem;
        private Infragistics.Win.Misc.UltraSplitter ultraSplitter1;
        private PivotTableControl olapBrowserControl;
        private SpreadsheetGear.Windows.Forms.WorkbookViewEx workbookViewCubeBrowser;
        private System.Windows.Forms.ToolStripMenuItem keepMembersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem formatVerticallAxisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem formatHorizontalAxisToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorFormatAxis;
        private System.Windows.Forms.ToolStripMenuItem formatDataSeriesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem formatChartAreaAndPlotAreaToolStripMenuItem;
    }
}
