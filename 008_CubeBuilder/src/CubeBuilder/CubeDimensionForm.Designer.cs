namespace CubeBuilder
{
	partial class CubeDimensionForm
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CubeDimensionForm));
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.tabControlDimension = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.pictureCheckBoxBinDimension = new OlapControls.PictureCheckBox();
			this.pictureCheckBoxTimeDimension = new OlapControls.PictureCheckBox();
			this.pictureCheckBoxRegularDimension = new OlapControls.PictureCheckBox();
			this.labelWithDivider6 = new OlapControls.LabelWithDivider();
			this.labelWithDivider1 = new OlapControls.LabelWithDivider();
			this.checkBoxHasallMember = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.textBoxAllMemberName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.dropDownMemberTreeDefaultMember = new OlapControls.DropDownMemberTree();
			this.checkBoxHasDefaultMember = new System.Windows.Forms.CheckBox();
			this.labelWithDivider3 = new OlapControls.LabelWithDivider();
			this.labelWithDivider7 = new OlapControls.LabelWithDivider();
			this.checkBoxHidden = new System.Windows.Forms.CheckBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.labelWithDivider2 = new OlapControls.LabelWithDivider();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.tabControlDimension.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxBinDimension)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxTimeDimension)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxRegularDimension)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxAllMemberName)).BeginInit();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(221, 201);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 7;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(302, 201);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
			// 
			// tabControlDimension
			// 
			this.tabControlDimension.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabControlDimension.Controls.Add(this.tabPage1);
			this.tabControlDimension.Controls.Add(this.tabPage2);
			this.tabControlDimension.Location = new System.Drawing.Point(2, 2);
			this.tabControlDimension.Name = "tabControlDimension";
			this.tabControlDimension.SelectedIndex = 0;
			this.tabControlDimension.Size = new System.Drawing.Size(379, 182);
			this.tabControlDimension.TabIndex = 2;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.pictureCheckBoxBinDimension);
			this.tabPage1.Controls.Add(this.pictureCheckBoxTimeDimension);
			this.tabPage1.Controls.Add(this.pictureCheckBoxRegularDimension);
			this.tabPage1.Controls.Add(this.labelWithDivider6);
			this.tabPage1.Controls.Add(this.labelWithDivider1);
			this.tabPage1.Controls.Add(this.checkBoxHasallMember);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.labelName);
			this.tabPage1.Controls.Add(this.textBoxName);
			this.tabPage1.Controls.Add(this.textBoxAllMemberName);
			this.tabPage1.Location = new System.Drawing.Point(4, 25);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(371, 153);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Dimension";
			// 
			// pictureCheckBoxBinDimension
			// 
			this.pictureCheckBoxBinDimension.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxBinDimension.Image")));
			this.pictureCheckBoxBinDimension.Location = new System.Drawing.Point(203, 105);
			this.pictureCheckBoxBinDimension.Name = "pictureCheckBoxBinDimension";
			this.pictureCheckBoxBinDimension.RadioButton = false;
			this.pictureCheckBoxBinDimension.SelectedItemRectangleColor = System.Drawing.SystemColors.Highlight;
			this.pictureCheckBoxBinDimension.Size = new System.Drawing.Size(36, 36);
			this.pictureCheckBoxBinDimension.TabIndex = 14;
			this.pictureCheckBoxBinDimension.TabStop = false;
			this.pictureCheckBoxBinDimension.Value = false;
			this.pictureCheckBoxBinDimension.Click += new System.EventHandler(this.pictureCheckBox1_Click);
			// 
			// pictureCheckBoxTimeDimension
			// 
			this.pictureCheckBoxTimeDimension.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxTimeDimension.Image")));
			this.pictureCheckBoxTimeDimension.Location = new System.Drawing.Point(203, 63);
			this.pictureCheckBoxTimeDimension.Name = "pictureCheckBoxTimeDimension";
			this.pictureCheckBoxTimeDimension.RadioButton = false;
			this.pictureCheckBoxTimeDimension.SelectedItemRectangleColor = System.Drawing.SystemColors.Highlight;
			this.pictureCheckBoxTimeDimension.Size = new System.Drawing.Size(36, 36);
			this.pictureCheckBoxTimeDimension.TabIndex = 14;
			this.pictureCheckBoxTimeDimension.TabStop = false;
			this.pictureCheckBoxTimeDimension.Value = false;
			this.pictureCheckBoxTimeDimension.Click += new System.EventHandler(this.pictureCheckBox1_Click);
			// 
			// pictureCheckBoxRegularDimension
			// 
			this.pictureCheckBoxRegularDimension.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxRegularDimension.Image")));
			this.pictureCheckBoxRegularDimension.Location = new System.Drawing.Point(204, 21);
			this.pictureCheckBoxRegularDimension.Name = "pictureCheckBoxRegularDimension";
			this.pictureCheckBoxRegularDimension.RadioButton = false;
			this.pictureCheckBoxRegularDimension.SelectedItemRectangleColor = System.Drawing.SystemColors.Highlight;
			this.pictureCheckBoxRegularDimension.Size = new System.Drawing.Size(36, 36);
			this.pictureCheckBoxRegularDimension.TabIndex = 14;
			this.pictureCheckBoxRegularDimension.TabStop = false;
			this.pictureCheckBoxRegularDimension.Value = true;
			this.pictureCheckBoxRegularDimension.Click += new System.EventHandler(this.pictureCheckBox1_Click);
			// 
			// labelWithDivider6
			// 
			this.labelWithDivider6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider6.Location = new System.Drawing.Point(3, 3);
			this.labelWithDivider6.Name = "labelWithDivider6";
			this.labelWithDivider6.Size = new System.Drawing.Size(188, 23);
			this.labelWithDivider6.TabIndex = 0;
			this.labelWithDivider6.Text = "Dimension";
			// 
			// labelWithDivider1
			// 
			this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider1.Location = new System.Drawing.Point(200, 3);
			this.labelWithDivider1.Name = "labelWithDivider1";
			this.labelWithDivider1.Size = new System.Drawing.Size(169, 23);
			this.labelWithDivider1.TabIndex = 5;
			this.labelWithDivider1.Text = "Dimension Type";
			// 
			// checkBoxHasallMember
			// 
			this.checkBoxHasallMember.AutoSize = true;
			this.checkBoxHasallMember.Location = new System.Drawing.Point(10, 80);
			this.checkBoxHasallMember.Name = "checkBoxHasallMember";
			this.checkBoxHasallMember.Size = new System.Drawing.Size(153, 17);
			this.checkBoxHasallMember.TabIndex = 3;
			this.checkBoxHasallMember.Text = "Dimension has &All Member:";
			this.checkBoxHasallMember.UseVisualStyleBackColor = true;
			this.checkBoxHasallMember.CheckedChanged += new System.EventHandler(this.checkBoxHasallMember_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(246, 119);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 13);
			this.label1.TabIndex = 8;
			this.label1.Text = "&Binned dimension";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(246, 75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 13);
			this.label3.TabIndex = 7;
			this.label3.Text = "&Time dimension";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(246, 33);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(94, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "&Regular dimension";
			// 
			// labelName
			// 
			this.labelName.AutoSize = true;
			this.labelName.Location = new System.Drawing.Point(7, 27);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(38, 13);
			this.labelName.TabIndex = 1;
			this.labelName.Text = "&Name:";
			// 
			// textBoxName
			// 
			this.textBoxName.AlwaysInEditMode = true;
			this.textBoxName.Location = new System.Drawing.Point(10, 43);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(175, 21);
			this.textBoxName.TabIndex = 2;
			// 
			// textBoxAllMemberName
			// 
			this.textBoxAllMemberName.AlwaysInEditMode = true;
			this.textBoxAllMemberName.Location = new System.Drawing.Point(10, 103);
			this.textBoxAllMemberName.Name = "textBoxAllMemberName";
			this.textBoxAllMemberName.Size = new System.Drawing.Size(175, 21);
			this.textBoxAllMemberName.TabIndex = 4;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.dropDownMemberTreeDefaultMember);
			this.tabPage2.Controls.Add(this.checkBoxHasDefaultMember);
			this.tabPage2.Controls.Add(this.labelWithDivider3);
			this.tabPage2.Controls.Add(this.labelWithDivider7);
			this.tabPage2.Controls.Add(this.checkBoxHidden);
			this.tabPage2.Location = new System.Drawing.Point(4, 25);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(371, 153);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Advanced Options";
			// 
			// dropDownMemberTreeDefaultMember
			// 
			this.dropDownMemberTreeDefaultMember.AllowResizeDropDown = true;
			this.dropDownMemberTreeDefaultMember.Connection = null;
			this.dropDownMemberTreeDefaultMember.ControlSize = new System.Drawing.Size(150, 150);
			this.dropDownMemberTreeDefaultMember.DropSize = new System.Drawing.Size(121, 106);
			this.dropDownMemberTreeDefaultMember.Hierarchy = null;
			this.dropDownMemberTreeDefaultMember.Location = new System.Drawing.Point(22, 48);
			this.dropDownMemberTreeDefaultMember.MaxMemberCount = 10000;
			this.dropDownMemberTreeDefaultMember.MdxSetExpression = null;
			this.dropDownMemberTreeDefaultMember.MdxSetExpression2 = null;
			this.dropDownMemberTreeDefaultMember.Name = "dropDownMemberTreeDefaultMember";
			this.dropDownMemberTreeDefaultMember.SelectedMember = null;
			this.dropDownMemberTreeDefaultMember.SelectedNode = null;
			this.dropDownMemberTreeDefaultMember.ShowHiddenObjects = true;
			this.dropDownMemberTreeDefaultMember.ShowLevels = false;
			this.dropDownMemberTreeDefaultMember.Size = new System.Drawing.Size(176, 21);
			this.dropDownMemberTreeDefaultMember.TabIndex = 5;
			// 
			// checkBoxHasDefaultMember
			// 
			this.checkBoxHasDefaultMember.AutoSize = true;
			this.checkBoxHasDefaultMember.Location = new System.Drawing.Point(22, 25);
			this.checkBoxHasDefaultMember.Name = "checkBoxHasDefaultMember";
			this.checkBoxHasDefaultMember.Size = new System.Drawing.Size(176, 17);
			this.checkBoxHasDefaultMember.TabIndex = 4;
			this.checkBoxHasDefaultMember.Text = "Dimension has &Default Member:";
			this.checkBoxHasDefaultMember.UseVisualStyleBackColor = true;
			this.checkBoxHasDefaultMember.CheckedChanged += new System.EventHandler(this.checkBoxHasDefaultMember_CheckedChanged);
			// 
			// labelWithDivider3
			// 
			this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider3.Location = new System.Drawing.Point(3, 3);
			this.labelWithDivider3.Name = "labelWithDivider3";
			this.labelWithDivider3.Size = new System.Drawing.Size(368, 15);
			this.labelWithDivider3.TabIndex = 3;
			this.labelWithDivider3.Text = "Default Member";
			// 
			// labelWithDivider7
			// 
			this.labelWithDivider7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider7.Location = new System.Drawing.Point(3, 85);
			this.labelWithDivider7.Name = "labelWithDivider7";
			this.labelWithDivider7.Size = new System.Drawing.Size(368, 15);
			this.labelWithDivider7.TabIndex = 6;
			this.labelWithDivider7.Text = "Visibility";
			// 
			// checkBoxHidden
			// 
			this.checkBoxHidden.AutoSize = true;
			this.checkBoxHidden.Location = new System.Drawing.Point(22, 103);
			this.checkBoxHidden.Name = "checkBoxHidden";
			this.checkBoxHidden.Size = new System.Drawing.Size(120, 17);
			this.checkBoxHidden.TabIndex = 7;
			this.checkBoxHidden.Text = "Dimension is &hidden";
			this.checkBoxHidden.UseVisualStyleBackColor = true;
			// 
			// toolTip1
			// 
			this.toolTip1.IsBalloon = true;
			// 
			// labelWithDivider2
			// 
			this.labelWithDivider2.Location = new System.Drawing.Point(4, 188);
			this.labelWithDivider2.Name = "labelWithDivider2";
			this.labelWithDivider2.Size = new System.Drawing.Size(373, 11);
			this.labelWithDivider2.TabIndex = 10;
			// 
			// CubeDimensionForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(385, 234);
			this.Controls.Add(this.labelWithDivider2);
			this.Controls.Add(this.tabControlDimension);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CubeDimensionForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Dimension";
			this.Load += new System.EventHandler(this.CubeDimensionForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CubeDimensionForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.tabControlDimension.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxBinDimension)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxTimeDimension)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxRegularDimension)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxAllMemberName)).EndInit();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.TabControl tabControlDimension;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.CheckBox checkBoxHasallMember;
		private System.Windows.Forms.Label labelName;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxName;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxAllMemberName;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.CheckBox checkBoxHidden;
		private OlapControls.LabelWithDivider labelWithDivider1;
		private OlapControls.LabelWithDivider labelWithDivider2;
		private OlapControls.PictureCheckBox pictureCheckBoxRegularDimension;
		private OlapControls.PictureCheckBox pictureCheckBoxTimeDimension;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private OlapControls.LabelWithDivider labelWithDivider6;
		private OlapControls.LabelWithDivider labelWithDivider7;
		private System.Windows.Forms.CheckBox checkBoxHasDefaultMember;
		private OlapControls.LabelWithDivider labelWithDivider3;
		private OlapControls.DropDownMemberTree dropDownMemberTreeDefaultMember;
		private OlapControls.PictureCheckBox pictureCheckBoxBinDimension;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolTip toolTip1;
	}
}
