/*
 * Wraps a tabbed colour picker in a small modal tool window. The picker is exposed through
 * ColorPicker so callers can set its selection mode before ShowDialog and read the chosen colour
 * or row afterwards. OK or a double-click on a colour closes the window with OK, and Cancel closes
 * it with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BraneTiaUI
{
  public class TamerColorPickerDialog : Form
  {
    private System.ComponentModel.IContainer components = null;
    private Button buttonOK;
    private Button buttonCancel;
    private OfficePickers.ColorPicker.MicroChartsTabbedColorPicker microChartsTabbedColorPicker;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.microChartsTabbedColorPicker = new OfficePickers.ColorPicker.MicroChartsTabbedColorPicker();
      this.SuspendLayout();
      // 
      // buttonOK
      // 
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Location = new System.Drawing.Point(24, 278);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(95, 25);
      this.buttonOK.TabIndex = 5;
      this.buttonOK.Text = "OK";
      this.buttonOK.UseVisualStyleBackColor = true;
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(123, 278);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(95, 25);
      this.buttonCancel.TabIndex = 4;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // microChartsTabbedColorPicker
      // 
      this.microChartsTabbedColorPicker.BackColor = System.Drawing.SystemColors.Control;
      this.microChartsTabbedColorPicker.HoverBorderColor = System.Drawing.Color.DarkGray;
      this.microChartsTabbedColorPicker.HoverFillColor = System.Drawing.Color.Transparent;
      this.microChartsTabbedColorPicker.Location = new System.Drawing.Point(-1, 0);
      this.microChartsTabbedColorPicker.Margin = new System.Windows.Forms.Padding(18, 39, 18, 39);
      this.microChartsTabbedColorPicker.MarkerHoverColor = System.Drawing.Color.Black;
      this.microChartsTabbedColorPicker.MarkerRowHoverColor = System.Drawing.Color.LightGray;
      this.microChartsTabbedColorPicker.MarkerSelectionColor = System.Drawing.Color.Transparent;
      this.microChartsTabbedColorPicker.Mode = OfficePickers.ColorPicker.MicroChartsTabbedColorPicker.ModeType.Styles;
      this.microChartsTabbedColorPicker.Name = "microChartsTabbedColorPicker";
      this.microChartsTabbedColorPicker.NoExcelTab = false;
      this.microChartsTabbedColorPicker.Padding = new System.Windows.Forms.Padding(0, 9, 0, 0);
      this.microChartsTabbedColorPicker.RowMarkerBackColor = System.Drawing.SystemColors.ControlLight;
      this.microChartsTabbedColorPicker.RowMarkerHeight = 10;
      this.microChartsTabbedColorPicker.RowMarkerPaddingBorder = 3;
      this.microChartsTabbedColorPicker.RowMarkerPaddingColorButtons = 6;
      this.microChartsTabbedColorPicker.RowMarkerWidth = 7;
      this.microChartsTabbedColorPicker.RowSelectionStyle = OfficePickers.ColorPicker.RowSelectionStyleType.Separator;
      this.microChartsTabbedColorPicker.SelectedAbsolutIndex = 25;
      this.microChartsTabbedColorPicker.SelectionAndHoverBorderColor = System.Drawing.Color.DarkBlue;
      this.microChartsTabbedColorPicker.SelectionAndHoverFillColor = System.Drawing.Color.Transparent;
      this.microChartsTabbedColorPicker.SelectionBorderColor = System.Drawing.Color.Black;
      this.microChartsTabbedColorPicker.SelectionFillColor = System.Drawing.Color.Transparent;
      this.microChartsTabbedColorPicker.SelectionMode = OfficePickers.ColorPicker.OfficeColorPicker.SelectionModeType.None;
      this.microChartsTabbedColorPicker.Size = new System.Drawing.Size(250, 267);
      this.microChartsTabbedColorPicker.TabIndex = 6;
      this.microChartsTabbedColorPicker.ColorDoubleClick += new System.EventHandler(this.microChartsTabbedColorPicker_ColorDoubleClick);
      // 
      // TamerColorPickerDialog
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(248, 309);
      this.ControlBox = false;
      this.Controls.Add(this.microChartsTabbedColorPicker);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.buttonCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "TamerColorPickerDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Select Color";
      this.ResumeLayout(false);

    }
    #endregion

    public OfficePickers.ColorPicker.MicroChartsTabbedColorPicker ColorPicker
    {
      get { return microChartsTabbedColorPicker; }
      set { microChartsTabbedColorPicker = value; }
    }
    public TamerColorPickerDialog()
    {
      InitializeComponent();
      // These lines override the designer values: the spreadsheet tab is hidden and Styles mode is
      // forced.
      microChartsTabbedColorPicker.NoExcelTab = true;
      microChartsTabbedColorPicker.Mode = OfficePickers.ColorPicker.MicroChartsTabbedColorPicker.ModeType.Styles;
    }

    private void microChartsTabbedColorPicker_ColorDoubleClick(object sender, EventArgs e)
    {
      // Setting DialogResult on a modal form closes it, so a double-click selects the colour and
      // confirms in one step.
      DialogResult = DialogResult.OK;
    }
  }
}
