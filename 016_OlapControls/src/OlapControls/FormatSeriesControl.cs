/*
 * Edits one chart series' formatting in place. A host assigns a SeriesFormatSettings and a
 * ChartFormatSetttings object; LoadSettings copies their values into the tab controls, and
 * SaveSettings writes the control values back into those same objects. The series' ChartType name,
 * matched by substring, decides which one of the Line, Scatter, Bar or Bubble tabs stays and which
 * fields are read and written, and the Data Label tab is always kept. Reading either property
 * saves first, so the host gets the current control state. Checkbox handlers keep dependent
 * controls enabled, slider and text handlers mirror gap width and bubble size, and four colour
 * pickers save and then raise SeriesColorChangedEvent.
 */
using System;
using System.Windows.Forms;

namespace OlapControls {

  public partial class FormatSeriesControl : UserControl {

    #region Public events

    /// <summary>
    /// Carries no arguments, so a handler reads the new colours from SeriesFormatSettings, which
    /// SaveSettings has already updated before the event fires.
    /// </summary>
    public delegate void SeriesColorChangedDelegate();
    /// <summary>
    /// Raised only by the four colour pickers wired to handlers: the Line tab's line colour, the
    /// Scatter tab's point colour, the bar fill and the bubble border.
    /// </summary>
    public event SeriesColorChangedDelegate SeriesColorChangedEvent;

    #endregion

    #region Constructor and destructor

    // Constructor.
    public FormatSeriesControl() {
      // Required for the WinForms Designer.
      InitializeComponent();
    }

    #endregion

    #region Private variables

    /// <summary>
    /// The caller's series object, edited in place by SaveSettings; while it is null nothing is
    /// loaded or saved.
    /// </summary>
    private SeriesFormatSettings m_seriesFormatSettings;

    /// <summary>
    /// Holds gap width and bubble size; only the bar/column and bubble branches touch it, so it
    /// must be set whenever the series is one of those types.
    /// </summary>
    private ChartFormatSetttings m_chartFormatSetttings;

    #endregion

    #region Public properties

    // It's only possible to assign the whole object as we store a reference to it.
    public ChartFormatSetttings ChartFormatSetttings {
      get {
        // Flushes pending edits so the returned object matches what the controls show.
        SaveSettings();
        return m_chartFormatSetttings;
      }
      set {
        // Assign this before SeriesFormatSettings: while the series field is still null,
        // LoadSettings returns early, and the later series assignment then loads the bar or bubble
        // values from this object.
        m_chartFormatSetttings = value;
        LoadSettings();
      }
    }

    // It's only possible to assign the whole object as we store a reference to it.
    public SeriesFormatSettings SeriesFormatSettings {
      get {
        SaveSettings();
        return m_seriesFormatSettings;
      }
      set {
        // Assigning the series runs the full LoadSettings pass, including tab removal for its
        // chart type.
        m_seriesFormatSettings = value;
        LoadSettings();
      }
    }

    #endregion

    #region Event handlers

    // Event handler for the Load event.
    private void FormatSeriesControl_Load(Object sender, EventArgs e) {

      // Runs the same load as the property setters, covering a host that assigned settings before
      // the control was loaded.
      LoadSettings();
    }

