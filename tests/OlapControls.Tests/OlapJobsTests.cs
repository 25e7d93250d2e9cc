/*
 * Tests that run the OLAP metadata tree builders, the member-browser MDX generator and the cube
 * spreadsheet functions against a SalesCube opened per test and disposed, with its connection, by
 * using blocks. The tree test builds a hierarchy tree, takes the MdHierarchy from a node's Tag and
 * builds a member tree from it, expanding each node before reading its children. The MDX test
 * feeds GenerateMDX output to Run, which executes it and reads the member captions on axis 0. The
 * formula test registers cube functions on a SpreadsheetGear workbook set and calculates in two
 * passes, with a cache update between them.
 */
using System.Collections.Generic;
using System.Linq;
using CubeFormulas;
using Infragistics.Win.UltraWinTree;
using Microsoft.AnalysisServices.AdomdClient;
using SpreadsheetGear;
using Xunit;

namespace OlapControls.Tests
{
    public class OlapJobsTests
    {
        /// <summary>
        /// Captions are collected in collection order, so the assertions below check order as well
        /// as content.
        /// </summary>
        static List<string> Texts(TreeNodesCollection nodes)
        {
            var list = new List<string>();
            foreach (UltraTreeNode n in nodes) list.Add(n.Text);
            return list;
        }

        // The hierarchy tree lists dimensions and hierarchies, the member tree levels and members.
        [Fact]
        public void TreeBuildersListTheCubesMetadataAndMembers()
        {
            using (var cube = new SalesCube())
            using (AdomdConnection connection = cube.Open())
            {
                var builder = new MdUltraTreeBuilder { ShowImage = false, Connection = connection };
                var tree = new UltraTree();
                // The test then looks for a top node captioned "Product" and takes its first
                // child, whose Tag holds the hierarchy.
                builder.RebuidHierachyBrowserTree("Sales", tree);
                Assert.Contains("Product", Texts(tree.Nodes));
                UltraTreeNode product = tree.Nodes.Cast<UltraTreeNode>().First(n => n.Text == "Product");
                // The cast throws InvalidCastException if the child node's Tag is not an
                // MdHierarchy, which fails the test.
                MdHierarchy hierarchy = (MdHierarchy)product.Nodes[0].Tag;
                Assert.Equal("[Product]", hierarchy.UniqueName);

                var members = new UltraTree();
                builder.RebuidMemberBrowserTree(hierarchy, members, "Sales", false);
                UltraTreeNode top = members.Nodes[0];
                // The top node is expanded before its children are read; the assertions only look
                // at children after ExpandNode has run on their parent.
                builder.ExpandNode(top, true);
                Assert.Equal(new[] { "Fruit", "Veg" }, Texts(top.Nodes));
                UltraTreeNode fruit = top.Nodes[0];
                builder.ExpandNode(fruit, true);
                Assert.Equal(new[] { "Apple", "Pear" }, Texts(fruit.Nodes));
                // Members below a category carry the Item level's unique name, not the Category
                // level's.
                Assert.Equal("[Product].[Item]", ((MdMember)fruit.Nodes[0].Tag).LevelName);

                builder.ShowLevels = true;
                var levels = new ListBuilder { Connection = connection }.GetLevelsList(hierarchy);
                // The levels come back in hierarchy order, starting with the (All) level.
                Assert.Equal(new[] { "(All)", "Category", "Item" }, levels.Select(l => l.Name));
            }
        }

        /// <summary>
        /// The set expression is wrapped in a one-axis SELECT on [Sales]; the result is the caption
        /// of the first member of each axis-0 position, in axis order, and an expression the engine
        /// rejects throws from ExecuteCellSet.
        /// </summary>
        static List<string> Run(AdomdConnection connection, string set)
        {
            var cmd = new AdomdCommand("SELECT " + set + " ON 0 FROM [Sales]", connection);
            var result = new List<string>();
            foreach (Position p in cmd.ExecuteCellSet().Axes[0].Positions) result.Add(p.Members[0].Caption);
            return result;
        }

