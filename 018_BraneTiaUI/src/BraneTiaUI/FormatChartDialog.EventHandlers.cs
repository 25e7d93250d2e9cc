/*
 * Keeps the chart format dialog's controls consistent with each other and redraws its preview
 * picture as settings change. SetControlDependencies works out Enabled and Visible for the
 * dependent controls from the current checkbox, radio button and count values, so a handler can
 * call it after any change. Most change handlers call it and then UpdatePreview, which writes the
 * settings through WriteParameters, renders a new bitmap through Util.UpdateChartPreview and swaps
 * it into the preview box. The wizard buttons write the parameters, record which button was
 * pressed and close the dialog with OK. Help requests map the selected tab and chart type to a
 * topic in a compiled help file.
 */
#region using

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using ChartType = BraneTia.SparkRenderer.ChartType;




#endregion

namespace BraneTiaUI
{
    public partial class FormatChartDialog : Form
    {
        #region protected methods, e.g. SetControlDependencies()
        /// <summary>
        /// Recomputes control states section by section from scratch on each call, so the outcome
        /// depends only on the current control values. Several controls are assigned more than
        /// once, and the last assignment in the method is the one that takes effect.
        /// </summary>
        protected void SetControlDependencies()
        {
            // Despite its name, this holds the value that is assigned to Enabled in each section,
            // not its inverse.
            bool disabled;

            // Linien / Punkte
            disabled = !pictureCheckBoxLine.Value;
            labelPointColor.Enabled = disabled;
            colorPickerPoint.Enabled = disabled;

            disabled = !pictureCheckBoxPoints.Value;
            labelLineColor.Enabled = disabled;
            colorPickerLineSparkLine.Enabled = disabled;

            // Normalbereich
            disabled = pictureCheckBoxNormalBandRange.Value;
            // These first assignments for the lower and upper bound controls are overwritten by
            // the second normal band block below, which also takes the bound mode radio buttons
            // into account.
            colorPickerNormalBandRange.Enabled = disabled;

            radioButtonBoundModeStd.Enabled = disabled;
            textBoxLowerBound.Enabled = disabled;
            labelLowerBound.Enabled = disabled;
            buttonLowerBound.Enabled = disabled;
            textBoxUpperBound.Enabled = disabled;
            labelUpperBound.Enabled = disabled;
            buttonUpperBound.Enabled = disabled;
            radioButtonBoundModeCustom.Enabled = disabled;
            labelNormalBandColor.Enabled = disabled;

            // x-Achse - Sparkline
            disabled = !pictureCheckBoxArea.Value;

            // The sparkline axis controls are usable only while pictureCheckBoxArea is off, and
            // the area colour controls below only while it is on, so exactly one of the two groups
            // is enabled.
            pictureCheckBoxAxisSparkLine.Enabled = disabled;
            labelAxisSparkLine.Enabled = disabled;
            labelHintFormatAxisSparkLine.Enabled = disabled;

            // benachbarte Labels
            disabled = pictureCheckBoxArea.Value;
            colorPickerArea.Enabled = disabled;
            labelAreaColor.Enabled = disabled;

            // Normalbereich
            disabled = radioButtonBoundModeStd.Checked || !pictureCheckBoxNormalBandRange.Value;

            // Here disabled is true when the standard mode is chosen or the band is off, so the
            // custom bound inputs are enabled only when the band is on and the custom mode is
            // chosen.
            textBoxLowerBound.Enabled = !disabled;
            labelLowerBound.Enabled = !disabled;
            buttonLowerBound.Enabled = !disabled;
            textBoxUpperBound.Enabled = !disabled;
            labelUpperBound.Enabled = !disabled;
            buttonUpperBound.Enabled = !disabled;
            // The factor is enabled only when the band is on and the standard mode is chosen. With
            // the band on and the standard mode chosen, disabled is true and the control is
            // enabled. With the custom mode chosen it is false, and with the band off the
            // conditional gives false.
            numericUpDownStdFactor.Enabled = !pictureCheckBoxNormalBandRange.Value ? false : disabled;

            // Hilfsachse - Sparkline
            disabled = pictureCheckBoxAxisSparkLine.Value;

            // The helper axis period and colour follow the sparkline axis checkbox directly.
            labelAxisPeriodSparkLine.Enabled = disabled;
            numericUpDownAxisPeriodeSparkLine.Enabled = disabled;
            labelAxisColorSparkLine.Enabled = disabled;
            colorPickerPeriodSparkLine.Enabled = disabled;

            // x-Achse - Balken
            disabled = pictureCheckBoxAxisSparkColumns.Value;

            // The column axis period, the axis colour and the colour for negative values are
            // enabled together whenever the column axis checkbox is on.
            labelAxisPeriodSparkColumns.Enabled = disabled;
            numericUpDownAxisPeriodSparkColumns.Enabled = disabled;
            labelAxisColorSparColumns.Enabled = disabled;
            colorPickerAxisSparkColumns.Enabled = disabled;
            labelColorAxisNegativeValuesSparkColumns.Enabled = disabled;
            colorPickerAxisNegativeValuesSparkColumns.Enabled = disabled;

            // Referenzlinien
            disabled = pictureCheckBoxFormatReferenceLine.Value;

            // Referenzlinie für Sparline
            radioButtonReferenceValueAvg.Enabled = disabled;
            radioButtonReferenceValueCustom.Enabled = disabled;
            labelReferenceLineColor.Enabled = disabled;
            colorPickerReferenceLine.Enabled = disabled;
            labelReferenceValue.Enabled = disabled;
            textBoxReferenceValue.Enabled = disabled;
            buttonReferenceValue.Enabled = disabled;
            labelReferenceValue.Enabled = disabled;

            // The value box and its button need both the reference line and the custom value mode.
            // These assignments overwrite those made a few lines up, so in average mode the value
            // inputs stay disabled even with the line on.
            disabled = radioButtonReferenceValueCustom.Checked && pictureCheckBoxFormatReferenceLine.Value;

            // Referenzlinie für Balken
            textBoxReferenceValue.Enabled = disabled;
            buttonReferenceValue.Enabled = disabled;

            // Min / Max - Balken        
            disabled = !checkBoxMaximalSparkColumns.Checked && !checkBoxCommonScaleColumns.Checked;
            // A bound's text box and button are usable only while its checkbox is unchecked and
            // the common scale is off. For example, checking the maximum checkbox disables
            // textBoxMaximalSparkColumns.
            textBoxMaximalSparkColumns.Enabled = disabled;
            buttonBoxMaximalSparkColumns.Enabled = disabled;

            disabled = !checkBoxMinimalSparkColumns.Checked && !checkBoxCommonScaleColumns.Checked;
            textBoxMinimalSparkColumns.Enabled = disabled;
            buttonBoxMinimalSparkColumns.Enabled = disabled;

            // The common scale checkbox is enabled only when the minimum or maximum checkbox is
            // checked, and turning the common scale on disables both of those checkboxes in turn.
            disabled = checkBoxMaximalSparkColumns.Checked || checkBoxMinimalSparkColumns.Checked;
            checkBoxMinimalSparkColumns.Enabled = !checkBoxCommonScaleColumns.Checked;            
            checkBoxMaximalSparkColumns.Enabled = !checkBoxCommonScaleColumns.Checked;            
            checkBoxCommonScaleColumns.Enabled = disabled;
            
            // Min / Max - Sparkline        
            disabled = !checkBoxMaximalSparkLine.Checked;
            // The sparkline bounds follow the same pattern as the column bounds, but without the
            // common scale condition on the text boxes.
            textBoxMaximalSparkLine.Enabled = disabled;
            buttonBoxMaximalSparkLine.Enabled = disabled;

            disabled = !checkBoxMinimalSparkLine.Checked;
            textBoxMinimalSparkLine.Enabled = disabled;
            buttonBoxMinimalSparkLine.Enabled = disabled;

            disabled = checkBoxMaximalSparkLine.Checked || checkBoxMinimalSparkLine.Checked;
            checkBoxCommonScaleLine.Enabled = disabled;            

            // Datenbeschriftung
            disabled = pictureCheckBoxDataLabelRight.Value || pictureCheckBoxDataLabelLeft.Value;

            // The format string, font and colour controls for data labels are enabled when a label
            // is shown on either side.
            labelFormatString.Enabled = disabled;            
            textBoxDataLabelFormatString.Enabled = disabled;
            labelDataLabelFontLabel.Enabled = disabled;
            labelDataLabelFont.Enabled = disabled;
            buttonDataLabelSelectFont.Enabled = disabled;
            colorPickerDataLabel.Enabled = disabled;
            labelDataLabelColor.Enabled = disabled;
            

            // Strahlenkzüge
            disabled = pictureCheckBoxReferenceLineBulletGraph.Value || pictureCheckBoxReferenceLineBulletGraph2.Value;

            // The shared reference colour and the first value inputs stay enabled if either of the
            // two bullet graph reference lines is on. The second value inputs below depend only on
            // the second line.
            labelReferenceColorBulletGraph.Enabled = disabled;
            colorPickerReferenceColorBulletGraph.Enabled = disabled;
            labelReferenceValueBulletGraph.Enabled = disabled;
            textBoxReferenceValueBulletGraph.Enabled = disabled;
            buttonReferenceValueBulletGraph.Enabled = disabled;

            // The projection colour and value are usable only while the projection checkbox is on.
            disabled = pictureCheckBoxProjection.Value;

            labelProjectionColor.Enabled = disabled;
            colorPickerProjection.Enabled = disabled;
            labelProjectionValue.Enabled = disabled;
            textBoxProjectionValue.Enabled = disabled;
            buttonProjectionValue.Enabled = disabled;

            disabled = pictureCheckBoxReferenceLineBulletGraph2.Value;

            colorPickerReferenceColorBulletGraph2.Enabled = disabled;
            textBoxReferenceValueBulletGraph2.Enabled = disabled;
            buttonReferenceValueBulletGraph2.Enabled = disabled;

            #region Formatierung Stärke Strahlenkranzgrafik
            bool b = false;

            // Every optional range colour picker and boundary text box is hidden first, and the
            // code below shows only the ones the current mode needs.
            colorPickerColor2BulletGraph.Visible = false;
            colorPickerColor3BulletGraph.Visible = false;
            colorPickerColor4BulletGraph.Visible = false;
            colorPickerColor5BulletGraph.Visible = false;
            textBoxQualitativeRanges1.Visible = false;
            textBoxQualitativeRanges2.Visible = false;
            textBoxQualitativeRanges3.Visible = false;
            textBoxQualitativeRanges4.Visible = false;
            textBoxQualitativeRanges5.Visible = false;
            textBoxQualitativeRanges6.Visible = false;

            // The aspect ratio, bar width and bullet graph length boxes each become editable only
            // while their own checkbox is checked.
            b = checkBoxAspectRatio.Checked;
            numericUpDownBoxAspectRatio.Enabled = b;

            b = checkBoxBarWidth.Checked;
            numericUpDownBarLength.Enabled = b;

            b = checkBoxBulletGraphLength.Checked;
            numericUpDownBulletGraphLength.Enabled = b;

            #region Bereiche Strahlenkranzgrag
            b = checkBoxBordersRange.Checked;
            // In borders mode all six range labels and colour pickers 2 to 5 are shown, the
            // boundary text boxes stay hidden, and the range count is locked.
            if (b)
            {
                labelQualitativeRanges1.Visible = true;
                labelQualitativeRanges2.Visible = true;
                labelQualitativeRanges3.Visible = true;
                labelQualitativeRanges4.Visible = true;
                labelQualitativeRanges5.Visible = true;
                labelQualitativeRanges6.Visible = true;

                colorPickerColor2BulletGraph.Visible = true;
                colorPickerColor3BulletGraph.Visible = true;
                colorPickerColor4BulletGraph.Visible = true;
                colorPickerColor5BulletGraph.Visible = true;

                numericUpDownCountQualitativeRanges.Enabled = false;
            }
            else
            {
                labelQualitativeRanges1.Visible = false;
                labelQualitativeRanges2.Visible = false;
                labelQualitativeRanges3.Visible = false;
                labelQualitativeRanges4.Visible = false;
                labelQualitativeRanges5.Visible = false;
                labelQualitativeRanges6.Visible = false;
                numericUpDownCountQualitativeRanges.Enabled = true;

                // With count n the switch shows boundary text boxes 1 to n+1 and colour pickers 2
                // to n. For example, count 3 shows text boxes 1 to 4 and pickers 2 and 3. A count
                // outside 1 to 5 matches no case and leaves them all hidden.
                int countQualitativeRanges = (int)numericUpDownCountQualitativeRanges.Value;

                switch (countQualitativeRanges)
                {
                    case 1:
                        textBoxQualitativeRanges1.Visible = true;
                        textBoxQualitativeRanges2.Visible = true;
                        break;

                    case 2:
                        colorPickerColor2BulletGraph.Visible = true;
                        textBoxQualitativeRanges1.Visible = true;
                        textBoxQualitativeRanges2.Visible = true;
                        textBoxQualitativeRanges3.Visible = true;
                        break;

                    case 3:
                        colorPickerColor2BulletGraph.Visible = true;
                        colorPickerColor3BulletGraph.Visible = true;
                        textBoxQualitativeRanges1.Visible = true;
                        textBoxQualitativeRanges2.Visible = true;
                        textBoxQualitativeRanges3.Visible = true;
                        textBoxQualitativeRanges4.Visible = true;
                        break;

                    case 4:
                        colorPickerColor2BulletGraph.Visible = true;
                        colorPickerColor3BulletGraph.Visible = true;
                        colorPickerColor4BulletGraph.Visible = true;
                        textBoxQualitativeRanges1.Visible = true;
                        textBoxQualitativeRanges2.Visible = true;
                        textBoxQualitativeRanges3.Visible = true;
                        textBoxQualitativeRanges4.Visible = true;
                        textBoxQualitativeRanges5.Visible = true;
                        break;

                    case 5:
                        colorPickerColor2BulletGraph.Visible = true;
                        colorPickerColor3BulletGraph.Visible = true;
                        colorPickerColor4BulletGraph.Visible = true;
                        colorPickerColor5BulletGraph.Visible = true;
                        textBoxQualitativeRanges1.Visible = true;
                        textBoxQualitativeRanges2.Visible = true;
                        textBoxQualitativeRanges3.Visible = true;
                        textBoxQualitativeRanges4.Visible = true;
                        textBoxQualitativeRanges5.Visible = true;
                        textBoxQualitativeRanges6.Visible = true;
                        break;
                }
            }
            #endregion
            #endregion

            #region Formatierung Iconchart Ranges
            // With count n the icon, colour picker and label for ranges 2 to n are shown. The
            // operator, value and button rows, numbered 2 to 4, are shown only up to n-1. For
            // example, count 3 shows icons 2 and 3 but only operator row 2.
            int countIconRange = (int)numericUpDownCountIconRanges.Value;

            comboBoxIcon2.Visible = (countIconRange > 1);
            comboBoxIcon3.Visible = (countIconRange > 2);
            comboBoxIcon4.Visible = (countIconRange > 3);
            comboBoxIcon5.Visible = (countIconRange > 4);

            microChartsColorPickerIconRange2.Visible = (countIconRange > 1);
            microChartsColorPickerIconRange3.Visible = (countIconRange > 2);
            microChartsColorPickerIconRange4.Visible = (countIconRange > 3);
            microChartsColorPickerIconRange5.Visible = (countIconRange > 4);

            labelIconRange2.Visible = (countIconRange > 1);
            labelIconRange3.Visible = (countIconRange > 2);
            labelIconRange4.Visible = (countIconRange > 3);
            labelIconRange5.Visible = (countIconRange > 4);

            comboBoxOperator2.Visible = (countIconRange > 2);
            comboBoxOperator3.Visible = (countIconRange > 3);
            comboBoxOperator4.Visible = (countIconRange > 4);

            textBoxRangeValue2.Visible = (countIconRange > 2);
            textBoxRangeValue3.Visible = (countIconRange > 3);
            textBoxRangeValue4.Visible = (countIconRange > 4);

            buttonRangeValue2.Visible = (countIconRange > 2);
            buttonRangeValue3.Visible = (countIconRange > 3);
            buttonRangeValue4.Visible = (countIconRange > 4);

            // Each icon combo box takes the colour chosen for its range, so the icons are drawn in
            // the colour they will have in the chart.
            comboBoxIcon2.ForeColor = microChartsColorPickerIconRange2.SelectedColor;
            comboBoxIcon1.ForeColor = microChartsColorPickerIconRange1.SelectedColor;
            comboBoxIcon3.ForeColor = microChartsColorPickerIconRange3.SelectedColor;
            comboBoxIcon4.ForeColor = microChartsColorPickerIconRange4.SelectedColor;
            comboBoxIcon5.ForeColor = microChartsColorPickerIconRange5.SelectedColor;

            double dbl;

            // The label for range k+1 restates the condition that comes before it: an operator of
            // ">=" becomes "<" and any other operator becomes "<=". A value that does not parse as
            // a double is shown as "Formula", and " and" is added when a further range follows.
            // For example, ">=" with "10" and count 3 gives "when value < 10 and".
            labelIconRange2.Text = "when value " + (comboBoxOperator1.Text == ">=" ? "<" : "<=")
                       + " " + (double.TryParse(textBoxRangeValue1.Text, out dbl) ? textBoxRangeValue1.Text : "Formula")
                       + (countIconRange > 2 ? " and" : "");
            labelIconRange3.Text = "when value " + (comboBoxOperator2.Text == ">=" ? "<" : "<=")
                       + " " + (double.TryParse(textBoxRangeValue2.Text, out dbl) ? textBoxRangeValue2.Text : "Formula")
                       + (countIconRange > 3 ? " and" : "");
            labelIconRange4.Text = "when value " + (comboBoxOperator3.Text == ">=" ? "<" : "<=")
                       + " " + (double.TryParse(textBoxRangeValue3.Text, out dbl) ? textBoxRangeValue3.Text : "Formula")
                       + (countIconRange > 4 ? " and" : "");
            // The last label has no " and" because at most five ranges exist.
            labelIconRange5.Text = "when value " + (comboBoxOperator4.Text == ">=" ? "<" : "<=")
                                        + " " + (double.TryParse(textBoxRangeValue4.Text, out dbl) ? textBoxRangeValue4.Text : "Formula");
            #endregion

            #region 100% stacked bar chart
            // This runs before the value axis block, which reads the Checked state of the min and
            // max checkboxes. With 100% stacking the checkboxes are cleared and the scale is fixed
            // at 0 to 1, so the scale text boxes are filled in.
            if (pictureCheckBox100PctStackedBar.Value)
            {
                checkBoxValueScaleMin.Checked = false;
                checkBoxValueScaleMax.Checked = false;
                textBoxValueScaleMin.Text = "0";
                textBoxValueScaleMax.Text = "1";
            }
            #endregion // 100% stacked bar chart

            #region x-Achse
            // The tick mark count is editable only while the value axis is shown.
            disabled = !pictureCheckBoxNoValueAxis.Value;

            labelNumberOfTickMarks.Enabled = disabled;
            numericUpDownNumberOfTickMarks.Enabled = disabled;

            // Skalierung y-Achse
            disabled = !pictureCheckBoxNoValueAxis.Value && !pictureCheckBox100PctStackedBar.Value;

            labelValueAxisScale.Enabled = disabled;
            // The automatic min and max checkboxes also need a chart type other than bullet graph
            // and 100% stacking off. The manual text boxes and buttons are enabled only when their
            // checkbox is unchecked.
            checkBoxValueScaleMin.Enabled = disabled && (ChartType != ChartType.BulletGraph) && !pictureCheckBox100PctStackedBar.Value;
            textBoxValueScaleMin.Enabled = disabled && !checkBoxValueScaleMin.Checked && (ChartType != ChartType.BulletGraph);
            buttonValueScaleMin.Enabled = disabled && !checkBoxValueScaleMin.Checked && (ChartType != ChartType.BulletGraph);
            checkBoxValueScaleMax.Enabled = disabled && (ChartType != ChartType.BulletGraph) && !pictureCheckBox100PctStackedBar.Value;
            textBoxValueScaleMax.Enabled = disabled && !checkBoxValueScaleMax.Checked && (ChartType != ChartType.BulletGraph);
            buttonValueScaleMax.Enabled = disabled && !checkBoxValueScaleMax.Checked && (ChartType != ChartType.BulletGraph);

            // Einheiten Datenpunktbeschriftungen
            disabled = !pictureCheckBoxNoValueAxis.Value;

            // The units text box and button are used only while automatic units are off and the
            // value axis is shown.
            checkBoxValueScaleUnits.Enabled = disabled;
            textBoxValueScaleUnits.Enabled = disabled && !checkBoxValueScaleUnits.Checked;
            buttonValueScaleUnits.Enabled = disabled && !checkBoxValueScaleUnits.Checked;

            // Zahlenformat
            disabled = pictureCheckBoxValueAxisLowWithLabels.Value || pictureCheckBoxValueAxisHighWithLabels.Value;

            // The number format applies only when the low or high end of the value axis is shown
            // with labels.
            labelValueAxisNumberFormat.Enabled = disabled;
            textBoxValueAxisNumberFormat.Enabled = disabled;
            #endregion x-Achse

        }

