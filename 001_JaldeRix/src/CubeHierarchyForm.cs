/*
 * Edits a CubeHierarchy's name and visibility in a DialogLayout dialog: setting Hierachy copies
 * the object into the controls, and only OK's Accept writes them back, so Cancel leaves the object
 * untouched.
 */
using System;
using System.Windows.Forms;
using CubeBuilder;

namespace JaldeRix
{
    /// <summary>
    /// Properties of a hierarchy of a dimension: name and visibility.
    /// </summary>
    public class CubeHierarchyForm : Form
    {
        private CubeHierarchy m_hierachy;
        private TextBox textBoxName;
        private CheckBox checkBoxVisible;

        public CubeHierarchyForm()
        {
            DialogLayout.Begin(this, "Hierarchy Properties");
            textBoxName = DialogLayout.Row(this, "Name:", DialogLayout.Text(""));
            checkBoxVisible = DialogLayout.Row(this, "", DialogLayout.Check("Visible", true));
            DialogLayout.End(this, Accept);
        }

        public CubeHierarchy Hierachy
        {
            get { return m_hierachy; }
            // Must be set with a non-null value before OK is pressed, because Accept writes
            // straight into m_hierachy.
            set
            {
                m_hierachy = value;
                textBoxName.Text = value.Name;
                checkBoxVisible.Checked = value.Visible;
            }
        }

        private bool Accept()
        {
            if (!DialogLayout.NameIsGiven(textBoxName))
                return false;
            // Stored trimmed: " Sales " becomes "Sales".
            m_hierachy.Name = textBoxName.Text.Trim();
            m_hierachy.Visible = checkBoxVisible.Checked;
            return true;
        }
    }
}
