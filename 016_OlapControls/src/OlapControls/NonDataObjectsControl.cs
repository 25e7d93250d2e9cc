/*
 * A WinForms user control that paints a small sample chart from an indexed colour table:
 * background, inner border, plot area with grid, tick marks, axes and a two-entry legend. SetColor
 * writes one slot and repaints, so a host sees a colour change at once. The four margin properties
 * and the control's current size define BorderRect, which positions every plot element. ToDpiInt
 * scales the legend's vertical offsets by screen DPI.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
    public class NonDataObjectsControl : UserControl
    {
        public NonDataObjectsControl()
        {
            InitializeComponent();

            // Eight of the ten slots in colors_ get defaults here; each enum value is cast to int
            // to index the array.
            colors_[(int)NonDataObjectColor.BorderOuter] = Color.Black;
            colors_[(int)NonDataObjectColor.BorderInner] = Color.Brown;
            colors_[(int)NonDataObjectColor.Background] = Color.White;
            colors_[(int)NonDataObjectColor.Grid] = Color.Fuchsia;
            colors_[(int)NonDataObjectColor.FrontBox] = Color.Blue;
            colors_[(int)NonDataObjectColor.FrontFur] = Color.DarkGray;
            colors_[(int)NonDataObjectColor.PlotArea] = Color.LightPink;
            colors_[(int)NonDataObjectColor.BackGrid] = Color.Green;
        }

        /// <summary>
        /// An index outside 0..9 throws IndexOutOfRangeException. Refresh repaints immediately so
        /// the new colour shows without waiting for another invalidation.
        /// </summary>
        public void SetColor(NonDataObjectColor index, Color color)
        {
            colors_[(int)index] = color;
            Refresh();
        }

        /// <summary>
        /// Takes a raw int rather than the enum, so a caller must pass the same number that
        /// SetColor's enum value casts to.
        /// </summary>
        public Color GetColor(int index)
        {
            return colors_[index];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ScaleCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ScaleCtl";
            this.Size = new System.Drawing.Size(205, 106);
            this.Load += new System.EventHandler(this.UserControl1_Load);
            this.ResumeLayout(false);
        }
        private System.ComponentModel.IContainer components = null;


        private void UserControl1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// These margins are pixel gaps between the control's edges and the plot area. Their
        /// setters do not repaint. The legend is drawn inside the right margin.
        /// </summary>
        private int borderTop_ = 10;
        public int BorderTop
        {
            get { return borderTop_; }
            set { borderTop_ = value; }
        }
        private int borderLeft_ = 15;
        public int BorderLeft
        {
            get { return borderLeft_; }
            set { borderLeft_ = value; }
        }
        private int borderBottom_ = 10;
        public int BorderBottom
        {
            get { return borderBottom_; }
            set { borderBottom_ = value; }
        }
        private int borderRight_ = 65;
        public int BorderRight
        {
            get { return borderRight_; }
            set { borderRight_ = value; }
        }
        /// <summary>
        /// Recomputed on every read from the current size. With the default 205x106 size and
        /// default margins this gives (15, 10, 125, 86). A control smaller than its margins yields
        /// a negative width or height.
        /// </summary>
        public Rectangle BorderRect
        {
            get
            {
                return new Rectangle(BorderLeft, BorderTop,
                  this.Width - BorderLeft - BorderRight,
                  this.Height - BorderTop - BorderBottom);

            }
        }

        /// <summary>
        /// Ten slots, indexed by NonDataObjectColor values cast to int.
        /// </summary>
        Color[] colors_ = new Color[10];
        /// <summary>
        /// Converts a 96-DPI design value to device pixels. At 144 DPI, 8 becomes 12. A Graphics is
        /// created and disposed on every call.
        /// </summary>
        int ToDpiInt(int i)
        {
            using (Graphics g = CreateGraphics())
                return (int)Math.Round(i * g.DpiX / 96);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Pen pen = new Pen(Color.Black);
            Pen p = Pens.DarkGray;

            using (SolidBrush bgBrush = new SolidBrush(
              colors_[(int)NonDataObjectColor.Background]
              ))
                e.Graphics.FillRectangle(bgBrush, new Rectangle(0, 0, Width, Height));

            // Border lines are doubled in width on screens above 96 DPI.
            float wi = 1.0f;
            if (e.Graphics.DpiX > 96)
                wi = 2.0f;

            using (Pen borderPen = new Pen(colors_[(int)NonDataObjectColor.BorderInner], wi))
                e.Graphics.DrawRectangle(borderPen, new Rectangle(1, 1, Width - 2, Height - 2));

            using (SolidBrush plotBrush = new SolidBrush(colors_[(int)NonDataObjectColor.PlotArea]))
                e.Graphics.FillRectangle(plotBrush, BorderRect);

            int nSteps = 8;
            Pen gridPen = new Pen(colors_[(int)NonDataObjectColor.Grid]);

            {
                // Draws seven vertical lines that split the plot into eight columns, using integer
                // division. With width 125, the first line is at x = 15 + 125/8 = 30.
                for (int i = 1; i < nSteps; i++)
                    e.Graphics.DrawLine( gridPen, BorderRect.Left + i * BorderRect.Width / nSteps, BorderRect.Top, BorderRect.Left + i * BorderRect.Width / nSteps, BorderRect.Height + BorderRect.Top);
            }
            // nSteps is reused: 6 for the horizontal grid lines and also for the tick-mark loop
            // below.
            nSteps = 6;

            {
                for (int i = 1; i < nSteps; i++)
                    e.Graphics.DrawLine(gridPen, BorderRect.Left, BorderRect.Top + i * BorderRect.Height / nSteps, BorderRect.Left + BorderRect.Width, BorderRect.Top + i * BorderRect.Height / nSteps);
            }
            gridPen.Dispose();
            pen.Dispose();

            {
                // Draws seven ticks, one at each horizontal grid position including top and
                // bottom. Each tick is 6 px long, left of the plot. The top tick is shifted down
                // by 1 px.
                for (int i = 0; i <= nSteps; i++)
                {
                    using (Pen pb = new Pen(colors_[(int)NonDataObjectColor.BorderOuter], 2f))
                    {
                        if (i == 0)
                            e.Graphics.DrawLine(pb, BorderRect.Left - 6, BorderRect.Top + i * BorderRect.Height / nSteps + 1, BorderRect.Left, BorderRect.Top + i * BorderRect.Height / nSteps + 1);
                        else
                            e.Graphics.DrawLine(pb, BorderRect.Left - 6, BorderRect.Top + i * BorderRect.Height / nSteps, BorderRect.Left, BorderRect.Top + i * BorderRect.Height / nSteps);
                    }
                }
            }

            using (Pen backGridPen = new Pen(colors_[(int)NonDataObjectColor.BackGrid]))
                e.Graphics.DrawRectangle(backGridPen, BorderRect);
            // The axes are drawn after the back-grid rectangle so they overlay it. The bottom axis
            // starts 1 px further left to meet the vertical axis.
            using (Pen axisPen = new Pen(colors_[(int)NonDataObjectColor.BorderOuter], 2f))
            {
                e.Graphics.DrawLine(axisPen, BorderRect.Left, BorderRect.Top, BorderRect.Left, BorderRect.Top + BorderRect.Height);
                e.Graphics.DrawLine(axisPen, BorderRect.Left - 1, BorderRect.Top + BorderRect.Height, BorderRect.Left + BorderRect.Width, BorderRect.Top + BorderRect.Height);
            }

            // The legend starts 5 px right of the plot. Its width works out to BorderRight minus
            // 10, which is 55 at defaults (x 145 to 200). The height of 41 is DPI-scaled.
            Rectangle rRect = new Rectangle(BorderRect.Left + BorderRect.Width + 5,
              BorderRect.Top + ToDpiInt(8), Width - BorderRect.Width - 10 - BorderRect.Left, ToDpiInt(41));

            using (SolidBrush furBrush = new SolidBrush(colors_[(int)NonDataObjectColor.FrontFur]))
                e.Graphics.FillRectangle(furBrush, rRect);
            using (Pen boxPen = new Pen(colors_[(int)NonDataObjectColor.FrontBox]))
                e.Graphics.DrawRectangle(boxPen, rRect);
            // The two grey markers and labels sit at DPI-scaled vertical offsets 8 and 23. Their
            // horizontal offsets and marker width are not scaled.
            e.Graphics.FillRectangle(Brushes.Gray, new Rectangle(rRect.Left + 5, rRect.Top + ToDpiInt(8), 8, ToDpiInt(10)));
            e.Graphics.FillRectangle(Brushes.Gray, new Rectangle(rRect.Left + 5, rRect.Top + ToDpiInt(23), 8, ToDpiInt(10)));
            using (Font itemFont = new Font("Arial", 7.0f))
            {
                e.Graphics.DrawString("Item1", itemFont, Brushes.Gray, rRect.Left + 15, rRect.Top + ToDpiInt(8));
                e.Graphics.DrawString("Item2", itemFont, Brushes.Gray, rRect.Left + 15, rRect.Top + ToDpiInt(23));
            }

        }
    }
}
