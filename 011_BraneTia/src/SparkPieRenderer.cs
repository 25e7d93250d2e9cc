/*
 * Turns a list of values into a string for a pie chart font. The values are made absolute, divided
 * by their sum and accumulated, and each cumulative share becomes one glyph colored for its slice.
 * Monochrome mode draws only the first value as a share of 1, plus a base glyph. The caller's
 * array is rewritten in place, since values_ refers to it and CalculateMetrics and ScaleValues
 * change its entries.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace BraneTia
{
    /// <summary>
    /// Summary description for SparkPieRenderer.	
    /// </summary>
    public class SparkPieRenderer : SparkFormattedRenderer
    {
        private double min_;
        private double max_;
        private double low_;
        private double high_;
        private double span_;
        private double sum_;

        private int[] colors = new int[8];

        public int[] Colors
        {
            get { return colors; }
            set { colors = value; }
        }

        public SparkPieRenderer()
        {
            ChartFontName = "Micro Pie Charts 3.0";
        }

        /// <summary>
        /// Needs at least one value because it reads values_[0]. The absolute values and their sum
        /// feed ScaleValues, where an all-zero array makes every share NaN.
        /// </summary>
        private void CalculateMetrics()
        {
            min_ = values_[0];
            max_ = values_[0];
            sum_ = 0;
            for (int i = 0; i <= values_.GetUpperBound(0); i++)
            {
                values_[i] = Math.Abs(values_[i]);
            }
            for (int i = 0; i <= values_.GetUpperBound(0); i++)
            {
                if (values_[i] < min_) min_ = values_[i];
                if (values_[i] > max_) max_ = values_[i];
                sum_ += values_[i];
            }
            low_ = min_;
            high_ = max_;
        }


        /// <summary>
        /// The code is 0xE000 + elementsLength * (top - bottom) + bottom; with elementsLength 40,
        /// bottom 1 and top 10 it gives 0xE000 + 361.
        /// </summary>
        private int CodeFromPosition(int bottom, int top)
        {
            int code = 0xE000;
            code = code + elementsLength * (top - bottom) + bottom;

            return code;
        }

        private void ScaleValues()
        {
            for (int i = 0; i <= values_.GetUpperBound(0); i++)
            {
                values_[i] = values_[i] / sum_;
            }
        }

        /// <summary>
        /// this function takes the double[] array of values and returns the char-value-string of the pie chart
        /// </summary>
        /// <returns>a string of chars that represent the pie chart</returns>
        public string Calculate(double[] values)
        {
            int color;

            int currentStepPosition = 1;
            int value;

            const int CodeOffset = 0xE800;
            StringBuilder stringBuilder = new StringBuilder();

            formatterList.Clear();

            // The pie is resolved into 40 steps, so a share rounds to a top between 0 and 40.
            elementsLength = 40;
            values_ = values;

            CalculateMetrics();
            if (!Monochrome)
            {
                ScaleValues();

                double[] cumSum = new Double[values.GetLength(0) + 1];
                cumSum[0] = 0;
                for (int i = 0; i <= values.GetUpperBound(0); i++)
                {
                    cumSum[i + 1] = Math.Abs(values[i]) + cumSum[i];
                }

                // Walks the slices from last to first, so the widest cumulative span is emitted
                // first; each glyph spans from 1 to the rounded cumulative share. Example: [1, 3]
                // gives shares [0.25, 0.75] and cumulative [0, 0.25, 1]; slice 2 gets top 40 and
                // colors[1], slice 1 top 10 and colors[0].
                for (int i = cumSum.GetUpperBound(0); i > 0; i--)
                {
                    value = (int)(Math.Abs(Math.Round(cumSum[i] * elementsLength)));
                    if (value >= 1) // don't display very small bars
                    {
                        stringBuilder.Append(((char)CodeFromPosition(1, value)).ToString());
                        color = colors[(i - 1) % 8];
                        formatterList.Add(new StringFormatter(currentStepPosition++, 1, color, ChartFontName));
                    }
                }
            }
            else
            {

                // A first value above 1 is drawn as a full pie. A value of 0, or one that rounds
                // to 0 steps, gets no value glyph, only the base U+E800 glyph.
                values[0] = (values[0] < 0 || values[0] > 1) ? 1.0 : values[0];
                if (values[0] != 0)
                {
                    value = (int)(Math.Abs(Math.Round(values[0] * elementsLength)));
                    if (value >= 1) // don't display very small bars
                    {
                        stringBuilder.Append(((char)CodeFromPosition(1, value)).ToString());
                    }
                }
                stringBuilder.Append((char)CodeOffset);
            }

            currentStepPosition = stringBuilder.Length + 1;

            // Every pie string, in either mode, ends with the empty character and U+E100.
            stringBuilder.Append(emptyChar_.ToString());
            stringBuilder.Append('\uE100');

            chartString_ = stringBuilder.ToString();
            return chartString_;
        }
    }
}