    // Loads the information from the member variables into the controls of the form.
    private void LoadSettings() {
      // Picker texts are set before the null check, so the pickers read Automatic even when no
      // series has been assigned.
      comboBoxColorPickerLineLine.ColorPicker.DefaultButtonText = "Automatic";
      comboBoxColorPickerLinePoint.ColorPicker.DefaultButtonText = "Automatic";
      comboBoxColorPickerScatterLinePoint.ColorPicker.DefaultButtonText = "Automatic";
      comboBoxColorPickerScatterLineLine.ColorPicker.DefaultButtonText = "Automatic";
      comboBoxColorPickerBarFill.ColorPicker.DefaultButtonText = "Automatic";
      comboBoxColorPickerBarBorder.ColorPicker.DefaultButtonText = "Automatic";
      comboBoxColorPickerBubbleFill.ColorPicker.DefaultButtonText = "Automatic";
      comboBoxColorPickerBubbleBorder.ColorPicker.DefaultButtonText = "Automatic";

      // With no series nothing else is loaded, and the chart settings alone are never read.
      if( m_seriesFormatSettings == null )
        return;
      // The first branch whose substring matches the ChartType name wins. Each branch removes and
      // disposes the three type tabs that do not apply, leaving that type's tab and Data Label. A
      // name matching none of the four keeps every tab.
      if( m_seriesFormatSettings.ChartType.ToString().Contains( "Column" ) ||
          m_seriesFormatSettings.ChartType.ToString().Contains( "Bar" ) ) {
        tabControl.TabPages.Remove( tabPageLine );
        tabPageLine.Dispose();
        tabControl.TabPages.Remove( tabPageScatter );
        tabPageScatter.Dispose();
        tabControl.TabPages.Remove( tabPageBubble );
        tabPageBubble.Dispose();
      } else if( m_seriesFormatSettings.ChartType.ToString().Contains( "Line" ) ) {
        tabControl.TabPages.Remove( tabPageBar );
        tabPageBar.Dispose();
        tabControl.TabPages.Remove( tabPageScatter );
        tabPageScatter.Dispose();
        tabControl.TabPages.Remove( tabPageBubble );
        tabPageBubble.Dispose();
      } else if( m_seriesFormatSettings.ChartType.ToString().Contains( "Scatter" ) ) {
        tabControl.TabPages.Remove( tabPageBar );
        tabPageBar.Dispose();
        tabControl.TabPages.Remove( tabPageLine );
        tabPageLine.Dispose();
        tabControl.TabPages.Remove( tabPageBubble );
        tabPageBubble.Dispose();
      } else if( m_seriesFormatSettings.ChartType.ToString().Contains( "Bubble" ) ) {
        tabControl.TabPages.Remove( tabPageBar );
        tabPageBar.Dispose();
        tabControl.TabPages.Remove( tabPageScatter );
        tabPageScatter.Dispose();
        tabControl.TabPages.Remove( tabPageLine );
        tabPageLine.Dispose();
      }

      // Scatter and bubble series disable the number format and the value/category choice, but
      // their stored values are still loaded and saved.
      if( m_seriesFormatSettings.ChartType.ToString().Contains( "Scatter" ) ||
          m_seriesFormatSettings.ChartType.ToString().Contains( "Bubble" ) ) {
        labelNumberFormat.Enabled = false;
        numberFormatComboBoxDataLabel.Enabled = false;
        radioButtonShowCategoryLabel.Enabled = false;
        radioButtonShowValue.Enabled = false;
      } else {
        labelNumberFormat.Enabled = true;
        numberFormatComboBoxDataLabel.Enabled = true;
        radioButtonShowCategoryLabel.Enabled = true;
        radioButtonShowValue.Enabled = true;
      }

      // Tests Line, Scatter, Bar or Column, and Bubble in that order to pick the field group
      // copied into the controls; the other tabs' controls keep their designer defaults.
      if( m_seriesFormatSettings.ChartType.ToString().Contains( "Line" ) ) {
        // Line.
        checkBoxLineShowLine.Checked = m_seriesFormatSettings.LineVisible;
        comboBoxColorPickerLineLine.SetColor( m_seriesFormatSettings.LineColor );
        lineWeightComboBoxLineLine.LineWeight = m_seriesFormatSettings.LineWeight;
        // The NumericUpDown is limited by the designer to 2 through 72.
        numericUpDownLinePointSize.Value = m_seriesFormatSettings.MarkerSize;
        // Enabled state follows the checkbox just assigned, so the line colour and weight are
        // greyed out when the line is hidden.
        comboBoxColorPickerLineLine.Enabled = checkBoxLineShowLine.Checked;
        lineWeightComboBoxLineLine.Enabled = checkBoxLineShowLine.Checked;
        labelLineLineWeight.Enabled = checkBoxLineShowLine.Checked;

        // Point.
        comboBoxColorPickerLinePoint.Enabled = checkBoxLineShowPoint.Checked;
        numericUpDownLinePointSize.Enabled = checkBoxLineShowPoint.Checked;
        labelLinePointSize.Enabled = checkBoxLineShowPoint.Checked;
        // Any marker style other than None shows as checked; if this assignment changes Checked,
        // the CheckedChanged handler re-syncs the three point controls enabled just above.
        checkBoxLineShowPoint.Checked = m_seriesFormatSettings.MarkerStyle != SeriesFormatSettings.eMarkerStyle.None;
        comboBoxColorPickerLinePoint.SetColor( m_seriesFormatSettings.MarkerForegroundColor );
        lineWeightComboBoxLineLine.LineWeight = m_seriesFormatSettings.LineWeight;
      } else if( m_seriesFormatSettings.ChartType.ToString().Contains( "Scatter" ) ) {
        // Line.
        checkBoxScatterLineShowLine.Checked = m_seriesFormatSettings.ScatterLineVisible;
        comboBoxColorPickerScatterLineLine.SetColor( m_seriesFormatSettings.ScatterLineColor );
        lineWeightComboBoxScatterLineLine.LineWeight = m_seriesFormatSettings.ScatterLineWeight;
        numericUpDownScatterLinePointSize.Value = m_seriesFormatSettings.ScatterMarkerSize;
        comboBoxColorPickerScatterLineLine.Enabled = checkBoxScatterLineShowLine.Checked;
        lineWeightComboBoxScatterLineLine.Enabled = checkBoxScatterLineShowLine.Checked;
        labelScatterLineLineWeight.Enabled = checkBoxScatterLineShowLine.Checked;

        // Point.
        comboBoxColorPickerScatterLinePoint.Enabled = checkBoxScatterLineShowPoint.Checked;
        numericUpDownScatterLinePointSize.Enabled = checkBoxScatterLineShowPoint.Checked;
        checkBoxScatterLineShowPointFill.Enabled = checkBoxScatterLineShowPoint.Checked;
        labelScatterLinePointSize.Enabled = checkBoxScatterLineShowPoint.Checked;
        // Same pattern as the Line tab; a change in Checked re-runs
        // checkBoxScatterLineShowPoint_CheckedChanged, which also switches the fill checkbox.
        checkBoxScatterLineShowPoint.Checked = m_seriesFormatSettings.ScatterMarkerStyle != SeriesFormatSettings.eMarkerStyle.None;
        comboBoxColorPickerScatterLinePoint.SetColor( m_seriesFormatSettings.ScatterMarkerForegroundColor );
        lineWeightComboBoxScatterLineLine.LineWeight = m_seriesFormatSettings.ScatterLineWeight;
        // A background colour of -1 marks an unfilled point, and any other value ticks the fill
        // box.
        if( m_seriesFormatSettings.ScatterMarkerBackgroundColor == -1 ) {
          checkBoxScatterLineShowPointFill.Checked = false;
        } else {
          checkBoxScatterLineShowPointFill.Checked = true;
        }
      } else if( m_seriesFormatSettings.ChartType.ToString().Contains( "Bar" ) ||
          m_seriesFormatSettings.ChartType.ToString().Contains( "Column" ) ) {
        checkBoxBarShowBorder.Checked = m_seriesFormatSettings.BarBorderVisible;
        comboBoxColorPickerBarBorder.SetColor( m_seriesFormatSettings.BarBorderColor );
        checkBoxBarShowFill.Checked = m_seriesFormatSettings.BarFillVisible;
        comboBoxColorPickerBarFill.SetColor( m_seriesFormatSettings.BarFillColor );
        comboBoxColorPickerBarBorder.Enabled = checkBoxBarShowBorder.Checked;
        comboBoxColorPickerBarFill.Enabled = checkBoxBarShowFill.Checked;
        // The slider runs inversely in steps of 10. A GapWidth of 150 gives 40 - 15 = 25, and a
        // GapWidth of 0 puts the slider at 40. The text box shows the exact stored number.
        trackBarGapWidth.Value = (int)(40 - m_chartFormatSetttings.GapWidth / 10.0);
        textBoxGapWith.Text = m_chartFormatSetttings.GapWidth.ToString();
      } else if( m_seriesFormatSettings.ChartType.ToString().Contains( "Bubble" ) ) {
        checkBoxBubbleShowBorder.Checked = m_seriesFormatSettings.PointBorderVisible;
        comboBoxColorPickerBubbleBorder.SetColor( m_seriesFormatSettings.PointBorderColor );
        checkBoxBubbleShowFill.Checked = m_seriesFormatSettings.PointFillVisible;
        comboBoxColorPickerBubbleFill.SetColor( m_seriesFormatSettings.PointFillColor );

        comboBoxColorPickerBubbleBorder.Enabled = checkBoxBubbleShowBorder.Checked;
        lineWeightComboBoxBubbleBorder.Enabled = checkBoxBubbleShowBorder.Checked;
        comboBoxColorPickerBubbleFill.Enabled = checkBoxBubbleShowFill.Checked;
        // Border weight is loaded whatever the border checkbox state; the weight box is only
        // enabled along with the border.
        lineWeightComboBoxBubbleBorder.LineWeight = m_seriesFormatSettings.PointBoderWeight;
        // The cast binds before the division. A BubbleSize of 100 gives 100 / 10 = 10, and 105
        // also gives 10 because integer division truncates.
        trackBarBubbeSize.Value = (int)m_chartFormatSetttings.BubbleSize / 10;
        textBoxBubbleSize.Text = m_chartFormatSetttings.BubbleSize.ToString();
      }

      // Data label values load for every chart type, including those whose controls were disabled
      // above.
      textSettingsDataLabel.TextSettings = m_seriesFormatSettings.DataLabelTextSettings;
      // Only one radio is set: when ShowCategoryName is false the value radio is chosen, whatever
      // ShowValue holds.
      if( m_seriesFormatSettings.ShowCategoryName ) {
        radioButtonShowCategoryLabel.Checked = true;
      } else {
        radioButtonShowValue.Checked = true;
      }
      numberFormatComboBoxDataLabel.NumberFormat = m_seriesFormatSettings.DataLabelNumberFormat;
      textDirectionControl1.Direction = m_seriesFormatSettings.DataLabelOrientation;
    }

