/*
 * Builds the metadata trees directly on a SalesCube connection and compares the node texts they
 * show. HierachyTree.RebuildTree lists the dimensions, and its Product node yields the hierarchy
 * that a MemberTree then browses. Member children appear only when a node is expanded. Setting
 * ShowLevels and rebuilding switches to one node per level, labelled with its member count.
 * ButtonOLAPTreeControl is read straight after its initializer sets the connection and cube, with
 * no rebuild call, and expanding a dimension there fills in its levels.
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
    /// The metadata trees and the member browser dialog as the report's drop areas open them, on the
    /// Sales cube: Product (Category, Item), Time (Year), Amount (Apple 40, Pear 20, Leek 7, Carrot 5).
    /// </summary>
    public class MemberBrowserTests
    {
        static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        static List<string> Texts(TreeNodesCollection nodes)
        {
            return nodes.Cast<UltraTreeNode>().Select(n => n.Text).ToList();
        }

        static UltraTreeNode Node(TreeNodesCollection nodes, string text)
        {
            return nodes.Cast<UltraTreeNode>().First(n => n.Text == text);
        }

        static MdHierarchy Product(AdomdConnection connection)
        {
            var hierarchies = new HierachyTree { Connection = connection, CubeName = "Sales" };
            hierarchies.RebuildTree();
            // The hierarchy is taken from the Tag of the Product dimension's first child node.
            return (MdHierarchy)Node(hierarchies.TreeView.Nodes, "Product").Nodes[0].Tag;
        }

        static List<string> Run(AdomdConnection connection, string set)
        {
            var cmd = new AdomdCommand("SELECT " + set + " ON 0 FROM [Sales]", connection);
            return cmd.ExecuteCellSet().Axes[0].Positions.Cast<Position>().Select(p => p.Members[0].Caption).ToList();
        }

        // The hierarchy tree lists dimensions and hierarchies, the member tree members (loaded on expand) and levels.
        [Fact]
        public void HierarchyAndMemberTreesListTheCube()
        {
            using (var cube = new SalesCube())
            using (AdomdConnection connection = cube.Open())
            {
                var hierarchies = new HierachyTree { Connection = connection, CubeName = "Sales" };
                hierarchies.RebuildTree();
                Assert.Contains("Product", Texts(hierarchies.TreeView.Nodes));
                Assert.Contains("Time", Texts(hierarchies.TreeView.Nodes));
                MdHierarchy product = Product(connection);
                Assert.Equal("[Product]", product.UniqueName);

                var members = new MemberTree { Connection = connection, Hierarchy = product };
                // The only root node is the All member; expanding it loads Fruit and Veg, and
                // expanding Veg loads Carrot and Leek, both in caption order.
                UltraTreeNode all = members.TreeView.Nodes[0];
                all.Expanded = true;
                Assert.Equal(new[] { "Fruit", "Veg" }, Texts(all.Nodes));
                UltraTreeNode veg = Node(all.Nodes, "Veg");
                veg.Expanded = true;
                Assert.Equal(new[] { "Carrot", "Leek" }, Texts(veg.Nodes));

                members.ShowLevels = true;
                members.RebuildTree();
                // The count in brackets is the member count of each level: 1 for (All), 2
                // categories and 4 items.
                Assert.Equal(new[] { "(All) (1)", "Category (2)", "Item (4)" }, Texts(members.TreeView.Nodes));
            }
        }

        // The report pane's metadata tree (a WinForms tree) lists measures and dimensions; expanding loads the levels.
        [Fact]
        public void ButtonOlapTreeListsTheCube()
        {
            using (var cube = new SalesCube())
            using (AdomdConnection connection = cube.Open())
            {
                var control = new ButtonOLAPTreeControl { Connection = connection, CubeName = "Sales" };
                List<string> top = control.TreeView.Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
                // Amount may be a top node or sit one level down under a group node, so both
                // levels of the tree are searched.
                Assert.Contains("Amount", top.Concat(control.TreeView.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>().Select(c => c.Text))));
                TreeNode product = control.TreeView.Nodes.Cast<TreeNode>().First(n => n.Text == "Product");
                product.Expand();
                // Texts starting with "(" are skipped, so nodes such as the All level don't affect
                // the compared level list.
                Assert.Equal(new[] { "Category (2)", "Item (4)" }, product.Nodes.Cast<TreeNode>().Select(n => n.Text).Where(t => !t.StartsWith("(")));
            }
        }
    }
}
