/*
 * Lays out and paints small in-cell charts with System.Drawing. PlotArea holds a value range and a
 * plot-area size and maps values to pixels. Chart adds an outer width, height and padding, keeps
 * the plot-area size in step with them, and its DrawArea paints the background, clips, and moves
 * the origin to the plot area. BarChart copies its settings from a renderer object, and its Draw
 * turns each rising step in ValueRanges into a coloured segment with an optional data label.
 * BulletGraph draws those ranges first and then overlays performance, projection and reference
 * markers. TimeSeriesChart derives its Y range from its values before painting the area.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Collections.Generic;
using BraneTia.Functions;
using BulletGraphTypeType = BraneTia.BulletGraphRenderer.BulletGraphTypeType;

namespace BraneTia.Drawing
{
    /// <summary>
    /// Holds the data range on both axes and the plot-area size in pixels, and converts data values
    /// to pixel positions inside that area.
    /// </summary>
    public class PlotArea
    {
        /// <summary>
        /// Starts at 0 like yMin_, so a new instance maps the range 0..1 onto a 10 by 10 pixel
        /// area.
        /// </summary>
        float xMin_;
        float xMax_ = 1;
        float yMin_ = 0;
        float yMax_ = 1;
        float plotAreaWidth_ = 10;
        float plotAreaHeight_ = 10;
        /// <summary>
        /// Size is only stored and returned; none of the conversion methods read it.
        /// </summary>
        SizeF size_ = new SizeF(10, 0);

        public PlotArea()
        {
        }

        protected float XMin { get { return xMin_; } set { xMin_ = value; } }
        protected float XMax { get { return xMax_; } set { xMax_ = value; } }
        protected float YMin { get { return yMin_; } set { yMin_ = value; } }
        protected float YMax { get { return yMax_; } set { yMax_ = value; } }
        protected float PlotAreaWidth { get { return plotAreaWidth_; } set { plotAreaWidth_ = value; } }
        protected float PlotAreaHeight { get { return plotAreaHeight_; } set { plotAreaHeight_ = value; } }
        protected float XRange { get { return XMax - XMin; } }
        protected float YRange { get { return YMax - YMin; } }
        /// <summary>
        /// Scales linearly from XMin..XMax onto 0..PlotAreaWidth. For example, with XMin 0, XMax 50
        /// and width 100, the value 20 gives 100 / 50 * 20 = 40. Values outside the range give
        /// pixels outside 0..width, and an empty range sends every value to 0 rather than dividing
        /// by zero.
        /// </summary>
        protected float XToDevice(float value)
        {
            if (XRange == 0) return 0;
            return PlotAreaWidth / XRange * (value - xMin_);
        }
        /// <summary>
        /// Flips the axis, because pixel y grows downward: with YMin 0, YMax 10 and height 20, the
        /// value 5 gives 20 - 2 * 5 = 10 and the value 10 gives 0, the top edge. An empty range
        /// puts every value on the bottom edge.
        /// </summary>
        protected float YToDevice(float value)
        {
            if (YRange == 0) return PlotAreaHeight;
            return PlotAreaHeight - (PlotAreaHeight / YRange) * (value - YMin);
        }
        protected PointF XYToDevice(PointF point)
        {
            return new PointF(XToDevice(point.X), YToDevice(point.Y));
        }
        protected PointF XYToDevice(float xValue, float yValue)
        {
            return new PointF(XToDevice(xValue), YToDevice(yValue));
        }

        public SizeF Size { get { return size_; } set { size_ = value; } }
    }

    /// <summary>
    /// Adds the two background colours to the plot geometry; it draws nothing itself.
    /// </summary>
    public abstract class ChartBase : PlotArea
    {
        Color backGroundColor_ = Color.White;
        Color plotAreaBackGroundColor_ = Color.White;

        protected ChartBase() { }
        public Color BackGroundColor { get { return backGroundColor_; } set { backGroundColor_ = value; } }
        public Color PlotAreaBackGroundColor { get { return plotAreaBackGroundColor_; } set { plotAreaBackGroundColor_ = value; } }
    }
    /// <summary>
    /// Keeps an outer chart size and a plot-area size consistent: the plot area is the outer size
    /// minus padding, unless a fixed plot-area size is set, in which case the outer size can be
    /// derived from the plot area while AutoSize is on.
    /// </summary>
    public class Chart : ChartBase
    {
        bool autoSize_;

        float width_;
        float referenceFontSize_;
        float height_;

        /// <summary>
        /// Changing this through the property re-runs the Width and Height setters, so the plot
        /// area shrinks or grows with the padding.
        /// </summary>
        Padding plotAreaPadding_;

        /// <summary>
        /// Zero means "not fixed"; only a positive value pins the plot-area size, and it is then
        /// left alone by the Width and Height setters.
        /// </summary>
        float fixedPlotAreaWidth_;
        float fixedPlotAreaHeight_;

        public bool AutoSize
        {
            get { return autoSize_; }
            // Assigning Width and then Height to themselves re-runs both setters, so the plot-area
            // size is recomputed under the new mode. Turning AutoSize off only stores the flag.
            set { autoSize_ = value; if (autoSize_) { Width = (FixedPlotAreaWidth > 0 && AutoSize) ? PlotAreaWidth + PlotAreaPadding.Left + PlotAreaPadding.Right : width_; Height = Height; } }
        }

        /// <summary>
        /// Only stored here; BarChart overrides it to derive a fixed plot-area size from the font
        /// size.
        /// </summary>
        public virtual float ReferenceFontSize
        {
            get { return referenceFontSize_; }
            set
            {
                referenceFontSize_ = value;
            }
        }

        public virtual void CalculateWidth()
        {
        }

        public virtual void Draw(System.Drawing.Graphics g)
        {
        }

        /// <summary>
        /// Virtual so that BarChart can add room for a data label to the reported width.
        /// </summary>
        public virtual float Width
        {
            get
            {
                // With a fixed plot-area width and AutoSize, the outer width follows the plot
                // area. For example, a fixed width of 30 with left padding 2 and right padding 3
                // reports 35, and the stored width_ is ignored.
                if (FixedPlotAreaWidth > 0 && AutoSize)
                {
                    return PlotAreaWidth + PlotAreaPadding.Left + PlotAreaPadding.Right;
                }
                else
                {
                    return width_;
                }
            }
            set
            {
                width_ = value;
                // The setter always stores the value, but only derives the plot-area width from it
                // when no fixed width is set. For example, a width of 100 with padding 0, 1, 2, 1
                // gives PlotAreaWidth 98.
                if (FixedPlotAreaWidth == 0)
                {
                    PlotAreaWidth = width_ - PlotAreaPadding.Left - PlotAreaPadding.Right;
                }
            }
        }
        public float Height
        {
            get
            {
                // Same rule as Width, on the vertical axis, using the top and bottom padding.
                if (AutoSize && FixedPlotAreaHeight > 0)
                {
                    return PlotAreaHeight + PlotAreaPadding.Top + PlotAreaPadding.Bottom;
                }
                else
                {
                    return height_;
                }
            }
            set
            {
                height_ = value;
                if (FixedPlotAreaHeight == 0)
                {
                    PlotAreaHeight = height_ - PlotAreaPadding.Top - PlotAreaPadding.Bottom;
                }
            }
        }
        public Padding PlotAreaPadding
        {
            get { return plotAreaPadding_; }
            set
            {
                plotAreaPadding_ = value;
                // Re-runs the Width and Height setters with the current outer sizes, so the new
                // padding is taken out of the plot area straight away.
                Width = (FixedPlotAreaWidth > 0 && AutoSize) ? PlotAreaWidth + PlotAreaPadding.Left + PlotAreaPadding.Right : width_;
                Height = Height;
            }
        }
        /// <summary>
        /// A positive value immediately overwrites PlotAreaWidth. Zero or a negative value only
        /// clears the fixed mode and leaves the current plot-area width as it is until Width is set
        /// again.
        /// </summary>
        public float FixedPlotAreaWidth { get { return fixedPlotAreaWidth_; } set { fixedPlotAreaWidth_ = value; if (value > 0) PlotAreaWidth = value; } }
        public float FixedPlotAreaHeight { get { return fixedPlotAreaHeight_; } set { fixedPlotAreaHeight_ = value; if (value > 0) PlotAreaHeight = value; } }
        public Chart()
        {
            // Height and Width are set before the padding field so that the plot area starts as
            // 100 by 100. The padding is then assigned to the field directly, so its setter does
            // not run and resize anything.
            Height = 100;
            Width = 100;
            FixedPlotAreaHeight = 0;
            FixedPlotAreaWidth = 0;
            AutoSize = false;
            plotAreaPadding_ = new Padding(0);
        }

        /// <summary>
        /// Plot-area position and size in outer chart pixels: offset by the left and top padding.
        /// </summary>
        public RectangleF PlotAreaRect { get { return new RectangleF(PlotAreaPadding.Left, PlotAreaPadding.Top, PlotAreaWidth, PlotAreaHeight); } }

        /// <summary>
        /// Must run before any plot drawing. It fills the whole chart and then the plot area with
        /// PlotAreaBackGroundColor, clips to the plot area plus one pixel on the right and bottom,
        /// and translates the origin to the plot area's top-left corner. After that, XToDevice and
        /// YToDevice results can be used directly as coordinates.
        /// </summary>
        protected void DrawArea(Graphics e)
        {
            e.FillRectangle(new SolidBrush(PlotAreaBackGroundColor), 0, 0, Width, Height);
            e.SetClip(new RectangleF(PlotAreaRect.Left, PlotAreaRect.Top, PlotAreaRect.Width+1, PlotAreaRect.Height+1));
            e.FillRectangle(new SolidBrush(PlotAreaBackGroundColor), PlotAreaRect);
            e.TranslateTransform(PlotAreaPadding.Left, PlotAreaPadding.Top);
        }
    }

    /// <summary>
    /// Draws a horizontal bar that is split into coloured segments, one for each rising step
    /// between consecutive entries of ValueRanges, with an optional label showing the overall span.
    /// </summary>
    public class BarChart : Chart
    {
        /// <summary>
        /// When true, equal consecutive values are skipped instead of drawn as zero-width segments;
        /// BulletGraph sets it.
        /// </summary>
        protected bool isBullet;
        double[] valueRanges_;
        public bool IsStacked;

        string dataLabelFontName_;
        float dataLabelFontSize_;
        SparkFormattedRenderer.DataLabelAlignmentType dataLabelAlignment_;
        string dataLabelFormatString_;
        Color dataLabelColor_;
        /// <summary>
        /// Divisor used by ReferenceFontSize to turn BarLength and a font size into a plot-area
        /// width.
        /// </summary>
        protected float widthFactor_ = 3.65F;
        List<Color> colors_;
        bool showZeroBars_;
        /// <summary>
        /// Splits the segments into two colour sequences: segment indices up to zeroIndex_ + 1 take
        /// colours counting down from 4 + zeroIndex_, and later ones take colours counting up from
        /// 0. The default of -1 sends every segment to the second sequence.
        /// </summary>
        int zeroIndex_ = -1;

        /// <summary>
        /// Bar length setting exposed as BarLength; separate from the outer width kept by Chart.
        /// </summary>
        float width_ = 2;
        float referenceFontSize_;

        public double[] ValueRanges { get { return valueRanges_; } set { valueRanges_ = value; } }
        /// <summary>
        /// Re-exposes the protected X range publicly, so callers and the renderer copy can set the
        /// scale.
        /// </summary>
        public new float XMax { get => base.XMax; set => base.XMax = value; }
        public new float XMin { get => base.XMin; set => base.XMin = value; }

        /// <summary>
        /// Returns the pixel width of the last ValueRanges entry, formatted with
        /// DataLabelFormatString and given a leading space, or 0 when labels are off or there are
        /// no ranges. The measuring is done on a temporary 200 by 200 bitmap. A bad format string
        /// leaves the text empty, and a failed font or measure gives 0.
        /// </summary>
        public float CalculateLabelWidth()
        {
            string labelText;
            Bitmap fromImage;
            Graphics graphics;
            float measuredWidth;
            if (DataLabelAlignment != SparkFormattedRenderer.DataLabelAlignmentType.No)
            {
                labelText = "";
                fromImage = new Bitmap(200, 200);
                graphics = Graphics.FromImage(fromImage);
                if (ValueRanges != null && ValueRanges.Length > 0)
                {
                    try
                    {
                        // Measures the last entry rather than the span drawn in Draw; the leading
                        // space matches the space that Draw adds to the label.
                        labelText = " " + string.Format("{0:" + DataLabelFormatString + "}", ValueRanges[ValueRanges.GetUpperBound(0)]);
                    }
                    catch
                    {
                    }
                    try
                    {
                        using (Font labelFont = new Font(DataLabelFontName, DataLabelFontSize)) measuredWidth = graphics.MeasureString(labelText, labelFont).Width;
                    }
                    catch
                    {
                        measuredWidth = 0;
                    }
                    graphics.Dispose();
                    fromImage.Dispose();
                    return measuredWidth;
                }
                graphics.Dispose();
                fromImage.Dispose();
            }
            return 0;
        }

        /// <summary>
        /// Reports the outer width plus the label width, so the label fits beside the bar. Each
        /// read builds a bitmap and a font to measure again. Setting the width passes straight to
        /// Chart and ignores the label.
        /// </summary>
        public override float Width
        {
            get
            {
                return base.Width + CalculateLabelWidth();
            }
            set
            {
                base.Width = value;
            }
        }

        public string DataLabelFontName { get { return dataLabelFontName_; } set { dataLabelFontName_ = value; } }
        public float DataLabelFontSize { get { return dataLabelFontSize_; } set { dataLabelFontSize_ = value; } }
        public SparkFormattedRenderer.DataLabelAlignmentType DataLabelAlignment { get { return dataLabelAlignment_; } set { dataLabelAlignment_ = value; } }
        public string DataLabelFormatString { get { return dataLabelFormatString_; } set { dataLabelFormatString_ = value; } }
        public Color DataLabelColor { get { return dataLabelColor_; } set { dataLabelColor_ = value; } }
        public float BarLength { get { return width_; } set { width_ = value; } }
        public List<Color> Colors { get { return colors_; } set { colors_ = value; } }
        public bool ShowZeroBars { get { return showZeroBars_; } set { showZeroBars_ = value; } }

        /// <summary>
        /// Replaces the colour list with a copy of the array and returns its count. A null array
        /// leaves the current list untouched and returns 0.
        /// </summary>
        public int SetColorsFromArray(Color[] colors)
        {
            if (colors != null)
            {
                colors_ = new List<Color>();
                foreach (Color color in colors)
                {
                    colors_.Add(color);
                }
                return colors_.Count;
            }
            return 0;
        }

        public BarChart()
        {
            DataLabelAlignment = SparkFormattedRenderer.DataLabelAlignmentType.No;
            // Overrides the field initializer of 2. The default palette below has eight entries,
            // which both colour sequences in Draw wrap through with a modulo.
            width_ = 3;
            Color[] colors =
            {
                Color.DarkBlue, Color.Blue, Color.LightBlue,
                Color.DarkBlue, Color.Blue, Color.LightBlue,
                Color.Blue, Color.LightBlue
            };
            SetColorsFromArray(colors);
        }

        public BarChart(BulletGraphRenderer barChartRenderer, int[] excelPalette)
        {
            DataLabelAlignment = SparkFormattedRenderer.DataLabelAlignmentType.No;
            width_ = 24;
            CopyValues(barChartRenderer, excelPalette);
        }

        /// <summary>
        /// Copies the bar settings from a bullet-graph renderer. Outside Reporting Services, one
        /// pixel of padding is kept above and below the bar.
        /// </summary>
        void CopyValues(BulletGraphRenderer barChartRenderer, int[] excelPalette)
        {
            width_ = (float)barChartRenderer.Width;
            if (width_ == 0)
            {
                FixedPlotAreaWidth = 0;
            }
            ValueRanges = barChartRenderer.QualitativeRanges;
            PlotAreaBackGroundColor = Color.White;
            if (ImageSettings.GetInstance().IsReportingServices)
            {
                PlotAreaPadding = new Padding(0);
            }
            else
            {
                PlotAreaPadding = new Padding(0, 1, 0, 1);
            }

            Colors = PickerColor.IntArrayToMatchingColorList(barChartRenderer.Colors, excelPalette);
            DataLabelColor = PickerColor.EmptyToDefault(PickerColor.IntToMatchingRGB(barChartRenderer.DataLabelColor, excelPalette));
            // The null check has to come before Colors.Count below. Together they guarantee at
            // least one colour, so the modulo lookups in Draw never divide by zero.
            if (colors_ == null)
            {
                colors_ = new List<Color>();
            }
            if (Colors.Count == 0) Colors.Add(PickerColor.EmptyToDefault(Color.Empty));
            DataLabelFontName = barChartRenderer.DataLabelFontName;
            DataLabelFontSize = (float)barChartRenderer.DataLabelFontSize;
            DataLabelFormatString = barChartRenderer.DataLabelFormatString;
            DataLabelAlignment = barChartRenderer.DataLabelAlignment;
            ShowZeroBars = barChartRenderer.ShowZeroBars;
        }

        public BarChart(SparkBarRenderer barChartRenderer, int[] excelPalette)
        {
            DataLabelAlignment = SparkFormattedRenderer.DataLabelAlignmentType.No;
            width_ = 24;
            CopyValues(barChartRenderer, excelPalette);
        }

        /// <summary>
        /// Like the bullet-graph overload, but it also takes the X range, the zero index and the
        /// size from the renderer. It always clears the fixed plot-area width, and outside
        /// Reporting Services it adds 2 pixels of right padding.
        /// </summary>
        void CopyValues(SparkBarRenderer barChartRenderer, int[] excelPalette)
        {
            width_ = (float)barChartRenderer.Width;
            FixedPlotAreaWidth = 0;
            ValueRanges = barChartRenderer.QualitativeRanges;
            PlotAreaBackGroundColor = Color.White;
            if (ImageSettings.GetInstance().IsReportingServices)
            {
                PlotAreaPadding = new Padding(0);
            }
            else
            {
                PlotAreaPadding = new Padding(0, 1, 2, 1);
            }

            Colors = PickerColor.IntArrayToMatchingColorList(barChartRenderer.Colors, excelPalette);
            DataLabelColor = PickerColor.EmptyToDefault(PickerColor.IntToMatchingRGB(barChartRenderer.DataLabelColor, excelPalette));
            if (colors_ == null)
            {
                colors_ = new List<Color>();
            }
            if (Colors.Count == 0) Colors.Add(PickerColor.EmptyToDefault(Color.Empty));
            DataLabelFontName = barChartRenderer.DataLabelFontName;
            DataLabelFontSize = (float)barChartRenderer.DataLabelFontSize;
            DataLabelFormatString = barChartRenderer.DataLabelFormatString;
            DataLabelAlignment = barChartRenderer.DataLabelAlignment;
            XMax = (float)barChartRenderer.Max;
            XMin = (float)barChartRenderer.Min;
            zeroIndex_ = barChartRenderer.ZeroIndex;
            ShowZeroBars = barChartRenderer.ShowZeroBars;
            Size = barChartRenderer.Size;
        }

        /// <summary>
        /// A positive font size pins both plot-area dimensions. For example, BarLength 3 and font
        /// size 10 give a width of 3 / 3.65 * 10 * 10.6 / 4.2 ≈ 20.7 and a height of 10 * 1.35 =
        /// 13.5. Zero or a negative value only stores the size.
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
                if (referenceFontSize_ > 0)
                {
                    FixedPlotAreaWidth = this.width_ / widthFactor_ * this.referenceFontSize_ * 10.6F / 4.2F;
                    FixedPlotAreaHeight = this.referenceFontSize_ * 1.35F;
                }
            }
        }

        /// <summary>
        /// Paints the area first, then walks ValueRanges in order. Each entry that is not below the
        /// last drawn boundary (strictly above it for bullets) closes a segment from the previous
        /// boundary, filled across the full plot height.
        /// </summary>
        public override void Draw(Graphics g)
        {
            DrawArea(g);

            bool hasValue;
            float labelWidth;
            hasValue = false;
            labelWidth = 0;
            // This returns after the background and plot area have already been painted, so the
            // chart stays blank but sized.
            if (ImageSettings.GetInstance().LicenseExpired())
            {
                return;
            }
            // With a left-aligned label, the segments are shifted right by the measured label
            // width, and the same amount is added to each segment's width.
            if (DataLabelAlignment == SparkFormattedRenderer.DataLabelAlignmentType.Left)
            {
                labelWidth = CalculateLabelWidth();
            }

            // Removes the clip set by DrawArea but keeps its translation, so bars and labels can
            // extend past the plot area.
            g.ResetClip();

            if (width_ > 0)
            {
                double min, max;
                float barStart;
                float barWidth;
                float barStartPixel;
                float previousPixel;
                int firstColorIndex;
                int secondColorIndex;
                Color pixelColor;

                //first find the plotted area
                if (ValueRanges.Length < 2)
                {
                    return;
                }

                // Stacked mode rescales X to the minimum and maximum that Common.GetMinMax reports
                // for the ranges, so the whole bar fills the plot width.
                if (IsStacked == true)
                {
                    Common.GetMinMax(ValueRanges, out min, out max);
                    XMax = (float)max;
                    XMin = (float)min;
                }

                barStartPixel = 0;

                // Example with zeroIndex_ 1 and eight colours: segments 1 and 2 take Colors[5] and
                // Colors[4], and segment 3 onward takes Colors[0], Colors[1] and so on.
                firstColorIndex = 4 + zeroIndex_;
                secondColorIndex = 0;
                previousPixel = XToDevice((float)ValueRanges[0]);
                barStart = (float)ValueRanges[0];
                for (int i = 1; i < ValueRanges.Length; i++)
                {
                    // A value below the last boundary is skipped, and the boundary stays where it
                    // was; bullets also skip an equal value.
                    if ((isBullet == true && ValueRanges[i] > barStart) || (isBullet == false && ValueRanges[i] >= barStart))
                    {
                        barStartPixel = XToDevice((float)ValueRanges[i]);
                        // NaN ends, which can come from NaN entries, draw nothing, but the
                        // boundary still advances past them.
                        if (float.IsNaN(previousPixel) == false && float.IsNaN(barStartPixel) == false)
                        {
                            barWidth = barStartPixel + labelWidth - previousPixel;

                            //Special condition for bar with always equal 0 - the width will be set to the width of the line width = 1
                            if (barWidth < 1 && ShowZeroBars == true)
                            {
                                barWidth = 1;
                            }

                            pixelColor = Color.Empty;
                            if (i > zeroIndex_ + 1)
                            {
                                pixelColor = Colors[(secondColorIndex % Colors.Count)];
                                using (SolidBrush barBrush = new SolidBrush(pixelColor)) g.FillRectangle(barBrush, (float)(previousPixel + labelWidth), 0, barWidth, PlotAreaHeight);
                                secondColorIndex += 1;
                            }
                            else
                            {
                                pixelColor = Colors[(firstColorIndex % Colors.Count)];
                                using (SolidBrush barBrush = new SolidBrush(pixelColor)) g.FillRectangle(barBrush, (float)(previousPixel + labelWidth), 0, barWidth, PlotAreaHeight);
                                firstColorIndex -= 1;

                            }
                            hasValue = true;
                        }
                        previousPixel = barStartPixel;
                        barStart = (float)ValueRanges[i];
                    }
                    else
                    {
                        // A skipped entry equal to zero still advances the second colour index, so
                        // the next drawn segment skips one colour.
                        if (ValueRanges[i] == 0)
                        {
                            //Hide the positive colors 
                            secondColorIndex++;
                        }
                    }
                }

                // If no segment was drawn, this marks the first value with a 1-pixel line:
                // Colors[0] when it is non-negative, otherwise the colour the first sequence has
                // reached.
                if (hasValue == false && ShowZeroBars == true)
                {
                    previousPixel = this.XToDevice((float)ValueRanges[0]);
                    if (ValueRanges[0] >= 0)
                    {
                        g.FillRectangle(new SolidBrush(Colors[0]), (float)previousPixel, 0, 1, PlotAreaHeight);
                    }
                    else
                    {
                        g.FillRectangle(new SolidBrush(Colors[firstColorIndex % Colors.Count]), (float)previousPixel, 0, 1, PlotAreaHeight);
                    }
                }

                //draw the last label right after the last bar
                if (DataLabelAlignment != SparkFormattedRenderer.DataLabelAlignmentType.No)
                {
                    string labelValue = "";
                    try
                    {
                        // The label shows the span from the first entry to the last, for example
                        // 25 for the ranges 0, 10, 25. A format failure leaves it empty.
                        labelValue = String.Format("{0:" + DataLabelFormatString + "}", (ValueRanges[ValueRanges.GetUpperBound(0)] -
                            ValueRanges[ValueRanges.GetLowerBound(0)]));
                    }
                    catch
                    { }

                    g.ResetClip();
                    try
                    {
                        // A zero span is labelled only when ShowZeroBars is set. Any failure while
                        // measuring or drawing is swallowed, so the bar stays without a label.
                        if (ValueRanges[ValueRanges.GetUpperBound(0)] - ValueRanges[ValueRanges.GetLowerBound(0)] != 0 || ShowZeroBars == true)
                        {
                            // Scales the point size by 96 / DpiX: a size of 10 stays 10 at 96 dpi
                            // and becomes 5 at 192 dpi. The label is then centred vertically on
                            // the plot height.
                            float height = g.MeasureString(labelValue, new Font(DataLabelFontName, DataLabelFontSize*96/g.DpiX)).Height;
                            float vOffset = PlotAreaHeight / 2 - height / 2;
                            if (DataLabelAlignment == SparkFormattedRenderer.DataLabelAlignmentType.Right)
                            {
                                labelValue = " " + labelValue;
                                // A right label starts at barStartPixel, which is the end of the
                                // last boundary that passed the test in the loop.
                                g.DrawString(labelValue, new Font(DataLabelFontName, DataLabelFontSize * 96 / g.DpiX), new SolidBrush(DataLabelColor), new PointF(barStartPixel, vOffset));
                            }
                            else
                            {
                                labelValue = labelValue + " ";
                                g.DrawString(labelValue, new Font(DataLabelFontName, DataLabelFontSize * 96 / g.DpiX), new SolidBrush(DataLabelColor), new PointF(0, vOffset));
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
    }

    /// <summary>
    /// Draws the qualitative ranges as a stacked BarChart, then overlays up to two value markers
    /// and two reference lines. A marker whose colour is Color.Empty is not drawn.
    /// </summary>
    public class BulletGraph : BarChart
    {
        public BulletGraphTypeType bulletgraphType;

        public float performanceValue;
        public float projectionValue;
        public float referenceValue;
        public float referenceValue2;
        /// <summary>
        /// Fractions of the plot height: the marker band height, the reference line height and
        /// width, and the dot width.
        /// </summary>
        float barHeightFactor_ = 0.35F;
        float lineHeightFactor_ = 0.9F;
        float lineWidthFactor_ = 0.075F;
        float dotWidthFactor_ = 0.4F;
        public float BarHeightFactor { get { return barHeightFactor_; } set { barHeightFactor_ = value; } }
        public float LineHeightFactor { get { return lineHeightFactor_; } set { lineHeightFactor_ = value; } }
        public float LineWidthFactor { get { return lineWidthFactor_; } set { lineWidthFactor_ = value; } }
        public float DotWidthFactor { get { return dotWidthFactor_; } set { dotWidthFactor_ = value; } }
        public Color performanceColor = Color.Empty;
        public Color projectionColor = Color.Empty;
        public Color referenceValueColor = Color.Empty;
        public Color referenceValue2Color = Color.Empty;

        public BulletGraph()
        {
            BarLength = 2;
            // Makes equal consecutive ranges draw nothing instead of a 1-pixel segment.
            isBullet = true;
        }

        public BulletGraph(BulletGraphRenderer bulletGraphRenderer, int[] excelPalette)
        {
            BarLength = 2;
            // CopyValues runs after the BarChart default constructor, so its colour list replaces
            // the default palette, while the label settings stay at "no label".
            CopyValues(bulletGraphRenderer, excelPalette);
            isBullet = true;
        }

        /// <summary>
        /// Copies the ranges, values, marker colours, type and size from the renderer. Unlike
        /// BarChart's copy, it does not copy the data label settings.
        /// </summary>
        void CopyValues(BulletGraphRenderer bulletGraphRenderer, int[] excelPalette)
        {
            BarLength = (float)bulletGraphRenderer.Width;
            QualitativeRanges = bulletGraphRenderer.QualitativeRanges;
            PlotAreaBackGroundColor = Color.White;
            if (ImageSettings.GetInstance().IsReportingServices)
            {
                PlotAreaPadding = new Padding(0);
            }
            else
            {
                PlotAreaPadding = new Padding(0, 1, 0, 1);
            }
            referenceValue = (float)bulletGraphRenderer.ReferenceValue;
            performanceValue = (float)bulletGraphRenderer.PerformanceValue;
            projectionValue = (float)bulletGraphRenderer.ProjectionValue;
            referenceValue2 = (float)bulletGraphRenderer.ReferenceValue2;
            performanceColor = PickerColor.IntToMatchingRGB(bulletGraphRenderer.PerformanceColor, excelPalette);
            projectionColor = PickerColor.IntToMatchingRGB(bulletGraphRenderer.ProjectionColor, excelPalette);
            referenceValueColor = PickerColor.IntToMatchingRGB(bulletGraphRenderer.ReferenceValueColor, excelPalette);
            referenceValue2Color = PickerColor.IntToMatchingRGB(bulletGraphRenderer.ReferenceValue2Color, excelPalette);
            bulletgraphType = bulletGraphRenderer.BulletGraphType;
            Colors = PickerColor.IntArrayToMatchingColorList(bulletGraphRenderer.Colors, excelPalette);
            Size = bulletGraphRenderer.Size;
        }

        /// <summary>
        /// Another name for ValueRanges.
        /// </summary>
        public double[] QualitativeRanges
        {
            get { return ValueRanges; }
            set { ValueRanges = value; }
       }

        public override void Draw(Graphics g)
        {
            // Forces stacked mode, so the X range comes from the ranges themselves before the
            // markers are placed on it.
            IsStacked = true;
            base.Draw(g);
            if (ImageSettings.GetInstance().LicenseExpired())
            {
                return;
            }

            float barCenter;
            float lineCenter;
            float lineWidthPixel;
            float performancePixel;
            float projectionPixel;
            float referenceValuePixel;
            float referenceValuePixel2;
            float width;
            float dotWidthPixel;

            try
            {
                // Coordinates stay relative to the plot area because of the translation left by
                // DrawArea. The clip keeps markers beyond XMax inside the area.
                g.SetClip(new RectangleF(0, 0, PlotAreaWidth, PlotAreaHeight));

                lineWidthPixel = PlotAreaHeight * LineWidthFactor;

                // barCenter and lineCenter hold the top and bottom edges of the marker band. For
                // example, height 20 with factor 0.35 gives 10 - 3.5 - 1 = 5.5 and 10 + 3.5 - 1 =
                // 12.5, so the band is 7 pixels tall.
                barCenter = PlotAreaHeight / 2 - PlotAreaHeight * barHeightFactor_ / 2 - 1; //-1 to match the other controls
                lineCenter = PlotAreaHeight / 2 + PlotAreaHeight * barHeightFactor_ / 2 - 1;

                // Bullet50 draws the values as bars from 0. Other types draw a dot-like block
                // centred on each value.
                if (bulletgraphType == BulletGraphTypeType.Bullet50)
                {
                    float width50;
                    // Example: height 20 gives a line width of 1.5 and width50 2.25. A value
                    // beyond XMax draws a bar ending at W - 5.8 * width50, followed by three 1.2 *
                    // width50 blocks starting at W - 5, W - 3 and W - 1 times width50, leaving 0.8
                    // * width50 gaps between them.
                    width50 = lineWidthPixel * 1.5F;
                    if (projectionColor != Color.Empty)
                    {
                        if (projectionValue > XMax)
                        {
                            g.FillRectangle(new SolidBrush(projectionColor), 0, barCenter, (float)PlotAreaWidth - 6 * width50 + (float)(0.2 * width50), lineCenter - barCenter);
                            g.FillRectangle(new SolidBrush(projectionColor), (float)PlotAreaWidth - 5 * width50, barCenter, (float)(1.2 * width50), lineCenter - barCenter);
                            g.FillRectangle(new SolidBrush(projectionColor), (float)PlotAreaWidth - 3 * width50, barCenter, (float)(1.2 * width50), lineCenter - barCenter);
                            g.FillRectangle(new SolidBrush(projectionColor), (float)PlotAreaWidth - 1 * width50, barCenter, (float)(1.2 * width50), lineCenter - barCenter);
                        }
                        else
                        {
                            // The projection bar is drawn first, so a performance bar drawn next
                            // covers it where they overlap.
                            g.FillRectangle(new SolidBrush(projectionColor), 0, barCenter, XToDevice(projectionValue), lineCenter - barCenter);
                        }
                    }

                    if (performanceColor != Color.Empty)
                    {
                        if (performanceValue > XMax)
                        {
                            g.FillRectangle(new SolidBrush(performanceColor), 0, barCenter, (float)PlotAreaWidth - 6 * width50 + (float)(0.2 * width50), lineCenter - barCenter);
                            g.FillRectangle(new SolidBrush(performanceColor), (float)PlotAreaWidth - 5 * width50, barCenter, (float)(1.2 * width50), lineCenter - barCenter);
                            g.FillRectangle(new SolidBrush(performanceColor), (float)PlotAreaWidth - 3 * width50, barCenter, (float)(1.2 * width50), lineCenter - barCenter);
                            g.FillRectangle(new SolidBrush(performanceColor), (float)PlotAreaWidth - 1 * width50, barCenter, (float)(1.2 * width50), lineCenter - barCenter);
                        }
                        else
                        {
                            g.FillRectangle(new SolidBrush(performanceColor), 0, barCenter, XToDevice(performanceValue), lineCenter - barCenter);
                        }
                    }
                }
                else
                {
                    // Example: height 20 and factor 0.4 give an 8-pixel block from value pixel -
                    // 4. It is skipped when that left edge is at or beyond the plot width, but it
                    // is drawn when the value lies left of XMin.
                    dotWidthPixel = PlotAreaHeight * DotWidthFactor;
                    if (projectionColor != Color.Empty)
                    {
                        projectionPixel = XToDevice(projectionValue);
                        width = projectionPixel - dotWidthPixel / 2;
                        if (width < PlotAreaWidth)
                        {
                            g.FillRectangle(new SolidBrush(projectionColor), (float)width, barCenter, dotWidthPixel, lineCenter - barCenter);
                        }
                    }

                    if (performanceColor != Color.Empty)
                    {
                        performancePixel = XToDevice(performanceValue);
                        width = performancePixel - dotWidthPixel / 2;
                        if (width < PlotAreaWidth)
                        {
                            g.FillRectangle(new SolidBrush(performanceColor), (float)width, barCenter, dotWidthPixel, lineCenter - barCenter);
                        }
                    }
                }

                // Reuses the two variables for the reference line extent. For example, height 20
                // and factor 0.9 give edges at 1 and 19.
                barCenter = PlotAreaHeight / 2 - PlotAreaHeight * LineHeightFactor / 2;
                lineCenter = PlotAreaHeight / 2 + PlotAreaHeight * LineHeightFactor / 2;

                if (referenceValueColor != Color.Empty)
                {
                    referenceValuePixel = XToDevice(referenceValue);
                    // The left edge is rounded to a whole pixel while the width stays fractional.
                    // For example, a value pixel of 40 and a line width of 1.5 give an edge at
                    // Math.Round(39.25) = 39.
                    width = (float)Math.Round(referenceValuePixel - lineWidthPixel / 2);
                    g.FillRectangle(new SolidBrush(referenceValueColor), (float)width, barCenter, (float)lineWidthPixel, lineCenter - barCenter);
                }

                if (referenceValue2Color != Color.Empty)
                {
                    referenceValuePixel2 = XToDevice(referenceValue2);
                    width = (float)Math.Round(referenceValuePixel2 - lineWidthPixel / 2);
                    g.FillRectangle(new SolidBrush(referenceValue2Color), (float)width, barCenter, (float)lineWidthPixel, lineCenter - barCenter);
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// A point that can be flagged as missing. Both the constructor and default(PointFExtended)
    /// leave IsNull false, so it is only true when set explicitly.
    /// </summary>
    public struct PointFExtended
    {
        public float X;
        public float Y;
        public bool IsNull;

        public PointFExtended(float x, float y)
        {
            X = x;
            Y = y;
            IsNull = false;
        }
        /// <summary>
        /// Drops the IsNull flag.
        /// </summary>
        public PointF ToPointF()
        {
            return new PointF(X, Y);
        }
    }

    /// <summary>
    /// Carries a smoothing mode and a size-mode flag. The constructor overwrites the HighSpeed
    /// initializer.
    /// </summary>
    public class ExtendedProperties
    {
        public bool CompatibleSizeMode;
        public SmoothingMode BaseSmoothing = SmoothingMode.HighSpeed;

        public ExtendedProperties(SmoothingMode baseSmoothing, bool compatibleSizeMode)
        {
            BaseSmoothing = baseSmoothing;
            CompatibleSizeMode = compatibleSizeMode;
        }
    }

    /// <summary>
    /// Base for charts over a sequence of values. It sets the Y range from the data, a reference
    /// value, a normal band and optional Min or Max overrides, then paints the area.
    /// </summary>
    public abstract class TimeSeriesChart : Chart
    {
        protected double[] values_;
        public double[] Values { get { return values_; } set { values_ = value; } }

        protected double low_;
        protected double high_;
        public Color axisColor_ = Color.Empty;
        public int axisPeriod_ = -1;
        public Color openColor_ = Color.Empty;
        public Color closeColor_ = Color.Empty;
        public Color lowColor_ = Color.Empty;
        public Color highColor_ = Color.Empty;
        public Color referenceValueColor_ = Color.Empty;
        /// <summary>
        /// Only a one-element array takes part in the range calculation; a longer array is ignored
        /// there.
        /// </summary>
        public double[] referenceValue_;
        /// <summary>
        /// When the band bounds are equal, for example both 0 as after construction, the band does
        /// not affect the Y range.
        /// </summary>
        protected float normalBandMin;
        protected float normalBandMax;
        public SparkColumnsRenderer.ReferenceLineTypeValues referenceLineType_ = SparkColumnsRenderer.ReferenceLineTypeValues.Horizontal;
        /// <summary>
        /// When set, these override the computed YMin and YMax.
        /// </summary>
        public double? Min = null;
        public double? Max = null;

        public TimeSeriesChart()
        {
            referenceValue_ = new double[1];
            referenceValue_[0] = 0;
        }
        protected void CalculateMetrics(bool nullLine)
        {
            CalculateMetrics(values_, nullLine);
        }

        /// <summary>
        /// Does nothing for null or empty values, so YMin and YMax keep their previous values (0
        /// and 1 on a new chart).
        /// </summary>
        protected void CalculateMetrics(double[] values, bool nullLine)
        {
            double minY;
            double maxY;

            if (values != null && values.Length > 0)
            {
                minY = maxY = values[0];
                for (int arrayIndex = 1; arrayIndex < values.Length; arrayIndex++)
                {
                    if (minY > values[arrayIndex])
                    {
                        minY = values[arrayIndex];
                    }
                    if (maxY < values[arrayIndex])
                    {
                        maxY = values[arrayIndex];
                    }
                }
                // The reference value widens the range only when it has a colour, so an invisible
                // reference does not rescale the chart.
                if(referenceValue_.Length == 1)
                {
                    if (this.referenceValueColor_ != System.Drawing.Color.Empty && minY > referenceValue_[0])
                    {
                        minY = referenceValue_[0];
                    }
                    if (this.referenceValueColor_ != System.Drawing.Color.Empty && maxY < referenceValue_[0])
                    {
                        maxY = referenceValue_[0];
                    }
                }
                if(this.normalBandMax != this.normalBandMin)
                {
                    if(minY > normalBandMin)
                    {
                        minY = normalBandMin;
                    }
                    if (maxY < normalBandMax)
                    {
                        maxY = normalBandMax;
                    }
                }

                // With nullLine, an all-positive range is pulled down to include 0, and an
                // all-negative range is pulled up to include 0. Both are skipped when Min is set.
                // For example, the values 3, 7, 5 give YMin 0 and YMax 7.
                if (nullLine)
                {
                    if (maxY > 0 && minY > 0 && !Min.HasValue)
                    {
                        minY = 0;
                    }
                    if (maxY < 0 && minY < 0 && !Min.HasValue)
                    {
                        maxY = 0;
                    }
                }
                if(Max.HasValue)
                {
                    YMax = (float)Max.Value;
                }
                else
                {
                    YMax = (float)maxY;
                }
                if(Min.HasValue)
                {
                    YMin = (float)Min.Value;
                }
                else
                {
                    YMin = (float)minY;
                }

                // low_ and high_ start at the opposite ends of the final range, so they end as the
                // data extremes, clamped to YMax and YMin. For example, the values 3, 7, 5 with
                // Max 5 still give low_ 3 and high_ 7. If all values lie above YMax, low_ stays at
                // YMax.
                low_ = YMax;
                high_ = YMin;
                for (int arrayIndex = 0; arrayIndex < values.Length; arrayIndex++)
                {
                    if (low_ > values[arrayIndex])
                    {
                        low_ = values[arrayIndex];
                    }
                    if (high_ < values[arrayIndex])
                    {
                        high_ = values[arrayIndex];
                    }
                }
            }
        }

        /// <summary>
        /// The metrics must come before DrawArea so that the Y range is set for whatever a derived
        /// class draws after calling this.
        /// </summary>
        public override void Draw(Graphics g)
        {
            CalculateMetrics(true);
            DrawArea(g);
        }
    }
}
