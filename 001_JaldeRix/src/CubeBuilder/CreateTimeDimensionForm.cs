/*
 * Collects a DateTime column of the given DataTable, a dimension name and a set of time levels.
 * The levels form a flags value whose bit i belongs to item i of the checked list, so LevelTexts
 * must keep the same order as the eTimeLevels bits. New dialogs start with year, quarter and year,
 * month and year, and day checked. Accept requires a date field, at least one level and a name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using JaldeRix;

namespace CubeBuilder
{
    /// <summary>
    /// The time dimension wizard: a date field and the levels (year, half year, quarter, month, week,
    /// day) of the dimension made from it.
    /// </summary>
    public class CreateTimeDimensionForm : Form
    {
        /// <summary>
        /// Each member is its own bit, so any mix of levels can be combined with |.
        /// </summary>
        [Flags]
        public enum eTimeLevels
        {
            tlYear = 1,
            tlHalfYearNameNoYear = 2,
            tlHalfYearAndYearName = 4,
            tlQuarterNameNoYear = 8,
            tlQuarterAndYearName = 16,
            tlMonthNameNoYear = 32,
            tlMonthAndYearName = 64,
            tlWeekNameNoYear = 128,
            tlWeekAndYearName = 256,
            tlDay = 512
        }

        private static readonly string[] LevelTexts = { "Year", "Half year (HY1)", "Half year and year (HY1 2010)",
            "Quarter (Q1)", "Quarter and year (Q1 2010)", "Month (Jan)", "Month and year (Jan 2010)",
            "Week (Week 1)", "Week and year (Week 1 2010)", "Day" };

        private DataTable m_dataTable;
        private bool m_calledFromBIWizard;
        private ComboBox comboBoxDateField;
        private TextBox textBoxName;
        private CheckedListBox checkedListBoxLevels;

        public CreateTimeDimensionForm()
        {
            DialogLayout.Begin(this, "Create Time Dimension");
            comboBoxDateField = DialogLayout.Row(this, "Date field:", new ComboBox());
            comboBoxDateField.DropDownStyle = ComboBoxStyle.DropDownList;
            textBoxName = DialogLayout.Row(this, "Dimension name:", DialogLayout.Text("Time"));
            checkedListBoxLevels = DialogLayout.Row(this, "Levels:", new CheckedListBox(), 160);
            checkedListBoxLevels.CheckOnClick = true;
            checkedListBoxLevels.Items.AddRange(LevelTexts);
            // 1 | 16 | 64 | 512 = 593, which checks items 0, 4, 6 and 9.
            SelectedTimeLevels = eTimeLevels.tlYear | eTimeLevels.tlQuarterAndYearName | eTimeLevels.tlMonthAndYearName | eTimeLevels.tlDay;
            DialogLayout.End(this, Accept);
        }

        public DataTable DataTable
        {
            get { return m_dataTable; }
            set
            {
                m_dataTable = value;
                comboBoxDateField.Items.Clear();
                // Only columns typed exactly as DateTime are offered, and the first one is
                // preselected.
                if (value != null)
                    foreach (DataColumn column in value.Columns)
                        if (column.DataType == typeof(DateTime))
                            comboBoxDateField.Items.Add(column.ColumnName);
                if (comboBoxDateField.Items.Count > 0)
                    comboBoxDateField.SelectedIndex = 0;
            }
        }

        public string DateField
        {
            get { return comboBoxDateField.SelectedItem as string; }
            set { comboBoxDateField.SelectedItem = value; }
        }

        public string TimeDimensionName
        {
            get { return textBoxName.Text.Trim(); }
            set { textBoxName.Text = value; }
        }

        public eTimeLevels SelectedTimeLevels
        {
            get
            {
                // Starts empty; with nothing checked the result is 0, which Accept rejects.
                eTimeLevels levels = 0;
                // Checked item 4 ("Quarter and year") sets bit 1 << 4 = 16, which is
                // tlQuarterAndYearName.
                foreach (int index in checkedListBoxLevels.CheckedIndices)
                    levels |= (eTimeLevels)(1 << index);
                return levels;
            }
            set
            {
                // Bits beyond the ten items are ignored, and items whose bit is clear are
                // unchecked.
                for (int i = 0; i < checkedListBoxLevels.Items.Count; i++)
                    checkedListBoxLevels.SetItemChecked(i, ((int)value & (1 << i)) != 0);
            }
        }

        public bool CalledFromBIWIzard
        {
            get { return m_calledFromBIWizard; }
            set
            {
                // The Back button is added only on the first switch to true.
                if (value && !m_calledFromBIWizard)
                    AddBusinessIntelligenceForm.AddBackButton(this);
                m_calledFromBIWizard = value;
            }
        }

        private bool Accept()
        {
            // A DataTable with no DateTime column leaves the field empty, so the dialog cannot be
            // accepted.
            if (DateField == null)
            {
                MessageBox.Show("Select the date field of the time dimension.", Global.AppName);
                return false;
            }
            if (SelectedTimeLevels == 0)
            {
                MessageBox.Show("Select at least one level.", Global.AppName);
                return false;
            }
            return DialogLayout.NameIsGiven(textBoxName);
        }
    }
}
