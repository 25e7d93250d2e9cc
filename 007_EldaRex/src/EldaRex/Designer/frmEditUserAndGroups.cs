/*
 * Fills the group and user lists from the repository service when the form loads, and refills the
 * middle list with the chosen group's members each time the group selection changes. It only
 * reads, and Close is its single button. WebServiceClient must be set before the form is shown.
 */
using System;
using System.Windows.Forms;

namespace EldaRex.Designer
{
    /// <summary>Shows the server's groups, the members of the selected group, and all users (003 IUsersAndGroups).</summary>
    public class frmEditUserAndGroups : Form
    {
        private WebServiceClient _webServiceClient;

        public WebServiceClient WebServiceClient
        {
            get { return _webServiceClient; }
            set { _webServiceClient = value; }
        }

        public frmEditUserAndGroups()
        {
            InitializeComponent();
        }

        private void frmEditUserAndGroups_Load(object sender, EventArgs e)
        {
            try
            {
                // A null reply from either call is shown as an empty list.
                listGroups.Items.AddRange(_webServiceClient.RepositoryService.GetGroups() ?? new string[0]);
                listUsers.Items.AddRange(_webServiceClient.RepositoryService.GetUsers() ?? new string[0]);
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowErrorMessage("Users and Groups", "The users and groups cannot be loaded.", ex);
            }
        }

        private void listGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first so that a null selection or a failed call leaves no members of the
            // previous group behind.
            listMembers.Items.Clear();
            if (listGroups.SelectedItem == null)
                return;
            try
            {
                // Items came from GetGroups as strings, hence the cast; members are fetched afresh
                // on every change, not cached.
                listMembers.Items.AddRange(_webServiceClient.RepositoryService.GetUsersOfGroup((string)listGroups.SelectedItem) ?? new string[0]);
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowErrorMessage("Users and Groups", "The members cannot be loaded.", ex);
            }
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.ListBox listGroups;
        private System.Windows.Forms.ListBox listMembers;
        private System.Windows.Forms.ListBox listUsers;
        private System.Windows.Forms.Button buttonClose;

        /// <summary>
        /// Adds a captioned 150 by 200 list at column x; the columns at 12, 168 and 324 leave a 6
        /// px gap between lists.
        /// </summary>
        private ListBox AddList(string caption, int x)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(x, 9);
            label.Text = caption;
            ListBox list = new ListBox();
            list.Location = new System.Drawing.Point(x, 28);
            list.Size = new System.Drawing.Size(150, 200);
            this.Controls.Add(label);
            this.Controls.Add(list);
            return list;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.listGroups = AddList("&Groups:", 12);
            this.listGroups.SelectedIndexChanged += new System.EventHandler(this.listGroups_SelectedIndexChanged);
            this.listMembers = AddList("&Members:", 168);
            this.listUsers = AddList("&Users:", 324);
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(399, 236);
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.Text = "Close";
            this.Controls.Add(this.buttonClose);
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(486, 270);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditUserAndGroups";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Users and Groups";
            this.Load += new System.EventHandler(this.frmEditUserAndGroups_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
