/*
 * Fills its lists from the trigger and credential enums, the invariant day names and the numbers 1
 * to 31, then shows a definition through SetTaskDefinition and builds a new one from the controls
 * through GetTaskDefinition. The held definition only supplies the ids that the controls do not
 * show. UpdateControls runs on each change of the checkbox and the two combo boxes. It enables the
 * schedule panel, shows the days list that fits the trigger type and enables the user fields for
 * explicit credentials.
 */
using System;
using System.Windows.Forms;
using MeldeTra.Documents.Repository;

namespace EldaRex.Designer
{
    /// <summary>
    /// Edits the rebuild schedule of a cube project on the server (003 WebTaskDefinition): start, daily, weekly or
    /// monthly trigger with its days, repetition, and the account the task runs as. chkEnableSchedule off means no
    /// schedule.
    /// </summary>
    public class frmTaskScheduler : Form
    {
        private WebTaskDefinition _taskDefinition = new WebTaskDefinition();

        public frmTaskScheduler()
        {
            InitializeComponent();
            comboType.Items.AddRange(Enum.GetNames(typeof(WebTaskDefinition.TriggerType)));
            comboCredentials.Items.AddRange(Enum.GetNames(typeof(WebTaskDefinition.UseCredentials)));
            listDaysOfWeek.Items.AddRange(System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat.DayNames);
            for (int day = 1; day <= 31; day++)
            {
                listDaysOfMonth.Items.Add(day.ToString());
            }
            // Starts in the unchecked state with a fresh definition dated now.
            SetTaskDefinition(null);
        }

        public void SetTaskDefinition(WebTaskDefinition taskDefinition)
        {
            chkEnableSchedule.Checked = taskDefinition != null;
            _taskDefinition = taskDefinition ?? new WebTaskDefinition() { StartDate = DateTime.Now };
            // A default StartDate lies below the picker's MinDate, which the picker would reject
            // on assignment, so the current time is shown instead.
            dateStart.Value = _taskDefinition.StartDate < dateStart.MinDate ? DateTime.Now : _taskDefinition.StartDate;
            // Combo indexes stand for enum values; this holds while the enum values run 0, 1, 2 in
            // order, since GetNames lists the names by value.
            comboType.SelectedIndex = (int)_taskDefinition.Type;
            // Negative values are clamped to 0, the control's minimum.
            numericRepeatInterval.Value = Math.Max(0, _taskDefinition.RepeatInterval);
            numericRepeatDuration.Value = Math.Max(0, _taskDefinition.RepeatDuration);
            for (int i = 0; i < 7; i++)
            {
                // A null or short array leaves the remaining days unchecked; for example, a
                // 3-entry DayOfWeek checks at most Sunday to Tuesday.
                listDaysOfWeek.SetItemChecked(i, _taskDefinition.DayOfWeek != null && i < _taskDefinition.DayOfWeek.Length && _taskDefinition.DayOfWeek[i]);
            }
            for (int i = 0; i < 31; i++)
            {
                listDaysOfMonth.SetItemChecked(i, _taskDefinition.DayOfMonth != null && i < _taskDefinition.DayOfMonth.Length && _taskDefinition.DayOfMonth[i]);
            }
            textUser.Text = _taskDefinition.User;
            textPassword.Text = _taskDefinition.Password;
            comboCredentials.SelectedIndex = (int)_taskDefinition.Credentials;
            UpdateControls();
        }

        public WebTaskDefinition GetTaskDefinition()
        {
            // The result is always a new object, and chkEnableSchedule is not read, so the caller
            // checks it separately.
            WebTaskDefinition td = new WebTaskDefinition();
            td.RepositoryId = _taskDefinition.RepositoryId;
            td.TaskId = _taskDefinition.TaskId;
            td.StartDate = dateStart.Value;
            td.Type = (WebTaskDefinition.TriggerType)comboType.SelectedIndex;
            td.RepeatInterval = (int)numericRepeatInterval.Value;
            td.RepeatDuration = (int)numericRepeatDuration.Value;
            for (int i = 0; i < 7; i++)
            {
                // td.DayOfWeek and td.DayOfMonth must already hold 7 and 31 entries here, or the
                // indexer throws.
                td.DayOfWeek[i] = listDaysOfWeek.GetItemChecked(i);
            }
            for (int i = 0; i < 31; i++)
            {
                td.DayOfMonth[i] = listDaysOfMonth.GetItemChecked(i);
            }
            td.User = textUser.Text;
            td.Password = textPassword.Text;
            td.Credentials = (WebTaskDefinition.UseCredentials)comboCredentials.SelectedIndex;
            return td;
        }

        private void UpdateControls()
        {
            bool enabled = chkEnableSchedule.Checked;
            panelSchedule.Enabled = enabled;
            // Both lists sit at the same spot, so at most one is visible: weekly shows the days of
            // the week, monthly the days of the month, and other types neither.
            listDaysOfWeek.Visible = comboType.SelectedIndex == (int)WebTaskDefinition.TriggerType.Weekly;
            listDaysOfMonth.Visible = comboType.SelectedIndex == (int)WebTaskDefinition.TriggerType.Monthly;
            bool credentials = comboCredentials.SelectedIndex == (int)WebTaskDefinition.UseCredentials.Credentials;
            textUser.Enabled = credentials;
            textPassword.Enabled = credentials;
        }

        private void control_Changed(object sender, EventArgs e)
        {
            UpdateControls();
        }

