/*
 * Draws one data series as a line, area or marker chart on a GDI+ Graphics, on top of the frame
 * that TimeSeriesChart draws. The SparkLineRenderer constructor copies the series, its colors
 * (mapped through a palette with PickerColor.IntToMatchingRGB) and its options into fields. Draw
 * then runs a fixed order of steps. It makes values_ and nullableValues_ agree, sizes the plot
 * with CalculateWidth and calls base.Draw. It computes metrics, fills the gaps with
 * CalculateMissingValues and fixes the Y range. Then it paints axis-period bands, the normal band,
 * the reference line, the segments and areas, and finally the markers. The horizontal spacing
 * unitWidth and the Y range YMin/YMax are shared state that ties these steps together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace BraneTia.Drawing
{
    /// <summary>
    /// Line or area chart. This class only provides the ability 
    /// to plot a single data series.
    /// </summary>
    public class LineChart : TimeSeriesChart
    {
        /// <summary>
        /// Series with gaps, where null marks a missing value. Draw builds values_ from it with
        /// zeros for the gaps when values_ is null, and builds it from values_ when this is the
        /// null one.
        /// </summary>
        public System.Nullable<double>[] NullableValues
        {
            get { return nullableValues_; }
            set { nullableValues_ = value; }
        }

        /// <summary>
        /// Sets the fill value that CalculateMissingValues uses for gaps, and whether Draw bridges,
        /// breaks or fills the line across missing positions and which positions get markers.
        /// </summary>
        public SparkLineRenderer.MissingValueHandlingType MissingValueHandling
        {
            get { return missingValueHandling_; }
            set { missingValueHandling_ = value; }
        }

        public System.Drawing.Color lineColor_ = Color.Black;
        public System.Drawing.Color pointColor_ = Color.Black;
        /// <summary>
        /// Color.Empty switches off both the per-point band and the single
        /// NormalBandMin..NormalBandMax band in Draw.
        /// </summary>
        public System.Drawing.Color normalBandColor = Color.Empty;

        private System.Nullable<double>[] nullableValues_;

        /// <summary>
        /// None stops segments from being drawn. Any value other than Solid lets pointColor_ paint
        /// the plain markers.
        /// </summary>
        public SparkLineRenderer.LineTypeValues lineType_ =
            SparkLineRenderer.LineTypeValues.Solid;

        /// <summary>
        /// When non-empty, each segment gets a filled polygon down to the plot bottom, and the
        /// axis-period bands are not drawn.
        /// </summary>
        private System.Drawing.Color areaColor_ = Color.Empty;

        public Color AreaColor
        {
            get { return areaColor_; }
            set { areaColor_ = value; }
        }

        /// <summary>
        /// Lower edge of the single band that is drawn when the per-point bound arrays don't match
        /// the series. CopyValues takes it from element 0 of the lower bound array.
        /// </summary>
        public float NormalBandMin
        {
            get { return normalBandMin; }
            set { normalBandMin = value; }
        }

        public float NormalBandMax
        {
            get { return normalBandMax; }
            set { normalBandMax = value; }
        }

        private SparkLineRenderer.MissingValueHandlingType missingValueHandling_;

        /// <summary>
        /// Multiplier on the font-derived point width in CalculateWidth. It is only used when
        /// ReferenceFontSize is positive.
        /// </summary>
        private float length_ = 1.0f;

        /// <summary>
        /// Horizontal distance between neighbouring points, set by CalculateWidth. Point i is drawn
        /// at x = i * unitWidth.
        /// </summary>
        private float unitWidth = 1.0f;

        /// <summary>
        /// A positive value switches CalculateWidth and Draw from sizing by the plot area to sizing
        /// by font.
        /// </summary>
        private float referenceFontSize_;

        /// <summary>
        /// When positive, Draw uses only every scaleFactor-th point for segments and markers and
        /// multiplies the axis period by it. A value of -1 or lower divides the axis period
        /// instead.
        /// </summary>
        private float scaleFactor_;

        public float Length
        {
            get { return length_; }
            set { length_ = value; }
        }

        /// <summary>
        /// A positive value also fixes the plot area height at 1.5 times the font size, so a font
        /// size of 10 gives 15. Zero or a negative value leaves FixedPlotAreaHeight as it was.
        /// </summary>
        public override float ReferenceFontSize
        {
            get { return referenceFontSize_; }
            set
            {
                referenceFontSize_ = value;
                if (referenceFontSize_ > 0.0f)
                {
                    FixedPlotAreaHeight = referenceFontSize_ * 1.5f;
                }
            }
        }

        public float ScaleFactor
        {
            get { return scaleFactor_; }
            set { scaleFactor_ = value; }
        }

        /// <summary>
        /// Per-point band bounds. Draw uses them only when both arrays have more than one element
        /// and have as many elements as values_. Otherwise their values only widen the Y range.
        /// </summary>
        public double[] upperBoundNormalBandRange_;
        public double[] lowerBoundNormalBandRange_;

        /// <summary>
        /// Default ctor.
        /// </summary>
        public LineChart()
        {
        }

        /// <summary>
        /// Ctor. Performs the intial population of values from an incoming SparkLineRenderer.
        /// </summary>
        /// <param name="sparkLineRenderer">
        /// Incoming SparkLineRenderer to populate from.
        /// </param>
        public LineChart(SparkLineRenderer sparkLineRenderer, Int32[] excelPalette)
        {
            // The palette is passed on so that every integer color in the renderer can be turned
            // into an RGB Color.
            CopyValues(sparkLineRenderer, excelPalette);
        }

        /// <summary>
        /// Populates properties from the SparkLineRenderer.
        /// </summary>
        /// <param name="sparkLineRenderer">
        /// Incoming SparkLineRenderer instance.
        /// </param>
        private void CopyValues(SparkLineRenderer sparkLineRenderer, Int32[] excelPalette)
        {
            // Values and nullableValues_ are both copied here, so Draw finds both arrays set and
            // neither one is rebuilt.
            Values = sparkLineRenderer.Values;
            PlotAreaBackGroundColor = Color.White;
            referenceValue_ = sparkLineRenderer.ReferenceValue;
            referenceValueColor_ =
                PickerColor.IntToMatchingRGB(sparkLineRenderer.ReferenceValueColor,
                excelPalette);
            axisColor_ = PickerColor.IntToMatchingRGB(sparkLineRenderer.AxisColor,
                excelPalette);
            ScaleFactor = sparkLineRenderer.ScaleFactor;
            axisPeriod_ = sparkLineRenderer.AxisPeriod;
            normalBandColor = PickerColor.IntToMatchingRGB(sparkLineRenderer.NormalBandRangeColor,
                excelPalette);
            // Reads element 0 of each bound array, so both arrays must have at least one element.
            NormalBandMax = (float)sparkLineRenderer.UpperBoundNormalBandRange[0];
            NormalBandMin = (float)sparkLineRenderer.LowerBoundNormalBandRange[0];
            referenceLineType_ = sparkLineRenderer.ReferenceLineType;
            Min = sparkLineRenderer.Minimum;
            Max = sparkLineRenderer.Maximum;
            closeColor_ = PickerColor.IntToMatchingRGB(sparkLineRenderer.CloseColor,
                excelPalette);
            highColor_ = PickerColor.IntToMatchingRGB(sparkLineRenderer.HighColor,
                excelPalette);
            lowColor_ = PickerColor.IntToMatchingRGB(sparkLineRenderer.LowColor,
                excelPalette);
            openColor_ = PickerColor.IntToMatchingRGB(sparkLineRenderer.OpenColor,
                excelPalette);
            // Point and line colors go through EmptyToDefault. The other colors keep an Empty
            // result, and in Draw that switches their feature off.
            pointColor_ = PickerColor.EmptyToDefault(PickerColor.IntToMatchingRGB(
                sparkLineRenderer.PointColor, excelPalette));
            lineColor_ =
                PickerColor.EmptyToDefault(PickerColor.IntToMatchingRGB(
                sparkLineRenderer.LineColor, excelPalette));
            lineType_ = sparkLineRenderer.LineType;
            areaColor_ = PickerColor.IntToMatchingRGB(sparkLineRenderer.AreaColor,
                excelPalette);
            nullableValues_ = sparkLineRenderer.NullableValues;
            MissingValueHandling = sparkLineRenderer.MissingValueHandling;
            upperBoundNormalBandRange_ = sparkLineRenderer.UpperBoundNormalBandRange;
            lowerBoundNormalBandRange_ = sparkLineRenderer.LowerBoundNormalBandRange;
        }

        /// <summary>
        /// Calculates unit width of points based on available drawing area and number
        /// of points.
        /// </summary>
        public override void CalculateWidth()
        {
            // The font path takes the point width and offset from ChartSize. The other path
            // divides the plot area width by the value count.
            if (referenceFontSize_ > 0.0f)
            {
                ChartSize.RefFontSize chartSize = ChartSize.GetRefFontSize(referenceFontSize_);

                // With Length 1 the point width from the table is used unchanged, and with Length
                // 2 it doubles.
                unitWidth = chartSize._widthInPoints * Length;

                Int32 offsetInPoints = chartSize._offsetInPoints;
                // Offsets above 3 get a second padding component of offset/2+1, and smaller
                // offsets get offset-1. For example, offset 6 gives (7, 4, 6, 3) and offset 2
                // gives (3, 1, 2, 1).
                if (offsetInPoints > 3)
                {
                    PlotAreaPadding = new Padding(offsetInPoints + 1,
                        offsetInPoints / 2 + 1,
                        offsetInPoints, offsetInPoints / 3 + 1);
                }
                else
                {
                    PlotAreaPadding = new Padding(offsetInPoints + 1, offsetInPoints - 1,
                        offsetInPoints, offsetInPoints / 3 + 1);
                }
            }
            else
            {
                // Needs values_ to be set. Draw makes sure of this before it calls here.
                unitWidth = PlotAreaWidth / values_.Length;

                // Padding grows with the plot height. A height of 70 gives Math.Round(2 + 2) = 4
                // on every side.
                Int32 padding = (Int32)Math.Round(2.0f + (float)PlotAreaHeight / 35.0f);
                PlotAreaPadding = new Padding(padding);
            }

            if (FixedPlotAreaHeight > 0)
            {
                // The width runs from the first point to the last, so 10 values with unitWidth 4
                // give 36. nullableValues_ must be non-null here.
                FixedPlotAreaWidth = unitWidth * (nullableValues_.Length - 1);
            }
        }

        /// <summary>
        /// Iterates through nullable doubles array and creates a non-nullable
        /// double array.
        /// </summary>
        /// <param name="nullableValues">
        /// Incoming array of nullable doubles.
        /// </param>
        /// <param name="setNullValuesZero">
        /// Indicate if we should include nulls in our output double array. If they
        /// are included, they will be set to zero.
        /// </param>
        /// <param name="values">Resulting double array.</param>
        /// <returns>True; always sets the array even if it has zero elements.</returns>
        private bool NullableDoubleArrayToDoubleArray(System.Nullable<double>[] nullableValues,
            out double[] values, bool setNullValuesZero)
        {
            // Works in two passes. The first counts the size of the output, and the second copies
            // the values in their original order.
            Int32 valueCount = 0;
            Int32 newDoubleIndex = 0;

            // With zero-filling the output is as long as the input. Otherwise only present values
            // are counted, so [1, null, 3] gives [1, 0, 3] or [1, 3].
            if (setNullValuesZero == true)
            {
                valueCount = nullableValues.Length;
            }
            else
            {
                for (Int32 firstPassIndex = 0; firstPassIndex < nullableValues.Length;
                    firstPassIndex++)
                {
                    if (nullableValues[firstPassIndex].HasValue == true)
                        ++valueCount;
                }
            }

            values = new double[valueCount];

            for (Int32 secondPassIndex = 0;
                secondPassIndex < nullableValues.Length; secondPassIndex++)
            {
                if (nullableValues[secondPassIndex].HasValue == true)
                {
                    values[newDoubleIndex] = nullableValues[secondPassIndex].Value;
                    ++newDoubleIndex;
                }
                else if (setNullValuesZero == true)
                {
                    values[newDoubleIndex] = 0.0f;
                    ++newDoubleIndex;
                }
            }

            return (true);
        }

        /// <summary>
        /// Fills values_ with one entry per input position and returns the indexes of the first and
        /// last present values, or -1 for both when every value is missing. YMin must already be
        /// computed, because non-zero modes use it as the fill value.
        /// </summary>
        public void CalculateMissingValues(System.Nullable<double>[] nullableValues,
            out Int32 firstNotMissingValue, out Int32 lastNotMissingValue)
        {
            values_ = new double[nullableValues.Length];

            System.Nullable<double> lastValue = null;
            System.Nullable<double> nextValue = null;
            Int32 differenceBetweenValues = 0;

            double defaultValue;
            if (MissingValueHandling == SparkLineRenderer.MissingValueHandlingType.ZeroValue)
            {
                defaultValue = 0.0;
            }
            else
            {
                defaultValue = YMin;
            }

            firstNotMissingValue = -1;
            lastNotMissingValue = -1;

            // Present values are copied and become lastValue, the left end of any gap that
            // follows.
            for (Int32 index = 0; index < nullableValues.Length; index++)
            {
                if (nullableValues[index].HasValue == true)
                {
                    values_[index] = nullableValues[index].Value;
                    lastValue = new System.Nullable<double>(values_[index]);

                    if (firstNotMissingValue == -1)
                        firstNotMissingValue = index;
                    lastNotMissingValue = index;
                }
                else
                {
                    // ZeroValue puts 0 in each gap. IgnoreValue puts YMin there as a placeholder,
                    // and Draw later breaks the line at these positions.
                    if (MissingValueHandling ==
                        SparkLineRenderer.MissingValueHandlingType.ZeroValue ||
                        MissingValueHandling ==
                        SparkLineRenderer.MissingValueHandlingType.IgnoreValue)
                    {
                        values_[index] = defaultValue;
                    }
                    else if (MissingValueHandling ==
                        SparkLineRenderer.MissingValueHandlingType.InterpolateValue)
                    {
                        // A gap at the last position, or a gap before any present value, has no
                        // two ends to interpolate between, so it gets the fill value.
                        if (index == nullableValues.Length - 1)
                        {
                            values_[index] = defaultValue;
                        }
                        else if (lastValue.HasValue == true)
                        {
                            differenceBetweenValues = 0;
                            nextValue = null;

                            // Counts the steps from this gap position to the next present value.
                            // For [10, null, null, 40] at index 1 this gives 2.
                            for (Int32 arrayIndex2 = index + 1; arrayIndex2 <
                                nullableValues.Length; arrayIndex2++)
                            {
                                ++differenceBetweenValues;

                                if (nullableValues[arrayIndex2].HasValue == true)
                                {
                                    nextValue = nullableValues[arrayIndex2];
                                    break;
                                }
                            }

                            if (nextValue.HasValue == true)
                            {
                                // The gap from lastValue to nextValue is differenceBetweenValues +
                                // 1 steps long. In the example the step is (40-10)/3 = 10, so
                                // indexes 1 and 2 get 20 and 30.
                                double interPolatedValue = (nextValue.Value -
                                    lastValue.Value) / (differenceBetweenValues + 1);
                                Int32 multiplier = 1;
                                for (Int32 arrayIndex2 = index;
                                    arrayIndex2 < index + differenceBetweenValues;
                                    ++arrayIndex2)
                                {
                                    values_[arrayIndex2] = (lastValue.Value +
                                        interPolatedValue * multiplier);
                                    ++multiplier;
                                }

                                // Jumps past the gap just filled, so the loop's increment lands on
                                // the present value that closed it.
                                index += (differenceBetweenValues - 1);

                                if (nextValue.HasValue == true)
                                {
                                    lastValue = nextValue;
                                }
                            }
                            else
                            {
                                // The gap has no present value after it, so the whole trailing run
                                // gets the fill value and is skipped over in one step.
                                for (Int32 arrayIndex2 = index; arrayIndex2 < index +
                                    differenceBetweenValues; ++arrayIndex2)
                                {
                                    values_[arrayIndex2] = defaultValue;
                                }
                                index += (differenceBetweenValues - 1);
                            }
                        }
                        else
                        {
                            values_[index] = defaultValue;
                        }
                    }

                    continue;
                }
            }
        }

        public void Draw(Graphics g)
        {
            // Makes sure both representations of the series exist. A missing values_ is rebuilt
            // with zeros in the gaps, and a missing nullableValues_ is rebuilt with no gaps.
            if (values_ == null)
            {
                NullableDoubleArrayToDoubleArray(nullableValues_, out values_, true);
            }
            else if (nullableValues_ == null)
            {
                nullableValues_ = Array.ConvertAll(values_, value => (System.Nullable<double>)value);
            }

            // Replaces null arrays with a single zero, so the Length and element-0 checks below
            // can run. A one-element reference array means a single horizontal reference line.
            if (referenceValue_ == null)
            {
                referenceValue_ = new double[1];
            }

            if (upperBoundNormalBandRange_ == null)
            {
                upperBoundNormalBandRange_ = new double[1];
            }

            if (lowerBoundNormalBandRange_ == null)
            {
                lowerBoundNormalBandRange_ = new double[1];
            }

            PointF[] points = new PointF[nullableValues_.Length + 2];

            // Sets unitWidth, the padding and, with a fixed height, FixedPlotAreaWidth, so these
            // are already set when base.Draw runs.
            CalculateWidth();

            base.Draw(g);

            // When the license has expired, only the frame from base.Draw is painted and no series
            // data is plotted.
            if (ImageSettings.GetInstance().LicenseExpired())
            {
                return;
            }

            float pointSize;
            float lineWidth;
            // Font sizing with font 16 gives points of 2+2 = 4. Plot sizing with a height of 70
            // gives points of 5 and a line width of 4.5.
            if (ReferenceFontSize > 0.0f)
            {
                pointSize = 2 + ReferenceFontSize / 8;
                lineWidth = 0 + Height / 90.0f;
            }
            else
            {
                pointSize = 3 + 2 * PlotAreaHeight / 70.0f;
                lineWidth = 1 + PlotAreaHeight / 20.0f;
            }
            Brush pointBrush = new SolidBrush(pointColor_);
            Brush currentPointBrush = new SolidBrush(Color.Empty);
            Pen pen = new Pen(lineColor_, lineWidth);

            // firstPointFound true means the next usable point starts a segment. False means a
            // start is held and the next usable point completes a segment. secondPointAssigned
            // marks that the current index completed one.
            PointF firstPoint = new PointF();
            PointF secondPoint = new PointF();
            bool firstPointFound = true;
            bool secondPointAssigned = false;
            // Right edge of the last area polygon. It lets a polygon that touches the previous one
            // be widened by 1 so no seam shows.
            float prevX = 0.0f;
            bool validNormalBand = true;

            List<PointF> linePoints = new List<PointF>(50);
            List<PointF> referenceLinePoints = new List<PointF>(50);

            g.SmoothingMode = SmoothingMode.HighSpeed;

            Int32 firstNotMissingValue = 0;
            Int32 lastNotMissingValue = 0;
            double[] nonNullableValues = null;
            if (nullableValues_ == null)
            {
                if (values_ == null)
                    return;
                for (Int32 index = 0; index < values_.Length; ++index)
                {
                    nullableValues_[index] = values_[index];
                }
            }
            else if (values_ == null)
            {
                NullableDoubleArrayToDoubleArray(nullableValues_, out values_, true);
            }
            // Present values only, with gaps dropped. The non-ZeroValue metrics use them so that
            // placeholder values don't stretch the range.
            NullableDoubleArrayToDoubleArray(nullableValues_, out nonNullableValues, false);
            if (MissingValueHandling == SparkLineRenderer.MissingValueHandlingType.ZeroValue)
            {
                CalculateMetrics(false);
            }
            else
            {
                // Runs before CalculateMissingValues, because that method fills IgnoreValue and
                // InterpolateValue gaps with YMin.
                CalculateMetrics(nonNullableValues, false);
            }
            CalculateMissingValues(nullableValues_, out firstNotMissingValue, out lastNotMissingValue);

            // Recomputed over values_ after the gaps have been filled.
            CalculateMetrics(false);

            if (lowerBoundNormalBandRange_ != null && upperBoundNormalBandRange_ != null &&
                normalBandColor != Color.Empty)
            {
                // GetUpperBound(0) is Length-1. The per-point band is valid only with at least two
                // bounds per array and one bound per value. Otherwise every bound is folded into
                // YMin/YMax, so a substituted single zero pulls 0 into the range.
                if (lowerBoundNormalBandRange_.GetUpperBound(0) == 0 ||
                    lowerBoundNormalBandRange_.GetUpperBound(0) !=
                    values_.GetUpperBound(0) || upperBoundNormalBandRange_.GetUpperBound(0) == 0 ||
                    upperBoundNormalBandRange_.GetUpperBound(0) != values_.GetUpperBound(0))
                {
                    validNormalBand = false;

                    for (Int32 index = 0; index < upperBoundNormalBandRange_.Length;
                        ++index)
                    {
                        if (upperBoundNormalBandRange_[index] > this.YMax)
                        {
                            this.YMax = (float)upperBoundNormalBandRange_[index];
                        }

                        if (upperBoundNormalBandRange_[index] < this.YMin)
                        {
                            this.YMin = (float)upperBoundNormalBandRange_[index];
                        }
                    }
                    for (Int32 index = 0; index < lowerBoundNormalBandRange_.Length;
                        ++index)
                    {
                        if (lowerBoundNormalBandRange_[index] > this.YMax)
                        {
                            this.YMax = (float)lowerBoundNormalBandRange_[index];
                        }

                        if (lowerBoundNormalBandRange_[index] < this.YMin)
                        {
                            this.YMin = (float)lowerBoundNormalBandRange_[index];
                        }
                    }
                }
            }

            // A flat series such as all 5s gets the range 5..6, so the vertical scale has a
            // nonzero span.
            if (YMin == YMax)
            {
                YMax = YMin + 1.0f;
            }

            // With ZeroValue every position counts as present, so the open and close markers go to
            // the two ends.
            if (MissingValueHandling == SparkLineRenderer.MissingValueHandlingType.ZeroValue)
            {
                firstNotMissingValue = 0;
                lastNotMissingValue = nullableValues_.Length - 1;
            }

            // The period is scaled by the truncated factor. Period 3 with factor 2 gives 6, and
            // period 6 with factor -2 gives 3. A factor between 0 and 1 truncates to 0, which
            // gives a distance of 0 and no bands.
            Int32 axisPeriodDistance = axisPeriod_;
            if (scaleFactor_ > 0)
                axisPeriodDistance = axisPeriod_ * (Int32)scaleFactor_;
            else if (scaleFactor_ <= -1)
                axisPeriodDistance = axisPeriod_ / (Int32)(-scaleFactor_);
            bool axisDrawn = false;

            // Builds the device points for the series, and for the reference series when it has
            // one value per point. The axis bands are painted in this pass, so they lie under
            // everything drawn later.
            for (Int32 valueIndex = 0; valueIndex < values_.Length; ++valueIndex)
            {
                PointF currentPoint = new PointF(valueIndex * unitWidth,
                    YToDevice((float)values_[valueIndex]));
                linePoints.Add(currentPoint);

                if (referenceValue_.Length > 1 && referenceValue_.Length - 1 >=
                    valueIndex && referenceValueColor_ != Color.Empty)
                {
                    PointF referenceCurrentPoint = new PointF(valueIndex * unitWidth,
                        YToDevice((float)referenceValue_[valueIndex]));
                    referenceLinePoints.Add(referenceCurrentPoint);
                }

                if (areaColor_ == Color.Empty)
                {
                    // Bands cover the even-numbered periods. With period 3 they cover indexes 0-2
                    // and 6-8, while 3-5 stays clear. axisDrawn makes sure there is only one
                    // rectangle per run.
                    if (axisPeriodDistance > 0 && valueIndex / axisPeriodDistance % 2 == 0
                        && axisColor_ != Color.Empty)
                    {
                        if (axisDrawn == false)
                        {
                            float xOffset = (unitWidth * scaleFactor_) / 2.0f;
                            float width = axisPeriodDistance * unitWidth;
                            // Trims the band so that it ends at the x of the last point.
                            if (currentPoint.X + width >= (values_.Length - 1) * unitWidth)
                            {
                                width = (values_.Length - 1) * unitWidth - currentPoint.X;
                            }
                            g.FillRectangle(new SolidBrush(axisColor_),
                                currentPoint.X - xOffset, 0.0f, width,
                                PlotAreaHeight);

                            axisDrawn = true;
                        }
                    }
                    else
                    {
                        axisDrawn = false;
                    }
                }
            }
            // Fallback band: one rectangle across the full series width between NormalBandMax and
            // NormalBandMin, used only when the per-point arrays were rejected.
            if (normalBandColor != Color.Empty && NormalBandMax != NormalBandMin && validNormalBand == false)
            {
                g.FillRectangle(new SolidBrush(normalBandColor), 0.0f,
                    YToDevice(NormalBandMax), (Values.Length - 1)
                    * unitWidth, YToDevice(NormalBandMin) -
                    YToDevice(NormalBandMax));
            }

            g.SmoothingMode = SmoothingMode.HighSpeed;

            if (referenceValue_.Length > 1 && referenceValueColor_ != Color.Empty)
            {
                g.DrawLines(new Pen(referenceValueColor_), referenceLinePoints.ToArray());
            }

            // Pairs usable points into segments. Points off the scaleFactor grid are skipped.
            // Missing positions never become segment ends unless the mode is ZeroValue.
            for (Int32 index = 0; index < linePoints.Count; ++index)
            {
                if (index % scaleFactor_ == 0.0f || scaleFactor_ < 1.0f)
                {
                    // Under IgnoreValue a missing value drops the held start, so the line breaks
                    // at the gap. Under InterpolateValue the start is kept, so the next present
                    // point bridges the gap.
                    if (nullableValues_[index].HasValue == false && firstPointFound == false
                        && MissingValueHandling == SparkLineRenderer.MissingValueHandlingType.IgnoreValue)
                    {
                        firstPointFound = true;
                    }
                    secondPointAssigned = false;
                    if (firstPointFound == true)
                    {
                        if (MissingValueHandling ==
                            SparkLineRenderer.MissingValueHandlingType.ZeroValue || nullableValues_[index].HasValue == true)
                        {
                            firstPoint = linePoints[index];
                            firstPointFound = false;
                        }
                    }
                    else
                    {
                        if (MissingValueHandling ==
                            SparkLineRenderer.MissingValueHandlingType.ZeroValue || nullableValues_[index].HasValue == true)
                        {
                            secondPoint = linePoints[index];
                            secondPointAssigned = true;
                            firstPointFound = true;
                        }
                    }
                }

                if (normalBandColor != Color.Empty)
                {
                    if (validNormalBand == true)
                    {
                        // One rectangle per interval from point index to point index+1, which is
                        // why the last point is skipped. The extra 0.5 makes neighbouring
                        // rectangles overlap.
                        if (index < linePoints.Count - 1)
                        {
                            float y2 = YToDevice((float)upperBoundNormalBandRange_[index]);
                            float height = YToDevice((float)lowerBoundNormalBandRange_[index]) -
                                y2;

                            g.FillRectangle(new SolidBrush(normalBandColor), index * unitWidth, y2, unitWidth + 0.5f, height);
                        }
                    }
                }

                // Fills the quadrilateral under the completed segment down to PlotAreaHeight. It
                // is filled before the segment is stroked below, so the line sits on top.
                if (AreaColor != Color.Empty)
                {
                    if (secondPointAssigned == true)
                    {
                        List<PointF> areaPoints = new List<PointF>();
                        PointF areaStartPoint = firstPoint;
                        PointF areaEndPoint = secondPoint;
                        PointF areaEndPoint2;

                        if (index < linePoints.Count - 1)
                            areaEndPoint2 = new PointF(areaEndPoint.X, this.PlotAreaHeight);
                        else
                            areaEndPoint2 = new PointF(areaEndPoint.X, this.PlotAreaHeight);

                        PointF areaStartPoint2 = new PointF(areaStartPoint.X,
                            this.PlotAreaHeight);

                        if ((areaStartPoint.X - prevX) < 1)
                        {
                            areaStartPoint2.X -= 1;
                        }

                        prevX = areaEndPoint.X;

                        g.FillPolygon(new SolidBrush(areaColor_), new PointF[4] { areaStartPoint,
                        areaEndPoint, areaEndPoint2, areaStartPoint2 });

                        if (index == 0)
                            points[0] = areaStartPoint2;
                        if (index < nullableValues_.Length )
                            points[index + 1] = areaStartPoint;
                        else
                            points[index + 1] = areaEndPoint2;
                    }
                }

                // The end of the segment becomes the next start, so consecutive usable points join
                // into one continuous line.
                if (secondPointAssigned == true)
                {
                    if (lineType_ != SparkLineRenderer.LineTypeValues.None)
                    {
                        g.DrawLine(pen, firstPoint, secondPoint);
                    }

                    firstPoint = secondPoint;
                    firstPointFound = false;
                }
            }

            // Clipping is removed while the markers are drawn, so markers at the plot edge are not
            // cut off. The old clip is restored afterwards.
            Region oldClip = g.Clip;
            g.ResetClip();

            bool lowFound = false;
            bool highFound = false;
            // Markers are considered only for points inside the Y range and horizontally inside
            // the plot area.
            for (Int32 index = 0; index < values_.Length; ++index)
            {
                PointF currentPoint = new PointF(index * unitWidth, YToDevice((float)values_[index]));
                if (index % scaleFactor_ == 0.0f || scaleFactor_ < 1.0f)
                {
                    if ((float)values_[index] >= YMin && (float)values_[index] <= YMax && currentPoint.X >= 0 && currentPoint.X <= this.PlotAreaWidth)
                    {
                        currentPointBrush = new SolidBrush(Color.Empty);

                        // A value counts as isolated when both neighbours are missing. At either
                        // end only the one existing neighbour is checked.
                        bool previousValueMissing = true;
                        bool isolatedValue = true;
                        if (index > 0)
                        {
                            previousValueMissing =
                                nullableValues_[index - 1].HasValue == false;
                        }

                        if (index < values_.Length - 1)
                        {
                            isolatedValue = previousValueMissing &&
                            nullableValues_[index + 1].HasValue == false;
                        }
                        else
                        {
                            isolatedValue = previousValueMissing;
                        }

                        // ZeroValue considers every position, and InterpolateValue considers
                        // present ones. IgnoreValue considers present values with a present
                        // neighbour, and isolated ones only for the None or Area line type with no
                        // area color.
                        if (MissingValueHandling ==
                            SparkLineRenderer.MissingValueHandlingType.ZeroValue ||
                            (nullableValues_[index].HasValue == true &&
                             MissingValueHandling ==
                             SparkLineRenderer.MissingValueHandlingType.InterpolateValue) ||
                            ((isolatedValue == false &&
                            nullableValues_[index].HasValue == true) ||
                            (nullableValues_[index].HasValue == true && lineType_ ==
                            SparkLineRenderer.LineTypeValues.None ||
                            nullableValues_[index].HasValue == true && lineType_ ==
                            SparkLineRenderer.LineTypeValues.Area) && areaColor_ == Color.Empty) &&
                            MissingValueHandling ==
                            SparkLineRenderer.MissingValueHandlingType.IgnoreValue)
                        {
                            // Priority order is open, close, first low, first high, then the plain
                            // point color. Color.Empty has zero alpha, so a point that matches
                            // none of these gets an invisible fill.
                            if (openColor_ != Color.Empty &&
                                (index == 0 || index == firstNotMissingValue))
                            {
                                currentPointBrush = new SolidBrush(openColor_);
                            }
                            else if (closeColor_ != Color.Empty &&
                                (index == values_.Length - 1 || index == lastNotMissingValue))
                            {
                                currentPointBrush = new SolidBrush(closeColor_);
                            }
                            else if (lowColor_ != Color.Empty && values_[index] ==
                                low_ && lowFound == false)
                            {
                                currentPointBrush = new SolidBrush(lowColor_);
                                lowFound = true;
                            }
                            else if (highColor_ != Color.Empty && values_[index] ==
                                high_ && highFound == false)
                            {
                                currentPointBrush = new SolidBrush(highColor_);
                                highFound = true;
                            }
                            else if (pointColor_ != Color.Empty && lineType_ !=
                                SparkLineRenderer.LineTypeValues.Solid)
                            {
                                currentPointBrush = pointBrush;
                            }

                            g.FillEllipse(currentPointBrush, currentPoint.X - pointSize / 2.0f,
                            currentPoint.Y - pointSize / 2.0f, pointSize, pointSize);

                        }
                    }
                }
            }
            g.Clip = oldClip;

            // A single reference value becomes a horizontal line from the first point to the last.
            // Its pen width is PlotAreaHeight/250, so a height of 100 gives 0.4.
            if (referenceValueColor_ != Color.Empty && referenceValue_.Length == 1)
            {
                g.DrawLine(new Pen(referenceValueColor_, PlotAreaHeight / 250.0f),
                    0.0f, YToDevice((float)referenceValue_[0]), (Values.Length - 1) *
                    unitWidth, YToDevice((float)referenceValue_[0]));
            }
        }
    }
}
