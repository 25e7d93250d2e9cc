/*
 * Shows a modal dialog for editing a chart-format settings object: whether the chart area and the
 * plot area each draw a border and a fill, and which colour index each one uses. The caller
 * assigns ChartFormatSetttings before showing the dialog. The Load handler copies the four
 * visible/colour pairs into check boxes and colour pickers. The CheckedChanged handlers then keep
 * each picker enabled only while its box is ticked. Only the OK handler writes back to the
 * settings, so Cancel or closing the window leaves them untouched.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;

namespace OlapControls
{
	public class FormatChartAndPlotAreaDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Settings being edited. Both Load and OK dereference it without a null check, so it must
		/// be set before the form loads.
		/// </summary>
		private ChartFormatSetttings m_chartFormatSetttings;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private LabelWithDivider labelWithDivider1;
		private PictureCheckBox pictureCheckBox9;
		private PictureCheckBox pictureCheckBox10;
		private PictureCheckBox pictureCheckBox11;
		private System.Windows.Forms.CheckBox checkBoxChartAreaShowBorder;
		private LabelWithDivider labelWithDivider2;
		private ComboBoxColorPicker comboBoxColorPickerChartAreaBorder;
		private LabelWithDivider labelWithDivider3;
		private ComboBoxColorPicker comboBoxColorPickerChartAreaFill;
		private System.Windows.Forms.CheckBox checkBoxChartAreaShowFill;
		private ComboBoxColorPicker comboBoxColorPickerPlotAreaBorder;
		private ComboBoxColorPicker comboBoxColorPickerPlotAreaFill;
		private System.Windows.Forms.CheckBox checkBoxPlotAreaShowBorder;
		private System.Windows.Forms.CheckBox checkBoxPlotAreaShowFill;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FormatChartAndPlotAreaDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The caller sets this before ShowDialog and, after an OK result, reads the edited values
		/// through it.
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
		/// Writes all four area settings, then closes with OK. A hidden element's colour is always
		/// stored as -1. For example, an unticked chart-area border yields ChartAreaBorderVisible
		/// false and ChartAreaBorderColor -1, whatever the picker shows.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			bool visible;

			// The chained assignment stores the flag in the settings and keeps it in a local for
			// the colour branch. The same pattern repeats for the other three elements.
			m_chartFormatSetttings.ChartAreaBorderVisible = visible = checkBoxChartAreaShowBorder.Checked;
			if (visible)
			{
				m_chartFormatSetttings.ChartAreaBorderColor = this.comboBoxColorPickerChartAreaBorder.ColorPicker.SelectedColorIndex;
			}
			else
			{
				m_chartFormatSetttings.ChartAreaBorderColor = -1;
			}

			m_chartFormatSetttings.ChartAreaFillVisible = visible = checkBoxChartAreaShowFill.Checked;
			if (visible)
			{
				m_chartFormatSetttings.ChartAreaFillColor = this.comboBoxColorPickerChartAreaFill.ColorPicker.SelectedColorIndex;
			}
			else
			{
				m_chartFormatSetttings.ChartAreaFillColor = -1;
			}

			m_chartFormatSetttings.PlotAreaBorderVisible = visible = checkBoxPlotAreaShowBorder.Checked;
			if (visible)
			{
				m_chartFormatSetttings.PlotAreaBorderColor = this.comboBoxColorPickerPlotAreaBorder.ColorPicker.SelectedColorIndex;
			}
			else
			{
				m_chartFormatSetttings.PlotAreaBorderColor = -1;
			}

			m_chartFormatSetttings.PlotAreaFillVisible = visible = checkBoxPlotAreaShowFill.Checked;
			if (visible)
			{
				m_chartFormatSetttings.PlotAreaFillColor = this.comboBoxColorPickerPlotAreaFill.ColorPicker.SelectedColorIndex;
			}
			else
			{
				m_chartFormatSetttings.PlotAreaFillColor = -1;
			}

			// The button's DialogResult is also set in the designer. Setting it here keeps the
			// result explicit before Close.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Nothing has been written to the settings yet, so closing here discards every edit.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Pushes the stored settings into the controls. The settings property must already be
		/// assigned when this runs.
		/// </summary>
		private void FormatChartAndPlotAreaDialog_Load(object sender, System.EventArgs e)
		{
			// Default label for each picker's drop-down button.
			this.comboBoxColorPickerChartAreaBorder.ColorPicker.DefaultButtonText = "Automatic";
			this.comboBoxColorPickerChartAreaFill.ColorPicker.DefaultButtonText    = "Automatic";
			this.comboBoxColorPickerPlotAreaBorder.ColorPicker.DefaultButtonText = "Automatic";
			this.comboBoxColorPickerPlotAreaFill.ColorPicker.DefaultButtonText    = "Automatic";

			// A hidden element's picker shows colour -1 and starts disabled, whatever colour index
			// the settings hold.
			if (m_chartFormatSetttings.ChartAreaBorderVisible)
			{
				this.comboBoxColorPickerChartAreaBorder.SetColor(m_chartFormatSetttings.ChartAreaBorderColor);
			}
			else
			{
				this.comboBoxColorPickerChartAreaBorder.SetColor(-1);
				this.comboBoxColorPickerChartAreaBorder.Enabled = false;
			}
			// Ticking the box raises CheckedChanged, which updates the picker's Enabled state. The
			// event does not fire when the value stays unchanged, for example false to false.
			checkBoxChartAreaShowBorder.Checked = m_chartFormatSetttings.ChartAreaBorderVisible;

			if (m_chartFormatSetttings.ChartAreaFillVisible)
			{
				this.comboBoxColorPickerChartAreaFill.SetColor(m_chartFormatSetttings.ChartAreaFillColor);
			}
			else
			{
				this.comboBoxColorPickerChartAreaFill.SetColor(-1);
				this.comboBoxColorPickerChartAreaFill.Enabled = false;
			}
			checkBoxChartAreaShowFill.Checked = m_chartFormatSetttings.ChartAreaFillVisible;

			if (m_chartFormatSetttings.PlotAreaBorderVisible)
			{
				this.comboBoxColorPickerPlotAreaBorder.SetColor(m_chartFormatSetttings.PlotAreaBorderColor);
			}
			else
			{
				this.comboBoxColorPickerPlotAreaBorder.SetColor(-1);
				this.comboBoxColorPickerPlotAreaBorder.Enabled = false;
			}
			checkBoxPlotAreaShowBorder.Checked = m_chartFormatSetttings.PlotAreaBorderVisible;

			if (m_chartFormatSetttings.PlotAreaFillVisible)
			{
				this.comboBoxColorPickerPlotAreaFill.SetColor(m_chartFormatSetttings.PlotAreaFillColor);
			}
			else
			{
				this.comboBoxColorPickerPlotAreaFill.SetColor(-1);
				this.comboBoxColorPickerPlotAreaFill.Enabled = false;
			}
			checkBoxPlotAreaShowFill.Checked = m_chartFormatSetttings.PlotAreaFillVisible;

			// Final pass that ties each picker's Enabled state to its check box, whether or not
			// setting Checked above raised CheckedChanged.
			this.comboBoxColorPickerChartAreaBorder.Enabled = checkBoxChartAreaShowBorder.Checked;
			this.comboBoxColorPickerChartAreaFill.Enabled   = checkBoxChartAreaShowFill.Checked;
			this.comboBoxColorPickerPlotAreaBorder.Enabled = checkBoxPlotAreaShowBorder.Checked;
			this.comboBoxColorPickerPlotAreaFill.Enabled   = checkBoxPlotAreaShowFill.Checked;
		}

		/// <summary>
		/// Each of these four handlers locks its colour picker while its element is switched off.
		/// This makes a disabled picker match the -1 colour that OK will store.
		/// </summary>
		private void checkBoxChartAreaShowBorder_CheckedChanged(object sender, EventArgs e)
		{
			this.comboBoxColorPickerChartAreaBorder.Enabled = checkBoxChartAreaShowBorder.Checked;
		}

		private void checkBoxChartAreaShowFill_CheckedChanged(object sender, EventArgs e)
		{
			this.comboBoxColorPickerChartAreaFill.Enabled = checkBoxChartAreaShowFill.Checked;
		}

		private void checkBoxPlotAreaShowBorder_CheckedChanged(object sender, EventArgs e)
		{
			this.comboBoxColorPickerPlotAreaBorder.Enabled = checkBoxPlotAreaShowBorder.Checked;
		}

		private void checkBoxPlotAreaShowFill_CheckedChanged(object sender, EventArgs e)
		{
			this.comboBoxColorPickerPlotAreaFill.Enabled = checkBoxPlotAreaShowFill.Checked;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatChartAndPlotAreaDialog));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.checkBoxChartAreaShowBorder = new System.Windows.Forms.CheckBox();
			this.checkBoxChartAreaShowFill = new System.Windows.Forms.CheckBox();
			this.checkBoxPlotAreaShowBorder = new System.Windows.Forms.CheckBox();
			this.checkBoxPlotAreaShowFill = new System.Windows.Forms.CheckBox();
			this.labelWithDivider3 = new OlapControls.LabelWithDivider();
			this.comboBoxColorPickerPlotAreaFill = new OlapControls.ComboBoxColorPicker();
			this.labelWithDivider2 = new OlapControls.LabelWithDivider();
			this.comboBoxColorPickerPlotAreaBorder = new OlapControls.ComboBoxColorPicker();
			this.comboBoxColorPickerChartAreaFill = new OlapControls.ComboBoxColorPicker();
			this.comboBoxColorPickerChartAreaBorder = new OlapControls.ComboBoxColorPicker();
			this.labelWithDivider1 = new OlapControls.LabelWithDivider();
			this.pictureCheckBox9 = new OlapControls.PictureCheckBox();
			this.pictureCheckBox10 = new OlapControls.PictureCheckBox();
			this.pictureCheckBox11 = new OlapControls.PictureCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox11)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(204, 161);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(70, 24);
			this.buttonOK.TabIndex = 11;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(280, 161);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(70, 24);
			this.buttonCancel.TabIndex = 12;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// checkBoxChartAreaShowBorder
			// 
			this.checkBoxChartAreaShowBorder.AutoSize = true;
			this.checkBoxChartAreaShowBorder.Location = new System.Drawing.Point(6, 26);
			this.checkBoxChartAreaShowBorder.Name = "checkBoxChartAreaShowBorder";
			this.checkBoxChartAreaShowBorder.Size = new System.Drawing.Size(60, 17);
			this.checkBoxChartAreaShowBorder.TabIndex = 1;
			this.checkBoxChartAreaShowBorder.Text = "&Border:";
			this.checkBoxChartAreaShowBorder.UseVisualStyleBackColor = true;
			this.checkBoxChartAreaShowBorder.CheckedChanged += new System.EventHandler(this.checkBoxChartAreaShowBorder_CheckedChanged);
			// 
			// checkBoxChartAreaShowFill
			// 
			this.checkBoxChartAreaShowFill.AutoSize = true;
			this.checkBoxChartAreaShowFill.Location = new System.Drawing.Point(185, 26);
			this.checkBoxChartAreaShowFill.Name = "checkBoxChartAreaShowFill";
			this.checkBoxChartAreaShowFill.Size = new System.Drawing.Size(41, 17);
			this.checkBoxChartAreaShowFill.TabIndex = 3;
			this.checkBoxChartAreaShowFill.Text = "&Fill:";
			this.checkBoxChartAreaShowFill.UseVisualStyleBackColor = true;
			this.checkBoxChartAreaShowFill.CheckedChanged += new System.EventHandler(this.checkBoxChartAreaShowFill_CheckedChanged);
			// 
			// checkBoxPlotAreaShowBorder
			// 
			this.checkBoxPlotAreaShowBorder.AutoSize = true;
			this.checkBoxPlotAreaShowBorder.Location = new System.Drawing.Point(6, 97);
			this.checkBoxPlotAreaShowBorder.Name = "checkBoxPlotAreaShowBorder";
			this.checkBoxPlotAreaShowBorder.Size = new System.Drawing.Size(60, 17);
			this.checkBoxPlotAreaShowBorder.TabIndex = 6;
			this.checkBoxPlotAreaShowBorder.Text = "B&order:";
			this.checkBoxPlotAreaShowBorder.UseVisualStyleBackColor = true;
			this.checkBoxPlotAreaShowBorder.CheckedChanged += new System.EventHandler(this.checkBoxPlotAreaShowBorder_CheckedChanged);
			// 
			// checkBoxPlotAreaShowFill
			// 
			this.checkBoxPlotAreaShowFill.AutoSize = true;
			this.checkBoxPlotAreaShowFill.Location = new System.Drawing.Point(185, 97);
			this.checkBoxPlotAreaShowFill.Name = "checkBoxPlotAreaShowFill";
			this.checkBoxPlotAreaShowFill.Size = new System.Drawing.Size(41, 17);
			this.checkBoxPlotAreaShowFill.TabIndex = 8;
			this.checkBoxPlotAreaShowFill.Text = "F&ill:";
			this.checkBoxPlotAreaShowFill.UseVisualStyleBackColor = true;
			this.checkBoxPlotAreaShowFill.CheckedChanged += new System.EventHandler(this.checkBoxPlotAreaShowFill_CheckedChanged);
			// 
			// labelWithDivider3
			// 
			this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider3.Location = new System.Drawing.Point(3, 77);
			this.labelWithDivider3.Name = "labelWithDivider3";
			this.labelWithDivider3.Size = new System.Drawing.Size(412, 17);
			this.labelWithDivider3.TabIndex = 5;
			this.labelWithDivider3.Text = "Plot Area";
			// 
			// comboBoxColorPickerPlotAreaFill
			// 
			this.comboBoxColorPickerPlotAreaFill.ControlSize = new System.Drawing.Size(221, 266);
			this.comboBoxColorPickerPlotAreaFill.DisplayText = "";
			this.comboBoxColorPickerPlotAreaFill.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
			this.comboBoxColorPickerPlotAreaFill.DropSize = new System.Drawing.Size(121, 106);
			this.comboBoxColorPickerPlotAreaFill.FormattingEnabled = true;
			this.comboBoxColorPickerPlotAreaFill.Location = new System.Drawing.Point(185, 115);
			this.comboBoxColorPickerPlotAreaFill.Name = "comboBoxColorPickerPlotAreaFill";
			this.comboBoxColorPickerPlotAreaFill.Size = new System.Drawing.Size(165, 21);
			this.comboBoxColorPickerPlotAreaFill.TabIndex = 9;
			// 
			// labelWithDivider2
			// 
			this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
			this.labelWithDivider2.Location = new System.Drawing.Point(3, 8);
			this.labelWithDivider2.Name = "labelWithDivider2";
			this.labelWithDivider2.Size = new System.Drawing.Size(381, 17);
			this.labelWithDivider2.TabIndex = 0;
			this.labelWithDivider2.Text = "Chart Area";
			// 
			// comboBoxColorPickerPlotAreaBorder
			// 
			this.comboBoxColorPickerPlotAreaBorder.ControlSize = new System.Drawing.Size(221, 266);
			this.comboBoxColorPickerPlotAreaBorder.DisplayText = "";
			this.comboBoxColorPickerPlotAreaBorder.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
			this.comboBoxColorPickerPlotAreaBorder.DropSize = new System.Drawing.Size(121, 106);
			this.comboBoxColorPickerPlotAreaBorder.FormattingEnabled = true;
			this.comboBoxColorPickerPlotAreaBorder.Location = new System.Drawing.Point(6, 115);
			this.comboBoxColorPickerPlotAreaBorder.Name = "comboBoxColorPickerPlotAreaBorder";
			this.comboBoxColorPickerPlotAreaBorder.Size = new System.Drawing.Size(165, 21);
			this.comboBoxColorPickerPlotAreaBorder.TabIndex = 7;
			// 
			// comboBoxColorPickerChartAreaFill
			// 
			this.comboBoxColorPickerChartAreaFill.ControlSize = new System.Drawing.Size(221, 266);
			this.comboBoxColorPickerChartAreaFill.DisplayText = "";
			this.comboBoxColorPickerChartAreaFill.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
			this.comboBoxColorPickerChartAreaFill.DropSize = new System.Drawing.Size(121, 106);
			this.comboBoxColorPickerChartAreaFill.FormattingEnabled = true;
			this.comboBoxColorPickerChartAreaFill.Location = new System.Drawing.Point(185, 44);
			this.comboBoxColorPickerChartAreaFill.Name = "comboBoxColorPickerChartAreaFill";
			this.comboBoxColorPickerChartAreaFill.Size = new System.Drawing.Size(165, 21);
			this.comboBoxColorPickerChartAreaFill.TabIndex = 4;
			// 
			// comboBoxColorPickerChartAreaBorder
			// 
			this.comboBoxColorPickerChartAreaBorder.ControlSize = new System.Drawing.Size(221, 266);
			this.comboBoxColorPickerChartAreaBorder.DisplayText = "";
			this.comboBoxColorPickerChartAreaBorder.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
			this.comboBoxColorPickerChartAreaBorder.DropSize = new System.Drawing.Size(121, 106);
			this.comboBoxColorPickerChartAreaBorder.FormattingEnabled = true;
			this.comboBoxColorPickerChartAreaBorder.Location = new System.Drawing.Point(6, 44);
			this.comboBoxColorPickerChartAreaBorder.Name = "comboBoxColorPickerChartAreaBorder";
			this.comboBoxColorPickerChartAreaBorder.Size = new System.Drawing.Size(165, 21);
			this.comboBoxColorPickerChartAreaBorder.TabIndex = 2;
			// 
			// labelWithDivider1
			// 
			this.labelWithDivider1.Location = new System.Drawing.Point(-4, 148);
			this.labelWithDivider1.Name = "labelWithDivider1";
			this.labelWithDivider1.Size = new System.Drawing.Size(428, 10);
			this.labelWithDivider1.TabIndex = 10;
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
			// FormatChartAndPlotAreaDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(357, 194);
			this.Controls.Add(this.checkBoxPlotAreaShowFill);
			this.Controls.Add(this.checkBoxChartAreaShowFill);
			this.Controls.Add(this.checkBoxPlotAreaShowBorder);
			this.Controls.Add(this.checkBoxChartAreaShowBorder);
			this.Controls.Add(this.labelWithDivider3);
			this.Controls.Add(this.comboBoxColorPickerPlotAreaFill);
			this.Controls.Add(this.labelWithDivider2);
			this.Controls.Add(this.comboBoxColorPickerPlotAreaBorder);
			this.Controls.Add(this.comboBoxColorPickerChartAreaFill);
			this.Controls.Add(this.comboBoxColorPickerChartAreaBorder);
			this.Controls.Add(this.labelWithDivider1);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormatChartAndPlotAreaDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Format Chart Area and Plot Area";
			this.Load += new System.EventHandler(this.FormatChartAndPlotAreaDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox11)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
