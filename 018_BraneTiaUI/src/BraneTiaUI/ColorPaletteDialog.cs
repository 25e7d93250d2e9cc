/*
 * Shows the 56-colour palette as a 7-row by 8-column grid (excelPalette) and lets the user edit it
 * in place. GetExcelColor and SetExcelColor take a spreadsheet index from 1 to 56, map it to a
 * grid position through ColorPalettes.ExcelColorMap, and convert between Color and an integer
 * packed as R + G*256 + B*65536. Pressing Modify or double-clicking a swatch opens the shared
 * TamerColorPickerDialog. The result replaces either the selected swatch or the whole current row,
 * and a cancelled picker changes nothing. Edits go straight into the grid.
 */
using System;
using System.Windows.Forms;
using OfficePickers.ColorPicker;
using System.Drawing;

namespace BraneTiaUI
{
	public class ColorPaletteDialog : Form
  {
    private System.ComponentModel.IContainer components = null;
    private Button buttonCancel;
    private Button buttonOK;
    private Label labelLines;
    private Label labelBars;
    private OfficePickers.ColorPicker.LabledColorPicker excelPalette;
    private Button buttonModifyExcelPalette;
    private OlapControls.LabelWithDivider labelWithDivider1;
    private Label label2;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      if (disposing)
      {
        tamerColorPickerDialog.Dispose();
        excelColorPickerDialog.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonOK = new System.Windows.Forms.Button();
      this.labelLines = new System.Windows.Forms.Label();
      this.labelBars = new System.Windows.Forms.Label();
      this.buttonModifyExcelPalette = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.excelPalette = new OfficePickers.ColorPicker.LabledColorPicker();
      this.labelWithDivider1 = new OlapControls.LabelWithDivider();
      this.SuspendLayout();
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(297, 240);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(85, 22);
      this.buttonCancel.TabIndex = 5;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // buttonOK
      // 
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Location = new System.Drawing.Point(206, 240);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(85, 22);
      this.buttonOK.TabIndex = 4;
      this.buttonOK.Text = "OK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // labelLines
      // 
      this.labelLines.AutoSize = true;
      this.labelLines.Location = new System.Drawing.Point(23, 8);
      this.labelLines.Name = "labelLines";
      this.labelLines.Size = new System.Drawing.Size(35, 13);
      this.labelLines.TabIndex = 11;
      this.labelLines.Text = "&Lines:";
      this.labelLines.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // labelBars
      // 
      this.labelBars.AutoSize = true;
      this.labelBars.Location = new System.Drawing.Point(36, 38);
      this.labelBars.Name = "labelBars";
      this.labelBars.Size = new System.Drawing.Size(22, 13);
      this.labelBars.TabIndex = 9;
      this.labelBars.Text = "&Fill:";
      this.labelBars.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // buttonModifyExcelPalette
      // 
      this.buttonModifyExcelPalette.BackColor = System.Drawing.SystemColors.Control;
      this.buttonModifyExcelPalette.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonModifyExcelPalette.Location = new System.Drawing.Point(291, 23);
      this.buttonModifyExcelPalette.Name = "buttonModifyExcelPalette";
      this.buttonModifyExcelPalette.Size = new System.Drawing.Size(85, 22);
      this.buttonModifyExcelPalette.TabIndex = 1;
      this.buttonModifyExcelPalette.Text = "&Modify...";
      this.buttonModifyExcelPalette.UseVisualStyleBackColor = false;
      this.buttonModifyExcelPalette.Click += new System.EventHandler(this.buttonModifyExcelPalette_Click);
      // 
      // label2
      // 
      this.label2.ForeColor = System.Drawing.SystemColors.Highlight;
      this.label2.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.label2.Location = new System.Drawing.Point(291, 61);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(97, 76);
      this.label2.TabIndex = 2;
      this.label2.Text = "To modify a whole row move the mouse to the right margin of the pallet.";
      // 
      // excelPalette
      // 
      this.excelPalette.AllowModifyColorContextMenu = false;
      this.excelPalette.BackColor = System.Drawing.SystemColors.Control;
      this.excelPalette.ButtonMode = OfficePickers.ColorPicker.OfficeColorPicker.ButtonModeType.Navigation;
      this.excelPalette.ButtonPaddingX = 3;
      this.excelPalette.ButtonPaddingY = 3;
      this.excelPalette.ButtonSize = new System.Drawing.Size(22, 22);
      this.excelPalette.Columns = 8;
      this.excelPalette.ColumnsPadding = 1;
      this.excelPalette.CurrentHotTrack = -1;
      this.excelPalette.DisabledBackColor = System.Drawing.Color.LightGray;
      this.excelPalette.DisabledBorderColor = System.Drawing.Color.DarkGray;
      this.excelPalette.DisabledButtonBorderColor = System.Drawing.Color.DarkGray;
      this.excelPalette.DisabledButtonColor = System.Drawing.Color.LightGray;
      this.excelPalette.ExtensionButtonColor = System.Drawing.Color.Gold;
      this.excelPalette.ExtensionButtonHasColor = false;
      this.excelPalette.ExtensionButtonHeight = 20;
      this.excelPalette.ExtensionButtonPaddingBottom = 8;
      this.excelPalette.ExtensionButtonPaddingLeft = 5;
      this.excelPalette.ExtensionButtonPaddingRight = 5;
      this.excelPalette.ExtensionButtonPaddingTop = 10;
      this.excelPalette.ExtensionButtonSelected = false;
      this.excelPalette.ExtensionButtonStyle = OfficePickers.ColorPicker.LabledColorPicker.ExtensionButtonStyleType.None;
      this.excelPalette.ExtensionButtonText = "";
      this.excelPalette.GroupSelectionMode = false;
      this.excelPalette.HoverBorderColor = System.Drawing.Color.DarkGray;
      this.excelPalette.HoverFillColor = System.Drawing.Color.Transparent;
      this.excelPalette.LeftBorder = 83;
      this.excelPalette.Location = new System.Drawing.Point(-5, 23);
      this.excelPalette.Margin = new System.Windows.Forms.Padding(5);
      this.excelPalette.MarkerHoverColor = System.Drawing.Color.Black;
      this.excelPalette.MarkerRowHoverColor = System.Drawing.Color.Gray;
      this.excelPalette.MarkerSelectionColor = System.Drawing.Color.Transparent;
      this.excelPalette.Name = "excelPalette";
      this.excelPalette.PickerAreaColor = System.Drawing.Color.White;
      this.excelPalette.PickerAreaPaddingBottom = 5;
      this.excelPalette.PickerAreaPaddingLeft = 5;
      this.excelPalette.PickerAreaPaddingRight = 5;
      this.excelPalette.PickerAreaPaddingTop = 5;
      this.excelPalette.RowLabelAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.excelPalette.RowLabelPaddingLeft = 5;
      this.excelPalette.RowLabelPaddingRight = 8;
      this.excelPalette.RowLabelWidth = 70;
      this.excelPalette.RowMarkerBackColor = System.Drawing.SystemColors.ControlLight;
      this.excelPalette.RowMarkerHeight = 10;
      this.excelPalette.RowMarkerPaddingBorder = 3;
      this.excelPalette.RowMarkerPaddingColorButtons = 6;
      this.excelPalette.RowMarkerWidth = 7;
      this.excelPalette.RowPadding = 3;
      this.excelPalette.Rows = 7;
      this.excelPalette.RowSelectionStyle = OfficePickers.ColorPicker.RowSelectionStyleType.Separator;
      this.excelPalette.RowSeparatorPaddingLeft = -20;
      this.excelPalette.RowSeparatorPaddingRight = -12;
      this.excelPalette.SelectedColor = System.Drawing.Color.Black;
      this.excelPalette.SelectedExcelIndex = -1;
      this.excelPalette.SelectionAndHoverBorderColor = System.Drawing.Color.DarkBlue;
      this.excelPalette.SelectionAndHoverFillColor = System.Drawing.Color.Transparent;
      this.excelPalette.SelectionBorderColor = System.Drawing.Color.Black;
      this.excelPalette.SelectionFillColor = System.Drawing.Color.Transparent;
      this.excelPalette.SelectionMode = OfficePickers.ColorPicker.OfficeColorPicker.SelectionModeType.Index;
      this.excelPalette.Size = new System.Drawing.Size(296, 196);
      this.excelPalette.TabIndex = 0;
      this.excelPalette.TopBorder = 0;
      this.excelPalette.ColorDoubleClick += new System.EventHandler(this.excelPalette_ColorDoubleClick);
      // 
      // labelWithDivider1
      // 
      this.labelWithDivider1.Location = new System.Drawing.Point(-15, 227);
      this.labelWithDivider1.Name = "labelWithDivider1";
      this.labelWithDivider1.Size = new System.Drawing.Size(477, 10);
      this.labelWithDivider1.TabIndex = 3;
      // 
      // ColorPaletteDialog
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(393, 268);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.labelWithDivider1);
      this.Controls.Add(this.excelPalette);
      this.Controls.Add(this.buttonModifyExcelPalette);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.buttonCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ColorPaletteDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Modify Color Palette";
      this.Load += new System.EventHandler(this.ColorPaletteDialog_Load);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Both picker dialogs are created once and reused for every edit, so their settings carry over
    /// between openings.
    /// </summary>
    private TamerColorPickerDialog tamerColorPickerDialog = new TamerColorPickerDialog();
    private ExcelColorPickerDialog excelColorPickerDialog = new ExcelColorPickerDialog();

