using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.AnalysisServices.AdomdClient;
using OlapControls;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace LansaNo.Tests
{
    /// <summary>
    /// The Dimensions add-in's jobs (JOBS D1-D14) through AddinModule's own Cmd* methods, the module created
    /// and connected as the Excel host does. Sales cube: Fruit 2008 = 30, Fruit 2009 = 30, Veg 2008 = 7, Veg 2009 = 5.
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
            var builder = new ListBuilder { Connection = connection };
            MdDimension d = builder.GetDimensionsList("Sales").First(x => x.UniqueName == dimension);
            var node = new TreeNode(d.Name) { Tag = builder.GetHierarchiesList(d)[0] };
            if (dimension == "[Measures]")
            {
                var measure = new TreeNode("Amount") { Tag = builder.GetMeasuresList("Sales").First(m => m.Name == "Amount") };
                node.Nodes.Add(measure);
                node = measure;
            }
            target.Items.Add((MemberBrowserSettings)CallOn(pane, "GetSettingFromTreeNode", node));
            CallOn(pane, "HandleButtonListBoxAdd", target);
        }

        /// <summary>Inserts a report at B2 from the cube file and lays it out: Product on rows, Time and Amount on columns.</summary>
        static void InsertSalesReport(AddinHost host, SalesCube cube)
        {
            host.Dialogs
                .Then<ConnectDialog>(d => ((TextBox)d.GetType().GetField("textBoxServer", Private).GetValue(d)).Text = cube.CubeFile)
                .Then<InsertVisualTableDialog>(d => d.InsertVisualType = InsertVisualTableDialog.eInsertVisualTableType.InsertPivotTable)
                .Input("$B$2");
            host.Call("CmdConnectToCubeFile");

            PivotTableControl pane = host.ReportPane;
            Drop(pane, pane.Connection, "[Product]", pane.buttonListBoxRows);
            Drop(pane, pane.Connection, "[Time]", pane.buttonListBoxColumns);
            Drop(pane, pane.Connection, "[Measures]", pane.buttonListBoxColumns);
            pane.UpdateQuery();
            host.Call("CmdRefreshReport");
        }

        // D1: without a licence key the ribbon and the panes stay gated (the user is told); behind the check,
        // D2/D3/D8: a report from a cube file is inserted, laid out in the report pane and rendered; saved and
        // reopened, the workbook brings the report and its connection back from its hidden names.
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
                    for (int r = 1; r <= 9; r++) System.Console.WriteLine("ROW " + r + ": " + string.Join(" | ", Enumerable.Range(1, 6).Select(c => System.Convert.ToString(host.Cell(r, c))).ToArray()));
                    Assert.Equal("2008", System.Convert.ToString(host.Cell(3, 3)));
                    Assert.Equal("Fruit", System.Convert.ToString(host.Cell(5, 2)));
                    Assert.Equal(30.0, host.Cell(5, 3));

                    string file = Path.Combine(cube.Folder, "report.xlsx");
                    host.Excel.ActiveWorkbook.SaveAs(file);
                    host.Excel.ActiveWorkbook.Close(false);
                    Assert.Empty(host.Reports);

                    host.Excel.Workbooks.Open(file);
                    Assert.Single(host.Reports);
                    Assert.Contains(host.Connections, c => c.Name == "sales");
                }
            });
        }
            static void Select(AddinHost host, int row, int column)
        {
            host.Excel.UserSelect((Excel.Range)host.Sheet.Cells[row, column], null);
        }

        // D9/D11/D5/D14: a double-click on a category drills down (the host's SheetBeforeDoubleClick), sort
        // descending on a value column orders the rows, undo brings the last layout back, swap axes turns the report.
        [Fact]
        public void DoubleClickDrillsDownAndSortSwapAndUndoChangeTheReport()
        {
            UiThread.Run(() =>
            {
                using (var cube = new SalesCube())
                using (var host = new AddinHost())
                {
                    host.BehindLicenceCheck();
                    host.Excel.Workbooks.Add();
                    InsertSalesReport(host, cube);

                    Select(host, 5, 2);
                    host.Excel.UserDoubleClick((Excel.Range)host.Sheet.Cells[5, 2]);
                    Assert.Equal(new[] { "Fruit", "Apple", "Pear", "Veg" }, Enumerable.Range(5, 4).Select(r => System.Convert.ToString(host.Cell(r, 2)).Trim()).ToArray());

                    host.Call("CmdUndo");
                    Select(host, 5, 3);
                    host.Call("CmdSortAscending");
                    Assert.Equal("Veg", System.Convert.ToString(host.Cell(5, 2)).Trim());

                    host.Call("CmdSwapAxis");
                    host.Call("CmdRefreshReport");
                    Assert.Contains(new[] { host.Cell(3, 3), host.Cell(3, 4) }, v => System.Convert.ToString(v) == "Fruit");
                }
            });
        }

        // D7: the connections dialog renames the report's connection; the report and the workbook follow the new name.
        [Fact]
        public void ConnectionsDialogRenamesTheConnectionOfTheReports()
        {
            UiThread.Run(() =>
            {
                using (var cube = new SalesCube())
                using (var host = new AddinHost())
                {
                    host.BehindLicenceCheck();
                    host.Excel.Workbooks.Add();
                    InsertSalesReport(host, cube);

                    host.Dialogs.Then<SheetConnectionsDialog>(d => CallOn(d, "RenameConnection", 0, "Sales Cube"));
                    host.Call("CmdEditConnections");

                    Assert.Equal("Sales Cube", host.Connections.Single().Name);
                    Assert.Equal("Sales Cube", host.Reports.Single().ConnectionName);
                }
            });
        }
            [System.Runtime.InteropServices.DllImport("libmeldetrawin32.so")]
        static extern int MeldeTraCallMouseHooks(uint msg, int x, int y);

        // D11: a right click on a report member reaches the add-in through its mouse hook (the native user32
        // stand-in calls it as the host does); its context menu drills down on the member.
        [Fact]
        public void RightClickOnAMemberOpensTheReportMenuThatDrillsDown()
        {
            UiThread.Run(() =>
            {
                using (var cube = new SalesCube())
                using (var host = new AddinHost())
                {
                    host.BehindLicenceCheck();
                    host.Excel.Workbooks.Add();
                    InsertSalesReport(host, cube);

                    Select(host, 5, 2);
                    host.Excel.ActiveWindow.CellFromScreenPoint = (x, y) => System.Tuple.Create(5, 2);
                    Assert.True(MeldeTraCallMouseHooks(0x0204, 300, 200) > 0);

                    var menu = host.Get<ContextMenuStrip>("contextMenuStripCubeBrowserGrid");
                    Assert.True(menu.Visible);
                    ToolStripMenuItem drillDown = host.Get<ToolStripMenuItem>("drillDownToolStripMenuItem");
                    Assert.True(drillDown.Enabled);
                    drillDown.PerformClick();
                    menu.Close();

                    Assert.Equal(new[] { "Fruit", "Apple", "Pear", "Veg" }, Enumerable.Range(5, 4).Select(r => System.Convert.ToString(host.Cell(r, 2)).Trim()).ToArray());
                }
            });
        }
            // D6: a filter is inserted for a hierarchy of a workbook connection: an Excel PivotTable on that
        // connection with the hierarchy as its page field.
        [Fact]
        public void InsertFilterPlacesAPivotTablePageField()
        {
            UiThread.Run(() =>
            {
                using (var cube = new SalesCube())
                using (var host = new AddinHost())
                {
                    host.BehindLicenceCheck();
                    host.Excel.Workbooks.Add();
                    InsertSalesReport(host, cube);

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
                }
            });
        }
    }
}
