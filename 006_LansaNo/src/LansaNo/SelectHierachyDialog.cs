/*
 * Lets the user pick one hierarchy of a cube. The caller assigns Connection before showing the
 * dialog. OnLoad then fills a two-level tree, dimensions and under them their hierarchies, from
 * the connection's first cube; only hierarchy nodes carry their MdHierarchy in Tag. Selecting a
 * node updates SelectedHierarchy and enables OK only for a hierarchy, and double-clicking a
 * hierarchy closes the dialog with OK. The caller reads SelectedHierarchy afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.AnalysisServices.AdomdClient;
using OlapControls;

namespace LansaNo
{
    /// <summary>
    /// "Insert Filter": lists the dimensions and hierarchies of the connection's cube; the chosen hierarchy
    /// becomes the page field of the filter.
    /// </summary>
    public class SelectHierachyDialog : Form
    {
        private AdomdConnection m_connection;
        private MdHierarchy m_selectedHierarchy;

        private TreeView treeViewHierarchies;
        private Button buttonOK;
        private Button buttonCancel;

        public SelectHierachyDialog()
        {
            InitializeComponent();
        }

        public AdomdConnection Connection
        {
            get { return m_connection; }
            set { m_connection = value; }
        }

        public MdHierarchy SelectedHierarchy
        {
            get { return m_selectedHierarchy; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Clearing first means that loading again rebuilds the tree rather than appending to
            // it.
            treeViewHierarchies.Nodes.Clear();
            if (m_connection == null) return;

            ListBuilder listBuilder = new ListBuilder();
            listBuilder.Connection = m_connection;
            // Only the first cube of the connection is listed.
            string cubeName = MdSchemaBuilder.GetFirstCube(m_connection.Cubes);
            foreach (MdDimension dimension in listBuilder.GetDimensionsList(cubeName))
            {
                TreeNode dimensionNode = treeViewHierarchies.Nodes.Add(dimension.Caption);
                foreach (MdHierarchy hierarchy in listBuilder.GetHierarchiesList(dimension))
                {
                    TreeNode node = dimensionNode.Nodes.Add(hierarchy.Caption);
                    node.Tag = hierarchy;
                }
            }
            treeViewHierarchies.ExpandAll();
            // OK stays disabled until a hierarchy node is selected, since dimension nodes carry no
            // Tag.
            buttonOK.Enabled = false;
        }

        private void treeViewHierarchies_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Dimension nodes have a null Tag, so selecting one after a hierarchy resets
            // SelectedHierarchy to null and disables OK again.
            m_selectedHierarchy = e.Node.Tag as MdHierarchy;
            buttonOK.Enabled = m_selectedHierarchy != null;
        }

        private void treeViewHierarchies_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking when no hierarchy is chosen leaves the dialog open.
            if (m_selectedHierarchy != null) DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.treeViewHierarchies = new TreeView();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.treeViewHierarchies.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.treeViewHierarchies.HideSelection = false;
            this.treeViewHierarchies.Location = new Point(12, 12);
            this.treeViewHierarchies.Size = new Size(300, 300);
            this.treeViewHierarchies.AfterSelect += new TreeViewEventHandler(this.treeViewHierarchies_AfterSelect);
            this.treeViewHierarchies.DoubleClick += new EventHandler(this.treeViewHierarchies_DoubleClick);
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(156, 324);
            this.buttonOK.Text = "OK";
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(237, 324);
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(324, 360);
            this.Controls.AddRange(new Control[] { this.treeViewHierarchies, this.buttonOK, this.buttonCancel });
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Hierarchy";
            this.ResumeLayout(false);
        }
    }
}
