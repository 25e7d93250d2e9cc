namespace OlapControls
{
    partial class ValueScaleLegendDialogBox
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            OlapControls.ValueScaleLegend valueScaleLegend1 = new OlapControls.ValueScaleLegend();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxPalette = new System.Windows.Forms.ComboBox();
            this.labelMin = new System.Windows.Forms.Label();
            this.labelMax = new System.Windows.Forms.Label();
            this.checkBoxSteppedColors = new System.Windows.Forms.CheckBox();
            this.checkBoxReversed = new System.Windows.Forms.CheckBox();
            this.checkBoxUseFullColorRange = new System.Windows.Forms.CheckBox();
            this.numericUpDownSteps = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.valueScaleLegendPanel = new OlapControls.ValueScaleLegendPanel();
            this.labelWithDivider2 = new OlapControls.LabelWithDivider();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSteps)).BeginInit();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            this.valueScaleLegendPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "&Palette:";
            // 
            // comboBoxPalette
            // 
            this.comboBoxPalette.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPalette.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxPalette.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPalette.FormattingEnabled = true;
            this.comboBoxPalette.Items.AddRange(new object[] {
            "Orange Blue Diverging",
            "Red Green Diverging",
            "Blue",
            "Orange",
            "Green",
            "Red",
            "Orange Blue Light Diverging",
            "Red Green Light Diverging",
            "Blue Light",
            "Orange Light",
            "Green Light",
            "Red Light"});
            this.comboBoxPalette.Location = new System.Drawing.Point(13, 25);
            this.comboBoxPalette.MaxDropDownItems = 13;
            this.comboBoxPalette.Name = "comboBoxPalette";
            this.comboBoxPalette.Size = new System.Drawing.Size(303, 21);
            this.comboBoxPalette.TabIndex = 2;
            this.comboBoxPalette.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxPalette_DrawItem);
            this.comboBoxPalette.SelectedIndexChanged += new System.EventHandler(this.comboBoxPalette_SelectedIndexChanged);
            // 
            // labelMin
            // 
            this.labelMin.AutoSize = true;
            this.labelMin.Location = new System.Drawing.Point(17, 99);
            this.labelMin.Name = "labelMin";
            this.labelMin.Size = new System.Drawing.Size(28, 13);
            this.labelMin.TabIndex = 1;
            this.labelMin.Text = "-100";
            // 
            // labelMax
            // 
            this.labelMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMax.AutoSize = true;
            this.labelMax.Location = new System.Drawing.Point(287, 99);
            this.labelMax.Name = "labelMax";
            this.labelMax.Size = new System.Drawing.Size(25, 13);
            this.labelMax.TabIndex = 1;
            this.labelMax.Text = "100";
            this.labelMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // checkBoxSteppedColors
            // 
            this.checkBoxSteppedColors.AutoSize = true;
            this.checkBoxSteppedColors.Location = new System.Drawing.Point(13, 123);
            this.checkBoxSteppedColors.Name = "checkBoxSteppedColors";
            this.checkBoxSteppedColors.Size = new System.Drawing.Size(101, 17);
            this.checkBoxSteppedColors.TabIndex = 3;
            this.checkBoxSteppedColors.Text = "&Stepped Colors:";
            this.checkBoxSteppedColors.UseVisualStyleBackColor = true;
            this.checkBoxSteppedColors.CheckedChanged += new System.EventHandler(this.checkBoxSteppedColors_CheckedChanged);
            // 
            // checkBoxReversed
            // 
            this.checkBoxReversed.AutoSize = true;
            this.checkBoxReversed.Location = new System.Drawing.Point(13, 148);
            this.checkBoxReversed.Name = "checkBoxReversed";
            this.checkBoxReversed.Size = new System.Drawing.Size(72, 17);
            this.checkBoxReversed.TabIndex = 3;
            this.checkBoxReversed.Text = "&Reversed";
            this.checkBoxReversed.UseVisualStyleBackColor = true;
            this.checkBoxReversed.CheckedChanged += new System.EventHandler(this.checkBoxReversed_CheckedChanged);
            // 
            // checkBoxUseFullColorRange
            // 
            this.checkBoxUseFullColorRange.AutoSize = true;
            this.checkBoxUseFullColorRange.Location = new System.Drawing.Point(13, 171);
            this.checkBoxUseFullColorRange.Name = "checkBoxUseFullColorRange";
            this.checkBoxUseFullColorRange.Size = new System.Drawing.Size(117, 17);
            this.checkBoxUseFullColorRange.TabIndex = 3;
            this.checkBoxUseFullColorRange.Text = "Use &full color range";
            this.checkBoxUseFullColorRange.UseVisualStyleBackColor = true;
            this.checkBoxUseFullColorRange.CheckedChanged += new System.EventHandler(this.checkBoxUseFullColorRange_CheckedChanged);
            // 
            // numericUpDownSteps
            // 
            this.numericUpDownSteps.Location = new System.Drawing.Point(120, 122);
            this.numericUpDownSteps.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownSteps.Name = "numericUpDownSteps";
            this.numericUpDownSteps.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownSteps.TabIndex = 4;
            this.numericUpDownSteps.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericUpDownSteps.ValueChanged += new System.EventHandler(this.numericUpDownSteps_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(182, 126);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Steps";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(242, 207);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 24);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(161, 207);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 24);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // ultraPanel1
            // 
            this.ultraPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BorderColor = System.Drawing.Color.Silver;
            this.ultraPanel1.Appearance = appearance1;
            this.ultraPanel1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            // 
            // ultraPanel1.ClientArea
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this.valueScaleLegendPanel);
            this.ultraPanel1.Location = new System.Drawing.Point(13, 52);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(304, 44);
            this.ultraPanel1.TabIndex = 10;
            // 
            // valueScaleLegendPanel
            // 
            this.valueScaleLegendPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.valueScaleLegendPanel.CenterPosition = 0;
            this.valueScaleLegendPanel.Location = new System.Drawing.Point(6, 6);
            this.valueScaleLegendPanel.Max = 0;
            this.valueScaleLegendPanel.Min = 0;
            this.valueScaleLegendPanel.Name = "valueScaleLegendPanel";
            this.valueScaleLegendPanel.Size = new System.Drawing.Size(284, 32);
            this.valueScaleLegendPanel.TabIndex = 1;
            valueScaleLegend1.Center = 0;
            valueScaleLegend1.CenterScale = 0;
            valueScaleLegend1.CenterScaleAuto = true;
            valueScaleLegend1.HasSteppedColors = false;
            valueScaleLegend1.Max = 0;
            valueScaleLegend1.MaxScale = 0;
            valueScaleLegend1.MaxScaleAuto = true;
            valueScaleLegend1.Min = 0;
            valueScaleLegend1.MinScale = 0;
            valueScaleLegend1.MinScaleAuto = true;
            valueScaleLegend1.Palette = OlapControls.ValueScaleLegend.ePalette.OrangeBlueDiverging;
            valueScaleLegend1.Reversed = false;
            valueScaleLegend1.SteppedColorsCount = 5;
            valueScaleLegend1.UseFullColorRange = false;
            this.valueScaleLegendPanel.ValueScaleLegend = valueScaleLegend1;
            // 
            // labelWithDivider2
            // 
            this.labelWithDivider2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWithDivider2.Location = new System.Drawing.Point(-11, 191);
            this.labelWithDivider2.Name = "labelWithDivider2";
            this.labelWithDivider2.Size = new System.Drawing.Size(343, 10);
            this.labelWithDivider2.TabIndex = 5;
            // 
            // ValueScaleLegendDialogBox
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(327, 241);
            this.Controls.Add(this.ultraPanel1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this.numericUpDownSteps);
            this.Controls.Add(this.checkBoxUseFullColorRange);
            this.Controls.Add(this.checkBoxReversed);
            this.Controls.Add(this.checkBoxSteppedColors);
            this.Controls.Add(this.comboBoxPalette);
            this.Controls.Add(this.labelMax);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelMin);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ValueScaleLegendDialogBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Colors";
            this.Load += new System.EventHandler(this.ValueScaleLegendDialogBox_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSteps)).EndInit();
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            this.valueScaleLegendPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public ValueScaleLegend ValueScaleLegend
        {
            get { return m_valueScaleLegend; }
            set { m_valueScaleLegend = value; }
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxPalette;
        private System.Windows.Forms.Label labelMin;
        private System.Windows.Forms.Label labelMax;
        private System.Windows.Forms.CheckBox checkBoxSteppedColors;
        private System.Windows.Forms.CheckBox checkBoxReversed;
        private System.Windows.Forms.CheckBox checkBoxUseFullColorRange;
        private System.Windows.Forms.NumericUpDown numericUpDownSteps;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private OlapControls.LabelWithDivider labelWithDivider2;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private OlapControls.ValueScaleLegendPanel valueScaleLegendPanel;
    }
}
