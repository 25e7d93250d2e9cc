using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;

namespace OlapControls
{
    /// <summary>
    /// The cube metadata tree of the calculation editor (measures, sets, KPIs, dimensions down to
    /// members): HierachyTree's control, filled by MdUltraTreeBuilder.RebuidOlapTree instead of the
    /// hierarchy browser tree.
    /// </summary>
    public class OLAPTreeControl : HierachyTree
    {
        private readonly MdUltraTreeBuilder m_olapTreeBuilder = new MdUltraTreeBuilder();

        public OLAPTreeControl()
        {
            m_olapTreeBuilder.ImageList = TreeView.ImageList;
            m_olapTreeBuilder.ShowHiddenObjects = true;
            TreeView.BeforeExpand += new BeforeNodeChangedEventHandler(treeView_BeforeExpand);
        }

        public new void RebuildTree()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                TreeView.Nodes.Clear();
                m_olapTreeBuilder.Connection = Connection;
                if (Connection != null)
                    m_olapTreeBuilder.RebuidOlapTree(TreeView, CubeName);
            }
            catch (Exception)
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void treeView_BeforeExpand(object sender, CancelableNodeEventArgs e)
        {
            if (!(e.TreeNode.Tag is MdDimension))
                m_olapTreeBuilder.ExpandNode(e.TreeNode, false);
        }
    }
}
