/*
 * A modal dialog that shows a chart's legend border, fill, text and title formatting and writes
 * the user's choices back to them. The caller sets ChartFormatSetttings before showing the form.
 * The Load handler copies those values into the checkboxes, colour pickers and text-style
 * controls. The CheckedChanged handlers keep each picker or text-style control enabled only while
 * its checkbox is ticked. Only the OK handler writes back to the settings object, so Cancel leaves
 * it unchanged.
 */
namespace OlapControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public class FormatLegend : Form
    {
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private OlapControls.LabelWithDivider labelWithDivider1;
        private OlapControls.PictureCheckBox pictureCheckBox9;
        private OlapControls.PictureCheckBox pictureCheckBox10;
        private OlapControls.PictureCheckBox pictureCheckBox11;
        private CheckBox checkBoxLegendShowBorder;
        private LabelWithDivider labelWithDivider2;
        private ComboBoxColorPicker comboBoxColorPickerLegendBorder;
        private ComboBoxColorPicker comboBoxColorPickerLegendFill;
        private CheckBox checkBoxLegendShowFill;
        private TextSettingsControl textSettingsLegend;
        private TextSettingsControl textSettingsLegendTitle;
        private CheckBox checkBoxLegendTitle;
        private Label label1;

        /// <summary>
        /// The settings object read on Load and written on OK. Load reads it without a null check,
        /// so it must be assigned through ChartFormatSetttings before the form is shown.
        /// </summary>
        ChartFormatSetttings m_chartFormatSetttings;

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
            OlapControls.TextSettings textSettings2 = new OlapControls.TextSettings();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatLegend));
            OlapControls.TextSettings textSettings1 = new OlapControls.TextSettings();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBoxLegendShowBorder = new System.Windows.Forms.CheckBox();
            this.checkBoxLegendShowFill = new System.Windows.Forms.CheckBox();
            this.textSettingsLegend = new OlapControls.TextSettingsControl();
            this.labelWithDivider2 = new OlapControls.LabelWithDivider();
            this.comboBoxColorPickerLegendFill = new OlapControls.ComboBoxColorPicker();
            this.comboBoxColorPickerLegendBorder = new OlapControls.ComboBoxColorPicker();
            this.labelWithDivider1 = new OlapControls.LabelWithDivider();
            this.pictureCheckBox9 = new OlapControls.PictureCheckBox();
            this.pictureCheckBox10 = new OlapControls.PictureCheckBox();
            this.pictureCheckBox11 = new OlapControls.PictureCheckBox();
            this.textSettingsLegendTitle = new OlapControls.TextSettingsControl();
            this.checkBoxLegendTitle = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox11)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(199, 212);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(70, 24);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(275, 212);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(70, 24);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // checkBoxLegendShowBorder
            // 
            this.checkBoxLegendShowBorder.AutoSize = true;
            this.checkBoxLegendShowBorder.Location = new System.Drawing.Point(6, 22);
            this.checkBoxLegendShowBorder.Name = "checkBoxLegendShowBorder";
            this.checkBoxLegendShowBorder.Size = new System.Drawing.Size(60, 17);
            this.checkBoxLegendShowBorder.TabIndex = 1;
            this.checkBoxLegendShowBorder.Text = "&Border:";
            this.checkBoxLegendShowBorder.UseVisualStyleBackColor = true;
            this.checkBoxLegendShowBorder.CheckedChanged += new System.EventHandler(this.checkBoxLegendShowBorder_CheckedChanged);
            // 
            // checkBoxLegendShowFill
            // 
            this.checkBoxLegendShowFill.AutoSize = true;
            this.checkBoxLegendShowFill.Location = new System.Drawing.Point(179, 22);
            this.checkBoxLegendShowFill.Name = "checkBoxLegendShowFill";
            this.checkBoxLegendShowFill.Size = new System.Drawing.Size(41, 17);
            this.checkBoxLegendShowFill.TabIndex = 3;
            this.checkBoxLegendShowFill.Text = "&Fill:";
            this.checkBoxLegendShowFill.UseVisualStyleBackColor = true;
            this.checkBoxLegendShowFill.CheckedChanged += new System.EventHandler(this.checkBoxLegendShowFill_CheckedChanged);
            // 
            // textSettingsLegend
            // 
            this.textSettingsLegend.Location = new System.Drawing.Point(6, 96);
            this.textSettingsLegend.Name = "textSettingsLegend";
            this.textSettingsLegend.Size = new System.Drawing.Size(160, 96);
            this.textSettingsLegend.TabIndex = 6;
            textSettings2.FontBold = false;
            textSettings2.FontColor = -1;
            textSettings2.FontItalic = false;
            textSettings2.FontName = "Arial";
            textSettings2.FontSize = 8;
            textSettings2.FontUnderlined = false;
            this.textSettingsLegend.TextSettings = textSettings2;
            // 
            // labelWithDivider2
            // 
            this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
            this.labelWithDivider2.Location = new System.Drawing.Point(3, 3);
            this.labelWithDivider2.Name = "labelWithDivider2";
            this.labelWithDivider2.Size = new System.Drawing.Size(341, 20);
            this.labelWithDivider2.TabIndex = 0;
            this.labelWithDivider2.Text = "Legend";
            // 
            // comboBoxColorPickerLegendFill
            // 
            this.comboBoxColorPickerLegendFill.ControlSize = new System.Drawing.Size(221, 266);
            this.comboBoxColorPickerLegendFill.DisplayText = "";
            this.comboBoxColorPickerLegendFill.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
            this.comboBoxColorPickerLegendFill.DropSize = new System.Drawing.Size(121, 106);
            this.comboBoxColorPickerLegendFill.FormattingEnabled = true;
            this.comboBoxColorPickerLegendFill.Location = new System.Drawing.Point(179, 40);
            this.comboBoxColorPickerLegendFill.Name = "comboBoxColorPickerLegendFill";
            this.comboBoxColorPickerLegendFill.Size = new System.Drawing.Size(165, 21);
            this.comboBoxColorPickerLegendFill.TabIndex = 4;
            // 
            // comboBoxColorPickerLegendBorder
            // 
            this.comboBoxColorPickerLegendBorder.ControlSize = new System.Drawing.Size(221, 266);
            this.comboBoxColorPickerLegendBorder.DisplayText = "";
            this.comboBoxColorPickerLegendBorder.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
            this.comboBoxColorPickerLegendBorder.DropSize = new System.Drawing.Size(121, 106);
            this.comboBoxColorPickerLegendBorder.FormattingEnabled = true;
            this.comboBoxColorPickerLegendBorder.Location = new System.Drawing.Point(6, 40);
            this.comboBoxColorPickerLegendBorder.Name = "comboBoxColorPickerLegendBorder";
            this.comboBoxColorPickerLegendBorder.Size = new System.Drawing.Size(165, 21);
            this.comboBoxColorPickerLegendBorder.TabIndex = 2;
            // 
            // labelWithDivider1
            // 
            this.labelWithDivider1.Location = new System.Drawing.Point(-9, 199);
            this.labelWithDivider1.Name = "labelWithDivider1";
            this.labelWithDivider1.Size = new System.Drawing.Size(428, 10);
            this.labelWithDivider1.TabIndex = 17;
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
            // textSettingsLegendTitle
            // 
            this.textSettingsLegendTitle.Location = new System.Drawing.Point(179, 96);
            this.textSettingsLegendTitle.Name = "textSettingsLegendTitle";
            this.textSettingsLegendTitle.Size = new System.Drawing.Size(160, 96);
            this.textSettingsLegendTitle.TabIndex = 8;
            textSettings1.FontBold = false;
            textSettings1.FontColor = -1;
            textSettings1.FontItalic = false;
            textSettings1.FontName = "Arial";
            textSettings1.FontSize = 8;
            textSettings1.FontUnderlined = false;
            this.textSettingsLegendTitle.TextSettings = textSettings1;
            // 
            // checkBoxLegendTitle
            // 
            this.checkBoxLegendTitle.AutoSize = true;
            this.checkBoxLegendTitle.Location = new System.Drawing.Point(179, 75);
            this.checkBoxLegendTitle.Name = "checkBoxLegendTitle";
            this.checkBoxLegendTitle.Size = new System.Drawing.Size(84, 17);
            this.checkBoxLegendTitle.TabIndex = 7;
            this.checkBoxLegendTitle.Text = "Legend t&itle:";
            this.checkBoxLegendTitle.UseVisualStyleBackColor = true;
            this.checkBoxLegendTitle.CheckedChanged += new System.EventHandler(this.checkBoxLegendTitle_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Legend &text:";
            // 
            // FormatLegend
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(357, 244);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textSettingsLegendTitle);
            this.Controls.Add(this.textSettingsLegend);
            this.Controls.Add(this.checkBoxLegendTitle);
            this.Controls.Add(this.checkBoxLegendShowFill);
            this.Controls.Add(this.checkBoxLegendShowBorder);
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this.comboBoxColorPickerLegendFill);
            this.Controls.Add(this.comboBoxColorPickerLegendBorder);
            this.Controls.Add(this.labelWithDivider1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormatLegend";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Format Legend";
            this.Load += new System.EventHandler(this.FormatChartAndPlotAreaDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox11)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        
        public FormatLegend()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The same instance the caller passes in is edited in place on OK, so after the dialog
        /// closes the caller can read the result from the object it supplied.
        /// </summary>
        public ChartFormatSetttings ChartFormatSetttings
        {
            get
            {
                return m_chartFormatSetttings;
            }
            set
            {
                m_chartFormatSetttings = value;
            }
        }

        /// <summary>
        /// A colour is read from a picker only when its checkbox is ticked. Otherwise -1 is stored.
        /// For example, if the border box is cleared while its picker shows index 5, the saved
        /// values are LegendBorderVisible false and LegendBorderColor -1.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            bool b;
            m_chartFormatSetttings.LegendBorderVisible = b = checkBoxLegendShowBorder.Checked;
            if (b)
            {
                m_chartFormatSetttings.LegendBorderColor = comboBoxColorPickerLegendBorder.ColorPicker.SelectedColorIndex;
            }
            else
            {
                m_chartFormatSetttings.LegendBorderColor = -1;
            }

            m_chartFormatSetttings.LegendFillVisible = b = checkBoxLegendShowFill.Checked;
            if (b)
            {
                m_chartFormatSetttings.LegendFillColor = comboBoxColorPickerLegendFill.ColorPicker.SelectedColorIndex;
            }
            else
            {
                m_chartFormatSetttings.LegendFillColor = -1;
            }
            // Both text styles are saved whatever the title checkbox says, so the title style is
            // kept while HasLegendTitle is false.
            m_chartFormatSetttings.LegendTextSettings = textSettingsLegend.TextSettings;
            m_chartFormatSetttings.LegendTitleTextSettings = textSettingsLegendTitle.TextSettings;
            m_chartFormatSetttings.HasLegendTitle = checkBoxLegendTitle.Checked;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Nothing is written to m_chartFormatSetttings here, so the caller's settings stay as they
        /// were before the dialog opened.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FormatChartAndPlotAreaDialog_Load(object sender, EventArgs e)
        {
            // Both pickers get the same default-button caption before any colour is loaded into
            // them.
            comboBoxColorPickerLegendBorder.ColorPicker.DefaultButtonText = "Automatic";
            comboBoxColorPickerLegendFill.ColorPicker.DefaultButtonText = "Automatic";

            // When the border is hidden, the stored colour is ignored and the picker is loaded
            // with -1, which matches what the OK handler saves for a hidden border.
            if (m_chartFormatSetttings.LegendBorderVisible)
            {
                comboBoxColorPickerLegendBorder.SetColor(m_chartFormatSetttings.LegendBorderColor);
            }
            else
            {
                comboBoxColorPickerLegendBorder.SetColor(-1);
                comboBoxColorPickerLegendBorder.Enabled = false;
            }
            // Assigning Checked raises CheckedChanged only when the value actually changes. The
            // Enabled assignments below set the picker states even when the checkbox stays
            // unticked and no event fires.
            checkBoxLegendShowBorder.Checked = m_chartFormatSetttings.LegendBorderVisible;

            if (m_chartFormatSetttings.LegendFillVisible)
            {
                comboBoxColorPickerLegendFill.SetColor(m_chartFormatSetttings.LegendFillColor);
            }
            else
            {
                comboBoxColorPickerLegendFill.SetColor(-1);
                comboBoxColorPickerLegendFill.Enabled = false;
            }
            checkBoxLegendShowFill.Checked = m_chartFormatSetttings.LegendFillVisible;

            comboBoxColorPickerLegendBorder.Enabled = checkBoxLegendShowBorder.Checked;
            comboBoxColorPickerLegendFill.Enabled = checkBoxLegendShowFill.Checked;
            textSettingsLegend.TextSettings = m_chartFormatSetttings.LegendTextSettings;
            textSettingsLegendTitle.TextSettings = m_chartFormatSetttings.LegendTitleTextSettings;
            checkBoxLegendTitle.Checked = m_chartFormatSetttings.HasLegendTitle;
            // The title text-style control is enabled only after HasLegendTitle has been loaded,
            // so it starts out matching the title checkbox.
            textSettingsLegendTitle.Enabled = checkBoxLegendTitle.Checked;
        }

        /// <summary>
        /// These three handlers make each control's enabled state follow its checkbox, matching the
        /// OK handler, which reads a picker only while its box is ticked.
        /// </summary>
        private void checkBoxLegendShowBorder_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxColorPickerLegendBorder.Enabled = checkBoxLegendShowBorder.Checked;
        }

        private void checkBoxLegendShowFill_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxColorPickerLegendFill.Enabled = checkBoxLegendShowFill.Checked;
        }

        private void checkBoxLegendTitle_CheckedChanged(object sender, EventArgs e)
        {
            textSettingsLegendTitle.Enabled = checkBoxLegendTitle.Checked;
        }

    }
}
