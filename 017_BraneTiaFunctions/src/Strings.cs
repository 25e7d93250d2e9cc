/*
 * Wraps each spark renderer in a single call that returns the renderer's string output. Each
 * method creates a fresh renderer, applies the caller's options and returns the result of
 * Calculate. Every method except MicroAxis forces monochrome output. Any exception is caught and
 * its message is returned in place of the output, so callers get a string either way and must tell
 * errors apart by content. MicroAxis also writes the renderer's final bounds back through its ref
 * parameters when auto-rounding is on.
 */
using System;

namespace BraneTia.Functions
{
    public static class Strings
    {
        public static string MicroColumns(double[] values, bool hasMin, double min, bool hasMax, double max)
        {
            try
            {
                SparkColumnsRenderer sParkRenderer = new SparkColumnsRenderer();
                sParkRenderer.Monochrome = true;
                // min is only applied when hasMin is true; otherwise its value is ignored and the
                // renderer keeps its own minimum. The same holds for max below.
                if (hasMin == true)
                {
                    sParkRenderer.Minimum = min;
                }
                if (hasMax == true)
                {
                    sParkRenderer.Maximum = max;
                }
                return sParkRenderer.Calculate(values);
            }
            catch (Exception ex)
            {
                // The exception message becomes the return value instead of the rendered string.
                return ex.Message.ToString();
            }

        }

        /// <summary>
        /// Unlike the column version, this also passes the line type, missing-value handling and an
        /// integer scale factor through to the renderer.
        /// </summary>
        public static string MicroLine(double?[] nullableValues, SparkLineRenderer.LineTypeValues lineType, int scaleFactor, bool hasMin, double min, bool hasMax, double max, SparkLineRenderer.MissingValueHandlingType missingValueHandling)
        {
            try
            {
                SparkLineRenderer sParkRenderer = new SparkLineRenderer();
                sParkRenderer.LineType = lineType;
                sParkRenderer.MissingValueHandling = missingValueHandling;
                sParkRenderer.ScaleFactor = scaleFactor;
                sParkRenderer.Monochrome = true;
                if (hasMin == true)
                {
                    sParkRenderer.Minimum = min;
                }
                if (hasMax == true)
                {
                    sParkRenderer.Maximum = max;
                }
                // Nullable entries are passed through as given; the renderer's configured
                // missing-value handling is what applies to them.
                return sParkRenderer.Calculate(nullableValues);
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }

        }


        /// <summary>
        /// Takes no range options; only monochrome is set before calculating.
        /// </summary>
        public static string MicroWinLose(double[] values)
        {
            try
            {
                SparkWinLoseRenderer sParkRenderer = new SparkWinLoseRenderer();
                sParkRenderer.Monochrome = true;
                return sParkRenderer.Calculate(values);
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }

        }


        public static string MicroBar(double value)
        {
            try
            {
                SparkBarRenderer sParkRenderer = new SparkBarRenderer();

                // The single value becomes the only qualitative range and, below, also the bar's
                // Width.
                double[] qualitativeRanges = new double[] { value };

                // Cumulative sums of absolute range values, starting at 0; for a value of -3 the
                // loop yields {0, 3}.
                double[] boundaries = new double[qualitativeRanges.GetLength(0) + 1];
                boundaries[0] = 0;
                for (int i = 0; i <= qualitativeRanges.GetUpperBound(0); i++)
                {
                    boundaries[i + 1] = Math.Abs(qualitativeRanges[i]) + boundaries[i];
                }

                sParkRenderer.Colors[0] = -1;
                sParkRenderer.Width = qualitativeRanges[0];
                sParkRenderer.QualitativeRanges = qualitativeRanges;
                sParkRenderer.Monochrome = true;

                return sParkRenderer.Calculate(-1);
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }

        }

        public static string MicroPie(double value)
        {
            try
            {
                SparkPieRenderer sParkRenderer = new SparkPieRenderer();
                // The single value is wrapped in a one-element array before it is passed to the
                // renderer.
                double[] radians = new double[] { value };
                sParkRenderer.Monochrome = true;
                return sParkRenderer.Calculate(radians);
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// min and max are both inputs and outputs. If Calculate throws, they keep their input
        /// values and the message is returned.
        /// </summary>
        public static string MicroAxis(ref double min, ref double max, double units, double width, SparkAxisRenderer.TickmarkLabelStyleType tickmarkLabelStype, bool autoRoundMinMax, bool autoUnits, int numberTickmarks, string numberFormatTickmarkLabel)
        {
            string img = "";

            try
            {
                SparkAxisRenderer sparkAR = new SparkAxisRenderer();
                sparkAR.TickmarkLabelStyle = tickmarkLabelStype;
                sparkAR.Width = width;
                sparkAR.AutoRoundMinMax = autoRoundMinMax;
                sparkAR.Min = min;
                sparkAR.Max = max;
                sparkAR.Unit = units;
                sparkAR.AutoUnits = autoUnits;
                sparkAR.NumberTickmarks = numberTickmarks;
                sparkAR.NumberFormatTickMarksLabels = numberFormatTickmarkLabel;
                // Unlike the other methods here, the axis is rendered with monochrome turned off.
                sparkAR.Monochrome = false;

                img = sparkAR.Calculate(-1);

                // Min and Max are read back only after Calculate, so with auto-rounding the caller
                // receives the renderer's bounds as they stand after calculation. With
                // auto-rounding off, the caller's values are left as passed.
                if (sparkAR.AutoRoundMinMax)
                {
                    min = sparkAR.Min;
                    max = sparkAR.Max;
                }

                return img;
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
    }
}
