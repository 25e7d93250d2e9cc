/*
 * Drives the cube designer's main window through its menus, toolbars and dialogs, with one xUnit
 * fact per job, against the SQLite Sales table that SalesSource writes. Each fact passes its body
 * to Ui.Run, so it runs on the shared STA thread, and opens a Designer; most then call NewProject,
 * which sets up the Sales connection and answers the new-project wizard. Dialog answers are
 * registered with Designer.Answer before the click that opens the dialog, because the click does
 * not return until the modal dialog closes. Helpers read the cube tree by position: the root is
 * the cube, its first child holds dimensions and its second holds measures. Expected counts and
 * sums are worked out from the 24 generated rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CubeBuilder;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace JaldeRix.Tests
{
    /// <summary>The cube designer's jobs, each run from the main window as a user would.</summary>
    public class DesignerJobTests
    {
        /// <summary>
        /// Region and Product are text columns and Amount and Qty are numeric; the wizard test
        /// expects the first pair to become dimensions and the second pair measures.
        /// </summary>
        private const string SalesQuery = "SELECT Region, Product, Amount, Qty FROM Sales";

        /// <summary>File > New with the wizard: connection, cube name and a query whose fields make the cube.</summary>
        private static void NewProject(Designer designer, string cubeName, string sql)
        {
            // Creates sales.db only when this run's folder lacks it, and always points the saved
            // "Sales" connection at it, so the wizard's connection list has an entry to pick.
            SalesSource.Connection();
            // Registered before the menu click, because the wizard is modal and the click blocks
            // until the answer closes it.
            Designer.Answer<CreateNewProjectForm>(form =>
            {
                ((TextBox)Designer.Member(form, "textBoxCubeName")).Text = cubeName;
                ComboBox connections = (ComboBox)Designer.Member(form, "comboBoxConnection");
                // First throws if no "Sales" entry is listed, and inside an answer that failure is
                // stored in Ui.Failure and reported when Ui.Run finishes.
                connections.SelectedItem = connections.Items.Cast<ConnectionInfo>().First(c => c.ConnectionName == "Sales");
                ((TextBox)Designer.Member(form, "textBoxSQL")).Text = sql;
                // Ok clicks the form's AcceptButton, so the form must have one set.
                Designer.Ok(form);
            });
            designer.Click("newCubeProjectToolStripMenuItem");
            // Pumps messages until the cube tree shows at least one dimension and one measure, and
            // fails after Pump's default 20 seconds.
            Designer.Pump(() => Dimensions(designer).Count > 0 && Measures(designer).Count > 0);
        }

        /// <summary>
        /// Texts of the dimensions under the cube root, in tree order.
        /// </summary>
        private static List<string> Dimensions(Designer designer)
        {
            return ChildTexts(designer.Get<TreeView>("treeViewCubeStructure").Nodes[0].Nodes[0]);
        }

        /// <summary>
        /// Texts of the measures under the cube root, in tree order.
        /// </summary>
        private static List<string> Measures(Designer designer)
        {
            return ChildTexts(designer.Get<TreeView>("treeViewCubeStructure").Nodes[0].Nodes[1]);
        }

        /// <summary>
        /// Keeps only children whose Tag is a CubeObject, so that the lists the tests compare hold
        /// cube objects and no other entries of the tree.
        /// </summary>
        private static List<string> ChildTexts(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Where(n => n.Tag is CubeObject).Select(n => n.Text).ToList();
        }

        /// <summary>
        /// Walks down from the cube root by node text; with no path it returns the root itself, and
        /// a missing text makes First throw.
        /// </summary>
        private static TreeNode CubeNode(Designer designer, params string[] path)
        {
            TreeNode node = designer.Get<TreeView>("treeViewCubeStructure").Nodes[0];
            foreach (string text in path)
                node = node.Nodes.Cast<TreeNode>().First(n => n.Text == text);
            return node;
        }

        /// <summary>
        /// The wizard alone must turn the query's fields into a cube.
        /// </summary>
        [Fact]
        public void NewProjectWizardCreatesTheCubeFromTheQueryFields()
        {
            Ui.Run(() =>
            {
                using (Designer designer = new Designer())
                {
                    NewProject(designer, "Sales Cube", SalesQuery);

                    Assert.Equal("Sales Cube", CubeNode(designer).Text);
                    // The text fields come out as dimensions in query order.
                    Assert.Equal(new[] { "Region", "Product" }, Dimensions(designer));
                    Assert.Equal(new[] { "Amount", "Qty" }, Measures(designer));
                    Assert.Equal("Sales", designer.Form.CubeProject.ConnectionInfo.ConnectionName);
                    // A new project is unsaved: the title ends with "New Project" and the star
                    // that marks changes.
                    Assert.EndsWith("New Project*", designer.Form.Text);
                }
            });
        }

        /// <summary>
        /// Save As, the recent-files menu and opening from the command line must all round-trip the
        /// same project.
        /// </summary>
        [Fact]
        public void SaveAsListsTheFileUnderRecentFilesAndReopensIt()
        {
            Ui.Run(() =>
            {
                // Sits in the per-process temp folder, next to sales.db.
                string file = Path.Combine(SalesSource.Folder, "Saved.CubeProject");
                using (Designer designer = new Designer())
                {
                    NewProject(designer, "Saved Cube", SalesQuery);
                    // SaveAs deletes any earlier file first, so the wait for File.Exists can only
                    // be met by this save.
                    designer.SaveAs(file);
                    Assert.Equal(Global.AppName + " - " + file, designer.Form.Text);
                    Assert.Equal(file, Global.MRUList[0]);
                    // The menu entry shows "&1 " (the ampersand marks the mnemonic) and the path
                    // without ".CubeProject"; for a path ending in "Saved.CubeProject" the entry
                    // ends in "Saved".
                    Assert.Equal("&1 " + file.Substring(0, file.Length - ".CubeProject".Length), designer.Get<ToolStripMenuItem>("mruItem1ToolStripMenuItem").Text);

                    designer.Click("closeCubeProjectToolStripMenuItem");
                    // Closing the project leaves no dimensions in the tree.
                    Assert.Empty(Dimensions(designer));

                    // Reopening through the first recent-files entry must restore the cube name
                    // and its dimensions.
                    designer.Click("mruItem1ToolStripMenuItem");
                    Assert.Equal("Saved Cube", CubeNode(designer).Text);
                    Assert.Equal(new[] { "Region", "Product" }, Dimensions(designer));
                }
                // The file passed as a start-up argument is opened by the designer's start-up
                // timer, and the constructor waits until the title is set.
                using (Designer designer = new Designer(file))
                    Assert.Equal(new[] { "Amount", "Qty" }, Measures(designer));
            });
        }

        /// <summary>
        /// Connects, adds a table, previews it and replaces the query by hand, without the wizard.
        /// </summary>
        [Fact]
        public void ConnectAddTableAndPreviewTheQuery()
        {
            Ui.Run(() =>
            {
                // Called directly here, since this test never goes through NewProject.
                SalesSource.Connection();
                using (Designer designer = new Designer())
                {
                    // Picks "Sales" in the connection dialog's list and accepts it.
                    Designer.Answer<ConnectionForm>(form =>
                    {
                        ListBox list = (ListBox)Designer.Member(form, "listBoxConnections");
                        list.SelectedItem = list.Items.Cast<ConnectionInfo>().First(c => c.ConnectionName == "Sales");
                        Designer.Ok(form);
                    });
                    designer.Click("toolStripButtonConnect");
                    Assert.Equal("Sales", designer.Form.CubeProject.ConnectionInfo.ConnectionName);

                    // This dialog is matched by its caption, since any open Form would otherwise
                    // qualify; the single list box on it lists the tables.
                    Designer.Answer<Form>(form =>
                    {
                        ListBox tables = form.Controls.OfType<ListBox>().Single();
                        // IndexOf returns -1 when "Sales" is not listed, which clears the
                        // selection instead of throwing.
                        tables.SelectedIndex = tables.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf("Sales");
                        Designer.Press(form, "Add");
                        // The dialog stays open after Add, so the answer closes it to let the
                        // click return.
                        form.Close();
                    }, form => form.Text == "Add Object");
                    designer.Click("toolStripButtonAddTable");

                    DataTable preview = (DataTable)designer.Get<Infragistics.Win.UltraWinGrid.UltraGrid>("dataGridView1").DataSource;
                    // The preview holds every generated row, all 24, with all five columns in
                    // table order.
                    Assert.Equal(24, preview.Rows.Count);
                    Assert.Equal(new[] { "Region", "Product", "SaleDate", "Amount", "Qty" }, preview.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                    UltraTree fields = designer.Get<UltraTree>("treeViewSelectedFields");
                    // One node for each of the five columns under the first table's node.
                    Assert.Equal(5, fields.Nodes[0].Nodes.Count);

                    Designer.Answer<SqlForm>(form =>
                    {
                        // The SQL built from the added table must name it.
                        Assert.Contains("Sales", form.SQL);
                        // Qty is i % 5 + 1 for i from 0 to 23, so Qty > 2 keeps i % 5 of 2, 3 or
                        // 4: 5 + 5 + 4 = 14 rows.
                        form.SQL = "SELECT Region, Amount FROM Sales WHERE Qty > 2";
                        Designer.Ok(form);
                    });
                    designer.Click("toolStripButtonShowSQL");
                    preview = (DataTable)designer.Get<Infragistics.Win.UltraWinGrid.UltraGrid>("dataGridView1").DataSource;
                    // The preview grid takes its columns and rows from the new query.
                    Assert.Equal(new[] { "Region", "Amount" }, preview.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                    Assert.Equal(14, preview.Rows.Count);
                }
            });
        }

        /// <summary>
        /// Browsing the data source view shows the query's full result.
        /// </summary>
        [Fact]
        public void BrowseTheDataSourceViewShowsAllRows()
        {
            Ui.Run(() =>
            {
                using (Designer designer = new Designer())
                {
                    NewProject(designer, "Browse", SalesQuery);
                    // -1 stays if the browse dialog never appears, so a missing dialog cannot pass
                    // as a row count.
                    int rows = -1;
                    Designer.Answer<BrowseTableForm>(form => { rows = form.DataTable.Rows.Count; form.Close(); });
                    designer.Click("toolStripButtonBrowseDatasourceView");
                    Assert.Equal(24, rows);
                }
            });
        }

        /// <summary>
        /// A query on a missing table must end in a message box and never open the browse dialog.
        /// </summary>
        [Fact]
        public void BrowseOfAFailingQueryShowsTheErrorAndNoRows()
        {
            Ui.Run(() =>
            {
                using (Designer designer = new Designer())
                {
                    NewProject(designer, "Browse", SalesQuery);
                    // Set on the project directly, so only the browse step sees the broken query.
                    designer.Form.CubeProject.SQL = "SELECT Region FROM Missing";
                    bool browsed = false;
                    // Registered to detect the dialog that must not appear; if it never shows,
                    // Ui.Run disposes its timer at the end of the body.
                    Designer.Answer<BrowseTableForm>(form => { browsed = true; form.Close(); });
                    // Returns a check that only turns true once a message box has been answered
                    // with OK.
                    Func<bool> error = Designer.AnswerMessageBox("OK");
                    designer.Click("toolStripButtonBrowseDatasourceView");
                    Assert.True(error());
                    Assert.False(browsed);
                }
            });
        }

        /// <summary>
        /// An empty result must still open the browse dialog, with zero rows.
        /// </summary>
        [Fact]
        public void BrowseOfAQueryWithNoRowsShowsAnEmptyView()
        {
            Ui.Run(() =>
            {
                using (Designer designer = new Designer())
                {
                    NewProject(designer, "Browse", SalesQuery);
                    // The largest Qty is 5, so Qty > 100 matches no row.
                    designer.Form.CubeProject.SQL = SalesQuery + " WHERE Qty > 100";
                    // -1 here tells a shown dialog with 0 rows apart from no dialog at all.
                    int rows = -1;
                    Designer.Answer<BrowseTableForm>(form => { rows = form.DataTable.Rows.Count; form.Close(); });
                    designer.Click("toolStripButtonBrowseDatasourceView");
                    Assert.Equal(0, rows);
                }
            });
        }

        /// <summary>
        /// A calculated column must be added to every query row, then recomputed when edited and
        /// removed when deleted.
        /// </summary>
        [Fact]
        public void CalculatedColumnIsComputedPerRowEditedAndDeleted()
        {
            Ui.Run(() =>
            {
                using (Designer designer = new Designer())
                {
                    NewProject(designer, "Calculated", SalesQuery);
                    Designer.Answer<ColumnFormulaEditorForm>(form =>
                    {
                        ((TextBox)Designer.Member(form, "textBoxName")).Text = "Double Amount";
                        ((RichTextBox)Designer.Member(form, "textBoxFormula")).Text = "[Amount]*2";
                        Designer.Ok(form);
                    });
                    // The answer above fills in the name and a formula on the Amount field before
                    // this click opens the editor.
                    designer.Click("insertToolStripMenuItemCalculatedNumericColumn");
                    // m_QueryTable is the designer's in-memory query result, and the calculated
                    // column is added to it.
                    DataTable rows = designer.Get<DataTable>("m_QueryTable");
                    // Every row must hold twice its Amount, e.g. 20 for the first row's Amount of
                    // 10.
                    Assert.All(rows.Rows.Cast<DataRow>(), row => Assert.Equal(2 * Convert.ToDouble(row["Amount"]), Convert.ToDouble(row["Double Amount"])));

                    UltraTree fields = designer.Get<UltraTree>("treeViewSelectedFields");
                    UltraTreeNode calculated = fields.Nodes["Calculated Fields"].Nodes[0];
                    // The edit button acts on the selected node, so the calculated field is
                    // selected first.
                    fields.SelectedNodes.AddRange(new[] { calculated }, true);
                    Designer.Answer<ColumnFormulaEditorForm>(form =>
                    {
                        ((RichTextBox)Designer.Member(form, "textBoxFormula")).Text = "[Amount]+[Qty]";
                        Designer.Ok(form);
                    });
                    designer.Click("toolStripButtonEditCalculatedColumn");
                    rows = designer.Get<DataTable>("m_QueryTable");
                    // First row: Amount 10 + Qty 1 = 11 in the same column, which keeps its name
                    // after the edit.
                    Assert.Equal(Convert.ToDouble(rows.Rows[0]["Amount"]) + Convert.ToDouble(rows.Rows[0]["Qty"]), Convert.ToDouble(rows.Rows[0]["Double Amount"]));

                    // Selected again, fetched afresh from the tree, before the delete button acts
                    // on it.
                    fields.SelectedNodes.AddRange(new[] { fields.Nodes["Calculated Fields"].Nodes[0] }, true);
                    designer.Click("toolStripButtonDeleteCalculatedColumn");
                    Assert.False(designer.Get<DataTable>("m_QueryTable").Columns.Contains("Double Amount"));
                    // Deleting removes the column from both the query table and the project.
                    Assert.Empty(designer.Form.CubeProject.CalculatedColumns);
                }
            });
        }

        /// <summary>
        /// Builds a two-level dimension by dropping fields, then renames, reorders and deletes cube
        /// objects.
        /// </summary>
        [Fact]
        public void FieldsDraggedIntoLevelsEditedMovedAndDeleted()
        {
            Ui.Run(() =>
            {
                using (Designer designer = new Designer())
                {
                    NewProject(designer, "Structure", SalesQuery);
                    TreeView tree = designer.Get<TreeView>("treeViewCubeStructure");

                    // The selected field is what Drop hands to the tree's drop handler.
                    designer.SelectFields("Product");
                    // Dropping on Region's "<Drag New Level>" node adds Product as a second level
                    // of Region.
                    designer.Drop(CubeNode(designer, "Dimensions", "Region", "<Drag New Level>"));
                    Assert.Equal(new[] { "Region", "Product" }, ChildTexts(CubeNode(designer, "Dimensions", "Region")));

                    // The properties and move-up commands act on the selected node, here the new
                    // Product level.
                    tree.SelectedNode = CubeNode(designer, "Dimensions", "Region", "Product");
                    Designer.Answer<CubeLevelForm>(form =>
                    {
                        ((TextBox)Designer.Member(form, "textBoxName")).Text = "Product Level";
                        Designer.Ok(form);
                    });
                    designer.Click("propertyToolStripMenuItem");
                    designer.Click("toolStripButtonLevelMoveUp");
                    // After the rename and move up, the renamed level comes first.
                    Assert.Equal(new[] { "Product Level", "Region" }, ChildTexts(CubeNode(designer, "Dimensions", "Region")));

                    designer.SelectFields("Qty");
                    // The path picks the Region dimension and then its Region level, whose "<Drag
                    // New Property>" node takes Qty as a property.
                    designer.Drop(CubeNode(designer, "Dimensions", "Region", "Region", "<Drag New Property>"));
                    tree.SelectedNode = CubeNode(designer, "Dimensions", "Product");
                    // Deletes the separate Product dimension made by the wizard, which leaves
                    // Region as the only dimension.
                    designer.Click("toolStripButtonDeleteCubeObject");

                    CubeProject project = designer.Form.CubeProject;
                    CubeDimension region = project.CubeDimensionList.Single();
                    Assert.Equal(new[] { "Product Level", "Region" }, region.Levels.Select(l => l.Name));
                    // Renaming a level changes its Name but not the field it reads.
                    Assert.Equal("Product", region.Levels[0].FieldName);
                    Assert.Equal("Qty", region.Levels[1].Properties.Single().FieldName);
                }
            });
        }

        /// <summary>
        /// The time, bin and time-intelligence wizards each add a dimension the query table and
        /// project must reflect.
        /// </summary>
        [Fact]
        public void TimeAndBinWizardsAndTimeIntelligence()
        {
            Ui.Run(() =>
            {
                using (Designer designer = new Designer())
                {
                    // Registered before NewProject, as the time wizard opens while the project is
                    // created from a query with the SaleDate field; the wait below covers the
                    // dimension appearing.
                    Designer.Answer<CreateTimeDimensionForm>(form => { form.TimeDimensionName = "Time"; Designer.Ok(form); });
                    NewProject(designer, "Wizards", "SELECT Region, SaleDate, Amount FROM Sales");
                    Designer.Pump(() => Dimensions(designer).Contains("Time"));
                    CubeDimension time = designer.Form.CubeProject.CubeDimensionList.Single(d => d.Name == "Time");
                    Assert.Equal(CubeDimension.eDimensionType.Time, time.DimensionType);
                    // The default time dimension has year, quarter, month and day levels, in that
                    // order.
                    Assert.Equal("YEAR QUARTER MONTH DAY", string.Join(" ", time.Levels.Select(l => l.LevelType)));
                    DataTable rows = designer.Get<DataTable>("m_QueryTable");
                    // Every generated SaleDate lies in 2023, so the year level's column reads
                    // "2023" for the first row.
                    Assert.Equal("2023", rows.Rows[0][time.Levels[0].FieldName].ToString());

                    Designer.Answer<CreateBinDimensionForm>(form => { form.BinField = "Amount"; form.BinSize = 100; Designer.Ok(form); });
                    designer.Click("newBinDimensionToolStripMenuItem");
                    CubeDimension bin = designer.Form.CubeProject.CubeDimensionList.Single(d => d.DimensionType == CubeDimension.eDimensionType.Bin);
                    rows = designer.Get<DataTable>("m_QueryTable");
                    // Amount 170 is row i = 16; with a bin size of 100 it belongs to the bin
                    // labelled "100".
                    DataRow row = rows.Rows.Cast<DataRow>().First(r => Convert.ToDouble(r["Amount"]) == 170);
                    Assert.Equal("100", row[bin.Levels[0].FieldName].ToString());

                    // Both answers go in before the click, as the business-intelligence choice
                    // leads straight into the time-intelligence dialog.
                    Designer.Answer<AddBusinessIntelligenceForm>(form => { form.BIEnhancement = AddBusinessIntelligenceForm.eBIEnhancement.eTimeIntelligence; Designer.Ok(form); });
                    Designer.Answer<CreateTimeIntelligenceForm>(form =>
                    {
                        CheckedListBox calculations = (CheckedListBox)Designer.Member(form, "checkedListBoxCalculations");
                        // Entries 0 and 3 are checked; the names asserted below are what these two
                        // give.
                        calculations.SetItemChecked(0, true);
                        calculations.SetItemChecked(3, true);
                        Designer.Ok(form);
                    });
                    designer.Click("toolStripButtonAddBusinessInteligence");
                    CubeProject project = designer.Form.CubeProject;
                    // Time intelligence adds a calculation dimension along with its calculations.
                    Assert.Contains(project.CubeDimensionList, d => d.DimensionType == CubeDimension.eDimensionType.Calculation);
                    Assert.Equal(new[] { "Previous Year", "Year to Date" }, project.CubeCalculations.Select(c => c.Name));
                }
            });
        }

        /// <summary>
        /// Week keys must sort the same way as text as they do as numbers.
        /// </summary>
        [Fact]
        public void TimeWizardWeekKeysSortInWeekOrder()
        {
            Ui.Run(() =>
            {
                using (Designer designer = new Designer())
                {
                    Designer.Answer<CreateTimeDimensionForm>(form =>
                    {
                        form.TimeDimensionName = "Time";
                        // Chooses the week-name levels in place of the default levels.
                        form.SelectedTimeLevels = CreateTimeDimensionForm.eTimeLevels.tlWeekNameNoYear;
                        Designer.Ok(form);
                    });
                    NewProject(designer, "Weeks", "SELECT Region, SaleDate, Amount FROM Sales");
                    Designer.Pump(() => Dimensions(designer).Contains("Time"));
                    List<string> keys = designer.Get<DataTable>("m_QueryTable").Rows.Cast<DataRow>().Select(r => r["WeekNameKey"].ToString()).ToList();
                    // Ordinal order puts "10" before "2", so the two orders agree only if every
                    // key has the same width.
                    Assert.Equal(keys.OrderBy(k => int.Parse(k)), keys.OrderBy(k => k, StringComparer.Ordinal));
                }
            });
        }

        /// <summary>
        /// Adds a calculated member and a named set, builds the cube file and checks the
        /// calculation editor and the browser fed by the build.
        /// </summary>
        [Fact]
        public void CalculationsBuildTheCubeAndBrowseIt()
        {
            Ui.Run(() =>
            {
                // The cube file path is written into the cube's properties below.
                string cubeFile = Path.Combine(SalesSource.Folder, "Built.cub");
                using (Designer designer = new Designer())
                {
                    NewProject(designer, "Built", SalesQuery);

                    // The tab at index 2 holds the calculations list.
                    designer.Get<Infragistics.Win.UltraWinTabControl.UltraTabControl>("ultraTabDesigner").Tabs[2].Selected = true;
                    ListView calculations = designer.Get<ListView>("listViewCalculations");
                    designer.Click("toolStripButtonNewCalculatedMember");
                    // The new calculated member is the first item, and the name and expression
                    // boxes edit the selected item.
                    calculations.Items[0].Selected = true;
                    // the Parent boxes lie inside their tab, arrows and all
                    TabPage page = designer.Get<TabPage>("tabPageMDXCalculation");
                    // Each box's screen rectangle must lie wholly inside the page's screen
                    // rectangle.
                    foreach (Control box in new[] { designer.Get<Control>("dropDownHierachyTree"), designer.Get<Control>("dropDownMemberTree") })
                        Assert.True(page.RectangleToScreen(page.ClientRectangle).Contains(box.RectangleToScreen(box.ClientRectangle)), box.Name);
                    designer.Get<TextBox>("textBoxCalculationName").Text = "Average";
                    designer.Get<RichTextBox>("textBoxCalculationExpression").Text = "[Measures].[Amount]/[Measures].[Qty]";
                    designer.Click("toolStripButtonNewSet");
                    // The named set came second, so it is item 1 while it is edited.
                    calculations.Items[1].Selected = true;
                    designer.Get<TextBox>("textBoxSetName").Text = "Regions";
                    designer.Get<RichTextBox>("textBoxSetExpression").Text = "[Region].[Region].Members";
                    // Moves the selected set above the calculated member, which the assertion
                    // checks in the project's list.
                    designer.Click("toolStripButtonCommandUp");
                    Assert.Equal(new[] { "Regions", "Average" }, designer.Form.CubeProject.CubeCalculations.Select(c => c.Name));

                    Designer.Answer<CubeForm>(form =>
                    {
                        ((TextBox)Designer.Member(form, "textBoxCubeFile")).Text = cubeFile;
                        Designer.Ok(form);
                    });
                    // The answer sets the file the build writes to.
                    designer.Click("cubePropertiesToolStripMenuItem");
                    designer.Click("toolStripButtonBuildCube");
                    Assert.True(File.Exists(cubeFile));
                    // The build leaves the designer's query connection open for the editor and the
                    // browser.
                    Assert.Equal(ConnectionState.Open, designer.Get<Microsoft.AnalysisServices.AdomdClient.AdomdConnection>("m_QueryConnection").State);

                    // the metadata tree and the function browser feed the calculation editor
                    OlapControls.OLAPTreeControl metadata = designer.Get<OlapControls.OLAPTreeControl>("olapMetaDataTreeControl");
                    Assert.Equal("Built", metadata.TreeView.Nodes[0].Text);
                    Assert.True(designer.Get<TreeView>("treeViewMDXFunctions").Nodes[0].Nodes.Count > 0);

                    // After the move up, item 1 is the Average member.
                    calculations.Items[1].Selected = true;
                    // Passes when any message box appears after the syntax check; its text is not
                    // read.
                    Func<bool> syntaxOk = Designer.AnswerMessageBox("OK");
                    designer.Click("toolStripButtonCheckSyntax");
                    Assert.True(syntaxOk());

                    // The tab at index 3 holds the cube browser.
                    designer.Get<Infragistics.Win.UltraWinTabControl.UltraTabControl>("ultraTabDesigner").Tabs[3].Selected = true;
                    OlapControls.CubeBrowserControl browser = designer.Get<OlapControls.CubeBrowserControl>("cubeBrowserControl1");
                    Assert.Equal("Built", browser.CubeName);
                    Assert.NotNull(browser.Connection);
                    designer.Get<Infragistics.Win.UltraWinEditors.UltraTrackBar>("ultraTrackBarZoom").Value = 150;
                    // The zoom track bar's value is passed on to the browser.
                    Assert.Equal(150, browser.Zoom);
                }
            });
        }

        /// <summary>The browser's report item as the user moves it there from the browser's own field tree.</summary>
        private static void MoveToColumns(OlapControls.PivotTableControl report, string field)
        {
            TreeView fields = ((OlapControls.ButtonOLAPTreeControl)Designer.Member(report, "buttonOLAPTreeControl1")).TreeView;
            typeof(OlapControls.PivotTableControl).GetField("m_selectedTreeViewItem", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(report, fields.Nodes.Cast<TreeNode>().First(n => n.Text == field));
            ((ToolStripMenuItem)Designer.Member(report, "olapTreeMoveToColumnsToolStripMenuItem")).PerformClick();
        }

        /// <summary>The value under a column header of the browser's report.</summary>
        private static object Below(OlapControls.CubeBrowserControl browser, string header)
        {
            SpreadsheetGear.IWorksheet sheet = ((OlapControls.PivotTableRendererSSG)browser.QueryRenderer).Worksheet;
            for (int row = 0; row < 5; row++)
                for (int column = 0; column < 10; column++)
                    if (sheet.Cells[row, column].Text == header)
                        return sheet.Cells[row + 1, column].Value;
            return null;
        }

        /// <summary>
        /// After a rebuild the browser must show an edited calculation and a newly added measure.
        /// </summary>
        [Fact]
        public void RebuildShowsTheNewCalculationAndMeasureInTheBrowser()
        {
            Ui.Run(() =>
            {
                using (Designer designer = new Designer())
                {
                    NewProject(designer, "Rebuilt", SalesQuery);
                    Designer.Answer<CubeForm>(form =>
                    {
                        ((TextBox)Designer.Member(form, "textBoxCubeFile")).Text = Path.Combine(SalesSource.Folder, "Rebuilt.cub");
                        Designer.Ok(form);
                    });
                    designer.Click("cubePropertiesToolStripMenuItem");
                    Infragistics.Win.UltraWinTabControl.UltraTabControl tabs = designer.Get<Infragistics.Win.UltraWinTabControl.UltraTabControl>("ultraTabDesigner");
                    tabs.Tabs[2].Selected = true;
                    designer.Click("toolStripButtonNewCalculatedMember");
                    designer.Get<ListView>("listViewCalculations").Items[0].Selected = true;
                    designer.Get<TextBox>("textBoxCalculationName").Text = "Pair";
                    RichTextBox expression = designer.Get<RichTextBox>("textBoxCalculationExpression");
                    // Sums the North and South Amounts, which the browser is expected to show as
                    // 920 + 1000.
                    expression.Text = "([Region].[North], [Measures].[Amount]) + ([Region].[South], [Measures].[Amount])";
                    designer.Click("toolStripButtonBuildCube");

                    tabs.Tabs[3].Selected = true;
                    OlapControls.CubeBrowserControl browser = designer.Get<OlapControls.CubeBrowserControl>("cubeBrowserControl1");
                    MoveToColumns(browser.OLAPBrowserControl, "Measures");
                    // North rows are i = 0, 3, ..., 21, with Amounts 10, 40, ..., 220 summing to
                    // 920; South rows i = 1, 4, ..., 22 sum to 1000.
                    Assert.Equal(920.0 + 1000.0, Below(browser, "Pair"));

                    // North + East, and a measure of the largest Amount: the browser shows both after the build
                    tabs.Tabs[2].Selected = true;
                    // the build's progress box closed with the focus: a click into the box gives it the keyboard again
                    System.Reflection.MethodInfo wndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    // A left-button down then up (with the left button held in the first message)
                    // at client point (10, 10), sent straight to the box's window procedure.
                    wndProc.Invoke(expression, new object[] { Message.Create(expression.Handle, 0x201, (IntPtr)1, (IntPtr)0x000A000A) });
                    wndProc.Invoke(expression, new object[] { Message.Create(expression.Handle, 0x202, IntPtr.Zero, (IntPtr)0x000A000A) });
                    Assert.True(expression.Focused);
                    // Swaps South for East: East rows i = 2, 5, ..., 23 sum to 1080.
                    expression.Text = "([Region].[North], [Measures].[Amount]) + ([Region].[East], [Measures].[Amount])";
                    tabs.Tabs[1].Selected = true;
                    designer.SelectFields("Amount");
                    designer.Drop(CubeNode(designer, "Measures", "<Drag New Measure>"));
                    // Takes the node before the last child of Measures, which the test treats as
                    // the newly dropped Amount measure.
                    designer.Get<TreeView>("treeViewCubeStructure").SelectedNode = CubeNode(designer, "Measures").LastNode.PrevNode;
                    Designer.Answer<CubeMeasureForm>(form =>
                    {
                        ((TextBox)Designer.Member(form, "textBoxName")).Text = "Largest";
                        ((ComboBox)Designer.Member(form, "comboBoxAggregation")).SelectedItem = "MAX";
                        Designer.Ok(form);
                    });
                    designer.Click("propertyToolStripMenuItem");
                    designer.Click("toolStripButtonBuildCube");
                    tabs.Tabs[3].Selected = true;
                    // The browser shows the rebuilt values without being reopened.
                    Assert.Equal(920.0 + 1080.0, Below(browser, "Pair"));
                    Assert.Equal(240.0, Below(browser, "Largest"));
                }
            });
        }

        /// <summary>
        /// The project options, the cube properties and the About box each change or show what they
        /// must.
        /// </summary>
        [Fact]
        public void OptionsCubePropertiesAndAbout()
        {
            Ui.Run(() =>
            {
                using (Designer designer = new Designer())
                {
                    NewProject(designer, "Options", SalesQuery);
                    Designer.Answer<CubeProjectForm>(form =>
                    {
                        ((NumericUpDown)Designer.Member(form, "numericTimeout")).Value = 90;
                        Designer.Ok(form);
                    });
                    // Read before the options dialog, to check that accepting it keeps the
                    // connection.
                    string connectionName = designer.Form.CubeProject.ConnectionName;
                    designer.Click("cubeProjectOptionsToolStripMenuItem");
                    Assert.Equal(90, designer.Form.CubeProject.QueryTimeOut);
                    Assert.Equal(connectionName, designer.Form.CubeProject.ConnectionName);
                    // The root node must keep the same project object as its Tag after the options
                    // are applied.
                    Assert.Same(designer.Form.CubeProject, CubeNode(designer).Tag);

                    Designer.Answer<CubeForm>(form =>
                    {
                        ((TextBox)Designer.Member(form, "textBoxName")).Text = "Renamed";
                        Designer.Ok(form);
                    });
                    designer.Click("cubePropertiesToolStripMenuItem");
                    // Renaming in the cube properties renames the root node.
                    Assert.Equal("Renamed", CubeNode(designer).Text);

                    string about = null;
                    // The caption is read inside the answer, before the dialog is closed.
                    Designer.Answer<AboutForm>(form => { about = form.Text; Designer.Ok(form); });
                    designer.Click("aboutToolStripMenuItem");
                    Assert.Equal("About " + Global.AppName, about);
                }
            });
        }
    }
}
