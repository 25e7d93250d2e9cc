/*
 * Edits a CubeLevel in a DialogLayout dialog. The caller sets DataTable to offer the query's
 * columns, IsParentChildDimension to allow the root-member choice, and Level to load the object's
 * values. DataTable and Level may come in either order, because FillFields keeps the field text.
 * OK runs Accept, which refuses an empty name and otherwise writes the controls back into the
 * level; Cancel changes nothing. The sort-property drop-down is enabled only while the sort option
 * is SortByProperty.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CubeBuilder;

namespace JaldeRix
{
    /// <summary>
    /// Properties of a level: name, source field, type, sort order, member options and, for a
    /// parent-child dimension, which members are roots.
    /// </summary>
    public class CubeLevelForm : Form
    {
        private CubeLevel m_level;
        private DataTable m_dataTable;
        private bool m_isParentChildDimension;
        private TextBox textBoxName;
        private ComboBox comboBoxField, comboBoxLevelType, comboBoxSortBy, comboBoxSortProperty, comboBoxHideMemberIf, comboBoxRootMemberIf;
        private CheckBox checkBoxKeysUnique, checkBoxNamesUnique, checkBoxVisible;

        public CubeLevelForm()
        {
            DialogLayout.Begin(this, "Level Properties");
            textBoxName = DialogLayout.Row(this, "Name:", DialogLayout.Text(""));
            comboBoxField = DialogLayout.Row(this, "Field:", new ComboBox());
            comboBoxLevelType = DialogLayout.Row(this, "Level type:", DialogLayout.EnumCombo(typeof(CubeLevel.eLevelType), CubeLevel.eLevelType.Regular));
            comboBoxSortBy = DialogLayout.Row(this, "Sort by:", DialogLayout.EnumCombo(typeof(CubeLevel.eSortByOption), CubeLevel.eSortByOption.SortByName));
            comboBoxSortProperty = DialogLayout.Row(this, "Sort property:", new ComboBox());
            comboBoxHideMemberIf = DialogLayout.Row(this, "Hide member if:", DialogLayout.EnumCombo(typeof(CubeLevel.eHideMemberIf), CubeLevel.eHideMemberIf.BLANK_NAME));
            comboBoxRootMemberIf = DialogLayout.Row(this, "Root member if:", DialogLayout.EnumCombo(typeof(CubeLevel.eRootMemberIf), CubeLevel.eRootMemberIf.ROOT_IF_PARENT_IS_BLANK_OR_SELF_OR_MISSING));
            checkBoxKeysUnique = DialogLayout.Row(this, "", DialogLayout.Check("Member keys are unique", false));
            checkBoxNamesUnique = DialogLayout.Row(this, "", DialogLayout.Check("Member names are unique", false));
            checkBoxVisible = DialogLayout.Row(this, "", DialogLayout.Check("Visible", true));
            // Compares against the enum name as text, which works because EnumCombo fills the
            // drop-down with Enum.GetNames; the handler is attached after the initial selection,
            // so the Level setter sets Enabled itself.
            comboBoxSortBy.SelectedIndexChanged += delegate { comboBoxSortProperty.Enabled = (string)comboBoxSortBy.SelectedItem == "SortByProperty"; };
            DialogLayout.End(this, Accept);
        }

        public bool IsParentChildDimension
        {
            get { return m_isParentChildDimension; }
            // Also greys the root-member drop-down when false; Accept ignores that drop-down
            // unless this flag is true, and the level then keeps its current RootMemberIf.
            set { m_isParentChildDimension = value; comboBoxRootMemberIf.Enabled = value; }
        }

        public DataTable DataTable
        {
            get { return m_dataTable; }
            set
            {
                m_dataTable = value;
                // Refills the field choices from the table's columns; a null table leaves the list
                // empty but keeps the field text.
                DialogLayout.FillFields(comboBoxField, value);
            }
        }

        public CubeLevel Level
        {
            get { return m_level; }
            set
            {
                m_level = value;
                textBoxName.Text = value.Name;
                comboBoxField.Text = value.FieldName;
                comboBoxLevelType.SelectedItem = value.LevelType.ToString();
                comboBoxSortBy.SelectedItem = value.SortByOption.ToString();
                // The sort-property choices are the level's own properties, rebuilt on every load
                // so that a previous level's names do not remain.
                comboBoxSortProperty.Items.Clear();
                foreach (CubeProperty property in value.Properties)
                    comboBoxSortProperty.Items.Add(property.Name);
                comboBoxSortProperty.Text = value.SortPropertyName;
                // Set explicitly because assigning SelectedItem above raises SelectedIndexChanged
                // only when the index changes: a level already at the default SortByName would
                // never run the handler, and the drop-down would stay enabled.
                comboBoxSortProperty.Enabled = value.SortByOption == CubeLevel.eSortByOption.SortByProperty;
                comboBoxHideMemberIf.SelectedItem = value.HideMemberIf.ToString();
                comboBoxRootMemberIf.SelectedItem = value.RootMemberIf.ToString();
                checkBoxKeysUnique.Checked = value.MemberKeysAreUnique;
                checkBoxNamesUnique.Checked = value.MemberNamesAreUnique;
                checkBoxVisible.Checked = value.Visible;
            }
        }

        private bool Accept()
        {
            if (!DialogLayout.NameIsGiven(textBoxName))
                return false;
            m_level.Name = textBoxName.Text.Trim();
            // Taken as typed, not checked against the table's columns, since the field drop-down
            // keeps its editable style.
            m_level.FieldName = comboBoxField.Text;
            m_level.LevelType = (CubeLevel.eLevelType)DialogLayout.EnumValue(typeof(CubeLevel.eLevelType), comboBoxLevelType);
            m_level.SortByOption = (CubeLevel.eSortByOption)DialogLayout.EnumValue(typeof(CubeLevel.eSortByOption), comboBoxSortBy);
            // The property name is kept only for SortByProperty; for example, SortByName stores an
            // empty string even if a property name is still shown.
            m_level.SortPropertyName = m_level.SortByOption == CubeLevel.eSortByOption.SortByProperty ? comboBoxSortProperty.Text : "";
            m_level.HideMemberIf = (CubeLevel.eHideMemberIf)DialogLayout.EnumValue(typeof(CubeLevel.eHideMemberIf), comboBoxHideMemberIf);
            if (m_isParentChildDimension)
                m_level.RootMemberIf = (CubeLevel.eRootMemberIf)DialogLayout.EnumValue(typeof(CubeLevel.eRootMemberIf), comboBoxRootMemberIf);
            m_level.MemberKeysAreUnique = checkBoxKeysUnique.Checked;
            m_level.MemberNamesAreUnique = checkBoxNamesUnique.Checked;
            m_level.Visible = checkBoxVisible.Checked;
            return true;
        }
    }
}
