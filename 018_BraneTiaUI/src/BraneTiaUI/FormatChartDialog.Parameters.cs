/*
 * Builds the chart formatting dialog's tabs for one chart type and turns its control values into
 * formula parameter strings. On Load, the form picks button and wizard layout from DialogType and
 * removes the tab pages that do not apply to chartType_. It then configures the remaining color
 * pickers and fills the icon combo boxes. After that it reads formulaParameters into the controls
 * through ReadParameters and only then marks the dialog initialized and shows the tabs.
 * WriteParameters goes the other way: it dispatches on the same chartType_ to one writer that
 * stores strings into formulaParameters at fixed positions, so each writer's index layout must
 * match what its matching reader expects.
 */
namespace BraneTiaUI {
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Drawing.Design;
  using System.Windows.Forms;
  using System.Windows.Forms.Design;
  using System.Resources;

  using Infragistics.Win.UltraWinEditors;

  using ChartType = BraneTia.SparkRenderer.ChartType;

  /// <summary>
  /// Summary description for FormatChartDialog.
  /// </summary>
  public partial class FormatChartDialog : System.Windows.Forms.Form {

    #region Event handling, loading, saving


    /// <summary>
    /// Order matters here: pages are removed and pickers configured before ReadParameters runs, and
    /// initialized is set only after all values are loaded. The tab control stays hidden for the
    /// whole sequence so the partly built pages are never drawn.
    /// </summary>
    protected void FormatChartDialog_Load( object sender , System.EventArgs e ) {
      // Hidden until the end of this handler and made visible again once the preview has been
      // updated.
      tabControl.Visible = false;

      // Non-modal and Reporting Services dialogs use the plain OK/Cancel pair. Every other
      // DialogType runs as a wizard, so Enter and Esc map to the wizard's Finish and Cancel
      // buttons instead.
      if( DialogType == DialogTypeType.NON_MODAL_DIALOG || DialogType == DialogTypeType.REPORTING_SERVICES_DIALOG ) {
        this.AcceptButton = buttonOK;
        this.CancelButton = buttonCancel;
        panelWizard.Visible = false;
        // Widens the preview to 306 pixels (320 - 14) when the wizard panel is hidden; the wizard
        // branch leaves the designer width unchanged.
        pictureBoxChartPreview.Width = 320 - 14;
      } else {
        this.AcceptButton = buttonWizardFinish;
        this.CancelButton = buttonWizardCancel;
        panelWizard.Visible = true;
      }
      
      
      // Set color names for the color buttons
      colorPickerHighSparkLine.ExtensionButtonText = "(None)";
      colorPickerLowSparkLine.ExtensionButtonText = "(None)";
      colorPickerOpenSparkLine.ExtensionButtonText = "(None)";
      colorPickerCloseSparkLine.ExtensionButtonText = "(None)";
      // The negative-value pickers show a different extension caption from the high/low/open/close
      // pickers of both line and column charts.
      colorPickerAxisNegativeValuesSparkColumns.ExtensionButtonText = "(Bar color)";

      colorPickerHighSparkColumns.ExtensionButtonText = "(None)";
      colorPickerLowSparkColumns.ExtensionButtonText = "(None)";
      colorPickerOpenSparkColumns.ExtensionButtonText = "(None)";
      colorPickerCloseSparkColumns.ExtensionButtonText = "(None)";
      colorPickerNegativeValues.ExtensionButtonText = "(Bar color)";

      // Reporting Services drops the value axis and label pages whatever the chart type, before
      // the per-type removals below.
      if( DialogType == DialogTypeType.REPORTING_SERVICES_DIALOG ) {
        tabControl.TabPages.Remove( tabPageValueAxis );
        tabControl.TabPages.Remove( tabPageLabel );
      }

      // Each branch removes every page that does not belong to the chart type, so only that type's
      // pages remain. SparkLine and Variance share one layout here, as they do in WriteParameters
      // and ReadParameters. A chart type matching no branch keeps every page.
      if( chartType_ == ChartType.SparkLine || chartType_ == ChartType.Variance ) {
        tabControl.TabPages.Remove( tabPageAxisSparkColumns );
        tabControl.TabPages.Remove( tabPageFormatChartSparkColumns );
        tabControl.TabPages.Remove( tabPageFormatWinLoseChart );
        tabControl.TabPages.Remove( tabPageFormatBarAndPieChart );
        tabControl.TabPages.Remove( tabPageDataLabel );
        tabControl.TabPages.Remove( tabPageBulletGraph );
        tabControl.TabPages.Remove( tabPageReferenceValuesBulletGraph );
        tabControl.TabPages.Remove( tabPageIcon );
        tabControl.TabPages.Remove( tabPageValueAxis );
      } else if( chartType_ == ChartType.SparkColumn ) {
        tabControl.TabPages.Remove( tabPageAxisSparkLine );
        tabControl.TabPages.Remove( tabPageFormatLineChart );
        tabControl.TabPages.Remove( tabPageFormatWinLoseChart );
        tabControl.TabPages.Remove( tabPageNormalBandRange );
        tabControl.TabPages.Remove( tabPageFormatBarAndPieChart );
        tabControl.TabPages.Remove( tabPageDataLabel );
        tabControl.TabPages.Remove( tabPageBulletGraph );
        tabControl.TabPages.Remove( tabPageReferenceValuesBulletGraph );
        tabControl.TabPages.Remove( tabPageIcon );
        tabControl.TabPages.Remove( tabPageValueAxis );
        tabControl.TabPages.Remove( tabPageLineData );
      } else if( chartType_ == ChartType.WinLoseLine ) {
        tabControl.TabPages.Remove( tabPageAxisSparkColumns );
        tabControl.TabPages.Remove( tabPageAxisSparkLine );
        tabControl.TabPages.Remove( tabPageFormatLineChart );
        tabControl.TabPages.Remove( tabPageFormatChartSparkColumns );
        tabControl.TabPages.Remove( tabPageNormalBandRange );
        tabControl.TabPages.Remove( tabPageFormatReferenceLine );
        tabControl.TabPages.Remove( tabPageFormatBarAndPieChart );
        tabControl.TabPages.Remove( tabPageDataLabel );
        tabControl.TabPages.Remove( tabPageBulletGraph );
        tabControl.TabPages.Remove( tabPageReferenceValuesBulletGraph );
        tabControl.TabPages.Remove( tabPageIcon );
        tabControl.TabPages.Remove( tabPageValueAxis );
        tabControl.TabPages.Remove( tabPageLineData );
      } else if( chartType_ == ChartType.Pie ) {

        // Special case in this dialog.
        numericUpDownBarLength.Visible = false;
        checkBoxBarWidth.Visible = false;
        pictureCheckBox100PctStackedBar.Visible = false;
        pictureCheckBoxStackedBar.Visible = false;
        label100PctStackedBar.Visible = false;
        labelStackedBar.Visible = false;
        labelWithDividerBarChart.Visible = false;
        labelHintNegativeValueColors.Visible = false;
        labelWithDividerNegativeValueColors.Visible = false;
        labelWithDividerPieChart.Width = 550;

        tabControl.TabPages.Remove( tabPageAxisSparkColumns );
        tabControl.TabPages.Remove( tabPageAxisSparkLine );
        tabControl.TabPages.Remove( tabPageFormatLineChart );
        tabControl.TabPages.Remove( tabPageFormatChartSparkColumns );
        tabControl.TabPages.Remove( tabPageNormalBandRange );
        tabControl.TabPages.Remove( tabPageFormatReferenceLine );
        tabControl.TabPages.Remove( tabPageFormatWinLoseChart );
        tabControl.TabPages.Remove( tabPageDataLabel );
        tabControl.TabPages.Remove( tabPageBulletGraph );
        tabControl.TabPages.Remove( tabPageReferenceValuesBulletGraph );
        tabControl.TabPages.Remove( tabPageIcon );
        tabControl.TabPages.Remove( tabPageValueAxis );
        tabControl.TabPages.Remove( tabPageLineData );
      } else if( chartType_ == ChartType.Stacked ) {
        tabControl.TabPages.Remove( tabPageAxisSparkColumns );
        tabControl.TabPages.Remove( tabPageAxisSparkLine );
        tabControl.TabPages.Remove( tabPageFormatLineChart );
        tabControl.TabPages.Remove( tabPageFormatChartSparkColumns );
        tabControl.TabPages.Remove( tabPageNormalBandRange );
        tabControl.TabPages.Remove( tabPageFormatReferenceLine );
        tabControl.TabPages.Remove( tabPageFormatWinLoseChart );
        tabControl.TabPages.Remove( tabPageBulletGraph );
        tabControl.TabPages.Remove( tabPageReferenceValuesBulletGraph );
        tabControl.TabPages.Remove( tabPageIcon );
        tabControl.TabPages.Remove( tabPageLineData );
      } else if( chartType_ == ChartType.BulletGraph ) {
        tabControl.TabPages.Remove( tabPageAxisSparkColumns );
        tabControl.TabPages.Remove( tabPageAxisSparkLine );
        tabControl.TabPages.Remove( tabPageFormatLineChart );
        tabControl.TabPages.Remove( tabPageFormatChartSparkColumns );
        tabControl.TabPages.Remove( tabPageNormalBandRange );
        tabControl.TabPages.Remove( tabPageFormatReferenceLine );
        tabControl.TabPages.Remove( tabPageFormatWinLoseChart );
        tabControl.TabPages.Remove( tabPageFormatBarAndPieChart );
        tabControl.TabPages.Remove( tabPageDataLabel );
        tabControl.TabPages.Remove( tabPageIcon );
        tabControl.TabPages.Remove( tabPageLineData );
      } else if( chartType_ == ChartType.IconSet ) {
        tabControl.TabPages.Remove( tabPageAxisSparkColumns );
        tabControl.TabPages.Remove( tabPageAxisSparkLine );
        tabControl.TabPages.Remove( tabPageFormatLineChart );
        tabControl.TabPages.Remove( tabPageFormatChartSparkColumns );
        tabControl.TabPages.Remove( tabPageNormalBandRange );
        tabControl.TabPages.Remove( tabPageFormatReferenceLine );
        tabControl.TabPages.Remove( tabPageFormatBarAndPieChart );
        tabControl.TabPages.Remove( tabPageDataLabel );
        tabControl.TabPages.Remove( tabPageBulletGraph );
        tabControl.TabPages.Remove( tabPageReferenceValuesBulletGraph );
        tabControl.TabPages.Remove( tabPageFormatWinLoseChart );
        tabControl.TabPages.Remove( tabPageValueAxis );
        tabControl.TabPages.Remove( tabPageLineData );
      }
      
      // Find the color picker controls and set their color arrays according to the selected excel object model (2003 or 2007)
      foreach( TabPage tabPage in tabControl.TabPages ) {
        foreach( Control control in tabPage.Controls ) {
          if( control is OfficePickers.ColorPicker.MicroChartsColorPickerPerf ) {

            // Set the XL3 color array
            long[] excelColors = new long[ this.excelColors.Length ];
            for( int i = 0; i < this.excelColors.Length; i++ ) {
              excelColors[ i ] = this.excelColors[ i ];
            }
            ( (OfficePickers.ColorPicker.MicroChartsColorPickerPerf)control ).SetExcelColorArray( excelColors );

            // Set the color mode, 2003 or 2007. If 2003 the we dont show the color dialog
            if( this.IsExcel2007 == true ) {
              ( (OfficePickers.ColorPicker.MicroChartsColorPickerPerf)control ).Mode = OfficePickers.ColorPicker.MicroChartsTabbedColorPicker.ModeType.Excel2007;
            } else {
              ( (OfficePickers.ColorPicker.MicroChartsColorPickerPerf)control ).Mode = OfficePickers.ColorPicker.MicroChartsTabbedColorPicker.ModeType.Excel2003;
            }
          }
        }
      }

      // Five icon combos but only four operator combos: WriteIconParameters reads nIcons icons and
      // nIcons - 1 operators by position from these lists. They are filled before ReadParameters
      // runs, and each run of this handler appends to them again.
      comboBoxIconArray.Add( comboBoxIcon1 );
      comboBoxIconArray.Add( comboBoxIcon2 );
      comboBoxIconArray.Add( comboBoxIcon3 );
      comboBoxIconArray.Add( comboBoxIcon4 );
      comboBoxIconArray.Add( comboBoxIcon5 );

      comboBoxOperatorArray.Add( comboBoxOperator1 );
      comboBoxOperatorArray.Add( comboBoxOperator2 );
      comboBoxOperatorArray.Add( comboBoxOperator3 );
      comboBoxOperatorArray.Add( comboBoxOperator4 );

      // Clearing first replaces any designer entries. The loop adds 19 one-character items: for i
      // = 0 the code is 65 + 57344 = 57409, and for i = 18 it is 83 + 57344 = 57427.
      // WriteIconParameters later matches the first character of the chosen item against
      // BraneTia.SparkIconRenderer.IconCodes.
      comboBoxIcon1.Items.Clear();
      // 57344 is 0xE000 which is start of 2007 Windows Private Use Area
      for( int i = 0; i != 19; i++ ) {
        comboBoxIcon1.Items.Add( ((char)('A' + i + 57344)).ToString() );
      }
      comboBoxIcon2.Items.Clear();
      for( int i = 0; i != 19; i++ ) {
        comboBoxIcon2.Items.Add( ((char)('A' + i + 57344)).ToString() );
      }
      comboBoxIcon3.Items.Clear();
      for( int i = 0; i != 19; i++ ) {
        comboBoxIcon3.Items.Add( ((char)('A' + i + 57344)).ToString() );
      }
      comboBoxIcon4.Items.Clear();
      for( int i = 0; i != 19; i++ ) {
        comboBoxIcon4.Items.Add( ((char)('A' + i + 57344)).ToString() );
      }
      comboBoxIcon5.Items.Clear();
      for( int i = 0; i != 19; i++ ) {
        comboBoxIcon5.Items.Add( ((char)('A' + i + 57344)).ToString() );
      }

      // Run once with the control defaults so enabled states are consistent before the saved
      // values are loaded, and again below so they match the values ReadParameters set.
      SetControlDependencies();

      this.Refresh();

      // Load the control settings from formulaParameters        
      ReadParameters();

      // Update the enabled state on controls (yep, again. hm... )
      SetControlDependencies();

      // Set only after ReadParameters and the second SetControlDependencies call, so any code that
      // checks initialized sees false while controls are being filled.
      initialized = true;
      UpdatePreview();

      // Shown only now, after every page has been removed, filled and previewed.
      tabControl.Visible = true;

      // Hack for a bug in NumericTextBox, for some reason, they did not take the image from the Picker
      NumericTextBox.ErrProviderIcon = this.errorProvider.Icon;
    }

