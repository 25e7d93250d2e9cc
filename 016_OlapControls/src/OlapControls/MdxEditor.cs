/*
 * Dialog to edit one MDX expression in the colouring MDX editor box, with the cube's metadata,
 * the report variables and the Excel names for auto-complete. Expression is read back on OK.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.AnalysisServices.AdomdClient;

namespace OlapControls
{
    /// <summary>
    /// Callers set Connection, CubeName, PivotTableVariables and ExcelNames for the editor's
    /// auto-complete, set Expression, show the form modally and read Expression back after OK.
    /// </summary>
    public class MdxEditor : Form
    {
        private readonly SyntaxColoringRichEditBoxMDX editor = new SyntaxColoringRichEditBoxMDX();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();

        public MdxEditor()
        {
            Text = "MDX Expression Editor";
            ClientSize = new Size(520, 300);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            // The editor fills the form above the button row and, anchored on all four sides,
            // grows with it. The buttons stay pinned to the bottom-right corner.
            editor.Bounds = new Rectangle(8, 8, 504, 250);
            editor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            buttonOK.Text = "OK";
            // A DialogResult on a button closes the modal form with that result, so neither button
            // needs a click handler. AcceptButton and CancelButton below make them the form's
            // default and cancel buttons.
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Bounds = new Rectangle(356, 266, 75, 25);
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Bounds = new Rectangle(437, 266, 75, 25);
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.Add(editor);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        public string Expression
        {
            get { return editor.Text; }
            // Null is stored as an empty string. The setter writes the editor's Text2, while the
            // getter reads its Text.
            set { editor.Text2 = value ?? ""; }
        }

        public AdomdConnection Connection
        {
            // This property and the next three pass straight through to the editor box. The form
            // keeps no copy of its own.
            get { return editor.Connection; }
            set { editor.Connection = value; }
        }

        public string CubeName
        {
            get { return editor.CubeName; }
            set { editor.CubeName = value; }
        }

        public PivotTableVariables PivotTableVariables
        {
            get { return editor.PivotTableVariables; }
            set { editor.PivotTableVariables = value; }
        }

        public Dictionary<string, string> ExcelNames
        {
            get { return editor.ExcelNames; }
            set { editor.ExcelNames = value; }
        }
    }
}
