/*
 * Paints a clickable colour swatch for colour pickers, drawn as a rectangle, an ellipse or a
 * recoloured image according to DrawStyle. The mouse handlers at the end of the class set hover
 * and selection state, which choose a highlight colour that OnPaint draws around or behind the
 * swatch. Painting also supports an optional inner ring, a hollow NoFill centre, a hatch for an
 * empty entry and a centred caption. Setting Color shows or hides the control and raises
 * ColorChanged only for a real change. Most other properties just store their value without
 * repainting, so a caller changing them on a visible swatch must call Invalidate itself.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace OlapControls
{
    [Serializable()]
    public class SelectableColor : UserControl
    {
        /// <summary>
        /// Persistent tooltip built by SetToolTip. It is separate from _colorToolTip, which exists
        /// only while the mouse is over the control.
        /// </summary>
        ToolTip _toolTip;
        private bool _drawHatchIfColorEmpty = false;
        private bool _noFill = false;
        private DrawStyle _drawStyle = DrawStyle.Rectangle;

        private Color _color = Color.Aqua;
        /// <summary>
        /// A value of -1 together with DrawHatchIfColorEmpty makes OnPaint use a hatch brush
        /// instead of the colour.
        /// </summary>
        private int _colorindex = 0;
        private bool _hasBorder = true;
        private Color _borderColor = Color.LightGray;
        private string _toolTipText = "";
        private Color _hoverColor = Color.DarkGray;
        private Color _selectionColor = Color.Black;
        private Color _selectedHoverColor = Color.Black;

        private Image _image = null;
        private Color _imageColorToOverride = Color.Gray;
        private Color _innerSelectionColor = Color.White;
        /// <summary>
        /// Thickness of the highlight ring: OnPaint insets the swatch by this many pixels from each
        /// edge.
        /// </summary>
        private int _selectionRectLineWidth = 1;
        private bool _selected = false;
        /// <summary>
        /// Protected so subclasses can read it. OnMouseLeave clears the field directly rather than
        /// through Hover.
        /// </summary>
        protected bool _hover = false;
        private Color _buttonTextColor = Color.Black;
        private string _buttonText = "";
        private ToolTip _colorToolTip = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SelectableColor";
            this.Size = new System.Drawing.Size(77, 62);
            this.Load += new System.EventHandler(this.SelectableColor_Load);
            this.ResumeLayout(false);

        }

        public bool DrawHatchIfColorEmpty {get { return _drawHatchIfColorEmpty; }set { _drawHatchIfColorEmpty = value; }}

        public bool NoFill { get { return _noFill; } set { _noFill = value; } }

        public DrawStyle DrawStyle { get { return _drawStyle; } set { _drawStyle = value; } }
        public Color Color
        {
            get { return _color; }
            set
            {
                // Compared before assignment so ColorChanged fires only when the value actually
                // differs. Visibility is still refreshed on every set.
                bool colorChanged = _color != value;
                _color = value;
                // Color.Empty hides the swatch entirely. Any other colour, including one equal to
                // the current value, makes it visible again.
                if (_color == Color.Empty)
                {
                    this.Visible = false;
                }
                else
                {
                    this.Visible = true;
                }
                if (colorChanged)
                {
                    // Copies the delegate to a local so that a handler removed between the null
                    // check and the call cannot cause a NullReferenceException.
                    EventHandler<ColorPickerEventArgs> handler = ColorChanged;
                    if (handler != null)
                    {
                        var args = new ColorPickerEventArgs();
                        args.Color = _color;
                        handler(this, args);
                    }
                }
            }
        }

        public int ColorIndex { get { return _colorindex; } set { _colorindex = value; } }
        public bool HasBorder { get { return _hasBorder; } set { _hasBorder = value; } }

        public Color BorderColor { set { _borderColor = value; } }

        /// <summary>
        /// Must be called after ToolTipText changes for the persistent tooltip to follow it. Each
        /// call with text clears the previous tooltip's entries and builds a new ToolTip. With
        /// empty text it only clears the old one.
        /// </summary>
        public void SetToolTip()
        {
            if (!string.IsNullOrEmpty(_toolTipText))
            {
                if (_toolTip != null) { _toolTip.RemoveAll(); _toolTip.Dispose(); }
                _toolTip = new ToolTip();
                _toolTip.SetToolTip(this, _toolTipText);
            }
            else
            {
                if (_toolTip != null) { _toolTip.RemoveAll(); }
            }
        }

        public string ToolTipText { get { return _toolTipText; } set { _toolTipText = value; } }
        public Color HoverColor { get { return _hoverColor; } set { _hoverColor = value; } }
        public Color SelectionColor { get { return _selectionColor; } set { _selectionColor = value; } }
        public Color SelectedHoverColor { get { return _selectedHoverColor; } set { _selectedHoverColor = value; } }
        public Image Image { get { return _image; } set { _image = value; } }
        public Color ImageColorToOverride { get { return _imageColorToOverride; } set { _imageColorToOverride = value; } }


        public event EventHandler<ColorPickerEventArgs> ColorChanged;

        public Color InnerSelectionColor { get { return _innerSelectionColor; } set { _innerSelectionColor = value; } }

        public int SelectionRectLineWidth { get { return _selectionRectLineWidth; } set { _selectionRectLineWidth = value; } }
        public bool Selected { get { return _selected; } set { _selected = value;  } }
        public bool Hover { get { return _hover; } set { _hover = value;} }
        private System.ComponentModel.IContainer components = null;

        public SelectableColor()
        {
            InitializeComponent();
            // Setting BackColor to Color.Empty makes the control report its parent's background
            // colour. NoFill centres and the hatch background therefore match whatever the swatch
            // sits on.
            this.BackColor = Color.Empty;
        }

        public Color ButtonTextColor { get { return _buttonTextColor; } set { _buttonTextColor = value; } }
        public string ButtonText { get { return _buttonText; } set { _buttonText = value; } }

        /// <summary>
        /// Returns a new bitmap copied from image, with every pixel equal to odlColor replaced by
        /// newColor; the source image is left unchanged. It visits each pixel through GetPixel and
        /// SetPixel, so a 16 × 16 image costs 256 reads, and OnPaint calls it on every repaint.
        /// </summary>
        private Bitmap GetColoredBitmap(Image image, Color odlColor, Color newColor)
        {
            Bitmap bmp = new Bitmap(image);
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                {
                    if (bmp.GetPixel(x, y) == odlColor)
                    {
                        bmp.SetPixel(x, y, newColor);
                    }
                }
            return bmp;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Picks the highlight colour. Selected without hover uses SelectionColor, selected
            // with hover uses SelectedHoverColor, and hover alone uses HoverColor. Neither leaves
            // Color.Empty, which means no highlight is drawn.
            Color selcetedColor = Color.Empty;
            if (this.Selected && !this.Hover) { selcetedColor = this.SelectionColor; }
            if (this.Selected && this.Hover) { selcetedColor = this.SelectedHoverColor; }
            if (!this.Selected && this.Hover) { selcetedColor = this.HoverColor; }
            Brush brush = new SolidBrush(_color);
            // The hatch marks an entry with no colour: 60 percent black dots over the control's
            // background colour, so the swatch area stays visible.
            if (_colorindex == -1 && DrawHatchIfColorEmpty)
            {
                var hatchbrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent60, Color.Black, this.BackColor);
                brush.Dispose();
                brush = hatchbrush;
            }
            // Extra inset used by NoFill, so a coloured ring about this wide stays visible around
            // the cleared centre.
            int standardBorderGap = 2;
            int borderGap = this.SelectionRectLineWidth;
            // Image style ignores the brush, border and NoFill settings. The recoloured image is
            // drawn at (1, 1), and the highlight is a one-pixel outline along the client edge.
            if (_drawStyle == OlapControls.DrawStyle.Image)
            {

                if (_image != null)
                {
                    Bitmap bitmap = this.GetColoredBitmap(_image, _imageColorToOverride, _color);
                    e.Graphics.DrawImage(bitmap, 1, 1);
                    bitmap.Dispose();
                }
                if (selcetedColor != Color.Empty)
                {
                    using (Pen outlinePen = new Pen(selcetedColor)) e.Graphics.DrawRectangle(outlinePen, 0, 0, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
                }
                brush.Dispose();
            }
            else
            {
                if (selcetedColor != Color.Empty)
                {
                    // Rectangle styles paint the whole client area in the highlight colour first.
                    // The swatch drawn afterwards covers all but an outer ring borderGap pixels
                    // wide.
                    if (_drawStyle == OlapControls.DrawStyle.Rectangle || this.DrawStyle == OlapControls.DrawStyle.EllipseWithRectagleSelection)
                    {
                        using (Brush fillBrush = new SolidBrush(selcetedColor)) e.Graphics.FillRectangle(fillBrush,
                        0, 0,
                        this.ClientRectangle.Width, this.ClientRectangle.Height);
                    }
                    
                    // A plain ellipse gets only a thin highlight outline, not a filled background.
                    if (_drawStyle == OlapControls.DrawStyle.Ellipse)
                    {
                        e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        using (Pen outlinePen = new Pen(selcetedColor)) e.Graphics.DrawEllipse(outlinePen,
                        0,0,
                        this.ClientRectangle.Width-1, 
                        this.ClientRectangle.Height-1);

                    }
                    // With an inner selection colour, the rectangle swatch is inset one more
                    // pixel, leaving a one-pixel ring of that colour between highlight and swatch.
                    // Example for a 20 × 20 control with borderGap 1: highlight fills 0–20, inner
                    // colour fills (1, 1, 18, 18) and the swatch fills (2, 2, 16, 16). NoFill then
                    // clears (4, 4, 12, 12), leaving a two-pixel coloured ring.
                    if (_innerSelectionColor != Color.Empty)
                    {
                        if (_drawStyle == OlapControls.DrawStyle.Rectangle)
                        {
                            using (Brush fillBrush = new SolidBrush(_innerSelectionColor)) e.Graphics.FillRectangle(fillBrush,
                            borderGap, borderGap,
                            this.ClientRectangle.Width - borderGap * 2,
                            this.ClientRectangle.Height - borderGap * 2);
                        }
                        if (_drawStyle == OlapControls.DrawStyle.Rectangle)
                        {
                            e.Graphics.FillRectangle(brush, borderGap + 1, borderGap + 1,
                            this.ClientRectangle.Width - borderGap * 2 - 2,
                            this.ClientRectangle.Height - borderGap * 2 - 2);

                            if (NoFill)
                            {
                                using (Brush backBrush = new SolidBrush(this.BackColor)) e.Graphics.FillRectangle(backBrush, borderGap + 1 + standardBorderGap, borderGap + 1 + standardBorderGap,
                                this.ClientRectangle.Width - borderGap * 2 - 2 - standardBorderGap*2,
                                this.ClientRectangle.Height - borderGap * 2 - 2 - standardBorderGap*2);
                            }
                        }
                        else if (this.DrawStyle == OlapControls.DrawStyle.EllipseWithRectagleSelection)
                        {

                            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            // The ellipse swatch sits on the highlight square, so the square's
                            // corners show the highlight colour around it. NoFill here leaves only
                            // a one-pixel coloured edge.
                            e.Graphics.FillEllipse(brush, borderGap, borderGap,
                            this.ClientRectangle.Width - borderGap * 2-1,
                            this.ClientRectangle.Height - borderGap * 2-1);

                            if (NoFill)
                            {
                                using (Brush backBrush = new SolidBrush(this.BackColor)) e.Graphics.FillEllipse(backBrush, borderGap +1, borderGap + 1,
                                this.ClientRectangle.Width - borderGap * 2-1 - 1,
                                this.ClientRectangle.Height - borderGap * 2-1 - 1);
                            }
                        }
                        else if (this.DrawStyle == OlapControls.DrawStyle.Ellipse)
                        {
                            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            // Inset one pixel more than the outline drawn above, so the swatch
                            // does not cover it. NoFill leaves a ring about two pixels wide.
                            e.Graphics.FillEllipse(brush, borderGap +1, borderGap+1,
                            this.ClientRectangle.Width - borderGap * 2 - 3,
                            this.ClientRectangle.Height - borderGap * 2 - 3);

                            if (NoFill)
                            {
                                using (Brush backBrush = new SolidBrush(this.BackColor)) e.Graphics.FillEllipse(backBrush, borderGap + 3, borderGap +3,
                                this.ClientRectangle.Width - borderGap * 2 - 3-4,
                                this.ClientRectangle.Height - borderGap * 2 - 3-4);
                            }

                        }
                    }
                    else
                    {
                        // The swatch fills the area inside the highlight ring directly.
                        e.Graphics.FillRectangle(brush, borderGap, borderGap,
                            this.ClientRectangle.Width - borderGap * 2,
                            this.ClientRectangle.Height - borderGap * 2);
                        if (NoFill)
                        {
                            using (Brush backBrush = new SolidBrush(this.BackColor)) e.Graphics.FillRectangle(backBrush, borderGap + standardBorderGap, borderGap + standardBorderGap,
                                this.ClientRectangle.Width - borderGap * 2 - standardBorderGap*2,
                                this.ClientRectangle.Height - borderGap * 2 - standardBorderGap*2);
                        }
                    }
                }
                else
                {
                    
                    // Unhighlighted rectangles are filled one pixel wider and taller than the
                    // inset area. The border drawn below covers that extra pixel, since
                    // DrawRectangle draws width + 1 pixels.
                    if (_drawStyle == OlapControls.DrawStyle.Rectangle)
                    {
                        e.Graphics.FillRectangle(brush, borderGap, borderGap, this.ClientRectangle.Width - borderGap * 2 + 1,
                       this.ClientRectangle.Height - borderGap * 2 + 1);
                        if (NoFill)
                        {
                            using (Brush backBrush = new SolidBrush(this.BackColor)) e.Graphics.FillRectangle(backBrush, borderGap + standardBorderGap + 1, borderGap + standardBorderGap + 1, this.ClientRectangle.Width - borderGap * 2 - standardBorderGap * 2 - 1,
                           this.ClientRectangle.Height - borderGap * 2 - standardBorderGap * 2 - 1);
                        }
                    }
                    else if (this.DrawStyle == OlapControls.DrawStyle.Ellipse 
                        || this.DrawStyle == OlapControls.DrawStyle.EllipseWithRectagleSelection)
                    {
                        e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        e.Graphics.FillEllipse(brush, borderGap, borderGap, this.ClientRectangle.Width - borderGap * 2-1,
                       this.ClientRectangle.Height - borderGap * 2-1);
                        if (NoFill)
                        {
                            using (Brush backBrush = new SolidBrush(this.BackColor)) e.Graphics.FillEllipse(backBrush, borderGap + standardBorderGap, borderGap + standardBorderGap, this.ClientRectangle.Width - borderGap * 2-1 - standardBorderGap*2,
                           this.ClientRectangle.Height - borderGap * 2-1 - standardBorderGap*2);
                        }
                    }
                    // The border is drawn only when HasBorder is set and an inner selection colour
                    // exists. Ellipse style gets an antialiased ellipse border instead of a
                    // rectangle.
                    if (_hasBorder && _innerSelectionColor != Color.Empty && _drawStyle != OlapControls.DrawStyle.Ellipse)
                    {
                        using (Pen borderPen = new Pen(_borderColor, 1)) e.Graphics.DrawRectangle(borderPen, borderGap, borderGap, this.ClientRectangle.Width - borderGap * 2,
                        this.ClientRectangle.Height - borderGap * 2);
                    }

                    if (_hasBorder && _innerSelectionColor != Color.Empty && _drawStyle == OlapControls.DrawStyle.Ellipse)
                    {
                        e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        using (Pen borderPen = new Pen(_borderColor, 1)) e.Graphics.DrawEllipse(borderPen, borderGap, borderGap,
                        this.ClientRectangle.Width - borderGap * 2 - 1,
                        this.ClientRectangle.Height - borderGap * 2 - 1);
                    }

                }

                // The caption is centred over the area right of and below the inset. Example:
                // width 40 and borderGap 1 give x = 1 + 39 / 2 - w / 2 = 20 - w / 2, with integer
                // division on the first half. y is shifted down by one extra pixel.
                if (!string.IsNullOrEmpty(_buttonText))
                {
                    SizeF textSize = e.Graphics.MeasureString(_buttonText, this.Font);
                    float x = borderGap + (this.ClientRectangle.Width - borderGap) / 2 - textSize.Width / 2;
                    float y = borderGap + (this.ClientRectangle.Height - borderGap) / 2 - textSize.Height / 2+1;
                    
                    // A selected swatch with a caption is painted over with a WhiteSmoke box one
                    // pixel inside the edge, hiding the colour and highlight. Its text turns from
                    // DimGray to black.
                    if (this.Selected)
                    {
                        e.Graphics.FillRectangle(Brushes.WhiteSmoke,
                        1, 1,
                        this.ClientRectangle.Width - 2,
                        this.ClientRectangle.Height - 2);
                        e.Graphics.DrawString(_buttonText, this.Font, Brushes.Black, x, y);
                    }
                    else
                    {
                        e.Graphics.DrawString(_buttonText, this.Font, Brushes.DimGray, x, y);
                    }
                }
                brush.Dispose();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            this.Hover = true;

            // The hover tooltip is created only if none is showing. It appears five pixels right
            // of and below the cursor and lives until OnMouseLeave disposes it. Mono's ToolTip.Show
            // casts the top-level control to Form, so a swatch in a drop-down's popup shows none.
            if (!string.IsNullOrEmpty(this.ToolTipText) && this.TopLevelControl is Form)
            {
                if (_colorToolTip == null)
                {
                    _colorToolTip = new ToolTip();
                    Point p = this.PointToClient(Cursor.Position);
                    _colorToolTip.Show(this.ToolTipText, this, new Point(p.X + 5, p.Y + 5));
                }
            }
            base.OnMouseEnter(e);
            // Repaints so the hover highlight appears; the Hover setter itself does not
            // invalidate.
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this._hover = false;
            base.OnMouseLeave(e);
            this.Invalidate();
            // Disposed and set to null so the next mouse enter builds a fresh tooltip instead of
            // finding a stale one.
            if (_colorToolTip != null)
            {
                _colorToolTip.Hide(this);
                _colorToolTip.RemoveAll();
                _colorToolTip.Dispose();
                _colorToolTip = null;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // WinForms raises Click before MouseClick, so this repaint shows the selection that
            // OnClick has just set.
            this.Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Clearing Hover makes the swatch paint with SelectionColor rather than
            // SelectedHoverColor until the mouse leaves and re-enters. Nothing in this control
            // ever sets Selected back to false, so deselection is up to the owner.
            this.Selected = true;
            this.Hover = false;
        }

        private void SelectableColor_Load(object sender, EventArgs e)
        {
            // Double buffering is switched on at Load, so the layered fills in OnPaint are
            // composed off screen instead of flickering.
            this.DoubleBuffered = true;
        }
        
    }
}
