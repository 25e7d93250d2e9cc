/*
 * A modal marquee dialog with no control box, shown while a job runs; the owner may change
 * labelMessage, and the dialog ends either through CloseDialog with OK or through the Cancel
 * button.
 */
using System;
using System.Windows.Forms;

namespace EldaRex.Designer
{
    /// <summary>Shows that a server job (a cube build) runs; its owner sets the message and ends it with CloseDialog.</summary>
    public class frmProgress : Form
    {
        public frmProgress()
        {
            InitializeComponent();
        }

        /// <summary>Ends the modal dialog (the job is done).</summary>
        public void CloseDialog()
        {
            // Setting DialogResult on a modal form closes it, and OK lets the owner tell a
            // finished job from a Cancel click.
            this.DialogResult = DialogResult.OK;
        }

        private void button_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows Form Designer generated code

        public System.Windows.Forms.Button button;
        public System.Windows.Forms.ProgressBar progressBar;
        public System.Windows.Forms.Label labelMessage;

        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.labelMessage.Location = new System.Drawing.Point(12, 9);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(300, 20);
            this.labelMessage.Text = "Please wait...";
            this.progressBar.Location = new System.Drawing.Point(12, 32);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(300, 20);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.button.Location = new System.Drawing.Point(237, 62);
            this.button.Name = "button";
            this.button.Size = new System.Drawing.Size(75, 23);
            this.button.Text = "Cancel";
            this.button.Click += new System.EventHandler(this.button_Click);
            this.ClientSize = new System.Drawing.Size(324, 95);
            this.ControlBox = false;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
