/*
 * Radio button shown as a push button that draws a rectangular frame around itself while checked
 * and shows an image inside that frame. A PictureBox holds the image and its size mode, and is
 * kept laid out inside the client area minus the frame width and a fixed gap. OnPaint renders it
 * into a temporary bitmap and draws that onto the button. Changing the frame width or color
 * rebuilds the pen. Changing the width or the client size re-lays out the picture box. A designer
 * clears AutoSize and Text on newly placed instances.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Security.Permissions;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace OlapControls
{
    /// <summary>
    /// PictureRadioButton.
    /// A radio button that has a picture on its face and which draws its frame in a way not commonly done.
    /// </summary>
    [Designer(typeof(PictureRadioButtonDesigner))]
    public class PictureRadioButton : RadioButton
	{
        /// <summary>
        /// Pixels kept between the control edge and the picture area in addition to the frame
        /// width.
        /// </summary>
        protected const int BorderGap = 5;
        protected PictureBox _pictureBox = new PictureBox();
        protected Pen _framePen = null;
        protected int _frameWidth = 2;
        protected Color _frameColor = Color.Blue;
    
        public PictureRadioButton()
        {
            // Button appearance makes the radio button look like a toggle button rather than a
            // circle with a caption.
            this.Appearance = Appearance.Button;
            AdjustPictureBoxSize();
            CreateFramePen();
        }

        protected void CreateFramePen()
        {
            // The old pen is disposed before it is replaced, so repeated property changes do not
            // accumulate GDI pens.
            if (_framePen != null)
                _framePen.Dispose();

            _framePen = new Pen(_frameColor, (float)_frameWidth);
        }

        [Category("Appearance")]
        [Description("The thickness in which the frame is drawn if the PictureRadioButton is checked.")]
        [DefaultValue(2)]
        public int FrameWidth
        {
            get
            {
                return _frameWidth;
            }

            set
            {
                // Zero is accepted and means no frame: OnPaint draws the frame only when the width
                // is positive.
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Frame Width must be non-negative.");

                _frameWidth = value;
                CreateFramePen();
                AdjustPictureBoxSize();
                this.Invalidate();
            }
        }

        [Category("Appearance")]
        [Description("The color in which the frame is drawn if the PictureRadioButton is checked.")]
        [DefaultValue(typeof(Color), "Blue")]
        public Color FrameColor
        {
            get
            {
                return _frameColor;
            }

            set
            {
                _frameColor = value;
                CreateFramePen();
                this.Invalidate();
            }
        }

        public Image Image
        {
            get
            {
                return _pictureBox.Image;
            }

            set
            {
                _pictureBox.Image = value;
                this.Invalidate();
            }
        }

        [Category("Behavior")]
        [DefaultValue(PictureBoxSizeMode.Normal)]
        [Description("Gets or Sets how this control handles placement and sizing of the image.")]
        public PictureBoxSizeMode SizeMode
        {
            get
            {
                return _pictureBox.SizeMode;
            }

            set
            {
                _pictureBox.SizeMode = value;
                this.Invalidate();
            }
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
	        base.OnClientSizeChanged(e);
            AdjustPictureBoxSize();
        }

        protected void AdjustPictureBoxSize()
        {
            _pictureBox.Location = new Point(_frameWidth + BorderGap, _frameWidth + BorderGap);
            // For a 100x60 client area and a frame width of 2, the picture box is placed at (7,7)
            // with size 86x46.
            _pictureBox.Size = new Size(ClientSize.Width - 2 * (_frameWidth + BorderGap), ClientSize.Height - 2 * (_frameWidth + BorderGap));
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
	        base.OnPaint (pe);

            if (this.Checked && _frameWidth > 0)
            {
                Size sz = this.ClientSize;
                // Places the pen's center line inside the gap: a frame width of 2 gives 5 + 1 - 1
                // = 5.
                int halfFrame = BorderGap + (_frameWidth >> 1) - 1;
                int width = sz.Width - (halfFrame + halfFrame);
                int height = sz.Height - (halfFrame + halfFrame);
                
                // Detects an odd frame width, since halving and doubling drops the low bit. The
                // rectangle is then shrunk by one pixel so the wider pen stays inside the client
                // area.
                if ((_frameWidth >> 1) << 1 != _frameWidth)
                {
                    height--;
                    width--;
                }
                pe.Graphics.DrawRectangle(_framePen, halfFrame, halfFrame, width, height);
            }

            // The image is skipped for TextBeforeImage, and skipped when the picture box has no
            // positive area to render into.
            if (this.TextImageRelation != TextImageRelation.TextBeforeImage && _pictureBox.Width > 0 && _pictureBox.Height > 0)
            {
                // A fresh bitmap is created on each paint and disposed by the using block.
                using (Bitmap tempBitmap = new Bitmap(_pictureBox.Width, _pictureBox.Height))
                {
                    _pictureBox.DrawToBitmap(tempBitmap, _pictureBox.ClientRectangle);
                    pe.Graphics.DrawImage(tempBitmap, _pictureBox.Bounds);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The pen and picture box are created by this control, so it releases them here.
                if (_framePen != null)
                    _framePen.Dispose();
                if (_pictureBox != null)
                    _pictureBox.Dispose();
            }
            base.Dispose (disposing);
        }
	}

    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class PictureRadioButtonDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
        {
            base.InitializeNewComponent(defaultValues);
            // Each property is set only if it exists with the expected type, so new instances
            // start with AutoSize off and an empty caption.
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(Component)["AutoSize"];
            if ((descriptor != null) && (descriptor.PropertyType == typeof(bool)))
            {
                descriptor.SetValue(Component, false);
            }

            PropertyDescriptor descriptor2 = TypeDescriptor.GetProperties(Component)["Text"];
            if ((descriptor2 != null) && (descriptor2.PropertyType == typeof(string)))
            {
                descriptor2.SetValue(Component, string.Empty);
            }
        }
    }
}
