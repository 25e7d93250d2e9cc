/*
 * Abstract base for the spreadsheet functions that hands name, volatility and return type to the
 * SpreadsheetGear base class, adding a RaiseEvents flag and a shared scan over a call's arguments.
 */
using SpreadsheetGear.CustomFunctions;
using System;

namespace MeldeTra.Web.SpreadsheetFunctions
{
    internal abstract class Function : SpreadsheetGear.CustomFunctions.Function
    {
        /// <summary>
        /// Text an argument can hold while its value is not ready yet; the argument scan below
        /// treats it the same way as an error value.
        /// </summary>
        protected const string XL3WorkingMessage = "working...";

        internal Function(string name, Volatility volatility, SpreadsheetGear.CustomFunctions.ValueType returnType)
            : base(name, volatility, returnType)
        {
        }

        private bool m_RaiseEvents;
        internal bool RaiseEvents
        {
            get { return m_RaiseEvents; }
            set { m_RaiseEvents = value; }
        }

        protected static bool CheckForErrors(IArguments arguments, IValue result, string ErrorText)
        {
            bool hasError = true;
            int argCount = arguments.Count;

            for (int i = 0; i < argCount; i++)
            {
                IValue argValue = arguments[i];
                if (argValue.IsError || (argValue.IsText && argValue.Text == XL3WorkingMessage))
                {
                    arguments.ClearError();
                }
            }

            return hasError;
        }
    }
}
