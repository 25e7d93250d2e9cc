/*
 * A WinForms label that paints a horizontal two-tone divider line in the space beside its text,
 * underneath the text itself. OnPaint calls PlaceLine, which measures the text, asks
 * GetHorizontalAlignment which side the line should fill, picks a vertical position from
 * TextAlign, and draws through Draw3DLine. Centered text gets two segments, one on each side. Gap
 * sets the spacing between text and line and can be set in the designer.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.ComponentModel;

namespace OlapControls
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(LabelWithDivider))]
    public class LabelWithDivider : Label
    {
        private int m_gap;
        [DefaultValue(0)]
        [Category("Appearance")]
        [Description("Gap between text and divider line.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int Gap
        {
            get {
                return m_gap;
            }
            set {
                m_gap = value;
                // Repaints at once so the line moves to the new gap.
                this.Invalidate();
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // The line is drawn first so base.OnPaint paints the text over it.
            PlaceLine(e.Graphics);
            base.OnPaint(e);
        }

        protected void PlaceLine(Graphics g)
        {
            // Example with Width 200, text 60 wide and Gap 4: Left draws 64 to 200, Right draws 0
            // to 136, and Center draws 0 to 66 here and 134 to 200 in the second segment.
            SizeF size = g.MeasureString(this.Text, this.Font);
            int x1 = 0; int x2 = this.Width;
            switch (GetHorizontalAlignment())
            {
                case HorizontalAlignment.Left:
                    x1 = (int)size.Width + m_gap;
                    break;
                case HorizontalAlignment.Right:
                    x2 = this.Width - (int)size.Width - m_gap;
                    break;
                case HorizontalAlignment.Center:
                    // Center draws only the left segment here; the right one is added after the
                    // vertical position is set.
                    x2 = (this.Width - (int)size.Width) / 2 - m_gap;
                    break;
                default:
                    break;
            }

            // For One line only  
            int y = (int)size.Height / 2;
            // Top alignments keep half the text height; bottom alignments sit half the text height
            // above the bottom edge, pulled up 2 more pixels.
            if (this.TextAlign == System.Drawing.ContentAlignment.BottomCenter ||
                this.TextAlign == System.Drawing.ContentAlignment.BottomLeft ||
                this.TextAlign == System.Drawing.ContentAlignment.BottomRight)
            {
                y = this.Height - ((int)(size.Height / 2)) - 2;
            } else if (this.TextAlign == System.Drawing.ContentAlignment.MiddleCenter ||
                this.TextAlign == System.Drawing.ContentAlignment.MiddleLeft ||
                this.TextAlign == System.Drawing.ContentAlignment.MiddleRight
                ) {
                y = (this.Height) / 2;
            }
            Draw3DLine(g, x1, y, x2, y);

            // Only the center alignments get the second segment, to the right of the text.
            if (this.TextAlign == System.Drawing.ContentAlignment.TopCenter ||
                this.TextAlign == System.Drawing.ContentAlignment.MiddleCenter ||
                this.TextAlign == System.Drawing.ContentAlignment.BottomCenter)
            {
                x1 = (this.Width + (int)size.Width) / 2 + m_gap;
                x2 = this.Width;
                Draw3DLine(g, x1, y, x2, y);
            }
        }

        protected HorizontalAlignment GetHorizontalAlignment()
        {
            if (this.TextAlign == ContentAlignment.TopLeft ||
                this.TextAlign == ContentAlignment.MiddleLeft ||
                this.TextAlign == ContentAlignment.BottomLeft)
            {
                // With RightToLeft on, text aligned left is shown on the right, so the line goes
                // on the left.
                if (this.RightToLeft == RightToLeft.Yes)
                    return HorizontalAlignment.Right;
                return HorizontalAlignment.Left;
            }
            if (this.TextAlign == ContentAlignment.TopRight ||
                this.TextAlign == ContentAlignment.MiddleRight ||
                this.TextAlign == ContentAlignment.BottomRight)
            {
                if (this.RightToLeft == RightToLeft.Yes)
                    return HorizontalAlignment.Left;
                return HorizontalAlignment.Right;
            }
            return HorizontalAlignment.Center;
        }
        protected void Draw3DLine(Graphics g, int x1, int y1, int x2, int y2)
        {
            // A dark row with a light row one pixel below it gives the line an etched look.
            g.DrawLine(SystemPens.ControlDark, x1, y1, x2, y2);
            g.DrawLine(SystemPens.ControlLightLight, x1, y1 + 1, x2, y2 + 1);
        }
    }
}
