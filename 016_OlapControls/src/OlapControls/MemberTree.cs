/*
 * Shows the members of one MdHierarchy in an UltraTree and loads child members only when a node is
 * expanded. Setting Hierarchy calls RebuildTree, which copies Connection, PivotTableVariables and
 * the image list into the MdUltraTreeBuilder at that moment. For that reason, set those properties
 * before Hierarchy. Expanding a node goes through treeView_BeforeExpand to the builder's
 * ExpandNode. Double-clicking raises DoubleclickEvent, and the selection-pruning methods remove
 * nodes from the tree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Microsoft.AnalysisServices.AdomdClient;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace OlapControls
{
    public partial class MemberTree : UserControl, IHierarchyControl
    {
        /// <summary>
        /// The event carries no arguments, so subscribers read the current selection from TreeView
        /// themselves.
        /// </summary>
        public delegate void DoubleclickDelegate();
        public event DoubleclickDelegate DoubleclickEvent;
        private MdHierarchy m_hierarchy;
        private MdUltraTreeBuilder m_treeBuilder;
        private AdomdConnection m_connection;
        private bool m_showLevels = false;
        private bool m_showCurrentMember = false;
        private PivotTableVariables m_pivotTableVariables;

        public MemberTree()
        {
            InitializeComponent();
            // The builder shares this control's image list and shows hidden objects unless a
            // caller turns that off.
            m_treeBuilder = new MdUltraTreeBuilder();
            m_treeBuilder.ImageList = imageList;
            m_treeBuilder.ShowHiddenObjects = true;
        }

        public PivotTableVariables PivotTableVariables
        {
            get { return m_pivotTableVariables; }
            set { m_pivotTableVariables = value; }
        }

        public bool ShowCurrentMember
        {
            get { return m_showCurrentMember; }
            set { m_showCurrentMember = value; }
        }

        public bool ShowLevels
        {
            get { return m_showLevels; }
            set 
            { 
                m_showLevels = value;
                m_treeBuilder.ShowLevels = value;
            }
        }

        public int MaxMemberCount
        {
            get { return m_treeBuilder.MaxMemberCount; }
            set { m_treeBuilder.MaxMemberCount = value; }
        }

        public string MdxSetExpression
        {
            get { return m_treeBuilder.MdxSetExpression; }
            set { m_treeBuilder.MdxSetExpression = value; }
        }

        public string MdxSetExpression2
        {
            get { return m_treeBuilder.MdxSetExpression2; }
            set { m_treeBuilder.MdxSetExpression2 = value; }
        }

        /// <summary>
        /// Replacing the builder redirects every pass-through property below to the new instance;
        /// RebuildTree later gives it the tree's ImageList.
        /// </summary>
        public MdUltraTreeBuilder TreeBuilder
        {
            get { return m_treeBuilder; }
            set { m_treeBuilder = value; }
        }
        public bool ShowHiddenObjects
        {
            get { return m_treeBuilder.ShowHiddenObjects; }
            set { m_treeBuilder.ShowHiddenObjects = value; }
        }

        /// <summary>
        /// A null value is only stored, so the tree keeps its old nodes; any non-null value
        /// rebuilds the tree at once.
        /// </summary>
        public MdHierarchy Hierarchy
        {
            get { return m_hierarchy; }
            set 
            {
                m_hierarchy = value;
                if (value != null)
                {
                    RebuildTree();
                }
            }
        }

        public AdomdConnection Connection
        {
            // The connection is only stored here; the builder receives it on the next RebuildTree.
            get { return m_connection; }
            set { m_connection = value; }
        }

        public UltraTree TreeView
        {
            get
            {
                return treeView;
            }
        }

        public void DeleteSelectedNodes()
        {
            // Selected nodes are copied to a list first, because removing a node while enumerating
            // SelectedNodes would change that collection mid-loop.
            List<UltraTreeNode> deleteNodeList = new List<UltraTreeNode>();
            foreach (UltraTreeNode node in treeView.SelectedNodes)
            {
                deleteNodeList.Add(node);
            }
            foreach (UltraTreeNode node in deleteNodeList)
                node.Remove();
        }

        public void CollapseAll()
        {
            treeView.CollapseAll();
        }

        public void ExpandAll()
        {
            treeView.ExpandAll();
        }

        /// <summary>
        /// A node survives if it is selected or has a selected descendant, so the ancestors of each
        /// selection stay. Example: root A has children B (selected) and C; A and B stay and C is
        /// removed. Removals wait until the whole walk ends.
        /// </summary>
        public void KeepSelectedNodes()
        {
            List<UltraTreeNode> deleteNodeList = new List<UltraTreeNode>();
            foreach (UltraTreeNode node in treeView.Nodes)
            {
                if (!treeView.SelectedNodes.Contains(node) && !FindSelectedNodeInHierarchy(treeView, node.Nodes))
                {
                    deleteNodeList.Add(node);
                }
                if (node.Nodes.Count > 0)
                {
                    KeepSelectedNodes(node.Nodes, deleteNodeList);
                }
            }
            foreach (UltraTreeNode node in deleteNodeList)
                node.Remove();
        }

        /// <summary>
        /// Recursive step of the walk above; it only appends to the caller's shared list and
        /// removes nothing.
        /// </summary>
        public void KeepSelectedNodes(TreeNodesCollection nodes, List<UltraTreeNode> deleteNodeList)
        {
            foreach (UltraTreeNode node in nodes)
            {
                if (!treeView.SelectedNodes.Contains(node) && !FindSelectedNodeInHierarchy(treeView, node.Nodes))
                {
                    deleteNodeList.Add(node);
                }
                if (node.Nodes.Count > 0)
                {
                    KeepSelectedNodes(node.Nodes, deleteNodeList);
                }
            }
        }

        /// <summary>
        /// A depth-first search that returns true at the first selected node at any depth. Its
        /// treeView parameter hides the field of the same name.
        /// </summary>
        private bool FindSelectedNodeInHierarchy(UltraTree treeView, TreeNodesCollection nodes)
        {
            bool foundSelected = false;
            for (int i = 0; i < nodes.Count; i++)
            {
                if (treeView.SelectedNodes.Contains(nodes[i]))
                {
                    foundSelected = true;
                    return foundSelected;
                }
                else if (nodes[i].Nodes.Count > 0)
                {
                    foundSelected = FindSelectedNodeInHierarchy(treeView, nodes[i].Nodes);
                    if (foundSelected) break;
                }
            }
            return foundSelected;
        }

        public void RebuildTree()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                treeView.SuspendLayout();
                treeView.BeforeExpand -= new BeforeNodeChangedEventHandler(treeView_BeforeExpand);

                // The old nodes are cleared before the null check, so a null hierarchy leaves an
                // empty tree.
                treeView.Nodes.Clear();

                if (m_hierarchy == null)
                {
                    return;
                }

                m_treeBuilder.ShowHiddenObjects = ShowHiddenObjects;
                m_treeBuilder.Connection = m_connection;
                m_treeBuilder.ImageList = treeView.ImageList;
                m_treeBuilder.PivotTableVariables = m_pivotTableVariables;
                // The builder fills treeView from the hierarchy, using the hierarchy's cube name
                // and the ShowCurrentMember flag.
                m_treeBuilder.RebuidMemberBrowserTree(m_hierarchy,
                    treeView, m_hierarchy.CubeName,
                    m_showCurrentMember);

                // Subscribing here means expanding a node loads its children through the builder.
                treeView.BeforeExpand +=new BeforeNodeChangedEventHandler(treeView_BeforeExpand);
            }
            catch (Exception)
            {
            }
            finally 
            {
                treeView.ResumeLayout();
                Cursor = Cursors.Default;
            }
        }

        void treeView_BeforeExpand(object sender, CancelableNodeEventArgs e)
        {
            // This sets the global Cursor.Current, not the control's Cursor property as
            // RebuildTree does, to show a wait cursor while children load.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        
            treeView.SuspendLayout();
            m_treeBuilder.ExpandNode(e.TreeNode, true);
            treeView.ResumeLayout();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void treeView_DoubleClick(object sender, EventArgs e)
        {
            // The event fires only when it has subscribers. The designer also sets double-click to
            // toggle expansion, so the node expands or collapses as well.
            if (DoubleclickEvent != null)
            {
                DoubleclickEvent();
            }
        }
    }
}
