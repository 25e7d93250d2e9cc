using System;

namespace BraneTia
{
    /// <summary>
    /// Statistics of a value series.
    /// </summary>
    public static class Stat
    {
        public static double Average(double[] values)
        {
            if (values == null || values.Length == 0)
                return 0;
            double sum = 0;
            for (int i = 0; i < values.Length; i++)
                sum += values[i];
            return sum / values.Length;
        }

        /// <summary>
        /// Sample standard deviation (n - 1); 0 for fewer than two values.
        /// </summary>
        public static double StandardDeviation(double[] values)
        {
            if (values == null || values.Length < 2)
                return 0;
            double average = Average(values);
            double sum = 0;
            for (int i = 0; i < values.Length; i++)
                sum += (values[i] - average) * (values[i] - average);
            return Math.Sqrt(sum / (values.Length - 1));
        }
    }
}
