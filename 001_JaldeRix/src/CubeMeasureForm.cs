/*
 * Edits a CubeMeasure in a DialogLayout dialog: the caller sets DataTable for the field choices
 * and Measure for the values, in either order since FillFields keeps the field text, and OK runs
 * Accept, which refuses an empty name and otherwise copies every control into the measure.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CubeBuilder;

namespace JaldeRix
{
    /// <summary>
    /// Properties of a measure: name, source field, aggregation, format string and data type.
    /// </summary>
    public class CubeMeasureForm : Form
    {
        private CubeMeasure m_measure;
        private DataTable m_dataTable;
        private TextBox textBoxName;
        private ComboBox comboBoxField, comboBoxAggregation, comboBoxFormat, comboBoxDataType;
        private CheckBox checkBoxVisible;

        public CubeMeasureForm()
        {
            DialogLayout.Begin(this, "Measure Properties");
            textBoxName = DialogLayout.Row(this, "Name:", DialogLayout.Text(""));
            comboBoxField = DialogLayout.Row(this, "Field:", new ComboBox());
            // The enum drop-downs start at SUM and DBTYPE_R8, but the Measure setter replaces both
            // with the measure's own values.
            comboBoxAggregation = DialogLayout.Row(this, "Aggregation:", DialogLayout.EnumCombo(typeof(CubeMeasure.eAggregationFunction), CubeMeasure.eAggregationFunction.SUM));
            comboBoxFormat = DialogLayout.Row(this, "Format string:", new ComboBox());
            // Suggested format strings only; the drop-down keeps its editable style, so any typed
            // format is stored unchanged by Accept, and a measure's format that is not in the list
            // still shows as text.
            comboBoxFormat.Items.AddRange(new object[] { "#,##0", "#,##0.0", "#,##0.00", "0", "0.00", "0.0%", "Currency", "Percent", "General Number" });
            comboBoxDataType = DialogLayout.Row(this, "Data type:", DialogLayout.EnumCombo(typeof(CubeMeasure.eDataType), CubeMeasure.eDataType.DBTYPE_R8));
            checkBoxVisible = DialogLayout.Row(this, "", DialogLayout.Check("Visible", true));
            DialogLayout.End(this, Accept);
        }

        public DataTable DataTable
        {
            get { return m_dataTable; }
            set
            {
                m_dataTable = value;
                DialogLayout.FillFields(comboBoxField, value);
            }
        }

        public CubeMeasure Measure
        {
            get { return m_measure; }
            set
            {
                // Needs a non-null measure and must be set before OK, because Accept writes into
                // m_measure.
                m_measure = value;
                textBoxName.Text = value.Name;
                comboBoxField.Text = value.FieldName;
                comboBoxAggregation.SelectedItem = value.AggregationFunction.ToString();
                comboBoxFormat.Text = value.FormatString;
                comboBoxDataType.SelectedItem = value.DataType.ToString();
                checkBoxVisible.Checked = value.Visible;
            }
        }

        private bool Accept()
        {
            if (!DialogLayout.NameIsGiven(textBoxName))
                return false;
            m_measure.Name = textBoxName.Text.Trim();
            m_measure.FieldName = comboBoxField.Text;
            // EnumValue turns the selected name back into the enum value, e.g. "SUM" into
            // eAggregationFunction.SUM.
            m_measure.AggregationFunction = (CubeMeasure.eAggregationFunction)DialogLayout.EnumValue(typeof(CubeMeasure.eAggregationFunction), comboBoxAggregation);
            m_measure.FormatString = comboBoxFormat.Text;
            m_measure.DataType = (CubeMeasure.eDataType)DialogLayout.EnumValue(typeof(CubeMeasure.eDataType), comboBoxDataType);
            m_measure.Visible = checkBoxVisible.Checked;
            return true;
        }
    }
}
