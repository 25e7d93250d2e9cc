/*
 * Opens the member browser dialog on a live SalesCube connection, for the Product hierarchy found
 * through a separate HierachyTree. It picks members, a descendants function and a level in the
 * dialog's tree, sets the sort, top count and filter controls by reflection, and presses OK. The
 * resulting settings are then checked by running their MDX on the same connection and comparing
 * the captions that come back, in order. OpenDialog sets the settings, connection, variables,
 * names and hierarchy before Show, so each test starts from the state the report's drop areas
 * would give.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Microsoft.AnalysisServices.AdomdClient;
using Xunit;

namespace OlapControls.Tests
{
    /// <summary>
    /// The member browser dialog as the report's drop areas open it (PivotTableControl.ShowMemberBrowserDialog),
    /// on the Sales cube: Product (Category, Item), Amount (Apple 40, Pear 20, Leek 7, Carrot 5).
    /// </summary>
    public class MemberBrowserDialogTests
    {
        static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        static UltraTreeNode Node(TreeNodesCollection nodes, string text)
        {
            // First throws InvalidOperationException when no node has the text, so a missing
            // member fails at the lookup itself.
            return nodes.Cast<UltraTreeNode>().First(n => n.Text == text);
        }

        static MdHierarchy Product(AdomdConnection connection)
        {
            var hierarchies = new HierachyTree { Connection = connection, CubeName = "Sales" };
            hierarchies.RebuildTree();
            // The Product dimension node's first child carries the MdHierarchy in its Tag, and
            // that object is what the dialog is given.
            return (MdHierarchy)Node(hierarchies.TreeView.Nodes, "Product").Nodes[0].Tag;
        }

        static List<string> Run(AdomdConnection connection, string set)
        {
            // Puts the set on axis 0 and returns the caption of the first member of each position,
            // in axis order, so the asserts also check sorting.
            var cmd = new AdomdCommand("SELECT " + set + " ON 0 FROM [Sales]", connection);
            return cmd.ExecuteCellSet().Axes[0].Positions.Cast<Position>().Select(p => p.Members[0].Caption).ToList();
        }

        static MemberBrowserDialog OpenDialog(AdomdConnection connection, MemberBrowserSettings settings)
        {
            var dialog = new MemberBrowserDialog();
            dialog.MemberBrowser.MemberBrowserSettings = settings;
            dialog.Connection = connection;
            dialog.PivotTableVariables = new PivotTableVariables();
            dialog.ExcelNames = new Dictionary<string, string>();
            dialog.ShowHiddenObjects = true;
            dialog.Hierarchy = Product(connection);
            dialog.Show();
            return dialog;
        }

        // "select members": members, a descendants function and a level picked in the tree, sorted, cut to the
        // top 2 or filtered by Amount; OK writes the settings, whose MDX the engine answers with those members.
        [Fact]
        public void MemberBrowserSelectsSortsFiltersAndTakesTopN()
        {
            using (var cube = new SalesCube())
            using (AdomdConnection connection = cube.Open())
            {
                var settings = new MemberBrowserSettings();
                MemberBrowserDialog dialog = OpenDialog(connection, settings);
                UltraTree tree = dialog.MemberBrowser.MemberTree.TreeView;
                UltraTreeNode all = tree.Nodes[0];
                all.Expanded = true;
                UltraTreeNode veg = Node(all.Nodes, "Veg");
                veg.Expanded = true;
                tree.SelectedNodes.Clear();
                // SelectedNodes is cleared first so that only Leek is added to the selection; the
                // same is done before Fruit below.
                Node(veg.Nodes, "Leek").Selected = true;
                dialog.MemberBrowser.SelectMembers();

                // Descendants of Fruit at the Item level, from the toolbar's drop-down
                tree.SelectedNodes.Clear();
                Node(all.Nodes, "Fruit").Selected = true;
                var descendants = Field<ToolStripDropDownItem>(dialog.MemberBrowser, "toolStripButtonSelectDescendants");
                descendants.ShowDropDown();
                // The drop-down's entry whose text names the Item level adds Descendants of Fruit
                // at that level, giving 2 selection nodes: Leek and the function.
                descendants.DropDownItems.Cast<ToolStripItem>().First(i => i.Text.Contains("Item")).PerformClick();
                Assert.Equal(2, Field<TreeView>(dialog, "treeViewSelection").Nodes.Count);

                Field<PictureCheckBox>(dialog, "pictureCheckBoxSortDescending").Value = true;
                Field<PictureCheckBox>(dialog, "pictureCheckBoxNoSort").Value = false;
                Field<RadioButton>(dialog, "radioButtonSortNumeric").Checked = true;
                Field<RadioButton>(dialog, "radioButtonSortByField").Checked = true;
                Field<CheckBox>(dialog, "checkBoxPreserveHierachy").Checked = false;
                Field<RadioButton>(dialog, "radioButtonTopCountByField").Checked = true;
                Field<NumericUpDown>(dialog, "spinnerTopCountFieldCount").Value = 2;
                Field<Button>(dialog, "buttonOK").PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(MemberBrowserSettings.eSortOrder.Descending, settings.SortOrder);
                // Without the sort and top count, the selection returns Leek followed by Fruit's
                // items. Functions add their MDX and plain members add their unique name.
                Assert.Equal(new[] { "Leek", "Apple", "Pear" }, Run(connection, "{" + string.Join(",",
                    settings.Selection.Cast<IMdObject>().Select(o => o is MdMemberFunction ? ((MdMemberFunction)o).MDX : o.UniqueName)) + "}"));
                // With a descending sort by Amount and the top 2 kept, Apple 40 and Pear 20 remain
                // and Leek 7 drops out.
                Assert.Equal(new[] { "Apple", "Pear" }, Run(connection, settings.GenerateMDX(false)));

                // reopened on the same settings: the Category level is added and a filter Amount > 15 replaces the top 2
                dialog = OpenDialog(connection, settings);
                Field<ToolStripButton>(dialog.MemberBrowser, "toolStripButtonShowLevels").PerformClick();
                tree = dialog.MemberBrowser.MemberTree.TreeView;
                tree.SelectedNodes.Clear();
                Node(tree.Nodes, "Category (2)").Selected = true;
                dialog.MemberBrowser.SelectMembers();
                Field<RadioButton>(dialog, "radioButtonTopCountNone").Checked = true;
                Field<RadioButton>(dialog, "radioButtonFilterByField").Checked = true;
                // The operator is chosen by index, which needs the combo's items in the same order
                // as eFilterOperator.
                Field<ComboBox>(dialog, "comboBoxFilterByOperator").SelectedIndex = (int)MemberBrowserSettings.eFilterOperator.GreaterThan;
                Field<Control>(dialog, "textBoxFilterByValue").Text = "15";
                Field<Button>(dialog, "buttonOK").PerformClick();

                // Three items are selected: Leek, the Fruit descendants and the Category level.
                Assert.Equal(3, settings.Selection.Count);
                // Amount > 15 keeps Fruit, Apple 40 and Pear 20, still in descending order; Leek
                // at 7 and Veg fail the filter.
                Assert.Equal(new[] { "Fruit", "Apple", "Pear" }, Run(connection, settings.GenerateMDX(false)));
            }
        }

        // An OK that the dialog refuses (nothing selected) leaves the caller's settings as they were.
        [Fact]
        public void RefusedOkLeavesTheCallersSettings()
        {
            using (var cube = new SalesCube())
            using (AdomdConnection connection = cube.Open())
            {
                var settings = new MemberBrowserSettings();
                MemberBrowserDialog dialog = OpenDialog(connection, settings);
                Field<PictureCheckBox>(dialog, "pictureCheckBoxSortAscending").Value = true;
                Field<PictureCheckBox>(dialog, "pictureCheckBoxNoSort").Value = false;
                Field<RadioButton>(dialog, "radioButtonTopCountByField").Checked = true;
                Field<Button>(dialog, "buttonOK").PerformClick();

                // A top count needs a selection, so with nothing selected OK is refused and the
                // dialog stays open. The caller's sort order and top count stay at None, even
                // though the controls were changed.
                Assert.True(dialog.Visible);
                Assert.Equal(MemberBrowserSettings.eSortOrder.None, settings.SortOrder);
                Assert.Equal(MemberBrowserSettings.eTopCountBy.None, settings.TopCountBy);
                // The refused dialog is dismissed with Cancel, so closing it writes nothing.
                dialog.DialogResult = DialogResult.Cancel;
                dialog.Close();
            }
        }
    }
}
