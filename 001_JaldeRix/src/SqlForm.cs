/*
 * Wraps a resizable multi-line text box in a DialogLayout dialog; the SQL property reads and
 * writes the box directly, and OK always closes because no accept check is passed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JaldeRix
{
    /// <summary>
    /// Shows the query's SQL as text for editing; OK hands the text back to the query builder.
    /// </summary>
    public class SqlForm : Form
    {
        private TextBox textBoxSQL;

        public SqlForm()
        {
            DialogLayout.Begin(this, "SQL");
            FormBorderStyle = FormBorderStyle.Sizable;
            textBoxSQL = DialogLayout.Row(this, "", new TextBox(), 300);
            textBoxSQL.Multiline = true;
            textBoxSQL.ScrollBars = ScrollBars.Both;
            textBoxSQL.AcceptsReturn = true;
            textBoxSQL.Font = new Font(FontFamily.GenericMonospace, 9F);
            // Overrides the Row placement so the box also spans the label column; widening the
            // client area to 524 then moves the right-anchored buttons, so Cancel ends at 512, in
            // line with the box.
            textBoxSQL.SetBounds(12, 12, 500, 290);
            DialogLayout.End(this, null);
            ClientSize = new Size(524, ClientSize.Height);
            textBoxSQL.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        public string SQL
        {
            get { return textBoxSQL.Text; }
            set { textBoxSQL.Text = value; }
        }
    }
}
