/*
 * A text-valued worksheet function that hands its arguments and result cell to the renderer's
 * function runtime, which writes the result.
 */
using SpreadsheetGear.CustomFunctions;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    internal class ColumnVisible : MicroChartFunctionBase
    {
        public override void Evaluate(IArguments arguments, IValue result)
        {
            Renderer.FuncRuntime.SetColumnVisible(arguments, result);

            // Renderer must be set before evaluation; the call is signalled only when RaiseEvents
            // is on.
            if (RaiseEvents)
            {
                Renderer.FuncRuntime.SignalFunctionCalled(this, arguments);
            }
        }

        internal ColumnVisible()
            : base("ColumnVisible", Volatility.Invariant, SpreadsheetGear.CustomFunctions.ValueType.Text)
        {
        }
    }
}