    /// <summary>
    /// Copies Util.ExcelColors into ExcelColors element by element, overwriting the entries in
    /// place instead of replacing the array. ExcelColors must be at least as long as
    /// Util.ExcelColors; any extra entries beyond that length are left unchanged.
    /// </summary>
    public void SetExcelDefaultColors() {
      for( int i = 0; i != Util.ExcelColors.Length; i++ ) {
        this.ExcelColors[ i ] = Util.ExcelColors[ i ];
      }
    }

    #endregion
    #region Read and write formulaParameters value to this dialog.

    /// <summary>
    /// Dispatches to the single writer for chartType_; a type matching no branch leaves
    /// formulaParameters untouched. Every writer fills fixed positions, so formulaParameters must
    /// already be long enough for that type's highest index.
    /// </summary>
    private void WriteParameters() {
      if( chartType_ == ChartType.SparkLine || chartType_ == ChartType.Variance ) {
        WriteLineParameters();
      } else if( chartType_ == ChartType.SparkColumn ) {
        WriteColumnsParameters();
      } else if( chartType_ == ChartType.WinLoseLine) {
        WriteWinLoseParameters();
      } else if( chartType_ == ChartType.Pie) {
        WritePieParameters();
      } else if( chartType_ == ChartType.BulletGraph) {
        WriteBulletGraphParameters();
      } else if( chartType_ == ChartType.Stacked ) {
        WriteBarParameters();
      } else if( chartType_ == ChartType.IconSet ) {
        WriteIconParameters();
      }
    }

