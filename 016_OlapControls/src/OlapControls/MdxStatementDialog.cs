/*
 * Shows the MDX statement of a report (read-only, selectable, copyable) with a Close button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
    /// <summary>
    /// Callers create it, pass the statement to SetMdx and show it modally.
    /// </summary>
    public class MdxStatementDialog : Form
    {
        private readonly TextBox textBoxMdx = new TextBox();
        private readonly Button buttonClose = new Button();

        public MdxStatementDialog()
        {
            Text = "MDX Statement";
            ClientSize = new Size(560, 360);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            textBoxMdx.Multiline = true;
            textBoxMdx.ReadOnly = true;
            textBoxMdx.ScrollBars = ScrollBars.Both;
            textBoxMdx.WordWrap = false;
            // A monospace font without word wrap keeps the statement's indentation and line
            // layout. Both scroll bars are needed to reach long lines.
            textBoxMdx.Font = new Font(FontFamily.GenericMonospace, 9F);
            textBoxMdx.Bounds = new Rectangle(8, 8, 544, 310);
            textBoxMdx.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            buttonClose.Text = "Close";
            // Close is both the accept and the cancel button, so Enter, Escape and a click all
            // close the form with OK.
            buttonClose.DialogResult = DialogResult.OK;
            buttonClose.Bounds = new Rectangle(477, 326, 75, 25);
            buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.Add(textBoxMdx);
            Controls.Add(buttonClose);
            AcceptButton = buttonClose;
            CancelButton = buttonClose;
        }

        public void SetMdx(string mdx)
        {
            // Line ends are normalised so the multiline TextBox breaks every line: bare \n and
            // \r\n both become \r\n, and null shows as empty. For example, "a\nb\r\nc" becomes
            // "a\r\nb\r\nc".
            textBoxMdx.Text = (mdx ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n");
            // Puts the caret at the start with nothing selected, so the text does not appear
            // highlighted.
            textBoxMdx.Select(0, 0);
        }
    }
}
