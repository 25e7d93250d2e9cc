/*
 * Drives two chart format dialogs through their private controls, which are read by reflection.
 * EditLegend starts a settings object with the legend border and title off and checks that the
 * dialog's check box shows that. It then turns both on and presses OK or Cancel, and returns the
 * settings so the test can see whether the edits were written back. The borders test clicks the
 * top edge of the preview and checks that the dialog's stored top border and its check box both
 * follow.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace OlapControls.Tests
{
    // The chart format dialogs show their settings object and write edits back on OK only.
    public class ChartDialogTests
    {
        static T Field<T>(object form, string name)
        {
            // GetField looks only for non-public instance fields on the form's own type, so a
            // wrong control name gives null and a NullReferenceException here rather than a failed
            // assert.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        static ChartFormatSetttings EditLegend(string button)
        {
            var settings = new ChartFormatSetttings();
            settings.LegendBorderVisible = false;
            settings.HasLegendTitle = false;
            using (var dialog = new FormatLegend { ChartFormatSetttings = settings })
            {
                dialog.Show();
                Application.DoEvents();
                Assert.False(Field<CheckBox>(dialog, "checkBoxLegendShowBorder").Checked);
                Field<CheckBox>(dialog, "checkBoxLegendShowBorder").Checked = true;
                Field<CheckBox>(dialog, "checkBoxLegendTitle").Checked = true;
                // The button is pressed while the dialog is still open, and the using block then
                // disposes the dialog; the caller only ever sees the settings object.
                Field<Button>(dialog, button).PerformClick();
            }
            return settings;
        }

        [Fact]
        public void FormatLegendWritesTheEditedValuesOnOkOnly()
        {
            ChartFormatSetttings ok = EditLegend("buttonOK");
            Assert.True(ok.LegendBorderVisible);
            Assert.True(ok.HasLegendTitle);

            ChartFormatSetttings cancel = EditLegend("buttonCancel");
            Assert.False(cancel.LegendBorderVisible);
            Assert.False(cancel.HasLegendTitle);
        }

        [Fact]
        public void FormatBordersDialogSetsAPartFromItsPreviewAndCheckBox()
        {
            using (var dialog = new FormatBordersDialog())
            {
                dialog.Show();
                Application.DoEvents();
                Assert.Equal(FormatBordersDialog.SetType.Set, dialog.BorderStyles[(int)FormatBordersDialog.BorderPart.Top].IsSet);
                // clicking the top edge of the preview toggles the top border off
                var preview = Field<FormatBorderControl>(dialog, "borderFormatPreview1");
                preview.GetType().GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(preview, new object[] { new MouseEventArgs(MouseButtons.Left, 1, preview.Width / 2, 10, 0) });
                Assert.Equal(FormatBordersDialog.SetType.NotSet, dialog.BorderStyles[(int)FormatBordersDialog.BorderPart.Top].IsSet);
                Assert.False(Field<PictureCheckBox2>(dialog, "pictureCheckBoxTop").Checked);
            }
        }
    }
}
