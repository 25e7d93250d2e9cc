/*
 * Turns qualitative range values into a string of private-use glyphs for a bar chart font, with
 * StringFormatter entries that color single characters. Calculate drives the work: PrepareValues
 * makes ascending cumulative boundaries around zero, CalculateMetrics shifts them so the axis
 * minimum is 0, and CalculateSegment maps each boundary to a glyph code made of a base constant
 * plus a width in scaled units. Bars wider than MaxSegmentWidth are laid out in chunks, with
 * currentSegmentOffset and start shared between Calculate and CalculateSegment.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;

namespace BraneTia
{
    /// <summary>
    /// Summary description for SparkBarRenderer.	
    /// </summary>
    public class SparkBarRenderer : SparkFormattedRenderer
    {
        /// <summary>
        /// Bar length in caller units; Calculate multiplies it by 0.825 * 14 and truncates, so the
        /// default 15 gives 173 glyph units.
        /// </summary>
        private double width_ = 15;
        private int performanceColor_ = -1;
        private int projectionColor_ = -1;
        private int referenceValueColor_ = -1;
        private int referenceValue2Color_ = -1;
        /// <summary>
        /// Palette indexes for the range segments; bar charts pick from all eight, other graph
        /// types only from the first five, and the zero-bar placeholder uses colors[0].
        /// </summary>
        private int[] colors = new int[8];

        public enum BulletGraphTypeType
        {
            PerformanceBar,
            PerformanceDot,
            BarChart
        }
        /// <summary>
        /// Working state for one glyph: value_ is a shifted boundary, codeOffset_ a glyph base
        /// constant and segmentWidth_ receives the boundary's absolute scaled position. offset_ is
        /// never assigned, so it stays 0, which CalculateSegment needs before it emits anything.
        /// </summary>
        private struct SegmentType
        {
            public double value_;
            public int offset_;
            public int color_;
            public int codeOffset_;
            public int segmentWidth_;
            public int length_;
            public int index_;
        }

        private double[] qualitativeRanges_;
        private double[] qualitativeRangesScaled_;

        private double min_;
        /// <summary>
        /// Values last given through Min and Max; Calculate copies them back into min_ and max_ on
        /// each run, because CalculateMetrics leaves min_ at 0 and max_ shifted.
        /// </summary>
        private double userMin_;
        /// <summary>
        /// The user minimum and maximum are honored only when Stacked100Percent is false; otherwise
        /// the axis runs from the first boundary to the last.
        /// </summary>
        private bool hasMin_;
        private double max_;
        private double userMax_;
        private bool hasMax_;
        private double sum_;
        private double low_;
        private double high_;

        private double performanceValue_;
        private double projectionValue_;

        private double referenceValue_;
        private double referenceValue2_;

        private bool stacked100Percent_;

        private BulletGraphTypeType bulletGraphType_;

        /// <summary>
        /// Set the segment values before Calculate; afterwards the getter returns the boundaries
        /// Calculate derived, so a second Calculate would treat those boundaries as values unless
        /// the property is set again.
        /// </summary>
        public double [] QualitativeRanges
		{
			get { return qualitativeRanges_; }
			set { qualitativeRanges_ = value; }
		}

        public double ReferenceValue
		{
			get { return referenceValue_; }
			set { referenceValue_ = value; }
		}

        public int ReferenceValueColor  
        {
            get { return referenceValueColor_; }
            set { referenceValueColor_ = value; }
        }

        public double ReferenceValue2
        {
            get { return referenceValue2_; }
            set { referenceValue2_ = value; }
        }

        public int ReferenceValue2Color
        {
            get { return referenceValue2Color_; }
            set { referenceValue2Color_ = value; }
        }

        public double ProjectionValue
		{
			get { return projectionValue_; }
			set { projectionValue_ = value; }
		}

        public int ProjectionColor
        {
            get { return projectionColor_; }
            set { projectionColor_ = value; }
        }

        public double PerformanceValue
		{
			get { return performanceValue_; }
			set { performanceValue_ = value; }
		}

        public int PerformanceColor
        {
            get { return performanceColor_; }
            set { performanceColor_ = value; }
        }

        /// <summary>
        /// Only BarChart changes the output here: it selects the color scheme split at zero and
        /// adds the closing glyph.
        /// </summary>
        public BulletGraphTypeType BulletGraphType
        {
            get { return bulletGraphType_; }
            set { bulletGraphType_ = value; }
        }

        public int[] Colors
        {
            get { return colors; }
            set { colors = value; }
        }

        public double Width
        {
            get { return width_; }
            set { width_ = value; }
        }

        private double widthCell;

        public double WidthCell
        {
            get { return widthCell; }
            set { widthCell = value; }
        }

        /// <summary>
        /// The getter returns the working value, which is 0 after any Calculate call; the setter
        /// also records the user value that Calculate starts from.
        /// </summary>
        public double Min
        {
            get { return min_; }
            set { min_ = value; userMin_ = value; }
        }

        public double Max
        {
            get { return max_; }
            set { max_ = value; userMax_ = value; }
        }

        public bool Stacked100Percent
        {
            get { return stacked100Percent_; }
            set { stacked100Percent_ = value; }
        }

        public bool HasMin
        {
            get { return hasMin_; }
            set { hasMin_ = value; }
        }

        public bool HasMax
        {
            get { return hasMax_; }
            set { hasMax_ = value; }
        }

        /// <summary>
        /// Index of the last negative boundary after CalculateMetrics, or -1 when no boundary is
        /// negative; Calculate uses it to split bar chart colors between the negative and positive
        /// sides.
        /// </summary>
        int  zeroIndex_ = 0;
        public int ZeroIndex
        {
            get { return zeroIndex_; }
            set { zeroIndex_ = value; }
        }

        /// <summary>
        /// Widest span, in scaled units, that one glyph may cover; longer bars are emitted as
        /// several chunks.
        /// </summary>
        private int maxSegmentWidth_ = 200;
        public int MaxSegmentWidth
        {
            get { return maxSegmentWidth_; }
            set { maxSegmentWidth_ = value; }
        }

        public double widthRelative_ = 1.0;

		public SparkBarRenderer() 
		{
            ChartFontName = "Micro Bar Charts 3.0";
            DataLabelAlignment = DataLabelAlignmentType.NoDataLabel;
		}

        /// <summary>
        /// Fixes the axis and adds -min_ to every boundary, shrinks max_ by the same amount, sets
        /// min_ to 0, then clamps boundaries into [0, max_]. minOffset_ records where the first
        /// boundary lands after the shift. Example: boundaries [-3, -2, 0, 3] with a user Min of -5
        /// give minOffset_ 2, boundaries [2, 3, 5, 8], max_ 8 and zeroIndex_ 1; without a user
        /// minimum min_ is -3, minOffset_ 0 and the boundaries become [0, 1, 3, 6].
        /// </summary>
        private void CalculateMetrics()
        {
            int i = 0;
            while (i != QualitativeRanges.GetUpperBound(0)+1)
	        {
                if (QualitativeRanges[i] != 0)
                {
                    areAllValuesZero_ = false;
                    break;
                }
                i++;
	        }

                    if (!(HasMin && !stacked100Percent_))
                    {
                        min_ = QualitativeRanges[0];
                        sum_ = 0;
                    }
                    if (!(HasMax && !stacked100Percent_))
                    {
                        max_ = QualitativeRanges[QualitativeRanges.Length-1];
                    }

                    // Taken before the loop because the loop overwrites QualitativeRanges[0];
                    // together with minOffset_ the amount added to each entry is -min_.
                    double minBackup = -QualitativeRanges[0];

                    minOffset_ = -1 * (min_ - QualitativeRanges[0]);
                    zeroIndex_ = -1;
                    for (i = 0; i < QualitativeRanges.Length; i++)
                    {
                        if (QualitativeRanges[i] < 0)
                        {
                            zeroIndex_ = i;
                        }
                        QualitativeRanges[i] += minBackup + minOffset_;
                    }

                    max_ += -min_;
                    min_ = 0;

                    // Clamping matters when a user Min or Max cuts into the data: boundaries
                    // outside the axis are pinned to its ends so no segment reaches past the bar.
                    for(i = 0; i < QualitativeRanges.Length; i++)
                    {
                        if (QualitativeRanges[i] > max_)
                        {
                            QualitativeRanges[i] = max_;
                        }
                    }


                    for (i = 0; i < QualitativeRanges.Length; i++)
                    {
                        if (QualitativeRanges[i] < min_)
                        {
                            QualitativeRanges[i] = min_;
                        }
                    }

                    low_ = min_;
                    high_ = max_;

                    // After the shift this is the distance from the first boundary to the last,
                    // unless clamping moved them.
                    sum_ = QualitativeRanges[QualitativeRanges.GetUpperBound(0)] - minOffset_;
        }

        /// <summary>
        /// Needs qualitativeRangesScaled_ sized one less than QualitativeRanges, as Calculate
        /// allocates it. With boundaries [0, 1, 3, 6] and max_ 6 it stores [1/6, 2/6, 3/6].
        /// </summary>
        private void ScaleValues()
        {
            for (int i = 1; i != QualitativeRanges.GetUpperBound(0) + 1; i++)
            {
                qualitativeRangesScaled_[i-1] = (QualitativeRanges[i] - QualitativeRanges[i-1]) / (max_ - min_);
            }
        }

        /// <summary>
        /// Shared with CalculateSegment: currentSegmentOffset counts the scaled units earlier
        /// glyphs already cover, and every width is measured from it.
        /// </summary>
        double totalSegmentWidth;
        int currentSegmentOffset;

        /// <summary>
        /// Reset by each Calculate and set once any segment reaches past currentSegmentOffset;
        /// while false, ShowZeroBars adds a placeholder glyph.
        /// </summary>
        private bool isSegmentDrawn = false;
        /// <summary>
        /// Turns one boundary into at most one glyph appended to stringBuilder, plus a formatter at
        /// the 1-based position start, which it increments first. The code is segment.codeOffset_
        /// plus the boundary's width past currentSegmentOffset, snapped to maxSegmentWidth_.
        /// Returns false when the value lies outside [min_, max_] or its width cannot be placed;
        /// Calculate ignores the result.
        /// </summary>
        private bool CalculateSegment(ref SegmentType segment, ref StringBuilder stringBuilder, ref ColorFormatters formatterList, ref int start, ref int currentStepPosition, ref double remainder)
        {
            int code;
            int dValue;

            if (segment.value_ >= min_ && segment.value_ <= max_)
            {
                // Example: value 3 on an axis of 0 to 6 with scaledWidth_ 173 gives
                // Math.Round(86.5) = 86, since Math.Round rounds halves to the even neighbour.
                dValue = (int)Math.Round((segment.value_ - min_) / (max_ - min_) * scaledWidth_);

                segment.segmentWidth_ = dValue;

                dValue -= currentSegmentOffset;
                if (dValue <= 0)
                {
                    return true;
                }

                isSegmentDrawn = true;

                if (segment.codeOffset_ == Code_Dot && dValue < maxSegmentWidth_ + 3 && dValue > -4)
                {
                    int start_ = dValue - 4;
                    int end_ = dValue + 3;
                    for (int i = start_; i <= end_ && i < maxSegmentWidth_ && i + currentSegmentOffset < scaledWidth_; i++)
                    {
                        if (i > 0 && i < maxSegmentWidth_ )
                        {
                            start++;
                            code = 0xEA60 + i;
                            stringBuilder.Append(((char)code).ToString());
                            formatterList.Add(new StringFormatter(start, 1, segment.color_, ChartFontName));
                        }
                        else
                            if (i == maxSegmentWidth_ - 1)
                            {
                                start++;
                                code = Code_SecondlastDot + i;
                                stringBuilder.Append(((char)code).ToString());
                                formatterList.Add(new StringFormatter(start, 1, segment.color_, ChartFontName));
                            }
                    }
                    return true;
                }

                if (segment.codeOffset_ == Code_Dot)
                {
                    return true;
                }

                // Reduces to: go on when dValue is at most maxSegmentWidth_ or the segment is a
                // performance bar or a qualitative range; other kinds wider than one glyph fall
                // through to return false.
                if (!(dValue > maxSegmentWidth_ && (dValue <= maxSegmentWidth_ || (segment.codeOffset_ != Code_Performancebar && segment.codeOffset_ != Code_Qualitativerange))))
                {
                    //Snap value to maximum cell width
                    if (dValue > maxSegmentWidth_ && dValue <= scaledWidth_)
                    {
                        // One glyph covers at most maxSegmentWidth_ units; the rest is drawn in
                        // the next chunk after Calculate advances currentSegmentOffset.
                        // Performance bars get one extra unit.
                        dValue = maxSegmentWidth_;
                        if (segment.codeOffset_ == Code_Performancebar)
                        {
                            dValue += 1;
                        }
                    }

                    // If the next inner boundary also reaches the chunk end, both would snap to
                    // the same width, so only the innermost such boundary emits a glyph.
                    if (segment.codeOffset_ == Code_Qualitativerange && segment.value_ > QualitativeRanges[segment.index_ - 1] && dValue == maxSegmentWidth_)
                    {
                        int currentScaledValue = (int)Math.Round((QualitativeRanges[segment.index_ - 1] - min_) / (max_ - min_) * scaledWidth_);
                        if(currentScaledValue - currentSegmentOffset >= maxSegmentWidth_)
                        {
                            return true;
                        }
                    }

                    if (dValue >= 0 && dValue <= scaledWidth_)
                    {
                        if (segment.offset_ == 0)
                        {
                            if (dValue + currentSegmentOffset == scaledWidth_ && segment.codeOffset_ == Code_Dot)
                            {
                                segment.codeOffset_ = Code_Dot;
                            }

                            if (dValue + currentSegmentOffset == scaledWidth_ - 1 && segment.codeOffset_ == Code_Dot)
                            {
                                segment.codeOffset_ = Code_Dot;
                            }

                            if (dValue > 0 || segment.codeOffset_ == Code_Dot || segment.codeOffset_ == Code_Referenceline)
                            {
                                start++;

                                if (segment.codeOffset_ == Code_Qualitativerange)
                                {
                                    int currentScaledValue = (int)Math.Round((qualitativeRanges_[qualitativeRanges_.Length - 1] - min_) / (max_ - min_) * scaledWidth_);
                                    currentScaledValue -= currentSegmentOffset;

                                    // A snapped range glyph is lengthened by up to 6 units but
                                    // never past the last boundary. Example: maxSegmentWidth_ 200
                                    // and a last boundary 203 units past the offset give diff 3
                                    // and the code Code_Qualitativerange + 203.
                                    if (dValue == maxSegmentWidth_)
                                    {
                                        int diff = 6;
                                        if (currentScaledValue - dValue < diff)
                                        {
                                            diff = currentScaledValue - dValue;
                                        }
                                        dValue += diff;
                                    }
                                }

                                if (segment.codeOffset_ == Code_Referenceline)
                                {
                                    dValue += 1;
                                }

                                code = segment.codeOffset_ + dValue;
                                stringBuilder.Append(((char)code).ToString());

                                formatterList.Add(new StringFormatter(start, 1, segment.color_, ChartFontName));
                            }
                            return true;
                        }


                    }
                }

            }
            return false;
            
        }

        /// <summary>
        /// Stable partition: negatives first in their given order, then zero and positive values.
        /// It fills a new array and repoints the ref argument, so [2, -1, 3, -4] becomes [-1, -4,
        /// 2, 3] and the old array is not changed.
        /// </summary>
        public void OrderQualitativeRanges(ref double[] qualitativeRanges)
        {
            int j = 0;
            double [] valuesSortedHelper = new double[qualitativeRanges.Length];

            for (int i = 0; i < qualitativeRanges.Length; i++)
            {
                if(qualitativeRanges[i] < 0)
                    valuesSortedHelper[j++] = qualitativeRanges[i];
            }
            for (int i = 0; i < qualitativeRanges.Length; i++)
            {
                if (qualitativeRanges[i] >= 0)
                    valuesSortedHelper[j++] = qualitativeRanges[i];
            }
            qualitativeRanges = valuesSortedHelper;

        }

        /// <summary>
        /// Turns n segment lengths into n + 1 ascending boundaries with 0 between the negative and
        /// positive segments. Example: [3, -1, -2] is ordered to [-1, -2, 3]; the forward pass
        /// gives [-1, -2, 0, 3] and the backward pass adds -2 into the first slot, giving [-3, -2,
        /// 0, 3].
        /// </summary>
        private double[] PrepareValues(double[] values)
        {
            double[] valuesSorted = new double[values.Length + 1];

            bool breakPointHasChanged = false;

            OrderQualitativeRanges(ref values);

            for (int i = 0; i <= values.GetUpperBound(0); i++)
            {
                // The first positive value opens the 0 boundary, and every later value writes one
                // slot further right; if no value is positive, the last slot stays 0.
                if(values[i] > 0 && !breakPointHasChanged)
                {
                    valuesSorted[i] = 0;
                    valuesSorted[i+1] = values[i] + valuesSorted[i];
                    breakPointHasChanged = true;
                }
                else
                {
                    if (breakPointHasChanged)
                        valuesSorted[i+1] = values[i] + valuesSorted[i];
                    else
                        valuesSorted[i] = values[i] + valuesSorted[i];
                }
                
            }
            // Runs right to left so each negative boundary adds in the already summed one nearer
            // 0, which makes the negative side cumulative.
            for (int i = values.GetUpperBound(0); i > 0; i--)
            {
                if (values[i] < 0)
                {
                    valuesSorted[i - 1] = valuesSorted[i] + valuesSorted[i - 1];
                }
            }

            return valuesSorted;
        }

        /// <summary>
        /// Plain total of the raw values, negatives included, so [-1, -2, 3] sums to 0; Calculate
        /// shows this total in the data label.
        /// </summary>
        private double GetSum(double[] values)
        {
            double result = 0;
            for(int i=0; i< values.Length;i++)
            {
                result += values[i];
            }
            return result;
        }

        private double minOffset_ = 0;
        /// <summary>
        /// Base codes of the glyph families, 400 apart; a width in scaled units is added to a base
        /// to pick the glyph.
        /// </summary>
        const int Code_Qualitativerange = 0xE290;
        const int Code_Performancebar = 0xE420;
        const int Code_Step = 0xE5B0;
        const int Code_Referenceline = 0xE740;
        const int Code_Dot = 0xE8D0;

        const int Code_LastDot = 0xE8D0;
        const int Code_SecondlastDot = 0xE8D0;
        const int Code_OverfowMarker = 0xE8D0;
        private double scaledWidth_;
        private bool areAllValuesZero_ = true;

        /// <summary>
        /// Rebuilds the chart string and formatterList from scratch in a fixed order: boundaries,
        /// metrics, optional left label, step glyphs up to the first boundary, range glyphs in
        /// chunks, optional zero-bar placeholder, the empty character, optional right label and,
        /// for bar charts, a closing glyph.
        /// </summary>
        public string Calculate(double value)
        {
            int code;
            int color;
            int currentSegmentOffsetNext = 0;
            double remainder = 0;

            scaledWidth_ = (int)((double)width_ * (double)0.825 * 14);

            int start;
            SegmentType segment = new SegmentType();
            StringBuilder stringBuilder = new StringBuilder();

            // A null QualitativeRanges is reported as IndexOutOfRangeException.
            if (this.QualitativeRanges == null)
            {
                throw new IndexOutOfRangeException();
            }

            // Summed before PrepareValues replaces the array, so the label shows the total of the
            // values as given.
            double totalValue = GetSum(this.QualitativeRanges);
            min_ = userMin_;
            max_ = userMax_;
            isSegmentDrawn = false;
            
            this.QualitativeRanges = PrepareValues(this.QualitativeRanges);
            qualitativeRangesScaled_ = new double[this.qualitativeRanges_.GetUpperBound(0)];

            bool noLength = true;
            // noLength is true when every boundary is 0, for example when all values are 0; such a
            // bar draws nothing visible.
            for (int i = 0; i < QualitativeRanges.Length; i++)
            {
                if (this.QualitativeRanges[i] != 0)
                {
                    noLength = false;
                    break;
                }
            }

            CalculateMetrics();
         
            formatterList.Clear();

            ScaleValues();

            // start is the label's first 1-based position, and count is its length including the
            // trailing space, so the formatter covers the whole label.
            if (DataLabelAlignment == DataLabelAlignmentType.AlignLeft)
            {
                    start = stringBuilder.Length + 1;
                    if (NumberFormatInfo != null)
                        stringBuilder.Append(String.Format(NumberFormatInfo, "{0:" + DataLabelFormatString + "}", totalValue) + " ");
                    else
                        stringBuilder.Append(String.Format("{0:" + DataLabelFormatString + "}", totalValue) + " ");

                    int count = (stringBuilder.Length - start + 1);

                    color = DataLabelColor != -1 ? DataLabelColor : 1;

                    formatterList.Add(new StringFormatter(start, count, color, this.DataLabelFontName, this.DataLabelFontSize, true));
            }

            currentSegmentOffset = 0;
            totalSegmentWidth = scaledWidth_;

            // From here start counts the characters already written; each glyph increments it
            // before use, so formatter positions stay 1-based and in step with the text.
            start = stringBuilder.Length;
            this.currentSegmentOffset = 0;

            int segmentOffset = 0;
            // Fills the gap from the axis start to the first boundary with step glyphs that get no
            // formatter, at most maxSegmentWidth_ units each. Example: minOffset_ 2, max_ 8 and
            // scaledWidth_ 173 give round(43.25) = 43, one Code_Step + 43 glyph, and the next pass
            // finds 0 left.
            do
            {
                segmentOffset = (int)Math.Round((double)(minOffset_ - this.min_) / (this.max_ - this.min_) * scaledWidth_);
                segmentOffset -= currentSegmentOffset;

                if (segmentOffset > maxSegmentWidth_)
                {
                    segmentOffset = maxSegmentWidth_;
                }

                if (segmentOffset > 0)
                {
                    code = Code_Step + (int)(segmentOffset);
                    stringBuilder.Append(((char)code).ToString());
                    start++;
                    currentSegmentOffset += segmentOffset;
                }
            } while (segmentOffset > 0);

            // Each pass draws every range segment relative to currentSegmentOffset, outermost
            // boundary first, then emits a step glyph that moves the offset on. Passes stop at the
            // last boundary or at totalSegmentWidth.
            do
            {
                SegmentType[] segments = new SegmentType[this.qualitativeRanges_.GetLength(0)];
                // Bar charts color negative segments from colors[4] upward and positive segments
                // from colors[0] upward, in each case starting with the segment nearest 0.
                // Example: boundaries [-3, -2, 0, 3] with zeroIndex_ 1 give order 0, so segment 3
                // takes colors[0], segment 2 colors[4] and segment 1 colors[5].
                int index = 4;
                int order = qualitativeRanges_.GetUpperBound(0) - 1;

                if (zeroIndex_ != -1)
                {
                    order -= zeroIndex_ + 1;
                }

                for (int i = this.qualitativeRanges_.GetUpperBound(0); i != 0; i--)
                {
                    if (bulletGraphType_ == BulletGraphTypeType.BarChart)
                    {
                        if (i <= zeroIndex_ + 1)
                        {
                            color = colors[index % 8];
                            index++;
                        }
                        else
                        {
                            color = colors[order % 8];
                            order--;
                        }
                    }
                    else
                        color = colors[(i - 1) % 5];
                    segment.index_ = i;
                    segment.codeOffset_ = Code_Qualitativerange;
                    segment.color_ = color;
                    segment.value_ = this.QualitativeRanges[i];
                    CalculateSegment(ref segment, ref stringBuilder, ref formatterList, ref start, ref currentSegmentOffsetNext, ref remainder);
                    segments[i] = segment;
                }
                // Position of the last boundary; the part of it past currentSegmentOffset decides
                // whether the bar needs another chunk.
                int dValue = (int)Math.Round((QualitativeRanges[qualitativeRanges_.Length - 1] - min_) / (max_ - min_) * scaledWidth_);

                if (dValue - currentSegmentOffset > 0)
                {
                    if (dValue - currentSegmentOffset < maxSegmentWidth_)
                    {
                        code = Code_Step + (dValue - currentSegmentOffset);
                        stringBuilder.Append(((char)code).ToString());
                        start++;
                        break;
                    }
                    else if (currentSegmentOffset + maxSegmentWidth_ < totalSegmentWidth)
                    {
                        // A full-width step moves to the next chunk, and the loop draws the
                        // segments again from the new offset.
                        code = Code_Step + (maxSegmentWidth_);
                        stringBuilder.Append(((char)code).ToString());
                        start++;
                        currentSegmentOffset += (maxSegmentWidth_);
                    }
                    else
                    {
                        code = Code_Step + (int)totalSegmentWidth - currentSegmentOffset;
                        stringBuilder.Append(((char)code).ToString());
                        currentSegmentOffset += 2;
                        start++;
                        break;
                    }
                }
                else
                {
                    break;
                }

            } while (currentSegmentOffset < totalSegmentWidth);

            // 0xE291 is Code_Qualitativerange + 1, a one-unit range glyph in colors[0]; it is
            // added only when ShowZeroBars is set and nothing visible was drawn or Width is 0.
            if (ShowZeroBars && (noLength || Width == 0 || !isSegmentDrawn)) 
            {
                stringBuilder.Append(((char)0xe291).ToString());
                formatterList.Add(new StringFormatter(++start, 1, colors[0], ChartFontName));
            }

            stringBuilder.Append(emptyChar_);

            if (DataLabelAlignment == DataLabelAlignmentType.AlignRight)
            {
                    // 0xE5B3 is Code_Step + 3, a three-unit gap between the bar and the right
                    // label.
                    code = 0xe5b3;
                    stringBuilder.Append(((char)code).ToString());
                    start = stringBuilder.Length + 1;
                    if (NumberFormatInfo != null)
                        stringBuilder.Append(String.Format(NumberFormatInfo, "{0:" + DataLabelFormatString + "}", totalValue) + " ");
                    else
                        stringBuilder.Append(String.Format("{0:" + DataLabelFormatString + "}", totalValue) + " ");

                    int count = (stringBuilder.Length - start + 1);

                    color = DataLabelColor != -1 ? DataLabelColor : 1;

                    formatterList.Add(new StringFormatter(start, count, color, this.DataLabelFontName, this.DataLabelFontSize, true));
            }

            if (bulletGraphType_ == BulletGraphTypeType.BarChart)
                    stringBuilder.Append('\uE004'.ToString());

            chartString_ = stringBuilder.ToString();
            return chartString_;
        }
    }
}
