/*
 * These tests drive the cube designer through a Designer helper inside Ui.Run. A test creates a
 * Designer and often opens a project on the Sales connection with NewProject. It waits with Pump
 * until the project has measures, then clicks named menu items and toolbar buttons and checks
 * controls, the project objects and the files written. A dialog is answered by a handler
 * registered before the click that opens it. AnswerMessageBox returns a function that tells
 * whether a message box was answered, so it can prove that a box came or that none did. Node and
 * Ink are shared helpers: one walks the structure tree by text, the other measures how a control
 * draws.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CubeBuilder;
using Xunit;

namespace JaldeRix.Tests
{
    /// <summary>Rules and error paths the designer's jobs rest on.</summary>
    public class DesignerRuleTests
    {
        /// <summary>
        /// The four columns become the fields of each new project; the tests later look up Region,
        /// Product and Amount by these exact names.
        /// </summary>
        private const string SalesQuery = "SELECT Region, Product, Amount, Qty FROM Sales";

        /// <summary>
        /// Opens a new project on the named connection with the given SQL. The empty-SQL case is
        /// used to start a project with no query. The connection must already be registered, which
        /// is why callers run SalesSource.Connection or add the Broken connection first.
        /// </summary>
        private static void NewProject(Designer designer, string connectionName, string sql = SalesQuery)
        {
            // The handler is registered before the menu click at the end, because that click is
            // what opens the dialog the handler fills in.
            Designer.Answer<CreateNewProjectForm>(form =>
            {
                ComboBox connections = (ComboBox)Designer.Member(form, "comboBoxConnection");
                // The items are ConnectionInfo objects, so the match is on ConnectionName; First
                // throws InvalidOperationException when no connection has that name.
                connections.SelectedItem = connections.Items.Cast<ConnectionInfo>().First(c => c.ConnectionName == connectionName);
                ((TextBox)Designer.Member(form, "textBoxSQL")).Text = sql;
                Designer.Ok(form);
            });
            designer.Click("newCubeProjectToolStripMenuItem");
        }

        /// <summary>
        /// Walks down from the tree's first root, taking at each step the first child whose text
        /// equals the next path element. An empty path returns the root itself, and a missing text
        /// throws. With duplicate texts, the first child wins. For example, ("Dimensions",
        /// "Region", "Region") reaches the Region level node, whose Tag is cast to CubeLevel below.
        /// </summary>
        private static TreeNode Node(Designer designer, params string[] path)
        {
            TreeNode node = designer.Get<TreeView>("treeViewCubeStructure").Nodes[0];
            foreach (string text in path)
                node = node.Nodes.Cast<TreeNode>().First(n => n.Text == text);
            return node;
        }

        [Fact]
        public void NewProjectStartsWithoutTheClosedProjectsCalculations()
        {
            Ui.Run(() =>
            {
                SalesSource.Connection();
                using (Designer designer = new Designer())
                {
                    NewProject(designer, "Sales");
                    // Measures appear once the project's query has been read, so later steps see a
                    // loaded project.
                    Designer.Pump(() => designer.Form.CubeProject.CubeMeasuresList.Count > 0);
                    Infragistics.Win.UltraWinTabControl.UltraTabControl tabs = designer.Get<Infragistics.Win.UltraWinTabControl.UltraTabControl>("ultraTabDesigner");
                    // Tab index 2 holds the calculations list; a new calculated member is added
                    // there and selected, and the calculations list must be empty in the new
                    // project.
                    tabs.Tabs[2].Selected = true;
                    designer.Click("toolStripButtonNewCalculatedMember");
                    designer.Get<ListView>("listViewCalculations").Items[0].Selected = true;
                    tabs.Tabs[3].Selected = true;

                    // a project without SQL, started from the Cube Browser tab: the selected calculation was selected again in the empty list
                    Func<bool> error = Designer.AnswerMessageBox("OK");
                    NewProject(designer, "Sales", "");
                    // False means no message box came while the empty project was opened.
                    Assert.False(error());
                    Assert.Empty(designer.Get<ListView>("listViewCalculations").Items);
                }
            });
        }

        [Fact]
        public void ParentMemberCheckBoxShowsItsWholeLabel()
        {
            Ui.Run(() =>
            {
                using (Designer designer = new Designer())
                {
                    CheckBox box = designer.Get<CheckBox>("checkBoxCalculatedMemberParentMember");
                    // The box must end at or left of the member-tree drop-down, so the two do not
                    // overlap.
                    Assert.True(box.Right <= designer.Get<Control>("dropDownMemberTree").Left);
                    // If the label were clipped at the current width, doubling the width would
                    // reveal more dark pixels; an equal count shows the whole label already fits.
                    int shown = Ink(box);
                    box.Width *= 2;
                    Assert.Equal(Ink(box), shown);
                }
            });
        }

        /// <summary>The dark pixels of a control as it is drawn.</summary>
        private static int Ink(Control control)
        {
            // The bitmap has the control's size, so a control of zero width or height makes the
            // Bitmap constructor throw.
            using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                // Each index i maps to the pixel (i % width, i / width); with width 100, i = 250
                // is pixel (50, 2). Pixels with brightness below 0.5 count as ink.
                return Enumerable.Range(0, bitmap.Width * bitmap.Height).Count(i => bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width).GetBrightness() < 0.5f);
            }
        }

        [Fact]
        public void RecentFilesPutTheLastFileFirstWithoutDuplicates()
        {
            Ui.Run(() =>
            {
                SalesSource.Connection();
                // Three project paths in the Sales folder: RecentA, RecentB and RecentC, each with
                // the .CubeProject extension.
                string[] files = new[] { "A", "B", "C" }.Select(n => Path.Combine(SalesSource.Folder, "Recent" + n + ".CubeProject")).ToArray();
                using (Designer designer = new Designer())
                {
                    NewProject(designer, "Sales");
                    Designer.Pump(() => designer.Form.CubeProject.CubeMeasuresList.Count > 0);
                    foreach (string file in files)
                        designer.SaveAs(file);
                    // Saving B again after A, B and C must move B to the front. The expected order
                    // is B, C, A, and B must appear exactly once.
                    designer.SaveAs(files[1]);
                    Assert.Equal(new[] { files[1], files[2], files[0] }, Global.MRUList.Take(3));
                    Assert.Equal(1, Global.MRUList.Count(f => f == files[1]));
                }
            });
        }

        [Fact]
        public void ErrorListDoubleClickSelectsTheObjectAndLeavesLevelPropertiesAlone()
        {
            Ui.Run(() =>
            {
                SalesSource.Connection();
                using (Designer designer = new Designer())
                {
                    NewProject(designer, "Sales");
                    Designer.Pump(() => designer.Form.CubeProject.CubeMeasuresList.Count > 0);
                    TreeView tree = designer.Get<TreeView>("treeViewCubeStructure");
                    // Selecting the Product field and dropping it on the "<Drag New Property>"
                    // placeholder gives the Region level one property; the final assertion checks
                    // that it is still the only one.
                    designer.SelectFields("Product");
                    designer.Drop(Node(designer, "Dimensions", "Region", "Region", "<Drag New Property>"));
                    CubeLevel region = (CubeLevel)Node(designer, "Dimensions", "Region", "Region").Tag;

                    tree.SelectedNode = Node(designer, "Measures", "Amount");
                    // The Amount measure is pointed at the Region field, so the build has a
                    // measure error to report.
                    Designer.Answer<CubeMeasureForm>(form => { ((ComboBox)Designer.Member(form, "comboBoxField")).Text = "Region"; Designer.Ok(form); });
                    designer.Click("propertyToolStripMenuItem");
                    // Giving the project a cube file lets the build run without the file dialog
                    // that the last test has to answer.
                    designer.Form.CubeProject.CubeFile = Path.Combine(SalesSource.Folder, "Errors.cub");
                    designer.Click("toolStripButtonBuildCube");

                    ListView errors = designer.Get<ListView>("listViewErrorList");
                    // The third column names the object in error; Single fails if the measure is
                    // reported zero or several times.
                    ListViewItem measureError = errors.Items.Cast<ListViewItem>().Single(i => i.SubItems[2].Text == "Measure 'Amount'");
                    Assert.Equal("error.png", measureError.ImageKey);
                    measureError.Selected = true;
                    // OnDoubleClick is protected, so it is called through reflection to raise
                    // DoubleClick on the error list as a user's double click would.
                    typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(errors, new object[] { EventArgs.Empty });

                    // The double click must select the measure's tree node and must not add a
                    // property to the Region level.
                    Assert.Same(Node(designer, "Measures", "Amount"), tree.SelectedNode);
                    Assert.Single(region.Properties);
                }
            });
        }

        [Fact]
        public void NewProjectReportsAConnectionThatFails()
        {
            Ui.Run(() =>
            {
                SalesSource.Connection();
                // Connections are kept in Global and saved, so the Broken entry is added only
                // once, however often the test runs.
                if (!Global.Connections.Connections.Any(c => c.ConnectionName == "Broken"))
                {
                    ConnectionInfo broken = new ConnectionInfo();
                    broken.ConnectionName = "Broken";
                    broken.ConnectionType = ConnectionTypes.ODBC;
                    // The driver name names no installed ODBC driver, so opening a project on this
                    // connection fails.
                    broken.ConnectionString = "Driver=NoSuchDriver;Database=nowhere";
                    Global.Connections.Add(broken);
                    Global.Save();
                }
                using (Designer designer = new Designer())
                {
                    Func<bool> reported = Designer.AnswerMessageBox("OK");
                    NewProject(designer, "Broken");
                    // True means the failure was reported in a message box, answered OK.
                    Assert.True(reported());
                }
            });
        }

        [Fact]
        public void ClosingAnOpenedProjectSavesItToItsFileWhenTheCubeWasNeverBuilt()
        {
            Ui.Run(() =>
            {
                SalesSource.Connection();
                string file = Path.Combine(SalesSource.Folder, "Unbuilt.CubeProject");
                using (Designer designer = new Designer())
                {
                    NewProject(designer, "Sales");
                    Designer.Pump(() => designer.Form.CubeProject.CubeMeasuresList.Count > 0);
                    // The project is saved and the first designer disposed, so the second designer
                    // opens it from this file.
                    designer.SaveAs(file);
                }
                using (Designer designer = new Designer(file))
                {
                    designer.Click("toolStripButtonNewCalculatedMember");
                    bool fileDialog = false;
                    // A dialog whose type is named DialogForm is treated as the file dialog; if
                    // one opens, the flag records it and the dialog is closed.
                    Designer.Answer<Form>(dialog => { fileDialog = true; dialog.Close(); }, dialog => dialog.GetType().Name == "DialogForm");
                    Func<bool> asked = Designer.AnswerMessageBox("Yes");
                    designer.Form.Close();
                    Assert.True(asked());
                    // Answering Yes must save to the project's own file without asking for a path,
                    // and the file must then hold the new calculated member.
                    Assert.False(fileDialog);
                    Assert.Contains("New Calculated Member", File.ReadAllText(file));
                }
            });
        }

        [Fact]
        public void EmbeddedProjectIsNotSavedWhenTheUserAnswersNo()
        {
            Ui.Run(() =>
            {
                SalesSource.Connection();
                // The lambda sets the form as an embedded project before the test uses it.
                using (Designer designer = new Designer(form => form.IsEmbeddedCubeProject = true))
                {
                    NewProject(designer, "Sales");
                    Designer.Pump(() => designer.Form.CubeProject.CubeMeasuresList.Count > 0);
                    Func<bool> asked = Designer.AnswerMessageBox("No");
                    designer.Get<ToolStripButton>("toolStripButtonOK").PerformClick();
                    Assert.True(asked());
                    // Answering No to the save question closes the embedded designer with Abort,
                    // not OK.
                    Assert.Equal(DialogResult.Abort, designer.Form.DialogResult);
                }
            });
        }

        [Fact]
        public void DialogButtonsShowTheirLabelsAndOkCancelStandUnderTheRowsInsideTheClientArea()
        {
            Ui.Run(() =>
            {
                using (Designer designer = new Designer())
                {
                    // Checks one dialog and then cancels it. Every direct child control must lie
                    // inside the client area, and every non-button control must end at or above
                    // the top of the AcceptButton. The dialog therefore needs an AcceptButton, or
                    // ok.Top throws.
                    Action<Form> buttonsInside = dialog =>
                    {
                        Control ok = (Control)dialog.AcceptButton;
                        foreach (Control control in dialog.Controls)
                        {
                            Assert.True(dialog.ClientRectangle.Contains(control.Bounds), dialog.Text + ": " + control.Text + " " + control.Bounds + " outside " + dialog.ClientRectangle);
                            Assert.True(control is Button || control.Bottom <= ok.Top, dialog.Text + ": OK above " + control.Bounds);
                        }
                        // each button shows its label (dark pixels inside its border)
                        foreach (Button button in dialog.Controls.OfType<Button>())
                            using (Bitmap bitmap = new Bitmap(button.Width, button.Height))
                            {
                                button.DrawToBitmap(bitmap, new Rectangle(0, 0, button.Width, button.Height));
                                // The search skips a 4-pixel border on each side, so a button
                                // narrower or shorter than 8 pixels makes Range throw. One pixel
                                // darker than 0.3 is enough to count as a label.
                                Assert.True(Enumerable.Range(4, button.Width - 8).Any(x => Enumerable.Range(4, button.Height - 8).Any(y => bitmap.GetPixel(x, y).GetBrightness() < 0.3)), dialog.Text + ": no label on " + button.Text);
                            }
                        // Cancel closes the dialog, so the click that opened it returns and the
                        // test goes on.
                        Designer.Press(dialog, "Cancel");
                    };
                    Designer.Answer<CubeForm>(buttonsInside);
                    designer.Click("cubePropertiesToolStripMenuItem");
                    // the SQL dialog is widened once more after its layout
                    Designer.Answer<SqlForm>(buttonsInside);
                    designer.Click("toolStripButtonShowSQL");
                }
            });
        }

        [Fact]
        public void CalculationsListShowsItsItemsForAClickWhenTheTabIsShown()
        {
            Ui.Run(() =>
            {
                using (Designer designer = new Designer())
                {
                    designer.Get<Infragistics.Win.UltraWinTabControl.UltraTabControl>("ultraTabDesigner").Tabs[2].Selected = true;
                    designer.Click("toolStripButtonNewCalculatedMember");
                    ListView calculations = designer.Get<ListView>("listViewCalculations");
                    // The point lies 2 pixels inside the top of the first row, 20 pixels from the
                    // left; hit testing must return that same item once the tab is shown.
                    Assert.Same(calculations.Items[0], calculations.GetItemAt(20, calculations.Items[0].Bounds.Top + 2));
                }
            });
        }

        [Fact]
        public void NewHierarchyLeavesTheLevelsInTheDefaultHierarchyAndAKeptHierarchyGetsNoPlaceholder()
        {
            Ui.Run(() =>
            {
                SalesSource.Connection();
                using (Designer designer = new Designer())
                {
                    NewProject(designer, "Sales");
                    Designer.Pump(() => designer.Form.CubeProject.CubeMeasuresList.Count > 0);
                    TreeView tree = designer.Get<TreeView>("treeViewCubeStructure");
                    TreeNode region = Node(designer, "Dimensions", "Region");
                    tree.SelectedNode = region;
                    Designer.Answer<CubeHierarchyForm>(form =>
                    {
                        ((TextBox)Designer.Member(form, "textBoxName")).Text = "By Region";
                        Designer.Ok(form);
                    });
                    designer.Click("toolStripButtonNewHierachy");
                    // After the new hierarchy is created, the first hierarchy keeps the Region
                    // level and the new one, at index 1, has no levels.
                    Assert.Equal(new[] { "Region" }, ((CubeHierarchy)region.Nodes[0].Tag).Levels.Select(l => l.Name));
                    Assert.Empty(((CubeHierarchy)region.Nodes[1].Tag).Levels);

                    // the new hierarchy is deleted; then the user answers No for the last one
                    tree.SelectedNode = region.Nodes[1];
                    // The new hierarchy is deleted from the toolbar, leaving only the first one.
                    designer.Click("toolStripButtonDeleteCubeObject");
                    tree.SelectedNode = region.Nodes[0];
                    Func<bool> asked = Designer.AnswerMessageBox("No");
                    designer.Click("deleteToolStripMenuItem");
                    Assert.True(asked());
                    // Answering No keeps the last hierarchy, and the dimension shows only that one
                    // node, with no placeholder beside it.
                    Assert.Equal(new[] { "Region" }, region.Nodes.Cast<TreeNode>().Select(n => n.Text));
                }
            });
        }

        [Fact]
        public void CalculationsKeepTheirIconsWhenMovedAndAnUnreadableSolveOrderStaysUnset()
        {
            Ui.Run(() =>
            {
                using (Designer designer = new Designer())
                {
                    designer.Get<Infragistics.Win.UltraWinTabControl.UltraTabControl>("ultraTabDesigner").Tabs[2].Selected = true;
                    designer.Click("toolStripButtonNewCalculatedMember");
                    designer.Click("toolStripButtonNewSet");
                    ListView calculations = designer.Get<ListView>("listViewCalculations");
                    // Only the second item, the new set, is selected before moving it up.
                    foreach (ListViewItem item in calculations.Items)
                        item.Selected = item.Index == 1;
                    designer.Click("toolStripButtonCommandUp");
                    // After the move the set comes first, and each item still shows the icon of
                    // its own kind.
                    Assert.Equal(new[] { "NamedSet.png", "Calculation.png" }, calculations.Items.Cast<ListViewItem>().Select(i => i.ImageKey));

                    foreach (ListViewItem item in calculations.Items)
                        item.Selected = item.Index == 1;
                    // The calculated member is now at index 1 and is selected; its solve order is
                    // given text that is not a number.
                    designer.Get<Control>("textBoxCalculationSolveOrder").Text = "ten";
                    // The solve order must stay at -1, the unset value.
                    Assert.Equal(-1, ((CubeCalculatedMember)calculations.Items[1].Tag).SolveOrder);
                }
            });
        }

        [Fact]
        public void CubeWithNoFileSetIsBuiltIntoTheDefaultFolder()
        {
            Ui.Run(() =>
            {
                SalesSource.Connection();
                using (Designer designer = new Designer())
                {
                    NewProject(designer, "Sales");
                    Designer.Pump(() => designer.Form.CubeProject.CubeMeasuresList.Count > 0);
                    // The default target is the Personal folder, then "MeldeTra Dimensions" and
                    // "Cube Files", then the cube name with .cub.
                    string cubeFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MeldeTra Dimensions", "Cube Files", designer.Form.CubeProject.CubeName + ".cub");
                    // Deleting any earlier file first means the Exists check below proves that
                    // this build wrote it.
                    if (File.Exists(cubeFile))
                        File.Delete(cubeFile);
                    // the file dialog opens in the default folder with the cube's name
                    Designer.Answer<Form>(dialog => Designer.Press(dialog, "Save"), dialog => dialog.GetType().Name == "DialogForm");
                    designer.Click("toolStripButtonBuildCube");
                    Assert.True(File.Exists(cubeFile));
                }
            });
        }
    }
}
