/*
 * A label that paints a two-tone horizontal rule in the space its text leaves free: beside the
 * text, or on both sides when the text is centred. OnPaint draws the rule first and the base label
 * then paints the text over it. The rule's ends come from the measured text width plus Gap, and
 * its height from the vertical part of TextAlign.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    [ToolboxBitmap(typeof(LabelWithDivider))]
    [ToolboxItem(true)]
    internal class LabelWithDivider : Label
    {
        private int m_gap;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(0)]
        [Category("Appearance")]
        [Description("Gap between text and divider line.")]
        public int Gap
        {
            get { return m_gap; }
            set
            {
                m_gap = value;
                // Repaints at once so a new gap is shown without waiting for another paint.
                Invalidate();
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Drawing before base.OnPaint keeps the text on top of the line.
            PlaceLine(e.Graphics);
            base.OnPaint(e);
        }

        protected void PlaceLine(Graphics g)
        {
            SizeF sz = g.MeasureString(this.Text, Font);
            int x1 = 0,
                x2 = Width;
            // With Width 200, text width 60 and Gap 4, centred text gives a left segment from 0 to
            // (200-60)/2-4 = 66.
            switch (GetHorizontalAlignment())
            {
                case HorizontalAlignment.Left:
                    x1 = (int)(sz.Width) + m_gap;
                    break;
                case HorizontalAlignment.Right:
                    x2 = Width - (int)(sz.Width) - m_gap;
                    break;
                case HorizontalAlignment.Center:
                    x2 = (Width - (int)(sz.Width)) / 2 - m_gap;
                    break;
            }
            // Top alignment keeps this default of half the text height.
            int y = (int)(sz.Height) / 2;
            if (TextAlign == ContentAlignment.MiddleLeft
                    || TextAlign == ContentAlignment.MiddleCenter
                    || TextAlign == ContentAlignment.MiddleRight)
                y = Height / 2;
            else if (TextAlign == ContentAlignment.BottomLeft
                    || TextAlign == ContentAlignment.BottomCenter
                    || TextAlign == ContentAlignment.BottomRight)
                y = Height - (int)(sz.Height / 2) - 2;
            Draw3DLine(g, x1, y, x2, y);
            if (TextAlign == ContentAlignment.TopCenter
                || TextAlign == ContentAlignment.MiddleCenter
                || TextAlign == ContentAlignment.BottomCenter)
            {
                // The matching right segment starts at (200+60)/2+4 = 134 and runs to the edge.
                x1 = (Width + (int)(sz.Width)) / 2 + m_gap;
                x2 = Width;
                Draw3DLine(g, x1, y, x2, y);
            }
        }

        protected HorizontalAlignment GetHorizontalAlignment()
        {
            if (TextAlign == ContentAlignment.TopLeft
                || TextAlign == ContentAlignment.MiddleLeft
                || TextAlign == ContentAlignment.BottomLeft)
            {
                // Under right-to-left layout, left-aligned text sits on the right, so the line
                // goes on the left.
                return (RightToLeft == RightToLeft.Yes)
                    ? HorizontalAlignment.Right
                    : HorizontalAlignment.Left;
            }
            else if (TextAlign == ContentAlignment.TopRight
                || TextAlign == ContentAlignment.MiddleRight
                || TextAlign == ContentAlignment.BottomRight)
            {
                return (RightToLeft == RightToLeft.Yes)
                    ? HorizontalAlignment.Left
                    : HorizontalAlignment.Right;
            }
            else
                return HorizontalAlignment.Center;
        }

        protected void Draw3DLine(Graphics g, int x1, int y1, int x2, int y2)
        {
            g.DrawLine(SystemPens.ControlDark, x1, y1, x2, y2);
            // A light line one pixel below the dark one gives the etched 3D look.
            g.DrawLine(SystemPens.ControlLightLight, x1, y1 + 1, x2, y2 + 1);
        }

    }
}
