/*
 * Lists each connection of MdConnectionList as a row: its name, how many entries of PivotTableList
 * have that ConnectionName, and its connection string. The caller fills the lists and
 * InitialConnectionIndex before showing the dialog. Names are edited in place, the edit being
 * started by the Rename button or by the ListView itself. Each edit is checked against embedded
 * cube project names and duplicates, and accepted renames are recorded in RenameLists in the order
 * made. Row indices follow MdConnectionList, so SelectedConnectionIndex maps back to the caller's
 * list, while SelectedConnectionName reflects the renames.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OlapControls;

namespace LansaNo
{
    /// <summary>
    /// "Workbook Connections": lists the workbook's OLAP connections with the reports using them, lets the
    /// user rename them (in place, F2) and pick one. The renames are handed back in RenameLists; the add-in
    /// applies them to the connections and reports.
    /// </summary>
    public class SheetConnectionsDialog : Form
    {
        /// <summary>
        /// These are parallel lists: entry i of RenameFrom became entry i of RenameTo. Renaming A
        /// to B and then B to C records two pairs, which must be applied in order.
        /// </summary>
        public class RenameListsType
        {
            public List<string> RenameFrom = new List<string>();
            public List<string> RenameTo = new List<string>();
        }

        private List<string> m_embeddedCubeProjectListUniqueNames = new List<string>();
        private List<MDConnection> m_mdConnectionList = new List<MDConnection>();
        private List<PivotTableControlSettings> m_pivotTableList = new List<PivotTableControlSettings>();
        private RenameListsType m_renameLists = new RenameListsType();
        /// <summary>
        /// -1 leaves no row selected after loading; the SelectedConnectionIndex setter ignores
        /// out-of-range values in the same way.
        /// </summary>
        private int m_initialConnectionIndex = -1;

        private ListView listViewConnections;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderReports;
        private ColumnHeader columnHeaderConnectionString;
        private Button buttonRename;
        private Button buttonOK;
        private Button buttonCancel;

        public SheetConnectionsDialog()
        {
            InitializeComponent();
        }

        public List<string> EmbeddedCubeProjectListUniqueNames
        {
            get { return m_embeddedCubeProjectListUniqueNames; }
            set { m_embeddedCubeProjectListUniqueNames = value; }
        }

        public List<MDConnection> MdConnectionList
        {
            get { return m_mdConnectionList; }
            set { m_mdConnectionList = value; }
        }

        public List<PivotTableControlSettings> PivotTableList
        {
            get { return m_pivotTableList; }
            set { m_pivotTableList = value; }
        }

        public RenameListsType RenameLists
        {
            get { return m_renameLists; }
        }

        public int InitialConnectionIndex
        {
            get { return m_initialConnectionIndex; }
            set { m_initialConnectionIndex = value; }
        }

        /// <summary>Index of the chosen connection in MdConnectionList, -1 if none.</summary>
        public int SelectedConnectionIndex
        {
            // MultiSelect is off, so at most one index is selected.
            get { return listViewConnections.SelectedIndices.Count == 0 ? -1 : listViewConnections.SelectedIndices[0]; }
            set
            {
                listViewConnections.SelectedIndices.Clear();
                if (value >= 0 && value < listViewConnections.Items.Count) listViewConnections.Items[value].Selected = true;
            }
        }

        /// <summary>Name of the chosen connection, after its renames.</summary>
        public string SelectedConnectionName
        {
            get { return SelectedConnectionIndex == -1 ? "" : listViewConnections.Items[SelectedConnectionIndex].Text; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            listViewConnections.Items.Clear();
            foreach (MDConnection connection in m_mdConnectionList)
            {
                // Reports are matched by exact, case-sensitive name, using names as they were
                // before any rename.
                int reports = 0;
                foreach (PivotTableControlSettings settings in m_pivotTableList)
                {
                    if (settings.ConnectionName == connection.Name) reports++;
                }
                ListViewItem item = new ListViewItem(new string[] { connection.Name, reports.ToString(), connection.ConnectionString });
                listViewConnections.Items.Add(item);
            }
            // Applied only after the rows exist, because the setter ignores indices beyond the
            // current item count.
            SelectedConnectionIndex = m_initialConnectionIndex;
        }

        /// <summary>Connections of embedded cube projects carry the project's name and are not renamed.</summary>
        private bool IsEmbeddedCubeProjectConnection(string name)
        {
            foreach (string uniqueName in m_embeddedCubeProjectListUniqueNames)
            {
                // The embedded name is the EMBEDDED_CUBE_PROJECT_CONN_NAME format with the
                // project's unique name inserted; the comparison is exact and case-sensitive.
                if (name == string.Format(AddinModule.EMBEDDED_CUBE_PROJECT_CONN_NAME, uniqueName)) return true;
            }
            return false;
        }

        private void buttonRename_Click(object sender, EventArgs e)
        {
            // BeginEdit starts the same label edit as in-place editing, so the BeforeLabelEdit and
            // AfterLabelEdit checks apply here as well.
            if (SelectedConnectionIndex != -1) listViewConnections.Items[SelectedConnectionIndex].BeginEdit();
        }

        private void listViewConnections_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Embedded cube project connections are refused before the editor opens.
            if (IsEmbeddedCubeProjectConnection(listViewConnections.Items[e.Item].Text))
            {
                e.CancelEdit = true;
                MessageBox.Show("The connection of an embedded cube project cannot be renamed.", "Workbook Connections", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void listViewConnections_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // A null Label means the user cancelled the edit or left the text unchanged.
            if (e.Label == null) return;
            string newName = e.Label.Trim();
            string oldName = listViewConnections.Items[e.Item].Text;
            // The edit is always cancelled so that the ListView never applies the label itself.
            // RenameConnection changes the text only after the checks pass, which keeps the row
            // and RenameLists in step.
            e.CancelEdit = true;
            // Blank and unchanged names are dropped silently. The name is trimmed first, so '
            // Sales ' becomes 'Sales'.
            if (newName.Length == 0 || newName == oldName) return;
            foreach (ListViewItem item in listViewConnections.Items)
            {
                // Duplicates are checked case-insensitively against the other rows, so 'sales' is
                // refused while another row is named 'Sales'. Changing only the case of a row's
                // own name is allowed.
                if (item.Index != e.Item && string.Equals(item.Text, newName, StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show("A connection named '" + newName + "' already exists.", "Workbook Connections", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            RenameConnection(e.Item, newName);
        }

        /// <summary>Renames the connection at index in the list and records the rename.</summary>
        private void RenameConnection(int index, string newName)
        {
            // The old text is recorded before it is overwritten.
            m_renameLists.RenameFrom.Add(listViewConnections.Items[index].Text);
            m_renameLists.RenameTo.Add(newName);
            listViewConnections.Items[index].Text = newName;
        }

        private void listViewConnections_DoubleClick(object sender, EventArgs e)
        {
            if (SelectedConnectionIndex != -1)
            {
                // Double-clicking a row closes the dialog with OK, selecting that connection.
                DialogResult = DialogResult.OK;
            }
        }

        private void InitializeComponent()
        {
            this.listViewConnections = new ListView();
            this.columnHeaderName = new ColumnHeader();
            this.columnHeaderReports = new ColumnHeader();
            this.columnHeaderConnectionString = new ColumnHeader();
            this.buttonRename = new Button();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.columnHeaderName.Text = "Connection";
            this.columnHeaderName.Width = 200;
            this.columnHeaderReports.Text = "VisualTables";
            this.columnHeaderReports.Width = 80;
            this.columnHeaderConnectionString.Text = "Connection String";
            this.columnHeaderConnectionString.Width = 300;
            this.listViewConnections.Columns.AddRange(new ColumnHeader[] { this.columnHeaderName, this.columnHeaderReports, this.columnHeaderConnectionString });
            this.listViewConnections.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewConnections.FullRowSelect = true;
            this.listViewConnections.HideSelection = false;
            this.listViewConnections.LabelEdit = true;
            this.listViewConnections.MultiSelect = false;
            this.listViewConnections.Location = new Point(12, 12);
            this.listViewConnections.Size = new Size(520, 220);
            this.listViewConnections.View = View.Details;
            this.listViewConnections.BeforeLabelEdit += new LabelEditEventHandler(this.listViewConnections_BeforeLabelEdit);
            this.listViewConnections.AfterLabelEdit += new LabelEditEventHandler(this.listViewConnections_AfterLabelEdit);
            this.listViewConnections.DoubleClick += new EventHandler(this.listViewConnections_DoubleClick);
            this.buttonRename.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonRename.Location = new Point(12, 244);
            this.buttonRename.Text = "&Rename";
            this.buttonRename.Click += new EventHandler(this.buttonRename_Click);
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(376, 244);
            this.buttonOK.Text = "OK";
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(457, 244);
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(544, 280);
            this.Controls.AddRange(new Control[] { this.listViewConnections, this.buttonRename, this.buttonOK, this.buttonCancel });
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Workbook Connections";
            this.ResumeLayout(false);
        }
    }
}
