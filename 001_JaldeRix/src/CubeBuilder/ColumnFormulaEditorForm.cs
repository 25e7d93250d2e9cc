/*
 * Edits a CalculatedColumn handed in through its property. The name and formula are shown for
 * editing, the type only for reading, and the DataTable's columns are listed as fields that can be
 * inserted. Only Accept writes the name and formula back to that same object, and only after both
 * of its checks pass.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JaldeRix;

namespace CubeBuilder
{
    /// <summary>
    /// Edits a calculated column: its name and the Excel formula computed for each row; [field]
    /// names a column of the query (double-click a field to insert it).
    /// </summary>
    public class ColumnFormulaEditorForm : Form
    {
        private CalculatedColumn m_calculatedColumn;
        private DataTable m_dataTable;
        private TextBox textBoxName;
        private Label labelType;
        private ListBox listBoxFields;
        private OlapControls.SyntaxColoringRichEditBoxExcel textBoxFormula;

        public ColumnFormulaEditorForm()
        {
            DialogLayout.Begin(this, "Calculated Field");
            textBoxName = DialogLayout.Row(this, "Name:", DialogLayout.Text(""));
            labelType = DialogLayout.Row(this, "Type:", new Label());
            listBoxFields = DialogLayout.Row(this, "Fields:", new ListBox(), 100);
            listBoxFields.DoubleClick += listBoxFields_DoubleClick;
            textBoxFormula = DialogLayout.Row(this, "Formula (=):", new OlapControls.SyntaxColoringRichEditBoxExcel(), 120);
            textBoxFormula.Multiline = true;
            DialogLayout.End(this, Accept);
        }

        public DataTable DataTable
        {
            get { return m_dataTable; }
            set
            {
                // Setting null just empties the field list.
                m_dataTable = value;
                listBoxFields.Items.Clear();
                if (value != null)
                    foreach (DataColumn column in value.Columns)
                        listBoxFields.Items.Add(column.ColumnName);
            }
        }

        public CalculatedColumn CalculatedColumn
        {
            get { return m_calculatedColumn; }
            set
            {
                m_calculatedColumn = value;
                textBoxName.Text = value.FieldName;
                // The type is shown here but cannot be edited.
                labelType.Text = value.FieldType.ToString();
                // A null formula shows as empty text.
                textBoxFormula.Text = value.Formula ?? "";
            }
        }

        private void listBoxFields_DoubleClick(object sender, EventArgs e)
        {
            if (listBoxFields.SelectedItem == null)
                return;
            // Replaces the current selection, or inserts at the caret, with the field in brackets,
            // such as "[Price]".
            textBoxFormula.SelectedText = "[" + listBoxFields.SelectedItem + "]";
            textBoxFormula.Focus();
        }

        private bool Accept()
        {
            if (!DialogLayout.NameIsGiven(textBoxName))
                return false;
            // A formula made only of spaces counts as missing.
            if (textBoxFormula.Text.Trim().Length == 0)
            {
                MessageBox.Show("Enter the formula of the calculated field.", Global.AppName);
                return false;
            }
            // CalculatedColumn must have been set before this runs; both values are stored
            // trimmed.
            m_calculatedColumn.FieldName = textBoxName.Text.Trim();
            // Every leading '=' is stripped, so "=[Price]*[Qty]" is stored as "[Price]*[Qty]".
            m_calculatedColumn.Formula = textBoxFormula.Text.Trim().TrimStart('=');
            return true;
        }
    }
}