    /// <summary>
    /// Layout: 0 quoted icon names, 1 quoted operators, 2 icon count, 3 to 6 range values, 7 to 11
    /// range colors, 12 reverse order, 13 quoted label. The range values and all five colors are
    /// written whatever the count is.
    /// </summary>
    private void WriteIconParameters() {
      int nIcons = (int)numericUpDownCountIconRanges.Value;
      formulaParameters[ 2] = nIcons.ToString();
      // Set the formula parameters
      string operators = "";
      // Writes nIcons - 1 operators, one fewer than icons. Example: with nIcons = 3, the loop
      // takes operators 0 and 1, building "op1|op2|", which the Substring below trims to
      // "op1|op2".
      for( int i = 0; i != nIcons - 1; i++ ) {
        operators += comboBoxOperatorArray[i].Text + "|";
      }
      // Cut off the last "|"
      operators = operators.Substring(0, operators.Length -1);
      formulaParameters[ 1] = "\"" + operators + "\"";
      string icons = "";
      // Turns each chosen glyph back into its name by a reverse lookup over the IconCodes pairs. A
      // combo whose first character is not a value in IconCodes adds nothing, so the written list
      // can have fewer names than nIcons.
      for(  int i = 0; i != nIcons; i++ ) {
        if( BraneTia.SparkIconRenderer.IconCodes.ContainsValue( comboBoxIconArray[i].Text[0] ) ) {
          foreach( KeyValuePair< string , char > pair in BraneTia.SparkIconRenderer.IconCodes ) {
            if( comboBoxIconArray[ i ].Text[0] == pair.Value ) {
              icons += pair.Key.ToString() + "|";
              break;
            }
          }
        }
      }
      // Cut off the last "|"
      icons = icons.Substring( 0 , icons.Length - 1 );
      formulaParameters[ 0 ] = "\"" + icons + "\"";
      // Four range-value boxes are written in place of the operators' thresholds, independent of
      // how many icons are selected.
      formulaParameters[ 3] = textBoxRangeValue1.Text;
      formulaParameters[ 4] = textBoxRangeValue2.Text;
      formulaParameters[ 5] = textBoxRangeValue3.Text;
      formulaParameters[ 6] = textBoxRangeValue4.Text;
      formulaParameters[ 7] = microChartsColorPickerIconRange1.SelectedColorIndexLong.ToString();
      formulaParameters[ 8] = microChartsColorPickerIconRange2.SelectedColorIndexLong.ToString();
      formulaParameters[ 9] = microChartsColorPickerIconRange3.SelectedColorIndexLong.ToString();
      formulaParameters[10] = microChartsColorPickerIconRange4.SelectedColorIndexLong.ToString();
      formulaParameters[11] = microChartsColorPickerIconRange5.SelectedColorIndexLong.ToString();
      formulaParameters[12] = textBoxReverseIconOrder.Text;
      formulaParameters[13] = "\"" + textBoxLabel.Text + "\"";
    }

