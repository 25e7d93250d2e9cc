using System;
using System.Text;

namespace BraneTia
{
    /// <summary>
    /// This class renders win/lose charts.
    /// </summary>
    public class SparkWinLoseRenderer : SparkFormattedRenderer
    {
        /// <summary>
        /// Color used to paint "tie" whiskers.
        /// </summary>
        public int TieWhiskerColor
        {
            get { return tieWhiskerColor_; }
            set { tieWhiskerColor_ = value; }
        }

        /// <summary>
        /// Color used to paint "win" whiskers.
        /// </summary>
        public int WinWhiskerColor
        {
            get { return winWhiskerColor_; }
            set { winWhiskerColor_ = value; }
        }

        /// <summary>
        /// Color used to paint "lose" whiskers. 
        /// </summary>
        public int LoseWhiskerColor
        {
            get { return loseWhiskerColor_; }
            set { loseWhiskerColor_ = value; }
        }

        private int loseWhiskerColor_ = -1;
        private int winWhiskerColor_ = -1;
        private int tieWhiskerColor_ = -1;

        /// <summary>
        /// Initializes the object and sets ChartFontName to be "Micro Columns Charts 3.0"
        /// </summary>
        public SparkWinLoseRenderer()
        {
            values_ = null;
            ChartFontName = "Micro Columns Charts 3.0";
        }

        /// <summary>
        /// This version of the method performs calculation of the whisker chart
        /// but does not accept any values. It uses the values that are
        /// already set on the renderer.
        /// </summary>
        /// <returns>Chart string</returns>
        public string Calculate()
        {
            return Calculate(null);
        }

        /// <summary>
        /// This version of the method accepts the values array and calculates the whisker
        /// chart accordingly.
        /// </summary>
        /// <param name="values">Set of values</param>
        /// <returns>Chart string</returns>
        public string Calculate(double[] values)
        {
            formatterList.Clear();
            int start, len;
            if (values != null)
            {
                values_ = values;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append('\uE290'.ToString());

            for (int i = 0; i != values_.GetUpperBound(0) + 1; ++i)
            {
                if (winWhiskerColor_ != -1 && values_[i] > 0)
                {
                    start = sb.Length + 1;
                    sb.Append('\uE5B0'.ToString());
                    len = sb.Length - start + 1;
                    formatterList.Add(new StringFormatter(start, len, winWhiskerColor_, ChartFontName));
                }
                else if (values_[i] > 0)
                {
                    sb.Append('\uE5B0'.ToString());
                }
                else if (tieWhiskerColor_ != -1 && values_[i] == 0)
                {
                    start = sb.Length + 1;
                    sb.Append('\uE2F7'.ToString());
                    len = sb.Length - start + 1;
                    formatterList.Add(new StringFormatter(start, len, tieWhiskerColor_, ChartFontName));
                }
                else if (values_[i] == 0)
                {
                    sb.Append('\uE2F7'.ToString());
                }
                else if (loseWhiskerColor_ != -1)
                {
                    start = sb.Length + 1;
                    sb.Append('\uE59C'.ToString());
                    len = sb.Length - start + 1;
                    formatterList.Add(new StringFormatter(start, len, loseWhiskerColor_, ChartFontName));
                }
                else
                {
                    sb.Append('\uE59C'.ToString());
                }

                sb.Append('\uE290'.ToString());
            }

            if (formatterList.Count == 0)
                formatterList.Add(new StringFormatter(1, sb.Length, -1, ChartFontName));

            sb.Append('\uED00'.ToString());

            chartString_ = sb.ToString();
            if (ChartString.Length > SparkRenderer.MaxChartSize)
                throw new IndexOutOfRangeException("The chart string is too long!");

            return chartString_;
        }
    }
}
