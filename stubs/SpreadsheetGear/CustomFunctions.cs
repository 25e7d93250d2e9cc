// Stand-in for SpreadsheetGear.CustomFunctions (Function, IArguments, IValue) and SpreadsheetGear.Advanced.Cells.IValues.
// A Function registered on a workbook set is plugged into EPPlus's calculation as an EPPlus function,
// so it is called with its evaluated arguments and the calling cell at every calculation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.FormulaParsing;
using OfficeOpenXml.FormulaParsing.Excel.Functions;
using OfficeOpenXml.FormulaParsing.ExpressionGraph;

namespace SpreadsheetGear.Advanced.Cells
{
    /// <summary>Fast value access by 0-based row and column; a worksheet implements it.</summary>
    public interface IValues
    {
        void SetText(int row, int column, string text);
        void SetNumber(int row, int column, double number);
        void SetLogical(int row, int column, bool logical);
        void SetError(int row, int column, ValueError error);
        void SetFormula(int row, int column, string formula);
    }
}

namespace SpreadsheetGear.CustomFunctions.ValueHelpers
{
    /// <summary>Conversions of argument values (the namespace is imported by the callers).</summary>
    public static class Values
    {
        public static bool IsNumeric(IValue value) { return value != null && value.IsNumber; }
    }
}

namespace SpreadsheetGear.CustomFunctions
{
    public enum Volatility { Invariant, NotVolatile, NonVolatile, NonSpecific, Context, Volatile }
    public enum ValueType { Any, Number, Text, Logical, Error, Empty, Unknown, Variant }

    /// <summary>A worksheet function written by the application.</summary>
    public abstract class Function
    {
        protected Function(string name, Volatility volatility, ValueType returnType)
        {
            Name = name.ToUpperInvariant();
            Volatility = volatility;
            ReturnType = returnType;
        }

        public string Name { get; }
        public Volatility Volatility { get; }
        public ValueType ReturnType { get; }

        public abstract void Evaluate(IArguments arguments, IValue result);
    }

    /// <summary>A value: a function's result or one of its arguments.</summary>
    public class IValue
    {
        private object m_value;
        internal IValue() { }
        internal IValue(object value) { m_value = value; }

        internal object Raw { get { return m_value; } }

        public ValueType Type
        {
            get
            {
                if (m_value == null) return ValueType.Empty;
                if (m_value is double) return ValueType.Number;
                if (m_value is bool) return ValueType.Logical;
                if (m_value is ValueError) return ValueType.Error;
                return ValueType.Text;
            }
        }

        public bool IsEmpty { get { return m_value == null; } }
        public bool IsText { get { return m_value is string; } }
        public bool IsNumber { get { return m_value is double; } }
        public bool IsLogical { get { return m_value is bool; } }
        public bool IsError { get { return m_value is ValueError; } }

        public string Text
        {
            get
            {
                if (m_value == null) return "";
                if (m_value is ValueError) return IWorkbook.ErrorText((ValueError)m_value);
                if (m_value is bool) return (bool)m_value ? "TRUE" : "FALSE";
                if (m_value is double) return ((double)m_value).ToString(CultureInfo.InvariantCulture);
                return m_value.ToString();
            }
            set { m_value = value ?? ""; }
        }

        public double Number
        {
            get
            {
                if (m_value is double) return (double)m_value;
                if (m_value is bool) return (bool)m_value ? 1 : 0;
                double d;
                return m_value is string && double.TryParse((string)m_value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
            }
            set { m_value = value; }
        }

        public bool Logical { get { return m_value is bool ? (bool)m_value : Number != 0; } set { m_value = value; } }
        public ValueError Error { get { return m_value is ValueError ? (ValueError)m_value : ValueError.None; } set { m_value = value; } }
        public void SetEmpty() { m_value = null; }
    }

    /// <summary>The arguments of one call, and the cell that calls.</summary>
    public class IArguments
    {
        private readonly List<FunctionArgument> m_args;
        private readonly IWorkbook m_book;
        private readonly string m_function;
        private readonly int m_row = -1, m_col = -1;
        private readonly IWorksheet m_sheet;

        internal IArguments(List<FunctionArgument> args, ParsingContext context, IWorkbook book, string function)
        {
            m_args = args;
            m_book = book;
            m_function = function;
            var address = context.Scopes.Current == null ? null : context.Scopes.Current.Address;
            if (address != null && address.Worksheet != null)
            {
                m_sheet = book.Worksheets[address.Worksheet];
                m_row = address.FromRow - 1;
                m_col = address.FromCol - 1;
            }
            if (m_sheet == null) m_sheet = book.ActiveWorksheet;
        }

        public int Count { get { return m_args.Count; } }
        public IValue this[int index] { get { return new IValue(index < m_args.Count ? First(m_args[index].Value) : null); } }

        public IWorksheet CurrentWorksheet { get { return m_sheet; } }
        public int CurrentRow { get { return m_row; } }
        public int CurrentColumn { get { return m_col; } }
        public string CurrentFunctionName { get { return m_function; } }
        public string CurrentFormula { get { return m_row < 0 ? "" : m_sheet.Cells[m_row, m_col].Formula; } }

