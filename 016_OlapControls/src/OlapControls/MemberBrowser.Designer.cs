using Infragistics.Win.UltraWinTree;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
namespace OlapControls {
    public class MemberBrowser : System.Windows.Forms.UserControl, IHierarchyControl {
        public MemberBrowser() {
            this.InitializeComponent();
            this.memberBrowserTree1.ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip_Opening);
            this.m_commandBuilder = new CommandBuilder();
        }

        public PivotTableControlSettings PivotTableControlSettings {
            set {
                this.m_pivotTableControlSettings = value;
            }
        }
        public bool AllowMicroCharts {
            get {
                return this.m_allowMicroCharts;
            }
            set {
                this.m_allowMicroCharts = value;
            }
        }
        public Dictionary<string, string> ExcelNames {
            get {
                return this.m_excelNames;
            }
            set {
                this.m_excelNames = value;
            }
        }
        public PivotTableVariables PivotTableVariables {
            get {
                return this.m_pivotTableVariables;
            }
            set {
                this.m_pivotTableVariables = value;
            }
        }
        public bool IsDependent {
            get {
                return this.m_IsDependent;
            }
            set {
                this.memberBrowserTree1.ShowCurrentMember = value;
                this.m_IsDependent = value;
            }
        }
        public MemberBrowserSettings MemberBrowserSettings {
            get {
                return this.m_settings;
            }
            set {
                this.m_settings = value;
            }
        }
        public string MdxSetExpression2 {
            get {
                return this.memberBrowserTree1.MdxSetExpression2;
            }
            set {
                this.memberBrowserTree1.MdxSetExpression2 = value;
            }
        }
        public int MaxMemberCount {
            get {
                return this.memberBrowserTree1.MaxMemberCount;
            }
            set {
                this.memberBrowserTree1.MaxMemberCount = value;
            }
        }
        public bool ShowLevels {
            get {
                return this.memberBrowserTree1.ShowLevels;
            }
            set {
                this.memberBrowserTree1.ShowLevels = value;
            }
        }
        public bool ShowCurrentMember {
            get {
                return this.memberBrowserTree1.ShowCurrentMember;
            }
            set {
                this.memberBrowserTree1.ShowCurrentMember = value;
            }
        }
        public bool ShowHiddenObjects {
            get {
                return this.memberBrowserTree1.ShowHiddenObjects;
            }
            set {
                this.memberBrowserTree1.ShowHiddenObjects = value;
            }
        }

    #region private methods

        private bool MembersAreDescendant(Microsoft.AnalysisServices.AdomdClient.AdomdConnection adomdConnection, string cubeName, UltraTreeNode node, List<MdMember> list) {
            if ((!this.Hierarchy.UniqueName.StartsWith("[Measures]") || node.Tag != null) && node.Tag != null) return MdSchemaBuilder.MembersAreDescendant(this.Connection, Hierarchy.CubeName, ((IMdObject)node.Tag).UniqueName, m_settings.SelectedMembers);

            return true;
        }
        private void SelectSelectedMemberFunctionNodes(List<UltraTreeNode> selectedMemberNodes, UltraTreeNode node, string uniqueMemberName) {
            foreach (MdMemberFunction memberFunction in m_settings.SelectedMemberFunctions) {
                if (memberFunction.UniqueName == uniqueMemberName) {
                    selectedMemberNodes.Add(node);
                }
            }
        }

        private bool SelectSelectedMemberNodes(List<UltraTreeNode> selectedMemberNodes, UltraTreeNode node, string uniqueMemberName) {
            foreach (MdMember member in m_settings.SelectedMembers) {
                if (member.UniqueName == uniqueMemberName) {
                    if (!selectedMemberNodes.Contains(node)) {
                        selectedMemberNodes.Add(node);
                    }
                }
            }
            return selectedMemberNodes.Count == m_settings.SelectedMembers.Count;
        }
        private bool MemberIsInSelectedMemberFunctions(string uniqueMemberName) {
            foreach (MdMemberFunction memberFunction in m_settings.SelectedMemberFunctions) {
                if (memberFunction.UniqueName == uniqueMemberName) {
                    return true;
                }
            }
            return false;
        }
        private bool MemberIsInSelectedMembers(string uniqueMemberName) {
            foreach (MdMember member in m_settings.SelectedMembers) {
                if (member.UniqueName == uniqueMemberName) {
                    return true;
                }
            }
            return false;
        }
        private bool SelectMemberNodes(UltraTreeNode nodeParent, List<UltraTreeNode> selectedNodes) {
            this.memberBrowserTree1.TreeBuilder.ExpandNode(nodeParent, true);
            foreach (UltraTreeNode node in nodeParent.Nodes) {
                IMdObject iMdObject = node.Tag as IMdObject;
                if (iMdObject != null && iMdObject != null && MemberIsInSelectedMembers(iMdObject.UniqueName)) {
                    if (SelectSelectedMemberNodes(selectedNodes, node, iMdObject.UniqueName)) return true;
                }

                if (MembersAreDescendant(this.Connection, this.Hierarchy.CubeName, node, this.m_settings.SelectedMembers)) {
                    node.Expanded = true;
                    if (SelectMemberNodes(node, selectedNodes)) return true;
                }
            }
            return false;
        }

