/*
 * Spreadsheet function CMicroPie reads a value range, an orientation, a target cell, eight colours
 * and optional display text from its arguments. It asks the shared renderer to add a pie for the
 * target cell and returns the text shown in the calling cell.
 */
using System;
using SpreadsheetGear.CustomFunctions;
using ValueType = SpreadsheetGear.CustomFunctions.ValueType;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
	internal class CMicroPie : MicroChartFunctionBase
	{
		internal CMicroPie()
			: base("CMicroPie", Volatility.NonVolatile, ValueType.Text)
		{
		}


		public override void Evaluate( IArguments arguments, IValue result )
		{
            // The third argument is read from the formula text at position 2, so the renderer
            // receives the target address as written.
            string cellRef = GetArgument(arguments.CurrentFormula, arguments.CurrentFunctionName, 2);
			bool isVertical;
			{
				int vertical;

				// Orientation defaults to 1 when the second argument is absent; only the value 1
				// selects vertical.
				TryGetArgumentInt(arguments, 1, 1, out vertical);
				isVertical = (vertical == 1);
			}

			int first;
			// Each colour slot, from argument 3 to argument 10, has its own default, 17 to 24 in
			// order.
			TryGetArgumentColorInt(arguments, 3, 17, out first);
			int second;
			TryGetArgumentColorInt(arguments, 4, 18, out second);
			int third;
			TryGetArgumentColorInt(arguments, 5, 19, out third);
			int fourth;
			TryGetArgumentColorInt(arguments, 6, 20, out fourth);
			int fifth;
			TryGetArgumentColorInt(arguments, 7, 21, out fifth);
			int sixth;
			TryGetArgumentColorInt(arguments, 8, 22, out sixth);
			int seventh;
			TryGetArgumentColorInt(arguments, 9, 23, out seventh);
			int eigth;
			TryGetArgumentColorInt(arguments, 10, 24, out eigth);
			string resultText;
			TryGetArgumentString(arguments, 11, (string)null, out resultText);

			double[][] values = GetValuesInArrays(arguments, 0, isVertical, true);

			m_renderer.AddMicroPie(
				Sheet: arguments.CurrentWorksheet,
                OutputAddress: cellRef,
				InRows: isVertical,
				values: values,
				colour1: first,
				colour2: second,
				colour3: third,
				colour4: fourth,
				colour5: fifth,
				colour6: sixth,
				colour7: seventh,
				colour8: eigth);

			// With no eleventh argument, the cell shows the placeholder {CMicroPie}.
			if (string.IsNullOrEmpty(resultText))
				result.Text = "{CMicroPie}";
			else
				result.Text = resultText;

			if (RaiseEvents)
				this.Renderer.FuncRuntime.SignalFunctionCalled(this, arguments);
		}
	}
}
