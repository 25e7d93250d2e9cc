/*
 * Draws a single icon for one value, colored by the band the value falls in. The renderer
 * constructor clones the icon names, borders, palette indices and operators, and maps the palette
 * indices to a Colors list. Draw picks a band index from 0 to 4 by testing the value against the
 * borders with each band's operator. It turns the band's icon name into a shape and a size factor,
 * then fills or strokes that shape with Colors at the band's index. Setting ReferenceFontSize
 * makes the plot area a square scaled from the font.
 */
using System;
using System.Collections.Generic;


using System.Drawing;
using System.Drawing.Drawing2D;

namespace BraneTia.Drawing
{
    public class IconChart : Chart
    {
        /// <summary>
        /// rangeCount decides which band catches values that fail every earlier test. With
        /// rangeCount 3, a value below the first two borders lands in band 2 whatever borders[2]
        /// holds.
        /// </summary>
        int rangeCount = 0;
        double value = 0.0;

        /// <summary>
        /// Draw reads this list by band index, so it must hold an entry at each index that Draw can
        /// pick.
        /// </summary>
        List<System.Drawing.Color> colors_ = null;

        public List<System.Drawing.Color> Colors
        {
            set { colors_ = value; }
            get { return colors_; }
        }

        float referenceFontSize_ = 0f;

