/*
 * A small chart picture whose non-data parts (chart area, plot area, gridlines, axis, legend)
 * can be clicked to select them. Each part keeps its colour and palette index in Colors, indexed
 * by NonDataObjectColor; the picture is painted from those colours and the selected part gets a
 * dashed frame. A click selects the part and raises ColorClick; SetColor raises ColorChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OlapControls
{
    /// <summary>
    /// Each member's numeric value is its index into Colors. The constructor adds one entry per
    /// member in Enum.GetValues order, which follows the values 0 to 7.
    /// </summary>
    public enum NonDataObjectColor
    {
        PlotAreaFill,
        LegendBorder,
        LegendFill,
        ChartFill,
        ChartBorder,
        VerticalGridLines,
        PlotAreaBorder,
        Axis
    }

    public class EmbeddedNonDataChartObjects : UserControl
    {
        /// <summary>
        /// One SelectableColor per NonDataObjectColor, indexed by (int)part. The list is filled
        /// once in the constructor and never rebuilt.
        /// </summary>
        private readonly List<SelectableColor> _colors = new List<SelectableColor>();
        /// <summary>
        /// Until SelectObject runs, the dashed frame surrounds the plot area while _selectedColor
        /// stays null.
        /// </summary>
        private NonDataObjectColor _selectedObject = NonDataObjectColor.PlotAreaBorder;
        private SelectableColor _selectedColor;

        public event EventHandler<ColorPickerEventArgs> ColorChanged;
        public event EventHandler ColorClick;

        public EmbeddedNonDataChartObjects()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            // Each part starts as Transparent with index -1, which ColorOf treats as unset, so the
            // picture first shows the fallback colours.
            foreach (NonDataObjectColor part in Enum.GetValues(typeof(NonDataObjectColor)))
            {
                SelectableColor c = new SelectableColor();
                c.Color = Color.Transparent;
                c.ColorIndex = -1;
                _colors.Add(c);
            }
            Size = new Size(307, 265);
        }

        /// <summary>
        /// Returns the live list. Changing an entry directly neither repaints nor raises
        /// ColorChanged, unlike SetColor.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<SelectableColor> Colors { get { return _colors; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NonDataObjectColor SelectedObject { get { return _selectedObject; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SelectableColor SelectedColor
        {
            get { return _selectedColor; }
            set { _selectedColor = value; }
        }

        /// <summary>
        /// The event args carry only the colour and index, not the part or a selected flag, so
        /// handlers that need the part read SelectedObject.
        /// </summary>
        public void SetColor(NonDataObjectColor part, Color color, int colorIndex)
        {
            SelectableColor c = _colors[(int)part];
            c.Color = color;
            c.ColorIndex = colorIndex;
            Invalidate();
            if (ColorChanged != null)
            {
                ColorPickerEventArgs args = new ColorPickerEventArgs();
                args.Color = color;
                args.ColorIndex = colorIndex;
                ColorChanged(this, args);
            }
        }

        public int GetColorIndex(NonDataObjectColor part)
        {
            return _colors[(int)part].ColorIndex;
        }

        public void SelectObject(NonDataObjectColor part)
        {
            _selectedObject = part;
            _selectedColor = _colors[(int)part];
            Invalidate();
        }

        /// <summary>
        /// Falls back to none when the index is -1 or the colour is Empty. ChartFill set to red
        /// with index 3 paints red; the same red with index -1 paints the White fallback.
        /// </summary>
        private Color ColorOf(NonDataObjectColor part, Color none)
        {
            SelectableColor c = _colors[(int)part];
            return c.ColorIndex == -1 || c.Color == Color.Empty ? none : c.Color;
        }

        /// <summary>
        /// With the default 307 x 265 size, the chart is (4,4,298,256), the plot is (34,20,188,210)
        /// and the legend is (236,102,56,60). The legend fills the space between the plot's right
        /// edge at 222 and the chart's right edge at 302, less 24 pixels.
        /// </summary>
        private Rectangle ChartRect { get { return new Rectangle(4, 4, Width - 9, Height - 9); } }
        private Rectangle PlotRect { get { Rectangle r = ChartRect; return new Rectangle(r.Left + 30, r.Top + 16, r.Width - 110, r.Height - 46); } }
        private Rectangle LegendRect { get { Rectangle r = ChartRect; Rectangle p = PlotRect; return new Rectangle(p.Right + 14, r.Top + r.Height / 2 - 30, r.Right - p.Right - 24, 60); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle chart = ChartRect, plot = PlotRect, legend = LegendRect;
            // Layers are painted back to front: chart, plot fill, gridlines, bars, plot border,
            // axis, legend, selection frame. Bars therefore cover gridlines, and the border and
            // axis sit on top of the bars.
            using (SolidBrush b = new SolidBrush(ColorOf(NonDataObjectColor.ChartFill, Color.White))) g.FillRectangle(b, chart);
            using (Pen p = new Pen(ColorOf(NonDataObjectColor.ChartBorder, Color.Transparent))) g.DrawRectangle(p, chart);
            using (SolidBrush b = new SolidBrush(ColorOf(NonDataObjectColor.PlotAreaFill, Color.White))) g.FillRectangle(b, plot);
            // Four lines at fifths of the plot height. At the default size 210 / 5 = 42, giving y
            // = 62, 104, 146 and 188.
            using (Pen grid = new Pen(ColorOf(NonDataObjectColor.VerticalGridLines, Color.LightGray)))
                for (int i = 1; i < 5; i++)
                    g.DrawLine(grid, plot.Left, plot.Top + i * plot.Height / 5, plot.Right, plot.Top + i * plot.Height / 5);
            // Fixed sample series colours; they are not part of Colors and cannot be selected.
            Color[] bars = { Color.FromArgb(79, 129, 189), Color.FromArgb(247, 150, 70), Color.FromArgb(155, 187, 89) };
            for (int i = 0; i < 3; i++)
                using (SolidBrush b = new SolidBrush(bars[i]))
                {
                    // Bars rise to 30, 50 and 70 percent of the plot height (63, 105 and 147 at
                    // the default size). They split the plot width less 20 into thirds, each bar
                    // 10 pixels narrower than its slot.
                    int h = plot.Height * (3 + 2 * i) / 10;
                    g.FillRectangle(b, plot.Left + 10 + i * (plot.Width - 20) / 3, plot.Bottom - h, (plot.Width - 20) / 3 - 10, h);
                }
            using (Pen p = new Pen(ColorOf(NonDataObjectColor.PlotAreaBorder, Color.Transparent))) g.DrawRectangle(p, plot);
            using (Pen axis = new Pen(ColorOf(NonDataObjectColor.Axis, Color.Gray)))
            {
                g.DrawLine(axis, plot.Left, plot.Top, plot.Left, plot.Bottom);
                g.DrawLine(axis, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                // Six tick marks, one at each fifth including top and bottom, reach 4 pixels left
                // of the axis.
                for (int i = 0; i <= 5; i++)
                    g.DrawLine(axis, plot.Left - 4, plot.Top + i * plot.Height / 5, plot.Left, plot.Top + i * plot.Height / 5);
            }
            using (SolidBrush b = new SolidBrush(ColorOf(NonDataObjectColor.LegendFill, Color.White))) g.FillRectangle(b, legend);
            using (Pen p = new Pen(ColorOf(NonDataObjectColor.LegendBorder, Color.Transparent))) g.DrawRectangle(p, legend);
            for (int i = 0; i < 3; i++)
            {
                using (SolidBrush b = new SolidBrush(bars[i])) g.FillRectangle(b, legend.Left + 5, legend.Top + 8 + i * 16, 8, 8);
                g.DrawString("Series " + (i + 1), Font, Brushes.Black, legend.Left + 16, legend.Top + 4 + i * 16);
            }
            Rectangle sel = SelectionRect(_selectedObject);
            using (Pen p = new Pen(Color.Black))
            {
                p.DashStyle = DashStyle.Dot;
                g.DrawRectangle(p, sel);
            }
        }

        /// <summary>
        /// Paired fill and border parts share one frame. PlotAreaFill, PlotAreaBorder and any
        /// unlisted value fall to the default, the plot inflated by 2. The gridline frame runs from
        /// 2 above the first line to 2 below the last.
        /// </summary>
        private Rectangle SelectionRect(NonDataObjectColor part)
        {
            Rectangle plot = PlotRect;
            switch (part)
            {
                case NonDataObjectColor.ChartFill:
                case NonDataObjectColor.ChartBorder:
                    return new Rectangle(1, 1, Width - 3, Height - 3);
                case NonDataObjectColor.LegendFill:
                case NonDataObjectColor.LegendBorder:
                    return Rectangle.Inflate(LegendRect, 2, 2);
                case NonDataObjectColor.Axis:
                    return new Rectangle(plot.Left - 6, plot.Top - 2, 8, plot.Height + 4);
                case NonDataObjectColor.VerticalGridLines:
                    return new Rectangle(plot.Left + 2, plot.Top + plot.Height / 5 - 2, plot.Width - 4, 3 * plot.Height / 5 + 4);
                default:
                    return Rectangle.Inflate(plot, 2, 2);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Rectangle chart = ChartRect, plot = PlotRect, legend = LegendRect;
            NonDataObjectColor part;
            bool nearEdge;
            // Tests run in priority order: axis, legend, plot, chart. A click within 5 pixels of
            // the plot's left edge selects Axis, so the left side of the plot never yields
            // PlotAreaBorder.
            if (Math.Abs(e.X - plot.Left) <= 5 && e.Y >= plot.Top && e.Y <= plot.Bottom)
                part = NonDataObjectColor.Axis;
            else if (legend.Contains(e.Location))
            {
                // A click within 3 pixels of any legend edge counts as the border; anything deeper
                // counts as the fill.
                nearEdge = e.X - legend.Left <= 3 || legend.Right - e.X <= 3 || e.Y - legend.Top <= 3 || legend.Bottom - e.Y <= 3;
                part = nearEdge ? NonDataObjectColor.LegendBorder : NonDataObjectColor.LegendFill;
            }
            else if (plot.Contains(e.Location))
            {
                bool onGrid = false;
                for (int i = 1; i < 5; i++)
                    if (Math.Abs(e.Y - (plot.Top + i * plot.Height / 5)) <= 2) onGrid = true;
                nearEdge = e.X - plot.Left <= 3 || plot.Right - e.X <= 3 || e.Y - plot.Top <= 3 || plot.Bottom - e.Y <= 3;
                part = nearEdge ? NonDataObjectColor.PlotAreaBorder : onGrid ? NonDataObjectColor.VerticalGridLines : NonDataObjectColor.PlotAreaFill;
            }
            else
            {
                // Clicks in the outer 4 pixels of the chart rectangle, or in the margin outside
                // it, select ChartBorder. At the default size (6,100) gives ChartBorder and
                // (10,10) gives ChartFill.
                nearEdge = !Rectangle.Inflate(chart, -4, -4).Contains(e.Location);
                part = nearEdge ? NonDataObjectColor.ChartBorder : NonDataObjectColor.ChartFill;
            }
            // Selection and repaint happen before ColorClick, so handlers read the new
            // SelectedObject and SelectedColor. The event itself carries no data.
            SelectObject(part);
            if (ColorClick != null)
                ColorClick(this, EventArgs.Empty);
        }
    }
}
