/*
 * A dialog around one OfficeColorPicker holding the 56 Excel colours, for picking a colour by
 * its palette position.
 */
using System.Drawing;
using System.Windows.Forms;
using OfficePickers.ColorPicker;

namespace BraneTiaUI
{
    public class ExcelColorPickerDialog : Form
    {
        private readonly OfficeColorPicker colorPicker = new OfficeColorPicker();

        public ExcelColorPickerDialog()
        {
            Text = "Colors";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            colorPicker.Location = new Point(8, 8);
            Controls.Add(colorPicker);
            ClientSize = new Size(colorPicker.Width + 16, colorPicker.Height + 48);
            ok.Bounds = new Rectangle(ClientSize.Width - 164, ClientSize.Height - 32, 75, 25);
            cancel.Bounds = new Rectangle(ClientSize.Width - 83, ClientSize.Height - 32, 75, 25);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public OfficeColorPicker ColorPicker { get { return colorPicker; } }
    }
}
