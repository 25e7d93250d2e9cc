/*
 * Edits, in place, the PivotTableControlSettings object that the caller hands in through the
 * PivotTableControlSettings property. That property must be set before the form is shown, because
 * the Load handler reads it at once. LoadSettings copies every value from TableFormatSetttings and
 * the two banding flags into the tab controls, and SaveSettings copies them back. OK calls
 * SaveSettings. Set as Default calls it as well, then copies the saved values into
 * UserSettings.Instance. Each tab's reset button writes fixed values into that tab's controls only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
	/// <summary>
	/// Keeps no private copy of the values being edited: every load and save reads or writes
	/// m_pivotTableControlSettings directly.
	/// </summary>
	public class FormatTableDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private PictureCheckBox pictureCheckBox9;
		private PictureCheckBox pictureCheckBox10;
		private PictureCheckBox pictureCheckBox11;
		private System.Windows.Forms.Button buttonSetAsDefault;
		private System.Windows.Forms.TabPage tabPageRowsAndColumns;
		private System.Windows.Forms.CheckBox checkBoxFormatNonLeafRowMembersBold;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDownBandedRowsAndColumnsSize;
		private ComboBoxColorPicker comboBoxColorPickerBandedRowsAndColumns;
		private LabelWithDivider labelWithDivider8;
		private LabelWithDivider labelWithDivider7;
		private System.Windows.Forms.TabPage tabPageFilterAndCaptions;
		private LabelWithDivider labelWithDivider9;
		private LabelWithDivider labelWithDivider2;
		private System.Windows.Forms.TabPage tabPageChartTable;
		private LabelWithDivider labelWithDivider6;
		private LabelWithDivider labelWithDivider3;
		private System.Windows.Forms.TabPage tabPageTable;
		private ComboBoxColorPicker comboBoxColorPickerGridlines;
		private LabelWithDivider labelWithDivider5;
		private LabelWithDivider labelWithDivider4;
		private LabelWithDivider labelWithDivider1;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.CheckBox checkBoxFormatNonLeafRowCellsBold;
		private System.Windows.Forms.CheckBox checkBoxFormatNonLeafColumnCellsBold;
		private System.Windows.Forms.CheckBox checkBoxFormatNonLeafColumnMembersBold;
		private LabelWithDivider labelWithDivider10;
		private System.Windows.Forms.Button buttonResetFilterAnCaptions;
		private System.Windows.Forms.Button buttonResetChartTable;
		private System.Windows.Forms.Button buttonResetTable;
		private System.Windows.Forms.Button buttonResetRowsAndColumns;
		/// <summary>
		/// The order of the three items matters: index 0 means no banding, 1 banded rows and 2
		/// banded columns. LoadSettings and SaveSettings both rely on these exact indices.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxBandedRowsAndColumns;
		private System.Windows.Forms.Label label2;

        /// <summary>
        /// Stays null until the PivotTableControlSettings property is set. LoadSettings
        /// dereferences it without a check, so showing the dialog first throws a
        /// NullReferenceException.
        /// </summary>
        PivotTableControlSettings m_pivotTableControlSettings;
        private TextSettingsControl textSettingsControlNumbers;
        private TextSettingsControl textSettingsControlAxisLabels;
        private TextSettingsControl textSettingsAxisLabelsCharts;
        private TextSettingsControl textSettingsControlDimensionCaptions;
        private TextSettingsControl textSettingsControlFilterLabels;
        private TextDirectionControl textDirectionControlRowAxisLabelsCharts;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is only ever assigned null in the code shown, so this check keeps Dispose
			// from failing while the base class still cleans up the controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}

			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatTableDialog));
            OlapControls.TextSettings textSettings1 = new OlapControls.TextSettings();
            OlapControls.TextSettings textSettings2 = new OlapControls.TextSettings();
            OlapControls.TextSettings textSettings3 = new OlapControls.TextSettings();
            OlapControls.TextSettings textSettings4 = new OlapControls.TextSettings();
            OlapControls.TextSettings textSettings5 = new OlapControls.TextSettings();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSetAsDefault = new System.Windows.Forms.Button();
            this.tabPageRowsAndColumns = new System.Windows.Forms.TabPage();
            this.comboBoxBandedRowsAndColumns = new System.Windows.Forms.ComboBox();
            this.buttonResetRowsAndColumns = new System.Windows.Forms.Button();
            this.checkBoxFormatNonLeafColumnCellsBold = new System.Windows.Forms.CheckBox();
            this.checkBoxFormatNonLeafRowCellsBold = new System.Windows.Forms.CheckBox();
            this.checkBoxFormatNonLeafColumnMembersBold = new System.Windows.Forms.CheckBox();
            this.checkBoxFormatNonLeafRowMembersBold = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownBandedRowsAndColumnsSize = new System.Windows.Forms.NumericUpDown();
            this.comboBoxColorPickerBandedRowsAndColumns = new OlapControls.ComboBoxColorPicker();
            this.labelWithDivider10 = new OlapControls.LabelWithDivider();
            this.labelWithDivider8 = new OlapControls.LabelWithDivider();
            this.labelWithDivider7 = new OlapControls.LabelWithDivider();
            this.tabPageFilterAndCaptions = new System.Windows.Forms.TabPage();
            this.buttonResetFilterAnCaptions = new System.Windows.Forms.Button();
            this.textSettingsControlDimensionCaptions = new OlapControls.TextSettingsControl();
            this.labelWithDivider9 = new OlapControls.LabelWithDivider();
            this.textSettingsControlFilterLabels = new OlapControls.TextSettingsControl();
            this.labelWithDivider2 = new OlapControls.LabelWithDivider();
            this.tabPageChartTable = new System.Windows.Forms.TabPage();
            this.buttonResetChartTable = new System.Windows.Forms.Button();
            this.textDirectionControlRowAxisLabelsCharts = new OlapControls.TextDirectionControl();
            this.textSettingsAxisLabelsCharts = new OlapControls.TextSettingsControl();
            this.labelWithDivider6 = new OlapControls.LabelWithDivider();
            this.labelWithDivider3 = new OlapControls.LabelWithDivider();
            this.tabPageTable = new System.Windows.Forms.TabPage();
            this.buttonResetTable = new System.Windows.Forms.Button();
            this.comboBoxColorPickerGridlines = new OlapControls.ComboBoxColorPicker();
            this.textSettingsControlNumbers = new OlapControls.TextSettingsControl();
            this.textSettingsControlAxisLabels = new OlapControls.TextSettingsControl();
            this.labelWithDivider5 = new OlapControls.LabelWithDivider();
            this.labelWithDivider4 = new OlapControls.LabelWithDivider();
            this.labelWithDivider1 = new OlapControls.LabelWithDivider();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.pictureCheckBox9 = new OlapControls.PictureCheckBox();
            this.pictureCheckBox10 = new OlapControls.PictureCheckBox();
            this.pictureCheckBox11 = new OlapControls.PictureCheckBox();
            this.tabPageRowsAndColumns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBandedRowsAndColumnsSize)).BeginInit();
            this.tabPageFilterAndCaptions.SuspendLayout();
            this.tabPageChartTable.SuspendLayout();
            this.tabPageTable.SuspendLayout();
            this.tabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox11)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(225, 220);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(70, 24);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(301, 220);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(70, 24);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonSetAsDefault
            // 
            this.buttonSetAsDefault.Location = new System.Drawing.Point(4, 220);
            this.buttonSetAsDefault.Name = "buttonSetAsDefault";
            this.buttonSetAsDefault.Size = new System.Drawing.Size(103, 24);
            this.buttonSetAsDefault.TabIndex = 0;
            this.buttonSetAsDefault.Text = "Set as &Default";
            this.buttonSetAsDefault.UseVisualStyleBackColor = true;
            this.buttonSetAsDefault.Click += new System.EventHandler(this.buttonSetAsDefault_Click);
            // 
            // tabPageRowsAndColumns
            // 
            this.tabPageRowsAndColumns.Controls.Add(this.comboBoxBandedRowsAndColumns);
            this.tabPageRowsAndColumns.Controls.Add(this.buttonResetRowsAndColumns);
            this.tabPageRowsAndColumns.Controls.Add(this.checkBoxFormatNonLeafColumnCellsBold);
            this.tabPageRowsAndColumns.Controls.Add(this.checkBoxFormatNonLeafRowCellsBold);
            this.tabPageRowsAndColumns.Controls.Add(this.checkBoxFormatNonLeafColumnMembersBold);
            this.tabPageRowsAndColumns.Controls.Add(this.checkBoxFormatNonLeafRowMembersBold);
            this.tabPageRowsAndColumns.Controls.Add(this.label2);
            this.tabPageRowsAndColumns.Controls.Add(this.label3);
            this.tabPageRowsAndColumns.Controls.Add(this.label1);
            this.tabPageRowsAndColumns.Controls.Add(this.numericUpDownBandedRowsAndColumnsSize);
            this.tabPageRowsAndColumns.Controls.Add(this.comboBoxColorPickerBandedRowsAndColumns);
            this.tabPageRowsAndColumns.Controls.Add(this.labelWithDivider10);
            this.tabPageRowsAndColumns.Controls.Add(this.labelWithDivider8);
            this.tabPageRowsAndColumns.Controls.Add(this.labelWithDivider7);
            this.tabPageRowsAndColumns.Location = new System.Drawing.Point(4, 22);
            this.tabPageRowsAndColumns.Name = "tabPageRowsAndColumns";
            this.tabPageRowsAndColumns.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRowsAndColumns.Size = new System.Drawing.Size(363, 177);
            this.tabPageRowsAndColumns.TabIndex = 3;
            this.tabPageRowsAndColumns.Text = "Rows And Columns";
            this.tabPageRowsAndColumns.UseVisualStyleBackColor = true;
            // 
            // comboBoxBandedRowsAndColumns
            // 
            this.comboBoxBandedRowsAndColumns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBandedRowsAndColumns.FormattingEnabled = true;
            this.comboBoxBandedRowsAndColumns.Items.AddRange(new object[] {
            "(Dont show)",
            "Banded Rows",
            "Banded Columns"});
            this.comboBoxBandedRowsAndColumns.Location = new System.Drawing.Point(18, 57);
            this.comboBoxBandedRowsAndColumns.Name = "comboBoxBandedRowsAndColumns";
            this.comboBoxBandedRowsAndColumns.Size = new System.Drawing.Size(126, 21);
            this.comboBoxBandedRowsAndColumns.TabIndex = 2;
            // 
            // buttonResetRowsAndColumns
            // 
            this.buttonResetRowsAndColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonResetRowsAndColumns.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.buttonResetRowsAndColumns.FlatAppearance.BorderSize = 0;
            this.buttonResetRowsAndColumns.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonResetRowsAndColumns.Image = ((System.Drawing.Image)(resources.GetObject("buttonResetRowsAndColumns.Image")));
            this.buttonResetRowsAndColumns.Location = new System.Drawing.Point(343, 0);
            this.buttonResetRowsAndColumns.Name = "buttonResetRowsAndColumns";
            this.buttonResetRowsAndColumns.Size = new System.Drawing.Size(20, 20);
            this.buttonResetRowsAndColumns.TabIndex = 11;
            this.buttonResetRowsAndColumns.UseVisualStyleBackColor = true;
            this.buttonResetRowsAndColumns.Click += new System.EventHandler(this.buttonResetRowsAndColumns_Click);
            // 
            // checkBoxFormatNonLeafColumnCellsBold
            // 
            this.checkBoxFormatNonLeafColumnCellsBold.AutoSize = true;
            this.checkBoxFormatNonLeafColumnCellsBold.Location = new System.Drawing.Point(150, 147);
            this.checkBoxFormatNonLeafColumnCellsBold.Name = "checkBoxFormatNonLeafColumnCellsBold";
            this.checkBoxFormatNonLeafColumnCellsBold.Size = new System.Drawing.Size(71, 17);
            this.checkBoxFormatNonLeafColumnCellsBold.TabIndex = 12;
            this.checkBoxFormatNonLeafColumnCellsBold.Text = "Ce&lls bold";
            this.checkBoxFormatNonLeafColumnCellsBold.UseVisualStyleBackColor = true;
            // 
            // checkBoxFormatNonLeafRowCellsBold
            // 
            this.checkBoxFormatNonLeafRowCellsBold.AutoSize = true;
            this.checkBoxFormatNonLeafRowCellsBold.Location = new System.Drawing.Point(150, 104);
            this.checkBoxFormatNonLeafRowCellsBold.Name = "checkBoxFormatNonLeafRowCellsBold";
            this.checkBoxFormatNonLeafRowCellsBold.Size = new System.Drawing.Size(71, 17);
            this.checkBoxFormatNonLeafRowCellsBold.TabIndex = 9;
            this.checkBoxFormatNonLeafRowCellsBold.Text = "&Cells bold";
            this.checkBoxFormatNonLeafRowCellsBold.UseVisualStyleBackColor = true;
            // 
            // checkBoxFormatNonLeafColumnMembersBold
            // 
            this.checkBoxFormatNonLeafColumnMembersBold.AutoSize = true;
            this.checkBoxFormatNonLeafColumnMembersBold.Location = new System.Drawing.Point(18, 147);
            this.checkBoxFormatNonLeafColumnMembersBold.Name = "checkBoxFormatNonLeafColumnMembersBold";
            this.checkBoxFormatNonLeafColumnMembersBold.Size = new System.Drawing.Size(92, 17);
            this.checkBoxFormatNonLeafColumnMembersBold.TabIndex = 11;
            this.checkBoxFormatNonLeafColumnMembersBold.Text = "M&embers bold";
            this.checkBoxFormatNonLeafColumnMembersBold.UseVisualStyleBackColor = true;
            // 
            // checkBoxFormatNonLeafRowMembersBold
            // 
            this.checkBoxFormatNonLeafRowMembersBold.AutoSize = true;
            this.checkBoxFormatNonLeafRowMembersBold.Location = new System.Drawing.Point(18, 104);
            this.checkBoxFormatNonLeafRowMembersBold.Name = "checkBoxFormatNonLeafRowMembersBold";
            this.checkBoxFormatNonLeafRowMembersBold.Size = new System.Drawing.Size(92, 17);
            this.checkBoxFormatNonLeafRowMembersBold.TabIndex = 8;
            this.checkBoxFormatNonLeafRowMembersBold.Text = "&Members bold";
            this.checkBoxFormatNonLeafRowMembersBold.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "&Show:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(147, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "&Band color:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(279, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "&Size:";
            // 
            // numericUpDownBandedRowsAndColumnsSize
            // 
            this.numericUpDownBandedRowsAndColumnsSize.Location = new System.Drawing.Point(282, 57);
            this.numericUpDownBandedRowsAndColumnsSize.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownBandedRowsAndColumnsSize.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownBandedRowsAndColumnsSize.Name = "numericUpDownBandedRowsAndColumnsSize";
            this.numericUpDownBandedRowsAndColumnsSize.Size = new System.Drawing.Size(48, 20);
            this.numericUpDownBandedRowsAndColumnsSize.TabIndex = 6;
            this.numericUpDownBandedRowsAndColumnsSize.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // comboBoxColorPickerBandedRowsAndColumns
            // 
            this.comboBoxColorPickerBandedRowsAndColumns.ControlSize = new System.Drawing.Size(221, 266);
            this.comboBoxColorPickerBandedRowsAndColumns.DisplayText = "";
            this.comboBoxColorPickerBandedRowsAndColumns.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
            this.comboBoxColorPickerBandedRowsAndColumns.DropSize = new System.Drawing.Size(121, 106);
            this.comboBoxColorPickerBandedRowsAndColumns.Location = new System.Drawing.Point(150, 57);
            this.comboBoxColorPickerBandedRowsAndColumns.Name = "comboBoxColorPickerBandedRowsAndColumns";
            this.comboBoxColorPickerBandedRowsAndColumns.Size = new System.Drawing.Size(126, 21);
            this.comboBoxColorPickerBandedRowsAndColumns.TabIndex = 4;
            this.comboBoxColorPickerBandedRowsAndColumns.Text = "comboBoxColorPickerGridlines";
            // 
            // labelWithDivider10
            // 
            this.labelWithDivider10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
            this.labelWithDivider10.Location = new System.Drawing.Point(1, 127);
            this.labelWithDivider10.Name = "labelWithDivider10";
            this.labelWithDivider10.Size = new System.Drawing.Size(345, 13);
            this.labelWithDivider10.TabIndex = 10;
            this.labelWithDivider10.Text = "Non-Leaf Columns";
            // 
            // labelWithDivider8
            // 
            this.labelWithDivider8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
            this.labelWithDivider8.Location = new System.Drawing.Point(4, 88);
            this.labelWithDivider8.Name = "labelWithDivider8";
            this.labelWithDivider8.Size = new System.Drawing.Size(342, 13);
            this.labelWithDivider8.TabIndex = 7;
            this.labelWithDivider8.Text = "Non-Leaf Rows";
            // 
            // labelWithDivider7
            // 
            this.labelWithDivider7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
            this.labelWithDivider7.Location = new System.Drawing.Point(4, 17);
            this.labelWithDivider7.Name = "labelWithDivider7";
            this.labelWithDivider7.Size = new System.Drawing.Size(342, 13);
            this.labelWithDivider7.TabIndex = 0;
            this.labelWithDivider7.Text = "Banded Rows and Columns";
            // 
            // tabPageFilterAndCaptions
            // 
            this.tabPageFilterAndCaptions.Controls.Add(this.buttonResetFilterAnCaptions);
            this.tabPageFilterAndCaptions.Controls.Add(this.textSettingsControlDimensionCaptions);
            this.tabPageFilterAndCaptions.Controls.Add(this.labelWithDivider9);
            this.tabPageFilterAndCaptions.Controls.Add(this.textSettingsControlFilterLabels);
            this.tabPageFilterAndCaptions.Controls.Add(this.labelWithDivider2);
            this.tabPageFilterAndCaptions.Location = new System.Drawing.Point(4, 22);
            this.tabPageFilterAndCaptions.Name = "tabPageFilterAndCaptions";
            this.tabPageFilterAndCaptions.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFilterAndCaptions.Size = new System.Drawing.Size(363, 177);
            this.tabPageFilterAndCaptions.TabIndex = 0;
            this.tabPageFilterAndCaptions.Text = "Filter and Captions";
            this.tabPageFilterAndCaptions.UseVisualStyleBackColor = true;
            // 
            // buttonResetFilterAnCaptions
            // 
            this.buttonResetFilterAnCaptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonResetFilterAnCaptions.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.buttonResetFilterAnCaptions.FlatAppearance.BorderSize = 0;
            this.buttonResetFilterAnCaptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonResetFilterAnCaptions.Image = ((System.Drawing.Image)(resources.GetObject("buttonResetFilterAnCaptions.Image")));
            this.buttonResetFilterAnCaptions.Location = new System.Drawing.Point(343, 0);
            this.buttonResetFilterAnCaptions.Name = "buttonResetFilterAnCaptions";
            this.buttonResetFilterAnCaptions.Size = new System.Drawing.Size(20, 20);
            this.buttonResetFilterAnCaptions.TabIndex = 8;
            this.buttonResetFilterAnCaptions.UseVisualStyleBackColor = true;
            this.buttonResetFilterAnCaptions.Click += new System.EventHandler(this.buttonResetFilterAnCaptions_Click);
            // 
            // textSettingsControlDimensionCaptions
            // 
            this.textSettingsControlDimensionCaptions.Location = new System.Drawing.Point(183, 33);
            this.textSettingsControlDimensionCaptions.Name = "textSettingsControlDimensionCaptions";
            this.textSettingsControlDimensionCaptions.Size = new System.Drawing.Size(161, 87);
            this.textSettingsControlDimensionCaptions.TabIndex = 3;
            textSettings1.FontBold = false;
            textSettings1.FontColor = -1;
            textSettings1.FontItalic = false;
            textSettings1.FontName = "Arial";
            textSettings1.FontSize = 10;
            textSettings1.FontUnderlined = false;
            this.textSettingsControlDimensionCaptions.TextSettings = textSettings1;
            // 
            // labelWithDivider9
            // 
            this.labelWithDivider9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
            this.labelWithDivider9.Location = new System.Drawing.Point(180, 17);
            this.labelWithDivider9.Name = "labelWithDivider9";
            this.labelWithDivider9.Size = new System.Drawing.Size(164, 13);
            this.labelWithDivider9.TabIndex = 2;
            this.labelWithDivider9.Text = "Dimension &Captions";
            // 
            // textSettingsControlFilterLabels
            // 
            this.textSettingsControlFilterLabels.Location = new System.Drawing.Point(4, 33);
            this.textSettingsControlFilterLabels.Name = "textSettingsControlFilterLabels";
            this.textSettingsControlFilterLabels.Size = new System.Drawing.Size(161, 87);
            this.textSettingsControlFilterLabels.TabIndex = 1;
            textSettings2.FontBold = false;
            textSettings2.FontColor = -1;
            textSettings2.FontItalic = false;
            textSettings2.FontName = "Arial";
            textSettings2.FontSize = 10;
            textSettings2.FontUnderlined = false;
            this.textSettingsControlFilterLabels.TextSettings = textSettings2;
            // 
            // labelWithDivider2
            // 
            this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
            this.labelWithDivider2.Location = new System.Drawing.Point(4, 17);
            this.labelWithDivider2.Name = "labelWithDivider2";
            this.labelWithDivider2.Size = new System.Drawing.Size(164, 13);
            this.labelWithDivider2.TabIndex = 0;
            this.labelWithDivider2.Text = "&Filter Labels";
            // 
            // tabPageChartTable
            // 
            this.tabPageChartTable.Controls.Add(this.buttonResetChartTable);
            this.tabPageChartTable.Controls.Add(this.textDirectionControlRowAxisLabelsCharts);
            this.tabPageChartTable.Controls.Add(this.textSettingsAxisLabelsCharts);
            this.tabPageChartTable.Controls.Add(this.labelWithDivider6);
            this.tabPageChartTable.Controls.Add(this.labelWithDivider3);
            this.tabPageChartTable.Location = new System.Drawing.Point(4, 22);
            this.tabPageChartTable.Name = "tabPageChartTable";
            this.tabPageChartTable.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageChartTable.Size = new System.Drawing.Size(363, 177);
            this.tabPageChartTable.TabIndex = 1;
            this.tabPageChartTable.Text = "Chart Table";
            this.tabPageChartTable.UseVisualStyleBackColor = true;
            // 
            // buttonResetChartTable
            // 
            this.buttonResetChartTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonResetChartTable.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.buttonResetChartTable.FlatAppearance.BorderSize = 0;
            this.buttonResetChartTable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonResetChartTable.Image = ((System.Drawing.Image)(resources.GetObject("buttonResetChartTable.Image")));
            this.buttonResetChartTable.Location = new System.Drawing.Point(343, 0);
            this.buttonResetChartTable.Name = "buttonResetChartTable";
            this.buttonResetChartTable.Size = new System.Drawing.Size(20, 20);
            this.buttonResetChartTable.TabIndex = 7;
            this.buttonResetChartTable.UseVisualStyleBackColor = true;
            this.buttonResetChartTable.Click += new System.EventHandler(this.buttonResetChartTable_Click);
            // 
            // textDirectionControlRowAxisLabelsCharts
            // 
            this.textDirectionControlRowAxisLabelsCharts.Direction = 0;
            this.textDirectionControlRowAxisLabelsCharts.Location = new System.Drawing.Point(183, 34);
            this.textDirectionControlRowAxisLabelsCharts.Name = "textDirectionControlRowAxisLabelsCharts";
            this.textDirectionControlRowAxisLabelsCharts.Size = new System.Drawing.Size(122, 39);
            this.textDirectionControlRowAxisLabelsCharts.TabIndex = 4;
            // 
            // textSettingsAxisLabelsCharts
            // 
            this.textSettingsAxisLabelsCharts.Location = new System.Drawing.Point(4, 33);
            this.textSettingsAxisLabelsCharts.Name = "textSettingsAxisLabelsCharts";
            this.textSettingsAxisLabelsCharts.Size = new System.Drawing.Size(161, 87);
            this.textSettingsAxisLabelsCharts.TabIndex = 1;
            textSettings3.FontBold = false;
            textSettings3.FontColor = -1;
            textSettings3.FontItalic = false;
            textSettings3.FontName = "Arial";
            textSettings3.FontSize = 10;
            textSettings3.FontUnderlined = false;
            this.textSettingsAxisLabelsCharts.TextSettings = textSettings3;
            // 
            // labelWithDivider6
            // 
            this.labelWithDivider6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
            this.labelWithDivider6.Location = new System.Drawing.Point(180, 16);
            this.labelWithDivider6.Name = "labelWithDivider6";
            this.labelWithDivider6.Size = new System.Drawing.Size(164, 15);
            this.labelWithDivider6.TabIndex = 3;
            this.labelWithDivider6.Text = "Row label &direction";
            // 
            // labelWithDivider3
            // 
            this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
            this.labelWithDivider3.Location = new System.Drawing.Point(4, 17);
            this.labelWithDivider3.Name = "labelWithDivider3";
            this.labelWithDivider3.Size = new System.Drawing.Size(164, 13);
            this.labelWithDivider3.TabIndex = 0;
            this.labelWithDivider3.Text = "&Axis Labels";
            // 
            // tabPageTable
            // 
            this.tabPageTable.Controls.Add(this.buttonResetTable);
            this.tabPageTable.Controls.Add(this.comboBoxColorPickerGridlines);
            this.tabPageTable.Controls.Add(this.textSettingsControlNumbers);
            this.tabPageTable.Controls.Add(this.labelWithDivider5);
            this.tabPageTable.Controls.Add(this.labelWithDivider4);
            this.tabPageTable.Controls.Add(this.textSettingsControlAxisLabels);
            this.tabPageTable.Controls.Add(this.labelWithDivider1);
            this.tabPageTable.Location = new System.Drawing.Point(4, 22);
            this.tabPageTable.Name = "tabPageTable";
            this.tabPageTable.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTable.Size = new System.Drawing.Size(363, 177);
            this.tabPageTable.TabIndex = 2;
            this.tabPageTable.Text = "Table";
            this.tabPageTable.UseVisualStyleBackColor = true;
            // 
            // buttonResetTable
            // 
            this.buttonResetTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonResetTable.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.buttonResetTable.FlatAppearance.BorderSize = 0;
            this.buttonResetTable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonResetTable.Image = ((System.Drawing.Image)(resources.GetObject("buttonResetTable.Image")));
            this.buttonResetTable.Location = new System.Drawing.Point(343, 0);
            this.buttonResetTable.Name = "buttonResetTable";
            this.buttonResetTable.Size = new System.Drawing.Size(20, 20);
            this.buttonResetTable.TabIndex = 6;
            this.buttonResetTable.UseVisualStyleBackColor = true;
            this.buttonResetTable.Click += new System.EventHandler(this.buttonResetTable_Click);
            // 
            // comboBoxColorPickerGridlines
            // 
            this.comboBoxColorPickerGridlines.ControlSize = new System.Drawing.Size(221, 266);
            this.comboBoxColorPickerGridlines.DisplayText = "";
            this.comboBoxColorPickerGridlines.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
            this.comboBoxColorPickerGridlines.DropSize = new System.Drawing.Size(121, 106);
            this.comboBoxColorPickerGridlines.Location = new System.Drawing.Point(7, 138);
            this.comboBoxColorPickerGridlines.Name = "comboBoxColorPickerGridlines";
            this.comboBoxColorPickerGridlines.Size = new System.Drawing.Size(161, 21);
            this.comboBoxColorPickerGridlines.TabIndex = 3;
            this.comboBoxColorPickerGridlines.Text = "comboBoxColorPickerGridlines";
            // 
            // textSettingsControlNumbers
            // 
            this.textSettingsControlNumbers.Location = new System.Drawing.Point(183, 33);
            this.textSettingsControlNumbers.Name = "textSettingsControlNumbers";
            this.textSettingsControlNumbers.Size = new System.Drawing.Size(161, 87);
            this.textSettingsControlNumbers.TabIndex = 5;
            textSettings4.FontBold = false;
            textSettings4.FontColor = -1;
            textSettings4.FontItalic = false;
            textSettings4.FontName = "Arial";
            textSettings4.FontSize = 10;
            textSettings4.FontUnderlined = false;
            this.textSettingsControlNumbers.TextSettings = textSettings4;
            // 
            // textSettingsControlAxisLabels
            // 
            this.textSettingsControlAxisLabels.Location = new System.Drawing.Point(4, 33);
            this.textSettingsControlAxisLabels.Name = "textSettingsControlAxisLabels";
            this.textSettingsControlAxisLabels.Size = new System.Drawing.Size(161, 87);
            this.textSettingsControlAxisLabels.TabIndex = 1;
            textSettings5.FontBold = false;
            textSettings5.FontColor = -1;
            textSettings5.FontItalic = false;
            textSettings5.FontName = "Arial";
            textSettings5.FontSize = 10;
            textSettings5.FontUnderlined = false;
            this.textSettingsControlAxisLabels.TextSettings = textSettings5;
            // 
            // labelWithDivider5
            // 
            this.labelWithDivider5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
            this.labelWithDivider5.Location = new System.Drawing.Point(4, 122);
            this.labelWithDivider5.Name = "labelWithDivider5";
            this.labelWithDivider5.Size = new System.Drawing.Size(164, 13);
            this.labelWithDivider5.TabIndex = 2;
            this.labelWithDivider5.Text = "&Divider Lines";
            // 
            // labelWithDivider4
            // 
            this.labelWithDivider4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
            this.labelWithDivider4.Location = new System.Drawing.Point(180, 16);
            this.labelWithDivider4.Name = "labelWithDivider4";
            this.labelWithDivider4.Size = new System.Drawing.Size(164, 13);
            this.labelWithDivider4.TabIndex = 4;
            this.labelWithDivider4.Text = "&Numbers";
            // 
            // labelWithDivider1
            // 
            this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
            this.labelWithDivider1.Location = new System.Drawing.Point(4, 17);
            this.labelWithDivider1.Name = "labelWithDivider1";
            this.labelWithDivider1.Size = new System.Drawing.Size(164, 13);
            this.labelWithDivider1.TabIndex = 0;
            this.labelWithDivider1.Text = "Axis &Labels";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageTable);
            this.tabControl.Controls.Add(this.tabPageChartTable);
            this.tabControl.Controls.Add(this.tabPageFilterAndCaptions);
            this.tabControl.Controls.Add(this.tabPageRowsAndColumns);
            this.tabControl.Location = new System.Drawing.Point(4, 7);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(371, 203);
            this.tabControl.TabIndex = 0;
            // 
            // pictureCheckBox9
            // 
            this.pictureCheckBox9.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBox9.Image")));
            this.pictureCheckBox9.Location = new System.Drawing.Point(60, 0);
            this.pictureCheckBox9.Name = "pictureCheckBox9";
            this.pictureCheckBox9.RadioButton = false;
            this.pictureCheckBox9.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pictureCheckBox9.Size = new System.Drawing.Size(28, 28);
            this.pictureCheckBox9.TabIndex = 3;
            this.pictureCheckBox9.TabStop = false;
            this.pictureCheckBox9.Value = false;
            // 
            // pictureCheckBox10
            // 
            this.pictureCheckBox10.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBox10.Image")));
            this.pictureCheckBox10.Location = new System.Drawing.Point(30, 0);
            this.pictureCheckBox10.Name = "pictureCheckBox10";
            this.pictureCheckBox10.RadioButton = false;
            this.pictureCheckBox10.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pictureCheckBox10.Size = new System.Drawing.Size(28, 28);
            this.pictureCheckBox10.TabIndex = 2;
            this.pictureCheckBox10.TabStop = false;
            this.pictureCheckBox10.Value = false;
            // 
            // pictureCheckBox11
            // 
            this.pictureCheckBox11.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBox11.Image")));
            this.pictureCheckBox11.Location = new System.Drawing.Point(0, 0);
            this.pictureCheckBox11.Name = "pictureCheckBox11";
            this.pictureCheckBox11.RadioButton = false;
            this.pictureCheckBox11.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pictureCheckBox11.Size = new System.Drawing.Size(28, 28);
            this.pictureCheckBox11.TabIndex = 1;
            this.pictureCheckBox11.TabStop = false;
            this.pictureCheckBox11.Value = true;
            // 
            // FormatTableDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(381, 253);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.buttonSetAsDefault);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormatTableDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Format Table";
            this.Load += new System.EventHandler(this.FormatTable_Load);
            this.tabPageRowsAndColumns.ResumeLayout(false);
            this.tabPageRowsAndColumns.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBandedRowsAndColumnsSize)).EndInit();
            this.tabPageFilterAndCaptions.ResumeLayout(false);
            this.tabPageChartTable.ResumeLayout(false);
            this.tabPageTable.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox11)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        private System.ComponentModel.IContainer components = null;

        public FormatTableDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }




        /// <summary>
        /// Returns the same reference it was given. After OK, the caller reads the edited values
        /// from the object it passed in, with nothing copied back.
        /// </summary>
        public PivotTableControlSettings PivotTableControlSettings
        {
            get
            {
                return m_pivotTableControlSettings;
            }
            set
            {
                m_pivotTableControlSettings = value;
            }
        }

        /// <summary>
        /// Runs once, when the form is first shown. It sets the caption of the default button on
        /// both colour pickers and then fills every control from the settings object.
        /// </summary>
        private void FormatTable_Load(object sender, System.EventArgs e)
        {
            comboBoxColorPickerBandedRowsAndColumns.ColorPicker.DefaultButtonText = "Automatic";
            comboBoxColorPickerGridlines.ColorPicker.DefaultButtonText = "Automatic";
            LoadSettings();
        }


        /// <summary>
        /// Pushes every stored value into its control, covering all four tabs at once.
        /// </summary>
        private void LoadSettings()
        {
            textSettingsControlAxisLabels.TextSettings = m_pivotTableControlSettings.TableFormatSetttings.TextSettingsAxisLabel;
            textSettingsControlNumbers.TextSettings = m_pivotTableControlSettings.TableFormatSetttings.TextSettingsNumbers;
            textSettingsAxisLabelsCharts.TextSettings = m_pivotTableControlSettings.TableFormatSetttings.TextSettingsChartAxisLabel;

            //Table
            comboBoxColorPickerGridlines.SetColor(m_pivotTableControlSettings.TableFormatSetttings.GridLineColor);

            //--Chart Table
            textDirectionControlRowAxisLabelsCharts.Direction = m_pivotTableControlSettings.TableFormatSetttings.DirectionChartRowLabels;

            //Filter and Captions
            textSettingsControlFilterLabels.TextSettings = m_pivotTableControlSettings.TableFormatSetttings.TextSettingsFilters;
            textSettingsControlDimensionCaptions.TextSettings = m_pivotTableControlSettings.TableFormatSetttings.TextSettingsDimensionCaptions;

            //Rows And Columns
			comboBoxColorPickerBandedRowsAndColumns.SetColor(m_pivotTableControlSettings.TableFormatSetttings.BandedRowsAndColumnsColor);
			// NumericUpDown.Value throws ArgumentOutOfRangeException outside the spinner's Minimum
			// of 2 and Maximum of 5. A stored size such as 7 would therefore make the load fail.
			numericUpDownBandedRowsAndColumnsSize.Value = (decimal)m_pivotTableControlSettings.TableFormatSetttings.BandedRowsAndColumnsSize;
			

			checkBoxFormatNonLeafRowMembersBold.Checked = m_pivotTableControlSettings.TableFormatSetttings.FormatNonLeafRowMembersBold;
            checkBoxFormatNonLeafRowCellsBold.Checked = m_pivotTableControlSettings.TableFormatSetttings.FormatNonLeafRowCellsBold;
			

			checkBoxFormatNonLeafColumnMembersBold.Checked = m_pivotTableControlSettings.TableFormatSetttings.FormatNonLeafColumnMembersBold;
			checkBoxFormatNonLeafColumnCellsBold.Checked = m_pivotTableControlSettings.TableFormatSetttings.FormatNonLeafColumnCellsBold;

            // Columns are tested before rows, so when both flags are true the combo shows index 2,
            // Banded Columns. When both are false it falls through to index 0.
            if (m_pivotTableControlSettings.BandedColumns)
            {
                comboBoxBandedRowsAndColumns.SelectedIndex = 2;
            }
            else if (m_pivotTableControlSettings.BandedRows)
            {
                comboBoxBandedRowsAndColumns.SelectedIndex = 1;
            }
            else
            {
                comboBoxBandedRowsAndColumns.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The reverse of LoadSettings. Both colours are stored as the picker's SelectedColorIndex,
        /// the same value LoadSettings later passes back to SetColor.
        /// </summary>
        private void SaveSettings()
        {
            m_pivotTableControlSettings.TableFormatSetttings.TextSettingsAxisLabel = textSettingsControlAxisLabels.TextSettings;
            m_pivotTableControlSettings.TableFormatSetttings.TextSettingsNumbers = textSettingsControlNumbers.TextSettings;
            m_pivotTableControlSettings.TableFormatSetttings.TextSettingsChartAxisLabel = textSettingsAxisLabelsCharts.TextSettings;

			//Table
			m_pivotTableControlSettings.TableFormatSetttings.GridLineColor = comboBoxColorPickerGridlines.ColorPicker.SelectedColorIndex;

			//--Chart Table
            m_pivotTableControlSettings.TableFormatSetttings.DirectionChartRowLabels = textDirectionControlRowAxisLabelsCharts.Direction;

			//Filter and Captions
            m_pivotTableControlSettings.TableFormatSetttings.TextSettingsFilters = textSettingsControlFilterLabels.TextSettings;
            m_pivotTableControlSettings.TableFormatSetttings.TextSettingsDimensionCaptions = textSettingsControlDimensionCaptions.TextSettings;

            //Rows And Columns
			m_pivotTableControlSettings.TableFormatSetttings.BandedRowsAndColumnsColor = comboBoxColorPickerBandedRowsAndColumns.ColorPicker.SelectedColorIndex;
			// The spinner keeps the value between 2 and 5, so the cast to int leaves it unchanged;
			// for example, 3m becomes 3.
			m_pivotTableControlSettings.TableFormatSetttings.BandedRowsAndColumnsSize = (int)numericUpDownBandedRowsAndColumnsSize.Value;

            m_pivotTableControlSettings.TableFormatSetttings.FormatNonLeafRowMembersBold = checkBoxFormatNonLeafRowMembersBold.Checked;
			m_pivotTableControlSettings.TableFormatSetttings.FormatNonLeafRowCellsBold = checkBoxFormatNonLeafRowCellsBold.Checked;

            m_pivotTableControlSettings.TableFormatSetttings.FormatNonLeafColumnMembersBold = checkBoxFormatNonLeafColumnMembersBold.Checked;
			m_pivotTableControlSettings.TableFormatSetttings.FormatNonLeafColumnCellsBold = checkBoxFormatNonLeafColumnCellsBold.Checked;

            // The two flags are always written as a pair, so after a save at most one of them is
            // true. Index 1 gives rows true and columns false. Index 2 gives the reverse. Index 0,
            // or -1 when nothing is selected, clears both.
            if (comboBoxBandedRowsAndColumns.SelectedIndex == 1)
            {
                m_pivotTableControlSettings.BandedRows = true;
                m_pivotTableControlSettings.BandedColumns = false;
            }
            else if (comboBoxBandedRowsAndColumns.SelectedIndex == 2)
            {
                m_pivotTableControlSettings.BandedRows = false;
                m_pivotTableControlSettings.BandedColumns = true;
            }
            else
            {
                m_pivotTableControlSettings.BandedRows = false;
                m_pivotTableControlSettings.BandedColumns = false;
            }


        }

		/// <summary>
		/// buttonOK has DialogResult.OK, so the form closes after this handler returns, with the
		/// controls already saved into the object. Cancel has no Click handler, so it never reaches
		/// SaveSettings.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			SaveSettings();
		}

		/// <summary>
		/// This button has no DialogResult, so the dialog stays open after the defaults are stored.
		/// </summary>
		private void buttonSetAsDefault_Click(object sender, System.EventArgs e)
		{
			SaveCurrentSettingsAsDefaults();		
		}

		/// <summary>
		/// Calls SaveSettings first so that the settings object holds the values currently in the
		/// controls. It then copies those values, field by field, into the UserSettings.Instance
		/// singleton.
		/// </summary>
		private void SaveCurrentSettingsAsDefaults()
		{
			//Save the opened dialog settings to be the default
			SaveSettings();

		    // Each value is taken from the settings object that was just saved, not from the
		    // controls. The order therefore matters: without the SaveSettings call above, stale
		    // values would become the defaults.
		    UserSettings.Instance.TableAxisLabels = m_pivotTableControlSettings.TableFormatSetttings.TextSettingsAxisLabel;
			UserSettings.Instance.Numbers = m_pivotTableControlSettings.TableFormatSetttings.TextSettingsNumbers;
			UserSettings.Instance.TableGridColor = m_pivotTableControlSettings.TableFormatSetttings.GridLineColor;
			//--Chart Table
			UserSettings.Instance.ChartTableAxisLabels = m_pivotTableControlSettings.TableFormatSetttings.TextSettingsChartAxisLabel;
			UserSettings.Instance.ChartTableRowAxisLabelDirection = m_pivotTableControlSettings.TableFormatSetttings.DirectionChartRowLabels;
			UserSettings.Instance.TableFilter = m_pivotTableControlSettings.TableFormatSetttings.TextSettingsFilters;
			UserSettings.Instance.TableDimensionCaption = m_pivotTableControlSettings.TableFormatSetttings.TextSettingsDimensionCaptions;
			UserSettings.Instance.TableBandColor = m_pivotTableControlSettings.TableFormatSetttings.BandedRowsAndColumnsColor;
			UserSettings.Instance.TableBandSize = m_pivotTableControlSettings.TableFormatSetttings.BandedRowsAndColumnsSize;
		    UserSettings.Instance.TableFormatNonLeafRowMembersBold = m_pivotTableControlSettings.TableFormatSetttings.FormatNonLeafRowMembersBold;
			UserSettings.Instance.TableFormatNonLeafColumnMembersBold = m_pivotTableControlSettings.TableFormatSetttings.FormatNonLeafColumnMembersBold;
            UserSettings.Instance.TableFormatNonLeafRowCellsBold = m_pivotTableControlSettings.TableFormatSetttings.FormatNonLeafRowCellsBold;
			UserSettings.Instance.TableFormatNonLeafColumnCellsBold = m_pivotTableControlSettings.TableFormatSetttings.FormatNonLeafColumnCellsBold;
        }

        /// <summary>
        /// Writes the literal colour index, the size and the four bold flags into this tab's
        /// controls only; the settings object changes only when SaveSettings runs. The size of 2
        /// equals the spinner's minimum, so setting it cannot fail.
        /// </summary>
        private void buttonResetRowsAndColumns_Click(object sender, EventArgs e)
        {
            comboBoxColorPickerBandedRowsAndColumns.SetColor(49);
            numericUpDownBandedRowsAndColumnsSize.Value = 2;
            checkBoxFormatNonLeafRowMembersBold.Checked = false;
            checkBoxFormatNonLeafColumnMembersBold.Checked = false;
            checkBoxFormatNonLeafRowCellsBold.Checked = false;
            checkBoxFormatNonLeafColumnCellsBold.Checked = false;
        }

        /// <summary>
        /// Shows new TextSettings instances, which carry whatever defaults that constructor sets,
        /// in both text controls of this tab.
        /// </summary>
        private void buttonResetFilterAnCaptions_Click(object sender, EventArgs e)
        {
            textSettingsControlFilterLabels.TextSettings = new TextSettings();
            textSettingsControlDimensionCaptions.TextSettings = new TextSettings();
        }

        /// <summary>
        /// Resets the chart axis-label control to a new TextSettings and the row-label direction
        /// control to the literal 90.
        /// </summary>
        private void buttonResetChartTable_Click(object sender, EventArgs e)
        {
            textSettingsAxisLabelsCharts.TextSettings = new TextSettings();
            textDirectionControlRowAxisLabelsCharts.Direction = 90;
        }

        /// <summary>
        /// Resets the axis-label and number controls to new TextSettings instances and the gridline
        /// picker to the literal colour index 15.
        /// </summary>
        private void buttonResetTable_Click(object sender, EventArgs e)
        {
            textSettingsControlAxisLabels.TextSettings = new TextSettings();
            textSettingsControlNumbers.TextSettings = new TextSettings();
            comboBoxColorPickerGridlines.SetColor(15);
        }

	}
}
