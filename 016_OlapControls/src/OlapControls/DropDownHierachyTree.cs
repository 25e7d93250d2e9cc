/*
 * A combo box whose drop-down is a HierachyTree listing the hierarchies of a cube reached through
 * an ADOMD connection. Setting a non-null CubeName rebuilds the tree at once and selects the first
 * hierarchy under the first root node. Double-clicking a node selects its hierarchy, or the
 * hierarchy of its first child, then closes the drop-down. Both paths put the hierarchy's
 * UniqueName into Text and raise HierachySelectedEvent. MaxMemberCount, ShowHiddenObjects and
 * Connection only forward to the tree, so setting them after CubeName does not rebuild it.
 */
using System;
using System.Windows.Forms;
using CustomComboBox;
using Infragistics.Win.UltraWinTree;
using Microsoft.AnalysisServices.AdomdClient;

namespace OlapControls
{
	public class DropDownHierachyTree : CustomComboBox.CustomComboBox, OlapControls.ICubeControl
    {
        /// <summary>
        /// Raised with the hierarchy chosen either by a rebuild or by a double-click.
        /// </summary>
        public delegate void HierachySelectedDelegate(MdHierarchy hierachy);
        public event HierachySelectedDelegate HierachySelectedEvent;


		HierachyTree m_hierachyTree = new HierachyTree();
		UltraTreeNode m_selectedNode;
		MdHierarchy m_selectedMdObject = null;


		public DropDownHierachyTree()
		{
			this.DropDownControl = m_hierachyTree;
			this.DropDownHeight = 200;
            this.m_hierachyTree.TreeView.DoubleClick += new EventHandler(TreeView_DoubleClick);
			this.m_hierachyTree.TreeView.SelectionBehavior = SelectionBehavior.CommonPath;
		}



		public UltraTreeNode SelectedNode
		{
			get
			{
				return m_selectedNode;
			}
			// A null node is stored but leaves Text as it was.
			set
			{
				m_selectedNode = value;
				if (m_selectedNode != null)
					this.Text = m_selectedNode.Text;
			}
		}

		public String CubeName
		{
			get { return m_hierachyTree.CubeName; }
			set 
			{ 
				m_hierachyTree.CubeName = value;
				// Setting CubeName to null stores it without rebuilding, so the old tree stays in
				// place.
				if (value != null)
					this.RebuildTree();
			}
		}

		public int MaxMemberCount
		{
			get { return m_hierachyTree.MaxMemberCount; }
			set { m_hierachyTree.MaxMemberCount = value; }
		}

		public Boolean ShowHiddenObjects
		{
			get { return m_hierachyTree.ShowHiddenObjects; }
			set { m_hierachyTree.ShowHiddenObjects = value; }
		}

        public AdomdConnection Connection
        {
            get { return m_hierachyTree.Connection; }
            set {  m_hierachyTree.Connection= value; }
        }



		public HierachyTree MemberTree
		{
			get { return m_hierachyTree; }
			set {m_hierachyTree = value;}
		}

		/// <summary>
		/// Selecting automatically needs at least one root node with one child whose Tag is an
		/// MdHierarchy. Otherwise Text is left unchanged and no event is raised. This path sets
		/// Text and raises the event but does not set SelectedNode.
		/// </summary>
		public void RebuildTree()
			{
				m_hierachyTree.RebuildTree();
				if (this.m_hierachyTree.TreeView.Nodes.Count >= 1 && this.m_hierachyTree.TreeView.Nodes[0].Nodes.Count >= 1)
				{
					MdHierarchy mdMembers = this.m_hierachyTree.TreeView.Nodes[0].Nodes[0].Tag as OlapControls.MdHierarchy;
					if (mdMembers != null)
					{
						this.Text = mdMembers.UniqueName;
                        if (HierachySelectedEvent != null)
                            HierachySelectedEvent(mdMembers);
					}
				}

			}


        private void TreeView_DoubleClick(object sender, EventArgs e)
		{
			if (this.m_hierachyTree.TreeView.SelectedNodes.Count > 0)
			{
				// A node whose Tag is not an MdHierarchy, such as a grouping node, falls back to
				// the Tag of its first child.
				// A node that neither holds nor groups a hierarchy (a level node) chooses nothing.
				OlapControls.MdHierarchy hierarchy = this.m_hierachyTree.TreeView.SelectedNodes[0].Tag as OlapControls.MdHierarchy;
				if (hierarchy == null)
					if (this.m_hierachyTree.TreeView.SelectedNodes[0].Nodes.Count >= 1)
						hierarchy = this.m_hierachyTree.TreeView.SelectedNodes[0].Nodes[0].Tag as OlapControls.MdHierarchy;
				if (hierarchy == null)
					return;
				m_selectedMdObject = hierarchy;
				this.SelectedNode = this.m_hierachyTree.TreeView.SelectedNodes[0];
				this.Text = m_selectedMdObject.UniqueName;
				// Escape closes the drop-down before subscribers are told about the choice.
				SendKeys.Send("{ESC}");
                if (HierachySelectedEvent != null)
                    HierachySelectedEvent(m_selectedMdObject);
			}
		}

	}
}