        /// <summary>
        /// The list is replaced by a copy of the array and its count is returned. A null array
        /// leaves the current list unchanged and returns 0.
        /// </summary>
        public int SetColorsFromArray(System.Drawing.Color[] colors)
        {
            if (colors != null)
            {
                colors_ = new List<Color>();
                foreach (System.Drawing.Color c in colors)
                {
                    colors_.Add(c);
                }
                return colors_.Count;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// These defaults cover five bands and four borders. CopyValues replaces them with clones
        /// of the renderer's arrays.
        /// </summary>
        string[] icons = new string[5];
        double[] borders = new double[4];
        int[] colors = new int[5];
        OperatorType[] operators = new OperatorType[4];

        Dictionary<string, Char> dicIconCodes = new Dictionary<string, char>();

        /// <summary>
        /// Without a renderer, the chart gets six fixed colors.
        /// </summary>
        public IconChart()
        {
            Color[] colors = new Color[6];
            colors[0] = Color.DarkBlue;
            colors[1] = Color.Bisque;
            colors[2] = Color.LightBlue;
            colors[3] = Color.Aqua;
            colors[4] = Color.Aquamarine;
            colors[5] = Color.Azure;
            SetColorsFromArray(colors);
        }

        public IconChart(SparkIconRenderer iconChartRenderer, int[] excelPalette)
        {
            PlotAreaPadding = new Padding(0f);
            CopyValues(iconChartRenderer, excelPalette);
        }

        /// <summary>
        /// The dictionary is taken by reference, while the arrays are cloned. If the converted
        /// color list is empty, one default color is added so that index 0, the fallback band color
        /// in Draw, always exists.
        /// </summary>
        private void CopyValues(SparkIconRenderer iconChartRenderer, int[] excelPalette)
        {
            icons = (string[])iconChartRenderer.Icons.Clone();
            borders = (double[])iconChartRenderer.Borders.Clone();
            colors = (int[])iconChartRenderer.Colors.Clone();
            rangeCount = iconChartRenderer.RangeCount;
            operators = (OperatorType[])iconChartRenderer.Operators.Clone();
            value = iconChartRenderer.Value;
            dicIconCodes = SparkIconRenderer.IconCodes;
            PlotAreaBackGroundColor = System.Drawing.Color.White;
            // This replaces the zero padding set by the constructor just before the call.
            PlotAreaPadding = new Padding(1f);
            Colors = PickerColor.IntArrayToMatchingColorList(iconChartRenderer.Colors, excelPalette);
            if (Colors.Count == 0)
            {
                Colors.Add(PickerColor.EmptyToDefault(System.Drawing.Color.Empty));
            }
            Size = iconChartRenderer.Size;
        }

        /// <summary>
        /// A positive font size gives a square plot area 1.4 times the size: 10 gives 14 × 14.
        /// </summary>
        public override float ReferenceFontSize
        {
            get
            {
                return referenceFontSize_;
            }
            set
            {
                referenceFontSize_ = value;
                if (referenceFontSize_ > 0f)
                {
                    FixedPlotAreaHeight = referenceFontSize_ * 1.4f;
                    FixedPlotAreaWidth = FixedPlotAreaHeight;
                }
            }
        }

        /// <summary>
        /// Draws five spokes from the center, 72 degrees apart, starting at -90 degrees (straight
        /// up, since GDI+ y grows downward). The angles are -90, -18, 54, 126 and 198. Since r ends
        /// up as 1, each spoke reaches half the width across and half the height down, so the tips
        /// lie on an ellipse touching the plot edges.
        /// </summary>
        public void DrawAsterisk(Graphics g, SolidBrush brush)
        {
            double unit = PlotAreaWidth / 2;
            double centerX = PlotAreaWidth / 2;
            double centerY = PlotAreaHeight / 2;

            double delta = Math.PI / 180;
            double alpha, dX, dY;
            double r;
            Random random = new Random();

            for (int i = -90; i < 270; i = i + 72)
            {

                Pen pen = new Pen(brush, PlotAreaHeight / 6f);
                r = Math.Max(0.25, random.NextDouble()); r = 1;
                alpha = delta * i;
                dX = unit * r * Math.Cos(alpha);
                dY = centerY * r * Math.Sin(alpha);
                g.DrawLine(pen, (float)centerX, (float)centerY, (float)centerX + (float)dX, (float)centerY + (float)dY);
                pen.Dispose();
            }

        }

        public override void Draw(System.Drawing.Graphics g)
        {
            this.DrawArea(g);
            if (ImageSettings.GetInstance().LicenseExpired()) return;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;


            // The X axis is fixed at 0..1 because the icon has no series to span.
            this.XMin = 0;
            this.XMax = 1;

            int colorIndex = 0;
            string iconCode = "";
            const double maxAngle = 360d;

            // The bands are tested from the top down. With borders 80 and 50 and operator >= on
            // both, a value of 80 takes band 0 and 65 takes band 1. When a band's palette index is
            // -1, colorIndex stays 0, so the icon uses the first color.
            if ((operators[0] == OperatorType.GreaterThanOrEqual && value >= borders[0]) ||
                (operators[0] == OperatorType.GreaterThan && value > borders[0]))
            {
                iconCode = icons[0].ToString();
                if (colors[0] != -1)
                {
                    colorIndex = 0;
                }
            }
            else if ((rangeCount == 2) ||
                ((operators[0] == OperatorType.GreaterThanOrEqual && value < borders[0]) ||
                (operators[0] == OperatorType.GreaterThan && value <= borders[0])) &&
                ((operators[1] == OperatorType.GreaterThanOrEqual && value >= borders[1]) ||
                (operators[1] == OperatorType.GreaterThan && value > borders[1])))
            {
                iconCode = icons[1].ToString();
                if (colors[1] != -1)
                {
                    colorIndex = 1;
                }
            }
            else if ((rangeCount == 3) ||

                ((operators[1] == OperatorType.GreaterThanOrEqual && value < borders[1]) ||
                (operators[1] == OperatorType.GreaterThan && value <= borders[1])) &&
                ((operators[2] == OperatorType.GreaterThanOrEqual && value >= borders[2]) ||
                (operators[2] == OperatorType.GreaterThan && value > borders[2])))
            {
                iconCode = icons[2].ToString();
                if (colors[2] != -1)
                {
                    colorIndex = 2;
                }
            }
            else if ((rangeCount == 4) ||
                ((operators[2] == OperatorType.GreaterThanOrEqual && value < borders[2]) ||
                (operators[2] == OperatorType.GreaterThan && value <= borders[2])) &&
                ((operators[3] == OperatorType.GreaterThanOrEqual && value >= borders[3]) ||
                (operators[3] == OperatorType.GreaterThan && value > borders[3])))
            {
                iconCode = icons[3].ToString();
                if (colors[3] != -1)
                {
                    colorIndex = 3;
                }
            }
            else
            {
                // A null icon name becomes empty, which falls to the default case and draws no
                // shape.
                iconCode = (icons[4] ?? "").ToString();
                if (colors[4] != -1)
                {
                    colorIndex = 4;
                }
            }

            // Circle and Square names may carry a numeric percent after the word, for example
            // "Circle50" gives 50. A bare "Circle", or a suffix that is not a number, throws
            // inside the try and leaves percent at 100.
            int percent = 100;
            string icon;
            float factor;
            if (iconCode.StartsWith("Circle"))
            {
                icon = "Circle";
                try
                {
                    percent = Convert.ToInt32(iconCode.Replace(icon, ""));
                }
                catch { }
            }
            else if (iconCode.StartsWith("Square"))
            {
                icon = "Square";
                try
                {
                    percent = Convert.ToInt32(iconCode.Replace(icon, ""));
                    factor = percent / 100;
                }
                catch { }
            }
            else
            {
                icon = iconCode;
                factor = 1f;
            }

            // The side scales by the square root of the percent, so the area follows the percent:
            // 25 gives 0.5. Subtracting 0.15 then leaves a margin: 100 gives 0.85. rectN centers a
            // box of that scale in the area left after the border.
            factor = percent / 100f;
            factor = (float)Math.Sqrt(factor);

            // The border is 2 pixels, or a fifth of the height for arrows: a height of 20 gives 4.
            float borderPercentage = 2f;
            if (icon.StartsWith("Arrow"))
            {
                borderPercentage = PlotAreaHeight / 5f;
            }
            float wPlotAreaWidth = PlotAreaWidth - borderPercentage;
            float wPlotAreaHeight = PlotAreaHeight - borderPercentage;
            factor = factor - 0.15f;
            SizeF size = new SizeF(wPlotAreaWidth * factor, wPlotAreaHeight * factor);
            RectangleF rectN = new RectangleF(wPlotAreaWidth / 2f - size.Width / 2f, wPlotAreaHeight / 2f - size.Height / 2f, size.Width, size.Height);

            // Colors must hold an entry at colorIndex, or this indexing throws.
            SolidBrush brush = new SolidBrush(Colors[colorIndex]);
            PointF[] points = new PointF[3];
            switch (icon)
            {
                case "Circle":
                    {
                        // A 360-degree sweep from -90 fills a full ellipse inside rectN.
                        g.FillPie(brush, rectN.Left, rectN.Top, rectN.Width, rectN.Height, -90, (float)maxAngle);
                        break;
                    }
                case "Square":
                    {
                        // The square is drawn with smoothing and interpolation lowered. These
                        // settings stay on g after Draw returns.
                        g.SmoothingMode = SmoothingMode.None;
                        g.InterpolationMode = InterpolationMode.Low;
                        g.FillRectangle(brush, rectN);
                        break;
                    }
                // The arrow is a triangle with its apex at the top center and its base one pixel
                // above the bottom of the bordered area. It is shifted right by half the border.
                case "ArrowUp":
                    {
                        //Polygon
                        points[0].X = wPlotAreaWidth / 2f + borderPercentage / 2f;
                        points[0].Y = borderPercentage;
                        points[1].X = wPlotAreaWidth + borderPercentage / 2f;
                        points[1].Y = wPlotAreaHeight + borderPercentage - 1f;
                        points[2].X = borderPercentage / 2f;
                        points[2].Y = wPlotAreaHeight + borderPercentage - 1f;
                        g.FillPolygon(brush, points);
                        break;
                    }
                // Unlike the arrows, this triangle uses the whole plot area, with no border, and
                // its base sits 2 pixels above the bottom.
                case "Triangle":
                    {
                        //Polygon
                        points[0].X = this.PlotAreaWidth / 2f;
                        points[0].Y = 0f;
                        points[1].X = this.PlotAreaWidth;
                        points[1].Y = this.PlotAreaHeight - 2f;
                        points[2].X = 0f;
                        points[2].Y = this.PlotAreaHeight - 2f;
                        g.FillPolygon(brush, points);
                        break;
                    }
                // This is the ArrowUp triangle flipped: the base runs along the top border line
                // and the apex is at the bottom center.
                case "ArrowDown":
                    {
                        //Polygon
                        points[0].X = borderPercentage / 2f;
                        points[0].Y = borderPercentage;
                        points[1].X = wPlotAreaWidth + borderPercentage / 2f;
                        points[1].Y = borderPercentage;
                        points[2].X = borderPercentage / 2f + wPlotAreaWidth / 2f;
                        points[2].Y = wPlotAreaHeight + borderPercentage - 1f;
                        g.FillPolygon(brush, points);
                        break;
                    }
                // The four points are the midpoints of the edges of the bordered area.
                case "Rhomb":
                    {
                        PointF[] rhomb = new PointF[4];
                        rhomb[0].X = wPlotAreaWidth / 2f + borderPercentage / 2f;
                        rhomb[0].Y = borderPercentage / 2f;
                        rhomb[1].X = wPlotAreaWidth + borderPercentage / 2f;
                        rhomb[1].Y = wPlotAreaHeight / 2f + borderPercentage / 2f;
                        rhomb[2].X = wPlotAreaWidth / 2f + borderPercentage / 2f;
                        rhomb[2].Y = wPlotAreaHeight + borderPercentage / 2f;
                        rhomb[3].X = borderPercentage / 2f;
                        rhomb[3].Y = wPlotAreaHeight / 2f + borderPercentage / 2f;
                        g.FillPolygon(brush, rhomb);
                        break;
                    }
                // Two diagonals are drawn with a pen one sixth of the plot height thick.
                case "X":
                    {
                        Pen pen = new Pen(brush, this.PlotAreaHeight / 6f);
                        g.DrawLine(pen, borderPercentage / 2f, borderPercentage / 2f, wPlotAreaWidth - (borderPercentage / 2f), wPlotAreaHeight);
                        g.DrawLine(pen, (wPlotAreaWidth - (borderPercentage / 2f)), borderPercentage / 2f, borderPercentage / 2f, wPlotAreaHeight);
                        pen.Dispose();
                        break;
                    }
                // The first stroke runs from 60% of the height at the left down to the bottom at
                // one third of the width. The second rises from there to the top-right corner.
                case "Checkmark":
                    {
                        Pen pen = new Pen(brush, this.PlotAreaHeight / 6f);
                        g.DrawLine(pen, borderPercentage / 2f, wPlotAreaHeight * 0.6f, wPlotAreaWidth / 3f, wPlotAreaHeight);
                        g.DrawLine(pen, wPlotAreaWidth / 3f, wPlotAreaHeight, wPlotAreaWidth, 0);
                        pen.Dispose();

                        break;
                    }
                case "Asterisks":
                    {
                        DrawAsterisk(g, brush);
                        break;
                    }
                // Unknown icon names draw nothing beyond the area.
                default:
                    {
                        break;
                    }

            }
            brush.Dispose();
        }

        /// <summary>
        /// Each border uses one of these operators: strict or inclusive greater-than.
        /// </summary>
        public enum OperatorType
        {
            GreaterThan,
            GreaterThanOrEqual
        }
    }
}
