/*
 * Builds a dot chart as a string of character codes for a chart font, plus a list of
 * StringFormatter entries that color each dot. Calculate copies the input, and CalculateMetrics
 * optionally turns nulls into zeros, sorts the values ascending and derives the axis bounds.
 * GetMaxMinValue then classifies the value range and stores the span of the optional line in
 * lineStart_ and lineEnd_. Finally Calculate walks the sorted values, emitting step codes that
 * advance a cursor, line codes and dot codes. min_, max_, lineStart_, lineEnd_ and the inherited
 * valueRangeType_ are rewritten on every Calculate call, so these steps must run in this order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BraneTia
{
    /// <summary>
    /// Defines the Line Type
    /// </summary>
    public enum LineType
    {
        /// <summary>
        /// No line is drawn.
        /// </summary>
        None,
        /// <summary>
        /// The line spans the whole axis, from min_ to max_ as computed in Calculate.
        /// </summary>
        Grid,
        /// <summary>
        /// The line spans the data itself, clamped to zero on the side where the data does not
        /// cross zero (see GetMaxMinValue).
        /// </summary>
        Lead
    }

    /// <summary>
    /// Turns nullable values into one row of dots whose horizontal position is proportional to the
    /// value.
    /// </summary>
    public class SparkDotRenderer : SparkFormattedRenderer
    {
        #region Data members

        /// <summary>
        /// Defines the minimum value in the set of values in the chart.
        /// </summary>
        double min_ = 0;

        /// <summary>
        /// Defines the maximum value in the set of values in the chart.
        /// </summary>
        double max_ = 1;

        /// <summary>
        /// Defines colors used to paint positive and negative dots.
        /// Color index 0..3 is used for positive dots, and colors in
        /// range 4..7 are used for negative ones.
        /// </summary>
        int[] colors_ = new int[8];

        /// <summary>
        /// Defines the Line Type.
        /// </summary>
        LineType lineType_ = LineType.None;

        /// <summary>
        /// When "true", dots are drawn as fully filled circles.
        /// When "false", dots are drawn as empty rings.
        /// </summary>
        bool fullCircles_ = false;

        /// <summary>
        /// User-defined minimum (the axis will start from this number).
        /// </summary>
        double? minimum_;

        /// <summary>
        /// User-defined maximum.
        /// </summary>
        double? maximum_;

        /// <summary>
        /// Copy of the last array passed to Calculate, which the null-to-zero step may overwrite.
        /// </summary>
        System.Nullable<double>[] nullableValues_;
        #endregion


        #region Constants
        /// <summary>
        /// Largest distance one step code or one line code may cover, so long gaps are split into
        /// several codes.
        /// </summary>
        const int maxSegmentWidth_ = 50;

        /// <summary>
        /// Code for the normal dot.
        /// </summary>
        const int Code_Dot = 58001;

        /// <summary>
        /// Code for the dot which hits the right boundary.
        /// </summary>
        const int Code_Dot_Right = 57857;

        /// <summary>
        /// Code for the dot which has a significant vertical size
        /// (twice bigger than average).
        /// </summary>
        const int Code_FilledDot = 58301;

        /// <summary>
        /// Code for a step (length of a segment).
        /// </summary>
        const int Code_Step = 58801;

        /// <summary>
        /// Base code for lines.
        /// </summary>
        const int Code_Line = 60000;

        /// <summary>
        /// Code for the vertical axis.
        /// </summary>
        const int Code_Axis = 59327;
        #endregion

        #region Public properties
        /// <summary>
        /// When "true", dots are drawn as fully filled circles.
        /// When "false", dots are drawn as empty rings.
        /// </summary>
        public bool FullCircles
        {
            get { return fullCircles_; }
            set { fullCircles_ = value; }
        }

        /// <summary>
        /// Type of the line.
        /// </summary>
        public LineType LineType
        {
            get { return lineType_; }
            set { lineType_ = value; }
        }

        /// <summary>
        /// Colors used to paint positive and negative dots.
        /// Color index 0..3 is used for positive dots, and
        /// colors in range 4..7 are used for the negative ones.
        /// </summary>
        public int[] Colors
        {
            // Must hold at least eight entries, because dot colors are read at indexes 0..3 and
            // 4..7.
            get { return colors_; }
            set { colors_ = value; }
        }

        /// <summary>
        /// Width of the chart in characters.
        /// The height is equal to two characters constantly.
        /// </summary>
        int width_;
        /// <summary>
        /// Drives the chart size in drawing units: chartSize is (int)(Width * 0.825 * 14), so a
        /// width of 10 gives 115.
        /// </summary>
        public int Width
        {
            get { return width_; }
            set { width_ = value; }
        }

        /// <summary>
        /// Defines the reaction to a "null" value.
        /// If set to "true", null values are drawn as zeroes.
        /// Otherwise, null values are skipped.
        /// </summary>
        bool showNullValuesAsZero_;
        /// <summary>
        /// Read by CalculateMetrics before sorting, so zeros produced from nulls also count toward
        /// the computed bounds.
        /// </summary>
        public bool ShowNullValuesAsZero
        {
            get { return showNullValuesAsZero_; }
            set { showNullValuesAsZero_ = value; }
        }

        /// <summary>
        /// User-defined minimum (the axis will start from this number).
        /// </summary>
        public double? Minimum
        {
            // When set, it replaces the smallest data value as the left bound; values more than
            // the boundary gap below it are not drawn.
            get { return minimum_; }
            set { minimum_ = value; }
        }

        /// <summary>
        /// User-defined maximum (the axis will end at this number).
        /// </summary>
        public double? Maximum
        {
            get { return maximum_; }
            set { maximum_ = value; }
        }
        #endregion

        /// <summary>
        /// Initializes the object.
        /// </summary>
        public SparkDotRenderer()
        {
            // Dot glyphs come from a dedicated chart font, so every formatter is created with this
            // font name.
            ChartFontName = "Micro Dot Charts 3.0";
        }

        #region Nested classes
        /// <summary>
        /// Represents an indexed value.
        /// </summary>
        internal class IndexedValue
        {
            /// <summary>
            /// Index of the value counting among negative values.
            /// </summary>
            public int NegativeIndex;

            /// <summary>
            /// Index of the value counting among positive values.
            /// </summary>
            public int PositiveIndex;
            /// <summary>
            /// Null means the value is missing; such entries sort before all numbers.
            /// </summary>
            public System.Nullable<double> Value;
        }

        /// <summary>
        /// A comparer used to sort indexed values.
        /// </summary>
        internal class IndexedValueComparer : IComparer<IndexedValue>
        {
            /// <summary>
            /// Orders nulls before any number and numbers ascending, so after sorting the first
            /// non-null entry is the smallest value and the last is the largest.
            /// </summary>
            public int Compare(IndexedValue x, IndexedValue y)
            {
                if (!x.Value.HasValue)
                {
                    if (!y.Value.HasValue)
                    {
                        return 0;
                    }
                    return -1;
                }

                if (!y.Value.HasValue)
                {
                    return 1;
                }
                if (x.Value.Value > y.Value.Value)
                    return 1;
                if (x.Value.Value < y.Value.Value)
                    return -1;
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// Wraps each value with a 1-based index among positives or among the remaining values,
        /// then sorts. For [3, null, -2, 5] this gives 3→P1, null uses up P2, -2→N1, 5→P3, and the
        /// sorted order is null, -2, 3, 5. List.Sort is not stable, so equal values may change
        /// order.
        /// </summary>
        List<SparkDotRenderer.IndexedValue> GetSortedIndexValueList(System.Nullable<double>[] nullableValues)
        {
            int posIndex = 1;
            int negIndex = 1;

            List<SparkDotRenderer.IndexedValue> valuesList = new List<IndexedValue>();
            for (int i = 0; i < nullableValues.Length; i++)
            {
                SparkDotRenderer.IndexedValue value = new SparkDotRenderer.IndexedValue();
                value.Value = nullableValues[i];
                // Zero has a value but is not greater than zero, so it is numbered with the
                // negative values.
                if (value.Value.HasValue)
                {
                    if (value.Value.Value > 0)
                    {
                        value.PositiveIndex = posIndex++;
                    }
                    else
                    {
                        value.NegativeIndex = negIndex++;
                    }
                }
                else
                {
                    // A null still advances the positive counter, so later positive values keep
                    // the color they would have had without the gap.
                    posIndex++;
                }

                valuesList.Add(value);
            }
            valuesList.Sort(new SparkDotRenderer.IndexedValueComparer());

            return valuesList;
        }

        /// <summary>
        /// Works on the array in place; Calculate passes its own clone, so the caller's array is
        /// not changed.
        /// </summary>
        void SetNullValuesToZero(ref System.Nullable<double>[] nullableValues)
        {
            for (int i = 0; i < nullableValues.Length; i++)
            {
                if (!nullableValues[i].HasValue)
                {
                    nullableValues[i] = 0;
                }
            }

        }

        /// <summary>
        /// Returns the sorted list and sets the axis bounds. A user Minimum or Maximum wins,
        /// otherwise the smallest and largest non-null values are used, and all-null input leaves
        /// the defaults 0 and 1.
        /// </summary>
        List<SparkDotRenderer.IndexedValue> CalculateMetrics(System.Nullable<double>[] nullableValues, out double min, out double max)
        {
            min = 0;
            max = 1;

            if (showNullValuesAsZero_)
                SetNullValuesToZero(ref nullableValues);


            List<SparkDotRenderer.IndexedValue> valuesList = GetSortedIndexValueList(nullableValues);
            if (minimum_.HasValue)
            {
                min = minimum_.Value;
            }
            else
            {
                for (int i = 0; i < valuesList.Count; i++)
                {
                    if (valuesList[i].Value.HasValue)
                    {
                        min = valuesList[i].Value.Value;
                        break;
                    }
                }
            }
            if (maximum_.HasValue)
            {
                max = maximum_.Value;
            }
            else
            {
                for (int i = valuesList.Count - 1; i >= 0; i--)
                {
                    if (valuesList[i].Value.HasValue)
                    {
                        max = valuesList[i].Value.Value;
                        break;
                    }
                }
            }
            // Keeps the range non-empty for the divisions in Calculate. Values all equal to 4 give
            // min 4 and max 5, and a user Minimum of 10 with a data maximum of 3 gives max 11.
            if (min >= max)
            {
                max = min + 1;
            }

            return valuesList;
        }

        /// <summary>
        /// Calculates the Line Code
        /// </summary>
        int GetLineCode(int position, int width)
        {
            // Each line width has a block of 60 codes, offset by the start position. Position 3
            // with width 10 gives 60000 + 540 + 3 = 60543.
            return Code_Line + (width - 1) * 60 + position;
        }

        /// <summary>
        /// Line span in value units, set by GetMaxMinValue and turned into chart units in
        /// Calculate.
        /// </summary>
        double lineStart_;
        double lineEnd_;

        /// <summary>
        /// Gets the maximum and minimum values
        /// </summary>
        void GetMaxMinValue(List<SparkDotRenderer.IndexedValue> valueList, double min, double max, out double minValue, out double maxValue, out SparkFormattedRenderer.ValueRangeType valueRangeType)
        {
            // Stays FlatRange when no value falls inside [min, max].
            valueRangeType = SparkFormattedRenderer.ValueRangeType.FlatRange;
            maxValue = minValue = double.NaN;

            for (int i = 0; i < valueList.Count; i++)
            {
                // minValue is the smallest value not below the axis start, and maxValue is the
                // largest value not above the axis end.
                if (valueList[i].Value.HasValue && valueList[i].Value.Value >= min)
                {
                    minValue = valueList[i].Value.Value;
                    break;
                }
            }
            for (int i = valueList.Count - 1; i >= 0; i--)
            {
                if (valueList[i].Value.HasValue && valueList[i].Value.Value <= max)
                {
                    maxValue = valueList[i].Value.Value;
                    break;
                }
            }
            if (!double.IsNaN(minValue) && !double.IsNaN(maxValue))
            {
                // Only values inside the bounds decide the range type, so out-of-range outliers do
                // not make it mixed.
                if (minValue < 0 && maxValue <= 0)
                {
                    valueRangeType = SparkFormattedRenderer.ValueRangeType.NegativeRange;
                }
                else if (minValue >= 0 && maxValue >= 0)
                {
                    valueRangeType = SparkFormattedRenderer.ValueRangeType.PositiveRange;
                }
                else
                {
                    valueRangeType = SparkFormattedRenderer.ValueRangeType.PositiveAndNegativeRange;
                }
                // With no line type the line fields are left as they were; Calculate does not read
                // them in that case.
                if (this.LineType == LineType.None) { return; }
                if (this.LineType == LineType.Grid)
                {
                    lineStart_ = min;
                    lineEnd_ = max;
                }
                if (this.LineType == LineType.Lead)
                {
                    if (valueRangeType == SparkFormattedRenderer.ValueRangeType.PositiveAndNegativeRange)
                    {
                        lineStart_ = minValue;
                        lineEnd_ = maxValue;
                    }
                    else if (valueRangeType == SparkFormattedRenderer.ValueRangeType.PositiveRange)
                    {
                        // For all-positive data the lead line runs from the axis start, or from
                        // zero if the axis starts below zero, up to the largest value.
                        lineStart_ = min;
                        if (min < 0) lineStart_ = 0;
                        lineEnd_ = maxValue;
                    }
                    else if (valueRangeType == SparkFormattedRenderer.ValueRangeType.NegativeRange)
                    {
                        // For all-negative data the line runs from the smallest value to the axis
                        // end, or to zero if the axis ends above zero.
                        lineEnd_ = max;
                        if (max > 0) lineEnd_ = 0;
                        lineStart_ = minValue;
                    }
                }
            }
        }

        /// <summary>
        /// Calculates the dot chart for the given set of values.
        /// </summary>
        /// <returns>Chart string.</returns>
        public string Calculate(System.Nullable<double>[] nullableValues)
        {
            StringBuilder sb = new StringBuilder();

            // Formatters from an earlier call would otherwise point at positions in the old
            // string.
            formatterList.Clear();

            nullableValues_ = (System.Nullable<double>[])nullableValues.Clone();

            int upperBoundaryGap = 10;
            int filledDotCode = Code_FilledDot;
            int rightDotCode = Code_Dot_Right;
            // Width converted to drawing units; positions below range from 0 to chartSize.
            int chartSize = (int)(width_ * 0.825 * 14);

            List<SparkDotRenderer.IndexedValue> valueList = CalculateMetrics(nullableValues_, out min_, out max_);

            bool completed = false;
            bool adjust = false;
            int prevPos = 0;
            // Widens the bounds by 11 drawing units' worth of value so full circles at the
            // extremes are not clipped. With chartSize 115 and range 0..10, extra is 11 / 11.5 ≈
            // 0.957.
            if (fullCircles_)
            {
                double extra = (upperBoundaryGap + 1) / ((chartSize) / (max_ - min_));
                min_ -= extra;
                max_ += extra;
            }

            double minVal;
            double maxVal;
            // Must run after the bounds are widened, because the Grid and Lead spans are taken
            // from the final min_ and max_.
            GetMaxMinValue(valueList, min_, max_, out minVal, out maxVal, out valueRangeType_);

            // Make sure axis is drawn.
            var indexVal = new SparkDotRenderer.IndexedValue();
            // PositiveIndex -1 marks this appended entry. It comes after the sort, so it is
            // handled last, and its pass moves the cursor to the right edge without drawing a dot.
            indexVal.PositiveIndex = -1;
            indexVal.Value = 0;
            valueList.Add(indexVal);

            int posIndex, negIndex;
            posIndex = negIndex = 0;

            int lineStart, lineEnd;
            lineStart = 0;
            lineEnd = 1;
            if (this.LineType != BraneTia.LineType.None)
            {
                // Converts the line span into drawing units. With lineStart_ 2, range 0..10 and
                // chartSize 115, this gives round(23) = 23.
                lineStart = (int)System.Math.Round((lineStart_ - min_) * chartSize / (max_ - min_));
                lineEnd = (int)System.Math.Round((lineEnd_ - min_) * chartSize / (max_ - min_));
            }

            int start = lineStart;

            bool hasZero = false;
            // prevPos is the cursor in drawing units, moved only by step codes. Dot codes and line
            // codes are relative to it and are only emitted within maxSegmentWidth_ of it.
            for (int i = 0; i < valueList.Count; i++)
            {
                // Places a line segment if its start lies in the window ahead of the cursor. Its
                // offset and width are capped so that they add up to at most 50, and 4 units are
                // added unless the segment ends exactly at lineEnd.
                if ((int)this.LineType != (int)BraneTia.LineType.None && !hasZero)
                {
                    if (start >= prevPos && start < prevPos + maxSegmentWidth_)
                    {
                        int len = (int)System.Math.Round((start - prevPos) * 1.0);
                        int val = (int)System.Math.Round((lineEnd - prevPos) * 1.0);
                        if (val > 0 && start < lineEnd)
                        {
                            if (len + val > maxSegmentWidth_)
                            {
                                val = maxSegmentWidth_ - len;
                            }
                            int addExtral = 4;
                            start = start + len + val;
                            if (start == lineEnd)
                            {
                                addExtral = 0;
                            }
                            int lineCode = GetLineCode(len, val + addExtral);
                            sb.Append((char)lineCode);
                        }

                    }
                }

                // Nulls draw nothing and do not move the cursor.
                if (!valueList[i].Value.HasValue) { posIndex++; continue; }
                double value = valueList[i].Value.Value;
                // Floor maps min_ to 0 and max_ to chartSize. Value 5 with range 0..10 and
                // chartSize 115 gives floor(57.5) = 57.
                int pos = (int)System.Math.Floor((value - min_) * chartSize / (max_ - min_));
                if (valueList[i].PositiveIndex == -1)
                {
                    pos = chartSize;
                    adjust = true;
                }
                // Values more than upperBoundaryGap outside the chart are skipped entirely.
                if (pos > -upperBoundaryGap && pos < chartSize + upperBoundaryGap)
                {
                    // Shifts pos left by the gap; dotPos keeps the unshifted position for the
                    // right-edge test.
                    pos -= upperBoundaryGap;
                    int dotCode = 0;

                    int dotPos = pos + upperBoundaryGap;
                    // Dots within the gap of the right edge use dedicated codes, and hasZero makes
                    // the step loop run to its final stop. With chartSize 115, dotPos 105 uses
                    // Code_Dot and dotPos 110 uses rightDotCode + 5. Positions beyond chartSize
                    // keep dotCode 0 and get no glyph.
                    if (dotPos >= chartSize - upperBoundaryGap)
                    {
                        hasZero = true;
                        if (dotPos == chartSize - upperBoundaryGap)
                        {
                            dotCode = Code_Dot;
                        }
                        if (dotPos > chartSize - upperBoundaryGap && dotPos <= chartSize)
                        {
                            dotCode = rightDotCode + dotPos - (chartSize - upperBoundaryGap);
                        }
                    }


                    // Advances the cursor in steps of at most 50 until the dot is within reach.
                    // The cursor never goes past chartSize - 2 * gap; when hasZero is set, the
                    // loop keeps stepping until it reaches that stop.
                    while ((pos > prevPos + maxSegmentWidth_ && prevPos < chartSize - upperBoundaryGap * 2) || (hasZero && !completed))
                    {
                        int len;
                        if (chartSize - prevPos > maxSegmentWidth_)
                        {
                            len = maxSegmentWidth_;
                        }
                        else
                        {
                            len = chartSize - prevPos;
                        }
                        // With chartSize 115 and prevPos 50 the step is capped at 45, so the
                        // cursor stops at 95.
                        if (prevPos + len > chartSize - upperBoundaryGap * 2)
                        {
                            len = chartSize - upperBoundaryGap * 2 - prevPos;
                        }
                        prevPos += len;

                        if (hasZero && prevPos >= chartSize - 2 * upperBoundaryGap)
                        {
                            completed = true;
                        }
                        // The step code encodes how far the cursor moved, from 1 to 50.
                        int stepCode = Code_Step + len;
                        sb.Append(((char)stepCode).ToString());
                        // Gives a line segment another chance to be placed after each step, until
                        // the final stop is reached.
                        if ((int)this.LineType != (int)BraneTia.LineType.None && !completed)
                        {
                            if (start >= prevPos && start < prevPos + maxSegmentWidth_)
                            {
                                int len1 = (int)System.Math.Round((start - prevPos) * 1.0);
                                int val = (int)System.Math.Round((lineEnd - prevPos) * 1.0);
                                if (val > 0 && start < lineEnd)
                                {
                                    if (len1 + val > maxSegmentWidth_)
                                    {
                                        val = maxSegmentWidth_ - len1;
                                    }
                                    int addExtral = 4;
                                    start = start + len1 + val;
                                    if (start == lineEnd)
                                    {
                                        addExtral = 0;
                                    }
                                    int lineCode = GetLineCode(len1, val + addExtral);
                                    sb.Append((char)lineCode);
                                }

                            }
                        }
                    }



                    // Only the appended axis entry sets adjust, so every real value reaches this
                    // branch.
                    if (!adjust)
                    {
                        if (dotCode == 0 && !(hasZero))
                        {
                            // The dot is encoded as its offset from the cursor. With pos 80 and
                            // prevPos 50 this is Code_FilledDot + 30.
                            dotCode = filledDotCode + pos - prevPos;
                        }
                        if (dotCode != 0)
                        {
                            sb.Append(((char)dotCode).ToString());

                            if (value < 0)
                            {
                                // sb.Length right after the append is the 1-based position of the
                                // dot character. Negative dots cycle through colors 4..7 by their
                                // negative index, and positive dots through 0..3.
                                formatterList.Add(new StringFormatter(sb.Length, 1, colors_[valueList[i].NegativeIndex % 4 + 4], ChartFontName));
                                negIndex++;
                            }
                            else
                            {
                                formatterList.Add(new StringFormatter(sb.Length, 1, colors_[valueList[i].PositiveIndex % 4], ChartFontName));
                                posIndex++;
                            }
                        }
                    }
                }
                else
                {
                    posIndex++;
                }
            }


            // The last step covers the rest of the width. With prevPos 95 and chartSize 115 it is
            // Code_Step + 20.
            int endCode = Code_Step + chartSize - prevPos;
            sb.Append(((char)endCode).ToString());
            // Stored in the inherited chart string field as well as returned.
            chartString_ = sb.ToString();

            return chartString_;
        }
    }
}
