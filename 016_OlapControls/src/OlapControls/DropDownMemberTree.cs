/*
 * A combo box whose drop-down is a MemberTree of cube members, with settings such as hierarchy,
 * connection and MDX set expressions passed straight through to that tree. Double-clicking a node
 * in the drop-down records the node and its member, shows the member's unique name, closes the
 * drop-down and raises MemberSelectedEvent.
 */
using System;
using System.Windows.Forms;
using CustomComboBox;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTree;
using Microsoft.AnalysisServices.AdomdClient;

namespace OlapControls
{
  public class DropDownMemberTree : CustomComboBox.CustomComboBox, IHierarchyControl
  {
    public delegate void MemberSelectedDelegate(MdMember member);
    public event MemberSelectedDelegate MemberSelectedEvent;
    private MdMember m_selectedMember = null;
    private UltraTreeNode m_selectedNode = null;

    /// <summary>
    /// Setting a non-null node also copies its text into the box; setting null clears the node but
    /// leaves the text as it was.
    /// </summary>
    public UltraTreeNode SelectedNode
    {
      get { return m_selectedNode; }
      set
      {
        m_selectedNode = value;
        if (m_selectedNode != null)
        {
          this.Text = m_selectedNode.Text;
        }
      }
    }

    MemberTree m_memberTree = new MemberTree();

    public DropDownMemberTree()
    {
      // The tree created with the field becomes the drop-down content, and its double-click
      // handler is where a pick is committed.
      this.DropDownControl = m_memberTree;
      this.DropDownHeight = 200;
      this.m_memberTree.TreeView.DoubleClick += new System.EventHandler(this.TreeView_DoubleClick);
      this.m_memberTree.TreeView.SelectionBehavior = SelectionBehavior.None;
    }

    /// <summary>
    /// Setting this changes neither the displayed text nor the selected node.
    /// </summary>
    public MdMember SelectedMember
    {
      get 
      {
        return m_selectedMember;
      }      
      set
      {
        m_selectedMember = value;
      }
    }

    #region Public Methods

    public string MdxSetExpression2
    {
      get { return m_memberTree.MdxSetExpression2; }
      set { m_memberTree.MdxSetExpression2 = value; }
    }

    public int MaxMemberCount
    {
      get
      {
        return m_memberTree.MaxMemberCount;
      }
      set
      {
        m_memberTree.MaxMemberCount = value;
      }
    }

    public bool ShowLevels
    {
      get { return m_memberTree.ShowLevels; }
      set { m_memberTree.ShowLevels = value; }
    }

    public bool ShowHiddenObjects
    {
      get { return m_memberTree.ShowHiddenObjects; }
      set { m_memberTree.ShowHiddenObjects = value; }
    }

    public MdHierarchy Hierarchy
    {
      get { return m_memberTree.Hierarchy; }
      // A non-null hierarchy rebuilds the tree at once; null is passed to the tree without a
      // rebuild.
      set
      {
        m_memberTree.Hierarchy = value;
        if (value != null)
          RebuildTree();
      }
    }

    public AdomdConnection Connection
    {
      get { return m_memberTree.Connection; }
      set { m_memberTree.Connection = value; }
    }

    public string MdxSetExpression
    {
      get { return m_memberTree.MdxSetExpression; }
      set { m_memberTree.MdxSetExpression = value; }
    }

    public MemberTree MemberTree 
    {
      get {return m_memberTree;}
      set {m_memberTree = value;}
    }

    /// <summary>
    /// Gets all of the expand conditions from the tree, and reexpands it. Used
    /// after the filter conditions have been modified so the tree contains the correct
    /// and latest members.
    /// </summary>
    public void RebuildTree()
    {
      m_memberTree.RebuildTree();
    }
    #endregion Public Methods

    #region Event Handlers

    private void TreeView_DoubleClick(object sender, EventArgs e)
    {
      // Only a member node is chosen; the "..." overflow node and level nodes hold no MdMember.
      if (this.m_memberTree.TreeView.SelectedNodes.Count > 0 && this.m_memberTree.TreeView.SelectedNodes[0].Tag is MdMember)
      {
        SelectedNode = this.m_memberTree.TreeView.SelectedNodes[0];
        // The unique name replaces the node text that the SelectedNode setter just put in the box.
        m_selectedMember = (this.m_memberTree.TreeView.SelectedNodes[0] as SubObjectBase).Tag as MdMember;
        this.Text = m_selectedMember.UniqueName;
        // Escape closes the drop-down before listeners are notified.
        SendKeys.Send("{ESC}");

        if (MemberSelectedEvent != null)
          MemberSelectedEvent(m_selectedMember);
      }
    }

    #endregion Event Handlers

  }
}
