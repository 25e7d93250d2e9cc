using System;
using System.Web;

namespace MeldeTra.Web.SpreadsheetFunctions
{
    // 添加自定义函数. 用于参考, 不需要可删除.
    internal class MyAdd : SpreadsheetGear.CustomFunctions.Function
    {
        // Static singleton instance of our function.
        internal static readonly MyAdd MyAddSingleton = new MyAdd();
        
        public override void Evaluate(SpreadsheetGear.CustomFunctions.IArguments arguments, SpreadsheetGear.CustomFunctions.IValue result)
        {
            // Return #VALUE! if we don't have 2 arguments.
            if (arguments.Count != 2)
                result.Error = SpreadsheetGear.ValueError.Value;
            else
            {
                // Get the 2 numeric arguments by calling IArguments.GetNumber.
                SpreadsheetGear.CustomFunctions.IArguments args = arguments;
                // Get the numbers.
                double arg0 = args.GetNumber(0);
                double arg1 = args.GetNumber(1);
                // Set the result.
                result.Number = arg0 + arg1;
            }
        }

        // Private constructor to enforce use of the singleton.
        private MyAdd()
            // Call base with name and attributes.
            : base("MYADD", SpreadsheetGear.CustomFunctions.Volatility.Invariant, SpreadsheetGear.CustomFunctions.ValueType.Number)
        {
        }
    }
}
