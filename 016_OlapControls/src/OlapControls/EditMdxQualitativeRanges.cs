/*
 * Dialog to edit the qualitative ranges of a bullet graph as MDX: one expression per range
 * border, joined into the ranges expression with the list separator ";". Read back on OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.AnalysisServices.AdomdClient;

namespace OlapControls
{
    public class EditMdxQualitativeRanges : Form
    {
        /// <summary>
        /// Number of range-border editors, labels and rows in the dialog; the client height and the
        /// loops in the getter and setter all depend on it.
        /// </summary>
        private const int RangeCount = 5;
        private readonly SyntaxColoringRichEditBoxMDX[] editors = new SyntaxColoringRichEditBoxMDX[RangeCount];
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();

        public EditMdxQualitativeRanges()
        {
            Text = "Qualitative Ranges";
            // With five ranges the client area is 460 x 300. Each row takes 52 pixels, and 40 are
            // left for the button strip.
            ClientSize = new Size(460, 40 + RangeCount * 52);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            for (int i = 0; i < RangeCount; i++)
            {
                Label label = new Label();
                label.Text = "Range " + (i + 1) + ":";
                // Row i has its label at y = 12 + 52i and its 44-pixel editor at y = 8 + 52i,
                // which leaves 8 pixels between editors. Row 0 spans 8..52 and row 4 spans
                // 216..260.
                label.Bounds = new Rectangle(8, 12 + i * 52, 70, 20);
                editors[i] = new SyntaxColoringRichEditBoxMDX();
                editors[i].Multiline = true;
                editors[i].Bounds = new Rectangle(80, 8 + i * 52, 372, 44);
                Controls.Add(label);
                Controls.Add(editors[i]);
            }
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            // Buttons sit 32 pixels above the bottom, at y = 268 with five ranges, below the last
            // editor.
            buttonOK.Bounds = new Rectangle(296, ClientSize.Height - 32, 75, 25);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Bounds = new Rectangle(377, ClientSize.Height - 32, 75, 25);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            // Enter and Escape close the dialog with the DialogResult set on the matching button.
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        public string QualitatiVeRangesMdxExpression
        {
            get
            {
                // Blank editors are skipped. Editors holding "a", "" and "b" give "a;b", and
                // setting that value back puts "b" in the second editor.
                string result = "";
                for (int i = 0; i < RangeCount; i++)
                {
                    string text = editors[i].Text.Trim();
                    if (text.Length == 0) continue;
                    result += (result.Length > 0 ? ";" : "") + text;
                }
                return result;
            }
            set
            {
                // Null becomes an empty string. Parts beyond the fifth are ignored, and editors
                // with no part get an empty string through Text2.
                string[] parts = (value ?? "").Split(';');
                for (int i = 0; i < RangeCount; i++)
                    editors[i].Text2 = i < parts.Length ? parts[i].Trim() : "";
            }
        }

        public AdomdConnection Connection
        {
            // Only the first editor is read back. The setter gives every editor the same
            // connection, so they agree as long as it is set only through here.
            get { return editors[0].Connection; }
            set { foreach (SyntaxColoringRichEditBoxMDX e in editors) e.Connection = value; }
        }

        public string CubeName
        {
            // Read from the first editor only; the setter writes the same cube name to all of
            // them.
            get { return editors[0].CubeName; }
            set { foreach (SyntaxColoringRichEditBoxMDX e in editors) e.CubeName = value; }
        }
    }
}