    public ColorPaletteDialog()
    {
      InitializeComponent();
    }

#region Excel
    public int GetExcelColor(int excelIndex)
    {
      if (excelIndex < 1 || excelIndex > 56)
      {
        throw new IndexOutOfRangeException();
      }

      int colorIndex = GetExcelPaletteIndex(excelIndex);

      Color color = excelPalette.GetColor(colorIndex);
      // Red takes the lowest byte: R=255, G=128, B=0 gives 255 + 32768 = 33023.
      int colorInt = color.R + color.G * 256 + color.B * 256 * 256;

      return colorInt;
    }

    public void SetExcelColor(int excelIndex, int colorInt)
    {
      if (excelIndex < 1 || excelIndex > 56)
      {
        throw new IndexOutOfRangeException();
      }

      // Reverses the packing by repeated mod and divide: 33023 gives R=255, then 128 gives G=128,
      // then 0 gives B. The last % 256 drops any bits above the third byte.
      int R = colorInt % 256;
      colorInt = colorInt / 256;
      int G = colorInt % 256;
      colorInt = colorInt / 256;
      int B = (colorInt % 256);
      Color color = Color.FromArgb(R, G, B);

      int colorIndex;

      colorIndex = GetExcelPaletteIndex(excelIndex);
      excelPalette.SetColor(colorIndex, color, "");
    }

