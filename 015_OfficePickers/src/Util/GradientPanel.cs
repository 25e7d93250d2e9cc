/*
 * Provides a Panel whose background is filled with a linear gradient from StartColor to EndColor
 * in the direction given by GradientMode. It defaults to black to white along the backward
 * diagonal. Each setter calls Refresh so the panel repaints at once, and OnPaintBackground builds
 * the brush anew on every paint.
 */
namespace OfficePickers.Util
{
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.Description("Enables you to group control in a panel with a gradient background.")]
    [System.Drawing.ToolboxBitmap(typeof(GradientPanel), "GradientPanel")]
    public class GradientPanel : System.Windows.Forms.Panel
    {

        private System.Drawing.Color _startColor = System.Drawing.Color.Black;
        private System.Drawing.Color _endColor = System.Drawing.Color.White;
        private System.Drawing.Drawing2D.LinearGradientMode _gradientMode =
        System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;

        [System.ComponentModel.Description("The left/upper color for the gradient panel.")]
        [System.ComponentModel.Category("Appearance")]
        public System.Drawing.Color StartColor
        {
            get { return _startColor; }
            set
            {
                _startColor = value;
                this.Refresh();
            }
        }
        [System.ComponentModel.Description("The right/lower color for the gradient panel.")]
        [System.ComponentModel.Category("Appearance")]
        public System.Drawing.Color EndColor
        {
            get { return _endColor; }
            set
            {
                _endColor = value;
                this.Refresh();
            }
        }
        [System.ComponentModel.Description("The direction of the linear gradient.")]
        [System.ComponentModel.Category("Appearance")]
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode
        {
            get { return _gradientMode; }
            set { _gradientMode = value; this.Refresh(); }
        }

        public GradientPanel()
        {
        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {
            // The gradient is fitted to the whole client area, not to ClipRectangle, so when only
            // part of the panel is repainted, that part still matches the rest of the gradient.
            System.Drawing.Drawing2D.LinearGradientBrush bkBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
                this.ClientRectangle, _startColor, _endColor, _gradientMode);
            pevent.Graphics.FillRectangle(bkBrush, pevent.ClipRectangle);
            // The brush is created on every paint, so it is disposed at once to free its GDI+
            // resources.
            bkBrush.Dispose();
        }




    }
}
