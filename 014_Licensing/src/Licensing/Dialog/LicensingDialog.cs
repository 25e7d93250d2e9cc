/*
 * The licensing dialog: shows the product's licence state and trial days left, registers a licence
 * key (checked by License.RegisterLicenseKey / verifyKey) and starts the online activation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Licensing.Dialog
{
    /// <summary>
    /// Builds its controls in code and keeps the state label and the Activate button in step with
    /// the licence: UpdateState runs after SetLicense, after the product type is set and after each
    /// Register or Activate click. The click handlers call _License without a null check, so
    /// SetLicense must be called before the user can press Register or Activate.
    /// </summary>
    public class LicensingDialog : Form
    {
        private License _License;
        private LicenseProductType _LicenseProductType;
        private Label labelState;
        private TextBox textBoxKey;
        private Button buttonRegister;
        private Button buttonActivate;
        private Button buttonClose;

        public LicensingDialog()
        {
            this.Text = "Licensing";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            // The client area is 160 high so that the button row placed at y = 120 fits inside it.
            this.ClientSize = new Size(420, 160);

            labelState = new Label();
            labelState.Location = new Point(12, 12);
            labelState.Size = new Size(396, 48);

            Label labelKey = new Label();
            labelKey.Text = "License key:";
            labelKey.Location = new Point(12, 70);
            labelKey.AutoSize = true;

            textBoxKey = new TextBox();
            textBoxKey.Location = new Point(100, 67);
            textBoxKey.Size = new Size(308, 20);

            buttonRegister = new Button();
            buttonRegister.Text = "Register";
            buttonRegister.Location = new Point(172, 120);
            buttonRegister.Click += new EventHandler(buttonRegister_Click);

            buttonActivate = new Button();
            buttonActivate.Text = "Activate";
            buttonActivate.Location = new Point(253, 120);
            buttonActivate.Click += new EventHandler(buttonActivate_Click);

            buttonClose = new Button();
            buttonClose.Text = "Close";
            buttonClose.Location = new Point(334, 120);
            // Giving Close a DialogResult closes the dialog without a handler when it is shown
            // with ShowDialog.
            buttonClose.DialogResult = DialogResult.Cancel;

            // Enter triggers Register and Escape triggers Close.
            this.AcceptButton = buttonRegister;
            this.CancelButton = buttonClose;
            this.Controls.AddRange(new Control[] { labelState, labelKey, textBoxKey, buttonRegister, buttonActivate, buttonClose });
        }

        public LicenseProductType LicenseProductType
        {
            // Setting the product type also refreshes the label and the Activate button.
            set { _LicenseProductType = value; UpdateState(); }
        }

        public void SetLicense(License license)
        {
            _License = license;
            UpdateState();
        }

        public License GetLicense()
        {
            return _License;
        }

        private void UpdateState()
        {
            // Until a licence is set, the label stays empty and Activate keeps its default enabled
            // state.
            if (_License == null) return;
            LicenceType type = _License.GetLicenceType();
            // The label reads "<ProductName>: <licence type name>", using the enum value's name as
            // it stands.
            string state = _License.GetConfig().ProductName + ": " + type;
            if (type == LicenceType.TrialLicenseValid || type == LicenceType.TrialLicenseExceeded)
            {
                // Math.Max clamps a negative count to zero: a trial that ran out three days ago
                // returns -3 and shows "Trial days left: 0".
                state += Environment.NewLine + "Trial days left: " + Math.Max(0, _License.GetTrialDaysLeft());
            }
            labelState.Text = state;
            // Activate is disabled for no licence, for both trial states and for the two error
            // states, and enabled for any other licence type.
            buttonActivate.Enabled = type != LicenceType.NoLicense && type != LicenceType.TrialLicenseValid && type != LicenceType.TrialLicenseExceeded
                && type != LicenceType.GeneralError && type != LicenceType.SecurityError;
        }

        private void buttonRegister_Click(object sender, EventArgs e)
        {
            // The key is trimmed, so spaces pasted around it are ignored. Only a NoLicense result
            // counts as an invalid key; any other result just refreshes the display.
            if (_License.RegisterLicenseKey(textBoxKey.Text.Trim()) == LicenceType.NoLicense)
            {
                MessageBox.Show("The license key is not valid.", "Licensing", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            UpdateState();
        }

        private void buttonActivate_Click(object sender, EventArgs e)
        {
            // The state is refreshed afterwards because activation can change the licence type,
            // and with it the label and the Activate button.
            _License.Activate(true);
            UpdateState();
        }
    }
}
