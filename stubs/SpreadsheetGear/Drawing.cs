// Stand-in for SpreadsheetGear.Drawing: its Color (convertible both ways with System.Drawing.Color, so any RGB round-trips)
// and Image, which draws a shape or chart into a bitmap (charts are drawn plainly: frame, fill and name).
using System;
using System.Linq;

namespace SpreadsheetGear.Drawing
{
    public struct Color
    {
        private readonly int m_argb;
        private Color(int argb) { m_argb = argb; }

        public byte A { get { return (byte)(m_argb >> 24); } }
        public byte R { get { return (byte)(m_argb >> 16); } }
        public byte G { get { return (byte)(m_argb >> 8); } }
        public byte B { get { return (byte)m_argb; } }

        public static Color FromArgb(int argb) { return new Color(argb); }
        public static Color FromArgb(int r, int g, int b) { return FromArgb(255, r, g, b); }
        public static Color FromArgb(int a, int r, int g, int b) { return new Color(((a & 0xFF) << 24) | ((r & 0xFF) << 16) | ((g & 0xFF) << 8) | (b & 0xFF)); }
        public static Color FromArgb(int a, Color color) { return FromArgb(a, color.R, color.G, color.B); }
        public int ToArgb() { return m_argb; }

        public static implicit operator Color(System.Drawing.Color color) { return new Color(color.ToArgb()); }
        public static implicit operator System.Drawing.Color(Color color) { return System.Drawing.Color.FromArgb(color.m_argb); }
        public static bool operator ==(Color a, Color b) { return a.m_argb == b.m_argb; }
        public static bool operator !=(Color a, Color b) { return a.m_argb != b.m_argb; }
        public static bool operator ==(Color a, System.Drawing.Color b) { return a.m_argb == b.ToArgb(); }
        public static bool operator !=(Color a, System.Drawing.Color b) { return a.m_argb != b.ToArgb(); }
        public static bool operator ==(System.Drawing.Color a, Color b) { return a.ToArgb() == b.m_argb; }
        public static bool operator !=(System.Drawing.Color a, Color b) { return a.ToArgb() != b.m_argb; }
        public override bool Equals(object obj) { return obj is Color && ((Color)obj).m_argb == m_argb; }
        public override int GetHashCode() { return m_argb; }
        public override string ToString() { return "#" + m_argb.ToString("X8"); }
    }
}

namespace SpreadsheetGear.Drawing
{
    /// <summary>Draws a shape (picture, or a chart drawn plainly: area, plot frame and bars of its first series) into a bitmap.</summary>
    public class Image
    {
        private readonly Shapes.IShape m_shape;
        private readonly Charts.IChart m_chart;
        public Image(Shapes.IShape shape) { m_shape = shape; m_chart = shape == null ? null : shape.Chart; }
        public Image(Charts.IChart chart) { m_chart = chart; m_shape = chart == null ? null : chart.Shape; }

        /// <summary>Size in pixels (96 dpi).</summary>
        public System.Drawing.Size GetSize()
        {
            if (m_shape == null) return new System.Drawing.Size(1, 1);
            return new System.Drawing.Size(Math.Max(1, (int)Math.Round(m_shape.Width * 96 / 72)), Math.Max(1, (int)Math.Round(m_shape.Height * 96 / 72)));
        }

        public System.Drawing.Bitmap GetBitmap() { var s = GetSize(); return GetBitmap(s.Width, s.Height); }

        public System.Drawing.Bitmap GetBitmap(int width, int height)
        {
            var bmp = new System.Drawing.Bitmap(Math.Max(1, width), Math.Max(1, height));
            using (var g = System.Drawing.Graphics.FromImage(bmp))
            {
                g.Clear(System.Drawing.Color.White);
                if (m_shape != null && m_shape.Picture != null) { g.DrawImage(m_shape.Picture, 0, 0, width, height); return bmp; }
                if (m_chart != null) DrawChart(g, width, height);
                else if (m_shape != null && !string.IsNullOrEmpty(m_shape.Text))
                    using (var font = new System.Drawing.Font("Arial", 9)) g.DrawString(m_shape.Text, font, System.Drawing.Brushes.Black, 2, 2);
                g.DrawRectangle(System.Drawing.Pens.Gray, 0, 0, width - 1, height - 1);
            }
            return bmp;
        }

        private void DrawChart(System.Drawing.Graphics g, int width, int height)
        {
            if (!m_chart.ChartArea.Format.Fill.Visible) g.Clear(System.Drawing.Color.Transparent);
            var plot = new System.Drawing.Rectangle(width / 10, height / 10, width * 8 / 10, height * 8 / 10);
            g.DrawRectangle(System.Drawing.Pens.DarkGray, plot);
            var series = m_chart.SeriesCollection.All.FirstOrDefault();
            if (series == null) return;
            var values = series.NumericValues;
            if (values.Length == 0) return;
            double max = Math.Max(values.Max(), 0), min = Math.Min(values.Min(), 0);
            if (max == min) max = min + 1;
            float step = plot.Width / (float)values.Length;
            for (int i = 0; i < values.Length; i++)
            {
                float zero = plot.Bottom - (float)((0 - min) / (max - min) * plot.Height);
                float y = plot.Bottom - (float)((values[i] - min) / (max - min) * plot.Height);
                System.Drawing.Color colour = i < series.Points.Count ? series.Points[i].Format.Fill.ForeColor.RGB : (Color)System.Drawing.Color.Black;
                using (var brush = new System.Drawing.SolidBrush(colour.ToArgb() == System.Drawing.Color.Black.ToArgb() ? System.Drawing.Color.SteelBlue : colour))
                    g.FillRectangle(brush, plot.Left + i * step + step / 6, Math.Min(y, zero), step * 2 / 3, Math.Abs(zero - y));
            }
        }
    }
}