    /// <summary>
    /// Scans the grid in position order and returns the first position whose colour equals the
    /// given Color, or -1 when none does.
    /// </summary>
    private int GetExcelIndexFromColor(Color color)
    {
      for (int i = 0; i != excelPalette.Rows * excelPalette.Columns; i++)
      {
        if (excelPalette.GetColor(i) == color)
        {
          return i;
        }
      }
      return -1;
    }

    /// <summary>
    /// Reverse lookup over the 56 map entries: returns the grid position whose ExcelColorMap value
    /// equals the spreadsheet index, or -1 if no entry matches.
    /// </summary>
    private int GetExcelPaletteIndex(int excelIndex)
    {
      for (int i = 0; i != 56; i++)
      {
        if (ColorPalettes.ExcelColorMap[i] == excelIndex)
        {
          return i;
        }
      }
      return -1;
    }
#endregion

    private void ColorPaletteDialog_Load(object sender, EventArgs e)
    {
      // Rows 0 to 4 are numbered; the last two rows hold the chart fill and chart line colours.
      excelPalette.SelectedIndex = 0;
      excelPalette.SetRowLabel(0, "1:");
      excelPalette.SetRowLabel(1, "2:");
      excelPalette.SetRowLabel(2, "3:");
      excelPalette.SetRowLabel(3, "4:");
      excelPalette.SetRowLabel(4, "5:");
      excelPalette.SetRowLabel(5, "Chart fills:");
      excelPalette.SetRowLabel(6, "Chart lines:");
      excelPalette.RowSeparators().Add(new OfficeColorPicker.Separator(5, 12, 1, 6, SystemColors.Control));
    }

    private void buttonModifyExcelPalette_Click(object sender, EventArgs e)
    {
      modifyExcelPalette();
    }

    private void modifyExcelPalette()
    {
      // More than one selected colour means a whole row was selected, so the picker is put in Row
      // mode and returns a row instead of a single colour.
      if (excelPalette.SelectedColors != null && excelPalette.SelectedColors.Length > 1)
      {
        tamerColorPickerDialog.ColorPicker.SelectionMode = 
          OfficeColorPicker.SelectionModeType.Row;
      }
      else
      {
        tamerColorPickerDialog.ColorPicker.SelectionMode =
          OfficeColorPicker.SelectionModeType.None;
      }
      // The picker dialog is reused, so its selection is reset to the first entry before each
      // showing.
      tamerColorPickerDialog.ColorPicker.SelectedAbsolutIndex = 0;
      if (tamerColorPickerDialog.ShowDialog() == DialogResult.Cancel)
      {
        return;
      }

      // The mode set above decides how the result is applied.
      if (tamerColorPickerDialog.ColorPicker.SelectionMode == OfficeColorPicker.SelectionModeType.None)
      {
        excelPalette.SetColor(excelPalette.SelectedIndex,
          ((OfficeColorPicker)tamerColorPickerDialog.ColorPicker.SelectedColorPicker).SelectedColor,
          "");
        excelPalette.Refresh();
      }
      else
      {
        // Copies the chosen row column by column into the grid's current row.
        for (int i = 0; i < ((OfficeColorPicker)tamerColorPickerDialog.ColorPicker.SelectedColorPicker).SelectedColors.Length; i++)
        {
          excelPalette.SetColor(excelPalette.Row, i,
            ((OfficeColorPicker)tamerColorPickerDialog.ColorPicker.SelectedColorPicker).SelectedColors[i],
            "");
        }
        excelPalette.Refresh();
      }
    }

    private void excelPalette_ColorDoubleClick(object sender, EventArgs e)
    {
      modifyExcelPalette();
    }
    /// <summary>
    /// Copies every grid colour, position for position, into the second picker and selects its
    /// first swatch.
    /// </summary>
    private void InitExcelColorPickerPalette()
    {
      for (int i = 0; i != excelPalette.Rows * excelPalette.Columns; i++)
      {
        excelColorPickerDialog.ColorPicker.SetColor(i, 
          excelPalette.GetColor(i), "");
      }
      excelColorPickerDialog.ColorPicker.SelectedIndex = 0;
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {

    }
  }
}
