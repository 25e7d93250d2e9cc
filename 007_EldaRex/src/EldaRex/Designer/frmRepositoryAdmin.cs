/*
 * Hosts one repository tree in admin mode and a Close button; the owner sets UserName and Password
 * before showing the form and reads them back afterwards.
 */
using System;
using System.Windows.Forms;

namespace EldaRex.Designer
{
    /// <summary>
    /// Administers the MeldeTra Web repository: the repository tree in admin mode (the whole tree for an
    /// administrator), connected on opening to the application of the setting WebServiceApplicationURL with the
    /// cached user and password; the credentials used are handed back on closing.
    /// </summary>
    public class frmRepositoryAdmin : Form
    {
        private string _userName;
        private string _password;

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public frmRepositoryAdmin()
        {
            InitializeComponent();
        }

        private void frmRepositoryAdmin_Shown(object sender, EventArgs e)
        {
            // Connecting in Shown rather than in the constructor picks up the credentials set
            // after construction and runs once the form is on screen.
            repositoryTree.Username = _userName;
            repositoryTree.Password = _password;
            repositoryTree.ApplicationPath = EldaRex.Designer.Properties.Settings.Default.WebServiceApplicationURL;
            repositoryTree.Connect(true);
        }

        private void frmRepositoryAdmin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reads what the tree holds at closing, which may differ from what was passed in, so
            // the owner can reuse those credentials for the next dialog.
            _userName = repositoryTree.Username;
            _password = repositoryTree.Password;
        }

        #region Windows Form Designer generated code

        internal EldaRex.Designer.RepositoryTree repositoryTree;
        private System.Windows.Forms.Button buttonClose;

        private void InitializeComponent()
        {
            this.repositoryTree = new EldaRex.Designer.RepositoryTree();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.repositoryTree.AdminMode = true;
            this.repositoryTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.repositoryTree.Location = new System.Drawing.Point(0, 0);
            this.repositoryTree.Name = "repositoryTree";
            this.repositoryTree.Size = new System.Drawing.Size(434, 400);
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(347, 408);
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.Text = "Close";
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(434, 441);
            this.Controls.Add(this.repositoryTree);
            this.Controls.Add(this.buttonClose);
            this.Name = "frmRepositoryAdmin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MeldeTra Web Repository";
            this.Shown += new System.EventHandler(this.frmRepositoryAdmin_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRepositoryAdmin_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