    /// <summary>
    /// Uses a running index, so the write order defines the layout: 0 100% stacked flag, 1 bar
    /// length, 2 to 9 eight colors, 10 data label position, 11 label color, 12 label number format,
    /// 13 font name, 14 font size, 15 show zero bars, 16 axis mode, 17 min, 18 max, 19 units, 20
    /// tick marks, 21 axis number format, 22 label. Inserting or moving a line shifts every later
    /// position.
    /// </summary>
    private void WriteBarParameters() {
      int i = 0;
      formulaParameters[i++] = this.pictureCheckBox100PctStackedBar.Value ? "1" : "0";
      // NumberFormat is used as the format provider, so 12.34 becomes "12.3" with that provider's
      // decimal separator. An unchecked box writes "0" instead of a length.
      if( checkBoxBarWidth.Checked ) {
        formulaParameters[ i ] = String.Format( NumberFormat , "{0:0.0}" , numericUpDownBarLength.Value );
      } else {
        formulaParameters[ i ] = "0";
      }
      // The increment sits outside the if/else so both branches use the same slot.
      i++;
      // The same eight pickers are written at positions 0 to 7 by WritePieParameters, but here
      // they sit at 2 to 9.
      formulaParameters[i++] = Util.ToEmpty( colorPicker1.SelectedColorIndexLong.ToString() );
      formulaParameters[i++] = Util.ToEmpty( colorPicker2.SelectedColorIndexLong.ToString() );
      formulaParameters[i++] = Util.ToEmpty( colorPicker3.SelectedColorIndexLong.ToString() );
      formulaParameters[i++] = Util.ToEmpty( colorPicker4.SelectedColorIndexLong.ToString() );
      formulaParameters[i++] = Util.ToEmpty( colorPicker5.SelectedColorIndexLong.ToString() );
      formulaParameters[i++] = Util.ToEmpty( colorPicker6.SelectedColorIndexLong.ToString() );
      formulaParameters[i++] = Util.ToEmpty( colorPicker7.SelectedColorIndexLong.ToString() );
      formulaParameters[i++] = Util.ToEmpty( colorPicker8.SelectedColorIndexLong.ToString() );
      // Left wins if both are set: left gives "2", right alone "1", neither "0".
      formulaParameters[i++] = pictureCheckBoxDataLabelLeft.Value ? "2" : (pictureCheckBoxDataLabelRight.Value ? "1" : "0" );
      formulaParameters[i++] = colorPickerDataLabel.SelectedColorIndexLong.ToString();
      formulaParameters[i++] = "\"" + textBoxDataLabelFormatString.NumberFormat + "\"";
      formulaParameters[i++] = "\"" + this.dataLabelFontName + "\"";
      formulaParameters[i++] = this.dataLabelFontSize.ToString(); 
      formulaParameters[i++] = checkBoxShowZeroBars.Checked ? "1" : "0";

      // The first checked box in this order wins: High "2", Low "1", High with labels "3", Low
      // with labels "4", none "0". WriteBulletGraphParameters uses the same mapping at index 16.
      if( pictureCheckBoxValueAxisHigh.Value ) {
        formulaParameters[i++] = "2";
      } else if( pictureCheckBoxValueAxisLow.Value ) {
        formulaParameters[i++] = "1";
      } else if( pictureCheckBoxValueAxisHighWithLabels.Value ) {
        formulaParameters[i++] = "3";
      } else if( pictureCheckBoxValueAxisLowWithLabels.Value ) {
        formulaParameters[i++] = "4";
      } else {
        formulaParameters[i++] = "0";
      }

      // A checked box writes an empty string instead of the text, which leaves the slot empty in
      // the formula; the same rule holds for max and units below.
      if( checkBoxValueScaleMin.Checked == false ) {
        formulaParameters[i] = this.textBoxValueScaleMin.Text;
      } else {
        formulaParameters[i] = "";
      }
      i++;

      if( checkBoxValueScaleMax.Checked == false ) {
        formulaParameters[i] = this.textBoxValueScaleMax.Text;
      } else {
        formulaParameters[i] = "";
      }
      i++;

      if( checkBoxValueScaleUnits.Checked == false ) {
        formulaParameters[i] = this.textBoxValueScaleUnits.Text;
      } else {
        formulaParameters[i] = "";
      }
      i++;

      formulaParameters[i++] = this.numericUpDownNumberOfTickMarks.Text;
      formulaParameters[i++] = "\"" + this.textBoxValueAxisNumberFormat.NumberFormat + "\"";
      formulaParameters[i++] = "\"" + textBoxLabel.Text + "\"";
    }

