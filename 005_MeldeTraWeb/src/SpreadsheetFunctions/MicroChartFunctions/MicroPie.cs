using System;
using SpreadsheetGear.CustomFunctions;
using ValueType = SpreadsheetGear.CustomFunctions.ValueType;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
	/// <summary>
	/// Represents a micro pie chart function for a single value.
	/// </summary>
	/// <remarks>
	/// <para>The function renders an image of a pie chart for the first value in the range.</para>
	/// </remarks>
	internal class MicroPie : MicroChartFunctionBase
	{
		internal MicroPie()
			: base("MicroPie", Volatility.NonVolatile, ValueType.Text)
		{
		}

		public override void Evaluate( IArguments arguments, IValue result )
		{
			double[][] values = GetValuesInArrays(arguments, 0, true, true);

			string url = m_renderer.AddMicroPie(
				Sheet: arguments.CurrentWorksheet,				
				Column: arguments.CurrentColumn,
				Row: arguments.CurrentRow,
				value : values[0][0]);

			result.Text = url;

			if (RaiseEvents)
				this.Renderer.FuncRuntime.SignalFunctionCalled(this, arguments);
		}
	}
}
