/*
 * Runs the commands of the cube structure tree and the calculations list: a properties dialog for
 * the selected node, chosen by the type of the node's Tag, plus renaming by label edit, deleting,
 * reordering levels, and enabling toolbar buttons and context menu items for the current
 * selection. The tree's first root node stands for the cube itself, and the other nodes carry
 * their cube object in Tag; untagged nodes such as the "Dimensions" folder only group children.
 * Each edit writes the object back to the node's Tag and Text, and nearly every path ends with
 * CubeProjectChanged. m_cubeProject and m_cubeIsDirty are shared with the rest of the form, and a
 * change of the cube name sets the dirty flag. The file also holds form-wide shortcuts, the exit
 * commands, manual SQL editing and the creation and ordering of calculated members and named sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using CubeBuilder;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.Misc;
using Microsoft.AnalysisServices.AdomdClient;

using ActiveDatabaseSoftware.ActiveQueryBuilder;

namespace JaldeRix {
    /// <summary>
    /// Build cube
    /// </summary>
    public partial class CubeBuilderForm : Form {
        /// <summary>
        /// Expects a selected node. The first root node opens the cube dialog; any other node is
        /// dispatched on the runtime type of its Tag, and a node whose Tag matches none of the cube
        /// types does nothing. Each branch hands the object to its dialog and, only on OK, stores
        /// the returned object back in Tag, copies its Name into the node text and reports the
        /// change.
        /// </summary>
        void ShowCubeObjectPropertiesDialog() {
            if (treeViewCubeStructure.SelectedNode == treeViewCubeStructure.Nodes[0]) {
                EditCubeProperties();
            } else if (treeViewCubeStructure.SelectedNode.Tag is CubeDimension) {
                CubeDimensionForm f = new CubeDimensionForm();
                f.Dimension = treeViewCubeStructure.SelectedNode.Tag as CubeDimension;
                // The dimension dialog also gets the query connection and the cube name, which the
                // other dialogs do not receive.
                f.Connnection = m_QueryConnection;
                f.CubeName = m_cubeProject.CubeName;
                if (f.ShowDialog() == DialogResult.OK) {
                    treeViewCubeStructure.SelectedNode.Tag = f.Dimension;
                    treeViewCubeStructure.SelectedNode.Text = f.Dimension.Name;
                    // The icon follows the edited dimension type: Time and Bin have their own
                    // images, and every other type, ParentChild included, falls back to
                    // Dimension.png.
                    if (f.Dimension.DimensionType == CubeDimension.eDimensionType.Time) {
                        treeViewCubeStructure.SelectedNode.ImageKey = "TimeDimension.png";
                        treeViewCubeStructure.SelectedNode.SelectedImageKey = "TimeDimension.png";
                    } else if (f.Dimension.DimensionType == CubeDimension.eDimensionType.Bin) {
                        treeViewCubeStructure.SelectedNode.ImageKey = "BinDimension.png";
                        treeViewCubeStructure.SelectedNode.SelectedImageKey = "BinDimension.png";
                    } else {
                        treeViewCubeStructure.SelectedNode.ImageKey = "Dimension.png";
                        treeViewCubeStructure.SelectedNode.SelectedImageKey = "Dimension.png";
                    }
                    CubeProjectChanged();
                }
            } else if (treeViewCubeStructure.SelectedNode.Tag is CubeHierarchy) {
                CubeHierarchyForm f = new CubeHierarchyForm();
                f.Hierachy = treeViewCubeStructure.SelectedNode.Tag as CubeHierarchy;
                if (f.ShowDialog() == DialogResult.OK) {
                    treeViewCubeStructure.SelectedNode.Tag = f.Hierachy;
                    treeViewCubeStructure.SelectedNode.Text = f.Hierachy.Name;
                    CubeProjectChanged();
                }
            } else if (treeViewCubeStructure.SelectedNode.Tag is CubeLevel) {
                // A level node sits either directly under its dimension or under a hierarchy
                // inside the dimension, so when the parent's Tag is not a CubeDimension the
                // grandparent is used. The dimension is needed only to tell the level dialog
                // whether it is a parent-child dimension.
                CubeDimension dimension = treeViewCubeStructure.SelectedNode.Parent.Tag as CubeDimension;
                if (dimension == null)
                    dimension = treeViewCubeStructure.SelectedNode.Parent.Parent.Tag as CubeDimension;
                CubeLevelForm f = new CubeLevelForm();
                f.IsParentChildDimension = (dimension.DimensionType == CubeDimension.eDimensionType.ParentChild);
                f.Level = treeViewCubeStructure.SelectedNode.Tag as CubeLevel;
                // Level, measure and property dialogs get the current query result table,
                // presumably to offer its columns.
                f.DataTable = m_QueryTable;
                if (f.ShowDialog() == DialogResult.OK) {
                    treeViewCubeStructure.SelectedNode.Tag = f.Level;
                    treeViewCubeStructure.SelectedNode.Text = f.Level.Name;
                    CubeProjectChanged();
                }
            } else if (treeViewCubeStructure.SelectedNode.Tag is CubeMeasure) {
                CubeMeasureForm f = new CubeMeasureForm();
                f.Measure = treeViewCubeStructure.SelectedNode.Tag as CubeMeasure;
                f.DataTable = m_QueryTable;
                if (f.ShowDialog() == DialogResult.OK) {
                    treeViewCubeStructure.SelectedNode.Tag = f.Measure;
                    treeViewCubeStructure.SelectedNode.Text = f.Measure.Name;
                    CubeProjectChanged();
                }
            } else if (treeViewCubeStructure.SelectedNode.Tag is CubeProperty) {
                CubePropertyForm f = new CubePropertyForm();
                f.Property = treeViewCubeStructure.SelectedNode.Tag as CubeProperty;
                f.DataTable = m_QueryTable;
                if (f.ShowDialog() == DialogResult.OK) {
                    treeViewCubeStructure.SelectedNode.Tag = f.Property;
                    treeViewCubeStructure.SelectedNode.Text = f.Property.Name;
                    // As with dimensions, Key and Parent properties get their own icons and every
                    // other property type uses Property.png.
                    if (f.Property.PropertyType == CubeProperty.ePropertyType.Key) {
                        treeViewCubeStructure.SelectedNode.ImageKey = "PropertyKey.png";
                        treeViewCubeStructure.SelectedNode.SelectedImageKey = "PropertyKey.png";
                    } else if (f.Property.PropertyType == CubeProperty.ePropertyType.Parent) {
                        treeViewCubeStructure.SelectedNode.ImageKey = "PropertyParent.png";
                        treeViewCubeStructure.SelectedNode.SelectedImageKey = "PropertyParent.png";
                    } else {
                        treeViewCubeStructure.SelectedNode.ImageKey = "Property.png";
                        treeViewCubeStructure.SelectedNode.SelectedImageKey = "Property.png";
                    }
                    CubeProjectChanged();
                }
            }
        }

        /// <summary>
        /// Opens the cube dialog on the shared project. The name is saved first because CubeForm
        /// writes its changes into the same CubeProject instance it was given, so
        /// f.CubeProject.CubeName already holds the new name after OK. For example, renaming
        /// "Sales" to "Sales2" makes the comparison differ and sets m_cubeIsDirty. The root node's
        /// text is then kept in step with the cube name.
        /// </summary>
        void EditCubeProperties() {
            CubeForm f = new CubeForm();
            f.CubeProject = m_cubeProject;
            string cubeName = m_cubeProject.CubeName;
            if (f.ShowDialog() == DialogResult.OK) {
                if (cubeName != f.CubeProject.CubeName) {
                    m_cubeIsDirty = true;
                }
                m_cubeProject = f.CubeProject;
                treeViewCubeStructure.Nodes[0].Text = m_cubeProject.CubeName;
                CubeProjectChanged();
            }
        }

        /// <summary>
        /// The context menu's edit entry opens the same dialog as F4.
        /// </summary>
        private void editToolStripMenuItem_Click(object sender, EventArgs e) {
            ShowCubeObjectPropertiesDialog();
        }

        /// <summary>
        /// The toolbar button deletes at once, while the context menu and the Delete key ask first.
        /// </summary>
        private void toolStripButtonDeleteCubeObject_Click(object sender, EventArgs e) {
            DeleteCubeStructureNode(false);
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e) {
            DeleteCubeStructureNode(true);
        }

        /// <summary>
        /// F2 starts an in-place rename, which BeforeLabelEdit may still cancel, F4 opens the
        /// properties dialog and Delete deletes after confirmation.
        /// </summary>
        private void treeViewCubeStructure_KeyDown(object sender, KeyEventArgs e) {
            if (treeViewCubeStructure.SelectedNode == null)
                return;

            if (e.KeyCode == Keys.F2) {
                treeViewCubeStructure.SelectedNode.BeginEdit();
            } else if (e.KeyCode == Keys.F4) {
                ShowCubeObjectPropertiesDialog();
            } else if (e.KeyCode == Keys.Delete) {
                DeleteCubeStructureNode(true);
            }
        }

        /// <summary>
        /// Removes the selected node only when its Tag is a CubeObject, asking first if showUI is
        /// set. The parent is captured before removal because a removed node no longer has one.
        /// When the node is the only hierarchy under its parent, a grey placeholder node is
        /// prepared. It is added only if the parent ends up empty, so a declined confirmation
        /// leaves the tree unchanged. CubeProjectChanged runs even when nothing was removed.
        /// </summary>
        void DeleteCubeStructureNode(bool showUI) {
            if (treeViewCubeStructure.SelectedNode != null) {
                TreeNode newNode = null;
                TreeNode parentNode = treeViewCubeStructure.SelectedNode.Parent;
                if (treeViewCubeStructure.SelectedNode.Tag is CubeHierarchy && treeViewCubeStructure.SelectedNode.Parent.Nodes.Count == 1) {
                    // last hierachy level get's predefined
                    newNode = new TreeNode();
                    newNode.Text = DRAG_NEW_LEVEL_TEXT;
                    newNode.ForeColor = Color.Silver;
                    newNode.ImageKey = "Level_New.png";
                    newNode.SelectedImageKey = "Level_New.png";
                }
                if (treeViewCubeStructure.SelectedNode.Tag is CubeObject) {
                    CubeObject co = treeViewCubeStructure.SelectedNode.Tag as CubeObject;
                    if (showUI) {
                        // The noun in the question is the object's ToString text after its first
                        // 16 characters, in lower case.
                        if (MessageBox.Show("Do you want to delete this " + co.ToString().Substring(16).ToLower() + "?",
                                Global.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                            treeViewCubeStructure.SelectedNode.Remove();
                        }
                    } else {
                        treeViewCubeStructure.SelectedNode.Remove();
                    }
                }
                // Example: a dimension with one hierarchy loses it and now has zero children, so
                // the placeholder that asks for a new level to be dragged in takes its place.
                if (newNode != null && parentNode.Nodes.Count == 0) {
                    parentNode.Nodes.Add(newNode);
                }
            }
            CubeProjectChanged();
        }

        /// <summary>
        /// In-place renaming is allowed only on the cube root and on nodes that carry a cube
        /// object. Grouping nodes such as "Dimensions" cannot be renamed.
        /// </summary>
        private void treeViewCubeStructure_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e) {
            if (!(treeViewCubeStructure.SelectedNode.Tag is CubeObject) && treeViewCubeStructure.SelectedNode != treeViewCubeStructure.Nodes[0]) {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// The operator &amp;&amp; binds before ||, so the method returns when the node is neither
        /// a cube object nor the root, or when Label is null. A null Label means the user ended the
        /// edit without changing the text.
        /// </summary>
        private void treeViewCubeStructure_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
            if (!(treeViewCubeStructure.SelectedNode.Tag is CubeObject) && treeViewCubeStructure.SelectedNode != treeViewCubeStructure.Nodes[0] || e.Label == null)
                return;

            // An empty name is rejected, the old text is kept, and editing restarts on the same
            // node.
            if (e.Label == null || e.Label == "") {
                e.CancelEdit = true;
                MessageBox.Show("The name must not be empty!", Global.AppName);
                treeViewCubeStructure.SelectedNode.BeginEdit();
            } else {
                // Renaming the root changes the cube name and, like the dialog path, sets
                // m_cubeIsDirty only when the name really differs. Other nodes get the new Name on
                // their tagged object, which is assigned back to Tag.
                if (treeViewCubeStructure.SelectedNode == treeViewCubeStructure.Nodes[0]) {
                    if (m_cubeProject.CubeName != e.Label) {
                        m_cubeIsDirty = true;
                    }
                    m_cubeProject.CubeName = e.Label;
                } else if (treeViewCubeStructure.SelectedNode.Tag is CubeDimension) {
                    CubeDimension cd = treeViewCubeStructure.SelectedNode.Tag as CubeDimension;
                    cd.Name = e.Label;
                    treeViewCubeStructure.SelectedNode.Tag = cd;
                } else if (treeViewCubeStructure.SelectedNode.Tag is CubeHierarchy) {
                    CubeHierarchy ch = treeViewCubeStructure.SelectedNode.Tag as CubeHierarchy;
                    ch.Name = e.Label;
                    treeViewCubeStructure.SelectedNode.Tag = ch;
                } else if (treeViewCubeStructure.SelectedNode.Tag is CubeLevel) {
                    CubeLevel cl = treeViewCubeStructure.SelectedNode.Tag as CubeLevel;
                    cl.Name = e.Label;
                    treeViewCubeStructure.SelectedNode.Tag = cl;
                } else if (treeViewCubeStructure.SelectedNode.Tag is CubeMeasure) {
                    CubeMeasure cm = treeViewCubeStructure.SelectedNode.Tag as CubeMeasure;
                    cm.Name = e.Label;
                    treeViewCubeStructure.SelectedNode.Tag = cm;
                } else if (treeViewCubeStructure.SelectedNode.Tag is CubeProperty) {
                    CubeProperty cp = treeViewCubeStructure.SelectedNode.Tag as CubeProperty;
                    cp.Name = e.Label;
                    treeViewCubeStructure.SelectedNode.Tag = cp;
                }
                CubeProjectChanged();
            }

        }

        private void treeViewCubeStructure_AfterSelect(object sender, TreeViewEventArgs e) {
            UpdateCubeStructureCommands();
        }

        /// <summary>
        /// Recomputes the toolbar state from the selection and does nothing when there is none.
        /// Delete is off for the root and for untagged folder nodes. New Dimension is on only for
        /// the untagged node titled "Dimensions". New Hierarchy is on only for a dimension. The
        /// level move buttons are on only for a level that has a neighbour to swap with.
        /// </summary>
        void UpdateCubeStructureCommands() {
            if (treeViewCubeStructure.SelectedNode == null)
                return;
            if (treeViewCubeStructure.SelectedNode == treeViewCubeStructure.Nodes[0] || treeViewCubeStructure.SelectedNode.Tag == null) {
                toolStripButtonDeleteCubeObject.Enabled = false;
            } else {
                toolStripButtonDeleteCubeObject.Enabled = true;
            }
            if (treeViewCubeStructure.SelectedNode.Tag == null && treeViewCubeStructure.SelectedNode.Text == "Dimensions") {
                toolStripButtonNewDimension.Enabled = true;
            } else {
                toolStripButtonNewDimension.Enabled = false;
            }
            if (treeViewCubeStructure.SelectedNode.Tag is CubeDimension) {
                toolStripButtonNewHierachy.Enabled = true;
            } else {
                toolStripButtonNewHierachy.Enabled = false;
            }
            // Both move buttons are set true first, and the sibling checks below then override
            // them. Example: levels A, B and then the placeholder node; selecting B enables Up
            // because A precedes it, but disables Down because the next node is the placeholder.
            if (treeViewCubeStructure.SelectedNode.Tag is CubeLevel) {
                toolStripButtonLevelMoveUp.Enabled = true;
                toolStripButtonLevelMoveDown.Enabled = true;
                TreeNode selected = treeViewCubeStructure.SelectedNode;
                TreeNode sibling = selected.NextNode;
                TreeNode previousSibling = selected.PrevNode;
                if (previousSibling != null) {
                    toolStripButtonLevelMoveUp.Enabled = true;
                } else {
                    toolStripButtonLevelMoveUp.Enabled = false;
                }
                if (sibling != null && sibling.Text != DRAG_NEW_LEVEL_TEXT) {
                    toolStripButtonLevelMoveDown.Enabled = true;
                } else {
                    toolStripButtonLevelMoveDown.Enabled = false;
                }
            } else {
                toolStripButtonLevelMoveUp.Enabled = false;
                toolStripButtonLevelMoveDown.Enabled = false;
            }
        }

        /// <summary>
        /// Cancels the menu on untagged nodes other than the root and the "Dimensions" folder.
        /// Otherwise each entry is shown or hidden by the same rules the toolbar uses. The level
        /// move entries are made visible for levels and then enabled or disabled by their siblings.
        /// </summary>
        private void contextMenuStripCubeTree_Opening(object sender, CancelEventArgs e) {
            // change contect menu strip based on selected item

            if (!(treeViewCubeStructure.SelectedNode.Tag is CubeObject) && treeViewCubeStructure.SelectedNode != treeViewCubeStructure.Nodes[0] && (treeViewCubeStructure.SelectedNode.Tag == null && treeViewCubeStructure.SelectedNode.Text == "Dimensions") == false) {
                e.Cancel = true;
            } else {
                if (treeViewCubeStructure.SelectedNode == treeViewCubeStructure.Nodes[0] || treeViewCubeStructure.SelectedNode.Tag == null) {
                    deleteToolStripMenuItem.Visible = false;
                } else {
                    deleteToolStripMenuItem.Visible = true;
                }
                // Properties is hidden for any node whose Tag is null.
                if (treeViewCubeStructure.SelectedNode.Tag == null) {
                    propertyToolStripMenuItem.Visible = false;
                } else {
                    propertyToolStripMenuItem.Visible = true;
                }
                if (treeViewCubeStructure.SelectedNode.Tag == null && treeViewCubeStructure.SelectedNode.Text == "Dimensions") {
                    addDimensionToolStripMenuItem.Visible = true;
                    addTimeDimensionToolStripMenuItem.Visible = true;
                    newBinDimensionToolStripMenuItem.Visible = true;
                } else {
                    addDimensionToolStripMenuItem.Visible = false;
                    addTimeDimensionToolStripMenuItem.Visible = false;
                    newBinDimensionToolStripMenuItem.Visible = false;
                }
                if (treeViewCubeStructure.SelectedNode.Tag is CubeDimension) {
                    addHierachyToolStripMenuItem.Visible = true;
                } else {
                    addHierachyToolStripMenuItem.Visible = false;
                }
                if (treeViewCubeStructure.SelectedNode.Tag is CubeLevel) {
                    moveLevelUpToolStripMenuItem.Visible = true;
                    moveLevelDownToolStripMenuItem.Visible = true;

                    TreeNode selected = treeViewCubeStructure.SelectedNode;
                    TreeNode sibling = selected.NextNode;
                    TreeNode previousSibling = selected.PrevNode;
                    if (previousSibling != null) {
                        moveLevelUpToolStripMenuItem.Enabled = true;
                    } else {
                        moveLevelUpToolStripMenuItem.Enabled = false;
                    }
                    if (sibling != null && sibling.Text != DRAG_NEW_LEVEL_TEXT) {
                        moveLevelDownToolStripMenuItem.Enabled = true;
                    } else {
                        moveLevelDownToolStripMenuItem.Enabled = false;
                    }
                } else {
                    moveLevelUpToolStripMenuItem.Visible = false;
                    moveLevelDownToolStripMenuItem.Visible = false;
                }

            }
        }

        private void moveLevelUpToolStripMenuItem_Click(object sender, EventArgs e) {
            LevelMoveUp();
        }

        /// <summary>
        /// Moves the selected node one place up among its siblings by inserting a clone at the
        /// previous sibling's index and then removing the original. Inserting first keeps
        /// sibling.Index valid. Example: A at 0 and B at 1 with B selected; the clone goes to 0,
        /// giving B', A, B, and removing B leaves B', A. Selection moves to the clone, and the root
        /// collection is used when the node has no parent.
        /// </summary>
        void LevelMoveUp() {
            TreeNode selected = treeViewCubeStructure.SelectedNode;
            TreeNode sibling;
            if (selected != null && (sibling = selected.PrevNode) != null) {
                TreeNode newNode = (TreeNode)selected.Clone();
                if (selected.Parent == null) {
                    treeViewCubeStructure.Nodes.Insert(sibling.Index, newNode);
                } else {
                    selected.Parent.Nodes.Insert(sibling.Index, newNode);
                }
                selected.Remove();
                treeViewCubeStructure.SelectedNode = newNode;
            }
            CubeProjectChanged();
        }

        /// <summary>
        /// Inserts the clone after the next sibling, at its index plus one, then removes the
        /// original. Example: A, B, C with A selected; B has index 1, so the clone goes to 2,
        /// giving A, B, A', C, and removing A leaves B, A', C. The placeholder is not checked here;
        /// the command state keeps the move from being offered when the placeholder is next.
        /// </summary>
        void LevelMoveDown() {
            TreeNode selected = treeViewCubeStructure.SelectedNode;
            TreeNode sibling;
            if (selected != null && (sibling = selected.NextNode) != null) {
                TreeNode newNode = (TreeNode)selected.Clone();
                if (selected.Parent == null) {
                    treeViewCubeStructure.Nodes.Insert(sibling.Index + 1, newNode);
                } else {
                    selected.Parent.Nodes.Insert(sibling.Index + 1, newNode);
                }
                selected.Remove();
                treeViewCubeStructure.SelectedNode = newNode;
            }
            CubeProjectChanged();
        }

        private void moveLevelDownToolStripMenuItem_Click(object sender, EventArgs e) {
            LevelMoveDown();
        }

        private void toolStripButtonLevelMoveUp_Click(object sender, EventArgs e) {
            LevelMoveUp();
        }

        private void toolStripButtonLevelMoveDown_Click(object sender, EventArgs e) {
            LevelMoveDown();
        }




        /// <summary>
        /// The trackbar value is passed to the cube browser as its zoom without conversion.
        /// </summary>
        private void ultraTrackBarZoom_ValueChanged(object sender, EventArgs e) {
            // update zoom
            cubeBrowserControl1.Zoom = ultraTrackBarZoom.Value;
        }

        /// <summary>
        /// The browser's message is joined with the source "Cube Browser" and -1 by pipe
        /// characters, the single-string form that AddError takes here, and the list is then shown
        /// with a fixed hint.
        /// </summary>
        private void cubeBrowserControl1_CubeBrowserErrorEvent(string errorMessage) {
            OlapControls.ErrorList errors = new OlapControls.ErrorList();
            errors.AddError(errorMessage + "|Cube Browser|-1", "To correct the error edit the report or rebuild the cube.");
            ShowErrorList(errors);
        }

        /// <summary>
        /// Ctrl+O, Ctrl+S and Ctrl+N are matched through the key name text. F5 builds the cube.
        /// Escape cancels the dataset transformation only while it is busy.
        /// </summary>
        private void formCubeBuilder_KeyDown(object sender, KeyEventArgs e) {
            if (e.Control && e.KeyCode.ToString() == "O") {
                OpenProject();
                e.Handled = true;
            } else if (e.Control && e.KeyCode.ToString() == "S") {
                SaveProject();
                e.Handled = true;
            } else if (e.Control && e.KeyCode.ToString() == "N") {
                NewProject();
                e.Handled = true;
            } else if (e.KeyCode == Keys.F5) {
                BuildCube();
                e.Handled = true;
            } else if (e.KeyCode == Keys.Escape) {
                if (DatasetTransformation.IsBusy)
                    DatasetTransformation.CancelProcess();
            }
        }

        /// <summary>
        /// Exit app, and save changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
            // The DialogResult set before Close is how the caller that showed this form learns
            // which exit was chosen.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Exit app, don't save changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exit2ToolStripMenuItem_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Ignore;
            Close();
        }

        /// <summary>
        /// Exit app, prompt for saving changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exit3ToolStripMenuItem_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Abort;
            Close();
        }

        /// <summary>
        /// Shows the SQL that the plain-text builder currently produces. Edited SQL is assigned to
        /// the query builder, which parses it, and a parse failure is only reported.
        /// CubeProjectChanged runs after OK whether or not parsing succeeded.
        /// </summary>
        private void toolStripButtonShowSQL_Click(object sender, EventArgs e) {
            SqlForm f = new SqlForm();
            f.SQL = plainTextSQLBuilder.SQL;
            if (f.ShowDialog() == DialogResult.OK) {
                try { // parse manually changed SQL
                    queryBuilder.SQL = f.SQL;
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message, "Parsing error");
                }
                CubeProjectChanged();
            }
        }

        /// <summary>
        /// The data grid panel is moved into the lower pane of the data split container when the
        /// Data Source tab becomes active. The zoom trackbar is shown only on the Cube Browser tab.
        /// </summary>
        private void ultraTabDesigner_ActiveTabChanged(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventArgs e) {
            if (ultraTabDesigner.ActiveTab.Key == "Data Source") {
                panelDataGrid.Parent = splitContainerData.Panel2;
            } else if (ultraTabDesigner.ActiveTab.Key == "Cube Structure") {
            }

            if (ultraTabDesigner.ActiveTab.Key == "Cube Browser") {
                ultraTrackBarZoom.Visible = true;
            } else {
                ultraTrackBarZoom.Visible = false;
            }
        }

        /// <summary>
        /// Resize name column when calculations panel is resized
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitContainerCalculationsLeft_Panel1_Resize(object sender, EventArgs e) {
            // The width is taken from Panel1 of splitContainerCalculations, so the single column
            // fills that panel.
            columnHeaderCommands.Width = splitContainerCalculations.Panel1.Width;
        }

        /// <summary>
        /// Create new calculated member
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonNewCalculatedMember_Click(object sender, EventArgs e) {
            // A new calculated member starts with a default name, empty fields and the parent
            // hierarchy "[Measures]". It is appended at the end of the list, so the new item is
            // the last one, and the member is stored in that item's Tag.
            CubeCalculatedMember calculatedMember = new CubeCalculatedMember("New Calculated Member", "", "", "", -1, "");
            calculatedMember.ParentHierachy = "[Measures]";
            listViewCalculations.Items.Add(calculatedMember.Name);
            listViewCalculations.Items[listViewCalculations.Items.Count - 1].Tag = calculatedMember;
            listViewCalculations.Items[listViewCalculations.Items.Count - 1].ImageKey = "Calculation.png";
            CubeProjectChanged();
        }

        /// <summary>
        /// Create new named set
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonNewSet_Click(object sender, EventArgs e) {
            // A named set is added in the same way and told apart from calculated members only by
            // its Tag type and icon.
            CubeSet cubeSet = new CubeSet("New Set", "", "");
            listViewCalculations.Items.Add(cubeSet.Name);
            listViewCalculations.Items[listViewCalculations.Items.Count - 1].Tag = cubeSet;
            listViewCalculations.Items[listViewCalculations.Items.Count - 1].ImageKey = "NamedSet.png";
            CubeProjectChanged();
        }

        private void toolStripButtonCommandCalculationUp_Click(object sender, EventArgs e) {
            MoveCalculationUp();
        }

        /// <summary>
        /// Needs exactly one selected item that is not the first. Instead of moving ListViewItem
        /// objects, it swaps Tag, Text and ImageKey between the item and the one above, then
        /// selects the upper position. Example: [Set1, Member1] with Member1 selected becomes
        /// [Member1, Set1]. The list order is the order of the calculations.
        /// </summary>
        void MoveCalculationUp() {
            if (listViewCalculations.SelectedItems.Count == 1) {
                int index = listViewCalculations.SelectedIndices[0];
                if (index > 0 && listViewCalculations.Items.Count > 1) {

                    CubeObject objOld = (CubeObject)listViewCalculations.Items[index - 1].Tag;
                    string strTemp = listViewCalculations.Items[index - 1].Text;
                    string imgTemp = listViewCalculations.Items[index - 1].ImageKey;
                    listViewCalculations.Items[index - 1].Tag = listViewCalculations.Items[index].Tag;
                    listViewCalculations.Items[index - 1].Text = listViewCalculations.Items[index].Text;
                    listViewCalculations.Items[index - 1].ImageKey = listViewCalculations.Items[index].ImageKey;
                    listViewCalculations.Items[index].Tag = objOld;
                    listViewCalculations.Items[index].Text = strTemp;
                    listViewCalculations.Items[index].ImageKey = imgTemp;
                    listViewCalculations.Items[index - 1].Selected = true;
                }

            }
            CubeProjectChanged();
        }

        private void toolStripButtonCommandCalculationDown_Click(object sender, EventArgs e) {
            MoveCalculationDown();
        }

        /// <summary>
        /// Mirrors the upward move by swapping with the item below. The last item stays where it
        /// is, and CubeProjectChanged runs in every case.
        /// </summary>
        void MoveCalculationDown() {
            if (listViewCalculations.SelectedItems.Count == 1) {
                int index = listViewCalculations.SelectedIndices[0];
                if (index < listViewCalculations.Items.Count - 1) {

                    CubeObject objOld = (CubeObject)listViewCalculations.Items[index + 1].Tag;
                    string strTemp = listViewCalculations.Items[index + 1].Text;
                    string imgTemp = listViewCalculations.Items[index + 1].ImageKey;
                    listViewCalculations.Items[index + 1].Tag = listViewCalculations.Items[index].Tag;
                    listViewCalculations.Items[index + 1].Text = listViewCalculations.Items[index].Text;
                    listViewCalculations.Items[index + 1].ImageKey = listViewCalculations.Items[index].ImageKey;
                    listViewCalculations.Items[index].Tag = objOld;
                    listViewCalculations.Items[index].Text = strTemp;
                    listViewCalculations.Items[index].ImageKey = imgTemp;
                    listViewCalculations.Items[index + 1].Selected = true;
                }

            }
            CubeProjectChanged();
        }

        /// <summary>
        /// The toolbar delete removes the item without asking.
        /// </summary>
        private void toolStripButtonCalculationDelete_Click(object sender, EventArgs e) {
            DeleteCalculation(false);
        }

        /// <summary>
        /// Acts only when exactly one item is selected. A CubeSet tag gets the set question, and
        /// any other tag gets the calculated member question. The list controls are updated and the
        /// project marked changed even when the user answers No.
        /// </summary>
        void DeleteCalculation(bool showUI) {
            if (listViewCalculations.SelectedItems.Count == 1) {
                if (showUI) {
                    CubeObject co = listViewCalculations.SelectedItems[0].Tag as CubeObject;
                    if (co is CubeSet) {
                        if (MessageBox.Show("Do you want to delete this set?",
                            Global.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                            listViewCalculations.SelectedItems[0].Remove();
                        }
                    } else {
                        if (MessageBox.Show("Do you want to delete this calculated member?",
                            Global.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                            listViewCalculations.SelectedItems[0].Remove();
                        }
                    }
                } else {
                    listViewCalculations.SelectedItems[0].Remove();
                }
                UpdateCalculationListControls();
                CubeProjectChanged();
            }
        }

        private void listViewCalculations_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateCalculationListControls();
        }

        // Calculation members and sets ***********************************

        /// <summary>
        /// Use parent member changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxCalculatedMemberParentMember_CheckedChanged(object sender, EventArgs e) {
            // Unchecking clears and disables the member picker. Rebuilding the command tree is
            // skipped while m_disableEvents is set, which suppresses these updates during
            // programmatic changes.
            if (checkBoxCalculatedMemberParentMember.Checked) {
                dropDownMemberTree.Enabled = true;
            } else {
                dropDownMemberTree.Text = "";
                dropDownMemberTree.Enabled = false;
            }
            if (!m_disableEvents) {
                UpdateCommandTree();
            }
        }

        private void dropDownHierachyTree_TextChanged(object sender, EventArgs e) {
            if (m_disableEvents)
                return;
            UpdateCommandTree();
        }

        /// <summary>
        /// Unlike the hierarchy handler, this one does not check m_disableEvents before rebuilding.
        /// </summary>
        private void dropDownMemberTree_TextChanged(object sender, EventArgs e) {
            UpdateCommandTree();
        }


    }
}