    /// <summary>
    /// Positions are fixed rather than sequential: 0 performance color, 1 qualitative ranges, 2 to
    /// 6 range colors, 7 bar flag, 8 length, 9 and 10 first reference line, 11 and 12 projection,
    /// 13 and 14 second reference line, 15 reverse range order, 16 axis mode, 17 units, 18 tick
    /// marks, 19 axis number format, 20 label.
    /// </summary>
    private void WriteBulletGraphParameters() {
      // The flag is inverted: a checked performance bar box writes "0" and an unchecked one writes
      // "1".
      formulaParameters[7] = pictureCheckBoxPerformanceBar.Value ? "0" : "1";
      if( this.checkBoxBulletGraphLength.Checked ) {
        formulaParameters[ 8 ] = String.Format( NumberFormat, "{0:0.0}", numericUpDownBulletGraphLength.Value );
      } else {
        formulaParameters[ 8 ] = "0";
      }
      formulaParameters[ 2] = Util.ToEmpty( colorPickerColor1BulletGraph.SelectedColorIndexLong.ToString() );
      formulaParameters[ 3] = Util.ToEmpty( colorPickerColor2BulletGraph.SelectedColorIndexLong.ToString() );
      formulaParameters[ 4] = Util.ToEmpty( colorPickerColor3BulletGraph.SelectedColorIndexLong.ToString() );
      formulaParameters[ 5] = Util.ToEmpty( colorPickerColor4BulletGraph.SelectedColorIndexLong.ToString() );
      formulaParameters[ 6] = Util.ToEmpty( colorPickerColor5BulletGraph.SelectedColorIndexLong.ToString() );
      formulaParameters[ 0] = colorPickerPerformanceColor.SelectedColorIndexLong.ToString();

      int nQualRanges = (int)this.numericUpDownCountQualitativeRanges.Value;
      // The six qualitative range boxes and the range text are combined by
      // Util.GetQualRangesParameterString into a single parameter, using ListSeperator and
      // NumberFormat.
      formulaParameters[ 1 ] = Util.GetQualRangesParameterString( nQualRanges ,
        checkBoxBordersRange.Checked ,
        textBoxQualitativeRangesRange.Text ,
        textBoxQualitativeRanges1 ,
        textBoxQualitativeRanges2 ,
        textBoxQualitativeRanges3 ,
        textBoxQualitativeRanges4 ,
        textBoxQualitativeRanges5 ,
        textBoxQualitativeRanges6 ,
        ListSeperator , NumberFormat );

      // "-1" in a color slot marks the line as absent; the reference value at 10 is still written
      // from its text box.
      if( pictureCheckBoxNoReferenceLineBulletGraph.Value ) {
        formulaParameters[ 9 ] = "-1";
      } else {
        formulaParameters[ 9 ] = colorPickerReferenceColorBulletGraph.SelectedColorIndexLong.ToString();
      }
      formulaParameters[10] = this.textBoxReferenceValueBulletGraph.Text;

      if( pictureCheckBoxNoProjection.Value ) {
        formulaParameters[11] = "-1";
      } else {
        formulaParameters[11] = colorPickerProjection.SelectedColorIndexLong.ToString();
      }
      formulaParameters[12] = this.textBoxProjectionValue.Text;

      // The second reference line is dropped when either the no-reference-line box or the
      // single-reference-line box is checked, so a color is written only when neither is.
      if( pictureCheckBoxNoReferenceLineBulletGraph.Value || pictureCheckBoxReferenceLineBulletGraph.Value ) {
        formulaParameters[13] = "-1";
      } else {
        formulaParameters[13] = colorPickerReferenceColorBulletGraph2.SelectedColorIndexLong.ToString();
      }
      formulaParameters[14] = this.textBoxReferenceValueBulletGraph2.Text;
      formulaParameters[15] = this.textBoxReverseRangeOrder.Text;
      
      if( pictureCheckBoxValueAxisHigh.Value ) {
        formulaParameters[ 16 ] = "2";
      } else if( pictureCheckBoxValueAxisLow.Value ) {
        formulaParameters[ 16 ] = "1";
      } else if( pictureCheckBoxValueAxisHighWithLabels.Value ) {
        formulaParameters[ 16 ] = "3";
      } else if( pictureCheckBoxValueAxisLowWithLabels.Value ) {
        formulaParameters[ 16 ] = "4";
      } else {
        formulaParameters[ 16 ] = "0";
      }

      if( checkBoxValueScaleUnits.Checked == false ) {
        formulaParameters[ 17 ] = this.textBoxValueScaleUnits.Text;
      } else {
        formulaParameters[ 17 ] = "";
      }

      formulaParameters[ 18 ] = this.numericUpDownNumberOfTickMarks.Text;
      formulaParameters[ 19 ] = "\"" + this.textBoxValueAxisNumberFormat.NumberFormat + "\"";
      formulaParameters[ 20 ] = "\"" + textBoxLabel.Text + "\"";
    }

