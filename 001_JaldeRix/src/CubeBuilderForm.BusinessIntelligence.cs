/*
 * Edits the cube structure tree, runs the wizards that add binned dimensions, time dimensions and
 * time calculations, and feeds MDX text into the calculation and set editors. NewHierarchy and the
 * time-intelligence branch change both the tree nodes and the CubeProject objects in their Tags,
 * and each change ends with CubeProjectChanged. AddBusinessIntelligence first calls
 * SaveMetadataToCubeProject. It then loops over a chooser dialog and the sub-dialog it selects,
 * carrying the window size between them, until the user cancels, a precondition fails or one
 * enhancement is created. The MDX handlers insert function names or metadata unique names into
 * whichever expression box the active tab selects. Dragging from the metadata tree starts only
 * after the pointer leaves a small rectangle around the point saved on mouse-down.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Microsoft.AnalysisServices.AdomdClient;
using ActiveDatabaseSoftware.ActiveQueryBuilder;
using OlapControls;
using CubeBuilder;

namespace JaldeRix
{
    /// <summary>
    /// The cube builder form.
    /// </summary>
    public partial class CubeBuilderForm : Form
    {
        #region Cube Structure

        /// <summary>
        /// Add a new hierarchy to the selected dimension.
        /// </summary>
        void NewHierarchy()
        {
            // The selected node is treated as the dimension node. Its Tag is read as a
            // CubeDimension only in the first branch below.
            TreeNode dimensionTreeNode = treeViewCubeStructure.SelectedNode;
            CubeHierarchy cubeHierarchy = new CubeHierarchy();
            CubeHierarchyForm cubeHierarchyForm = new CubeHierarchyForm();
            cubeHierarchyForm.Hierachy = cubeHierarchy;
            // Cancel returns before the tree is touched. Any other result goes on with the
            // hierarchy the dialog holds.
            if (cubeHierarchyForm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            // Reads the hierarchy back from the dialog after it closes, so the node built below
            // reflects the user's edits.
            cubeHierarchy = cubeHierarchyForm.Hierachy;

            // The case is chosen by the first child. If it is a level, or the untagged placeholder
            // node, the dimension has no hierarchies yet. For example, dimension Product with
            // levels Category and Subcategory becomes Product > [Product > Category, Subcategory]
            // and [new hierarchy > placeholder].
            if (dimensionTreeNode.Nodes.Count >= 1 &&
                (dimensionTreeNode.Nodes[0].Tag is CubeLevel || dimensionTreeNode.Nodes[0].Text == DRAG_NEW_LEVEL_TEXT))
            {
                // The levels are directly below the dimension:
                // move them into a default hierarchy named after the dimension
                CubeDimension cubeDimension = treeViewCubeStructure.SelectedNode.Tag as CubeDimension;

                // The child nodes are copied into a list before Clear. A TreeNode can sit in only
                // one collection, so the nodes must leave the dimension before they can be
                // re-added under the default hierarchy.
                List<TreeNode> levelTreeNodes = new List<TreeNode>();
                foreach (TreeNode treeNode in dimensionTreeNode.Nodes)
                {
                    levelTreeNodes.Add(treeNode);
                }
                dimensionTreeNode.Nodes.Clear();

                // The default hierarchy takes the dimension's name and the dimension's Levels, so
                // the existing levels are not lost when the dimension gains a second hierarchy.
                CubeHierarchy defaultHierarchy = new CubeHierarchy(cubeDimension.Name);
                defaultHierarchy.Levels = cubeDimension.Levels;
                TreeNode defaultHierarchyTreeNode = new TreeNode();
                defaultHierarchyTreeNode.Tag = defaultHierarchy;
                defaultHierarchyTreeNode.Text = defaultHierarchy.Name;
                defaultHierarchyTreeNode.ImageKey = "Hierarchy.png";
                defaultHierarchyTreeNode.SelectedImageKey = "Hierarchy.png";
                // The default hierarchy is added first and the new hierarchy second, which fixes
                // their order in the tree.
                dimensionTreeNode.Nodes.Add(defaultHierarchyTreeNode);

                TreeNode hierarchyTreeNode = new TreeNode();
                hierarchyTreeNode.Tag = cubeHierarchy;
                hierarchyTreeNode.Text = cubeHierarchy.Name;
                hierarchyTreeNode.ImageKey = "Hierarchy.png";
                hierarchyTreeNode.SelectedImageKey = "Hierarchy.png";
                dimensionTreeNode.Nodes.Add(hierarchyTreeNode);

                // The new hierarchy starts with only the silver DRAG_NEW_LEVEL_TEXT placeholder.
                // This is the same text the check above uses to recognise a level list.
                TreeNode newLevelTreeNode = new TreeNode();
                newLevelTreeNode.Text = DRAG_NEW_LEVEL_TEXT;
                newLevelTreeNode.ForeColor = Color.Silver;
                newLevelTreeNode.ImageKey = "Level_New.png";
                newLevelTreeNode.SelectedImageKey = "Level_New.png";
                hierarchyTreeNode.Nodes.Add(newLevelTreeNode);

                // Re-attaches the original children, placeholder included, under the default
                // hierarchy in their original order.
                foreach (TreeNode levelTreeNode in levelTreeNodes)
                {
                    defaultHierarchyTreeNode.Nodes.Add(levelTreeNode);
                }
            }
            else
            {
                // The dimension already has hierarchies
                TreeNode hierarchyTreeNode = new TreeNode();
                hierarchyTreeNode.Tag = cubeHierarchy;
                hierarchyTreeNode.Text = cubeHierarchy.Name;
                hierarchyTreeNode.ImageKey = "Hierarchy.png";
                hierarchyTreeNode.SelectedImageKey = "Hierarchy.png";

                TreeNode newLevelTreeNode = new TreeNode();
                newLevelTreeNode.Text = DRAG_NEW_LEVEL_TEXT;
                newLevelTreeNode.ForeColor = Color.Silver;
                newLevelTreeNode.ImageKey = "Level_New.png";
                newLevelTreeNode.SelectedImageKey = "Level_New.png";
                hierarchyTreeNode.Nodes.Add(newLevelTreeNode);

                // Inserting at Count - 1 puts the new hierarchy just before the last child. With
                // children [A, B], Count is 2, so the insert goes at index 1 and gives [A, New,
                // B].
                int index = dimensionTreeNode.Nodes.Count;
                dimensionTreeNode.Nodes.Insert(index - 1, hierarchyTreeNode);
            }

            // Marks the project as modified only after the tree has been rebuilt.
            CubeProjectChanged();
        }

        #endregion //Cube Structure

        #region BI Menu Commands

        /// <summary>
        /// Add business intelligence tool strip button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void toolStripButtonAddBusinessInteligence_Click(object sender, EventArgs e)
        {
            AddBusinessIntelligence();
        }

        /// <summary>
        /// Second add business intelligence tool strip button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void toolStripButtonAddBusinessIntelligence2_Click(object sender, EventArgs e)
        {
            // Runs the same action as the other add-business-intelligence toolbar button.
            AddBusinessIntelligence();
        }

        /// <summary>
        /// Show the add business intelligence form.
        /// </summary>
        void AddBusinessIntelligence()
        {
            // Saves the editor state into the cube project before any wizard reads m_cubeProject,
            // for example its CubeDimensionList or CubeName.
            SaveMetadataToCubeProject();
            // The first size is 450 x 380. After that, the size the user leaves on any dialog is
            // passed on, so the chooser and the sub-dialogs open at matching sizes.
            Size size = new Size(450, 380);
            AddBusinessIntelligenceForm addBusinessIntelligenceForm = new AddBusinessIntelligenceForm();
            // Loops until a break. A break happens on chooser Cancel, on a failed precondition, on
            // sub-dialog Cancel or after a creation. A sub-dialog result other than OK or Cancel
            // falls through and shows the chooser again.
            while (true)
            {
                addBusinessIntelligenceForm.Size = size;
                DialogResult dialogResult = addBusinessIntelligenceForm.ShowDialog();
                if (dialogResult == DialogResult.Cancel)
                {
                    break;
                }

                // Remembers the chooser's size so the sub-dialog opens at the same size.
                size = addBusinessIntelligenceForm.Size;

                if (addBusinessIntelligenceForm.BIEnhancement == AddBusinessIntelligenceForm.eBIEnhancement.eBIBinDim)
                {
                    //Create bin dimsnsion
                    CreateBinDimensionForm createBinDimensionForm = new CreateBinDimensionForm();
                    // Each sub-form is disposed when the chooser is disposed after the loop. A
                    // sub-form created in an earlier pass therefore lives until the whole wizard
                    // ends.
                    addBusinessIntelligenceForm.Disposed += delegate { createBinDimensionForm.Dispose(); };
                    // The bin form raises ExecuteDatasetEvent, which this form handles in
                    // createBinDimensionForm_ExecuteDatasetEvent.
                    createBinDimensionForm.ExecuteDatasetEvent += new CreateBinDimensionForm.ExecuteDatasetDelegate(createBinDimensionForm_ExecuteDatasetEvent);
                    createBinDimensionForm.DataTable = m_QueryTable;
                    createBinDimensionForm.Size = size;
                    createBinDimensionForm.CalledFromBIWIzard = true;
                    bool isValueTypeExists = false;
                    // The null check comes after DataTable is assigned. With no query table, the
                    // form is created but never shown, and the wizard ends.
                    if (m_QueryTable == null)
                    {
                        ShowErrorMessageBox("<span style='font-weight:bold;'>There is no data souce query defined!</span> <br/>" +
                            "You cannot create a binned dimension.<br/>" +
                            "Create a data souce query in the Datasource tab.", "Cube Error");
                        break;
                    }

                    // Any value-type column except DateTime counts as numeric. An int or decimal
                    // column passes; string and DateTime columns do not. The first match stops the
                    // scan.
                    foreach (DataColumn dataColumn in m_QueryTable.Columns)
                    {
                        if (dataColumn.DataType.IsValueType && dataColumn.DataType != typeof(DateTime))
                        {
                            isValueTypeExists = true;
                            break;
                        }
                    }
                    if (isValueTypeExists == false)
                    {
                        ShowErrorMessageBox("<span style='font-weight:bold;'>The data souce query does not contain a numerical field!</span> <br/>" +
                            "You cannot create a binned dimension.<br/>" +
                            "To create a binned dimension you need to have a numerical field in the data souce query or you need a calculated date field.", "Cube Error");
                        break;
                    }

                    // The sub-dialog's result replaces the chooser's result in dialogResult, and
                    // the checks below test it.
                    dialogResult = createBinDimensionForm.ShowDialog();
                    
                    if (dialogResult == DialogResult.Cancel)
                    {
                        break;
                    }

                    if (dialogResult == DialogResult.OK)
                    {
                        string binDimensionName = createBinDimensionForm.BinDimensionName;
                        int binSize = createBinDimensionForm.BinSize;
                        string format = createBinDimensionForm.BinNumberFormat;
                        double min = createBinDimensionForm.Min;
                        double max = createBinDimensionForm.Max;
                        // Builds the bin dimension from the chosen field, name, bin size, number
                        // format and min/max range taken from the dialog.
                        CeateBinDimension(createBinDimensionForm.BinField, binDimensionName, binSize, format, min, max);

                        CubeProjectChanged();
                        break;
                    }

                    // Make the size stay
                    size = createBinDimensionForm.Size;
                }
                else if (addBusinessIntelligenceForm.BIEnhancement == AddBusinessIntelligenceForm.eBIEnhancement.eTimeDimenstion)
                {
                    //Create time dimsnsion
                    CreateTimeDimensionForm createTimeDimensionForm = new CreateTimeDimensionForm();
                    // Same disposal link as the bin form, so this form is released with the
                    // chooser.
                    addBusinessIntelligenceForm.Disposed += delegate { createTimeDimensionForm.Dispose(); };
                    createTimeDimensionForm.DataTable = m_QueryTable;
                    createTimeDimensionForm.Size = size;
                    createTimeDimensionForm.CalledFromBIWIzard = true;
                    bool isDateFieldTypeExists = false;

                    // With no query table, no date column can be checked, so the wizard ends with
                    // an error box.
                    if (m_QueryTable == null)
                    {
                        ShowErrorMessageBox("<span style='font-weight:bold;'>There is no data souce query defined!</span> <br/>" +
                            "You cannot create a time dimension.<br/>" +
                            "Create a data souce query in the Datasource tab.", "Cube Error");
                        break;
                    }
                    foreach (DataColumn dataColumn in m_QueryTable.Columns)
                    {
                        // Only a column whose type is exactly DateTime qualifies.
                        if (dataColumn.DataType == typeof(DateTime))
                        {
                            isDateFieldTypeExists = true;
                            break;
                        }
                    }
                    if (isDateFieldTypeExists == false)
                    {
                        ShowErrorMessageBox("<span style='font-weight:bold;'>The data souce query does not contain a date field!</span> <br/>" +
                            "You cannot create a time dimension.<br/>" +
                            "To create a time dimension you need to have a date field in the data souce query or you need a calculated date field.", "Cube Error");
                        break;
                    }

                    dialogResult = createTimeDimensionForm.ShowDialog();

                    if (dialogResult == DialogResult.Cancel)
                    {
                        break;
                    }

                    if (dialogResult == DialogResult.OK)
                    {
                        string timeDimensionName = createTimeDimensionForm.TimeDimensionName;

                        // Creates the time dimension on the chosen date field, with only the time
                        // levels the user selected.
                        CeateTimeDimension(createTimeDimensionForm.DateField, timeDimensionName, createTimeDimensionForm.SelectedTimeLevels);

                        CubeProjectChanged();
                        break;
                    }

                    // Make the size stay
                    size = createTimeDimensionForm.Size;
                }
                else if (addBusinessIntelligenceForm.BIEnhancement == AddBusinessIntelligenceForm.eBIEnhancement.eTimeIntelligence)
                {
                    //Create time Calculations

                    CreateTimeIntelligenceForm createTimeForm = new CreateTimeIntelligenceForm();
                    // Tied to the chooser's disposal like the other sub-forms.
                    addBusinessIntelligenceForm.Disposed += delegate { createTimeForm.Dispose(); };
                    createTimeForm.DataTable = m_QueryTable;
                    // Unlike the other wizards, this form also gets the live query connection and
                    // the cube name.
                    createTimeForm.Connection = m_QueryConnection;
                    createTimeForm.CubeName = m_cubeProject.CubeName;
                    createTimeForm.CalledFromBIWIzard = true;

                    createTimeForm.Size = size;

                    // The form gets the whole project, so it can work with the project's
                    // dimensions.
                    createTimeForm.CubeProject = m_cubeProject;

                    // Chek if there is a time dimension
                    bool isTimeDimensionsExists = false;
                    // The precondition checks m_cubeProject.CubeDimensionList, not the tree, for a
                    // dimension of type Time.
                    foreach (CubeDimension cubeDimension in m_cubeProject.CubeDimensionList)
                    {
                        if (cubeDimension.DimensionType == CubeDimension.eDimensionType.Time)
                        {
                            isTimeDimensionsExists = true;
                            break;
                        }
                    }
                    if (isTimeDimensionsExists == false)
                    {
                        ShowErrorMessageBox("<span style='font-weight:bold;'>The Cube does not contain a time dimension!</span> <br/>" +
                            "You cannot add time intelligence.<br/>" +
                            "To add time intelligence add a time dimension to the cube.", "Cube Error");
                        break;
                    }

                    dialogResult = createTimeForm.ShowDialog();

                    if (dialogResult == DialogResult.Cancel)
                    {
                        break;
                    }

                    if (dialogResult == DialogResult.OK)
                    {
                        // "Value" is the default member expression. It is replaced only when a new
                        // calculation dimension is built and its calculated column is found.
                        string fieldExpression = "Value";
                        // When no existing calculation dimension is reused, this builds one: a
                        // text calculated column whose formula is the quoted literal "Value", a
                        // Calculation dimension over that column, and one level.
                        if (createTimeForm.UseExistingCalculationDimension == false)
                        {
                            // Create calculation dimension
                            string calculationFieldName = "TimeCalculationField";
                            string displayFolder = "";
                            // The name and display folder are passed by ref, so
                            // AddNewCalculatedColumn can change them. The code below uses
                            // calculationFieldName as returned.
                            AddNewCalculatedColumn(ref calculationFieldName, ref displayFolder,
                                CalculatedColumn.eCalculatedColumnFieldType.Text, "\"Value\"", "");

                            // Process the cumulative dataset
                            ProcessTransformationForQueryDataset();

                            // Create a new dimension
                            CubeDimension cubeDimension = new CubeDimension(createTimeForm.CalculationDimensionName,
                                calculationFieldName, CubeDimension.eDimensionType.Regular);
                            // Constructed as Regular, then switched to Calculation. HasAllMember
                            // false means the dimension gets no All member.
                            cubeDimension.DimensionType = CubeDimension.eDimensionType.Calculation;
                            cubeDimension.HasAllMember = false;

                            // Dimension nodes live under the first child of the tree's root. The
                            // new node is inserted before that folder's last child.
                            TreeNodeCollection treeNodeColection = treeViewCubeStructure.Nodes[0].Nodes[0].Nodes;
                            TreeNode dimensionTreeNode = new TreeNode();
                            if (m_cubeProject.CalculatedColumns.ContainsKey(cubeDimension.FieldName))
                            {
                                fieldExpression = m_cubeProject.CalculatedColumns[cubeDimension.FieldName].Formula;
                                // Drops the first and last characters of the formula. For the
                                // formula "\"Value\"" (7 characters), Substring(1, 5) gives Value.
                                fieldExpression = fieldExpression.Substring(1, fieldExpression.Length - 2);
                            }
                            dimensionTreeNode.Tag = cubeDimension;
                            dimensionTreeNode.Text = cubeDimension.Name;
                            dimensionTreeNode.ImageKey = "Dimension.png";
                            dimensionTreeNode.SelectedImageKey = "Dimension.png";
                            int index = treeNodeColection.Count;
                            treeNodeColection.Insert(index - 1, dimensionTreeNode);

                            // Add a single level for the dimension
                            CubeLevel cubeDimensionLevel = new CubeLevel(createTimeForm.CalculationDimensionName,
                                    calculationFieldName, CubeLevel.eLevelType.Regular);
                            // The single level has the same name as the dimension and reads the
                            // same calculated field.
                            cubeDimension.Levels.Add(cubeDimensionLevel);

                            TreeNode levelTreeNode = new TreeNode();
                            levelTreeNode.Text = cubeDimensionLevel.Name;
                            levelTreeNode.Tag = cubeDimensionLevel;
                            levelTreeNode.ImageKey = "Level.png";
                            levelTreeNode.SelectedImageKey = "Level.png";
                            dimensionTreeNode.Nodes.Add(levelTreeNode);
                        }


                        // Cretate time intelligence
                        CeateTimeCalculations(createTimeForm.TimeDimensionName, createTimeForm.TimeDimension,
                            createTimeForm.CalculationDimensionName,
                            fieldExpression,
                            createTimeForm.SelectedCalculationNames, createTimeForm.SelectedCalculationAbbreviations,
                            createTimeForm.UseAbbAbbreviationAsMemberName, false);

                        // Marks the project changed once the time calculations are created, then
                        // leaves the wizard.
                        CubeProjectChanged();
                        break;
                    }

                    // Make the size stay
                    size = createTimeForm.Size;
                }
            }
            // Disposing the chooser also fires its Disposed handlers, which dispose every sub-form
            // created during the loop.
            addBusinessIntelligenceForm.Dispose();
        }

        #endregion //BI Menu Commands.

        #region MDX Funcation Issues
        /// <summary>
        /// Double click on an MDX function to add it to the expression textbox.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void treeViewMDXFunctions_DoubleClick(object sender, EventArgs e)
        {
            // Only nodes tagged with a FuncDescriptor insert text. Other nodes, such as category
            // nodes, are ignored.
            if (treeViewMDXFunctions.SelectedNode != null &&
                treeViewMDXFunctions.SelectedNode.Tag is FuncDescriptor)
            {
                // The active tab picks the target box. On any other tab, the double-click does
                // nothing.
                if (tabControlMDXCalculations.SelectedTab == tabPageMDXCalculation)
                {
                    // SelectedText replaces the current selection, or inserts at the caret when
                    // nothing is selected. The box is then told its text changed, edit commands
                    // are refreshed and focus returns to the box.
                    textBoxCalculationExpression.SelectedText = treeViewMDXFunctions.SelectedNode.Text;
                    textBoxCalculationExpression.ProcessTextChanged();
                    UpdateEditCommands();
                    textBoxCalculationExpression.Focus();
                }
                else if (tabControlMDXCalculations.SelectedTab == tabPageMDXSet)
                {
                    textBoxSetExpression.SelectedText = treeViewMDXFunctions.SelectedNode.Text;
                    textBoxSetExpression.ProcessTextChanged();
                    UpdateEditCommands();
                    textBoxSetExpression.Focus();
                }
            }
        }

        /// <summary>
        /// Double click on an MDX metadata object to add it to the expression textbox.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void olapMetaDataTreeControl_DoubleClick(object sender, EventArgs e)
        {
            // Only the first selected metadata node is used.
            if (olapMetaDataTreeControl.TreeView.SelectedNodes.Count != 0)
            {
                if (tabControlMDXCalculations.SelectedTab == tabPageMDXCalculation)
                {
                    if (olapMetaDataTreeControl.TreeView.SelectedNodes[0].Tag is IMdObject)
                    {
                        // Inserts the object's UniqueName, the identifier MDX expressions refer
                        // to.
                        textBoxCalculationExpression.SelectedText = ((IMdObject)olapMetaDataTreeControl.TreeView.SelectedNodes[0].Tag).UniqueName;
                        textBoxCalculationExpression.ProcessTextChanged();
                        UpdateEditCommands();
                        textBoxCalculationExpression.Focus();
                    }
                }
                else if (tabControlMDXCalculations.SelectedTab == tabPageMDXSet)
                {
                    if (olapMetaDataTreeControl.TreeView.SelectedNodes[0].Tag is IMdObject)
                    {
                        textBoxSetExpression.SelectedText = ((IMdObject)olapMetaDataTreeControl.TreeView.SelectedNodes[0].Tag).UniqueName;
                        textBoxSetExpression.ProcessTextChanged();
                        UpdateEditCommands();
                        textBoxSetExpression.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Drag an MDX function.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void treeViewMDXFunctions_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Root nodes have no parent and cannot be dragged. Dragging a child node carries its
            // Text as plain string data.
            if (((TreeNode)e.Item).Parent != null)
            {
                DoDragDrop(((TreeNode)e.Item).Text, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Enter the MDX function tree with a draged item.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void treeViewMDXFunctions_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts any drag over the function tree as a move.
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Enter the calculation MDX text box  (code area) with a draged item.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void textBoxCalculationExpression_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts drags into the calculation expression box as a move.
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Drop a draged item over the code area.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void textBoxCalculationExpression_DragDrop(object sender, DragEventArgs e)
        {
            // Inserts the dropped text at SelectionStart, not at the drop point. For text "SUM()"
            // with the caret at 4, dropping "X" gives "SUM(X)".
            int cp;
            string s;
            // The sender is taken to be the MDX rich edit box, so this handler serves that control
            // type.
            SyntaxColoringRichEditBoxMDX textRichEditControl = sender as SyntaxColoringRichEditBoxMDX;
            cp = textRichEditControl.SelectionStart;
            s = textRichEditControl.Text.Substring(cp, textRichEditControl.Text.Length - cp);
            // Writes through Text2 rather than Text. Text2 is the same property the list selection
            // uses to load expressions.
            textRichEditControl.Text2 = textRichEditControl.Text.Substring(0, cp) + (e.Data.GetData(DataFormats.Text) as string) + s;
        }

        #endregion //MDX Funcation Issues.

        #region MDX Metadata Issues
        /// <summary>
        /// Drag and drop an MDX metadata object.
        /// 1. Mouse move event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void olapMetaDataTreeControl_MouseMove(object sender, MouseEventArgs e)
        {
            
            // The sender is read as an UltraTree. A drag can start only while the left button is
            // held and a node is active.
            UltraTree ultraTree = sender as UltraTree;
            if (e.Button == MouseButtons.Left)
            {
                if (ultraTree.ActiveNode != null)
                {
                    Point currentPoint = new Point(e.X, e.Y);
                    // Builds a rectangle of SystemInformation.DragSize centred on the mouse-down
                    // point. With a 4 x 4 size and a mouse-down at (100, 50), it covers x 98–101
                    // and y 48–51, so moving to (102, 50) starts the drag.
                    Rectangle rectangle = new Rectangle(m_DragAndDrop_LastMouseDownPoint, SystemInformation.DragSize);
                    rectangle.X -= (SystemInformation.DragSize.Width / 2);
                    rectangle.Y -= SystemInformation.DragSize.Height / 2;
                    if (!rectangle.Contains(currentPoint))
                    {
                        if (ultraTree.ActiveNode.Tag is IMdObject)
                        {
                            // Only nodes tagged with an IMdObject are dragged, and the drag data
                            // is their UniqueName string.
                            ultraTree.DoDragDrop(((IMdObject)ultraTree.ActiveNode.Tag).UniqueName, DragDropEffects.All);
                        }
                    }
                }
            }
      
        }

        /// <summary>
        /// Drag and drop an MDX metadata object.
        /// 2. Mouse down event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void olapMetaDataTreeControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Saved for the drag-threshold check in the MouseMove handler. A drag is measured from
            // the most recent press.
            m_DragAndDrop_LastMouseDownPoint = new Point(e.X, e.Y);
        }

        /// <summary>
        /// Drag and drop an MDX metadata object.
        /// 3. Drag enter event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void olapMetaDataTreeControl_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts drags over the metadata tree as a move.
            e.Effect = DragDropEffects.Move;
        }

        #endregion //MDX Metadata Issues.

        #region Selected Fields

        /// <summary>
        /// Mouse move over the selected fields tree.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void treeViewSelectedFields_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Mouse down over the selected fields tree.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void treeViewSelectedFields_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Enter the selected fields tree with a draged item.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void treeViewSelectedFields_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts drags over the selected-fields tree as a move.
            e.Effect = DragDropEffects.Move;
        }

        #endregion //Selected Fields
    }
}
