/*
 * Edits a category AxisSettings in a modal dialog. Assigning AxisSettings copies its values into
 * the controls. OK's click handler writes the controls back into that same object, so the caller's
 * instance changes in place, and Cancel leaves it untouched. If nothing is assigned, the dialog
 * edits a fresh category AxisSettings of its own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OlapControls;

namespace LansaNo
{
    /// <summary>
    /// "Format Category Members": the category axis labels of a chart report (shown or hidden, direction,
    /// interval, reverse order). Edits the AxisSettings it is given when OK is pressed.
    /// </summary>
    public class FormatCategoryMembersDialog : Form
    {
        private AxisSettings m_axisSettings = new AxisSettings(AxisSettings.eAxisType.Category);

        private CheckBox checkBoxShowLabels;
        private Label labelDirection;
        private NumericUpDown numericUpDownDirection;
        private CheckBox checkBoxAutoSpacing;
        private NumericUpDown numericUpDownSpacing;
        private CheckBox checkBoxReverseOrder;
        private Button buttonOK;
        private Button buttonCancel;

        public FormatCategoryMembersDialog()
        {
            InitializeComponent();
        }

        public AxisSettings AxisSettings
        {
            get { return m_axisSettings; }
            set
            {
                // A null assignment falls back to a new category AxisSettings, so the getter and
                // the OK handler never meet null.
                m_axisSettings = value ?? new AxisSettings(AxisSettings.eAxisType.Category);
                checkBoxShowLabels.Checked = m_axisSettings.TickLabelPosition != AxisSettings.eTickLabelPosition.None;
                // The value is clamped to the spinner's -90..90 range, because NumericUpDown.Value
                // throws outside Minimum/Maximum. For example, a stored 120 shows as 90, and
                // pressing OK then saves 90.
                numericUpDownDirection.Value = Math.Max(-90, Math.Min(90, m_axisSettings.TickLabelsDirection));
                checkBoxAutoSpacing.Checked = m_axisSettings.TickLabelSpacingIsAuto;
                // The same clamping keeps the value within 1..1000. For example, a stored 0 shows
                // as 1, and OK writes 1 back.
                numericUpDownSpacing.Value = Math.Max(1, Math.Min(1000, m_axisSettings.TickLabelSpacing));
                checkBoxReverseOrder.Checked = m_axisSettings.ReversePlotOrder;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Hiding labels sets None. Showing them keeps any existing non-None position and turns
            // None into NextToAxis, so a custom position survives the dialog.
            if (!checkBoxShowLabels.Checked)
                m_axisSettings.TickLabelPosition = AxisSettings.eTickLabelPosition.None;
            else if (m_axisSettings.TickLabelPosition == AxisSettings.eTickLabelPosition.None)
                m_axisSettings.TickLabelPosition = AxisSettings.eTickLabelPosition.NextToAxis;
            m_axisSettings.TickLabelsDirection = (int)numericUpDownDirection.Value;
            m_axisSettings.TickLabelSpacingIsAuto = checkBoxAutoSpacing.Checked;
            m_axisSettings.TickLabelSpacing = (int)numericUpDownSpacing.Value;
            m_axisSettings.ReversePlotOrder = checkBoxReverseOrder.Checked;
        }

        /// <summary>
        /// The interval spinner is editable only when automatic spacing is off. This runs only when
        /// the checkbox actually changes; since the checkbox starts unchecked, the spinner starts
        /// enabled.
        /// </summary>
        private void checkBoxAutoSpacing_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDownSpacing.Enabled = !checkBoxAutoSpacing.Checked;
        }

        private void InitializeComponent()
        {
            this.checkBoxShowLabels = new CheckBox();
            this.labelDirection = new Label();
            this.numericUpDownDirection = new NumericUpDown();
            this.checkBoxAutoSpacing = new CheckBox();
            this.numericUpDownSpacing = new NumericUpDown();
            this.checkBoxReverseOrder = new CheckBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.checkBoxShowLabels.Location = new Point(12, 12);
            this.checkBoxShowLabels.Size = new Size(260, 20);
            this.checkBoxShowLabels.Text = "&Show category labels";
            this.labelDirection.Location = new Point(12, 42);
            this.labelDirection.Size = new Size(150, 20);
            this.labelDirection.Text = "Label &direction (degrees):";
            this.numericUpDownDirection.Location = new Point(170, 40);
            this.numericUpDownDirection.Minimum = -90;
            this.numericUpDownDirection.Maximum = 90;
            this.numericUpDownDirection.Size = new Size(60, 20);
            this.checkBoxAutoSpacing.Location = new Point(12, 70);
            this.checkBoxAutoSpacing.Size = new Size(150, 20);
            this.checkBoxAutoSpacing.Text = "&Automatic label interval";
            this.checkBoxAutoSpacing.CheckedChanged += new EventHandler(this.checkBoxAutoSpacing_CheckedChanged);
            this.numericUpDownSpacing.Location = new Point(170, 68);
            this.numericUpDownSpacing.Minimum = 1;
            this.numericUpDownSpacing.Maximum = 1000;
            this.numericUpDownSpacing.Size = new Size(60, 20);
            this.checkBoxReverseOrder.Location = new Point(12, 98);
            this.checkBoxReverseOrder.Size = new Size(260, 20);
            this.checkBoxReverseOrder.Text = "Categories in &reverse order";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(116, 134);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(197, 134);
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(284, 170);
            this.Controls.AddRange(new Control[] { this.checkBoxShowLabels, this.labelDirection, this.numericUpDownDirection, this.checkBoxAutoSpacing, this.numericUpDownSpacing, this.checkBoxReverseOrder, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Format Category Members";
            this.ResumeLayout(false);
        }
    }
}