    /// <summary>
    /// Only the eight slice colors at 0 to 7 and the quoted label at 8; the bar-only controls
    /// hidden on Load are not written.
    /// </summary>
    private void WritePieParameters() {
      int i = 0;
      formulaParameters[i++] = Util.ToEmpty( colorPicker1.SelectedColorIndexLong.ToString() );
      formulaParameters[i++] = Util.ToEmpty( colorPicker2.SelectedColorIndexLong.ToString() );
      formulaParameters[i++] = Util.ToEmpty( colorPicker3.SelectedColorIndexLong.ToString() );
      formulaParameters[i++] = Util.ToEmpty( colorPicker4.SelectedColorIndexLong.ToString() );
      formulaParameters[i++] = Util.ToEmpty( colorPicker5.SelectedColorIndexLong.ToString() );
      formulaParameters[i++] = Util.ToEmpty( colorPicker6.SelectedColorIndexLong.ToString() );
      formulaParameters[i++] = Util.ToEmpty( colorPicker7.SelectedColorIndexLong.ToString() );
      formulaParameters[i++] = Util.ToEmpty( colorPicker8.SelectedColorIndexLong.ToString() );
      formulaParameters[i++] = "\"" + textBoxLabel.Text + "\"";
    }

    /// <summary>
    /// Three colors for win, lose and tie at 0 to 2, then the quoted label at 3.
    /// </summary>
    private void WriteWinLoseParameters() {
      formulaParameters[ 0 ] = colorPickerWin.SelectedColorIndexLong.ToString();
      formulaParameters[ 1 ] = colorPickerLose.SelectedColorIndexLong.ToString();
      formulaParameters[ 2 ] = colorPickerTie.SelectedColorIndexLong.ToString();

      formulaParameters[ 3 ] = "\"" + textBoxLabel.Text + "\"";
    }

