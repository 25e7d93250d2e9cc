/*
 * Spreadsheet function named MicroBar whose text result is HTML for a bar shown in the calling
 * cell.
 */
using System;


using SpreadsheetGear;
using SpreadsheetGear.CustomFunctions;


namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    class MicroBar: MicroChartFunctionBase
    {
        public override void Evaluate(IArguments arguments, IValue result)
        {
            double[][] values = GetValuesInArrays(arguments, 0, true, true);
            // Only the first value of the first array is drawn, placed by the calling cell's
            // sheet, column and row.
            string html = m_renderer.AddMicroBar(arguments.CurrentWorksheet, arguments.CurrentColumn, arguments.CurrentRow, values[0][0]);
            result.Text = html;
            if (RaiseEvents) Renderer.FuncRuntime.SignalFunctionCalled(this, arguments);
        }


        internal MicroBar()
            : base("MicroBar", Volatility.Invariant, SpreadsheetGear.CustomFunctions.ValueType.Text) { }
        
    }
}
