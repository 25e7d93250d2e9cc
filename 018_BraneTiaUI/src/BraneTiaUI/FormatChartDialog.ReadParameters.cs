/*
 * Loads the saved arguments of a spark-chart formula into the format dialog's controls, one method
 * per chart kind (icons, bullet graph, pie, bar, win/lose, columns, line). Each method reads
 * strings by fixed position from formulaParameters, so the array must reach the highest index that
 * method uses (13 for icons, 20 for bullet graph and line, 22 for bar). Empty or Util.IsNa
 * parameters are turned into default values and default choices. Several controls are shared
 * between chart kinds: textBoxLabel, the value-axis picture boxes, colorPicker1–8, and the
 * reference-line controls. The dialog's NumberFormat and ListSeperator are used when numbers are
 * parsed.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using System.Globalization;

namespace BraneTiaUI
{
	/// <summary>
	/// Format dialog box for a spark chart
	/// </summary>
	public partial class FormatChartDialog : System.Windows.Forms.Form
	{

		/// <summary>
		/// Fills the icon-set controls. The range count, operators and icon codes come from
		/// parameters 0–2, the range limits from 3–6, the five range colours from 7–11, then the
		/// reverse-order text and the label.
		/// </summary>
		private void ReadIconParameters()
		{
			// Every icon and operator combo is first reset to its first item, so a slot that the
			// parameters leave unset does not keep the value from an earlier load.
			foreach(ComboBox cb in comboBoxIconArray)
			{
				cb.SelectedIndex = 0;
			}
			foreach(ComboBox cb in comboBoxOperatorArray)
			{
				cb.SelectedIndex = 0;
			}
			// Ranges
			int i;
			// The range count is clamped to 2..5, and NA counts as 2. For example "1" or an
			// unparsable value (GetInt falls back to 0) gives 2, "3" gives 3, and "7" gives 5.
			if (Util.IsNa(formulaParameters[2])) i = 2;
			else
			{
				i = Util.GetInt(formulaParameters[2], 0, NumberFormat);
				if (i <= 1) i = 2;
				else if (i > 5) i = 5;
			}
			this.numericUpDownCountIconRanges.Value = (decimal) i;
			// Operators
			string s = Util.StripQuotes(formulaParameters[1]);
			// Operators are '|'-separated. For example "<|>=" puts "<" and ">=" in the first two
			// combos and "" in the other two. comboBoxOperatorArray needs at least four entries.
			string[] operands = s.Split('|');
			for (i = 0; i < 4; i++)
			{
				this.comboBoxOperatorArray[i].Text =i <= operands.GetUpperBound(0) ? operands[i] : "";
			}

			string[] strArray = Util.StripQuotes (formulaParameters[0]).Split(new Char [] {'|'});
			// Icon codes are applied only when the split gives at least two pieces. A value with
			// no '|' leaves every icon combo at its first item. At most five pieces are read, and
			// a code not in IconCodes leaves its combo unchanged.
			if (strArray != null && strArray.GetUpperBound(0) > 0)
			{
				for (i = 0; i != 5 && i != strArray.GetUpperBound(0) + 1; ++i)
					if (BraneTia.SparkIconRenderer.IconCodes.ContainsKey (strArray[i]))
						comboBoxIconArray[i].Text = BraneTia.SparkIconRenderer.IconCodes[strArray[i]].ToString();
			}
			this.textBoxRangeValue1.Text = formulaParameters[3];
			this.textBoxRangeValue2.Text = formulaParameters[4];
			this.textBoxRangeValue3.Text = formulaParameters[5];
			this.textBoxRangeValue4.Text = formulaParameters[6];
			// The second argument of Util.ColorIndexFromString is the default index passed for
			// that range.
			this.microChartsColorPickerIconRange1.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[7], 2);
			this.microChartsColorPickerIconRange2.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[8], 22);
			this.microChartsColorPickerIconRange3.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[9], 3);
			this.microChartsColorPickerIconRange4.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[10], 1);
			this.microChartsColorPickerIconRange5.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[11], 1);
			// The reverse-order value is copied as is, without stripping quotes, unlike the label
			// below.
			this.textBoxReverseIconOrder.Text = formulaParameters[12];
			this.textBoxLabel.Text = Util.StripQuotes(formulaParameters[13]);
		}


		/// <summary>
		/// Fills the bullet-graph controls. Parameter 0 is the performance colour and 1 the
		/// qualitative ranges. Parameters 2–6 are range colours, 7 the bar/dot style and 8 the
		/// length. Parameters 9–14 are the two reference lines and the projection, 15 the reverse
		/// order, 16–19 the value axis and 20 the label.
		/// </summary>
		private void ReadBulletGraphParameters()
		{

			// The six range boxes get the dialog's number format before
			// Util.SetQualRangesFromParameterString writes into them further down.
			textBoxQualitativeRanges1.NumberFormatInfo = this.NumberFormat;
			textBoxQualitativeRanges2.NumberFormatInfo = this.NumberFormat;
			textBoxQualitativeRanges3.NumberFormatInfo = this.NumberFormat;
			textBoxQualitativeRanges4.NumberFormatInfo = this.NumberFormat;
			textBoxQualitativeRanges5.NumberFormatInfo = this.NumberFormat;
			textBoxQualitativeRanges6.NumberFormatInfo = this.NumberFormat;

			// The performance marker is a bar when parameter 7 is NA or "0". Any other value
			// selects the dot.
			if (Util.IsNa(formulaParameters[7]) || formulaParameters[7] == "0")
			{
				this.pictureCheckBoxPerformanceBar.Value = true;
				this.pictureCheckBoxPerformanceBar.ResetSiblingControls();
			}
			else
			{
				this.pictureCheckBoxPerformanceDot.Value = true;
				this.pictureCheckBoxPerformanceDot.ResetSiblingControls();
			}
			// The length has three cases. "0" shows 15 with the box unchecked, a non-empty value
			// is shown with the box checked, and empty shows 15 with the box checked.
			if (formulaParameters[8] == "0")
			{
				this.numericUpDownBulletGraphLength.Text = "15";
				this.checkBoxBulletGraphLength.Checked = false;
			}
			else if (!Util.IsEmpty(formulaParameters[8])) 
			{
				this.numericUpDownBulletGraphLength.Text = formulaParameters[8];
				this.checkBoxBulletGraphLength.Checked = true;
			}
			else 
			{
				this.numericUpDownBulletGraphLength.Text = "15";
				this.checkBoxBulletGraphLength.Checked = true;
			}


			this.colorPickerColor1BulletGraph.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[2], 16);
			this.colorPickerColor2BulletGraph.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[3], 48);
			this.colorPickerColor3BulletGraph.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[4], 15);
			this.colorPickerColor4BulletGraph.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[5], 20);
			this.colorPickerColor5BulletGraph.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[6], 21);
			int i;

			// Parses parameter 1 into the range check box and text boxes, using the dialog's
			// number format and list separator. The range count comes back through i and drives
			// the count spinner.
			Util.SetQualRangesFromParameterString(out i, this.checkBoxBordersRange, this.textBoxQualitativeRangesRange, this.textBoxQualitativeRanges1, this.textBoxQualitativeRanges2, this.textBoxQualitativeRanges3, this.textBoxQualitativeRanges4, this.textBoxQualitativeRanges5, this.textBoxQualitativeRanges6, formulaParameters[1], this.NumberFormat, this.ListSeperator);
			this.numericUpDownCountQualitativeRanges.Value = (decimal)i;

			// When the performance colour is NA, the picker falls back to its first list item
			// through the ListControl cast.
			if (!Util.IsNa(formulaParameters[0]))
				colorPickerPerformanceColor.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[0], 1);
			else ((ListControl)colorPickerPerformanceColor).SelectedIndex = 0;
			// A non-NA colour in parameter 9 turns the first reference line on. Otherwise "no
			// line" is selected with colour index 100.
			if (!Util.IsNa(formulaParameters[9]))
			{
				this.pictureCheckBoxReferenceLineBulletGraph.Value = true;
				this.pictureCheckBoxReferenceLineBulletGraph.ResetSiblingControls();
				this.colorPickerReferenceColorBulletGraph.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[9], 1);
			}
			else 
			{
				this.pictureCheckBoxNoReferenceLineBulletGraph.Value = true;
				this.pictureCheckBoxNoReferenceLineBulletGraph.ResetSiblingControls();
				this.textBoxReferenceValueBulletGraph.Text = "1";
				this.colorPickerReferenceColorBulletGraph.SelectedColorIndexLong = 100;
			}
			// Runs after the branch above in both cases, so the reference value text always comes
			// from parameter 10, or "1" when it is empty.
			if (!Util.IsEmpty(formulaParameters[10])) this.textBoxReferenceValueBulletGraph.Text = formulaParameters[10];
			else  this.textBoxReferenceValueBulletGraph.Text = "1";
			// Parameter 11 turns the projection on with its colour. When it is NA, "no projection"
			// is selected and the picker goes to its first item.
			if (!Util.IsNa(formulaParameters[11])) 
			{
				this.pictureCheckBoxProjection.Value = true;
				this.pictureCheckBoxProjection.ResetSiblingControls();
				colorPickerProjection.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[11], 1);
			}
			else
			{
				this.pictureCheckBoxNoProjection.Value = true;
				this.pictureCheckBoxNoProjection.ResetSiblingControls();
				this.textBoxProjectionValue.Text = "";
				((ListControl)colorPickerProjection).SelectedIndex = 0;
			}
			// The projection value is always taken from parameter 12 here, or "0" when it is
			// empty, replacing the "" set above.
			if (!Util.IsEmpty(formulaParameters[12])) this.textBoxProjectionValue.Text = formulaParameters[12];
			else textBoxProjectionValue.Text = "0";
			// The second reference line follows the first. When parameter 13 is NA, only its value
			// and colour index 100 are reset and no picture box is selected.
			if (!Util.IsNa(formulaParameters[13])) 
			{
				this.pictureCheckBoxReferenceLineBulletGraph2.Value = true;
				this.pictureCheckBoxReferenceLineBulletGraph2.ResetSiblingControls();
				this.colorPickerReferenceColorBulletGraph2.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[13], 1);
			}
			else 
			{
				this.textBoxReferenceValueBulletGraph2.Text = "1";
				this.colorPickerReferenceColorBulletGraph2.SelectedColorIndexLong = 100;
			}
			if (!Util.IsEmpty(formulaParameters[14])) this.textBoxReferenceValueBulletGraph2.Text = formulaParameters[14];
			else  this.textBoxReferenceValueBulletGraph2.Text = "1";
			this.textBoxReverseRangeOrder.Text = formulaParameters[15];
			// Value-axis codes: "1" low, "2" high, "3" high with labels, "4" low with labels. Any
			// other value, including empty, selects no axis.
			if (formulaParameters[16] == "4")
			{
				this.pictureCheckBoxValueAxisLowWithLabels.Value = true;
				this.pictureCheckBoxValueAxisLowWithLabels.ResetSiblingControls();
			}
			else if (formulaParameters[16] == "2") 
			{
				this.pictureCheckBoxValueAxisHigh.Value = true;
				this.pictureCheckBoxValueAxisHigh.ResetSiblingControls();
			}
			else if (formulaParameters[16] == "1") 
			{
				this.pictureCheckBoxValueAxisLow.Value = true;
				this.pictureCheckBoxValueAxisLow.ResetSiblingControls();
			}
			else if (formulaParameters[16] == "3") 
			{
				this.pictureCheckBoxValueAxisHighWithLabels.Value = true;
				this.pictureCheckBoxValueAxisHighWithLabels.ResetSiblingControls();
			}
			else
			{
				this.pictureCheckBoxNoValueAxis.Value = true;
				this.pictureCheckBoxNoValueAxis.ResetSiblingControls();
			}

			// The units check box is checked exactly when parameter 17 is empty. A given value
			// unchecks it and fills the text box.
			if (!Util.IsEmpty(formulaParameters[17])) 
			{
				checkBoxValueScaleUnits.Checked = false;
				textBoxValueScaleUnits.Text = formulaParameters[17];
			}
			else 
			{
				checkBoxValueScaleUnits.Checked = true;
				textBoxValueScaleUnits.Text = "";
			}

			// Tick marks default to "0" and the axis number format defaults to "0%" when their
			// parameters are empty.
			if (Util.IsEmpty(formulaParameters[18]))
				this.numericUpDownNumberOfTickMarks.Text = "0";
			else this.numericUpDownNumberOfTickMarks.Text = formulaParameters[18];
			if (Util.IsEmpty(formulaParameters[19]))
				this.textBoxValueAxisNumberFormat.NumberFormat = "0%";
			else this.textBoxValueAxisNumberFormat.NumberFormat = Util.StripQuotes(formulaParameters[19]);
			this.textBoxLabel.Text = Util.StripQuotes(formulaParameters[20]);
		}

		/// <summary>
		/// Eight slice colours from parameters 0–7, each with its own default index, then the label
		/// from 8.
		/// </summary>
		private void ReadPieParameters()
		{
			// Colors
			this.colorPicker1.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[0], 8388708);
			this.colorPicker2.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[1], 16711780);
			this.colorPicker3.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[2], 16737943);
			this.colorPicker4.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[3], 16764157);
			this.colorPicker5.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[4], 12632356);
			this.colorPicker6.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[5], 9869050);
			this.colorPicker7.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[6], 8421604);
			this.colorPicker8.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[7], 3355543);
			this.textBoxLabel.Text = Util.StripQuotes(formulaParameters[8]);
		}


		/// <summary>
		/// Fills the bar controls. Parameter 0 is stacking, 1 the bar width, 2–9 the colours and
		/// 10–15 the data labels and zero bars. Parameters 16–21 are the value axis and scale, and
		/// 22 is the label.
		/// </summary>
		private void ReadBarParameters()
		{
			// 100 % stacked
			if (formulaParameters[0] == "1")
			{
				// "1" selects 100% stacking and sets the scale to 0..1 with both min/max check
				// boxes unchecked. Any other value selects plain stacking.
				this.pictureCheckBox100PctStackedBar.Value = true;
				this.pictureCheckBox100PctStackedBar.ResetSiblingControls();
				this.checkBoxValueScaleMin.Checked = false;
				this.checkBoxValueScaleMax.Checked = false;
				this.textBoxValueScaleMin.Text = "0";
				this.textBoxValueScaleMax.Text = "1";
			}
			else
			{
				this.pictureCheckBoxStackedBar.Value = true;
				this.pictureCheckBoxStackedBar.ResetSiblingControls();
			}
			// Bar Width
			if (formulaParameters[1] == "0")
			{
				// Same three cases as the bullet length: "0" shows 15 unchecked, a value is shown
				// checked, and empty shows 15 checked.
				this.numericUpDownBarLength.Text = "15";
				this.checkBoxBarWidth.Checked = false;
			}
			else if (!Util.IsEmpty(formulaParameters[1])) 
			{
				this.numericUpDownBarLength.Text = formulaParameters[1];
				this.checkBoxBarWidth.Checked = true;
			}
			else 
			{
				this.numericUpDownBarLength.Text = "15";
				this.checkBoxBarWidth.Checked = true;
			}

			// Colors
			this.colorPicker1.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[2], 8388708);
			// Same defaults, in the same order, as the pie colours on the same colorPicker1–8.
			this.colorPicker2.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[3], 16711780);
			this.colorPicker3.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[4], 16737943);
			this.colorPicker4.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[5], 16764157);
			this.colorPicker5.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[6], 12632356);
			this.colorPicker6.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[7], 9869050);
			this.colorPicker7.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[8], 8421604);
			this.colorPicker8.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[9], 3355543);

			// Data Labels
			if (formulaParameters[10] == "1" || formulaParameters[10] == "")
			{
				// Empty or "1" puts data labels on the right and "2" on the left. Any other value
				// selects no data label.
				this.pictureCheckBoxDataLabelRight.Value = true;
				this.pictureCheckBoxDataLabelRight.ResetSiblingControls();
			}
			else if (formulaParameters[10] == "2")
			{
				this.pictureCheckBoxDataLabelLeft.Value = true;
				this.pictureCheckBoxDataLabelLeft.ResetSiblingControls();
			}
			else
			{
				this.pictureCheckBoxNoDataLabel.Value = true;
				this.pictureCheckBoxNoDataLabel.ResetSiblingControls();
			}
			this.colorPickerDataLabel.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[11]);
			// The "0.00" default is chosen before StripQuotes, so only a non-empty parameter is
			// unquoted.
			this.textBoxDataLabelFormatString.NumberFormat = Util.StripQuotes (formulaParameters[12]== "" ? "0.00" : formulaParameters[12]);
			// An empty font name or size leaves dataLabelFontName and dataLabelFontSize as they
			// were.
			if (formulaParameters[13] != "") this.dataLabelFontName = Util.StripQuotes(formulaParameters[13]);
			if (formulaParameters[14] != "") 
			{
				// Double.Parse uses the current culture. Any parse failure is swallowed, leaving
				// the previous size.
				try { this.dataLabelFontSize = Double.Parse(formulaParameters[14]);}
				catch
				{}
			}
			// Zero bars are shown only for the exact string "1".
			this.checkBoxShowZeroBars.Checked = (formulaParameters[15] == "1");
			// Built after both font fields have been updated, so it shows the font that will be
			// used.
			this.labelDataLabelFont.Text = dataLabelFontName + ", " + dataLabelFontSize.ToString();
			// Y Axis
			if (formulaParameters[16] == "4") 
			{
				// Same value-axis codes as in the bullet graph.
				this.pictureCheckBoxValueAxisLowWithLabels.Value = true;
				this.pictureCheckBoxValueAxisLowWithLabels.ResetSiblingControls();
			}
			else if (formulaParameters[16] == "2") 
			{
				this.pictureCheckBoxValueAxisHigh.Value = true;
				this.pictureCheckBoxValueAxisHigh.ResetSiblingControls();
			}
			else if (formulaParameters[16] == "1") 
			{
				this.pictureCheckBoxValueAxisLow.Value = true;
				this.pictureCheckBoxValueAxisLow.ResetSiblingControls();
			}
			else if (formulaParameters[16] == "3") 
			{
				this.pictureCheckBoxValueAxisHighWithLabels.Value = true;
				this.pictureCheckBoxValueAxisHighWithLabels.ResetSiblingControls();
			}
			else 
			{
				this.pictureCheckBoxNoValueAxis.Value = true;
				this.pictureCheckBoxNoValueAxis.ResetSiblingControls();
			}

			// Min, max and units follow one rule: a check box is checked and its text box cleared
			// exactly when the parameter is empty.
			if (!Util.IsEmpty(formulaParameters[17])) 
			{
				checkBoxValueScaleMin.Checked = false;
				textBoxValueScaleMin.Text = formulaParameters[17];
			}
			else
			{
				checkBoxValueScaleMin.Checked = true;
				textBoxValueScaleMin.Text = "";
			}

			if (!Util.IsEmpty(formulaParameters[18])) 
			{
				checkBoxValueScaleMax.Checked = false;
				textBoxValueScaleMax.Text = formulaParameters[18];
			}
			else
			{
				checkBoxValueScaleMax.Checked = true;
				textBoxValueScaleMax.Text = "";
			}
			
			if (!Util.IsEmpty(formulaParameters[19])) 
			{
				checkBoxValueScaleUnits.Checked = false;
				textBoxValueScaleUnits.Text = formulaParameters[19];
			}
			else 
			{
				checkBoxValueScaleUnits.Checked = true;
				textBoxValueScaleUnits.Text = "";
			}

			// Tick marks default to "0" and the axis number format to "0.0" when their parameters
			// are empty.
			if (Util.IsEmpty(formulaParameters[20]))
				this.numericUpDownNumberOfTickMarks.Text = "0";
			else this.numericUpDownNumberOfTickMarks.Text = formulaParameters[20];
			if (Util.IsEmpty(formulaParameters[21]))
				this.textBoxValueAxisNumberFormat.NumberFormat = "0.0";
			else this.textBoxValueAxisNumberFormat.NumberFormat = Util.StripQuotes(formulaParameters[21]);
			this.textBoxLabel.Text = Util.StripQuotes(formulaParameters[22]);
		}

		/// <summary>
		/// Win, lose and tie colours from parameters 0–2, which pass no default index, then the
		/// label from 3.
		/// </summary>
		private void ReadWinLoseParameters()
		{
			colorPickerWin.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[0]);
			colorPickerLose.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[1]);
			colorPickerTie.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[2]);
			textBoxLabel.Text = Util.StripQuotes(formulaParameters[3]);
		}

		/// <summary>
		/// Fills the spark-column controls. Parameters 0–1 are the bar and negative colours, 2–4
		/// the axis, 5–8 the OHLC colours, 9–10 the reference line, 11–12 min/max, 13 the label and
		/// 14 the common scale.
		/// </summary>
		private void ReadColumnsParameters()
		{
			// Colors
			this.colorPickerBarSparkColumns.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[0]);
			this.colorPickerNegativeValues.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[1]);
			// A non-NA parameter 2 turns the axis on with that colour. NA selects "no axis" and
			// puts the picker on its first item.
			if (!Util.IsNa(formulaParameters[2]))
			{
				this.colorPickerAxisSparkColumns.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[2]);
				this.pictureCheckBoxAxisSparkColumns.Value = true;
				this.pictureCheckBoxAxisSparkColumns.ResetSiblingControls();
			}
			else 
			{
				((ListControl)this.colorPickerAxisSparkColumns).SelectedIndex = 0;
				this.pictureCheckBoxNoAxisSparkColumns.Value = true;
				this.pictureCheckBoxNoAxisSparkColumns.ResetSiblingControls();
			}
			this.colorPickerAxisNegativeValuesSparkColumns.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[3]);
			// The axis period defaults to "1" when parameter 4 is empty.
			if (!Util.IsEmpty(formulaParameters[4]))
				this.numericUpDownAxisPeriodSparkColumns.Text = formulaParameters[4];
			else this.numericUpDownAxisPeriodSparkColumns.Text = "1";
			// OHLC
			this.colorPickerOpenSparkColumns.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[5]);
			this.colorPickerCloseSparkColumns.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[6]);
			this.colorPickerLowSparkColumns.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[7]);
			this.colorPickerHighSparkColumns.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[8]);
			// The reference line uses the same on/off rule as the axis. The colour default passed
			// is 1.
			if (!Util.IsNa(formulaParameters[9]))
			{
				this.colorPickerReferenceLine.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[9], 1);
				this.pictureCheckBoxFormatReferenceLine.Value = true;
				this.pictureCheckBoxFormatReferenceLine.ResetSiblingControls();
			}
			else 
			{
				((ListControl)colorPickerReferenceLine).SelectedIndex = 0;
				this.pictureCheckBoxNoFormatReferenceLine.Value = true;
				this.pictureCheckBoxNoFormatReferenceLine.ResetSiblingControls();
			}
			// When the unquoted reference value holds a statistical function, the average option
			// is chosen. Otherwise the custom option is enabled and chosen only when a value is
			// present, and empty falls back to average.
			if (Util.HasStatFunction(Util.StripQuotes(formulaParameters[10])))
				radioButtonReferenceValueAvg.Checked = true;
			else
			{
				radioButtonReferenceValueCustom.Enabled = true;
				if (!Util.IsEmpty(formulaParameters[10]))
				{
					radioButtonReferenceValueCustom.Checked = true;
					this.textBoxReferenceValue.Text = formulaParameters[10];
				}
				else radioButtonReferenceValueAvg.Checked = true;
			}
			// Min/max follow the bar rule: a check box is checked only when the parameter is
			// empty.
			if (!Util.IsEmpty(formulaParameters[11]))
			{
				this.checkBoxMinimalSparkColumns.Checked = false;
				this.textBoxMinimalSparkColumns.Text = formulaParameters[11];
			}
			else 
			{
				this.checkBoxMinimalSparkColumns.Checked = true;
				this.textBoxMinimalSparkColumns.Text = "";
			}
			if (!Util.IsEmpty(formulaParameters[12]))
			{
				this.checkBoxMaximalSparkColumns.Checked = false;
				this.textBoxMaximalSparkColumns.Text = formulaParameters[12];
			}
			else 
			{
				this.checkBoxMaximalSparkColumns.Checked = true;
				this.textBoxMaximalSparkColumns.Text = "";
			}
			textBoxLabel.Text = Util.StripQuotes(formulaParameters[13]);
			// The common scale is on when parameter 14 is empty. Otherwise it is on only for "1".
			if (Util.IsEmpty(formulaParameters[14]))
				checkBoxCommonScaleColumns.Checked = true;
			else checkBoxCommonScaleColumns.Checked = (formulaParameters[14] == "1");
		}

		/// <summary>
		/// Fills the spark-line controls. Parameters are read in this order: 0–9 colours, axis,
		/// style, aspect ratio and OHLC; then 17 area and 10 band; then 11–12 bounds, 13–14
		/// reference, 15–16 min/max, 18 empty values, 19 label and 20 common scale.
		/// </summary>
		private void ReadLineParameters()
		{
			// Colors
			this.colorPickerLineSparkLine.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[0]);
			this.colorPickerPoint.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[1]);
			// The axis uses the same on/off rule as the column chart. Its period defaults to "1".
			if (!Util.IsNa(formulaParameters[2]))
			{
				this.colorPickerPeriodSparkLine.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[2], 1);
				this.pictureCheckBoxAxisSparkLine.Value = true;
				this.pictureCheckBoxAxisSparkLine.ResetSiblingControls();
			}
			else
			{
				((ListControl)this.colorPickerPeriodSparkLine).SelectedIndex = 0;
				this.pictureCheckBoxNoAxisSparkLine.Value = true; 
				this.pictureCheckBoxNoAxisSparkLine.ResetSiblingControls();
			}
			if (!Util.IsEmpty(formulaParameters[3]))
				this.numericUpDownAxisPeriodeSparkLine.Text = formulaParameters[3];
			else this.numericUpDownAxisPeriodeSparkLine.Text = "1";
			// Style codes: "2" line and points, "0" points only. Any other value shows the line
			// alone.
			if (formulaParameters[4] == "2") 
			{
				this.pictureCheckBoxLineAndPoints.Value = true;
				this.pictureCheckBoxLineAndPoints.ResetSiblingControls();
			}
			else if (formulaParameters[4] == "0") 
			{
				this.pictureCheckBoxPoints.Value = true;
				this.pictureCheckBoxPoints.ResetSiblingControls();
			}
			else 
			{
				this.pictureCheckBoxLine.Value = true;
				this.pictureCheckBoxLine.ResetSiblingControls();
			}
			// Aspect ratio
			if (formulaParameters[5] == "0")
			{
				// Aspect ratio: "0" shows 1 unchecked, a value is shown checked, and empty shows 1
				// checked.
				this.checkBoxAspectRatio.Checked = false;
				this.numericUpDownBoxAspectRatio.Text = "1";
			}
			else if (!Util.IsEmpty(formulaParameters[5]))
			{
				this.checkBoxAspectRatio.Checked = true;
				this.numericUpDownBoxAspectRatio.Text = formulaParameters[5];
			}
			else 
			{
				this.checkBoxAspectRatio.Checked = true;
				this.numericUpDownBoxAspectRatio.Text = "1";
			}
			// OHLC
			this.colorPickerOpenSparkLine.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[6]);
			this.colorPickerCloseSparkLine.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[7]);
			this.colorPickerLowSparkLine.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[8]);
			this.colorPickerHighSparkLine.SelectedColorIndexLong = Util.ColorIndexFromString(formulaParameters[9]);
			// The area colour in parameter 17 takes precedence. Parameter 10 selects the normal
			// band only when 17 is NA, and when both are NA neither is shown.
			if (!Util.IsNa(formulaParameters[17]))
			{
				colorPickerArea.SelectedColorIndexLong = Util.ColorIndexFromString( formulaParameters[17], 1);
				this.pictureCheckBoxArea.Value = true;
				this.pictureCheckBoxArea.ResetSiblingControls();
			}
			else if (!Util.IsNa(formulaParameters[10]))
			{
				colorPickerNormalBandRange.SelectedColorIndexLong = Util.ColorIndexFromString( formulaParameters[10], 1);
				this.pictureCheckBoxNormalBandRange.Value = true;
				this.pictureCheckBoxNormalBandRange.ResetSiblingControls();
			}
			else 
			{
				((ListControl)colorPickerNormalBandRange).SelectedIndex = 0;
				this.pictureCheckBoxNoNormalBandRange.Value = true;
				this.pictureCheckBoxNoNormalBandRange.ResetSiblingControls();
			}
			// The bound mode is decided by parameter 12. If it holds a statistical function, the
			// standard-deviation mode is used: the custom bound inputs are disabled and the factor
			// is read from that function.
			if (Util.HasStatFunction(Util.StripQuotes(formulaParameters[12])))
			{
				radioButtonBoundModeStd.Checked = true;
				this.textBoxLowerBound.Enabled = false;
				this.labelLowerBound.Enabled = false;
				this.buttonLowerBound.Enabled = false;

				this.textBoxUpperBound.Enabled = false;
				this.labelUpperBound.Enabled = false;
				this.buttonUpperBound.Enabled = false;
				// The factor comes back boxed and is unboxed to double before the decimal
				// conversion.
				this.numericUpDownStdFactor.Value = (decimal)(double)Util.GetStatFunctionStdFactor(Util.StripQuotes(formulaParameters[12]),null);
			}
			else
			{
				// With no statistical function, custom mode needs a lower bound in parameter 11.
				// An empty lower bound falls back to standard-deviation mode with factor 1.
				this.numericUpDownStdFactor.Enabled = false;
				if (!Util.IsEmpty(formulaParameters[11]))
				{
					radioButtonBoundModeCustom.Checked = true;
					this.textBoxLowerBound.Text = formulaParameters[11];
				}
				else
				{
					this.radioButtonBoundModeStd.Checked = true;
					this.numericUpDownStdFactor.Value = 1;
					this.textBoxLowerBound.Text = "";
				}
				// The upper bound text mirrors parameter 12, or "" when it is empty.
				if (!Util.IsEmpty(formulaParameters[12])) this.textBoxUpperBound.Text = formulaParameters[12];
				else this.textBoxUpperBound.Text = "";
			}

			// The reference line uses the same on/off rule as the column chart.
			if (!Util.IsNa(formulaParameters[13]))
			{
				colorPickerReferenceLine.SelectedColorIndexLong = Util.ColorIndexFromString( formulaParameters[13], 1);
				this.pictureCheckBoxFormatReferenceLine.Value = true;
				this.pictureCheckBoxFormatReferenceLine.ResetSiblingControls();
			}
			else 
			{
				((ListControl)colorPickerReferenceLine).SelectedIndex = 0;
				this.pictureCheckBoxNoFormatReferenceLine.Value = true;
				this.pictureCheckBoxNoFormatReferenceLine.ResetSiblingControls();
			}
			// Custom is selected first, then replaced by average when the parameter is empty. The
			// custom value text is changed only when a value is present.
			if (Util.HasStatFunction(Util.StripQuotes(formulaParameters[14])))
				radioButtonReferenceValueAvg.Checked = true;
			else
			{
				radioButtonReferenceValueCustom.Checked = true;
				if (!Util.IsEmpty(formulaParameters[14]))
				{
					this.textBoxReferenceValue.Text = formulaParameters[14];
				}
				else radioButtonReferenceValueAvg.Checked = true;
			}
			// Min/max follow the same empty-means-checked rule as the other charts.
			if (!Util.IsEmpty(formulaParameters[15]))
			{
				this.checkBoxMinimalSparkLine.Checked = false;
				this.textBoxMinimalSparkLine.Text = formulaParameters[15];
			}
			else 
			{
				this.checkBoxMinimalSparkLine.Checked = true;
				this.textBoxMinimalSparkLine.Text = "";
			}
			if (!Util.IsEmpty(formulaParameters[16]))
			{
				this.checkBoxMaximalSparkLine.Checked = false;
				this.textBoxMaximalSparkLine.Text = formulaParameters[16];
			}
			else 
			{
				this.checkBoxMaximalSparkLine.Checked = true;
				this.textBoxMaximalSparkLine.Text = "";
			}
			// Empty-value codes: "0" not plotted, "2" interpolated. Any other value plots them as
			// zero.
			if (formulaParameters[18] == "0") 
			{
				this.pictureCheckBoxNotPlotted.Value = true;
				this.pictureCheckBoxNotPlotted.ResetSiblingControls();
			}
			else if (formulaParameters[18] == "2") 
			{
				this.pictureCheckBoxInterpolated.Value = true;
				this.pictureCheckBoxInterpolated.ResetSiblingControls();
			}
			else
			{
				this.pictureCheckBoxZero.Value = true;
				this.pictureCheckBoxZero.ResetSiblingControls();
			}
			textBoxLabel.Text = Util.StripQuotes(formulaParameters[19]);
			// Unlike the column chart, an empty parameter 20 leaves the common scale unchecked,
			// because only "1" checks it.
			this.checkBoxCommonScaleLine.Checked = (formulaParameters[20] == "1");
		}
	}
}
