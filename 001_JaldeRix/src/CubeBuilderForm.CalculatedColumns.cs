/*
 * Keeps the calculations list (calculated members and named sets), the calculated query columns
 * and the query-builder panes in step with the cube project. Selecting a list item loads it into
 * the editors while m_disableEvents is set, so the loading does not echo back. Editor change
 * events call UpdateCommandTree, which writes the editor values into the item's Tag object and
 * calls CubeProjectChanged only when a value differs. Adding, editing or deleting a calculated
 * column updates both m_cubeProject.CalculatedColumns and the m_QueryTable columns, then runs
 * ProcessTransformationForQueryDataset. Pane visibility is stored as m_cubeProject flags and
 * reapplied by UpdateQueryWindowUI. Toolbar handlers also start building the cube, browsing a
 * source table, checking MDX syntax and adding hierarchies or dimensions.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Data;

using Microsoft.Win32;

using Microsoft.AnalysisServices.AdomdClient;

using ActiveDatabaseSoftware.ActiveQueryBuilder;
using ActiveDatabaseSoftware.ActiveQueryBuilder.View;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.Misc;

using OlapControls;

namespace JaldeRix
{
	public partial class CubeBuilderForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// With a single selection, Delete is on, Up is on unless the item is first, and Down is on
		/// unless it is last. With three items, index 0 gives Up off and Down on; index 2 gives Up
		/// on and Down off.
		/// </summary>
		private void UpdateCalculationListControls()
		{
			if (listViewCalculations.SelectedItems.Count == 1)
			{
				toolStripButtonCalculationDeleteCommand.Enabled = true;
				int index = listViewCalculations.SelectedIndices[0];
				if (index > 0 && listViewCalculations.Items.Count > 1)
				{
					toolStripButtonCommandUp.Enabled = true;
				}
				else
				{
					toolStripButtonCommandUp.Enabled = false;
				}
				if (index < listViewCalculations.Items.Count - 1)
				{
					toolStripButtonCommandDown.Enabled = true;
				}
				else
				{
					toolStripButtonCommandDown.Enabled = false;
				}
			}
			else
			{
				toolStripButtonCalculationDeleteCommand.Enabled = false;
				toolStripButtonCommandUp.Enabled = false;
				toolStripButtonCommandDown.Enabled = false;
			}
			// Undo and redo are turned off because the expression buffers are reset below for the
			// newly loaded item.
			if (listViewCalculations.SelectedItems.Count == 1)
			{
				toolStripButtonUndoEdit.Enabled = false;
				undoToolStripMenuItem.Enabled = false;
				toolStripButtonRedoEdit.Enabled = false;
				redoToolStripMenuItem.Enabled = false;

				// Blocks the change handlers while the editors are filled, so loading an item
				// neither writes back nor marks the project changed. The flag is cleared at the
				// end of this block.
				m_disableEvents = true;
				if (listViewCalculations.SelectedItems[0].Tag is CubeBuilder.CubeCalculatedMember)
				{
					tabControlMDXCalculations.SelectedTab = tabPageMDXCalculation;
					CubeBuilder.CubeCalculatedMember cubeCalculatedMember = listViewCalculations.SelectedItems[0].Tag as CubeBuilder.CubeCalculatedMember;
					// A stored error string is shown as an icon at the top left of the expression
					// box. Otherwise all errors on errorProviderSmall are cleared.
					if (!string.IsNullOrEmpty(cubeCalculatedMember.getErrorString()))
					{
						errorProviderSmall.SetIconAlignment(textBoxCalculationExpression, ErrorIconAlignment.TopLeft);
						errorProviderSmall.SetError(textBoxCalculationExpression, cubeCalculatedMember.getErrorString());
					}
					else
					{
						errorProviderSmall.Clear();
					}
					textBoxCalculationName.Text = cubeCalculatedMember.Name;
					textBoxCalculationExpression.Text2 = cubeCalculatedMember.Expression;
					textBoxCalculationExpression.InitUndoRedoBuffer();
					comboBoxCalculationNumberFormat.Text = cubeCalculatedMember.FormatString;
					// A solve order of -1 means unset and shows as an empty box. UpdateCommandTree
					// turns an empty box back into -1.
					if (cubeCalculatedMember.SolveOrder == -1)
					{
						textBoxCalculationSolveOrder.Text = "";
					}
					else
					{
						textBoxCalculationSolveOrder.Text = cubeCalculatedMember.SolveOrder.ToString();
					}
					// The Hidden check box is the inverse of Visible.
					checkBoxCalculationHidden.Checked = !cubeCalculatedMember.Visible;
					dropDownHierachyTree.Text = cubeCalculatedMember.ParentHierachy;
					if (!string.IsNullOrEmpty(cubeCalculatedMember.ParentHierachy))
					{
						// Builds an MdHierarchy from the stored hierarchy name and fixed default
						// arguments, so the member drop-down can list that hierarchy's members.
						dropDownMemberTree.Hierarchy = new OlapControls.MdHierarchy(dropDownHierachyTree.CubeName, "", cubeCalculatedMember.ParentHierachy,
							"", "", "", "", "", "", 0, 0, false, true, MdDimension.eDimensionType.Standard,
							MdHierarchy.eHierarchyStructure.ParentChild, OlapControls.MdHierarchy.eHierarchyOrigin.UserDefined,
							OlapControls.MdHierarchy.eInstanceSelection.UseAttributeNameAndValue, 0);
						dropDownMemberTree.RebuildTree();
					}
					// Only a non-empty parent member enables the member picker and checks its box.
					if (cubeCalculatedMember.ParentMember != "")
					{
						dropDownMemberTree.Text = cubeCalculatedMember.ParentMember;
						dropDownMemberTree.Enabled = true;
						checkBoxCalculatedMemberParentMember.Checked = true;
					}
					else
					{
						dropDownMemberTree.Text = "";
						dropDownMemberTree.Enabled = false;
						checkBoxCalculatedMemberParentMember.Checked = false;
					}
				}
				else if (listViewCalculations.SelectedItems[0].Tag is CubeBuilder.CubeSet)
				{
					tabControlMDXCalculations.SelectedTab = tabPageMDXSet;
					CubeBuilder.CubeSet cubeSet = listViewCalculations.SelectedItems[0].Tag as CubeBuilder.CubeSet;
					if (!string.IsNullOrEmpty(cubeSet.getErrorString()))
					{
						errorProviderSmall.SetIconAlignment(textBoxSetExpression, ErrorIconAlignment.TopLeft);
						errorProviderSmall.SetError(textBoxSetExpression, cubeSet.getErrorString());
					}
					else
					{
						errorProviderSmall.Clear();
					}
					textBoxSetName.Text = cubeSet.Name;
					textBoxSetExpression.Text2 = cubeSet.Expression;
					textBoxSetExpression.InitUndoRedoBuffer();
					checkBoxSetHidden.Checked = !cubeSet.Visible;
				}
				m_disableEvents = false;
			}
			// An empty list shows the no-calculations tab, whatever was selected before.
			if (listViewCalculations.Items.Count == 0)
			{
				tabControlMDXCalculations.SelectedTab = tabPageNoCalculations;
			}
		}

		private void UpdateCommandTree()
		{
			if (listViewCalculations.SelectedItems.Count == 1)
			{
				if (listViewCalculations.SelectedItems[0].Tag is CubeBuilder.CubeCalculatedMember)
				{
					CubeBuilder.CubeCalculatedMember cubeCalculatedMember = listViewCalculations.SelectedItems[0].Tag as CubeBuilder.CubeCalculatedMember;

					// An empty or non-numeric solve order becomes -1: "abc" gives -1 and "5" gives
					// 5.
					int newSolveOrder = -1;
					if (textBoxCalculationSolveOrder.Text != "")
					{
						if (!int.TryParse(textBoxCalculationSolveOrder.Text, out newSolveOrder))
						{
							newSolveOrder = -1;
						}
					}
					// Every field is compared with the editors before being overwritten, so
					// CubeProjectChanged fires only on a real change.
					if (cubeCalculatedMember.Name != textBoxCalculationName.Text || cubeCalculatedMember.Expression != textBoxCalculationExpression.Text ||
						 cubeCalculatedMember.FormatString != comboBoxCalculationNumberFormat.Text || cubeCalculatedMember.SolveOrder != newSolveOrder ||
						 cubeCalculatedMember.Visible != !checkBoxCalculationHidden.Checked || 
						 cubeCalculatedMember.ParentMember != dropDownMemberTree.Text || 
						 cubeCalculatedMember.ParentHierachy != dropDownHierachyTree.Text)
					{
						this.CubeProjectChanged();
					}
					// The values are written back even when nothing differed, so the object always
					// matches the editors after this call.
					cubeCalculatedMember.Name = textBoxCalculationName.Text;
					cubeCalculatedMember.Expression = textBoxCalculationExpression.Text;
					cubeCalculatedMember.FormatString = comboBoxCalculationNumberFormat.Text;
					cubeCalculatedMember.SolveOrder = newSolveOrder;
					cubeCalculatedMember.Visible = !checkBoxCalculationHidden.Checked;
					cubeCalculatedMember.ParentMember = dropDownMemberTree.Text;
					cubeCalculatedMember.ParentHierachy = dropDownHierachyTree.Text;

					// The list caption follows the edited name.
					listViewCalculations.SelectedItems[0].Text = cubeCalculatedMember.Name;
					listViewCalculations.SelectedItems[0].Tag = cubeCalculatedMember;
				}
				else if (listViewCalculations.SelectedItems[0].Tag is CubeBuilder.CubeSet)
				{
					CubeBuilder.CubeSet cubeSet = listViewCalculations.SelectedItems[0].Tag as CubeBuilder.CubeSet;
					// A set has only a name, an expression and visibility, so only these three are
					// compared and written.
					if (cubeSet.Name != textBoxSetName.Text || cubeSet.Expression != textBoxSetExpression.Text || cubeSet.Visible != !checkBoxSetHidden.Checked)
					{
						this.CubeProjectChanged();
					}
					cubeSet.Name = textBoxSetName.Text;
					cubeSet.Expression = textBoxSetExpression.Text;
					cubeSet.Visible = !checkBoxSetHidden.Checked;

					listViewCalculations.SelectedItems[0].Text = cubeSet.Name;
					listViewCalculations.SelectedItems[0].Tag = cubeSet;
				}
				// Refreshes the edit commands after each write-back.
				UpdateEditCommands();
			}
		}

		private void textBoxCommands_TextChanged(object sender, System.EventArgs e)
		{
			// All these change handlers share the same guard, so editor loading never triggers a
			// write-back.
			if (!m_disableEvents)
			{
				UpdateCommandTree();
			}
		}

		private void checkBoxCommands_Changed(object sender, System.EventArgs e)
		{
			if (!m_disableEvents)
			{
				UpdateCommandTree();
			}
		}

		/// <summary>
		/// Finds the criteria row in the active union subquery whose alias matches, or adds one on
		/// the first data source. It then sets the row's expression and marks it selected. If the
		/// FROM clause has no data source, nothing changes. EndUpdate sits in finally, so the
		/// builder leaves update mode even if a step throws.
		/// </summary>
		private void AddQueryExpression(string fieldName, string aliasName, string expression)
		{
			UnionSubQuery SubQuery;
			ArrayList DataSourceList = new ArrayList();
			DataSource NewDataSource = null;
			CriteriaItem NewCriteria = null;
			// The parsed field name is used only when a new criteria row has to be added.
			SQLQualifiedName SQLColumn = queryBuilder.SQLContext.ParseQualifiedName(fieldName);

			queryBuilder.BeginUpdate();
			try
			{
				SubQuery = ((ActiveDatabaseSoftware.ActiveQueryBuilder.SubQuery)queryBuilder.Query).ActiveUnionSubquery;
				SubQuery.FromClause.GetDatasourceByClass(typeof(ActiveDatabaseSoftware.ActiveQueryBuilder.DataSource), DataSourceList);
				if (DataSourceList.Count > 0)
				{
					NewDataSource = (DataSource)DataSourceList[0];
				}
				if (NewDataSource != null)
				{
					bool found = false;
					// Matching by alias lets a repeated call update the existing row instead of
					// adding a duplicate column.
					for (int i = 0; i < SubQuery.CriteriaList.Count; i++)
					{
						if (SubQuery.CriteriaList[i].AliasString == aliasName)
						{
							NewCriteria = SubQuery.CriteriaList[i];
							found = true;
							break;
						}
					}
					if (!found)
					{
						NewCriteria = SubQuery.CriteriaList.AddField(NewDataSource, SQLColumn);
					}
					NewCriteria.ExpressionString = expression;
					NewCriteria.AliasString = aliasName;
					NewCriteria.Select = true;
				}
			}
			finally
			{
				queryBuilder.EndUpdate();
			}
		}

		private void toolStripButtonEditCalculatedColumn_Click(object sender, System.EventArgs e)
		{
			EditCalculatedColumn();
		}

		/// <summary>
		/// Works only when the first selected field is a calculated column. On OK, the old entry
		/// and the table column are removed under the old name, and the column is added again under
		/// the possibly renamed field, so a rename does not leave a stale column.
		/// </summary>
		private void EditCalculatedColumn()
		{
			if (treeViewSelectedFields.SelectedNodes.Count == 0)
			{
				return;
			}
			string selectedColumnName = treeViewSelectedFields.SelectedNodes[0].Text;
			if (!m_cubeProject.CalculatedColumns.ContainsKey(selectedColumnName))
			{
				return;
			}

			string oldColumnName = selectedColumnName;
			CubeBuilder.CalculatedColumn calculatedColumn = m_cubeProject.CalculatedColumns[selectedColumnName];
			CubeBuilder.ColumnFormulaEditorForm columnFormulaEditorForm = new CubeBuilder.ColumnFormulaEditorForm();
			columnFormulaEditorForm.CalculatedColumn = calculatedColumn;
			columnFormulaEditorForm.DataTable = m_QueryTable;
			if (columnFormulaEditorForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Remove old column
				m_cubeProject.CalculatedColumns.Remove(oldColumnName);
				m_QueryTable.Columns.Remove(oldColumnName);
				// Add new column
				calculatedColumn = columnFormulaEditorForm.CalculatedColumn;
				string fieldName = calculatedColumn.FieldName;
				// Uses the overload without a display folder. The field name is passed by ref, so
				// the callee may change it.
				this.AddNewCalculatedColumn(ref fieldName, calculatedColumn.FieldType, calculatedColumn.Formula);
				this.ProcessTransformationForQueryDataset();				
				CubeProjectChanged();
			}
		}

		private void toolStripButtonDeleteCalculatedColumn_Click(object sender, System.EventArgs e)
		{
			DeleteCalculatedColumn(false);
		}

		/// <summary>
		/// Asks for confirmation only when showUI is true; the toolbar passes false. Returns early
		/// without a query table. Each selected node's text is removed from both the project
		/// dictionary and the table. CubeProjectChanged runs even when nothing was selected.
		/// </summary>
		private void DeleteCalculatedColumn(bool showUI)
		{
			if (showUI)
			{
				if (MessageBox.Show("Do you want to delete the calculated field(s)?", CubeBuilder.Global.AppName,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question) != DialogResult.Yes)
				{
					return;
				}
			}
			if (this.m_QueryTable == null)
			{
				return;
			}
			if (treeViewSelectedFields.SelectedNodes.Count != 0)
			{
				foreach (UltraTreeNode node in treeViewSelectedFields.SelectedNodes)
				{
					string nodeText = node.Text;
					string str = nodeText; ;
					m_cubeProject.CalculatedColumns.Remove(str);
					m_QueryTable.Columns.Remove(str);
				}
				// The dataset is reprocessed once, after all selected columns are removed, and
				// only when a node was selected.
				this.ProcessTransformationForQueryDataset();
			}
			CubeProjectChanged();
		}

		private void insertToolStripMenuItemCalculatedStringColumn_Click(object sender, System.EventArgs e)
		{
			this.AddCalculatedStringColumn(null);
		}

		/// <summary>
		/// A string column whose name is taken gets the smallest free numeric suffix, starting at
		/// 1.
		/// </summary>
		private void AddCalculatedStringColumn(string expression)
		{
			CubeBuilder.CalculatedColumn calculatedColumn = new CubeBuilder.CalculatedColumn("", CubeBuilder.CalculatedColumn.eCalculatedColumnFieldType.Text, expression);
			CubeBuilder.ColumnFormulaEditorForm columnFormulaEditorForm = new CubeBuilder.ColumnFormulaEditorForm();
			columnFormulaEditorForm.CalculatedColumn = calculatedColumn;
			columnFormulaEditorForm.DataTable = m_QueryTable;
			if (columnFormulaEditorForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				calculatedColumn = columnFormulaEditorForm.CalculatedColumn;
				string fieldName = calculatedColumn.FieldName;
				int nNum = 0;
				if (m_cubeProject.CalculatedColumns.ContainsKey(fieldName))
				{
					// With "Label" and "Label1" taken, nNum stops at 1, so the name becomes
					// "Label2".
					while (m_cubeProject.CalculatedColumns.ContainsKey(String.Format("{0}{1}", fieldName, nNum + 1)))
						nNum++;
					fieldName = String.Format("{0}{1}", fieldName, nNum + 1);
				}
				// The unique name is written into the column before it is registered, so the
				// project entry and the table column agree.
				calculatedColumn.FieldName = fieldName;
				this.AddNewCalculatedColumn(ref fieldName, calculatedColumn.FieldType, calculatedColumn.Formula);
				this.ProcessTransformationForQueryDataset();
				CubeProjectChanged();
			}
		}

		private void insertToolStripMenuItemCalculatedDateColumn_Click(object sender, System.EventArgs e)
		{
			this.AddCalculatedDateColumn("");
		}

		/// <summary>
		/// Same flow as the string column, but the date column's name gets no numeric suffix.
		/// </summary>
		private void AddCalculatedDateColumn(string expression)
		{
			CubeBuilder.CalculatedColumn calculatedColumn = new CubeBuilder.CalculatedColumn("", CubeBuilder.CalculatedColumn.eCalculatedColumnFieldType.DateTime, expression);
			CubeBuilder.ColumnFormulaEditorForm columnFormulaEditorForm = new CubeBuilder.ColumnFormulaEditorForm();
			columnFormulaEditorForm.CalculatedColumn = calculatedColumn;
			columnFormulaEditorForm.DataTable = m_QueryTable;
			if (columnFormulaEditorForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				calculatedColumn = columnFormulaEditorForm.CalculatedColumn;
				string fieldName = calculatedColumn.FieldName;
				this.AddNewCalculatedColumn(ref fieldName, calculatedColumn.FieldType, calculatedColumn.Formula);
				this.ProcessTransformationForQueryDataset();
				CubeProjectChanged();
			}
		}

		private void insertToolStripMenuItemCalculatedNumericColumn_Click(object sender, System.EventArgs e)
		{
			this.AddCalculatedNumericColumn("");
		}

		/// <summary>
		/// Same flow again for a numeric column.
		/// </summary>
		private void AddCalculatedNumericColumn(string expression)
		{
			CubeBuilder.CalculatedColumn calculatedColumn = new CubeBuilder.CalculatedColumn("", CubeBuilder.CalculatedColumn.eCalculatedColumnFieldType.Numeric, expression);
			CubeBuilder.ColumnFormulaEditorForm columnFormulaEditorForm = new CubeBuilder.ColumnFormulaEditorForm();
			columnFormulaEditorForm.CalculatedColumn = calculatedColumn;
			columnFormulaEditorForm.DataTable = m_QueryTable;
			if (columnFormulaEditorForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				calculatedColumn = columnFormulaEditorForm.CalculatedColumn;
				string fieldName = calculatedColumn.FieldName;
				this.AddNewCalculatedColumn(ref fieldName, calculatedColumn.FieldType, calculatedColumn.Formula);
				this.ProcessTransformationForQueryDataset();
				CubeProjectChanged();
			}
		}

		private void toolStripButtonAddCalculatedColumn_ButtonClick(object sender, System.EventArgs e)
		{
			// The main split button adds a numeric column with an empty expression.
			this.AddCalculatedNumericColumn("");
		}

		/// <summary>
		/// The edit and delete buttons are on only when the first selected field is a calculated
		/// column. With no selection, the buttons keep their previous state.
		/// </summary>
		private void UpdatedSelectedFieldsTreeToolbar()
		{
			if (treeViewSelectedFields.SelectedNodes.Count == 0)
			{
				return;
			}
			string selectedColumnName = treeViewSelectedFields.SelectedNodes[0].Text;
			if (m_cubeProject.CalculatedColumns.ContainsKey(selectedColumnName))
			{
				toolStripButtonDeleteCalculatedColumn.Enabled = true;
				toolStripButtonEditCalculatedColumn.Enabled = true;
			}
			else
			{
				toolStripButtonDeleteCalculatedColumn.Enabled = false;
				toolStripButtonEditCalculatedColumn.Enabled = false;
			}
		}

		/// <summary>
		/// Restacks the groups after one expands or collapses. The help button overlaps the
		/// parent-properties group by 1 pixel, and the expression and advanced-options groups each
		/// overlap the group above by 3 pixels.
		/// </summary>
		private void ultraExpandableGroupBoxCalculatedMembers_ExpandedStateChanged(object sender, System.EventArgs e)
		{
			// Reposition all controls
			buttonHelpMdxExpression.Top = ultraExpandableGroupBoxCalculatedMembersParentProperties.Top + ultraExpandableGroupBoxCalculatedMembersParentProperties.Height - 1;
			ultraExpandableGroupBoxCalculatedMembersExpression.Top = ultraExpandableGroupBoxCalculatedMembersParentProperties.Top + ultraExpandableGroupBoxCalculatedMembersParentProperties.Height - 3;
			ultraExpandableGroupBoxCalculatedMembersAdvancedOptions.Top = ultraExpandableGroupBoxCalculatedMembersExpression.Top + ultraExpandableGroupBoxCalculatedMembersExpression.Height - 3;
		}

		private void ultraExpandableGroupBoxSet_ExpandedStateChange(object sender, System.EventArgs e)
		{
			// Reposition all controls
			ultraExpandableGroupBoxSetAdvancedOptions.Top = ultraExpandableGroupBoxSetExpression.Top + ultraExpandableGroupBoxSetExpression.Height - 3;
			// The advanced-options group also takes the expression group's width.
			ultraExpandableGroupBoxSetAdvancedOptions.Width = ultraExpandableGroupBoxSetExpression.Width;
		}

		private void buildCubeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Starts a cube build from the menu.
			this.BuildCube();
		}

		private void queryBuilder_ValidateContextMenu(System.Windows.Forms.Control control, ActiveDatabaseSoftware.ActiveQueryBuilder.ControlOwner owner, System.Windows.Forms.ContextMenu menu)
		{
			// Only data source objects get the extra item. The owner is kept in
			// m_SelectedDataSourceObject so the click handler knows which table to browse.
			if (owner is DataSourceObject)
			{
				#region "Browse Table"
				m_SelectedDataSourceObject = owner as DataSourceObject;
				menu.MenuItems.Add("-");
				System.Windows.Forms.MenuItem menuItem1 = menu.MenuItems.Add("Browse Table");
				// A handler is attached each time the menu is built. It fires when the user picks
				// this item.
				menuItem1.Click += new EventHandler(mi_BrowseTableClick);
				#endregion
			}
		}

		private void mi_BrowseTableClick(object sender, EventArgs e)
		{
			// Selects every column of the table by its non-qualified name.
			string strSQL = string.Format("SELECT * FROM {0}", m_SelectedDataSourceObject.DatabaseObject.NonQualifiedNameNames);
			bool success = false;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// The project's current path is set before the query runs.
				m_cubeProject.CurrentPath = CurrentPath;
				// The query result is read back from DatasetTransformation.DataTable after this
				// call.
				CubeBuilder.DatasetTransformation.ExecuteSQLQueryAdFillDataSet(m_cubeProject, strSQL);
				success = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, CubeBuilder.Global.AppName, MessageBoxButtons.OK);
			}
			finally
			{
				// The wait cursor is reset in finally, so it is restored on success and on error.
				Cursor.Current = Cursors.Default;
			}
			// The browse window opens only if the query ran without throwing. A failure shows only
			// the message box.
			if (success)
			{
				BrowseTableForm browseTableForm = new BrowseTableForm();
				browseTableForm.DataTable = CubeBuilder.DatasetTransformation.DataTable;
				browseTableForm.ShowDialog();
			}
		}

		private void toolStripButtonAutoSQLQuery_Click(object sender, EventArgs e)
		{
			// Flips the button state and stores the matching AutoRefreshSQL flag in the project.
			if (toolStripButtonAutoSQLQuery.CheckState == CheckState.Unchecked)
			{
				toolStripButtonAutoSQLQuery.CheckState = CheckState.Checked;
				m_cubeProject.AutoRefreshSQL = true;
			}
			else
			{
				toolStripButtonAutoSQLQuery.CheckState = CheckState.Unchecked;
				m_cubeProject.AutoRefreshSQL = false;
			}
		}

		private void toolStripButtonRunSQLQuery_Click(object sender, EventArgs e)
		{
			RunSQLQuery();
		}

		private void toolStripButtonShowQueryPane_Click(object sender, EventArgs e)
		{
			if (toolStripButtonShowQueryPane.CheckState == CheckState.Unchecked)
			{
				toolStripButtonShowQueryPane.CheckState = CheckState.Checked;
				m_cubeProject.ShowQueryPane = true;
			}
			else
			{
				toolStripButtonShowQueryPane.CheckState = CheckState.Unchecked;
				m_cubeProject.ShowQueryPane = false;
			}
			// Reapplies the pane visibility from the project flags.
			UpdateQueryWindowUI();
		}

		private void toolStripButtonShowTablePane_Click(object sender, EventArgs e)
		{
			if (toolStripButtonShowTablePane.CheckState == CheckState.Unchecked)
			{
				toolStripButtonShowTablePane.CheckState = CheckState.Checked;
				m_cubeProject.ShowTabelPane = true;
			}
			else
			{
				toolStripButtonShowTablePane.CheckState = CheckState.Unchecked;
				m_cubeProject.ShowTabelPane = false;
			}
			UpdateQueryWindowUI();
		}

		/// <summary>
		/// Derives the button check states and the query builder's tree and criteria-list
		/// visibility from the three project flags, so the UI follows whatever the project holds.
		/// </summary>
		private void UpdateQueryWindowUI()
		{
			if (m_cubeProject.AutoRefreshSQL)
			{
				toolStripButtonAutoSQLQuery.CheckState = CheckState.Checked;
			}
			else
			{
				toolStripButtonAutoSQLQuery.CheckState = CheckState.Unchecked;
			}
			if (m_cubeProject.ShowTabelPane)
			{
				queryBuilder.MetadataTreeOptions.TreeVisible = true;
				toolStripButtonShowTablePane.CheckState = CheckState.Checked;
			}
			else
			{
				queryBuilder.MetadataTreeOptions.TreeVisible = false;
				toolStripButtonShowTablePane.CheckState = CheckState.Unchecked;
			}
			if (m_cubeProject.ShowQueryPane)
			{
				queryBuilder.CriteriaListOptions.CriteriaListVisible = true;
				toolStripButtonShowQueryPane.CheckState = CheckState.Checked;
			}
			else
			{
				queryBuilder.CriteriaListOptions.CriteriaListVisible = false;
				toolStripButtonShowQueryPane.CheckState = CheckState.Unchecked;
			}
		}

		/// <summary>
		/// Points the member drop-down at the chosen hierarchy and rebuilds it before writing back.
		/// A rebuild still happens while events are disabled.
		/// </summary>
		private void dropDownHierachyTree_HierachySelectedEvent(OlapControls.IMdObject hierarchy)
		{
			dropDownMemberTree.Hierarchy = (OlapControls.MdHierarchy)hierarchy;
			dropDownMemberTree.RebuildTree();
			if (!m_disableEvents)
			{
				UpdateCommandTree();
			}
		}

		private void dropDownMemberTree_MemberSelectedEvent(OlapControls.MdMember member)
		{
			if (!m_disableEvents)
			{
				UpdateCommandTree();
			}
		}

		private void textBoxCalculationExpression_TextChanged(object sender, System.EventArgs e)
		{
			// The error icon is cleared on any expression edit, even while m_disableEvents blocks
			// the write-back.
			errorProviderSmall.Clear();
			if (!m_disableEvents)
			{
				UpdateCommandTree();
			}
		}

		private void textBoxSetExpression_TextChanged(object sender, System.EventArgs e)
		{
			if (!m_disableEvents)
			{
				UpdateCommandTree();
			}
		}

		private void textBoxCalculationFormatString_TextChanged(object sender, System.EventArgs e)
		{
			if (!m_disableEvents)
			{
				UpdateCommandTree();
			}
		}

		private void checkBoxSetHidden_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_disableEvents)
			{
				UpdateCommandTree();
			}
		}

		/// <summary>
		/// This overload sets the hierarchy but does not call RebuildTree.
		/// </summary>
		private void dropDownHierachyTree_HierachySelectedEvent(OlapControls.MdHierarchy hierachy)
		{
			dropDownMemberTree.Hierarchy = hierachy;
			if (!m_disableEvents)
			{
				UpdateCommandTree();
			}
		}

		private void toolStripButtonCheckSyntax_Click(object sender, System.EventArgs e)
		{
			// Returns silently with no selection, no connection or a closed connection. Any other
			// connection state goes ahead.
			if (listViewCalculations.SelectedItems.Count == 0 || m_QueryConnection == null || m_QueryConnection.State == System.Data.ConnectionState.Closed)
			{
				return;
			}
			bool errorFlag = false;
			try
			{
				// Validation reports problems by throwing. The exception message is shown in a
				// formatted MDX error box, and the success message appears only when nothing was
				// thrown.
				CubeBuilder.CubeProject.ValidateCalculation((CubeBuilder.CubeObject)listViewCalculations.SelectedItems[0].Tag, m_QueryConnection, m_cubeProject.CubeName);
			}
			catch (Exception ex)
			{
				String message = String.Format("<span style='font-weight:bold;'>{0}</span> <br/>{1}.<br/>Edit the expression to correct the MDX Error.", "MDX Error", ex.Message);
				ShowErrorMessageBox(message, "MDX Error");
				errorFlag = true;
			}
			if (!errorFlag)
			{
				MessageBox.Show("The calculation syntax is correct.", CubeBuilder.Global.AppName, MessageBoxButtons.OK);
			}
		}

		private void toolStripButtonNewHierachy_Click(object sender, System.EventArgs e)
		{
			NewHierarchy();
		}
	
		private void toolStripButtonNewDimension_Click(object sender, System.EventArgs e)
		{
			NewDimension();
		}

		private void addDimensionToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			NewDimension();
		}

		/// <summary>
		/// Shows the dimension dialog with the query connection and cube name. On anything but
		/// Cancel, it inserts a node before the last child of the dimension folder, chooses the
		/// icon by dimension type, and adds the level placeholder.
		/// </summary>
		private void NewDimension()
		{
			// The same dimension folder the time-intelligence wizard inserts into: the first child
			// of the first root node.
			TreeNodeCollection tnc = treeViewCubeStructure.Nodes[0].Nodes[0].Nodes;

			CubeBuilder.CubeDimension cubeDimension = new CubeBuilder.CubeDimension();
			CubeBuilder.CubeDimensionForm dimensionForm = new CubeBuilder.CubeDimensionForm();
			dimensionForm.Dimension = cubeDimension;
			dimensionForm.Connnection = m_QueryConnection;
			dimensionForm.CubeName = m_cubeProject.CubeName;
			if (dimensionForm.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			cubeDimension = dimensionForm.Dimension;

			TreeNode newNode = new TreeNode();
			newNode.Text = cubeDimension.Name;
			newNode.Tag = cubeDimension;
			if (cubeDimension.DimensionType == CubeBuilder.CubeDimension.eDimensionType.Time)
			{
				newNode.ImageKey = "TimeDimension.png";
				newNode.SelectedImageKey = "TimeDimension.png";
			}
			else if (cubeDimension.DimensionType == CubeBuilder.CubeDimension.eDimensionType.Bin)
			{
				newNode.ImageKey = "BinDimension.png";
				newNode.SelectedImageKey = "BinDimension.png";
			}
			else
			{
				newNode.ImageKey = "Dimension.png";
				newNode.SelectedImageKey = "Dimension.png";
			}
			int nodePosition = tnc.Count;
			// Inserting at Count - 1 keeps the folder's last child last.
			tnc.Insert(nodePosition - 1, newNode);

			// The silver DRAG_NEW_LEVEL_TEXT child is the node NewHierarchy later recognises as
			// the start of a level list.
			TreeNode treeNode = new TreeNode();
			treeNode.Text = DRAG_NEW_LEVEL_TEXT;
			treeNode.ForeColor = Color.Silver;
			treeNode.ImageKey = "Level_New.png";
			treeNode.SelectedImageKey = "Level_New.png";
			newNode.Nodes.Add(treeNode);
		}
   }
}
