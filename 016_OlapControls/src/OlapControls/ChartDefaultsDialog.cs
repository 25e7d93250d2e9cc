/*
 * Lets the user edit the default colors of chart objects, stored as palette indices in the
 * UserSettings singleton, and writes them back only when OK is pressed. The dialog has two tabs.
 * The data tab covers point, bar and line slots, borders and point colors; the non-data tab covers
 * the plot area, legend, chart, axis and grid lines. Each tab pairs an object control with a
 * ColorPickerUICtl: selecting an object sets the picker's default-button caption and current
 * selection, and picking a color writes the chosen index back to that object. Indices resolve to
 * colors through the shared ColorPalette, whose ColorChanged event is handled from construction
 * until Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
  /// <summary>
  /// Dialog for editing the default colors of chart objects.
  /// </summary>
  public class ChartDefaultsDialog : Form
  {
    Button _btnCancel;
    Button _btnOK;
    /// <summary>
    /// Owns the non-data colors list that the Colors property and the palette handler both walk by
    /// position.
    /// </summary>
    private EmbeddedNonDataChartObjects _embeddedNonDataChartObjects;
    private TabControl tabControl1;
    private TabPage tabPage1;
    private ColorPickerUICtl colorPickerNonDataObjects;
    private TabPage tabPage2;
    private DataObjects embeddedDataObjects;
    private ColorPickerUICtl colorPickerDataObjects;
    private Button buttonResetDataObjects;
    private Button buttonResetNonDataObjects;
    private ToolTip toolTip;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The palette is a shared instance, so its event would keep holding this dialog and calling
      // its handler after disposal unless the subscription is removed.
      if (disposing)
        _colorPalette.ColorChanged -= _colorPalette_ColorChanged;
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this._btnCancel = new System.Windows.Forms.Button();
      this._btnOK = new System.Windows.Forms.Button();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.buttonResetDataObjects = new System.Windows.Forms.Button();
      this.embeddedDataObjects = new OlapControls.DataObjects();
      this.colorPickerDataObjects = new OlapControls.ColorPickerUICtl();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.buttonResetNonDataObjects = new System.Windows.Forms.Button();
      this.colorPickerNonDataObjects = new OlapControls.ColorPickerUICtl();
      this._embeddedNonDataChartObjects = new OlapControls.EmbeddedNonDataChartObjects();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.tabPage2.SuspendLayout();
      this.SuspendLayout();
      // 
      // _btnCancel
      // 
      this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this._btnCancel.Location = new System.Drawing.Point(483, 315);
      this._btnCancel.Name = "_btnCancel";
      this._btnCancel.Size = new System.Drawing.Size(70, 24);
      this._btnCancel.TabIndex = 2;
      this._btnCancel.Text = "Cancel";
      this._btnCancel.UseVisualStyleBackColor = true;
      this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
      // 
      // _btnOK
      // 
      this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this._btnOK.Location = new System.Drawing.Point(407, 315);
      this._btnOK.Name = "_btnOK";
      this._btnOK.Size = new System.Drawing.Size(70, 24);
      this._btnOK.TabIndex = 1;
      this._btnOK.Text = "OK";
      this._btnOK.UseVisualStyleBackColor = true;
      this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPage2);
      this.tabControl1.Location = new System.Drawing.Point(3, 4);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(556, 305);
      this.tabControl1.TabIndex = 3;
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.buttonResetDataObjects);
      this.tabPage1.Controls.Add(this.embeddedDataObjects);
      this.tabPage1.Controls.Add(this.colorPickerDataObjects);
      this.tabPage1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tabPage1.Location = new System.Drawing.Point(4, 22);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage1.Size = new System.Drawing.Size(548, 279);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "Data Objects";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // buttonResetDataObjects
      // 
      this.buttonResetDataObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonResetDataObjects.BackColor = System.Drawing.Color.White;
      this.buttonResetDataObjects.FlatAppearance.BorderColor = System.Drawing.SystemColors.GrayText;
      this.buttonResetDataObjects.FlatAppearance.BorderSize = 0;
      this.buttonResetDataObjects.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonResetDataObjects.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonResetDataObjects.Image = global::OlapControls.Properties.Resources.Undo;
      this.buttonResetDataObjects.Location = new System.Drawing.Point(283, 8);
      this.buttonResetDataObjects.Name = "buttonResetDataObjects";
      this.buttonResetDataObjects.Size = new System.Drawing.Size(28, 28);
      this.buttonResetDataObjects.TabIndex = 4;
      this.toolTip.SetToolTip(this.buttonResetDataObjects, "Reset data object defaults");
      this.buttonResetDataObjects.UseVisualStyleBackColor = false;
      this.buttonResetDataObjects.Click += new System.EventHandler(this.buttonResetDataObjects_Click);
      // 
      // embeddedDataObjects
      // 
      this.embeddedDataObjects.BackColor = System.Drawing.Color.White;
      this.embeddedDataObjects.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.embeddedDataObjects.Location = new System.Drawing.Point(6, 8);
      this.embeddedDataObjects.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
      this.embeddedDataObjects.Name = "embeddedDataObjects";
      this.embeddedDataObjects.Size = new System.Drawing.Size(307, 267);
      this.embeddedDataObjects.TabIndex = 8;
      this.embeddedDataObjects.TabStop = false;
      this.embeddedDataObjects.ColorClick += new System.EventHandler<OlapControls.DataObjects.DataObjectColorPickerEventArgs>(this.embeddedDataObjects_ColorClick);
      // 
      // colorPickerDataObjects
      // 
      this.colorPickerDataObjects.BackColor = System.Drawing.Color.White;
      this.colorPickerDataObjects.DefaultButtonText = "No Fill";
      this.colorPickerDataObjects.DefaultButtonText2 = "";
      this.colorPickerDataObjects.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.colorPickerDataObjects.ListItemsSelectedIndex = -1;
      this.colorPickerDataObjects.Location = new System.Drawing.Point(324, 8);
      this.colorPickerDataObjects.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
      this.colorPickerDataObjects.Name = "colorPickerDataObjects";
      this.colorPickerDataObjects.SelectedListItem = OlapControls.ColorPickerUICtl.ColorPickerListItemTypes.None;
      this.colorPickerDataObjects.Size = new System.Drawing.Size(220, 266);
      this.colorPickerDataObjects.TabIndex = 7;
      this.colorPickerDataObjects.TabStop = false;
      this.colorPickerDataObjects.ColorClick += new System.EventHandler<OlapControls.ColorPickerEventArgs>(this.colorPickerDataObjects_ColorClick);
      // 
      // tabPage2
      // 
      this.tabPage2.Controls.Add(this.buttonResetNonDataObjects);
      this.tabPage2.Controls.Add(this.colorPickerNonDataObjects);
      this.tabPage2.Controls.Add(this._embeddedNonDataChartObjects);
      this.tabPage2.Location = new System.Drawing.Point(4, 22);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage2.Size = new System.Drawing.Size(548, 279);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = "Non Data Objects";
      this.tabPage2.UseVisualStyleBackColor = true;
      // 
      // buttonResetNonDataObjects
      // 
      this.buttonResetNonDataObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonResetNonDataObjects.BackColor = System.Drawing.Color.White;
      this.buttonResetNonDataObjects.FlatAppearance.BorderColor = System.Drawing.SystemColors.GrayText;
      this.buttonResetNonDataObjects.FlatAppearance.BorderSize = 0;
      this.buttonResetNonDataObjects.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonResetNonDataObjects.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonResetNonDataObjects.Image = global::OlapControls.Properties.Resources.Undo;
      this.buttonResetNonDataObjects.Location = new System.Drawing.Point(283, 8);
      this.buttonResetNonDataObjects.Name = "buttonResetNonDataObjects";
      this.buttonResetNonDataObjects.Size = new System.Drawing.Size(28, 28);
      this.buttonResetNonDataObjects.TabIndex = 5;
      this.toolTip.SetToolTip(this.buttonResetNonDataObjects, "Reset non data object defaults");
      this.buttonResetNonDataObjects.UseVisualStyleBackColor = false;
      this.buttonResetNonDataObjects.Click += new System.EventHandler(this.buttonResetNonDataObjects_Click);
      // 
      // colorPickerNonDataObjects
      // 
      this.colorPickerNonDataObjects.BackColor = System.Drawing.Color.White;
      this.colorPickerNonDataObjects.DefaultButtonText = "No Fill";
      this.colorPickerNonDataObjects.DefaultButtonText2 = "";
      this.colorPickerNonDataObjects.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.colorPickerNonDataObjects.ListItemsSelectedIndex = -1;
      this.colorPickerNonDataObjects.Location = new System.Drawing.Point(324, 8);
      this.colorPickerNonDataObjects.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
      this.colorPickerNonDataObjects.Name = "colorPickerNonDataObjects";
      this.colorPickerNonDataObjects.SelectedListItem = OlapControls.ColorPickerUICtl.ColorPickerListItemTypes.None;
      this.colorPickerNonDataObjects.Size = new System.Drawing.Size(220, 266);
      this.colorPickerNonDataObjects.TabIndex = 6;
      this.colorPickerNonDataObjects.TabStop = false;
      this.colorPickerNonDataObjects.ColorClick += new System.EventHandler<OlapControls.ColorPickerEventArgs>(this.colorPickerNonDataObjects_ColorClick);
      // 
      // _embeddedNonDataChartObjects
      // 
      this._embeddedNonDataChartObjects.BackColor = System.Drawing.SystemColors.Window;
      this._embeddedNonDataChartObjects.Location = new System.Drawing.Point(6, 8);
      this._embeddedNonDataChartObjects.Name = "_embeddedNonDataChartObjects";
      this._embeddedNonDataChartObjects.SelectedColor = null;
      this._embeddedNonDataChartObjects.Size = new System.Drawing.Size(307, 265);
      this._embeddedNonDataChartObjects.TabIndex = 0;
      this._embeddedNonDataChartObjects.TabStop = false;
      this.toolTip.SetToolTip(this._embeddedNonDataChartObjects, "Reset non data object defaults.");
      this._embeddedNonDataChartObjects.ColorChanged += new System.EventHandler<OlapControls.ColorPickerEventArgs>(this._embeddedNonDataChartObjects_ColorChanged);
      this._embeddedNonDataChartObjects.Load += new System.EventHandler(this._embeddedNonDataChartObjects_Load);
      this._embeddedNonDataChartObjects.ColorClick += new System.EventHandler(this._embeddedNonDataChartObjects_ColorClick);
      // 
      // toolTip
      // 
      this.toolTip.AutomaticDelay = 700;
      this.toolTip.ForeColor = System.Drawing.SystemColors.ControlText;
      this.toolTip.IsBalloon = true;
      // 
      // ChartDefaultsDialog
      // 
      this.AcceptButton = this._btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this._btnCancel;
      this.ClientSize = new System.Drawing.Size(562, 346);
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this._btnOK);
      this.Controls.Add(this._btnCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ChartDefaultsDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Chart Defaults";
      this.Load += new System.EventHandler(this.TamerDefaultsDialog_Load);
      this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.TamerDefaultsDialog_HelpButtonClicked);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.TamerDefaultsDialog_HelpRequested);
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabPage2.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Returns whatever the non-data control's Colors returns, the same list whose positions the
    /// palette handler casts to NonDataObjectColor.
    /// </summary>
    public List<SelectableColor> Colors
    {
      get { return _embeddedNonDataChartObjects.Colors; }
    }

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Palette indices substituted when the user picks the picker's default button (index -1) for
    /// the axis or grid lines, and used by the non-data reset.
    /// </summary>
    private int _axisDefaultColorIndex = 48;
    private int _gridLinesDefaultColorIndex = 49;
    private int _chartBordersDefaultColorIndex = 15;

    /// <summary>
    /// Every index-to-color lookup in this dialog goes through this one shared palette.
    /// </summary>
    private ColorPalette _colorPalette = ColorPalette.Instance;

    public ChartDefaultsDialog()
    {
      InitializeComponent();
      // Subscribed after InitializeComponent so the non-data control exists before the handler can
      // run.
      _colorPalette.ColorChanged += 
        new EventHandler<ColorPickerEventArgs>(_colorPalette_ColorChanged);
    }

    /// <summary>
    /// Called when a color in the color palette changed.
    /// See the ColorPalette class for more details.
    /// </summary>
    void _colorPalette_ColorChanged(object sender, ColorPickerEventArgs e)
    {
      // Position i doubles as the NonDataObjectColor value, so the list order must follow the enum
      // order. For example, if palette index 5 changes and entry 2 uses index 5, entry 2 takes the
      // new color and SetColor runs for (NonDataObjectColor)2.
      for (int i = 0; i < _embeddedNonDataChartObjects.Colors.Count;i++ )
      {
        SelectableColor selectedColor = _embeddedNonDataChartObjects.Colors[i];
        if (selectedColor.ColorIndex == e.ColorIndex)
        {
          selectedColor.Color = e.Color;
          _embeddedNonDataChartObjects.
            SetColor((NonDataObjectColor)i, e.Color, e.ColorIndex);
        }
      }
    }


    private void _embeddedNonDataChartObjects_ColorChanged(
      object sender, ColorPickerEventArgs e)
    {
    }

    /// <summary>
    /// Loads config defaults for dialog.
    /// </summary>
    private void LoadConfigDefaults()
    {
      // Each non-data object gets both its resolved color and its raw index, so GetColorIndex can
      // return that index on save.
      _embeddedNonDataChartObjects.SetColor(NonDataObjectColor.PlotAreaFill,
        _colorPalette.GetColorAtIndex(UserSettings.Instance.PlotAreaFill),
        UserSettings.Instance.PlotAreaFill);
      _embeddedNonDataChartObjects.SetColor(NonDataObjectColor.LegendBorder,
        _colorPalette.GetColorAtIndex(UserSettings.Instance.LegendBorder),
        UserSettings.Instance.LegendBorder);
      _embeddedNonDataChartObjects.SetColor(NonDataObjectColor.LegendFill,
      _colorPalette.GetColorAtIndex(UserSettings.Instance.LegendFill),
        UserSettings.Instance.LegendFill);
      _embeddedNonDataChartObjects.SetColor(NonDataObjectColor.ChartFill,
      _colorPalette.GetColorAtIndex(UserSettings.Instance.ChartFill),
        UserSettings.Instance.ChartFill);
      _embeddedNonDataChartObjects.SetColor(NonDataObjectColor.ChartBorder,
      _colorPalette.GetColorAtIndex(UserSettings.Instance.ChartBorder),
        UserSettings.Instance.ChartBorder);
      _embeddedNonDataChartObjects.SetColor(NonDataObjectColor.VerticalGridLines,
      _colorPalette.GetColorAtIndex(UserSettings.Instance.GridLines),
        UserSettings.Instance.GridLines);
      _embeddedNonDataChartObjects.SetColor(NonDataObjectColor.PlotAreaBorder,
      _colorPalette.GetColorAtIndex(UserSettings.Instance.PlotAreaBorder),
        UserSettings.Instance.PlotAreaBorder);
      // Only the axis lookup passes _axisDefaultColorIndex as a second argument to
      // GetColorAtIndex.
      _embeddedNonDataChartObjects.SetColor(NonDataObjectColor.Axis,
      _colorPalette.GetColorAtIndex(UserSettings.Instance.AxesAndTickMarks,
      _axisDefaultColorIndex), UserSettings.Instance.AxesAndTickMarks);

      _embeddedNonDataChartObjects.SelectObject(
        NonDataObjectColor.PlotAreaBorder);

      // point fills

      int i;
      // Six slots per series type. A stored 0 is turned into -1 before it reaches the control, so
      // PointFill[2] = 0 becomes SetColorIndex(Point, 2, -1). Any exception for one slot is
      // caught, and the loop goes on to the next slot.
      for (i = 0; i < 6; i++)
      {
        try
        {
          int index = UserSettings.Instance.PointFill[i];
          if (index == 0)
            index = -1;
          embeddedDataObjects.SetColorIndex(DataObjects.PickerType.Point, i, index);
        }
        catch
        { }
      }
      for (i = 0; i < 6; i++)
      {
        try
        {
          int index = UserSettings.Instance.BarFill[i];
          if (index == 0)
            index = -1;
          embeddedDataObjects.SetColorIndex(DataObjects.PickerType.Bar, i, index);
        }
        catch
        { }
      }

      for (i = 0; i < 6; i++)
      {
        try
        {
          int index = UserSettings.Instance.Line[i];
          if (index == 0)
            index = -1;
          embeddedDataObjects.SetColorIndex(DataObjects.PickerType.Line, i, index);
        }
        catch
        { }
      }

      // borders
      try
      {
        // Fills the border picker's single cell (0, 0) from BarBorder, and any exception from the
        // lookup is ignored. The radio choice is decided separately below.
        int index = Convert.ToInt32(UserSettings.Instance.BarBorder);
        embeddedDataObjects.colorPickerBordersColor.SetColor(0, 0, _colorPalette.GetColorAtIndex(index), index);
      }
      catch
      { }
      int val = UserSettings.Instance.BarBorder;
      // A BarBorder of -1 selects the None radio. Any other value selects the color radio and
      // loads that index into the BordersColor slot.
      if (val == -1)
        embeddedDataObjects.radioBordersNone.Checked = true;
      else
      {
        embeddedDataObjects.radioBordersColor.Checked = true;
        embeddedDataObjects.SetColorIndex(
          DataObjects.PickerType.BordersColor, 0, val);
      }

      // Points

      int val2 = UserSettings.Instance.LinePointColor;
      // A LinePointColor of -1 means points take the line color. Otherwise the explicit index goes
      // into the PointsColor slot.
      if (val2 == -1)
        embeddedDataObjects.radioPointsSameAsLine.Checked = true;
      else
      {
        embeddedDataObjects.radioPointsColor.Checked = true;
        embeddedDataObjects.SetColorIndex(
          DataObjects.PickerType.PointsColor, 0, val2);
      }

      // Point Fills

      if (UserSettings.Instance.PointFillsVisible)
        embeddedDataObjects.radioPointFillVisible.Checked = true;
      else
        embeddedDataObjects.radioPointFillNotVisible.Checked = true;

      // Called only after all radio buttons have their loaded states.
      embeddedDataObjects.SetPointsFillOptions();
      embeddedDataObjects.SetPointsOptions();
      embeddedDataObjects.SetBordersOptions();
    }

    /// <summary>
    /// Saves config defaults from dialog.
    /// </summary>
    private void SaveConfigDefaults()
    {
      // Mirrors LoadConfigDefaults object by object. Each value is written exactly as
      // GetColorIndex returns it.
      UserSettings.Instance.PlotAreaFill = 
        _embeddedNonDataChartObjects.GetColorIndex(NonDataObjectColor.PlotAreaFill);
      UserSettings.Instance.LegendBorder = 
        _embeddedNonDataChartObjects.GetColorIndex(NonDataObjectColor.LegendBorder);
      UserSettings.Instance.LegendFill =
        _embeddedNonDataChartObjects.GetColorIndex(NonDataObjectColor.LegendFill);
      UserSettings.Instance.ChartFill = 
        _embeddedNonDataChartObjects.GetColorIndex(NonDataObjectColor.ChartFill);
      UserSettings.Instance.ChartBorder =
        _embeddedNonDataChartObjects.GetColorIndex(NonDataObjectColor.ChartBorder);
      UserSettings.Instance.AxesAndTickMarks =
        _embeddedNonDataChartObjects.GetColorIndex(NonDataObjectColor.Axis);
      UserSettings.Instance.GridLines =
        _embeddedNonDataChartObjects.GetColorIndex(
        NonDataObjectColor.VerticalGridLines);
      UserSettings.Instance.PlotAreaBorder =
        _embeddedNonDataChartObjects.GetColorIndex(
        NonDataObjectColor.PlotAreaBorder);

      // point fills

      int i;
      // Reads the six point, line and bar slots back into the same arrays that LoadConfigDefaults
      // read from.
      for (i = 0; i < 6; i++)
      {
        UserSettings.Instance.PointFill[i] = embeddedDataObjects.GetColorIndex(
          DataObjects.PickerType.Point, i);
      }
      for (i = 0; i < 6; i++)
      {
        UserSettings.Instance.Line[i] = embeddedDataObjects.GetColorIndex(
          DataObjects.PickerType.Line, i);
      }
      for (i = 0; i < 6; i++)
      {
        UserSettings.Instance.BarFill[i] = embeddedDataObjects.GetColorIndex(
          DataObjects.PickerType.Bar, i);
      }
      try
      {
        UserSettings.Instance.BarBorder =
          embeddedDataObjects.colorPickerBordersColor.GetColorIndex(0, 0);
      }
      catch
      {
      }
      // The radio state decides the value: None stores -1, matching the -1 test on load, and the
      // color radio stores the border picker's index.
      if (embeddedDataObjects.radioBordersColor.Checked)
        UserSettings.Instance.BarBorder =
          embeddedDataObjects.colorPickerBordersColor.GetColorIndex(0, 0);
      else
        UserSettings.Instance.BarBorder = -1;


      // Same scheme for point colors: "same as line" is stored as -1.
      if (embeddedDataObjects.radioPointsColor.Checked)
        UserSettings.Instance.LinePointColor =
          embeddedDataObjects.colorPickerPointsColor.GetColorIndex(0, 0);
      else
        UserSettings.Instance.LinePointColor = -1;
      UserSettings.Instance.PointFillsVisible =
        embeddedDataObjects.radioPointFillVisible.Checked;


    }

    void _embeddedNonDataChartObjects_ColorClick(object sender, EventArgs e)
    {
      // Chooses the picker's default-button caption for the selected object. Axis and grid lines
      // show "Default" because a -1 pick on them becomes a default index in
      // colorPickerNonDataObjects_ColorClick. The other listed objects show "None", and any
      // unlisted value leaves the caption as it was.
      switch (_embeddedNonDataChartObjects.SelectedObject)
      {
        case NonDataObjectColor.Axis:
        case NonDataObjectColor.VerticalGridLines:
          colorPickerNonDataObjects.DefaultButtonText = "Default";
          break;
        case NonDataObjectColor.LegendBorder:
        case NonDataObjectColor.LegendFill:
        case NonDataObjectColor.PlotAreaFill:
        case NonDataObjectColor.ChartFill:
        case NonDataObjectColor.ChartBorder:
        case NonDataObjectColor.PlotAreaBorder:
          colorPickerNonDataObjects.DefaultButtonText = "None";
          break;
      }
      // Moves the picker's highlight to the selected object's current index. The handler ignores
      // its arguments, so Load can call it with null.
      colorPickerNonDataObjects.SetSelectedColor(
        _embeddedNonDataChartObjects.GetColorIndex(
        _embeddedNonDataChartObjects.SelectedObject));
    }

    /// <summary>
    /// User pressed dialog OK button.
    /// </summary>
    private void _btnOK_Click(object sender, System.EventArgs e)
    {
      // Settings are saved only on this path. Cancel closes without touching UserSettings.
      SaveConfigDefaults();
      // The OK button has no designer DialogResult, so the result is set here before closing.
      DialogResult = DialogResult.OK;
      Close();
    }
    /// <summary>
    /// User pressed dialog Cancel button.
    /// </summary>
    private void _btnCancel_Click(object sender, System.EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    /// <summary>
    /// Convert an integer to its DPI-scaled equivalent (e.g. scale a size or location).
    /// </summary>
    /// <param name="i"></param>
    /// <returns></returns>
    private int ToDpiInt(int i)
    {
      // Scales a 96-DPI pixel value to the screen's horizontal DPI. For example, 30 at 144 DPI
      // gives round(30 × 144 / 96) = 45. The Graphics object is disposed by the using block.
      using (Graphics g = CreateGraphics())
        return (int)Math.Round((double)i * g.DpiX / 96);
    }

    private void TamerDefaultsDialog_Load(object sender, EventArgs e)
    {
      colorPickerNonDataObjects.MainUILoad();
      colorPickerNonDataObjects.DefaultButtonText = "None";
      colorPickerDataObjects.MainUILoad();
      colorPickerDataObjects.DefaultButtonText = "Default";

      // set size of tab control
      embeddedDataObjects.Height = colorPickerDataObjects.Height;
      _embeddedNonDataChartObjects.Height = colorPickerDataObjects.Height;
      tabControl1.ClientSize = new Size(tabControl1.ClientSize.Width,
        colorPickerDataObjects.Top + colorPickerDataObjects.Height + ToDpiInt(30));

      // set size of dialog
      int bottom = tabControl1.Top + tabControl1.Height + _btnOK.Height + 16;
      this.ClientSize = new Size(this.ClientSize.Width, bottom);

      // The data control needs its picker before LoadConfigDefaults calls its setters.
      embeddedDataObjects.DataObjectsPicker = colorPickerDataObjects;
      LoadConfigDefaults();

      // give the plot area border the focus on the next tab
      _embeddedNonDataChartObjects.SelectObject(NonDataObjectColor.PlotAreaBorder);
      // Calls the click handler directly so the non-data picker's caption and selection match the
      // plot area border.
      _embeddedNonDataChartObjects_ColorClick(this, null);
      // Starts the data tab on the first bar cell, then syncs the data picker to that cell's
      // index.
      embeddedDataObjects.colorPickerBars.SetSelectedColor(0, 0);
      colorPickerDataObjects.SetSelectedColor(
        embeddedDataObjects.GetSelectedColorIndex());
      embeddedDataObjects.SetBordersOptions();
      embeddedDataObjects.SetPointsFillOptions();
    }

    private void _embeddedNonDataChartObjects_Load(object sender, EventArgs e)
    {

    }

    private void colorPickerNonDataObjects_ColorClick(object sender, ColorPickerEventArgs e)
    {
      // The sender is the non-data picker, and its SelectedColor is the fallback color used when
      // no default substitution applies.
      Color color = (sender as ColorPickerUICtl).SelectedColor;
      // A -1 pick on the axis stores _axisDefaultColorIndex with its palette color instead of -1,
      // and the grid lines branch does the same with _gridLinesDefaultColorIndex. For every other
      // object, -1 is stored as picked.
      if (_embeddedNonDataChartObjects.SelectedObject == NonDataObjectColor.Axis &&
        (sender as ColorPickerUICtl).SelectedColorIndex == -1)
      {
        color = _colorPalette.GetColorAtIndex(_axisDefaultColorIndex);
        _embeddedNonDataChartObjects.SetColor(
          _embeddedNonDataChartObjects.SelectedObject, color, _axisDefaultColorIndex);
      }
      else if (_embeddedNonDataChartObjects.SelectedObject == NonDataObjectColor.VerticalGridLines &&
        (sender as ColorPickerUICtl).SelectedColorIndex == -1)
      {
        color = _colorPalette.GetColorAtIndex(_gridLinesDefaultColorIndex);
        _embeddedNonDataChartObjects.SetColor(
          _embeddedNonDataChartObjects.SelectedObject, color, _gridLinesDefaultColorIndex);
      }
      else
      {
        _embeddedNonDataChartObjects.SetColor(
          _embeddedNonDataChartObjects.SelectedObject, color, (sender as ColorPickerUICtl).SelectedColorIndex);
      }

    }

    private void embeddedDataObjects_ColorClick(object sender, 
      DataObjects.DataObjectColorPickerEventArgs e)
    {
      // The caption follows the clicked slot: "None" for borders, "Same as Line" for point colors,
      // and "Default" for the rest.
      if (e.PickerType == DataObjects.PickerType.BordersColor)
        colorPickerDataObjects.DefaultButtonText = "None";
      else if (e.PickerType == DataObjects.PickerType.PointsColor)
        colorPickerDataObjects.DefaultButtonText = "Same as Line";
      else
        colorPickerDataObjects.DefaultButtonText = "Default";
      colorPickerDataObjects.SetSelectedColor(
        embeddedDataObjects.GetSelectedColorIndex());
    }

    private void colorPickerDataObjects_ColorClick(object sender, ColorPickerEventArgs e)
    {
      // With no selected cell there is nothing to update, so the pick is ignored.
      if (embeddedDataObjects.SelectedColorControl != null)
      {
        // The selected cell's parent identifies which picker grid it belongs to. A -1 pick on the
        // border grid switches to the None radio and returns without storing an index.
        if (embeddedDataObjects.colorPickerBordersColor.Equals(
          embeddedDataObjects.SelectedColorControl.Parent))
        {
          if (e.ColorIndex == -1)
          {
            embeddedDataObjects.radioBordersNone.Checked = true;
            return;
          }
        }
        // A -1 pick on the point-color grid switches to "same as line" instead of storing -1.
        if (embeddedDataObjects.colorPickerPointsColor.Equals(
          embeddedDataObjects.SelectedColorControl.Parent))
        {
          if (e.ColorIndex == -1)
          {
            embeddedDataObjects.radioPointsSameAsLine.Checked = true;
            return;
          }
        }
        // Stores the index in the selected cell, and Refresh repaints the control to show it.
        embeddedDataObjects.SetSelectedColorIndex(e.ColorIndex);
        embeddedDataObjects.Refresh();
      }


    }

    private void buttonResetDataObjects_Click(object sender, EventArgs e)
    {
      // The reset restores the data control's own defaults, and only the on-screen state changes
      // until OK saves it.
      embeddedDataObjects.SetDefaultColors();
      embeddedDataObjects.Refresh();
    }

    private void buttonResetNonDataObjects_Click(object sender, EventArgs e)
    {
      // Fills and the plot-area and legend borders go back to index -1 with White passed to
      // GetColorAtIndex. The chart border, axis and grid lines go back to their default index
      // fields.
      _embeddedNonDataChartObjects.SetColor(NonDataObjectColor.PlotAreaFill,
      _colorPalette.GetColorAtIndex(-1, Color.White),-1);
      _embeddedNonDataChartObjects.SetColor(NonDataObjectColor.LegendBorder,
        _colorPalette.GetColorAtIndex(-1,Color.White), -1);
      _embeddedNonDataChartObjects.SetColor(NonDataObjectColor.LegendFill,
        _colorPalette.GetColorAtIndex(-1, Color.White), -1);
      _embeddedNonDataChartObjects.SetColor(NonDataObjectColor.ChartFill,
        _colorPalette.GetColorAtIndex(-1, Color.White), -1);
      _embeddedNonDataChartObjects.SetColor(NonDataObjectColor.ChartBorder,
        _colorPalette.GetColorAtIndex(_chartBordersDefaultColorIndex, Color.White), 
        _chartBordersDefaultColorIndex);
      _embeddedNonDataChartObjects.SetColor(NonDataObjectColor.Axis,
        _colorPalette.GetColorAtIndex(_axisDefaultColorIndex), _axisDefaultColorIndex);
      _embeddedNonDataChartObjects.SetColor(NonDataObjectColor.VerticalGridLines,
        _colorPalette.GetColorAtIndex(_gridLinesDefaultColorIndex),_gridLinesDefaultColorIndex);
      _embeddedNonDataChartObjects.SetColor(NonDataObjectColor.PlotAreaBorder,
        _colorPalette.GetColorAtIndex(-1, Color.White), -1);
    }

    private void TamerDefaultsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      CallHelp();
    }

    void CallHelp()
    {
      string executable = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
      System.IO.FileInfo f = new System.IO.FileInfo(executable.Replace(
        "file:///", string.Empty));
      string path = f.Directory.FullName;
      // Opens the "Chart Defaults.htm" topic inside ChartTamerHelp.Chm.
      Help.ShowHelp(this, path + "\\ChartTamerHelp.Chm", "Chart Defaults.htm");
    }

    private void TamerDefaultsDialog_HelpButtonClicked(object sender,
      CancelEventArgs e)
    {
      CallHelp();
      // Cancelling the event stops WinForms from entering its question-mark help cursor mode after
      // the help file has been opened.
      e.Cancel = true;
    }


  }
}
