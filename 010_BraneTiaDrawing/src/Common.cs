/*
 * Array helpers for chart values: finding the range, filling nulls, clamping, converting between
 * double and double? arrays, and turning a finished bitmap. The double[] overload of
 * GetMinMaxCheckParamter goes through DoubleArrayToNullableDouble, so one loop serves both array
 * kinds, and GetMinMax seeds that loop with extreme values. TransformNullValues works on a clone,
 * while both CutValues overloads change the array they are given. Rotate may hand back the same
 * bitmap turned in place, or a new one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BraneTia.Functions
{
    /// <summary>
    /// Value helpers of the charts (null handling, min/max, clamping) and the rotation of a
    /// finished chart image.
    /// </summary>
    public static class Common
    {
        public enum NullValueTransformation
        {
            Zero,
            Interpolate
        }

        public static void GetMinMax(double[] values, out double min, out double max)
        {
            // Seeded with the extremes so the first value replaces both; with no values or a null
            // array, min stays double.MaxValue and max stays double.MinValue.
            min = double.MaxValue;
            max = double.MinValue;
            GetMinMaxCheckParamter(values, ref min, ref max);
        }

        /// <summary>
        /// Widens min/max to the (non-null) values.
        /// </summary>
        public static void GetMinMaxCheckParamter(double?[] values, ref double min, ref double max)
        {
            // The ref parameters carry an existing range, so calls on several arrays widen one
            // range; a null array leaves it as it was.
            if (values == null) return;
            foreach (double? value in values)
            {
                if (!value.HasValue) continue;
                if (value.Value < min) min = value.Value;
                if (value.Value > max) max = value.Value;
            }
        }

        public static void GetMinMaxCheckParamter(double[] values, ref double min, ref double max)
        {
            GetMinMaxCheckParamter(DoubleArrayToNullableDouble(values), ref min, ref max);
        }

        /// <summary>
        /// Returns a copy in which each null is 0, or the straight line between its neighbours
        /// (leading and trailing nulls stay null).
        /// </summary>
        public static double?[] TransformNullValues(double?[] values, NullValueTransformation transformation)
        {
            if (values == null) return null;
            // Clone copies the nullable values, so the caller's array is left as it was.
            double?[] result = (double?[])values.Clone();
            for (int i = 0; i < result.Length; i++)
            {
                if (result[i].HasValue) continue;
                if (transformation == NullValueTransformation.Zero)
                {
                    result[i] = 0;
                    continue;
                }
                // next stops on the first value after the run of nulls, or on the array length if
                // the run reaches the end.
                int next = i + 1;
                while (next < result.Length && !result[next].HasValue) next++;
                if (i == 0 || next == result.Length) continue;
                double before = result[i - 1].Value;
                // Spreads the gap over next - i + 1 steps from the value before the run; for [1,
                // null, null, 7], i is 1, next is 3, step is (7 - 1) / 3 = 2, and the nulls become
                // 3 and 5.
                double step = (result[next].Value - before) / (next - i + 1);
                for (int j = i; j < next; j++)
                {
                    result[j] = before + step * (j - i + 1);
                }
                // Jumps to next, which holds a value; the loop's i++ then moves past it.
                i = next;
            }
            return result;
        }

        /// <summary>
        /// Clamps the values into min..max, in place.
        /// </summary>
        public static void CutValues(double?[] values, float min, float max)
        {
            // Clamps in place; if min is above max, a value below min ends at max, because the
            // second test runs after the first.
            if (values == null) return;
            for (int i = 0; i < values.Length; i++)
            {
                if (!values[i].HasValue) continue;
                if (values[i].Value < min) values[i] = min;
                if (values[i].Value > max) values[i] = max;
            }
        }

        public static void CutValues(double[] values, float min, float max)
        {
            if (values == null) return;
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] < min) values[i] = min;
                if (values[i] > max) values[i] = max;
            }
        }

        public static double?[] DoubleArrayToNullableDouble(double[] values)
        {
            if (values == null) return null;
            double?[] result = new double?[values.Length];
            for (int i = 0; i < values.Length; i++) result[i] = values[i];
            return result;
        }

        /// <summary>
        /// The non-null values.
        /// </summary>
        public static double[] NullableDoubleArrayToDouble(double?[] values)
        {
            // Drops nulls rather than zeroing them, so the result can be shorter than the input
            // and its indexes no longer line up; a null array gives an empty one.
            List<double> result = new List<double>();
            if (values != null)
            {
                foreach (double? value in values)
                {
                    if (value.HasValue) result.Add(value.Value);
                }
            }
            return result.ToArray();
        }

        public static double[] SetNullDoubleArray(double[] values)
        {
            return values ?? new double[0];
        }

        /// <summary>
        /// Turns the image by the text orientation of its cell (degrees, positive counter-clockwise;
        /// 255 is Excel's vertical text). Right angles turn exactly, other angles are drawn turned.
        /// </summary>
        public static Bitmap Rotate(Bitmap bitmap, int orientation)
        {
            // A null bitmap comes back as null.
            if (bitmap == null || orientation == 0 || orientation == 255)
            {
                return bitmap;
            }
            switch (orientation)
            {
                // RotateFlip turns clockwise, so 90 degrees counter-clockwise is Rotate270; these
                // cases change and return the caller's bitmap.
                case 90:
                    bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    return bitmap;
                case -90:
                    bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    return bitmap;
                case 180:
                case -180:
                    bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    return bitmap;
            }
            // Other angles need a larger canvas to hold the turned rectangle: for 100 by 50 at 45
            // degrees, cos and sin are about 0.707 and both sides become ceil(106.07) = 107.
            double radians = orientation * Math.PI / 180;
            double cos = Math.Abs(Math.Cos(radians)), sin = Math.Abs(Math.Sin(radians));
            int width = (int)Math.Ceiling(bitmap.Width * cos + bitmap.Height * sin);
            int height = (int)Math.Ceiling(bitmap.Width * sin + bitmap.Height * cos);
            Bitmap rotated = new Bitmap(width, height);
            rotated.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);
            using (Graphics g = Graphics.FromImage(rotated))
            {
                g.TranslateTransform(width / 2f, height / 2f);
                // Turns about the canvas centre; the angle is negated because GDI+ turns positive
                // angles clockwise, with y pointing down.
                g.RotateTransform(-orientation);
                g.DrawImage(bitmap, -bitmap.Width / 2f, -bitmap.Height / 2f, bitmap.Width, bitmap.Height);
            }
            return rotated;
        }
    }
}
