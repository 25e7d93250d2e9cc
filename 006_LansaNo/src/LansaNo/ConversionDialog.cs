/*
 * A modal OK/Cancel dialog whose only input is a checkbox, read and written through
 * ConvertReportFilters. The caller shows the dialog and reads the property once it returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LansaNo
{
    /// <summary>
    /// "Convert To Formulas": asks whether the report filters are converted too (as Excel PivotTable page fields).
    /// </summary>
    public class ConversionDialog : Form
    {
        private Label labelMessage;
        private CheckBox checkBoxConvertReportFilters;
        private Button buttonOK;
        private Button buttonCancel;

        public ConversionDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to true because the checkbox starts checked in InitializeComponent.
        /// </summary>
        public bool ConvertReportFilters
        {
            get { return checkBoxConvertReportFilters.Checked; }
            set { checkBoxConvertReportFilters.Checked = value; }
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.checkBoxConvertReportFilters = new CheckBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelMessage.Location = new Point(12, 12);
            this.labelMessage.Size = new Size(300, 32);
            this.labelMessage.Text = "The VisualTable is replaced by cube formulas (CUBEMEMBER, CUBEVALUE).";
            this.checkBoxConvertReportFilters.Location = new Point(12, 50);
            this.checkBoxConvertReportFilters.Size = new Size(300, 20);
            this.checkBoxConvertReportFilters.Text = "Convert the report &filters";
            this.checkBoxConvertReportFilters.Checked = true;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(156, 82);
            this.buttonOK.Text = "OK";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(237, 82);
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(324, 118);
            this.Controls.AddRange(new Control[] { this.labelMessage, this.checkBoxConvertReportFilters, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Convert To Formulas";
            this.ResumeLayout(false);
        }
    }
}
