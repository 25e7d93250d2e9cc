/*
 * Implements the BulletGraph spreadsheet function, which reads chart settings and data from fixed
 * argument positions and passes them to the renderer's AddBulletGraph. The formula-driven Evaluate
 * reads argument positions 0 to 23 and builds a range multiplier table. It may draw an axis scaled
 * to the ranges, then sets the cell text to the axis output, an override image or a placeholder.
 * The list-based Evaluate reads a differently ordered parameter list plus prepared
 * MicroBulletArguments for many cells, and sets no result text. Unreadable arguments take the
 * default passed to each TryGet call.
 */
using MeldeTra.Documents.Spreadsheet;
using MeldeTra.Web.Render;
using SpreadsheetGear;
using SpreadsheetGear.CustomFunctions;
using System;
using System.Collections.Generic;
using System.Drawing;
using MeldeTra.Documents;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    internal class BulletGraph : MicroChartFunctionBase
    {
        /// <summary>
        /// Performs custom function evaluation.
        /// </summary>
        /// <param name="arguments">Provides formula evaluation context and command arguments.</param>
        /// <param name="result">Conduit for returning return values and for errors that occur during the function call.</param>
        /// <seealso cref="SpreadsheetGear.CustomFunctions.IArguments"/>
        /// <seealso cref="SpreadsheetGear.CustomFunctions.IValue"/>
        public override void Evaluate(SpreadsheetGear.CustomFunctions.IArguments arguments, SpreadsheetGear.CustomFunctions.IValue result)
        {
            string formula = GetArgument(arguments.CurrentFormula, arguments.CurrentFunctionName, 2);

            int percentageFlag;
            // Argument 1 defaults to 1, so values and ranges are read as percentages unless the
            // argument is readable and other than 1.
            TryGetArgumentInt(arguments, 1, 1, out percentageFlag);
            bool isPercentage = (percentageFlag == 1);
            int labelColor;
            TryGetArgumentColorInt(arguments, 3, -1, out labelColor);//Chart label color
            double[] values = GetValues(arguments, 0, isPercentage);//Main values
            double[][] ranges = GetQualititiveRanges(arguments, 4, isPercentage);//Quantitative ranges
            int rColor;
            // Argument positions here differ from the list-based Evaluate below, which has no
            // value or range arguments.
            TryGetArgumentColorInt(arguments, 5, 0x10, out rColor); //Ranges 1 Color
            int gColor;
            TryGetArgumentColorInt(arguments, 6, 0x30, out gColor); //Ranges 2 Color
            int bColor;
            TryGetArgumentColorInt(arguments, 7, 0x0F, out bColor); //Ranges 3 Color
            int cColor;
            TryGetArgumentColorInt(arguments, 8, 0x14, out cColor); //Actual Bar Color

            int markerShape;
            // The marker shape is read with the colour reader, so it goes through the same parsing
            // as a colour argument.
            TryGetArgumentColorInt(arguments, 9, 0x15, out markerShape); //Marker Shape
            int labelFontSize;
            TryGetArgumentInt(arguments, 10, 0, out labelFontSize);//Label Font Size
            float height;
            TryGetArgumentFloat(arguments, 11, 10, out height);//Bullet Height

            int markerColor;
            TryGetArgumentColorInt(arguments, 12, -1, out markerColor);//Markers Colour
            double[][] markerValues = GetValuesInArrays(arguments, 13, true); // Markers
            int discreteColor;
            TryGetArgumentColorInt(arguments, 14, -1, out discreteColor);//Discrete Colour
            double[][] discreteValues = GetValuesInArrays(arguments, 15, true); // Discrete
            int rangepercentColor;
            TryGetArgumentColorInt(arguments, 16, -1, out rangepercentColor);//Range Percentage Colour
            double[][] rangepercentValues = GetValuesInArrays(arguments, 17, true); // Range Percentage

            // Argument 18 may contain blanks, which become a multiplier of 1 below.
            double?[][] valuesAsPercentageRangeValues = GetNullableValuesInArrays(arguments, 18, true);
            int showAxis;
            TryGetArgumentInt(arguments, 19, 0, out showAxis);
            double unit;
            // hasUnit records whether argument 20 could be read; when it could not, unit is 0 and
            // the negated flag goes to AddMicroAxis.
            bool hasUnit = TryGetArgumentDouble(arguments, 20, 0, out unit);
            int drawFlags;
            TryGetArgumentInt(arguments, 21, 0, out drawFlags);
            string dcDefaultFormat = "0%";
            string dcFormat = "";
            TryGetArgumentString(arguments, 22, dcDefaultFormat, out dcFormat);
            string overrideImage = "";
            TryGetArgumentString(arguments, 23, "", out overrideImage);
            double[][] valuesAsRangeMutliplier;
            // Builds a multiplier table with the same jagged shape as argument 18 and replaces
            // each null with 1, so {{0.5, null}} becomes {{0.5, 1}}. Without argument 18, a 1-by-1
            // table holding 1 is used.
            if (valuesAsPercentageRangeValues != null && valuesAsPercentageRangeValues.Length > 0)
            {
                valuesAsRangeMutliplier = new double[valuesAsPercentageRangeValues.GetLength(0)][];
                for (int i = 0; i < valuesAsPercentageRangeValues.GetLength(0); i++)
                {
                    valuesAsRangeMutliplier[i] = new double[valuesAsPercentageRangeValues[i].Length];

                    for (int j = 0; j < valuesAsPercentageRangeValues[i].Length; j++)
                    {
                        valuesAsRangeMutliplier[i][j] = 1;
                        if (valuesAsPercentageRangeValues[i][j].HasValue)
                            valuesAsRangeMutliplier[i][j] = (double)valuesAsPercentageRangeValues[i][j];
                    }
                }
            }
            else
            {
                valuesAsRangeMutliplier = new double[1][];
                valuesAsRangeMutliplier[0] = new double[1];
                valuesAsRangeMutliplier[0][0] = 1;
            }

            if (showAxis != 0)
            {
                // min starts at double.MaxValue and max at 0, so max never drops below 0, and min
                // stays double.MaxValue when ranges is null or empty. Ranges {{-5, 10}, {20}} give
                // min -5 and max 20, while {{-5, -2}} give min -5 and max 0. Both values are
                // passed to AddMicroAxis by reference.
                double min = double.MaxValue;
                double max = 0;

                if (ranges != null)
                {
                    for (int i = 0; i < ranges.Length; i++)
                    {
                        for (int j = 0; j < ranges[i].Length; j++)
                        {
                            if (ranges[i][j] > max)
                                max = ranges[i][j];

                            if (ranges[i][j] < min)
                                min = ranges[i][j];
                        }
                    }
                }
                // The cell text comes from the axis call only when showAxis is non-zero. Otherwise
                // a non-empty override image string is used, and the fixed placeholder is the last
                // fallback.
                result.Text = m_renderer.AddMicroAxis(arguments.CurrentWorksheet, arguments.CurrentColumn, arguments.CurrentRow, ref min, ref max, unit, height, showAxis, false, !hasUnit, drawFlags, dcFormat, overrideImage);
            }
            else if (overrideImage != "")
            {
                result.Text = overrideImage;
            }
                
            else
            {
                result.Text = "{BulletGraph}";
            }
            // The bullet graph is added in every branch, after the cell text has been set.
            m_renderer.AddBulletGraph(arguments.CurrentWorksheet, formula, isPercentage, values, labelColor, ranges, rColor, gColor, bColor, cColor, markerShape, labelFontSize, height,
                markerColor, markerValues, discreteColor, discreteValues, rangepercentColor, rangepercentValues, valuesAsRangeMutliplier);

            // Only this formula-driven path signals the function runtime; the list-based Evaluate
            // does not.
            if (RaiseEvents)
                this.Renderer.FuncRuntime.SignalFunctionCalled(this, arguments);
        }

        internal void Evaluate(IWorksheet sheet, List<Point> AxisCells, List<Point> Cells, List<string> FormulaParamters, MicroBulletArguments Arguments)
        {
            // Positions in FormulaParamters: 0 label colour, 2 to 5 range and bar colours, 6
            // marker shape, 7 font size, 8 height, 9 discrete colour. Then 10, 12 and 14 hold
            // target, actual and achieved, with their label colours at 11 and 13. Last come 15
            // burden threshold, 16 show-axis, 17 unit, 18 draw flags, 19 format and 20 override
            // image. Position 1 is not read.
            int labelColor;
            TryGetArgumentColorInt(FormulaParamters, 0, -1, out labelColor);
            //Chart label color
            int rColor;
            TryGetArgumentColorInt(FormulaParamters, 2, 0x10, out rColor);
            //Ranges 1 Color
            int gColor;
            TryGetArgumentColorInt(FormulaParamters, 3, 0x30, out gColor);
            //Ranges 2 Color
            int bColor;
            TryGetArgumentColorInt(FormulaParamters, 4, 0x0F, out bColor);
            //Ranges 3 Color
            int cColor;
            TryGetArgumentColorInt(FormulaParamters, 5, 0x14, out cColor);
            //Actual Bar Color

            int markerShape;
            TryGetArgumentColorInt(FormulaParamters, 6, 0x15, out markerShape);
            //Marker Shape
            int labelFontSize;
            TryGetArgumentInt(FormulaParamters, 7, 0, out labelFontSize);
            //Label Font Size
            float height;
            TryGetArgumentFloat(FormulaParamters, 8, 10, out height);
            //Bullet Height

            int discreteColor;
            TryGetArgumentColorInt(FormulaParamters, 9, -1, out discreteColor);
            //Discrete Colour

            double singleTarget;
            // Each single value is first read as a plain number, and the percentage reader is
            // tried only if that fails; 0 is the default either way.
            if (!TryGetArgumentDouble(FormulaParamters, 10, 0, out singleTarget))
                TryGetArgumentDoublePercentage(FormulaParamters, 10, 0, out singleTarget);
            double singleActual;
            if (!TryGetArgumentDouble(FormulaParamters, 12, 0, out singleActual))
                TryGetArgumentDoublePercentage(FormulaParamters, 12, 0, out singleActual);
            double singleAchieved;
            if (!TryGetArgumentDouble(FormulaParamters, 14, 0, out singleAchieved))
                TryGetArgumentDoublePercentage(FormulaParamters, 14, 0, out singleAchieved);

            double burdenThreshold;
            // The burden threshold defaults to 1 when parameter 15 cannot be read.
            TryGetArgumentDouble(FormulaParamters, 15, 1, out burdenThreshold);

            int labelColor1;
            TryGetArgumentColorInt(FormulaParamters, 11, -1, out labelColor1);
            int labelColor2;
            TryGetArgumentColorInt(FormulaParamters, 13, -1, out labelColor2);

            int showAxis;
            TryGetArgumentInt(FormulaParamters, 16, 0, out showAxis);

            double unit;
            bool hasUnit;
            // A unit set on Arguments takes precedence over parameter 17 and always counts as
            // present. Otherwise hasUnit depends on whether parameter 17 could be read.
            if (Arguments.Unit == null)
                hasUnit = TryGetArgumentDouble(FormulaParamters, 17, 0, out unit);
            else
            {
                hasUnit = true;
                unit = (double)Arguments.Unit;
            }
            int drawFlags;
            TryGetArgumentInt(FormulaParamters, 18, 0, out drawFlags);
            string dcDefaultFormat = "0%";
            string dcFormat;
            TryGetArgumentString(FormulaParamters, 19, dcDefaultFormat, out dcFormat);
            string overrideImage;
            TryGetArgumentString(FormulaParamters, 20, "", out overrideImage);

            if (showAxis != 0)
            {
                // Uses the same min and max seeding as the formula path, taken across the Ranges
                // of every argument with null entries skipped. If no argument has a non-null range
                // value, min stays double.MaxValue and max stays 0.
                double min = double.MaxValue;
                double max = 0;

                for (int i = 0; i < Arguments.Count; i++)
                {
                    var rang = Arguments[i].Ranges;

                    if (rang != null)
                    {
                        for (int j = 0; j < rang.Length; j++)
                        {
                            if (rang[j] != null)
                            {
                                double m = (double)rang[j];

                                if (m > max)
                                    max = m;

                                if (m < min)
                                    min = m;
                            }
                        }
                    }
                }
                // Unlike the formula path, the axis call's return value is discarded and no result
                // text is set.
                m_renderer.AddMicroAxis(sheet, AxisCells, ref min, ref max, unit, height, showAxis, false, !hasUnit, drawFlags, dcFormat, overrideImage);
            }

            // Called whether or not an axis is shown, using the per-cell data in Arguments rather
            // than value arrays.
            m_renderer.AddBulletGraph(sheet, Cells, Arguments, labelColor, rColor, gColor, bColor, cColor, markerShape, labelFontSize, height,
                discreteColor, singleTarget, labelColor1, singleActual, labelColor2, singleAchieved, burdenThreshold);
        }
        /// <summary>
        /// Creates the BulletGraph custom function.
        /// </summary>
        internal BulletGraph()
            : base(
            "BulletGraph",
            SpreadsheetGear.CustomFunctions.Volatility.Invariant,
            SpreadsheetGear.CustomFunctions.ValueType.Text) { }
    }
}