        // The member browser's selection, sort, filter and top-N become MDX the engine answers.
        [Fact]
        public void MemberBrowserSettingsGenerateMdxTheEngineAnswers()
        {
            using (var cube = new SalesCube())
            using (AdomdConnection connection = cube.Open())
            {
                var hierarchy = new ListBuilder { Connection = connection }.GetHierarchiesList(
                    new ListBuilder { Connection = connection }.GetDimensionsList("Sales").First(d => d.UniqueName == "[Product]"))[0];
                var item = new ListBuilder { Connection = connection }.GetLevelsList(hierarchy).First(l => l.Name == "Item");
                var settings = new MemberBrowserSettings { Hierarchy = hierarchy };
                item.Id = 1;
                settings.SelectedLevels.Add(item);
                // A descending numeric sort on Amount that breaks the hierarchy orders items
                // across categories by value alone: Apple (40), then Pear (20), then the two Veg
                // items, which sum to 12.
                settings.SortOrder = MemberBrowserSettings.eSortOrder.Descending;
                settings.SortType = MemberBrowserSettings.eSortType.Numeric;
                settings.SortBy = MemberBrowserSettings.eSortBy.Field;
                settings.SortByField = "[Measures].[Amount]";
                settings.SortFlag = MemberBrowserSettings.eSortFlag.BreakHierarchy;
                Assert.Equal(new[] { "Apple", "Pear", "Leek", "Carrot" }, Run(connection, settings.GenerateMDX(false)));

                // The top count acts on the sorted items and keeps the two largest, Apple and
                // Pear.
                settings.TopCountBy = MemberBrowserSettings.eTopCountBy.Field;
                settings.TopCountByField = "[Measures].[Amount]";
                settings.TopCountCount = 2;
                Assert.Equal(new[] { "Apple", "Pear" }, Run(connection, settings.GenerateMDX(false)));

                // the filter value is written with a decimal point whatever the culture
                System.Globalization.CultureInfo saved = System.Threading.Thread.CurrentThread.CurrentCulture;
                // Under de-DE the number 7.5 formats as "7,5"; the finally block puts the saved
                // culture back even if an assertion fails, so later code on this thread keeps its
                // culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try
                {
                    // With the top count cleared, only the filter acts: Amount < 7.5 drops Apple
                    // (40) and Pear (20) and leaves the Veg items, still in descending order.
                    settings.TopCountBy = MemberBrowserSettings.eTopCountBy.None;
                    settings.FilterBy = MemberBrowserSettings.eFilterBy.Field;
                    settings.FilterByField = "[Measures].[Amount]";
                    settings.FilterOperator = MemberBrowserSettings.eFilterOperator.LessThan;
                    settings.FilterByValue = 7.5;
                    Assert.Equal(new[] { "Leek", "Carrot" }, Run(connection, settings.GenerateMDX(false)));
                }
                finally { System.Threading.Thread.CurrentThread.CurrentCulture = saved; }
            }
        }

        // Cube formulas in a workbook give the cube's numbers after the two passes.
        [Fact]
        public void CubeFormulasGiveTheCubesNumbers()
        {
            using (var cube = new SalesCube())
            {
                // An invariant-culture workbook set keeps formula parsing and number text the same
                // on any machine.
                IWorkbookSet set = Factory.GetWorkbookSet(System.Globalization.CultureInfo.InvariantCulture);
                IWorkbook book = set.Workbooks.Add();
                var engine = new AsFormulaEngine();
                engine.ConnectionManager = new ConnectionManager();
                var connection = new MDConnection(cube.ConnectionString) { Name = "Sales", CubeName = "Sales" };
                // The key joins the workbook name and the connection name that the formulas pass
                // as their first argument.
                engine.ConnectionManager.Add(book.Name + "|Sales", connection);
                engine.RegisterCubeFormulas(set);
                IWorksheet sheet = book.Worksheets[0];
                sheet.Cells["A1"].Formula = "=CUBEMEMBER(\"Sales\",\"[Product].[Fruit]\")";
                sheet.Cells["B1"].Formula = "=CUBEVALUE(\"Sales\",A1,\"[Measures].[Amount]\")";
                sheet.Cells["C1"].Formula = "=CUBEVALUE(\"Sales\",\"[Product].[Veg]\",\"[Time].[2008]\",\"[Measures].[Amount]\")";
                sheet.Cells["A2"].Formula = "=CUBESET(\"Sales\",\"[Product].[Item].Members\")";
                sheet.Cells["B2"].Formula = "=CUBESETCOUNT(A2)";
                sheet.Cells["A3"].Formula = "=CUBESET(\"Sales\",\"[Time].[Year].Members\")";
                // Each calculation is a first pass, then UpdateCaches, then a second pass; the
                // assertions read cells only after the second pass.
                System.Action calculate = () =>
                {
                    engine.CalculationPass = AsFormulaEngine.eCalculationPass.First;
                    set.Calculate();
                    engine.UpdateCaches();
                    engine.CalculationPass = AsFormulaEngine.eCalculationPass.Second;
                    set.Calculate();
                };
                calculate();

                Assert.Equal("Fruit", sheet.Cells["A1"].Text);
                // B1 is Fruit over both years, 30 + 30 = 60; C1 is Veg in 2008 = 7; B2 counts the
                // four Item members.
                Assert.Equal(60.0, sheet.Cells["B1"].Value);
                Assert.Equal(7.0, sheet.Cells["C1"].Value);
                Assert.Equal(4.0, sheet.Cells["B2"].Value);

                // a count pointed at another set counts that set
                sheet.Cells["B2"].Formula = "=CUBESETCOUNT(A3)";
                calculate();
                Assert.Equal(2.0, sheet.Cells["B2"].Value);
            }
        }
    }
}
