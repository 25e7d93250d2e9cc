using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.AnalysisServices.AdomdClient;
using OlapControls;
using OlapControls.Tests;
using CubeBuilder.Tests;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace LansaNo.Tests
{
    /// <summary>
    /// The Dimensions add-in's jobs through AddinModule's own Cmd* methods, the module created
    /// and connected as the Excel host does. Sales cube: Fruit 2008 = 30, Fruit 2009 = 30, Veg 2008 = 7, Veg 2009 = 5;
    /// the report at B2 has the years in row 2, the measure in row 3 and the categories from B4.
    /// </summary>
    public class AddinJobTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        static object CallOn(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, Private).Invoke(target, args);
        }

        /// <summary>Drops a hierarchy (or the measure) on a drop area of the report pane, as its drag-and-drop does.</summary>
        static void Drop(PivotTableControl pane, AdomdConnection connection, string dimension, ButtonControls.ButtonListBox target)
        {
            target.Items.Add((MemberBrowserSettings)CallOn(pane, "GetSettingFromTreeNode", Node(connection, dimension)));
            CallOn(pane, "HandleButtonListBoxAdd", target);
        }

        /// <summary>The pane tree's node of a hierarchy (or of the measure).</summary>
        static TreeNode Node(AdomdConnection connection, string dimension)
        {
            var builder = new ListBuilder { Connection = connection };
            MdDimension d = builder.GetDimensionsList("Sales").First(x => x.UniqueName == dimension);
            var node = new TreeNode(d.Name) { Tag = builder.GetHierarchiesList(d)[0] };
            if (dimension == "[Measures]")
            {
                var measure = new TreeNode("Amount") { Tag = builder.GetMeasuresList("Sales").First(m => m.Name == "Amount") };
                node.Nodes.Add(measure);
                node = measure;
            }
            return node;
        }

        /// <summary>
        /// Runs body on the add-in's UI thread with a host behind the licence check whose new workbook holds
        /// the sales report (InsertSalesReport).
        /// </summary>
        static void WithSalesReport(Action<AddinHost, SalesCube> body)
        {
            UiThread.Run(() =>
            {
                using (var cube = new SalesCube())
                using (var host = new AddinHost())
                {
                    host.BehindLicenceCheck();
                    host.Excel.Workbooks.Add();
                    InsertSalesReport(host, cube);
                    body(host, cube);
                }
            });
        }

        /// <summary>Inserts a report at B2 from the cube file, still empty.</summary>
        static void InsertEmptyReport(AddinHost host, SalesCube cube)
        {
            host.Dialogs
                .Then<ConnectDialog>(d => ((TextBox)d.GetType().GetField("textBoxServer", Private).GetValue(d)).Text = cube.CubeFile)
                .Then<InsertVisualTableDialog>(d => d.InsertVisualType = InsertVisualTableDialog.eInsertVisualTableType.InsertPivotTable)
                .Input("$B$2");
            host.Call("CmdConnectToCubeFile");
        }

        /// <summary>Inserts a report at B2 from the cube file and lays it out: Product on rows, Time and Amount on columns.</summary>
        static void InsertSalesReport(AddinHost host, SalesCube cube)
        {
            InsertEmptyReport(host, cube);

            PivotTableControl pane = host.ReportPane;
            Drop(pane, pane.Connection, "[Product]", pane.buttonListBoxRows);
            Drop(pane, pane.Connection, "[Time]", pane.buttonListBoxColumns);
            Drop(pane, pane.Connection, "[Measures]", pane.buttonListBoxColumns);
            pane.UpdateQuery();
            host.Call("CmdRefreshReport");
        }

        // Without a licence key the ribbon and the panes stay gated (the user is told); behind the check,
        // A report from a cube file is inserted, laid out in the report pane and rendered; saved and
        // reopened, the workbook brings the report and its connection back from its hidden names, and Refresh All
        // renders it again.
        [Fact]
        public void InsertReportFromCubeFileRendersAndComesBackFromHiddenNames()
        {
            UiThread.Run(() =>
            {
                using (var cube = new SalesCube())
                using (var host = new AddinHost())
                {
                    Assert.False(host.Get<bool>("m_hasValidLicense"));
                    Assert.False(host.Panes.Items[0].Enabled);
                    Assert.Contains(host.Dialogs.Messages, m => m.Contains("trial period expired"));

                    host.BehindLicenceCheck();
                    host.Excel.Workbooks.Add();
                    InsertSalesReport(host, cube);

                    Assert.Single(host.Reports);
                    Assert.Equal("2008", System.Convert.ToString(host.Cell(2, 3)));
                    Assert.Equal("Fruit", System.Convert.ToString(host.Cell(4, 2)));
                    Assert.Equal(30.0, host.Cell(4, 3));

                    PivotTableControlSettings inserted = host.Reports.Single();
                    string file = Path.Combine(cube.Folder, "report.xlsx");
                    host.Excel.ActiveWorkbook.SaveAs(file);
                    host.Excel.ActiveWorkbook.Close(false);

                    host.Excel.Workbooks.Open(file);
                    PivotTableControlSettings reloaded = host.Reports.Single();
                    Assert.NotSame(inserted, reloaded);
                    Assert.Equal("sales", reloaded.ConnectionName);
                    Assert.Equal(cube.CubeFile, host.Connections.Single(c => c.Name == "sales").Path);
                    Assert.Equal(30.0, host.Cell(4, 3));

                    ((Excel.Range)host.Sheet.Cells[4, 3]).Value2 = null;
                    host.Call("CmdRefreshAllReports");
                    Assert.Equal(30.0, host.Cell(4, 3));
                }
            });
        }
            static void Select(AddinHost host, int row, int column)
        {
            host.Excel.UserSelect((Excel.Range)host.Sheet.Cells[row, column], null);
        }

        // A double-click on a category drills down (the host's SheetBeforeDoubleClick), sort
        // descending on a value column orders the rows, undo brings the last layout back, swap axes turns the report.
        [Fact]
        public void DoubleClickDrillsDownAndSortSwapAndUndoChangeTheReport()
        {
            WithSalesReport((host, cube) =>
            {
                Select(host, 4, 2);
                host.Excel.UserDoubleClick((Excel.Range)host.Sheet.Cells[4, 2]);
                Assert.Equal(new[] { "Fruit", "Apple", "Pear", "Veg" }, Enumerable.Range(4, 4).Select(r => System.Convert.ToString(host.Cell(r, 2)).Trim()).ToArray());

                host.Call("CmdUndo");
                Assert.Equal(new[] { "Fruit", "Veg" }, Enumerable.Range(4, 2).Select(r => System.Convert.ToString(host.Cell(r, 2)).Trim()).ToArray());
                host.Call("CmdRedo");
                Assert.Equal("Apple", System.Convert.ToString(host.Cell(5, 2)).Trim());
                host.Call("CmdUndo");
                Select(host, 4, 3);
                host.Call("CmdSortAscending");
                Assert.Equal("Veg", System.Convert.ToString(host.Cell(4, 2)).Trim());

                host.Call("CmdSwapAxis");
                host.Call("CmdRefreshReport");
                Assert.Contains(Enumerable.Range(2, 5).Select(c => host.Cell(2, c)), v => System.Convert.ToString(v) == "Fruit");
            });
        }

        // The connections dialog renames the report's connection; the report and the workbook follow the new name.
        [Fact]
        public void ConnectionsDialogRenamesTheConnectionOfTheReports()
        {
            WithSalesReport((host, cube) =>
            {
                host.Dialogs.Then<SheetConnectionsDialog>(d => CallOn(d, "RenameConnection", 0, "Sales Cube"));
                host.Call("CmdEditConnections");

                Assert.Equal("Sales Cube", host.Connections.Single().Name);
                Assert.Equal("Sales Cube", host.Reports.Single().ConnectionName);
            });
        }
            [System.Runtime.InteropServices.DllImport("libmeldetrawin32.so")]
        static extern int MeldeTraCallMouseHooks(uint msg, int x, int y);

        // A right click on a report member reaches the add-in through its mouse hook (the native user32
        // stand-in calls it as the host does); its context menu drills down on the member.
        [Fact]
        public void RightClickOnAMemberOpensTheReportMenuThatDrillsDown()
        {
            WithSalesReport((host, cube) =>
            {
                Select(host, 4, 2);
                host.Excel.ActiveWindow.CellFromScreenPoint = (x, y) => System.Tuple.Create(4, 2);
                Assert.True(MeldeTraCallMouseHooks(0x0204, 300, 200) > 0);

                var menu = host.Get<ContextMenuStrip>("contextMenuStripCubeBrowserGrid");
                Assert.True(menu.Visible);
                ToolStripMenuItem drillDown = host.Get<ToolStripMenuItem>("drillDownToolStripMenuItem");
                Assert.True(drillDown.Enabled);
                drillDown.PerformClick();
                menu.Close();

                Assert.Equal(new[] { "Fruit", "Apple", "Pear", "Veg" }, Enumerable.Range(4, 4).Select(r => System.Convert.ToString(host.Cell(r, 2)).Trim()).ToArray());
            });
        }
            // A filter is inserted for a hierarchy of a workbook connection: an Excel PivotTable on that
        // connection with the hierarchy as its page field.
        [Fact]
        public void InsertFilterPlacesAPivotTablePageField()
        {
            WithSalesReport((host, cube) =>
            {
                host.Dialogs
                    .Then<SheetConnectionsDialog>(d => d.SelectedConnectionIndex = 0)
                    .Then<SelectHierachyDialog>(d =>
                    {
                        var tree = (TreeView)d.GetType().GetField("treeViewHierarchies", Private).GetValue(d);
                        tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "Product").Nodes[0];
                    })
                    .Input("$J$2");
                host.Call("CmdInsertFilter");

                Excel.PivotTables pivotTables = (Excel.PivotTables)host.Sheet.PivotTables(System.Type.Missing);
                Assert.Equal(1, pivotTables.Count);
                Excel.PivotTable filter = (Excel.PivotTable)host.Sheet.PivotTables(1);
                Assert.Contains(((Excel.PivotFields)filter.PivotFields(System.Type.Missing)).Cast<Excel.PivotField>(),
                    f => f.Orientation == Excel.XlPivotFieldOrientation.xlPageField && f.SourceName.StartsWith("[Product]"));
            });
        }
        // A filter asked for the measures is refused before the cells of its range, not empty, are cleared.
        [Fact]
        public void FilterForTheMeasuresLeavesTheCellsOfItsRange()
        {
            WithSalesReport((host, cube) =>
            {
                ((Excel.Range)host.Sheet.Cells[3, 11]).Value2 = "note";
                host.Dialogs
                    .Then<SheetConnectionsDialog>(d => d.SelectedConnectionIndex = 0)
                    .Then<SelectHierachyDialog>(d =>
                    {
                        var tree = (TreeView)d.GetType().GetField("treeViewHierarchies", Private).GetValue(d);
                        tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "Measures").Nodes[0];
                    })
                    .Input("$J$2");
                host.Call("CmdInsertFilter");

                Assert.Equal("note", host.Cell(3, 11));
            });
        }

        // A new report, still empty, stays the active report when a cell of its second or third column is selected.
        [Fact]
        public void EmptyReportStaysActiveInItsThirdColumn()
        {
            UiThread.Run(() =>
            {
                using (var cube = new SalesCube())
                using (var host = new AddinHost())
                {
                    host.BehindLicenceCheck();
                    host.Excel.Workbooks.Add();
                    InsertEmptyReport(host, cube);

                    Select(host, 5, 4);
                    host.Call("SetActivePivotTable");
                    Assert.Same(host.Reports.Single(), host.Get<PivotTableControlSettings>("m_activePivotTableSettings"));
                }
            });
        }

            // The selected report is copied and pasted at B10 as a second report; deleting that one clears its cells.
        [Fact]
        public void CopyPasteAndDeleteAReport()
        {
            WithSalesReport((host, cube) =>
            {
                Select(host, 4, 3);
                host.Call("CmdSelectPivotTable");
                host.Call("CmdCopyPivotTable");
                host.Dialogs.Input("$B$10");
                host.Call("CmdPastePivotTable");
                Assert.Equal(2, host.Reports.Count);
                Assert.Equal(30.0, host.Cell(12, 3));
                host.Call("CmdSelectPivotTable");
                host.Call("CmdCopyPivotTable");
                host.Call("CmdPastePivotTableAsLinkedPicture");
                Assert.Equal(1, host.Sheet.Shapes.Count);

                Select(host, 12, 3);
                host.Call("CmdSelectPivotTable");
                host.Call("CmdDeletePivotTable");
                Assert.Single(host.Reports);
                Assert.Null(host.Cell(12, 3));
                Assert.Equal(30.0, host.Cell(4, 3));
            });
        }

        // A copied sheet (Excel gives it the report's name, scoped to the copy) gets its own copy of the report,
        // on that sheet: a sheet name without quotes as well.
        [Fact]
        public void CopiedSheetTakesACopyOfTheReport()
        {
            WithSalesReport((host, cube) =>
            {
                var copy = (Excel.Worksheet)host.Excel.ActiveWorkbook.Worksheets.Add();
                copy.Name = "Copy";
                host.Excel.ActiveWorkbook.Names.Add("Copy!" + host.Reports.Single().TopLeftCellName, "=Copy!$B$2");
                host.Call("ValidateAndUpdatePivotTablesList2");
                Assert.Equal(new[] { "Sheet1", "Copy" }, host.Reports.Select(r => r.WorksheetName).ToArray());
            });
        }

        // Connection properties rename the report's connection (the cube file stays); the report follows.
        [Fact]
        public void ConnectionPropertiesRenameTheReportConnection()
        {
            WithSalesReport((host, cube) =>
            {
                Select(host, 4, 3);
                host.Dialogs.Then<ConnectDialog>(d => ((TextBox)d.GetType().GetField("textBoxName", Private).GetValue(d)).Text = "Sales 2");
                host.Call("CmdConnectionProperties");

                MDConnection connection = host.Connections.Single();
                Assert.Equal("Sales 2", connection.Name);
                Assert.Equal(cube.CubeFile, connection.Path);
                Assert.Equal("Sales 2", host.Reports.Single().ConnectionName);
                Assert.Equal(30.0, host.Cell(4, 3));
            });
        }

        // Format category members hides the category labels of the report's charts.
        [Fact]
        public void FormatCategoryMembersHidesTheCategoryLabels()
        {
            WithSalesReport((host, cube) =>
            {
                Select(host, 4, 3);
                host.Dialogs.Then<FormatCategoryMembersDialog>(d => ((CheckBox)d.GetType().GetField("checkBoxShowLabels", Private).GetValue(d)).Checked = false);
                host.Call("CmdFormatCategoryMembers");

                Assert.Equal(AxisSettings.eTickLabelPosition.None, host.ReportPane.Settings.CategoryAxisSettings.TickLabelPosition);
            });
        }
            // A cube project kept in the workbook (as the designer hands it back), with no cube file set, is built
        // into the default cube folder;
        // edited in the designer, its built cube becomes a workbook connection; deleted, it leaves the list, also
        // after save and reopen.
        [Fact]
        public void EmbeddedCubeProjectIsBuiltEditedAndDeleted()
        {
            UiThread.Run(() =>
            {
                using (var cube = new SalesCube())
                using (var host = new AddinHost())
                {
                    host.BehindLicenceCheck();
                    Excel.Workbook workbook = host.Excel.Workbooks.Add();
                    string source = "Driver=SQLite3;Database=" + Path.Combine(cube.Folder, "sales.db");
                    using (var connection = new System.Data.Odbc.OdbcConnection(source))
                    {
                        connection.Open();
                        foreach (string sql in new[] { "CREATE TABLE sales (Region VARCHAR(20), Amount DOUBLE)", "INSERT INTO sales VALUES ('East',10),('West',20),('East',1)" })
                            using (var command = new System.Data.Odbc.OdbcCommand(sql, connection))
                                command.ExecuteNonQuery();
                    }
                    var project = new CubeBuilder.CubeProject();
                    project.CubeName = "Regions";
                    project.ConnectionInfo = new CubeBuilder.ConnectionInfo { ConnectionName = "sales", ConnectionType = CubeBuilder.ConnectionTypes.ODBC, ConnectionString = source };
                    project.SQL = "SELECT Region, Amount FROM sales";
                    var region = new CubeBuilder.CubeDimension("Region", "Region", CubeBuilder.CubeDimension.eDimensionType.Regular);
                    region.Levels.Add(new CubeBuilder.CubeLevel("Region", "Region"));
                    project.CubeDimensionList.Add(region);
                    project.CubeMeasuresList.Add(new CubeBuilder.CubeMeasure("Amount", "Amount"));
                    host.Call("AddCubeProject", project);
                    host.Call("SaveEmbeddedCubeProject", workbook, null);

                    host.Call("CmdBuildCubeProject");
                    Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MeldeTra Dimensions", "Cube Files"), Path.GetDirectoryName(project.CubeFile));
                    Assert.True(File.Exists(project.CubeFile));
                    Assert.True(ExcelStorage.LongNameExits(workbook, "EmbeddedCubeProjectList"));

                    host.Dialogs.Then<JaldeRix.CubeBuilderForm>(f => { }, DialogResult.OK, f => f.CubeProject != null && f.CubeProject.CubeFile == project.CubeFile);
                    host.Call("CmdEditCubeProject");
                    Assert.Contains(host.Connections, c => c.Name == "(Embedded Cube Project 'Regions')" && c.Path == project.CubeFile);

                    // A report from the embedded cube project's connection
                    host.Dialogs
                        .Then<InsertVisualTableDialog>(d => d.InsertVisualType = InsertVisualTableDialog.eInsertVisualTableType.InsertPivotTable)
                        .Input("$B$2");
                    host.Call("CmdCreateTableFromEmbeddedCubeProject");
                    Assert.Equal("(Embedded Cube Project 'Regions')", host.Reports.Single().ConnectionName);
                    Assert.Equal("Regions", host.ReportPane.Settings.CubeName);


                    host.Dialogs.Then<Form>(f => { }, DialogResult.Yes);
                    host.Call("CmdDeleteCubeProject");
                    Assert.Empty(host.Get<System.Collections.Generic.List<CubeBuilder.CubeProject>>("m_embeddedCubeProjectList"));
                    string file = Path.Combine(cube.Folder, "projects.xlsx");
                    workbook.SaveAs(file);
                    workbook.Close(false);
                    host.Excel.Workbooks.Open(file);
                    Assert.Empty(host.Get<System.Collections.Generic.List<CubeBuilder.CubeProject>>("m_embeddedCubeProjectList") ?? new System.Collections.Generic.List<CubeBuilder.CubeProject>());
                }
            });
        }
        // A second cube project of the same cube name is listed as "Regions(1)" and is the one selected.
        [Fact]
        public void SecondCubeProjectOfTheSameNameIsSelected()
        {
            UiThread.Run(() =>
            {
                using (var host = new AddinHost())
                {
                    host.BehindLicenceCheck();
                    host.Excel.Workbooks.Add();
                    host.Call("AddCubeProject", new CubeBuilder.CubeProject { CubeName = "Regions" });
                    host.Call("AddCubeProject", new CubeBuilder.CubeProject { CubeName = "Regions" });
                    Assert.Equal(1, host.Call("GetSelectedProjectIndex"));
                }
            });
        }

        // In a reopened workbook, a narrower layout (the column hierarchy removed, "update on layout change" on)
        // leaves none of the wider report's cells on the sheet.
        [Fact]
        public void NarrowerLayoutClearsTheOldReportArea()
        {
            WithSalesReport((host, cube) =>
            {
                string file = Path.Combine(cube.Folder, "report.xlsx");
                host.Excel.ActiveWorkbook.SaveAs(file);
                host.Excel.ActiveWorkbook.Close(false);
                host.Excel.Workbooks.Open(file);
                Select(host, 4, 3);
                PivotTableControl pane = host.ReportPane;
                pane.buttonListBoxColumns.Items.RemoveAt(0);
                pane.UpdateQuery();
                Assert.Equal(60.0, host.Cell(3, 3));
                Assert.All(Enumerable.Range(2, 4).Select(r => host.Cell(r, 4)).Append(host.Cell(5, 2)), v => Assert.Equal("", System.Convert.ToString(v)));
            });
        }

            // With a report filter, convert to formulas asks whether the filters are converted too; the report
        // becomes CUBEMEMBER/CUBEVALUE formulas on the workbook connection and leaves the list of reports.
        [Fact]
        public void ConvertToFormulasReplacesTheReportByCubeFormulas()
        {
            WithSalesReport((host, cube) =>
            {
                PivotTableControl pane = host.ReportPane;
                pane.buttonListBoxColumns.Items.RemoveAt(0);
                Drop(pane, pane.Connection, "[Time]", pane.buttonListBoxFilter);
                pane.UpdateQuery();
                host.Call("CmdRefreshReport");

                Select(host, 5, 3);
                host.Dialogs.Then<ConversionDialog>(d => d.ConvertReportFilters = false);
                host.Call("CmdConvertToFormulas");

                Assert.Empty(host.Reports);
                string[] formulas = Enumerable.Range(1, 8).SelectMany(r => Enumerable.Range(1, 5).Select(c => System.Convert.ToString(((Excel.Range)host.Sheet.Cells[r, c]).Formula))).ToArray();
                Assert.Contains(formulas, f => f.StartsWith("=CUBEMEMBER(\"sales\",\"[Product].") );
                Assert.Contains(formulas, f => f.StartsWith("=CUBEVALUE(\"sales\","));
            });
        }
            // A chart report is laid out in the chart editor (categories Time, rows Product, the measure):
        // each data cell gets a chart, which a Refresh replaces; Show Data Labels turns on the labels of the charts' series.
        [Fact]
        public void ChartReportPutsAChartInEachCellAndShowsDataLabels()
        {
            WithChartTable(ProductRowsTimeCategories, host =>
            {
                Assert.True(host.Reports.Single().QueryHasCharts);
                Excel.ChartObjects charts = (Excel.ChartObjects)host.Sheet.ChartObjects(System.Type.Missing);
                Assert.Equal(2, charts.Count);
                host.Call("CmdRefreshReport");
                Assert.Equal(2, ((Excel.ChartObjects)host.Sheet.ChartObjects(System.Type.Missing)).Count);

                Select(host, 4, 3);
                host.Call("CmdShowDataLabels", true);
                charts = (Excel.ChartObjects)host.Sheet.ChartObjects(System.Type.Missing);
                Assert.True(((Excel.Series)((Excel.ChartObject)charts.Item(1)).Chart.SeriesCollection(1)).HasDataLabels);

                host.Dialogs.Then<FormatAxisDialog>(d => { }).Then<FormatAxisDialog>(d => { });
                host.Call("CmdFormatFormatHorizontalAxis");
                host.Call("CmdFormatFormatVerticalAxis");
                Assert.Equal(0, host.Dialogs.Pending);
            });
        }

        /// <summary>Inserts a chart table at B2 from the cube file, laid out in the chart editor by layout.</summary>
        static void WithChartTable(Action<PivotTableControl> layout, Action<AddinHost> body)
        {
            UiThread.Run(() =>
            {
                using (var cube = new SalesCube())
                using (var host = new AddinHost())
                {
                    host.BehindLicenceCheck();
                    host.Excel.Workbooks.Add();
                    host.Dialogs
                        .Then<ConnectDialog>(d => ((TextBox)d.GetType().GetField("textBoxServer", Private).GetValue(d)).Text = cube.CubeFile)
                        .Then<InsertVisualTableDialog>(d => d.InsertVisualType = InsertVisualTableDialog.eInsertVisualTableType.InsertChartTable)
                        .Input("$B$2")
                        .Then<EditChartTableDialog>(d => layout(d.pivotTableControl));
                    host.Call("CmdConnectToCubeFile");
                    body(host);
                }
            });
        }

        /// <summary>The chart editor's layout of the measure's charts by year, a row a product category.</summary>
        static void ProductRowsTimeCategories(PivotTableControl layout)
        {
            Drop(layout, layout.Connection, "[Product]", layout.buttonListBoxRows);
            Drop(layout, layout.Connection, "[Measures]", layout.buttonListBoxColumns);
            Drop(layout, layout.Connection, "[Time]", layout.buttonListBoxCategories);
        }

        static T Field<T>(object owner, string name) { return (T)owner.GetType().GetField(name, Private).GetValue(owner); }

        // In the chart editor a hierarchy dragged from the tree drops on Categories and on Color: the drop takes the
        // dragged node's settings, not the tree's selected node's (none is selected).
        [Fact]
        public void ChartEditorTakesHierarchiesDroppedByMouse()
        {
            WithChartTable(layout =>
            {
                foreach (var drop in new[] { Tuple.Create("[Time]", layout.buttonListBoxCategories), Tuple.Create("[Product]", layout.buttonListBoxColor) })
                {
                    var point = drop.Item2.PointToScreen(new System.Drawing.Point(5, drop.Item2.Height - 5));
                    Func<DragEventArgs> args = () => new DragEventArgs(new DataObject(Node(layout.Connection, drop.Item1)), 0, point.X, point.Y, DragDropEffects.Move, DragDropEffects.Move);
                    CallOn(layout, "TreeView_DragEnter", layout, args());
                    CallOn(layout, "buttonListBox_DragDrop", drop.Item2, args());
                }
                Drop(layout, layout.Connection, "[Measures]", layout.buttonListBoxColumns);
            }, host =>
            {
                Assert.Equal("[Time]", host.Reports.Single().CategoriesSettings.Single().Hierarchy.UniqueName);
                Assert.Equal("[Product]", host.Reports.Single().ColorSettings.Single().Hierarchy.UniqueName);
            });
        }

        // The chart editor tree's whole Measures node on Columns charts the measure (the button's default) once:
        // its caption in the header and its charts under it, no column of plain measure values beside them.
        [Fact]
        public void MeasuresNodeOnColumnsChartsItsMeasureOnce()
        {
            WithChartTable(layout =>
            {
                Drop(layout, layout.Connection, "[Product]", layout.buttonListBoxRows);
                TreeNode measures = Field<ButtonOLAPTreeControl>(layout, "buttonOLAPTreeControl1").TreeView.Nodes.Cast<TreeNode>().First(n => n.Text == "Measures");
                layout.buttonListBoxColumns.Items.Add((MemberBrowserSettings)CallOn(layout, "GetSettingFromTreeNode", measures));
                CallOn(layout, "HandleButtonListBoxAdd", layout.buttonListBoxColumns);
                Drop(layout, layout.Connection, "[Time]", layout.buttonListBoxCategories);
            }, host =>
            {
                Assert.Equal(new object[] { "Amount", null }, new[] { host.Cell(2, 3), host.Cell(2, 4) });
                var chart = (Excel.ChartObject)((Excel.ChartObjects)host.Sheet.ChartObjects(System.Type.Missing)).Item(1);
                Assert.Equal(new object[] { 3, "{30,30}" }, new object[] { chart.TopLeftCell.Column, ((Excel.Series)chart.Chart.SeriesCollection(1)).Values });
            });
        }

        // Format Table's Chart Table tab: a chart table's header labels take its axis-label font, its row labels its direction.
        [Fact]
        public void ChartTableLabelsTakeTheChartTableFontAndDirection()
        {
            WithChartTable(ProductRowsTimeCategories, host =>
            {
                Select(host, 3, 3);
                host.Dialogs.Then<FormatTableDialog>(d =>
                {
                    Field<TextSettingsControl>(d, "textSettingsAxisLabelsCharts").TextSettings = new TextSettings("Arial", 14) { FontBold = true };
                    Field<TextDirectionControl>(d, "textDirectionControlRowAxisLabelsCharts").Direction = 90;
                });
                host.Call("CmdFormatTable");
                Excel.Range row = (Excel.Range)host.Sheet.Cells[3, 2], column = (Excel.Range)host.Sheet.Cells[2, 3];
                Assert.Equal(new object[] { "Fruit", 14.0, true, 90, 14.0 }, new object[] { System.Convert.ToString(row.Value2).Trim(), System.Convert.ToDouble(row.Font.Size), row.Font.Bold, System.Convert.ToInt32(row.Orientation), System.Convert.ToDouble(column.Font.Size) });
            });
        }

        // With colour members the chart table shows one legend beside the charts (each member's caption after its series
        // colour), where the context menu offers Format Legend, whose title and font it takes; the option off shows none.
        [Fact]
        public void ChartLegendIsShownFormattedAndHidden()
        {
            WithChartTable(layout =>
            {
                Drop(layout, layout.Connection, "[Measures]", layout.buttonListBoxColumns);
                Drop(layout, layout.Connection, "[Time]", layout.buttonListBoxCategories);
                Drop(layout, layout.Connection, "[Product]", layout.buttonListBoxColor);
            }, host =>
            {
                Assert.Equal(new object[] { "■ Fruit", "■ Veg" }, new[] { host.Cell(3, 4), host.Cell(4, 4) });
                int fruit = System.Drawing.ColorTranslator.ToOle(host.ReportPane.Settings.GetChartSeriesFormatSettings(0).GetLegendColor());
                Assert.Equal(fruit, System.Convert.ToInt32(((Excel.Range)host.Sheet.Cells[3, 4]).get_Characters(1, 1).Font.Color));

                Select(host, 4, 4);
                Assert.True((bool)host.Call("ConfigureContextMenue"));
                Assert.True(host.Get<ToolStripMenuItem>("formatLegendToolStripMenuItem").Available);
                host.Dialogs.Then<FormatLegend>(d =>
                {
                    Field<CheckBox>(d, "checkBoxLegendTitle").Checked = true;
                    Field<TextSettingsControl>(d, "textSettingsLegend").TextSettings = new TextSettings("Arial", 12) { FontItalic = true };
                });
                host.Call("CmdFormatLegend");
                Assert.Equal(new object[] { "Product", "■ Fruit", true }, new[] { host.Cell(3, 4), host.Cell(4, 4), ((Excel.Range)host.Sheet.Cells[5, 4]).Font.Italic });

                host.Dialogs.Then<PivotTableOptionsDialog>(d => Field<CheckBox>(d, "checkBoxDisplayLegend").Checked = false);
                host.Call("CmdPivotTableOptions");
                Assert.Equal(new object[] { null, null }, new[] { host.Cell(3, 4), host.Cell(4, 4) });
            });
        }

        // Format Axis's category label format for time members ('YY') formats the chart cells' time categories.
        [Fact]
        public void TimeCategoriesTakeTheAxisTimeFormat()
        {
            WithChartTable(layout =>
            {
                Drop(layout, layout.Connection, "[Measures]", layout.buttonListBoxColumns);
                Drop(layout, layout.Connection, "[Time]", layout.buttonListBoxCategories);
            }, host =>
            {
                Select(host, 3, 2);
                host.Dialogs.Then<FormatAxisDialog>(d => Field<ComboBox>(d, "comboBoxCategoryLabelFormat").SelectedIndex = 5);
                host.Call("CmdFormatFormatHorizontalAxis");
                var chart = ((Excel.ChartObject)((Excel.ChartObjects)host.Sheet.ChartObjects(System.Type.Missing)).Item(1)).Chart;
                Assert.Equal("{\"08\",\"09\"}", ((Excel.Series)chart.SeriesCollection(1)).XValues);
            });
        }

            // Format Table with "members bold" ticked makes Fruit, drilled to Apple and Pear, bold and its items not, on
        // rows and (swapped) on columns; the VisualTable options rename the report, set "refresh when opening" for the
        // workbook, kept in the workbook's hidden names, and show the axes' hierarchies' captions in the dimension-caption
        // font in a row above the column headers and above the row headers; unticked, the report is laid out as before.
        [Fact]
        public void VisualTableOptionsAreKeptInTheWorkbook()
        {
            WithSalesReport((host, cube) =>
            {
                Func<int, int, Excel.Font> font = (row, column) => ((Excel.Range)host.Sheet.Cells[row, column]).Font;
                Select(host, 4, 2);
                host.Call("CmdDrilldown");
                host.Dialogs.Then<FormatTableDialog>(d =>
                {
                    ((CheckBox)d.GetType().GetField("checkBoxFormatNonLeafRowMembersBold", Private).GetValue(d)).Checked = true;
                    ((CheckBox)d.GetType().GetField("checkBoxFormatNonLeafColumnMembersBold", Private).GetValue(d)).Checked = true;
                    ((TextSettingsControl)d.GetType().GetField("textSettingsControlDimensionCaptions", Private).GetValue(d)).TextSettings = new TextSettings("Arial", 9) { FontItalic = true };
                });
                host.Call("CmdFormatTable");
                Assert.Equal(new object[] { true, false }, new[] { 4, 5 }.Select(r => font(r, 2).Bold));

                Select(host, 4, 3);
                host.Dialogs.Then<PivotTableOptionsDialog>(d =>
                {
                    ((TextBox)d.GetType().GetField("textBoxName", Private).GetValue(d)).Text = "Sales by year";
                    ((CheckBox)d.GetType().GetField("checkBoxRefreshDataWhenOpeningTheWorkbook", Private).GetValue(d)).Checked = true;
                    ((CheckBox)d.GetType().GetField("checkBoxDisplayDimensionCaptions", Private).GetValue(d)).Checked = true;
                });
                host.Call("CmdPivotTableOptions");

                Assert.Equal("Sales by year", host.ReportPane.Settings.LongName);
                Assert.Contains("<RefreshDataWhenOpeningTheWorkbook>true</RefreshDataWhenOpeningTheWorkbook>", ExcelStorage.GetLongName(host.Excel.ActiveWorkbook, "WorkbookSettings"));
                Assert.Equal(new object[] { "Time", "2008", "Product", "Fruit", 30.0 }, new[] { host.Cell(2, 3), host.Cell(3, 3), host.Cell(4, 2), host.Cell(5, 2), host.Cell(5, 3) }.Select(v => v is string ? ((string)v).Trim() : v));
                Assert.Equal(new object[] { true, true, false }, new[] { font(2, 3), font(4, 2), font(5, 2) }.Select(f => f.Italic));

                host.Dialogs.Then<PivotTableOptionsDialog>(d => ((CheckBox)d.GetType().GetField("checkBoxDisplayDimensionCaptions", Private).GetValue(d)).Checked = false);
                host.Call("CmdPivotTableOptions");
                Assert.Equal(new object[] { "2008", "Fruit", 30.0, null }, new[] { host.Cell(2, 3), System.Convert.ToString(host.Cell(4, 2)).Trim(), host.Cell(4, 3), host.Cell(8, 2) });

                host.Call("CmdSwapAxis");
                host.Call("CmdRefreshReport");
                Assert.Equal(new object[] { "Fruit", true, "Apple", false }, new[] { 4, 5 }.SelectMany(c => new[] { System.Convert.ToString(host.Cell(2, c)).Trim(), font(2, c).Bold }));
            });
        }

        // Format Table's gridline colour picked with the mouse in its box's palette (the swatch in the palette's popup
        // entered, then clicked) is the report's gridline colour after OK.
        [Fact]
        public void FormatTableGridlineColourIsPickedInThePalette()
        {
            WithSalesReport((host, cube) =>
            {
                Select(host, 4, 3);
                int picked = -2;
                host.Dialogs.Then<FormatTableDialog>(d =>
                {
                    var box = (ComboBoxColorPicker)d.GetType().GetField("comboBoxColorPickerGridlines", Private).GetValue(d);
                    box.ShowDropDown();
                    Func<Control, System.Collections.Generic.IEnumerable<Control>> all = null;
                    all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
                    SelectableColor swatch = all(box.ColorPicker).OfType<SelectableColor>().Last(s => s.Visible && s.Color != box.SelectedColor);
                    CallOn(swatch, "OnMouseEnter", EventArgs.Empty);
                    CallOn(swatch, "OnClick", EventArgs.Empty);
                    CallOn(swatch, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
                    Assert.Equal(swatch.Color, box.SelectedColor);
                    Assert.False(box.IsDroppedDown);
                    picked = box.ColorPicker.SelectedColorIndex;
                });
                host.Call("CmdFormatTable");
                Assert.Equal(0, host.Dialogs.Pending);
                Assert.Equal(picked, host.ReportPane.Settings.TableFormatSetttings.GridLineColor);
            });
        }

        static T Field<T>(Form dialog, string name) { return (T)dialog.GetType().GetField(name, Private).GetValue(dialog); }

        // Format Table's "Cells bold" of non-leaf rows and columns makes the value cells of Fruit, drilled to Apple and
        // Pear, bold and its items' not, on rows and (swapped) on columns; unticked they stay normal weight.
        [Fact]
        public void CellsBoldMakesTheValueCellsOfNonLeafMembersBold()
        {
            WithSalesReport((host, cube) =>
            {
                Func<int, int, object> bold = (row, column) => ((Excel.Range)host.Sheet.Cells[row, column]).Font.Bold;
                Select(host, 4, 2);
                host.Call("CmdDrilldown");
                Assert.Equal(false, bold(4, 3));
                host.Dialogs.Then<FormatTableDialog>(d =>
                {
                    Field<CheckBox>(d, "checkBoxFormatNonLeafRowCellsBold").Checked = true;
                    Field<CheckBox>(d, "checkBoxFormatNonLeafColumnCellsBold").Checked = true;
                });
                host.Call("CmdFormatTable");
                Assert.Equal(new object[] { true, false }, new[] { 4, 5 }.Select(r => bold(r, 3)));

                host.Call("CmdSwapAxis");
                host.Call("CmdRefreshReport");
                Assert.Equal(new object[] { true, false }, new[] { 4, 5 }.Select(c => bold(3, c)));
            });
        }

        // VisualTable Options' "For error values show" puts its text in the cells of a calculated measure of the cube
        // whose evaluation fails; the other cells keep their values.
        [Fact]
        public void ErrorValuesShowTheTextOfTheOption()
        {
            UiThread.Run(() =>
            {
                using (var cube = new SalesCube("CREATE MEMBER CURRENTCUBE.[Measures].[Bad] AS '[Measures].[Amount] * [Product].CurrentMember.Name'"))
                using (var host = new AddinHost())
                {
                    host.BehindLicenceCheck();
                    host.Excel.Workbooks.Add();
                    InsertSalesReport(host, cube);
                    host.ReportPane.Settings.ColumnSettings[1].SelectedMembers.Add(new MdMember("Sales", "[Measures].[Bad]", "[Measures]", "Bad", "Measures", "Bad"));
                    Select(host, 4, 3);
                    host.Dialogs.Then<PivotTableOptionsDialog>(d =>
                    {
                        Field<CheckBox>(d, "checkBoxForErrorValuesShow").Checked = true;
                        Field<Control>(d, "textBoxErrorValues").Text = "n/a";
                    });
                    host.Call("CmdPivotTableOptions");
                    Assert.Equal(new object[] { 30.0, "n/a" }, new[] { host.Cell(4, 3), host.Cell(4, 4) });
                }
            });
        }

        // VisualTable Options' "Paste cube member formulas on report axis" writes the report's member cells as the
        // CUBEMEMBER formulas that Convert to Formulas writes, the value cells staying values; unticked, captions again.
        [Fact]
        public void PasteCubeMemberFormulasPutsFormulasOnTheAxes()
        {
            WithSalesReport((host, cube) =>
            {
                Func<int, int, string> formula = (row, column) => System.Convert.ToString(((Excel.Range)host.Sheet.Cells[row, column]).Formula);
                Select(host, 4, 3);
                host.Dialogs.Then<PivotTableOptionsDialog>(d => Field<CheckBox>(d, "checkBoxPasteCubeMemberFormulas").Checked = true);
                host.Call("CmdPivotTableOptions");
                Assert.Equal(new[] { "=CUBEMEMBER(\"sales\",\"[Product].[Fruit]\")", "=CUBEMEMBER(\"sales\",\"[Time].[2008]\")" }, new[] { formula(4, 2), formula(2, 3) });
                Assert.Equal(30.0, host.Cell(4, 3));

                host.Dialogs.Then<PivotTableOptionsDialog>(d => Field<CheckBox>(d, "checkBoxPasteCubeMemberFormulas").Checked = false);
                host.Call("CmdPivotTableOptions");
                Assert.Equal("Fruit", System.Convert.ToString(host.Cell(4, 2)).Trim());
            });
        }

        // VisualTable Options' "Fill down formulas" with "Preserve formatting" fills the formula beside the first data row
        // down the report's rows; the cells left of the report keep their own formats.
        [Fact]
        public void FillDownFormulasLeavesTheCellsLeftOfTheReport()
        {
            WithSalesReport((host, cube) =>
            {
                ((Excel.Range)host.Sheet.Cells[4, 1]).Font.Bold = true;
                ((Excel.Range)host.Sheet.get_Range("A4", "A5")).Value2 = "note";
                ((Excel.Range)host.Sheet.Cells[4, 5]).Formula = "=C4+D4";
                Select(host, 4, 3);
                host.Dialogs.Then<PivotTableOptionsDialog>(d =>
                {
                    Field<CheckBox>(d, "checkBoxPreserveFormatting").Checked = true;
                    Field<CheckBox>(d, "checkBoxFillDownFormulas").Checked = true;
                });
                host.Call("CmdPivotTableOptions");
                Assert.Equal(new object[] { 12.0, false }, new[] { host.Cell(5, 5), ((Excel.Range)host.Sheet.Cells[5, 1]).Font.Bold });
            });
        }

        // A report with only Rows filled keeps them on the rows: the categories down column B, the default measure's
        // values beside them (the facts' sums).
        [Fact]
        public void ReportWithOnlyRowsStaysOnTheRows()
        {
            WithSalesReport((host, cube) =>
            {
                Select(host, 4, 3);
                PivotTableControl pane = host.ReportPane;
                pane.buttonListBoxColumns.Items.Clear();
                pane.UpdateQuery();
                Assert.Equal(new object[] { "Fruit", 60.0, "Veg", 12.0 }, new[] { host.Cell(3, 2), host.Cell(3, 3), host.Cell(4, 2), host.Cell(4, 3) }.Select(v => v is string ? ((string)v).Trim() : v));
            });
        }

        // Black, the palette's 56th colour, picked for Format Table's gridlines draws black lines.
        [Fact]
        public void BlackPickedForTheGridlinesIsBlack()
        {
            WithSalesReport((host, cube) =>
            {
                Select(host, 4, 3);
                host.Dialogs.Then<FormatTableDialog>(d => Field<ComboBoxColorPicker>(d, "comboBoxColorPickerGridlines").SetColor(56));
                host.Call("CmdFormatTable");
                Assert.Equal(0.0, ((Excel.Range)host.Sheet.Cells[4, 3]).Borders[Excel.XlBordersIndex.xlEdgeBottom].Color);
            });
        }

        static string[] RowCaptions(AddinHost host, int count)
        {
            return Enumerable.Range(4, count).Select(r => System.Convert.ToString(host.Cell(r, 2)).Trim()).ToArray();
        }

        // Visual totals off and on, freeze panes at the report, clear report empties it.
        [Fact]
        public void VisualTotalsFreezePanesAndClearReport()
        {
            WithSalesReport((host, cube) =>
            {
                Select(host, 4, 3);
                host.Call("CmdVisualTotals", false);
                Assert.False(host.ReportPane.Settings.VisualTotals);
                host.Call("CmdVisualTotals", true);
                Assert.True(host.ReportPane.Settings.VisualTotals);
                Assert.Equal(30.0, host.Cell(4, 3));

                host.Get<AddinExpress.MSO.ADXRibbonButton>("adxRibbonButtonFreezePanes").Pressed = true;
                host.Call("CmdFreezePanes");
                Assert.True(host.Excel.ActiveWindow.FreezePanes);

                host.Call("CmdClearTable");
                Assert.Null(host.Cell(4, 3));
                Assert.Null(host.Cell(4, 2));
            });
        }

        // Keep and exclude members of the selected header cells; reset drill-down folds a drilled member.
        [Fact]
        public void KeepExcludeAndResetDrillDown()
        {
            WithSalesReport((host, cube) =>
            {
                Select(host, 4, 2);
                host.Call("CmdDrilldown");
                Assert.Equal(new[] { "Fruit", "Apple", "Pear", "Veg" }, RowCaptions(host, 4));
                Select(host, 4, 2);
                host.Call("CmdResetDrillDownList");
                Assert.Equal(new[] { "Fruit", "Veg", "" }, RowCaptions(host, 3));

                Select(host, 4, 2);
                host.Call("CmdDrilldown");
                host.Excel.UserSelect(host.Sheet.get_Range("B5", "B6"), null);
                host.Call("CmdKeepMembers");
                Assert.Equal(new[] { "Apple", "Pear", "" }, RowCaptions(host, 3));
                Select(host, 4, 2);
                host.Call("CmdExcludeMembers");
                Assert.Equal(new[] { "Pear", "" }, RowCaptions(host, 2));
            });
        }

        // A micro chart of the measure is inserted as a column of its own (chart type, then data source: opened with
        // its first-use defaults, Product picked from the drop-down tree, descendants on its level Item), each row's
        // cell holding the chart font's string of the row's items, then formatted.
        [Fact]
        public void MicroChartIsInsertedAndFormatted()
        {
            WithSalesReport((host, cube) =>
            {
                Select(host, 3, 3);
                string picked = null;
                bool open = true, treeInPlace = false;
                host.Dialogs.Then<BraneTiaUI.ChooseChartTypeDialog>(d => { }).Then<EditMicroChartSourceDataDialog>(d =>
                {
                    var box = (DropDownHierachyTree)d.GetType().GetField("dropDownHierachyTreeCategories", Private).GetValue(d);
                    box.ShowDropDown();
                    // from the popup's top, in the box's font: in the popup's larger one Mono's tree wrapped its labels
                    treeInPlace = box.MemberTree.Top == 0 && box.MemberTree.Font.Equals(box.Font);
                    box.MemberTree.TreeView.Nodes.First(n => n.Text == "Product").Selected = true;
                    CallOn(box.MemberTree.TreeView, "OnDoubleClick", EventArgs.Empty);
                    picked = box.Text;
                    open = box.IsDroppedDown;
                    CallOn(d.GetType().GetField("pictureCheckBoxSelectDesc", Private).GetValue(d), "OnClick", EventArgs.Empty);
                    var levels = (ComboBox)d.GetType().GetField("comboBoxLevel", Private).GetValue(d);
                    levels.SelectedIndex = levels.Items.Count - 1;
                    d.buttonOK.PerformClick();
                });
                host.Call("CmdInsertMicroChart");
                Assert.Equal("[Product]", picked);
                Assert.False(open);
                Assert.True(treeInPlace);
                Assert.StartsWith("MicroChart", System.Convert.ToString(host.Cell(3, 3)));
                var fruit = new BraneTia.SparkLineRenderer();
                BraneTiaUI.Util.WriteLineChart(fruit, new MdMemberFunctionMicroChart().Parameters, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                fruit.Calculate(new double?[] { 10, 20 });
                Assert.Equal(fruit.ChartString, host.Cell(4, 3));

                Select(host, 3, 3);
                host.Dialogs.Then<BraneTiaUI.FormatChartDialog>(d => { });
                host.Call("CmdFormatMicroChart");
                Assert.Equal(0, host.Dialogs.Pending);
                Assert.DoesNotContain(host.Dialogs.Messages, m => m.Contains("Error"));
            });
        }

        // A report from an Analysis Services cube on this machine (the server's folder of cube files), then a
        // second report from that workbook connection.
        [Fact]
        public void InsertReportFromServerCubeAndFromTheWorkbookConnection()
        {
            UiThread.Run(() =>
            {
                using (var cube = new SalesCube())
                using (var host = new AddinHost())
                {
                    System.Environment.SetEnvironmentVariable("OlapServerFolder", Path.GetDirectoryName(cube.Folder));
                    try
                    {
                        host.BehindLicenceCheck();
                        host.Excel.Workbooks.Add();
                        host.Dialogs
                            .Then<ConnectDialog>(d =>
                            {
                                ((TextBox)d.GetType().GetField("textBoxServer", Private).GetValue(d)).Text = "localhost";
                                ((TextBox)d.GetType().GetField("textBoxDatabase", Private).GetValue(d)).Text = Path.GetFileName(cube.Folder);
                            })
                            .Then<InsertVisualTableDialog>(d => d.InsertVisualType = InsertVisualTableDialog.eInsertVisualTableType.InsertPivotTable)
                            .Input("$B$2");
                        host.Call("CmdConnectToCubeServer");
                        PivotTableControl pane = host.ReportPane;
                        Drop(pane, pane.Connection, "[Product]", pane.buttonListBoxRows);
                        Drop(pane, pane.Connection, "[Measures]", pane.buttonListBoxColumns);
                        pane.UpdateQuery();
                        host.Call("CmdRefreshReport");
                        Assert.Equal("localhost", host.Connections.Single().Name);
                        Assert.Equal(60.0, host.Cell(3, 3));

                        Select(host, 1, 1);
                        host.Dialogs
                            .Then<SheetConnectionsDialog>(d => d.SelectedConnectionIndex = 0)
                            .Then<InsertVisualTableDialog>(d => d.InsertVisualType = InsertVisualTableDialog.eInsertVisualTableType.InsertPivotTable)
                            .Input("$B$10");
                        host.Call("CmdCreateTableFromExistingConnection");
                        Assert.Equal(2, host.Reports.Count);
                        Assert.Equal("localhost", host.Reports.Last().ConnectionName);
                    }
                    finally { System.Environment.SetEnvironmentVariable("OlapServerFolder", null); }
                }
            });
        }

        // A report whose rows come from an Excel name is rendered again when the name's cell changes.
        [Fact]
        public void ReportFollowsTheExcelNameItUses()
        {
            WithSalesReport((host, cube) =>
            {
                ((Excel.Range)host.Sheet.Cells[1, 8]).Value2 = "[Product].[Fruit]";
                host.Excel.ActiveWorkbook.Names.Add("Cat", "=Sheet1!$H$1");
                Select(host, 4, 3);
                PivotTableControlSettings settings = host.ReportPane.Settings;
                settings.RowSettings[0].SelectedLevels.Clear();
                settings.RowSettings[0].SelectedMembers.Add(new MdMember(settings.CubeName, "StrToMember(<Cat>)", "[Product]", "<Cat>", "Category", "<Cat>"));
                settings.PivotTableVariables.AddExcelName("Cat", "\"[Product].[Fruit]\"");
                host.Call("CmdRefreshReport");
                Assert.Equal(new[] { "Fruit", "" }, RowCaptions(host, 2));

                ((Excel.Range)host.Sheet.Cells[1, 8]).Value2 = "[Product].[Veg]";
                Assert.Equal(new[] { "Veg", "" }, RowCaptions(host, 2));
                Assert.Equal(7.0, host.Cell(4, 3));
            });
        }

        // A Refresh All that fails while a report runs gives Excel back its events, screen updating and calculation mode.
        [Fact]
        public void FailedRefreshAllGivesExcelBackItsState()
        {
            WithSalesReport((host, cube) =>
            {
                Excel.XlCalculation calculation = host.Excel.Calculation;
                host.Get<PivotTableRendererExcel>("m_pivotMultipleTableRenderer").QueryExecutor.StatusBarUpdateEvent += text => { throw new InvalidOperationException("The connection was lost."); };
                Assert.Throws<InvalidOperationException>(() => host.Call("CmdRefreshAllReports"));
                Assert.Equal(new object[] { true, true, calculation }, new object[] { host.Excel.EnableEvents, host.Excel.ScreenUpdating, host.Excel.Calculation });
            });
        }

        // The tutorial pane's sample link of a missing sample workbook shows the add-in's error box and adds no workbook.
        [Fact]
        public void TutorialSampleOfAMissingFileShowsTheError()
        {
            UiThread.Run(() =>
            {
                using (var host = new AddinHost())
                {
                    host.BehindLicenceCheck();
                    int books = host.Excel.Workbooks.Count;
                    host.Call("m_tutorialTaskPane_ExecuteTutorialCommandEvent", TutorialTaskPane.eTutorialCommands.OpenBicycleSalesSample);
                    Assert.Contains("Error Executing Tutorial: OK", host.Dialogs.Messages);
                    Assert.Equal(books, host.Excel.Workbooks.Count);
                }
            });
        }

        // Excel host: a click on a report cell shows the Report pane again, and the keys typed next still edit the
        // clicked cell (Mono gives a form the focus as it shows, docked too), whatever letter the ribbon underlines;
        // Refresh puts the cube's value back.
        [Fact]
        public void TypingAfterAClickEditsTheCellWhenAPaneShows()
        {
            WithSalesReport((host, cube) =>
            {
                host.Click(8, 6);
                Assert.False(host.Panes.Items[0].TaskPaneInstance.Visible);
                host.Click(4, 3);
                Assert.True(host.Panes.Items[0].TaskPaneInstance.Visible);
                host.Type("Rome\r");   // R underlined in the ribbon's Refresh
                Assert.Equal("Rome", host.Cell(4, 3));
                host.Call("CmdRefreshReport");
                Assert.Equal(30.0, host.Cell(4, 3));
            });
        }

        // Excel host: the WARNING group's button shows only while the add-in shows the group (a workbook in
        // compatibility mode, saved as .xls).
        [Fact]
        public void RibbonItemShowsOnlyWithItsGroup()
        {
            UiThread.Run(() =>
            {
                using (var cube = new SalesCube())
                using (var host = new AddinHost())
                {
                    host.BehindLicenceCheck();
                    host.Excel.Workbooks.Add();
                    Assert.False(host.RibbonItem("Compatibility Mode!").Available);
                    host.Excel.ActiveWorkbook.SaveAs(Path.Combine(cube.Folder, "old.xls"));
                    host.Call("UpdateRibbonCommands");
                    Assert.True(host.RibbonItem("Compatibility Mode!").Available);
                }
            });
        }
    }
}
