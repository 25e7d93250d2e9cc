/*
 * Lists the saved connections from Global.Connections and lets the user pick one, add one, or edit
 * the selected one through ConnectionEditForm, which receives IsPersonalEdition. A new connection
 * joins Global.Connections only when its editor returns OK. The constructor fills the list, so
 * InitialConnection is matched against it once set, and SelectedConnection holds the result.
 * Double-clicking an entry accepts the dialog, but only when Accept finds a selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CubeBuilder;

namespace JaldeRix
{
    /// <summary>
    /// Picks the data source connection of the cube project from the user's saved connections
    /// (Global.Connections); a connection is created or edited with ConnectionEditForm.
    /// </summary>
    public class ConnectionForm : Form
    {
        private bool m_isPersonalEdition;
        private ListBox listBoxConnections;

        public ConnectionForm()
        {
            DialogLayout.Begin(this, "Connections");
            listBoxConnections = DialogLayout.Row(this, "Connection:", new ListBox(), 160);
            listBoxConnections.DisplayMember = "ConnectionName";
            // Closes with OK only if a connection is selected; otherwise Accept shows its message
            // and the dialog stays open.
            listBoxConnections.DoubleClick += delegate { if (Accept()) { DialogResult = DialogResult.OK; Close(); } };
            Button buttonNew = DialogLayout.Row(this, "", new Button());
            buttonNew.Text = "New...";
            buttonNew.Width = 80;
            buttonNew.Click += buttonNew_Click;
            Button buttonEdit = new Button();
            buttonEdit.Text = "Edit...";
            buttonEdit.SetBounds(buttonNew.Right + 6, buttonNew.Top, 80, buttonNew.Height);
            buttonEdit.Click += buttonEdit_Click;
            Controls.Add(buttonEdit);
            DialogLayout.End(this, Accept);
            FillConnections();
        }

        public bool IsPersonalEdition
        {
            get { return m_isPersonalEdition; }
            set { m_isPersonalEdition = value; }
        }

        /// <summary>The project's current connection, selected when the dialog opens.</summary>
        public ConnectionInfo InitialConnection
        {
            set
            {
                // A null value leaves the current selection as it is.
                if (value == null)
                    return;
                // Matching is by ConnectionName, so the list's own object is selected rather than
                // the passed one.
                foreach (ConnectionInfo connection in listBoxConnections.Items)
                    if (connection != null && connection.ConnectionName == value.ConnectionName)
                    {
                        listBoxConnections.SelectedItem = connection;
                        return;
                    }
                // An unknown connection is shown and selected here but is not added to
                // Global.Connections.
                listBoxConnections.Items.Add(value);
                listBoxConnections.SelectedItem = value;
            }
        }

        public ConnectionInfo SelectedConnection
        {
            get { return listBoxConnections.SelectedItem as ConnectionInfo; }
        }

        private void FillConnections()
        {
            listBoxConnections.Items.Clear();
            // Null entries of the saved list are skipped.
            foreach (ConnectionInfo connection in Global.Connections.Connections)
                if (connection != null)
                    listBoxConnections.Items.Add(connection);
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            // The new connection is kept only if the editor returns OK; otherwise it is dropped.
            ConnectionInfo connection = new ConnectionInfo();
            if (EditConnection(connection))
            {
                Global.Connections.Add(connection);
                listBoxConnections.Items.Add(connection);
                listBoxConnections.SelectedItem = connection;
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            // Writing the item back into its slot makes the list box redraw it, so a renamed
            // connection shows its new ConnectionName.
            if (SelectedConnection != null && EditConnection(SelectedConnection))
                listBoxConnections.Items[listBoxConnections.SelectedIndex] = SelectedConnection;
        }

        private bool EditConnection(ConnectionInfo connection)
        {
            using (ConnectionEditForm editForm = new ConnectionEditForm(connection))
            {
                editForm.IsPersonalEdition = m_isPersonalEdition;
                return editForm.ShowDialog(this) == DialogResult.OK;
            }
        }

        private bool Accept()
        {
            if (SelectedConnection != null)
                return true;
            MessageBox.Show("Select a connection.", Global.AppName);
            return false;
        }
    }
}
