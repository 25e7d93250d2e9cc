namespace OlapControls
{
	public partial class FormatSeriesControl : System.Windows.Forms.UserControl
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

		private void InitializeComponent()
		{
			OlapControls.TextSettings textSettings1 = new OlapControls.TextSettings();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageLine = new System.Windows.Forms.TabPage();
			this.labelLinePointSize = new System.Windows.Forms.Label();
			this.labelLineLineWeight = new System.Windows.Forms.Label();
			this.numericUpDownLinePointSize = new System.Windows.Forms.NumericUpDown();
			this.comboBoxColorPickerLinePoint = new OlapControls.ComboBoxColorPicker();
			this.comboBoxColorPickerLineLine = new OlapControls.ComboBoxColorPicker();
			this.checkBoxLineShowLine = new System.Windows.Forms.CheckBox();
			this.checkBoxLineShowPoint = new System.Windows.Forms.CheckBox();
			this.labelWithDivider5 = new OlapControls.LabelWithDivider();
			this.lineWeightComboBoxLineLine = new OlapControls.LineWeightComboBox();
			this.tabPageScatter = new System.Windows.Forms.TabPage();
			this.labelScatterLinePointSize = new System.Windows.Forms.Label();
			this.labelScatterLineLineWeight = new System.Windows.Forms.Label();
			this.numericUpDownScatterLinePointSize = new System.Windows.Forms.NumericUpDown();
			this.checkBoxScatterLineShowLine = new System.Windows.Forms.CheckBox();
			this.checkBoxScatterLineShowPointFill = new System.Windows.Forms.CheckBox();
			this.checkBoxScatterLineShowPoint = new System.Windows.Forms.CheckBox();
			this.lineWeightComboBoxScatterLineLine = new OlapControls.LineWeightComboBox();
			this.comboBoxColorPickerScatterLinePoint = new OlapControls.ComboBoxColorPicker();
			this.comboBoxColorPickerScatterLineLine = new OlapControls.ComboBoxColorPicker();
			this.labelWithDivider1 = new OlapControls.LabelWithDivider();
			this.tabPageBar = new System.Windows.Forms.TabPage();
			this.textBoxGapWith = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.trackBarGapWidth = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
			this.label11 = new System.Windows.Forms.Label();
			this.checkBoxBarShowBorder = new System.Windows.Forms.CheckBox();
			this.checkBoxBarShowFill = new System.Windows.Forms.CheckBox();
			this.labelWithDivider7 = new OlapControls.LabelWithDivider();
			this.comboBoxColorPickerBarFill = new OlapControls.ComboBoxColorPicker();
			this.comboBoxColorPickerBarBorder = new OlapControls.ComboBoxColorPicker();
			this.labelWithDivider4 = new OlapControls.LabelWithDivider();
			this.tabPageBubble = new System.Windows.Forms.TabPage();
			this.lineWeightComboBoxBubbleBorder = new OlapControls.LineWeightComboBox();
			this.textBoxBubbleSize = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.trackBarBubbeSize = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
			this.label4 = new System.Windows.Forms.Label();
			this.checkBoxBubbleShowBorder = new System.Windows.Forms.CheckBox();
			this.checkBoxBubbleShowFill = new System.Windows.Forms.CheckBox();
			this.labelWithDivider9 = new OlapControls.LabelWithDivider();
			this.comboBoxColorPickerBubbleFill = new OlapControls.ComboBoxColorPicker();
			this.comboBoxColorPickerBubbleBorder = new OlapControls.ComboBoxColorPicker();
			this.labelWithDivider10 = new OlapControls.LabelWithDivider();
			this.tabPageDataLabel = new System.Windows.Forms.TabPage();
			this.radioButtonShowCategoryLabel = new System.Windows.Forms.RadioButton();
			this.radioButtonShowValue = new System.Windows.Forms.RadioButton();
			this.textDirectionControl1 = new OlapControls.TextDirectionControl();
			this.labelNumberFormat = new System.Windows.Forms.Label();
			this.textSettingsDataLabel = new OlapControls.TextSettingsControl();
			this.numberFormatComboBoxDataLabel = new OlapControls.NumberFormatComboBox();
			this.labelWithDivider2 = new OlapControls.LabelWithDivider();
			this.labelWithDivider8 = new OlapControls.LabelWithDivider();
			this.tabControl.SuspendLayout();
			this.tabPageLine.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLinePointSize)).BeginInit();
			this.tabPageScatter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScatterLinePointSize)).BeginInit();
			this.tabPageBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBoxGapWith)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarGapWidth)).BeginInit();
			this.tabPageBubble.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBoxBubbleSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBubbeSize)).BeginInit();
			this.tabPageDataLabel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageLine);
			this.tabControl.Controls.Add(this.tabPageScatter);
			this.tabControl.Controls.Add(this.tabPageBar);
			this.tabControl.Controls.Add(this.tabPageBubble);
			this.tabControl.Controls.Add(this.tabPageDataLabel);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(347, 179);
			this.tabControl.TabIndex = 0;
			// 
			// tabPageLine
			// 
			this.tabPageLine.Controls.Add(this.labelLinePointSize);
			this.tabPageLine.Controls.Add(this.labelLineLineWeight);
			this.tabPageLine.Controls.Add(this.numericUpDownLinePointSize);
			this.tabPageLine.Controls.Add(this.comboBoxColorPickerLinePoint);
			this.tabPageLine.Controls.Add(this.comboBoxColorPickerLineLine);
			this.tabPageLine.Controls.Add(this.checkBoxLineShowLine);
			this.tabPageLine.Controls.Add(this.checkBoxLineShowPoint);
			this.tabPageLine.Controls.Add(this.labelWithDivider5);
			this.tabPageLine.Controls.Add(this.lineWeightComboBoxLineLine);
			this.tabPageLine.Location = new System.Drawing.Point(4, 22);
			this.tabPageLine.Name = "tabPageLine";
			this.tabPageLine.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageLine.Size = new System.Drawing.Size(339, 153);
			this.tabPageLine.TabIndex = 1;
			this.tabPageLine.Text = "Line";
			this.tabPageLine.UseVisualStyleBackColor = true;
			// 
			// labelLinePointSize
			// 
			this.labelLinePointSize.AutoSize = true;
			this.labelLinePointSize.Location = new System.Drawing.Point(171, 86);
			this.labelLinePointSize.Name = "labelLinePointSize";
			this.labelLinePointSize.Size = new System.Drawing.Size(55, 13);
			this.labelLinePointSize.TabIndex = 8;
			this.labelLinePointSize.Text = "Point &size:";
			// 
			// labelLineLineWeight
			// 
			this.labelLineLineWeight.AutoSize = true;
			this.labelLineLineWeight.Location = new System.Drawing.Point(6, 86);
			this.labelLineLineWeight.Name = "labelLineLineWeight";
			this.labelLineLineWeight.Size = new System.Drawing.Size(64, 13);
			this.labelLineLineWeight.TabIndex = 3;
			this.labelLineLineWeight.Text = "Line &weight:";
			// 
			// numericUpDownLinePointSize
			// 
			this.numericUpDownLinePointSize.Location = new System.Drawing.Point(174, 103);
			this.numericUpDownLinePointSize.Maximum = new decimal(new int[] { 72, 0, 0, 0 });
			this.numericUpDownLinePointSize.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
			this.numericUpDownLinePointSize.Name = "numericUpDownLinePointSize";
			this.numericUpDownLinePointSize.Size = new System.Drawing.Size(154, 20);
			this.numericUpDownLinePointSize.TabIndex = 9;
			this.numericUpDownLinePointSize.Value = new decimal(new int[] { 2, 0, 0, 0 });
			// 
			// comboBoxColorPickerLinePoint
			// 
			this.comboBoxColorPickerLinePoint.ControlSize = new System.Drawing.Size(221, 266);
			this.comboBoxColorPickerLinePoint.DisplayText = "";
			this.comboBoxColorPickerLinePoint.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
			this.comboBoxColorPickerLinePoint.DropSize = new System.Drawing.Size(121, 106);
			this.comboBoxColorPickerLinePoint.FormattingEnabled = true;
			this.comboBoxColorPickerLinePoint.Location = new System.Drawing.Point(174, 59);
			this.comboBoxColorPickerLinePoint.Name = "comboBoxColorPickerLinePoint";
			this.comboBoxColorPickerLinePoint.Size = new System.Drawing.Size(155, 21);
			this.comboBoxColorPickerLinePoint.TabIndex = 7;
			// 
			// comboBoxColorPickerLineLine
			// 
			this.comboBoxColorPickerLineLine.ControlSize = new System.Drawing.Size(221, 266);
			this.comboBoxColorPickerLineLine.DisplayText = "";
			this.comboBoxColorPickerLineLine.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
			this.comboBoxColorPickerLineLine.DropSize = new System.Drawing.Size(121, 106);
			this.comboBoxColorPickerLineLine.FormattingEnabled = true;
			this.comboBoxColorPickerLineLine.Location = new System.Drawing.Point(7, 59);
			this.comboBoxColorPickerLineLine.Name = "comboBoxColorPickerLineLine";
			this.comboBoxColorPickerLineLine.Size = new System.Drawing.Size(155, 21);
			this.comboBoxColorPickerLineLine.TabIndex = 2;
			this.comboBoxColorPickerLineLine.SelectedColorChanged += new System.EventHandler(this.comboBoxColorPickerLineLine_SelectedColorChanged);
			// 
			// checkBoxLineShowLine
			// 
			this.checkBoxLineShowLine.AutoSize = true;
			this.checkBoxLineShowLine.Location = new System.Drawing.Point(7, 38);
			this.checkBoxLineShowLine.Name = "checkBoxLineShowLine";
			this.checkBoxLineShowLine.Size = new System.Drawing.Size(49, 17);
			this.checkBoxLineShowLine.TabIndex = 1;
			this.checkBoxLineShowLine.Text = "&Line:";
			this.checkBoxLineShowLine.UseVisualStyleBackColor = true;
			this.checkBoxLineShowLine.CheckedChanged += new System.EventHandler(this.checkBoxLineShowLine_CheckedChanged);
			// 
			// checkBoxLineShowPoint
			// 
			this.checkBoxLineShowPoint.AutoSize = true;
			this.checkBoxLineShowPoint.Location = new System.Drawing.Point(174, 38);
			this.checkBoxLineShowPoint.Name = "checkBoxLineShowPoint";
			this.checkBoxLineShowPoint.Size = new System.Drawing.Size(53, 17);
			this.checkBoxLineShowPoint.TabIndex = 5;
			this.checkBoxLineShowPoint.Text = "&Point:";
			this.checkBoxLineShowPoint.UseVisualStyleBackColor = true;
			this.checkBoxLineShowPoint.CheckedChanged += new System.EventHandler(this.checkBoxLineShowPoint_CheckedChanged);
			// 
			// labelWithDivider5
			// 
			this.labelWithDivider5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider5.Location = new System.Drawing.Point(1, 15);
			this.labelWithDivider5.Name = "labelWithDivider5";
			this.labelWithDivider5.Size = new System.Drawing.Size(327, 18);
			this.labelWithDivider5.TabIndex = 0;
			this.labelWithDivider5.Text = "&Line settings";
			// 
			// lineWeightComboBoxLineLine
			// 
			this.lineWeightComboBoxLineLine.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lineWeightComboBoxLineLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lineWeightComboBoxLineLine.DropDownWidth = 134;
			this.lineWeightComboBoxLineLine.FormattingEnabled = true;
			this.lineWeightComboBoxLineLine.ItemHeight = 16;
			this.lineWeightComboBoxLineLine.Items.AddRange(new object[] {
				0.25D,
				0.25D,
				0.25D,
				0.25D,
				0.25D,
				0.25D,
				0.25D,
				0.25D,
				0.25D});
			this.lineWeightComboBoxLineLine.Location = new System.Drawing.Point(7, 102);
			this.lineWeightComboBoxLineLine.MaxDropDownItems = 9;
			this.lineWeightComboBoxLineLine.Name = "lineWeightComboBoxLineLine";
			this.lineWeightComboBoxLineLine.Size = new System.Drawing.Size(155, 22);
			this.lineWeightComboBoxLineLine.TabIndex = 4;
			// 
			// tabPageScatter
			// 
			this.tabPageScatter.Controls.Add(this.labelScatterLinePointSize);
			this.tabPageScatter.Controls.Add(this.labelScatterLineLineWeight);
			this.tabPageScatter.Controls.Add(this.numericUpDownScatterLinePointSize);
			this.tabPageScatter.Controls.Add(this.checkBoxScatterLineShowLine);
			this.tabPageScatter.Controls.Add(this.checkBoxScatterLineShowPointFill);
			this.tabPageScatter.Controls.Add(this.checkBoxScatterLineShowPoint);
			this.tabPageScatter.Controls.Add(this.lineWeightComboBoxScatterLineLine);
			this.tabPageScatter.Controls.Add(this.comboBoxColorPickerScatterLinePoint);
			this.tabPageScatter.Controls.Add(this.comboBoxColorPickerScatterLineLine);
			this.tabPageScatter.Controls.Add(this.labelWithDivider1);
			this.tabPageScatter.Location = new System.Drawing.Point(4, 22);
			this.tabPageScatter.Name = "tabPageScatter";
			this.tabPageScatter.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageScatter.Size = new System.Drawing.Size(339, 153);
			this.tabPageScatter.TabIndex = 5;
			this.tabPageScatter.Text = "Scatter";
			this.tabPageScatter.UseVisualStyleBackColor = true;
			// 
			// labelScatterLinePointSize
			// 
			this.labelScatterLinePointSize.AutoSize = true;
			this.labelScatterLinePointSize.Location = new System.Drawing.Point(6, 86);
			this.labelScatterLinePointSize.Name = "labelScatterLinePointSize";
			this.labelScatterLinePointSize.Size = new System.Drawing.Size(55, 13);
			this.labelScatterLinePointSize.TabIndex = 4;
			this.labelScatterLinePointSize.Text = "Point &size:";
			// 
			// labelScatterLineLineWeight
			// 
			this.labelScatterLineLineWeight.AutoSize = true;
			this.labelScatterLineLineWeight.Location = new System.Drawing.Point(174, 86);
			this.labelScatterLineLineWeight.Name = "labelScatterLineLineWeight";
			this.labelScatterLineLineWeight.Size = new System.Drawing.Size(64, 13);
			this.labelScatterLineLineWeight.TabIndex = 8;
			this.labelScatterLineLineWeight.Text = "Line &weight:";
			// 
			// numericUpDownScatterLinePointSize
			// 
			this.numericUpDownScatterLinePointSize.Location = new System.Drawing.Point(7, 102);
			this.numericUpDownScatterLinePointSize.Maximum = new decimal(new int[] { 72, 0, 0, 0 });
			this.numericUpDownScatterLinePointSize.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
			this.numericUpDownScatterLinePointSize.Name = "numericUpDownScatterLinePointSize";
			this.numericUpDownScatterLinePointSize.Size = new System.Drawing.Size(155, 20);
			this.numericUpDownScatterLinePointSize.TabIndex = 5;
			this.numericUpDownScatterLinePointSize.Value = new decimal(new int[] { 2, 0, 0, 0 });
			// 
			// checkBoxScatterLineShowLine
			// 
			this.checkBoxScatterLineShowLine.AutoSize = true;
			this.checkBoxScatterLineShowLine.Location = new System.Drawing.Point(175, 38);
			this.checkBoxScatterLineShowLine.Name = "checkBoxScatterLineShowLine";
			this.checkBoxScatterLineShowLine.Size = new System.Drawing.Size(49, 17);
			this.checkBoxScatterLineShowLine.TabIndex = 6;
			this.checkBoxScatterLineShowLine.Text = "&Line:";
			this.checkBoxScatterLineShowLine.UseVisualStyleBackColor = true;
			this.checkBoxScatterLineShowLine.CheckedChanged += new System.EventHandler(this.checkBoxScatterLineShowLine_CheckedChanged);
			// 
			// checkBoxScatterLineShowPointFill
			// 
			this.checkBoxScatterLineShowPointFill.AutoSize = true;
			this.checkBoxScatterLineShowPointFill.Location = new System.Drawing.Point(66, 38);
			this.checkBoxScatterLineShowPointFill.Name = "checkBoxScatterLineShowPointFill";
			this.checkBoxScatterLineShowPointFill.Size = new System.Drawing.Size(82, 17);
			this.checkBoxScatterLineShowPointFill.TabIndex = 2;
			this.checkBoxScatterLineShowPointFill.Text = "Point has &fill";
			this.checkBoxScatterLineShowPointFill.UseVisualStyleBackColor = true;
			// 
			// checkBoxScatterLineShowPoint
			// 
			this.checkBoxScatterLineShowPoint.AutoSize = true;
			this.checkBoxScatterLineShowPoint.Location = new System.Drawing.Point(7, 38);
			this.checkBoxScatterLineShowPoint.Name = "checkBoxScatterLineShowPoint";
			this.checkBoxScatterLineShowPoint.Size = new System.Drawing.Size(53, 17);
			this.checkBoxScatterLineShowPoint.TabIndex = 1;
			this.checkBoxScatterLineShowPoint.Text = "&Point:";
			this.checkBoxScatterLineShowPoint.UseVisualStyleBackColor = true;
			this.checkBoxScatterLineShowPoint.CheckedChanged += new System.EventHandler(this.checkBoxScatterLineShowPoint_CheckedChanged);
			// 
			// lineWeightComboBoxScatterLineLine
			// 
			this.lineWeightComboBoxScatterLineLine.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lineWeightComboBoxScatterLineLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lineWeightComboBoxScatterLineLine.DropDownWidth = 134;
			this.lineWeightComboBoxScatterLineLine.FormattingEnabled = true;
			this.lineWeightComboBoxScatterLineLine.ItemHeight = 16;
			this.lineWeightComboBoxScatterLineLine.Items.AddRange(new object[] {
				0.25D,
				0.25D,
				0.25D,
				0.25D,
				0.25D,
				0.25D,
				0.25D,
				0.25D,
				0.25D});
			this.lineWeightComboBoxScatterLineLine.Location = new System.Drawing.Point(175, 102);
			this.lineWeightComboBoxScatterLineLine.MaxDropDownItems = 9;
			this.lineWeightComboBoxScatterLineLine.Name = "lineWeightComboBoxScatterLineLine";
			this.lineWeightComboBoxScatterLineLine.Size = new System.Drawing.Size(155, 22);
			this.lineWeightComboBoxScatterLineLine.TabIndex = 9;
			// 
			// comboBoxColorPickerScatterLinePoint
			// 
			this.comboBoxColorPickerScatterLinePoint.ControlSize = new System.Drawing.Size(221, 266);
			this.comboBoxColorPickerScatterLinePoint.DisplayText = "";
			this.comboBoxColorPickerScatterLinePoint.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
			this.comboBoxColorPickerScatterLinePoint.DropSize = new System.Drawing.Size(121, 106);
			this.comboBoxColorPickerScatterLinePoint.FormattingEnabled = true;
			this.comboBoxColorPickerScatterLinePoint.Location = new System.Drawing.Point(7, 59);
			this.comboBoxColorPickerScatterLinePoint.Name = "comboBoxColorPickerScatterLinePoint";
			this.comboBoxColorPickerScatterLinePoint.Size = new System.Drawing.Size(155, 21);
			this.comboBoxColorPickerScatterLinePoint.TabIndex = 3;
			this.comboBoxColorPickerScatterLinePoint.SelectedColorChanged += new System.EventHandler(this.comboBoxColorPickerScatterLinePoint_SelectedColorChanged);
			// 
			// comboBoxColorPickerScatterLineLine
			// 
			this.comboBoxColorPickerScatterLineLine.ControlSize = new System.Drawing.Size(221, 266);
			this.comboBoxColorPickerScatterLineLine.DisplayText = "";
			this.comboBoxColorPickerScatterLineLine.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
			this.comboBoxColorPickerScatterLineLine.DropSize = new System.Drawing.Size(121, 106);
			this.comboBoxColorPickerScatterLineLine.FormattingEnabled = true;
			this.comboBoxColorPickerScatterLineLine.Location = new System.Drawing.Point(175, 59);
			this.comboBoxColorPickerScatterLineLine.Name = "comboBoxColorPickerScatterLineLine";
			this.comboBoxColorPickerScatterLineLine.Size = new System.Drawing.Size(155, 21);
			this.comboBoxColorPickerScatterLineLine.TabIndex = 7;
			// 
			// labelWithDivider1
			// 
			this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider1.Location = new System.Drawing.Point(1, 15);
			this.labelWithDivider1.Name = "labelWithDivider1";
			this.labelWithDivider1.Size = new System.Drawing.Size(329, 18);
			this.labelWithDivider1.TabIndex = 0;
			this.labelWithDivider1.Text = "&Scatter settings";
			// 
			// tabPageBar
			// 
			this.tabPageBar.Controls.Add(this.textBoxGapWith);
			this.tabPageBar.Controls.Add(this.trackBarGapWidth);
			this.tabPageBar.Controls.Add(this.label11);
			this.tabPageBar.Controls.Add(this.checkBoxBarShowBorder);
			this.tabPageBar.Controls.Add(this.checkBoxBarShowFill);
			this.tabPageBar.Controls.Add(this.labelWithDivider7);
			this.tabPageBar.Controls.Add(this.comboBoxColorPickerBarFill);
			this.tabPageBar.Controls.Add(this.comboBoxColorPickerBarBorder);
			this.tabPageBar.Controls.Add(this.labelWithDivider4);
			this.tabPageBar.Location = new System.Drawing.Point(4, 22);
			this.tabPageBar.Name = "tabPageBar";
			this.tabPageBar.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageBar.Size = new System.Drawing.Size(339, 153);
			this.tabPageBar.TabIndex = 2;
			this.tabPageBar.Text = "Bar";
			this.tabPageBar.UseVisualStyleBackColor = true;
			// 
			// textBoxGapWith
			// 
			this.textBoxGapWith.AlwaysInEditMode = true;
			this.textBoxGapWith.Location = new System.Drawing.Point(241, 109);
			this.textBoxGapWith.Name = "textBoxGapWith";
			this.textBoxGapWith.Size = new System.Drawing.Size(87, 21);
			this.textBoxGapWith.TabIndex = 8;
			this.textBoxGapWith.ValueChanged += new System.EventHandler(this.textBoxGapWith_ValueChanged);
			// 
			// trackBarGapWidth
			// 
			this.trackBarGapWidth.LargeChange = 2;
			this.trackBarGapWidth.Location = new System.Drawing.Point(0, 107);
			this.trackBarGapWidth.MaxValue = 40;
			this.trackBarGapWidth.MidpointSettings.Extent = 16;
			this.trackBarGapWidth.MidpointSettings.Location = Infragistics.Win.UltraWinEditors.TickmarkLocation.Middle;
			this.trackBarGapWidth.MidpointSettings.Value = 35;
			this.trackBarGapWidth.MidpointSettings.Visible = Infragistics.Win.DefaultableBoolean.True;
			this.trackBarGapWidth.Name = "trackBarGapWidth";
			this.trackBarGapWidth.Size = new System.Drawing.Size(170, 32);
			this.trackBarGapWidth.TabIndex = 6;
			this.trackBarGapWidth.TickmarkSettingsMajor.Extent = 4;
			this.trackBarGapWidth.TickmarkSettingsMajor.Frequency = 2;
			this.trackBarGapWidth.TickmarkSettingsMajor.Visible = Infragistics.Win.DefaultableBoolean.True;
			this.trackBarGapWidth.TickmarkSettingsMinor.Visible = Infragistics.Win.DefaultableBoolean.False;
			this.trackBarGapWidth.TrackClickAction = Infragistics.Win.UltraWinEditors.TrackClickAction.LargeChange;
			this.trackBarGapWidth.ValueChanged += new System.EventHandler(this.trackBarGapWidth_ValueChanged);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(177, 113);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(58, 13);
			this.label11.TabIndex = 7;
			this.label11.Text = "Gap &width:";
			// 
			// checkBoxBarShowBorder
			// 
			this.checkBoxBarShowBorder.AutoSize = true;
			this.checkBoxBarShowBorder.Location = new System.Drawing.Point(174, 39);
			this.checkBoxBarShowBorder.Name = "checkBoxBarShowBorder";
			this.checkBoxBarShowBorder.Size = new System.Drawing.Size(60, 17);
			this.checkBoxBarShowBorder.TabIndex = 3;
			this.checkBoxBarShowBorder.Text = "&Border:";
			this.checkBoxBarShowBorder.UseVisualStyleBackColor = true;
			this.checkBoxBarShowBorder.CheckedChanged += new System.EventHandler(this.checkBoxBarShowBorder_CheckedChanged);
			// 
			// checkBoxBarShowFill
			// 
			this.checkBoxBarShowFill.AutoSize = true;
			this.checkBoxBarShowFill.Location = new System.Drawing.Point(7, 39);
			this.checkBoxBarShowFill.Name = "checkBoxBarShowFill";
			this.checkBoxBarShowFill.Size = new System.Drawing.Size(51, 17);
			this.checkBoxBarShowFill.TabIndex = 1;
			this.checkBoxBarShowFill.Text = "&Area:";
			this.checkBoxBarShowFill.UseVisualStyleBackColor = true;
			this.checkBoxBarShowFill.CheckedChanged += new System.EventHandler(this.checkBoxBarShowArea_CheckedChanged);
			// 
			// labelWithDivider7
			// 
			this.labelWithDivider7.Location = new System.Drawing.Point(4, 89);
			this.labelWithDivider7.Name = "labelWithDivider7";
			this.labelWithDivider7.Size = new System.Drawing.Size(324, 17);
			this.labelWithDivider7.TabIndex = 5;
			this.labelWithDivider7.Text = "Gap width";
			// 
			// comboBoxColorPickerBarFill
			// 
			this.comboBoxColorPickerBarFill.ControlSize = new System.Drawing.Size(221, 266);
			this.comboBoxColorPickerBarFill.DisplayText = "";
			this.comboBoxColorPickerBarFill.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
			this.comboBoxColorPickerBarFill.DropSize = new System.Drawing.Size(121, 106);
			this.comboBoxColorPickerBarFill.FormattingEnabled = true;
			this.comboBoxColorPickerBarFill.Location = new System.Drawing.Point(7, 60);
			this.comboBoxColorPickerBarFill.Name = "comboBoxColorPickerBarFill";
			this.comboBoxColorPickerBarFill.Size = new System.Drawing.Size(155, 21);
			this.comboBoxColorPickerBarFill.TabIndex = 2;
			this.comboBoxColorPickerBarFill.SelectedColorChanged += new System.EventHandler(this.comboBoxColorPickerBarFill_SelectedColorChanged);
			// 
			// comboBoxColorPickerBarBorder
			// 
			this.comboBoxColorPickerBarBorder.ControlSize = new System.Drawing.Size(221, 266);
			this.comboBoxColorPickerBarBorder.DisplayText = "";
			this.comboBoxColorPickerBarBorder.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
			this.comboBoxColorPickerBarBorder.DropSize = new System.Drawing.Size(121, 106);
			this.comboBoxColorPickerBarBorder.FormattingEnabled = true;
			this.comboBoxColorPickerBarBorder.Location = new System.Drawing.Point(174, 60);
			this.comboBoxColorPickerBarBorder.Name = "comboBoxColorPickerBarBorder";
			this.comboBoxColorPickerBarBorder.Size = new System.Drawing.Size(155, 21);
			this.comboBoxColorPickerBarBorder.TabIndex = 4;
			// 
			// labelWithDivider4
			// 
			this.labelWithDivider4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider4.Location = new System.Drawing.Point(1, 15);
			this.labelWithDivider4.Name = "labelWithDivider4";
			this.labelWithDivider4.Size = new System.Drawing.Size(327, 18);
			this.labelWithDivider4.TabIndex = 0;
			this.labelWithDivider4.Text = "&Bar settings";
			// 
			// tabPageBubble
			// 
			this.tabPageBubble.Controls.Add(this.lineWeightComboBoxBubbleBorder);
			this.tabPageBubble.Controls.Add(this.textBoxBubbleSize);
			this.tabPageBubble.Controls.Add(this.trackBarBubbeSize);
			this.tabPageBubble.Controls.Add(this.label4);
			this.tabPageBubble.Controls.Add(this.checkBoxBubbleShowBorder);
			this.tabPageBubble.Controls.Add(this.checkBoxBubbleShowFill);
			this.tabPageBubble.Controls.Add(this.labelWithDivider9);
			this.tabPageBubble.Controls.Add(this.comboBoxColorPickerBubbleFill);
			this.tabPageBubble.Controls.Add(this.comboBoxColorPickerBubbleBorder);
			this.tabPageBubble.Controls.Add(this.labelWithDivider10);
			this.tabPageBubble.Location = new System.Drawing.Point(4, 22);
			this.tabPageBubble.Name = "tabPageBubble";
			this.tabPageBubble.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageBubble.Size = new System.Drawing.Size(339, 153);
			this.tabPageBubble.TabIndex = 3;
			this.tabPageBubble.Text = "Bubble";
			this.tabPageBubble.UseVisualStyleBackColor = true;
			// 
			// lineWeightComboBoxBubbleBorder
			// 
			this.lineWeightComboBoxBubbleBorder.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lineWeightComboBoxBubbleBorder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lineWeightComboBoxBubbleBorder.DropDownWidth = 134;
			this.lineWeightComboBoxBubbleBorder.FormattingEnabled = true;
			this.lineWeightComboBoxBubbleBorder.ItemHeight = 16;
			this.lineWeightComboBoxBubbleBorder.Items.AddRange(new object[] {
				0.25D,
				0.25D,
				0.25D,
				0.25D,
				0.25D,
				0.25D,
				0.25D,
				0.25D,
				0.25D});
			this.lineWeightComboBoxBubbleBorder.Location = new System.Drawing.Point(173, 80);
			this.lineWeightComboBoxBubbleBorder.MaxDropDownItems = 9;
			this.lineWeightComboBoxBubbleBorder.Name = "lineWeightComboBoxBubbleBorder";
			this.lineWeightComboBoxBubbleBorder.Size = new System.Drawing.Size(155, 22);
			this.lineWeightComboBoxBubbleBorder.TabIndex = 5;
			// 
			// textBoxBubbleSize
			// 
			this.textBoxBubbleSize.AlwaysInEditMode = true;
			this.textBoxBubbleSize.Location = new System.Drawing.Point(253, 121);
			this.textBoxBubbleSize.Name = "textBoxBubbleSize";
			this.textBoxBubbleSize.Size = new System.Drawing.Size(75, 21);
			this.textBoxBubbleSize.TabIndex = 9;
			this.textBoxBubbleSize.ValueChanged += new System.EventHandler(this.textBoxBubbleSize_ValueChanged);
			// 
			// trackBarBubbeSize
			// 
			this.trackBarBubbeSize.LargeChange = 2;
			this.trackBarBubbeSize.Location = new System.Drawing.Point(0, 121);
			this.trackBarBubbeSize.MaxValue = 40;
			this.trackBarBubbeSize.MidpointSettings.Extent = 16;
			this.trackBarBubbeSize.MidpointSettings.Location = Infragistics.Win.UltraWinEditors.TickmarkLocation.Middle;
			this.trackBarBubbeSize.MidpointSettings.Value = 10;
			this.trackBarBubbeSize.MidpointSettings.Visible = Infragistics.Win.DefaultableBoolean.True;
			this.trackBarBubbeSize.Name = "trackBarBubbeSize";
			this.trackBarBubbeSize.Size = new System.Drawing.Size(172, 32);
			this.trackBarBubbeSize.TabIndex = 7;
			this.trackBarBubbeSize.TickmarkSettingsMajor.Extent = 4;
			this.trackBarBubbeSize.TickmarkSettingsMajor.Visible = Infragistics.Win.DefaultableBoolean.True;
			this.trackBarBubbeSize.TickmarkSettingsMinor.Visible = Infragistics.Win.DefaultableBoolean.False;
			this.trackBarBubbeSize.TrackClickAction = Infragistics.Win.UltraWinEditors.TrackClickAction.LargeChange;
			this.trackBarBubbeSize.ValueChanged += new System.EventHandler(this.trackBarBubbeSize_ValueChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(183, 125);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "Bubble &size:";
			// 
			// checkBoxBubbleShowBorder
			// 
			this.checkBoxBubbleShowBorder.AutoSize = true;
			this.checkBoxBubbleShowBorder.Location = new System.Drawing.Point(173, 34);
			this.checkBoxBubbleShowBorder.Name = "checkBoxBubbleShowBorder";
			this.checkBoxBubbleShowBorder.Size = new System.Drawing.Size(60, 17);
			this.checkBoxBubbleShowBorder.TabIndex = 3;
			this.checkBoxBubbleShowBorder.Text = "&Border:";
			this.checkBoxBubbleShowBorder.UseVisualStyleBackColor = true;
			this.checkBoxBubbleShowBorder.CheckedChanged += new System.EventHandler(this.checkBoxBubbleShowBorder_CheckedChanged);
			// 
			// checkBoxBubbleShowFill
			// 
			this.checkBoxBubbleShowFill.AutoSize = true;
			this.checkBoxBubbleShowFill.Location = new System.Drawing.Point(7, 34);
			this.checkBoxBubbleShowFill.Name = "checkBoxBubbleShowFill";
			this.checkBoxBubbleShowFill.Size = new System.Drawing.Size(51, 17);
			this.checkBoxBubbleShowFill.TabIndex = 1;
			this.checkBoxBubbleShowFill.Text = "&Area:";
			this.checkBoxBubbleShowFill.UseVisualStyleBackColor = true;
			this.checkBoxBubbleShowFill.CheckedChanged += new System.EventHandler(this.checkBoxBubbleShowFill_CheckedChanged);
			// 
			// labelWithDivider9
			// 
			this.labelWithDivider9.Location = new System.Drawing.Point(4, 103);
			this.labelWithDivider9.Name = "labelWithDivider9";
			this.labelWithDivider9.Size = new System.Drawing.Size(324, 13);
			this.labelWithDivider9.TabIndex = 6;
			this.labelWithDivider9.Text = "Bubble size";
			// 
			// comboBoxColorPickerBubbleFill
			// 
			this.comboBoxColorPickerBubbleFill.ControlSize = new System.Drawing.Size(221, 266);
			this.comboBoxColorPickerBubbleFill.DisplayText = "";
			this.comboBoxColorPickerBubbleFill.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
			this.comboBoxColorPickerBubbleFill.DropSize = new System.Drawing.Size(121, 106);
			this.comboBoxColorPickerBubbleFill.FormattingEnabled = true;
			this.comboBoxColorPickerBubbleFill.Location = new System.Drawing.Point(7, 55);
			this.comboBoxColorPickerBubbleFill.Name = "comboBoxColorPickerBubbleFill";
			this.comboBoxColorPickerBubbleFill.Size = new System.Drawing.Size(155, 21);
			this.comboBoxColorPickerBubbleFill.TabIndex = 2;
			// 
			// comboBoxColorPickerBubbleBorder
			// 
			this.comboBoxColorPickerBubbleBorder.ControlSize = new System.Drawing.Size(221, 266);
			this.comboBoxColorPickerBubbleBorder.DisplayText = "";
			this.comboBoxColorPickerBubbleBorder.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
			this.comboBoxColorPickerBubbleBorder.DropSize = new System.Drawing.Size(121, 106);
			this.comboBoxColorPickerBubbleBorder.FormattingEnabled = true;
			this.comboBoxColorPickerBubbleBorder.Location = new System.Drawing.Point(173, 55);
			this.comboBoxColorPickerBubbleBorder.Name = "comboBoxColorPickerBubbleBorder";
			this.comboBoxColorPickerBubbleBorder.Size = new System.Drawing.Size(155, 21);
			this.comboBoxColorPickerBubbleBorder.TabIndex = 4;
			this.comboBoxColorPickerBubbleBorder.SelectedColorChanged += new System.EventHandler(this.comboBoxColorPickerBubbleBorder_SelectedColorChanged);
			// 
			// labelWithDivider10
			// 
			this.labelWithDivider10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider10.Location = new System.Drawing.Point(1, 15);
			this.labelWithDivider10.Name = "labelWithDivider10";
			this.labelWithDivider10.Size = new System.Drawing.Size(327, 18);
			this.labelWithDivider10.TabIndex = 0;
			this.labelWithDivider10.Text = "&Bubble settings";
			// 
			// tabPageDataLabel
			// 
			this.tabPageDataLabel.Controls.Add(this.radioButtonShowCategoryLabel);
			this.tabPageDataLabel.Controls.Add(this.radioButtonShowValue);
			this.tabPageDataLabel.Controls.Add(this.textDirectionControl1);
			this.tabPageDataLabel.Controls.Add(this.labelNumberFormat);
			this.tabPageDataLabel.Controls.Add(this.textSettingsDataLabel);
			this.tabPageDataLabel.Controls.Add(this.numberFormatComboBoxDataLabel);
			this.tabPageDataLabel.Controls.Add(this.labelWithDivider2);
			this.tabPageDataLabel.Controls.Add(this.labelWithDivider8);
			this.tabPageDataLabel.Location = new System.Drawing.Point(4, 22);
			this.tabPageDataLabel.Name = "tabPageDataLabel";
			this.tabPageDataLabel.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageDataLabel.Size = new System.Drawing.Size(339, 153);
			this.tabPageDataLabel.TabIndex = 4;
			this.tabPageDataLabel.Text = "Data Label";
			this.tabPageDataLabel.UseVisualStyleBackColor = true;
			// 
			// radioButtonShowCategoryLabel
			// 
			this.radioButtonShowCategoryLabel.AutoSize = true;
			this.radioButtonShowCategoryLabel.Location = new System.Drawing.Point(9, 58);
			this.radioButtonShowCategoryLabel.Name = "radioButtonShowCategoryLabel";
			this.radioButtonShowCategoryLabel.Size = new System.Drawing.Size(126, 17);
			this.radioButtonShowCategoryLabel.TabIndex = 2;
			this.radioButtonShowCategoryLabel.TabStop = true;
			this.radioButtonShowCategoryLabel.Text = "Show &category labels";
			this.radioButtonShowCategoryLabel.UseVisualStyleBackColor = true;
			// 
			// radioButtonShowValue
			// 
			this.radioButtonShowValue.AutoSize = true;
			this.radioButtonShowValue.Location = new System.Drawing.Point(9, 37);
			this.radioButtonShowValue.Name = "radioButtonShowValue";
			this.radioButtonShowValue.Size = new System.Drawing.Size(86, 17);
			this.radioButtonShowValue.TabIndex = 1;
			this.radioButtonShowValue.TabStop = true;
			this.radioButtonShowValue.Text = "Show &values";
			this.radioButtonShowValue.UseVisualStyleBackColor = true;
			// 
			// textDirectionControl1
			// 
			this.textDirectionControl1.Direction = 0;
			this.textDirectionControl1.Location = new System.Drawing.Point(168, 120);
			this.textDirectionControl1.Name = "textDirectionControl1";
			this.textDirectionControl1.Size = new System.Drawing.Size(121, 32);
			this.textDirectionControl1.TabIndex = 7;
			// 
			// labelNumberFormat
			// 
			this.labelNumberFormat.AutoSize = true;
			this.labelNumberFormat.Location = new System.Drawing.Point(6, 102);
			this.labelNumberFormat.Name = "labelNumberFormat";
			this.labelNumberFormat.Size = new System.Drawing.Size(79, 13);
			this.labelNumberFormat.TabIndex = 3;
			this.labelNumberFormat.Text = "&Number format:";
			// 
			// textSettingsDataLabel
			// 
			this.textSettingsDataLabel.Location = new System.Drawing.Point(168, 32);
			this.textSettingsDataLabel.Name = "textSettingsDataLabel";
			this.textSettingsDataLabel.Size = new System.Drawing.Size(155, 87);
			this.textSettingsDataLabel.TabIndex = 6;
			textSettings1.FontBold = false;
			textSettings1.FontColor = -1;
			textSettings1.FontItalic = false;
			textSettings1.FontName = "Arial";
			textSettings1.FontSize = 10;
			textSettings1.FontUnderlined = false;
			this.textSettingsDataLabel.TextSettings = textSettings1;
			// 
			// numberFormatComboBoxDataLabel
			// 
			this.numberFormatComboBoxDataLabel.AllowResizeDropDown = true;
			this.numberFormatComboBoxDataLabel.ControlSize = new System.Drawing.Size(317, 234);
			this.numberFormatComboBoxDataLabel.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
			this.numberFormatComboBoxDataLabel.DropSize = new System.Drawing.Size(121, 106);
			this.numberFormatComboBoxDataLabel.GeneralNumberFormat = "General";
			this.numberFormatComboBoxDataLabel.HasAutomaticFormatCategory = false;
			this.numberFormatComboBoxDataLabel.Location = new System.Drawing.Point(7, 120);
			this.numberFormatComboBoxDataLabel.Name = "numberFormatComboBoxDataLabel";
			this.numberFormatComboBoxDataLabel.Size = new System.Drawing.Size(139, 21);
			this.numberFormatComboBoxDataLabel.SupportsNegativeNumbers = true;
			this.numberFormatComboBoxDataLabel.TabIndex = 4;
			this.numberFormatComboBoxDataLabel.Text = "General";
			this.numberFormatComboBoxDataLabel.UseThousandAndMillionChar = true;
			// 
			// labelWithDivider2
			// 
			this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider2.Location = new System.Drawing.Point(168, 15);
			this.labelWithDivider2.Name = "labelWithDivider2";
			this.labelWithDivider2.Size = new System.Drawing.Size(155, 15);
			this.labelWithDivider2.TabIndex = 5;
			this.labelWithDivider2.Text = "Data label text";
			// 
			// labelWithDivider8
			// 
			this.labelWithDivider8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider8.Location = new System.Drawing.Point(1, 15);
			this.labelWithDivider8.Name = "labelWithDivider8";
			this.labelWithDivider8.Size = new System.Drawing.Size(150, 15);
			this.labelWithDivider8.TabIndex = 0;
			this.labelWithDivider8.Text = "Data label";
			// 
			// FormatSeriesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl);
			this.Name = "FormatSeriesControl";
			this.Size = new System.Drawing.Size(347, 179);
			this.Load += new System.EventHandler(this.FormatSeriesControl_Load);
			this.tabControl.ResumeLayout(false);
			this.tabPageLine.ResumeLayout(false);
			this.tabPageLine.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLinePointSize)).EndInit();
			this.tabPageScatter.ResumeLayout(false);
			this.tabPageScatter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScatterLinePointSize)).EndInit();
			this.tabPageBar.ResumeLayout(false);
			this.tabPageBar.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBoxGapWith)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarGapWidth)).EndInit();
			this.tabPageBubble.ResumeLayout(false);
			this.tabPageBubble.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBoxBubbleSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBubbeSize)).EndInit();
			this.tabPageDataLabel.ResumeLayout(false);
			this.tabPageDataLabel.PerformLayout();
			this.ResumeLayout(false);
		}

		#region Controls
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageLine;
		private System.Windows.Forms.Label labelLinePointSize;
		private System.Windows.Forms.Label labelLineLineWeight;
		private System.Windows.Forms.NumericUpDown numericUpDownLinePointSize;
		private OlapControls.ComboBoxColorPicker comboBoxColorPickerLinePoint;
		private OlapControls.ComboBoxColorPicker comboBoxColorPickerLineLine;
		private System.Windows.Forms.CheckBox checkBoxLineShowLine;
		private System.Windows.Forms.CheckBox checkBoxLineShowPoint;
		private OlapControls.LabelWithDivider labelWithDivider5;
		private OlapControls.LineWeightComboBox lineWeightComboBoxLineLine;
		private System.Windows.Forms.TabPage tabPageScatter;
		private System.Windows.Forms.Label labelScatterLinePointSize;
		private System.Windows.Forms.Label labelScatterLineLineWeight;
		private System.Windows.Forms.NumericUpDown numericUpDownScatterLinePointSize;
		private System.Windows.Forms.CheckBox checkBoxScatterLineShowLine;
		private System.Windows.Forms.CheckBox checkBoxScatterLineShowPointFill;
		private System.Windows.Forms.CheckBox checkBoxScatterLineShowPoint;
		private OlapControls.LineWeightComboBox lineWeightComboBoxScatterLineLine;
		private OlapControls.ComboBoxColorPicker comboBoxColorPickerScatterLinePoint;
		private OlapControls.ComboBoxColorPicker comboBoxColorPickerScatterLineLine;
		private OlapControls.LabelWithDivider labelWithDivider1;
		private System.Windows.Forms.TabPage tabPageBar;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxGapWith;
		private Infragistics.Win.UltraWinEditors.UltraTrackBar trackBarGapWidth;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.CheckBox checkBoxBarShowBorder;
		private System.Windows.Forms.CheckBox checkBoxBarShowFill;
		private OlapControls.LabelWithDivider labelWithDivider7;
		private OlapControls.ComboBoxColorPicker comboBoxColorPickerBarFill;
		private OlapControls.ComboBoxColorPicker comboBoxColorPickerBarBorder;
		private OlapControls.LabelWithDivider labelWithDivider4;
		private System.Windows.Forms.TabPage tabPageBubble;
		private OlapControls.LineWeightComboBox lineWeightComboBoxBubbleBorder;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxBubbleSize;
		private Infragistics.Win.UltraWinEditors.UltraTrackBar trackBarBubbeSize;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox checkBoxBubbleShowBorder;
		private System.Windows.Forms.CheckBox checkBoxBubbleShowFill;
		private OlapControls.LabelWithDivider labelWithDivider9;
		private OlapControls.ComboBoxColorPicker comboBoxColorPickerBubbleFill;
		private OlapControls.ComboBoxColorPicker comboBoxColorPickerBubbleBorder;
		private OlapControls.LabelWithDivider labelWithDivider10;
		private System.Windows.Forms.TabPage tabPageDataLabel;
		private System.Windows.Forms.RadioButton radioButtonShowCategoryLabel;
		private System.Windows.Forms.RadioButton radioButtonShowValue;
		private OlapControls.TextDirectionControl textDirectionControl1;
		private System.Windows.Forms.Label labelNumberFormat;
		private OlapControls.TextSettingsControl textSettingsDataLabel;
		private OlapControls.NumberFormatComboBox numberFormatComboBoxDataLabel;
		private OlapControls.LabelWithDivider labelWithDivider2;
		private OlapControls.LabelWithDivider labelWithDivider8;
		#endregion //Controls
	}
}
