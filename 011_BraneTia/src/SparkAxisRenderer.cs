using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace BraneTia
{
    /// <summary>
    /// Value axis under bar charts and bullet graphs: works out the scale (rounded min/max, unit)
    /// and its tick marks; the chart string holds the tick labels.
    /// </summary>
    public class SparkAxisRenderer : SparkFormattedRenderer
    {
        /// <summary>
        /// Low: an axis under a chart (line at the top of its cell, tick marks and labels below);
        /// High: an axis over a chart (line at the bottom, marks and labels above). The numbers
        /// are those of the formula parameter.
        /// </summary>
        public enum TickmarkLabelStyleType
        {
            None = 0,
            Low = 1,
            High = 2,
            HighWithLabels = 3,
            LowWithLabels = 4
        }

        private TickmarkLabelStyleType tickmarkLabelStyle_ = TickmarkLabelStyleType.None;
        private double width_ = 15;
        private bool autoRoundMinMax_;
        private double min_;
        private double max_ = 1;
        private double unit_;
        private bool autoUnits_;
        private int numberTickmarks_;
        private string numberFormatTickMarksLabels_ = "";
        private int color_ = -1;

        public SparkAxisRenderer()
        {
            values_ = null;
            ChartFontName = DataLabelFontName;
        }

        public TickmarkLabelStyleType TickmarkLabelStyle { get { return tickmarkLabelStyle_; } set { tickmarkLabelStyle_ = value; } }
        public double Width { get { return width_; } set { width_ = value; } }
        public bool AutoRoundMinMax { get { return autoRoundMinMax_; } set { autoRoundMinMax_ = value; } }
        public double Min { get { return min_; } set { min_ = value; } }
        public double Max { get { return max_; } set { max_ = value; } }
        public double Unit { get { return unit_; } set { unit_ = value; } }
        public bool AutoUnits { get { return autoUnits_; } set { autoUnits_ = value; } }
        public int NumberTickmarks { get { return numberTickmarks_; } set { numberTickmarks_ = value; } }
        public string NumberFormatTickMarksLabels { get { return numberFormatTickMarksLabels_; } set { numberFormatTickMarksLabels_ = value; } }
        public int Color { get { return color_; } set { color_ = value; } }

        public bool HasLabels
        {
            get { return tickmarkLabelStyle_ == TickmarkLabelStyleType.HighWithLabels || tickmarkLabelStyle_ == TickmarkLabelStyleType.LowWithLabels; }
        }

        /// <summary>
        /// Works out the scale and returns the tick labels; the argument is not used.
        /// </summary>
        public string Calculate(double value)
        {
            formatterList.Clear();
            double min = Math.Min(min_, max_);
            double max = Math.Max(min_, max_);
            if (max == min)
            {
                max = min + 1;
            }
            if (autoUnits_ || unit_ <= 0)
            {
                unit_ = NiceUnit((max - min) / (numberTickmarks_ > 1 ? numberTickmarks_ - 1 : 5));
            }
            if (autoRoundMinMax_)
            {
                min = Math.Floor(min / unit_) * unit_;
                max = Math.Ceiling(max / unit_) * unit_;
            }
            min_ = min;
            max_ = max;

            StringBuilder sb = new StringBuilder();
            if (HasLabels)
            {
                foreach (double tick in GetTickmarks())
                {
                    if (sb.Length > 0) sb.Append(' ');
                    sb.Append(FormatLabel(tick));
                }
            }
            chartString_ = sb.ToString();
            if (chartString_.Length > 0)
            {
                formatterList.Add(new StringFormatter(1, chartString_.Length, color_, ChartFontName));
            }
            return chartString_;
        }

        /// <summary>
        /// The tick values from Min to Max, one per Unit.
        /// </summary>
        public double[] GetTickmarks()
        {
            List<double> ticks = new List<double>();
            if (unit_ > 0 && max_ > min_)
            {
                int count = (int)Math.Floor((max_ - min_) / unit_ + 1e-9);
                for (int i = 0; i <= count && i <= 1000; i++)
                {
                    ticks.Add(min_ + i * unit_);
                }
            }
            return ticks.ToArray();
        }

        public string FormatLabel(double tick)
        {
            IFormatProvider provider = NumberFormatInfo != null ? (IFormatProvider)NumberFormatInfo : CultureInfo.CurrentCulture;
            try
            {
                return tick.ToString(numberFormatTickMarksLabels_, provider);
            }
            catch (FormatException)
            {
                return tick.ToString(provider);
            }
        }

        private static double NiceUnit(double rawUnit)
        {
            if (!(rawUnit > 0) || double.IsInfinity(rawUnit))
            {
                return 1;
            }
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(rawUnit)));
            double fraction = rawUnit / magnitude;
            double nice = fraction <= 1 ? 1 : fraction <= 2 ? 2 : fraction <= 5 ? 5 : 10;
            return nice * magnitude;
        }
    }
}
