/*
 * The control keeps its own enabled flag and text colour, hiding the base Enabled and ForeColor,
 * and the shown code never changes the base Enabled. Setting the flag updates tab order and forces
 * a repaint. The focus, key and mouse overrides drop input while the flag is false. OnPaint swaps
 * the base text colour before normal drawing and then outlines a box on top.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace OlapControls
{
    public class ExtendedCheckBox : CheckBox
    {
        private IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
                 components.Dispose();

            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserControl1
            // 
            this.Name = "UserControl1";
            this.ResumeLayout( false );
        }

        private Color _disabledCheckRectangleColor = Color.FromArgb(190, 190, 190);
        public Color DisabledCheckRectangleColor { get { return _disabledCheckRectangleColor; } set { _disabledCheckRectangleColor = value; } }
        private Color _disabledCheckRectangleFillColor = Color.White;
        public Color DisabledCheckRectangleFillColor { get { return _disabledCheckRectangleFillColor; } set { _disabledCheckRectangleFillColor = value; } }
        /// <summary>
        /// Holds the caller's colour so OnPaint can restore it after a disabled paint has
        /// overwritten base.ForeColor.
        /// </summary>
        private Color _foreColor = Color.Black;
        public new Color ForeColor
        {
            set
            {
                _foreColor = value;
                base.ForeColor = _foreColor;
            }
            get
            {
                return _foreColor;
            }
        }
        private bool _enabled = true;
        public new Boolean Enabled
        {
            set
            {
                _enabled = value;
                // TabStop follows the flag so a disabled box is skipped when tabbing.
                TabStop = _enabled;
                // No base state changes here, so a repaint is needed to show the new look.
                Invalidate();
            }
            get
            {
                return _enabled;
            }
            
        }

        public ExtendedCheckBox()
        {
            InitializeComponent();
        }
        
        protected override void OnGotFocus(EventArgs e)
        {
            if (!_enabled)
                return;
            else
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

        /// <summary>
        /// While disabled, the base handling of the press is skipped entirely.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            if (!_enabled)
                return;
            else
                base.OnMouseDown(mevent);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // The base colour is set on every paint, so switching back to enabled restores the
            // stored colour.
            if (!_enabled)
                base.ForeColor = _disabledCheckRectangleColor;
            else
            {
                base.ForeColor = _foreColor;
            }

            base.OnPaint(pevent);

            if (!Enabled)
            {
                int rectangleX = 0;
                int rectangleY = 3;
                int rectangleWidth = 10;
                int rectangleHeight = 10;

                // Centres the box vertically: a height of 24 gives 12 - 5 = 7.
                rectangleY = (this.Height / 2) - (rectangleHeight / 2);

                // Drawn after base painting so the grey outline lies over the normal glyph at the
                // left edge.
                using (Pen pen = new Pen(_disabledCheckRectangleColor))
                    pevent.Graphics.DrawRectangle(pen, rectangleX, rectangleY, rectangleWidth, rectangleHeight);
            }
        }
    }


}
