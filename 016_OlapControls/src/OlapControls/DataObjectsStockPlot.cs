/*
 * Draws a small glyph: a horizontal centre line across the middle and a vertical line near the
 * left edge, each in its own colour. Changing either colour invalidates the control so that it
 * repaints.
 */
#region Using directives

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace OlapControls
{
    public partial class DataObjectsStockPlot : UserControl
    {
        #region Properties

        /// <summary>
        /// Colour of the vertical line; Color.Empty suppresses that line.
        /// </summary>
        private Color _line = Color.Black;

        public Color Line
        {
            get { return _line; }
            set
            {
                _line = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Colour of the horizontal centre line; Color.Empty suppresses it.
        /// </summary>
        private Color _center = Color.Black;

        public Color Center
        {
            get { return _center; }
            set
            {
                _center = value;
                this.Invalidate();
            }
        }

        #endregion

        /************************************************************************/
        /* Methods                                                              */
        /************************************************************************/

        #region Constructor

        public DataObjectsStockPlot()
        {
            InitializeComponent();
        }

        #endregion

        #region Over-Riden Methods //


        /// <summary>
        /// Both lines are drawn 2 pixels wide, inside ClientSize minus one. At the default size of
        /// 12 by 31, the centre line runs from x 0 to 11 at y 15, and the vertical line runs at x 1
        /// from y 0 to 30.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            int barWidth = ClientSize.Width - 1;
            int barHeight = ClientSize.Height - 1;

            if (_center != Color.Empty)
            {
                using (Pen centerPen = new Pen(_center, 2))
                {
                    e.Graphics.DrawLine(centerPen, 0, barHeight / 2, barWidth, barHeight / 2);
                }
            }

            if (_line != Color.Empty)
            {
                e.Graphics.DrawLine(new Pen(_line , 2), 1, 0, 1, barHeight);
            }

        }

        #endregion


    }
}
