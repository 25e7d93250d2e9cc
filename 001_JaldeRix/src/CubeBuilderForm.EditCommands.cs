/*
 * Event handlers and helpers of the cube builder form keep its cube structure tree,
 * selected-fields tree, calculations list and error list in step with the cube project in
 * m_cubeProject. New levels are added to a dimension's Levels collection and mirrored as tree
 * nodes whose Tag holds the model object, followed by a silver placeholder node. Menu clicks and
 * keys are routed to calculated-column and calculation helpers. The edit commands act on whichever
 * expression box belongs to the selected MDX tab, then refresh undo and redo state. Owner-draw
 * handlers underline objects with errors or warnings with a zigzag line, and double-clicking an
 * error row switches designer tabs and selects the matching object.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Analysis = Microsoft.AnalysisServices.AdomdClient;

using CubeBuilder;
using OlapControls;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using ActiveDatabaseSoftware.ActiveQueryBuilder;
using SplashScreen;

namespace JaldeRix
{
    public partial class CubeBuilderForm : Form
    {
        /// <summary>
        /// Creates a level in both the model and the tree: the CubeLevel is appended to
        /// dimension.Levels, and a node tagged with it is appended to newDimensionNode. Any
        /// sortField other than the empty string makes the level sort by key and adds a Key
        /// property for that field as the level's first child. The placeholder node is added last,
        /// so it always sits below the real property. For example, sortField "" gives a level node
        /// with only the placeholder under it, while sortField "CustomerId" gives a key property
        /// node followed by the placeholder.
        /// </summary>
        private void AddNewLevel( TreeNode newDimensionNode, CubeDimension dimension, String levelName, String fieldName, String sortField, CubeBuilder.CubeLevel.eLevelType levelType )
        {
            CubeLevel cubeLevel = new CubeLevel( levelName, fieldName, levelType );
            dimension.Levels.Add( cubeLevel );
            // Only the empty string counts as "no sort field"; any other value, including
            // whitespace, takes this branch and the matching one below.
            if ( sortField != "" )
            {
                cubeLevel.SortByOption = CubeBuilder.CubeLevel.eSortByOption.SortByKey;
            }

            TreeNode newLevelNode = new TreeNode();
            newLevelNode.Text = cubeLevel.Name;
            newLevelNode.Tag = cubeLevel;
            newLevelNode.ImageKey = "Level.png";
            newLevelNode.SelectedImageKey = "Level.png";
            newDimensionNode.Nodes.Add( newLevelNode );

            // Add a property for the key field
            if ( sortField != "" )
            {
                // The field name is used both as the property's name and as its source field, and
                // the Key type pairs with the SortByKey option set above.
                CubeProperty cubeProperty = new CubeProperty( sortField, sortField, CubeBuilder.CubeProperty.ePropertyType.Key );
                cubeLevel.Properties.Add( cubeProperty );
                TreeNode newPropertyNode = new TreeNode();
                newPropertyNode.Text = cubeProperty.Name;
                newPropertyNode.Tag = cubeProperty;
                newPropertyNode.ImageKey = "PropertyKey.png";
                newPropertyNode.SelectedImageKey = "PropertyKey.png";
                newLevelNode.Nodes.Add( newPropertyNode );
            }            

            // The placeholder has no Tag. Code that walks the tree, such as
            // SelectCubeTreeNodeWithErNr, recognises it only by its DRAG_NEW_PROPERTY_TEXT text,
            // so that text must stay unique among property nodes.
            TreeNode newProperty = new TreeNode();
            newProperty.Text = DRAG_NEW_PROPERTY_TEXT;
            newProperty.ForeColor = Color.Silver;
            newProperty.ImageKey = "Property_New.png";
            newProperty.SelectedImageKey = "Property_New.png";
            newLevelNode.Nodes.Add( newProperty );
        }
      
        /// <summary>
        /// Follows the same steps as AddNewLevel, except that a non-empty sortField makes the level
        /// sort by a named property instead of by key, and the added property is Regular rather
        /// than Key. For example, levelName "Month", fieldName "MonthName" and sortField
        /// "MonthNumber" give a Month level with SortPropertyName "MonthNumber" and a MonthNumber
        /// property child.
        /// </summary>
        private void AddNewLevel2( TreeNode newDimensionNode, CubeDimension dimension, String levelName, String fieldName, String sortField, CubeBuilder.CubeLevel.eLevelType levelType )
        {
            CubeLevel cubeLevel = new CubeLevel( levelName, fieldName, levelType );
            dimension.Levels.Add( cubeLevel );
            if ( sortField != "" )
            {
                // Set the SortByOption to specified sort field
                cubeLevel.SortByOption = CubeBuilder.CubeLevel.eSortByOption.SortByProperty;
                // Set the sort field name for the level
                cubeLevel.SortPropertyName = sortField;
            }

            TreeNode newLevelNode = new TreeNode();
            newLevelNode.Text = cubeLevel.Name;
            newLevelNode.Tag = cubeLevel;
            newLevelNode.ImageKey = "Level.png";
            newLevelNode.SelectedImageKey = "Level.png";
            newDimensionNode.Nodes.Add( newLevelNode );

            // Add a property for the key field
            if ( sortField != "" )
            {
                // The property is named exactly sortField, which is the name stored in
                // SortPropertyName above, so the level's sort property refers to this child.
                CubeProperty cubeProperty = new CubeProperty( sortField, sortField, CubeBuilder.CubeProperty.ePropertyType.Regular );
                cubeLevel.Properties.Add( cubeProperty );
                TreeNode newPropertyNode = new TreeNode();
                newPropertyNode.Text = cubeProperty.Name;
                newPropertyNode.Tag = cubeProperty;
                newPropertyNode.ImageKey = "PropertyKey.png";
                newPropertyNode.SelectedImageKey = "PropertyKey.png";
                newLevelNode.Nodes.Add( newPropertyNode );
            }            

            TreeNode newProperty = new TreeNode();
            newProperty.Text = DRAG_NEW_PROPERTY_TEXT;
            newProperty.ForeColor = Color.Silver;
            newProperty.ImageKey = "Property_New.png";
            newProperty.SelectedImageKey = "Property_New.png";
            newLevelNode.Nodes.Add( newProperty );
        }

        /// <summary>
        /// Every selection change re-evaluates the toolbar, so its enabled state follows the newly
        /// selected field.
        /// </summary>
        private void treeViewSelectedFields_AfterSelect( object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e )
        {
            UpdatedSelectedFieldsTreeToolbar();
        }

        /// <summary>
        /// Cancelling collapse only for the first root node keeps the cube's top node permanently
        /// expanded; every other node collapses normally.
        /// </summary>
        private void treeViewCubeStructure_BeforeCollapse( object sender, TreeViewCancelEventArgs e )
        {
            if ( e.Node == treeViewCubeStructure.Nodes[ 0 ] )
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Chooses the calculated-column menu items from the first selected node only. A node whose
        /// Tag is not a DataColumn offers just "new". A DataColumn whose text is a key in
        /// CalculatedColumns offers edit and delete. Any other DataColumn offers building a column
        /// from that field. With nothing selected, the menu does not open at all.
        /// </summary>
        private void contextMenuStripSelectedFields_Opening( object sender, CancelEventArgs e )
        {
            if ( treeViewSelectedFields.SelectedNodes.Count == 0 )
            {
                e.Cancel = true;
                return;
            }

            if ( !( treeViewSelectedFields.SelectedNodes[0].Tag is DataColumn ) )
            {
                calculatedColumnFromThisFieldToolStripMenuItem.Visible = false;
                newCalculatedColumnToolStripMenuItem.Visible = true;
                editCalculatedColumnToolStripMenuItem.Visible = false;
                deleteCalculatedColumnToolStripMenuItem.Visible = false;
            }
            else if ( m_cubeProject.CalculatedColumns.ContainsKey( treeViewSelectedFields.SelectedNodes[ 0 ].Text ) )
            {
                calculatedColumnFromThisFieldToolStripMenuItem.Visible = false;
                newCalculatedColumnToolStripMenuItem.Visible = false;
                editCalculatedColumnToolStripMenuItem.Visible = true;
                deleteCalculatedColumnToolStripMenuItem.Visible = true;
            }
            else
            {
                calculatedColumnFromThisFieldToolStripMenuItem.Visible = true;
                newCalculatedColumnToolStripMenuItem.Visible = false;
                editCalculatedColumnToolStripMenuItem.Visible = false;
                deleteCalculatedColumnToolStripMenuItem.Visible = false;
            }
        }

        private void newCalculatedColumnToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // Passing an empty string starts the new calculated column with no expression.
            AddCalculatedStringColumn( "" );
        }

        private void editCalculatedColumnToolStripMenuItem_Click( object sender, EventArgs e )
        {
            EditCalculatedColumn();
        }

        private void deleteCalculatedColumnToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // The menu passes false here, while the Delete key in treeViewSelectedFields_KeyDown
            // passes true for the same operation.
            DeleteCalculatedColumn( false );
        }

        /// <summary>
        /// Seeds a new calculated column with the selected field written as a bracketed reference,
        /// choosing the date, numeric or string variant from the column's type. For example, an
        /// Int32 column named Amount leads to AddCalculatedNumericColumn("[Amount]"), and a String
        /// column named City leads to AddCalculatedStringColumn("[City]").
        /// </summary>
        private void calculatedColumnFromThisFieldToolStripMenuItem_Click( object sender, EventArgs e )
        {
            if ( treeViewSelectedFields.SelectedNodes.Count == 0 )
                return;

            if ( !( treeViewSelectedFields.SelectedNodes[0].Tag is DataColumn ) )
            {
                return;
            }

            DataColumn dataColumn = treeViewSelectedFields.SelectedNodes[0].Tag as DataColumn;

            // DateTime is tested before IsValueType because DateTime is itself a value type and
            // would otherwise fall into the numeric branch.
            if ( dataColumn.DataType.ToString() == "System.DateTime" )
            {
                AddCalculatedDateColumn( "[" + dataColumn.ColumnName + "]" );
            }
            else if ( dataColumn.DataType.IsValueType )
            {
                AddCalculatedNumericColumn( "[" + dataColumn.ColumnName + "]" );
            }
            else
            {
                AddCalculatedStringColumn( "[" + dataColumn.ColumnName + "]" );
            }
        }

        /// <summary>
        /// F4 edits and Delete removes, but only when the first selected node is a DataColumn
        /// already registered as a calculated column. Plain source fields and other nodes ignore
        /// both keys.
        /// </summary>
        private void treeViewSelectedFields_KeyDown( object sender, KeyEventArgs e )
        {
            if ( treeViewSelectedFields.SelectedNodes.Count == 0 )
                return;

            if ( !( treeViewSelectedFields.SelectedNodes[0].Tag is DataColumn ) )
            {
                return;
            }
            if ( !m_cubeProject.CalculatedColumns.ContainsKey( treeViewSelectedFields.SelectedNodes[0].Text ) )
            {
                return;
            }

            if ( e.KeyCode == Keys.F4 )
            {
                EditCalculatedColumn();
            }
            else if ( e.KeyCode == Keys.Delete )
            {
                DeleteCalculatedColumn( true );
            }
        }

        /// <summary>
        /// Handles the bin dimension form's request for data by running the project's dataset
        /// transformation synchronously and passing its table back through the ref argument. A
        /// false result from TransformSync is turned into an exception carrying
        /// DatasetTransformation.ErrorMessage. That exception, like any other thrown in the block,
        /// is shown in a message box and not rethrown.
        /// </summary>
        private void createBinDimensionForm_ExecuteDatasetEvent( ref DataTable dataTable )
        {
            // Clearing the argument first means every failure path hands null back to the form.
            dataTable = null;
            Boolean transformWasOk = false;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                CubeBuilder.DatasetTransformation.UpdateInterval = 200;
                // The form's current path is copied into the project before each transform, so the
                // transformation always runs with the path the form currently holds.
                m_cubeProject.CurrentPath = this.CurrentPath;
                if ( !CubeBuilder.DatasetTransformation.TransformSync( m_cubeProject, m_cubeProject.QueryTimeOut ) )
                    throw new Exception( CubeBuilder.DatasetTransformation.ErrorMessage );
                transformWasOk = true;
            }
            catch ( Exception ex )
            {
                MessageBox.Show( ex.Message, CubeBuilder.Global.AppName, MessageBoxButtons.OK );
            }
            finally
            {
                // The finally block restores the normal cursor whether the transform succeeded or
                // threw.
                Cursor.Current = Cursors.Default;
            }
            // DatasetTransformation.DataTable is read only after a successful run, so a failed run
            // leaves dataTable null.
            if ( transformWasOk )
            {
                dataTable = CubeBuilder.DatasetTransformation.DataTable;
            }
        }

        /// <summary>
        /// Runs the same synchronous transform sequence as the bin dimension handler, then shows
        /// the resulting table in a modal BrowseTableForm. On failure, only the error message box
        /// appears and no browser opens.
        /// </summary>
        private void toolStripButtonBrowseDatasourceView_Click( object sender, EventArgs e )
        {
            Boolean transformWasOk = false;
            try    
            {
                Cursor.Current = Cursors.WaitCursor;
                CubeBuilder.DatasetTransformation.UpdateInterval = 200;
                m_cubeProject.CurrentPath = this.CurrentPath;
                if ( !CubeBuilder.DatasetTransformation.TransformSync( m_cubeProject, m_cubeProject.QueryTimeOut ) )
                    throw new Exception( CubeBuilder.DatasetTransformation.ErrorMessage );
                transformWasOk = true;
            }
            catch ( Exception ex )
            {
                MessageBox.Show( ex.Message, CubeBuilder.Global.AppName, MessageBoxButtons.OK );
            }
            finally    
            {
                Cursor.Current = Cursors.Default;
            }
            if ( transformWasOk )
            {
                BrowseTableForm browseDataTableForm = new BrowseTableForm();
                browseDataTableForm.DataTable = CubeBuilder.DatasetTransformation.DataTable;
                browseDataTableForm.ShowDialog();
            }
        }

        private void toolStripMenuItemDeleteCalculation_Click( object sender, EventArgs e )
        {
            DeleteCalculation( false );
        }

        private void toolStripMenuItemCalculationMoveUp_Click( object sender, EventArgs e )
        {
            MoveCalculationUp();
        }

        private void toolStripMenuItemCalculationMoveDown_Click( object sender, EventArgs e )
        {
            MoveCalculationDown();
        }

        /// <summary>
        /// Enables delete and move only when exactly one calculation is selected. Move up needs an
        /// item above the selection, and move down needs an item below it. For example, with 3
        /// items and index 2 selected, up is enabled and down is disabled; with index 0 selected it
        /// is the reverse; with a single item, both are disabled.
        /// </summary>
        private void contextMenuStripCalculations_Opening( object sender, CancelEventArgs e )
        {
            if ( listViewCalculations.SelectedItems.Count == 1 )
            {
                toolStripMenuItemDeleteCalculation.Enabled = true;

                Int32 i = listViewCalculations.SelectedIndices[ 0 ];
                if ( i > 0 && listViewCalculations.Items.Count > 1 )
                {
                    toolStripMenuItemCalculationMoveUp.Enabled = true;
                }
                else
                {
                    toolStripMenuItemCalculationMoveUp.Enabled = false;
                }

                if ( i < listViewCalculations.Items.Count - 1 )
                {
                    toolStripMenuItemCalculationMoveDown.Enabled = true;
                }
                else
                {
                    toolStripMenuItemCalculationMoveDown.Enabled = false;
                }
            }
            else
            {
                toolStripMenuItemDeleteCalculation.Enabled = false;
                toolStripMenuItemCalculationMoveUp.Enabled = false;
                toolStripMenuItemCalculationMoveDown.Enabled = false;
            }
        }

        /// <summary>
        /// Delete passes true to DeleteCalculation, whereas the context menu's delete item passes
        /// false.
        /// </summary>
        private void listViewCalculations_KeyDown( object sender, KeyEventArgs e )
        {
            if ( listViewCalculations.SelectedItems.Count == 0 )
                return;

            if ( e.KeyCode == Keys.Delete )
            {
                DeleteCalculation( true );
            }
        }

        /// <summary>
        /// The dialog edits a new CubeProject built from m_cubeProject rather than m_cubeProject
        /// itself. Only when the dialog returns OK does its project replace m_cubeProject; Cancel
        /// leaves the current project in place.
        /// </summary>
        private void cubeProjectOptionsToolStripMenuItem_Click( object sender, EventArgs e )
        {
            CubeBuilder.CubeProjectForm cpf = new CubeBuilder.CubeProjectForm();
            cpf.CubeProject = new CubeProject( m_cubeProject );
            if ( cpf.ShowDialog() == DialogResult.OK )
            {
                m_cubeProject = cpf.CubeProject;
                // The root tree node's Tag still references the previous project object until it
                // is repointed here.
                this.treeViewCubeStructure.Nodes[0].Tag = m_cubeProject;
                CubeProjectChanged();
            }
        }

        /// <summary>
        /// The toolbar buttons and the Edit menu items for undo and redo call the same helpers, so
        /// both paths behave identically.
        /// </summary>
        private void toolStripButtonUndoEdit_Click( object sender, EventArgs e )
        {
            UndoEditCalculation();
        }

        private void toolStripButtonRedoEdit_Click( object sender, EventArgs e )
        {
            RedoEditCalculation();
        }

        private void undoToolStripMenuItem_Click( object sender, EventArgs e )
        {
            UndoEditCalculation();
        }

        private void redoToolStripMenuItem_Click( object sender, EventArgs e )
        {
            RedoEditCalculation();
        }

        /// <summary>
        /// Cut, copy and paste target the calculation expression box when the MDX calculation tab
        /// is selected, and the set expression box for any other tab.
        /// </summary>
        private void CutEditCalculation()
        {
            if ( tabControlMDXCalculations.SelectedTab == tabPageMDXCalculation )
            {
                textBoxCalculationExpression.Cut();
            }
            else
            {
                textBoxSetExpression.Cut();
            }
        }

        private void CopyEditCalculation()
        {
            if ( tabControlMDXCalculations.SelectedTab == tabPageMDXCalculation )
            {
                textBoxCalculationExpression.Copy();
            }
            else
            {
                textBoxSetExpression.Copy();
            }
        }

        private void PasteEditCalculation()
        {
            if ( tabControlMDXCalculations.SelectedTab == tabPageMDXCalculation )
            {
                textBoxCalculationExpression.InsertTextFromClipboard();
            }
            else
            {
                textBoxSetExpression.InsertTextFromClipboard();
            }
        }

        /// <summary>
        /// Copies the active expression box's UndoEnabled and RedoEnabled flags onto both the
        /// toolbar buttons and the menu items, so the two stay in agreement. It must be called
        /// after any operation that changes the box's text.
        /// </summary>
        private void UpdateEditCommands()
        {
            Boolean selection = false;
            if ( tabControlMDXCalculations.SelectedTab == tabPageMDXCalculation )
            {
                toolStripButtonUndoEdit.Enabled = textBoxCalculationExpression.UndoEnabled;
                undoToolStripMenuItem.Enabled = textBoxCalculationExpression.UndoEnabled;
                toolStripButtonRedoEdit.Enabled = textBoxCalculationExpression.RedoEnabled;
                redoToolStripMenuItem.Enabled = textBoxCalculationExpression.RedoEnabled;
                selection = (textBoxCalculationExpression.SelectedText.Length > 0) ? true : false;
            }
            else
            {
                toolStripButtonUndoEdit.Enabled = textBoxSetExpression.UndoEnabled;
                undoToolStripMenuItem.Enabled = textBoxSetExpression.UndoEnabled;
                toolStripButtonRedoEdit.Enabled = textBoxSetExpression.RedoEnabled;
                redoToolStripMenuItem.Enabled = textBoxSetExpression.RedoEnabled;
                selection = (textBoxSetExpression.SelectedText.Length > 0) ? true : false;
            }
        }

        /// <summary>
        /// The box's undo and redo state changes after a redo, so the commands are refreshed
        /// immediately.
        /// </summary>
        private void RedoEditCalculation()
        {
            if ( tabControlMDXCalculations.SelectedTab == tabPageMDXCalculation )
            {
                textBoxCalculationExpression.MakeRedo();
            }
            else
            {
                textBoxSetExpression.MakeRedo();
            }
            UpdateEditCommands();
        }

        private void UndoEditCalculation()
        {
            if ( tabControlMDXCalculations.SelectedTab == tabPageMDXCalculation )
            {
                textBoxCalculationExpression.MakeUndo();
            }
            else
            {
                textBoxSetExpression.MakeUndo();
            }
            UpdateEditCommands();
        }

        /// <summary>
        /// The menu items and toolbar buttons for cut, copy and paste share these three helpers,
        /// each of which picks the box from the selected tab.
        /// </summary>
        private void cutToolStripMenuItem_Click( object sender, EventArgs e )
        {
            CutEditCalculation();
        }

        private void copyToolStripMenuItem_Click( object sender, EventArgs e )
        {
            CopyEditCalculation();
        }

        private void pasteToolStripMenuItem_Click( object sender, EventArgs e )
        {
            PasteEditCalculation();
        }

        private void toolStripButtonCut_Click( object sender, EventArgs e )
        {
            CutEditCalculation();
        }

        private void toolStripButtonCopy_Click( object sender, EventArgs e )
        {
            CopyEditCalculation();
        }

        private void toolStripButtonPaste_Click( object sender, EventArgs e )
        {
            PasteEditCalculation();
        }

        /// <summary>
        /// Adds "//" to the selected text of the active box through AddTextToSelection. The edit
        /// commands are then refreshed because the text has changed.
        /// </summary>
        private void toolStripButtonComment_Click( object sender, EventArgs e )
        {
            if ( tabControlMDXCalculations.SelectedTab == tabPageMDXCalculation )
            {
                textBoxCalculationExpression.AddTextToSelection( "//" );
            }
            else
            {
                textBoxSetExpression.AddTextToSelection( "//" );
            }
            UpdateEditCommands();
        }

        /// <summary>
        /// Removes "//" from the selection through RemoveTextFromSelection, the counterpart of the
        /// comment button.
        /// </summary>
        private void toolStripButtonUncomment_Click( object sender, EventArgs e )
        {
            if ( tabControlMDXCalculations.SelectedTab == tabPageMDXCalculation )
            {
                textBoxCalculationExpression.RemoveTextFromSelection( "//" );
            }
            else
            {
                textBoxSetExpression.RemoveTextFromSelection( "//" );
            }
            UpdateEditCommands();
        }

        /// <summary>
        /// Indentation uses a tab character; decrease indent below removes the same character.
        /// </summary>
        private void toolStripButtonIncreaseIndent_Click( object sender, EventArgs e )
        {
            if ( tabControlMDXCalculations.SelectedTab == tabPageMDXCalculation )
            {
                textBoxCalculationExpression.AddTextToSelection( "\t" );
            }
            else
            {
                textBoxSetExpression.AddTextToSelection( "\t" );
            }
            UpdateEditCommands();
        }

        private void toolStripButtonDecreaseIndent_Click( object sender, EventArgs e )
        {
            if ( tabControlMDXCalculations.SelectedTab == tabPageMDXCalculation )
            {
                textBoxCalculationExpression.RemoveTextFromSelection( "\t" );
            }
            else
            {
                textBoxSetExpression.RemoveTextFromSelection( "\t" );
            }
            UpdateEditCommands();
        }

		/// <summary>
		/// Paints tree nodes by hand. A selected node gets a highlight rectangle over the node's
		/// bounds with white text, and other nodes get black text on white. Text is drawn with the
		/// tree's own Font.
		/// </summary>
		private void treeViewCubeStructure_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
            System.Drawing.Font nodeFont = e.Node.NodeFont;
            if (nodeFont == null)   
                nodeFont = ((TreeView)sender).Font;

            if ( ( e.State & TreeNodeStates.Selected ) != 0 )
            {
                e.Graphics.FillRectangle ( System.Drawing.SystemBrushes.Highlight, e.Node.Bounds );

                TextRenderer.DrawText ( e.Graphics, e.Node.Text, treeViewCubeStructure.Font, e.Bounds, Color.White, SystemColors.Highlight );
            }
            else
            {
                TextRenderer.DrawText ( e.Graphics, e.Node.Text, treeViewCubeStructure.Font, e.Bounds, Color.Black, Color.White );
            }

            // Nodes whose Tag is a CubeObject get a zigzag 3 pixels above the bottom of their
            // bounds. It is red when getErrorString is non-empty and otherwise blue when
            // getWarningString is non-empty, so an error always hides a warning.
            CubeObject cubeObject = e.Node.Tag as CubeObject;
            if ( cubeObject != null )
            {
                if ( ! String.IsNullOrEmpty( cubeObject.getErrorString() ) )
                {
                    DrawWave( e.Graphics, new Point( e.Node.Bounds.X, e.Node.Bounds.Y + e.Node.Bounds.Height - 3 ),
                        new Point( e.Node.Bounds.X + e.Node.Bounds.Width, e.Node.Bounds.Y + e.Node.Bounds.Height - 3 ),
                        System.Drawing.Pens.Red );
                }
                else if ( ! String.IsNullOrEmpty( cubeObject.getWarningString() ) )
                {
                    DrawWave( e.Graphics, new Point( e.Node.Bounds.X, e.Node.Bounds.Y + e.Node.Bounds.Height - 3 ),
                        new Point( e.Node.Bounds.X + e.Node.Bounds.Width, e.Node.Bounds.Y + e.Node.Bounds.Height - 3 ),
                        System.Drawing.Pens.Blue );
                }
            }
		}

        /// <summary>
        /// Draws a horizontal zigzag at start.Y for spans wider than 4 pixels, alternating points
        /// between start.Y and start.Y + 2 every 2 pixels; shorter spans get a plain line. Only
        /// start.Y is used, so end.Y is ignored for the wave. For example, start.X 10 and end.X 20
        /// give x values 10, 14 and 18, producing points (10,y), (12,y+2), (14,y), (16,y+2), (18,y)
        /// and (20,y+2).
        /// </summary>
        private void DrawWave( System.Drawing.Graphics graphics, Point start, Point end, Pen pen )
        {
            if ( end.X - start.X > 4 )
            {
                ArrayList arrayList = new ArrayList();
                for ( Int32 x = start.X; x <= end.X - 2; x += 4 )
                {
                    arrayList.Add( new System.Drawing.Point( x, start.Y ) );
                    arrayList.Add( new System.Drawing.Point( x + 2, start.Y + 2) );
                }
                // ToArray with typeof(Point) produces a typed Point array, which DrawLines
                // requires, so the whole wave is drawn as one polyline.
                System.Drawing.Point[] points = (System.Drawing.Point[])arrayList.ToArray( typeof( Point ) );
                graphics.DrawLines( pen, points );
            }
            else
            {
                graphics.DrawLine( pen, start, end );
            }
        }

        /// <summary>
        /// Only records the file name in m_setOpenFileOnInit; no file is opened here.
        /// </summary>
        public void SetOpenFileOnInit( string fileName )
        {
            m_setOpenFileOnInit = fileName;
        }

        /// <summary>
        /// Only records the project in m_setOpenCubeProjectOnInit; nothing is loaded here.
        /// </summary>
        public void SetOpenCubeProjectOnInitfile( CubeProject cubeProject_ )
        {
            m_setOpenCubeProjectOnInit = cubeProject_;
        }

        /// <summary>
        /// Closing this form also closes the splash screen through its static CloseForm method.
        /// </summary>
        private void formCubeBuilder_FormClosed(object sender, FormClosedEventArgs e)
        {
            SplashScreen.SplashScreen.CloseForm();
        }

        /// <summary>
        /// Keeps the first column fixed at 24 pixels by cancelling any resize and forcing the width
        /// back. All other columns resize freely.
        /// </summary>
        private void listViewErrorList_ColumnWidthChanging( object sender, ColumnWidthChangingEventArgs e )
        {
            if ( e.ColumnIndex < 1 )
            {
                e.Cancel = true;
                e.NewWidth = 24;
            }
        }

        /// <summary>
        /// Routes the double-clicked error by the text of subitem 2: "Cube Browser" goes to tab 3,
        /// "Data Source" and "Connection" go to tab 0, and calculated members and sets go to tab 2,
        /// where they are selected by the name in subitem 4. The checks run top to bottom and
        /// mostly test prefixes, but "Cube" is matched exactly, so "Cube Browser" still reaches the
        /// first branch.
        /// </summary>
        private void listViewErrorList_DoubleClick( object sender, EventArgs e )
        {
            if ( listViewErrorList.SelectedItems.Count == 0 )
                return;
         
            if ( listViewErrorList.SelectedItems[ 0 ].SubItems[2].Text.StartsWith( "Cube Browser" ) )
            {
                ultraTabDesigner.Tabs[ 3 ].Selected = true;
            }
            else if ( listViewErrorList.SelectedItems[ 0 ].SubItems[ 2 ].Text.StartsWith( "Data Source" ) )
            {
                ultraTabDesigner.Tabs[ 0 ].Selected = true;
            }
            else if ( listViewErrorList.SelectedItems[ 0 ].SubItems[ 2 ].Text.StartsWith( "Connection" ) )
            {
                ultraTabDesigner.Tabs[ 0 ].Selected = true;
            }
            else if ( listViewErrorList.SelectedItems[ 0 ].SubItems[ 2 ].Text.StartsWith( "Calculated Member" ) )
            {
                ultraTabDesigner.Tabs[ 2 ].Selected = true;
                String name = listViewErrorList.SelectedItems[ 0 ].SubItems[ 4 ].Text;
                SelectCalculationItemWithName( name, false );
                listViewCalculations.Refresh();
            }
            else if ( listViewErrorList.SelectedItems[ 0 ].SubItems[ 2 ].Text.StartsWith( "Set" ) )
            {
                ultraTabDesigner.Tabs[ 2 ].Selected = true;
                String name = listViewErrorList.SelectedItems[ 0 ].SubItems[ 4 ].Text;
                SelectCalculationItemWithName( name, true );
                listViewCalculations.Refresh();
            }
            else if ( listViewErrorList.SelectedItems[ 0 ].SubItems[ 2 ].Text == "Cube" )
            {
                ultraTabDesigner.Tabs[ 1 ].Selected = true;
                treeViewCubeStructure.SelectedNode = treeViewCubeStructure.Nodes[ 0 ];
                treeViewCubeStructure.Refresh();
            }
            else if ( listViewErrorList.SelectedItems.Count == 1 )
            {
                ultraTabDesigner.Tabs[ 1 ].Selected = true;
                Int32 errNr = Int32.Parse( listViewErrorList.SelectedItems[ 0 ].SubItems[ 4 ].Text );
                SelectCubeTreeNodeWithErNr( errNr );
                treeViewCubeStructure.Refresh();
            }
        }
   
        /// <summary>
        /// Selects the first item whose text equals name and whose Tag is of the requested kind:
        /// CubeSet when isSet is true, CubeCalculatedMember otherwise. Because the kind is checked,
        /// a set and a calculated member may share a name without clashing. If nothing matches, the
        /// selection is left as it was.
        /// </summary>
        private void SelectCalculationItemWithName( String name, Boolean isSet )
        {
            foreach ( ListViewItem item in listViewCalculations.Items )
            {
                if ( item.Tag is CubeSet && isSet == true && item.Text == name )
                {
                    item.Selected = true;
                    break;
                }
                else if ( item.Tag is CubeCalculatedMember && isSet == false && item.Text == name )
                {
                    item.Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Assumes the root's first child holds the dimensions and its second holds the measures.
        /// Searches depth first through each dimension, its hierarchies, levels and properties,
        /// then through the measures, and selects the first node whose getErrorNr equals errNr.
        /// Placeholder nodes are skipped by their text. If nothing matches, the selection is
        /// unchanged.
        /// </summary>
        private void SelectCubeTreeNodeWithErNr( Int32 errNr )
        {
            TreeNodeCollection dimensions = treeViewCubeStructure.Nodes[ 0 ].Nodes[ 0 ].Nodes;
            TreeNodeCollection measures = treeViewCubeStructure.Nodes[ 0 ].Nodes[ 1 ].Nodes;

            foreach ( TreeNode dimensionNode in dimensions )
            {
                if ( dimensionNode.Text != DRAG_NEW_DIMENSION_TEXT )
                {
                    CubeDimension cubeDimension = dimensionNode.Tag as CubeDimension;
                    if ( cubeDimension.getErrorNr() == errNr )
                    {
                        treeViewCubeStructure.SelectedNode = dimensionNode;
                        return;
                    }
                    foreach ( TreeNode childNode in dimensionNode.Nodes )
                    {
                        // A dimension's children are either hierarchies that contain levels or
                        // levels placed directly under the dimension, and both shapes are searched
                        // the same way.
                        if ( childNode.Tag is CubeHierarchy )
                        {
                            CubeHierarchy cubeHierarchy = childNode.Tag as CubeHierarchy;
                            if ( cubeHierarchy.getErrorNr() == errNr )
                            {
                                treeViewCubeStructure.SelectedNode = childNode;
                                return;
                            }

                            foreach ( TreeNode levelNode in childNode.Nodes )
                            {
                                if ( levelNode.Text != DRAG_NEW_LEVEL_TEXT )
                                {
                                    CubeLevel cubeLevel = levelNode.Tag as CubeLevel;
                                    if ( cubeLevel.getErrorNr() == errNr )
                                    {
                                        treeViewCubeStructure.SelectedNode = levelNode;
                                        return;
                                    }
                                    foreach ( TreeNode propertyNode in levelNode.Nodes )
                                    {
                                        if ( propertyNode.Text != DRAG_NEW_PROPERTY_TEXT )
                                        {
                                            CubeProperty cubeProperty = propertyNode.Tag as CubeProperty;
                                            if ( cubeProperty.getErrorNr() == errNr )
                                            {
                                                treeViewCubeStructure.SelectedNode = propertyNode;
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if ( childNode.Text != DRAG_NEW_LEVEL_TEXT )
                        {
                            CubeLevel cubeLevel = childNode.Tag as CubeLevel;
                            if ( cubeLevel.getErrorNr() == errNr )
                            {
                                treeViewCubeStructure.SelectedNode = childNode;
                                return;
                            }
                            foreach ( TreeNode propertyNode in childNode.Nodes )
                            {
                                if ( propertyNode.Text != DRAG_NEW_PROPERTY_TEXT )
                                {
                                    CubeProperty cubeProperty = propertyNode.Tag as CubeProperty;
                                    if ( cubeProperty.getErrorNr() == errNr )
                                    {
                                        treeViewCubeStructure.SelectedNode = propertyNode;
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            foreach ( TreeNode measureNode in measures )
            {
                if ( measureNode.Text != DRAG_NEW_MEASURE_TEXT )
                {
                    CubeMeasure cubeMeasure = measureNode.Tag as CubeMeasure;
                    if ( cubeMeasure.getErrorNr() == errNr )
                    {
                        treeViewCubeStructure.SelectedNode = measureNode;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Draws the item's text and highlight shifted 16 pixels to the right, leaving room for the
        /// icon drawn at the item's unshifted location. The error or warning wave uses the shifted
        /// rectangle too, so it underlines only the text.
        /// </summary>
        private void listViewCalculations_DrawItem( object sender, DrawListViewItemEventArgs e )
        {
            Rectangle rect = e.Item.Bounds;
            rect.Offset( 16, 0 );
            if ( e.Item.Selected )
            {
                e.Graphics.FillRectangle( System.Drawing.SystemBrushes.Highlight, rect );

                e.DrawFocusRectangle();

                TextRenderer.DrawText( e.Graphics, e.Item.Text, treeViewCubeStructure.Font, rect, Color.White, SystemColors.Highlight, TextFormatFlags.Default );
            }
            else
            {
                TextRenderer.DrawText( e.Graphics, e.Item.Text, treeViewCubeStructure.Font, rect, Color.Black, Color.White, TextFormatFlags.Default );
            }

            // The icon is looked up in SmallImageList by the item's ImageKey and drawn last, on
            // top of the area left free by the offset.
            e.Graphics.DrawImage( listViewCalculations.SmallImageList.Images[e.Item.ImageKey], e.Bounds.Location );

            CubeObject cubeObject = e.Item.Tag as CubeObject;
            if ( cubeObject != null )
            {
                if ( !String.IsNullOrEmpty( cubeObject.getErrorString() ) )
                {
                    DrawWave( e.Graphics, new Point( rect.X, rect.Y + rect.Height - 3 ),
                        new Point( rect.X + rect.Width, rect.Y + rect.Height - 3 ),
                        System.Drawing.Pens.Red );
                }
                else if ( !String.IsNullOrEmpty( cubeObject.getWarningString() ) )
                {
                    DrawWave( e.Graphics, new Point( rect.X, rect.Y + rect.Height - 3 ),
                        new Point( rect.X + rect.Width, rect.Y + rect.Height - 3 ),
                        System.Drawing.Pens.Blue );
                }
            }
        }

        /// <summary>
        /// Only items are custom painted; column headers use the default drawing.
        /// </summary>
        private void listViewCalculations_DrawColumnHeader( object sender, DrawListViewColumnHeaderEventArgs e )
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Before opening the bin dimension dialog, requires a query table with at least one
        /// value-type column other than DateTime; otherwise an error box is shown and nothing else
        /// happens. The form's dataset event is wired to
        /// createBinDimensionForm_ExecuteDatasetEvent, so the dialog can ask for fresh transformed
        /// data. Cancel aborts; otherwise CeateBinDimension receives the chosen field, name, size,
        /// number format and range, and CubeProjectChanged follows.
        /// </summary>
        private void newBinDimensionToolStripMenuItem_Click( object sender, EventArgs e )
        {
            CubeBuilder.CreateBinDimensionForm createBinDimensionForm = new CubeBuilder.CreateBinDimensionForm();
            createBinDimensionForm.ExecuteDatasetEvent += new CubeBuilder.CreateBinDimensionForm.ExecuteDatasetDelegate( createBinDimensionForm_ExecuteDatasetEvent );
            createBinDimensionForm.DataTable = m_QueryTable;

            Boolean numericFieldInDataTavble = false;
            if ( m_QueryTable == null )
            {
                ShowErrorMessageBox(
                "<span style='font-weight:bold;'>There is no data souce query defined!</span> <br/>" +
                "You cannot create a binned dimension.<br/>" +
                "Create a data souce query in the Datasource tab.", "Cube Error" );
                return;
            }
            else
            {
                foreach ( DataColumn dataColumn in m_QueryTable.Columns )
                {
                    // Columns of type Int32, Decimal or Boolean pass this test, while String and
                    // DateTime columns do not.
                    if ( dataColumn.DataType.IsValueType && dataColumn.DataType != typeof( DateTime ) )
                    {
                        numericFieldInDataTavble = true;
                        break;
                    }
                }
            }
            if ( ! numericFieldInDataTavble )
            {
                ShowErrorMessageBox(
                "<span style='font-weight:bold;'>The data souce query does not contain a numerical field!</span> <br/>" +
                "You cannot create a binned dimension.<br/>" +
                "To create a binned dimension you need to have a numerical field in the data souce query or you need a calculated date field.", "Cube Error" );
                return;
            }

            DialogResult dialogResult = createBinDimensionForm.ShowDialog();
            if ( dialogResult == DialogResult.Cancel )
            {
                return;
            }

            CeateBinDimension( createBinDimensionForm.BinField, createBinDimensionForm.BinDimensionName,
                createBinDimensionForm.BinSize, createBinDimensionForm.BinNumberFormat, 
                createBinDimensionForm.Min, createBinDimensionForm.Max );

            CubeProjectChanged();
        }

        /// <summary>
        /// Requires a query table with at least one column whose type is exactly DateTime;
        /// otherwise it shows an error box and returns. The time dimension dialog is opened only
        /// after this check. Unless the dialog is cancelled, CeateTimeDimension receives the date
        /// field, name and selected levels, and CubeProjectChanged follows.
        /// </summary>
        private void newTimeDimensionToolStripMenuItem_Click( object sender, EventArgs e )
        {
            Boolean dateFieldInDataTavble = false;
            if ( m_QueryTable == null )
            {
                ShowErrorMessageBox(
                "<span style='font-weight:bold;'>There is no data souce query defined!</span> <br/>" +
                "You cannot create a time dimension.<br/>" +
                "Create a data souce query in the Datasource tab.", "Cube Error" );
                return;
            }
            else
            {
                foreach ( DataColumn dataColumn in m_QueryTable.Columns )
                {
                    if ( dataColumn.DataType == typeof( DateTime) )
                    {
                        dateFieldInDataTavble = true;
                        break;
                    }
                }
            }
            if ( !dateFieldInDataTavble )
            {
                ShowErrorMessageBox(
                "<span style='font-weight:bold;'>The data souce query does not contain a date field!</span> <br/>" +
                "You cannot create a time dimension.<br/>" +
                "To create a time dimension you need to have a date field in the data souce query or you need a calculated date field.", "Cube Error");
                return;
            }
            CubeBuilder.CreateTimeDimensionForm createTimeDimensionForm = new CreateTimeDimensionForm();
            createTimeDimensionForm.DataTable = m_QueryTable;
            DialogResult dialogResult = createTimeDimensionForm.ShowDialog();
            if ( dialogResult == DialogResult.Cancel )
            {
                return;
            }
            CeateTimeDimension( createTimeDimensionForm.DateField, createTimeDimensionForm.TimeDimensionName,
                createTimeDimensionForm.SelectedTimeLevels );

            CubeProjectChanged();
        }

        /// <summary>
        /// Shows the about form as a modal dialog.
        /// </summary>
        private void aboutToolStripMenuItem_Click( object sender, EventArgs e )
        {
            JaldeRix.AboutForm aboutForm = new AboutForm();
            aboutForm.ShowDialog();
        }
    }
}
