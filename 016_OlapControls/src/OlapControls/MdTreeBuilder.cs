using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;

namespace OlapControls
{
    /// <summary>
    /// The cube browser tree of MdUltraTreeBuilder for a WinForms TreeView (ButtonOLAPTreeControl):
    /// the metadata nodes are built by MdUltraTreeBuilder and shown as TreeNodes with the same texts
    /// and tags; a node's children (the placeholders included) are loaded when it is expanded.
    /// </summary>
    public class MdTreeBuilder : MdUltraTreeBuilder
    {
        private readonly Dictionary<TreeNode, UltraTreeNode> m_nodes = new Dictionary<TreeNode, UltraTreeNode>();

        public MdTreeBuilder()
        {
            ShowImage = false;
        }

        public void RebuidOLAPCubeBrowserTree(TreeView treeView, string cubeName)
        {
            m_nodes.Clear();
            UltraTree tree = new UltraTree();
            RebuidOLAPCubeBrowserTree(tree, cubeName);
            treeView.Nodes.Clear();
            AddNodes(treeView.Nodes, tree.Nodes);
        }

        public void ExpandNodeMetadata(TreeNode node)
        {
            UltraTreeNode source;
            if (!m_nodes.TryGetValue(node, out source))
                return;
            if (source.Nodes.Count == 0 || !source.Nodes[0].Text.StartsWith("__CHILDREN_PLACEHOLDER_", StringComparison.Ordinal))
                return;
            ExpandNode(source, true);
            node.Nodes.Clear();
            AddNodes(node.Nodes, source.Nodes);
        }

        private void AddNodes(TreeNodeCollection nodes, TreeNodesCollection sourceNodes)
        {
            foreach (UltraTreeNode source in sourceNodes)
            {
                TreeNode node = nodes.Add(source.Text);
                node.Tag = source.Tag;
                m_nodes[node] = source;
                AddNodes(node.Nodes, source.Nodes);
            }
        }
    }
}