        public string GetText(int index) { return this[index].Text; }
        public double GetNumber(int index) { return this[index].Number; }
        public bool GetLogical(int index) { return this[index].Logical; }

        /// <summary>Rows and columns of an argument that is a range or an array (1×1 for a single value).</summary>
        public void GetArrayDimensions(int index, out int rows, out int columns)
        {
            object v = index < m_args.Count ? m_args[index].Value : null;
            var range = v as ExcelDataProvider.IRangeInfo;
            var list = v as IEnumerable<FunctionArgument>;
            if (range != null) { rows = range.Address.Rows; columns = range.Address.Columns; }
            else if (list != null) { var items = list.ToList(); rows = 1; columns = items.Count; }
            else { rows = 1; columns = 1; }
        }

        public IValue GetArrayValue(int index, int row, int column)
        {
            object v = index < m_args.Count ? m_args[index].Value : null;
            var range = v as ExcelDataProvider.IRangeInfo;
            var list = v as IEnumerable<FunctionArgument>;
            if (range != null) return new IValue(IWorkbook.FromEngineValue(range.GetValue(range.Address.Start.Row + row, range.Address.Start.Column + column)));
            if (list != null) { var items = list.ToList(); return new IValue(column < items.Count ? First(items[column].Value) : null); }
            return new IValue(row == 0 && column == 0 ? First(v) : null);
        }

        /// <summary>Lets the function go on with arguments that hold errors.</summary>
        public void ClearError() { }

        private static object First(object value)
        {
            var range = value as ExcelDataProvider.IRangeInfo;
            if (range != null)
                return IWorkbook.FromEngineValue(range.GetValue(range.Address.Start.Row, range.Address.Start.Column));
            var list = value as IEnumerable<FunctionArgument>;
            if (list != null) { var f = list.FirstOrDefault(); return f == null ? null : First(f.Value); }
            return IWorkbook.FromEngineValue(value);
        }
    }

    /// <summary>The EPPlus function that calls an application's Function.</summary>
    internal class EngineFunction : ExcelFunction
    {
        private readonly Function m_function;
        private readonly IWorkbook m_book;
        internal EngineFunction(Function function, IWorkbook book) { m_function = function; m_book = book; }

        public override CompileResult Execute(IEnumerable<FunctionArgument> arguments, ParsingContext context)
        {
            var args = new IArguments(arguments.ToList(), context, m_book, m_function.Name);
            var result = new IValue();
            m_function.Evaluate(args, result);
            object v = result.Raw;
            if (v == null) return new CompileResult(null, DataType.Empty);
            if (v is double) return new CompileResult(v, DataType.Decimal);
            if (v is bool) return new CompileResult(v, DataType.Boolean);
            if (v is ValueError)
            {
                var error = (ValueError)v;
                if (error == ValueError.GettingData && args.CurrentRow >= 0)
                    m_book.ErrorOverrides[args.CurrentWorksheet.Name + "!" + args.CurrentRow + "," + args.CurrentColumn] = error;
                return new CompileResult(IWorkbook.ToEngineError(error), DataType.ExcelError);
            }
            return new CompileResult(v.ToString(), DataType.String);
        }
    }

    /// <summary>
    /// TEXT(value, format) formatted as a cell with that number format shows it: EPPlus's own TEXT reads "mm" as
    /// minutes everywhere, its cell formatting tells months from minutes as Excel does.
    /// </summary>
    internal class TextFunction : ExcelFunction
    {
        private static readonly ExcelPackage Formatter = new ExcelPackage();
        private static readonly ExcelWorksheet Cell = Formatter.Workbook.Worksheets.Add("Format");

        public override CompileResult Execute(IEnumerable<FunctionArgument> arguments, ParsingContext context)
        {
            var args = arguments.ToList();
            ValidateArguments(args, 2);
            object value = args[0].ValueFirst;
            string format = ArgToString(args, 1);
            if (value is ExcelErrorValue) return new CompileResult(value, DataType.ExcelError);
            double number = 0;
            if (value is DateTime) number = ((DateTime)value).ToOADate();
            else if (value is bool) number = (bool)value ? 1 : 0;
            else if (value == null) number = 0;
            else if (value is string && !double.TryParse((string)value, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                return new CompileResult(value, DataType.String);
            else if (!(value is string)) number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            lock (Formatter)
            {
                var cell = Cell.Cells[1, 1];
                cell.Value = number;
                cell.Style.Numberformat.Format = format;
                return new CompileResult(cell.Text, DataType.String);
            }
        }
    }

    /// <summary>TIME(hour, minute, second) as a plain number: EPPlus's own TIME result cannot be added to a date.</summary>
    internal class TimeFunction : ExcelFunction
    {
        public override CompileResult Execute(IEnumerable<FunctionArgument> arguments, ParsingContext context)
        {
            var args = arguments.ToList();
            ValidateArguments(args, 3);
            double seconds = ArgToDecimal(args, 0) * 3600 + ArgToDecimal(args, 1) * 60 + ArgToDecimal(args, 2);
            if (seconds < 0) return new CompileResult(IWorkbook.ToEngineError(ValueError.Num), DataType.ExcelError);
            return new CompileResult(seconds / 86400 % 1, DataType.Decimal);
        }
    }
}
