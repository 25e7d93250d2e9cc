/*
 * Preview of cell borders for FormatBordersDialog: a 2 x 2 table with sample text. Each border
 * part (top, inner horizontal, bottom, left, inner vertical, right) is drawn with the pen of
 * PenStyles[part] when that part is set. A click near a part raises BorderPartClicked with it.
 * Inner parts are shown and clickable only while ShowInnerBordersHorizontal/Vertical are set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
    public class FormatBorderControl : UserControl
    {
        /// <summary>
        /// Carries the clicked part in the field BorderParet.
        /// </summary>
        public class BorderFormatEventArgs : EventArgs
        {
            public FormatBordersDialog.BorderPart BorderParet;

            public BorderFormatEventArgs(FormatBordersDialog.BorderPart part)
            {
                BorderParet = part;
            }
        }

        /// <summary>
        /// Blank space around the table on every side. HitDistance is the pixel tolerance of a
        /// click around a border line.
        /// </summary>
        private const int Margin_ = 10;
        private const int HitDistance = 5;
        /// <summary>
        /// One style per BorderPart, indexed by (int)part, hence six entries.
        /// </summary>
        private readonly FormatBordersDialog.BorderStyle[] _penStyles = new FormatBordersDialog.BorderStyle[6];
        private bool _showInnerBordersHorizontal = true;
        private bool _showInnerBordersVertical = true;

        public event EventHandler<BorderFormatEventArgs> BorderPartClicked;

        public FormatBorderControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
        }

        /// <summary>
        /// Returns the live array, so callers fill or change entries in place. Nothing here
        /// repaints on such a change, so callers repaint the control themselves.
        /// </summary>
        public FormatBordersDialog.BorderStyle[] PenStyles { get { return _penStyles; } }

        public bool ShowInnerBordersHorizontal
        {
            get { return _showInnerBordersHorizontal; }
            set { _showInnerBordersHorizontal = value; Invalidate(); }
        }

        public bool ShowInnerBordersVertical
        {
            get { return _showInnerBordersVertical; }
            set { _showInnerBordersVertical = value; Invalidate(); }
        }

        private Rectangle Table
        {
            // The extra 1 is subtracted so Right and Bottom, which the lines are drawn on, stay
            // inside the client area. A 200 x 150 control gives (10,10,179,129), with right edge
            // 189 and bottom 139.
            get { return new Rectangle(Margin_, Margin_, Width - 2 * Margin_ - 1, Height - 2 * Margin_ - 1); }
        }

        private void DrawPart(Graphics g, FormatBordersDialog.BorderPart part, int x1, int y1, int x2, int y2)
        {
            FormatBordersDialog.BorderStyle style = _penStyles[(int)part];
            // Nothing is drawn unless the part is Set, has a pen and has a line style other than
            // none.
            if (style.IsSet != FormatBordersDialog.SetType.Set || style.Pen == null
                || style.LineStyle == FormatBordersDialog.XlLineStyle.xlLineStyleNone)
                return;
            if (style.LineStyle == FormatBordersDialog.XlLineStyle.xlDouble)
            {
                // Double lines are two strokes 1 pixel either side of the edge. A horizontal part
                // (y1 == y2) shifts in y and a vertical one in x, so the top at y = 10 is drawn at
                // 9 and 11.
                int dx = y1 == y2 ? 0 : 1, dy = y1 == y2 ? 1 : 0;
                g.DrawLine(style.Pen, x1 - dx, y1 - dy, x2 - dx, y2 - dy);
                g.DrawLine(style.Pen, x1 + dx, y1 + dy, x2 + dx, y2 + dy);
            }
            else
                g.DrawLine(style.Pen, x1, y1, x2, y2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle t = Table;
            // For the 200 x 150 example, midX = 10 + 179 / 2 = 99 and midY = 10 + 129 / 2 = 74.
            int midX = t.Left + t.Width / 2, midY = t.Top + t.Height / 2;
            using (Pen guide = new Pen(Color.LightGray))
            {
                // Light grey guides show the grid even where no border is set. The inner guides
                // follow the same flags as the inner parts.
                g.DrawRectangle(guide, t);
                if (_showInnerBordersHorizontal) g.DrawLine(guide, t.Left, midY, t.Right, midY);
                if (_showInnerBordersVertical) g.DrawLine(guide, midX, t.Top, midX, t.Bottom);
            }
            using (Brush text = new SolidBrush(Color.Gray))
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                // Hiding an inner line merges cells, so one, two or four "Text" samples appear.
                int cols = _showInnerBordersVertical ? 2 : 1, rows = _showInnerBordersHorizontal ? 2 : 1;
                for (int c = 0; c < cols; c++)
                    for (int r = 0; r < rows; r++)
                        g.DrawString("Text", Font, text, new RectangleF(t.Left + c * t.Width / cols, t.Top + r * t.Height / rows, t.Width / cols, t.Height / rows), sf);
            }
            // Styled parts are painted after the guides and text so they cover them.
            DrawPart(g, FormatBordersDialog.BorderPart.Top, t.Left, t.Top, t.Right, t.Top);
            DrawPart(g, FormatBordersDialog.BorderPart.Bottom, t.Left, t.Bottom, t.Right, t.Bottom);
            DrawPart(g, FormatBordersDialog.BorderPart.Left, t.Left, t.Top, t.Left, t.Bottom);
            DrawPart(g, FormatBordersDialog.BorderPart.Right, t.Right, t.Top, t.Right, t.Bottom);
            if (_showInnerBordersHorizontal)
                DrawPart(g, FormatBordersDialog.BorderPart.Horizontal, t.Left, midY, t.Right, midY);
            if (_showInnerBordersVertical)
                DrawPart(g, FormatBordersDialog.BorderPart.Vertical, midX, t.Top, midX, t.Bottom);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Rectangle t = Table;
            int midX = t.Left + t.Width / 2, midY = t.Top + t.Height / 2;
            FormatBordersDialog.BorderPart? part = null;
            // The first match wins: outer borders before inner, Top and Bottom before Left and
            // Right. A corner click gives Top or Bottom, and one at the centre crossing gives
            // Horizontal. The tolerance reaches 5 pixels into the margin. In the example, (50,12)
            // is 2 from the top and gives Top, while (99,40) gives Vertical.
            if (Math.Abs(e.Y - t.Top) <= HitDistance) part = FormatBordersDialog.BorderPart.Top;
            else if (Math.Abs(e.Y - t.Bottom) <= HitDistance) part = FormatBordersDialog.BorderPart.Bottom;
            else if (Math.Abs(e.X - t.Left) <= HitDistance) part = FormatBordersDialog.BorderPart.Left;
            else if (Math.Abs(e.X - t.Right) <= HitDistance) part = FormatBordersDialog.BorderPart.Right;
            else if (_showInnerBordersHorizontal && Math.Abs(e.Y - midY) <= HitDistance) part = FormatBordersDialog.BorderPart.Horizontal;
            else if (_showInnerBordersVertical && Math.Abs(e.X - midX) <= HitDistance) part = FormatBordersDialog.BorderPart.Vertical;
            // A click near no part raises nothing.
            if (part.HasValue && BorderPartClicked != null)
                BorderPartClicked(this, new BorderFormatEventArgs(part.Value));
        }
    }
}
