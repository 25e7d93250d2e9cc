namespace LansaNo
{
	partial class AddinModule
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
			this.adxExcelTaskPanesManager = new AddinExpress.XL.ADXExcelTaskPanesManager(this.components);
			this.adxExcelTaskPaneCubeBrowser = new AddinExpress.XL.ADXExcelTaskPanesCollectionItem(this.components);
			this.adxExcelTaskPaneErrorList = new AddinExpress.XL.ADXExcelTaskPanesCollectionItem(this.components);
			this.adxExcelTaskPaneBuildCube = new AddinExpress.XL.ADXExcelTaskPanesCollectionItem(this.components);
			this.adxExcelTaskPaneTutorial = new AddinExpress.XL.ADXExcelTaskPanesCollectionItem(this.components);
			this.adxRibbonJaldeRix = new AddinExpress.MSO.ADXRibbonTab(this.components);
			this.adxRibbonGroupError = new AddinExpress.MSO.ADXRibbonGroup(this.components);
			this.adxRibbonButtonWarning = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.imageListRibbonIconsLarge = new System.Windows.Forms.ImageList(this.components);
			this.adxRibbonGroupPivotTableOptions = new AddinExpress.MSO.ADXRibbonGroup(this.components);
			this.adxRibbonLabelPivotTableName = new AddinExpress.MSO.ADXRibbonLabel(this.components);
			this.adxRibbonEditBoxPivotTableName = new AddinExpress.MSO.ADXRibbonEditBox(this.components);
			this.adxRibbonSplitButtonOptions = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
			this.adxRibbonMenu1 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
			this.adxRibbonButtonShowDrillDownIndicators = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonChartDefaults = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonPivotTableOptions = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonFormatTable = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonMenuSeparator5 = new AddinExpress.MSO.ADXRibbonMenuSeparator(this.components);
			this.adxRibbonButtonHelp = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.imageListRibbonIconsSmall = new System.Windows.Forms.ImageList(this.components);
			this.adxRibbonButtonAbout = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonDEBUG = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonGroupTable = new AddinExpress.MSO.ADXRibbonGroup(this.components);
			this.adxRibbonSplitButton3 = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
			this.adxRibbonMenu3 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
			this.adxRibbonMenuSeparator2 = new AddinExpress.MSO.ADXRibbonMenuSeparator(this.components);
			this.adxRibbonButtonFromEmbeddedCubeProject = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonFromExistingConnection = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonFromExternalData = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonMenuSeparator1 = new AddinExpress.MSO.ADXRibbonMenuSeparator(this.components);
			this.adxRibbonButtonTableFromCubeFile = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonTableFromAnalysisServicesCube = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonSeparator1 = new AddinExpress.MSO.ADXRibbonSeparator(this.components);
			this.adxRibbonSplitButtonEditPivotTable = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
			this.adxRibbonMenuSelectPivotTable = new AddinExpress.MSO.ADXRibbonMenu(this.components);
			this.adxRibbonButtonSelectPivotTable = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonMenuSeparator4 = new AddinExpress.MSO.ADXRibbonMenuSeparator(this.components);
			this.adxRibbonButtonCopyPivotTable = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonPastePivotTable = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonPastePivotTableAsLinkedPicture = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonDeletePivotTable = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonSwapAxis = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonSeparator2 = new AddinExpress.MSO.ADXRibbonSeparator(this.components);
			this.adxRibbonButtonEditConnections = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonSplitButtonVisualTotals = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
			this.adxRibbonMenu10 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
			this.adxRibbonButtonVisualTotalsOn = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonVisualTotalsOff = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonMenuOptions = new AddinExpress.MSO.ADXRibbonMenu(this.components);
			this.adxRibbonButtonFreezePanes = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonConvertToFormulas = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonClearTable = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonGroupControls = new AddinExpress.MSO.ADXRibbonGroup(this.components);
			this.adxRibbonButtonInsertFilter = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonGroupData = new AddinExpress.MSO.ADXRibbonGroup(this.components);
			this.adxRibbonSplitButtonChangeDatasource = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
			this.adxRibbonMenu8 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
			this.adxRibbonButtonChangeDatasource = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonConnectionProperties = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonSplitButtonRefresh = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
			this.adxRibbonMenu12 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
			this.adxRibbonRefresh = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonRefreshAll = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonMenuSeparator8 = new AddinExpress.MSO.ADXRibbonMenuSeparator(this.components);
			this.adxRibbonButtonAutomaticallyUpdateReportOnLayoutChange = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonUndo = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonRedo = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonGroup1 = new AddinExpress.MSO.ADXRibbonButtonGroup(this.components);
			this.adxRibbonButtonSortDescending = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonSortAscending = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonGroupChart = new AddinExpress.MSO.ADXRibbonGroup(this.components);
			this.adxRibbonSplitButtonAxes = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
			this.adxRibbonMenu7 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
			this.adxRibbonMenuHozAxis = new AddinExpress.MSO.ADXRibbonMenu(this.components);
			this.adxRibbonButtonCategoryAxisHideTicklabels = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonShowCategoryAxisTicklabels = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonFormatHorizontalAxis = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonMenu9 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
			this.adxRibbonButtonFormatVerticalAxis = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonSplitButtonChartType = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
			this.adxRibbonMenuChartType = new AddinExpress.MSO.ADXRibbonMenu(this.components);
			this.adxRibbonButtonChartType = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButton1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonSplitButtonDataLabels = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
			this.adxRibbonMenu6 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
			this.adxRibbonButtonShowDataLabels = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonHideDataLabels = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonSeparator3 = new AddinExpress.MSO.ADXRibbonSeparator(this.components);
			this.adxRibbonSplitButtonGridlines = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
			this.adxRibbonMenu5 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
			this.adxRibbonButtonShowHorizontalGridlines = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonShowVerticalGridlines = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonDialogBoxLauncherFormatChartSeries = new AddinExpress.MSO.ADXRibbonDialogBoxLauncher(this.components);
			this.adxRibbonGroupView = new AddinExpress.MSO.ADXRibbonGroup(this.components);
			this.adxRibbonButtonReportPane = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonGroupCubeProject = new AddinExpress.MSO.ADXRibbonGroup(this.components);
			this.adxRibbonLabelCubeProject = new AddinExpress.MSO.ADXRibbonLabel(this.components);
			this.adxRibbonComboBoxCubeProjects = new AddinExpress.MSO.ADXRibbonComboBox(this.components);
			this.adxRibbonItem1 = new AddinExpress.MSO.ADXRibbonItem(this.components);
			this.adxRibbonSplitButtonEditCube = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
			this.adxRibbonMenu4 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
			this.adxRibbonButtonEditCube = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonBuildCube = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonDeleteCubeProject = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonSplitButtonCreateCube = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
			this.adxRibbonMenu2 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
			this.adxRibbonMenuSeparator3 = new AddinExpress.MSO.ADXRibbonMenuSeparator(this.components);
			this.adxRibbonButtonFromMicrosoftAccess = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonFromExcel = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonFromText = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonMenuSeparator6 = new AddinExpress.MSO.ADXRibbonMenuSeparator(this.components);
			this.adxRibbonButtonFromFromMicrosoftSQLServer = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonButtonFromOracle = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonMenuSeparator9 = new AddinExpress.MSO.ADXRibbonMenuSeparator(this.components);
			this.adxRibbonButtonFromCSVStream = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonMenuSeparator7 = new AddinExpress.MSO.ADXRibbonMenuSeparator(this.components);
			this.adxRibbonButtonFromOthers = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxExcelEvents = new AddinExpress.MSO.ADXExcelAppEvents(this.components);
			this.timerResizeGrid = new System.Windows.Forms.Timer(this.components);
			this.contextMenuStripCubeBrowserGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.selectMembersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectCategoryMembersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.formatCategoryMembersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectColorMembersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparatorSelectors = new System.Windows.Forms.ToolStripSeparator();
			this.drillDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.rollUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.resetDrillDownListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.keepMembersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemExcludeMembers = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparatorNavigation = new System.Windows.Forms.ToolStripSeparator();
			this.insertMicroChartstoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.formatMicroChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectMicroChartChartTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editMicroChartDataSourceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparatorMicroCharts = new System.Windows.Forms.ToolStripSeparator();
			this.formatDataSeriestoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.formatHorizontalAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.formatVerticalAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.formatChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.formatTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.formatLegendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.formatLegendColorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparatorFormat = new System.Windows.Forms.ToolStripSeparator();
			this.sortDescendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sortAscendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearSortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparatorSort = new System.Windows.Forms.ToolStripSeparator();
			this.setAsMeasureAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparatorSetAsMeasureAxisSeperator = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemShowMemberCaptionWithFullPath = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparatorEditReport = new System.Windows.Forms.ToolStripSeparator();
			this.editReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ultraMessageBoxManager1 = new Infragistics.Win.UltraMessageBox.UltraMessageBoxManager(this.components);
			this.timerExecuteTotorialCommand = new System.Windows.Forms.Timer(this.components);
			this.timerSetChartHandlers = new System.Windows.Forms.Timer(this.components);
			this.contextMenuStripCubeBrowserGrid.SuspendLayout();
			// 
			// adxExcelTaskPanesManager
			// 
			this.adxExcelTaskPanesManager.Items.Add(this.adxExcelTaskPaneCubeBrowser);
			this.adxExcelTaskPanesManager.Items.Add(this.adxExcelTaskPaneErrorList);
			this.adxExcelTaskPanesManager.Items.Add(this.adxExcelTaskPaneBuildCube);
			this.adxExcelTaskPanesManager.Items.Add(this.adxExcelTaskPaneTutorial);
			this.adxExcelTaskPanesManager.SetOwner(this);
			// 
			// adxExcelTaskPaneCubeBrowser
			// 
			this.adxExcelTaskPaneCubeBrowser.AllowedDropPositions = ((AddinExpress.XL.ADXExcelAllowedDropPositions)((AddinExpress.XL.ADXExcelAllowedDropPositions.Top | AddinExpress.XL.ADXExcelAllowedDropPositions.Bottom)));
			this.adxExcelTaskPaneCubeBrowser.Position = AddinExpress.XL.ADXExcelTaskPanePosition.Top;
			this.adxExcelTaskPaneCubeBrowser.TaskPaneClassName = "LansaNo.CubeBrowserTaskPane";
			// 
			// adxExcelTaskPaneErrorList
			// 
			this.adxExcelTaskPaneErrorList.AllowedDropPositions = ((AddinExpress.XL.ADXExcelAllowedDropPositions)((AddinExpress.XL.ADXExcelAllowedDropPositions.Right | AddinExpress.XL.ADXExcelAllowedDropPositions.Left)));
			this.adxExcelTaskPaneErrorList.AlwaysShowHeader = true;
			this.adxExcelTaskPaneErrorList.CloseButton = true;
			this.adxExcelTaskPaneErrorList.Position = AddinExpress.XL.ADXExcelTaskPanePosition.Left;
			this.adxExcelTaskPaneErrorList.TaskPaneClassName = "LansaNo.ErrorListTaskPane";
			// 
			// adxExcelTaskPaneBuildCube
			// 
			this.adxExcelTaskPaneBuildCube.AllowedDropPositions = AddinExpress.XL.ADXExcelAllowedDropPositions.Right;
			this.adxExcelTaskPaneBuildCube.Position = AddinExpress.XL.ADXExcelTaskPanePosition.Right;
			this.adxExcelTaskPaneBuildCube.Splitter = AddinExpress.XL.ADXExcelSplitter.None;
			this.adxExcelTaskPaneBuildCube.TaskPaneClassName = "LansaNo.BuildCubesTaskPane";
			// 
			// adxExcelTaskPaneTutorial
			// 
			this.adxExcelTaskPaneTutorial.AllowedDropPositions = AddinExpress.XL.ADXExcelAllowedDropPositions.Left;
			this.adxExcelTaskPaneTutorial.Position = AddinExpress.XL.ADXExcelTaskPanePosition.Left;
			this.adxExcelTaskPaneTutorial.TaskPaneClassName = "LansaNo.TutorialTaskPane";
			
			// 
			// adxRibbonJaldeRix
			// 
			this.adxRibbonJaldeRix.Caption = "MeldeTra Dimensions";
			this.adxRibbonJaldeRix.Controls.Add(this.adxRibbonGroupError);
			this.adxRibbonJaldeRix.Controls.Add(this.adxRibbonGroupPivotTableOptions);
			this.adxRibbonJaldeRix.Controls.Add(this.adxRibbonGroupTable);
			this.adxRibbonJaldeRix.Controls.Add(this.adxRibbonGroupControls);
			this.adxRibbonJaldeRix.Controls.Add(this.adxRibbonGroupData);
			this.adxRibbonJaldeRix.Controls.Add(this.adxRibbonGroupChart);
			this.adxRibbonJaldeRix.Controls.Add(this.adxRibbonGroupView);
			this.adxRibbonJaldeRix.Controls.Add(this.adxRibbonGroupCubeProject);
			this.adxRibbonJaldeRix.Id = "adxRibbonTab_6bf5db4f0cb1441388ee2b62824944e5";
			this.adxRibbonJaldeRix.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonGroupError
			// 
			this.adxRibbonGroupError.Caption = "WARNING";
			this.adxRibbonGroupError.Controls.Add(this.adxRibbonButtonWarning);
			this.adxRibbonGroupError.Id = "adxRibbonGroup_e068bdff2d81407f9512f228b88183a5";
			this.adxRibbonGroupError.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonGroupError.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonWarning
			// 
			this.adxRibbonButtonWarning.Caption = "Compatibility Mode!";
			this.adxRibbonButtonWarning.Id = "adxRibbonButton_7a57a81f030e4fd9ab336b1d0f24e145";
			this.adxRibbonButtonWarning.Image = 19;
			this.adxRibbonButtonWarning.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonWarning.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonWarning.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonWarning.ScreenTip = "Compatibility Mode!";
			this.adxRibbonButtonWarning.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonButtonWarning.SuperTip = "MeldeTra Dimensions only supports workbooks in the Excel 2007/2010 format (xlsx" +
				"). Create a new workbook -or- save the existing workbook in the Excel 2007/2010 f" +
				"ormat (xlsx) and open Excel again.";
			this.adxRibbonButtonWarning.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonWarning_OnClick);
			// 
			// imageListRibbonIconsLarge
			// 
			this.imageListRibbonIconsLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListRibbonIconsLarge.ImageStream")));
			this.imageListRibbonIconsLarge.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListRibbonIconsLarge.Images.SetKeyName(0, "cube_yellow.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(1, "Refresh BW 32x32.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(2, "ShowDrillDownIndicators.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(3, "Columns Stacked 32x32.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(4, "ShowDataLabels32x32.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(5, "ShowDataLabelsNone32x32.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(6, "ShowHorizontalGridlines32x32.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(7, "ShowVerticalGridlines32x32.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(8, "VisualTotalsOff32x32.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(9, "VisualTotalsOn32x32.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(10, "ShowReportPane.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(11, "ClearSheet32x32 V2.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(12, "PivotTable.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(13, "PivotTable2.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(14, "PivotTableSelect.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(15, "NewCubeFromDatabase.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(16, "NewTableFromCube.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(17, "ChangeDatasource.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(18, "AutomaticChartPicker.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(19, "warning32x32.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(20, "Filter32x32.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(21, "NewCubeFromText.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(22, "NewCubeFromAccess.png");
			this.imageListRibbonIconsLarge.Images.SetKeyName(23, "NewCubeFromExcel.png");
			// 
			// adxRibbonGroupPivotTableOptions
			// 
			this.adxRibbonGroupPivotTableOptions.Caption = "&Options";
			this.adxRibbonGroupPivotTableOptions.Controls.Add(this.adxRibbonLabelPivotTableName);
			this.adxRibbonGroupPivotTableOptions.Controls.Add(this.adxRibbonEditBoxPivotTableName);
			this.adxRibbonGroupPivotTableOptions.Controls.Add(this.adxRibbonSplitButtonOptions);
			this.adxRibbonGroupPivotTableOptions.Id = "adxRibbonGroup_122bbd53e7d44364ac352aeaf414a77a";
			this.adxRibbonGroupPivotTableOptions.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonGroupPivotTableOptions.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonLabelPivotTableName
			// 
			this.adxRibbonLabelPivotTableName.Caption = "&VisualTable Name:";
			this.adxRibbonLabelPivotTableName.Id = "adxRibbonLabel_dfac52585acd4a3898a29bef9d6837db";
			this.adxRibbonLabelPivotTableName.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonEditBoxPivotTableName
			// 
			this.adxRibbonEditBoxPivotTableName.Id = "adxRibbonEditBox_9fe1bf5667954b039a8d57dc3ce5fa7e";
			this.adxRibbonEditBoxPivotTableName.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonEditBoxPivotTableName.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonEditBoxPivotTableName.ShowCaption = false;
			this.adxRibbonEditBoxPivotTableName.SizeString = "XXXXXXXXXXXXXXX";
			this.adxRibbonEditBoxPivotTableName.OnChange += new AddinExpress.MSO.ADXRibbonOnActionChange_EventHandler(this.adxRibbonEditBoxPivotTableName_OnChange);
			// 
			// adxRibbonSplitButtonOptions
			// 
			this.adxRibbonSplitButtonOptions.Caption = "&Options";
			this.adxRibbonSplitButtonOptions.Controls.Add(this.adxRibbonMenu1);
			this.adxRibbonSplitButtonOptions.Id = "adxRibbonSplitButton_997c8dc26853407d9f49a4f26d36b4d6";
			this.adxRibbonSplitButtonOptions.Image = 15;
			this.adxRibbonSplitButtonOptions.ImageList = this.imageListRibbonIconsSmall;
			this.adxRibbonSplitButtonOptions.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonSplitButtonOptions.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonSplitButtonOptions.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonSplitButtonOptions_OnClick);
			// 
			// adxRibbonMenu1
			// 
			this.adxRibbonMenu1.Caption = "Options";
			this.adxRibbonMenu1.Controls.Add(this.adxRibbonButtonShowDrillDownIndicators);
			this.adxRibbonMenu1.Controls.Add(this.adxRibbonButtonChartDefaults);
			this.adxRibbonMenu1.Controls.Add(this.adxRibbonButtonPivotTableOptions);
			this.adxRibbonMenu1.Controls.Add(this.adxRibbonButtonFormatTable);
			this.adxRibbonMenu1.Controls.Add(this.adxRibbonMenuSeparator5);
			this.adxRibbonMenu1.Controls.Add(this.adxRibbonButtonHelp);
			this.adxRibbonMenu1.Controls.Add(this.adxRibbonButtonAbout);
			this.adxRibbonMenu1.Controls.Add(this.adxRibbonButtonDEBUG);
			this.adxRibbonMenu1.Id = "adxRibbonMenu_accf515ac0154d6fb3ff1991140a3c28";
			this.adxRibbonMenu1.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonMenu1.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonShowDrillDownIndicators
			// 
			this.adxRibbonButtonShowDrillDownIndicators.Caption = "Show &DrillDown Indicator";
			this.adxRibbonButtonShowDrillDownIndicators.Id = "adxRibbonButton_f7c55575cdf44c9aae2519ce6ad8cc81";
			this.adxRibbonButtonShowDrillDownIndicators.Image = 2;
			this.adxRibbonButtonShowDrillDownIndicators.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonShowDrillDownIndicators.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonShowDrillDownIndicators.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonShowDrillDownIndicators.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonButtonShowDrillDownIndicators.ToggleButton = true;
			this.adxRibbonButtonShowDrillDownIndicators.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonShowDrillDownIndicators_OnClick);
			// 
			// adxRibbonButtonChartDefaults
			// 
			this.adxRibbonButtonChartDefaults.Caption = "&Chart Defaults...";
			this.adxRibbonButtonChartDefaults.Id = "adxRibbonButton_9be1ef2bafa449a7bfbe62670c7206ac";
			this.adxRibbonButtonChartDefaults.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonChartDefaults.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonChartDefaults.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonChartDefaults_OnClick);
			// 
			// adxRibbonButtonPivotTableOptions
			// 
			this.adxRibbonButtonPivotTableOptions.Caption = "&VisualTable Options...";
			this.adxRibbonButtonPivotTableOptions.Id = "adxRibbonButton_1eedccdff1f14c7a97989253307f5b50";
			this.adxRibbonButtonPivotTableOptions.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonPivotTableOptions.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonPivotTableOptions.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonPivotTableOptions_OnClick);
			// 
			// adxRibbonButtonFormatTable
			// 
			this.adxRibbonButtonFormatTable.Caption = "Format &Table...";
			this.adxRibbonButtonFormatTable.Id = "adxRibbonButton_d5f281468300425db7c54f2fc76fd635";
			this.adxRibbonButtonFormatTable.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonFormatTable.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonFormatTable.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonFormatTable_OnClick);
			// 
			// adxRibbonMenuSeparator5
			// 
			this.adxRibbonMenuSeparator5.Caption = "Help";
			this.adxRibbonMenuSeparator5.Id = "adxRibbonMenuSeparator_9e2c9125ac8141bfa864f715eec7302f";
			this.adxRibbonMenuSeparator5.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonHelp
			// 
			this.adxRibbonButtonHelp.Caption = "&Help...";
			this.adxRibbonButtonHelp.Id = "adxRibbonButton_6b6bd7b32ae4447c9d841cbefcaeee24";
			this.adxRibbonButtonHelp.Image = 18;
			this.adxRibbonButtonHelp.ImageList = this.imageListRibbonIconsSmall;
			this.adxRibbonButtonHelp.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonHelp.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonHelp.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonHelp_OnClick);
			// 
			// imageListRibbonIconsSmall
			// 
			this.imageListRibbonIconsSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListRibbonIconsSmall.ImageStream")));
			this.imageListRibbonIconsSmall.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListRibbonIconsSmall.Images.SetKeyName(0, "UndoBW2.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(1, "RedoBW2.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(2, "ShowHorGridlines.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(3, "ShowVerGridlines.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(4, "SortAscSmall.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(5, "SortDescSmall.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(6, "CubeSmall3.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(7, "VisualTotals.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(8, "FreezePanes16x16.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(9, "cube_build.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(10, "cube_structure.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(11, "CovertToFormulas.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(12, "PivotTable 16X16.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(13, "Refresh BW 16x16.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(14, "PivotTableLinkedPicture.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(15, "Properties.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(16, "CubeSmall4.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(17, "delete3.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(18, "help2.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(19, "FillNames.png");
			this.imageListRibbonIconsSmall.Images.SetKeyName(20, "UnPivot.png");
			// 
			// adxRibbonButtonAbout
			// 
			this.adxRibbonButtonAbout.Caption = "&About...";
			this.adxRibbonButtonAbout.Id = "adxRibbonButton_afce94568e9542d98364827ce4a5d3d1";
			this.adxRibbonButtonAbout.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonAbout.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonAbout.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonAbout_OnClick);
			// 
			// adxRibbonButtonDEBUG
			// 
			this.adxRibbonButtonDEBUG.Caption = "DEBUG";
			this.adxRibbonButtonDEBUG.Id = "adxRibbonButton_90d72fdfd8c6456bab5fe183a5779044";
			this.adxRibbonButtonDEBUG.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonDEBUG.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonDEBUG.Visible = false;
			this.adxRibbonButtonDEBUG.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonDEBUG_OnClick);
			// 
			// adxRibbonGroupTable
			// 
			this.adxRibbonGroupTable.Caption = "Visual&Table and Chart";
			this.adxRibbonGroupTable.Controls.Add(this.adxRibbonSplitButton3);
			this.adxRibbonGroupTable.Controls.Add(this.adxRibbonSeparator1);
			this.adxRibbonGroupTable.Controls.Add(this.adxRibbonSplitButtonEditPivotTable);
			this.adxRibbonGroupTable.Controls.Add(this.adxRibbonButtonSwapAxis);
			this.adxRibbonGroupTable.Controls.Add(this.adxRibbonSeparator2);
			this.adxRibbonGroupTable.Controls.Add(this.adxRibbonButtonEditConnections);
			this.adxRibbonGroupTable.Controls.Add(this.adxRibbonSplitButtonVisualTotals);
			this.adxRibbonGroupTable.Controls.Add(this.adxRibbonMenuOptions);
			this.adxRibbonGroupTable.Id = "adxRibbonGroup_639cef470754483a82498debd2980fd4";
			this.adxRibbonGroupTable.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonGroupTable.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonSplitButton3
			// 
			this.adxRibbonSplitButton3.Caption = "&Insert";
			this.adxRibbonSplitButton3.Controls.Add(this.adxRibbonMenu3);
			this.adxRibbonSplitButton3.Id = "adxRibbonSplitButton_b7b789c8614043758b8e45d08af59d63";
			this.adxRibbonSplitButton3.Image = 12;
			this.adxRibbonSplitButton3.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonSplitButton3.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonSplitButton3.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonSplitButton3.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			
			// 
			// adxRibbonMenu3
			// 
			this.adxRibbonMenu3.Caption = "Table From Cube";
			this.adxRibbonMenu3.Controls.Add(this.adxRibbonMenuSeparator2);
			this.adxRibbonMenu3.Controls.Add(this.adxRibbonButtonFromEmbeddedCubeProject);
			this.adxRibbonMenu3.Controls.Add(this.adxRibbonButtonFromExistingConnection);
			this.adxRibbonMenu3.Controls.Add(this.adxRibbonButtonFromExternalData);
			this.adxRibbonMenu3.Controls.Add(this.adxRibbonMenuSeparator1);
			this.adxRibbonMenu3.Controls.Add(this.adxRibbonButtonTableFromCubeFile);
			this.adxRibbonMenu3.Controls.Add(this.adxRibbonButtonTableFromAnalysisServicesCube);
			this.adxRibbonMenu3.Id = "adxRibbonMenu_794c7ea503584697a95479c779ea251b";
			this.adxRibbonMenu3.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonMenu3.ItemSize = AddinExpress.MSO.ADXRibbonXItemSize.largeItem;
			this.adxRibbonMenu3.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonMenuSeparator2
			// 
			this.adxRibbonMenuSeparator2.Caption = "Insert VisualTable or Chart From Connection";
			this.adxRibbonMenuSeparator2.Id = "adxRibbonMenuSeparator_180550d06f3b4e71984597f05408d778";
			this.adxRibbonMenuSeparator2.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonFromEmbeddedCubeProject
			// 
			this.adxRibbonButtonFromEmbeddedCubeProject.Caption = "From &Embedded Cube Connection";
			this.adxRibbonButtonFromEmbeddedCubeProject.Description = "Create a connection to the embedded Cube Project. Import Data into Excel as VisualT" +
				"able report.";
			this.adxRibbonButtonFromEmbeddedCubeProject.Id = "adxRibbonButton_5f7d9550e355425294356aac1de9ba0c";
			this.adxRibbonButtonFromEmbeddedCubeProject.Image = 16;
			this.adxRibbonButtonFromEmbeddedCubeProject.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonFromEmbeddedCubeProject.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonFromEmbeddedCubeProject.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonFromEmbeddedCubeProject.Visible = false;
			this.adxRibbonButtonFromEmbeddedCubeProject.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonFromEmbeddedCubeProject_OnClick);
			// 
			// adxRibbonButtonFromExistingConnection
			// 
			this.adxRibbonButtonFromExistingConnection.Caption = "From Workbook &Connection";
			this.adxRibbonButtonFromExistingConnection.Description = "Create a cube from an existing connection. Import Data into Excel as VisualTable re" +
				"port.";
			this.adxRibbonButtonFromExistingConnection.Id = "adxRibbonButton_bb9742bef0d34c25b92448b53e45c491";
			this.adxRibbonButtonFromExistingConnection.Image = 16;
			this.adxRibbonButtonFromExistingConnection.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonFromExistingConnection.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonFromExistingConnection.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonFromExistingConnection.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonFromExistingConnection_OnClick);
			// 
			// adxRibbonButtonFromExternalData
			// 
			this.adxRibbonButtonFromExternalData.Caption = "Insert VisualTable or Chart from New Cube";
			this.adxRibbonButtonFromExternalData.Description = "Create a an embedded Cube Project. Import Data into Excel as VisualTable report.";
			this.adxRibbonButtonFromExternalData.Id = "adxRibbonButton_7ff2751f66874e7a92dc27669134858b";
			this.adxRibbonButtonFromExternalData.Image = 16;
			this.adxRibbonButtonFromExternalData.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonFromExternalData.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonFromExternalData.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonFromExternalData.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonFromExternalData_OnClick);
			// 
			// adxRibbonMenuSeparator1
			// 
			this.adxRibbonMenuSeparator1.Caption = "Insert VisualTable or Chart from Analysis Services";
			this.adxRibbonMenuSeparator1.Id = "adxRibbonMenuSeparator_11711dc46c0440258fc04b1d89f56e69";
			this.adxRibbonMenuSeparator1.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonTableFromCubeFile
			// 
			this.adxRibbonButtonTableFromCubeFile.Caption = "From Cube &File";
			this.adxRibbonButtonTableFromCubeFile.Description = "Create a connection to a Microsoft Analysis Services cube file. Import Data into Ex" +
				"cel as VisualTable report.";
			this.adxRibbonButtonTableFromCubeFile.Id = "adxRibbonButton_9c2b90c2f4ab40eb90aff5352fc99880";
			this.adxRibbonButtonTableFromCubeFile.Image = 16;
			this.adxRibbonButtonTableFromCubeFile.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonTableFromCubeFile.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonTableFromCubeFile.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonTableFromCubeFile.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonTableFromCubeFile_OnClick);
			// 
			// adxRibbonButtonTableFromAnalysisServicesCube
			// 
			this.adxRibbonButtonTableFromAnalysisServicesCube.Caption = "From Analysis Services &Cube";
			this.adxRibbonButtonTableFromAnalysisServicesCube.Description = "Create a connection to a Microsoft Analysis Services cube. Import Data into Excel" +
				" as VisualTable report.";
			this.adxRibbonButtonTableFromAnalysisServicesCube.Id = "adxRibbonButton_eeb601020bb947dda0e807bdae9c69d6";
			this.adxRibbonButtonTableFromAnalysisServicesCube.Image = 16;
			this.adxRibbonButtonTableFromAnalysisServicesCube.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonTableFromAnalysisServicesCube.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonTableFromAnalysisServicesCube.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonTableFromAnalysisServicesCube.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonTableFromAnalysisServicesCube_OnClick);
			// 
			// adxRibbonSeparator1
			// 
			this.adxRibbonSeparator1.Id = "adxRibbonSeparator_14a490de65984bb89f51fa312883f115";
			this.adxRibbonSeparator1.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonSplitButtonEditPivotTable
			// 
			this.adxRibbonSplitButtonEditPivotTable.Caption = "&Edit";
			this.adxRibbonSplitButtonEditPivotTable.Controls.Add(this.adxRibbonMenuSelectPivotTable);
			this.adxRibbonSplitButtonEditPivotTable.Id = "adxRibbonSplitButton_4a9e4d2f0d154b8496b0dee49307c6cd";
			this.adxRibbonSplitButtonEditPivotTable.Image = 14;
			this.adxRibbonSplitButtonEditPivotTable.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonSplitButtonEditPivotTable.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonSplitButtonEditPivotTable.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonSplitButtonEditPivotTable.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonSplitButtonEditPivotTable.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonSplitButtonEditPivotTable_OnClick);
			// 
			// adxRibbonMenuSelectPivotTable
			// 
			this.adxRibbonMenuSelectPivotTable.Caption = "Select VisualTable";
			this.adxRibbonMenuSelectPivotTable.Controls.Add(this.adxRibbonButtonSelectPivotTable);
			this.adxRibbonMenuSelectPivotTable.Controls.Add(this.adxRibbonMenuSeparator4);
			this.adxRibbonMenuSelectPivotTable.Controls.Add(this.adxRibbonButtonCopyPivotTable);
			this.adxRibbonMenuSelectPivotTable.Controls.Add(this.adxRibbonButtonPastePivotTable);
			this.adxRibbonMenuSelectPivotTable.Controls.Add(this.adxRibbonButtonPastePivotTableAsLinkedPicture);
			this.adxRibbonMenuSelectPivotTable.Controls.Add(this.adxRibbonButtonDeletePivotTable);
			this.adxRibbonMenuSelectPivotTable.Id = "adxRibbonMenu_862f7abb95f64b63a0fa0e2da8a2dd13";
			this.adxRibbonMenuSelectPivotTable.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonMenuSelectPivotTable.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonSelectPivotTable
			// 
			this.adxRibbonButtonSelectPivotTable.Caption = "&Select VisualTable";
			this.adxRibbonButtonSelectPivotTable.Id = "adxRibbonButton_0be4971cdeb34aaabf231612685fdbbc";
			this.adxRibbonButtonSelectPivotTable.Image = 12;
			this.adxRibbonButtonSelectPivotTable.ImageList = this.imageListRibbonIconsSmall;
			this.adxRibbonButtonSelectPivotTable.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonSelectPivotTable.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonSelectPivotTable.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonSelectPivotTable_OnClick);
			// 
			// adxRibbonMenuSeparator4
			// 
			this.adxRibbonMenuSeparator4.Caption = "Edit VisualTable";
			this.adxRibbonMenuSeparator4.Id = "adxRibbonMenuSeparator_d78c5d203eab427bab446e8316484f03";
			this.adxRibbonMenuSeparator4.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonCopyPivotTable
			// 
			this.adxRibbonButtonCopyPivotTable.Caption = "&Copy VisualTable";
			this.adxRibbonButtonCopyPivotTable.Id = "adxRibbonButton_bcadd393242247c3895ddccf2e4d3550";
			this.adxRibbonButtonCopyPivotTable.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonCopyPivotTable.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonCopyPivotTable.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonCopyPivotTable_OnClick);
			// 
			// adxRibbonButtonPastePivotTable
			// 
			this.adxRibbonButtonPastePivotTable.Caption = "&Paste VisualTable";
			this.adxRibbonButtonPastePivotTable.Id = "adxRibbonButton_594a2d02d3cb4f40a6e1de87274342bb";
			this.adxRibbonButtonPastePivotTable.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonPastePivotTable.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonPastePivotTable.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonPastePivotTable_OnClick);
			// 
			// adxRibbonButtonPastePivotTableAsLinkedPicture
			// 
			this.adxRibbonButtonPastePivotTableAsLinkedPicture.Caption = "Paste VisualTable As &Linked Picture";
			this.adxRibbonButtonPastePivotTableAsLinkedPicture.Id = "adxRibbonButton_6ca2704f1d844ddf828b80678150bdd1";
			this.adxRibbonButtonPastePivotTableAsLinkedPicture.Image = 14;
			this.adxRibbonButtonPastePivotTableAsLinkedPicture.ImageList = this.imageListRibbonIconsSmall;
			this.adxRibbonButtonPastePivotTableAsLinkedPicture.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonPastePivotTableAsLinkedPicture.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonPastePivotTableAsLinkedPicture.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonPastePivotTableAsLinkedPicture_OnClick);
			// 
			// adxRibbonButtonDeletePivotTable
			// 
			this.adxRibbonButtonDeletePivotTable.Caption = "&Delete VisualTable";
			this.adxRibbonButtonDeletePivotTable.Id = "adxRibbonButton_ad570cc5407f4543a1c9fd3e38945c18";
			this.adxRibbonButtonDeletePivotTable.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonDeletePivotTable.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonDeletePivotTable.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonDeletePivotTable_OnClick);
			// 
			// adxRibbonButtonSwapAxis
			// 
			this.adxRibbonButtonSwapAxis.Caption = "&Swap Axes";
			this.adxRibbonButtonSwapAxis.Id = "adxRibbonButton_d16ec45b415a4d7bb4781e62e6abef3d";
			this.adxRibbonButtonSwapAxis.Image = 13;
			this.adxRibbonButtonSwapAxis.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonSwapAxis.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonSwapAxis.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonSwapAxis.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonButtonSwapAxis.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonSwapAxis_OnClick);
			// 
			// adxRibbonSeparator2
			// 
			this.adxRibbonSeparator2.Id = "adxRibbonSeparator_4256f694c0414a35ae15804c2a2b931b";
			this.adxRibbonSeparator2.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonEditConnections
			// 
			this.adxRibbonButtonEditConnections.Caption = "&Connections";
			this.adxRibbonButtonEditConnections.Description = "Edit Workbook Connections";
			this.adxRibbonButtonEditConnections.Id = "adxRibbonButton_a62155cead594c0e96d8e2796c943d3a";
			this.adxRibbonButtonEditConnections.Image = 6;
			this.adxRibbonButtonEditConnections.ImageList = this.imageListRibbonIconsSmall;
			this.adxRibbonButtonEditConnections.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonEditConnections.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonEditConnections.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonEditConnections_OnClick);
			// 
			// adxRibbonSplitButtonVisualTotals
			// 
			this.adxRibbonSplitButtonVisualTotals.Caption = "&Visual Totals";
			this.adxRibbonSplitButtonVisualTotals.Controls.Add(this.adxRibbonMenu10);
			this.adxRibbonSplitButtonVisualTotals.Id = "adxRibbonSplitButton_e10005f29bd24f1fab405f49b3c7cbec";
			this.adxRibbonSplitButtonVisualTotals.Image = 7;
			this.adxRibbonSplitButtonVisualTotals.ImageList = this.imageListRibbonIconsSmall;
			this.adxRibbonSplitButtonVisualTotals.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonSplitButtonVisualTotals.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonMenu10
			// 
			this.adxRibbonMenu10.Caption = "adxRibbonMenu10";
			this.adxRibbonMenu10.Controls.Add(this.adxRibbonButtonVisualTotalsOn);
			this.adxRibbonMenu10.Controls.Add(this.adxRibbonButtonVisualTotalsOff);
			this.adxRibbonMenu10.Id = "adxRibbonMenu_2af72f66d0774ef9a54d210c6c60551e";
			this.adxRibbonMenu10.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonMenu10.ItemSize = AddinExpress.MSO.ADXRibbonXItemSize.largeItem;
			this.adxRibbonMenu10.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonVisualTotalsOn
			// 
			this.adxRibbonButtonVisualTotalsOn.Caption = "Visual Totals &On";
			this.adxRibbonButtonVisualTotalsOn.Description = "Include filtered items in totals";
			this.adxRibbonButtonVisualTotalsOn.Id = "adxRibbonButton_394fd6b4e2ae41b3bf087b52882374d4";
			this.adxRibbonButtonVisualTotalsOn.Image = 9;
			this.adxRibbonButtonVisualTotalsOn.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonVisualTotalsOn.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonVisualTotalsOn.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonVisualTotalsOn.ShowCaption = false;
			this.adxRibbonButtonVisualTotalsOn.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonButtonVisualTotalsOn.ToggleButton = true;
			this.adxRibbonButtonVisualTotalsOn.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonVisualTotals_OnClick);
			// 
			// adxRibbonButtonVisualTotalsOff
			// 
			this.adxRibbonButtonVisualTotalsOff.Caption = "Visual Totals O&ff";
			this.adxRibbonButtonVisualTotalsOff.Description = "Dont include filtered items in totals";
			this.adxRibbonButtonVisualTotalsOff.Id = "adxRibbonButton_272ba6754034422ea4be71044f172220";
			this.adxRibbonButtonVisualTotalsOff.Image = 8;
			this.adxRibbonButtonVisualTotalsOff.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonVisualTotalsOff.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonVisualTotalsOff.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonVisualTotalsOff.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonButtonVisualTotalsOff.ToggleButton = true;
			this.adxRibbonButtonVisualTotalsOff.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonVisualTotalsOff_OnClick);
			// 
			// adxRibbonMenuOptions
			// 
			this.adxRibbonMenuOptions.Caption = "&Tools";
			this.adxRibbonMenuOptions.Controls.Add(this.adxRibbonButtonFreezePanes);
			this.adxRibbonMenuOptions.Controls.Add(this.adxRibbonButtonConvertToFormulas);
			this.adxRibbonMenuOptions.Controls.Add(this.adxRibbonButtonClearTable);
			this.adxRibbonMenuOptions.Id = "adxRibbonMenu_782d56bf7a594998bc0f3e999e35f347";
			this.adxRibbonMenuOptions.Image = 12;
			this.adxRibbonMenuOptions.ImageList = this.imageListRibbonIconsSmall;
			this.adxRibbonMenuOptions.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonMenuOptions.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonFreezePanes
			// 
			this.adxRibbonButtonFreezePanes.Caption = "Freeze &Panes";
			this.adxRibbonButtonFreezePanes.Id = "adxRibbonButton_447872fc66e7492bbfb7de9b04ba2005";
			this.adxRibbonButtonFreezePanes.Image = 8;
			this.adxRibbonButtonFreezePanes.ImageList = this.imageListRibbonIconsSmall;
			this.adxRibbonButtonFreezePanes.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonFreezePanes.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonFreezePanes.ToggleButton = true;
			this.adxRibbonButtonFreezePanes.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonFreezePanes_OnClick);
			// 
			// adxRibbonButtonConvertToFormulas
			// 
			this.adxRibbonButtonConvertToFormulas.Caption = "&Convert To Formulas";
			this.adxRibbonButtonConvertToFormulas.Id = "adxRibbonButton_2ac4c7ee740d41e586ce213b0f54ba31";
			this.adxRibbonButtonConvertToFormulas.Image = 11;
			this.adxRibbonButtonConvertToFormulas.ImageList = this.imageListRibbonIconsSmall;
			this.adxRibbonButtonConvertToFormulas.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonConvertToFormulas.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonConvertToFormulas.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonConvertToFormulas_OnClick);
			// 
			// adxRibbonButtonClearTable
			// 
			this.adxRibbonButtonClearTable.Caption = "&Clear Report";
			this.adxRibbonButtonClearTable.Id = "adxRibbonButton_991d202675cd41feb0592552c4f2f162";
			this.adxRibbonButtonClearTable.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonClearTable.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonClearTable.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonClearTable.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonButtonClearTable.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonClearTable_OnClick);
			// 
			// adxRibbonGroupControls
			// 
			this.adxRibbonGroupControls.Caption = "&Filter";
			this.adxRibbonGroupControls.Controls.Add(this.adxRibbonButtonInsertFilter);
			this.adxRibbonGroupControls.Id = "adxRibbonGroup_11bb6edddadf4474b81543b7190421d6";
			this.adxRibbonGroupControls.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonGroupControls.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonInsertFilter
			// 
			this.adxRibbonButtonInsertFilter.Caption = "&Insert";
			this.adxRibbonButtonInsertFilter.Id = "adxRibbonButton_5ea682ed75f2425b85096f64555129a3";
			this.adxRibbonButtonInsertFilter.Image = 20;
			this.adxRibbonButtonInsertFilter.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonInsertFilter.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonInsertFilter.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonInsertFilter.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonButtonInsertFilter.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonInsertFilter_OnClick);
			// 
			// adxRibbonGroupData
			// 
			this.adxRibbonGroupData.Caption = "&Data";
			this.adxRibbonGroupData.Controls.Add(this.adxRibbonSplitButtonChangeDatasource);
			this.adxRibbonGroupData.Controls.Add(this.adxRibbonSplitButtonRefresh);
			this.adxRibbonGroupData.Controls.Add(this.adxRibbonButtonUndo);
			this.adxRibbonGroupData.Controls.Add(this.adxRibbonButtonRedo);
			this.adxRibbonGroupData.Controls.Add(this.adxRibbonButtonGroup1);
			this.adxRibbonGroupData.Id = "adxRibbonGroup_3321f1ad86b64e5bb92b488048a4e189";
			this.adxRibbonGroupData.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonGroupData.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonSplitButtonChangeDatasource
			// 
			this.adxRibbonSplitButtonChangeDatasource.Caption = "&Data Source";
			this.adxRibbonSplitButtonChangeDatasource.Controls.Add(this.adxRibbonMenu8);
			this.adxRibbonSplitButtonChangeDatasource.Id = "adxRibbonSplitButton_e83ac6ddb6724acd890dd0b720ac2d84";
			this.adxRibbonSplitButtonChangeDatasource.Image = 17;
			this.adxRibbonSplitButtonChangeDatasource.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonSplitButtonChangeDatasource.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonSplitButtonChangeDatasource.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonSplitButtonChangeDatasource.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonSplitButtonChangeDatasource.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonSplitButtonChangeDatasource_OnClick);
			// 
			// adxRibbonMenu8
			// 
			this.adxRibbonMenu8.Caption = "Chage Data Source";
			this.adxRibbonMenu8.Controls.Add(this.adxRibbonButtonChangeDatasource);
			this.adxRibbonMenu8.Controls.Add(this.adxRibbonButtonConnectionProperties);
			this.adxRibbonMenu8.Id = "adxRibbonMenu_99ec030c9a7146ea959b3fd27e08bc72";
			this.adxRibbonMenu8.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonMenu8.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonChangeDatasource
			// 
			this.adxRibbonButtonChangeDatasource.Caption = "Change &Data Source...";
			this.adxRibbonButtonChangeDatasource.Id = "adxRibbonButton_198132ee2bd14f8591ab590ff4e36eac";
			this.adxRibbonButtonChangeDatasource.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonChangeDatasource.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonChangeDatasource.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonChangeDatasource_OnClick);
			// 
			// adxRibbonButtonConnectionProperties
			// 
			this.adxRibbonButtonConnectionProperties.Caption = "Connection &Properties...";
			this.adxRibbonButtonConnectionProperties.Id = "adxRibbonButton_43623dda987a4f4ab42709bdaa74eb5d";
			this.adxRibbonButtonConnectionProperties.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonConnectionProperties.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonConnectionProperties.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonConnectionProperties_OnClick);
			// 
			// adxRibbonSplitButtonRefresh
			// 
			this.adxRibbonSplitButtonRefresh.Caption = "&Refresh";
			this.adxRibbonSplitButtonRefresh.Controls.Add(this.adxRibbonMenu12);
			this.adxRibbonSplitButtonRefresh.Id = "adxRibbonSplitButton_7d3560675fc24d5ba7ba53e87ad4c76b";
			this.adxRibbonSplitButtonRefresh.Image = 1;
			this.adxRibbonSplitButtonRefresh.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonSplitButtonRefresh.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonSplitButtonRefresh.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonSplitButtonRefresh.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonSplitButtonRefresh.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonSplitButtonRefresh_OnClick);
			// 
			// adxRibbonMenu12
			// 
			this.adxRibbonMenu12.Caption = "Refresh";
			this.adxRibbonMenu12.Controls.Add(this.adxRibbonRefresh);
			this.adxRibbonMenu12.Controls.Add(this.adxRibbonButtonRefreshAll);
			this.adxRibbonMenu12.Controls.Add(this.adxRibbonMenuSeparator8);
			this.adxRibbonMenu12.Controls.Add(this.adxRibbonButtonAutomaticallyUpdateReportOnLayoutChange);
			this.adxRibbonMenu12.Id = "adxRibbonMenu_eeb82104a794429ba75502fac85b10d8";
			this.adxRibbonMenu12.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonMenu12.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonMenu12.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			// 
			// adxRibbonRefresh
			// 
			this.adxRibbonRefresh.Caption = "Refresh &Report";
			this.adxRibbonRefresh.Id = "adxRibbonButton_a2d1f1f7688b44c5bb0c9406bc8e06bd";
			this.adxRibbonRefresh.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonRefresh.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonRefresh.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonRefresh.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonRefresh_OnClick);
			// 
			// adxRibbonButtonRefreshAll
			// 
			this.adxRibbonButtonRefreshAll.Caption = "Refresh &All";
			this.adxRibbonButtonRefreshAll.Id = "adxRibbonButton_4ba8c7ebca38404082424e8638c7f6e4";
			this.adxRibbonButtonRefreshAll.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonRefreshAll.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonRefreshAll.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonButtonRefreshAll.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonRefreshAll_OnClick);
			// 
			// adxRibbonMenuSeparator8
			// 
			this.adxRibbonMenuSeparator8.Caption = "Refresh Options";
			this.adxRibbonMenuSeparator8.Id = "adxRibbonMenuSeparator_cad57a02e4754acdb3895d9051c088f0";
			this.adxRibbonMenuSeparator8.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonAutomaticallyUpdateReportOnLayoutChange
			// 
			this.adxRibbonButtonAutomaticallyUpdateReportOnLayoutChange.Caption = "&Automatically Update On Layout Change";
			this.adxRibbonButtonAutomaticallyUpdateReportOnLayoutChange.Id = "adxRibbonButton_dc9e061cd6cf46909ea80e329091a57a";
			this.adxRibbonButtonAutomaticallyUpdateReportOnLayoutChange.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonAutomaticallyUpdateReportOnLayoutChange.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonAutomaticallyUpdateReportOnLayoutChange.ToggleButton = true;
			this.adxRibbonButtonAutomaticallyUpdateReportOnLayoutChange.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonAutomaticallyUpdateReportOnLayoutChange_OnClick);
			// 
			// adxRibbonButtonUndo
			// 
			this.adxRibbonButtonUndo.Caption = "&Undo";
			this.adxRibbonButtonUndo.Id = "adxRibbonButton_fd97be007bdd4fb5b15c91aed8ca01bd";
			this.adxRibbonButtonUndo.Image = 0;
			this.adxRibbonButtonUndo.ImageList = this.imageListRibbonIconsSmall;
			this.adxRibbonButtonUndo.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonUndo.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonUndo.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonUndo_OnClick);
			// 
			// adxRibbonButtonRedo
			// 
			this.adxRibbonButtonRedo.Caption = "&Redo";
			this.adxRibbonButtonRedo.Id = "adxRibbonButton_e4864ab6823944859797a865d6330ee5";
			this.adxRibbonButtonRedo.Image = 1;
			this.adxRibbonButtonRedo.ImageList = this.imageListRibbonIconsSmall;
			this.adxRibbonButtonRedo.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonRedo.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonRedo.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonRedo_OnClick);
			// 
			// adxRibbonButtonGroup1
			// 
			this.adxRibbonButtonGroup1.Controls.Add(this.adxRibbonButtonSortDescending);
			this.adxRibbonButtonGroup1.Controls.Add(this.adxRibbonButtonSortAscending);
			this.adxRibbonButtonGroup1.Id = "adxRibbonButtonGroup_f6a3874b030d48878b383a8b777df392";
			this.adxRibbonButtonGroup1.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonSortDescending
			// 
			this.adxRibbonButtonSortDescending.Caption = "Descending";
			this.adxRibbonButtonSortDescending.Id = "adxRibbonButton_18eace77069a4fb5815dffe4ed029040";
			this.adxRibbonButtonSortDescending.Image = 5;
			this.adxRibbonButtonSortDescending.ImageList = this.imageListRibbonIconsSmall;
			this.adxRibbonButtonSortDescending.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonSortDescending.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonSortDescending.ShowCaption = false;
			this.adxRibbonButtonSortDescending.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonSortDescending_OnClick);
			// 
			// adxRibbonButtonSortAscending
			// 
			this.adxRibbonButtonSortAscending.Caption = "Ascending";
			this.adxRibbonButtonSortAscending.Id = "adxRibbonButton_7bcfc7fc681c4bdb800da1f8f63f8716";
			this.adxRibbonButtonSortAscending.Image = 4;
			this.adxRibbonButtonSortAscending.ImageList = this.imageListRibbonIconsSmall;
			this.adxRibbonButtonSortAscending.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonSortAscending.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonSortAscending.ShowCaption = false;
			this.adxRibbonButtonSortAscending.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonSortAscending_OnClick);
			// 
			// adxRibbonGroupChart
			// 
			this.adxRibbonGroupChart.Caption = "&Chart";
			this.adxRibbonGroupChart.Controls.Add(this.adxRibbonSplitButtonAxes);
			this.adxRibbonGroupChart.Controls.Add(this.adxRibbonSplitButtonChartType);
			this.adxRibbonGroupChart.Controls.Add(this.adxRibbonSplitButtonDataLabels);
			this.adxRibbonGroupChart.Controls.Add(this.adxRibbonSeparator3);
			this.adxRibbonGroupChart.Controls.Add(this.adxRibbonSplitButtonGridlines);
			this.adxRibbonGroupChart.Controls.Add(this.adxRibbonDialogBoxLauncherFormatChartSeries);
			this.adxRibbonGroupChart.Id = "adxRibbonGroup_9195d722f13c4863a200c767b4a3b71e";
			this.adxRibbonGroupChart.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonGroupChart.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonSplitButtonAxes
			// 
			this.adxRibbonSplitButtonAxes.Caption = "Axes";
			this.adxRibbonSplitButtonAxes.Controls.Add(this.adxRibbonMenu7);
			this.adxRibbonSplitButtonAxes.Id = "adxRibbonSplitButton_9e7488b5bd6a45a397f30db3957311ca";
			this.adxRibbonSplitButtonAxes.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonSplitButtonAxes.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonSplitButtonAxes.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonSplitButtonAxes.Visible = false;
			// 
			// adxRibbonMenu7
			// 
			this.adxRibbonMenu7.Caption = "adxRibbonMenu7";
			this.adxRibbonMenu7.Controls.Add(this.adxRibbonMenuHozAxis);
			this.adxRibbonMenu7.Controls.Add(this.adxRibbonMenu9);
			this.adxRibbonMenu7.Id = "adxRibbonMenu_1598edd79e354f94846d0223e1464aa2";
			this.adxRibbonMenu7.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonMenu7.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonMenuHozAxis
			// 
			this.adxRibbonMenuHozAxis.Caption = "Horizontal Axis";
			this.adxRibbonMenuHozAxis.Controls.Add(this.adxRibbonButtonCategoryAxisHideTicklabels);
			this.adxRibbonMenuHozAxis.Controls.Add(this.adxRibbonButtonShowCategoryAxisTicklabels);
			this.adxRibbonMenuHozAxis.Controls.Add(this.adxRibbonButtonFormatHorizontalAxis);
			this.adxRibbonMenuHozAxis.Id = "adxRibbonMenu_9b462fbc3fce43b980013f7c2553c676";
			this.adxRibbonMenuHozAxis.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonMenuHozAxis.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonCategoryAxisHideTicklabels
			// 
			this.adxRibbonButtonCategoryAxisHideTicklabels.Caption = "Hide Ticklabels";
			this.adxRibbonButtonCategoryAxisHideTicklabels.Description = "Hide Data Labels";
			this.adxRibbonButtonCategoryAxisHideTicklabels.Id = "adxRibbonButton_d7896f7139fc46238a4ce2a6164bff8f";
			this.adxRibbonButtonCategoryAxisHideTicklabels.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonCategoryAxisHideTicklabels.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonCategoryAxisHideTicklabels.Visible = false;
			this.adxRibbonButtonCategoryAxisHideTicklabels.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonHideTicklabels_OnClick);
			// 
			// adxRibbonButtonShowCategoryAxisTicklabels
			// 
			this.adxRibbonButtonShowCategoryAxisTicklabels.Caption = "Show Ticklabels";
			this.adxRibbonButtonShowCategoryAxisTicklabels.Description = "Show Ticklabels";
			this.adxRibbonButtonShowCategoryAxisTicklabels.Id = "adxRibbonButton_97ea160219d14a8ba1f8f4711f7abb57";
			this.adxRibbonButtonShowCategoryAxisTicklabels.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonShowCategoryAxisTicklabels.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonShowCategoryAxisTicklabels.Visible = false;
			this.adxRibbonButtonShowCategoryAxisTicklabels.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonShowTicklabels_OnClick);
			// 
			// adxRibbonButtonFormatHorizontalAxis
			// 
			this.adxRibbonButtonFormatHorizontalAxis.Caption = "Format Horizontal Axis";
			this.adxRibbonButtonFormatHorizontalAxis.Id = "adxRibbonButton_388987955f5144b6bbd2da3406be6468";
			this.adxRibbonButtonFormatHorizontalAxis.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonFormatHorizontalAxis.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonFormatHorizontalAxis.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonFormatHorizontalAxis_OnClick);
			// 
			// adxRibbonMenu9
			// 
			this.adxRibbonMenu9.Caption = "Vertical Axis";
			this.adxRibbonMenu9.Controls.Add(this.adxRibbonButtonFormatVerticalAxis);
			this.adxRibbonMenu9.Id = "adxRibbonMenu_3b835e91fca14ab8a074e9caa57e4f58";
			this.adxRibbonMenu9.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonMenu9.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonFormatVerticalAxis
			// 
			this.adxRibbonButtonFormatVerticalAxis.Caption = "Format Vertical Axis";
			this.adxRibbonButtonFormatVerticalAxis.Id = "adxRibbonButton_d7a3b354823a41159f45479611c60ef1";
			this.adxRibbonButtonFormatVerticalAxis.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonFormatVerticalAxis.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonFormatVerticalAxis.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonFormatVerticalAxis_OnClick);
			// 
			// adxRibbonSplitButtonChartType
			// 
			this.adxRibbonSplitButtonChartType.Caption = "Chart &Type";
			this.adxRibbonSplitButtonChartType.Controls.Add(this.adxRibbonMenuChartType);
			this.adxRibbonSplitButtonChartType.Id = "adxRibbonSplitButton_d20157abc16746aabd58ac8a1312be55";
			this.adxRibbonSplitButtonChartType.Image = 3;
			this.adxRibbonSplitButtonChartType.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonSplitButtonChartType.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonSplitButtonChartType.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonSplitButtonChartType.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonSplitButtonChartType.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonSplitButtonChartType_OnClick);
			// 
			// adxRibbonMenuChartType
			// 
			this.adxRibbonMenuChartType.Caption = "Chart Type";
			this.adxRibbonMenuChartType.Controls.Add(this.adxRibbonButtonChartType);
			this.adxRibbonMenuChartType.Controls.Add(this.adxRibbonButton1);
			this.adxRibbonMenuChartType.Id = "adxRibbonMenu_492514c679a244558eb5305c3720c60c";
			this.adxRibbonMenuChartType.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonMenuChartType.ItemSize = AddinExpress.MSO.ADXRibbonXItemSize.largeItem;
			this.adxRibbonMenuChartType.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonChartType
			// 
			this.adxRibbonButtonChartType.Caption = "Chart &Type";
			this.adxRibbonButtonChartType.Description = "Show the chart type dialog box to choose a chart type to show in the VisualTable.";
			this.adxRibbonButtonChartType.Id = "adxRibbonButton_2d214f1675e245cc86ac283e1f9d9881";
			this.adxRibbonButtonChartType.Image = 3;
			this.adxRibbonButtonChartType.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonChartType.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonChartType.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonChartType.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonButtonChartType.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonChartType_OnClick);
			// 
			// adxRibbonButton1
			// 
			this.adxRibbonButton1.Caption = "&Automatic Chart Type";
			this.adxRibbonButton1.Description = "Automatically determine the appropriate chart types for the selected categories d" +
				"imension(s).";
			this.adxRibbonButton1.Id = "adxRibbonButton_bc0940468327442caa519e687adb8e3c";
			this.adxRibbonButton1.Image = 18;
			this.adxRibbonButton1.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButton1.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButton1.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButton1.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButton1_OnClick);
			// 
			// adxRibbonSplitButtonDataLabels
			// 
			this.adxRibbonSplitButtonDataLabels.Caption = "Data &Labels";
			this.adxRibbonSplitButtonDataLabels.Controls.Add(this.adxRibbonMenu6);
			this.adxRibbonSplitButtonDataLabels.Id = "adxRibbonSplitButton_55a8a4eca06847f1b06300a8a3afdf26";
			this.adxRibbonSplitButtonDataLabels.Image = 4;
			this.adxRibbonSplitButtonDataLabels.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonSplitButtonDataLabels.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonSplitButtonDataLabels.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonSplitButtonDataLabels.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			// 
			// adxRibbonMenu6
			// 
			this.adxRibbonMenu6.Caption = "adxRibbonMenu6";
			this.adxRibbonMenu6.Controls.Add(this.adxRibbonButtonShowDataLabels);
			this.adxRibbonMenu6.Controls.Add(this.adxRibbonButtonHideDataLabels);
			this.adxRibbonMenu6.Id = "adxRibbonMenu_bf48566bb4274f57824fe8cf0f8ae9b6";
			this.adxRibbonMenu6.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonMenu6.ItemSize = AddinExpress.MSO.ADXRibbonXItemSize.largeItem;
			this.adxRibbonMenu6.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonShowDataLabels
			// 
			this.adxRibbonButtonShowDataLabels.Caption = "&Show Data Labels";
			this.adxRibbonButtonShowDataLabels.Description = "Show Data Labels";
			this.adxRibbonButtonShowDataLabels.Id = "adxRibbonButton_46963973fa7d4497846ee1cb31d22083";
			this.adxRibbonButtonShowDataLabels.Image = 4;
			this.adxRibbonButtonShowDataLabels.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonShowDataLabels.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonShowDataLabels.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonShowDataLabels.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonButtonShowDataLabels.ToggleButton = true;
			this.adxRibbonButtonShowDataLabels.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonShowDataLabels_OnClick);
			// 
			// adxRibbonButtonHideDataLabels
			// 
			this.adxRibbonButtonHideDataLabels.Caption = "&Hide Data Labels";
			this.adxRibbonButtonHideDataLabels.Description = "Hide Data Labels";
			this.adxRibbonButtonHideDataLabels.Id = "adxRibbonButton_402d13dd6f724cbbad051f6f0a33ada6";
			this.adxRibbonButtonHideDataLabels.Image = 5;
			this.adxRibbonButtonHideDataLabels.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonHideDataLabels.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonHideDataLabels.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonHideDataLabels.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonButtonHideDataLabels.ToggleButton = true;
			this.adxRibbonButtonHideDataLabels.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonHideDataLabels_OnClick);
			// 
			// adxRibbonSeparator3
			// 
			this.adxRibbonSeparator3.Id = "adxRibbonSeparator_2d946db0d99d4bc799e563245dbce173";
			this.adxRibbonSeparator3.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonSplitButtonGridlines
			// 
			this.adxRibbonSplitButtonGridlines.Caption = "&Gridlines";
			this.adxRibbonSplitButtonGridlines.Controls.Add(this.adxRibbonMenu5);
			this.adxRibbonSplitButtonGridlines.Id = "adxRibbonSplitButton_109c7a9adee04949bbf756e954b38df2";
			this.adxRibbonSplitButtonGridlines.Image = 6;
			this.adxRibbonSplitButtonGridlines.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonSplitButtonGridlines.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonSplitButtonGridlines.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonSplitButtonGridlines.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			// 
			// adxRibbonMenu5
			// 
			this.adxRibbonMenu5.Caption = "adxRibbonMenu5";
			this.adxRibbonMenu5.Controls.Add(this.adxRibbonButtonShowHorizontalGridlines);
			this.adxRibbonMenu5.Controls.Add(this.adxRibbonButtonShowVerticalGridlines);
			this.adxRibbonMenu5.Id = "adxRibbonMenu_94aa85ff3c734de0bac72d962c986d7a";
			this.adxRibbonMenu5.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonMenu5.ItemSize = AddinExpress.MSO.ADXRibbonXItemSize.largeItem;
			this.adxRibbonMenu5.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonShowHorizontalGridlines
			// 
			this.adxRibbonButtonShowHorizontalGridlines.Caption = "&Horizontal Gridlines";
			this.adxRibbonButtonShowHorizontalGridlines.Description = "Show Horizontal Gridlines";
			this.adxRibbonButtonShowHorizontalGridlines.Id = "adxRibbonButton_1f9c4474941f4762bb1e5152757bb07a";
			this.adxRibbonButtonShowHorizontalGridlines.Image = 6;
			this.adxRibbonButtonShowHorizontalGridlines.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonShowHorizontalGridlines.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonShowHorizontalGridlines.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonShowHorizontalGridlines.ShowCaption = false;
			this.adxRibbonButtonShowHorizontalGridlines.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonButtonShowHorizontalGridlines.ToggleButton = true;
			this.adxRibbonButtonShowHorizontalGridlines.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonShowHorizontalGridlines_OnClick);
			// 
			// adxRibbonButtonShowVerticalGridlines
			// 
			this.adxRibbonButtonShowVerticalGridlines.Caption = "&Vertical Gridlines";
			this.adxRibbonButtonShowVerticalGridlines.Description = "Show Vertical Gridlines";
			this.adxRibbonButtonShowVerticalGridlines.Id = "adxRibbonButton_3196dea221c04f9d8b404ac1cdeb91ed";
			this.adxRibbonButtonShowVerticalGridlines.Image = 7;
			this.adxRibbonButtonShowVerticalGridlines.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonShowVerticalGridlines.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonShowVerticalGridlines.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonShowVerticalGridlines.ShowCaption = false;
			this.adxRibbonButtonShowVerticalGridlines.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonButtonShowVerticalGridlines.ToggleButton = true;
			this.adxRibbonButtonShowVerticalGridlines.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonShowVerticalGridlines_OnClick);
			// 
			// adxRibbonDialogBoxLauncherFormatChartSeries
			// 
			this.adxRibbonDialogBoxLauncherFormatChartSeries.Id = "adxRibbonDialogBoxLauncher_a9fc4a7844f04f2fa3494c10567a19f2";
			this.adxRibbonDialogBoxLauncherFormatChartSeries.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonDialogBoxLauncherFormatChartSeries.ScreenTip = "Format Series";
			this.adxRibbonDialogBoxLauncherFormatChartSeries.OnAction += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonDialogBoxLauncherFormatChartSeries_OnAction);
			// 
			// adxRibbonGroupView
			// 
			this.adxRibbonGroupView.Caption = "&View";
			this.adxRibbonGroupView.Controls.Add(this.adxRibbonButtonReportPane);
			this.adxRibbonGroupView.Id = "adxRibbonGroup_a2b9a20838b640049579c00039dd4bf8";
			this.adxRibbonGroupView.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonGroupView.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonReportPane
			// 
			this.adxRibbonButtonReportPane.Caption = "&Edit Report";
			this.adxRibbonButtonReportPane.Id = "adxRibbonButton_e3fb0577bd394a5ab0a5f39686025515";
			this.adxRibbonButtonReportPane.Image = 10;
			this.adxRibbonButtonReportPane.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonReportPane.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonReportPane.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonReportPane.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonButtonReportPane.ToggleButton = true;
			this.adxRibbonButtonReportPane.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonReportPane_OnClick);
			// 
			// adxRibbonGroupCubeProject
			// 
			this.adxRibbonGroupCubeProject.Caption = "Cube &Project";
			this.adxRibbonGroupCubeProject.Controls.Add(this.adxRibbonLabelCubeProject);
			this.adxRibbonGroupCubeProject.Controls.Add(this.adxRibbonComboBoxCubeProjects);
			this.adxRibbonGroupCubeProject.Controls.Add(this.adxRibbonSplitButtonEditCube);
			this.adxRibbonGroupCubeProject.Controls.Add(this.adxRibbonSplitButtonCreateCube);
			this.adxRibbonGroupCubeProject.Id = "adxRibbonGroup_5f8e00ee21f249dfbb233a8cc3537f90";
			this.adxRibbonGroupCubeProject.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonGroupCubeProject.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonLabelCubeProject
			// 
			this.adxRibbonLabelCubeProject.Caption = "&Cube Project:";
			this.adxRibbonLabelCubeProject.Id = "adxRibbonLabel_4e71ff8b64684f6a83d0d6fa7ebb165b";
			this.adxRibbonLabelCubeProject.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonComboBoxCubeProjects
			// 
			this.adxRibbonComboBoxCubeProjects.Caption = "adxRibbonComboBox1";
			this.adxRibbonComboBoxCubeProjects.Id = "adxRibbonComboBox_2133c5759e6f4327ae029b0ff1c4cdf1";
			this.adxRibbonComboBoxCubeProjects.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonComboBoxCubeProjects.Items.Add(this.adxRibbonItem1);
			this.adxRibbonComboBoxCubeProjects.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonComboBoxCubeProjects.ShowCaption = false;
			this.adxRibbonComboBoxCubeProjects.SizeString = "XXXXXXXXXXXX";
			this.adxRibbonComboBoxCubeProjects.OnChange += new AddinExpress.MSO.ADXRibbonOnActionChange_EventHandler(this.adxRibbonComboBoxCubeProjects_OnChange);
			// 
			// adxRibbonItem1
			// 
			this.adxRibbonItem1.Caption = "adxRibbonItem1";
			this.adxRibbonItem1.Id = "adxRibbonItem_2f88b462dbd64a0ba79c7954d5c9a49a";
			this.adxRibbonItem1.ImageTransparentColor = System.Drawing.Color.Transparent;
			// 
			// adxRibbonSplitButtonEditCube
			// 
			this.adxRibbonSplitButtonEditCube.Caption = "&Cube Project";
			this.adxRibbonSplitButtonEditCube.Controls.Add(this.adxRibbonMenu4);
			this.adxRibbonSplitButtonEditCube.Id = "adxRibbonSplitButton_0ad98a97fd0f4fb2b0dec225379b9089";
			this.adxRibbonSplitButtonEditCube.Image = 16;
			this.adxRibbonSplitButtonEditCube.ImageList = this.imageListRibbonIconsSmall;
			this.adxRibbonSplitButtonEditCube.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonSplitButtonEditCube.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonSplitButtonEditCube.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonSplitButtonEditCube_OnClick);
			// 
			// adxRibbonMenu4
			// 
			this.adxRibbonMenu4.Caption = "adxRibbonMenu4";
			this.adxRibbonMenu4.Controls.Add(this.adxRibbonButtonEditCube);
			this.adxRibbonMenu4.Controls.Add(this.adxRibbonButtonBuildCube);
			this.adxRibbonMenu4.Controls.Add(this.adxRibbonButtonDeleteCubeProject);
			this.adxRibbonMenu4.Id = "adxRibbonMenu_2c5245b7261a4f7ca20f45b2dd22a5c2";
			this.adxRibbonMenu4.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonMenu4.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonEditCube
			// 
			this.adxRibbonButtonEditCube.Caption = "&Edit...";
			this.adxRibbonButtonEditCube.Id = "adxRibbonButton_471278375af14c7aa64906dc9db4d9b9";
			this.adxRibbonButtonEditCube.Image = 10;
			this.adxRibbonButtonEditCube.ImageList = this.imageListRibbonIconsSmall;
			this.adxRibbonButtonEditCube.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonEditCube.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonEditCube.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonEditCube_OnClick);
			// 
			// adxRibbonButtonBuildCube
			// 
			this.adxRibbonButtonBuildCube.Caption = "&Build";
			this.adxRibbonButtonBuildCube.Id = "adxRibbonButton_5ea58190fb57418a9f0f01dc7078633b";
			this.adxRibbonButtonBuildCube.Image = 9;
			this.adxRibbonButtonBuildCube.ImageList = this.imageListRibbonIconsSmall;
			this.adxRibbonButtonBuildCube.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonBuildCube.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonBuildCube.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonBuildCube_OnClick);
			// 
			// adxRibbonButtonDeleteCubeProject
			// 
			this.adxRibbonButtonDeleteCubeProject.Caption = "&Delete";
			this.adxRibbonButtonDeleteCubeProject.Id = "adxRibbonButton_2fcfd483c5474376935b9aa79f935a56";
			this.adxRibbonButtonDeleteCubeProject.Image = 17;
			this.adxRibbonButtonDeleteCubeProject.ImageList = this.imageListRibbonIconsSmall;
			this.adxRibbonButtonDeleteCubeProject.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonDeleteCubeProject.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonDeleteCubeProject.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonDeleteCubeProject_OnClick);
			// 
			// adxRibbonSplitButtonCreateCube
			// 
			this.adxRibbonSplitButtonCreateCube.Caption = "&Create";
			this.adxRibbonSplitButtonCreateCube.Controls.Add(this.adxRibbonMenu2);
			this.adxRibbonSplitButtonCreateCube.Id = "adxRibbonSplitButton_a111196ee0f84b9b93461fcf3b94c52d";
			this.adxRibbonSplitButtonCreateCube.Image = 15;
			this.adxRibbonSplitButtonCreateCube.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonSplitButtonCreateCube.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonSplitButtonCreateCube.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonSplitButtonCreateCube.Size = AddinExpress.MSO.ADXRibbonXControlSize.largeButton;
			this.adxRibbonSplitButtonCreateCube.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonSplitButtonCreateCube_OnClick);
			// 
			// adxRibbonMenu2
			// 
			this.adxRibbonMenu2.Caption = "Create Cube From";
			this.adxRibbonMenu2.Controls.Add(this.adxRibbonMenuSeparator3);
			this.adxRibbonMenu2.Controls.Add(this.adxRibbonButtonFromMicrosoftAccess);
			this.adxRibbonMenu2.Controls.Add(this.adxRibbonButtonFromExcel);
			this.adxRibbonMenu2.Controls.Add(this.adxRibbonButtonFromText);
			this.adxRibbonMenu2.Controls.Add(this.adxRibbonMenuSeparator6);
			this.adxRibbonMenu2.Controls.Add(this.adxRibbonButtonFromFromMicrosoftSQLServer);
			this.adxRibbonMenu2.Controls.Add(this.adxRibbonButtonFromOracle);
			this.adxRibbonMenu2.Controls.Add(this.adxRibbonMenuSeparator9);
			this.adxRibbonMenu2.Controls.Add(this.adxRibbonButtonFromCSVStream);
			this.adxRibbonMenu2.Controls.Add(this.adxRibbonMenuSeparator7);
			this.adxRibbonMenu2.Controls.Add(this.adxRibbonButtonFromOthers);
			this.adxRibbonMenu2.Id = "adxRibbonMenu_cc61f031b46f4f3d92ad36431d7f4956";
			this.adxRibbonMenu2.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonMenu2.ItemSize = AddinExpress.MSO.ADXRibbonXItemSize.largeItem;
			this.adxRibbonMenu2.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonMenuSeparator3
			// 
			this.adxRibbonMenuSeparator3.Caption = "Create Cube From Desktop File";
			this.adxRibbonMenuSeparator3.Id = "adxRibbonMenuSeparator_7dd7250d18a3416485d03f9e57d0bd65";
			this.adxRibbonMenuSeparator3.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonFromMicrosoftAccess
			// 
			this.adxRibbonButtonFromMicrosoftAccess.Caption = "From Microsoft &Access";
			this.adxRibbonButtonFromMicrosoftAccess.Description = "Create a cube from Microsoft Access and create a connection to the cube. " +
				"Import Data into Excel as VisualTable report.";
			this.adxRibbonButtonFromMicrosoftAccess.Id = "adxRibbonButton_e2d8213e99a944d7bc8d23d6ec049529";
			this.adxRibbonButtonFromMicrosoftAccess.Image = 22;
			this.adxRibbonButtonFromMicrosoftAccess.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonFromMicrosoftAccess.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonFromMicrosoftAccess.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonFromMicrosoftAccess.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonFromMicrosoftAccess_OnClick);
			// 
			// adxRibbonButtonFromExcel
			// 
			this.adxRibbonButtonFromExcel.Caption = "From &Excel";
			this.adxRibbonButtonFromExcel.Description = "Create a cube from an Excel file and create a connection to the cube. Import Data" +
				" into Excel as VisualTable report.";
			this.adxRibbonButtonFromExcel.Id = "adxRibbonButton_ca32cdc3a90141eabd019e031a40b4cb";
			this.adxRibbonButtonFromExcel.Image = 23;
			this.adxRibbonButtonFromExcel.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonFromExcel.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonFromExcel.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonFromExcel.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonFromExcel_OnClick);
			// 
			// adxRibbonButtonFromText
			// 
			this.adxRibbonButtonFromText.Caption = "From &Text";
			this.adxRibbonButtonFromText.Description = "Create a cube from a text file and create a connection to the cube. Import" +
				" Data into Excel as VisualTable report.";
			this.adxRibbonButtonFromText.Id = "adxRibbonButton_ecd9aba3b5e346639a972383614a3436";
			this.adxRibbonButtonFromText.Image = 21;
			this.adxRibbonButtonFromText.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonFromText.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonFromText.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonFromText.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonFromText_OnClick);
			// 
			// adxRibbonMenuSeparator6
			// 
			this.adxRibbonMenuSeparator6.Caption = "Create Cube From SQL Server";
			this.adxRibbonMenuSeparator6.Id = "adxRibbonMenuSeparator_49ac9868f6fc47e29f73cbaf168200b6";
			this.adxRibbonMenuSeparator6.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonFromFromMicrosoftSQLServer
			// 
			this.adxRibbonButtonFromFromMicrosoftSQLServer.Caption = "From Microsoft &SQL Server";
			this.adxRibbonButtonFromFromMicrosoftSQLServer.Description = "Create a cube from Microsoft SQL Server and create a connection to the cube. " +
				"Import Data into Excel as VisualTable report.";
			this.adxRibbonButtonFromFromMicrosoftSQLServer.Id = "adxRibbonButton_312ee656963a4cbb8112c7a8974b3b2f";
			this.adxRibbonButtonFromFromMicrosoftSQLServer.Image = 15;
			this.adxRibbonButtonFromFromMicrosoftSQLServer.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonFromFromMicrosoftSQLServer.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonFromFromMicrosoftSQLServer.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonFromFromMicrosoftSQLServer.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonFromMicrosoftSQLServer_OnClick);
			// 
			// adxRibbonButtonFromOracle
			// 
			this.adxRibbonButtonFromOracle.Caption = "From &Oracle";
			this.adxRibbonButtonFromOracle.Description = "Create a cube from an Oracle database and create a connection to the cube. " +
				"Import Data into Excel as VisualTable report.";
			this.adxRibbonButtonFromOracle.Id = "adxRibbonButton_3bf7372008d64862b430d3b00c2b3858";
			this.adxRibbonButtonFromOracle.Image = 15;
			this.adxRibbonButtonFromOracle.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonFromOracle.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonFromOracle.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonFromOracle.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonFromOracle_OnClick);
			// 
			// adxRibbonMenuSeparator9
			// 
			this.adxRibbonMenuSeparator9.Caption = "Create Cube From Stream";
			this.adxRibbonMenuSeparator9.Id = "adxRibbonMenuSeparator_540a1e723a514b61ab04d28b99d58cfa";
			this.adxRibbonMenuSeparator9.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonFromCSVStream
			// 
			this.adxRibbonButtonFromCSVStream.Caption = "From CSV Stream";
			this.adxRibbonButtonFromCSVStream.Description = "Create a cube from an CSV Stream and create a connection to the cube. Import Da" +
				"ta into Excel as VisualTable report.";
			this.adxRibbonButtonFromCSVStream.Id = "adxRibbonButton_075787d2db9d4dffbdaf2d8c696aa12a";
			this.adxRibbonButtonFromCSVStream.Image = 15;
			this.adxRibbonButtonFromCSVStream.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonFromCSVStream.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonFromCSVStream.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonFromCSVStream.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonFromCSVStream_OnClick);
			// 
			// adxRibbonMenuSeparator7
			// 
			this.adxRibbonMenuSeparator7.Caption = "Data Connection Wizard";
			this.adxRibbonMenuSeparator7.Id = "adxRibbonMenuSeparator_92bc7cc1c7264730b3be7f3695f5a763";
			this.adxRibbonMenuSeparator7.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			// 
			// adxRibbonButtonFromOthers
			// 
			this.adxRibbonButtonFromOthers.Caption = "Create Cube From Data Connection Wizard";
			this.adxRibbonButtonFromOthers.Description = "Create a cube from an unlisted format by using the Data Connection Wizard a" +
				"nd OLE DB. Import Data into Excel as VisualTable report.";
			this.adxRibbonButtonFromOthers.Id = "adxRibbonButton_9eb9e72f3d944e368beb45142d4dfd34";
			this.adxRibbonButtonFromOthers.Image = 15;
			this.adxRibbonButtonFromOthers.ImageList = this.imageListRibbonIconsLarge;
			this.adxRibbonButtonFromOthers.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButtonFromOthers.Ribbons = AddinExpress.MSO.ADXRibbons.adxrbExcel;
			this.adxRibbonButtonFromOthers.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonFromOthers_OnClick);
			// 
			// adxExcelEvents
			// 
			this.adxExcelEvents.WorkbookDeactivate += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxExcelEvents_WorkbookDeactivate);
			this.adxExcelEvents.WorkbookAfterSave += new AddinExpress.MSO.ADXExcelWorkbookAfterSave_EventHandler(this.adxExcelEvents_WorkbookAfterSave);
			this.adxExcelEvents.WorkbookBeforeSave += new AddinExpress.MSO.ADXHostBeforeSave_EventHandler(this.adxExcelEvents_WorkbookBeforeSave);
			this.adxExcelEvents.WorkbookOpen += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxExcelEvents_WorkbookOpen);
			this.adxExcelEvents.SheetBeforeDoubleClick += new AddinExpress.MSO.ADXExcelSheetBefore_EventHandler(this.adxExcelEvents_SheetBeforeDoubleClick);
			this.adxExcelEvents.SheetChange += new AddinExpress.MSO.ADXExcelSheet_EventHandler(this.adxExcelEvents_SheetChange);
			this.adxExcelEvents.SheetSelectionChange += new AddinExpress.MSO.ADXExcelSheet_EventHandler(this.adxExcelEvents_SheetSelectionChange);
			this.adxExcelEvents.WorkbookBeforeClose += new AddinExpress.MSO.ADXHostBeforeAction_EventHandler(this.adxExcelEvents_WorkbookBeforeClose);
			this.adxExcelEvents.WorkbookActivate += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxExcelEvents_WorkbookActivate);
			this.adxExcelEvents.SheetCalculate += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxExcelEvents_SheetCalculate);
			this.adxExcelEvents.NewWorkbook += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxExcelEvents_NewWorkbook);
			this.adxExcelEvents.SheetActivate += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxExcelEvents_SheetActivate);
			// 
			// timerResizeGrid
			// 
			this.timerResizeGrid.Tick += new System.EventHandler(this.timerResizeGrid_Tick);
			// 
			// contextMenuStripCubeBrowserGrid
			// 
			this.contextMenuStripCubeBrowserGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectMembersToolStripMenuItem,
            this.selectCategoryMembersToolStripMenuItem,
            this.formatCategoryMembersToolStripMenuItem,
            this.selectColorMembersToolStripMenuItem,
            this.toolStripSeparatorSelectors,
            this.drillDownToolStripMenuItem,
            this.rollUpToolStripMenuItem,
            this.resetDrillDownListToolStripMenuItem,
            this.keepMembersToolStripMenuItem,
            this.toolStripMenuItemExcludeMembers,
            this.toolStripSeparatorNavigation,
            this.insertMicroChartstoolStripMenuItem,
            this.formatMicroChartToolStripMenuItem,
            this.selectMicroChartChartTypeToolStripMenuItem,
            this.editMicroChartDataSourceToolStripMenuItem,
            this.toolStripSeparatorMicroCharts,
            this.formatDataSeriestoolStripMenuItem,
            this.formatHorizontalAxisToolStripMenuItem,
            this.formatVerticalAxisToolStripMenuItem,
            this.formatChartToolStripMenuItem,
            this.formatTableToolStripMenuItem,
            this.formatLegendToolStripMenuItem,
            this.formatLegendColorsToolStripMenuItem,
            this.toolStripSeparatorFormat,
            this.sortDescendingToolStripMenuItem,
            this.sortAscendingToolStripMenuItem,
            this.clearSortToolStripMenuItem,
            this.toolStripSeparatorSort,
            this.setAsMeasureAxisToolStripMenuItem,
            this.toolStripSeparatorSetAsMeasureAxisSeperator,
            this.toolStripMenuItemShowMemberCaptionWithFullPath,
            this.toolStripSeparatorEditReport,
            this.editReportToolStripMenuItem});
			this.contextMenuStripCubeBrowserGrid.Name = "contextMenuStripBrowserGrid";
			this.contextMenuStripCubeBrowserGrid.Size = new System.Drawing.Size(311, 618);
			this.contextMenuStripCubeBrowserGrid.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStripCubeBrowserGrid_Closing);
			// 
			// selectMembersToolStripMenuItem
			// 
			this.selectMembersToolStripMenuItem.Name = "selectMembersToolStripMenuItem";
			this.selectMembersToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.selectMembersToolStripMenuItem.Text = "Select &Members...";
			this.selectMembersToolStripMenuItem.Click += new System.EventHandler(this.selectMembersToolStripMenuItem_Click);
			// 
			// selectCategoryMembersToolStripMenuItem
			// 
			this.selectCategoryMembersToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.selectCategoryMembersToolStripMenuItem.Name = "selectCategoryMembersToolStripMenuItem";
			this.selectCategoryMembersToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.selectCategoryMembersToolStripMenuItem.Text = "Select Cate&gories Members...";
			this.selectCategoryMembersToolStripMenuItem.Click += new System.EventHandler(this.selectSeriesMembersToolStripMenuItem_Click);
			// 
			// formatCategoryMembersToolStripMenuItem
			// 
			this.formatCategoryMembersToolStripMenuItem.Name = "formatCategoryMembersToolStripMenuItem";
			this.formatCategoryMembersToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.formatCategoryMembersToolStripMenuItem.Text = "Format &Category Members...";
			this.formatCategoryMembersToolStripMenuItem.Click += new System.EventHandler(this.formatCategoryMembersToolStripMenuItem_Click);
			// 
			// selectColorMembersToolStripMenuItem
			// 
			this.selectColorMembersToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.selectColorMembersToolStripMenuItem.Name = "selectColorMembersToolStripMenuItem";
			this.selectColorMembersToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.selectColorMembersToolStripMenuItem.Text = "Select &Color Members...";
			this.selectColorMembersToolStripMenuItem.Click += new System.EventHandler(this.selectCategoriesMembersToolStripMenuItem_Click);
			// 
			// toolStripSeparatorSelectors
			// 
			this.toolStripSeparatorSelectors.Name = "toolStripSeparatorSelectors";
			this.toolStripSeparatorSelectors.Size = new System.Drawing.Size(307, 6);
			// 
			// drillDownToolStripMenuItem
			// 
			this.drillDownToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.drillDownToolStripMenuItem.Name = "drillDownToolStripMenuItem";
			this.drillDownToolStripMenuItem.ShortcutKeyDisplayString = "Double-click";
			this.drillDownToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.drillDownToolStripMenuItem.Text = "Drill Do&wn";
			this.drillDownToolStripMenuItem.Click += new System.EventHandler(this.drillDownToolStripMenuItem_Click);
			// 
			// rollUpToolStripMenuItem
			// 
			this.rollUpToolStripMenuItem.Name = "rollUpToolStripMenuItem";
			this.rollUpToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.rollUpToolStripMenuItem.Text = "Roll &Up";
			this.rollUpToolStripMenuItem.Click += new System.EventHandler(this.rollUpToolStripMenuItem_Click);
			// 
			// resetDrillDownListToolStripMenuItem
			// 
			this.resetDrillDownListToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.resetDrillDownListToolStripMenuItem.Name = "resetDrillDownListToolStripMenuItem";
			this.resetDrillDownListToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.resetDrillDownListToolStripMenuItem.Text = "Res&et Drill Down List";
			this.resetDrillDownListToolStripMenuItem.Click += new System.EventHandler(this.resetDrillDownListToolStripMenuItem_Click);
			// 
			// keepMembersToolStripMenuItem
			// 
			this.keepMembersToolStripMenuItem.Name = "keepMembersToolStripMenuItem";
			this.keepMembersToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.keepMembersToolStripMenuItem.Text = "&Keep Members";
			this.keepMembersToolStripMenuItem.Click += new System.EventHandler(this.keepMembersToolStripMenuItem_Click);
			// 
			// toolStripMenuItemExcludeMembers
			// 
			this.toolStripMenuItemExcludeMembers.Name = "toolStripMenuItemExcludeMembers";
			this.toolStripMenuItemExcludeMembers.Size = new System.Drawing.Size(310, 22);
			this.toolStripMenuItemExcludeMembers.Text = "&Exclude Members";
			this.toolStripMenuItemExcludeMembers.Click += new System.EventHandler(this.toolStripMenuItemExcludeMembers_Click);
			// 
			// toolStripSeparatorNavigation
			// 
			this.toolStripSeparatorNavigation.Name = "toolStripSeparatorNavigation";
			this.toolStripSeparatorNavigation.Size = new System.Drawing.Size(307, 6);
			// 
			// insertMicroChartstoolStripMenuItem
			// 
			this.insertMicroChartstoolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("insertMicroChartstoolStripMenuItem.Image")));
			this.insertMicroChartstoolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.insertMicroChartstoolStripMenuItem.Name = "insertMicroChartstoolStripMenuItem";
			this.insertMicroChartstoolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.insertMicroChartstoolStripMenuItem.Text = "Insert &MicroChart From this Member...";
			this.insertMicroChartstoolStripMenuItem.Click += new System.EventHandler(this.insertMicroChartstoolStripMenuItem_Click);
			// 
			// formatMicroChartToolStripMenuItem
			// 
			this.formatMicroChartToolStripMenuItem.Name = "formatMicroChartToolStripMenuItem";
			this.formatMicroChartToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.formatMicroChartToolStripMenuItem.Text = "&Format MicroChart...";
			this.formatMicroChartToolStripMenuItem.Click += new System.EventHandler(this.formatMicroChartToolStripMenuItem_Click);
			// 
			// selectMicroChartChartTypeToolStripMenuItem
			// 
			this.selectMicroChartChartTypeToolStripMenuItem.Name = "selectMicroChartChartTypeToolStripMenuItem";
			this.selectMicroChartChartTypeToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.selectMicroChartChartTypeToolStripMenuItem.Text = "MicroChart Chart &Type...";
			this.selectMicroChartChartTypeToolStripMenuItem.Click += new System.EventHandler(this.selectMicroChartChartTypeToolStripMenuItem_Click);
			// 
			// editMicroChartDataSourceToolStripMenuItem
			// 
			this.editMicroChartDataSourceToolStripMenuItem.Name = "editMicroChartDataSourceToolStripMenuItem";
			this.editMicroChartDataSourceToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.editMicroChartDataSourceToolStripMenuItem.Text = "Edit MicroChart &Data Source...";
			this.editMicroChartDataSourceToolStripMenuItem.Click += new System.EventHandler(this.editMicroChartDataSourceToolStripMenuItem_Click);
			// 
			// toolStripSeparatorMicroCharts
			// 
			this.toolStripSeparatorMicroCharts.Name = "toolStripSeparatorMicroCharts";
			this.toolStripSeparatorMicroCharts.Size = new System.Drawing.Size(307, 6);
			// 
			// formatDataSeriestoolStripMenuItem
			// 
			this.formatDataSeriestoolStripMenuItem.Name = "formatDataSeriestoolStripMenuItem";
			this.formatDataSeriestoolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.formatDataSeriestoolStripMenuItem.Text = "Format &Series...";
			this.formatDataSeriestoolStripMenuItem.Click += new System.EventHandler(this.formatDataSeriestoolStripMenuItem_Click);
			// 
			// formatHorizontalAxisToolStripMenuItem
			// 
			this.formatHorizontalAxisToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("formatHorizontalAxisToolStripMenuItem.Image")));
			this.formatHorizontalAxisToolStripMenuItem.Name = "formatHorizontalAxisToolStripMenuItem";
			this.formatHorizontalAxisToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.formatHorizontalAxisToolStripMenuItem.Text = "Format &Horizontal Axis...";
			this.formatHorizontalAxisToolStripMenuItem.Click += new System.EventHandler(this.formatHorizontalAxisToolStripMenuItem_Click);
			// 
			// formatVerticalAxisToolStripMenuItem
			// 
			this.formatVerticalAxisToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("formatVerticalAxisToolStripMenuItem.Image")));
			this.formatVerticalAxisToolStripMenuItem.Name = "formatVerticalAxisToolStripMenuItem";
			this.formatVerticalAxisToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.formatVerticalAxisToolStripMenuItem.Text = "Format &Vertical Axis...";
			this.formatVerticalAxisToolStripMenuItem.Click += new System.EventHandler(this.formatVerticalAxisToolStripMenuItem_Click);
			// 
			// formatChartToolStripMenuItem
			// 
			this.formatChartToolStripMenuItem.Name = "formatChartToolStripMenuItem";
			this.formatChartToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.formatChartToolStripMenuItem.Text = "F&ormat Chart Area and Plot Area...";
			this.formatChartToolStripMenuItem.Click += new System.EventHandler(this.formatChartToolStripMenuItem_Click);
			// 
			// formatTableToolStripMenuItem
			// 
			this.formatTableToolStripMenuItem.Name = "formatTableToolStripMenuItem";
			this.formatTableToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.formatTableToolStripMenuItem.Text = "Format &Table...";
			this.formatTableToolStripMenuItem.Click += new System.EventHandler(this.formatTableToolStripMenuItem_Click);
			// 
			// formatLegendToolStripMenuItem
			// 
			this.formatLegendToolStripMenuItem.Name = "formatLegendToolStripMenuItem";
			this.formatLegendToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.formatLegendToolStripMenuItem.Text = "Format &Legend...";
			this.formatLegendToolStripMenuItem.Click += new System.EventHandler(this.formatLegendToolStripMenuItem_Click);
			// 
			// formatLegendColorsToolStripMenuItem
			// 
			this.formatLegendColorsToolStripMenuItem.Name = "formatLegendColorsToolStripMenuItem";
			this.formatLegendColorsToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.formatLegendColorsToolStripMenuItem.Text = "Format Legend Col&ors...";
			this.formatLegendColorsToolStripMenuItem.Click += new System.EventHandler(this.formatLegendColorsToolStripMenuItem_Click);
			// 
			// toolStripSeparatorFormat
			// 
			this.toolStripSeparatorFormat.Name = "toolStripSeparatorFormat";
			this.toolStripSeparatorFormat.Size = new System.Drawing.Size(307, 6);
			// 
			// sortDescendingToolStripMenuItem
			// 
			this.sortDescendingToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("sortDescendingToolStripMenuItem.Image")));
			this.sortDescendingToolStripMenuItem.Name = "sortDescendingToolStripMenuItem";
			this.sortDescendingToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.sortDescendingToolStripMenuItem.Text = "Sort &Descending";
			this.sortDescendingToolStripMenuItem.Click += new System.EventHandler(this.sortDescendingToolStripMenuItem_Click);
			// 
			// sortAscendingToolStripMenuItem
			// 
			this.sortAscendingToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("sortAscendingToolStripMenuItem.Image")));
			this.sortAscendingToolStripMenuItem.Name = "sortAscendingToolStripMenuItem";
			this.sortAscendingToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.sortAscendingToolStripMenuItem.Text = "Sort &Ascending";
			this.sortAscendingToolStripMenuItem.Click += new System.EventHandler(this.sortAscendingToolStripMenuItem_Click);
			// 
			// clearSortToolStripMenuItem
			// 
			this.clearSortToolStripMenuItem.Name = "clearSortToolStripMenuItem";
			this.clearSortToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.clearSortToolStripMenuItem.Text = "&Clear Sort";
			this.clearSortToolStripMenuItem.Click += new System.EventHandler(this.clearSortToolStripMenuItem_Click);
			// 
			// toolStripSeparatorSort
			// 
			this.toolStripSeparatorSort.Name = "toolStripSeparatorSort";
			this.toolStripSeparatorSort.Size = new System.Drawing.Size(307, 6);
			// 
			// setAsMeasureAxisToolStripMenuItem
			// 
			this.setAsMeasureAxisToolStripMenuItem.Name = "setAsMeasureAxisToolStripMenuItem";
			this.setAsMeasureAxisToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.setAsMeasureAxisToolStripMenuItem.Text = "&Independent Axis Scales for Each Row or Column";
			this.setAsMeasureAxisToolStripMenuItem.Click += new System.EventHandler(this.setAsMeasureAxisToolStripMenuItem_Click);
			// 
			// toolStripSeparatorSetAsMeasureAxisSeperator
			// 
			this.toolStripSeparatorSetAsMeasureAxisSeperator.Name = "toolStripSeparatorSetAsMeasureAxisSeperator";
			this.toolStripSeparatorSetAsMeasureAxisSeperator.Size = new System.Drawing.Size(307, 6);
			// 
			// toolStripMenuItemShowMemberCaptionWithFullPath
			// 
			this.toolStripMenuItemShowMemberCaptionWithFullPath.CheckOnClick = true;
			this.toolStripMenuItemShowMemberCaptionWithFullPath.Name = "toolStripMenuItemShowMemberCaptionWithFullPath";
			this.toolStripMenuItemShowMemberCaptionWithFullPath.Size = new System.Drawing.Size(310, 22);
			this.toolStripMenuItemShowMemberCaptionWithFullPath.Text = "Show &Ancestors in Caption";
			this.toolStripMenuItemShowMemberCaptionWithFullPath.Click += new System.EventHandler(this.toolStripMenuItemShowMemberCaptionWithFullPath_Click);
			// 
			// toolStripSeparatorEditReport
			// 
			this.toolStripSeparatorEditReport.Name = "toolStripSeparatorEditReport";
			this.toolStripSeparatorEditReport.Size = new System.Drawing.Size(307, 6);
			// 
			// editReportToolStripMenuItem
			// 
			this.editReportToolStripMenuItem.Name = "editReportToolStripMenuItem";
			this.editReportToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
			this.editReportToolStripMenuItem.Text = "&Edit Report";
			this.editReportToolStripMenuItem.Click += new System.EventHandler(this.editReportToolStripMenuItem_Click);
			// 
			// timerExecuteTotorialCommand
			// 
			this.timerExecuteTotorialCommand.Interval = 1000;
			this.timerExecuteTotorialCommand.Tick += new System.EventHandler(this.timerExecuteTotorialCommand_Tick);
			// 
			// timerSetChartHandlers
			// 
			this.timerSetChartHandlers.Tick += new System.EventHandler(this.timerSetChartHandlers_Tick);
			// 
			// AddinModule
			// 
			this.AddinName = "LansaNo";
			this.RegisterForAllUsers = true;
			this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaExcel;
			this.AddinFinalize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinFinalize);
			this.AddinInitialize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinInitialize);
			this.OnRibbonLoaded += new AddinExpress.MSO.ADXRibbonLoaded_EventHandler(this.AddinModule_OnRibbonLoaded);
			this.AddinStartupComplete += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinStartupComplete);
			this.contextMenuStripCubeBrowserGrid.ResumeLayout(false);
		}
	}
}
