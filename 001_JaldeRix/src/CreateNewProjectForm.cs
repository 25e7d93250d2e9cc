/*
 * Collects what a new cube project needs: a trimmed cube name, a saved connection from
 * Global.Connections or a newly created one, a culture name, and an optional trimmed SQL query.
 * InitialConnectionType preselects the first saved connection of that type and also sets the type
 * of any connection created with the New Connection button. Accept, handed to DialogLayout.End,
 * checks the name, then the connection, then the culture, and stops at the first failure.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using CubeBuilder;

namespace JaldeRix
{
    /// <summary>
    /// The new cube project wizard: cube name, data source connection, culture and an optional SQL
    /// query from whose fields the cube is created.
    /// </summary>
    public class CreateNewProjectForm : Form
    {
        private bool m_isPersonalEdition;
        /// <summary>
        /// This type is used until InitialConnectionType is set.
        /// </summary>
        private ConnectionTypes m_initialConnectionType = ConnectionTypes.MSSQL;
        private TextBox textBoxCubeName, textBoxSQL;
        private ComboBox comboBoxConnection, comboBoxCulture;

        public CreateNewProjectForm()
        {
            DialogLayout.Begin(this, "New Cube Project");
            textBoxCubeName = DialogLayout.Row(this, "Cube name:", DialogLayout.Text("New Cube"));
            comboBoxConnection = DialogLayout.Row(this, "Connection:", new ComboBox());
            comboBoxConnection.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxConnection.DisplayMember = "ConnectionName";
            foreach (ConnectionInfo connection in Global.Connections.Connections)
                if (connection != null)
                    comboBoxConnection.Items.Add(connection);
            Button buttonNewConnection = DialogLayout.Row(this, "", new Button());
            buttonNewConnection.Text = "New Connection...";
            buttonNewConnection.Width = 130;
            buttonNewConnection.Click += buttonNewConnection_Click;
            comboBoxCulture = DialogLayout.Row(this, "Culture:", new ComboBox());
            // Only specific cultures such as "en-US" are listed; the box stays editable, so any
            // text can be typed.
            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
                comboBoxCulture.Items.Add(culture.Name);
            // An empty default culture setting falls back to the culture of the current thread.
            comboBoxCulture.Text = string.IsNullOrEmpty(Global.Settings.DefaultCultureName) ? CultureInfo.CurrentCulture.Name : Global.Settings.DefaultCultureName;
            Label labelSQL = DialogLayout.Row(this, "", new Label());
            labelSQL.Text = "SQL query (optional; the cube is created from all its fields):";
            textBoxSQL = DialogLayout.Row(this, "", new TextBox(), 100);
            textBoxSQL.Multiline = true;
            textBoxSQL.ScrollBars = ScrollBars.Vertical;
            DialogLayout.End(this, Accept);
        }

        public bool IsPersonalEdition
        {
            get { return m_isPersonalEdition; }
            set { m_isPersonalEdition = value; }
        }

        /// <summary>The kind of data source offered first: its first saved connection is selected.</summary>
        public ConnectionTypes InitialConnectionType
        {
            get { return m_initialConnectionType; }
            set
            {
                m_initialConnectionType = value;
                // Picks the first matching connection in list order; when none matches, the
                // current selection stays.
                foreach (ConnectionInfo connection in comboBoxConnection.Items)
                    if (connection.ConnectionType == value)
                    {
                        comboBoxConnection.SelectedItem = connection;
                        break;
                    }
            }
        }

        public ConnectionInfo SelectedConnection
        {
            get { return comboBoxConnection.SelectedItem as ConnectionInfo; }
        }

        public string CubeName
        {
            // Leading and trailing spaces are dropped, so " Sales " yields "Sales".
            get { return textBoxCubeName.Text.Trim(); }
        }

        public string CultureName
        {
            // Not trimmed, so Accept checks exactly the text that is returned.
            get { return comboBoxCulture.Text; }
        }

        public string SQL
        {
            get { return textBoxSQL.Text.Trim(); }
        }

        private void buttonNewConnection_Click(object sender, EventArgs e)
        {
            ConnectionInfo connection = new ConnectionInfo();
            // The type is set on both the connection and the editor, so the editor opens on that
            // type.
            connection.ConnectionType = m_initialConnectionType;
            using (ConnectionEditForm editForm = new ConnectionEditForm(connection))
            {
                editForm.IsPersonalEdition = m_isPersonalEdition;
                editForm.ConnectionType = m_initialConnectionType;
                if (editForm.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            // Reached only after OK; a cancelled editor adds nothing.
            Global.Connections.Add(connection);
            comboBoxConnection.Items.Add(connection);
            comboBoxConnection.SelectedItem = connection;
        }

        private bool Accept()
        {
            if (!DialogLayout.NameIsGiven(textBoxCubeName))
                return false;
            if (SelectedConnection == null)
            {
                MessageBox.Show("Select or create the connection to the data source.", Global.AppName);
                return false;
            }
            try
            {
                // The new instance only tests the name: the constructor throws ArgumentException
                // for a name it does not know, such as "xx-YY". That case is reported and keeps
                // the dialog open.
                new CultureInfo(CultureName);
            }
            catch (ArgumentException)
            {
                MessageBox.Show("Unknown culture: " + CultureName, Global.AppName);
                return false;
            }
            return true;
        }
    }
}
