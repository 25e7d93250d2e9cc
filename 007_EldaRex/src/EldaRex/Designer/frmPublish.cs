/*
 * Connects a repository tree, limited to folders and workbooks, when the dialog opens, and hands
 * the credentials back to the owner on closing. The Publish button checks the selection and the
 * name, works out the parent folder id and which existing workbook, if any, is replaced, then
 * calls Publish and refreshes the tree. Publish saves a temporary copy of the active workbook,
 * serializes its settings, maps local cube connections when there are any, and uploads everything
 * through the tree's web service client, cleaning up afterwards. ExcelApp must be set before the
 * form is shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using MeldeTra.Documents.Publisher;
using MeldeTra.Tools;
using OlapControls;
using Excel = Microsoft.Office.Interop.Excel;

namespace EldaRex.Designer
{
    /// <summary>
    /// Publishes the active workbook to the MeldeTra Web repository: the user picks a folder (a new workbook of
    /// that name there) or a published workbook (replaced), and the dialog uploads a copy of the workbook with
    /// its publish settings (002 Publisher) and the local cube files its connections map.
    /// </summary>
    public class frmPublish : Form
    {
        private string _userName;
        private string _password;
        private Excel._Application _excelApp;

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

        public Excel._Application ExcelApp
        {
            get { return _excelApp; }
            set { _excelApp = value; }
        }

        public frmPublish()
        {
            InitializeComponent();
        }

        private void frmPublish_Shown(object sender, EventArgs e)
        {
            // The active workbook's name is the default published name, so republishing keeps the
            // same name.
            textName.Text = _excelApp.ActiveWorkbook.Name;
            repositoryTree.Username = _userName;
            repositoryTree.Password = _password;
            repositoryTree.ApplicationPath = EldaRex.Designer.Properties.Settings.Default.WebServiceApplicationURL;
            repositoryTree.Connect(true);
        }

        private void frmPublish_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reads back what the tree holds at closing, so the owner gets the credentials last
            // used and not only those it passed in.
            _userName = repositoryTree.Username;
            _password = repositoryTree.Password;
        }

        private void buttonPublish_Click(object sender, EventArgs e)
        {
            WebService.RepositoryObject target = repositoryTree.SelectedObject;
            if (target == null || (target.Type != WebService.ObjectType.Folder && target.Type != WebService.ObjectType.Workbook))
            {
                MessageBox.Show("Select the folder to publish to, or the published workbook to replace.", "Publish Workbook");
                return;
            }
            string name = textName.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show("Enter the name of the published workbook.", "Publish Workbook");
                return;
            }
            UltraTreeNode node = repositoryTree.SelectedNode;
            string parentId = target.Id;
            // Stays empty unless an existing workbook is to be replaced.
            string idToOverride = "";
            // A selected workbook is replaced in place, and its parent node's Tag gives the folder
            // to upload into.
            if (target.Type == WebService.ObjectType.Workbook)
            {
                parentId = ((WebService.RepositoryObject)node.Parent.Tag).Id;
                idToOverride = target.Id;
            }
            else
            {
                // In a folder, a child whose text equals the name, ignoring case, is offered for
                // replacement: for example the name Sales.xlsx against an existing sales.xlsx. No
                // stops the whole publish, and Yes takes the node Key as the id to replace.
                foreach (UltraTreeNode child in node.Nodes)
                {
                    if (string.Compare(child.Text, name, true) == 0)
                    {
                        if (MessageBox.Show("Replace the published workbook " + child.Text + "?", "Publish Workbook", MessageBoxButtons.YesNo) != DialogResult.Yes)
                            return;
                        idToOverride = child.Key;
                    }
                }
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                Publish(parentId, name, idToOverride);
                // Refilled in the current mode, so the new or replaced workbook shows up.
                repositoryTree.FillRepositoryTree(repositoryTree.AdminMode);
                MessageBox.Show("The workbook is published.", "Publish Workbook");
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowErrorMessage("Publish Workbook", "The workbook cannot be published.", ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>Uploads a copy of the active workbook, its publish settings and its mapped cube files.</summary>
        internal WebService.RepositoryObject Publish(string parentId, string name, string idToOverride)
        {
            Excel.Workbook workBook = _excelApp.ActiveWorkbook;
            // The temporary name takes its extension from the published name, not from the
            // workbook file: the name Report.xlsm gives a 32-digit hex GUID followed by .xlsm.
            string filePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Path.GetExtension(name));
            Publisher publisher = new Publisher(_excelApp as Excel.Application, workBook);
            string formatInfo = GenericXmlSerializer.Serialize(publisher.GetWorkbookSettings(workBook, -1));
            try
            {
                // SaveCopyAs writes the copy without changing the path or the saved state of the
                // open workbook.
                workBook.SaveCopyAs(filePath);
                // Stays null when the workbook has no local cube files to publish.
                List<MDConnection> connections = null;
                if (Helper.HasLocalCubeFilesToPublish(workBook))
                {
                    Helper.PrepareMappingInfo(workBook, out connections);
                }
                return repositoryTree.WebServiceClient.UploadFile(parentId, filePath, formatInfo, name, idToOverride, connections);
            }
            finally
            {
                // Runs on success and on failure; deleting a file that SaveCopyAs never wrote does
                // not throw.
                publisher.RemoveTmpSettings(workBook);
                File.Delete(filePath);
            }
        }

        #region Windows Form Designer generated code

        internal EldaRex.Designer.RepositoryTree repositoryTree;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textName;
        private System.Windows.Forms.Button buttonPublish;
        private System.Windows.Forms.Button buttonClose;

        private void InitializeComponent()
        {
            this.repositoryTree = new EldaRex.Designer.RepositoryTree();
            this.labelName = new System.Windows.Forms.Label();
            this.textName = new System.Windows.Forms.TextBox();
            this.buttonPublish = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.repositoryTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.repositoryTree.Location = new System.Drawing.Point(0, 0);
            this.repositoryTree.Name = "repositoryTree";
            this.repositoryTree.ShowObjectTypes = WebService.ObjectType.Folder | WebService.ObjectType.Workbook;
            this.repositoryTree.Size = new System.Drawing.Size(434, 370);
            this.labelName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(9, 381);
            this.labelName.Text = "&Name:";
            this.textName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textName.Location = new System.Drawing.Point(54, 378);
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(368, 20);
            this.buttonPublish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPublish.Location = new System.Drawing.Point(266, 408);
            this.buttonPublish.Size = new System.Drawing.Size(75, 23);
            this.buttonPublish.Text = "&Publish";
            this.buttonPublish.Click += new System.EventHandler(this.buttonPublish_Click);
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(347, 408);
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.Text = "Close";
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(434, 441);
            this.Controls.Add(this.repositoryTree);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.buttonPublish);
            this.Controls.Add(this.buttonClose);
            this.Name = "frmPublish";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Publish Workbook";
            this.Shown += new System.EventHandler(this.frmPublish_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPublish_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
