namespace OlapControls
{
    partial class EditMicroChartSourceDataDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditMicroChartSourceDataDialog));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageMicroChart = new System.Windows.Forms.TabPage();
            this.textBoxName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.checkBoxCategoriesHierachy = new System.Windows.Forms.CheckBox();
            this.buttonSelectMembers = new System.Windows.Forms.Button();
            this.pictureCheckBoxSelectCustom = new OlapControls.PictureCheckBox();
            this.pictureCheckBoxSelectDesc = new OlapControls.PictureCheckBox();
            this.pictureCheckBoxSelectLastPeriods = new OlapControls.PictureCheckBox();
            this.numericUpDownNumberOfPeriods = new System.Windows.Forms.NumericUpDown();
            this.comboBoxLevel = new System.Windows.Forms.ComboBox();
            this.labelSelectCustom = new System.Windows.Forms.Label();
            this.labelDescendantsOnLevel = new System.Windows.Forms.Label();
            this.labelNumberOfPeriods = new System.Windows.Forms.Label();
            this.labelLastPeriods = new System.Windows.Forms.Label();
            this.labelWithDivider3 = new OlapControls.LabelWithDivider();
            this.labelWithDividerCategories = new OlapControls.LabelWithDivider();
            this.labelName = new System.Windows.Forms.Label();
            this.dropDownHierachyTreeCategories = new OlapControls.DropDownHierachyTree();
            this.tabPageCustomExpressions = new System.Windows.Forms.TabPage();
            this.labelWithDivider1 = new OlapControls.LabelWithDivider();
            this.ultraTextEditor1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.button2 = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.ultraTextEditor2 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.labelWithDivider2 = new OlapControls.LabelWithDivider();
            this.tabControl1.SuspendLayout();
            this.tabPageMicroChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxSelectCustom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxSelectDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxSelectLastPeriods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfPeriods)).BeginInit();
            this.tabPageCustomExpressions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor2)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(246, 241);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 24);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(175, 241);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(65, 24);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPageMicroChart);
            this.tabControl1.Controls.Add(this.tabPageCustomExpressions);
            this.tabControl1.Location = new System.Drawing.Point(-2, -22);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(324, 249);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPageMicroChart
            // 
            this.tabPageMicroChart.Controls.Add(this.textBoxName);
            this.tabPageMicroChart.Controls.Add(this.checkBoxCategoriesHierachy);
            this.tabPageMicroChart.Controls.Add(this.buttonSelectMembers);
            this.tabPageMicroChart.Controls.Add(this.pictureCheckBoxSelectCustom);
            this.tabPageMicroChart.Controls.Add(this.pictureCheckBoxSelectDesc);
            this.tabPageMicroChart.Controls.Add(this.pictureCheckBoxSelectLastPeriods);
            this.tabPageMicroChart.Controls.Add(this.numericUpDownNumberOfPeriods);
            this.tabPageMicroChart.Controls.Add(this.comboBoxLevel);
            this.tabPageMicroChart.Controls.Add(this.labelSelectCustom);
            this.tabPageMicroChart.Controls.Add(this.labelDescendantsOnLevel);
            this.tabPageMicroChart.Controls.Add(this.labelNumberOfPeriods);
            this.tabPageMicroChart.Controls.Add(this.labelLastPeriods);
            this.tabPageMicroChart.Controls.Add(this.labelWithDivider3);
            this.tabPageMicroChart.Controls.Add(this.labelWithDividerCategories);
            this.tabPageMicroChart.Controls.Add(this.labelName);
            this.tabPageMicroChart.Controls.Add(this.dropDownHierachyTreeCategories);
            this.tabPageMicroChart.Location = new System.Drawing.Point(4, 25);
            this.tabPageMicroChart.Name = "tabPageMicroChart";
            this.tabPageMicroChart.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMicroChart.Size = new System.Drawing.Size(316, 220);
            this.tabPageMicroChart.TabIndex = 0;
            this.tabPageMicroChart.Text = "Source Data";
            this.tabPageMicroChart.UseVisualStyleBackColor = true;
            // 
            // textBoxName
            // 
            this.textBoxName.AlwaysInEditMode = true;
            this.textBoxName.Location = new System.Drawing.Point(102, 16);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(207, 21);
            this.textBoxName.TabIndex = 2;
            // 
            // checkBoxCategoriesHierachy
            // 
            this.checkBoxCategoriesHierachy.AutoSize = true;
            this.checkBoxCategoriesHierachy.Location = new System.Drawing.Point(9, 72);
            this.checkBoxCategoriesHierachy.Name = "checkBoxCategoriesHierachy";
            this.checkBoxCategoriesHierachy.Size = new System.Drawing.Size(91, 17);
            this.checkBoxCategoriesHierachy.TabIndex = 8;
            this.checkBoxCategoriesHierachy.Text = "&Use hiera&chy:";
            this.checkBoxCategoriesHierachy.UseVisualStyleBackColor = true;
            this.checkBoxCategoriesHierachy.CheckedChanged += new System.EventHandler(this.checkBoxCategoriesHierachy_CheckedChanged);
            // 
            // buttonSelectMembers
            // 
            this.buttonSelectMembers.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSelectMembers.Location = new System.Drawing.Point(164, 177);
            this.buttonSelectMembers.Name = "buttonSelectMembers";
            this.buttonSelectMembers.Size = new System.Drawing.Size(145, 24);
            this.buttonSelectMembers.TabIndex = 16;
            this.buttonSelectMembers.Text = "Select Members...";
            this.buttonSelectMembers.UseVisualStyleBackColor = false;
            this.buttonSelectMembers.Click += new System.EventHandler(this.buttonSelectMembers_Click);
            // 
            // pictureCheckBoxSelectCustom
            // 
            this.pictureCheckBoxSelectCustom.BackColor = System.Drawing.Color.White;
            this.pictureCheckBoxSelectCustom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureCheckBoxSelectCustom.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxSelectCustom.Image")));
            this.pictureCheckBoxSelectCustom.Location = new System.Drawing.Point(21, 173);
            this.pictureCheckBoxSelectCustom.Name = "pictureCheckBoxSelectCustom";
            this.pictureCheckBoxSelectCustom.RadioButton = true;
            this.pictureCheckBoxSelectCustom.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pictureCheckBoxSelectCustom.Size = new System.Drawing.Size(66, 34);
            this.pictureCheckBoxSelectCustom.TabIndex = 31;
            this.pictureCheckBoxSelectCustom.TabStop = false;
            this.pictureCheckBoxSelectCustom.Value = false;
            this.pictureCheckBoxSelectCustom.Click += new System.EventHandler(this.pictureCheckBoxSelectCustom_Click);
            // 
            // pictureCheckBoxSelectDesc
            // 
            this.pictureCheckBoxSelectDesc.BackColor = System.Drawing.Color.White;
            this.pictureCheckBoxSelectDesc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureCheckBoxSelectDesc.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxSelectDesc.Image")));
            this.pictureCheckBoxSelectDesc.Location = new System.Drawing.Point(21, 136);
            this.pictureCheckBoxSelectDesc.Name = "pictureCheckBoxSelectDesc";
            this.pictureCheckBoxSelectDesc.RadioButton = true;
            this.pictureCheckBoxSelectDesc.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pictureCheckBoxSelectDesc.Size = new System.Drawing.Size(66, 34);
            this.pictureCheckBoxSelectDesc.TabIndex = 31;
            this.pictureCheckBoxSelectDesc.TabStop = false;
            this.pictureCheckBoxSelectDesc.Value = false;
            this.pictureCheckBoxSelectDesc.Click += new System.EventHandler(this.pictureCheckBoxSelectDesc_Click);
            // 
            // pictureCheckBoxSelectLastPeriods
            // 
            this.pictureCheckBoxSelectLastPeriods.BackColor = System.Drawing.Color.White;
            this.pictureCheckBoxSelectLastPeriods.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureCheckBoxSelectLastPeriods.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxSelectLastPeriods.Image")));
            this.pictureCheckBoxSelectLastPeriods.Location = new System.Drawing.Point(21, 99);
            this.pictureCheckBoxSelectLastPeriods.Name = "pictureCheckBoxSelectLastPeriods";
            this.pictureCheckBoxSelectLastPeriods.RadioButton = true;
            this.pictureCheckBoxSelectLastPeriods.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pictureCheckBoxSelectLastPeriods.Size = new System.Drawing.Size(66, 34);
            this.pictureCheckBoxSelectLastPeriods.TabIndex = 31;
            this.pictureCheckBoxSelectLastPeriods.TabStop = false;
            this.pictureCheckBoxSelectLastPeriods.Value = false;
            this.pictureCheckBoxSelectLastPeriods.Click += new System.EventHandler(this.pictureCheckBoxSelectLastPeriods_Click);
            // 
            // numericUpDownNumberOfPeriods
            // 
            this.numericUpDownNumberOfPeriods.Location = new System.Drawing.Point(246, 107);
            this.numericUpDownNumberOfPeriods.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownNumberOfPeriods.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumberOfPeriods.Name = "numericUpDownNumberOfPeriods";
            this.numericUpDownNumberOfPeriods.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownNumberOfPeriods.TabIndex = 12;
            this.numericUpDownNumberOfPeriods.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            // 
            // comboBoxLevel
            // 
            this.comboBoxLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLevel.FormattingEnabled = true;
            this.comboBoxLevel.Location = new System.Drawing.Point(164, 141);
            this.comboBoxLevel.Name = "comboBoxLevel";
            this.comboBoxLevel.Size = new System.Drawing.Size(145, 21);
            this.comboBoxLevel.TabIndex = 14;
            // 
            // labelSelectCustom
            // 
            this.labelSelectCustom.Location = new System.Drawing.Point(90, 182);
            this.labelSelectCustom.Name = "labelSelectCustom";
            this.labelSelectCustom.Size = new System.Drawing.Size(64, 17);
            this.labelSelectCustom.TabIndex = 15;
            this.labelSelectCustom.Text = "&Custom";
            // 
            // labelDescendantsOnLevel
            // 
            this.labelDescendantsOnLevel.Location = new System.Drawing.Point(90, 138);
            this.labelDescendantsOnLevel.Name = "labelDescendantsOnLevel";
            this.labelDescendantsOnLevel.Size = new System.Drawing.Size(72, 32);
            this.labelDescendantsOnLevel.TabIndex = 13;
            this.labelDescendantsOnLevel.Text = "&Descendants on level:";
            // 
            // labelNumberOfPeriods
            // 
            this.labelNumberOfPeriods.AutoSize = true;
            this.labelNumberOfPeriods.Location = new System.Drawing.Point(161, 109);
            this.labelNumberOfPeriods.Name = "labelNumberOfPeriods";
            this.labelNumberOfPeriods.Size = new System.Drawing.Size(71, 13);
            this.labelNumberOfPeriods.TabIndex = 11;
            this.labelNumberOfPeriods.Text = "&Period Count:";
            // 
            // labelLastPeriods
            // 
            this.labelLastPeriods.AutoSize = true;
            this.labelLastPeriods.Location = new System.Drawing.Point(90, 108);
            this.labelLastPeriods.Name = "labelLastPeriods";
            this.labelLastPeriods.Size = new System.Drawing.Size(64, 13);
            this.labelLastPeriods.TabIndex = 10;
            this.labelLastPeriods.Text = "Last &periods";
            // 
            // labelWithDivider3
            // 
            this.labelWithDivider3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
            this.labelWithDivider3.Location = new System.Drawing.Point(0, 2);
            this.labelWithDivider3.Name = "labelWithDivider3";
            this.labelWithDivider3.Size = new System.Drawing.Size(309, 13);
            this.labelWithDivider3.TabIndex = 0;
            this.labelWithDivider3.Text = "MicroChart";
            // 
            // labelWithDividerCategories
            // 
            this.labelWithDividerCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWithDividerCategories.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
            this.labelWithDividerCategories.Location = new System.Drawing.Point(0, 50);
            this.labelWithDividerCategories.Name = "labelWithDividerCategories";
            this.labelWithDividerCategories.Size = new System.Drawing.Size(309, 13);
            this.labelWithDividerCategories.TabIndex = 7;
            this.labelWithDividerCategories.Text = "Categories";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(8, 22);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(38, 13);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "&Name:";
            // 
            // dropDownHierachyTreeCategories
            // 
            this.dropDownHierachyTreeCategories.AllowResizeDropDown = true;
            this.dropDownHierachyTreeCategories.Connection = null;
            this.dropDownHierachyTreeCategories.ControlSize = new System.Drawing.Size(150, 150);
            this.dropDownHierachyTreeCategories.CubeName = null;
            this.dropDownHierachyTreeCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dropDownHierachyTreeCategories.DropSize = new System.Drawing.Size(121, 180);
            this.dropDownHierachyTreeCategories.Location = new System.Drawing.Point(102, 70);
            this.dropDownHierachyTreeCategories.MaxMemberCount = 10000;
            this.dropDownHierachyTreeCategories.Name = "dropDownHierachyTreeCategories";
            this.dropDownHierachyTreeCategories.SelectedNode = null;
            this.dropDownHierachyTreeCategories.ShowHiddenObjects = false;
            this.dropDownHierachyTreeCategories.Size = new System.Drawing.Size(207, 21);
            this.dropDownHierachyTreeCategories.TabIndex = 9;
            this.dropDownHierachyTreeCategories.HierachySelectedEvent += new OlapControls.DropDownHierachyTree.HierachySelectedDelegate(this.dropDownHierachyTreeCategories_HierachySelectedEvent);
            // 
            // tabPageCustomExpressions
            // 
            this.tabPageCustomExpressions.Controls.Add(this.labelWithDivider1);
            this.tabPageCustomExpressions.Controls.Add(this.ultraTextEditor1);
            this.tabPageCustomExpressions.Controls.Add(this.button2);
            this.tabPageCustomExpressions.Controls.Add(this.checkBox1);
            this.tabPageCustomExpressions.Controls.Add(this.button1);
            this.tabPageCustomExpressions.Controls.Add(this.ultraTextEditor2);
            this.tabPageCustomExpressions.Controls.Add(this.checkBox2);
            this.tabPageCustomExpressions.Location = new System.Drawing.Point(4, 25);
            this.tabPageCustomExpressions.Name = "tabPageCustomExpressions";
            this.tabPageCustomExpressions.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCustomExpressions.Size = new System.Drawing.Size(316, 220);
            this.tabPageCustomExpressions.TabIndex = 1;
            this.tabPageCustomExpressions.Text = "Custom Expressions";
            this.tabPageCustomExpressions.UseVisualStyleBackColor = true;
            // 
            // labelWithDivider1
            // 
            this.labelWithDivider1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
            this.labelWithDivider1.Location = new System.Drawing.Point(2, 0);
            this.labelWithDivider1.Name = "labelWithDivider1";
            this.labelWithDivider1.Size = new System.Drawing.Size(389, 15);
            this.labelWithDivider1.TabIndex = 1;
            this.labelWithDivider1.Text = "Custom";
            // 
            // ultraTextEditor1
            // 
            this.ultraTextEditor1.AlwaysInEditMode = true;
            this.ultraTextEditor1.Location = new System.Drawing.Point(91, 22);
            this.ultraTextEditor1.Name = "ultraTextEditor1";
            this.ultraTextEditor1.Size = new System.Drawing.Size(192, 21);
            this.ultraTextEditor1.TabIndex = 6;
            // 
            // button2
            // 
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button2.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(287, 50);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(21, 21);
            this.button2.TabIndex = 10;
            this.button2.UseVisualStyleBackColor = false;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBox1.Location = new System.Drawing.Point(15, 24);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(58, 17);
            this.checkBox1.TabIndex = 5;
            this.checkBox1.Text = "&Values:";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(287, 23);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(21, 21);
            this.button1.TabIndex = 7;
            this.button1.UseVisualStyleBackColor = false;
            // 
            // ultraTextEditor2
            // 
            this.ultraTextEditor2.AlwaysInEditMode = true;
            this.ultraTextEditor2.Location = new System.Drawing.Point(91, 49);
            this.ultraTextEditor2.Name = "ultraTextEditor2";
            this.ultraTextEditor2.Size = new System.Drawing.Size(192, 21);
            this.ultraTextEditor2.TabIndex = 9;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBox2.Location = new System.Drawing.Point(15, 51);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(50, 17);
            this.checkBox2.TabIndex = 8;
            this.checkBox2.Text = "&Value";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // labelWithDivider2
            // 
            this.labelWithDivider2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
            this.labelWithDivider2.Location = new System.Drawing.Point(1, 231);
            this.labelWithDivider2.Name = "labelWithDivider2";
            this.labelWithDivider2.Size = new System.Drawing.Size(329, 6);
            this.labelWithDivider2.TabIndex = 3;
            // 
            // EditMicroChartSourceDataDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 272);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelWithDivider2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditMicroChartSourceDataDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MicroChart Source Data";
            this.Load += new System.EventHandler(this.EditMicroChartSourceDataDialog_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageMicroChart.ResumeLayout(false);
            this.tabPageMicroChart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxSelectCustom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxSelectDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxSelectLastPeriods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfPeriods)).EndInit();
            this.tabPageCustomExpressions.ResumeLayout(false);
            this.tabPageCustomExpressions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Button buttonCancel;
        public System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageMicroChart;
        private System.Windows.Forms.TabPage tabPageCustomExpressions;
        private LabelWithDivider labelWithDivider1;
        private LabelWithDivider labelWithDivider2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button button1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor2;
        private System.Windows.Forms.CheckBox checkBox2;
        private PictureCheckBox pictureCheckBoxSelectDesc;
        private PictureCheckBox pictureCheckBoxSelectLastPeriods;
        private System.Windows.Forms.ComboBox comboBoxLevel;
        private System.Windows.Forms.Label labelDescendantsOnLevel;
        private System.Windows.Forms.Label labelNumberOfPeriods;
        private System.Windows.Forms.Label labelLastPeriods;
        private LabelWithDivider labelWithDividerCategories;
        private PictureCheckBox pictureCheckBoxSelectCustom;
        private System.Windows.Forms.Label labelSelectCustom;
        private LabelWithDivider labelWithDivider3;
        protected System.Windows.Forms.NumericUpDown numericUpDownNumberOfPeriods;
        private DropDownHierachyTree dropDownHierachyTreeCategories;
        public System.Windows.Forms.Button buttonSelectMembers;
        private System.Windows.Forms.CheckBox checkBoxCategoriesHierachy;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxName;
        private System.Windows.Forms.Label labelName;
    }
}
