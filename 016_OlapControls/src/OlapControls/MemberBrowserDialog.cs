/*
 * Edits how members of one OLAP hierarchy are chosen. A Members tab pairs the embedded member
 * browser with an ordered selection list, and Sort, Filter and Top tabs hold ranking and filtering
 * options. On load, the measures of the hierarchy's cube are fetched once and the browser's
 * MemberBrowserSettings are copied into the controls. The measure list fills every field combo in
 * its own order, so a combo index later maps straight back to a measure. Members, levels and
 * member functions reach the selection list through browser events or the stored settings, and
 * toolbar buttons reorder, remove or exclude them. When the form closes with OK, the selection
 * size is checked on a scratch settings object, and only then are the controls written back into
 * the caller's settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
	public class MemberBrowserDialog : System.Windows.Forms.Form, IHierarchyControl
	{
		/// <summary>
		/// Container for the components created with it in InitializeComponent; Dispose releases
		/// it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private bool m_enableEvents = true;
		/// <summary>
		/// Becomes true when any of the three expression editors closes with OK; nothing in this
		/// class sets it back to false, though callers may clear it through MdxExpressionEdited.
		/// </summary>
		private bool m_mdxExpressionEdited = false;
		/// <summary>
		/// Measures of the hierarchy's cube, fetched in the Load handler. The sort, filter and top
		/// field combos are filled from this list in its own order, and the Save methods index it
		/// with a combo's SelectedIndex, so the list and those combos must stay in step.
		/// </summary>
		private MdObjectList<MdMeasure> m_measures;
		private System.Collections.Generic.List<MdMember> m_maunalSortedMembers = new System.Collections.Generic.List<MdMember>();

		/// <summary>
		/// Copy of the value given through PivotTableControlSettings, read only by the data-source
		/// menu item.
		/// </summary>
		private PivotTableControlSettings m_pivotTableControlSettings = null;
		
		/// <summary>
		/// Only builds the controls. The settings are read in the Load handler, so Connection,
		/// Hierarchy and the other properties must be set between construction and showing the
		/// form.
		/// </summary>
		public MemberBrowserDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Has no getter; the value is kept here and also passed on to the embedded browser.
		/// </summary>
		public PivotTableControlSettings PivotTableControlSettings
		{
			set { m_pivotTableControlSettings = value; memberBrowser1.PivotTableControlSettings = value; }
		}

		/// <summary>
		/// From here down the properties mostly forward to memberBrowser1 without storing anything
		/// in the dialog, so reading one returns whatever the browser holds at that moment.
		/// </summary>
		public bool AllowMicroCharts
		{
			get { return memberBrowser1.AllowMicroCharts; }
			set { memberBrowser1.AllowMicroCharts = value; }
		}

		/// <summary>
		/// Lets the caller see, and clear, whether an expression was accepted from the MDX editor
		/// while the dialog was open.
		/// </summary>
		public bool MdxExpressionEdited
		{
		    get { return m_mdxExpressionEdited; }
		    set { m_mdxExpressionEdited = value; }
		}

		/// <summary>
		/// UpdateVariabes looks for each key in the generated MDX written as &lt;key&gt;; the same
		/// dictionary is handed to every MDX editor and to the chart-format dialog.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, string> ExcelNames
		{
			get { return memberBrowser1.ExcelNames; }
			set { memberBrowser1.ExcelNames = value; }
		}

		/// <summary>
		/// Must be non-null before the dialog shows: IsFilter walks its VariableMembersList for
		/// every member node, and UpdateVariabes registers Excel names in it.
		/// </summary>
		public PivotTableVariables PivotTableVariables
		{
			get { return memberBrowser1.PivotTableVariables; }
			set { memberBrowser1.PivotTableVariables = value; }
		}

		public bool IsDependent
		{
			get { return memberBrowser1.IsDependent; }
			set { memberBrowser1.IsDependent = value; }
		}

		/// <summary>
		/// Exposes the embedded browser itself, for callers that need members not forwarded here.
		/// </summary>
		public MemberBrowser MemberBrowser { get { return memberBrowser1; }}

		public string MdxSetExpression2
		{
			get { return memberBrowser1.MdxSetExpression2; }
			set { memberBrowser1.MdxSetExpression2 = value; }
		}

		public int MaxMemberCount
		{
			get { return memberBrowser1.MaxMemberCount; }
			set { memberBrowser1.MaxMemberCount = value; }
		}

		public bool ShowLevels
		{
			get { return memberBrowser1.ShowLevels; }
			set { memberBrowser1.ShowLevels = value; }	
		}
		
		/// <summary>
		/// Read by the Load handler for the title and cube name; a measures hierarchy also hides
		/// the Filter and Top tabs.
		/// </summary>
		public MdHierarchy Hierarchy
		{
			get { return memberBrowser1.Hierarchy; }
			set { memberBrowser1.Hierarchy = value; }
		}

		/// <summary>
		/// Used by the browser and also by the measure lookup, the MDX editors and the chart
		/// dialogs opened from here.
		/// </summary>
		public Microsoft.AnalysisServices.AdomdClient.AdomdConnection Connection
		{
			get { return memberBrowser1.Connection; }
			set { memberBrowser1.Connection = value; }
		}

		public bool ShowHiddenObjects
		{
			get { return memberBrowser1.ShowHiddenObjects; }
			set { memberBrowser1.ShowHiddenObjects = value; }
		}

		public string MdxSetExpression
		{
			get { return memberBrowser1.MdxSetExpression; }
			set { memberBrowser1.MdxSetExpression = value; }
		}

		/// <summary>
		/// Applies the periods box to the selected last-periods function as the user types. Only
		/// text that parses as an integer above 0 is taken; anything else leaves PeriodsCount as it
		/// was. Typing 12 sets PeriodsCount to 12, and the node text is then refreshed from
		/// func.Caption, read after the count has changed.
		/// </summary>
		private void toolStripTextBoxPeriods_TextChanged(object sender, EventArgs e)
		{
			if (treeViewSelection.SelectedNode != null)
			{
				if (treeViewSelection.SelectedNode.Tag is MdMemberFunctionLastPeriods)
				{
					MdMemberFunctionLastPeriods func = (MdMemberFunctionLastPeriods)treeViewSelection.SelectedNode.Tag;
					int periods = 0;
					if (Int32.TryParse(this.toolStripTextBoxPeriods.Text, out periods))
					{
						if (periods > 0)
						{
							func.PeriodsCount = periods;
							treeViewSelection.SelectedNode.Tag = func;
							treeViewSelection.SelectedNode.Text = func.Caption;
						}
					}
				}
			}
		}
		/// <summary>
		/// Fills every control once. The measures must be fetched before the Load*Settings calls,
		/// because each of those loaders fills its field combo from m_measures.
		/// </summary>
		private void MemberBrowserDialog_Load(object sender, EventArgs e)
		{
			// The title shows the hierarchy's caption in brackets, e.g. Select Members [Product].
			this.Text = "Select Members [" + Hierarchy.Caption + "]";

			// Drag support is added to the browser's own tree: a press records the point, a move
			// may start a drag carrying a unique name, and a drag entering the tree is marked as a
			// move.
			memberBrowser1.MemberTree.TreeView.AllowDrop = true;
			memberBrowser1.MemberTree.TreeView.MouseMove += new System.Windows.Forms.MouseEventHandler(TreeView_MouseMove);
			memberBrowser1.MemberTree.TreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(TreeView_MouseDown);
			memberBrowser1.MemberTree.TreeView.DragEnter += new DragEventHandler(TreeView_DragEnter);

			ListBuilder builder = new ListBuilder();
			builder.Connection = this.Connection;
			m_measures = builder.GetMeasuresList(this.Hierarchy.CubeName);


			// Selection first, then the three option pages. Setting radio buttons and combo
			// indexes inside these loaders fires their change handlers, which refresh each page's
			// enabled state.
			LoadSelectionSettings();
			LoadSortSettings();
			LoadFilterSettings();
			LoadTopCountSettings();

			// Tabs are indexed in the order they are added in InitializeComponent: 0 Members, 1
			// Sort, 2 Filter, 3 Top. A measures hierarchy therefore keeps only Members and Sort.
			if (this.Hierarchy != null && this.Hierarchy.Type == MdDimension.eDimensionType.Measure)
			{
				ultraTabControlMemberBrowser.Tabs[2].Visible = false;
				ultraTabControlMemberBrowser.Tabs[3].Visible = false;
			}
		}

		/// <summary>
		/// Any drag entering the browser tree is shown as a move; the data is not inspected.
		/// </summary>
		private void TreeView_DragEnter(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Pointer position of the last press on the browser tree, in its client coordinates;
		/// TreeView_MouseMove measures against it.
		/// </summary>
		Point m_DragAndDrop_LastMouseDownPoint;
		private void TreeView_MouseDown(object sender, MouseEventArgs e)
		{
			m_DragAndDrop_LastMouseDownPoint = new Point(e.X, e.Y);
		}

		/// <summary>
		/// A drag starts only with the left button held and an active node. The test box is
		/// SystemInformation.DragSize centred on the press point: with a 4 by 4 drag size and a
		/// press at (100, 50), the box spans x 98 to 101 and y 48 to 51, so a move to (101, 51)
		/// lies inside it and a drag starts.
		/// </summary>
		private void TreeView_MouseMove(object sender, MouseEventArgs e)
		{
			Infragistics.Win.UltraWinTree.UltraTree tv = sender as Infragistics.Win.UltraWinTree.UltraTree;
			// Verify that the node still exists and mouse is down
			if (e.Button == MouseButtons.Left && tv.ActiveNode != null)
			{				
				// Get the drag point
				Point ptDrag = new Point(e.X, e.Y);
				// Get Node bounds
				Rectangle rcDrag = new Rectangle(m_DragAndDrop_LastMouseDownPoint, SystemInformation.DragSize);
				// Shifting by half the size centres the box on the press point instead of putting
				// the point at its top-left corner.
				rcDrag.X = rcDrag.X - SystemInformation.DragSize.Width / 2;
				rcDrag.Y = rcDrag.Y - SystemInformation.DragSize.Height / 2;

				// Start drag on nodes only, not on the empty space
				if (rcDrag.Contains(ptDrag))
				{
					// Only nodes tagged with a model object are dragged, and the payload is the
					// object's UniqueName string, not the object.
					if (tv.ActiveNode.Tag is IMdObject)
					{						
						tv.DoDragDrop(((IMdObject)tv.ActiveNode.Tag).UniqueName, DragDropEffects.All);
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the selection list from stored settings. Items of Selection come first, then
		/// items of ExcludeSelection, each appended as a level, member or member-function node;
		/// items of any other type are passed over.
		/// </summary>
		private void LoadSelectionSettings()
		{
			IMdObject mdObj;

			foreach (IMdObject MdO in memberBrowser1.MemberBrowserSettings.Selection)
			{
				mdObj = MdO;
				if (mdObj is MdLevel)
				{
					AddLevelNodeToSelection((MdLevel)mdObj);
				}
				else if (mdObj is MdMember)
				{
					AddMemberNodeToSelection((MdMember)mdObj);
				}
				else if (mdObj is MdMemberFunction)
				{
					AddMemberFunctionNodeToSelection((MdMemberFunction)mdObj);
				}
			}

			foreach (IMdObject MdO in memberBrowser1.MemberBrowserSettings.ExcludeSelection)
			{
				mdObj = MdO;
				if (mdObj is MdLevel)
				{
					AddLevelNodeToSelection((MdLevel)mdObj);
				}
				else if (mdObj is MdMember)
				{
					AddMemberNodeToSelection((MdMember)mdObj);
				}
				else if (mdObj is MdMemberFunction)
				{
					AddMemberFunctionNodeToSelection((MdMemberFunction)mdObj);
				}
			}
		}

		/// <summary>
		/// The three add helpers share one shape: clear any pending empty-selection error, append a
		/// node at the end of the list with the object as Tag, then style it. No duplicate check is
		/// made, so adding the same object twice lists it twice.
		/// </summary>
		private void AddMemberFunctionNodeToSelection(MdMemberFunction func)
		{
			this.errorProvider1.Clear();

			System.Windows.Forms.TreeNode node;
			node = treeViewSelection.Nodes.Add(func.Caption);
			node.Tag = func;
			SetNodeIconAndToolTip(node);
		}

		/// <summary>
		/// Reports whether a member is one of the pivot table's variable members, matched by
		/// UniqueName alone in a linear scan; a different object with the same unique name still
		/// counts.
		/// </summary>
		private bool IsFilter(MdMember mdMember)
		{
			foreach (MdMember vMdMember in PivotTableVariables.VariableMembersList)
			{
				if (vMdMember.UniqueName == mdMember.UniqueName)
				{
					return true;
				}
			}
			return false;
		}

		private void AddMemberNodeToSelection(MdMember member)
		{
			this.errorProvider1.Clear();

			System.Windows.Forms.TreeNode node;
			node = treeViewSelection.Nodes.Add(member.Caption);
			node.Tag = member;
			SetNodeIconAndToolTip(node);
		}

		/// <summary>
		/// Styles a node from its Tag. Members get the Filter2 image when they are variable members
		/// and the Member image otherwise, with the unique name as tooltip; excluded members and
		/// excluded member functions get a strikeout font. The image keys must match the names
		/// given to imageListSelection in InitializeComponent, and tags of any other type get no
		/// styling.
		/// </summary>
		private void SetNodeIconAndToolTip(System.Windows.Forms.TreeNode node)
		{
            if (node.Tag is MdMember)
            {
                MdMember member = node.Tag as MdMember;
                if (IsFilter(member))
                {
                    if (member.Exclude)
                    {
                        node.ImageKey = "Filter2.png";
                        node.SelectedImageKey = "Filter2.png";
                        node.ToolTipText = member.UniqueName;
                        node.NodeFont = new System.Drawing.Font(treeViewSelection.Font, FontStyle.Strikeout);
                    }
                    else
                    {
                        node.ImageKey = "Filter2.png";
                        node.SelectedImageKey = "Filter2.png";
                        node.ToolTipText = member.UniqueName;
                    }
                }
                else
                {
                    if (member.Exclude)
                    {
                        node.ImageKey = "Member.png";
                        node.SelectedImageKey = "Member.png";
                        node.ToolTipText = member.UniqueName;
                        node.NodeFont = new System.Drawing.Font(treeViewSelection.Font, FontStyle.Strikeout);
                    }
                    else
                    {
                        node.ImageKey = "Member.png";
                        node.SelectedImageKey = "Member.png";
                        node.ToolTipText = member.UniqueName;
                    }
                }
            }
            else if (node.Tag is MdMemberFunctionMicroChart)
            {
                MdMemberFunction func = node.Tag as MdMemberFunction;
                node.ImageKey = "MemberMicroChart.png";
                node.SelectedImageKey = "MemberMicroChart.png";
                node.ToolTipText = func.Caption;
            }
            else if (node.Tag is MdMemberFunction)
            {
                MdMemberFunction func = node.Tag as MdMemberFunction;
                if (func.Exclude)
                {
                    node.ImageKey = "MemberFunction.png";
                    node.SelectedImageKey = "MemberFunction.png";
                    node.NodeFont = new System.Drawing.Font(treeViewSelection.Font, FontStyle.Strikeout);
                }
                else
                {
                    node.ImageKey = "MemberFunction.png";
                    node.SelectedImageKey = "MemberFunction.png";
                }
            }
            else if (node.Tag is MdLevel)
            {
                node.ImageKey = "Level.png";
                node.SelectedImageKey = "Level.png";
            }
		}

		private void AddLevelNodeToSelection(MdLevel level)
		{
			this.errorProvider1.Clear();

			System.Windows.Forms.TreeNode node;
			node = treeViewSelection.Nodes.Add(level.Caption);
			node.Tag = level;
			SetNodeIconAndToolTip(node);
		}


		/// <summary>
		/// Maps FilterBy onto the three radio buttons; any value other than None and Field selects
		/// the expression radio. The field combo is then filled with measure names and pre-selects
		/// the measure whose UniqueName equals FilterByField; when none matches, index 0, the first
		/// measure, stays selected.
		/// </summary>
		private void LoadFilterSettings()
		{
			if (this.memberBrowser1.MemberBrowserSettings.FilterBy == MemberBrowserSettings.eFilterBy.None)
			{
				radioButtonFilterNone.Checked = true;
			}
			else if (this.memberBrowser1.MemberBrowserSettings.FilterBy == MemberBrowserSettings.eFilterBy.Field)
			{
				radioButtonFilterByField.Checked = true;
			}
			else
			{
				radioButtonFilterByExpression.Checked = true;
			}

			int I = 0;
			int intSelectedField = 0;
			foreach (MdMeasure mdMeasure in m_measures)
			{
				comboBoxFilterByField.Items.Add(mdMeasure.Name);
				if (mdMeasure.UniqueName == memberBrowser1.MemberBrowserSettings.FilterByField)
				{
					intSelectedField = I;
				}
				
				I++;
			}
			comboBoxFilterByField.SelectedIndex = intSelectedField;

			// The operator enum is cast straight to a combo index, so the combo's items (=, <>, <,
			// <=, >, >=) must stay in the enum's order; SaveFilterSettings casts back the same
			// way.
			comboBoxFilterByOperator.SelectedIndex = (int)this.memberBrowser1.MemberBrowserSettings.FilterOperator;
            // The numeric value is shown through ToString and parsed back with double.TryParse on
            // save.
            textBoxFilterByValue.Text = memberBrowser1.MemberBrowserSettings.FilterByValue.ToString();
            this.textBoxFilterByExpression.Text = this.memberBrowser1.MemberBrowserSettings.FilterByExpression;
		}

		/// <summary>
		/// The Field and Expression panes each have their own type combo and count spinner, but
		/// both are loaded from the one TopCountType and TopCountCount, so switching modes keeps
		/// the values.
		/// </summary>
		private void LoadTopCountSettings()
		{
			if (this.memberBrowser1.MemberBrowserSettings.TopCountBy == MemberBrowserSettings.eTopCountBy.None)
			{
				radioButtonTopCountNone.Checked = true;
			}
			else if (this.memberBrowser1.MemberBrowserSettings.TopCountBy == MemberBrowserSettings.eTopCountBy.Field)
			{
				radioButtonTopCountByField.Checked = true;
			}
			else
			{
				radioButtonTopCountByExpression.Checked = true;
			}

			comboBoxTopCountFieldType.SelectedIndex = (int)this.memberBrowser1.MemberBrowserSettings.TopCountType;
			// The count must lie within the spinner's range of 0 to its Maximum of 1000;
			// NumericUpDown throws ArgumentOutOfRangeException when Value is set outside its
			// range.
			spinnerTopCountFieldCount.Value = this.memberBrowser1.MemberBrowserSettings.TopCountCount;

			int I = 0;
			int intSelectedField = 0;
			foreach(MdMeasure mdMeasure in m_measures)
			{
				comboBoxTopCountField.Items.Add(mdMeasure.Name);
				if (mdMeasure.UniqueName == memberBrowser1.MemberBrowserSettings.TopCountByField)
				{
					intSelectedField = I;
				}

				I++;

			}
			comboBoxTopCountField.SelectedIndex = intSelectedField;

			comboBoxTopCountExpressionType.SelectedIndex = (int)this.memberBrowser1.MemberBrowserSettings.TopCountType;
			spinnerTopCountExpressionCount.Value = this.memberBrowser1.MemberBrowserSettings.TopCountCount;
			this.textBoxTopCountExpression.Text = this.memberBrowser1.MemberBrowserSettings.TopCountByExpression;

			// Called at the end so the enabled state and summary link reflect every value just
			// loaded.
			UpdateTopCountPage();
		}

		/// <summary>
		/// Sort order selects one of the three picture boxes, sort type one of four radios with
		/// Hierarchical as the fallback, and sort by is Field or else Expression.
		/// </summary>
		private void LoadSortSettings()
		{
            // Sort Order and Field //
            if (this.memberBrowser1.MemberBrowserSettings.SortOrder == MemberBrowserSettings.eSortOrder.None)
			{
                this.pictureCheckBoxNoSort.Value = true;
                pictureCheckBoxNoSort.ResetSiblingControls();
            }
			else if (this.memberBrowser1.MemberBrowserSettings.SortOrder == MemberBrowserSettings.eSortOrder.Ascending)
			{
                this.pictureCheckBoxSortAscending.Value = true;
                pictureCheckBoxSortAscending.ResetSiblingControls();
            }
			else
			{
                this.pictureCheckBoxSortDescending.Value = true;
                pictureCheckBoxSortDescending.ResetSiblingControls();
            }



            if (this.memberBrowser1.MemberBrowserSettings.SortType == MemberBrowserSettings.eSortType.DatabaseKey)
			{
				radioButtonSortKey.Checked = true;
			}
			else if (this.memberBrowser1.MemberBrowserSettings.SortType == MemberBrowserSettings.eSortType.AlphaNumeric)
			{
				radioButtonSortAlpha.Checked = true;
			}
			else if (this.memberBrowser1.MemberBrowserSettings.SortType == MemberBrowserSettings.eSortType.Numeric)
			{
				radioButtonSortNumeric.Checked = true;
			}
			else
			{
				radioButtonSortHierachy.Checked = true;
			}

            // The box is ticked only for PreserveHierarchy; on save an unticked box becomes
            // BreakHierarchy.
            checkBoxPreserveHierachy.Checked = (this.memberBrowser1.MemberBrowserSettings.SortFlag == MemberBrowserSettings.eSortFlag.PreserveHierarchy);

            if (this.memberBrowser1.MemberBrowserSettings.SortBy == MemberBrowserSettings.eSortBy.Field)
            {
                radioButtonSortByField.Checked = true;
            }
            else
            {
                radioButtonSortByExpression.Checked = true;
            }

            textBoxSortByExpression.Text = this.memberBrowser1.MemberBrowserSettings.SortByExpression;


            int I = 0;
            int intSelectedField = 0;
            foreach (MdMeasure mdMeasure in m_measures)
            {
                comboBoxSortByField.Items.Add(mdMeasure.Name);
                if (mdMeasure.UniqueName == memberBrowser1.MemberBrowserSettings.SortByField)
                {
                    intSelectedField = I;
                }

                I++;

            }
            comboBoxSortByField.SelectedIndex = intSelectedField;

            // Refreshes enabling once all sort controls hold their loaded values.
            UpdateSortPage();
		}

		/// <summary>
		/// Closing with OK hands control to MemberBrowserDialog_FormClosing, which may still cancel
		/// the close; nothing is saved here.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Writes all four pages into whatever object memberBrowser1.MemberBrowserSettings holds at
		/// the time of the call, then lets the browser save its own part. FormClosing calls it once
		/// against a scratch object and again against the caller's.
		/// </summary>
		private void SaveSettings()
		{
			SaveSortSettings();
			SaveFilterSettings();
			SaveTopCountSettings();
			SaveSelectionSettings();

			memberBrowser1.SaveSettings();
		}

		/// <summary>
		/// Replaces the four selection lists with the nodes' tags in list order and numbers each
		/// tagged object by its position. id rises for every node, matched or not, so ids equal
		/// 1-based positions: nodes [level, member, function] get ids 1, 2 and 3, and the order set
		/// with Up and Down is carried in the ids.
		/// </summary>
		private void SaveSelectionSettings()
		{
			MemberBrowserSettings memberBrowserSettings = memberBrowser1.MemberBrowserSettings;
			memberBrowserSettings.SelectedLevels.Clear();
			memberBrowserSettings.SelectedMembers.Clear();
			memberBrowserSettings.SelectedMemberFunctions.Clear();
			memberBrowserSettings.SelectedKpis.Clear();
			int id = 1;
			foreach (TreeNode node in treeViewSelection.Nodes)
			{
				if (node.Tag is MdLevel)
				{
					memberBrowserSettings.SelectedLevels.Add((MdLevel)node.Tag);
					((MdLevel)node.Tag).Id = id;
				}
				else if (node.Tag is MdMember)
				{
					memberBrowserSettings.SelectedMembers.Add((MdMember)node.Tag);
					((MdMember)node.Tag).Id = id;
				}
				else if (node.Tag is MdMemberFunction)
				{
					memberBrowserSettings.SelectedMemberFunctions.Add((MdMemberFunction)node.Tag);
					((MdMemberFunction)node.Tag).Id = id;
				}
				else if (node.Tag is MdKpi)
				{
					memberBrowserSettings.SelectedKpis.Add((MdKpi)node.Tag);
					((MdKpi)node.Tag).Id = id;
				}
				id++;
			}
		}

		/// <summary>
		/// Registers only those Excel names the settings' MDX refers to. GenerateMDX(false) builds
		/// the text, and a key such as Region is registered, with the value the dictionary holds
		/// for it, when the text contains &lt;Region&gt;. Nothing happens when ExcelNames is null.
		/// </summary>
		private void UpdateVariabes()
		{
            string mdx = memberBrowser1.MemberBrowserSettings.GenerateMDX(false);
			if (this.memberBrowser1.ExcelNames != null)
			{
                foreach (string name in this.memberBrowser1.ExcelNames.Keys)
                {
                    if (mdx.Contains("<" + name + ">"))
                    {
                        memberBrowser1.PivotTableVariables.AddExcelName(name, this.memberBrowser1.ExcelNames[name]);
                    }
                }
			}
		}

		/// <summary>
		/// Inverse of LoadSortSettings. When no picture box is set, the order saves as Descending.
		/// </summary>
		private void SaveSortSettings()
		{
            if (pictureCheckBoxNoSort.Value)
            {
                memberBrowser1.MemberBrowserSettings.SortOrder = MemberBrowserSettings.eSortOrder.None;
            }
            else if (pictureCheckBoxSortAscending.Value)
            {
                memberBrowser1.MemberBrowserSettings.SortOrder = MemberBrowserSettings.eSortOrder.Ascending;
            }
            else
            {
                memberBrowser1.MemberBrowserSettings.SortOrder = MemberBrowserSettings.eSortOrder.Descending;
            }

            if (radioButtonSortKey.Checked)
			{
				memberBrowser1.MemberBrowserSettings.SortType = MemberBrowserSettings.eSortType.DatabaseKey;
			}
			else if (radioButtonSortAlpha.Checked)
			{
				memberBrowser1.MemberBrowserSettings.SortType = MemberBrowserSettings.eSortType.AlphaNumeric;
			}
			else if (radioButtonSortNumeric.Checked)
			{
				memberBrowser1.MemberBrowserSettings.SortType = MemberBrowserSettings.eSortType.Numeric;
			}
			else
			{
				memberBrowser1.MemberBrowserSettings.SortType = MemberBrowserSettings.eSortType.Hierachy;
			}

            // The measure is looked up by combo index, so the combo needs a selection and its
            // items must be in m_measures order.
            this.memberBrowser1.MemberBrowserSettings.SortByField = this.m_measures[comboBoxSortByField.SelectedIndex].UniqueName;
            this.memberBrowser1.MemberBrowserSettings.SortByExpression = textBoxSortByExpression.Text;

            if (checkBoxPreserveHierachy.Checked)
            {
                memberBrowser1.MemberBrowserSettings.SortFlag = MemberBrowserSettings.eSortFlag.PreserveHierarchy;
            }
            else
            {
                memberBrowser1.MemberBrowserSettings.SortFlag = MemberBrowserSettings.eSortFlag.BreakHierarchy;
            }
            if (radioButtonSortByField.Checked)
            {
                memberBrowser1.MemberBrowserSettings.SortBy = MemberBrowserSettings.eSortBy.Field;
            }
            else
            {
                memberBrowser1.MemberBrowserSettings.SortBy = MemberBrowserSettings.eSortBy.Expression;
            }
		}

		/// <summary>
		/// FilterByField, the operator, the value and the expression are saved whatever the mode,
		/// so they are kept for later even while None is chosen.
		/// </summary>
		private void SaveFilterSettings()
		{
			if (this.radioButtonFilterNone.Checked)
			{
				this.memberBrowser1.MemberBrowserSettings.FilterBy = MemberBrowserSettings.eFilterBy.None;
			}
			else if (this.radioButtonFilterByField.Checked)
			{
				this.memberBrowser1.MemberBrowserSettings.FilterBy = MemberBrowserSettings.eFilterBy.Field;
			}
			else
			{
				this.memberBrowser1.MemberBrowserSettings.FilterBy = MemberBrowserSettings.eFilterBy.Expression;
			}

			this.memberBrowser1.MemberBrowserSettings.FilterByField = this.m_measures[comboBoxFilterByField.SelectedIndex].UniqueName;
			this.memberBrowser1.MemberBrowserSettings.FilterOperator = (MemberBrowserSettings.eFilterOperator)this.comboBoxFilterByOperator.SelectedIndex;
            // double.TryParse leaves value at 0 when the text doesn't parse, so typing abc saves
            // FilterByValue as 0; parsing follows the current culture.
            double value = 0;
            double.TryParse(this.textBoxFilterByValue.Text, out value);
            this.memberBrowser1.MemberBrowserSettings.FilterByValue = value;
			this.memberBrowser1.MemberBrowserSettings.FilterByExpression = this.textBoxFilterByExpression.Text;
		}

		/// <summary>
		/// Each mode writes only its own pane: None changes only TopCountBy and keeps the stored
		/// type, count, field and expression; Field copies from the field pane and Expression from
		/// the expression pane.
		/// </summary>
		private void SaveTopCountSettings()
		{
			if (this.radioButtonTopCountNone.Checked)
			{
				this.memberBrowser1.MemberBrowserSettings.TopCountBy = MemberBrowserSettings.eTopCountBy.None;
			}
			else if (this.radioButtonTopCountByField.Checked)
			{
				this.memberBrowser1.MemberBrowserSettings.TopCountBy = MemberBrowserSettings.eTopCountBy.Field;
				this.memberBrowser1.MemberBrowserSettings.TopCountType = (MemberBrowserSettings.eTopCountType)comboBoxTopCountFieldType.SelectedIndex;
				// The spinner holds a decimal, so it is cast to int.
				this.memberBrowser1.MemberBrowserSettings.TopCountCount = (int) this.spinnerTopCountFieldCount.Value;
                this.memberBrowser1.MemberBrowserSettings.TopCountByField = this.m_measures[comboBoxTopCountField.SelectedIndex].UniqueName;
			}
			else
			{
				this.memberBrowser1.MemberBrowserSettings.TopCountType = (MemberBrowserSettings.eTopCountType)comboBoxTopCountExpressionType.SelectedIndex;
				this.memberBrowser1.MemberBrowserSettings.TopCountCount = (int)this.spinnerTopCountExpressionCount.Value;
				this.memberBrowser1.MemberBrowserSettings.TopCountByExpression = this.textBoxTopCountExpression.Text;
				this.memberBrowser1.MemberBrowserSettings.TopCountBy = MemberBrowserSettings.eTopCountBy.Expression;
			}
		}

		/// <summary>
		/// With Cancel the closing handler skips both saves, leaving the caller's settings as they
		/// were.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Recomputes the Sort tab's enabled state and summary link from the current controls. The
		/// sort-type radios are disabled under No Sorting. The sort-by group, preserve-hierarchy
		/// included, is enabled only when a sort order is chosen and Numeric is the type; then By
		/// Field enables the field combo and By Expression the text box and editor button.
		/// Ascending, Numeric and By Field, for example, leave only the field combo usable in that
		/// group.
		/// </summary>
		private void UpdateSortPage()
		{
            // Everything is switched on first and then narrowed below, so the final state depends
            // only on the current values and not on the previous call.
            labelWithDividerSortBy.Enabled = true;
            radioButtonSortByField.Enabled = true;
            comboBoxSortByField.Enabled = true;

            radioButtonSortByExpression.Enabled = true;
            textBoxSortByExpression.Enabled = true;
            buttonSortExpression.Enabled = true;


            labelWithDividerSortType.Enabled = true;
            radioButtonSortNumeric.Enabled = true;
            radioButtonSortAlpha.Enabled = true;
            radioButtonSortHierachy.Enabled = true;

            bool sortSelectionsControlsEnabled = !pictureCheckBoxNoSort.Value;

            radioButtonSortAlpha.Enabled = sortSelectionsControlsEnabled;
            radioButtonSortHierachy.Enabled = sortSelectionsControlsEnabled;
            radioButtonSortKey.Enabled = sortSelectionsControlsEnabled;
            radioButtonSortNumeric.Enabled = sortSelectionsControlsEnabled;

            // The summary link is collapsed to zero height when there is no sort, so the link
            // table at the bottom of the form shows no empty row; AutoSize must be off for the
            // height to hold.
            if (pictureCheckBoxNoSort.Value)
            {
                linkLabelSort.AutoSize = false;
                linkLabelSort.Text = "";
                linkLabelSort.Height = 0;
            }
            else if (pictureCheckBoxSortAscending.Value)
            {
                linkLabelSort.AutoSize = true;
                linkLabelSort.Text = "Ascending sorted";
            }
            else
            {
                linkLabelSort.AutoSize = true;
                linkLabelSort.Text = "Descending sorted";
            }

            // Alphabetical, Hierarchical and Key sorts need no field or expression, so the whole
            // group is disabled for them.
            if (pictureCheckBoxNoSort.Value || radioButtonSortAlpha.Checked || radioButtonSortHierachy.Checked || radioButtonSortKey.Checked)
            {
                comboBoxSortByField.Enabled = false;
                textBoxSortByExpression.Enabled = false;
                buttonSortExpression.Enabled = false;
                comboBoxSortByField.Enabled = false;
                buttonSortExpression.Enabled = false;
                radioButtonSortByField.Enabled = false;
                radioButtonSortByExpression.Enabled = false;
                checkBoxPreserveHierachy.Enabled = false;

            }
            else
            {
                comboBoxSortByField.Enabled = true;
                textBoxSortByExpression.Enabled = true;
                buttonSortExpression.Enabled = true;
                comboBoxSortByField.Enabled = true;
                buttonSortExpression.Enabled = true;
                radioButtonSortByField.Enabled = true;
                radioButtonSortByExpression.Enabled = true;
                checkBoxPreserveHierachy.Enabled = true;

                if (radioButtonSortByField.Checked)
                {
                    comboBoxSortByField.Enabled = true;
                    textBoxSortByExpression.Enabled = false;
                    buttonSortExpression.Enabled = false;
                }
                if (radioButtonSortByExpression.Checked)
                {
                    comboBoxSortByField.Enabled = false;
                    textBoxSortByExpression.Enabled = true;
                    buttonSortExpression.Enabled = true;
                }
            }

		}

        /// <summary>
        /// The three picture boxes act as one choice: the clicked one resets its siblings, is set
        /// last so the new choice holds, and the page is refreshed.
        /// </summary>
        private void pictureCheckBoxSortDescending_Click(object sender, EventArgs e)
        {
            pictureCheckBoxSortDescending.ResetSiblingControls();
            pictureCheckBoxSortDescending.Value = true;
            UpdateSortPage();
        }

        private void pictureCheckBoxSortAscending_Click(object sender, EventArgs e)
        {
            pictureCheckBoxSortAscending.ResetSiblingControls();
            pictureCheckBoxSortAscending.Value = true;
            UpdateSortPage();
        }

        private void pictureCheckBoxNoSort_Click(object sender, EventArgs e)
        {
            pictureCheckBoxNoSort.ResetSiblingControls();
            pictureCheckBoxNoSort.Value = true;
            UpdateSortPage();
        }

        private void radioButtonSortByField_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSortPage();
        }

        private void radioButtonSortByExpression_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSortPage();
        }

        /// <summary>
        /// Among the sort types only Numeric and Key have CheckedChanged handlers. CheckedChanged
        /// fires on the radio losing its check as well as the one gaining it, so leaving Numeric or
        /// Key for Alphabetical or Hierarchical still refreshes; a switch between Alphabetical and
        /// Hierarchical needs no refresh, since both give the same state.
        /// </summary>
        private void radioButtonSortNumeric_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSortPage();
        }

        private void radioButtonSortKey_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSortPage();
        }

		/// <summary>
		/// The summary links under the tabs jump to their page: Sort is tab 1, Filter tab 2 and Top
		/// tab 3.
		/// </summary>
		private void linkLabelSort_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ultraTabControlMemberBrowser.Tabs[1].Selected = true;
		}
		/// <summary>
		/// Enables one source at a time: the field table (field, operator, value and their labels)
		/// for By Field, or the expression box and its editor button for By Expression. None
		/// disables both and collapses the summary link as the sort link is collapsed.
		/// </summary>
		private void UpdateFilterPage()
		{
			if (this.radioButtonFilterNone.Checked)
			{
				foreach(System.Windows.Forms.Control ctrl in tableLayoutPanelFilterByField.Controls)
				{
					ctrl.Enabled = false;
				}
				this.textBoxFilterByExpression.Enabled = false;
				this.buttonFilterExpression.Enabled = false;
				this.linkLabelFilter.Text = "";
                linkLabelFilter.AutoSize = false;
                linkLabelFilter.Height = 0;
            }
            else if (this.radioButtonFilterByField.Checked)
			{
				foreach (System.Windows.Forms.Control ctrl in tableLayoutPanelFilterByField.Controls)
				{
					ctrl.Enabled = true;
				}
				this.textBoxFilterByExpression.Enabled = false;
				this.buttonFilterExpression.Enabled = false;
				this.linkLabelFilter.Text = "Members filtered";
                linkLabelFilter.AutoSize = true;
            }
            else
			{
				foreach (System.Windows.Forms.Control ctrl in tableLayoutPanelFilterByField.Controls)
				{
					ctrl.Enabled = false;
				}
				this.textBoxFilterByExpression.Enabled = true;
				this.buttonFilterExpression.Enabled = true;
				this.linkLabelFilter.Text = "Members filtered";
                linkLabelFilter.AutoSize = true;
            }
		}

		/// <summary>
		/// Both the radio that gains and the one that loses the check fire CheckedChanged, so a
		/// click may refresh the page twice; the last call sees the final state.
		/// </summary>
		private void radioButtonFilterNone_CheckedChanged(object sender, EventArgs e)
		{
			UpdateFilterPage();
		}

		private void radioButtonFilterByExpression_CheckedChanged(object sender, EventArgs e)
		{
			UpdateFilterPage();
		}

		private void radioButtonFilterByField_CheckedChanged(object sender, EventArgs e)
		{
			UpdateFilterPage();
		}

		/// <summary>
		/// Same pattern as the filter page, with a field table and an expression table. The link
		/// reads Top members when the active pane's type combo is at index 0 (Top Count) and Bottom
		/// members otherwise.
		/// </summary>
		private void UpdateTopCountPage()
		{

			if (this.radioButtonTopCountNone.Checked)
			{
				foreach (System.Windows.Forms.Control ctrl in tableLayoutPanelTopCountByExpression.Controls)
				{
					ctrl.Enabled = false;
				}
				foreach (System.Windows.Forms.Control ctrl in tableLayoutPanelTopCountByField.Controls)
				{
					ctrl.Enabled = false;
				}

				this.textBoxTopCountExpression.Enabled = false;
				this.buttonTopCountExpression.Enabled = false;
                linkLabelTop.Text = "";
                linkLabelTop.AutoSize = false;
                linkLabelTop.Height = 0;
            }
            else if (this.radioButtonTopCountByField.Checked)
			{
				foreach (System.Windows.Forms.Control ctrl in tableLayoutPanelTopCountByExpression.Controls)
				{
					ctrl.Enabled = false;
				}
				foreach (System.Windows.Forms.Control ctrl in tableLayoutPanelTopCountByField.Controls)
				{
					ctrl.Enabled = true;
				}

				this.textBoxTopCountExpression.Enabled = false;
				this.buttonTopCountExpression.Enabled = false;
				if (comboBoxTopCountFieldType.SelectedIndex == 0)
				{
					linkLabelTop.Text = "Top members";
				}
				else
				{
					linkLabelTop.Text = "Bottom members";
				}
                linkLabelTop.AutoSize = true;
            }
            else
			{
				foreach (System.Windows.Forms.Control ctrl in tableLayoutPanelTopCountByExpression.Controls)
				{
					ctrl.Enabled = true;
				}
				foreach (System.Windows.Forms.Control ctrl in tableLayoutPanelTopCountByField.Controls)
				{
					ctrl.Enabled = false;
				}

				this.textBoxTopCountExpression.Enabled = true;
				this.buttonTopCountExpression.Enabled = true;
				if (comboBoxTopCountExpressionType.SelectedIndex == 0)
				{
					linkLabelTop.Text = "Top members";
				}
				else
				{
					linkLabelTop.Text = "Bottom members";
				}
                linkLabelTop.AutoSize = true;
            }
		}

		private void radioButtonTopCountNone_CheckedChanged(object sender, EventArgs e)
		{
			UpdateTopCountPage();
		}

		private void radioButtonTopCountByField_CheckedChanged(object sender, EventArgs e)
		{
			UpdateTopCountPage();
		}

		private void radioButtonTopCountByExpression_CheckedChanged(object sender, EventArgs e)
		{
			UpdateTopCountPage();
		}

		private void linkLabelTop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ultraTabControlMemberBrowser.Tabs[3].Selected = true;
		}

		private void linkLabelFilter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ultraTabControlMemberBrowser.Tabs[2].Selected = true;
		}

		/// <summary>
		/// Switching between Top Count and Bottom Count changes the summary link text, so the page
		/// is refreshed.
		/// </summary>
		private void comboBoxTopCountFieldType_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateTopCountPage();
		}

		private void comboBoxTopCountExpressionType_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateTopCountPage();
		}

		/// <summary>
		/// The three expression buttons open the MDX editor on the matching text box with the
		/// dialog's connection, cube, variables and Excel names. Only on OK is the text replaced
		/// and MdxExpressionEdited set; Cancel leaves both as they were.
		/// </summary>
		private void buttonSortExpression_Click(object sender, EventArgs e)
		{
			MdxEditor mdxEditor = new MdxEditor();
			mdxEditor.Connection = this.Connection;
			mdxEditor.CubeName = Hierarchy.CubeName;
			mdxEditor.Expression = this.textBoxSortByExpression.Text;
			mdxEditor.PivotTableVariables = memberBrowser1.PivotTableVariables;
			mdxEditor.ExcelNames = memberBrowser1.ExcelNames;
			if (mdxEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				m_mdxExpressionEdited = true;
				this.textBoxSortByExpression.Text = mdxEditor.Expression;
			}
		}

		private void buttonFilterExpression_Click(object sender, EventArgs e)
		{
			MdxEditor mdxEditor = new MdxEditor();
			mdxEditor.Connection = this.Connection;
			mdxEditor.CubeName = Hierarchy.CubeName;
			mdxEditor.Expression = this.textBoxFilterByExpression.Text;
			mdxEditor.PivotTableVariables = memberBrowser1.PivotTableVariables;
			mdxEditor.ExcelNames = memberBrowser1.ExcelNames;
			if (mdxEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				m_mdxExpressionEdited = true;
				this.textBoxFilterByExpression.Text = mdxEditor.Expression;
			}
		}

		private void buttonTopCountExpression_Click(object sender, EventArgs e)
		{
			MdxEditor mdxEditor = new MdxEditor();
			mdxEditor.Connection = this.Connection;
			mdxEditor.CubeName = Hierarchy.CubeName;
			mdxEditor.Expression = this.textBoxTopCountExpression.Text;
			mdxEditor.PivotTableVariables = memberBrowser1.PivotTableVariables;
			mdxEditor.ExcelNames = memberBrowser1.ExcelNames;
			if (mdxEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				m_mdxExpressionEdited = true;
				this.textBoxTopCountExpression.Text = mdxEditor.Expression;
			}
		}

		private void buttonResetSort_Click(object sender, EventArgs e)
		{
			this.ResetSortPage();

		}

		/// <summary>
		/// Restores No Sorting with Numeric as the sort type; only the controls change, and the
		/// stored settings are written on OK. Invalidate(true) repaints the form and all its
		/// children, the picture boxes included.
		/// </summary>
		private void ResetSortPage()
		{
            radioButtonSortNumeric.Checked = true;
            pictureCheckBoxNoSort.Value = true;
            pictureCheckBoxNoSort.ResetSiblingControls();


			UpdateSortPage();
            this.Invalidate(true);

		}

		/// <summary>
		/// UpdateFilterPage is called directly because setting Checked on a radio that is already
		/// checked raises no CheckedChanged.
		/// </summary>
		private void buttonResetFilter_Click(object sender, EventArgs e)
		{
			radioButtonFilterNone.Checked = true;

			UpdateFilterPage();
		}

		/// <summary>
		/// Called directly for the same reason as in the filter reset.
		/// </summary>
		private void buttonResetTop_Click(object sender, EventArgs e)
		{
			radioButtonTopCountNone.Checked = true;
			UpdateTopCountPage();
		}

		#region Dialog layout

		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControlMemberBrowser;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlMemberBrowser;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlSort;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlFilter;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFilterByField;
		private System.Windows.Forms.Label labelFilterByField;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RadioButton radioButtonFilterNone;
		private System.Windows.Forms.RadioButton radioButtonFilterByExpression;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxFilterByExpression;
		private LabelWithDivider labelWithDivider2;
		private LabelWithDivider labelWithDivider1;
		private System.Windows.Forms.RadioButton radioButtonFilterByField;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlTop;
		private LabelWithDivider labelWithDivider4;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxTopCountExpression;
		private System.Windows.Forms.RadioButton radioButtonTopCountByExpression;
		private System.Windows.Forms.RadioButton radioButtonTopCountByField;
		private System.Windows.Forms.RadioButton radioButtonTopCountNone;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTopCountByField;
		private System.Windows.Forms.ComboBox comboBoxTopCountFieldType;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBoxTopCountField;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTopCountByExpression;
		private System.Windows.Forms.ComboBox comboBoxTopCountExpressionType;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.NumericUpDown spinnerTopCountExpressionCount;
		private System.Windows.Forms.NumericUpDown spinnerTopCountFieldCount;
		private System.Windows.Forms.Button buttonTopCountExpression;
		private System.Windows.Forms.Button buttonFilterExpression;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private PictureCheckBox pictureCheckBoxSortAscending;
		private PictureCheckBox pictureCheckBoxSortDescending;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxFilterByValue;
		private System.Windows.Forms.ComboBox comboBoxFilterByField;
		private System.Windows.Forms.ComboBox comboBoxFilterByOperator;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.LinkLabel linkLabelTop;
		private System.Windows.Forms.LinkLabel linkLabelSort;
		private System.Windows.Forms.LinkLabel linkLabelFilter;
		private System.Windows.Forms.Button buttonResetSort;
		private System.Windows.Forms.Button buttonResetFilter;
		private System.Windows.Forms.Button buttonResetTop;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label1;
		private PictureCheckBox pictureCheckBoxNoSort;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.CheckBox checkBoxPreserveHierachy;
		private System.Windows.Forms.Button buttonSortExpression;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxSortByExpression;
		private System.Windows.Forms.RadioButton radioButtonSortByExpression;
		private System.Windows.Forms.RadioButton radioButtonSortByField;
		private System.Windows.Forms.ComboBox comboBoxSortByField;
		private LabelWithDivider labelWithDividerSortBy;
		private System.Windows.Forms.RadioButton radioButtonSortHierachy;
		private System.Windows.Forms.RadioButton radioButtonSortAlpha;
		private System.Windows.Forms.RadioButton radioButtonSortKey;
		private System.Windows.Forms.RadioButton radioButtonSortNumeric;
		private LabelWithDivider labelWithDividerSortType;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private MemberBrowser memberBrowser1;
		private System.Windows.Forms.TreeView treeViewSelection;
		private System.Windows.Forms.ToolStrip toolStripSelection;
		private System.Windows.Forms.ToolStripButton toolStripButtonRemoveSelection;
		private System.Windows.Forms.ToolStripButton toolStripButtonUp;
		private System.Windows.Forms.ToolStripButton toolStripButtonDown;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripLabel toolStripLabelPeriods;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBoxPeriods;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripSelection;
		private System.Windows.Forms.ToolStripMenuItem chartTypeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem dataSourceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem formatChartToolStripMenuItem;
		private System.Windows.Forms.ImageList imageListSelection;
		private System.Windows.Forms.ToolStripButton toolStripButtonExclude;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolStripButtonResetSelection;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Label labelErrorProvider;

		/// <summary>
		/// Disposing the container also disposes the components registered with it: the context
		/// menu, image list, tooltip and error provider.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. The code above relies on several things set here: the four tabs are
		/// added as Members, Sort, Filter, Top; the image list keys are the names
		/// SetNodeIconAndToolTip uses; the browser's add-level, add-member and add-member-function
		/// events lead to the add helpers; and both count spinners allow 0 to 1000. The Descending
		/// picture starts set, but LoadSortSettings replaces that from the stored settings.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MemberBrowserDialog));
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControlMemberBrowser = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.memberBrowser1 = new MemberBrowser();
			this.labelErrorProvider = new System.Windows.Forms.Label();
			this.treeViewSelection = new System.Windows.Forms.TreeView();
			this.contextMenuStripSelection = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.formatChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.chartTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dataSourceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListSelection = new System.Windows.Forms.ImageList(this.components);
			this.toolStripSelection = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonRemoveSelection = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonUp = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDown = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabelPeriods = new System.Windows.Forms.ToolStripLabel();
			this.toolStripTextBoxPeriods = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonExclude = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonResetSelection = new System.Windows.Forms.ToolStripButton();
			this.ultraTabPageControlSort = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.panel2 = new System.Windows.Forms.Panel();
			this.checkBoxPreserveHierachy = new System.Windows.Forms.CheckBox();
			this.buttonSortExpression = new System.Windows.Forms.Button();
			this.textBoxSortByExpression = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.radioButtonSortByExpression = new System.Windows.Forms.RadioButton();
			this.radioButtonSortByField = new System.Windows.Forms.RadioButton();
			this.comboBoxSortByField = new System.Windows.Forms.ComboBox();
			this.labelWithDividerSortBy = new LabelWithDivider();
			this.radioButtonSortHierachy = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonResetSort = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.pictureCheckBoxNoSort = new PictureCheckBox();
			this.pictureCheckBoxSortAscending = new PictureCheckBox();
			this.pictureCheckBoxSortDescending = new PictureCheckBox();
			this.radioButtonSortAlpha = new System.Windows.Forms.RadioButton();
			this.labelWithDivider2 = new LabelWithDivider();
			this.radioButtonSortKey = new System.Windows.Forms.RadioButton();
			this.radioButtonSortNumeric = new System.Windows.Forms.RadioButton();
			this.labelWithDividerSortType = new LabelWithDivider();
			this.ultraTabPageControlFilter = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.buttonResetFilter = new System.Windows.Forms.Button();
			this.radioButtonFilterByField = new System.Windows.Forms.RadioButton();
			this.buttonFilterExpression = new System.Windows.Forms.Button();
			this.labelWithDivider1 = new LabelWithDivider();
			this.textBoxFilterByExpression = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.radioButtonFilterByExpression = new System.Windows.Forms.RadioButton();
			this.radioButtonFilterNone = new System.Windows.Forms.RadioButton();
			this.tableLayoutPanelFilterByField = new System.Windows.Forms.TableLayoutPanel();
			this.comboBoxFilterByField = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelFilterByField = new System.Windows.Forms.Label();
			this.textBoxFilterByValue = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.comboBoxFilterByOperator = new System.Windows.Forms.ComboBox();
			this.ultraTabPageControlTop = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.buttonResetTop = new System.Windows.Forms.Button();
			this.buttonTopCountExpression = new System.Windows.Forms.Button();
			this.labelWithDivider4 = new LabelWithDivider();
			this.textBoxTopCountExpression = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.radioButtonTopCountByExpression = new System.Windows.Forms.RadioButton();
			this.radioButtonTopCountByField = new System.Windows.Forms.RadioButton();
			this.radioButtonTopCountNone = new System.Windows.Forms.RadioButton();
			this.tableLayoutPanelTopCountByExpression = new System.Windows.Forms.TableLayoutPanel();
			this.comboBoxTopCountExpressionType = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.spinnerTopCountExpressionCount = new System.Windows.Forms.NumericUpDown();
			this.tableLayoutPanelTopCountByField = new System.Windows.Forms.TableLayoutPanel();
			this.comboBoxTopCountFieldType = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBoxTopCountField = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.spinnerTopCountFieldCount = new System.Windows.Forms.NumericUpDown();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.ultraTabControlMemberBrowser = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.linkLabelTop = new System.Windows.Forms.LinkLabel();
			this.linkLabelSort = new System.Windows.Forms.LinkLabel();
			this.linkLabelFilter = new System.Windows.Forms.LinkLabel();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.buttonHelp = new System.Windows.Forms.Button();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.ultraTabPageControlMemberBrowser.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.contextMenuStripSelection.SuspendLayout();
			this.toolStripSelection.SuspendLayout();
			this.ultraTabPageControlSort.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBoxSortByExpression)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxNoSort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxSortAscending)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxSortDescending)).BeginInit();
			this.ultraTabPageControlFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBoxFilterByExpression)).BeginInit();
			this.tableLayoutPanelFilterByField.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBoxFilterByValue)).BeginInit();
			this.ultraTabPageControlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBoxTopCountExpression)).BeginInit();
			this.tableLayoutPanelTopCountByExpression.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinnerTopCountExpressionCount)).BeginInit();
			this.tableLayoutPanelTopCountByField.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinnerTopCountFieldCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControlMemberBrowser)).BeginInit();
			this.ultraTabControlMemberBrowser.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraTabPageControlMemberBrowser
			// 
			this.ultraTabPageControlMemberBrowser.Controls.Add(this.splitContainer1);
			this.ultraTabPageControlMemberBrowser.Location = new System.Drawing.Point(1, 20);
			this.ultraTabPageControlMemberBrowser.Name = "ultraTabPageControlMemberBrowser";
			this.ultraTabPageControlMemberBrowser.Size = new System.Drawing.Size(347, 301);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.memberBrowser1);
			this.splitContainer1.Panel2.Controls.Add(this.labelErrorProvider);
			this.splitContainer1.Panel2.Controls.Add(this.treeViewSelection);
			this.splitContainer1.Panel2.Controls.Add(this.toolStripSelection);
			this.splitContainer1.Size = new System.Drawing.Size(347, 301);
			this.splitContainer1.SplitterDistance = 173;
			this.splitContainer1.TabIndex = 0;
			// 
			// memberBrowser1
			// 
			this.memberBrowser1.AllowMicroCharts = false;
			this.memberBrowser1.Connection = null;
			this.memberBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.memberBrowser1.ExcelNames = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("memberBrowser1.ExcelNames")));
			this.memberBrowser1.Hierarchy = null;
			this.memberBrowser1.IsDependent = false;
			this.memberBrowser1.Location = new System.Drawing.Point(0, 0);
			this.memberBrowser1.MaxMemberCount = 10000;
			this.memberBrowser1.MdxSetExpression = null;
			this.memberBrowser1.MdxSetExpression2 = null;
			this.memberBrowser1.MemberBrowserSettings = null;
			this.memberBrowser1.Name = "memberBrowser1";
			this.memberBrowser1.PivotTableVariables = null;
			this.memberBrowser1.ShowCurrentMember = false;
			this.memberBrowser1.ShowHiddenObjects = true;
			this.memberBrowser1.ShowLevels = false;
			this.memberBrowser1.Size = new System.Drawing.Size(173, 301);
			this.memberBrowser1.TabIndex = 1;
			this.memberBrowser1.AddMemberEvent += new MemberBrowser.AddMemberDelegate(this.memberBrowser1_AddMemberEvent);
			this.memberBrowser1.AddMemberFunctionEvent += new MemberBrowser.AddMemberFunctionDelegate(this.memberBrowser1_AddMemberFunctionEvent);
			this.memberBrowser1.AddLevelEvent += new MemberBrowser.AddLevelDelegate(this.memberBrowser1_AddLevelEvent);
			// 
			// labelErrorProvider
			// 
			this.labelErrorProvider.AutoSize = true;
			this.labelErrorProvider.Enabled = false;
			this.labelErrorProvider.Location = new System.Drawing.Point(9, 35);
			this.labelErrorProvider.Name = "labelErrorProvider";
			this.labelErrorProvider.Size = new System.Drawing.Size(0, 13);
			this.labelErrorProvider.TabIndex = 2;
			// 
			// treeViewSelection
			// 
			this.treeViewSelection.AllowDrop = true;
			this.treeViewSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeViewSelection.ContextMenuStrip = this.contextMenuStripSelection;
			this.treeViewSelection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewSelection.FullRowSelect = true;
			this.treeViewSelection.HideSelection = false;
			this.treeViewSelection.ImageIndex = 0;
			this.treeViewSelection.ImageList = this.imageListSelection;
			this.treeViewSelection.Location = new System.Drawing.Point(0, 25);
			this.treeViewSelection.Name = "treeViewSelection";
			this.treeViewSelection.SelectedImageIndex = 0;
			this.treeViewSelection.ShowNodeToolTips = true;
			this.treeViewSelection.ShowRootLines = false;
			this.treeViewSelection.Size = new System.Drawing.Size(170, 276);
			this.treeViewSelection.TabIndex = 1;
			this.treeViewSelection.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewSelection_DragDrop);
			this.treeViewSelection.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSelection_AfterSelect);
			this.treeViewSelection.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewSelection_DragEnter);
			// 
			// contextMenuStripSelection
			// 
			this.contextMenuStripSelection.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.formatChartToolStripMenuItem,
				this.chartTypeToolStripMenuItem,
				this.dataSourceToolStripMenuItem});
			this.contextMenuStripSelection.Name = "contextMenuStripSelection";
			this.contextMenuStripSelection.Size = new System.Drawing.Size(203, 70);
			this.contextMenuStripSelection.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripSelection_Opening);
			// 
			// formatChartToolStripMenuItem
			// 
			this.formatChartToolStripMenuItem.Name = "formatChartToolStripMenuItem";
			this.formatChartToolStripMenuItem.ShortcutKeyDisplayString = "";
			this.formatChartToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			this.formatChartToolStripMenuItem.Text = "&Format Chart...";
			this.formatChartToolStripMenuItem.Click += new System.EventHandler(this.formatChartToolStripMenuItem_Click);
			// 
			// chartTypeToolStripMenuItem
			// 
			this.chartTypeToolStripMenuItem.Name = "chartTypeToolStripMenuItem";
			this.chartTypeToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			this.chartTypeToolStripMenuItem.Text = "Chart &Type...";
			this.chartTypeToolStripMenuItem.Click += new System.EventHandler(this.chartTypeToolStripMenuItem_Click);
			// 
			// dataSourceToolStripMenuItem
			// 
			this.dataSourceToolStripMenuItem.Name = "dataSourceToolStripMenuItem";
			this.dataSourceToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			this.dataSourceToolStripMenuItem.Text = "Data Source and Caption..";
			this.dataSourceToolStripMenuItem.Click += new System.EventHandler(this.dataSourceToolStripMenuItem_Click);
			// 
			// imageListSelection
			// 
			this.imageListSelection.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSelection.ImageStream")));
			this.imageListSelection.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListSelection.Images.SetKeyName(0, "Filter2Exclude.png");
			this.imageListSelection.Images.SetKeyName(1, "MemberFunctionExclude.png");
			this.imageListSelection.Images.SetKeyName(2, "MemberExclude.png");
			this.imageListSelection.Images.SetKeyName(3, "MemberFunction.png");
			this.imageListSelection.Images.SetKeyName(4, "Member.png");
			this.imageListSelection.Images.SetKeyName(5, "MemberMicroChart.png");
			this.imageListSelection.Images.SetKeyName(6, "Level.png");
			this.imageListSelection.Images.SetKeyName(7, "Filter2.png");
			// 
			// toolStripSelection
			// 
			this.toolStripSelection.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripSelection.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripButtonRemoveSelection,
				this.toolStripButtonUp,
				this.toolStripButtonDown,
				this.toolStripSeparator1,
				this.toolStripLabelPeriods,
				this.toolStripTextBoxPeriods,
				this.toolStripSeparator2,
				this.toolStripButtonExclude,
				this.toolStripButtonResetSelection});
			this.toolStripSelection.Location = new System.Drawing.Point(0, 0);
			this.toolStripSelection.Name = "toolStripSelection";
			this.toolStripSelection.Size = new System.Drawing.Size(170, 25);
			this.toolStripSelection.TabIndex = 0;
			this.toolStripSelection.Text = "toolStripSelection";
			this.toolStripSelection.TextChanged += new System.EventHandler(this.toolStripTextBoxPeriods_TextChanged);
			// 
			// toolStripButtonRemoveSelection
			// 
			this.toolStripButtonRemoveSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonRemoveSelection.Enabled = false;
			this.toolStripButtonRemoveSelection.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRemoveSelection.Image")));
			this.toolStripButtonRemoveSelection.ImageTransparentColor = System.Drawing.Color.White;
			this.toolStripButtonRemoveSelection.Name = "toolStripButtonRemoveSelection";
			this.toolStripButtonRemoveSelection.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonRemoveSelection.Text = "Remove Member Function";
			this.toolStripButtonRemoveSelection.Click += new System.EventHandler(this.toolStripButtonRemoveSelection_Click);
			// 
			// toolStripButtonUp
			// 
			this.toolStripButtonUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonUp.Enabled = false;
			this.toolStripButtonUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUp.Image")));
			this.toolStripButtonUp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonUp.Name = "toolStripButtonUp";
			this.toolStripButtonUp.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonUp.Text = "toolStripButton1";
			this.toolStripButtonUp.Click += new System.EventHandler(this.toolStripButtonUp_Click);
			// 
			// toolStripButtonDown
			// 
			this.toolStripButtonDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDown.Enabled = false;
			this.toolStripButtonDown.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDown.Image")));
			this.toolStripButtonDown.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonDown.Name = "toolStripButtonDown";
			this.toolStripButtonDown.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonDown.Text = "toolStripButton1";
			this.toolStripButtonDown.Click += new System.EventHandler(this.toolStripButtonDown_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			this.toolStripSeparator1.Visible = false;
			// 
			// toolStripLabelPeriods
			// 
			this.toolStripLabelPeriods.Name = "toolStripLabelPeriods";
			this.toolStripLabelPeriods.Size = new System.Drawing.Size(46, 22);
			this.toolStripLabelPeriods.Text = "&Periods:";
			this.toolStripLabelPeriods.Visible = false;
			// 
			// toolStripTextBoxPeriods
			// 
			this.toolStripTextBoxPeriods.Name = "toolStripTextBoxPeriods";
			this.toolStripTextBoxPeriods.Size = new System.Drawing.Size(30, 25);
			this.toolStripTextBoxPeriods.Visible = false;
			this.toolStripTextBoxPeriods.Validating += new System.ComponentModel.CancelEventHandler(this.toolStripTextBoxPeriods_Validating);
			this.toolStripTextBoxPeriods.TextChanged += new System.EventHandler(this.toolStripTextBoxPeriods_TextChanged);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonExclude
			// 
			this.toolStripButtonExclude.BackColor = System.Drawing.Color.Transparent;
			this.toolStripButtonExclude.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonExclude.Enabled = false;
			this.toolStripButtonExclude.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExclude.Image")));
			this.toolStripButtonExclude.ImageTransparentColor = System.Drawing.Color.White;
			this.toolStripButtonExclude.Name = "toolStripButtonExclude";
			this.toolStripButtonExclude.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonExclude.Text = "Exclude item from selection";
			this.toolStripButtonExclude.Click += new System.EventHandler(this.toolStripButtonExclude_Click);
			// 
			// toolStripButtonResetSelection
			// 
			this.toolStripButtonResetSelection.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButtonResetSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonResetSelection.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonResetSelection.Image")));
			this.toolStripButtonResetSelection.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonResetSelection.Name = "toolStripButtonResetSelection";
			this.toolStripButtonResetSelection.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonResetSelection.Text = "Reset Selection";
			this.toolStripButtonResetSelection.Click += new System.EventHandler(this.toolStripButtonResetSelection_Click);
			// 
			// ultraTabPageControlSort
			// 
			this.ultraTabPageControlSort.Controls.Add(this.panel2);
			this.ultraTabPageControlSort.Controls.Add(this.radioButtonSortHierachy);
			this.ultraTabPageControlSort.Controls.Add(this.panel1);
			this.ultraTabPageControlSort.Controls.Add(this.radioButtonSortAlpha);
			this.ultraTabPageControlSort.Controls.Add(this.labelWithDivider2);
			this.ultraTabPageControlSort.Controls.Add(this.radioButtonSortKey);
			this.ultraTabPageControlSort.Controls.Add(this.radioButtonSortNumeric);
			this.ultraTabPageControlSort.Controls.Add(this.labelWithDividerSortType);
			this.ultraTabPageControlSort.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControlSort.Name = "ultraTabPageControlSort";
			this.ultraTabPageControlSort.Size = new System.Drawing.Size(347, 301);
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.Controls.Add(this.checkBoxPreserveHierachy);
			this.panel2.Controls.Add(this.buttonSortExpression);
			this.panel2.Controls.Add(this.textBoxSortByExpression);
			this.panel2.Controls.Add(this.radioButtonSortByExpression);
			this.panel2.Controls.Add(this.radioButtonSortByField);
			this.panel2.Controls.Add(this.comboBoxSortByField);
			this.panel2.Controls.Add(this.labelWithDividerSortBy);
			this.panel2.Location = new System.Drawing.Point(3, 137);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(341, 181);
			this.panel2.TabIndex = 5;
			// 
			// checkBoxPreserveHierachy
			// 
			this.checkBoxPreserveHierachy.AutoSize = true;
			this.checkBoxPreserveHierachy.Location = new System.Drawing.Point(16, 140);
			this.checkBoxPreserveHierachy.Name = "checkBoxPreserveHierachy";
			this.checkBoxPreserveHierachy.Size = new System.Drawing.Size(111, 17);
			this.checkBoxPreserveHierachy.TabIndex = 6;
			this.checkBoxPreserveHierachy.Text = "&Preserve hierachy";
			this.toolTip1.SetToolTip(this.checkBoxPreserveHierachy, "Members are sorted with their siblings, but keep their positions relative to their parents\r\n");
			this.checkBoxPreserveHierachy.UseVisualStyleBackColor = true;
			// 
			// buttonSortExpression
			// 
			this.buttonSortExpression.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSortExpression.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonSortExpression.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.buttonSortExpression.Image = ((System.Drawing.Image)(resources.GetObject("buttonSortExpression.Image")));
			this.buttonSortExpression.Location = new System.Drawing.Point(311, 101);
			this.buttonSortExpression.Name = "buttonSortExpression";
			this.buttonSortExpression.Size = new System.Drawing.Size(21, 21);
			this.buttonSortExpression.TabIndex = 5;
			this.buttonSortExpression.UseVisualStyleBackColor = false;
			this.buttonSortExpression.Click += new System.EventHandler(this.buttonSortExpression_Click);
			// 
			// textBoxSortByExpression
			// 
			this.textBoxSortByExpression.AlwaysInEditMode = true;
			this.textBoxSortByExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSortByExpression.Location = new System.Drawing.Point(22, 101);
			this.textBoxSortByExpression.Name = "textBoxSortByExpression";
			this.textBoxSortByExpression.Size = new System.Drawing.Size(287, 21);
			this.textBoxSortByExpression.TabIndex = 4;
			// 
			// radioButtonSortByExpression
			// 
			this.radioButtonSortByExpression.AutoSize = true;
			this.radioButtonSortByExpression.Location = new System.Drawing.Point(12, 78);
			this.radioButtonSortByExpression.Name = "radioButtonSortByExpression";
			this.radioButtonSortByExpression.Size = new System.Drawing.Size(94, 17);
			this.radioButtonSortByExpression.TabIndex = 3;
			this.radioButtonSortByExpression.TabStop = true;
			this.radioButtonSortByExpression.Text = "By E&xpression:";
			this.radioButtonSortByExpression.UseVisualStyleBackColor = true;
			this.radioButtonSortByExpression.CheckedChanged += new System.EventHandler(this.radioButtonSortByExpression_CheckedChanged);
			// 
			// radioButtonSortByField
			// 
			this.radioButtonSortByField.AutoSize = true;
			this.radioButtonSortByField.Location = new System.Drawing.Point(12, 30);
			this.radioButtonSortByField.Name = "radioButtonSortByField";
			this.radioButtonSortByField.Size = new System.Drawing.Size(62, 17);
			this.radioButtonSortByField.TabIndex = 1;
			this.radioButtonSortByField.TabStop = true;
			this.radioButtonSortByField.Text = "By &Field";
			this.radioButtonSortByField.UseVisualStyleBackColor = true;
			this.radioButtonSortByField.CheckedChanged += new System.EventHandler(this.radioButtonSortByField_CheckedChanged);
			// 
			// comboBoxSortByField
			// 
			this.comboBoxSortByField.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxSortByField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSortByField.FormattingEnabled = true;
			this.comboBoxSortByField.Location = new System.Drawing.Point(22, 53);
			this.comboBoxSortByField.Name = "comboBoxSortByField";
			this.comboBoxSortByField.Size = new System.Drawing.Size(310, 21);
			this.comboBoxSortByField.TabIndex = 2;
			// 
			// labelWithDividerSortBy
			// 
			this.labelWithDividerSortBy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelWithDividerSortBy.ForeColor = System.Drawing.Color.FromArgb(23, 87, 157);
			this.labelWithDividerSortBy.Location = new System.Drawing.Point(0, 12);
			this.labelWithDividerSortBy.Name = "labelWithDividerSortBy";
			this.labelWithDividerSortBy.Size = new System.Drawing.Size(332, 15);
			this.labelWithDividerSortBy.TabIndex = 0;
			this.labelWithDividerSortBy.Text = "Sort By";
			// 
			// radioButtonSortHierachy
			// 
			this.radioButtonSortHierachy.AutoSize = true;
			this.radioButtonSortHierachy.Location = new System.Drawing.Point(182, 114);
			this.radioButtonSortHierachy.Name = "radioButtonSortHierachy";
			this.radioButtonSortHierachy.Size = new System.Drawing.Size(81, 17);
			this.radioButtonSortHierachy.TabIndex = 3;
			this.radioButtonSortHierachy.TabStop = true;
			this.radioButtonSortHierachy.Text = "&Hierarchical";
			this.radioButtonSortHierachy.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.buttonResetSort);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.pictureCheckBoxNoSort);
			this.panel1.Controls.Add(this.pictureCheckBoxSortAscending);
			this.panel1.Controls.Add(this.pictureCheckBoxSortDescending);
			this.panel1.Location = new System.Drawing.Point(11, 26);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(328, 63);
			this.panel1.TabIndex = 1;
			// 
			// buttonResetSort
			// 
			this.buttonResetSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonResetSort.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.buttonResetSort.FlatAppearance.BorderSize = 0;
			this.buttonResetSort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonResetSort.Image = ((System.Drawing.Image)(resources.GetObject("buttonResetSort.Image")));
			this.buttonResetSort.Location = new System.Drawing.Point(304, 0);
			this.buttonResetSort.Name = "buttonResetSort";
			this.buttonResetSort.Size = new System.Drawing.Size(20, 20);
			this.buttonResetSort.TabIndex = 3;
			this.toolTip1.SetToolTip(this.buttonResetSort, "Reset sort settings");
			this.buttonResetSort.UseVisualStyleBackColor = true;
			this.buttonResetSort.Click += new System.EventHandler(this.buttonResetSort_Click);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(118, 39);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(64, 13);
			this.label8.TabIndex = 2;
			this.label8.Text = "&Descending";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(-4, 39);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(57, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "&No Sorting";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(57, 39);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(57, 13);
			this.label7.TabIndex = 1;
			this.label7.Text = "&Ascending";
			// 
			// pictureCheckBoxNoSort
			// 
			this.pictureCheckBoxNoSort.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxNoSort.Image")));
			this.pictureCheckBoxNoSort.Location = new System.Drawing.Point(8, 0);
			this.pictureCheckBoxNoSort.Name = "pictureCheckBoxNoSort";
			this.pictureCheckBoxNoSort.RadioButton = false;
			this.pictureCheckBoxNoSort.SelectedItemRectangleColor = System.Drawing.SystemColors.Highlight;
			this.pictureCheckBoxNoSort.Size = new System.Drawing.Size(36, 36);
			this.pictureCheckBoxNoSort.TabIndex = 7;
			this.pictureCheckBoxNoSort.TabStop = false;
			this.pictureCheckBoxNoSort.Value = false;
			this.pictureCheckBoxNoSort.Click += new System.EventHandler(this.pictureCheckBoxNoSort_Click);
			// 
			// pictureCheckBoxSortAscending
			// 
			this.pictureCheckBoxSortAscending.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxSortAscending.Image")));
			this.pictureCheckBoxSortAscending.Location = new System.Drawing.Point(67, 0);
			this.pictureCheckBoxSortAscending.Name = "pictureCheckBoxSortAscending";
			this.pictureCheckBoxSortAscending.RadioButton = false;
			this.pictureCheckBoxSortAscending.SelectedItemRectangleColor = System.Drawing.SystemColors.Highlight;
			this.pictureCheckBoxSortAscending.Size = new System.Drawing.Size(36, 36);
			this.pictureCheckBoxSortAscending.TabIndex = 7;
			this.pictureCheckBoxSortAscending.TabStop = false;
			this.pictureCheckBoxSortAscending.Value = false;
			this.pictureCheckBoxSortAscending.Click += new System.EventHandler(this.pictureCheckBoxSortAscending_Click);
			// 
			// pictureCheckBoxSortDescending
			// 
			this.pictureCheckBoxSortDescending.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxSortDescending.Image")));
			this.pictureCheckBoxSortDescending.Location = new System.Drawing.Point(128, 0);
			this.pictureCheckBoxSortDescending.Name = "pictureCheckBoxSortDescending";
			this.pictureCheckBoxSortDescending.RadioButton = false;
			this.pictureCheckBoxSortDescending.SelectedItemRectangleColor = System.Drawing.SystemColors.Highlight;
			this.pictureCheckBoxSortDescending.Size = new System.Drawing.Size(36, 36);
			this.pictureCheckBoxSortDescending.TabIndex = 8;
			this.pictureCheckBoxSortDescending.TabStop = false;
			this.pictureCheckBoxSortDescending.Value = true;
			this.pictureCheckBoxSortDescending.Click += new System.EventHandler(this.pictureCheckBoxSortDescending_Click);
			// 
			// radioButtonSortAlpha
			// 
			this.radioButtonSortAlpha.AutoSize = true;
			this.radioButtonSortAlpha.Location = new System.Drawing.Point(93, 114);
			this.radioButtonSortAlpha.Name = "radioButtonSortAlpha";
			this.radioButtonSortAlpha.Size = new System.Drawing.Size(83, 17);
			this.radioButtonSortAlpha.TabIndex = 2;
			this.radioButtonSortAlpha.TabStop = true;
			this.radioButtonSortAlpha.Text = "A&lphabetical";
			this.radioButtonSortAlpha.UseVisualStyleBackColor = true;
			// 
			// labelWithDivider2
			// 
			this.labelWithDivider2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(23, 87, 157);
			this.labelWithDivider2.Location = new System.Drawing.Point(3, 8);
			this.labelWithDivider2.Name = "labelWithDivider2";
			this.labelWithDivider2.Size = new System.Drawing.Size(332, 15);
			this.labelWithDivider2.TabIndex = 0;
			this.labelWithDivider2.Text = "Sort Order";
			// 
			// radioButtonSortKey
			// 
			this.radioButtonSortKey.AutoSize = true;
			this.radioButtonSortKey.Location = new System.Drawing.Point(263, 114);
			this.radioButtonSortKey.Name = "radioButtonSortKey";
			this.radioButtonSortKey.Size = new System.Drawing.Size(43, 17);
			this.radioButtonSortKey.TabIndex = 4;
			this.radioButtonSortKey.TabStop = true;
			this.radioButtonSortKey.Text = "&Key";
			this.radioButtonSortKey.UseVisualStyleBackColor = true;
			this.radioButtonSortKey.CheckedChanged += new System.EventHandler(this.radioButtonSortKey_CheckedChanged);
			// 
			// radioButtonSortNumeric
			// 
			this.radioButtonSortNumeric.AutoSize = true;
			this.radioButtonSortNumeric.Location = new System.Drawing.Point(15, 114);
			this.radioButtonSortNumeric.Name = "radioButtonSortNumeric";
			this.radioButtonSortNumeric.Size = new System.Drawing.Size(72, 17);
			this.radioButtonSortNumeric.TabIndex = 1;
			this.radioButtonSortNumeric.TabStop = true;
			this.radioButtonSortNumeric.Text = "N&umerical";
			this.radioButtonSortNumeric.UseVisualStyleBackColor = true;
			this.radioButtonSortNumeric.CheckedChanged += new System.EventHandler(this.radioButtonSortNumeric_CheckedChanged);
			// 
			// labelWithDividerSortType
			// 
			this.labelWithDividerSortType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelWithDividerSortType.ForeColor = System.Drawing.Color.FromArgb(23, 87, 157);
			this.labelWithDividerSortType.Location = new System.Drawing.Point(3, 96);
			this.labelWithDividerSortType.Name = "labelWithDividerSortType";
			this.labelWithDividerSortType.Size = new System.Drawing.Size(332, 15);
			this.labelWithDividerSortType.TabIndex = 0;
			this.labelWithDividerSortType.Text = "Sort Type";
			// 
			// ultraTabPageControlFilter
			// 
			this.ultraTabPageControlFilter.Controls.Add(this.buttonResetFilter);
			this.ultraTabPageControlFilter.Controls.Add(this.radioButtonFilterByField);
			this.ultraTabPageControlFilter.Controls.Add(this.buttonFilterExpression);
			this.ultraTabPageControlFilter.Controls.Add(this.labelWithDivider1);
			this.ultraTabPageControlFilter.Controls.Add(this.textBoxFilterByExpression);
			this.ultraTabPageControlFilter.Controls.Add(this.radioButtonFilterByExpression);
			this.ultraTabPageControlFilter.Controls.Add(this.radioButtonFilterNone);
			this.ultraTabPageControlFilter.Controls.Add(this.tableLayoutPanelFilterByField);
			this.ultraTabPageControlFilter.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControlFilter.Name = "ultraTabPageControlFilter";
			this.ultraTabPageControlFilter.Size = new System.Drawing.Size(347, 301);
			// 
			// buttonResetFilter
			// 
			this.buttonResetFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonResetFilter.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.buttonResetFilter.FlatAppearance.BorderSize = 0;
			this.buttonResetFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonResetFilter.Image = ((System.Drawing.Image)(resources.GetObject("buttonResetFilter.Image")));
			this.buttonResetFilter.Location = new System.Drawing.Point(312, 26);
			this.buttonResetFilter.Name = "buttonResetFilter";
			this.buttonResetFilter.Size = new System.Drawing.Size(20, 20);
			this.buttonResetFilter.TabIndex = 7;
			this.toolTip1.SetToolTip(this.buttonResetFilter, "Reset filter settings");
			this.buttonResetFilter.UseVisualStyleBackColor = true;
			this.buttonResetFilter.Click += new System.EventHandler(this.buttonResetFilter_Click);
			// 
			// radioButtonFilterByField
			// 
			this.radioButtonFilterByField.AutoSize = true;
			this.radioButtonFilterByField.Location = new System.Drawing.Point(11, 52);
			this.radioButtonFilterByField.Name = "radioButtonFilterByField";
			this.radioButtonFilterByField.Size = new System.Drawing.Size(65, 17);
			this.radioButtonFilterByField.TabIndex = 2;
			this.radioButtonFilterByField.TabStop = true;
			this.radioButtonFilterByField.Text = "&By &Field:";
			this.radioButtonFilterByField.UseVisualStyleBackColor = true;
			this.radioButtonFilterByField.CheckedChanged += new System.EventHandler(this.radioButtonFilterByField_CheckedChanged);
			// 
			// buttonFilterExpression
			// 
			this.buttonFilterExpression.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonFilterExpression.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonFilterExpression.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.buttonFilterExpression.Image = OlapControls.Properties.Resources.Function3;
			this.buttonFilterExpression.Location = new System.Drawing.Point(311, 133);
			this.buttonFilterExpression.Name = "buttonFilterExpression";
			this.buttonFilterExpression.Size = new System.Drawing.Size(21, 21);
			this.buttonFilterExpression.TabIndex = 5;
			this.buttonFilterExpression.UseVisualStyleBackColor = false;
			this.buttonFilterExpression.Click += new System.EventHandler(this.buttonFilterExpression_Click);
			// 
			// labelWithDivider1
			// 
			this.labelWithDivider1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(23, 87, 157);
			this.labelWithDivider1.Location = new System.Drawing.Point(3, 8);
			this.labelWithDivider1.Name = "labelWithDivider1";
			this.labelWithDivider1.Size = new System.Drawing.Size(332, 18);
			this.labelWithDivider1.TabIndex = 0;
			this.labelWithDivider1.Text = "Filter Members";
			// 
			// textBoxFilterByExpression
			// 
			this.textBoxFilterByExpression.AlwaysInEditMode = true;
			this.textBoxFilterByExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxFilterByExpression.Location = new System.Drawing.Point(30, 133);
			this.textBoxFilterByExpression.Name = "textBoxFilterByExpression";
			this.textBoxFilterByExpression.Size = new System.Drawing.Size(279, 21);
			this.textBoxFilterByExpression.TabIndex = 4;
			// 
			// radioButtonFilterByExpression
			// 
			this.radioButtonFilterByExpression.AutoSize = true;
			this.radioButtonFilterByExpression.Location = new System.Drawing.Point(11, 110);
			this.radioButtonFilterByExpression.Name = "radioButtonFilterByExpression";
			this.radioButtonFilterByExpression.Size = new System.Drawing.Size(94, 17);
			this.radioButtonFilterByExpression.TabIndex = 3;
			this.radioButtonFilterByExpression.TabStop = true;
			this.radioButtonFilterByExpression.Text = "By E&xpression:";
			this.radioButtonFilterByExpression.UseVisualStyleBackColor = true;
			this.radioButtonFilterByExpression.CheckedChanged += new System.EventHandler(this.radioButtonFilterByExpression_CheckedChanged);
			// 
			// radioButtonFilterNone
			// 
			this.radioButtonFilterNone.AutoSize = true;
			this.radioButtonFilterNone.Location = new System.Drawing.Point(11, 29);
			this.radioButtonFilterNone.Name = "radioButtonFilterNone";
			this.radioButtonFilterNone.Size = new System.Drawing.Size(51, 17);
			this.radioButtonFilterNone.TabIndex = 1;
			this.radioButtonFilterNone.TabStop = true;
			this.radioButtonFilterNone.Text = "&None";
			this.radioButtonFilterNone.UseVisualStyleBackColor = true;
			this.radioButtonFilterNone.CheckedChanged += new System.EventHandler(this.radioButtonFilterNone_CheckedChanged);
			// 
			// tableLayoutPanelFilterByField
			// 
			this.tableLayoutPanelFilterByField.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanelFilterByField.ColumnCount = 3;
			this.tableLayoutPanelFilterByField.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelFilterByField.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.tableLayoutPanelFilterByField.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.tableLayoutPanelFilterByField.Controls.Add(this.comboBoxFilterByField, 0, 1);
			this.tableLayoutPanelFilterByField.Controls.Add(this.label2, 1, 0);
			this.tableLayoutPanelFilterByField.Controls.Add(this.label3, 2, 0);
			this.tableLayoutPanelFilterByField.Controls.Add(this.labelFilterByField, 0, 0);
			this.tableLayoutPanelFilterByField.Controls.Add(this.textBoxFilterByValue, 2, 1);
			this.tableLayoutPanelFilterByField.Controls.Add(this.comboBoxFilterByOperator, 1, 1);
			this.tableLayoutPanelFilterByField.Location = new System.Drawing.Point(27, 52);
			this.tableLayoutPanelFilterByField.Name = "tableLayoutPanelFilterByField";
			this.tableLayoutPanelFilterByField.RowCount = 2;
			this.tableLayoutPanelFilterByField.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelFilterByField.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
			this.tableLayoutPanelFilterByField.Size = new System.Drawing.Size(308, 50);
			this.tableLayoutPanelFilterByField.TabIndex = 6;
			// 
			// comboBoxFilterByField
			// 
			this.comboBoxFilterByField.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxFilterByField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFilterByField.FormattingEnabled = true;
			this.comboBoxFilterByField.Location = new System.Drawing.Point(3, 20);
			this.comboBoxFilterByField.Name = "comboBoxFilterByField";
			this.comboBoxFilterByField.Size = new System.Drawing.Size(162, 21);
			this.comboBoxFilterByField.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(171, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(51, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "&Operator:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(241, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(37, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "&Value:";
			// 
			// labelFilterByField
			// 
			this.labelFilterByField.AutoSize = true;
			this.labelFilterByField.Location = new System.Drawing.Point(3, 0);
			this.labelFilterByField.Name = "labelFilterByField";
			this.labelFilterByField.Size = new System.Drawing.Size(0, 13);
			this.labelFilterByField.TabIndex = 0;
			// 
			// textBoxFilterByValue
			// 
			this.textBoxFilterByValue.AlwaysInEditMode = true;
			this.textBoxFilterByValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxFilterByValue.Location = new System.Drawing.Point(241, 20);
			this.textBoxFilterByValue.Name = "textBoxFilterByValue";
			this.textBoxFilterByValue.Size = new System.Drawing.Size(64, 21);
			this.textBoxFilterByValue.TabIndex = 5;
			// 
			// comboBoxFilterByOperator
			// 
			this.comboBoxFilterByOperator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxFilterByOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFilterByOperator.FormattingEnabled = true;
			this.comboBoxFilterByOperator.Items.AddRange(new object[] {
				"=",
				"<>",
				"<",
				"<=",
				">",
				">="});
			this.comboBoxFilterByOperator.Location = new System.Drawing.Point(171, 20);
			this.comboBoxFilterByOperator.Name = "comboBoxFilterByOperator";
			this.comboBoxFilterByOperator.Size = new System.Drawing.Size(64, 21);
			this.comboBoxFilterByOperator.TabIndex = 3;
			// 
			// ultraTabPageControlTop
			// 
			this.ultraTabPageControlTop.Controls.Add(this.buttonResetTop);
			this.ultraTabPageControlTop.Controls.Add(this.buttonTopCountExpression);
			this.ultraTabPageControlTop.Controls.Add(this.labelWithDivider4);
			this.ultraTabPageControlTop.Controls.Add(this.textBoxTopCountExpression);
			this.ultraTabPageControlTop.Controls.Add(this.radioButtonTopCountByExpression);
			this.ultraTabPageControlTop.Controls.Add(this.radioButtonTopCountByField);
			this.ultraTabPageControlTop.Controls.Add(this.radioButtonTopCountNone);
			this.ultraTabPageControlTop.Controls.Add(this.tableLayoutPanelTopCountByExpression);
			this.ultraTabPageControlTop.Controls.Add(this.tableLayoutPanelTopCountByField);
			this.ultraTabPageControlTop.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControlTop.Name = "ultraTabPageControlTop";
			this.ultraTabPageControlTop.Size = new System.Drawing.Size(347, 301);
			// 
			// buttonResetTop
			// 
			this.buttonResetTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonResetTop.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.buttonResetTop.FlatAppearance.BorderSize = 0;
			this.buttonResetTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonResetTop.Image = ((System.Drawing.Image)(resources.GetObject("buttonResetTop.Image")));
			this.buttonResetTop.Location = new System.Drawing.Point(312, 26);
			this.buttonResetTop.Name = "buttonResetTop";
			this.buttonResetTop.Size = new System.Drawing.Size(20, 20);
			this.buttonResetTop.TabIndex = 25;
			this.toolTip1.SetToolTip(this.buttonResetTop, "Reset top settings");
			this.buttonResetTop.UseVisualStyleBackColor = true;
			this.buttonResetTop.Click += new System.EventHandler(this.buttonResetTop_Click);
			// 
			// buttonTopCountExpression
			// 
			this.buttonTopCountExpression.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonTopCountExpression.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonTopCountExpression.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.buttonTopCountExpression.Image = ((System.Drawing.Image)(resources.GetObject("buttonTopCountExpression.Image")));
			this.buttonTopCountExpression.Location = new System.Drawing.Point(311, 164);
			this.buttonTopCountExpression.Name = "buttonTopCountExpression";
			this.buttonTopCountExpression.Size = new System.Drawing.Size(21, 21);
			this.buttonTopCountExpression.TabIndex = 5;
			this.buttonTopCountExpression.UseVisualStyleBackColor = false;
			this.buttonTopCountExpression.Click += new System.EventHandler(this.buttonTopCountExpression_Click);
			// 
			// labelWithDivider4
			// 
			this.labelWithDivider4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelWithDivider4.ForeColor = System.Drawing.Color.FromArgb(23, 87, 157);
			this.labelWithDivider4.Location = new System.Drawing.Point(3, 8);
			this.labelWithDivider4.Name = "labelWithDivider4";
			this.labelWithDivider4.Size = new System.Drawing.Size(332, 18);
			this.labelWithDivider4.TabIndex = 0;
			this.labelWithDivider4.Text = "Top / Bottom Members";
			// 
			// textBoxTopCountExpression
			// 
			this.textBoxTopCountExpression.AlwaysInEditMode = true;
			this.textBoxTopCountExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxTopCountExpression.Location = new System.Drawing.Point(27, 164);
			this.textBoxTopCountExpression.Name = "textBoxTopCountExpression";
			this.textBoxTopCountExpression.Size = new System.Drawing.Size(282, 21);
			this.textBoxTopCountExpression.TabIndex = 4;
			// 
			// radioButtonTopCountByExpression
			// 
			this.radioButtonTopCountByExpression.AutoSize = true;
			this.radioButtonTopCountByExpression.Location = new System.Drawing.Point(11, 110);
			this.radioButtonTopCountByExpression.Name = "radioButtonTopCountByExpression";
			this.radioButtonTopCountByExpression.Size = new System.Drawing.Size(94, 17);
			this.radioButtonTopCountByExpression.TabIndex = 3;
			this.radioButtonTopCountByExpression.TabStop = true;
			this.radioButtonTopCountByExpression.Text = "By E&xpression:";
			this.radioButtonTopCountByExpression.UseVisualStyleBackColor = true;
			this.radioButtonTopCountByExpression.CheckedChanged += new System.EventHandler(this.radioButtonTopCountByExpression_CheckedChanged);
			// 
			// radioButtonTopCountByField
			// 
			this.radioButtonTopCountByField.AutoSize = true;
			this.radioButtonTopCountByField.Location = new System.Drawing.Point(11, 52);
			this.radioButtonTopCountByField.Name = "radioButtonTopCountByField";
			this.radioButtonTopCountByField.Size = new System.Drawing.Size(65, 17);
			this.radioButtonTopCountByField.TabIndex = 2;
			this.radioButtonTopCountByField.TabStop = true;
			this.radioButtonTopCountByField.Text = "&By &Field:";
			this.radioButtonTopCountByField.UseVisualStyleBackColor = true;
			this.radioButtonTopCountByField.CheckedChanged += new System.EventHandler(this.radioButtonTopCountByField_CheckedChanged);
			// 
			// radioButtonTopCountNone
			// 
			this.radioButtonTopCountNone.AutoSize = true;
			this.radioButtonTopCountNone.Location = new System.Drawing.Point(11, 29);
			this.radioButtonTopCountNone.Name = "radioButtonTopCountNone";
			this.radioButtonTopCountNone.Size = new System.Drawing.Size(51, 17);
			this.radioButtonTopCountNone.TabIndex = 1;
			this.radioButtonTopCountNone.TabStop = true;
			this.radioButtonTopCountNone.Text = "&None";
			this.radioButtonTopCountNone.UseVisualStyleBackColor = true;
			this.radioButtonTopCountNone.CheckedChanged += new System.EventHandler(this.radioButtonTopCountNone_CheckedChanged);
			// 
			// tableLayoutPanelTopCountByExpression
			// 
			this.tableLayoutPanelTopCountByExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanelTopCountByExpression.ColumnCount = 3;
			this.tableLayoutPanelTopCountByExpression.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanelTopCountByExpression.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.tableLayoutPanelTopCountByExpression.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelTopCountByExpression.Controls.Add(this.comboBoxTopCountExpressionType, 0, 1);
			this.tableLayoutPanelTopCountByExpression.Controls.Add(this.label13, 1, 0);
			this.tableLayoutPanelTopCountByExpression.Controls.Add(this.label15, 0, 0);
			this.tableLayoutPanelTopCountByExpression.Controls.Add(this.spinnerTopCountExpressionCount, 1, 1);
			this.tableLayoutPanelTopCountByExpression.Location = new System.Drawing.Point(27, 108);
			this.tableLayoutPanelTopCountByExpression.Name = "tableLayoutPanelTopCountByExpression";
			this.tableLayoutPanelTopCountByExpression.RowCount = 2;
			this.tableLayoutPanelTopCountByExpression.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelTopCountByExpression.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
			this.tableLayoutPanelTopCountByExpression.Size = new System.Drawing.Size(308, 50);
			this.tableLayoutPanelTopCountByExpression.TabIndex = 24;
			// 
			// comboBoxTopCountExpressionType
			// 
			this.comboBoxTopCountExpressionType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxTopCountExpressionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTopCountExpressionType.FormattingEnabled = true;
			this.comboBoxTopCountExpressionType.Items.AddRange(new object[] {
				"Top Count",
				"Bottom Count"});
			this.comboBoxTopCountExpressionType.Location = new System.Drawing.Point(3, 20);
			this.comboBoxTopCountExpressionType.Name = "comboBoxTopCountExpressionType";
			this.comboBoxTopCountExpressionType.Size = new System.Drawing.Size(94, 21);
			this.comboBoxTopCountExpressionType.TabIndex = 1;
			this.comboBoxTopCountExpressionType.SelectedIndexChanged += new System.EventHandler(this.comboBoxTopCountExpressionType_SelectedIndexChanged);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(103, 0);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(38, 13);
			this.label13.TabIndex = 2;
			this.label13.Text = "C&ount:";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(3, 0);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(0, 13);
			this.label15.TabIndex = 0;
			// 
			// spinnerTopCountExpressionCount
			// 
			this.spinnerTopCountExpressionCount.Dock = System.Windows.Forms.DockStyle.Fill;
			this.spinnerTopCountExpressionCount.Location = new System.Drawing.Point(103, 20);
			this.spinnerTopCountExpressionCount.Maximum = new decimal(new int[] {
				1000,
				0,
				0,
				0});
			this.spinnerTopCountExpressionCount.Name = "spinnerTopCountExpressionCount";
			this.spinnerTopCountExpressionCount.Size = new System.Drawing.Size(44, 20);
			this.spinnerTopCountExpressionCount.TabIndex = 3;
			// 
			// tableLayoutPanelTopCountByField
			// 
			this.tableLayoutPanelTopCountByField.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanelTopCountByField.ColumnCount = 3;
			this.tableLayoutPanelTopCountByField.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanelTopCountByField.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.tableLayoutPanelTopCountByField.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelTopCountByField.Controls.Add(this.comboBoxTopCountFieldType, 0, 1);
			this.tableLayoutPanelTopCountByField.Controls.Add(this.label4, 1, 0);
			this.tableLayoutPanelTopCountByField.Controls.Add(this.label5, 2, 0);
			this.tableLayoutPanelTopCountByField.Controls.Add(this.comboBoxTopCountField, 2, 1);
			this.tableLayoutPanelTopCountByField.Controls.Add(this.label12, 0, 0);
			this.tableLayoutPanelTopCountByField.Controls.Add(this.spinnerTopCountFieldCount, 1, 1);
			this.tableLayoutPanelTopCountByField.Location = new System.Drawing.Point(27, 52);
			this.tableLayoutPanelTopCountByField.Name = "tableLayoutPanelTopCountByField";
			this.tableLayoutPanelTopCountByField.RowCount = 2;
			this.tableLayoutPanelTopCountByField.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelTopCountByField.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
			this.tableLayoutPanelTopCountByField.Size = new System.Drawing.Size(308, 50);
			this.tableLayoutPanelTopCountByField.TabIndex = 24;
			// 
			// comboBoxTopCountFieldType
			// 
			this.comboBoxTopCountFieldType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxTopCountFieldType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTopCountFieldType.FormattingEnabled = true;
			this.comboBoxTopCountFieldType.Items.AddRange(new object[] {
				"Top Count",
				"Bottom Count"});
			this.comboBoxTopCountFieldType.Location = new System.Drawing.Point(3, 20);
			this.comboBoxTopCountFieldType.Name = "comboBoxTopCountFieldType";
			this.comboBoxTopCountFieldType.Size = new System.Drawing.Size(94, 21);
			this.comboBoxTopCountFieldType.TabIndex = 1;
			this.comboBoxTopCountFieldType.SelectedIndexChanged += new System.EventHandler(this.comboBoxTopCountFieldType_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(103, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(38, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "&Count:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(153, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(32, 13);
			this.label5.TabIndex = 4;
			this.label5.Text = "F&ield:";
			// 
			// comboBoxTopCountField
			// 
			this.comboBoxTopCountField.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxTopCountField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTopCountField.FormattingEnabled = true;
			this.comboBoxTopCountField.Location = new System.Drawing.Point(153, 20);
			this.comboBoxTopCountField.Name = "comboBoxTopCountField";
			this.comboBoxTopCountField.Size = new System.Drawing.Size(152, 21);
			this.comboBoxTopCountField.TabIndex = 5;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(3, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(0, 13);
			this.label12.TabIndex = 0;
			// 
			// spinnerTopCountFieldCount
			// 
			this.spinnerTopCountFieldCount.Dock = System.Windows.Forms.DockStyle.Fill;
			this.spinnerTopCountFieldCount.Location = new System.Drawing.Point(103, 20);
			this.spinnerTopCountFieldCount.Maximum = new decimal(new int[] {
				1000,
				0,
				0,
				0});
			this.spinnerTopCountFieldCount.Name = "spinnerTopCountFieldCount";
			this.spinnerTopCountFieldCount.Size = new System.Drawing.Size(44, 20);
			this.spinnerTopCountFieldCount.TabIndex = 3;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(170, 339);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 25);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(256, 339);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 25);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// ultraTabControlMemberBrowser
			// 
			this.ultraTabControlMemberBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ultraTabControlMemberBrowser.Controls.Add(this.ultraTabSharedControlsPage1);
			this.ultraTabControlMemberBrowser.Controls.Add(this.ultraTabPageControlMemberBrowser);
			this.ultraTabControlMemberBrowser.Controls.Add(this.ultraTabPageControlSort);
			this.ultraTabControlMemberBrowser.Controls.Add(this.ultraTabPageControlFilter);
			this.ultraTabControlMemberBrowser.Controls.Add(this.ultraTabPageControlTop);
			this.ultraTabControlMemberBrowser.Location = new System.Drawing.Point(0, 3);
			this.ultraTabControlMemberBrowser.Name = "ultraTabControlMemberBrowser";
			this.ultraTabControlMemberBrowser.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.ultraTabControlMemberBrowser.Size = new System.Drawing.Size(349, 322);
			this.ultraTabControlMemberBrowser.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
			this.ultraTabControlMemberBrowser.TabIndex = 0;
			ultraTab1.TabPage = this.ultraTabPageControlMemberBrowser;
			ultraTab1.Text = "Members";
			ultraTab2.TabPage = this.ultraTabPageControlSort;
			ultraTab2.Text = "Sort";
			ultraTab3.TabPage = this.ultraTabPageControlFilter;
			ultraTab3.Text = "Filter";
			ultraTab4.Key = "Top";
			ultraTab4.TabPage = this.ultraTabPageControlTop;
			ultraTab4.Text = "Top";
			this.ultraTabControlMemberBrowser.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
				ultraTab1,
				ultraTab2,
				ultraTab3,
				ultraTab4});
			this.ultraTabControlMemberBrowser.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.ultraTabControlMemberBrowser_ActiveTabChanged);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(347, 301);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.linkLabelTop, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.linkLabelSort, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.linkLabelFilter, 0, 1);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(-2, 330);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(134, 43);
			this.tableLayoutPanel1.TabIndex = 5;
			// 
			// linkLabelTop
			// 
			this.linkLabelTop.AutoSize = true;
			this.linkLabelTop.Dock = System.Windows.Forms.DockStyle.Left;
			this.linkLabelTop.LinkColor = System.Drawing.Color.FromArgb(23, 87, 157);
			this.linkLabelTop.Location = new System.Drawing.Point(3, 26);
			this.linkLabelTop.Name = "linkLabelTop";
			this.linkLabelTop.Size = new System.Drawing.Size(26, 17);
			this.linkLabelTop.TabIndex = 8;
			this.linkLabelTop.TabStop = true;
			this.linkLabelTop.Text = "Top";
			this.linkLabelTop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTop_LinkClicked);
			// 
			// linkLabelSort
			// 
			this.linkLabelSort.AutoSize = true;
			this.linkLabelSort.Dock = System.Windows.Forms.DockStyle.Left;
			this.linkLabelSort.LinkColor = System.Drawing.Color.FromArgb(23, 87, 157);
			this.linkLabelSort.Location = new System.Drawing.Point(3, 0);
			this.linkLabelSort.Name = "linkLabelSort";
			this.linkLabelSort.Size = new System.Drawing.Size(38, 13);
			this.linkLabelSort.TabIndex = 7;
			this.linkLabelSort.TabStop = true;
			this.linkLabelSort.Text = "Sorted";
			this.linkLabelSort.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSort_LinkClicked);
			// 
			// linkLabelFilter
			// 
			this.linkLabelFilter.AutoSize = true;
			this.linkLabelFilter.Dock = System.Windows.Forms.DockStyle.Left;
			this.linkLabelFilter.LinkColor = System.Drawing.Color.FromArgb(23, 87, 157);
			this.linkLabelFilter.Location = new System.Drawing.Point(3, 13);
			this.linkLabelFilter.Name = "linkLabelFilter";
			this.linkLabelFilter.Size = new System.Drawing.Size(41, 13);
			this.linkLabelFilter.TabIndex = 10;
			this.linkLabelFilter.TabStop = true;
			this.linkLabelFilter.Text = "Filtered";
			this.linkLabelFilter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFilter_LinkClicked);
			// 
			// buttonHelp
			// 
			this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonHelp.FlatAppearance.BorderSize = 0;
			this.buttonHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
			this.buttonHelp.Location = new System.Drawing.Point(330, 2);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(16, 16);
			this.buttonHelp.TabIndex = 25;
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// MemberBrowserDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(348, 376);
			this.ControlBox = false;
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.ultraTabControlMemberBrowser);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MinimumSize = new System.Drawing.Size(320, 370);
			this.Name = "MemberBrowserDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "<Caption>";
			this.Load += new System.EventHandler(this.MemberBrowserDialog_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MemberBrowserDialog_FormClosing);
			this.ultraTabPageControlMemberBrowser.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.contextMenuStripSelection.ResumeLayout(false);
			this.toolStripSelection.ResumeLayout(false);
			this.toolStripSelection.PerformLayout();
			this.ultraTabPageControlSort.ResumeLayout(false);
			this.ultraTabPageControlSort.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBoxSortByExpression)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxNoSort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxSortAscending)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxSortDescending)).EndInit();
			this.ultraTabPageControlFilter.ResumeLayout(false);
			this.ultraTabPageControlFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBoxFilterByExpression)).EndInit();
			this.tableLayoutPanelFilterByField.ResumeLayout(false);
			this.tableLayoutPanelFilterByField.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBoxFilterByValue)).EndInit();
			this.ultraTabPageControlTop.ResumeLayout(false);
			this.ultraTabPageControlTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBoxTopCountExpression)).EndInit();
			this.tableLayoutPanelTopCountByExpression.ResumeLayout(false);
			this.tableLayoutPanelTopCountByExpression.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinnerTopCountExpressionCount)).EndInit();
			this.tableLayoutPanelTopCountByField.ResumeLayout(false);
			this.tableLayoutPanelTopCountByField.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinnerTopCountFieldCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControlMemberBrowser)).EndInit();
			this.ultraTabControlMemberBrowser.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private void ultraTabControlMemberBrowser_ActiveTabChanged(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventArgs e)
		{
			if (!m_enableEvents) return;
		}

		/// <summary>
		/// Runs on every close. With OK, the selection is first saved into a fresh
		/// MemberBrowserSettings only to read SelectionCardinality.
		/// </summary>
		private void MemberBrowserDialog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// the selection is measured on a scratch copy: the caller's settings change only when the close goes through
			MemberBrowserSettings settings = memberBrowser1.MemberBrowserSettings;
			memberBrowser1.MemberBrowserSettings = new MemberBrowserSettings();
			if (DialogResult == System.Windows.Forms.DialogResult.OK)
				SaveSettings();
			int selectionCardinality = memberBrowser1.MemberBrowserSettings.SelectionCardinality;
			// The caller's object must be put back before the second SaveSettings below, or that
			// save would land in the scratch copy and be lost.
			memberBrowser1.MemberBrowserSettings = settings;
            // Above 10000 members the user must confirm, and answering No cancels the close. With
            // 25000 members the message reads as many as 25,000 members in a culture using commas,
            // from the #,##0 format.
            if (selectionCardinality > 10000 && DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                if (MessageBox.Show(String.Format("The selection contains as many as {0:#,##0} members and the recommended maximum is 10000. The resulting report may take a long time.\n\n" +
                    "It’s recommended to apply Filter / Top to reduce the amount of members.\n\n" +
                    "Do you want to continue?", selectionCardinality), "Member Warning",
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) != System.Windows.Forms.DialogResult.Yes)
                {
                    e.Cancel = true;
                }
            }

			// An empty list blocks OK and shows the error beside labelErrorProvider; the add
			// helpers clear it again once something is added.
			if (DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				if (this.treeViewSelection.Nodes.Count == 0)
				{
					this.errorProvider1.SetError(labelErrorProvider, "You have to select at least one member.\nSelect members by double-clicking them or dragging them to this this window");					
					e.Cancel = true;
					return;
				}
				// Settings are written to the caller's object and Excel names registered only when
				// neither the size warning nor the empty check cancelled.
				if (!e.Cancel)
				{
					SaveSettings();
					UpdateVariabes();
				}
			}
		}

		/// <summary>
		/// Opens a compiled help file in a Help folder beside the assembly, found by turning the
		/// assembly's CodeBase into a local path, at the topic for the current tab; Filter and Top
		/// share one topic.
		/// </summary>
		private void buttonHelp_Click(object sender, EventArgs e)
		{
			string helpFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath), "Help\\MeldeTra Dimensions.chm");
			if (ultraTabControlMemberBrowser.SelectedTab == ultraTabPageControlMemberBrowser.Tab)
			{
				System.Windows.Forms.Help.ShowHelp(null, helpFileName, "IDH_Topic_MemberBrowser.htm");
			}
			if (ultraTabControlMemberBrowser.SelectedTab == ultraTabPageControlFilter.Tab || ultraTabControlMemberBrowser.SelectedTab == ultraTabPageControlTop.Tab )
			{
				System.Windows.Forms.Help.ShowHelp(null, helpFileName, "IDH_Topic_MemberBrowserFilterAndRanking.htm");
			}
			if (ultraTabControlMemberBrowser.SelectedTab == ultraTabPageControlSort.Tab)
			{
				System.Windows.Forms.Help.ShowHelp(null, helpFileName, "IDH_Topic_MemberBrowserSort.htm");
			}

		}

		/// <summary>
		/// Keeps focus in the periods box while a last-periods function is selected and the text is
		/// not an integer or is 0.
		/// </summary>
		private void toolStripTextBoxPeriods_Validating(object sender, CancelEventArgs e)
		{
			if (treeViewSelection.SelectedNode != null)
			{
				if (treeViewSelection.SelectedNode.Tag is MdMemberFunctionLastPeriods)
				{
					MdMemberFunctionLastPeriods func = (MdMemberFunctionLastPeriods)treeViewSelection.SelectedNode.Tag;
					int periods = 0;
					if (Int32.TryParse(this.toolStripTextBoxPeriods.Text, out periods))
					{
						if (periods == 0)
						{
							e.Cancel = true;
						}
					}
					else
					{
						e.Cancel = true;
					}
				}
			}
		}

		/// <summary>
		/// The chart menu opens only for a selected micro-chart node. The three menu handlers rely
		/// on this when they take the selected node's Tag as a micro-chart function.
		/// </summary>
		private void contextMenuStripSelection_Opening(object sender, CancelEventArgs e)
		{
			if (treeViewSelection.SelectedNode == null)
			{
				e.Cancel = true;
			}
			else if (! (treeViewSelection.SelectedNode.Tag is MdMemberFunctionMicroChart))
			{
				e.Cancel = true;
			}
		}

		private void formatChartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FormatChart();
		}


		/// <summary>
		/// The chart dialog edits func through ref and reports whether to keep the change; the
		/// node's Tag is replaced only on true.
		/// </summary>
		private void FormatChart()
		{
			MdMemberFunctionMicroChart func = treeViewSelection.SelectedNode.Tag as MdMemberFunctionMicroChart;
			if (func == null) return;
			if (MicroChartsDialogs.FormatChart(ref func, this.Connection, this.Hierarchy.CubeName, this.PivotTableVariables, this.ExcelNames))
			{
				treeViewSelection.SelectedNode.Tag = func;
			}
		}

		/// <summary>
		/// Also hands over the pivot table control settings kept from the PivotTableControlSettings
		/// setter; the Tag is replaced only when the editor returns true.
		/// </summary>
		private void dataSourceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MdMemberFunctionMicroChart func = (MdMemberFunctionMicroChart)treeViewSelection.SelectedNode.Tag;
			if (MicroChartsDialogs.EditDatasource(ref func, this.Connection, this.Hierarchy.CubeName, m_pivotTableControlSettings))
			{
				treeViewSelection.SelectedNode.Tag = func;
			}
		}

		/// <summary>
		/// Same pattern: the Tag is replaced only when the chart type dialog returns true.
		/// </summary>
		private void chartTypeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MdMemberFunctionMicroChart func = (MdMemberFunctionMicroChart)treeViewSelection.SelectedNode.Tag;
			if (MicroChartsDialogs.ChangeChartType(ref func))
			{
				treeViewSelection.SelectedNode.Tag = func;
			}
		}

		/// <summary>
		/// Removes only the selected node; the toolbar is then refreshed so Remove turns off once
		/// the list is empty.
		/// </summary>
		private void toolStripButtonRemoveSelection_Click(object sender, EventArgs e)
		{
			if (treeViewSelection.SelectedNode != null)
			{
				treeViewSelection.SelectedNode.Remove();
			}
			UpdateSelectionToolbar();
		}

		/// <summary>
		/// The three browser event targets wired in InitializeComponent; each appends the item to
		/// the end of the selection list.
		/// </summary>
		private void memberBrowser1_AddLevelEvent(MdLevel level)
		{
            AddLevelNodeToSelection(level);
		}

		private void memberBrowser1_AddMemberEvent(MdMember member)
		{
            AddMemberNodeToSelection(member);
		}

        private void memberBrowser1_AddMemberFunctionEvent(MdMemberFunction func)
        {
            AddMemberFunctionNodeToSelection(func);
        }


		private void treeViewSelection_AfterSelect(object sender, TreeViewEventArgs e)
		{
			UpdateSelectionToolbar();
		}

		/// <summary>
		/// Rebuilds the toolbar state for the current node. The periods controls are hidden first
		/// and shown again only for a last-periods function. Up is enabled unless the node is first
		/// and Down unless it is last: in a list of three with the last selected, Up is on and Down
		/// off.
		/// </summary>
		private void UpdateSelectionToolbar()
		{
			this.toolStripSeparator1.Visible = false;
			this.toolStripTextBoxPeriods.Visible = false;
			this.toolStripLabelPeriods.Visible = false;

			if (treeViewSelection.SelectedNode != null)
			{
                //// Period Selection Panel ////
				if (treeViewSelection.SelectedNode.Tag is MdMemberFunctionLastPeriods)
				{
					toolStripSeparator1.Visible = true;
					toolStripTextBoxPeriods.Visible = true;
					// Filling the box raises TextChanged, which writes the same count straight
					// back to the function.
					toolStripTextBoxPeriods.Text = ((MdMemberFunctionLastPeriods)treeViewSelection.SelectedNode.Tag).PeriodsCount.ToString();
					toolStripLabelPeriods.Visible = true;
				}

                //// Selection Buttons ////
                int index = treeViewSelection.SelectedNode.Index;
                if (index > 0 && treeViewSelection.Nodes.Count > 1)
                {
                    toolStripButtonUp.Enabled = true;
                }
                else
                {
                    toolStripButtonUp.Enabled = false;
                }

                if (index < treeViewSelection.Nodes.Count - 1)
                {
                    toolStripButtonDown.Enabled = true;
                }
                else
                {
                    toolStripButtonDown.Enabled = false;
                }

				// && binds tighter than ||, so the test reads: a member function that is not a
				// micro-chart, or a member. Only these get the Exclude button, checked to match
				// the object's flag.
				if (treeViewSelection.SelectedNode.Tag is MdMemberFunction && !(treeViewSelection.SelectedNode.Tag is MdMemberFunctionMicroChart) ||
					(treeViewSelection.SelectedNode.Tag is MdMember))
				{
					IMdObject mdObj = treeViewSelection.SelectedNode.Tag as IMdObject;
					toolStripButtonExclude.Enabled = true;
					toolStripButtonExclude.Checked = mdObj.Exclude;
				}
				else
				{
					toolStripButtonExclude.Enabled = false;
				}
			}

			// Remove depends only on whether the list has nodes, not on whether one is selected.
			if (treeViewSelection.Nodes.Count == 0)
			{
				toolStripButtonRemoveSelection.Enabled = false;
			}
			else
			{
				toolStripButtonRemoveSelection.Enabled = true;
			}
		}
		
		/// <summary>
		/// Moves the selected node one place down by inserting a clone after its next sibling and
		/// then removing the original. With A, B, C and A selected, B has index 1, the clone goes
		/// in at 2 giving A, B, A', C, and removing A leaves B, A', C. Selecting the clone raises
		/// AfterSelect, which refreshes the toolbar.
		/// </summary>
		private void toolStripButtonDown_Click(object sender, EventArgs e)
		{
			TreeNode selectedNode = treeViewSelection.SelectedNode;
			TreeNode nextNode;
			if (selectedNode != null)
			{
				if ((nextNode = selectedNode.NextNode) != null)
				{
					TreeNode newNode = (TreeNode)selectedNode.Clone();
					if (selectedNode.Parent == null)
					{
						// Insert comes before Remove, so nextNode.Index is read while the original
						// still sits above it.
						treeViewSelection.Nodes.Insert(nextNode.Index + 1, newNode);
					}
					else
					{
						selectedNode.Parent.Nodes.Insert(nextNode.Index + 1, newNode);
					}
					selectedNode.Remove();
					treeViewSelection.SelectedNode = newNode;
				}

			}
		}

		/// <summary>
		/// Same move upward: the clone is inserted at the previous sibling's index, pushing that
		/// sibling down, before the original is removed. With A, B, C and C selected, the clone
		/// goes in at 1 giving A, C', B, C, and removal leaves A, C', B.
		/// </summary>
		private void toolStripButtonUp_Click(object sender, EventArgs e)
		{
			TreeNode selectedNode = treeViewSelection.SelectedNode;
			TreeNode prevNode;
			if (selectedNode != null)
			{
				if ((prevNode = selectedNode.PrevNode) != null)
				{
					TreeNode newNode = (TreeNode)selectedNode.Clone();
					if (selectedNode.Parent == null)
					{
						treeViewSelection.Nodes.Insert(prevNode.Index, newNode);
					}
					else
					{
						selectedNode.Parent.Nodes.Insert(prevNode.Index, newNode);
					}
					selectedNode.Remove();
					treeViewSelection.SelectedNode = newNode;
				}

			}

		}

		/// <summary>
		/// The dropped string isn't read; the drop calls the browser's SelectMembers instead.
		/// </summary>
		private void treeViewSelection_DragDrop(object sender, DragEventArgs e)
		{
			memberBrowser1.SelectMembers();
		}

		private void treeViewSelection_DragEnter(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Flips the selected object's Exclude flag, keeps the toolbar button in step and restyles
		/// the node; the node's Tag is the object itself, so the flag travels with it into
		/// SaveSelectionSettings.
		/// </summary>
		private void toolStripButtonExclude_Click(object sender, EventArgs e)
		{
			TreeNode node = treeViewSelection.SelectedNode;
			if (node != null)
			{
				IMdObject mdObj = treeViewSelection.SelectedNode.Tag as IMdObject;
				if (mdObj != null)
				{
					mdObj.Exclude = !mdObj.Exclude;
					treeViewSelection.SelectedNode.Tag = mdObj;
					toolStripButtonExclude.Checked = mdObj.Exclude;
				}
				SetNodeIconAndToolTip(node);
			}
		}

		/// <summary>
		/// Clears the whole list; the stored settings change only when the dialog closes with OK.
		/// </summary>
		private void toolStripButtonResetSelection_Click(object sender, EventArgs e)
		{
			treeViewSelection.Nodes.Clear();
			UpdateSelectionToolbar();
		}

		private void treeViewSelection_MouseMove(object sender, MouseEventArgs e)
		{
		}
	}
}
