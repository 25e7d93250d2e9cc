/*
 * Spreadsheet custom function "CMicroColumns" that collects column-chart options, registers the
 * chart with the shared renderer and sets the cell text. The formula path reads its data from
 * argument 0, orientation from 1 and options from 3 to 17. It may derive axis positions from the
 * data, then calls m_renderer.AddMicroColumns. It returns the caller's text or "{CMicroColumns}",
 * and when RaiseEvents is set it signals the function runtime. The internal overload takes the
 * same options from a string list at shifted positions, together with target cells and prepared
 * value series. It renders without producing a result value.
 */
using System;

using SpreadsheetGear;
using SpreadsheetGear.CustomFunctions;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    class CMicroColumns : MicroChartFunctionBase
    {
        public override void Evaluate(IArguments arguments, IValue result)
        {
            string formula = GetArgument(arguments.CurrentFormula, arguments.CurrentFunctionName, 2);

            bool transpose;
            int num;
            bool __returnFalse;
            int color;
            int color_max;
            int color_min;
            int color_minus;
            int ColumnWidth;
            int color_marker;
            int color_bar_1;
            int color_bar_2;
            int color_zero;
            int axis;
            double atX;
            double atY;
            double[] averages = { 0 };
            int Flip;
            bool atX_enabled;
            bool atY_enabled;

            // Argument 1 defaults to 1, and only exactly 1 selects transposed reading.
            TryGetArgumentInt(arguments, 1, 1, out num);
            transpose = num == 1;
            // Every colour defaults to -1 when its argument is absent.
            TryGetArgumentColorInt(arguments, 3, -1, out color);
            TryGetArgumentColorInt(arguments, 4, -1, out color_max);
            TryGetArgumentColorInt(arguments, 5, -1, out color_min);
            TryGetArgumentColorInt(arguments, 6, -1, out color_minus);
            TryGetArgumentInt(arguments, 7, -1, out ColumnWidth);
            TryGetArgumentColorInt(arguments, 8, -1, out color_marker);
            TryGetArgumentColorInt(arguments, 9, -1, out color_bar_1);
            TryGetArgumentColorInt(arguments, 10, -1, out color_bar_2);
            TryGetArgumentColorInt(arguments, 11, -1, out color_zero);
            // A max colour of -1, whether omitted or given, falls back to the main colour.
            if (color_max == -1)
                color_max = color;
            TryGetArgumentColorInt(arguments, 12, -1, out axis);
            // Fills averages from argument 13 together with a flag, which is inverted into Flip
            // below: Flip is 1 when the flag is false.
            TryGetArgumentNormalBand(arguments, 13, out __returnFalse, out averages);
            // The enabled flags record whether arguments 14 and 15 were read; the defaults are -1.
            atX_enabled = TryGetArgumentDouble(arguments, 14, -1, out atX);
            atY_enabled = TryGetArgumentDouble(arguments, 15, -1, out atY);
            int scale;
            string cellValue;
            TryGetArgumentString(arguments, 16, "", out cellValue);
            // Auto-scaling is on by default in this path.
            TryGetArgumentInt(arguments, 17, 1, out scale);

            if (!__returnFalse)
                Flip = 1;
            else
                Flip = 0;

            // max starts at Double.MaxValue and drops to each smaller entry, so it ends as the
            // smallest value; min likewise ends as the largest. For data {-3, 2, 5}, max is -3 and
            // min is 5, so atY becomes 5 and atX becomes -3, both enabled. With no values neither
            // test passes and the explicit arguments stand.
            double max = Double.MaxValue;
            double min = Double.MinValue;
            double[][] ValueArrays = GetValuesInArrays(arguments, 0, transpose, true);

            if (scale == 1)
            {
                for (int i = 0; i < ValueArrays.Length; i++)
                {
                    for (int j = 0; j < ValueArrays[i].Length; j++)
                    {
                        if (max > ValueArrays[i][j])
                        {
                            max = ValueArrays[i][j];
                        }
                        if (min < ValueArrays[i][j])
                        {
                            min = ValueArrays[i][j];
                        }
                    }
                }
                if (min > 0)
                {
                    atY = min;
                    atY_enabled = true;
                }
                if (max < 0)
                {
                    atX = max;
                    atX_enabled = true;
                }
            }

            m_renderer.AddMicroColumns(arguments.CurrentWorksheet, formula, transpose, ValueArrays,
                color, color_max, color_min, color_minus, ColumnWidth, color_marker, color_bar_1, color_bar_2, color_zero, axis, Flip, averages,
                atX_enabled, atX, atY_enabled, atY);
            // Argument 16, when non-empty, replaces the placeholder text shown in the cell.
            if (cellValue != "")
                result.Text = cellValue;
            else
                result.Text = "{CMicroColumns}";

            if (RaiseEvents)
                this.Renderer.FuncRuntime.SignalFunctionCalled(this, arguments);
        }

        /// <summary>
        /// Parameters sit at shifted positions: colours 0 to 9, with ColumnWidth at 4 read through
        /// the colour reader, atX and atY at 11 and 12, and scale at 14, which defaults to 0 here.
        /// averages is null. Because Flip is an int, Flip.Equals(null) is false, so Flip always
        /// ends as 1.
        /// </summary>
        internal void Evaluate(IWorksheet sheet, System.Collections.Generic.List<System.Drawing.Point> Cells, System.Collections.Generic.List<string> FormulaParamters, MicroColumnArguments Arguments)
        {
            int Flip = 0;
            int color;
            int color_max;
            int color_min;
            int color_minus;
            int ColumnWidth;
            int color_marker;
            int color_bar_1;
            int color_bar_2;
            int color_zero;
            int axis;
            double atX;
            double atY;
            double[] averages = { 0 };
            bool atX_enabled;
            bool atY_enabled;


            TryGetArgumentColorInt(FormulaParamters, 0, -1, out color);
            TryGetArgumentColorInt(FormulaParamters, 1, -1, out color_max);
            TryGetArgumentColorInt(FormulaParamters, 2, -1, out color_min);
            TryGetArgumentColorInt(FormulaParamters, 3, -1, out color_minus);
            TryGetArgumentColorInt(FormulaParamters, 4, -1, out ColumnWidth);
            TryGetArgumentColorInt(FormulaParamters, 5, -1, out color_marker);
            TryGetArgumentColorInt(FormulaParamters, 6, -1, out color_bar_1);
            TryGetArgumentColorInt(FormulaParamters, 7, -1, out color_bar_2);
            TryGetArgumentColorInt(FormulaParamters, 8, -1, out color_zero);
            TryGetArgumentColorInt(FormulaParamters, 9, -1, out axis);
            Flip = 1;
            averages = null;
            atX_enabled = TryGetArgumentDouble(FormulaParamters, 11, -1, out atX);
            atY_enabled = TryGetArgumentDouble(FormulaParamters, 12, -1, out atY);

            int scale;
            string cellValue;
            TryGetArgumentString(FormulaParamters, 13, "", out cellValue);

            TryGetArgumentInt(FormulaParamters, 14, 0, out scale);

            if (!Flip.Equals(null))
                Flip = 1;
            else
                Flip = 0;

            if (scale == 1)
            {
                double max = Double.MaxValue;
                double min = Double.MinValue;
                // Same min and max swap as the formula path. Null series and entries without a
                // value are skipped.
                for (int i = 0; i < Arguments.Count; i++)
                {
                    Nullable<double>[] Temp = Arguments[i].Values;
                    if (Temp != null)
                        for (int j = 0; j < Temp.Length; j++)
                        {
                            Nullable<double> dA = Temp[j];
                            if (dA.HasValue)
                            {
                                if (max > dA.Value)
                                {
                                    max = dA.Value;
                                }
                                if (min < dA.Value)
                                {
                                    min = dA.Value;
                                }
                            }
                        }
                }
                if (min > 0)
                {
                    atY = min;
                    atY_enabled = true;
                }
                if (max < 0)
                {
                    atX = max;
                    atX_enabled = true;
                }
            }

            m_renderer.AddMicroColumns(sheet, Cells, Arguments, color, color_max, color_min, color_minus, ColumnWidth, color_marker, color_bar_1, color_bar_2, color_zero, axis, Flip, averages,
                atX_enabled, atX, atY_enabled, atY);
        }

        /// <summary>
        /// Registers under the name "CMicroColumns" with non-specific volatility and a text result.
        /// </summary>
        internal CMicroColumns()
            : base("CMicroColumns",
                Volatility.NonSpecific,
                SpreadsheetGear.CustomFunctions.ValueType.Text)
        {
        }

    }
}
