/*
 * The radio-button twin of ExtendedCheckBox: it keeps its own enabled flag and text colour,
 * hiding the base Enabled and ForeColor, drops input while the flag is false and paints a grey
 * circle over the glyph when disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
    public class ExtendedRadioButton : RadioButton
    {
        /// <summary>
        /// Outline of the substitute circle, and also the text colour while disabled.
        /// </summary>
        private Color _disabledCheckRectangleColor = Color.FromArgb(190, 190, 190);
        public Color DisabledCheckRectangleColor { get { return _disabledCheckRectangleColor; } set { _disabledCheckRectangleColor = value; } }

        private Color _disabledCheckRectangleFillColor = Color.White;
        public Color DisabledCheckRectangleFillColor { get { return _disabledCheckRectangleFillColor; } set { _disabledCheckRectangleFillColor = value; } }

        private Color _foreColor = Color.Black;
        /// <summary>
        /// The setter also writes base.ForeColor, but OnPaint overwrites it on every paint, so the
        /// colour shown depends on the enabled flag.
        /// </summary>
        public new Color ForeColor
        {
            get { return _foreColor; }
            set
            {
                _foreColor = value;
                base.ForeColor = _foreColor;
            }
        }

        private bool _enabled = true;
        /// <summary>
        /// Hides Control.Enabled rather than overriding it, so the base control stays enabled and
        /// keeps receiving input, which the overrides below discard. Code that holds the button as
        /// a Control or RadioButton reads and writes the base property. Clearing the flag also
        /// takes the button out of the tab order.
        /// </summary>
        public new bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                TabStop = _enabled;
                Invalidate();
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // While disabled the base focus handling is skipped.
            if (_enabled)
                base.OnGotFocus(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (_enabled)
                base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (_enabled)
                base.OnKeyDown(e);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            if (_enabled)
                base.OnMouseDown(mevent);
        }

        protected override void OnClick(EventArgs e)
        {
            if (_enabled)
                base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // The text colour is chosen on each paint: the stored colour when enabled, the outline
            // grey when disabled.
            base.ForeColor = _enabled ? _foreColor : _disabledCheckRectangleColor;
            base.OnPaint(pevent);
            if (!_enabled)
            {
                // An 11-pixel circle at the left edge, vertically centred; a 24-pixel-tall button
                // gives y = 12 - 5 = 7. It is drawn after the base paint so it covers the glyph.
                int size = 11;
                int y = Height / 2 - size / 2;
                using (SolidBrush fill = new SolidBrush(_disabledCheckRectangleFillColor))
                    pevent.Graphics.FillEllipse(fill, 0, y, size, size);
                using (Pen pen = new Pen(_disabledCheckRectangleColor))
                    pevent.Graphics.DrawEllipse(pen, 0, y, size, size);
            }
        }
    }
}