        /// <summary>
        /// Rebuilds the preview from the current settings and replaces the image in
        /// pictureBoxChartPreview.
        /// </summary>
        private void UpdatePreview()
        {
            // Until initialized is set, handlers that fire do not write parameters or render
            // anything.
            if (!initialized)
                return;
            // WriteParameters runs first, and the preview is built from FormulaParameters
            // afterwards.
            WriteParameters();
            Bitmap previewImage = null;

            // aktualisieren der Chart-Vorschau
            if (chartType_ == ChartType.SparkLine || chartType_ == ChartType.SparkArea)
            {
                // Spark line and spark area charts are rendered from nullableValues and the other
                // chart types from Values. chartString_, colorFormatters and chartFont are passed
                // by ref, so the call can replace them.
                Util.UpdateChartPreview(chartType_, FormulaParameters, nullableValues, ref previewImage, ref chartString_, ref colorFormatters, ref chartFont, excelColors, NumberFormat, ListSeperator);
            }
            else
            {
                Util.UpdateChartPreview(chartType_, FormulaParameters, Values, ref previewImage, ref chartString_, ref colorFormatters, ref chartFont, excelColors, NumberFormat, ListSeperator);
            }
            // Vorschauimage setzen
            Image oldImage = pictureBoxChartPreview.Image;
            // The previous image is disposed only after the new one is set and only if it is a
            // different object, so the picture box never keeps a disposed image.
            pictureBoxChartPreview.Image = (Image)previewImage;
            if (oldImage != null && oldImage != pictureBoxChartPreview.Image)
                oldImage.Dispose();
        }

