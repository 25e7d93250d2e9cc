namespace OlapControls
{
	partial class PivotTableOptionsDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PivotTableOptionsDialog));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.tabPageWebOperations = new System.Windows.Forms.TabPage();
			this.checkBoxAllowSortOperationsCellset = new System.Windows.Forms.CheckBox();
			this.checkBoxAllowSortOperationsColumns = new System.Windows.Forms.CheckBox();
			this.checkBoxAllowDrillDownOperationsColumns = new System.Windows.Forms.CheckBox();
			this.checkBoxAllowSortOperationsRows = new System.Windows.Forms.CheckBox();
			this.checkBoxAllowDrillDownOperationsRows = new System.Windows.Forms.CheckBox();
			this.checkBoxAllowReportFilterOperations = new System.Windows.Forms.CheckBox();
			this.checkBoxAllowSortOperations = new System.Windows.Forms.CheckBox();
			this.checkBoxAllowDrillDownOperations = new System.Windows.Forms.CheckBox();
			this.labelWithDivider1 = new OlapControls.LabelWithDivider();
			this.tabPageData = new System.Windows.Forms.TabPage();
			this.buttonShowMDX = new System.Windows.Forms.Button();
			this.checkBoxPasteCubeMemberFormulas = new System.Windows.Forms.CheckBox();
			this.checkBoxFillDownFormulas = new System.Windows.Forms.CheckBox();
			this.checkBoxAutoUpdateOnLayoutChange = new System.Windows.Forms.CheckBox();
			this.checkBoxRefreshDataWhenOpeningTheWorkbook = new System.Windows.Forms.CheckBox();
			this.labelWithDivider9 = new OlapControls.LabelWithDivider();
			this.labelWithDivider8 = new OlapControls.LabelWithDivider();
			this.labelWithDivider2 = new OlapControls.LabelWithDivider();
			this.tabPageDisplay = new System.Windows.Forms.TabPage();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.checkBoxFreezePanes = new System.Windows.Forms.CheckBox();
			this.checkBoxShowDrilldownIndicator = new System.Windows.Forms.CheckBox();
			this.checkBoxShowItemsWithNoDataOnColumns = new System.Windows.Forms.CheckBox();
			this.checkBoxShowItemsWithNoDataOnRows = new System.Windows.Forms.CheckBox();
			this.pictureCheckBoxVisualTotalsOff = new OlapControls.PictureCheckBox();
			this.pictureCheckBoxVisualTotalsOn = new OlapControls.PictureCheckBox();
			this.labelWithDivider4 = new OlapControls.LabelWithDivider();
			this.labelWithDivider3 = new OlapControls.LabelWithDivider();
			this.tabPageFormat = new System.Windows.Forms.TabPage();
			this.checkBoxPreserveFormatting = new System.Windows.Forms.CheckBox();
			this.radioButtonUseCustomNumberFormat = new System.Windows.Forms.RadioButton();
			this.radioButtonUseCubeNumberFormat = new System.Windows.Forms.RadioButton();
			this.checkBoxForEmptyCellsShow = new System.Windows.Forms.CheckBox();
			this.checkBoxForErrorValuesShow = new System.Windows.Forms.CheckBox();
			this.textBoxEmptyCells = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.textBoxErrorValues = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.numberFormatComboBox = new OlapControls.NumberFormatComboBox();
			this.labelWithDivider7 = new OlapControls.LabelWithDivider();
			this.labelWithDivider5 = new OlapControls.LabelWithDivider();
			this.tabPageLayout = new System.Windows.Forms.TabPage();
			this.checkBoxAutoFitChartCells = new System.Windows.Forms.CheckBox();
			this.checkBoxAutoFitColumns = new System.Windows.Forms.CheckBox();
			this.numericUpDownIndentRowLabels = new System.Windows.Forms.NumericUpDown();
			this.checkBoxDisplayDimensionCaptions = new System.Windows.Forms.CheckBox();
			this.checkBoxDisplayLegend = new System.Windows.Forms.CheckBox();
			this.checkBoxDisplayFilters = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelWithDivider6 = new OlapControls.LabelWithDivider();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageWebOperations.SuspendLayout();
			this.tabPageData.SuspendLayout();
			this.tabPageDisplay.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxVisualTotalsOff)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxVisualTotalsOn)).BeginInit();
			this.tabPageFormat.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBoxEmptyCells)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxErrorValues)).BeginInit();
			this.tabPageLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIndentRowLabels)).BeginInit();
			this.tabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(230, 262);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(70, 24);
			this.buttonOK.TabIndex = 14;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(306, 262);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(70, 24);
			this.buttonCancel.TabIndex = 13;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(7, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(38, 13);
			this.label5.TabIndex = 28;
			this.label5.Text = "&Name:";
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(51, 5);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(325, 20);
			this.textBoxName.TabIndex = 29;
			// 
			// tabPageWebOperations
			// 
			this.tabPageWebOperations.Controls.Add(this.checkBoxAllowSortOperationsCellset);
			this.tabPageWebOperations.Controls.Add(this.checkBoxAllowSortOperationsColumns);
			this.tabPageWebOperations.Controls.Add(this.checkBoxAllowDrillDownOperationsColumns);
			this.tabPageWebOperations.Controls.Add(this.checkBoxAllowSortOperationsRows);
			this.tabPageWebOperations.Controls.Add(this.checkBoxAllowDrillDownOperationsRows);
			this.tabPageWebOperations.Controls.Add(this.checkBoxAllowReportFilterOperations);
			this.tabPageWebOperations.Controls.Add(this.checkBoxAllowSortOperations);
			this.tabPageWebOperations.Controls.Add(this.checkBoxAllowDrillDownOperations);
			this.tabPageWebOperations.Controls.Add(this.labelWithDivider1);
			this.tabPageWebOperations.Location = new System.Drawing.Point(4, 22);
			this.tabPageWebOperations.Name = "tabPageWebOperations";
			this.tabPageWebOperations.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageWebOperations.Size = new System.Drawing.Size(364, 199);
			this.tabPageWebOperations.TabIndex = 4;
			this.tabPageWebOperations.Text = "Web";
			this.tabPageWebOperations.UseVisualStyleBackColor = true;
			// 
			// checkBoxAllowSortOperationsCellset
			// 
			this.checkBoxAllowSortOperationsCellset.AutoSize = true;
			this.checkBoxAllowSortOperationsCellset.Location = new System.Drawing.Point(22, 171);
			this.checkBoxAllowSortOperationsCellset.Name = "checkBoxAllowSortOperationsCellset";
			this.checkBoxAllowSortOperationsCellset.Size = new System.Drawing.Size(162, 17);
			this.checkBoxAllowSortOperationsCellset.TabIndex = 8;
			this.checkBoxAllowSortOperationsCellset.Text = "Allow sort operations on cell&s";
			this.checkBoxAllowSortOperationsCellset.UseVisualStyleBackColor = true;
			this.checkBoxAllowSortOperationsCellset.CheckStateChanged += new System.EventHandler(this.checkBoxAllowSortOperationsCellset_CheckStateChanged);
			// 
			// checkBoxAllowSortOperationsColumns
			// 
			this.checkBoxAllowSortOperationsColumns.AutoSize = true;
			this.checkBoxAllowSortOperationsColumns.Location = new System.Drawing.Point(22, 151);
			this.checkBoxAllowSortOperationsColumns.Name = "checkBoxAllowSortOperationsColumns";
			this.checkBoxAllowSortOperationsColumns.Size = new System.Drawing.Size(180, 17);
			this.checkBoxAllowSortOperationsColumns.TabIndex = 7;
			this.checkBoxAllowSortOperationsColumns.Text = "Allow sort operations on co&lumns";
			this.checkBoxAllowSortOperationsColumns.UseVisualStyleBackColor = true;
			this.checkBoxAllowSortOperationsColumns.CheckStateChanged += new System.EventHandler(this.checkBoxAllowSortOperationsColumns_CheckStateChanged);
			// 
			// checkBoxAllowDrillDownOperationsColumns
			// 
			this.checkBoxAllowDrillDownOperationsColumns.AutoSize = true;
			this.checkBoxAllowDrillDownOperationsColumns.Location = new System.Drawing.Point(22, 90);
			this.checkBoxAllowDrillDownOperationsColumns.Name = "checkBoxAllowDrillDownOperationsColumns";
			this.checkBoxAllowDrillDownOperationsColumns.Size = new System.Drawing.Size(207, 17);
			this.checkBoxAllowDrillDownOperationsColumns.TabIndex = 4;
			this.checkBoxAllowDrillDownOperationsColumns.Text = "Allow drill-down operations on &columns";
			this.checkBoxAllowDrillDownOperationsColumns.UseVisualStyleBackColor = true;
			this.checkBoxAllowDrillDownOperationsColumns.CheckStateChanged += new System.EventHandler(this.checkBoxAllowDrillDownOperationsColumns_CheckStateChanged);
			// 
			// checkBoxAllowSortOperationsRows
			// 
			this.checkBoxAllowSortOperationsRows.AutoSize = true;
			this.checkBoxAllowSortOperationsRows.Location = new System.Drawing.Point(22, 131);
			this.checkBoxAllowSortOperationsRows.Name = "checkBoxAllowSortOperationsRows";
			this.checkBoxAllowSortOperationsRows.Size = new System.Drawing.Size(163, 17);
			this.checkBoxAllowSortOperationsRows.TabIndex = 6;
			this.checkBoxAllowSortOperationsRows.Text = "Allow sort operations on r&ows";
			this.checkBoxAllowSortOperationsRows.UseVisualStyleBackColor = true;
			this.checkBoxAllowSortOperationsRows.CheckStateChanged += new System.EventHandler(this.checkBoxAllowSortOperationsRows_CheckStateChanged);
			// 
			// checkBoxAllowDrillDownOperationsRows
			// 
			this.checkBoxAllowDrillDownOperationsRows.AutoSize = true;
			this.checkBoxAllowDrillDownOperationsRows.Location = new System.Drawing.Point(22, 70);
			this.checkBoxAllowDrillDownOperationsRows.Name = "checkBoxAllowDrillDownOperationsRows";
			this.checkBoxAllowDrillDownOperationsRows.Size = new System.Drawing.Size(190, 17);
			this.checkBoxAllowDrillDownOperationsRows.TabIndex = 3;
			this.checkBoxAllowDrillDownOperationsRows.Text = "Allow drill-down operations on &rows";
			this.checkBoxAllowDrillDownOperationsRows.UseVisualStyleBackColor = true;
			this.checkBoxAllowDrillDownOperationsRows.CheckStateChanged += new System.EventHandler(this.checkBoxAllowDrillDownOperationsRows_CheckStateChanged);
			// 
			// checkBoxAllowReportFilterOperations
			// 
			this.checkBoxAllowReportFilterOperations.AutoSize = true;
			this.checkBoxAllowReportFilterOperations.Location = new System.Drawing.Point(6, 26);
			this.checkBoxAllowReportFilterOperations.Name = "checkBoxAllowReportFilterOperations";
			this.checkBoxAllowReportFilterOperations.Size = new System.Drawing.Size(155, 17);
			this.checkBoxAllowReportFilterOperations.TabIndex = 1;
			this.checkBoxAllowReportFilterOperations.Text = "Allow report &filter operations";
			this.checkBoxAllowReportFilterOperations.UseVisualStyleBackColor = true;
			// 
			// checkBoxAllowSortOperations
			// 
			this.checkBoxAllowSortOperations.AutoSize = true;
			this.checkBoxAllowSortOperations.Location = new System.Drawing.Point(6, 111);
			this.checkBoxAllowSortOperations.Name = "checkBoxAllowSortOperations";
			this.checkBoxAllowSortOperations.Size = new System.Drawing.Size(123, 17);
			this.checkBoxAllowSortOperations.TabIndex = 5;
			this.checkBoxAllowSortOperations.Text = "Allow &sort operations";
			this.checkBoxAllowSortOperations.UseVisualStyleBackColor = true;
			this.checkBoxAllowSortOperations.CheckStateChanged += new System.EventHandler(this.checkBoxAllowSortOperations_CheckStateChanged);
			// 
			// checkBoxAllowDrillDownOperations
			// 
			this.checkBoxAllowDrillDownOperations.AutoSize = true;
			this.checkBoxAllowDrillDownOperations.Location = new System.Drawing.Point(6, 50);
			this.checkBoxAllowDrillDownOperations.Name = "checkBoxAllowDrillDownOperations";
			this.checkBoxAllowDrillDownOperations.Size = new System.Drawing.Size(150, 17);
			this.checkBoxAllowDrillDownOperations.TabIndex = 2;
			this.checkBoxAllowDrillDownOperations.Text = "Allow &drill-down operations";
			this.checkBoxAllowDrillDownOperations.UseVisualStyleBackColor = true;
			this.checkBoxAllowDrillDownOperations.CheckedChanged += new System.EventHandler(this.checkBoxAllowDrillDownOperations_CheckedChanged);
			// 
			// labelWithDivider1
			// 
			this.labelWithDivider1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider1.Location = new System.Drawing.Point(0, 8);
			this.labelWithDivider1.Name = "labelWithDivider1";
			this.labelWithDivider1.Size = new System.Drawing.Size(395, 15);
			this.labelWithDivider1.TabIndex = 0;
			this.labelWithDivider1.Text = "Web Operations";
			// 
			// tabPageData
			// 
			this.tabPageData.Controls.Add(this.buttonShowMDX);
			this.tabPageData.Controls.Add(this.checkBoxPasteCubeMemberFormulas);
			this.tabPageData.Controls.Add(this.checkBoxFillDownFormulas);
			this.tabPageData.Controls.Add(this.checkBoxAutoUpdateOnLayoutChange);
			this.tabPageData.Controls.Add(this.checkBoxRefreshDataWhenOpeningTheWorkbook);
			this.tabPageData.Controls.Add(this.labelWithDivider9);
			this.tabPageData.Controls.Add(this.labelWithDivider8);
			this.tabPageData.Controls.Add(this.labelWithDivider2);
			this.tabPageData.Location = new System.Drawing.Point(4, 22);
			this.tabPageData.Name = "tabPageData";
			this.tabPageData.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageData.Size = new System.Drawing.Size(364, 199);
			this.tabPageData.TabIndex = 2;
			this.tabPageData.Text = "Data";
			this.tabPageData.UseVisualStyleBackColor = true;
			// 
			// buttonShowMDX
			// 
			this.buttonShowMDX.Location = new System.Drawing.Point(21, 163);
			this.buttonShowMDX.Name = "buttonShowMDX";
			this.buttonShowMDX.Size = new System.Drawing.Size(159, 24);
			this.buttonShowMDX.TabIndex = 6;
			this.buttonShowMDX.Text = "Show &MDX...";
			this.buttonShowMDX.UseVisualStyleBackColor = true;
			this.buttonShowMDX.Click += new System.EventHandler(this.buttonShowMDX_Click);
			// 
			// checkBoxPasteCubeMemberFormulas
			// 
			this.checkBoxPasteCubeMemberFormulas.AutoSize = true;
			this.checkBoxPasteCubeMemberFormulas.Location = new System.Drawing.Point(12, 94);
			this.checkBoxPasteCubeMemberFormulas.Name = "checkBoxPasteCubeMemberFormulas";
			this.checkBoxPasteCubeMemberFormulas.Size = new System.Drawing.Size(228, 17);
			this.checkBoxPasteCubeMemberFormulas.TabIndex = 4;
			this.checkBoxPasteCubeMemberFormulas.Text = "&Paste cube member formulas on report axis";
			this.checkBoxPasteCubeMemberFormulas.UseVisualStyleBackColor = true;
			// 
			// checkBoxFillDownFormulas
			// 
			this.checkBoxFillDownFormulas.AutoSize = true;
			this.checkBoxFillDownFormulas.Location = new System.Drawing.Point(12, 117);
			this.checkBoxFillDownFormulas.Name = "checkBoxFillDownFormulas";
			this.checkBoxFillDownFormulas.Size = new System.Drawing.Size(242, 17);
			this.checkBoxFillDownFormulas.TabIndex = 4;
			this.checkBoxFillDownFormulas.Text = "&Fill down formulas in columns adjacent to data";
			this.checkBoxFillDownFormulas.UseVisualStyleBackColor = true;
			// 
			// checkBoxAutoUpdateOnLayoutChange
			// 
			this.checkBoxAutoUpdateOnLayoutChange.AutoSize = true;
			this.checkBoxAutoUpdateOnLayoutChange.Location = new System.Drawing.Point(15, 51);
			this.checkBoxAutoUpdateOnLayoutChange.Name = "checkBoxAutoUpdateOnLayoutChange";
			this.checkBoxAutoUpdateOnLayoutChange.Size = new System.Drawing.Size(244, 17);
			this.checkBoxAutoUpdateOnLayoutChange.TabIndex = 2;
			this.checkBoxAutoUpdateOnLayoutChange.Text = "Automatically update report on &layout changes";
			this.checkBoxAutoUpdateOnLayoutChange.UseVisualStyleBackColor = true;
			// 
			// checkBoxRefreshDataWhenOpeningTheWorkbook
			// 
			this.checkBoxRefreshDataWhenOpeningTheWorkbook.AutoSize = true;
			this.checkBoxRefreshDataWhenOpeningTheWorkbook.Location = new System.Drawing.Point(15, 28);
			this.checkBoxRefreshDataWhenOpeningTheWorkbook.Name = "checkBoxRefreshDataWhenOpeningTheWorkbook";
			this.checkBoxRefreshDataWhenOpeningTheWorkbook.Size = new System.Drawing.Size(225, 17);
			this.checkBoxRefreshDataWhenOpeningTheWorkbook.TabIndex = 1;
			this.checkBoxRefreshDataWhenOpeningTheWorkbook.Text = "Refresh &data when opening the workbook";
			this.checkBoxRefreshDataWhenOpeningTheWorkbook.UseVisualStyleBackColor = true;
			// 
			// labelWithDivider9
			// 
			this.labelWithDivider9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelWithDivider9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider9.Location = new System.Drawing.Point(0, 143);
			this.labelWithDivider9.Name = "labelWithDivider9";
			this.labelWithDivider9.Size = new System.Drawing.Size(395, 15);
			this.labelWithDivider9.TabIndex = 5;
			this.labelWithDivider9.Text = "Advanced";
			// 
			// labelWithDivider8
			// 
			this.labelWithDivider8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelWithDivider8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider8.Location = new System.Drawing.Point(-3, 76);
			this.labelWithDivider8.Name = "labelWithDivider8";
			this.labelWithDivider8.Size = new System.Drawing.Size(395, 15);
			this.labelWithDivider8.TabIndex = 3;
			this.labelWithDivider8.Text = "Formula Reports";
			// 
			// labelWithDivider2
			// 
			this.labelWithDivider2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider2.Location = new System.Drawing.Point(0, 8);
			this.labelWithDivider2.Name = "labelWithDivider2";
			this.labelWithDivider2.Size = new System.Drawing.Size(395, 15);
			this.labelWithDivider2.TabIndex = 0;
			this.labelWithDivider2.Text = "Data";
			// 
			// tabPageDisplay
			// 
			this.tabPageDisplay.Controls.Add(this.label4);
			this.tabPageDisplay.Controls.Add(this.label3);
			this.tabPageDisplay.Controls.Add(this.checkBoxFreezePanes);
			this.tabPageDisplay.Controls.Add(this.checkBoxShowDrilldownIndicator);
			this.tabPageDisplay.Controls.Add(this.checkBoxShowItemsWithNoDataOnColumns);
			this.tabPageDisplay.Controls.Add(this.checkBoxShowItemsWithNoDataOnRows);
			this.tabPageDisplay.Controls.Add(this.pictureCheckBoxVisualTotalsOff);
			this.tabPageDisplay.Controls.Add(this.pictureCheckBoxVisualTotalsOn);
			this.tabPageDisplay.Controls.Add(this.labelWithDivider4);
			this.tabPageDisplay.Controls.Add(this.labelWithDivider3);
			this.tabPageDisplay.Location = new System.Drawing.Point(4, 22);
			this.tabPageDisplay.Name = "tabPageDisplay";
			this.tabPageDisplay.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageDisplay.Size = new System.Drawing.Size(364, 199);
			this.tabPageDisplay.TabIndex = 1;
			this.tabPageDisplay.Text = "Display";
			this.tabPageDisplay.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(63, 122);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(111, 37);
			this.label4.TabIndex = 8;
			this.label4.Text = "Dont include filtered items in &totals";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(228, 122);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(98, 37);
			this.label3.TabIndex = 9;
			this.label3.Text = "&Include filtered items in totals";
			// 
			// checkBoxFreezePanes
			// 
			this.checkBoxFreezePanes.AutoSize = true;
			this.checkBoxFreezePanes.Location = new System.Drawing.Point(218, 56);
			this.checkBoxFreezePanes.Name = "checkBoxFreezePanes";
			this.checkBoxFreezePanes.Size = new System.Drawing.Size(90, 17);
			this.checkBoxFreezePanes.TabIndex = 4;
			this.checkBoxFreezePanes.Text = "&Freeze panes";
			this.checkBoxFreezePanes.UseVisualStyleBackColor = true;
			// 
			// checkBoxShowDrilldownIndicator
			// 
			this.checkBoxShowDrilldownIndicator.AutoSize = true;
			this.checkBoxShowDrilldownIndicator.Location = new System.Drawing.Point(218, 33);
			this.checkBoxShowDrilldownIndicator.Name = "checkBoxShowDrilldownIndicator";
			this.checkBoxShowDrilldownIndicator.Size = new System.Drawing.Size(143, 17);
			this.checkBoxShowDrilldownIndicator.TabIndex = 2;
			this.checkBoxShowDrilldownIndicator.Text = "Show &drill down indicator";
			this.checkBoxShowDrilldownIndicator.UseVisualStyleBackColor = true;
			// 
			// checkBoxShowItemsWithNoDataOnColumns
			// 
			this.checkBoxShowItemsWithNoDataOnColumns.AutoSize = true;
			this.checkBoxShowItemsWithNoDataOnColumns.Location = new System.Drawing.Point(15, 56);
			this.checkBoxShowItemsWithNoDataOnColumns.Name = "checkBoxShowItemsWithNoDataOnColumns";
			this.checkBoxShowItemsWithNoDataOnColumns.Size = new System.Drawing.Size(198, 17);
			this.checkBoxShowItemsWithNoDataOnColumns.TabIndex = 3;
			this.checkBoxShowItemsWithNoDataOnColumns.Text = "Show items with no data on &columns";
			this.checkBoxShowItemsWithNoDataOnColumns.UseVisualStyleBackColor = true;
			// 
			// checkBoxShowItemsWithNoDataOnRows
			// 
			this.checkBoxShowItemsWithNoDataOnRows.AutoSize = true;
			this.checkBoxShowItemsWithNoDataOnRows.Location = new System.Drawing.Point(15, 33);
			this.checkBoxShowItemsWithNoDataOnRows.Name = "checkBoxShowItemsWithNoDataOnRows";
			this.checkBoxShowItemsWithNoDataOnRows.Size = new System.Drawing.Size(181, 17);
			this.checkBoxShowItemsWithNoDataOnRows.TabIndex = 1;
			this.checkBoxShowItemsWithNoDataOnRows.Text = "Show items with no data on &rows";
			this.checkBoxShowItemsWithNoDataOnRows.UseVisualStyleBackColor = true;
			// 
			// pictureCheckBoxVisualTotalsOff
			// 
			this.pictureCheckBoxVisualTotalsOff.BackColor = System.Drawing.Color.White;
			this.pictureCheckBoxVisualTotalsOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxVisualTotalsOff.Image")));
			this.pictureCheckBoxVisualTotalsOff.Location = new System.Drawing.Point(15, 117);
			this.pictureCheckBoxVisualTotalsOff.Name = "pictureCheckBoxVisualTotalsOff";
			this.pictureCheckBoxVisualTotalsOff.RadioButton = true;
			this.pictureCheckBoxVisualTotalsOff.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.pictureCheckBoxVisualTotalsOff.Size = new System.Drawing.Size(42, 42);
			this.pictureCheckBoxVisualTotalsOff.TabIndex = 30;
			this.pictureCheckBoxVisualTotalsOff.TabStop = false;
			this.pictureCheckBoxVisualTotalsOff.Value = false;
			// 
			// pictureCheckBoxVisualTotalsOn
			// 
			this.pictureCheckBoxVisualTotalsOn.BackColor = System.Drawing.Color.White;
			this.pictureCheckBoxVisualTotalsOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxVisualTotalsOn.Image")));
			this.pictureCheckBoxVisualTotalsOn.Location = new System.Drawing.Point(180, 117);
			this.pictureCheckBoxVisualTotalsOn.Name = "pictureCheckBoxVisualTotalsOn";
			this.pictureCheckBoxVisualTotalsOn.RadioButton = true;
			this.pictureCheckBoxVisualTotalsOn.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.pictureCheckBoxVisualTotalsOn.Size = new System.Drawing.Size(42, 42);
			this.pictureCheckBoxVisualTotalsOn.TabIndex = 30;
			this.pictureCheckBoxVisualTotalsOn.TabStop = false;
			this.pictureCheckBoxVisualTotalsOn.Value = false;
			// 
			// labelWithDivider4
			// 
			this.labelWithDivider4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelWithDivider4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider4.Location = new System.Drawing.Point(0, 99);
			this.labelWithDivider4.Name = "labelWithDivider4";
			this.labelWithDivider4.Size = new System.Drawing.Size(395, 15);
			this.labelWithDivider4.TabIndex = 7;
			this.labelWithDivider4.Text = "Filters";
			// 
			// labelWithDivider3
			// 
			this.labelWithDivider3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider3.Location = new System.Drawing.Point(0, 8);
			this.labelWithDivider3.Name = "labelWithDivider3";
			this.labelWithDivider3.Size = new System.Drawing.Size(395, 15);
			this.labelWithDivider3.TabIndex = 0;
			this.labelWithDivider3.Text = "Display";
			// 
			// tabPageFormat
			// 
			this.tabPageFormat.Controls.Add(this.checkBoxPreserveFormatting);
			this.tabPageFormat.Controls.Add(this.radioButtonUseCustomNumberFormat);
			this.tabPageFormat.Controls.Add(this.radioButtonUseCubeNumberFormat);
			this.tabPageFormat.Controls.Add(this.checkBoxForEmptyCellsShow);
			this.tabPageFormat.Controls.Add(this.checkBoxForErrorValuesShow);
			this.tabPageFormat.Controls.Add(this.textBoxEmptyCells);
			this.tabPageFormat.Controls.Add(this.textBoxErrorValues);
			this.tabPageFormat.Controls.Add(this.numberFormatComboBox);
			this.tabPageFormat.Controls.Add(this.labelWithDivider7);
			this.tabPageFormat.Controls.Add(this.labelWithDivider5);
			this.tabPageFormat.Location = new System.Drawing.Point(4, 22);
			this.tabPageFormat.Name = "tabPageFormat";
			this.tabPageFormat.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageFormat.Size = new System.Drawing.Size(364, 199);
			this.tabPageFormat.TabIndex = 3;
			this.tabPageFormat.Text = "Format";
			this.tabPageFormat.UseVisualStyleBackColor = true;
			// 
			// checkBoxPreserveFormatting
			// 
			this.checkBoxPreserveFormatting.AutoSize = true;
			this.checkBoxPreserveFormatting.Location = new System.Drawing.Point(17, 74);
			this.checkBoxPreserveFormatting.Name = "checkBoxPreserveFormatting";
			this.checkBoxPreserveFormatting.Size = new System.Drawing.Size(168, 17);
			this.checkBoxPreserveFormatting.TabIndex = 5;
			this.checkBoxPreserveFormatting.Text = "&Preserve formatting on update";
			this.checkBoxPreserveFormatting.UseVisualStyleBackColor = true;
			// 
			// radioButtonUseCustomNumberFormat
			// 
			this.radioButtonUseCustomNumberFormat.AutoSize = true;
			this.radioButtonUseCustomNumberFormat.Location = new System.Drawing.Point(17, 139);
			this.radioButtonUseCustomNumberFormat.Name = "radioButtonUseCustomNumberFormat";
			this.radioButtonUseCustomNumberFormat.Size = new System.Drawing.Size(151, 17);
			this.radioButtonUseCustomNumberFormat.TabIndex = 8;
			this.radioButtonUseCustomNumberFormat.TabStop = true;
			this.radioButtonUseCustomNumberFormat.Text = "Use &custom number format";
			this.radioButtonUseCustomNumberFormat.UseVisualStyleBackColor = true;
			this.radioButtonUseCustomNumberFormat.CheckedChanged += new System.EventHandler(this.radioButtonUseCustomNumberFormat_CheckedChanged);
			// 
			// radioButtonUseCubeNumberFormat
			// 
			this.radioButtonUseCubeNumberFormat.AutoSize = true;
			this.radioButtonUseCubeNumberFormat.Location = new System.Drawing.Point(17, 116);
			this.radioButtonUseCubeNumberFormat.Name = "radioButtonUseCubeNumberFormat";
			this.radioButtonUseCubeNumberFormat.Size = new System.Drawing.Size(141, 17);
			this.radioButtonUseCubeNumberFormat.TabIndex = 7;
			this.radioButtonUseCubeNumberFormat.TabStop = true;
			this.radioButtonUseCubeNumberFormat.Text = "&Use cube number format";
			this.radioButtonUseCubeNumberFormat.UseVisualStyleBackColor = true;
			this.radioButtonUseCubeNumberFormat.CheckedChanged += new System.EventHandler(this.radioButtonUseCubeNumberFormat_CheckedChanged);
			// 
			// checkBoxForEmptyCellsShow
			// 
			this.checkBoxForEmptyCellsShow.AutoSize = true;
			this.checkBoxForEmptyCellsShow.Location = new System.Drawing.Point(17, 51);
			this.checkBoxForEmptyCellsShow.Name = "checkBoxForEmptyCellsShow";
			this.checkBoxForEmptyCellsShow.Size = new System.Drawing.Size(127, 17);
			this.checkBoxForEmptyCellsShow.TabIndex = 3;
			this.checkBoxForEmptyCellsShow.Text = "For emp&ty cells show:";
			this.checkBoxForEmptyCellsShow.UseVisualStyleBackColor = true;
			this.checkBoxForEmptyCellsShow.CheckedChanged += new System.EventHandler(this.checkBoxForEmptyCellsShow_CheckedChanged);
			// 
			// checkBoxForErrorValuesShow
			// 
			this.checkBoxForErrorValuesShow.AutoSize = true;
			this.checkBoxForErrorValuesShow.Location = new System.Drawing.Point(17, 29);
			this.checkBoxForErrorValuesShow.Name = "checkBoxForErrorValuesShow";
			this.checkBoxForErrorValuesShow.Size = new System.Drawing.Size(130, 17);
			this.checkBoxForErrorValuesShow.TabIndex = 1;
			this.checkBoxForErrorValuesShow.Text = "For &error values show:";
			this.checkBoxForErrorValuesShow.UseVisualStyleBackColor = true;
			this.checkBoxForErrorValuesShow.CheckedChanged += new System.EventHandler(this.checkBoxForErrorValuesShow_CheckedChanged);
			// 
			// textBoxEmptyCells
			// 
			this.textBoxEmptyCells.AlwaysInEditMode = true;
			this.textBoxEmptyCells.Location = new System.Drawing.Point(153, 51);
			this.textBoxEmptyCells.Name = "textBoxEmptyCells";
			this.textBoxEmptyCells.Size = new System.Drawing.Size(64, 21);
			this.textBoxEmptyCells.TabIndex = 4;
			// 
			// textBoxErrorValues
			// 
			this.textBoxErrorValues.AlwaysInEditMode = true;
			this.textBoxErrorValues.Location = new System.Drawing.Point(153, 25);
			this.textBoxErrorValues.Name = "textBoxErrorValues";
			this.textBoxErrorValues.Size = new System.Drawing.Size(64, 21);
			this.textBoxErrorValues.TabIndex = 2;
			// 
			// numberFormatComboBox
			// 
			this.numberFormatComboBox.AllowResizeDropDown = true;
			this.numberFormatComboBox.ControlSize = new System.Drawing.Size(317, 234);
			this.numberFormatComboBox.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
			this.numberFormatComboBox.DropSize = new System.Drawing.Size(121, 106);
			this.numberFormatComboBox.GeneralNumberFormat = "General";
			this.numberFormatComboBox.HasAutomaticFormatCategory = false;
			this.numberFormatComboBox.Location = new System.Drawing.Point(174, 137);
			this.numberFormatComboBox.Name = "numberFormatComboBox";
			this.numberFormatComboBox.Size = new System.Drawing.Size(120, 21);
			this.numberFormatComboBox.SupportsNegativeNumbers = true;
			this.numberFormatComboBox.TabIndex = 9;
			this.numberFormatComboBox.Text = "numberFormatComboBox1";
			this.numberFormatComboBox.UseThousandAndMillionChar = true;
			// 
			// labelWithDivider7
			// 
			this.labelWithDivider7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelWithDivider7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider7.Location = new System.Drawing.Point(0, 98);
			this.labelWithDivider7.Name = "labelWithDivider7";
			this.labelWithDivider7.Size = new System.Drawing.Size(395, 15);
			this.labelWithDivider7.TabIndex = 6;
			this.labelWithDivider7.Text = "Number format";
			// 
			// labelWithDivider5
			// 
			this.labelWithDivider5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelWithDivider5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider5.Location = new System.Drawing.Point(0, 8);
			this.labelWithDivider5.Name = "labelWithDivider5";
			this.labelWithDivider5.Size = new System.Drawing.Size(395, 15);
			this.labelWithDivider5.TabIndex = 0;
			this.labelWithDivider5.Text = "Format";
			// 
			// tabPageLayout
			// 
			this.tabPageLayout.Controls.Add(this.checkBoxAutoFitChartCells);
			this.tabPageLayout.Controls.Add(this.checkBoxAutoFitColumns);
			this.tabPageLayout.Controls.Add(this.numericUpDownIndentRowLabels);
			this.tabPageLayout.Controls.Add(this.checkBoxDisplayDimensionCaptions);
			this.tabPageLayout.Controls.Add(this.checkBoxDisplayLegend);
			this.tabPageLayout.Controls.Add(this.checkBoxDisplayFilters);
			this.tabPageLayout.Controls.Add(this.label2);
			this.tabPageLayout.Controls.Add(this.label1);
			this.tabPageLayout.Controls.Add(this.labelWithDivider6);
			this.tabPageLayout.Location = new System.Drawing.Point(4, 22);
			this.tabPageLayout.Name = "tabPageLayout";
			this.tabPageLayout.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageLayout.Size = new System.Drawing.Size(364, 199);
			this.tabPageLayout.TabIndex = 0;
			this.tabPageLayout.Text = "Layout";
			this.tabPageLayout.UseVisualStyleBackColor = true;
			// 
			// checkBoxAutoFitChartCells
			// 
			this.checkBoxAutoFitChartCells.AutoSize = true;
			this.checkBoxAutoFitChartCells.Location = new System.Drawing.Point(17, 163);
			this.checkBoxAutoFitChartCells.Name = "checkBoxAutoFitChartCells";
			this.checkBoxAutoFitChartCells.Size = new System.Drawing.Size(282, 17);
			this.checkBoxAutoFitChartCells.TabIndex = 8;
			this.checkBoxAutoFitChartCells.Text = "Autofit chart column &widths and row heights on update";
			this.checkBoxAutoFitChartCells.UseVisualStyleBackColor = true;
			// 
			// checkBoxAutoFitColumns
			// 
			this.checkBoxAutoFitColumns.AutoSize = true;
			this.checkBoxAutoFitColumns.Location = new System.Drawing.Point(17, 140);
			this.checkBoxAutoFitColumns.Name = "checkBoxAutoFitColumns";
			this.checkBoxAutoFitColumns.Size = new System.Drawing.Size(177, 17);
			this.checkBoxAutoFitColumns.TabIndex = 7;
			this.checkBoxAutoFitColumns.Text = "&Autofit column widths on update";
			this.checkBoxAutoFitColumns.UseVisualStyleBackColor = true;
			// 
			// numericUpDownIndentRowLabels
			// 
			this.numericUpDownIndentRowLabels.Location = new System.Drawing.Point(109, 30);
			this.numericUpDownIndentRowLabels.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDownIndentRowLabels.Name = "numericUpDownIndentRowLabels";
			this.numericUpDownIndentRowLabels.Size = new System.Drawing.Size(59, 20);
			this.numericUpDownIndentRowLabels.TabIndex = 2;
			// 
			// checkBoxDisplayDimensionCaptions
			// 
			this.checkBoxDisplayDimensionCaptions.AutoSize = true;
			this.checkBoxDisplayDimensionCaptions.Location = new System.Drawing.Point(17, 107);
			this.checkBoxDisplayDimensionCaptions.Name = "checkBoxDisplayDimensionCaptions";
			this.checkBoxDisplayDimensionCaptions.Size = new System.Drawing.Size(153, 17);
			this.checkBoxDisplayDimensionCaptions.TabIndex = 6;
			this.checkBoxDisplayDimensionCaptions.Text = "Display dimension &captions";
			this.checkBoxDisplayDimensionCaptions.UseVisualStyleBackColor = true;
			// 
			// checkBoxDisplayLegend
			// 
			this.checkBoxDisplayLegend.AutoSize = true;
			this.checkBoxDisplayLegend.Location = new System.Drawing.Point(17, 84);
			this.checkBoxDisplayLegend.Name = "checkBoxDisplayLegend";
			this.checkBoxDisplayLegend.Size = new System.Drawing.Size(122, 17);
			this.checkBoxDisplayLegend.TabIndex = 6;
			this.checkBoxDisplayLegend.Text = "Display chart &legend";
			this.checkBoxDisplayLegend.UseVisualStyleBackColor = true;
			// 
			// checkBoxDisplayFilters
			// 
			this.checkBoxDisplayFilters.AutoSize = true;
			this.checkBoxDisplayFilters.Location = new System.Drawing.Point(17, 61);
			this.checkBoxDisplayFilters.Name = "checkBoxDisplayFilters";
			this.checkBoxDisplayFilters.Size = new System.Drawing.Size(202, 17);
			this.checkBoxDisplayFilters.TabIndex = 4;
			this.checkBoxDisplayFilters.Text = "Display dimensions in report &filter area";
			this.checkBoxDisplayFilters.UseVisualStyleBackColor = true;
			this.checkBoxDisplayFilters.CheckedChanged += new System.EventHandler(this.checkBoxDisplayFilters_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(177, 33);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(57, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "characters";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 33);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(87, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "&Indent row labels";
			// 
			// labelWithDivider6
			// 
			this.labelWithDivider6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelWithDivider6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider6.Location = new System.Drawing.Point(0, 8);
			this.labelWithDivider6.Name = "labelWithDivider6";
			this.labelWithDivider6.Size = new System.Drawing.Size(395, 15);
			this.labelWithDivider6.TabIndex = 0;
			this.labelWithDivider6.Text = "Layout";
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageLayout);
			this.tabControl.Controls.Add(this.tabPageFormat);
			this.tabControl.Controls.Add(this.tabPageDisplay);
			this.tabControl.Controls.Add(this.tabPageData);
			this.tabControl.Controls.Add(this.tabPageWebOperations);
			this.tabControl.Location = new System.Drawing.Point(4, 31);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(372, 225);
			this.tabControl.TabIndex = 0;
			// 
			// PivotTableOptionsDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(380, 293);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PivotTableOptionsDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "VisualTable Options";
			this.Load += new System.EventHandler(this.PivotTableOptions_Load);
			this.tabPageWebOperations.ResumeLayout(false);
			this.tabPageWebOperations.PerformLayout();
			this.tabPageData.ResumeLayout(false);
			this.tabPageData.PerformLayout();
			this.tabPageDisplay.ResumeLayout(false);
			this.tabPageDisplay.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxVisualTotalsOff)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxVisualTotalsOn)).EndInit();
			this.tabPageFormat.ResumeLayout(false);
			this.tabPageFormat.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBoxEmptyCells)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxErrorValues)).EndInit();
			this.tabPageLayout.ResumeLayout(false);
			this.tabPageLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIndentRowLabels)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.TabPage tabPageWebOperations;
		private System.Windows.Forms.CheckBox checkBoxAllowSortOperationsColumns;
		private System.Windows.Forms.CheckBox checkBoxAllowDrillDownOperationsColumns;
		private System.Windows.Forms.CheckBox checkBoxAllowSortOperationsRows;
		private System.Windows.Forms.CheckBox checkBoxAllowDrillDownOperationsRows;
		private System.Windows.Forms.CheckBox checkBoxAllowReportFilterOperations;
		private System.Windows.Forms.CheckBox checkBoxAllowSortOperations;
		private System.Windows.Forms.CheckBox checkBoxAllowDrillDownOperations;
		private LabelWithDivider labelWithDivider1;
		private System.Windows.Forms.TabPage tabPageData;
		private System.Windows.Forms.CheckBox checkBoxPasteCubeMemberFormulas;
		private System.Windows.Forms.CheckBox checkBoxFillDownFormulas;
		private System.Windows.Forms.CheckBox checkBoxAutoUpdateOnLayoutChange;
		private System.Windows.Forms.CheckBox checkBoxRefreshDataWhenOpeningTheWorkbook;
		private LabelWithDivider labelWithDivider9;
		private LabelWithDivider labelWithDivider8;
		private LabelWithDivider labelWithDivider2;
		private System.Windows.Forms.TabPage tabPageDisplay;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox checkBoxFreezePanes;
		private System.Windows.Forms.CheckBox checkBoxShowDrilldownIndicator;
		private System.Windows.Forms.CheckBox checkBoxShowItemsWithNoDataOnColumns;
		private System.Windows.Forms.CheckBox checkBoxShowItemsWithNoDataOnRows;
		private PictureCheckBox pictureCheckBoxVisualTotalsOff;
		private PictureCheckBox pictureCheckBoxVisualTotalsOn;
		private LabelWithDivider labelWithDivider4;
		private LabelWithDivider labelWithDivider3;
		private System.Windows.Forms.TabPage tabPageFormat;
		private System.Windows.Forms.CheckBox checkBoxPreserveFormatting;
		private NumberFormatComboBox numberFormatComboBox;
		private System.Windows.Forms.RadioButton radioButtonUseCustomNumberFormat;
		private System.Windows.Forms.RadioButton radioButtonUseCubeNumberFormat;
		private System.Windows.Forms.CheckBox checkBoxForEmptyCellsShow;
		private System.Windows.Forms.CheckBox checkBoxForErrorValuesShow;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxEmptyCells;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxErrorValues;
		private LabelWithDivider labelWithDivider7;
		private LabelWithDivider labelWithDivider5;
		private System.Windows.Forms.TabPage tabPageLayout;
		private System.Windows.Forms.CheckBox checkBoxAutoFitChartCells;
		private System.Windows.Forms.CheckBox checkBoxAutoFitColumns;
		private System.Windows.Forms.NumericUpDown numericUpDownIndentRowLabels;
		private System.Windows.Forms.CheckBox checkBoxDisplayDimensionCaptions;
		private System.Windows.Forms.CheckBox checkBoxDisplayLegend;
		private System.Windows.Forms.CheckBox checkBoxDisplayFilters;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private LabelWithDivider labelWithDivider6;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.Button buttonShowMDX;
		private System.Windows.Forms.CheckBox checkBoxAllowSortOperationsCellset;
	}
}
