using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace JaldeRix
{
    /// <summary>
    /// The about box: product, version and copyright.
    /// </summary>
    public class AboutForm : Form
    {
        private Label labelProduct;
        private Label labelVersion;
        private Label labelCopyright;
        private Button buttonOK;

        public AboutForm()
        {
            // Runs first because it creates the labels the next lines fill.
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            labelProduct.Text = CubeBuilder.Global.AppName;
            labelVersion.Text = "Version " + assembly.GetName().Version;
            object[] copyright = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            labelCopyright.Text = copyright.Length > 0 ? ((AssemblyCopyrightAttribute)copyright[0]).Copyright : "MeldeTra Systems";
            Text = "About " + CubeBuilder.Global.AppName;
        }

        /// <summary>
        /// The OK button is both accept and cancel button, so Enter and Esc both close the dialog
        /// with DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelProduct = new Label();
            this.labelVersion = new Label();
            this.labelCopyright = new Label();
            this.buttonOK = new Button();
            this.SuspendLayout();
            this.labelProduct.SetBounds(12, 12, 320, 24);
            this.labelProduct.Font = new Font(this.Font, FontStyle.Bold);
            this.labelVersion.SetBounds(12, 40, 320, 20);
            this.labelCopyright.SetBounds(12, 64, 320, 20);
            this.buttonOK.Text = "OK";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.SetBounds(257, 96, 75, 23);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new Size(344, 131);
            this.Controls.AddRange(new Control[] { this.labelProduct, this.labelVersion, this.labelCopyright, this.buttonOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