    // Saves the settings to member variables of the control when a control on the form changes.
    private void SaveSettings() {

      // Returning on null keeps the property getters usable before any series is assigned.
      if( m_seriesFormatSettings == null )
        return;

      // Uses the same substring order as the field loading in LoadSettings, so each field group is
      // written back from the controls it was loaded into.
      if( m_seriesFormatSettings.ChartType.ToString().Contains( "Line" ) ) {
        // Line.
        m_seriesFormatSettings.LineVisible = checkBoxLineShowLine.Checked;
        m_seriesFormatSettings.LineColor = comboBoxColorPickerLineLine.ColorPicker.SelectedColorIndex;
        m_seriesFormatSettings.LineWeight = lineWeightComboBoxLineLine.LineWeight;
        // The NumericUpDown holds a decimal, which is truncated to int here.
        m_seriesFormatSettings.MarkerSize = (int)numericUpDownLinePointSize.Value;
        // Only two styles are ever written, Circle when ticked and None otherwise, so any other
        // loaded style is saved back as Circle.
        if( checkBoxLineShowPoint.Checked ) {
          m_seriesFormatSettings.MarkerStyle = SeriesFormatSettings.eMarkerStyle.Circle;
        } else {
          m_seriesFormatSettings.MarkerStyle = SeriesFormatSettings.eMarkerStyle.None;
        }
        m_seriesFormatSettings.MarkerForegroundColor = comboBoxColorPickerLinePoint.ColorPicker.SelectedColorIndex;
        m_seriesFormatSettings.LineWeight = lineWeightComboBoxLineLine.LineWeight;
      } else if( m_seriesFormatSettings.ChartType.ToString().Contains( "Scatter" ) ) {
        // Scatter.
        m_seriesFormatSettings.ScatterLineVisible = checkBoxScatterLineShowLine.Checked;
        m_seriesFormatSettings.ScatterLineColor = comboBoxColorPickerScatterLineLine.ColorPicker.SelectedColorIndex;
        m_seriesFormatSettings.ScatterLineWeight = lineWeightComboBoxScatterLineLine.LineWeight;
        m_seriesFormatSettings.ScatterMarkerSize = (int)numericUpDownScatterLinePointSize.Value;
        if( checkBoxScatterLineShowPoint.Checked ) {
          m_seriesFormatSettings.ScatterMarkerStyle = SeriesFormatSettings.eMarkerStyle.Circle;
        } else {
          m_seriesFormatSettings.ScatterMarkerStyle = SeriesFormatSettings.eMarkerStyle.None;
        }
        m_seriesFormatSettings.ScatterMarkerForegroundColor = comboBoxColorPickerScatterLinePoint.ColorPicker.SelectedColorIndex;
        m_seriesFormatSettings.ScatterLineWeight = lineWeightComboBoxScatterLineLine.LineWeight;
        // A filled point takes ValidScatterMarkerForegroundColor as its background. Unticking
        // stores -1, which LoadSettings reads as unfilled.
        if( checkBoxScatterLineShowPointFill.Checked ) {
          m_seriesFormatSettings.ScatterMarkerBackgroundColor = m_seriesFormatSettings.ValidScatterMarkerForegroundColor;
        } else {
          m_seriesFormatSettings.ScatterMarkerBackgroundColor = -1;
        }
      } else if( m_seriesFormatSettings.ChartType.ToString().Contains( "Bar" ) ||
          m_seriesFormatSettings.ChartType.ToString().Contains( "Column" ) ) {
        m_seriesFormatSettings.BarBorderVisible = checkBoxBarShowBorder.Checked;
        m_seriesFormatSettings.BarBorderColor = comboBoxColorPickerBarBorder.ColorPicker.SelectedColorIndex;
        m_seriesFormatSettings.BarFillVisible = checkBoxBarShowFill.Checked;
        m_seriesFormatSettings.BarFillColor = comboBoxColorPickerBarFill.ColorPicker.SelectedColorIndex;
        // Inverse of the load mapping: slider 25 gives (40 - 25) * 10 = 150. Typed text counts
        // only through the slider it moved, so the stored width is always a multiple of 10.
        m_chartFormatSetttings.GapWidth = (40 - trackBarGapWidth.Value) * 10;
      } else if( m_seriesFormatSettings.ChartType.ToString().Contains( "Bubble" ) ) {
        m_seriesFormatSettings.PointBorderVisible = checkBoxBubbleShowBorder.Checked;
        m_seriesFormatSettings.PointBorderColor = comboBoxColorPickerBubbleBorder.ColorPicker.SelectedColorIndex;
        m_seriesFormatSettings.PointFillVisible = checkBoxBubbleShowFill.Checked;
        m_seriesFormatSettings.PointFillColor = comboBoxColorPickerBubbleFill.ColorPicker.SelectedColorIndex;
        m_seriesFormatSettings.PointBoderWeight = lineWeightComboBoxBubbleBorder.LineWeight;
        // Slider 10 gives a BubbleSize of 100; as with gap width, the result is always a multiple
        // of 10.
        m_chartFormatSetttings.BubbleSize = trackBarBubbeSize.Value * 10;
      }

      // Category name and value are written as opposites, so exactly one is true after every save.
      if( radioButtonShowCategoryLabel.Checked ) {
        m_seriesFormatSettings.ShowCategoryName = true;
        m_seriesFormatSettings.ShowValue = false;
      } else {
        m_seriesFormatSettings.ShowCategoryName = false;
        m_seriesFormatSettings.ShowValue = true;
      }
      // Written for every chart type, including scatter and bubble where some data-label controls
      // are disabled.
      m_seriesFormatSettings.DataLabelTextSettings = textSettingsDataLabel.TextSettings;
      m_seriesFormatSettings.DataLabelNumberFormat = numberFormatComboBoxDataLabel.NumberFormat;
      m_seriesFormatSettings.DataLabelOrientation = textDirectionControl1.Direction;
    }

