/*
 * Loads the server settings text from the repository service when the form opens, lets the user
 * edit it in a multiline box and writes it back on OK.
 */
using System;
using System.Windows.Forms;

namespace EldaRex.Designer
{
    /// <summary>The server settings of MeldeTra Web (its configuration as XML), for the administrator; OK stores them.</summary>
    public class frmProperties : Form
    {
        /// <summary>
        /// Must be set before the form is shown, because the Load handler uses it at once.
        /// </summary>
        private WebServiceClient _webServiceClient;

        public WebServiceClient WebServiceClient
        {
            get { return _webServiceClient; }
            set { _webServiceClient = value; }
        }

        public frmProperties()
        {
            InitializeComponent();
        }

        private void frmProperties_Load(object sender, EventArgs e)
        {
            try
            {
                textSettings.Text = _webServiceClient.RepositoryService.GetServerSettings();
            }
            catch (Exception ex)
            {
                // Any failure here, an unset client included, shows the error and closes the form
                // instead of showing an empty editor.
                ErrorHandler.ShowErrorMessage("Settings", "The server settings cannot be loaded.", ex);
                Close();
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                _webServiceClient.RepositoryService.SetServerSettings(textSettings.Text);
                // DialogResult is set only after the save succeeds, so on failure the dialog stays
                // open and the edits are kept.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowErrorMessage("Settings", "The server settings cannot be saved.", ex);
            }
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.TextBox textSettings;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        private void InitializeComponent()
        {
            this.textSettings = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.textSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textSettings.Location = new System.Drawing.Point(12, 12);
            this.textSettings.Multiline = true;
            this.textSettings.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textSettings.Size = new System.Drawing.Size(460, 300);
            this.textSettings.WordWrap = false;
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(316, 320);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(397, 320);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(484, 355);
            this.Controls.Add(this.textSettings);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Name = "frmProperties";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MeldeTra Web Settings";
            this.Load += new System.EventHandler(this.frmProperties_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
