/*
 * Loads one repository object by id, turns its XML into a ConnectionContainer, and fills the text
 * boxes and the mapping-type spinner from it. GetContent writes the boxes back into that same
 * container and serializes it; Check sends the result to TestConnection and OK sends it to
 * UpdateObjectContent. WebServiceClient and RepositoryId must be set before the form is shown,
 * because Load uses both at once.
 */
using System;
using System.Windows.Forms;
using MeldeTra.Documents.Repository;
using MeldeTra.Tools;
using OlapControls;

namespace EldaRex.Designer
{
    /// <summary>
    /// Edits a cube connection of the repository (003 ConnectionContainer): its connection string, its mapping
    /// (how the server finds the cube of a published local connection) and the account it connects with.
    /// Check asks the server to open the connection as edited; OK stores it.
    /// </summary>
    public class frmEditConnection : Form
    {
        private WebServiceClient _webServiceClient;
        private string _repositoryId;
        /// <summary>
        /// Built in Load and then edited in place by GetContent; stays null if Load fails.
        /// </summary>
        private ConnectionContainer _container;

        public WebServiceClient WebServiceClient
        {
            get { return _webServiceClient; }
            set { _webServiceClient = value; }
        }

        public string RepositoryId
        {
            get { return _repositoryId; }
            set { _repositoryId = value; }
        }

        public frmEditConnection()
        {
            InitializeComponent();
        }

        private void frmEditConnection_Load(object sender, EventArgs e)
        {
            try
            {
                WebService.RepositoryObject ro = _webServiceClient.RepositoryService.LoadObjectWithContent(_repositoryId);
                Text = "Connection " + ro.Name;
                // Empty content means an object with nothing stored yet, so a container around an
                // empty MDConnection is used; otherwise the stored XML is read back.
                _container = string.IsNullOrEmpty(ro.TextContent) ? new ConnectionContainer(new MDConnection())
                    : GenericXmlSerializer.Deserialize<ConnectionContainer>(ro.TextContent);
                // Deserialized XML may lack either part; filling them here lets the rest of Load
                // and GetContent use them without null checks.
                if (_container.Connection == null)
                    _container.Connection = new MDConnection();
                if (_container.Credentials == null)
                    _container.Credentials = new Credentials();
                textConnectionString.Text = _container.Connection.ConnectionString;
                MappingInfo mapping = _container.Connection.MappingInfo ?? new MappingInfo();
                // The spinner keeps the NumericUpDown default range of 0 to 100, so a stored Type
                // outside it throws and lands in the catch below.
                numericMappingType.Value = mapping.Type;
                textMappingPath.Text = mapping.Path;
                textMappingReference.Text = mapping.Reference;
                // Empty credentials give an empty user box, which CredentialsOf turns back into an
                // empty Credentials on save.
                textUser.Text = _container.Credentials.IsEmpty ? "" : _container.Credentials.DomainAndName;
                textPassword.Text = _container.Credentials.Password;
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowErrorMessage("Edit Connection", "The connection cannot be loaded.", ex);
                // Closing here keeps the user from editing a form whose _container was never
                // built.
                Close();
            }
        }

        /// <summary>The container as edited, as XML.</summary>
        private string GetContent()
        {
            // Each call copies the boxes into _container, so pressing Check already changes the
            // in-memory container even if the dialog is then cancelled; only OK stores it.
            _container.Connection.ConnectionString = textConnectionString.Text;
            if (_container.Connection.MappingInfo == null)
                _container.Connection.MappingInfo = new MappingInfo();
            _container.Connection.MappingInfo.Type = (int)numericMappingType.Value;
            _container.Connection.MappingInfo.Path = textMappingPath.Text;
            _container.Connection.MappingInfo.Reference = textMappingReference.Text;
            _container.Credentials = CredentialsOf(textUser.Text, textPassword.Text);
            return GenericXmlSerializer.Serialize(_container);
        }

        /// <summary>The account typed as "domain\\name" or "name" (no domain); none when the name is empty.</summary>
        internal static Credentials CredentialsOf(string user, string password)
        {
            // Example: dom\name goes to the two-argument constructor as typed, a bare name goes to
            // the three-argument one with an empty domain, and an empty user drops the password as
            // well.
            return string.IsNullOrEmpty(user) ? new Credentials()
                : user.Contains("\\") ? new Credentials(user, password) : new Credentials("", user, password);
        }

        private void buttonCheck_Click(object sender, EventArgs e)
        {
            try
            {
                // The server answers with an error text; null or empty means it opened the
                // connection.
                string error = _webServiceClient.RepositoryService.TestConnection(_repositoryId, GetContent());
                if (string.IsNullOrEmpty(error))
                    MessageBox.Show("The connection works.", "Check Connection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    ErrorHandler.ShowErrorMessage("Check Connection", error);
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowErrorMessage("Check Connection", "", ex);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                _webServiceClient.RepositoryService.UpdateObjectContent(_repositoryId, GetContent());
                // Setting DialogResult closes the modal form, and only after a successful update;
                // buttonOK has no DialogResult of its own, so a failed save keeps the form open.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowErrorMessage("Edit Connection", "The connection cannot be saved.", ex);
            }
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.TextBox textConnectionString;
        private System.Windows.Forms.NumericUpDown numericMappingType;
        private System.Windows.Forms.TextBox textMappingPath;
        private System.Windows.Forms.TextBox textMappingReference;
        private System.Windows.Forms.TextBox textUser;
        private System.Windows.Forms.TextBox textPassword;
        private System.Windows.Forms.Button buttonCheck;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// Lays out one label and control row: the label sits 3 px lower to line up with the
        /// control's text, and every control starts at x 130 with width 300.
        /// </summary>
        private void AddRow(string text, Control control, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, y + 3);
            label.Text = text;
            control.Location = new System.Drawing.Point(130, y);
            control.Width = 300;
            this.Controls.Add(label);
            this.Controls.Add(control);
        }

        /// <summary>
        /// Rows are 28 px apart from y 12; no AcceptButton is set, so Enter does not store the
        /// connection.
        /// </summary>
        private void InitializeComponent()
        {
            this.textConnectionString = new System.Windows.Forms.TextBox();
            this.numericMappingType = new System.Windows.Forms.NumericUpDown();
            this.textMappingPath = new System.Windows.Forms.TextBox();
            this.textMappingReference = new System.Windows.Forms.TextBox();
            this.textUser = new System.Windows.Forms.TextBox();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.buttonCheck = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.AddRow("Connection &string:", this.textConnectionString, 12);
            this.AddRow("&Mapping type:", this.numericMappingType, 40);
            this.AddRow("Mapping &path:", this.textMappingPath, 68);
            this.AddRow("Mapping &reference:", this.textMappingReference, 96);
            this.AddRow("&User (domain\\name):", this.textUser, 124);
            this.AddRow("Pass&word:", this.textPassword, 152);
            this.textPassword.UseSystemPasswordChar = true;
            this.buttonCheck.Location = new System.Drawing.Point(12, 186);
            this.buttonCheck.Size = new System.Drawing.Size(75, 23);
            this.buttonCheck.Text = "C&heck";
            this.buttonCheck.Click += new System.EventHandler(this.buttonCheck_Click);
            this.buttonOK.Location = new System.Drawing.Point(274, 186);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(355, 186);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.Controls.Add(this.buttonCheck);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(442, 220);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditConnection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connection";
            this.Load += new System.EventHandler(this.frmEditConnection_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