    // Checkbox "Show line" on the tabpage Line has been checked.
    private void checkBoxLineShowLine_CheckedChanged( object sender, EventArgs e ) {
      // Line colour, weight and their label follow the checkbox; their values are still saved
      // while disabled.
      bool enable = checkBoxLineShowLine.Checked;
      comboBoxColorPickerLineLine.Enabled = enable;
      lineWeightComboBoxLineLine.Enabled = enable;
      labelLineLineWeight.Enabled = enable;
    }

    // Checkbox "Show point" on the tabpage Line has been checked.
    private void checkBoxLineShowPoint_CheckedChanged( object sender, EventArgs e ) {
      // Point colour, size and the size label follow the checkbox. MarkerStyle changes only on the
      // next SaveSettings.
      bool enable = checkBoxLineShowPoint.Checked;
      comboBoxColorPickerLinePoint.Enabled = enable;
      numericUpDownLinePointSize.Enabled = enable;
      labelLinePointSize.Enabled = enable;
    }

    // Checkbox "Show border" on the tabpage Bar has been checked.
    private void checkBoxBarShowBorder_CheckedChanged( object sender, EventArgs e ) {
      // Only the border colour picker depends on this box; the Bar tab has no border weight
      // control.
      comboBoxColorPickerBarBorder.Enabled = checkBoxBarShowBorder.Checked;
    }

