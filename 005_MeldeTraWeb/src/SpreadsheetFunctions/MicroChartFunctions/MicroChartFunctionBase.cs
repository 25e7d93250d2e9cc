/*
 * The argument readers come in two parallel sets, one reading an IArguments formula call and one
 * reading a list of parameter texts such as GetArgument extracts from formula text. Every TryGet*
 * reader first sets its out value to the default and returns false, leaving that default, when the
 * argument is not given. The numeric readers all go through TryParseDouble and then cast. Range
 * arguments are flattened into series by GetNullableValuesInArrays, on which GetValuesInArrays,
 * GetValues, GetQualititiveRanges and the normal-band readers build.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using SpreadsheetGear;
using SpreadsheetGear.CustomFunctions;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    /// <summary>
    /// Base of the micro-chart worksheet functions: the renderer they hand their charts to, and the
    /// helpers that read their arguments (from a formula call or from a list of parameter texts).
    /// </summary>
    internal abstract class MicroChartFunctionBase : Function
    {
        /// <summary>
        /// Subclasses pass their arguments and result to this renderer's function runtime, so it
        /// has to be assigned through Renderer before any of them evaluates.
        /// </summary>
        protected MicroChartRenderer m_renderer;

        internal MicroChartFunctionBase(string name, Volatility volatility, SpreadsheetGear.CustomFunctions.ValueType returnType)
            : base(name, volatility, returnType)
        {
        }

        internal MicroChartRenderer Renderer
        {
            get { return m_renderer; }
            set { m_renderer = value; }
        }

        #region formula text

        /// <summary>
        /// Returns the text of argument ArgumentIndex (0-based) of the first call of FunctionName in Formula,
        /// or "" when the formula holds no such call or argument.
        /// </summary>
        internal string GetArgument(string Formula, string FunctionName, int ArgumentIndex)
        {
            if (string.IsNullOrEmpty(Formula) || string.IsNullOrEmpty(FunctionName))
                return "";

            // A match preceded by a letter, digit, '_' or '.' belongs to a longer name and is
            // skipped. For "=MYBAR(1)+BAR(2,3)" and "BAR", the match at index 3 follows 'Y' and is
            // passed over, while the one at 10 follows '+' and is taken; a match at index 0 is
            // always accepted.
            int start = Formula.IndexOf(FunctionName + "(", StringComparison.OrdinalIgnoreCase);
            while (start > 0 && (char.IsLetterOrDigit(Formula[start - 1]) || Formula[start - 1] == '_' || Formula[start - 1] == '.'))
                start = Formula.IndexOf(FunctionName + "(", start + 1, StringComparison.OrdinalIgnoreCase);
            if (start < 0)
                return "";

            int depth = 0, argument = 0;
            bool quoted = false, apostrophe = false;
            StringBuilder current = new StringBuilder();
            // Scanning starts just past the opening parenthesis.
            for (int i = start + FunctionName.Length + 1; i < Formula.Length; i++)
            {
                char c = Formula[i];
                // Double quotes toggle string literals and apostrophes toggle quoted sheet names;
                // inside either, commas and brackets are plain text. A doubled quote toggles
                // twice, so the state stays as it was.
                if (c == '"' && !apostrophe) quoted = !quoted;
                else if (c == '\'' && !quoted) apostrophe = !apostrophe;
                else if (!quoted && !apostrophe)
                {
                    // Nested calls and array constants raise the depth, so their commas and
                    // closing brackets do not end an argument, although the brackets are still
                    // kept in the argument's text.
                    if (c == '(' || c == '{') depth++;
                    else if ((c == ')' || c == '}') && depth > 0) depth--;
                    else if (c == ')' || (c == ',' && depth == 0))
                    {
                        // For "=BAR(A1, {1,2}, \"x,y\")", index 1 yields "{1,2}" and index 2
                        // yields "\"x,y\"" with its quotes kept, because the text is only trimmed.
                        if (argument == ArgumentIndex)
                            return current.ToString().Trim();
                        // The call closed before reaching ArgumentIndex, so it has fewer arguments
                        // than requested.
                        if (c == ')')
                            return "";
                        argument++;
                        current.Length = 0;
                        continue;
                    }
                }
                current.Append(c);
            }
            // The formula ended before the call was closed.
            return "";
        }

        #endregion

        #region arguments of a formula call

        private static bool Given(IArguments arguments, int index)
        {
            // An error value counts as not given, so it falls back to the default exactly as a
            // missing or empty argument does.
            return index >= 0 && index < arguments.Count && !arguments[index].IsEmpty && !arguments[index].IsError;
        }

        protected static bool TryGetArgumentDouble(IArguments arguments, int index, double defaultValue, out double value)
        {
            value = defaultValue;
            if (!Given(arguments, index))
                return false;
            IValue v = arguments[index];
            // Logicals are read through Number like numbers, and text is parsed; a text that does
            // not parse returns false with the default kept.
            if (v.IsNumber || v.IsLogical)
            {
                value = v.Number;
                return true;
            }
            return TryParseDouble(v.Text, ref value);
        }

        protected static bool TryGetArgumentInt(IArguments arguments, int index, int defaultValue, out int value)
        {
            double d;
            bool given = TryGetArgumentDouble(arguments, index, defaultValue, out d);
            // The cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2; the long and
            // float readers work the same way.
            value = given ? (int)d : defaultValue;
            return given;
        }

        protected static bool TryGetArgumentColorInt(IArguments arguments, int index, int defaultValue, out int value)
        {
            value = defaultValue;
            if (!Given(arguments, index))
                return false;
            // A number argument passes no text, so only its number is read; a text argument passes
            // its text, with the value alongside.
            return TryParseColor(arguments[index].IsNumber ? null : arguments[index].Text, arguments[index], ref value);
        }

        protected static bool TryGetArgumentLong(IArguments arguments, int index, long defaultValue, out long value)
        {
            double d;
            bool given = TryGetArgumentDouble(arguments, index, defaultValue, out d);
            value = given ? (long)d : defaultValue;
            return given;
        }

        protected static bool TryGetArgumentFloat(IArguments arguments, int index, float defaultValue, out float value)
        {
            double d;
            bool given = TryGetArgumentDouble(arguments, index, defaultValue, out d);
            value = given ? (float)d : defaultValue;
            return given;
        }

        protected static bool TryGetArgumentString(IArguments arguments, int index, string defaultValue, out string value)
        {
            value = defaultValue;
            if (!Given(arguments, index))
                return false;
            // The text is taken as it stands, without the trimming and quote stripping that the
            // parameter-list reader applies.
            value = arguments[index].Text;
            return true;
        }

        /// <summary>
        /// A normal band is either given as values (one per point) or as the text "@STDEV" (standard deviation of the series).
        /// </summary>
        protected static bool TryGetArgumentNormalBand(IArguments arguments, int index, out bool useStandardDeviation, out double[] values)
        {
            double[][] arrays;
            bool given = TryGetArgumentNormalBandArray(arguments, index, out useStandardDeviation, out arrays);
            // When "@STDEV" was given, values is null here and becomes {0}; otherwise only the
            // first series is kept.
            values = arrays != null && arrays.Length > 0 ? arrays[0] : new double[] { 0 };
            return given;
        }

        protected static bool TryGetArgumentNormalBandArray(IArguments arguments, int index, out bool useStandardDeviation, out double[][] values)
        {
            useStandardDeviation = false;
            values = null;
            if (!Given(arguments, index))
                return false;
            // The standard-deviation text wins over any values. Otherwise every cell is read in
            // rows, and cells that hold no number become 0.
            if (arguments[index].IsText && IsStandardDeviation(arguments[index].Text))
            {
                useStandardDeviation = true;
                return true;
            }
            values = GetValuesInArrays(arguments, index, true, false);
            return true;
        }

        /// <summary>
        /// The values of a range or array argument: one array per row (InRows) or per column;
        /// a single row or column is one series. SkipEmpty leaves out cells that hold no number,
        /// else they take DefaultValue.
        /// </summary>
        protected static double[][] GetValuesInArrays(IArguments arguments, int index, bool InRows, bool SkipEmpty = false, double DefaultValue = 0)
        {
            // A column A1:A3 holding 5, nothing and "x" gives {5, 0, 0} with SkipEmpty off and
            // DefaultValue 0. With SkipEmpty on, the nullable step keeps {5, null} and this loop
            // drops the null, giving {5}.
            double?[][] nullable = GetNullableValuesInArrays(arguments, index, InRows, SkipEmpty);
            double[][] result = new double[nullable.Length][];
            for (int i = 0; i < nullable.Length; i++)
            {
                List<double> list = new List<double>();
                foreach (double? d in nullable[i])
                {
                    if (d.HasValue) list.Add(d.Value);
                    else if (!SkipEmpty) list.Add(DefaultValue);
                }
                result[i] = list.ToArray();
            }
            return result;
        }

        /// <summary>As GetValuesInArrays; cells with no number are null (SkipEmpty drops text cells, keeps empty ones as null).</summary>
        protected static double?[][] GetNullableValuesInArrays(IArguments arguments, int index, bool InRows, bool SkipEmpty = false)
        {
            if (index < 0 || index >= arguments.Count)
                return new double?[0][];
            int rows, columns;
            arguments.GetArrayDimensions(index, out rows, out columns);
            // A single row or column is always one series of all its cells, whatever InRows says.
            // A 3×4 block gives 3 series of 4 values with InRows, and 4 series of 3 values without
            // it.
            bool single = rows == 1 || columns == 1;
            int outer = single ? 1 : (InRows ? rows : columns);
            int inner = single ? rows * columns : (InRows ? columns : rows);
            double?[][] result = new double?[outer][];
            for (int i = 0; i < outer; i++)
            {
                List<double?> list = new List<double?>();
                for (int j = 0; j < inner; j++)
                {
                    IValue v;
                    if (single) v = rows == 1 ? arguments.GetArrayValue(index, 0, j) : arguments.GetArrayValue(index, j, 0);
                    else v = InRows ? arguments.GetArrayValue(index, i, j) : arguments.GetArrayValue(index, j, i);
                    double d = 0;
                    // Text is accepted when it parses as a number. Any other cell becomes null,
                    // except that SkipEmpty drops non-empty ones (unparseable text or errors)
                    // entirely while empty cells stay as null.
                    if (v.IsNumber || v.IsLogical) list.Add(v.Number);
                    else if (v.IsText && TryParseDouble(v.Text, ref d)) list.Add(d);
                    else if (!SkipEmpty || v.IsEmpty) list.Add(null);
                }
                result[i] = list.ToArray();
            }
            return result;
        }

        /// <summary>The values of a single row or column, or the first value of each series.</summary>
        protected static double[] GetValues(IArguments arguments, int index, bool InRows)
        {
            double[][] arrays = GetValuesInArrays(arguments, index, InRows, false);
            // A single series is returned whole; with several, each contributes only its first
            // value, or 0 when it has none.
            if (arrays.Length == 1)
                return arrays[0];
            double[] result = new double[arrays.Length];
            for (int i = 0; i < arrays.Length; i++)
                result[i] = arrays[i].Length > 0 ? arrays[i][0] : 0;
            return result;
        }

        /// <summary>The qualitative ranges of a bullet graph: one array of bounds per series.</summary>
        protected static double[][] GetQualititiveRanges(IArguments arguments, int index, bool InRows)
        {
            return GetValuesInArrays(arguments, index, InRows, false);
        }

        /// <summary>Lets the function go on with arguments that hold errors; false when it must stop.</summary>
        protected static bool CheckForErrors(IArguments arguments, IValue result)
        {
            return CheckForErrors(arguments, result, "#Args");
        }

        /// <summary>Each optional argument that is given must have its type; else the result is #VALUE! and false.</summary>
        protected static bool CheckOptionalArguments(IArguments arguments, IValue result, int[] indexes, SpreadsheetGear.CustomFunctions.ValueType[] types)
        {
            // indexes[i] is checked against types[i], and the loop stops at the shorter array.
            // Arguments past the count or empty are skipped as not given, and the first type
            // mismatch ends the check with #VALUE!.
            for (int i = 0; i < indexes.Length && i < types.Length; i++)
            {
                int index = indexes[i];
                if (index >= arguments.Count || arguments[index].IsEmpty)
                    continue;
                if (arguments[index].Type != types[i])
                {
                    result.Error = ValueError.Value;
                    return false;
                }
            }
            return true;
        }

        /// <summary>Sets the result to argument index when it is given.</summary>
        protected static bool TrySetResultToArgument(IArguments arguments, IValue result, int index)
        {
            // Past the count, the result is left untouched and false returned; an empty argument
            // also leaves it untouched but returns true.
            if (index >= arguments.Count)
                return false;
            IValue v = arguments[index];
            if (v.IsEmpty)
                return true;
            if (v.IsNumber) result.Number = v.Number;
            else if (v.IsLogical) result.Logical = v.Logical;
            else if (v.IsError) result.Error = v.Error;
            else result.Text = v.Text;
            return true;
        }

        #endregion

        #region arguments from a list of parameter texts

        private static bool Given(List<string> parameters, int index)
        {
            // A null list, an index out of range, or a null or empty text all count as not given.
            return parameters != null && index >= 0 && index < parameters.Count && !string.IsNullOrEmpty(parameters[index]);
        }

        protected static bool TryGetArgumentDouble(List<string> parameters, int index, double defaultValue, out double value)
        {
            value = defaultValue;
            // Text that does not parse returns false, and the value keeps its default.
            return Given(parameters, index) && TryParseDouble(parameters[index], ref value);
        }

        protected static bool TryGetArgumentDoublePercentage(List<string> parameters, int index, double defaultValue, out double value)
        {
            value = defaultValue;
            if (!Given(parameters, index))
                return false;
            string text = parameters[index].Trim();
            double d = 0;
            // Only text ending in "%" is accepted: "15%" gives 0.15, while a plain "15" returns
            // false with the default kept.
            if (text.EndsWith("%") && TryParseDouble(text.Substring(0, text.Length - 1), ref d))
            {
                value = d / 100;
                return true;
            }
            return false;
        }

        protected static bool TryGetArgumentInt(List<string> parameters, int index, int defaultValue, out int value)
        {
            double d;
            bool given = TryGetArgumentDouble(parameters, index, defaultValue, out d);
            value = given ? (int)d : defaultValue;
            return given;
        }

        protected static bool TryGetArgumentColorInt(List<string> parameters, int index, int defaultValue, out int value)
        {
            value = defaultValue;
            return Given(parameters, index) && TryParseColor(parameters[index], null, ref value);
        }

        protected static bool TryGetArgumentLong(List<string> parameters, int index, long defaultValue, out long value)
        {
            double d;
            bool given = TryGetArgumentDouble(parameters, index, defaultValue, out d);
            value = given ? (long)d : defaultValue;
            return given;
        }

        protected static bool TryGetArgumentFloat(List<string> parameters, int index, float defaultValue, out float value)
        {
            double d;
            bool given = TryGetArgumentDouble(parameters, index, defaultValue, out d);
            value = given ? (float)d : defaultValue;
            return given;
        }

        protected static bool TryGetArgumentString(List<string> parameters, int index, string defaultValue, out string value)
        {
            value = defaultValue;
            if (!Given(parameters, index))
                return false;
            // Surrounding spaces and then double quotes are removed, so " \"Red\" " gives Red.
            value = parameters[index].Trim().Trim('"');
            return true;
        }

        /// <summary>A normal band parameter: "@STDEV", or values separated by ';' (one array).</summary>
        protected static bool TryGetArgumentNormalBand(List<string> parameters, int index, out bool useStandardDeviation, out double[][] values)
        {
            useStandardDeviation = false;
            values = null;
            if (!Given(parameters, index))
                return false;
            if (IsStandardDeviation(parameters[index]))
            {
                useStandardDeviation = true;
                return true;
            }
            List<double> list = new List<double>();
            // Braces are trimmed and the text is split on both ';' and ','. Parts that do not
            // parse are skipped, so "{1;2,x;3}" gives the single array {1, 2, 3}.
            foreach (string part in parameters[index].Trim('{', '}').Split(';', ','))
            {
                double d = 0;
                if (TryParseDouble(part, ref d)) list.Add(d);
            }
            values = new double[][] { list.ToArray() };
            return true;
        }

        #endregion

        private static bool IsStandardDeviation(string text)
        {
            // Null is read as empty, and the comparison ignores case and surrounding spaces, so "
            // @stdev " matches.
            string t = (text ?? "").Trim().ToUpperInvariant();
            return t == "@STDEV" || t == "@STDDEV" || t == "@STD";
        }

        private static bool TryParseDouble(string text, ref double value)
        {
            double d;
            // The invariant culture is tried first and the current culture second.
            // NumberStyles.Float allows no thousands separator, so "1,5" fails the invariant parse
            // but reads as 1.5 where the current culture's decimal separator is a comma.
            if (text != null && (double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d)
                || double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out d)))
            {
                value = d;
                return true;
            }
            return false;
        }

        /// <summary>A colour is a number (palette index or RGB value) or an HTML colour text such as "#FF0000".</summary>
        private static bool TryParseColor(string text, IValue number, ref int value)
        {
            // A number or logical is taken directly and cast to int, which truncates toward zero.
            if (number != null && (number.IsNumber || number.IsLogical))
            {
                value = (int)number.Number;
                return true;
            }
            double d = 0;
            if (TryParseDouble(text, ref d))
            {
                value = (int)d;
                return true;
            }
            try
            {
                // HTML colour text is converted to an OLE colour, which packs red in the low byte,
                // so "#FF0000" gives 255.
                System.Drawing.Color c = System.Drawing.ColorTranslator.FromHtml(text.Trim());
                value = System.Drawing.ColorTranslator.ToOle(c);
                return true;
            }
            catch (Exception)
            {
                // Text that ColorTranslator cannot read makes this return false, with the value
                // still at its default.
                return false;
            }
        }
    }
}
