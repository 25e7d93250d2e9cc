/*
 * Proposes and collects the settings of a bin dimension: the numeric field, the dimension name,
 * the bin size and a number format. Setting DataTable lists its numeric columns and selects the
 * first one. That selection runs FieldChanged on those rows, which fills the range label, the name
 * and a bin size that gives about ten bins. Read All Rows raises ExecuteDatasetEvent and measures
 * the table the handler returns instead; Min and Max keep the last range measured.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using JaldeRix;

namespace CubeBuilder
{
    /// <summary>
    /// The bin dimension wizard: groups a numeric field into bins of a given size. The field's range
    /// is read from the preview rows; "Read All Rows" asks the designer for the whole data set.
    /// </summary>
    public class CreateBinDimensionForm : Form
    {
        /// <summary>
        /// The handler fills the table passed by reference, which starts as null.
        /// </summary>
        public delegate void ExecuteDatasetDelegate(ref DataTable dataTable);
        public event ExecuteDatasetDelegate ExecuteDatasetEvent;

        private DataTable m_dataTable;
        private bool m_calledFromBIWizard;
        /// <summary>
        /// The range of the field in the rows last measured.
        /// </summary>
        private double m_min, m_max;
        private ComboBox comboBoxField;
        private TextBox textBoxName, textBoxNumberFormat;
        private Label labelRange;
        private NumericUpDown numericBinSize;

        public CreateBinDimensionForm()
        {
            DialogLayout.Begin(this, "Create Bin Dimension");
            comboBoxField = DialogLayout.Row(this, "Numeric field:", new ComboBox());
            comboBoxField.DropDownStyle = ComboBoxStyle.DropDownList;
            // This always measures the table held in m_dataTable, not one read by Read All Rows.
            comboBoxField.SelectedIndexChanged += delegate { FieldChanged(m_dataTable); };
            textBoxName = DialogLayout.Row(this, "Dimension name:", DialogLayout.Text(""));
            labelRange = DialogLayout.Row(this, "Range:", new Label());
            Button buttonReadAll = DialogLayout.Row(this, "", new Button());
            buttonReadAll.Text = "Read All Rows";
            buttonReadAll.Width = 110;
            buttonReadAll.Click += buttonReadAll_Click;
            numericBinSize = DialogLayout.Row(this, "Bin size:", new NumericUpDown());
            numericBinSize.Minimum = 1;
            // These bounds match what BinSize can return; the setter lifts anything below 1 up to
            // 1.
            numericBinSize.Maximum = int.MaxValue;
            textBoxNumberFormat = DialogLayout.Row(this, "Number format:", DialogLayout.Text("0"));
            DialogLayout.End(this, Accept);
        }

        public DataTable DataTable
        {
            get { return m_dataTable; }
            set
            {
                // Stored before the list changes, because selecting an item below triggers
                // FieldChanged on m_dataTable.
                m_dataTable = value;
                comboBoxField.Items.Clear();
                if (value != null)
                    foreach (DataColumn column in value.Columns)
                        if (column.DataType.IsValueType && column.DataType != typeof(DateTime))
                            comboBoxField.Items.Add(column.ColumnName);
                if (comboBoxField.Items.Count > 0)
                    comboBoxField.SelectedIndex = 0;
            }
        }

        public string BinField
        {
            get { return comboBoxField.SelectedItem as string; }
            set { comboBoxField.SelectedItem = value; }
        }

        public string BinDimensionName
        {
            get { return textBoxName.Text.Trim(); }
            set { textBoxName.Text = value; }
        }

        public int BinSize
        {
            get { return (int)numericBinSize.Value; }
            set { numericBinSize.Value = Math.Max(1, value); }
        }

        public string BinNumberFormat
        {
            get { return textBoxNumberFormat.Text; }
            set { textBoxNumberFormat.Text = value; }
        }

        public double Min
        {
            get { return m_min; }
        }

        public double Max
        {
            get { return m_max; }
        }

        public bool CalledFromBIWIzard
        {
            get { return m_calledFromBIWizard; }
            set
            {
                if (value && !m_calledFromBIWizard)
                    AddBusinessIntelligenceForm.AddBackButton(this);
                m_calledFromBIWizard = value;
            }
        }

        /// <summary>Reads the field's range from the rows and proposes a name and ten bins.</summary>
        private void FieldChanged(DataTable rows)
        {
            string field = BinField;
            // Does nothing when there is no selection, no rows, or a field the rows lack, so the
            // previous range stays.
            if (field == null || rows == null || !rows.Columns.Contains(field))
                return;
            // Overwrites any name typed so far with the field name plus " (bin)".
            textBoxName.Text = field + " (bin)";
            m_min = double.MaxValue;
            m_max = double.MinValue;
            foreach (DataRow row in rows.Rows)
            {
                // Null cells are skipped.
                if (row[field] == DBNull.Value)
                    continue;
                double value = Convert.ToDouble(row[field], CultureInfo.InvariantCulture);
                m_min = Math.Min(m_min, value);
                m_max = Math.Max(m_max, value);
            }
            // If no value was non-null, min is still above max; the range is then set to 0 to 0.
            if (m_min > m_max)
                m_min = m_max = 0;
            labelRange.Text = string.Format("{0} to {1}", m_min, m_max);
            // Aims for ten bins over the range, rounded up. A range of 3 to 98 gives ceil(95 / 10)
            // = 10. A range of zero width gives the minimum of 1, and the result is capped at
            // int.MaxValue.
            BinSize = (int)Math.Min(int.MaxValue, Math.Max(1, Math.Ceiling((m_max - m_min) / 10)));
        }

        private void buttonReadAll_Click(object sender, EventArgs e)
        {
            // Without a handler, the button does nothing.
            if (ExecuteDatasetEvent == null)
                return;
            DataTable allRows = null;
            ExecuteDatasetEvent(ref allRows);
            // A handler that leaves the table null changes nothing, because FieldChanged returns
            // early.
            FieldChanged(allRows);
        }

        private bool Accept()
        {
            if (BinField == null)
            {
                MessageBox.Show("Select the numeric field to bin.", Global.AppName);
                return false;
            }
            return DialogLayout.NameIsGiven(textBoxName);
        }
    }
}