    // Checkbox "Show area" on the tabpage Bar has been checked.
    private void checkBoxBarShowArea_CheckedChanged( object sender, EventArgs e ) {
      // The designer wires the Area checkbox, checkBoxBarShowFill, to this handler.
      comboBoxColorPickerBarFill.Enabled = checkBoxBarShowFill.Checked;
    }

    // Checkbox "Show fill" on the tabpage Bubble has been checked.
    private void checkBoxBubbleShowFill_CheckedChanged( object sender, EventArgs e ) {
      comboBoxColorPickerBubbleFill.Enabled = checkBoxBubbleShowFill.Checked;
    }

    // Checkbox "Show border" on the tabpage Bubble has been checked.
    private void checkBoxBubbleShowBorder_CheckedChanged( object sender, EventArgs e ) {
      // Border colour and weight both follow this box, matching the enabled state set in
      // LoadSettings.
      comboBoxColorPickerBubbleBorder.Enabled = checkBoxBubbleShowBorder.Checked;
      lineWeightComboBoxBubbleBorder.Enabled = checkBoxBubbleShowBorder.Checked;
    }

    // Checkbox "Show point" on the tabpage Scatter has been checked.
    private void checkBoxScatterLineShowPoint_CheckedChanged( object sender, EventArgs e ) {
      // The fill checkbox is switched along with the point controls, as LoadSettings does.
      bool enable = checkBoxScatterLineShowPoint.Checked;
      comboBoxColorPickerScatterLinePoint.Enabled = enable;
      numericUpDownScatterLinePointSize.Enabled = enable;
      checkBoxScatterLineShowPointFill.Enabled = enable;
      labelScatterLinePointSize.Enabled = enable;
    }