    /// <summary>
    /// Layout: 0 bar color, 1 negative color, 2 axis color or "-1", 3 axis negative color, 4 axis
    /// period, 5 to 8 open, close, low and high colors, 9 reference line color or "-1", 10
    /// reference value, 11 min, 12 max, 13 label, 14 common scale flag.
    /// </summary>
    private void WriteColumnsParameters() {
      formulaParameters[ 0] = colorPickerBarSparkColumns.SelectedColorIndexLong.ToString();
      formulaParameters[ 1] = colorPickerNegativeValues.SelectedColorIndexLong.ToString();
      if( pictureCheckBoxNoAxisSparkColumns.Value ) {
        formulaParameters[ 2] = "-1";
      } else {
        formulaParameters[ 2] = this.colorPickerAxisSparkColumns.SelectedColorIndexLong.ToString();
      }
      formulaParameters[ 3] = this.colorPickerAxisNegativeValuesSparkColumns.SelectedColorIndexLong.ToString();
      // "{0:0}" drops the fraction, so 2.6 becomes "3", formatted through NumberFormat.
      formulaParameters[ 4] = String.Format( NumberFormat , "{0:0}" , numericUpDownAxisPeriodSparkColumns.Value ); 
      formulaParameters[ 5] = colorPickerOpenSparkColumns.SelectedColorIndexLong.ToString();
      formulaParameters[ 6] = colorPickerCloseSparkColumns.SelectedColorIndexLong.ToString();
      formulaParameters[ 7] = colorPickerLowSparkColumns.SelectedColorIndexLong.ToString();
      formulaParameters[ 8] = colorPickerHighSparkColumns.SelectedColorIndexLong.ToString();
      if( pictureCheckBoxNoFormatReferenceLine.Value ) {
        formulaParameters[ 9] = "-1";
      } else { 
        formulaParameters[ 9] = colorPickerReferenceLine.SelectedColorIndexLong.ToString();
      }
      // "@AVG" is written only when the reference line box is checked and the average option is
      // chosen; in every other case, including a hidden line, the text box value is written.
      if( pictureCheckBoxFormatReferenceLine.Value && radioButtonReferenceValueAvg.Checked == true ) {
        formulaParameters[ 10] = "\"@AVG\"";
      } else {
        formulaParameters[ 10] = textBoxReferenceValue.Text;
      }
      if( checkBoxMinimalSparkColumns.Checked == false ) {
        formulaParameters[ 11] = textBoxMinimalSparkColumns.Text;
      } else {
        formulaParameters[ 11] = "";
      }
      if( checkBoxMaximalSparkColumns.Checked == false ) {
        formulaParameters[ 12] = textBoxMaximalSparkColumns.Text;
      } else {
        formulaParameters[ 12] = "";
      }
      formulaParameters[ 13] = "\"" + textBoxLabel.Text + "\"";

      formulaParameters[ 14] = this.checkBoxCommonScaleColumns.Checked ? "1" : "0";
    }

