/*
 * Turns a server and database, or a picked cube file, into an OLAP connection string held in an
 * MDConnection. A caller may set MdConnection before showing the form, which fixes the server
 * type. OnLoad then prefills the fields and switches the labels and visibility for that type. On
 * OK the string is built and a trial connection is opened to read the first cube name. Only if
 * that works is the caller's connection updated in place, or a new one kept. On failure the form
 * stays open.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.AnalysisServices.AdomdClient;

namespace OlapControls
{
    /// <summary>
    /// Connects to a cube: an Analysis Services database (server and database) or a local cube file. Makes a
    /// new MDConnection, or edits the one it is given (name and connection string). The connection is opened
    /// before the dialog closes with OK, so a wrong server or file is reported here.
    /// </summary>
    public class ConnectDialog : Form
    {
        public enum eServerType { Analysis, Local }

        /// <summary>
        /// Drives both the form's layout and whether BuildConnectionString writes a catalog. It
        /// defaults to a server connection.
        /// </summary>
        private eServerType m_serverType = eServerType.Analysis;
        /// <summary>
        /// Empty means no locale key is written into the connection string.
        /// </summary>
        private string m_languageID = "";
        private MDConnection m_mdConnection;

        private Label labelName;
        private TextBox textBoxName;
        private Label labelServer;
        private TextBox textBoxServer;
        private Button buttonBrowse;
        private Label labelDatabase;
        private TextBox textBoxDatabase;
        private Button buttonOK;
        private Button buttonCancel;

        public ConnectDialog()
        {
            InitializeComponent();
        }

        public eServerType ServerType
        {
            get { return m_serverType; }
            set { m_serverType = value; }
        }

        /// <summary>Locale of the connection (Excel's user interface language id).</summary>
        public string LanguageID
        {
            get { return m_languageID; }
            // Null is stored as empty so the Length test in BuildConnectionString needs no null
            // check.
            set { m_languageID = value ?? ""; }
        }

        public MDConnection MdConnection
        {
            get { return m_mdConnection; }
            set
            {
                m_mdConnection = value;
                // Setting a connection overrides any ServerType set earlier, so the order of the
                // two setters matters.
                if (value != null) m_serverType = value.IsLocalCube ? eServerType.Local : eServerType.Analysis;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (m_mdConnection != null)
            {
                // The stored string is parsed by key, so the order of keys and any extra keys do
                // not matter when prefilling.
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = m_mdConnection.ConnectionString;
                textBoxName.Text = m_mdConnection.Name;
                textBoxServer.Text = Get(builder, "Data Source");
                // A string that uses Catalog instead of Initial Catalog still fills the database
                // box. If neither key is present the box receives null, which a TextBox shows as
                // empty.
                textBoxDatabase.Text = Get(builder, "Initial Catalog") ?? Get(builder, "Catalog");
            }
            bool local = m_serverType == eServerType.Local;
            labelServer.Text = local ? "Cube &file:" : "&Server:";
            buttonBrowse.Visible = local;
            labelDatabase.Visible = textBoxDatabase.Visible = !local;
            Text = local ? "Connect to Cube File" : "Connect to Analysis Services";
        }

        private static string Get(DbConnectionStringBuilder builder, string key)
        {
            object value;
            // A missing key gives null rather than empty, so callers can chain lookups with ??.
            return builder.TryGetValue(key, out value) ? Convert.ToString(value) : null;
        }

        /// <summary>The connection string of the entered server and database, or cube file.</summary>
        private string BuildConnectionString()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder["Provider"] = "MSOLAP.2";
            builder["Data Source"] = textBoxServer.Text.Trim();
            // A cube file never gets a catalog, and an empty database box adds no key. For
            // example, server srv with database Sales gives Provider=MSOLAP.2;Data
            // Source=srv;Initial Catalog=Sales.
            if (m_serverType == eServerType.Analysis && textBoxDatabase.Text.Trim().Length > 0)
                builder["Initial Catalog"] = textBoxDatabase.Text.Trim();
            if (m_languageID.Length > 0)
                builder["Locale Identifier"] = m_languageID;
            return builder.ConnectionString;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Cube Files (*.cub)|*.cub|All Files (*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBoxServer.Text = dialog.FileName;
                    // Names the connection after the file only when no name was typed; for
                    // example, C:\cubes\Sales.cub gives Sales.
                    if (textBoxName.Text.Length == 0) textBoxName.Text = Path.GetFileNameWithoutExtension(dialog.FileName);
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string name = textBoxName.Text.Trim();
            // An empty name falls back to the cube file name without extension, or to the server
            // text as typed.
            if (name.Length == 0)
                name = m_serverType == eServerType.Local ? Path.GetFileNameWithoutExtension(textBoxServer.Text.Trim()) : textBoxServer.Text.Trim();

            // A separate trial object is used so that a failed connect leaves the caller's
            // connection untouched.
            MDConnection connection = new MDConnection(BuildConnectionString());
            connection.Name = name;
            try
            {
                AdomdConnection adomdConnection = connection.Connect();
                // The cube name is read while the connection is open; which cube counts as first
                // is decided by GetFirstCube.
                connection.CubeName = global::OlapControls.MdSchemaBuilder.GetFirstCube(adomdConnection.Cubes);
                adomdConnection.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Cannot connect: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Clearing DialogResult overrides the OK button's own result, so the dialog stays
                // open for correction.
                DialogResult = DialogResult.None;
                return;
            }

            // When a connection was supplied, its fields are overwritten rather than the object
            // replaced, so any reference the caller holds sees the edit.
            if (m_mdConnection == null)
            {
                m_mdConnection = connection;
            }
            else
            {
                m_mdConnection.Name = connection.Name;
                m_mdConnection.ConnectionString = connection.ConnectionString;
                m_mdConnection.CubeName = connection.CubeName;
            }
        }

        private void InitializeComponent()
        {
            this.labelName = new Label();
            this.textBoxName = new TextBox();
            this.labelServer = new Label();
            this.textBoxServer = new TextBox();
            this.buttonBrowse = new Button();
            this.labelDatabase = new Label();
            this.textBoxDatabase = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelName.Location = new Point(12, 15);
            this.labelName.Size = new Size(90, 20);
            this.labelName.Text = "Connection &name:";
            this.textBoxName.Location = new Point(108, 12);
            this.textBoxName.Size = new Size(280, 20);
            this.labelServer.Location = new Point(12, 45);
            this.labelServer.Size = new Size(90, 20);
            this.labelServer.Text = "&Server:";
            this.textBoxServer.Location = new Point(108, 42);
            this.textBoxServer.Size = new Size(250, 20);
            this.buttonBrowse.Location = new Point(362, 41);
            this.buttonBrowse.Size = new Size(26, 22);
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
            this.labelDatabase.Location = new Point(12, 75);
            this.labelDatabase.Size = new Size(90, 20);
            this.labelDatabase.Text = "&Database:";
            this.textBoxDatabase.Location = new Point(108, 72);
            this.textBoxDatabase.Size = new Size(280, 20);
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(232, 108);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(313, 108);
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(400, 144);
            this.Controls.AddRange(new Control[] { this.labelName, this.textBoxName, this.labelServer, this.textBoxServer, this.buttonBrowse, this.labelDatabase, this.textBoxDatabase, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Connect";
            this.ResumeLayout(false);
        }
    }
}
