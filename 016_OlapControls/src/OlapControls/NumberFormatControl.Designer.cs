namespace OlapControls
{
    partial class NumberFormatControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumberFormatControl));
            this.panelTitle = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label9 = new System.Windows.Forms.Label();
            this.listBoxNumberFormatCategories = new System.Windows.Forms.ListBox();
            this.multiPanelNumberFormats = new OlapControls.MultiPanel();
            this.pageNumber = new OlapControls.MultiPanelPage();
            this.comboBoxScale = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxShowNegNumbersInRed = new System.Windows.Forms.CheckBox();
            this.checkBoxUse1000Separator = new System.Windows.Forms.CheckBox();
            this.numericUpDownNumberDecimalPlaces = new System.Windows.Forms.NumericUpDown();
            this.pageDate = new OlapControls.MultiPanelPage();
            this.listBoxDateFormats = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.pagePercentage = new OlapControls.MultiPanelPage();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownPercDecimalPlaces = new System.Windows.Forms.NumericUpDown();
            this.pageGeneral = new OlapControls.MultiPanelPage();
            this.label2 = new System.Windows.Forms.Label();
            this.pageCustom = new OlapControls.MultiPanelPage();
            this.listBoxCustomFormatStrings = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxCustomNumberFormat = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.pageTime = new OlapControls.MultiPanelPage();
            this.listBoxTimeFormats = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pageAutomatic = new OlapControls.MultiPanelPage();
            this.label10 = new System.Windows.Forms.Label();
            this.panelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.multiPanelNumberFormats.SuspendLayout();
            this.pageNumber.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberDecimalPlaces)).BeginInit();
            this.pageDate.SuspendLayout();
            this.pagePercentage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPercDecimalPlaces)).BeginInit();
            this.pageGeneral.SuspendLayout();
            this.pageCustom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCustomNumberFormat)).BeginInit();
            this.pageTime.SuspendLayout();
            this.pageAutomatic.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.DarkGray;
            this.panelTitle.Controls.Add(this.pictureBox1);
            this.panelTitle.Controls.Add(this.label1);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(317, 14);
            this.panelTitle.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(303, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(14, 16);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Number Format";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 14);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.label9);
            this.splitContainer1.Panel1.Controls.Add(this.listBoxNumberFormatCategories);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.multiPanelNumberFormats);
            this.splitContainer1.Size = new System.Drawing.Size(317, 220);
            this.splitContainer1.SplitterDistance = 105;
            this.splitContainer1.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Dock = System.Windows.Forms.DockStyle.Top;
            this.label9.Location = new System.Drawing.Point(0, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(52, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "&Category:";
            // 
            // listBoxNumberFormatCategories
            // 
            this.listBoxNumberFormatCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxNumberFormatCategories.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxNumberFormatCategories.FormattingEnabled = true;
            this.listBoxNumberFormatCategories.Location = new System.Drawing.Point(3, 16);
            this.listBoxNumberFormatCategories.Name = "listBoxNumberFormatCategories";
            this.listBoxNumberFormatCategories.Size = new System.Drawing.Size(100, 182);
            this.listBoxNumberFormatCategories.TabIndex = 0;
            this.listBoxNumberFormatCategories.SelectedIndexChanged += new System.EventHandler(this.listBoxNumberFormatCategories_SelectedIndexChanged);
            // 
            // multiPanelNumberFormats
            // 
            this.multiPanelNumberFormats.Controls.Add(this.pageNumber);
            this.multiPanelNumberFormats.Controls.Add(this.pageDate);
            this.multiPanelNumberFormats.Controls.Add(this.pagePercentage);
            this.multiPanelNumberFormats.Controls.Add(this.pageGeneral);
            this.multiPanelNumberFormats.Controls.Add(this.pageCustom);
            this.multiPanelNumberFormats.Controls.Add(this.pageTime);
            this.multiPanelNumberFormats.Controls.Add(this.pageAutomatic);
            this.multiPanelNumberFormats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multiPanelNumberFormats.Location = new System.Drawing.Point(0, 0);
            this.multiPanelNumberFormats.Name = "multiPanelNumberFormats";
            this.multiPanelNumberFormats.SelectedPage = this.pageAutomatic;
            this.multiPanelNumberFormats.Size = new System.Drawing.Size(208, 220);
            this.multiPanelNumberFormats.TabIndex = 0;
            // 
            // pageNumber
            // 
            this.pageNumber.Controls.Add(this.comboBoxScale);
            this.pageNumber.Controls.Add(this.label4);
            this.pageNumber.Controls.Add(this.label3);
            this.pageNumber.Controls.Add(this.checkBoxShowNegNumbersInRed);
            this.pageNumber.Controls.Add(this.checkBoxUse1000Separator);
            this.pageNumber.Controls.Add(this.numericUpDownNumberDecimalPlaces);
            this.pageNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageNumber.Location = new System.Drawing.Point(0, 0);
            this.pageNumber.Name = "pageNumber";
            this.pageNumber.Size = new System.Drawing.Size(208, 220);
            this.pageNumber.TabIndex = 0;
            this.pageNumber.Text = "Page_1";
            // 
            // comboBoxScale
            // 
            this.comboBoxScale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale.FormattingEnabled = true;
            this.comboBoxScale.Items.AddRange(new object[] {
            "None",
            "Thousands (K)",
            "Millions (M)"});
            this.comboBoxScale.Location = new System.Drawing.Point(94, 40);
            this.comboBoxScale.Name = "comboBoxScale";
            this.comboBoxScale.Size = new System.Drawing.Size(108, 21);
            this.comboBoxScale.TabIndex = 3;
            this.comboBoxScale.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 43);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "&Units:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "&Decimal Places:";
            // 
            // checkBoxShowNegNumbersInRed
            // 
            this.checkBoxShowNegNumbersInRed.AutoSize = true;
            this.checkBoxShowNegNumbersInRed.Location = new System.Drawing.Point(6, 90);
            this.checkBoxShowNegNumbersInRed.Name = "checkBoxShowNegNumbersInRed";
            this.checkBoxShowNegNumbersInRed.Size = new System.Drawing.Size(169, 17);
            this.checkBoxShowNegNumbersInRed.TabIndex = 5;
            this.checkBoxShowNegNumbersInRed.Text = "Show &negative numbers in red";
            this.checkBoxShowNegNumbersInRed.UseVisualStyleBackColor = true;
            this.checkBoxShowNegNumbersInRed.CheckedChanged += new System.EventHandler(this.checkBoxShowNegNumbersInRed_CheckedChanged);
            // 
            // checkBoxUse1000Separator
            // 
            this.checkBoxUse1000Separator.AutoSize = true;
            this.checkBoxUse1000Separator.Location = new System.Drawing.Point(6, 67);
            this.checkBoxUse1000Separator.Name = "checkBoxUse1000Separator";
            this.checkBoxUse1000Separator.Size = new System.Drawing.Size(133, 17);
            this.checkBoxUse1000Separator.TabIndex = 4;
            this.checkBoxUse1000Separator.Text = "Use &1000 Separator (,)";
            this.checkBoxUse1000Separator.UseVisualStyleBackColor = true;
            this.checkBoxUse1000Separator.CheckedChanged += new System.EventHandler(this.checkBoxUse1000Separator_CheckedChanged);
            // 
            // numericUpDownNumberDecimalPlaces
            // 
            this.numericUpDownNumberDecimalPlaces.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownNumberDecimalPlaces.Location = new System.Drawing.Point(94, 14);
            this.numericUpDownNumberDecimalPlaces.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownNumberDecimalPlaces.Name = "numericUpDownNumberDecimalPlaces";
            this.numericUpDownNumberDecimalPlaces.Size = new System.Drawing.Size(108, 20);
            this.numericUpDownNumberDecimalPlaces.TabIndex = 1;
            this.numericUpDownNumberDecimalPlaces.ValueChanged += new System.EventHandler(this.numericUpDownNumberDecimalPlaces_ValueChanged);
            // 
            // pageDate
            // 
            this.pageDate.Controls.Add(this.listBoxDateFormats);
            this.pageDate.Controls.Add(this.label7);
            this.pageDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageDate.Location = new System.Drawing.Point(0, 0);
            this.pageDate.Name = "pageDate";
            this.pageDate.Size = new System.Drawing.Size(208, 220);
            this.pageDate.TabIndex = 1;
            this.pageDate.Text = "Page_2";
            // 
            // listBoxDateFormats
            // 
            this.listBoxDateFormats.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxDateFormats.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxDateFormats.FormattingEnabled = true;
            this.listBoxDateFormats.Items.AddRange(new object[] {
            "-1234",
            "-1234",
            "-1234",
            "-1234"});
            this.listBoxDateFormats.Location = new System.Drawing.Point(3, 16);
            this.listBoxDateFormats.Name = "listBoxDateFormats";
            this.listBoxDateFormats.Size = new System.Drawing.Size(200, 182);
            this.listBoxDateFormats.TabIndex = 1;
            this.listBoxDateFormats.SelectedIndexChanged += new System.EventHandler(this.listBoxDateFormats_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "&Date format:";
            // 
            // pagePercentage
            // 
            this.pagePercentage.Controls.Add(this.label6);
            this.pagePercentage.Controls.Add(this.numericUpDownPercDecimalPlaces);
            this.pagePercentage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pagePercentage.Location = new System.Drawing.Point(0, 0);
            this.pagePercentage.Name = "pagePercentage";
            this.pagePercentage.Size = new System.Drawing.Size(208, 220);
            this.pagePercentage.TabIndex = 2;
            this.pagePercentage.Text = "Page_3";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "&Decimal Places:";
            // 
            // numericUpDownPercDecimalPlaces
            // 
            this.numericUpDownPercDecimalPlaces.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownPercDecimalPlaces.Location = new System.Drawing.Point(94, 14);
            this.numericUpDownPercDecimalPlaces.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownPercDecimalPlaces.Name = "numericUpDownPercDecimalPlaces";
            this.numericUpDownPercDecimalPlaces.Size = new System.Drawing.Size(108, 20);
            this.numericUpDownPercDecimalPlaces.TabIndex = 3;
            this.numericUpDownPercDecimalPlaces.ValueChanged += new System.EventHandler(this.numericUpDownPercDecimalPlaces_ValueChanged);
            // 
            // pageGeneral
            // 
            this.pageGeneral.Controls.Add(this.label2);
            this.pageGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageGeneral.Location = new System.Drawing.Point(0, 0);
            this.pageGeneral.Name = "pageGeneral";
            this.pageGeneral.Size = new System.Drawing.Size(208, 220);
            this.pageGeneral.TabIndex = 3;
            this.pageGeneral.Text = "Page_4";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(3, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 64);
            this.label2.TabIndex = 0;
            this.label2.Text = "General format cells have no specific number format.";
            // 
            // pageCustom
            // 
            this.pageCustom.Controls.Add(this.listBoxCustomFormatStrings);
            this.pageCustom.Controls.Add(this.label8);
            this.pageCustom.Controls.Add(this.textBoxCustomNumberFormat);
            this.pageCustom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageCustom.Location = new System.Drawing.Point(0, 0);
            this.pageCustom.Name = "pageCustom";
            this.pageCustom.Size = new System.Drawing.Size(208, 220);
            this.pageCustom.TabIndex = 4;
            this.pageCustom.Text = "Page_1";
            // 
            // listBoxCustomFormatStrings
            // 
            this.listBoxCustomFormatStrings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxCustomFormatStrings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxCustomFormatStrings.FormattingEnabled = true;
            this.listBoxCustomFormatStrings.Items.AddRange(new object[] {
            "-1234",
            "-1234",
            "-1234",
            "-1234"});
            this.listBoxCustomFormatStrings.Location = new System.Drawing.Point(3, 42);
            this.listBoxCustomFormatStrings.Name = "listBoxCustomFormatStrings";
            this.listBoxCustomFormatStrings.Size = new System.Drawing.Size(200, 156);
            this.listBoxCustomFormatStrings.TabIndex = 2;
            this.listBoxCustomFormatStrings.SelectedIndexChanged += new System.EventHandler(this.listBoxCustomFormatStrings_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(70, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "&Format string:";
            // 
            // textBoxCustomNumberFormat
            // 
            this.textBoxCustomNumberFormat.AlwaysInEditMode = true;
            this.textBoxCustomNumberFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCustomNumberFormat.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.textBoxCustomNumberFormat.Location = new System.Drawing.Point(3, 16);
            this.textBoxCustomNumberFormat.Name = "textBoxCustomNumberFormat";
            this.textBoxCustomNumberFormat.Size = new System.Drawing.Size(200, 17);
            this.textBoxCustomNumberFormat.TabIndex = 1;
            // 
            // pageTime
            // 
            this.pageTime.Controls.Add(this.listBoxTimeFormats);
            this.pageTime.Controls.Add(this.label5);
            this.pageTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageTime.Location = new System.Drawing.Point(0, 0);
            this.pageTime.Name = "pageTime";
            this.pageTime.Size = new System.Drawing.Size(208, 220);
            this.pageTime.TabIndex = 5;
            this.pageTime.Text = "Page_1";
            // 
            // listBoxTimeFormats
            // 
            this.listBoxTimeFormats.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxTimeFormats.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxTimeFormats.FormattingEnabled = true;
            this.listBoxTimeFormats.Items.AddRange(new object[] {
            "-1234",
            "-1234",
            "-1234",
            "-1234"});
            this.listBoxTimeFormats.Location = new System.Drawing.Point(3, 16);
            this.listBoxTimeFormats.Name = "listBoxTimeFormats";
            this.listBoxTimeFormats.Size = new System.Drawing.Size(200, 182);
            this.listBoxTimeFormats.TabIndex = 3;
            this.listBoxTimeFormats.SelectedIndexChanged += new System.EventHandler(this.listBoxTimeFormats_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "&Time format:";
            // 
            // pageAutomatic
            // 
            this.pageAutomatic.Controls.Add(this.label10);
            this.pageAutomatic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageAutomatic.Location = new System.Drawing.Point(0, 0);
            this.pageAutomatic.Name = "pageAutomatic";
            this.pageAutomatic.Size = new System.Drawing.Size(208, 220);
            this.pageAutomatic.TabIndex = 6;
            this.pageAutomatic.Text = "Page_1";
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.Location = new System.Drawing.Point(3, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(200, 64);
            this.label10.TabIndex = 1;
            this.label10.Text = "Formats are determined automatically.";
            // 
            // NumberFormatControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelTitle);
            this.Name = "NumberFormatControl";
            this.Size = new System.Drawing.Size(317, 234);
            this.Load += new System.EventHandler(this.NumberFormatControl_Load);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.multiPanelNumberFormats.ResumeLayout(false);
            this.pageNumber.ResumeLayout(false);
            this.pageNumber.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberDecimalPlaces)).EndInit();
            this.pageDate.ResumeLayout(false);
            this.pageDate.PerformLayout();
            this.pagePercentage.ResumeLayout(false);
            this.pagePercentage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPercDecimalPlaces)).EndInit();
            this.pageGeneral.ResumeLayout(false);
            this.pageCustom.ResumeLayout(false);
            this.pageCustom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCustomNumberFormat)).EndInit();
            this.pageTime.ResumeLayout(false);
            this.pageTime.PerformLayout();
            this.pageAutomatic.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListBox listBoxNumberFormatCategories;
        private MultiPanel multiPanelNumberFormats;
        private MultiPanelPage pageNumber;
        private MultiPanelPage pageDate;
        private MultiPanelPage pagePercentage;
        private MultiPanelPage pageGeneral;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownNumberDecimalPlaces;
        private System.Windows.Forms.ComboBox comboBoxScale;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBoxUse1000Separator;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownPercDecimalPlaces;
        private System.Windows.Forms.ListBox listBoxDateFormats;
        private System.Windows.Forms.Label label7;
        private MultiPanelPage pageCustom;
        private System.Windows.Forms.Label label8;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxCustomNumberFormat;
        private System.Windows.Forms.ListBox listBoxCustomFormatStrings;
        private System.Windows.Forms.CheckBox checkBoxShowNegNumbersInRed;
        private MultiPanelPage pageTime;
        private System.Windows.Forms.ListBox listBoxTimeFormats;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        private MultiPanelPage pageAutomatic;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.PictureBox pictureBox1;



    }
}
