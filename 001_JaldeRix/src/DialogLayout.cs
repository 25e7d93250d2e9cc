/*
 * Builds the designer's property dialogs in code, using the form's Tag as a running vertical
 * position. Begin sets Tag to the top margin. Each Row places its control at that position and
 * moves Tag down by the row height. End puts OK and Cancel below the last row and sizes the form
 * around them, so the calls must go Begin, Rows, End.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace JaldeRix
{
    /// <summary>
    /// Lays out the designer's property dialogs: one labelled control a row, OK and Cancel below.
    /// </summary>
    internal static class DialogLayout
    {
        /// <summary>
        /// Pixel geometry: controls start at x 142 (Margin + LabelWidth) and end at 402, which End
        /// uses to right-align the buttons.
        /// </summary>
        private const int LabelWidth = 130, ControlWidth = 260, RowHeight = 27, Margin = 12;

        /// <summary>Sets up a fixed dialog; the rows start at the top.</summary>
        public static void Begin(Form form, string title)
        {
            form.Text = title;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.Tag = Margin;
        }

        public static T Row<T>(Form form, string label, T control) where T : Control
        {
            return Row(form, label, control, RowHeight);
        }

        public static T Row<T>(Form form, string label, T control, int height) where T : Control
        {
            // Unboxes the position Begin stored; a Row before Begin finds no int in Tag and the
            // cast throws.
            int y = (int)form.Tag;
            if (!string.IsNullOrEmpty(label))
            {
                Label text = new Label();
                text.Text = label;
                text.SetBounds(Margin, y + 3, LabelWidth, 20);
                form.Controls.Add(text);
            }
            // The control is 6 pixels shorter than its row but at least 23 high; the default
            // 27-pixel row gives 23, and a 300-pixel row gives 294.
            control.SetBounds(Margin + LabelWidth, y, ControlWidth, Math.Max(23, height - 6));
            form.Controls.Add(control);
            form.Tag = y + height;
            return control;
        }

        /// <summary>Adds OK and Cancel and sizes the dialog; OK runs accept, which may keep the dialog open.</summary>
        public static void End(Form form, Func<bool> accept)
        {
            // Eight pixels below the last row; e.g. two default rows leave Tag at 66, so the
            // buttons sit at y 74 and the client area is 414 by 109.
            int y = (int)form.Tag + 8;
            int right = Margin + LabelWidth + ControlWidth;
            Button ok = new Button();
            ok.Text = "OK";
            ok.Name = "buttonOK";
            ok.SetBounds(right - 160, y, 75, 23);
            ok.Click += delegate
            {
                // A null accept always closes with OK; an accept returning false leaves the dialog
                // open, since OK has no DialogResult of its own.
                if (accept == null || accept())
                {
                    form.DialogResult = DialogResult.OK;
                    form.Close();
                }
            };
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.Name = "buttonCancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(right - 75, y, 75, 23);
            form.ClientSize = new Size(right + Margin, y + 23 + Margin);
            ok.Anchor = cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            // Enter clicks OK and so still goes through accept; Escape clicks Cancel, whose
            // DialogResult closes the dialog.
            form.AcceptButton = ok;
            form.CancelButton = cancel;
        }

        /// <summary>Offers the query's columns in a field drop-down, keeping its text.</summary>
        public static void FillFields(ComboBox combo, DataTable dataTable)
        {
            // The text is saved before the items are cleared and put back afterwards, so a loaded
            // field survives a refill even when it is not among the columns.
            string field = combo.Text;
            combo.Items.Clear();
            if (dataTable != null)
                foreach (DataColumn column in dataTable.Columns)
                    combo.Items.Add(column.ColumnName);
            combo.Text = field;
        }

        /// <summary>A drop-down of an enum's names, showing the current value.</summary>
        public static ComboBox EnumCombo(Type enumType, object value)
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (string name in Enum.GetNames(enumType))
                combo.Items.Add(name);
            combo.SelectedItem = Enum.GetName(enumType, value);
            return combo;
        }

        public static object EnumValue(Type enumType, ComboBox combo)
        {
            // Needs a selected item: with none, the cast gives null and Enum.Parse throws.
            return Enum.Parse(enumType, (string)combo.SelectedItem);
        }

        public static TextBox Text(string value)
        {
            TextBox textBox = new TextBox();
            textBox.Text = value ?? "";
            return textBox;
        }

        public static CheckBox Check(string text, bool value)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.Text = text;
            checkBox.Checked = value;
            return checkBox;
        }

        /// <summary>Names must not be empty: says so and keeps the dialog open.</summary>
        public static bool NameIsGiven(TextBox name)
        {
            // Whitespace-only text counts as empty; on false the message is shown, focus moves to
            // the box, and the caller's accept returns false to keep the dialog open.
            if (name.Text.Trim().Length > 0)
                return true;
            MessageBox.Show("The name must not be empty!", CubeBuilder.Global.AppName);
            name.Focus();
            return false;
        }
    }
}
