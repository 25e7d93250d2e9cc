/*
 * A user control that shows a cube's hierarchies in an UltraTree, with an MdUltraTreeBuilder
 * building the nodes and using this control's image list for their icons. Unlike the button tree,
 * setting CubeName does not rebuild anything: callers set Connection and CubeName, then call
 * RebuildTree. Nodes other than dimension nodes are filled lazily on BeforeExpand. The selection
 * can then prune the tree, either by deleting the selected nodes or by keeping only the selected
 * nodes and their ancestors.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Infragistics.Shared;
using Microsoft.AnalysisServices.AdomdClient;
using System.Collections.Generic;
namespace OlapControls
{
	public class HierachyTree : System.Windows.Forms.UserControl , ICubeControl
	{
		private MdUltraTreeBuilder m_treeBuilder;
		private AdomdConnection m_connection;
		private string m_cubeName = null;		
		private UltraTree treeView;
		private ImageList imageList;
		private System.ComponentModel.IContainer components = null;

		public HierachyTree()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_treeBuilder = new MdUltraTreeBuilder();
			// Passed before any build so that the nodes the builder creates can refer to images in
			// this list.
			m_treeBuilder.ImageList=imageList;
			m_treeBuilder.ShowHiddenObjects=true;
		}

		public int MaxMemberCount
		{
			get { return m_treeBuilder.MaxMemberCount; }
			set { m_treeBuilder.MaxMemberCount = value; }
		}

		public bool ShowHiddenObjects
		{
			get { return m_treeBuilder.ShowHiddenObjects; }
			set { m_treeBuilder.ShowHiddenObjects = value; }
		}


		public string CubeName
		{
			get{return m_cubeName;}
			set{m_cubeName = value;}
		}

		public AdomdConnection Connection
		{
			get{return m_connection;}
			set{m_connection=value;}
		}

		public UltraTree TreeView
		{
			get{return treeView;}
		}


		public void DeleteSelectedNodes()
		{
            // Selected nodes are copied first so the removals happen after SelectedNodes has been
            // fully enumerated, not while it is being walked.
            List<UltraTreeNode> deleteNodeList = new List<UltraTreeNode>();

            foreach (UltraTreeNode node in treeView.SelectedNodes)
            {
                deleteNodeList.Add(node);
            }

            foreach (UltraTreeNode node in deleteNodeList)
            {
                node.Remove();
            }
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
        /// Walks every node depth-first and marks each node that is neither selected nor above a
        /// selected node, then removes the marked ones. Example: root A with children B (selected)
        /// and C, and D under B. A is kept because B lies below it and B is kept, while C and D are
        /// removed. Unselected nodes beneath a selected node are therefore removed too.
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

            // Removal waits until the walk is over, so no node collection changes while it is
            // being enumerated.
            foreach (UltraTreeNode node in deleteNodeList)
            {
                node.Remove();
            }
        }

        /// <summary>
        /// Recursive step of the walk above; it appends to the caller's list and never removes
        /// anything itself.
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
        /// Depth-first search that returns true as soon as any node in the collection, or anywhere
        /// beneath it, is selected in the given tree; an empty collection yields false.
        /// </summary>
        private bool FindSelectedNodeInHierarchy(UltraTree treeView, TreeNodesCollection nodes)
		{
            bool b = false;
			for (int i=0; i<nodes.Count; i++)
			{
                if (treeView.SelectedNodes.Contains(nodes[i]))
				{
					b=true;
                    return true;
				}
                if (nodes[i].Nodes.Count > 0)
				{
					b = FindSelectedNodeInHierarchy(treeView, nodes[i].Nodes);
                    if (b)
                    {
                        break;
                    }
				}
			}
			return b;
		}


		/// <summary>
		/// Any exception while building is discarded; finally still restores layout and the cursor.
		/// </summary>
		public void RebuildTree()
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				treeView.SuspendLayout();

				treeView.Nodes.Clear();
				
				m_treeBuilder.Connection = m_connection;
				m_treeBuilder.RebuidHierachyBrowserTree(m_cubeName,treeView);
				// Removing the handler before adding it leaves exactly one subscription after
				// repeated rebuilds.
				treeView.BeforeExpand -= new BeforeNodeChangedEventHandler(treeView_BeforeExpand);
				treeView.BeforeExpand += new BeforeNodeChangedEventHandler(treeView_BeforeExpand); 
			}
			catch (Exception)
			{
			}
			finally
			{
				treeView.ResumeLayout();
				this.Cursor = Cursors.Default;
			}
		}

		private void treeView_BeforeExpand(object sender, CancelableNodeEventArgs e)
		{
			treeView.SuspendLayout();

			// Nodes tagged with an MdDimension are not passed to ExpandNode; every other node is
			// filled by the builder before it opens.
			if (!( e.TreeNode.Tag is MdDimension ))
				m_treeBuilder.ExpandNode(e.TreeNode, false);

			treeView.ResumeLayout();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HierachyTree));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.treeView = new Infragistics.Win.UltraWinTree.UltraTree();
			((System.ComponentModel.ISupportInitialize)(this.treeView)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "AttributeHierarchy.png");
			this.imageList.Images.SetKeyName(1, "AttributeHierarchy_Invisible.png");
			this.imageList.Images.SetKeyName(2, "AttributeKey.png");
			this.imageList.Images.SetKeyName(3, "AttributeKey_Invisible.png");
			this.imageList.Images.SetKeyName(4, "Calculation.png");
			this.imageList.Images.SetKeyName(5, "Calculation_Invisible.png");
			this.imageList.Images.SetKeyName(6, "cube.png");
			this.imageList.Images.SetKeyName(7, "dimension.png");
			this.imageList.Images.SetKeyName(8, "dimension_Invisible.png");
			this.imageList.Images.SetKeyName(9, "dimension_new.png");
			this.imageList.Images.SetKeyName(10, "ExcelName.png");
			this.imageList.Images.SetKeyName(11, "Field.png");
			this.imageList.Images.SetKeyName(12, "Function.png");
			this.imageList.Images.SetKeyName(13, "Hierarchy.png");
			this.imageList.Images.SetKeyName(14, "Hierarchy_Invisible.png");
			this.imageList.Images.SetKeyName(15, "keyword.png");
			this.imageList.Images.SetKeyName(16, "Kpi.png");
			this.imageList.Images.SetKeyName(17, "Level.png");
			this.imageList.Images.SetKeyName(18, "Level2.png");
			this.imageList.Images.SetKeyName(19, "Level__Invisible.png");
			this.imageList.Images.SetKeyName(20, "Level_New.png");
			this.imageList.Images.SetKeyName(21, "Measure.png");
			this.imageList.Images.SetKeyName(22, "Measure_Invisible.png");
			this.imageList.Images.SetKeyName(23, "Measure_new.png");
			this.imageList.Images.SetKeyName(24, "Measure_new - Copy.png");
			this.imageList.Images.SetKeyName(25, "MeasureCalculation.png");
			this.imageList.Images.SetKeyName(26, "MeasureDimension.png");
			this.imageList.Images.SetKeyName(27, "Member.png");
			this.imageList.Images.SetKeyName(28, "MemberFunction.png");
			this.imageList.Images.SetKeyName(29, "NamedSet.png");
			this.imageList.Images.SetKeyName(30, "Number.png");
			this.imageList.Images.SetKeyName(31, "ParentChildDimension.png");
			this.imageList.Images.SetKeyName(32, "ParentChildDimension_Invisible.png");
			this.imageList.Images.SetKeyName(33, "ParentChildHierarchy.png");
			this.imageList.Images.SetKeyName(34, "Property.png");
			this.imageList.Images.SetKeyName(35, "Property_New.png");
			this.imageList.Images.SetKeyName(36, "String.png");
			this.imageList.Images.SetKeyName(37, "Folder4.png");
			this.imageList.Images.SetKeyName(38, "ParentChildHierarchy_Invisible.png");
			// 
			// treeView
			// 
			this.treeView.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.FullRowSelect = true;
			this.treeView.ImageList = this.imageList;
			this.treeView.IncludeCollapsedDescendantsOnRangeSelection = Infragistics.Win.DefaultableBoolean.True;
			this.treeView.Location = new System.Drawing.Point(0, 0);
			this.treeView.Name = "treeView";
			this.treeView.Size = new System.Drawing.Size(150, 150);
			this.treeView.TabIndex = 0;
			// 
			// HierachyTree
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.treeView);
			this.Name = "HierachyTree";
			((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
