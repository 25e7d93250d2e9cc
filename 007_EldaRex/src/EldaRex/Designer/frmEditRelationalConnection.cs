/*
 * Works like the cube connection editor, but on the relational part of the same container type.
 * Load reads the object named by RepositoryId and fills name, connection string and account;
 * GetContent writes them back and serializes the whole container for TestConnection or
 * UpdateObjectContent. Both properties must be set before the form is shown.
 */
using System;
using System.Windows.Forms;
using MeldeTra.Documents.Repository;
using MeldeTra.Repository.Data;
using MeldeTra.Tools;

namespace EldaRex.Designer
{
    /// <summary>
    /// Edits a relational data connection of the repository (003 ConnectionContainer.DataConnection): its name,
    /// connection string and account. Check asks the server to open it as edited; OK stores it.
    /// </summary>
    public class frmEditRelationalConnection : Form
    {
        private WebServiceClient _webServiceClient;
        private string _repositoryId;
        /// <summary>
        /// Null until Load succeeds; GetContent edits it in place.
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

        public frmEditRelationalConnection()
        {
            InitializeComponent();
        }

        private void frmEditRelationalConnection_Load(object sender, EventArgs e)
        {
            try
            {
                WebService.RepositoryObject ro = _webServiceClient.RepositoryService.LoadObjectWithContent(_repositoryId);
                Text = "Data Connection " + ro.Name;
                // An object with no content yet gets a container around an empty
                // RelationalConnection.
                _container = string.IsNullOrEmpty(ro.TextContent) ? new ConnectionContainer(new RelationalConnection())
                    : GenericXmlSerializer.Deserialize<ConnectionContainer>(ro.TextContent);
                // Stored XML may omit the data connection or the account; filling them keeps the
                // lines below and GetContent from hitting null.
                if (_container.DataConnection == null)
                    _container.DataConnection = new RelationalConnection();
                if (_container.Credentials == null)
                    _container.Credentials = new Credentials();
                textName.Text = _container.DataConnection.Name;
                textConnectionString.Text = _container.DataConnection.ConnectionString;
                // An empty account shows as an empty user box, and saving that box yields an empty
                // Credentials again.
                textUser.Text = _container.Credentials.IsEmpty ? "" : _container.Credentials.DomainAndName;
                textPassword.Text = _container.Credentials.Password;
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowErrorMessage("Edit Data Connection", "The connection cannot be loaded.", ex);
                // The form closes rather than stay open with no container to edit.
                Close();
            }
        }

        /// <summary>
        /// Copies the boxes into _container before serializing, so a Check leaves the edits in
        /// memory even when Cancel follows; nothing reaches the repository until OK.
        /// </summary>
        private string GetContent()
        {
            _container.DataConnection.Name = textName.Text;
            _container.DataConnection.ConnectionString = textConnectionString.Text;
            // Same parsing as the cube editor: dom\name is passed whole, a bare name gets an empty
            // domain, and an empty user discards the password.
            _container.Credentials = frmEditConnection.CredentialsOf(textUser.Text, textPassword.Text);
            return GenericXmlSerializer.Serialize(_container);
        }

        private void buttonCheck_Click(object sender, EventArgs e)
        {
            try
            {
                // A null or empty reply means the server opened the connection; any other text is
                // its error message.
                string error = _webServiceClient.RepositoryService.TestConnection(_repositoryId, GetContent());
                if (string.IsNullOrEmpty(error))
                    MessageBox.Show("The connection works.", "Check Connection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    ErrorHandler.ShowErrorMessage("Check Connection", error);
            }
            catch (Exception ex)
            {
                // Exceptions from the call itself, as opposed to a connection that fails to open,
                // end up here.
                ErrorHandler.ShowErrorMessage("Check Connection", "", ex);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                _webServiceClient.RepositoryService.UpdateObjectContent(_repositoryId, GetContent());
                // Only a successful update sets DialogResult, which closes the modal form; on
                // failure it stays open for another try.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowErrorMessage("Edit Data Connection", "The connection cannot be saved.", ex);
            }
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.TextBox textName;
        private System.Windows.Forms.TextBox textConnectionString;
        private System.Windows.Forms.TextBox textUser;
        private System.Windows.Forms.TextBox textPassword;
        private System.Windows.Forms.Button buttonCheck;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// The label sits 3 px below its control's top to line up the text; controls start at x 130
        /// and are 300 px wide.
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
        /// Four rows 28 px apart from y 12, with the buttons below at y 130; Enter is not bound to
        /// OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.textName = new System.Windows.Forms.TextBox();
            this.textConnectionString = new System.Windows.Forms.TextBox();
            this.textUser = new System.Windows.Forms.TextBox();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.buttonCheck = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.AddRow("&Name:", this.textName, 12);
            this.AddRow("Connection &string:", this.textConnectionString, 40);
            this.AddRow("&User (domain\\name):", this.textUser, 68);
            this.AddRow("Pass&word:", this.textPassword, 96);
            this.textPassword.UseSystemPasswordChar = true;
            this.buttonCheck.Location = new System.Drawing.Point(12, 130);
            this.buttonCheck.Size = new System.Drawing.Size(75, 23);
            this.buttonCheck.Text = "C&heck";
            this.buttonCheck.Click += new System.EventHandler(this.buttonCheck_Click);
            this.buttonOK.Location = new System.Drawing.Point(274, 130);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(355, 130);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.Controls.Add(this.buttonCheck);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(442, 164);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditRelationalConnection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Connection";
            this.Load += new System.EventHandler(this.frmEditRelationalConnection_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
