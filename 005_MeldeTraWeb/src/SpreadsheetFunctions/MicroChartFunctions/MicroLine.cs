/*
 * Implements the MicroLine spreadsheet function. Evaluate reads the value range and up to five
 * optional settings by position. It asks the shared renderer to add a sparkline for the calling
 * cell and returns the renderer's string as the cell's text. When RaiseEvents is set, the runtime
 * is signalled afterwards.
 */
using System;

using SpreadsheetGear;
using SpreadsheetGear.CustomFunctions;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    /// <summary>
    /// In-cell sparkline: MicroLine(values, [lineType], [scale], [minimum], [maximum], [missingValueHandling]).
    /// </summary>
    class MicroLine : MicroChartFunctionBase
    {
        public override void Evaluate(IArguments arguments, IValue result)
        {
            double?[][] Values = GetNullableValuesInArrays(arguments, 0, true, true);

            int LineType;
            TryGetArgumentInt(arguments, 1, 1, out LineType);

            int Scale;
            TryGetArgumentInt(arguments, 2, 1, out Scale);

            double Min_Value;
            // The Try result becomes the enabled flag passed with each bound, so a minimum or
            // maximum applies only when that argument yields a number.
            bool Min_Enabled = TryGetArgumentDouble(arguments, 3, 0, out Min_Value);

            double Max_Value;
            bool Max_Enabled = TryGetArgumentDouble(arguments, 4, 0, out Max_Value);

            int MissingValueHandling;
            TryGetArgumentInt(arguments, 5, 0, out MissingValueHandling);

            // Only the first array of the values argument is drawn. With no arrays at all, an
            // empty series is passed.
            string Result = m_renderer.AddSparkLine(arguments.CurrentWorksheet, arguments.CurrentColumn, arguments.CurrentRow, Values.Length > 0 ? Values[0] : new double?[0], LineType, Scale, Min_Enabled, Min_Value, Max_Enabled, Max_Value, MissingValueHandling);

            result.Text = Result;

            if (RaiseEvents)
                this.Renderer.FuncRuntime.SignalFunctionCalled(this, arguments);
        }

        internal MicroLine()
            : base("MicroLine",
                Volatility.NonSpecific,
                SpreadsheetGear.CustomFunctions.ValueType.Text)
        {
        }
    }
}