    // Checkbox "Show line" on the tabpage Scatter has been checked.
    private void checkBoxScatterLineShowLine_CheckedChanged( object sender, EventArgs e ) {
      bool enable = checkBoxScatterLineShowLine.Checked;
      comboBoxColorPickerScatterLineLine.Enabled = enable;
      lineWeightComboBoxScatterLineLine.Enabled = enable;
      labelScatterLineLineWeight.Enabled = enable;
    }

    // Slider "Gap width" on the tabpage Bar has been changed.
    private void trackBarGapWidth_ValueChanged( object sender, EventArgs e ) {
      // Shows the gap width the slider stands for: slider 30 shows (40 - 30) * 10 = 100. Setting
      // the text fires its ValueChanged handler, which maps back onto the same slider value.
      textBoxGapWith.Text = ((40 - trackBarGapWidth.Value) * 10).ToString();
    }

    // Text "Gap width" on the tabpage Bar has been changed.
    private void textBoxGapWith_ValueChanged( object sender, EventArgs e ) {
      int value;
      // A failed parse leaves value at 0, so empty or non-numeric text moves the slider to 40, a
      // gap width of 0.
      int.TryParse( textBoxGapWith.Text, out value );
      // For example, "155" gives 155 / 10 = 15 and slider 25. Abs drops the sign, so "-150"
      // behaves like "150", and anything from 400 up clamps to slider 0.
      trackBarGapWidth.Value = 40 - Math.Min( Math.Abs( value / 10 ), 40 );
    }

