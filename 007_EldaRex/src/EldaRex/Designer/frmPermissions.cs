/*
 * Keeps the object's permissions in _permissions and their captions in listEntries at the same
 * indexes, so every add and remove touches both in the same order. The rights box mirrors the
 * selected entry: ShowRights ticks it from the entry's flags, and listRights_ItemCheck writes user
 * clicks back. Nothing reaches the server until OK sends the whole list; Id and WebServiceClient
 * must be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EldaRex.Designer.WebService;

namespace EldaRex.Designer
{
    /// <summary>
    /// Edits the access rights of a repository object (Id): one entry per user or role (a role when the name is
    /// entered with the Role box ticked), each with its granted rights. OK stores the list.
    /// </summary>
    public class frmPermissions : Form
    {
        private WebServiceClient _webServiceClient;
        private string _id;
        private List<Permission> _permissions = new List<Permission>();
        /// <summary>
        /// True while ShowRights ticks items itself, so listRights_ItemCheck ignores those changes.
        /// </summary>
        private bool _loading;

        public WebServiceClient WebServiceClient
        {
            get { return _webServiceClient; }
            set { _webServiceClient = value; }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public frmPermissions()
        {
            InitializeComponent();
            // Every PermissionType value except None becomes a checkable item.
            foreach (PermissionType right in Enum.GetValues(typeof(PermissionType)))
            {
                if (right != PermissionType.None)
                    listRights.Items.Add(right);
            }
        }

        private static string Caption(Permission p)
        {
            // Example: Role Editors with no User gives the caption Editors (role).
            return string.IsNullOrEmpty(p.User) ? p.Role + " (role)" : p.User;
        }

        private void frmPermissions_Load(object sender, EventArgs e)
        {
            try
            {
                _permissions = new List<Permission>(_webServiceClient.RepositoryService.GetPermissions(_id) ?? new Permission[0]);
                foreach (Permission p in _permissions)
                    listEntries.Items.Add(Caption(p));
                if (listEntries.Items.Count > 0)
                    listEntries.SelectedIndex = 0;
                // Called directly because an empty list fires no selection change, and the rights
                // box must still be disabled.
                ShowRights();
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowErrorMessage("Permissions", "The permissions cannot be loaded.", ex);
                Close();
            }
        }

        private void ShowRights()
        {
            _loading = true;
            int index = listEntries.SelectedIndex;
            listRights.Enabled = index >= 0;
            for (int i = 0; i < listRights.Items.Count; i++)
            {
                PermissionType right = (PermissionType)listRights.Items[i];
                // An item is ticked only when all of its bits are in Rights, so a value combining
                // several bits shows only when every one of them is granted.
                listRights.SetItemChecked(i, index >= 0 && (_permissions[index].Rights & right) == right);
            }
            _loading = false;
        }

        private void listEntries_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowRights();
        }

        private void listRights_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            int index = listEntries.SelectedIndex;
            if (_loading || index < 0)
                return;
            PermissionType right = (PermissionType)listRights.Items[e.Index];
            // ItemCheck fires before the state changes, so NewValue is the state being set;
            // unticking clears every bit of that value.
            if (e.NewValue == CheckState.Checked)
                _permissions[index].Rights |= right;
            else
                _permissions[index].Rights &= ~right;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // An empty name is ignored; no existing entry is looked up, so the same user or role
            // can be added twice.
            if (string.IsNullOrEmpty(textName.Text))
                return;
            Permission p = new Permission();
            if (checkRole.Checked)
                p.Role = textName.Text;
            else
                p.User = textName.Text;
            // New entries start with Read; selecting the entry below runs ShowRights through
            // SelectedIndexChanged.
            p.Rights = PermissionType.Read;
            _permissions.Add(p);
            listEntries.Items.Add(Caption(p));
            listEntries.SelectedIndex = listEntries.Items.Count - 1;
            textName.Text = "";
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            int index = listEntries.SelectedIndex;
            if (index < 0)
                return;
            _permissions.RemoveAt(index);
            listEntries.Items.RemoveAt(index);
            // Called so the rights box follows the selection left after removal, or is disabled if
            // none remains.
            ShowRights();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // DialogResult is set, closing the form, only after the save succeeds.
                _webServiceClient.RepositoryService.SetPermissions(_id, _permissions.ToArray());
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowErrorMessage("Permissions", "The permissions cannot be saved.", ex);
            }
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.ListBox listEntries;
        private System.Windows.Forms.CheckedListBox listRights;
        private System.Windows.Forms.TextBox textName;
        private System.Windows.Forms.CheckBox checkRole;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        private void InitializeComponent()
        {
            this.listEntries = new System.Windows.Forms.ListBox();
            this.listRights = new System.Windows.Forms.CheckedListBox();
            this.textName = new System.Windows.Forms.TextBox();
            this.checkRole = new System.Windows.Forms.CheckBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.listEntries.Location = new System.Drawing.Point(12, 12);
            this.listEntries.Size = new System.Drawing.Size(200, 186);
            this.listEntries.SelectedIndexChanged += new System.EventHandler(this.listEntries_SelectedIndexChanged);
            this.listRights.CheckOnClick = true;
            this.listRights.Location = new System.Drawing.Point(220, 12);
            this.listRights.Size = new System.Drawing.Size(160, 186);
            this.listRights.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listRights_ItemCheck);
            this.textName.Location = new System.Drawing.Point(12, 206);
            this.textName.Size = new System.Drawing.Size(140, 20);
            this.checkRole.AutoSize = true;
            this.checkRole.Location = new System.Drawing.Point(158, 208);
            this.checkRole.Text = "Role";
            this.buttonAdd.Location = new System.Drawing.Point(220, 204);
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.Text = "&Add";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            this.buttonRemove.Location = new System.Drawing.Point(305, 204);
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.Text = "&Remove";
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            this.buttonOK.Location = new System.Drawing.Point(224, 240);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(305, 240);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(392, 275);
            this.Controls.Add(this.listEntries);
            this.Controls.Add(this.listRights);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.checkRole);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPermissions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Permissions";
            this.Load += new System.EventHandler(this.frmPermissions_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
