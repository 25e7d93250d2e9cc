/*
 * Spreadsheet custom function "CMicroIcon" that gathers icon-chart options and passes them to
 * m_renderer.AddMicroIcon. The formula path reads data from argument 0 and orientation from 1.
 * Set, type and count come from 3 to 5, four threshold ranges from 6 to 9, colours from 10 to 14,
 * scales from 15 and cell text from 16. It returns that text or "{CMicroIcon}", and when
 * RaiseEvents is set it signals the runtime. The internal overload reads thresholds as single
 * numbers and the scale as one integer from a string list. It passes target cells and prepared
 * series instead.
 */
using System;

using SpreadsheetGear;
using SpreadsheetGear.CustomFunctions;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    class CMicroIcon : MicroChartFunctionBase
    {
        public override void Evaluate(IArguments arguments, IValue result)
        {
            string formula = GetArgument(arguments.CurrentFormula, arguments.CurrentFunctionName, 2);

            bool transpose;
            int num;
            TryGetArgumentInt(arguments, 1, 1, out num);
            // Argument 1 defaults to 1, and only exactly 1 selects transposed reading.
            transpose = num == 1;

            string iconSet;
            TryGetArgumentString(arguments, 3, "", out iconSet);
            string iconType;
            TryGetArgumentString(arguments, 4, "", out iconType);
            int iconCount;
            // Without argument 5 the chart uses five icons.
            TryGetArgumentInt(arguments, 5, 5, out iconCount);

            double[][] threshold1;
            double[][] threshold2;
            double[][] threshold3;
            double[][] threshold4;

            int color_1;
            // Icon colours default to 1 rather than the -1 the column functions use.
            TryGetArgumentColorInt(arguments, 10, 1, out color_1);
            int color_2;
            TryGetArgumentColorInt(arguments, 11, 1, out color_2);
            int color_3;
            TryGetArgumentColorInt(arguments, 12, 1, out color_3);
            int color_4;
            TryGetArgumentColorInt(arguments, 13, 1, out color_4);
            int color_5;
            TryGetArgumentColorInt(arguments, 14, 1, out color_5);

            double[][] scales;
            string cellValue;
            TryGetArgumentString(arguments, 16, "", out cellValue);

            double[][] ValueArrays = GetValuesInArrays(arguments, 0, transpose, false);
            // Each threshold range and the scales are read with the same transpose setting as the
            // data.
            threshold1 = GetValuesInArrays(arguments, 6, transpose, false);
            threshold2 = GetValuesInArrays(arguments, 7, transpose, false);
            threshold3 = GetValuesInArrays(arguments, 8, transpose, false);
            threshold4 = GetValuesInArrays(arguments, 9, transpose, false);
            scales = GetValuesInArrays(arguments, 15, transpose, false, 1);

            m_renderer.AddMicroIcon(arguments.CurrentWorksheet, formula, transpose, ValueArrays, iconSet, iconType, iconCount,
                threshold1, threshold2, threshold3, threshold4, color_1, color_2, color_3, color_4, color_5, scales, cellValue);

            if (cellValue != "")
                result.Text = cellValue;
            else
                result.Text = "{CMicroIcon}";

            if (RaiseEvents)
                this.Renderer.FuncRuntime.SignalFunctionCalled(this, arguments);
        }

        /// <summary>
        /// Thresholds default to 0 and the scale to 1. The cell text is forwarded to the renderer
        /// rather than written to a result.
        /// </summary>
        internal void Evaluate(IWorksheet sheet, System.Collections.Generic.List<System.Drawing.Point> Cells, System.Collections.Generic.List<string> FormulaParamters, MicroIconArguments Arguments)
        {
            string iconSet;
            TryGetArgumentString(FormulaParamters, 0, "", out iconSet);
            string iconType;
            TryGetArgumentString(FormulaParamters, 1, "", out iconType);
            int iconCount;
            TryGetArgumentInt(FormulaParamters, 2, 5, out iconCount);

            string cellValue;
            int color_1;
            int color_2;
            int color_3;
            int color_4;
            int color_5;

            double threshold1;
            TryGetArgumentDouble(FormulaParamters, 3, 0, out threshold1);
            double threshold2;
            TryGetArgumentDouble(FormulaParamters, 4, 0, out threshold2);
            double threshold3;
            TryGetArgumentDouble(FormulaParamters, 5, 0, out threshold3);
            double threshold4;
            TryGetArgumentDouble(FormulaParamters, 6, 0, out threshold4);

            TryGetArgumentColorInt(FormulaParamters, 7, 1, out color_1);
            TryGetArgumentColorInt(FormulaParamters, 8, 1, out color_2);
            TryGetArgumentColorInt(FormulaParamters, 9, 1, out color_3);
            TryGetArgumentColorInt(FormulaParamters, 10, 1, out color_4);
            TryGetArgumentColorInt(FormulaParamters, 11, 1, out color_5);

            int scale;
            TryGetArgumentInt(FormulaParamters, 12, 1, out scale);
            TryGetArgumentString(FormulaParamters, 13, "", out cellValue);

            m_renderer.AddMicroIcon(sheet, Cells, Arguments, iconSet, iconType, iconCount,
                threshold1, threshold2, threshold3, threshold4, color_1, color_2, color_3, color_4, color_5, scale, cellValue);
        }

        internal CMicroIcon()
            : base("CMicroIcon",
                Volatility.NonSpecific,
                SpreadsheetGear.CustomFunctions.ValueType.Text)
        {
        }
    }
}