        #endregion protected methods, e.g. SetControlDependencies()

        #region Event-Handler

        /// <summary>
        /// Clicks on picture checkboxes can change which dependent controls apply, so these
        /// handlers recompute the dependencies before redrawing the preview.
        /// </summary>
        private void pictureCheckBoxLineAndPoints_Click(object sender, System.EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        private void pictureCheckBoxCheckBoxNormalBandRange_Click(object sender, System.EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        private void pictureCheckBoxCheckBoxAxisSparkLine_Click(object sender, System.EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        private void pictureCheckBoxAxisSparkColumns_Click(object sender, System.EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        private void pictureCheckBoxNoFormatReferenceLine_Click(object sender, System.EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        private void pictureCheckBoxFormatReferenceLine_Click(object sender, System.EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        private void pictureCheckBoxNoDataLabel_Click(object sender, System.EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        private void pictureCheckBoxDataLabel_Click(object sender, System.EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        /// <summary>
        /// Writes the current control values into the parameters before the dialog closes.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            WriteParameters();
        }

        /// <summary>
        /// Each wizard button writes the parameters and records which button was pressed in
        /// WizarzButtonPressed. Setting DialogResult to OK then closes the modal dialog, so the
        /// caller can read both values.
        /// </summary>
        private void buttonWizardBack_Click(object sender, System.EventArgs e)
        {
            WriteParameters();
            WizarzButtonPressed = WizardButtonType.BACK_BUTTON;
            DialogResult = DialogResult.OK;
        }

        private void buttonWizardNext_Click(object sender, System.EventArgs e)
        {
            WriteParameters();
            WizarzButtonPressed = WizardButtonType.NEXT_BUTTON;
            DialogResult = DialogResult.OK;
        }

        private void buttonWizardFinish_Click(object sender, System.EventArgs e)
        {
            WriteParameters();
            WizarzButtonPressed = WizardButtonType.FINISH_BUTTON;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Shared by the settings controls that have no handler of their own (bar, pie, icon,
        /// win/lose and bullet graph colours, counts, lengths, value axis, missing values).
        /// </summary>
        private void control_SettingChanged(object sender, System.EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        private void checkBoxMinimalSparkColumns_CheckedChanged(object sender, EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        private void checkBoxMaximalSparkColumns_CheckedChanged(object sender, EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        private void checkBoxMinimalSparkLine_CheckedChanged(object sender, EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        private void checkBoxMaximalSparkLine_CheckedChanged(object sender, EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        /// <summary>
        /// Only the enabled states are refreshed here; no new preview is drawn.
        /// </summary>
        private void checkBoxShowDataLabel_CheckedChanged(object sender, EventArgs e)
        {
            SetControlDependencies();
        }

        private void pictureCheckBoxNoReferenceLineBulletGraph_Click(object sender, System.EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        private void pictureCheckBoxReferenceLineBulletGraph_Click(object sender, System.EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        private void pictureCheckBoxNoProjection_Click(object sender, System.EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        private void pictureCheckBoxProjection_Click(object sender, System.EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        private void buttonDataLabelSelectFont_Click(object sender, EventArgs e)
        {
            // Opens the font dialog with the stored label font. If that font cannot be built from
            // dataLabelFontName and dataLabelFontSize, the exception is swallowed and the dialog
            // keeps the font it already had.
            try
            {
                Font font = new Font(dataLabelFontName, (float)dataLabelFontSize, FontStyle.Regular);
                fontDialog.Font = font;
            }
            catch { }
            fontDialog.FontMustExist = true;

            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                dataLabelFontName = fontDialog.Font.Name;
                // The size is rounded to whole points. Math.Round rounds halves to even, so 11.25
                // gives 11 and 10.5 gives 10.
                dataLabelFontSize = Math.Round(fontDialog.Font.Size, 0);
                // The label shows the font as name and size, for example "Arial, 10".
                labelDataLabelFont.Text = dataLabelFontName + ", " + dataLabelFontSize.ToString();
                UpdatePreview();
            }
        }
        #endregion Event-Handler

        /// <summary>
        /// The help button and the F1 help request both show the same help topic.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            CallHelp();
        }

        private void FormatChartDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            CallHelp();
        }

        /// <summary>
        /// Finds the help file and opens the topic for the selected tab, and for some tabs also for
        /// the chart type.
        /// </summary>
        private void CallHelp()
        {
            String helpFile = "";
            // For the Reporting Services dialog the install folder is read from the registry value
            // InstallDir, and the help file path is built under it. If reading the value throws,
            // no help is shown.
            if (DialogType == DialogTypeType.REPORTING_SERVICES_DIALOG)
            {
                try
                {
                    const string keyname2 = "HKEY_LOCAL_MACHINE\\Software\\MeldeTra Systems\\MicroCharts for Reporting Services 2005\\1.0.0\\";
                    helpFile = Convert.ToString(Microsoft.Win32.Registry.GetValue(keyname2, "InstallDir", ""));
                    helpFile = helpFile.Trim() + "help\\MicroChartsforReportingServices2005Help.Chm";
                }
                catch
                {
                    return;
                }
            }
            else
            {
                // For other dialog types the help folder sits next to the running assembly.
                helpFile = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\help\MicroChartsHelp.Chm";
            }

            // The first matching condition decides the topic. Tabs shared by several chart types,
            // such as tabPageLabel and tabPageValueAxis, pick the topic by chartType_. A tab and
            // chart type pair with no match opens no help.
            if (tabControl.SelectedTab.Name == "tabPageFormatLineChart")
                Help.ShowHelp(this, helpFile, "dlgColoredSparkLine1.htm");
            else if (tabControl.SelectedTab.Name == "tabPageIcon")
                Help.ShowHelp(this, helpFile, "dlgColoredSparkIcon1.htm");
            else if (tabControl.SelectedTab.Name == "tabPageLineData")
                Help.ShowHelp(this, helpFile, "dlgColoredSparkLine5.htm");
            else if (tabControl.SelectedTab.Name == "tabPageValueAxis" && chartType_ == ChartType.BarChart)
                Help.ShowHelp(this, helpFile, "dlgColoredSparkBar3.htm");
            else if (tabControl.SelectedTab.Name == "tabPageValueAxis" && chartType_ == ChartType.BulletGraph)
                Help.ShowHelp(this, helpFile, "dlgBulletGraph3.htm");
            else if (tabControl.SelectedTab.Name == "tabPageLabel" && chartType_ == ChartType.SparkLine)
                Help.ShowHelp(this, helpFile, "dlgColoredSparkLine6.htm");
            else if (tabControl.SelectedTab.Name == "tabPageLabel" && chartType_ == ChartType.SparkColumns)
                Help.ShowHelp(this, helpFile, "dlgColoredSparkColumns4.htm");
            else if (tabControl.SelectedTab.Name == "tabPageLabel" && chartType_ == ChartType.WinLoseChart)
                Help.ShowHelp(this, helpFile, "dlgColoredSparkWinLose2.htm");
            else if (tabControl.SelectedTab.Name == "tabPageLabel" && chartType_ == ChartType.BarChart)
                Help.ShowHelp(this, helpFile, "dlgColoredSparkBar4.htm");
            else if (tabControl.SelectedTab.Name == "tabPageLabel" && chartType_ == ChartType.PieChart)
                Help.ShowHelp(this, helpFile, "dlgColoredSparkPie2.htm");
            else if (tabControl.SelectedTab.Name == "tabPageLabel" && chartType_ == ChartType.BulletGraph)
                Help.ShowHelp(this, helpFile, "dlgBulletGraph4.htm");
            else if (tabControl.SelectedTab.Name == "tabPageLabel" && chartType_ == ChartType.IconChart)
                Help.ShowHelp(this, helpFile, "dlgColoredSparkIcon2.htm");
            else if (tabControl.SelectedTab.Name == "tabPageNormalBandRange")
                Help.ShowHelp(this, helpFile, "dlgColoredSparkLine2.htm");
            else if (tabControl.SelectedTab.Name == "tabPageAxisSparkLine")
                Help.ShowHelp(this, helpFile, "dlgColoredSparkLine3.htm");
            else if (tabControl.SelectedTab.Name == "tabPageFormatReferenceLine" && chartType_ == ChartType.SparkLine)
                Help.ShowHelp(this, helpFile, "dlgColoredSparkLine4.htm");
            else if (tabControl.SelectedTab.Name == "tabPageFormatChartSparkColumns")
                Help.ShowHelp(this, helpFile, "dlgColoredSparkColumns1.htm");
            else if (tabControl.SelectedTab.Name == "tabPageAxisSparkColumns")
                Help.ShowHelp(this, helpFile, "dlgColoredSparkColumns2.htm");
            else if (tabControl.SelectedTab.Name == "tabPageFormatReferenceLine" && chartType_ == ChartType.SparkColumns)
                Help.ShowHelp(this, helpFile, "dlgColoredSparkColumns3.htm");
            else if (tabControl.SelectedTab.Name == "tabPageFormatWinLoseChart")
                Help.ShowHelp(this, helpFile, "dlgColoredSparkWinLose1.htm");
            else if (tabControl.SelectedTab.Name == "tabPageFormatBarAndPieChart" && chartType_ == ChartType.BarChart)
                Help.ShowHelp(this, helpFile, "dlgColoredSparkBar1.htm");
            else if (tabControl.SelectedTab.Name == "tabPageDataLabel")
                Help.ShowHelp(this, helpFile, "dlgColoredSparkBar2.htm");
            else if (tabControl.SelectedTab.Name == "tabPageFormatBarAndPieChart" && chartType_ == ChartType.PieChart)
                Help.ShowHelp(this, helpFile, "dlgColoredSparkPie1.htm");
            else if (tabControl.SelectedTab.Name == "tabPageBulletGraph")
                Help.ShowHelp(this, helpFile, "dlgBulletGraph1.htm");
            else if (tabControl.SelectedTab.Name == "tabPageReferenceValuesBulletGraph")
                Help.ShowHelp(this, helpFile, "dlgBulletGraph2.htm");
        }

        /// <summary>
        /// Changing the bound mode or reference value mode changes which value inputs are enabled.
        /// CheckedChanged fires on both radio buttons of a pair, so one switch can run this refresh
        /// twice.
        /// </summary>
        private void radioButtonBoundModeStd_CheckedChanged(object sender, EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        private void radioButtonBoundModeCustom_CheckedChanged(object sender, EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        private void radioButtonReferenceValueAvg_CheckedChanged(object sender, EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        private void radioButtonReferenceValueCustom_CheckedChanged(object sender, EventArgs e)
        {
            SetControlDependencies();
            UpdatePreview();
        }

        /// <summary>
        /// Colour changes do not change any enabled state, so these handlers only redraw the
        /// preview.
        /// </summary>
        private void colorPickerLineSparkLine_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void colorPickerPoint_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void colorPickerLowSparkLine_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void colorPickerHighSparkLine_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void colorPickerOpenSparkLine_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void colorPickerCloseSparkLine_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void colorPickerNormalBandRange_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void numericUpDownStdFactor_ValueChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        /// <summary>
        /// Text changes redraw the preview on every keystroke, including partly typed values.
        /// </summary>
        private void textBoxLowerBound_TextChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void textBoxUpperBound_TextChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void colorPickerPeriodSparkLine_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void textBoxAxisPeriodeSparkLine_TextChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void textBoxScale_TextChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void textBoxMinimalSparkLine_TextChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void textBoxMaximalSparkLine_TextChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void colorPickerBarSparkColumns_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void colorPickerNegativeValues_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void colorPickerLowSparkColumns_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void colorPickerHighSparkColumns_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void colorPickerOpenSparkColumns_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void colorPickerCloseSparkColumns_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void colorPickerAxisSparkColumns_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void textBoxAxisPeriodSparkColumns_TextChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void colorPickerAxisNegativeValuesSparkColumns_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void textBoxMinimalSparkColumns_TextChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        /// <summary>
        /// Like the other bound text boxes, the maximum column value redraws the preview as it is
        /// typed.
        /// </summary>
        private void textBoxMaximalSparkColumns_TextChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

    }

}
