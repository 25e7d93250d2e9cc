/*
 * Tests that drive the cube browser's report engine from layout to rendered sheet. Browser opens a
 * SalesCube, optionally with one extra command, binds it to a CubeBrowserControl and exposes the
 * layout editor, the renderer and its worksheet. Drop places a tree node on a layout list the way
 * the drag-and-drop handler does, by calling private methods through reflection, and then calls
 * UpdateQuery. Other tests build PivotTableControlSettings by hand, execute GenerateMDX on an
 * AdomdConnection and check the cells. Several tests turn off UpdateReportOnLayoutChange and
 * render once with RefreshReport.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.AnalysisServices.AdomdClient;
using SpreadsheetGear;
using Xunit;

namespace OlapControls.Tests
{
    /// <summary>
    /// The report engine as the cube browser drives it: drops on the layout editor, the settings'
    /// MDX on the stand-in engine, the rendered sheet of the workbook view, and the navigation.
    /// Sales cube: Fruit 2008 = 30, Fruit 2009 = 30, Veg 2008 = 7, Veg 2009 = 5 (Apple 40, Pear 20).
    /// </summary>
    public class ReportEngineTests
    {
        /// <summary>
        /// Private instance binding; Field adds Public, so it reads both kinds of field.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// The method is looked up by name alone; an overloaded name would make GetMethod throw
        /// AmbiguousMatchException, and args must match the parameters.
        /// </summary>
        static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, Private).Invoke(target, args);
        }

        static T Field<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Private | BindingFlags.Public).GetValue(target);
        }

        /// <summary>Drops a tree node of the given metadata object on a drop area, as the drag-and-drop handler does.</summary>
        static void Drop(PivotTableControl control, TreeNode node, ButtonControls.ButtonListBox target)
        {
            // The node's Tag is turned into browser settings; these are added to the list first,
            // then the add handler runs, then the query is updated, in the same order as the real
            // drop handler.
            var settings = (MemberBrowserSettings)Call(control, "GetSettingFromTreeNode", node);
            target.Items.Add(settings);
            Call(control, "HandleButtonListBoxAdd", target);
            control.UpdateQuery();
        }

        static TreeNode HierarchyNode(AdomdConnection connection, string dimension)
        {
            var builder = new ListBuilder { Connection = connection };
            MdDimension d = builder.GetDimensionsList("Sales").First(x => x.UniqueName == dimension);
            // The node text is the dimension name and its Tag is the dimension's first hierarchy.
            return new TreeNode(d.Name) { Tag = builder.GetHierarchiesList(d)[0] };
        }

        static TreeNode MeasureNode(AdomdConnection connection, string name = "Amount")
        {
            var builder = new ListBuilder { Connection = connection };
            MdDimension measures = builder.GetDimensionsList("Sales").First(x => x.UniqueName == "[Measures]");
            // The measure node is placed under a parent tagged with the Measures hierarchy,
            // matching the tree's own shape, because Drop passes only the child.
            var parent = new TreeNode("Measures") { Tag = builder.GetHierarchiesList(measures)[0] };
            var node = new TreeNode(name) { Tag = builder.GetMeasuresList("Sales").First(m => m.Name == name) };
            parent.Nodes.Add(node);
            return node;
        }

        static string[,] Sheet(IWorksheet sheet, int rows, int columns)
        {
            var result = new string[rows, columns];
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < columns; c++)
                    result[r, c] = sheet.Cells[r, c].Text;
            return result;
        }

        static List<string> Column(IWorksheet sheet, int column, int from, int count)
        {
            // Rows and columns are zero-based; captions are trimmed so surrounding spaces in cell
            // text do not affect the comparison.
            return Enumerable.Range(from, count).Select(r => sheet.Cells[r, column].Text.Trim()).ToList();
        }

        /// <summary>
        /// Owns the cube, its connection and the control; Dispose releases them in that order,
        /// control first and cube last.
        /// </summary>
        sealed class Browser : System.IDisposable
        {
            public readonly SalesCube Cube;
            public readonly AdomdConnection Connection;
            public readonly CubeBrowserControl Control = new CubeBrowserControl();
            public Browser(string command = null)
            {
                // The optional command is passed to the cube, which is how the tests add
                // calculated measures such as Quarter.
                Cube = new SalesCube(command);
                Connection = Cube.Open();
                Control.Connection = Connection;
                Control.CubeName = "Sales";
            }
            public PivotTableControl Layout { get { return Control.OLAPBrowserControl; } }
            public PivotTableRendererSSG Renderer { get { return (PivotTableRendererSSG)Control.QueryRenderer; } }
            public IWorksheet Sheet { get { return Renderer.Worksheet; } }
            /// <summary>
            /// Selecting a cell sets the active cell that the renderer's commands (drill, roll up,
            /// sort) act on.
            /// </summary>
            public void Select(int row, int column) { Sheet.Cells[row, column].Select(); }
            public void Dispose() { Control.Dispose(); Connection.Close(); Cube.Dispose(); }
        }

        // Product on rows, Time on columns, Amount: the workbook view shows the totals; drill down,
        // roll up, sort, swap axes, keep/exclude, undo and redo change the report.
        [Fact]
        public void CubeBrowserRendersAndNavigatesTheReport()
        {
            using (var b = new Browser())
            {
                // Product goes on rows, then Time and Amount on columns.
                Drop(b.Layout, HierarchyNode(b.Connection, "[Product]"), b.Layout.buttonListBoxRows);
                Drop(b.Layout, HierarchyNode(b.Connection, "[Time]"), b.Layout.buttonListBoxColumns);
                Drop(b.Layout, MeasureNode(b.Connection), b.Layout.buttonListBoxColumns);

                // Report at B2: the years in row 1 (columns C, D), the categories in column B.
                IWorksheet sheet = b.Sheet;
                // With zero-based indexes, [3, 2] is Fruit in 2008 = 30 and [4, 3] is Veg in 2009
                // = 5.
                Assert.Equal(new[] { "2008", "2009" }, new[] { sheet.Cells[1, 2].Text, sheet.Cells[1, 3].Text });
                Assert.Equal(new[] { "Fruit", "Veg" }, Column(sheet, 1, 3, 2));
                Assert.Equal(30.0, sheet.Cells[3, 2].Value);
                Assert.Equal(5.0, sheet.Cells[4, 3].Value);

                // Drill down on Fruit: Apple and Pear appear under it.
                b.Select(3, 1);
                // DoubleClick on a member caption reports true when it acted; RefreshReport has to
                // run before the sheet shows the drilled rows.
                Assert.True(b.Renderer.DoubleClick());
                b.Control.RefreshReport();
                Assert.Equal(new[] { "Fruit", "Apple", "Pear", "Veg" }, Column(sheet, 1, 3, 4));
                // Row 4 is now Apple, and [4, 2] is Apple's 2008 amount.
                Assert.Equal(10.0, sheet.Cells[4, 2].Value);

                // Roll up on Apple: back to the categories.
                b.Select(4, 1);
                Assert.True(b.Renderer.RollUp());
                b.Control.RefreshReport();
                // After the roll-up, the row below Veg is empty, so no leftover item rows remain.
                Assert.Equal(new[] { "Fruit", "Veg", "" }, Column(sheet, 1, 3, 3));

                // Sort ascending by the 2008 column: Veg (7) before Fruit (30).
                b.Select(3, 2);
                b.Renderer.Sort(true);
                b.Control.RefreshReport();
                Assert.Equal(new[] { "Veg", "Fruit" }, Column(sheet, 1, 3, 2));
                b.Renderer.ClearSort();
                b.Control.RefreshReport();
                Assert.Equal(new[] { "Fruit", "Veg" }, Column(sheet, 1, 3, 2));

                // Exclude Veg, then undo and redo it.
                b.Select(4, 1);
                b.Renderer.ExcludeMembers(new List<PivotTableRenderer.CellPos> { new PivotTableRenderer.CellPos { Row = 4, Column = 1 } });
                b.Control.RefreshReport();
                Assert.Equal(new[] { "Fruit", "" }, Column(sheet, 1, 3, 2));
                // Undo and redo re-render the sheet by themselves; the assertions follow them
                // without a RefreshReport.
                Call(b.Control, "CmdUndo");
                Assert.Equal(new[] { "Fruit", "Veg" }, Column(sheet, 1, 3, 2));
                Call(b.Control, "CmdRedo");
                Assert.Equal(new[] { "Fruit", "" }, Column(sheet, 1, 3, 2));
                // The last undo restores Veg, so the keep below starts from Fruit, Veg with Veg at
                // row 4.
                Call(b.Control, "CmdUndo");

                // Keep Veg only.
                b.Renderer.KeepMembers(new List<PivotTableRenderer.CellPos> { new PivotTableRenderer.CellPos { Row = 4, Column = 1 } });
                b.Control.RefreshReport();
                Assert.Equal(new[] { "Veg", "" }, Column(sheet, 1, 3, 2));
                // Veg moves up to row 3, and its 2008 amount is 7.
                Assert.Equal(7.0, sheet.Cells[3, 2].Value);

                // Swap axes: the category is now the column header, the years (with the measure) the rows.
                b.Layout.SwapAxis();
                Assert.Equal("Veg", sheet.Cells[1, 3].Text.Trim());
                Assert.Equal(new[] { "2008", "2009" }, Column(sheet, 1, 2, 2));
                Assert.Equal(7.0, sheet.Cells[2, 3].Value);
            }
        }

        // A single measure dragged from the control's own tree onto Columns becomes its button and gives its values.
        [Fact]
        public void MeasureDroppedFromTheTreeGivesItsValues()
        {
            using (var b = new Browser())
            {
                TreeView tree = Field<ButtonOLAPTreeControl>(b.Layout, "buttonOLAPTreeControl1").TreeView;
                // Amount is found among the second-level nodes of the control's own tree, under
                // its dimension node.
                TreeNode amount = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == "Amount");
                Drop(b.Layout, HierarchyNode(b.Connection, "[Product]"), b.Layout.buttonListBoxRows);
                var point = b.Layout.buttonListBoxColumns.PointToScreen(new System.Drawing.Point(5, 5));
                // Each handler gets a fresh event object; the drop point is 5, 5 inside the
                // Columns list, converted to screen coordinates, and the data object wraps the
                // tree node itself.
                System.Func<DragEventArgs> args = () => new DragEventArgs(new DataObject(amount), 0, point.X, point.Y, DragDropEffects.Move, DragDropEffects.Move);
                // DragEnter runs first, as in a real drag, before DragDrop with the Columns list
                // as sender.
                Call(b.Layout, "TreeView_DragEnter", b.Layout, args());
                Call(b.Layout, "buttonListBox_DragDrop", b.Layout.buttonListBoxColumns, args());

                Assert.Equal("[Measures].[Amount]", ((MemberBrowserSettings)b.Layout.buttonListBoxColumns.Items.Cast<object>().Single()).SelectedMembers.Single().UniqueName);
                // With no time on the columns each row holds a total: Fruit 30 + 30 = 60, Veg 7 +
                // 5 = 12.
                Assert.Equal(new object[] { "Fruit", 60.0, "Veg", 12.0 }, new[] { b.Sheet.Cells[2, 1].Text.Trim(), b.Sheet.Cells[2, 2].Value, b.Sheet.Cells[3, 1].Text.Trim(), b.Sheet.Cells[3, 2].Value });
            }
        }

        // A rows-only report whose filter holds a measure shows that measure's values.
        [Fact]
        public void MeasureInTheReportFilterGivesItsValues()
        {
            var product = new MemberBrowserSettings { Hierarchy = new MdHierarchy { UniqueName = "[Product]" } };
            product.SelectedMembers.Add(new MdMember("Sales", "[Product].[Fruit]", "[Product]", "Fruit", "[Product].[Category]", "Fruit"));
            var twice = new MemberBrowserSettings { Hierarchy = new MdHierarchy { UniqueName = "[Measures]" } };
            twice.SelectedMembers.Add(new MdMember("Sales", "[Measures].[Twice]", "[Measures]", "Twice", "[Measures].[MeasuresLevel]", "Twice"));
            var settings = new PivotTableControlSettings { CubeName = "Sales" };
            settings.RowSettings.Add(product);
            settings.FilterSettings.Add(twice);
            // Twice is defined by the extra command. With the measure in the filter and Fruit on
            // rows, the single cell is 2 × 60 = 120.
            using (var cube = new SalesCube("CREATE MEMBER CURRENTCUBE.[Measures].[Twice] AS '[Measures].[Amount] * 2'"))
            using (AdomdConnection connection = cube.Open())
            {
                AdomdCommand command = connection.CreateCommand();
                command.CommandText = settings.GenerateMDX();
                Assert.Equal(120.0, command.ExecuteCellSet()[0].Value);
            }
        }

        // With visual totals (toolbar, ribbon, options) a total shown with some of its children counts only those.
        [Fact]
        public void VisualTotalsCountOnlyTheMembersShown()
        {
            var product = new MemberBrowserSettings { Hierarchy = new MdHierarchy { UniqueName = "[Product]", Origin = MdHierarchy.eHierarchyOrigin.UserDefined } };
            product.SelectedMembers.Add(new MdMember("Sales", "[Product].[Fruit]", "[Product]", "Fruit", "[Product].[Category]", "Fruit"));
            // Both Fruit and its child Pear are selected, so the Fruit total is shown along with
            // only one of its two items.
            product.SelectedMembers.Add(new MdMember("Sales", "[Product].[Fruit].[Pear]", "[Product]", "Pear", "[Product].[Item]", "Pear"));
            var settings = new PivotTableControlSettings { CubeName = "Sales", ZeroSuppresionColumns = false };
            settings.RowSettings.Add(product);
            using (var cube = new SalesCube())
            using (AdomdConnection connection = cube.Open())
            {
                foreach (bool visualTotals in new[] { false, true })
                {
                    settings.VisualTotals = visualTotals;
                    AdomdCommand command = connection.CreateCommand();
                    command.CommandText = settings.GenerateMDX();
                    CellSet cells = command.ExecuteCellSet();
                    // Without visual totals Fruit shows its full 60; with them it shows only
                    // Pear's 20. Pear itself is 20 both times.
                    Assert.Equal(visualTotals ? 20.0 : 60.0, cells[0].Value);
                    Assert.Equal(20.0, cells[1].Value);
                }
            }
        }

        // A chart table renders one chart shape per data cell from the chart-data members.
        [Fact]
        public void ChartCellRendersAChartOfTheCategories()
        {
            using (var b = new Browser())
            {
                // With layout-change updates off, the drops do not render; RefreshReport renders
                // once, after the query has been checked.
                b.Layout.Settings.UpdateReportOnLayoutChange = false;
                Drop(b.Layout, HierarchyNode(b.Connection, "[Product]"), b.Layout.buttonListBoxRows);
                Drop(b.Layout, HierarchyNode(b.Connection, "[Time]"), b.Layout.buttonListBoxCategories);
                string mdx = b.Layout.Settings.GenerateMDX();
                Assert.Contains("chartdata=", mdx);
                b.Control.RefreshReport();

                var shapes = b.Sheet.Shapes.Cast<SpreadsheetGear.Shapes.IShape>().ToList();
                // There is one shape per product row: Fruit and Veg each have one data cell.
                Assert.Equal(2, shapes.Count);
                SpreadsheetGear.Charts.ISeries series = shapes[0].Chart.SeriesCollection[0];
                // Fruit's values for 2008 and 2009 are both 30; spaces are removed so the text
                // comparison does not depend on formatting.
                Assert.Equal("{30,30}", series.Values.ToString().Replace(" ", ""));
                // Both charts share one value scale: Veg's (7, 5) is drawn against Fruit's 30.
                SpreadsheetGear.Charts.IAxis vegAxis = shapes[1].Chart.Axes[SpreadsheetGear.Charts.AxisType.Value];
                Assert.Equal(0.0, vegAxis.MinimumScale);
                Assert.Equal(30.0, vegAxis.MaximumScale);
            }
        }

        // Under a comma-decimal culture a bubble chart's sizes and colours (Quarter = Amount / 4: 7.5, 7.5, 1.75, 1.25)
        // keep their decimals: the value-scale legend's range and the shared largest bubble.
        [Fact]
        public void BubbleSizesAndColoursKeepTheirDecimalsUnderACommaCulture()
        {
            // The culture is saved before the report is built and restored as soon as
            // RefreshReport returns, so the assertions run under the original culture.
            System.Globalization.CultureInfo saved = System.Threading.Thread.CurrentThread.CurrentCulture;
            using (var b = new Browser("CREATE MEMBER CURRENTCUBE.[Measures].[Quarter] AS '[Measures].[Amount] / 4'"))
            {
                b.Layout.Settings.UpdateReportOnLayoutChange = false;
                b.Layout.Settings.ChartType = ChartType.Bubble;
                Drop(b.Layout, HierarchyNode(b.Connection, "[Product]"), b.Layout.buttonListBoxRows);
                Drop(b.Layout, HierarchyNode(b.Connection, "[Time]"), b.Layout.buttonListBoxCategories);
                // Amount goes on both the X and Y axes; Quarter drives both bubble size and
                // colour.
                Drop(b.Layout, MeasureNode(b.Connection), b.Layout.buttonListBoxXAxis);
                Drop(b.Layout, MeasureNode(b.Connection), b.Layout.buttonListBoxYAxis);
                Drop(b.Layout, MeasureNode(b.Connection, "Quarter"), b.Layout.buttonListBoxSize);
                Drop(b.Layout, MeasureNode(b.Connection, "Quarter"), b.Layout.buttonListBoxColor);
                try
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    b.Control.RefreshReport();
                }
                finally { System.Threading.Thread.CurrentThread.CurrentCulture = saved; }
                // The colour range read from the renderer's fields spans Quarter's values: 1.25
                // (Veg 2009) up to 7.5 (Fruit, both years).
                Assert.Equal(new[] { 1.25, 7.5 }, new[] { Field<double>(b.Renderer, "m_colorMin"), Field<double>(b.Renderer, "m_colorMax") });
                SpreadsheetGear.Charts.ISeries largest = b.Sheet.Shapes[0].Chart.SeriesCollection[1];
                Assert.Equal("{7.5}", largest.BubbleSizes.ToString().Replace(" ", ""));
            }
        }

        // Time on the categories, picked as all descendants of a member (a function with no level): the automatic chart type is a line.
        [Fact]
        public void AutomaticChartTypeOfAllTimeDescendantsIsALine()
        {
            var time = new MemberBrowserSettings { Hierarchy = new MdHierarchy { UniqueName = "[Time]", Type = MdDimension.eDimensionType.Time } };
            // A null level with AllDescendants gives a descendants function that names no level.
            time.SelectedMemberFunctions.Add(new MdMemberFunctionDescendants((MdLevel)null, MdMemberFunctionDescendants.eDescFlags.BEFORE_AND_AFTER, MdMemberFunctionDescendants.eDescendantsType.AllDescendants));
            var settings = new PivotTableControlSettings { CubeName = "Sales", ChartType = ChartType.Unset };
            settings.CategoriesSettings.Add(time);
            using (var control = new PivotTableControl { Settings = settings })
            {
                // Starting from ChartType.Unset, SetAutomaticChartType picks a line for a time
                // hierarchy on the categories.
                control.SetAutomaticChartType();
                Assert.Equal(ChartType.Line, control.Settings.ChartType);
            }
        }

        // A micro-chart member on the rows renders the chart string of its values in its cell.
        [Fact]
        public void MicroChartMemberRendersAChartString()
        {
            using (var b = new Browser())
            {
                b.Layout.Settings.UpdateReportOnLayoutChange = false;
                Drop(b.Layout, HierarchyNode(b.Connection, "[Product]"), b.Layout.buttonListBoxRows);
                Drop(b.Layout, MeasureNode(b.Connection), b.Layout.buttonListBoxColumns);
                MemberBrowserSettings rows = (MemberBrowserSettings)b.Layout.buttonListBoxRows.Items[0];
                var years = new MemberBrowserSettings { Hierarchy = (MdHierarchy)HierarchyNode(b.Connection, "[Time]").Tag };
                // The Year level is built by hand, so the chart's categories are the two years.
                years.SelectedLevels.Add(new MdLevel { UniqueName = "[Time].[Year]", HierarchyUniqueName = "[Time]", Name = "Year" });
                var microChart = new MdMemberFunctionMicroChart
                {
                    Member = new MdMember("Sales", "[Product].[Fruit]", "[Product]", "Fruit", "[Product].[Category]", "Fruit"),
                    MicroChartMemberName = "Fruit trend",
                    ChartType = (int)BraneTia.SparkRenderer.ChartType.Columns,
                    MemberBrowserSettingsCategories = years,
                };
                rows.SelectedMemberFunctions.Add(microChart);
                b.Control.RefreshReport();

                // The first eight rows of column B are searched for the chart member's caption;
                // row 0 lies above the report, so a match must be past it.
                int row = Column(b.Sheet, 1, 0, 8).IndexOf("Fruit trend");
                Assert.True(row > 0);
                // GetCellAddress gives the key under which the cell's renderer is stored in
                // FormattedRenderers.
                string address = b.Renderer.GetCellAddress(row, 2);
                Assert.True(b.Renderer.Settings.FormattedRenderers.ContainsKey(address));
                BraneTia.SparkFormattedRenderer renderer = b.Renderer.Settings.FormattedRenderers[address];
                // Fruit's values per year are 30 and 30, and the cell's text is exactly the
                // renderer's chart string.
                Assert.Equal(new[] { 30.0, 30.0 }, renderer.Values);
                Assert.Equal(renderer.ChartString, b.Sheet.Cells[row, 2].Text);
                Assert.False(string.IsNullOrEmpty(renderer.ChartString));
            }
        }

        // The report query: filters become the slicer, zero suppression NON EMPTY, and the settings
        // survive the XML round trip the undo stack and the workbooks use.
        [Fact]
        public void SettingsGenerateTheReportQueryAndRoundTrip()
        {
            // With zero suppression off on both axes, the query carries no NON EMPTY.
            var settings = new PivotTableControlSettings { CubeName = "Sales", ZeroSuppresionColumns = false, ZeroSuppresionRows = false };
            var product = new MemberBrowserSettings { Hierarchy = new MdHierarchy { UniqueName = "[Product]", Origin = MdHierarchy.eHierarchyOrigin.UserDefined } };
            product.SelectedLevels.Add(new MdLevel { UniqueName = "[Product].[Category]" });
            var time = new MemberBrowserSettings { Hierarchy = new MdHierarchy { UniqueName = "[Time]", Origin = MdHierarchy.eHierarchyOrigin.UserDefined } };
            time.SelectedMembers.Add(new MdMember("Sales", "[Time].[2008]", "[Time]", "2008", "[Time].[Year]", "2008"));
            settings.RowSettings.Add(product);
            settings.FilterSettings.Add(time);

            string mdx = settings.GenerateMDX();
            // A report with rows only keeps them on the rows, the default measure on the columns; the filter is the slicer.
            Assert.StartsWith("SELECT {[Measures].DefaultMember} ON COLUMNS, {{ADDCALCULATEDMEMBERS([Product].[Category].MEMBERS)}} ON ROWS FROM [Sales] WHERE ({{[Time].[2008]}})", mdx);
            Assert.DoesNotContain("NON EMPTY", mdx);

            using (var cube = new SalesCube())
            using (AdomdConnection connection = cube.Open())
            {
                AdomdCommand command = connection.CreateCommand();
                command.CommandText = mdx;
                CellSet cells = command.ExecuteCellSet();
                // The rows are the two categories filtered to 2008: Fruit = 30, Veg = 7.
                Assert.Equal(30.0, cells[0].Value);
                Assert.Equal(7.0, cells[1].Value);
            }

            // The settings go to a string and back; the copy must produce the same MDX text,
            // character for character.
            PivotTableControlSettings copy = PivotTableControlSettings.GetSettigsFromString(PivotTableControlSettings.GetSettigsAsString(settings));
            Assert.Equal(mdx, copy.GenerateMDX());
        }

        /// <summary>
        /// The value-scale legend's colours: a value past the scale takes the end colour, colours are
        /// opaque, and a scale of positive values spreads over the ramp as a scale from zero does.
        /// </summary>
        [Fact]
        public void ValueScaleLegendColoursCoverTheScale()
        {
            // ColorPalette.Instance is shared, so the assertions only read colours from it.
            ColorPalette palette = ColorPalette.Instance;
            var legend = new ValueScaleLegend { Min = 0, Max = 10 };
            // 25 lies past Max 10 and gets the same colour as 10, the end of the scale.
            Assert.Equal(palette.GetColorFromValue(legend, 10), palette.GetColorFromValue(legend, 25));
            Assert.Equal(255, palette.GetColorFromValue(legend, 5).A);
            // 15 sits at the middle of 10..20, as 5 does of 0..10, so both give the same colour.
            Assert.Equal(palette.GetColorFromValue(legend, 5), palette.GetColorFromValue(new ValueScaleLegend { Min = 10, Max = 20 }, 15));
        }
    }
}
