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
    /// PivotTableControl takes a measure node by its MdMeasure below a node of the measures hierarchy,
    /// so a measure's node gets its MdMeasure and the measure group's folder holding it that hierarchy.
    /// </summary>
    public class MdTreeBuilder : MdUltraTreeBuilder
    {
        private readonly Dictionary<TreeNode, UltraTreeNode> m_nodes = new Dictionary<TreeNode, UltraTreeNode>();
        private MdObjectList<MdMeasure> m_measures;
        private MdHierarchy m_measuresHierarchy;

        public MdTreeBuilder()
        {
            ShowImage = false;
        }

        public void RebuidOLAPCubeBrowserTree(TreeView treeView, string cubeName)
        {
            m_nodes.Clear();
            m_measures = null;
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
                node.Tag = PivotTableTag(source.Tag, node.Parent);
                m_nodes[node] = source;
                AddNodes(node.Nodes, source.Nodes);
            }
        }

        private object PivotTableTag(object tag, TreeNode parent)
        {
            MdMember member = tag as MdMember;
            if (member == null || member.HierarchyUniqueName != "[Measures]" || parent == null || !(parent.Tag == null || parent.Tag is MdHierarchy))
                return tag;
            if (m_measures == null)
            {
                ListBuilder listBuilder = new ListBuilder();
                listBuilder.Connection = Connection;
                listBuilder.ShowHiddenObjects = ShowHiddenObjects;
                m_measures = listBuilder.GetMeasuresList(member.CubeName);
                MdDimension measures = listBuilder.GetDimensionsList(member.CubeName).Find(d => d.DimensionType == MdDimension.eDimensionType.Measure);
                m_measuresHierarchy = listBuilder.GetHierarchiesList(measures)[0];
            }
            parent.Tag = m_measuresHierarchy;
            return m_measures.Find(m => m.UniqueName == member.UniqueName);
        }
    }
}
