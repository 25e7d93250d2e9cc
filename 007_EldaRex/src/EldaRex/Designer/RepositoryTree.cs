/*
 * Shows the contents of a repository web service as a tree and lets the user browse, create,
 * rename, move, delete, edit, schedule and secure the objects in it. Connect asks the shared
 * client for a connection, then FillRepositoryTree loads nodes whose Tag is a RepositoryObject,
 * with the root keyed "0". Selection, right click and every action that changes the tree go
 * through SetTreeViewContext. That method sets which toolbar buttons are enabled and which context
 * menu items are shown, based on the selected object's type and permission flags. Actions call the
 * service first and change the local tree only when the call succeeds. Drag and rename keep state
 * in fields across several tree events, so those handlers must run in the order the tree raises
 * them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Microsoft.Win32;
using MeldeTra.Documents.Repository;
using MeldeTra.Tools;

namespace EldaRex.Designer
{
    /// <summary>
    /// The control never reloads itself after an action; the local tree is patched to match the
    /// server's result, and only Refresh or Connect reloads the whole tree.
    /// </summary>
    public class RepositoryTree : UserControl
    {
        #region I. Variables

        /// <summary>
        /// When true, HasPermission grants every permission and drag and drop skip the Write check.
        /// Connect forces it back to false when the server does not report the user as admin.
        /// </summary>
        private bool _adminMode;
        /// <summary>
        /// One client shared with every dialog this control opens. Username, Password and
        /// ApplicationPath only forward to it.
        /// </summary>
        private WebServiceClient _webServiceClient = new WebServiceClient();
        private bool _showPlainTree;
        /// <summary>
        /// Passed to the client's FillRepositoryTree as the object type filter.
        /// </summary>
        private WebService.ObjectType _showObjectTypes = WebService.ObjectType.All;
        #endregion I. Variables

        #region II. Properties

        [Browsable(false)]
        public bool AdminMode
        {
            get { return _adminMode; }
            set { _adminMode = value; }
        }
        [Browsable(false)]
        public string Username
        {
            get
            {
                return _webServiceClient.UserName;
            }
            set
            {
                _webServiceClient.UserName = value;
            }
        }
        [Browsable(false)]
        public string Password
        {
            get
            {
                return _webServiceClient.Password;
            }
            set
            {
                _webServiceClient.Password = value;
            }
        }
        [Browsable(false)]
        public string ApplicationPath
        {
            get
            {
                return _webServiceClient.ApplicationPath;
            }
            // The setter also copies the value into the URL combo box, so the box always shows the
            // path the client will connect to.
            set
            {
                _webServiceClient.ApplicationPath = value;
                textBoxApplicationPath.Text = value;
            }
        }
        /// <summary>
        /// Read only in the Load handler, so it must be set before the control loads. It is also
        /// checked at drag start and on right click, where it blocks dragging and the context menu.
        /// </summary>
        [Browsable(false)]
        public bool ShowPlainTree
        {
            get { return _showPlainTree; }
            set { _showPlainTree = value; }
        }
        [Browsable(false)]
        public EldaRex.Designer.WebService.ObjectType ShowObjectTypes
        {
            get
            {
                return _showObjectTypes;
            }
            set
            {
                _showObjectTypes = value;
            }
        }
        /// <summary>
        /// Returns null instead of propagating any exception thrown while reading the tree's active
        /// node.
        /// </summary>
        public UltraTreeNode SelectedNode
        {
            get
            {
                try
                {
                    return tree.ActiveNode;
                }
                catch
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Null when there is no active node (the resulting exception is caught) or when the node's
        /// Tag is not a RepositoryObject.
        /// </summary>
        public WebService.RepositoryObject SelectedObject
        {
            get
            {
                try
                {
                    return tree.ActiveNode.Tag as WebService.RepositoryObject;
                }
                catch
                {
                    return null;
                }
            }
        }
        #endregion II. Properties

        #region III. Events

        /// <summary>
        /// Raised after a selection change, and after a label edit that ends without restoring a
        /// workbook name, with the tree as sender.
        /// </summary>
        public event EventHandler SelectedNodeChanged;
        public event EventHandler NodeDoubleClicked;

        #endregion III. Events

        #region IV. Constructors

        public RepositoryTree()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load subscribes to BuildCubeCompleted on this client's RepositoryService. A client
        /// assigned after Load therefore has no completion handler attached.
        /// </summary>
        [Browsable(false)]
        public WebServiceClient WebServiceClient
        {
            get
            {
                return _webServiceClient;
            }
            set
            {
                _webServiceClient = value;
            }
        }
        #endregion IV. Constructors

        #region V. Methods

        #region Private methods
        /// <summary>
        /// Bit-flag test: with CurrentPermission = Read|Write, asking for Write gives
        /// (Read|Write)&amp;Write == Write, so true; asking for Delete gives false. The node must
        /// carry a RepositoryObject tag, because CurrentPermission is read before the admin check.
        /// </summary>
        private bool HasPermission(UltraTreeNode node, WebService.PermissionType permission)
        {
            WebService.PermissionType hasPermission = (node.Tag as WebService.RepositoryObject).CurrentPermission;
            if (_adminMode)
            {
                return true;
            }
            else
            {
                if ((hasPermission & permission) == permission)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the enabled state of each toolbar button and the visibility of context menu items
        /// for the given node. With a null node it falls back to the first root, but only when the
        /// tree already has an active node. Otherwise the node-specific buttons are disabled.
        /// </summary>
        private void SetTreeViewContext(UltraTreeNode node)
        {
            if (node == null)
            {
                if (tree.ActiveNode != null &&
                    tree.Nodes.Count > 0)
                {
                    tree.Nodes[0].Selected = true;
                    tree.ActiveNode = tree.Nodes[0];
                    node = tree.ActiveNode;
                }
            }

            // Depends only on the server's admin flag, not on AdminMode.
            buttonEditUSersAndGroups.Enabled = _webServiceClient.IsAdmin;

            // Refresh and Browse are available only once the tree has been filled.
            if (tree.Nodes.Count == 0)
            {
                buttonRefreshTree.Enabled = false;

                buttnBrowse.Enabled = false;

            }
            else
            {
                buttonRefreshTree.Enabled = true;

                buttnBrowse.Enabled = true;

            }

            // This early return leaves buttonProperties and all context menu items as they were.
            if (node == null)
            {
                buttonAddFolder.Enabled = false;
                buttonDeleteItem.Enabled = false;
                buttonPermissions.Enabled = false;
                buttonEdit.Enabled = false;
                buttonBuildCube.Enabled = false;
                return;

            }
            WebService.ObjectType type = (node.Tag as WebService.RepositoryObject).Type;

            // Add folder is only enabled when a folder is selected
            if (type == WebService.ObjectType.Folder)
            {
                buttonAddFolder.Enabled = HasPermission(node, WebService.PermissionType.Write);
            }
            else
            {
                buttonAddFolder.Enabled = false;
            }

            // Delete is enabled always when user has rights and is not Root folder.
            buttonDeleteItem.Enabled = ((node.Key != "0") &&
                                        HasPermission(node, WebService.PermissionType.Delete) &&
                                        (type == WebService.ObjectType.Folder || type == WebService.ObjectType.Workbook));

            // Permissions is enabled when user has ChangeSecurity and is Folder or Workbook
            buttonPermissions.Enabled = ((HasPermission(node, WebService.PermissionType.ChangeSecurity) ||
                                         _webServiceClient.IsAdmin) &&
                (type == WebService.ObjectType.Folder || type == WebService.ObjectType.Workbook));

            // Checks the root by object Id as well as by node Key, so the root can never be
            // deleted.
            if ((node.Tag as WebService.RepositoryObject).Id == "0")
            {
                buttonDeleteItem.Enabled = false;
            }


            // Build Cube is offered only for cube projects, and only with BuildCube permission or
            // server admin rights.
            buttonBuildCube.Enabled = false;
            if (HasPermission(node, WebService.PermissionType.BuildCube) ||
                _webServiceClient.IsAdmin)
            {
                if (type == WebService.ObjectType.CubeProject)
                {
                    buttonBuildCube.Enabled = true;
                }
            }
            // Edit button only works when user has rights and Object is Data source, Cube etc. - NOT folder, workbook.
            buttonEdit.Enabled = false;
            // Connection nodes whose label starts with "(Embedded Cube Project '" stay
            // non-editable even with Edit permission.
            if (HasPermission(node, WebService.PermissionType.Edit))
            {
                if (type == WebService.ObjectType.Connection &&
                    !node.Text.StartsWith("(Embedded Cube Project '"))
                {
                    buttonEdit.Enabled = true;
                }
                if (type == WebService.ObjectType.DataConnection)
                {
                    buttonEdit.Enabled = true;
                }
                if (type == WebService.ObjectType.CubeProject)
                {
                    buttonEdit.Enabled = true;
                }
            }

            // Enable Properties only for Admin.
            buttonProperties.Enabled = _webServiceClient.IsAdmin && AdminMode;

            // Menu items copy the button states, so the context menu shows only usable actions.
            // Browse depends on type alone: it appears for any workbook.
            menuBrowse.Visible = type == WebService.ObjectType.Workbook;
            menuAddFolder.Visible = buttonAddFolder.Enabled;
            menuDelete.Visible = buttonDeleteItem.Enabled;
            menuEdit.Visible = buttonEdit.Enabled;
            menuBuildCube.Visible = buttonBuildCube.Enabled;
            menuPermissions.Visible = buttonPermissions.Enabled;

            menuRename.Visible = (type == WebService.ObjectType.Folder || type == WebService.ObjectType.Workbook) 
                                  && (HasPermission(node, WebService.PermissionType.Edit) || HasPermission(node, WebService.PermissionType.Write));
            // Do not allow rename of root folder
            if (node.Key == "0")
            {
                menuRename.Visible = false;
            }

            // The separator is shown only when Permissions is visible and at least one action item
            // above it is also visible.
            toolStripSeparator.Visible = buttonPermissions.Enabled &&
                (buttonAddFolder.Enabled || buttonDeleteItem.Enabled || buttonEdit.Enabled || buttonBuildCube.Enabled);
        }

        /// <summary>
        /// Asks the client to load the tree from root id "0" for objects the user can Read,
        /// filtered by _showObjectTypes, with int.MaxValue as the limit argument. Then it expands,
        /// selects and activates the first root and refreshes the buttons. Errors are reported
        /// through ErrorHandler, and the tree is left as the client left it.
        /// </summary>
        internal void FillRepositoryTree(bool adminMode)
        {
            try
            {
                _webServiceClient.FillRepositoryTree((UltraTree)tree, "0", 
                    EldaRex.Designer.WebService.PermissionType.Read, 
                    _showObjectTypes, int.MaxValue, adminMode);
                if (tree.Nodes.Count > 0)
                {
                    tree.Nodes[0].Expanded = true;
                    tree.Nodes[0].Selected = true;
                    tree.ActiveNode = tree.Nodes[0];
                }
                SetTreeViewContext(tree.ActiveNode);

            }
            catch (Exception ex)
            {
                ErrorHandler.ShowErrorMessage("Error loading Repository", "", ex);
            }
        }
        #endregion Private methods

        /// <summary>
        /// Requires a Parent control, because the wait cursor is set on it. The tree is cleared
        /// before connecting, so a failed connect leaves it empty. SetTreeViewContext(null) runs on
        /// both paths so the buttons match the resulting tree.
        /// </summary>
        public void Connect(bool showCredentialsDialog)
        {
            Cursor orgCursor = Parent.Cursor;
            Parent.Cursor = Cursors.WaitCursor;
            tree.Nodes.Clear();
            string errorMessage = "";
            if (_webServiceClient.EstablishConnection(showCredentialsDialog, ref errorMessage))
            {
                // An admin mode requested by the host survives only if the server confirms the
                // user is an admin.
                if (_webServiceClient.IsAdmin == false)
                {
                    _adminMode = false;
                }
                // Saves the URL that connected successfully to the user settings.
                EldaRex.Designer.Properties.Settings.Default.WebServiceApplicationURL = _webServiceClient.ApplicationPath;
                EldaRex.Designer.Properties.Settings.Default.Save();
                errorProvider.Clear();
                FillRepositoryTree(_adminMode);
            }
            else
            {
                errorMessage = "Can not connect. " + errorMessage;
                errorProvider.SetError(textBoxApplicationPath, errorMessage);
            }

            SetTreeViewContext(null);
            Parent.Cursor = orgCursor;

        }

        #endregion V. Methods

        #region VI Events

        /// <summary>
        /// Rejects an empty URL next to the box. Otherwise it pushes the text through the
        /// ApplicationPath setter and connects, showing the credentials dialog.
        /// </summary>
        private void buttonConnect_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxApplicationPath.Text))
            {
                errorProvider.SetError(textBoxApplicationPath, "You must enter a valid path to the MeldeTra Web Service.\n(e.g. http://localhost/EldaRex)");
                return;
            }
            ApplicationPath = textBoxApplicationPath.Text;
            Connect(true);
        }

        private void buttonRefreshTree_Click(object sender, EventArgs e)
        {

            FillRepositoryTree(_adminMode);
        }

        /// <summary>
        /// In plain mode, hides the URL panel and toolbar and turns off label editing. The
        /// completion handler is attached every time Load runs.
        /// </summary>
        private void RepositoryTree_Load(object sender, EventArgs e)
        {
            if (_showPlainTree)
            {
                this.SuspendLayout();
                panelApplicationPathURL.Visible = false;
                toolStrip.Visible = false;
                tree.Override.LabelEdit = DefaultableBoolean.False;
                this.ResumeLayout();
            }
                // Build cube completed event handled
            _webServiceClient.RepositoryService.BuildCubeCompleted += new EldaRex.Designer.WebService.BuildCubeCompletedEventHandler(RepositoryService_BuildCubeCompleted);

        }
        private void ShowErrorMessage(string caption, string text)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
        private void tree_AfterSelect(object sender, SelectEventArgs e)
        {
                SetTreeViewContext(tree.ActiveNode);
                if (SelectedNodeChanged != null)
                {
                    SelectedNodeChanged(sender, new EventArgs());
                }
        }
        /// <summary>
        /// Label editing starts here, but BeforeLabelEdit can still cancel it for the root or for
        /// types other than folder and workbook.
        /// </summary>
        private void SetNodeEditMode()
        {
            UltraTreeNode node = SelectedNode;
            if (node != null)
            {
                node.BeginEdit();
            }
        }
        /// <summary>
        /// Dispatches on the item's Name, so these strings must match the designer names. Browse
        /// and Edit both go to EditItem, which picks the behaviour from the object type.
        /// </summary>
        private void contextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            contextMenu.Close();
            switch (e.ClickedItem.Name)
            {
                case "menuAddFolder":
                    AddFolder();
                    break;
                case "menuDelete":
                    DeleteItem();
                    break;
                case "menuEdit":
                    EditItem();
                    break;
                case "menuBuildCube":
                    BuildCube();
                    break;
                case "menuPermissions":
                    EditPermissions();
                    break;
                case "menuBrowse":
                    EditItem();
                    break;
                case "menuRename":
                    SetNodeEditMode();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// The server creates a folder with an empty name under the active folder and returns it.
        /// The new node is keyed by the returned Id, tagged, activated and put straight into label
        /// edit so the user can name it. That name is saved through ValidateLabelEdit.
        /// </summary>
        private void AddFolder()
        {
            if (GetActiveObject().Type == WebService.ObjectType.Folder)
            {
                WebService.RepositoryContainer rco =
                    _webServiceClient.RepositoryService.AddFolder("", GetActiveObject().Id);
                UltraTreeNode node = tree.ActiveNode.Nodes.Add(rco.Id, rco.Name);
                node.Override.NodeAppearance.Image = EldaRex.Designer.Properties.Resources.Folder4;
                node.Override.ExpandedNodeAppearance.Image = EldaRex.Designer.Properties.Resources.Folder4;
                node.Tag = rco;
                node.Selected = true;
                node.Parent.Expanded = true;

                tree.ActiveNode = node;
                node.BeginEdit();
                SetTreeViewContext(tree.ActiveNode);
            }
        }
        private void buttonAddFolder_Click(object sender, EventArgs e)
        {
            AddFolder();
        }
        /// <summary>
        /// Null when there is no active node or its Tag is not a RepositoryObject.
        /// </summary>
        private WebService.RepositoryObject GetActiveObject()
        {
            if (tree.ActiveNode != null)
            {
                WebService.RepositoryObject ro = tree.ActiveNode.Tag as WebService.RepositoryObject;
                return ro;
            }
            return null;
        }
        /// <summary>
        /// Asks for confirmation, then deletes on the server by Id. The node is removed locally
        /// only when the server returns OK; any other return value shows a message and leaves the
        /// tree unchanged.
        /// </summary>
        private void DeleteItem()
        {
            try
            {
                if (MessageBox.Show(
                        "Do you want to delete " + tree.ActiveNode.Text + "?",
                        "Delete object",
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    WebService.RespositoryServiceReturnType rt =
                                _webServiceClient.RepositoryService.DelteItem((tree.ActiveNode.Tag as WebService.RepositoryObject).Id);
                    if (rt == WebService.RespositoryServiceReturnType.OK)
                    {
                        // The parent is captured before Remove, because the node is detached
                        // afterwards and becomes the new selection target.
                        UltraTreeNode parent = tree.ActiveNode.Parent;
                        tree.ActiveNode.Remove();
                        parent.Selected = true;
                        tree.ActiveNode = parent;
                        SetTreeViewContext(parent);
                    }
                    else
                    {
                        MessageBox.Show("The object cannot be deleted. It contains an object you don't have delete permission for or is referenced by other objects.");
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowErrorMessage("Delete Object", "", ex);
            }

        }
        private void buttonDeleteItem_Click(object sender, EventArgs e)
        {
            DeleteItem();
        }
        /// <summary>
        /// Branches on the object type. Each branch opens the matching dialog or browser window,
        /// and any exception is reported under the "Scheduling Task" caption.
        /// </summary>
        private void EditItem()
        {
            WebService.RepositoryObject ro = GetActiveObject();
            try
            {
                if (ro.Type == WebService.ObjectType.CubeProject)
                {
                    // ro is replaced by the full object with content. The later type checks still
                    // see CubeProject, so no other branch runs.
                    ro = _webServiceClient.RepositoryService.LoadObjectWithContent(ro.Id);
                    CubeProjectContainer cpc = MeldeTra.Tools.GenericXmlSerializer.Deserialize<CubeProjectContainer>(ro.TextContent);
                    frmTaskScheduler frm = new frmTaskScheduler();
                    frm.SetTaskDefinition(cpc.TaskDefinition);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        this.Refresh();
                        WebTaskDefinition td = frm.GetTaskDefinition();
                        // When scheduling is unchecked, an empty string is sent in place of a
                        // serialized definition.
                        string taskDefinition = string.Empty;
                        td.TaskId = ro.Id;
                        if (frm.chkEnableSchedule.Checked)
                        {
                            taskDefinition = MeldeTra.Tools.GenericXmlSerializer.Serialize(td);
                        }

                        _webServiceClient.RepositoryService.UpdateScheduleTask(ro.Id, taskDefinition);

                    }
                }
                if (ro.Type == WebService.ObjectType.Connection)
                {
                        frmEditConnection frm = new frmEditConnection();
                        frm.WebServiceClient = _webServiceClient;
                        frm.RepositoryId = ro.Id;
                        frm.ShowDialog();
                }
                if (ro.Type == WebService.ObjectType.DataConnection)
                {
                    frmEditRelationalConnection frm = new frmEditRelationalConnection();
                    frm.WebServiceClient = _webServiceClient;
                    frm.RepositoryId = ro.Id;
                    frm.ShowDialog();
                }
                // Builds the viewer URL from the tree path. For example, FullPath
                // "Root\Sales\Q1.xlsx" becomes "Sales/Q1.xlsx", giving
                // "<ApplicationPath>/?Workbook=Sales/Q1.xlsx&ShowTabs=true". UID and PWD are
                // appended only when a user name is set.
                if (ro.Type == WebService.ObjectType.Workbook)
                {
                    string url = ApplicationPath;
                    string filePath = tree.ActiveNode.FullPath;
                    filePath = filePath.Replace('\\', '/');

                    if (filePath.StartsWith("Root/"))
                    {
                        // Removes the five characters of "Root/" so the path starts below the root
                        // node.
                        filePath = filePath.Substring(5);
                    }
                    url = url + "/?Workbook=" + filePath;
                    url = url + "&ShowTabs=true";
                    if (!string.IsNullOrEmpty(_webServiceClient.UserName))
                    {
                        url = url + "&UID=" + _webServiceClient.UserName;
                        url = url + "&PWD=" + _webServiceClient.Password;
                    }
                    // Opens the URL with the system's default handler.
                    System.Diagnostics.Process.Start(url);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowErrorMessage("Scheduling Task", "", ex);
            }
        }
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            EditItem();
        }
        /// <summary>
        /// Opens the permissions dialog for the active object's Id on the shared client.
        /// </summary>
        private void EditPermissions()
        {
            frmPermissions frm = new frmPermissions();
            frm.WebServiceClient = _webServiceClient;
            frm.Id = GetActiveObject().Id;
            frm.ShowDialog();

        }

        private void buttonPermissions_Click(object sender, EventArgs e)
        {
            EditPermissions();
        }
        /// <summary>
        /// Shared by BuildCube and the completion handler, which hides and closes it.
        /// </summary>
        frmProgress _frmProgress;
        /// <summary>
        /// Written only when a build completes with an error.
        /// </summary>
        private object _oldUserState = new object();
        /// <summary>
        /// Starts the build asynchronously before showing the modal progress dialog with its Close
        /// button disabled. ShowDialog blocks until the completion handler, run while the dialog is
        /// open, closes it.
        /// </summary>
        private void BuildCube()
        {
            try
            {
                string id = GetActiveObject().Id;
                _webServiceClient.RepositoryService.BuildCubeAsync(id);
                _frmProgress = new frmProgress();
                _frmProgress.Text = "Build Cube";
                _frmProgress.button.Enabled = false;
                _frmProgress.button.Text = "Close";
                _frmProgress.ShowDialog();
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowErrorMessage("Error building Cube", "", ex);

            }
        }
        /// <summary>
        /// Re-enables Build Cube and dismisses the progress dialog on both paths. On error it
        /// reports e.Error. On success it fills the bar and enables Close before closing. It then
        /// calls CancelAsync with the same user state.
        /// </summary>
        void RepositoryService_BuildCubeCompleted(object sender, EldaRex.Designer.WebService.BuildCubeCompletedEventArgs e)
        {
            buttonBuildCube.Enabled = true;
            _frmProgress.Visible = false;
            _frmProgress.CloseDialog();

            if (e.Error != null)
            {
                _frmProgress.Close();
                ErrorHandler.ShowErrorMessage("Error Building Cube", "", e.Error);
                _oldUserState = e.UserState;

            }
            else
            {
                _frmProgress.progressBar.Style = ProgressBarStyle.Continuous;
                _frmProgress.progressBar.Value = 100;
                _frmProgress.labelMessage.Text = "Cube builded.";
                _frmProgress.button.Enabled = true;
                _frmProgress.Close();
            }
            _webServiceClient.RepositoryService.CancelAsync(e.UserState);
            return;
        }
        private void buttonBuildCube_Click(object sender, EventArgs e)
        {
            BuildCube();
        }
        private void buttonEditUSersAndGroups_Click(object sender, EventArgs e)
        {
            frmEditUserAndGroups frm = new frmEditUserAndGroups();
            frm.WebServiceClient = _webServiceClient;
            frm.ShowDialog(this);
        }
        private void buttonProperties_Click(object sender, EventArgs e)
        {
            frmProperties frm = new frmProperties();
            frm.WebServiceClient = _webServiceClient;
            frm.ShowDialog();
        }
        private WebService.RepositoryObject GetRepositoryObject(UltraTreeNode node)
        {
            try
            {
                return node.Tag as WebService.RepositoryObject;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// A drag starts only outside plain mode, for a workbook or folder, with admin mode or
        /// Write permission on the dragged object. The node and object are recorded for DragOver
        /// and DragDrop, and dropping on the tree is enabled only for this drag.
        /// </summary>
        private void tree_SelectionDragStart(object sender, EventArgs e)
        {
            if (_showPlainTree == false)
            {
                WebService.RepositoryObject ro = GetActiveObject();
                if (_adminMode ||
                    (ro.CurrentPermission & WebService.PermissionType.Write) == WebService.PermissionType.Write)
                {
                    if (ro.Type == WebService.ObjectType.Workbook ||
                        ro.Type == WebService.ObjectType.Folder)
                    {
                        _dragNode = tree.ActiveNode;
                        _dragObject = GetActiveObject();
                        tree.AllowDrop = true;
                        tree.DoDragDrop(tree.ActiveNode, DragDropEffects.Move);
                    }
                }
            }
        }
        /// <summary>
        /// Set at drag start and reset at the end of DragDrop. While both are null, DragOver and
        /// DragDrop accept nothing.
        /// </summary>
        UltraTreeNode _dragNode = null;
        WebService.RepositoryObject _dragObject = null;
        /// <summary>
        /// Walks upward from node and returns true if parent is node itself or any of its
        /// ancestors. For example, dragging folder A over A/B: B is not A, but B's parent is, so
        /// the drop is refused and a folder is never moved into itself.
        /// </summary>
        public bool NodeIsParent(UltraTreeNode node, UltraTreeNode parent)
        {
            do
            {
                if (node.Equals(parent))
                {
                    return true;
                }
                node = node.Parent;
            } while (node != null);
            return false;
        }
        /// <summary>
        /// Starts from no effect and allows Move only onto a folder that is neither the dragged
        /// node nor inside it, and that has no child whose text equals the dragged node's text
        /// (case-insensitive). Write permission on the target is checked on drop, not here.
        /// </summary>
        private void tree_DragOver(object sender, DragEventArgs e)
        {
            Point p = tree.PointToClient(new Point(e.X, e.Y));
            UltraTreeNode node = tree.GetNodeFromPoint(p);
            e.Effect = DragDropEffects.None;
            if (node != null &&
                    _dragNode != null &&
                    _dragObject != null)
            {
                foreach (UltraTreeNode objNode in node.Nodes)
                {
                    if (string.Compare(objNode.Text, _dragNode.Text, true) == 0)
                    {
                        return;
                    }
                }
                if (NodeIsParent(node, _dragNode))
                {
                    return;
                }
                WebService.RepositoryObject ro = node.Tag as WebService.RepositoryObject;
                if (ro.Type == WebService.ObjectType.Folder)
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
        }

        private void tree_DragLeave(object sender, EventArgs e)
        {
           
        }

        private void tree_DragEnter(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Repeats the ancestor and folder checks, then requires admin mode or Write permission on
        /// the target. The move is done on the server with (target Id, dragged Id). On OK the node
        /// is reattached under the target and activated; DuplicateObject shows a message, and other
        /// results change nothing.
        /// </summary>
        private void tree_DragDrop(object sender, DragEventArgs e)
        {
            Point p = tree.PointToClient(new Point(e.X, e.Y));
            UltraTreeNode node = tree.GetNodeFromPoint(p);
            e.Effect = DragDropEffects.None;
            {
                if (node != null &&
                    _dragNode != null &&
                    _dragObject != null)
                {
                    if (NodeIsParent(node, _dragNode))
                    {
                        return;
                    }
                    WebService.RepositoryObject ro = node.Tag as WebService.RepositoryObject;
                    if (ro.Type == WebService.ObjectType.Folder)
                    {
                        if (_adminMode ||
                            (ro.CurrentPermission & WebService.PermissionType.Write) == WebService.PermissionType.Write)
                        {
                            WebService.RespositoryServiceReturnType resturntype  = 
                                _webServiceClient.RepositoryService.MoveObject(ro.Id, _dragObject.Id);
                            if (resturntype == WebService.RespositoryServiceReturnType.OK)
                            {
                                _dragNode.Remove();
                                node.Nodes.Add(_dragNode);
                                _dragNode.Selected = true;
                                tree.ActiveNode = _dragNode;
                            }
                            else if (resturntype == WebService.RespositoryServiceReturnType.DuplicateObject)
                            {
                                MessageBox.Show("Object with same Name exists");
                            }
                        }
                    }
                }
            }
            // Reset reached after each drop path above except the early return for an ancestor
            // target.
            _dragNode = null;
            _dragObject = null;
            tree.AllowDrop = false;
        }
        /// <summary>
        /// During a workbook rename, _originalLabel holds the full name while the label shows it
        /// without its extension. _labelExtension is added back in ValidateLabelEdit, and both are
        /// cleared at the start of every edit.
        /// </summary>
        string _originalLabel = string.Empty;
        string _labelExtension = string.Empty;
        /// <summary>
        /// Acts on the active object, so the node being edited must be the active one. The edit is
        /// cancelled for the root and for types other than folder and workbook. For a workbook
        /// named "Report.v2.xlsx", the split gives [Report, v2, xlsx], so the extension is ".xlsx"
        /// and the label shows "Report.v2". A name without a dot keeps an empty extension.
        /// </summary>
        private void tree_BeforeLabelEdit(object sender, CancelableNodeEventArgs e)
        {
            WebService.RepositoryObject ro = GetActiveObject();

            _labelExtension = string.Empty;
            _originalLabel = string.Empty;

            if (ro.Id == "0" || 
                (ro.Type != EldaRex.Designer.WebService.ObjectType.Folder && 
                    ro.Type != EldaRex.Designer.WebService.ObjectType.Workbook))
            {
                e.Cancel = true;
                return;
            }
            if (ro.Type == EldaRex.Designer.WebService.ObjectType.Workbook)
            {
                string[] FilePathParts = ro.Name.Split(new char[] { '.' });
                if (FilePathParts.Length > 1)
                {
                    _labelExtension = "." + FilePathParts[FilePathParts.Length - 1];
                }
                _originalLabel = ro.Name;
                e.TreeNode.Text = _originalLabel.Substring(0,_originalLabel.Length - _labelExtension.Length );
            }
        }

        /// <summary>
        /// If _originalLabel is still set, no rename was committed for a workbook and its full name
        /// is put back. ValidateLabelEdit clears it after a successful rename, so that path, and
        /// folder edits, refresh the buttons and raise SelectedNodeChanged.
        /// </summary>
        private void tree_AfterLabelEdit(object sender, NodeEventArgs e)
        {
            if (! string.IsNullOrEmpty(_originalLabel))
            {
                e.TreeNode.Text = _originalLabel;
        
            }
            else
            {
                SetTreeViewContext(e.TreeNode);
                if (SelectedNodeChanged != null)
                {
                    SelectedNodeChanged(sender, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Adds the stored extension to the typed text: "Budget" with ".xlsx" becomes
        /// "Budget.xlsx". An unchanged name only restores the full text. A name already used by a
        /// sibling on the server keeps the editor open. Otherwise the object is renamed on the
        /// server and the node's Tag is reloaded. The parent's tag is read first, so the node must
        /// have a parent; BeforeLabelEdit already excludes the root.
        /// </summary>
        private void tree_ValidateLabelEdit(object sender, ValidateLabelEditEventArgs e)
        {
            string parentId = (((UltraTreeNode)e.Node.Parent).Tag as WebService.RepositoryObject).Id;
            string newText;
            newText = e.LabelEditText + _labelExtension;
            if ((e.Node.Tag as WebService.RepositoryObject).Name == newText)
            {
                
                e.LabelEditText = newText;
                e.Node.Text = newText;

            }
            else
            {
                if (_webServiceClient.RepositoryService.ChildNameExists(parentId, newText))
                {
                    MessageBox.Show("This name exists in this folder.");
                    e.StayInEditMode = true;
                }
                else
                {
                    _webServiceClient.RepositoryService.RenameObject(GetActiveObject().Id, newText);
                    e.LabelEditText = newText;
                    e.Node.Text = newText;
                    e.Node.Tag = _webServiceClient.RepositoryService.GetObject(GetActiveObject().Id);
                    _originalLabel = "";
                }


            }
        }

        private void tree_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// A right click activates the node under the pointer and refreshes the item visibility
        /// before the menu opens. In plain mode the selection still changes, but no menu is shown.
        /// </summary>
        private void tree_MouseClick(object sender, MouseEventArgs e)
        {
            UltraTreeNode node = tree.GetNodeFromPoint(e.Location);
            if (node != null && e.Button == MouseButtons.Right)
            {
                node.Selected = true;
                tree.ActiveNode = node;
                SetTreeViewContext(node);
                if (_showPlainTree == false)
                {
                    contextMenu.Show(tree.PointToScreen(e.Location));
                }
            }
        }

        private void panelApplicationPathURL_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// The Delete key reuses the button's enabled state, so keyboard deletion follows the same
        /// permission and root rules.
        /// </summary>
        private void tree_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (SelectedNode != null)
                {
                    if (buttonDeleteItem.Enabled)
                    {
                        DeleteItem();
                    }
                }
            }
        }

        private void contextMenu_Opening(object sender, CancelEventArgs e)
        {
          
        }

        /// <summary>
        /// Opens the service URL, adding a UID query only when a user name is set.
        /// </summary>
        private void buttnBrowse_Click(object sender, EventArgs e)
        {
            string strURL = ApplicationPath;
            if (!string.IsNullOrEmpty(_webServiceClient.UserName))
            {
                strURL = strURL + "?UID=" + _webServiceClient.UserName;
            }
            System.Diagnostics.Process.Start(strURL);
        }

        private void textBoxApplicationPath_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void textBoxApplicationPath_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void RepositoryTree_KeyDown(object sender, KeyEventArgs e)
        {
        }

        #region Remove Pending Messags
        /// <summary>
        /// Matches the field order of the Win32 MSG structure filled by PeekMessage.
        /// </summary>
        private struct MSG
        {
            public IntPtr hwnd;
            public int message;
            public IntPtr wParam;
            public IntPtr lParam;
            public int time;
            public int pt_x;
            public int pt_y;
        }
       
        /// <summary>
        /// The last argument is the Win32 remove flag; passing 1 (PM_REMOVE) takes each matched
        /// message off the queue.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "PeekMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern bool PeekMessage(
            [System.Runtime.InteropServices.In,
			System.Runtime.InteropServices.Out]
			ref MSG msg,
			System.Runtime.InteropServices.HandleRef hwnd,
			int msgMin,
			int msgMax,
			int remove);
        /// <summary>
        /// Repeatedly peeks and removes messages in the range msgMin to msgMax for this control's
        /// window until none remain. It does nothing once the control is disposed.
        /// </summary>
        private void RemovePendingMessages(int msgMin, int msgMax)
        {
            if (this.IsDisposed) return;
            MSG msg = new MSG();
            IntPtr Hwd = this.Handle;
            do
            {
                //Remove the message from the queue
            } while (PeekMessage(
                ref msg,
                new System.Runtime.InteropServices.HandleRef(this, Hwd),
                msgMin, msgMax, 1));
        }
        /// <summary>
        /// Marks the event handled and suppresses the following KeyPress for Enter and for the
        /// other key value it tests.
        /// </summary>
        private void TrappedKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            if ((e.KeyValue == (int)Keys.Enter) || (e.KeyValue == 65))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }
        #endregion Remove Pending Messags

        private void textBoxApplicationPath_KeyPress_1(object sender, KeyPressEventArgs e)
        {
        }

        private void textBoxApplicationPath_KeyDown_1(object sender, KeyEventArgs e)
        {
        }

        private void textBoxApplicationPath_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void textBoxApplicationPath_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion VI. Events

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton buttonAddFolder;
        private System.Windows.Forms.ToolStripButton buttonDeleteItem;
        private Infragistics.Win.UltraWinTree.UltraTree tree;
        private System.Windows.Forms.Panel panelApplicationPathURL;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton buttonRefreshTree;
        private System.Windows.Forms.ToolStripButton buttonEditUSersAndGroups;
        private System.Windows.Forms.ToolStripButton buttonPermissions;
        private System.Windows.Forms.ToolStripButton buttonBuildCube;
        private System.Windows.Forms.ToolStripButton buttonEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem menuAddFolder;
        private System.Windows.Forms.ToolStripMenuItem menuDelete;
        private System.Windows.Forms.ToolStripMenuItem menuEdit;
        private System.Windows.Forms.ToolStripMenuItem menuBuildCube;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem menuPermissions;
        private System.Windows.Forms.ComboBox textBoxApplicationPath;
        private System.Windows.Forms.ToolStripMenuItem menuBrowse;
        private System.Windows.Forms.ToolStripMenuItem menuRename;
        private System.Windows.Forms.ToolStripButton buttnBrowse;
        private System.Windows.Forms.ToolStripButton buttonProperties;

        /// <summary>
        /// Disposes the components container, which owns the error provider and the context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every action button starts disabled until SetTreeViewContext runs. The tree allows label
        /// editing and extended selection, and all tree, menu and button handlers are attached
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RepositoryTree));
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.buttonAddFolder = new System.Windows.Forms.ToolStripButton();
            this.buttonDeleteItem = new System.Windows.Forms.ToolStripButton();
            this.buttonEdit = new System.Windows.Forms.ToolStripButton();
            this.buttonBuildCube = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonProperties = new System.Windows.Forms.ToolStripButton();
            this.buttonEditUSersAndGroups = new System.Windows.Forms.ToolStripButton();
            this.buttonPermissions = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonRefreshTree = new System.Windows.Forms.ToolStripButton();
            this.buttnBrowse = new System.Windows.Forms.ToolStripButton();
            this.tree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.panelApplicationPathURL = new System.Windows.Forms.Panel();
            this.textBoxApplicationPath = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuBrowse = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRename = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAddFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBuildCube = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.menuPermissions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
            this.panelApplicationPathURL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.AutoSize = false;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonAddFolder,
            this.buttonDeleteItem,
            this.buttonEdit,
            this.buttonBuildCube,
            this.toolStripSeparator1,
            this.buttonProperties,
            this.buttonEditUSersAndGroups,
            this.buttonPermissions,
            this.toolStripSeparator2,
            this.buttonRefreshTree,
            this.buttnBrowse});
            this.toolStrip.Location = new System.Drawing.Point(0, 30);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(413, 25);
            this.toolStrip.TabIndex = 3;
            this.toolStrip.Text = "toolStrip";
            // 
            // buttonAddFolder
            // 
            this.buttonAddFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAddFolder.Enabled = false;
            this.buttonAddFolder.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddFolder.Image")));
            this.buttonAddFolder.ImageTransparentColor = System.Drawing.Color.White;
            this.buttonAddFolder.Name = "buttonAddFolder";
            this.buttonAddFolder.Size = new System.Drawing.Size(23, 22);
            this.buttonAddFolder.Text = "&Add Folder";
            this.buttonAddFolder.Click += new System.EventHandler(this.buttonAddFolder_Click);
            // 
            // buttonDeleteItem
            // 
            this.buttonDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonDeleteItem.Enabled = false;
            this.buttonDeleteItem.Image = EldaRex.Designer.Properties.Resources.delete2;
            this.buttonDeleteItem.ImageTransparentColor = System.Drawing.Color.White;
            this.buttonDeleteItem.Name = "buttonDeleteItem";
            this.buttonDeleteItem.Size = new System.Drawing.Size(23, 22);
            this.buttonDeleteItem.Text = "Delete Item";
            this.buttonDeleteItem.Click += new System.EventHandler(this.buttonDeleteItem_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonEdit.Enabled = false;
            this.buttonEdit.Image = EldaRex.Designer.Properties.Resources.Edit2;
            this.buttonEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(23, 22);
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonBuildCube
            // 
            this.buttonBuildCube.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonBuildCube.Enabled = false;
            this.buttonBuildCube.Image = ((System.Drawing.Image)(resources.GetObject("buttonBuildCube.Image")));
            this.buttonBuildCube.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonBuildCube.Name = "buttonBuildCube";
            this.buttonBuildCube.Size = new System.Drawing.Size(23, 22);
            this.buttonBuildCube.Text = "Build Cube";
            this.buttonBuildCube.Click += new System.EventHandler(this.buttonBuildCube_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonProperties
            // 
            this.buttonProperties.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.buttonProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonProperties.Enabled = false;
            this.buttonProperties.Image = EldaRex.Designer.Properties.Resources.gear;
            this.buttonProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonProperties.Name = "buttonProperties";
            this.buttonProperties.Size = new System.Drawing.Size(23, 22);
            this.buttonProperties.Text = "Settings";
            this.buttonProperties.Click += new System.EventHandler(this.buttonProperties_Click);
            // 
            // buttonEditUSersAndGroups
            // 
            this.buttonEditUSersAndGroups.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.buttonEditUSersAndGroups.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonEditUSersAndGroups.Enabled = false;
            this.buttonEditUSersAndGroups.Image = EldaRex.Designer.Properties.Resources.Group;
            this.buttonEditUSersAndGroups.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonEditUSersAndGroups.Name = "buttonEditUSersAndGroups";
            this.buttonEditUSersAndGroups.Size = new System.Drawing.Size(23, 22);
            this.buttonEditUSersAndGroups.Text = "Edit Users and Groups";
            this.buttonEditUSersAndGroups.ToolTipText = "Edit User and Groups";
            this.buttonEditUSersAndGroups.Click += new System.EventHandler(this.buttonEditUSersAndGroups_Click);
            // 
            // buttonPermissions
            // 
            this.buttonPermissions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonPermissions.Enabled = false;
            this.buttonPermissions.Image = EldaRex.Designer.Properties.Resources.key1;
            this.buttonPermissions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonPermissions.Name = "buttonPermissions";
            this.buttonPermissions.Size = new System.Drawing.Size(23, 22);
            this.buttonPermissions.Text = "Permissions";
            this.buttonPermissions.Click += new System.EventHandler(this.buttonPermissions_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonRefreshTree
            // 
            this.buttonRefreshTree.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.buttonRefreshTree.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonRefreshTree.Enabled = false;
            this.buttonRefreshTree.Image = EldaRex.Designer.Properties.Resources.refresh3;
            this.buttonRefreshTree.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonRefreshTree.Name = "buttonRefreshTree";
            this.buttonRefreshTree.Size = new System.Drawing.Size(23, 22);
            this.buttonRefreshTree.Text = "Refresh";
            this.buttonRefreshTree.Click += new System.EventHandler(this.buttonRefreshTree_Click);
            // 
            // buttnBrowse
            // 
            this.buttnBrowse.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.buttnBrowse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttnBrowse.Enabled = false;
            this.buttnBrowse.Image = EldaRex.Designer.Properties.Resources.environment_view;
            this.buttnBrowse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttnBrowse.Name = "buttnBrowse";
            this.buttnBrowse.Size = new System.Drawing.Size(23, 22);
            this.buttnBrowse.Text = "Browse MeldeTra Web";
            this.buttnBrowse.Click += new System.EventHandler(this.buttnBrowse_Click);
            // 
            // tree
            // 
            this.tree.AutoDragExpandDelay = 1000;
            this.tree.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.HideSelection = false;
            this.tree.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tree.Indent = 18;
            this.tree.Location = new System.Drawing.Point(0, 55);
            this.tree.Name = "tree";
            this.tree.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            _override1.LabelEdit = Infragistics.Win.DefaultableBoolean.True;
            _override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Extended;
            this.tree.Override = _override1;
            this.tree.Size = new System.Drawing.Size(413, 266);
            this.tree.TabIndex = 4;
            this.tree.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.tree_AfterSelect);
            this.tree.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tree_MouseClick);
            this.tree.SelectionDragStart += new System.EventHandler(this.tree_SelectionDragStart);
            this.tree.DragLeave += new System.EventHandler(this.tree_DragLeave);
            this.tree.AfterLabelEdit += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.tree_AfterLabelEdit);
            this.tree.ValidateLabelEdit += new Infragistics.Win.UltraWinTree.ValidateLabelEditEventHandler(this.tree_ValidateLabelEdit);
            this.tree.DragEnter += new System.Windows.Forms.DragEventHandler(this.tree_DragEnter);
            this.tree.BeforeLabelEdit += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.tree_BeforeLabelEdit);
            this.tree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tree_KeyDown);
            this.tree.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tree_MouseDoubleClick);
            this.tree.DragOver += new System.Windows.Forms.DragEventHandler(this.tree_DragOver);
            this.tree.DragDrop += new System.Windows.Forms.DragEventHandler(this.tree_DragDrop);
            // 
            // panelApplicationPathURL
            // 
            this.panelApplicationPathURL.Controls.Add(this.textBoxApplicationPath);
            this.panelApplicationPathURL.Controls.Add(this.label3);
            this.panelApplicationPathURL.Controls.Add(this.buttonConnect);
            this.panelApplicationPathURL.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelApplicationPathURL.Location = new System.Drawing.Point(0, 0);
            this.panelApplicationPathURL.Name = "panelApplicationPathURL";
            this.panelApplicationPathURL.Size = new System.Drawing.Size(413, 30);
            this.panelApplicationPathURL.TabIndex = 7;
            this.panelApplicationPathURL.Paint += new System.Windows.Forms.PaintEventHandler(this.panelApplicationPathURL_Paint);
            // 
            // textBoxApplicationPath
            // 
            this.textBoxApplicationPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxApplicationPath.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.textBoxApplicationPath.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.AllUrl;
            this.textBoxApplicationPath.Location = new System.Drawing.Point(41, 4);
            this.textBoxApplicationPath.Name = "textBoxApplicationPath";
            this.textBoxApplicationPath.Size = new System.Drawing.Size(295, 21);
            this.textBoxApplicationPath.TabIndex = 3;
            this.textBoxApplicationPath.SelectedIndexChanged += new System.EventHandler(this.textBoxApplicationPath_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "&URL:";
            // 
            // buttonConnect
            // 
            this.buttonConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConnect.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.buttonConnect.Location = new System.Drawing.Point(342, 4);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(68, 22);
            this.buttonConnect.TabIndex = 2;
            this.buttonConnect.Text = "&Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuBrowse,
            this.menuRename,
            this.menuAddFolder,
            this.menuEdit,
            this.menuDelete,
            this.menuBuildCube,
            this.toolStripSeparator,
            this.menuPermissions});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(142, 164);
            this.contextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenu_ItemClicked);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // menuBrowse
            // 
            this.menuBrowse.Name = "menuBrowse";
            this.menuBrowse.Size = new System.Drawing.Size(141, 22);
            this.menuBrowse.Text = "&Browse";
            // 
            // menuRename
            // 
            this.menuRename.Name = "menuRename";
            this.menuRename.Size = new System.Drawing.Size(141, 22);
            this.menuRename.Text = "&Rename";
            // 
            // menuAddFolder
            // 
            this.menuAddFolder.Image = ((System.Drawing.Image)(resources.GetObject("menuAddFolder.Image")));
            this.menuAddFolder.Name = "menuAddFolder";
            this.menuAddFolder.Size = new System.Drawing.Size(141, 22);
            this.menuAddFolder.Text = "&Add Folder";
            // 
            // menuEdit
            // 
            this.menuEdit.Image = EldaRex.Designer.Properties.Resources.Edit2;
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Size = new System.Drawing.Size(141, 22);
            this.menuEdit.Text = "&Edit...";
            // 
            // menuDelete
            // 
            this.menuDelete.Image = EldaRex.Designer.Properties.Resources.delete3;
            this.menuDelete.Name = "menuDelete";
            this.menuDelete.Size = new System.Drawing.Size(141, 22);
            this.menuDelete.Text = "&Delete";
            // 
            // menuBuildCube
            // 
            this.menuBuildCube.Image = ((System.Drawing.Image)(resources.GetObject("menuBuildCube.Image")));
            this.menuBuildCube.Name = "menuBuildCube";
            this.menuBuildCube.Size = new System.Drawing.Size(141, 22);
            this.menuBuildCube.Text = "Build &Cube";
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(138, 6);
            // 
            // menuPermissions
            // 
            this.menuPermissions.Image = EldaRex.Designer.Properties.Resources.key1;
            this.menuPermissions.Name = "menuPermissions";
            this.menuPermissions.Size = new System.Drawing.Size(141, 22);
            this.menuPermissions.Text = "&Permissions...";
            // 
            // RepositoryTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tree);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.panelApplicationPathURL);
            this.Name = "RepositoryTree";
            this.Size = new System.Drawing.Size(413, 321);
            this.Load += new System.EventHandler(this.RepositoryTree_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RepositoryTree_KeyDown);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
            this.panelApplicationPathURL.ResumeLayout(false);
            this.panelApplicationPathURL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
