/*
 * Spreadsheet custom function "MicroColumns" that reads data from argument 0 in transposed form.
 * It takes optional scale and zero values from arguments 1 and 2 and asks the renderer to add
 * columns for the current cell. The renderer's returned string becomes the cell text, and when
 * RaiseEvents is set the function runtime is signalled.
 */
using System; 
 
using SpreadsheetGear; 
using SpreadsheetGear.CustomFunctions; 
using SpreadsheetGear.CustomFunctions.ValueHelpers; 


namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    class MicroColumns : MicroChartFunctionBase
    {

        public override void Evaluate(IArguments arguments, IValue result)
        {
            double[][] Values = GetValuesInArrays(arguments, 0, true, true);

            bool Scale_Enabled;

            double Scale_Value;
            Scale_Enabled = TryGetArgumentDouble(arguments, 1, 0, out Scale_Value);

            bool ZERO_Enabled;

            double ZERO_Value;
            ZERO_Enabled = TryGetArgumentDouble(arguments, 2, 0, out ZERO_Value);
            
            // Only the first series, Values[0], is passed. The enabled flags report whether
            // arguments 1 and 2 were read, and their values otherwise default to 0.
            string Result = m_renderer.AddMicroColumns(arguments.CurrentWorksheet, arguments.CurrentColumn, arguments.CurrentRow, Values[0], Scale_Enabled, Scale_Value, ZERO_Enabled, ZERO_Value);

            result.Text = Result;

            if (RaiseEvents)
                this.Renderer.FuncRuntime.SignalFunctionCalled(this, arguments);
        }

        internal MicroColumns()
            : base("MicroColumns", 
                Volatility.NonSpecific,
                SpreadsheetGear.CustomFunctions.ValueType.Text)
        {
        }
    }
}
