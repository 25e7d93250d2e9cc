/*
 * Draws column and win/lose sparklines onto a GDI+ Graphics. Each constructor copies one
 * renderer's settings into the chart and converts palette indices into colors. Draw works in a
 * fixed order: it sizes the plot, runs the base drawing, settles the Y range and a zero baseline,
 * then fills one rectangle per value. Each rectangle's brush comes from a priority chain of open,
 * close, low, high, axis-period band and sign colors. An optional reference line is drawn last.
 * CharWidth, gapWidth_ and the color fields are shared between the sizing helpers and Draw.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ValueRangeType = BraneTia.SparkFormattedRenderer.ValueRangeType;

namespace BraneTia.Drawing
{
    public class ColumnsChart : TimeSeriesChart
    {
        /// <summary>
        /// Draw uses this only inside alternate axis-period bands, for negative values. Empty means
        /// those bands use axisColor_ for every value.
        /// </summary>
        public System.Drawing.Color axisColorNegativeValue_ = System.Drawing.Color.Empty;

        public Color barColor_ = Color.Black;

        /// <summary>
        /// Draw switches to the sign-based brush only when this is not Empty. If it is Empty,
        /// negative bars keep barColor_.
        /// </summary>
        public Color barColorNegativeValues_ = Color.Empty;
        /// <summary>
        /// When not Empty, this overrides any sign color for a value of exactly zero in normal
        /// bars. Only the win/lose copy sets it.
        /// </summary>
        public Color barColorZeroValues_ = Color.Empty;

        /// <summary>
        /// A column is 1/gapWidth_ character widths wide and the gap is one character width. The
        /// default 0.5 gives a 2-wide column plus a 1-wide gap, so each slot is 3 wide.
        /// </summary>
        public float gapWidth_ = 0.5f;

        public ColumnsChartTypeType ColumnsChartType;

        /// <summary>
        /// This is the pixel width of one character unit. Column, gap and slot widths all scale
        /// from it.
        /// </summary>
        private float charWidth_ = 0f;
        /// <summary>
        /// Zero means no reference font. In that case Draw fits CharWidth to the plot area instead
        /// of deriving it from the font size.
        /// </summary>
        private float referencefontSize_ = 0f;

        public ColumnsChart()
        {
        }

        public ColumnsChart(SparkColumnsRenderer sparkColumnsRenderer, int[] excelPalette)
        {
            CopyValues(sparkColumnsRenderer, excelPalette);
        }

        public ColumnsChart(SparkWinLoseRenderer sparkWinLooseRenderer, int[] excelPalette)
        {
            CopyValues(sparkWinLooseRenderer, excelPalette);
        }

        /// <summary>
        /// Min and Max are copied as given. Draw checks them for null to decide whether a one-sided
        /// range is pinned to zero. Bar colors pass through EmptyToDefault, while the open, close,
        /// high, low and axis colors may stay Empty, which turns their branches in Draw off.
        /// </summary>
        private void CopyValues(SparkColumnsRenderer sparkColumnsRenderer, int[] excelPalette)
        {
            Values = sparkColumnsRenderer.Values;
            PlotAreaBackGroundColor = System.Drawing.Color.White;
            referenceLineType_ = sparkColumnsRenderer.ReferenceLineType;
            ColumnsChartType = ColumnsChartTypeType.Standard;
            referenceValue_ = sparkColumnsRenderer.ReferenceValue;
            if (ImageSettings.GetInstance().IsReportingServices == true)
            {
                PlotAreaPadding = new Padding(0f);
            }
            else
            {
                PlotAreaPadding = new Padding(4f, 1f, 3f, 3f);
            }
            referenceValueColor_ = PickerColor.IntToMatchingRGB(sparkColumnsRenderer.ReferenceValueColor, excelPalette);
            axisColor_ = PickerColor.IntToMatchingRGB(sparkColumnsRenderer.AxisColor, excelPalette);
            axisColorNegativeValue_ = PickerColor.IntToMatchingRGB(sparkColumnsRenderer.AxisColorNegativeValue, excelPalette);
            axisPeriod_ = sparkColumnsRenderer.AxisPeriod;
            barColor_ = PickerColor.EmptyToDefault(PickerColor.IntToMatchingRGB(sparkColumnsRenderer.BarColor, excelPalette));
            barColorNegativeValues_ = PickerColor.EmptyToDefault(PickerColor.IntToMatchingRGB(sparkColumnsRenderer.BarColorNegativeValues, excelPalette));
            closeColor_ = PickerColor.IntToMatchingRGB(sparkColumnsRenderer.CloseColor, excelPalette);
            highColor_ = PickerColor.IntToMatchingRGB(sparkColumnsRenderer.HighColor, excelPalette);
            lowColor_ = PickerColor.IntToMatchingRGB(sparkColumnsRenderer.LowColor, excelPalette);
            openColor_ = PickerColor.IntToMatchingRGB(sparkColumnsRenderer.OpenColor, excelPalette);
            Min = sparkColumnsRenderer.Minimum;
            Max = sparkColumnsRenderer.Maximum;
            Size = sparkColumnsRenderer.Size;
        }

        /// <summary>
        /// Axis, open, close, high, low and reference colors are all set to Empty, so only the sign
        /// and tie brushes can apply in Draw. Min and Max are not copied here.
        /// </summary>
        private void CopyValues(SparkWinLoseRenderer sparkWinLooseRenderer, int[] excelPalette)
        {
            Values = sparkWinLooseRenderer.Values;
            if (ImageSettings.GetInstance().IsReportingServices == true)
            {
                PlotAreaPadding = new Padding(0f);
            }
            else
            {
                PlotAreaPadding = new Padding(4f, 1f, 3f, 3f);
            }
            PlotAreaBackGroundColor = System.Drawing.Color.White;
            axisColor_ = System.Drawing.Color.Empty;
            axisColorNegativeValue_ = System.Drawing.Color.Empty;
            axisPeriod_ = 0;
            barColor_ = PickerColor.EmptyToDefault(PickerColor.IntToMatchingRGB(sparkWinLooseRenderer.WinWhiskerColor, excelPalette));
            barColorNegativeValues_ = PickerColor.EmptyToDefault(PickerColor.IntToMatchingRGB(sparkWinLooseRenderer.LoseWhiskerColor, excelPalette));
            barColorZeroValues_ = PickerColor.EmptyToDefault(PickerColor.IntToMatchingRGB(sparkWinLooseRenderer.TieWhiskerColor, excelPalette));
            ColumnsChartType = ColumnsChartTypeType.WinLose;
            closeColor_ = System.Drawing.Color.Empty;
            highColor_ = System.Drawing.Color.Empty;
            lowColor_ = System.Drawing.Color.Empty;
            referenceValueColor_ = System.Drawing.Color.Empty;
            Size = sparkWinLooseRenderer.Size;
        }

        /// <summary>
        /// The getter recomputes the value from ReferenceFontSize on every read, which overwrites
        /// anything set earlier while a font size is positive. Math.Round rounds halves to even:
        /// font 12 gives 1, font 15 gives 2 and font 25 gives 2.
        /// </summary>
        public float CharWidth
        {
            get
            {
                if (ReferenceFontSize > 0)
                {
                    CharWidth = (float)Math.Round(ReferenceFontSize / 10);
                }
                return charWidth_;
            }
            set { charWidth_ = value; }
        }

        /// <summary>
        /// A positive font size also fixes the plot height at 1.6 times the size, so 10 gives 16.
        /// Zero or negative values leave the height as it was.
        /// </summary>
        public override float ReferenceFontSize
        {
            get { return referencefontSize_; }
            set
            {
                referencefontSize_ = value;
                if (referencefontSize_ > 0f) FixedPlotAreaHeight = referencefontSize_ * 1.6f;
            }
        }


        /// <summary>
        /// With the default gapWidth_ of 0.5 this is 2 + 1 = 3 units per column slot.
        /// </summary>
        public float CharsPerColumnAndGap()
        {
            return 1f / gapWidth_ + 1f;
        }

        public float CharsPerColumn()
        {
            return 1f / gapWidth_;
        }

        public float CharsPerGap()
        {
            return 1f;
        }

        /// <summary>
        /// Width is set only when the height, the font size and values_ are all present. It is
        /// CharWidth × units per slot × value count: font 16 gives CharWidth 2, and 10 values give
        /// 2 × 3 × 10 = 60.
        /// </summary>
        public override void CalculateWidth()
        {
            if (FixedPlotAreaHeight > 0 && ReferenceFontSize > 0 && values_ != null)
            {
                FixedPlotAreaWidth = (CharWidth * CharsPerColumnAndGap()) * values_.Length;
            }
            return;
        }

        public void Draw(System.Drawing.Graphics g)
        {
            bool lowColoredAlready = false;
            bool highColoredAlready = false;

            this.CalculateWidth();

            // With no values, nothing is drawn at all, not even the base chart.
            if (values_ == null || values_.Length == 0) return;
            base.Draw(g);
            if (ImageSettings.GetInstance().LicenseExpired()) return;
            // The plot is drawn one pixel shorter than the fixed height.
            if (this.FixedPlotAreaHeight > 0) this.PlotAreaHeight = this.FixedPlotAreaHeight - 1;

            // Without a reference font, columns are sized to fill the plot. A width of 90 with 10
            // values and 3 units per slot gives a CharWidth of 3.
            if (this.referencefontSize_ == 0)
            {
                CharWidth = PlotAreaWidth / (values_.Length * CharsPerColumnAndGap());
                g.InterpolationMode = InterpolationMode.Bicubic;
                g.SmoothingMode = SmoothingMode.AntiAlias;
            }
            g.SmoothingMode = SmoothingMode.None;

            // A flat range is widened before scaling. If every value is 5, YMin drops to 0 and the
            // range becomes 0..5. If every value is 0, the range becomes 0..1.
            if (YMin == YMax)
            {
                YMin = 0;
            }
            if (YMin == YMax)
            {
                if (YMin == 0 && YMax == 0)
                {
                    YMax = 1;
                }
                else
                {
                    return;
                }
            }
            float zero;
            ValueRangeType valueRangeType;
            // An all-positive range puts the baseline at YMin, pulled down to 0 unless Min was
            // given, so values from 3 to 8 grow from 0. An all-negative range mirrors this at
            // YMax. A mixed range puts the baseline at device Y of 0.
            if (YMin >= 0 && YMax > 0)
            {
                // positive
                if (Min == null)
                {
                    YMin = 0;
                }
                valueRangeType = ValueRangeType.PositiveRange;
                zero = YToDevice(YMin);
            }
            else if (YMin < 0 && YMax <= 0)
            {
                // negative
                if (Max == null)
                {
                    YMax = 0;
                }
                valueRangeType = ValueRangeType.NegativeRange;
                zero = YToDevice(YMax);
            }
            else if (YMin < 0 && YMax > 0)
            {
                valueRangeType = ValueRangeType.PositiveAndNegativeRange;
                zero = YToDevice(0);
            }
            else
            {
                // invalid
                return;
            }
            // Win/lose ignores the computed range. It fixes the range at -1..1 and overwrites each
            // entry of values_ in place with -1, 0 or 1, so every win or loss bar has the same
            // height.
            if (this.ColumnsChartType == ColumnsChartTypeType.WinLose)
            {
                YMin = -1;
                YMax = 1;
                for (int i = 0; i < values_.Length; i++)
                {
                    if (values_[i] < 0.0) values_[i] = -1.0;
                    if (values_[i] > 0.0) values_[i] = 1.0;
                }
                zero = YToDevice(0);
            }

            // With a reference font, the column width is kept to whole pixels.
            if (referencefontSize_ != 0)
            {
                CharWidth = (float)Math.Round(CharWidth);
            }
            // With CharWidth 2 and gapWidth_ 0.5, a column is 4 wide, a gap 2 wide and a slot 6
            // wide.
            float wWidth = CharWidth * CharsPerColumn();
            float wGap = CharWidth * CharsPerGap();
            float wColumnAndGap = wGap + wWidth;

            Brush brush = new SolidBrush(this.barColor_);

            for (int i = 0; i < Values.Length; i++)
            {
                float tmpY = YToDevice((float)Values[i]);
                tmpY = (float)Math.Round(tmpY);
                // A zero value would give a zero-height bar, so it is moved one pixel off the
                // baseline. The stub goes below the baseline in a negative range and above it
                // otherwise, which keeps it visible.
                if (Values[i] == 0 && valueRangeType == ValueRangeType.NegativeRange)
                {
                    // ValueRangeType.NegativeRange
                    tmpY = zero + 1;
                }
                if (Values[i] == 0 && valueRangeType != ValueRangeType.NegativeRange)
                {
                    // ValueRangeType.Positive || PositiveAndNegative
                    tmpY = zero - 1;
                }

                // The default brush is shared by all plain bars. The branches below are tried in
                // order, and the first match wins.
                Brush myBrush = brush;

                // Only the first and last values can take the open and close colors. The low and
                // high colors go only to the first value equal to low_ or high_, because the flags
                // stop later ties.
                if (i == 0 && this.openColor_ != Color.Empty)
                {
                    myBrush = new SolidBrush(this.openColor_);
                }
                else if (i == Values.GetUpperBound(0) && this.closeColor_ != Color.Empty)
                {
                    myBrush = new SolidBrush(this.closeColor_);
                }
                else if (Values[i] == low_ && this.lowColor_ != Color.Empty && lowColoredAlready == false)
                {
                    myBrush = new SolidBrush(this.lowColor_);
                    lowColoredAlready = true;
                }
                else if (Values[i] == high_ && this.highColor_ != Color.Empty && highColoredAlready == false)
                {
                    myBrush = new SolidBrush(this.highColor_);
                    highColoredAlready = true;
                }
                else if (axisPeriod_ > 0 && this.axisColor_ != Color.Empty && ((i / axisPeriod_) % 2) != 0)
                {
                    if (axisColorNegativeValue_ != Color.Empty)
                    {
                        // A value counts as negative if it is below zero, or if it is zero inside
                        // an all-negative range.
                        if ((valueRangeType == ValueRangeType.NegativeRange && Values[i] == 0) || Values[i] < 0)
                        {
                            myBrush = new SolidBrush(this.axisColorNegativeValue_);
                        }
                        else
                        {
                            myBrush = new SolidBrush(this.axisColor_);
                        }
                    }
                    else
                    {
                        myBrush = new SolidBrush(this.axisColor_);

                    }
                }
                else
                {
                    // normal bar
                    if (this.barColorNegativeValues_ != Color.Empty)
                    {
                        if ((this.ColumnsChartType == ColumnsChartTypeType.WinLose && Values[i] < 0))
                        {
                            myBrush = new SolidBrush(this.barColorNegativeValues_);
                        }
                        else if ((valueRangeType == ValueRangeType.NegativeRange && Values[i] == 0) || Values[i] < 0)
                        {
                            myBrush = new SolidBrush(this.barColorNegativeValues_);
                        }
                        else
                        {
                            myBrush = new SolidBrush(this.barColor_);
                        }
                    }
                    if (this.barColorZeroValues_ != Color.Empty && Values[i] == 0)
                    {
                        myBrush = new SolidBrush(this.barColorZeroValues_);
                    }
                }

                // The slot start is i times the slot width, rounded: i = 3 with a 6-wide slot
                // starts at 18.
                float wColumnStartingAtX;
                if (referencefontSize_ != 0)
                {
                    wColumnStartingAtX = (int)(Math.Round((Convert.ToSingle(i) * (wColumnAndGap))));
                }
                else
                {
                    wColumnStartingAtX = (float)Math.Round((Convert.ToSingle(i) * (wColumnAndGap)));
                }

                // When the rounded value lies below the baseline coordinate, the bar spans from
                // floor(tmpY) to zero: zero 20 and tmpY 12 give y 12 and height 8. Otherwise it
                // spans from ceil(zero) to tmpY. Either way the height is at least 1 pixel.
                if (tmpY < zero)
                {
                    float wHeight = Math.Max(zero - (float)Math.Floor(tmpY), 1);
                    g.FillRectangle(myBrush, wColumnStartingAtX, (float)Math.Floor(tmpY), wWidth, wHeight);
                }
                else
                {
                    float wHeight = Math.Max(tmpY - (float)Math.Ceiling(zero), 1);
                    g.FillRectangle(myBrush, wColumnStartingAtX, (float)Math.Ceiling(zero), wWidth, wHeight);
                }
                // Per-bar brushes are disposed straight away. The shared brush is disposed once,
                // after the loop.
                if (myBrush != brush) myBrush.Dispose();
            }
            brush.Dispose();

            // The reference line is drawn only for exactly one reference value, with a pen
            // PlotAreaHeight / 50 thick. It ends one gap short of the full width, at the right
            // edge of the last column: 10 slots of 6 with CharWidth 2 end at 58.
            if (referenceValueColor_ != System.Drawing.Color.Empty && referenceValue_.Length == 1)
            {
                using (Pen referencePen = new Pen(referenceValueColor_, PlotAreaHeight / 50f))
                {
                    g.DrawLine(referencePen, 0f, YToDevice((float)referenceValue_[0]), Values.Length * wColumnAndGap - CharWidth, YToDevice((float)referenceValue_[0]));
                }
            }
        }


        /// <summary>
        /// WinLose makes Draw collapse values to their sign and use the tie color for zero values.
        /// </summary>
        public enum ColumnsChartTypeType
        {
            Standard,
            WinLose
        }

    }
}
