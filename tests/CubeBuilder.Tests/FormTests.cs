/*
 * Drives three editor forms on the shared UI thread, changing their controls as a user would and
 * checking the objects they write back. The connection form gets the fixture's ODBC string, the
 * progress form gets updates from a worker task, and the dimension form is given a name too long,
 * then a valid one. Controls are reached by name through Find.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CubeBuilder;
using Xunit;

namespace CubeBuilder.Tests
{
    [Collection("CubeBuilder")]
    public class FormTests : IClassFixture<SalesSource>
    {
        readonly SalesSource m_source;

        public FormTests(SalesSource source)
        {
            m_source = source;
        }

        /// <summary>
        /// Controls.Find with true searches every nested child; [0] takes the first match and
        /// throws if none has that name, and the cast throws on a different control type.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void ConnectionEditFormTestsOdbcConnectionAndSavesIt()
        {
            UiThread.Run(() =>
            {
                var connectionInfo = new ConnectionInfo { ConnectionName = "sales" };
                using (var form = new ConnectionEditForm(connectionInfo))
                {
                    form.Show();
                    // Casting the enum to an index relies on the combo's items following the order
                    // of the ConnectionTypes values.
                    Find<ComboBox>(form, "comboBoxConnectionType").SelectedIndex = (int)ConnectionTypes.ODBC;
                    Panel frames = Find<Panel>(form, "pnlFrames");
                    Assert.IsType<ODBCConnectionFrame>(frames.Controls[0]);
                    // The ODBC frame's first child holds exactly one TextBox for the connection
                    // string; Single throws otherwise.
                    frames.Controls[0].Controls[0].Controls.OfType<TextBox>().Single().Text = m_source.ConnectionString;

                    // Setting DialogResult to OK before Close makes the form save; the asserts
                    // after the using block show that connectionInfo was updated in place.
                    form.DialogResult = DialogResult.OK;
                    form.Close();

                    Assert.False(form.Visible);
                }
                Assert.Equal(ConnectionTypes.ODBC, connectionInfo.ConnectionType);
                Assert.Equal(m_source.ConnectionString, connectionInfo.ConnectionString);
            });
        }

        [Fact]
        public void BuildProgressFormShowsProgressFromWorkerAndCancelHidesIt()
        {
            UiThread.Run(() =>
            {
                using (var form = new BuildProgressForm())
                {
                    form.Show();
                    // The worker calls the setters from a pool thread. Pumping DoEvents until the
                    // worker completes lets any updates the form posts to its own thread run
                    // before the label and bar are read.
                    Task worker = Task.Run(() => { form.SetMessage("Read Records from Database..."); form.SetProgress(40); });
                    while (!worker.IsCompleted)
                        Application.DoEvents();

                    Assert.Equal("Read Records from Database...", Find<Label>(form, "labelMessage").Text);
                    Assert.Equal(40, Find<Infragistics.Win.UltraWinProgressBar.UltraProgressBar>(form, "ultraProgressBar").Value);

                    Find<Button>(form, "buttonCancel").PerformClick();
                    Assert.False(form.Visible);
                }
            });
        }

        [Fact]
        public void CubeDimensionFormRejectsLongNameAndKeepsParentChildType()
        {
            UiThread.Run(() =>
            {
                var dimension = new CubeDimension("Org", "Org", CubeDimension.eDimensionType.ParentChild);
                using (var form = new CubeDimensionForm { Dimension = dimension })
                {
                    form.Show();
                    var name = Find<Infragistics.Win.UltraWinEditors.UltraTextEditor>(form, "textBoxName");
                    // This name is 25 characters long. Closing with OK must then leave the form
                    // visible and the dimension's name unchanged.
                    name.Text = "A Dimension Name Too Long";
                    form.DialogResult = DialogResult.OK;
                    form.Close();
                    Assert.True(form.Visible);
                    Assert.Equal("Org", dimension.Name);

                    name.Text = "Staff";
                    // Checking Hidden is saved as Visible = false, and the ParentChild type set at
                    // construction must survive the save.
                    Find<CheckBox>(form, "checkBoxHidden").Checked = true;
                    form.DialogResult = DialogResult.OK;
                    form.Close();
                    Assert.False(form.Visible);
                }
                Assert.Equal("Staff", dimension.Name);
                Assert.False(dimension.Visible);
                Assert.Equal(CubeDimension.eDimensionType.ParentChild, dimension.DimensionType);
            });
        }
    }
}