        private bool SelectMemberFunctionNodes(MdMemberFunction memberFunction, UltraTreeNode nodeParent, List<UltraTreeNode> selectedNodes) {
            this.memberBrowserTree1.TreeBuilder.ExpandNode(nodeParent, true);
            foreach (UltraTreeNode node in nodeParent.Nodes) {
                MdMember member = node.Tag as MdMember;
                if (member != null && member != null && memberFunction.UniqueName == member.UniqueName) {
                    node.Expanded = true;
                    this.memberBrowserTree1.TreeBuilder.AddFunctionNode(node, memberFunction);
                    selectedNodes.Add(node.Nodes[0]);
                    return true;
                }
                if (member != null && MdSchemaBuilder.MemberIsDescendant(this.Connection, this.Hierarchy.CubeName, member.UniqueName, memberFunction.UniqueName)) {
                    node.Expanded = true;
                    if (SelectMemberFunctionNodes(memberFunction, node, selectedNodes)) {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool SelectKpiNodes(MdKpi kpi, UltraTreeNode nodeParent, List<UltraTreeNode> selectedNodes) {
            this.memberBrowserTree1.TreeBuilder.ExpandNode(nodeParent, true);
            foreach (UltraTreeNode node in nodeParent.Nodes) {
                MdKpi mdKpi = node.Tag as MdKpi;
                if (mdKpi != null && mdKpi != null && kpi.Name == mdKpi.Name) {
                    selectedNodes.Add(node);
                    return true;
                }
                node.Expanded = true;
                if (this.SelectKpiNodes(kpi, node, selectedNodes)) {
                    return true;
                }
            }
            return false;
        }
        #endregion

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MemberBrowser));
            MdUltraTreeBuilder mdUltraTreeBuilder1 = new MdUltraTreeBuilder();
            this.ToolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripFind = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonClose = new System.Windows.Forms.ToolStripButton();
            this.ToolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBoxFind = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButtonFind2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSelectAll = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectMembersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectDescendantsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dummyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.selectLastPeriodsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addMicroChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMemberBrowser = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSelectMembers = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSelectDescendants = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripButtonSelectLastPeriods = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonShowLevels = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonShowMembers = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAddMircoChart = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.memberBrowserTree1 = new OlapControls.MemberTree();
            this.toolStripFind.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStripMemberBrowser.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolStripButton7
            // 
            this.ToolStripButton7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ToolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButton7.Name = "ToolStripButton7";
            this.ToolStripButton7.Size = new System.Drawing.Size(23, 22);
            this.ToolStripButton7.Text = "Show Flat View";
            // 
            // toolStripFind
            // 
            this.toolStripFind.AutoSize = false;
            this.toolStripFind.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripFind.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripFind.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonClose,
            this.ToolStripLabel1,
            this.toolStripTextBoxFind,
            this.toolStripButtonFind2});
            this.toolStripFind.Location = new System.Drawing.Point(0, 123);
            this.toolStripFind.Name = "toolStripFind";
            this.toolStripFind.Size = new System.Drawing.Size(322, 27);
            this.toolStripFind.TabIndex = 19;
            this.toolStripFind.Visible = false;
            // 
            // toolStripButtonClose
            // 
            this.toolStripButtonClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonClose.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonClose.Image")));
            this.toolStripButtonClose.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonClose.Name = "toolStripButtonClose";
            this.toolStripButtonClose.Size = new System.Drawing.Size(23, 24);
            this.toolStripButtonClose.Text = "Hide Find Bar";
            this.toolStripButtonClose.Click += new System.EventHandler(this.toolStripButtonClose_Click);
            // 
            // ToolStripLabel1
            // 
            this.ToolStripLabel1.Name = "ToolStripLabel1";
            this.ToolStripLabel1.Size = new System.Drawing.Size(31, 24);
            this.ToolStripLabel1.Text = "Find:";
            // 
            // toolStripTextBoxFind
            // 
            this.toolStripTextBoxFind.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.toolStripTextBoxFind.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.toolStripTextBoxFind.Name = "toolStripTextBoxFind";
            this.toolStripTextBoxFind.Size = new System.Drawing.Size(100, 27);
            this.toolStripTextBoxFind.ToolTipText = "Use the asterisk (*) for wildcards searches. E.g. “Pro*” to find “Products” or “*e" +
                "d” to find “heated”.";
            // 
            // toolStripButtonFind2
            // 
            this.toolStripButtonFind2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFind2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFind2.Image")));
            this.toolStripButtonFind2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFind2.Name = "toolStripButtonFind2";
            this.toolStripButtonFind2.Size = new System.Drawing.Size(23, 24);
            this.toolStripButtonFind2.Text = "Find";
            this.toolStripButtonFind2.Click += new System.EventHandler(this.toolStripButtonFind2_Click);
            // 
            // toolStripButtonSelectAll
            // 
            this.toolStripButtonSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelectAll.Name = "toolStripButtonSelectAll";
            this.toolStripButtonSelectAll.Size = new System.Drawing.Size(54, 24);
            this.toolStripButtonSelectAll.Text = "Select All";
            this.toolStripButtonSelectAll.Click += new System.EventHandler(this.toolStripButtonSelectAll_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectMembersToolStripMenuItem,
            this.selectDescendantsToolStripMenuItem,
            this.selectLastPeriodsToolStripMenuItem,
            this.addMicroChartToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(221, 114);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip_Opening);
            // 
            // selectMembersToolStripMenuItem
            // 
            this.selectMembersToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("selectMembersToolStripMenuItem.Image")));
            this.selectMembersToolStripMenuItem.Name = "selectMembersToolStripMenuItem";
            this.selectMembersToolStripMenuItem.ShortcutKeyDisplayString = "Double-click";
            this.selectMembersToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.selectMembersToolStripMenuItem.Text = "Select Member(s)";
            this.selectMembersToolStripMenuItem.Click += new System.EventHandler(this.selectMembersToolStripMenuItem_Click);
            // 
            // selectDescendantsToolStripMenuItem
            // 
            this.selectDescendantsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dummyToolStripMenuItem1});
            this.selectDescendantsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("selectDescendantsToolStripMenuItem.Image")));
            this.selectDescendantsToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.selectDescendantsToolStripMenuItem.Name = "selectDescendantsToolStripMenuItem";
            this.selectDescendantsToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.selectDescendantsToolStripMenuItem.Text = "Select &Descendants ";
            // 
            // dummyToolStripMenuItem1
            // 
            this.dummyToolStripMenuItem1.Name = "dummyToolStripMenuItem1";
            this.dummyToolStripMenuItem1.Size = new System.Drawing.Size(110, 22);
            this.dummyToolStripMenuItem1.Text = "DUMMY";
            // 
            // selectLastPeriodsToolStripMenuItem
            // 
            this.selectLastPeriodsToolStripMenuItem.Image = global::OlapControls.Properties.Resources.SelectLastPeriods;
            this.selectLastPeriodsToolStripMenuItem.Name = "selectLastPeriodsToolStripMenuItem";
            this.selectLastPeriodsToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.selectLastPeriodsToolStripMenuItem.Text = "Select Last &Periods";
            this.selectLastPeriodsToolStripMenuItem.Click += new System.EventHandler(this.selectLastPeriodsToolStripMenuItem_Click);
            // 
            // addMicroChartToolStripMenuItem
            // 
            this.addMicroChartToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addMicroChartToolStripMenuItem.Image")));
            this.addMicroChartToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.addMicroChartToolStripMenuItem.Name = "addMicroChartToolStripMenuItem";
            this.addMicroChartToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.addMicroChartToolStripMenuItem.Text = "Add MicroChart...";
            this.addMicroChartToolStripMenuItem.Click += new System.EventHandler(this.addMicroChartToolStripMenuItem_Click);
            // 
            // toolStripMemberBrowser
            // 
            this.toolStripMemberBrowser.AutoSize = false;
            this.toolStripMemberBrowser.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMemberBrowser.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSelectMembers,
            this.toolStripButtonSelectDescendants,
            this.toolStripButtonSelectLastPeriods,
            this.toolStripButtonShowLevels,
            this.toolStripButtonShowMembers,
            this.toolStripSeparator2,
            this.toolStripButtonFind,
            this.toolStripButtonAddMircoChart});
            this.toolStripMemberBrowser.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripMemberBrowser.Location = new System.Drawing.Point(0, 0);
            this.toolStripMemberBrowser.Name = "toolStripMemberBrowser";
            this.toolStripMemberBrowser.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStripMemberBrowser.Size = new System.Drawing.Size(322, 25);
            this.toolStripMemberBrowser.TabIndex = 18;
            // 
            // toolStripButtonSelectMembers
            // 
            this.toolStripButtonSelectMembers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelectMembers.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSelectMembers.Image")));
            this.toolStripButtonSelectMembers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelectMembers.Name = "toolStripButtonSelectMembers";
            this.toolStripButtonSelectMembers.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSelectMembers.Text = "Select Member(s)";
            this.toolStripButtonSelectMembers.Click += new System.EventHandler(this.toolStripButtonSelectMembers_Click);
            // 
            // toolStripButtonSelectDescendants
            // 
            this.toolStripButtonSelectDescendants.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelectDescendants.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSelectDescendants.Image")));
            this.toolStripButtonSelectDescendants.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonSelectDescendants.Name = "toolStripButtonSelectDescendants";
            this.toolStripButtonSelectDescendants.Size = new System.Drawing.Size(29, 22);
            this.toolStripButtonSelectDescendants.Text = "Select Descendants ";
            this.toolStripButtonSelectDescendants.DropDownOpening += new System.EventHandler(this.toolStripButtonSelectDescendants_DropDownOpening);
            // 
            // toolStripButtonSelectLastPeriods
            // 
            this.toolStripButtonSelectLastPeriods.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelectLastPeriods.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSelectLastPeriods.Image")));
            this.toolStripButtonSelectLastPeriods.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelectLastPeriods.Name = "toolStripButtonSelectLastPeriods";
            this.toolStripButtonSelectLastPeriods.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSelectLastPeriods.Text = "Select Last Periods";
            this.toolStripButtonSelectLastPeriods.Visible = false;
            this.toolStripButtonSelectLastPeriods.Click += new System.EventHandler(this.toolStripButtonSelectLastPeriods_Click);
            // 
            // toolStripButtonShowLevels
            // 
            this.toolStripButtonShowLevels.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonShowLevels.Checked = true;
            this.toolStripButtonShowLevels.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonShowLevels.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShowLevels.Image = global::OlapControls.Properties.Resources.Level;
            this.toolStripButtonShowLevels.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonShowLevels.Name = "toolStripButtonShowLevels";
            this.toolStripButtonShowLevels.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonShowLevels.Text = "Show Levels";
            this.toolStripButtonShowLevels.Click += new System.EventHandler(this.toolStripButtonShowLevels_Click);
            // 
            // toolStripButtonShowMembers
            // 
            this.toolStripButtonShowMembers.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonShowMembers.Checked = true;
            this.toolStripButtonShowMembers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonShowMembers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShowMembers.Image = global::OlapControls.Properties.Resources.Members;
            this.toolStripButtonShowMembers.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonShowMembers.Name = "toolStripButtonShowMembers";
            this.toolStripButtonShowMembers.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonShowMembers.Text = "Show Members";
            this.toolStripButtonShowMembers.Click += new System.EventHandler(this.toolStripButtonShowMembers_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonFind
            // 
            this.toolStripButtonFind.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFind.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFind.Image")));
            this.toolStripButtonFind.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonFind.Name = "toolStripButtonFind";
            this.toolStripButtonFind.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonFind.Text = "Find";
            this.toolStripButtonFind.Click += new System.EventHandler(this.toolStripButtonFind_Click);
            // 
            // toolStripButtonAddMircoChart
            // 
            this.toolStripButtonAddMircoChart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddMircoChart.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAddMircoChart.Image")));
            this.toolStripButtonAddMircoChart.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonAddMircoChart.Name = "toolStripButtonAddMircoChart";
            this.toolStripButtonAddMircoChart.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAddMircoChart.Text = "Add MicroChart";
            this.toolStripButtonAddMircoChart.Click += new System.EventHandler(this.toolStripButtonAddMircoChart_Click);
            // 
            // memberBrowserTree1
            // 
            this.memberBrowserTree1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memberBrowserTree1.ContextMenuStrip = this.contextMenuStrip1;
            this.memberBrowserTree1.Cursor = System.Windows.Forms.Cursors.Default;
            this.memberBrowserTree1.Hierarchy = null;
            this.memberBrowserTree1.Location = new System.Drawing.Point(0, 25);
            this.memberBrowserTree1.MaxMemberCount = 10000;
            this.memberBrowserTree1.MdxSetExpression = null;
            this.memberBrowserTree1.MdxSetExpression2 = null;
            this.memberBrowserTree1.Name = "memberBrowserTree1";
            this.memberBrowserTree1.PivotTableVariables = null;
            this.memberBrowserTree1.ShowCurrentMember = false;
            this.memberBrowserTree1.ShowHiddenObjects = true;
            this.memberBrowserTree1.ShowLevels = false;
            this.memberBrowserTree1.Size = new System.Drawing.Size(322, 125);
            this.memberBrowserTree1.TabIndex = 1;
            mdUltraTreeBuilder1.ImageList = null;
            mdUltraTreeBuilder1.MaxMemberCount = 10000;
            mdUltraTreeBuilder1.MdxSetExpression = null;
            mdUltraTreeBuilder1.MdxSetExpression2 = null;
            mdUltraTreeBuilder1.PivotTableVariables = null;
            mdUltraTreeBuilder1.ShowHiddenObjects = true;
            mdUltraTreeBuilder1.ShowLevels = false;
            this.memberBrowserTree1.TreeBuilder = mdUltraTreeBuilder1;
            this.memberBrowserTree1.DoubleclickEvent += new OlapControls.MemberTree.DoubleclickDelegate(this.memberBrowserTree1_DoubleclickEvent);
            // 
            // MemberBrowser
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.toolStripFind);
            this.Controls.Add(this.toolStripMemberBrowser);
            this.Controls.Add(this.memberBrowserTree1);
            this.Name = "MemberBrowser";
            this.Size = new System.Drawing.Size(322, 150);
            this.Load += new System.EventHandler(this.MemberBrowser_Load);
            this.toolStripFind.ResumeLayout(false);
            this.toolStripFind.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStripMemberBrowser.ResumeLayout(false);
            this.toolStripMemberBrowser.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MemberTree memberBrowserTree1;
        internal System.Windows.Forms.ToolStripButton ToolStripButton7;
        internal System.Windows.Forms.ToolStripButton toolStripButtonClose;
        internal System.Windows.Forms.ToolStripLabel ToolStripLabel1;
        internal System.Windows.Forms.ToolStripButton toolStripButtonFind2;
        internal System.Windows.Forms.ToolStripButton toolStripButtonSelectAll;
        internal System.Windows.Forms.ToolStrip toolStripFind;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonFind;
        internal System.Windows.Forms.ToolStrip toolStripMemberBrowser;
        private System.Windows.Forms.ToolStripMenuItem selectDescendantsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dummyToolStripMenuItem1;
        private System.Windows.Forms.ToolStripButton toolStripButtonShowLevels;
        internal System.Windows.Forms.ToolStripTextBox toolStripTextBoxFind;
        private System.Windows.Forms.ToolStripButton toolStripButtonShowMembers;
        private System.Windows.Forms.ToolStripDropDownButton toolStripButtonSelectDescendants;
        private System.Windows.Forms.ToolStripButton toolStripButtonSelectLastPeriods;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem selectLastPeriodsToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddMircoChart;
        private System.Windows.Forms.ToolStripButton toolStripButtonSelectMembers;
        private System.Windows.Forms.ToolStripMenuItem addMicroChartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectMembersToolStripMenuItem;

        public MemberTree MemberTree {
            get {
                return this.memberBrowserTree1;
            }
        }

        public void RebuildTree() {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            this.memberBrowserTree1.PivotTableVariables = this.m_pivotTableVariables;
            this.memberBrowserTree1.RebuildTree();
            UltraTree tree = this.memberBrowserTree1.TreeView;
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        public void SaveSettings() {
            m_settings.SearchString = toolStripTextBoxFind.Text;
        }
        public void LoadSettings() {
            if (this.m_settings == null) {
                return;
            }
            if ((this.m_settings.SelectedLevels.Count == 0
                && this.m_settings.SelectedMembers.Count == 0
                && this.m_settings.SelectedMemberFunctions.Count == 0
                && this.memberBrowserTree1.TreeView.Nodes.Count > 0)
                && this.m_settings.SelectedKpis.Count == 0) {
                this.memberBrowserTree1.TreeView.Nodes[0].Selected = true;
                return;
            }
            if (!string.IsNullOrEmpty(m_settings.SearchString)) {
                ShowSearchBar(true);
                toolStripTextBoxFind.Text=m_settings.SearchString;
                SetSearchExpression(m_settings.SearchString);
            }
        }

        public Microsoft.AnalysisServices.AdomdClient.AdomdConnection Connection {
            get {
                return this.memberBrowserTree1.Connection;
            }
            set {
                m_commandBuilder.Connection = value;
                this.memberBrowserTree1.Connection=value;
            }
        }
        public string MdxSetExpression {
            get {
                return this.memberBrowserTree1.MdxSetExpression;
            }
            set {
                this.memberBrowserTree1.MdxSetExpression = value;
            }
        }
        public MdHierarchy Hierarchy {
            get {
                return this.memberBrowserTree1.Hierarchy;
            }
            set {
                this.memberBrowserTree1.PivotTableVariables = m_pivotTableVariables;
                this.memberBrowserTree1.Hierarchy = value;
                this.m_settings.Hierarchy = this.memberBrowserTree1.Hierarchy;
            }
        }
        private void toolStripButtonClose_Click(object sender, EventArgs e) {
            toolStripFind.Visible = false;
            memberBrowserTree1.Height += toolStripFind.Height;
            MdxSetExpression2 = "";
            toolStripTextBoxFind.Text = "";
            RebuildTree();
        }

        private void toolStripButtonFind_Click(object sender, EventArgs e) {
            toolStripFind.Visible = !toolStripFind.Visible;
            ShowSearchBar(toolStripFind.Visible);
        }
        private void ShowSearchBar(bool visible) {
            toolStripFind.Visible=visible;
            if (visible) {
                memberBrowserTree1.Height-=toolStripFind.Height;
            } else {
                MdxSetExpression2 = "";
                toolStripTextBoxFind.Text = "";
                RebuildTree();
                memberBrowserTree1.Height+=toolStripFind.Height;
            }
        }

        private void toolStripButtonShowHierarchy_Click(object sender, EventArgs e) {
            RebuildTree();
        }

        private void toolStripButtonDeleteSelected_Click(object sender, EventArgs e) {
            this.memberBrowserTree1.DeleteSelectedNodes();
        }

        private void toolStripButtonKeepSelected_Click(object sender, EventArgs e) {
            this.memberBrowserTree1.KeepSelectedNodes();
        }

        private void toolStripButtonSelectAll_Click(object sender, EventArgs e) {
            this.memberBrowserTree1.TreeView.SelectedNodes.Clear();
        }

        private void toolStripMenuItem11_Click(object sender, EventArgs e) {
            List<UltraTreeNode> selectedNodes = new List<UltraTreeNode>();
            this.SelectNodes(this.memberBrowserTree1.TreeView, this.memberBrowserTree1.TreeView.Nodes, 2, selectedNodes);
            this.memberBrowserTree1.TreeView.SelectedNodes.AddRange(selectedNodes, true);
        }
        private void SelectNodes(UltraTree treeView,TreeNodesCollection nodes,int level,List<UltraTreeNode> selectedNodes) {
            foreach (UltraTreeNode node in nodes) {
                if (node.Level > level) return;
                if (node.Level == level) {
                    selectedNodes.Add(node);
                }
                if (node.Nodes.Count > 0) {
                    SelectNodes(treeView, node.Nodes, level, selectedNodes);
                }
            }
        }
        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            ToolStripDropDownMenu contextMenuStrip = (ToolStripDropDownMenu)sender;

            UltraTree tree = this.memberBrowserTree1.TreeView;
            if (tree.SelectedNodes.Count > 0) {

                foreach (ToolStripItem item in contextMenuStrip.Items) {
                    item.Visible = false;
                }
                if (tree.SelectedNodes[0].Tag is MdMember) {
                    selectMembersToolStripMenuItem.Visible = true;
                    if (m_isTimeHierachy) selectLastPeriodsToolStripMenuItem.Visible = true;
                    
                    addMicroChartToolStripMenuItem.Visible = m_allowMicroCharts;
                    if (this.MemberBrowserSettings.Hierarchy.Type != MdDimension.eDimensionType.Measure) {
                        MdMember member = tree.SelectedNodes[0].Tag as MdMember;
                        selectDescendantsToolStripMenuItem.Visible = true;
                        m_commandBuilder.CreateDescendantsCommands((System.Windows.Forms.ToolStripMenuItem)contextMenuStrip.Items[1], member, new EventHandler(this.toolStripLevelItem_Click));
                    }
                } else if (tree.SelectedNodes[0].Tag is MdLevel) {
                    selectMembersToolStripMenuItem.Visible = true;
                } else {
                    e.Cancel = true;
                }
            }
        }
        private void toolStripLevelItem_Click(object sender, EventArgs e) {
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            if (toolStripMenuItem != null) {
                if (toolStripMenuItem.Tag is MdLevel) {
                    MdLevel descendantLevel = toolStripMenuItem.Tag as MdLevel;
                    MdMemberFunctionDescendants descFunc = new MdMemberFunctionDescendants(descendantLevel, MdMemberFunctionDescendants.eDescFlags.SELF, MdMemberFunctionDescendants.eDescendantsType.Level);
                    foreach (UltraTreeNode node in this.memberBrowserTree1.TreeView.SelectedNodes) {
                        this.FireSelectFunctionEvent(node, descFunc);
                    }
                } else if (toolStripMenuItem.Tag is string) {
                    MdMemberFunctionDescendants descFunc = null;
                    string descendants = toolStripMenuItem.Tag.ToString();
                    if (descendants == "{Leaf Descendants}") {
                        descFunc = new MdMemberFunctionDescendants((MdLevel)null, MdMemberFunctionDescendants.eDescFlags.BEFORE_AND_AFTER, MdMemberFunctionDescendants.eDescendantsType.Leaves);
                    } else {
                        descFunc = new MdMemberFunctionDescendants((MdLevel)null, MdMemberFunctionDescendants.eDescFlags.BEFORE_AND_AFTER, MdMemberFunctionDescendants.eDescendantsType.AllDescendants);
                    }
                    foreach (UltraTreeNode node in this.memberBrowserTree1.TreeView.SelectedNodes) {
                        this.FireSelectFunctionEvent(node, descFunc);
                    }
                }
            }
        }
        
        private void removeToolStripMenuItem_Click(object sender, EventArgs e) {
            this.RemoveMemberFunction();
        }

        private void RemoveMemberFunction() {
            if (this.memberBrowserTree1.TreeView.SelectedNodes.Count > 0) {
                if (this.memberBrowserTree1.TreeView.SelectedNodes[0].Tag is MdMemberFunction) {
                    this.memberBrowserTree1.TreeBuilder.RemoveFunctionNodes(this.memberBrowserTree1.TreeView.SelectedNodes[0]);
                }
            }
        }
        private void keepMemberToolStripMenuItem_Click(object sender, EventArgs e) {
            this.memberBrowserTree1.KeepSelectedNodes();
        }

        private void removeMemberToolStripMenuItem_Click(object sender, EventArgs e) {
            this.memberBrowserTree1.DeleteSelectedNodes();
        }
        private void HideFindToolBar() {
            if (toolStripFind.Visible) memberBrowserTree1.Height += toolStripFind.Height;
            toolStripFind.Visible = false;
            toolStripButtonFind.Visible = false;
            toolStripSeparator2.Visible = false;
            MdxSetExpression2 = "";
        }
        private void ShowFindToolbar() {
            toolStripSeparator2.Visible = true;
            toolStripButtonFind.Visible = true;
        }
        private void toolStripButtonShowLevels_Click(object sender, EventArgs e) {
            toolStripButtonShowLevels.Checked = true;
            toolStripButtonShowMembers.Checked = false;
            ShowHideMemberTools();
            this.ShowLevels = toolStripButtonShowLevels.Checked;
            this.RebuildTree();
        }

        private void toolStripButtonShowMembers_Click(object sender, EventArgs e) {
            toolStripButtonShowLevels.Checked = false;
            toolStripButtonShowMembers.Checked = true;
            ShowHideMemberTools();
            this.ShowLevels = toolStripButtonShowLevels.Checked;
            this.RebuildTree();
        }
        private void ShowHideMemberTools() {
            if (toolStripButtonShowLevels.Checked || IsDependent || (this.Hierarchy != null && this.Hierarchy.Type==MdDimension.eDimensionType.Measure)) {
                this.HideFindToolBar();
            } else {
                this.ShowFindToolbar();
            }

            if (this.Hierarchy != null && this.Hierarchy.Type == MdDimension.eDimensionType.Measure) {
                toolStripButtonAddMircoChart.Visible = m_allowMicroCharts;
                toolStripButtonSelectDescendants.Visible = false;
                toolStripButtonSelectLastPeriods.Visible = false;
            } else if (this.toolStripButtonShowLevels.Checked) {
                toolStripButtonAddMircoChart.Visible = false;
                toolStripButtonSelectDescendants.Visible = false;
                toolStripButtonSelectLastPeriods.Visible = false;
            } else {
                this.toolStripButtonAddMircoChart.Visible = m_allowMicroCharts;
                this.toolStripButtonSelectDescendants.Visible = true;
                if (m_isTimeHierachy) this.toolStripButtonSelectLastPeriods.Visible = true;
            }
        }
        private void MemberBrowser_Load(object sender, EventArgs e) {
            this.InitMemberBrowser();
        }
        public void InitMemberBrowser() {
            if (this.m_settings != null&&this.m_settings.Hierarchy!=null) {
                this.m_isTimeHierachy = this.m_settings.Hierarchy.Type==MdDimension.eDimensionType.Time;
            }
            if (this.m_isTimeHierachy) this.toolStripButtonSelectLastPeriods.Visible = true;

            this.LoadSettings();
            this.memberBrowserTree1.TreeView.Select();

            this.memberBrowserTree1.TreeView.AfterSelect += new AfterNodeSelectEventHandler(this.TreeView_AfterSelect);
            
            if (this.Hierarchy != null && this.Hierarchy.Type == MdDimension.eDimensionType.Measure||this.IsDependent) {
                this.toolStripButtonShowLevels.Visible = false;
                this.toolStripButtonShowMembers.Visible = false;
                toolStripButtonFind.Visible = false;
            }
            this.toolStripButtonShowLevels.Checked = this.ShowLevels;
            this.toolStripButtonShowMembers.Checked = !this.ShowLevels;
            this.ShowHideMemberTools();
            this.UpdateToolbar();
        }

        private void TreeView_AfterSelect(object sender, SelectEventArgs e) {
            this.UpdateToolbar();
        }
        private void UpdateToolbar() {
            this.toolStripButtonAddMircoChart.Enabled = false;
            this.toolStripButtonSelectDescendants.Enabled = false;
            this.toolStripButtonSelectLastPeriods.Enabled = false;
            this.toolStripButtonSelectMembers.Enabled = false;
            UltraTree tree = this.memberBrowserTree1.TreeView;
            if (tree.SelectedNodes.Count > 0) {

                if (tree.SelectedNodes[0].Tag is MdLevel) {
                    this.toolStripButtonSelectMembers.Enabled = true;
                } else if (tree.SelectedNodes[0].Tag is MdMember) {
                    this.toolStripButtonSelectDescendants.Enabled = true;
                    this.toolStripButtonAddMircoChart.Enabled = true;
                    this.toolStripButtonSelectMembers.Enabled = true;
                    if (m_isTimeHierachy) this.toolStripButtonSelectLastPeriods.Enabled = true;
                }

            }
        }
        private void toolStripButtonFind2_Click(object sender, EventArgs e) {
            this.SetSearchExpression(toolStripTextBoxFind.Text);
        }
        private void SetSearchExpression(string searchString) {
            string searchValue = searchString.Replace("\"", "\"\"");
            if (searchValue.StartsWith("*")) {
                this.MdxSetExpression2 = string.Format("Filter({0}.Members,UCase(Right({0}.CurrentMember.Name,Len(\"{1}\")))=UCase(\"{1}\"))", this.Hierarchy.UniqueName, searchValue.Substring(1, searchValue.Length - 1));
            } else if (searchValue.EndsWith("*")) {
                this.MdxSetExpression2 = string.Format("Filter({0}.Members,UCase(Left({0}.CurrentMember.Name,Len(\"{1}\")))=UCase(\"{1}\"))", this.Hierarchy.UniqueName, searchValue.Substring(0, searchValue.Length - 1));
            } else {
                this.MdxSetExpression2 = string.Format("Filter({0}.Members,Instr({0}.CurrentMember.Name,\"{1}\")>0)", this.Hierarchy.UniqueName, searchValue);
            }
            toolStripTextBoxFind.AutoCompleteCustomSource.Add(searchString);
            this.RebuildTree();
        }
        private void toolStripButtonRemoveMemberFunction_Click(object sender, EventArgs e) {
            this.RemoveMemberFunction();
        }
        private void toolStripButtonSelectDescendants_DropDownOpening(object sender, EventArgs e) {
            this.LoadDescendantsMenu();
        }
        private void LoadDescendantsMenu() {
            UltraTree tree = this.memberBrowserTree1.TreeView;
            if (tree.SelectedNodes.Count > 0) {
                if (tree.SelectedNodes[0].Tag is MdMember) {
                    MdMember member = tree.SelectedNodes[0].Tag as MdMember;
                    m_commandBuilder.CreateDescendantsCommands(toolStripButtonSelectDescendants, member, new EventHandler(this.toolStripLevelItem_Click));
                } 
            }
        }
        
        

        private void toolStripButtonSelectLastPeriods_Click(object sender, EventArgs e) {
            this.SelectLastPeriods();
        }
        
        private void toolStripButtonRemoveMemberFunction_Click_1(object sender, EventArgs e) {
            this.RemoveMemberFunction();
        }
        public void SelectMembers() {
            foreach (UltraTreeNode node in this.memberBrowserTree1.TreeView.SelectedNodes) {
                this.FireSelectMembersEvent(node);
            }
        }
        private void SelectLastPeriods() {
            MdMemberFunctionLastPeriods func = new MdMemberFunctionLastPeriods(12);
            foreach (UltraTreeNode node in this.memberBrowserTree1.TreeView.SelectedNodes) {
                this.FireSelectFunctionEvent(node, func);
            }
        }
        private void FireSelectMembersEvent(UltraTreeNode node) {
            if (node.Tag is MdLevel) {
                if (this.AddLevelEvent != null) {
                    this.AddLevelEvent(node.Tag as MdLevel);
                }
            } else if (node.Tag is MdMember) {
                if (this.AddMemberEvent != null) {
                    this.AddMemberEvent(node.Tag as MdMember);
                }
            }
        }
        public void FireSelectFunctionEvent(UltraTreeNode node, MdMemberFunction memberFunction) {
            MdMemberFunction thisFunc = null;
            if (memberFunction is MdMemberFunctionDescendants) {
                thisFunc = new MdMemberFunctionDescendants((MdMemberFunctionDescendants)memberFunction);
            } else if (memberFunction is MdMemberFunctionLastPeriods) {
                thisFunc = new MdMemberFunctionLastPeriods((MdMemberFunctionLastPeriods)memberFunction);
            } else if (memberFunction is MdMemberFunctionMicroChart) {
                thisFunc = new MdMemberFunctionMicroChart((MdMemberFunctionMicroChart)memberFunction);
            } else {
                return;
            }
            thisFunc.Member = node.Tag as MdMember;

            if (this.AddMemberFunctionEvent != null) {
                this.AddMemberFunctionEvent(thisFunc);
            }
        }
        private void selectLastPeriodsToolStripMenuItem_Click(object sender, EventArgs e) {
            this.SelectLastPeriods();
        }

        private void toolStripButtonAddMircoChart_Click(object sender, EventArgs e) {
            this.AddMicroChart();
        }

        private void AddMicroChart() {
            UltraTree tree = this.memberBrowserTree1.TreeView;
            if (!(tree.SelectedNodes[0].Tag is MdMember)) {
                return;
            }

            MdMember member = tree.SelectedNodes[0].Tag as MdMember;
            MdMemberFunctionMicroChart microChartFunction;
            if (MicroChartsDialogs.AddMicroChartFromMember(member,out microChartFunction,this.Connection,this.Hierarchy.CubeName,this.m_pivotTableControlSettings)) {
                foreach (UltraTreeNode node in this.memberBrowserTree1.TreeView.SelectedNodes) {
                    this.FireSelectFunctionEvent(node, microChartFunction);
                }
            }
        }

        private void toolStripButtonSelectMembers_Click(object sender, EventArgs e) {
            this.SelectMembers();
        }

        private void addMicroChartToolStripMenuItem_Click(object sender, EventArgs e) {
            this.AddMicroChart();
        }

        private void memberBrowserTree1_DoubleclickEvent() {
            this.SelectMembers();
        }

        private void selectMembersToolStripMenuItem_Click(object sender, EventArgs e) {
            this.SelectMembers();
        }
        #region AddMicroChartDelegate
        public delegate void AddMemberDelegate(MdMember member);
        public delegate void AddMemberFunctionDelegate(MdMemberFunction func);
        public delegate void AddLevelDelegate(MdLevel level);
        public event AddMemberDelegate AddMemberEvent;
        public event AddMemberFunctionDelegate AddMemberFunctionEvent;
        public event AddLevelDelegate AddLevelEvent;
        #endregion
        

        MemberBrowserSettings m_settings=new MemberBrowserSettings();
        bool m_isTimeHierachy=false;
        bool m_IsDependent=false;

        bool m_allowMicroCharts=false;

        Dictionary<string,string> m_excelNames=new Dictionary<string,string>();
        private CommandBuilder m_commandBuilder;
        

        private PivotTableControlSettings m_pivotTableControlSettings = null;
        PivotTableVariables m_pivotTableVariables;
    }
}
