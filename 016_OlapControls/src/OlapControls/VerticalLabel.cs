/*
 * A label whose text is drawn rotated by 90 degrees (reading bottom to top); with AutoSize it
 * takes the size of the turned text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
    public class VerticalLabel : Label
    {
        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            FitSize();
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            FitSize();
        }

        /// <summary>
        /// Measures the text upright and swaps the sides, e.g. text measuring 80 by 15 makes the
        /// label 15 wide and 80 tall.
        /// </summary>
        private void FitSize()
        {
            if (!AutoSize) return;
            Size s = TextRenderer.MeasureText(Text ?? "", Font);
            Size = new Size(s.Height, s.Width);
        }

        /// <summary>
        /// Overridden so that switching AutoSize on resizes at once instead of waiting for the next
        /// text or font change.
        /// </summary>
        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; FitSize(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush back = new SolidBrush(BackColor))
                e.Graphics.FillRectangle(back, ClientRectangle);
            // Moves the origin to the bottom-left corner and turns the axes by -90 degrees so x
            // runs upward; the text rectangle is therefore Height wide and Width tall.
            e.Graphics.TranslateTransform(0, Height);
            e.Graphics.RotateTransform(-90);
            // A disabled label draws in the system grey text colour.
            using (SolidBrush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(Text, Font, brush, new RectangleF(0, 0, Height, Width), sf);
            }
            e.Graphics.ResetTransform();
        }
    }
}