        #region Windows Form Designer generated code

        public System.Windows.Forms.CheckBox chkEnableSchedule;
        private System.Windows.Forms.Panel panelSchedule;
        private System.Windows.Forms.DateTimePicker dateStart;
        private System.Windows.Forms.ComboBox comboType;
        private System.Windows.Forms.NumericUpDown numericRepeatInterval;
        private System.Windows.Forms.NumericUpDown numericRepeatDuration;
        private System.Windows.Forms.CheckedListBox listDaysOfWeek;
        private System.Windows.Forms.CheckedListBox listDaysOfMonth;
        private System.Windows.Forms.ComboBox comboCredentials;
        private System.Windows.Forms.TextBox textUser;
        private System.Windows.Forms.TextBox textPassword;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// Labels go into panelSchedule, so they are disabled together with it.
        /// </summary>
        private Label AddLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(x, y);
            label.Text = text;
            this.panelSchedule.Controls.Add(label);
            return label;
        }

        private void InitializeComponent()
        {
            this.chkEnableSchedule = new System.Windows.Forms.CheckBox();
            this.panelSchedule = new System.Windows.Forms.Panel();
            this.dateStart = new System.Windows.Forms.DateTimePicker();
            this.comboType = new System.Windows.Forms.ComboBox();
            this.numericRepeatInterval = new System.Windows.Forms.NumericUpDown();
            this.numericRepeatDuration = new System.Windows.Forms.NumericUpDown();
            this.listDaysOfWeek = new System.Windows.Forms.CheckedListBox();
            this.listDaysOfMonth = new System.Windows.Forms.CheckedListBox();
            this.comboCredentials = new System.Windows.Forms.ComboBox();
            this.textUser = new System.Windows.Forms.TextBox();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.chkEnableSchedule.AutoSize = true;
            this.chkEnableSchedule.Location = new System.Drawing.Point(12, 12);
            this.chkEnableSchedule.Name = "chkEnableSchedule";
            this.chkEnableSchedule.Text = "&Rebuild the cube on a schedule";
            this.chkEnableSchedule.CheckedChanged += new System.EventHandler(this.control_Changed);
            this.panelSchedule.Location = new System.Drawing.Point(12, 38);
            this.panelSchedule.Size = new System.Drawing.Size(380, 260);
            this.AddLabel("Start:", 0, 6);
            this.dateStart.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateStart.Location = new System.Drawing.Point(110, 3);
            this.dateStart.Size = new System.Drawing.Size(150, 20);
            this.AddLabel("Recurrence:", 0, 33);
            this.comboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboType.Location = new System.Drawing.Point(110, 30);
            this.comboType.Size = new System.Drawing.Size(150, 21);
            this.comboType.SelectedIndexChanged += new System.EventHandler(this.control_Changed);
            this.AddLabel("Repeat every (min):", 0, 60);
            this.numericRepeatInterval.Location = new System.Drawing.Point(110, 57);
            this.numericRepeatInterval.Maximum = 100000;
            this.numericRepeatInterval.Size = new System.Drawing.Size(70, 20);
            this.AddLabel("for (min):", 190, 60);
            this.numericRepeatDuration.Location = new System.Drawing.Point(250, 57);
            this.numericRepeatDuration.Maximum = 100000;
            this.numericRepeatDuration.Size = new System.Drawing.Size(70, 20);
            this.listDaysOfWeek.CheckOnClick = true;
            this.listDaysOfWeek.Location = new System.Drawing.Point(110, 84);
            this.listDaysOfWeek.Size = new System.Drawing.Size(150, 100);
            this.listDaysOfMonth.CheckOnClick = true;
            this.listDaysOfMonth.Location = new System.Drawing.Point(110, 84);
            this.listDaysOfMonth.MultiColumn = true;
            this.listDaysOfMonth.ColumnWidth = 40;
            this.listDaysOfMonth.Size = new System.Drawing.Size(260, 100);
            this.AddLabel("Run as:", 0, 195);
            this.comboCredentials.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCredentials.Location = new System.Drawing.Point(110, 192);
            this.comboCredentials.Size = new System.Drawing.Size(150, 21);
            this.comboCredentials.SelectedIndexChanged += new System.EventHandler(this.control_Changed);
            this.AddLabel("User (domain\\name):", 0, 222);
            this.textUser.Location = new System.Drawing.Point(110, 219);
            this.textUser.Size = new System.Drawing.Size(120, 20);
            this.textPassword.Location = new System.Drawing.Point(236, 219);
            this.textPassword.Size = new System.Drawing.Size(120, 20);
            this.textPassword.UseSystemPasswordChar = true;
            this.panelSchedule.Controls.Add(this.dateStart);
            this.panelSchedule.Controls.Add(this.comboType);
            this.panelSchedule.Controls.Add(this.numericRepeatInterval);
            this.panelSchedule.Controls.Add(this.numericRepeatDuration);
            this.panelSchedule.Controls.Add(this.listDaysOfWeek);
            this.panelSchedule.Controls.Add(this.listDaysOfMonth);
            this.panelSchedule.Controls.Add(this.comboCredentials);
            this.panelSchedule.Controls.Add(this.textUser);
            this.panelSchedule.Controls.Add(this.textPassword);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(236, 306);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(317, 306);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(404, 340);
            this.Controls.Add(this.chkEnableSchedule);
            this.Controls.Add(this.panelSchedule);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTaskScheduler";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cube Build Schedule";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
