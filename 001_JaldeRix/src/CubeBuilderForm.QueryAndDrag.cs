/*
 * Keeps a four-slot recent-projects menu, refreshes a preview of the query builder's SQL, and
 * turns fields from that preview into cube dimensions, levels, properties and measures by drag and
 * drop. When the SQL changes, RunSQLQuery or ProcessTransformationForQueryDataset runs the
 * transformation and stores a copy of the result in m_QueryTable. That table feeds the preview
 * grid, the selected-fields tree (UpdateSelectedFieldsTree, then UpdateCalculatedFieldsNode) and
 * the time and bin dimension dialogs. Drags start either in the selected-fields tree or in the
 * cube structure tree, which sets m_dragSource. Every drop lands in
 * treeViewCubeStructure_DragDrop, which picks its action from the text or tag of the node under
 * the cursor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using global::JaldeRix;
using CubeBuilder;

using ActiveDatabaseSoftware.ActiveQueryBuilder;

using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;

namespace JaldeRix
{
    public partial class CubeBuilderForm : Form
    {

        #region MRUList Extensions

        /// <summary>
        /// Rebuilds the four fixed recent-file menu entries from the first four items of
        /// Global.MRUList. It hides all four, shows a slot only when that index exists and holds a
        /// non-empty string, and shows the separator only when the list has any entries. A list
        /// made only of empty strings is cleared first, so the separator is hidden as well.
        /// </summary>
        private void UpdateMRUItemsInMenu()
        {
            if (Global.MRUList == null)
                return;
            mruItem1ToolStripMenuItem.Visible = false;
            mruItem2ToolStripMenuItem.Visible = false;
            mruItem3ToolStripMenuItem.Visible = false;
            mruItem4ToolStripMenuItem.Visible = false;
            // An empty list never enters the loop, so the flag stays true and the Clear below does
            // nothing.
            bool bIsEmptyStrings = true;
            foreach (string strMRUItem in Global.MRUList)
            {
                if (strMRUItem != "")
                {
                    bIsEmptyStrings = false;
                    break;
                }
            }
            if (bIsEmptyStrings)
            {
                Global.MRUList.Clear();
            }
            if (Global.MRUList.Count == 0)
            {
                toolStripSeparatorMRULIst.Visible = false;
            }
            else
            {
                toolStripSeparatorMRULIst.Visible = true;
            }
            // Each slot is checked on its own, so an empty string at index 1 hides slot 2 while
            // slot 3 can still appear.
            if ((Global.MRUList.Count >= 1) && Global.MRUList[0].ToString() != "")
            {

                // The "&1 " prefix makes the digit the menu mnemonic.
                mruItem1ToolStripMenuItem.Text = "&1 " + Global.MRUList[0].ToString();
                // Drops the last 12 characters, the length of ".CubeProject", without checking the
                // suffix. For example "&1 Sales.CubeProject" has 20 characters and becomes "&1
                // Sales".
                mruItem1ToolStripMenuItem.Text = mruItem1ToolStripMenuItem.Text.Substring(0, mruItem1ToolStripMenuItem.Text.Length - ".CubeProject".Length);
                mruItem1ToolStripMenuItem.Visible = true;
            }
            if ((Global.MRUList.Count >= 2) && Global.MRUList[1].ToString() != "")
            {
                mruItem2ToolStripMenuItem.Text = "&2 " + Global.MRUList[1].ToString();
                mruItem2ToolStripMenuItem.Text = mruItem2ToolStripMenuItem.Text.Substring(0, mruItem2ToolStripMenuItem.Text.Length - ".CubeProject".Length);
                mruItem2ToolStripMenuItem.Visible = true;
            }
            if ((Global.MRUList.Count >= 3) && Global.MRUList[2].ToString() != "")
            {
                mruItem3ToolStripMenuItem.Text = "&3 " + Global.MRUList[2].ToString();
                mruItem3ToolStripMenuItem.Text = mruItem3ToolStripMenuItem.Text.Substring(0, mruItem3ToolStripMenuItem.Text.Length - ".CubeProject".Length);
                mruItem3ToolStripMenuItem.Visible = true;
            }
            if ((Global.MRUList.Count >= 4) && Global.MRUList[3].ToString() != "")
            {
                mruItem4ToolStripMenuItem.Text = "&4 " + Global.MRUList[3].ToString();
                mruItem4ToolStripMenuItem.Text = mruItem4ToolStripMenuItem.Text.Substring(0, mruItem4ToolStripMenuItem.Text.Length - ".CubeProject".Length);
                mruItem4ToolStripMenuItem.Visible = true;
            }
        }

        /// <summary>
        /// Moves fileName to the front of the recent list and keeps at most four entries. If the
        /// list has room and lacks the name, the name is inserted at index 0. Otherwise entries
        /// shift down one slot, starting from the name's current index, or from the last index when
        /// the name is absent, and the name is written to slot 0. For example, [A,B,C,D] with C
        /// gives [C,A,B,D]. With E instead, D is overwritten and the list becomes [E,A,B,C].
        /// </summary>
        private void OnMRUExecCommand(string fileName)
        {
            if ((Global.MRUList.Count < 4) && (Global.MRUList.IndexOf(fileName) < 0))
            {
                Global.MRUList.Insert(0, fileName);
                UpdateMRUItemsInMenu();
                return;
            }
            int listed = Global.MRUList.IndexOf(fileName);
            // When the name is already listed, the shift stops at its old slot, so no other entry
            // is lost and the count stays the same.
            for (int i = listed < 0 ? Global.MRUList.Count - 1 : listed; i > 0; i--)
            {
                Global.MRUList[i] = Global.MRUList[i - 1];
            }
            Global.MRUList[0] = fileName;
            UpdateMRUItemsInMenu();
        }

        /// <summary>
        /// Click handler shared by the recent-file menu items; the item's Tag names the slot. It
        /// moves the chosen entry to the front in the same way as OnMRUExecCommand, records it as
        /// the current project file, refreshes the menu and only then opens the project.
        /// </summary>
        private void OnMRUExec(object sender, System.EventArgs e)
        {
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            if (toolStripMenuItem != null && toolStripMenuItem.Tag is string)
            {
                if (toolStripMenuItem.Tag.ToString().StartsWith("MRUItem"))
                {
                    string sMRUItem = toolStripMenuItem.Tag.ToString();
                    // Parses what follows the seven characters of "MRUItem" and converts it to a
                    // zero-based index, so "MRUItem3" gives 2. int.Parse throws when that
                    // remainder is not a number.
                    int iMRUItem = int.Parse(sMRUItem.Substring(7)) - 1;
                    if (iMRUItem >= 0 && iMRUItem < 4)
                    {
                        // The as cast yields null for any list entry that is not a string.
                        string fileName = Global.MRUList[iMRUItem] as string;
                        for (int i = iMRUItem; i > 0; i--)
                        {
                            Global.MRUList[i] = Global.MRUList[i - 1];
                        }
                        Global.MRUList[0] = fileName;
                        m_currectProjectFile = fileName;
                        UpdateMRUItemsInMenu();
                        OpenProject(fileName);
                    }
                }
            }
        }
        
        #endregion

        #region SQL Update Event

        /// <summary>
        /// Runs the query again only when auto-refresh is on, a metadata provider exists and the
        /// SQL is non-empty. The project is marked changed whenever a provider exists, even when
        /// auto-refresh is off.
        /// </summary>
        private void queryBuilder_SQLUpdated(object sender, System.EventArgs e)
        {

            if ((m_cubeProject.AutoRefreshSQL) && (queryBuilder.MetadataProvider != null) && (!string.IsNullOrEmpty(queryBuilder.SQL)))
            {
                RunSQLQuery();
            }
            if (queryBuilder.MetadataProvider != null)
            {
                CubeProjectChanged();
            }
        }

        /// <summary>
        /// Stores the SQL on the project before the transformation reads the project.
        /// </summary>
        private void RunSQLQuery()
        {
            m_cubeProject.SQL = queryBuilder.SQL;            
            ProcessTransformationForQueryDataset();
        }

        #endregion

        #region Update Treeview with you choosing

        /// <summary>
        /// Rebuilds the selected-fields tree with one node per data source in the active union
        /// subquery's FROM clause. Under each data source node it lists the preview columns that
        /// can be traced back to that source, and it ends with the "Calculated Fields" folder. A
        /// column that matches several data sources is listed under each of them.
        /// </summary>
        private void UpdateSelectedFieldsTree()
        {
            treeViewSelectedFields.Nodes.Clear();
            UnionSubQuery usb = null;
            ArrayList arrayList = new ArrayList();
            try
            {
                // Any failure while reading the query is swallowed. The list then stays empty, or
                // holds whatever was gathered before the failure, and usb may remain null.
                usb = ((SubQuery)queryBuilder.Query).ActiveUnionSubquery;
                usb.FromClause.GetDatasourceByClass(typeof(DataSource), arrayList);
            }
            catch
            { }
            // Returning here also skips creating the "Calculated Fields" folder, so a later
            // UpdateCalculatedFieldsNode call returns at once.
            if (m_QueryTable == null)
                return;

            foreach (DataSource ds in arrayList)
            {
                UltraTreeNode dsNode = new UltraTreeNode();
                string imageKey1 = "table2.png";
                dsNode.Text = ds.DataSourceName;
                dsNode.Override.NodeAppearance.Image = treeViewSelectedFields.ImageList.Images[imageKey1];
                dsNode.Override.ExpandedNodeAppearance.Image = treeViewSelectedFields.ImageList.Images[imageKey1];
                dsNode.Tag = ds;
                treeViewSelectedFields.Nodes.Add(dsNode);
                // Uses the alias when one is set and the caption otherwise; column names produced
                // by the query are compared against this name.
                string dsName = ds.Alias == "" ? ds.Caption : ds.Alias;

                // A column matches this data source on the first success among four tests, in this
                // order: the field's unquoted qualified name alone, the source name plus "." plus
                // the quoted name, the source name plus "." plus the unquoted name, and a
                // criteria-list alias whose expression data source resolves to the same source
                // name. For example, a column named "o.Amount" matches a source aliased "o" that
                // has a field Amount.
                foreach (DataColumn dc in m_QueryTable.Columns)
                {
                    bool bAdd = false;
                    for (int i = 0; i < ds.Fields.Count; i++)
                    {
                        MetadataField mf = ds.Fields[i];
                        if (dc.ColumnName == mf.Name.QualifiedNameWithoutQuotes)
                        {
                            bAdd = true;
                            break;
                        }
                    }
                    if (!bAdd)
                    {
                        for (int i = 0; i < ds.Fields.Count; i++)
                        {
                            MetadataField mf = ds.Fields[i];
                            if (dc.ColumnName == dsName + "." + mf.Name.QualifiedName)
                            {
                                bAdd = true;
                                break;
                            }
                        }
                    }
                    if (!bAdd)
                    {
                        for (int i = 0; i < ds.Fields.Count; i++)
                        {
                            MetadataField mf = ds.Fields[i];
                            if (dc.ColumnName == dsName + "." + mf.Name.QualifiedNameWithoutQuotes)
                            {
                                bAdd = true;
                                break;
                            }
                        }
                    }
                    // The fourth test covers computed criteria whose AliasString names the preview
                    // column and whose expression belongs to this data source.
                    if (!bAdd)
                    {
                        for (int i = 0; i < usb.CriteriaList.Count; i++)
                        {
                            if (usb.CriteriaList[i].ExpressionDatasource != null)
                            {
                                string dsExpName = usb.CriteriaList[i].ExpressionDatasource.Alias == "" ? usb.CriteriaList[i].ExpressionDatasource.Caption : usb.CriteriaList[i].ExpressionDatasource.Alias;
                                if ((usb.CriteriaList[i].AliasString == dc.ColumnName) && (dsExpName == dsName))
                                {
                                    bAdd = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (bAdd)
                    {
                        UltraTreeNode ftn = new UltraTreeNode();
                        ftn.Text = dc.ColumnName;
                        // DateTime columns get the date icon, other value types such as numbers
                        // and booleans get the number icon, and reference types such as strings
                        // get the string icon.
                        if (dc.DataType.ToString() == "System.DateTime")
                            imageKey1 = "Date.png";
                        else if (dc.DataType.IsValueType)
                            imageKey1 = "Number.png";
                        else
                            imageKey1 = "String.png";
                        ftn.Override.NodeAppearance.Image = treeViewSelectedFields.ImageList.Images[imageKey1];
                        ftn.Override.ExpandedNodeAppearance.Image = treeViewSelectedFields.ImageList.Images[imageKey1];
                        ftn.Tag = dc;
                        dsNode.Nodes.Add(ftn);
                    }
                }
            }
            // The Key lets UpdateCalculatedFieldsNode find this folder by key. The folder is added
            // after every data source node.
            UltraTreeNode caln = new UltraTreeNode();
            string calnImageKey = "folder2.png";
            caln.Text = "Calculated Fields";
            caln.Key = "Calculated Fields";
            caln.Override.NodeAppearance.Image = treeViewSelectedFields.ImageList.Images[calnImageKey];
            caln.Override.ExpandedNodeAppearance.Image = treeViewSelectedFields.ImageList.Images[calnImageKey];
            treeViewSelectedFields.Nodes.Add(caln);
            UpdateCalculatedFieldsNode();
            treeViewSelectedFields.ExpandAll(ExpandAllType.Always);
        }

        /// <summary>
        /// Refills the "Calculated Fields" folder with one node for each preview column whose name
        /// is a key in the project's CalculatedColumns. A calculated column that does not appear in
        /// m_QueryTable is not shown. The old children are cleared first, so repeated calls do not
        /// duplicate nodes.
        /// </summary>
        private void UpdateCalculatedFieldsNode()
        {
            if (treeViewSelectedFields.Nodes.IndexOf("Calculated Fields") == -1)
                return;
            UltraTreeNode calcNode = treeViewSelectedFields.Nodes["Calculated Fields"];
            calcNode.Nodes.Clear();
            if (m_QueryTable == null)
                return;
            foreach (DataColumn dc in m_QueryTable.Columns)
            {
                if (m_cubeProject.CalculatedColumns.ContainsKey(dc.ColumnName))
                {
                    UltraTreeNode ftn = new UltraTreeNode();
                    ftn.Text = dc.ColumnName;
                    string imageKey1;
                    if (dc.DataType.ToString() == "System.DateTime")
                        imageKey1 = "CalculatedDate.png";
                    else if (dc.DataType.IsValueType)
                        imageKey1 = "CalculatedNumber.png";
                    else
                        imageKey1 = "CalculatedString.png";
                    ftn.Override.NodeAppearance.Image = treeViewSelectedFields.ImageList.Images[imageKey1];
                    ftn.Override.ExpandedNodeAppearance.Image = treeViewSelectedFields.ImageList.Images[imageKey1];
                    ftn.Tag = dc;
                    calcNode.Nodes.Add(ftn);
                }
            }
        }

        #endregion

        #region Create preview data

        /// <summary>
        /// Runs the project's SQL through DatasetTransformation synchronously and publishes the
        /// result. It does nothing while the transformation is busy, when there is no metadata
        /// provider, or when the SQL is empty. On success the result table is copied into
        /// m_QueryTable, bound to the grid, and both field trees are rebuilt. When no table comes
        /// back, the previous table, grid and trees are left as they were.
        /// </summary>
        private void ProcessTransformationForQueryDataset()
        {
            if (DatasetTransformation.IsBusy || queryBuilder.MetadataProvider == null || string.IsNullOrEmpty(queryBuilder.SQL))
            {
                return;
            }
            else
            {
                // The SQL and current path are written onto the project before TransformSync
                // receives it. The preview row count and the project's query timeout are passed
                // alongside.
                DatasetTransformation.UpdateInterval = 10;
                m_cubeProject.SQL = queryBuilder.SQL;
                m_cubeProject.CurrentPath = CurrentPath;
                DatasetTransformation.TransformSync(m_cubeProject, m_countOfPreviewRecords, m_cubeProject.QueryTimeOut);
                if (DatasetTransformation.DataTable != null)
                {
                    // DataTable.Copy duplicates the structure and rows, so the grid and trees work
                    // on their own table rather than on the transformation's table.
                    m_QueryTable = DatasetTransformation.DataTable.Copy();
                    dataGridView1.DataSource = m_QueryTable;
                    UpdateSelectedFieldsTree();
                    UpdateCalculatedFieldsNode();
                }
                OlapControls.ErrorList errorList = new OlapControls.ErrorList();
                string error = DatasetTransformation.ErrorMessage;
                // Any message is reported, even when a table was also returned. The three
                // pipe-separated parts are the message, "Data Source" and "-1".
                if (error != "")
                {
                    errorList.AddError(error + "|" + "Data Source" + "|" + "-1", "To correct the problem change the Query Timout in the Options dialog box or redesign the query.");
                    ShowErrorList(errorList);
                }
            }
        }

        #endregion

        #region CubeStructureTree Drag Events
        
        /// <summary>
        /// Any drag entering the cube tree is accepted as a move, whatever its data.
        /// </summary>
        private void treeViewCubeStructure_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void listViewFields_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// The drag carries the whole SelectedNodes collection, but the drop handler reads
        /// treeViewSelectedFields.SelectedNodes directly rather than the drag data.
        /// </summary>
        private void listViewFields_ItemDrag(object sender, ItemDragEventArgs e)
        {
            treeViewSelectedFields.DoDragDrop(treeViewSelectedFields.SelectedNodes, DragDropEffects.Move);
        }

        private void addHierachyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewHierarchy();
        }

        /// <summary>
        /// Only nodes tagged with a dimension or a level can be dragged. The node is selected first
        /// because the drop handler reads the tree's SelectedNode as the dragged item. m_dragSource
        /// tells the drop handler that the drag came from this tree.
        /// </summary>
        private void treeViewCubeStructure_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (((TreeNode)e.Item).Tag != null && (((TreeNode)e.Item).Tag is CubeDimension || ((TreeNode)e.Item).Tag is CubeLevel))
            {
                ((TreeNode)e.Item).TreeView.SelectedNode = (TreeNode)e.Item;
                m_dragSource = eDragSource.CubeTree;
                DoDragDrop(((TreeNode)e.Item).Text, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Handles every drop on the cube tree in two stages. Drags from within the tree are
        /// handled first: onto the new-dimension placeholder or the Dimensions folder, onto an
        /// existing level, or onto the new-level placeholder. When none of those cases returns, the
        /// selected fields are handled by target: the project node, the dimension targets, the
        /// new-level placeholder, the new-property placeholder, or the measure targets. Holding
        /// Control alone keeps the dragged cube-tree node; any other key state removes it after the
        /// copy is made.
        /// </summary>
        private void treeViewCubeStructure_DragDrop(object sender, DragEventArgs e)
        {
            

            // DragEventArgs carries screen coordinates, so they are mapped into the tree's client
            // area before the hit test.
            Point pt = treeViewCubeStructure.PointToClient(new Point(e.X, e.Y));
            TreeNode destinationNode = ((TreeView)sender).GetNodeAt(pt);

            TreeNode factNode = treeViewCubeStructure.Nodes[0].Nodes[0];
            TreeNode measures = treeViewCubeStructure.Nodes[0].Nodes[1];
            TreeNode projectNode = treeViewCubeStructure.Nodes[0];

            if (sender != null && sender is TreeView && m_dragSource == eDragSource.CubeTree && destinationNode != null)
            {

                // The folder is recognised by its text "Dimensions" together with a tag that is
                // not a CubeObject. This keeps a cube object that happens to be named "Dimensions"
                // from counting as the folder.
                if (destinationNode.Text == DRAG_NEW_DIMENSION_TEXT || (destinationNode.Text == "Dimensions" && !(destinationNode.Tag is CubeObject)))
                {
                    TreeNode treeNode = (sender as TreeView).SelectedNode;
                    CubeLevel cubeLevel = treeNode.Tag as CubeLevel;
                    if (cubeLevel != null)
                    {
                        TreeNode dimNode = null;
                        // New dimensions go into the folder itself, or into the placeholder's
                        // parent folder.
                        if (destinationNode.Text == "Dimensions" && !(destinationNode.Tag is CubeObject))
                            dimNode = destinationNode;
                        else
                            dimNode = destinationNode.Parent;
                        // create new dimension
                        TreeNode newDimNode = new TreeNode();
                        // The new dimension takes the dragged level's name and field, and becomes
                        // a Time dimension whenever the level type is not Regular.
                        CubeDimension newDim = new CubeDimension(cubeLevel.Name, cubeLevel.FieldName, CubeDimension.eDimensionType.Regular);
                        if (cubeLevel.LevelType != CubeLevel.eLevelType.Regular)
                            newDim.DimensionType = CubeDimension.eDimensionType.Time;
                        newDimNode.Tag = newDim;
                        newDimNode.Text = cubeLevel.Name;
                        if (newDim.DimensionType == CubeDimension.eDimensionType.Time)
                        {
                            newDimNode.ImageKey = "TimeDimension.png";
                            newDimNode.SelectedImageKey = "TimeDimension.png";
                        }
                        else if (newDim.DimensionType == CubeDimension.eDimensionType.Bin)
                        {
                            newDimNode.ImageKey = "BinDimension.png";
                            newDimNode.SelectedImageKey = "BinDimension.png";
                        }
                        else
                        {
                            newDimNode.ImageKey = "Dimension.png";
                            newDimNode.SelectedImageKey = "Dimension.png";
                        }
                        // Inserting at Count - 1 places the node before the folder's last child,
                        // which keeps the placeholder at the end. For example, [Dim A,
                        // placeholder] becomes [Dim A, New, placeholder].
                        int insertInd1 = dimNode.Nodes.Count;
                        dimNode.Nodes.Insert(insertInd1 - 1, newDimNode);
                        // create new level
                        CubeLevel newCubeLevel = new CubeLevel(cubeLevel);
                        newDim.Levels.Add(newCubeLevel);
                        // create new level node
                        TreeNode newLevelNode = new TreeNode();
                        newLevelNode.Text = cubeLevel.Name;
                        newLevelNode.Tag = newCubeLevel;
                        newLevelNode.ImageKey = "Level.png";
                        newLevelNode.SelectedImageKey = "Level.png";
                        newDimNode.Nodes.Add(newLevelNode);
                        // Add properties to new level
                        CreateLevelPropertyCildrenNodes(newLevelNode);

                        // Add drag here new level node
                        TreeNode newDragHereLevelNode = new TreeNode();
                        newDragHereLevelNode.Text = DRAG_NEW_LEVEL_TEXT;
                        newDragHereLevelNode.ForeColor = Color.Silver;
                        newDragHereLevelNode.ImageKey = "Level_New.png";
                        newDragHereLevelNode.SelectedImageKey = "Level_New.png";
                        newDimNode.Nodes.Add(newDragHereLevelNode);

                        newLevelNode.TreeView.SelectedNode = newLevelNode;

                        // The check is for Control alone, so Control+Shift still moves the node
                        // instead of keeping it.
                        if (!(ModifierKeys == Keys.Control))
                            treeNode.Remove();

                        CubeProjectChanged();
                        UpdateCubeStructureCommands();
                        return;
                    }
                }
                else if (destinationNode.Tag is CubeLevel)
                {
                    TreeNode treeNode = (sender as TreeView).SelectedNode;
                    CubeLevel cubeLevel = treeNode.Tag as CubeLevel;
                    if (cubeLevel != null)
                    {
                        // A parent that is not a dimension is treated as a hierarchy.
                        CubeDimension cubeDimension = destinationNode.Parent.Tag as CubeDimension;
                        // create new level
                        CubeLevel newCubeLevel = new CubeLevel(cubeLevel);
                        if (cubeDimension != null)
                            cubeDimension.Levels.Add(newCubeLevel);
                        else
                        {
                            CubeHierarchy hrch = destinationNode.Parent.Tag as CubeHierarchy;
                            hrch.Levels.Add(newCubeLevel);
                        }
                        // create new level node
                        TreeNode newLevelNode = new TreeNode();
                        newLevelNode.Tag = newCubeLevel;
                        newLevelNode.Text = newCubeLevel.Name;
                        newLevelNode.ImageKey = "Level.png";
                        newLevelNode.SelectedImageKey = "Level.png";
                        int insertInd2 = destinationNode.Parent.Nodes.Count;
                        destinationNode.Parent.Nodes.Insert(destinationNode.Index, newLevelNode);
                        // Add properties to new level
                        CreateLevelPropertyCildrenNodes(newLevelNode);

                        newLevelNode.TreeView.SelectedNode = newLevelNode;

                        if (!(ModifierKeys == Keys.Control))
                            treeNode.Remove();
                    }
                    CubeProjectChanged();
                    UpdateCubeStructureCommands();
                    return;
                }
                else if (destinationNode.Text == DRAG_NEW_LEVEL_TEXT)
                {
                    TreeNode treeNode = (sender as TreeView).SelectedNode;
                    CubeLevel cubeLevel = treeNode.Tag as CubeLevel;
                    CubeDimension senderDimension = treeNode.Tag as CubeDimension;
                    if (cubeLevel != null)
                    {
                        // create new level
                        CubeLevel newCubeLevel = new CubeLevel(cubeLevel);
                        CubeDimension cubeDimension = destinationNode.Parent.Tag as CubeDimension;
                        if (cubeDimension != null)
                            cubeDimension.Levels.Add(newCubeLevel);
                        else
                        {
                            CubeHierarchy hrch = destinationNode.Parent.Tag as CubeHierarchy;
                            hrch.Levels.Add(newCubeLevel);
                        }
                        // create new level node
                        TreeNode newLevelNode = new TreeNode();
                        newLevelNode.Tag = newCubeLevel;
                        newLevelNode.Text = cubeLevel.Name;
                        newLevelNode.ImageKey = "Level.png";
                        newLevelNode.SelectedImageKey = "Level.png";
                        int insertInd2 = destinationNode.Parent.Nodes.Count;
                        destinationNode.Parent.Nodes.Insert(insertInd2 - 1, newLevelNode);
                        // Add properties to new level
                        CreateLevelPropertyCildrenNodes(newLevelNode);
                        newLevelNode.TreeView.SelectedNode = newLevelNode;
                        if (!(ModifierKeys == Keys.Control))
                            treeNode.Remove();
                    }
                    else
                    {
                        // create new level
                        CubeDimension cubeDimension = destinationNode.Parent.Tag as CubeDimension;
                        foreach (CubeLevel tmpCubeLevel in senderDimension.Levels)
                        {
                            CubeLevel newCubeLevel = new CubeLevel(tmpCubeLevel);
                            if (cubeDimension != null)
                                cubeDimension.Levels.Add(newCubeLevel);
                            else
                            {
                                CubeHierarchy hrch = destinationNode.Parent.Tag as CubeHierarchy;
                                hrch.Levels.Add(newCubeLevel);
                            }
                            // create new level node
                            TreeNode newLevelNode = new TreeNode();
                            newLevelNode.Tag = newCubeLevel;
                            newLevelNode.Text = tmpCubeLevel.Name;
                            newLevelNode.ImageKey = "Level.png";
                            newLevelNode.SelectedImageKey = "Level.png";
                            int insertInd2 = destinationNode.Parent.Nodes.Count;
                            destinationNode.Parent.Nodes.Insert(insertInd2 - 1, newLevelNode);
                            // Add properties to new level
                            CreateLevelPropertyCildrenNodes(newLevelNode);
                            newLevelNode.TreeView.SelectedNode = newLevelNode;
                        }
                        if (!(ModifierKeys == Keys.Control))
                            treeNode.Remove();
                    }
                    CubeProjectChanged();
                    UpdateCubeStructureCommands();
                    return;
                }
            }

            // Drops from the fields tree need at least one selected field node and a node under
            // the cursor.
            if (treeViewSelectedFields.SelectedNodes.Count == 0 || destinationNode == null)
                return;
            // Dropping on the project node gathers column nodes from the selection and from the
            // direct children of each selected node. Selecting a data source node therefore brings
            // in all its columns, and AddCubeObjectsFromNodesList then decides what each column
            // becomes.
            if (destinationNode.Tag is CubeProject)
            {
                List<UltraTreeNode> nodesCollection = new List<UltraTreeNode>();
                foreach (UltraTreeNode tn in treeViewSelectedFields.SelectedNodes)
                {
                    if (tn.Tag is DataColumn)
                        nodesCollection.Add(tn);
                    foreach (UltraTreeNode tn1 in tn.Nodes)
                    {
                        if (tn1.Tag is DataColumn)
                            nodesCollection.Add(tn1);
                    }
                }
                CubeProjectChanged();
                AddCubeObjectsFromNodesList(nodesCollection);
                UpdateCubeStructureCommands();
            }
            else if (destinationNode.Text == DRAG_NEW_DIMENSION_TEXT || (destinationNode.Text == "Dimensions" && !(destinationNode.Tag is CubeObject)))
            {
                TreeNode dimNode = null;
                if (destinationNode.Text == "Dimensions" && !(destinationNode.Tag is CubeObject))
                    dimNode = destinationNode;
                else
                    dimNode = destinationNode.Parent;
                // add from selected fields
                List<string> listTimeFields = new List<string>();
                List<string> listBinFields = new List<string>();
                foreach (UltraTreeNode tn in treeViewSelectedFields.SelectedNodes)
                {
                    if (tn.Tag is DataColumn)
                    {
                        if (((DataColumn)tn.Tag).DataType.Name.ToLower() == "datetime" && ModifierKeys != Keys.Shift)
                        {
                            listTimeFields.Add(tn.Text);
                        }
                        else if (((DataColumn)tn.Tag).DataType.IsValueType && ModifierKeys == Keys.Control)
                        {
                            listBinFields.Add(tn.Text);
                        }
                        else
                            AddNewDimension(dimNode, tn);
                    }
                }
                // The dialogs open only after the loop, one per collected field, and a field whose
                // dialog is cancelled adds nothing.
                foreach (string strTimeField in listTimeFields)
                {
                    CreateTimeDimensionForm dlg = new CreateTimeDimensionForm();
                    dlg.DataTable = m_QueryTable;
                    dlg.DateField = strTimeField;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        CeateTimeDimension(dlg.DateField, dlg.TimeDimensionName, dlg.SelectedTimeLevels);
                    }
                }
                foreach (string strBinField in listBinFields)
                {
                    CreateBinDimensionForm dlg = new CreateBinDimensionForm();
                    // The form's dataset event is wired to this form's handler before the dialog
                    // is shown.
                    dlg.ExecuteDatasetEvent += new CreateBinDimensionForm.ExecuteDatasetDelegate(createBinDimensionForm_ExecuteDatasetEvent);
                    dlg.DataTable = m_QueryTable;
                    dlg.BinField = strBinField;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        CeateBinDimension(dlg.BinField, dlg.BinDimensionName, dlg.BinSize, dlg.BinNumberFormat, dlg.Min, dlg.Max);
                    }
                }
                CubeProjectChanged();
                UpdateCubeStructureCommands();
            }
            else if (destinationNode.Text == DRAG_NEW_LEVEL_TEXT)
            {
                foreach (UltraTreeNode tn in treeViewSelectedFields.SelectedNodes)
                {
                    // create new level
                    CubeDimension cubeDimension = destinationNode.Parent.Tag as CubeDimension;
                    CubeLevel newCubeLevel = new CubeLevel(tn.Text, tn.Text);
                    if (cubeDimension != null)
                        cubeDimension.Levels.Add(newCubeLevel);
                    else
                    {
                        CubeHierarchy hrch = destinationNode.Parent.Tag as CubeHierarchy;
                        hrch.Levels.Add(newCubeLevel);
                    }
                    // create new level node
                    TreeNode newLevelNode = new TreeNode();
                    newLevelNode.Tag = newCubeLevel;
                    newLevelNode.Text = tn.Text;
                    newLevelNode.ImageKey = "Level.png";
                    newLevelNode.SelectedImageKey = "Level.png";
                    int insertInd2 = destinationNode.Parent.Nodes.Count;
                    destinationNode.Parent.Nodes.Insert(insertInd2 - 1, newLevelNode);


                    // Add drag here new property node
                    TreeNode newDragHerePropertyNode = new TreeNode();
                    newDragHerePropertyNode.Text = DRAG_NEW_PROPERTY_TEXT;
                    newDragHerePropertyNode.ForeColor = Color.Silver;
                    newDragHerePropertyNode.ImageKey = "Property_New.png";
                    newDragHerePropertyNode.SelectedImageKey = "Property_New.png";
                    newLevelNode.Nodes.Add(newDragHerePropertyNode);
                }
                CubeProjectChanged();
                UpdateCubeStructureCommands();
            }
            else if (destinationNode.Text == DRAG_NEW_PROPERTY_TEXT)
            {
                // The placeholder's parent must be tagged with a CubeLevel; the direct cast throws
                // otherwise. Each property goes before the placeholder, keeping it last.
                foreach (UltraTreeNode tn in treeViewSelectedFields.SelectedNodes)
                {
                    // create new property
                    CubeLevel cubeLevel = (CubeLevel)destinationNode.Parent.Tag;
                    CubeProperty newCubeProperty = new CubeProperty(tn.Text, tn.Text);
                    cubeLevel.Properties.Add(newCubeProperty);
                    TreeNode newPropertyNode = new TreeNode();
                    newPropertyNode.Tag = newCubeProperty;
                    newPropertyNode.Text = tn.Text;
                    newPropertyNode.ImageKey = "Property.png";
                    newPropertyNode.SelectedImageKey = "Property.png";
                    int insertInd2 = destinationNode.Parent.Nodes.Count;
                    destinationNode.Parent.Nodes.Insert(insertInd2 - 1, newPropertyNode);
                }
                CubeProjectChanged();
                UpdateCubeStructureCommands();
            }
            else if (destinationNode.Text == DRAG_NEW_MEASURE_TEXT || (destinationNode.Text == "Measures" && !(destinationNode.Tag is CubeObject)))
            {
                TreeNode dimNode = null;
                if (destinationNode.Text == "Measures" && !(destinationNode.Tag is CubeObject))
                    dimNode = destinationNode;
                else
                    dimNode = destinationNode.Parent;
                foreach (UltraTreeNode tn in treeViewSelectedFields.SelectedNodes)
                {
                    AddNewMeasure(dimNode, tn);
                }
                CubeProjectChanged();
                UpdateCubeStructureCommands();
            }
        }

        /// <summary>
        /// Chooses the cube object for each column node. A DateTime column without Shift goes to
        /// the time-dimension dialog, any other value type becomes a measure, and everything else
        /// becomes a dimension under the root's first child. For example, decimal Amount becomes a
        /// measure, string Customer becomes a dimension, and a DateTime OrderDate opens the dialog.
        /// The nodes must carry DataColumn tags, since dc is used without a null check.
        /// </summary>
        private void AddCubeObjectsFromNodesList(List<UltraTreeNode> selectedNodesCollection)
        {
            TreeNode factNode = treeViewCubeStructure.Nodes[0].Nodes[0];
            TreeNode measures = treeViewCubeStructure.Nodes[0].Nodes[1];
            List<string> listTimeFields = new List<string>();
            foreach (UltraTreeNode tn in selectedNodesCollection)
            {                
                DataColumn dc = tn.Tag as DataColumn;                
                if (dc.DataType.Name.ToLower() == "datetime" && ModifierKeys != Keys.Shift)
                {
                    listTimeFields.Add(tn.Text);
                }
                else if (dc.DataType.IsValueType)
                    AddNewMeasure(measures, tn);
                else
                    AddNewDimension(factNode, tn);
            }
            foreach (string strTimeField in listTimeFields)
            {
                CreateTimeDimensionForm dlg = new CreateTimeDimensionForm();
                dlg.DataTable = m_QueryTable;
                dlg.DateField = strTimeField;
                if (dlg.ShowDialog() == DialogResult.OK)
	            {
                    CeateTimeDimension(dlg.DateField, dlg.TimeDimensionName, dlg.SelectedTimeLevels);
    	        }
            }
        }

        /// <summary>
        /// Adds a COUNT measure over the given field, named by appending " (Count)", so "OrderID"
        /// becomes "OrderID (Count)". It is inserted before the last child of the measures node.
        /// This method neither marks the project changed nor refreshes the cube structure commands.
        /// </summary>
        private void AddNewCountMeasure(string measureField)
        {
            string measureName = measureField + " (Count)";
            CubeMeasure cubeMeasure = new CubeMeasure(measureName, measureField);
            cubeMeasure.AggregationFunction = CubeMeasure.eAggregationFunction.COUNT;
            TreeNode measures = treeViewCubeStructure.Nodes[0].Nodes[1];
            TreeNode newMeasureNode = new TreeNode();
            newMeasureNode.Text = measureName;
            newMeasureNode.Tag = cubeMeasure;
            newMeasureNode.ImageKey = "Measure.png";
            newMeasureNode.SelectedImageKey = "Measure.png";
            int insertInd2 = measures.Nodes.Count;
            measures.Nodes.Insert(insertInd2 - 1, newMeasureNode);
        }
        #endregion    
    }    
}
