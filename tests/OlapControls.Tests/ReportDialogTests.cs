/*
 * Tests that drive WinForms report dialogs the way a user would: the test sets and reads their
 * private controls through reflection, then presses a named button. Run handles dialogs the test
 * creates and shows non-modally. Answer handles dialogs that the code under test opens modally: an
 * Application.Idle handler finds the visible dialog of the requested type and removes itself on
 * the first match. Most tests loop over OK and Cancel and assert that the settings object changes
 * after OK and is left unchanged after Cancel. Click calls a control's protected OnClick, so
 * picture check boxes and buttons react as they would to a mouse click.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using BraneTia;
using BraneTiaUI;
using Xunit;

namespace OlapControls.Tests
{
    // The chart dialogs and the micro-chart wizard (chart type, format chart, colours)
    // show their settings, and write the edits back on OK only.
    public class ReportDialogTests
    {
        /// <summary>
        /// The field is looked up by name among public and non-public instance fields; a wrong name
        /// makes GetField return null, and the call then throws NullReferenceException, which fails
        /// the test.
        /// </summary>
        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>Shows the dialog, lets edit change it and closes it through the named button.</summary>
        static DialogResult Run(Form dialog, Action<Form> edit, string button)
        {
            // The dialog is disposed when the block ends; DialogResult is read inside the block,
            // while the form still exists.
            using (dialog)
            {
                // Show is non-modal, so control comes straight back to the test; DoEvents lets the
                // load handlers run and fill the controls before edit reads them.
                dialog.Show();
                Application.DoEvents();
                edit(dialog);
                Shot(dialog);
                // PerformClick goes through the button's own click handling, so the dialog's OK or
                // Cancel logic runs; DoEvents then processes the messages it posts.
                Field<Button>(dialog, button).PerformClick();
                Application.DoEvents();
                return dialog.DialogResult;
            }
        }

        /// <summary>Answers the next modal dialog of type T once it is up: edit, then the named button.</summary>
        static void Answer<T>(Action<T> edit, string button) where T : Form
        {
            // The handler is declared as null first so that the lambda can refer to itself when it
            // unsubscribes.
            EventHandler answer = null;
            answer = (o, e) =>
            {
                // This runs on every idle event. Forms of other types, and dialogs that are not
                // yet visible, are skipped, so edit only runs once the modal dialog is up.
                foreach (Form f in Application.OpenForms)
                {
                    var dialog = f as T;
                    if (dialog == null || !dialog.Visible) continue;
                    // Unsubscribing before edit and the click ensures that later idle events do
                    // not answer this dialog, or a later one, a second time.
                    Application.Idle -= answer;
                    edit(dialog);
                    Shot(dialog);
                    Field<Button>(dialog, button).PerformClick();
                    return;
                }
            };
            // The handler has to be registered before the call that opens the modal dialog,
            // because ShowDialog blocks the test until the dialog closes; the idle events then
            // fire inside that modal message loop.
            Application.Idle += answer;
        }

        // SHOTS=<dir> saves a screenshot of each dialog (once, to look at them)
        static void Shot(Form form)
        {
            // When the variable is unset, no screenshot is taken.
            string dir = Environment.GetEnvironmentVariable("SHOTS");
            if (dir == null) return;
            // The form is painted and pending messages are processed before the external import
            // command writes <dir>/<form name>.png; WaitForExit keeps the dialog unchanged until
            // the capture is finished.
            form.Refresh();
            Application.DoEvents();
            System.Diagnostics.Process.Start("import", "-window root " + System.IO.Path.Combine(dir, form.Name + ".png")).WaitForExit();
        }

        static string[] LineParameters()
        {
            // Thirty parameters, all empty strings except four. The tests below show that index 19
            // holds the quoted label and index 18 holds the value that the interpolated option
            // changes.
            var p = new string[30];
            for (int i = 0; i < 30; i++) p[i] = "";
            p[0] = "5"; p[4] = "2"; p[18] = "0"; p[19] = "\"Sales\"";
            return p;
        }

        // as its caller (MicroChartsDialogs.FormatChart) does: a copy in, FormulaParameters out on OK
        static string[] FormatLine(string button)
        {
            var p = LineParameters();
            // The dialog receives a clone, so after Cancel the original p comes back untouched;
            // after OK the dialog's own FormulaParameters are returned.
            var dialog = new FormatChartDialog { ChartType = SparkRenderer.ChartType.Line, FormulaParameters = (string[])p.Clone(), NumberFormat = CultureInfo.InvariantCulture.NumberFormat };
            dialog.SetExcelDefaultColors();
            dialog.Values = new double[] { 1, 3, 2, 5, 4 };
            // The null at index 2 is the gap that the test expects the not-plotted option to
            // cover; that option is asserted as checked.
            dialog.NullableValues = new double?[] { 1, 3, null, 5, 4 };
            DialogResult result = Run(dialog, d =>
            {
                Assert.Equal("Sales", Field<TextBox>(d, "textBoxLabel").Text);
                Assert.True(Field<PictureCheckBox>(d, "pictureCheckBoxLineAndPoints").Value);
                Assert.True(Field<PictureCheckBox>(d, "pictureCheckBoxNotPlotted").Value);
                Assert.NotNull(Field<PictureBox>(d, "pictureBoxChartPreview").Image);
                Field<TextBox>(d, "textBoxLabel").Text = "Cost";
                // Clicking the interpolated option is what changes index 18 from "0" to "2" after
                // OK.
                Click(Field<PictureCheckBox>(d, "pictureCheckBoxInterpolated"));
            }, button);
            return result == DialogResult.OK ? dialog.FormulaParameters : p;
        }


        // The micro-chart wizard: chart type and preset, then the OLAP source, then the format
        [Fact]
        public void MicroChartWizardCarriesThePresetIntoTheFormatDialog()
        {
            // In wizard mode the dialog closes through its wizard buttons; Next returns OK and is
            // recorded in WizarzButtonPressed.
            var type = new ChooseChartTypeDialog { DialogType = ChooseChartTypeDialog.DialogTypeType.Wizard, ChartType = SparkRenderer.ChartType.Columns };
            // Clicking the third preset leaves the chart type at Columns and fills Parameters; the
            // test checks only the first entry.
            Assert.Equal(DialogResult.OK, Run(type, d => Click(Field<PictureCheckBox>(d, "pictureCheckBox3")), "buttonWizardNext"));
            Assert.Equal(ChooseChartTypeDialog.WizardButtonType.Next, type.WizarzButtonPressed);
            Assert.Equal(SparkRenderer.ChartType.Columns, type.ChartType);
            Assert.Equal("10040215", type.Parameters[0]);

            var source = new OLAPDataSourceDialog();
            // The source dialog is given a time dimension before it is shown, so its time-series
            // options have something to act on.
            source.AddDimension("Time", "[Time]");
            Run(source, d =>
            {
                Field<NumericUpDown>(d, "numericUpDownNumberOfPeriods").Value = 6;
                Click(Field<PictureCheckBox>(d, "pictureCheckBoxTimeSerieDescendants"));
            }, "buttonWizardNext");
            Assert.Equal(OLAPDataSourceDialog.WizardButtonType.Next, source.WizarzButtonPressed);
            Assert.Equal(OLAPDataSourceDialog.TimeSeriesTypeType.TimeSeriesDescendants, source.TimeSeriesType);
            Assert.Equal(6, source.NumberOfPeriods);

            // The format dialog starts from a clone of the preset's parameters, so its colour
            // picker shows the same value that the preset put at index 0.
            var format = new FormatChartDialog { ChartType = type.ChartType, FormulaParameters = (string[])type.Parameters.Clone(),
                NumberFormat = CultureInfo.InvariantCulture.NumberFormat, DialogType = FormatChartDialog.DialogTypeType.WIZARD_DIALOG, Values = new double[] { 2, -1, 3 } };
            format.SetExcelDefaultColors();
            Assert.Equal(DialogResult.OK, Run(format, d =>
            {
                Assert.True(Field<Panel>(d, "panelWizard").Visible);
                Assert.Equal(10040215, Field<OfficePickers.ColorPicker.MicroChartsColorPickerPerf>(d, "colorPickerBarSparkColumns").SelectedColorIndexLong);
                // Clearing the common scale for columns writes "0" at index 14 on Finish.
                Field<CheckBox>(d, "checkBoxCommonScaleColumns").Checked = false;
            }, "buttonWizardFinish"));
            Assert.Equal(FormatChartDialog.WizardButtonType.FINISH_BUTTON, format.WizarzButtonPressed);
            Assert.Equal("10040215", format.FormulaParameters[0]);
            Assert.Equal("0", format.FormulaParameters[14]);
        }

        /// <summary>
        /// Returns 1 when palette entry 1 differs after the dialog closes, and 0 when it does not;
        /// the entry is set to a known colour first, so the comparison has a fixed start.
        /// </summary>
        static int EditPalette(string button)
        {
            var palette = new ColorPaletteDialog();
            palette.SetExcelColor(1, 0x0000FF);
            int before = palette.GetExcelColor(1);
            Run(palette, d =>
            {
                Field<OfficePickers.ColorPicker.LabledColorPicker>(d, "excelPalette").SelectedIndex = 0;
                // Answer is registered before the modify button is clicked, because that click
                // opens the picker modally and blocks until the picker closes.
                Answer<TamerColorPickerDialog>(picker => picker.ColorPicker.SelectedAbsolutIndex = 3, button);
                Field<Button>(d, "buttonModifyExcelPalette").PerformClick();
            }, "buttonOK");
            // The palette dialog closes with OK both times; only the picker's button varies, so
            // the result shows whether the picker's choice was taken.
            return palette.GetExcelColor(1) == before ? 0 : 1;
        }

        [Fact]
        public void ColorPaletteDialogTakesTheColourPickedInThePickerDialogOnOkOnly()
        {
            Assert.Equal(1, EditPalette("buttonOK"));
            Assert.Equal(0, EditPalette("buttonCancel"));
        }

        // The report's chart dialogs
        [Fact]
        public void FormatAxisDialogWritesTickMarksOnOkOnly()
        {
            foreach (string button in new[] { "buttonOK", "buttonCancel" })
            {
                // The combo's selected index equals the tick-mark enum value; adding one modulo 4
                // always selects a different entry, wrapping from 3 to 0.
                var axis = new AxisSettings(AxisSettings.eAxisType.Value) { CategoryLabelsTimeFormat = "" };
                var scale = new AxisScaleSettings();
                var before = axis.MajorTickMark;
                Run(new FormatAxisDialog { AxisSettings = axis, AxisScaleSettings = scale }, d =>
                {
                    var tick = Field<ComboBox>(d, "comboBoxTickmark");
                    Assert.Equal((int)before, tick.SelectedIndex);
                    tick.SelectedIndex = ((int)before + 1) % 4;
                }, button);
                // The tick mark differs from its start value exactly when OK was pressed.
                Assert.Equal(button == "buttonOK", axis.MajorTickMark != before);
            }
            // a category axis whose label format is not in the list keeps it on OK
            var category = new AxisSettings(AxisSettings.eAxisType.Category) { CategoryLabelsTimeFormat = "dd.MM" };
            // The edit does nothing, so the assertion checks that OK alone does not replace a
            // format that is missing from the list.
            Run(new FormatAxisDialog { AxisSettings = category, AxisScaleSettings = new AxisScaleSettings() }, d => { }, "buttonOK");
            Assert.Equal("dd.MM", category.CategoryLabelsTimeFormat);
        }

        [Fact]
        public void FormatChartAndPlotAreaDialogWritesBordersOnOkOnly()
        {
            foreach (string button in new[] { "buttonOK", "buttonCancel" })
            {
                var settings = new ChartFormatSetttings { PlotAreaBorderVisible = false };
                Run(new FormatChartAndPlotAreaDialog { ChartFormatSetttings = settings }, d =>
                {
                    Assert.False(Field<CheckBox>(d, "checkBoxPlotAreaShowBorder").Checked);
                    Field<CheckBox>(d, "checkBoxPlotAreaShowBorder").Checked = true;
                    // The border colour is set by palette index 5, which is the value the OK
                    // branch expects in PlotAreaBorderColor.
                    Field<ComboBoxColorPicker>(d, "comboBoxColorPickerPlotAreaBorder").SetColor(5);
                }, button);
                Assert.Equal(button == "buttonOK", settings.PlotAreaBorderVisible);
                if (button == "buttonOK") Assert.Equal(5, settings.PlotAreaBorderColor);
            }
        }

        [Fact]
        public void ValueScaleLegendDialogWritesThePaletteOnOkOnly()
        {
            foreach (string button in new[] { "buttonOK", "buttonCancel" })
            {
                var control = new ValueScaleLegendControl();
                control.ValueScaleLegend.Reversed = false;
                // ShowEditColorsDialog opens the dialog modally, so it is answered through Answer;
                // the asserts show that it returns true only after OK.
                Answer<ValueScaleLegendDialogBox>(d =>
                {
                    // The palette combo's selected index equals the legend's palette enum value.
                    Assert.Equal((int)control.ValueScaleLegend.Palette, Field<ComboBox>(d, "comboBoxPalette").SelectedIndex);
                    Field<CheckBox>(d, "checkBoxReversed").Checked = true;
                }, button);
                Assert.Equal(button == "buttonOK", control.ShowEditColorsDialog());
                Assert.Equal(button == "buttonOK", control.ValueScaleLegend.Reversed);
            }
        }

        [Fact]
        public void ChartPickerDialogReturnsTheCheckedChartAndRelation()
        {
            using (var picker = new ChartPickerDialog { SelectedChartOnInit = ChartType.Column })
            {
                // Registered before ShowDialog. Inside the dialog, checking time series disables
                // the Column cell, so the test picks Line instead.
                Answer<ChartPickerDialog>(d =>
                {
                    Assert.Equal(ChartType.Column, d.SelectedChart);
                    // a time series leaves only the line charts to choose from
                    Field<ExtendedCheckBox>(d, "chkTimeSeries").Checked = true;
                    Assert.False(Field<GraphicalPicker>(d, "chartPicker").Cells[((int)ChartType.Column).ToString()].Enabled);
                    d.SelectChart(ChartType.Line);
                }, "buttonOK");
                Assert.Equal(DialogResult.OK, picker.ShowDialog());
                Assert.Equal(ChartType.Line, picker.SelectedChart);
                Assert.True(picker.IsTimeSeriesChart);
            }
        }

        [Fact]
        public void ChartDefaultsDialogStoresTheDefaultColoursOnOkOnly()
        {
            // UserSettings.Instance is shared across tests; the saved fill is put back in finally,
            // even when an assertion fails.
            int saved = UserSettings.Instance.PlotAreaFill;
            try
            {
                foreach (string button in new[] { "_btnOK", "_btnCancel" })
                {
                    // The fill is reset on every pass, so the Cancel pass is compared with 2
                    // rather than with the 7 left by OK.
                    UserSettings.Instance.PlotAreaFill = 2;
                    Run(new ChartDefaultsDialog(), d =>
                    {
                        var objects = Field<EmbeddedNonDataChartObjects>(d, "_embeddedNonDataChartObjects");
                        Assert.Equal(2, objects.GetColorIndex(NonDataObjectColor.PlotAreaFill));
                        // SetColor takes both the palette colour at index 7 and the index 7
                        // itself; PlotAreaFill is expected to store the index.
                        objects.SetColor(NonDataObjectColor.PlotAreaFill, ColorPalette.Instance.GetColorAtIndex(7), 7);
                    }, button);
                    Assert.Equal(button == "_btnOK" ? 7 : 2, UserSettings.Instance.PlotAreaFill);
                }
            }
            finally
            {
                UserSettings.Instance.PlotAreaFill = saved;
            }
        }

        // The MDX editor box colours keywords and comments (RTF) and keeps the plain text
        [Fact]
        public void MdxEditorColoursKeywordsAndComments()
        {
            using (var editor = new MdxEditor { Expression = "SELECT {} ON COLUMNS FROM [Sales] // all" })
            {
                editor.Show();
                Application.DoEvents();
                var box = Field<SyntaxColoringRichEditBoxMDX>(editor, "editor");
                // These assertions check that two specific colour entries appear in the generated
                // RTF.
                Assert.Contains(@"\red23\green87\blue157", box.Rtf);
                Assert.Contains(@"\red60\green150\blue26", box.Rtf);
                // TrimEnd drops the trailing newlines the box may append, so only the text itself
                // is compared.
                Assert.Equal("SELECT {} ON COLUMNS FROM [Sales] // all", editor.Expression.TrimEnd('\n'));
            }
        }

        // Comment and indent act on the selected lines (or the caret's line) and add no line
        [Fact]
        public void MdxEditorCommentsAndIndentsTheSelectedLines()
        {
            using (var editor = new MdxEditor { Expression = "a\nb" })
            {
                editor.Show();
                var box = Field<SyntaxColoringRichEditBoxMDX>(editor, "editor");
                // Adding and removing text act on every line in the selection: "//" is put in
                // front of both lines, then stripped again.
                box.SelectAll();
                box.AddTextToSelection("//");
                Assert.Equal("//a\n//b", box.Text);
                box.SelectAll();
                box.RemoveTextFromSelection("//");
                Assert.Equal("a\nb", box.Text);
                // Index 2 is the start of the second line, just after "a\n"; with an empty
                // selection, only the caret's line gets the tab.
                box.Select(2, 0);
                box.AddTextToSelection("\t");
                Assert.Equal("a\n\tb", box.Text);
            }
        }

        [Fact]
        public void FormatSeriesDialogWritesTheSeriesOnOkOnly()
        {
            foreach (string button in new[] { "buttonOK", "buttonCancel" })
            {
                var series = new SerializableDictionary<string, SeriesFormatSettings>();
                series.Add("Sales", new SeriesFormatSettings(ChartType.Line, 0));
                // The colour is read before the dialog runs, so the Cancel pass can be compared
                // with it.
                int before = series["Sales"].LineColor;
                var dialog = new FormatSeriesDialog { ChartFormatSetttings = new ChartFormatSetttings(), SeriesFormatSettingsList = series };
                Run(dialog, d =>
                {
                    var control = Field<FormatSeriesControl>(d, "formatSeriesControl");
                    // The line colour picker belongs to the nested FormatSeriesControl, so it is
                    // read through reflection on that control, not on the dialog.
                    Field<ComboBoxColorPicker>(control, "comboBoxColorPickerLineLine").SetColor(5);
                }, button);
                // The dialog's list is read back: after OK it holds colour 5, after Cancel the
                // original colour.
                Assert.Equal(button == "buttonOK" ? 5 : before, dialog.SeriesFormatSettingsList["Sales"].LineColor);
            }
        }

        // The wizard's source step of the report: the micro chart's categories are the last periods of a time hierarchy
        [Fact]
        public void EditMicroChartSourceDataDialogSetsTheLastPeriodsOnOkOnly()
        {
            using (var cube = new SalesCube())
            using (var connection = cube.Open())
            {
                foreach (string button in new[] { "buttonOK", "buttonCancel" })
                {
                    var func = new MdMemberFunctionMicroChart { ChartType = (int)SparkRenderer.ChartType.Columns, ChartCaption = "Amount" };
                    // Registered before EditDatasource, which opens the dialog modally; func is
                    // passed by ref, so it is read again only after the call returns.
                    Answer<EditMicroChartSourceDataDialog>(d =>
                    {
                        Field<CheckBox>(d, "checkBoxCategoriesHierachy").Checked = true;
                        Field<TextBox>(d, "textBoxName").Text = "Trend";
                        Click(Field<PictureCheckBox>(d, "pictureCheckBoxSelectLastPeriods"));
                        Field<NumericUpDown>(d, "numericUpDownNumberOfPeriods").Value = 2;
                    }, button);
                    Assert.Equal(button == "buttonOK", MicroChartsDialogs.EditDatasource(ref func, connection, "Sales", null));
                    Assert.Equal(button == "buttonOK" ? "Trend" : "Amount", func.ChartCaption);
                    if (button == "buttonOK")
                        Assert.Equal(2, ((MdMemberFunctionLastPeriods)func.MemberBrowserSettingsCategories.SelectedMemberFunctions[0]).PeriodsCount);
                }
            }
        }

        [Fact]
        public void FormatTableDialogWritesTheTableFormatOnOkOnly()
        {
            foreach (string button in new[] { "buttonOK", "buttonCancel" })
            {
                // BandedRows true shows as index 1 in the combo; choosing index 2 turns on
                // BandedColumns, but only after OK.
                var settings = new PivotTableControlSettings { BandedRows = true };
                settings.TableFormatSetttings.FormatNonLeafRowMembersBold = false;
                Run(new FormatTableDialog { PivotTableControlSettings = settings }, d =>
                {
                    Assert.Equal(1, Field<ComboBox>(d, "comboBoxBandedRowsAndColumns").SelectedIndex);
                    Field<ComboBox>(d, "comboBoxBandedRowsAndColumns").SelectedIndex = 2;
                    Field<CheckBox>(d, "checkBoxFormatNonLeafRowMembersBold").Checked = true;
                }, button);
                Assert.Equal(button == "buttonOK", settings.BandedColumns);
                Assert.Equal(button == "buttonOK", settings.TableFormatSetttings.FormatNonLeafRowMembersBold);
            }
        }

        [Fact]
        public void FormatTableDialogResetKeepsOtherTabsEditsAndCancelUndoesIt()
        {
            foreach (string button in new[] { "buttonOK", "buttonCancel" })
            {
                var settings = new PivotTableControlSettings();
                settings.TableFormatSetttings.GridLineColor = 3;
                settings.TableFormatSetttings.FormatNonLeafRowMembersBold = false;
                Run(new FormatTableDialog { PivotTableControlSettings = settings }, d =>
                {
                    Field<CheckBox>(d, "checkBoxFormatNonLeafRowMembersBold").Checked = true;
                    // Reset acts on the table tab. After OK the grid line colour is 15 while the
                    // bold option, edited beforehand, stays on; after Cancel both keep their start
                    // values.
                    Click(Field<Button>(d, "buttonResetTable"));
                }, button);
                Assert.Equal(button == "buttonOK" ? 15 : 3, settings.TableFormatSetttings.GridLineColor);
                Assert.Equal(button == "buttonOK", settings.TableFormatSetttings.FormatNonLeafRowMembersBold);
            }
        }

        [Fact]
        public void PivotTableOptionsDialogWritesTheOptionsOnOkOnly()
        {
            foreach (string button in new[] { "buttonOK", "buttonCancel" })
            {
                // VisualTotals false shows as the Off option checked; clicking On turns
                // VisualTotals on after OK.
                var settings = new PivotTableControlSettings { LongName = "Sales", VisualTotals = false };
                Run(new PivotTableOptionsDialog { OlapBrowserControlSettings = settings, IsExcelPivotTable = false }, d =>
                {
                    Assert.Equal("Sales", Field<TextBox>(d, "textBoxName").Text);
                    Assert.True(Field<PictureCheckBox>(d, "pictureCheckBoxVisualTotalsOff").Value);
                    Field<TextBox>(d, "textBoxName").Text = "Costs";
                    Click(Field<PictureCheckBox>(d, "pictureCheckBoxVisualTotalsOn"));
                }, button);
                Assert.Equal(button == "buttonOK" ? "Costs" : "Sales", settings.LongName);
                Assert.Equal(button == "buttonOK", settings.VisualTotals);
            }
        }

        // OK is refused until a dimension is on the categories; then the caller reads the picked chart type
        [Fact]
        public void EditChartTableDialogReturnsThePickedChartTypeOnceCategoriesArePlaced()
        {
            using (var cube = new SalesCube())
            using (var connection = cube.Open())
            using (var dialog = new EditChartTableDialog { Connection = connection, CubeName = "Sales" })
            {
                dialog.Settings = new PivotTableControlSettings { CubeName = "Sales", ChartType = ChartType.Column };
                Answer<EditChartTableDialog>(d =>
                {
                    var picker = Field<GraphicalPicker>(d, "chartPicker");
                    Assert.True(picker.Cells[((int)ChartType.Column).ToString()].Checked);
                    picker.Cells[((int)ChartType.Bar).ToString()].Checked = true;
                    // The first OK with nothing on the categories is refused: the error provider
                    // holds a message for the pivot control and the dialog stays open. Adding Time
                    // to the categories then lets the Answer's own OK close it.
                    d.buttonOK.PerformClick();
                    Application.DoEvents();
                    Assert.NotEqual("", Field<ErrorProvider>(d, "errorProvider1").GetError(d.pivotTableControl));
                    var time = new MemberBrowserSettings { Hierarchy = new MdHierarchy { UniqueName = "[Time]", Origin = MdHierarchy.eHierarchyOrigin.UserDefined } };
                    d.pivotTableControl.buttonListBoxCategories.Items.Add(time);
                }, "buttonOK");
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                // The chart type is read back by parsing SettingsString, so it also checks that
                // the picked type survives serialisation.
                Assert.Equal(ChartType.Bar, PivotTableControlSettings.GetSettigsFromString(dialog.SettingsString).ChartType);
            }
        }

        static void Click(Control c)
        {
            // OnClick is protected, so it is called through reflection with EventArgs.Empty; a
            // control type without it would make GetMethod return null and the call throw.
            c.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void FormatChartDialogWritesTheFormulaParametersOnOkOnly()
        {
            string[] ok = FormatLine("buttonOK");
            // Index 19 keeps the label's quotes, and index 4 is unchanged by the edit.
            Assert.Equal("\"Cost\"", ok[19]);
            Assert.Equal("2", ok[18]);   // interpolated
            Assert.Equal("2", ok[4]);

            string[] cancel = FormatLine("buttonCancel");
            // After Cancel, FormatLine returns the original array, so both edited entries keep
            // their start values.
            Assert.Equal("\"Sales\"", cancel[19]);
            Assert.Equal("0", cancel[18]);
        }
    }
}
