/*
 * A modal OK/Cancel dialog with two radio buttons, table preselected. InsertVisualType maps the
 * checked button to the enum and back, and the caller reads it after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LansaNo
{
    /// <summary>
    /// "Insert VisualTable": asks whether the new report is a table or a chart (InsertPivotTableWizard).
    /// </summary>
    public class InsertVisualTableDialog : Form
    {
        public enum eInsertVisualTableType { InsertPivotTable, InsertChartTable }

        private RadioButton radioButtonPivotTable;
        private RadioButton radioButtonChartTable;
        private Button buttonOK;
        private Button buttonCancel;

        public InsertVisualTableDialog()
        {
            InitializeComponent();
        }

        public eInsertVisualTableType InsertVisualType
        {
            // Only the chart button is tested, so any state in which it is unchecked reads as a
            // table.
            get { return radioButtonChartTable.Checked ? eInsertVisualTableType.InsertChartTable : eInsertVisualTableType.InsertPivotTable; }
            // Both buttons are set explicitly, so assigning either value leaves exactly one of
            // them checked.
            set { radioButtonChartTable.Checked = value == eInsertVisualTableType.InsertChartTable; radioButtonPivotTable.Checked = !radioButtonChartTable.Checked; }
        }

        private void InitializeComponent()
        {
            this.radioButtonPivotTable = new RadioButton();
            this.radioButtonChartTable = new RadioButton();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.radioButtonPivotTable.Location = new Point(16, 16);
            this.radioButtonPivotTable.Size = new Size(240, 20);
            this.radioButtonPivotTable.Text = "&VisualTable";
            this.radioButtonPivotTable.Checked = true;
            this.radioButtonChartTable.Location = new Point(16, 42);
            this.radioButtonChartTable.Size = new Size(240, 20);
            this.radioButtonChartTable.Text = "Visual&Chart";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(100, 76);
            this.buttonOK.Text = "OK";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(181, 76);
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(270, 112);
            this.Controls.AddRange(new Control[] { this.radioButtonPivotTable, this.radioButtonChartTable, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Insert VisualTable";
            this.ResumeLayout(false);
        }
    }
}