    // Slider "Bubble size" on the tabpage Bubble has been changed.
    private void trackBarBubbeSize_ValueChanged( object sender, EventArgs e ) {
      // Slider 12 shows 120; unlike gap width, there is no inversion.
      textBoxBubbleSize.Text = (trackBarBubbeSize.Value * 10).ToString();
    }

    // Text "Bubble size" on the tabpage Bubble has been changed.
    private void textBoxBubbleSize_ValueChanged( object sender, EventArgs e ) {
      int value;
      // Unparseable text yields 0, which gives slider 0 and a BubbleSize of 0 on the next save.
      int.TryParse( textBoxBubbleSize.Text, out value );
      // For example, "125" gives slider 12. Negatives lose their sign, and values from 400 up
      // clamp to the slider's maximum of 40.
      trackBarBubbeSize.Value = Math.Min( Math.Abs( value / 10 ), 40 );
    }

    // A color has been selected for the "Line".
    private void comboBoxColorPickerLineLine_SelectedColorChanged( object sender, EventArgs e ) {
      // Saving first means a host that reads the settings on receiving the event already sees the
      // new colour.
      SaveSettings();
      // The null check skips the raise when no host has subscribed.
      if( SeriesColorChangedEvent != null ) {
        SeriesColorChangedEvent();
      }
    }

    // A color has been selected for the "Point".
    private void comboBoxColorPickerScatterLinePoint_SelectedColorChanged( object sender, EventArgs e ) {
      // Same save-then-notify sequence, for the scatter point colour.
      SaveSettings();
      if( SeriesColorChangedEvent != null ) {
        SeriesColorChangedEvent();
      }
    }

    // A color has been selected for the bar "Area".
    private void comboBoxColorPickerBarFill_SelectedColorChanged( object sender, EventArgs e ) {
      // Same save-then-notify sequence, for the bar fill colour.
      SaveSettings();
      if( SeriesColorChangedEvent != null ) {
        SeriesColorChangedEvent();
      }
    }

    // A color has been selected for the bubble "Border".
    private void comboBoxColorPickerBubbleBorder_SelectedColorChanged( object sender, EventArgs e ) {
      // Same save-then-notify sequence, for the bubble border colour.
      SaveSettings();
      if( SeriesColorChangedEvent != null ) {
        SeriesColorChangedEvent();
      }
    }

    #endregion
  }
}
