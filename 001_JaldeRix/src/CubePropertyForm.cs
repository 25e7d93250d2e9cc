/*
 * Edits a CubeProperty in a DialogLayout dialog: DataTable fills the field choices, Property loads
 * the values, and OK runs Accept, which refuses an empty name and otherwise writes the name,
 * field, both enum selections and visibility back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CubeBuilder;

namespace JaldeRix
{
    /// <summary>
    /// Properties of a level property: name, source field, its role (regular, key of the member,
    /// parent of a parent-child level) and its OLAP property type.
    /// </summary>
    public class CubePropertyForm : Form
    {
        private CubeProperty m_property;
        private DataTable m_dataTable;
        private TextBox textBoxName;
        private ComboBox comboBoxField, comboBoxPropertyType, comboBoxPropertyType2;
        private CheckBox checkBoxVisible;

        public CubePropertyForm()
        {
            DialogLayout.Begin(this, "Property Properties");
            textBoxName = DialogLayout.Row(this, "Name:", DialogLayout.Text(""));
            comboBoxField = DialogLayout.Row(this, "Field:", new ComboBox());
            // Two separate enum drop-downs: comboBoxPropertyType holds ePropertyType names and
            // comboBoxPropertyType2 holds ePropertyType2 names. Accept reads each back with its
            // own type, so swapping the types there would make Enum.Parse throw on names the other
            // enum lacks.
            comboBoxPropertyType = DialogLayout.Row(this, "Property role:", DialogLayout.EnumCombo(typeof(CubeProperty.ePropertyType), CubeProperty.ePropertyType.Regular));
            comboBoxPropertyType2 = DialogLayout.Row(this, "Property type:", DialogLayout.EnumCombo(typeof(CubeProperty.ePropertyType2), CubeProperty.ePropertyType2.REGULAR));
            checkBoxVisible = DialogLayout.Row(this, "", DialogLayout.Check("Visible", true));
            DialogLayout.End(this, Accept);
        }

        public DataTable DataTable
        {
            get { return m_dataTable; }
            set
            {
                m_dataTable = value;
                // FillFields saves and restores the combo text, so setting DataTable after
                // Property keeps the property's field name.
                DialogLayout.FillFields(comboBoxField, value);
            }
        }

        public CubeProperty Property
        {
            get { return m_property; }
            set
            {
                // Must not be null and must be set before OK, since Accept writes into m_property.
                m_property = value;
                textBoxName.Text = value.Name;
                comboBoxField.Text = value.FieldName;
                comboBoxPropertyType.SelectedItem = value.PropertyType.ToString();
                comboBoxPropertyType2.SelectedItem = value.PropertyType2.ToString();
                checkBoxVisible.Checked = value.Visible;
            }
        }

        private bool Accept()
        {
            if (!DialogLayout.NameIsGiven(textBoxName))
                return false;
            m_property.Name = textBoxName.Text.Trim();
            // The field is taken as typed, so it may name a column the table does not have.
            m_property.FieldName = comboBoxField.Text;
            m_property.PropertyType = (CubeProperty.ePropertyType)DialogLayout.EnumValue(typeof(CubeProperty.ePropertyType), comboBoxPropertyType);
            m_property.PropertyType2 = (CubeProperty.ePropertyType2)DialogLayout.EnumValue(typeof(CubeProperty.ePropertyType2), comboBoxPropertyType2);
            m_property.Visible = checkBoxVisible.Checked;
            return true;
        }
    }
}
