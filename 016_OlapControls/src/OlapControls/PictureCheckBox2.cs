/*
 * A check box painted as an image button (the twin of PictureRadioButton for check boxes): the
 * image centred or stretched per SizeMode, a frame of FrameColor/FrameWidth around it while
 * checked, and a grey image while disabled. ID and EventBound are free tags for the owner;
 * MouseHoverMap recolours the image while the mouse is over it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace OlapControls
{
    public class PictureCheckBox2 : CheckBox
    {
        private Color _frameColor = Color.Black;
        private int _frameWidth = 1;
        private ulong _id;
        private bool _eventBound;
        private ColorMap[] _mouseHoverMap = new ColorMap[0];
        private PictureBoxSizeMode _sizeMode = PictureBoxSizeMode.CenterImage;
        private bool _hover;

        public Color FrameColor { get { return _frameColor; } set { _frameColor = value; Invalidate(); } }
        public int FrameWidth { get { return _frameWidth; } set { _frameWidth = value; Invalidate(); } }
        public ulong ID { get { return _id; } set { _id = value; } }
        public bool EventBound { get { return _eventBound; } set { _eventBound = value; } }
        public ColorMap[] MouseHoverMap { get { return _mouseHoverMap; } set { _mouseHoverMap = value; } }
        public PictureBoxSizeMode SizeMode { get { return _sizeMode; } set { _sizeMode = value; Invalidate(); } }

        protected override void OnMouseEnter(EventArgs eventargs)
        {
            _hover = true;
            Invalidate();
            base.OnMouseEnter(eventargs);
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            _hover = false;
            Invalidate();
            base.OnMouseLeave(eventargs);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            using (SolidBrush back = new SolidBrush(BackColor))
                g.FillRectangle(back, ClientRectangle);
            if (Image != null)
            {
                Rectangle r = _sizeMode == PictureBoxSizeMode.StretchImage || _sizeMode == PictureBoxSizeMode.Zoom
                    ? ClientRectangle
                    : new Rectangle((Width - Image.Width) / 2, (Height - Image.Height) / 2, Image.Width, Image.Height);
                if (!Enabled)
                    ControlPaint.DrawImageDisabled(g, Image, r.X, r.Y, BackColor);
                else if (_hover && _mouseHoverMap != null && _mouseHoverMap.Length > 0)
                {
                    using (ImageAttributes attributes = new ImageAttributes())
                    {
                        attributes.SetRemapTable(_mouseHoverMap);
                        g.DrawImage(Image, r, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, attributes);
                    }
                }
                else
                    g.DrawImage(Image, r);
            }
            if (CheckState != CheckState.Unchecked)
            {
                using (Pen pen = new Pen(_frameColor, _frameWidth))
                {
                    if (CheckState == CheckState.Indeterminate) pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    g.DrawRectangle(pen, 0, 0, Width - _frameWidth, Height - _frameWidth);
                }
            }
        }
    }
}
