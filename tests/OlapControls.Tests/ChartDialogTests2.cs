using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BraneTia;
using BraneTiaUI;
using Xunit;

namespace OlapControls.Tests
{
    // D11: the micro-chart wizard's dialogs (chart type, format chart, colours) show their values and write edits back on OK only.
    public class ChartDialogTests2
    {
        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        static void Shot(Form form, string name)
        {
            string dir = Environment.GetEnvironmentVariable("SHOTS");
            if (dir == null) return;
            form.Refresh();
            Application.DoEvents();
            System.Diagnostics.Process.Start("import", "-window root " + System.IO.Path.Combine(dir, name + ".png")).WaitForExit();
        }

        [Fact]
        public void FormatChartDialogLine()
        {
            var p = new string[30];
            for (int i = 0; i < 30; i++) p[i] = "";
            p[0] = "5"; p[4] = "2"; p[18] = "0"; p[19] = "\"Sales\"";
            using (var dialog = new FormatChartDialog { ChartType = SparkRenderer.ChartType.Line, FormulaParameters = p, NumberFormat = System.Globalization.CultureInfo.InvariantCulture.NumberFormat })
            {
                dialog.SetExcelDefaultColors();
                dialog.Values = new double[] { 1, 3, 2, 5, 4 };
                dialog.NullableValues = new double?[] { 1, 3, null, 5, 4 };
                dialog.Show();
                Application.DoEvents();
                Shot(dialog, "fcd_line");
                Assert.Equal("Sales", Field<TextBox>(dialog, "textBoxLabel").Text);
                Assert.True(Field<OlapControls.PictureCheckBox>(dialog, "pictureCheckBoxLineAndPoints").Value);
                Field<TextBox>(dialog, "textBoxLabel").Text = "Cost";
                Field<Button>(dialog, "buttonOK").PerformClick();
                Assert.Equal("\"Cost\"", p[19]);
                Assert.Equal("2", p[4]);
            }
        }
    }
}
