/*
 * A thin separator line: a control of 1 pixel height (horizontal) or width (vertical) that draws
 * one line in Color with DashStyle along its longer side.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OlapControls
{
    public class Line : Control
    {
        private Color _color = Color.LightGray;
        private DashStyle _dashStyle = DashStyle.Solid;

        public Line()
        {
            // UserPaint with AllPaintingInWmPaint leaves all drawing to OnPaint.
            // SupportsTransparentBackColor must be set before the Transparent BackColor below,
            // which WinForms otherwise rejects.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = Color.Transparent;
            Size = new Size(100, 1);
        }

        public Color Color
        {
            get { return _color; }
            // Both setters invalidate, so a change of colour or dash style repaints at once.
            set { _color = value; Invalidate(); }
        }

        public DashStyle DashStyle
        {
            get { return _dashStyle; }
            set { _dashStyle = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(_color))
            {
                pen.DashStyle = _dashStyle;
                // The orientation follows the longer side. A 100x1 control draws horizontally at y
                // = 0, since 1 / 2 is 0 in integer division. A square control also draws
                // horizontally.
                if (Width >= Height)
                    e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
                else
                    e.Graphics.DrawLine(pen, Width / 2, 0, Width / 2, Height);
            }
        }
    }
}