    /// <summary>
    /// Layout: 0 line color, 1 point color, 2 axis or "-1", 3 axis period, 4 draw style, 5 aspect
    /// ratio, 6 to 9 open, close, low and high colors, 10 band color, 11 and 12 bounds, 13 and 14
    /// reference line, 15 min, 16 max, 17 area color, 18 empty point mode, 19 label, 20 common
    /// scale flag.
    /// </summary>
    private void WriteLineParameters() {
      formulaParameters[ 0] = colorPickerLineSparkLine.SelectedColorIndexLong.ToString();
      formulaParameters[ 1] = colorPickerPoint.SelectedColorIndexLong.ToString(); 
      if( pictureCheckBoxNoAxisSparkLine.Value ) {
        formulaParameters[ 2] = "-1";
      } else {
        formulaParameters[ 2] = colorPickerPeriodSparkLine.SelectedColorIndexLong.ToString();
      }
      formulaParameters[ 3] = String.Format( NumberFormat , "{0:0}" , numericUpDownAxisPeriodeSparkLine.Value ); 
      // Line "1", line and points "2", points "0". If none of the three boxes is checked, index 4
      // keeps whatever value it already held.
      if( pictureCheckBoxLine.Value ) {
        formulaParameters[ 4] = 1.ToString();
      } else if( pictureCheckBoxLineAndPoints.Value ) {
        formulaParameters[ 4] = 2.ToString();
      } else  if( pictureCheckBoxPoints.Value ) {
        formulaParameters[ 4] = 0.ToString();
      }
      if( checkBoxAspectRatio.Checked ) {
        formulaParameters[ 5] = String.Format( NumberFormat , "{0:0}" , numericUpDownBoxAspectRatio.Value );
      } else {
        formulaParameters[ 5] = 0.ToString();
      }
      formulaParameters[ 6] = colorPickerOpenSparkLine.SelectedColorIndexLong.ToString();
      formulaParameters[ 7] = colorPickerCloseSparkLine.SelectedColorIndexLong.ToString();
      formulaParameters[ 8] = colorPickerLowSparkLine.SelectedColorIndexLong.ToString();
      formulaParameters[ 9] = colorPickerHighSparkLine.SelectedColorIndexLong.ToString();
      // Area and band share slots 10 and 17: area gives 10 = "-1" and 17 = area color, band gives
      // 10 = band color and 17 = "-1", neither gives both "-1". Area wins if both are checked.
      if( pictureCheckBoxArea.Value ) {
        formulaParameters[ 10] = "-1";
        formulaParameters[ 17] = colorPickerArea.SelectedColorIndexLong.ToString();
      } else if( pictureCheckBoxNormalBandRange.Value ) {
        formulaParameters[ 10] = colorPickerNormalBandRange.SelectedColorIndexLong.ToString();
        formulaParameters[ 17] = "-1";
      } else {
        formulaParameters[ 10] = "-1";
        formulaParameters[ 17] = "-1";
      }
      // In standard deviation mode with the band on, the bounds become quoted expressions, for
      // example a factor of 1.5 gives "@AVG-1.5" and "@AVG+1.5". The factor uses
      // decimal.ToString(), not NumberFormat, so its separator follows the current culture;
      // otherwise the bound text boxes are written.
      if( radioButtonBoundModeStd.Checked && pictureCheckBoxNormalBandRange.Value ) {
        formulaParameters[ 11] = "\"@AVG-" + numericUpDownStdFactor.Value.ToString() + "\"";
      } else {
        formulaParameters[ 11] = textBoxLowerBound.Text;
      }
      if( radioButtonBoundModeStd.Checked && pictureCheckBoxNormalBandRange.Value ) {
        formulaParameters[ 12] = "\"@AVG+" + numericUpDownStdFactor.Value.ToString() + "\"";
      } else {
        formulaParameters[ 12] = textBoxUpperBound.Text;
      }
      if( pictureCheckBoxNoFormatReferenceLine.Value ) {
        formulaParameters[ 13] = "-1";
      } else { 
        formulaParameters[ 13] = colorPickerReferenceLine.SelectedColorIndexLong.ToString();
      }
      if( pictureCheckBoxFormatReferenceLine.Value && radioButtonReferenceValueAvg.Checked == true ) {
        formulaParameters[ 14] = "\"@AVG\"";
      } else {
        formulaParameters[ 14] = textBoxReferenceValue.Text;
      }
      if( checkBoxMinimalSparkLine.Checked == false ) {
        formulaParameters[ 15] = textBoxMinimalSparkLine.Text;
      } else {
        formulaParameters[ 15] = "";
      }
      if( checkBoxMaximalSparkLine.Checked == false ) {
        formulaParameters[ 16] = textBoxMaximalSparkLine.Text;
      } else {
        formulaParameters[ 16] = "";
      }
      // Not plotted "0", interpolated "2", anything else "1".
      if( pictureCheckBoxNotPlotted.Value ) {
        formulaParameters[ 18] = "0";
      } else if( pictureCheckBoxInterpolated.Value ) {
        formulaParameters[ 18] = "2";
      } else {
        formulaParameters[ 18] = "1";
      }
      formulaParameters[ 19] = "\"" + textBoxLabel.Text + "\"";
      formulaParameters[ 20] = this.checkBoxCommonScaleLine.Checked ? "1" : "0";
    }

    /// <summary>
    /// Mirror of WriteParameters with the same chart type set. Called from FormatChartDialog_Load
    /// before initialized is set, so each reader must read the same positions its writer fills.
    /// </summary>
    private void ReadParameters() {
      if( chartType_ == ChartType.SparkLine || chartType_ == ChartType.Variance ) {
        ReadLineParameters();
      } else if( chartType_ == ChartType.SparkColumn ) {
        ReadColumnsParameters();
      } else if( chartType_ == ChartType.WinLoseLine ) {
        ReadWinLoseParameters();
      } else if( chartType_ == ChartType.Stacked ) {
        ReadBarParameters();
      } else if( chartType_ == ChartType.Pie ) {
        ReadPieParameters();
      } else if( chartType_ == ChartType.BulletGraph ) {
        ReadBulletGraphParameters();
      } else if( chartType_ == ChartType.IconSet ) {
        ReadIconParameters();
      }
    }

    #endregion
  }
}
