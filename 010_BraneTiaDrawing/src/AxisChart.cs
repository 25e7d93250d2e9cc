/*
 * The constructor copies the renderer's width, range, tick style, colour, font and tick values
 * into the BarChart base settings and its own fields, and formats the labels once, so Draw only
 * measures and places them. Draw first calls the inherited DrawArea. Unless the licence check
 * fails or the style is None, it then draws the axis line, one tick per value mapped through
 * XToDevice, and the labels. The Low styles put the line on the top row with ticks and labels
 * pointing down; the others put it on the bottom row pointing up.
 */
using System.Drawing;

namespace BraneTia.Drawing
{
    /// <summary>
    /// Value axis drawn to the width of the bar charts and bullet graphs beside it: a line, a
    /// tick mark per unit and, if asked, the tick labels.
    /// </summary>
    public class AxisChart : BarChart
    {
        SparkAxisRenderer.TickmarkLabelStyleType tickmarkLabelStyle_;
        double[] tickmarks_ = new double[0];
        string[] labels_ = new string[0];
        Color color_ = Color.Black;
        string labelFontName_ = "Arial";

        public AxisChart(SparkAxisRenderer axisRenderer, int[] excelPalette)
        {
            BarLength = (float)axisRenderer.Width;
            PlotAreaBackGroundColor = Color.White;
            PlotAreaPadding = ImageSettings.GetInstance().IsReportingServices ? new Padding(0) : new Padding(0, 1, 2, 1);
            XMin = (float)axisRenderer.Min;
            XMax = (float)axisRenderer.Max;
            tickmarkLabelStyle_ = axisRenderer.TickmarkLabelStyle;
            // A colour code with no match gives Color.Empty, which EmptyToDefault turns into
            // black.
            color_ = PickerColor.EmptyToDefault(PickerColor.IntToMatchingRGB(axisRenderer.Color, excelPalette));
            labelFontName_ = axisRenderer.DataLabelFontName;
            tickmarks_ = axisRenderer.GetTickmarks();
            // Sized to the ticks even without labels, so Draw can index it by tick; entries left
            // unfilled stay null and are skipped.
            labels_ = new string[tickmarks_.Length];
            if (axisRenderer.HasLabels)
            {
                for (int i = 0; i < tickmarks_.Length; i++)
                {
                    labels_[i] = axisRenderer.FormatLabel(tickmarks_[i]);
                }
            }
            Size = axisRenderer.Size;
        }

        public override void Draw(Graphics g)
        {
            DrawArea(g);
            if (ImageSettings.GetInstance().LicenseExpired() || tickmarkLabelStyle_ == SparkAxisRenderer.TickmarkLabelStyleType.None)
            {
                return;
            }
            bool below = tickmarkLabelStyle_ == SparkAxisRenderer.TickmarkLabelStyleType.Low ||
                tickmarkLabelStyle_ == SparkAxisRenderer.TickmarkLabelStyleType.LowWithLabels;
            float lineY = below ? 0 : PlotAreaHeight - 1;
            // With a plot height of 20 the ticks are 5 long and the label font is 10 pixels high.
            float tickLength = PlotAreaHeight / 4;
            float tickEnd = below ? lineY + tickLength : lineY - tickLength;
            using (Pen pen = new Pen(color_, 1))
            using (Brush brush = new SolidBrush(color_))
            using (Font font = new Font(labelFontName_ ?? "Arial", PlotAreaHeight / 2, GraphicsUnit.Pixel))
            {
                g.DrawLine(pen, 0, lineY, PlotAreaWidth, lineY);
                for (int i = 0; i < tickmarks_.Length; i++)
                {
                    float x = XToDevice((float)tickmarks_[i]);
                    // Keeps a tick that maps to the right edge or beyond on the last pixel column.
                    if (x > PlotAreaWidth - 1) x = PlotAreaWidth - 1;
                    g.DrawLine(pen, x, lineY, x, tickEnd);
                    if (!string.IsNullOrEmpty(labels_[i]))
                    {
                        SizeF labelSize = g.MeasureString(labels_[i], font);
                        // Centres the label on its tick, then shifts it back inside the width;
                        // with width 100, a label 30 wide at x 95 starts at 80, would end past
                        // 100, and so moves to 70.
                        float labelX = x - labelSize.Width / 2;
                        if (labelX < 0) labelX = 0;
                        if (labelX + labelSize.Width > PlotAreaWidth) labelX = PlotAreaWidth - labelSize.Width;
                        float labelY = below ? tickEnd : tickEnd - labelSize.Height;
                        g.DrawString(labels_[i], font, brush, labelX, labelY);
                    }
                }
            }
        }
    }
}
