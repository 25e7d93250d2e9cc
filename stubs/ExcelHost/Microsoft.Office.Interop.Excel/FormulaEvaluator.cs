// Stand-in for the Excel object model (Microsoft.Office.Interop.Excel): the small part of Excel's calculation
// that the stand-in does itself: references, defined names, literals, & and the four arithmetic operators.
// Any other formula (functions such as CUBEVALUE) keeps its last value.
using System;
using System.Globalization;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    internal static class FormulaEvaluator
    {
        public const int ErrName = -2146826259, ErrValue = -2146826273, ErrDiv0 = -2146826281;

        public static bool TryEvaluate(Workbook wb, Worksheet ws, string formula, out object value)
        {
            value = null;
            if (formula == null || !formula.StartsWith("=")) return false;
            try
            {
                Parser p = new Parser(wb, ws, formula.Substring(1));
                value = p.Expression();
                p.SkipSpace();
                return p.AtEnd;
            }
            catch (FormatException) { return false; }
        }

        class Parser
        {
            readonly Workbook wb; readonly Worksheet ws; readonly string s; int pos;
            public Parser(Workbook w, Worksheet sh, string text) { wb = w; ws = sh; s = text; }
            public bool AtEnd { get { return pos >= s.Length; } }
            public void SkipSpace() { while (pos < s.Length && s[pos] == ' ') pos++; }
            char Peek { get { SkipSpace(); return pos < s.Length ? s[pos] : '\0'; } }

            public object Expression()
            {
                object left = Sum();
                while (Peek == '&') { pos++; left = Str(left) + Str(Sum()); }
                return left;
            }

            object Sum()
            {
                object left = Product();
                while (Peek == '+' || Peek == '-')
                {
                    char op = s[pos++];
                    double a = Num(left), b = Num(Product());
                    left = op == '+' ? a + b : a - b;
                }
                return left;
            }

            object Product()
            {
                object left = Unary();
                while (Peek == '*' || Peek == '/')
                {
                    char op = s[pos++];
                    double a = Num(left), b = Num(Unary());
                    // Division by zero returns the #DIV/0! code at once and skips the rest of the
                    // product. If that int is then used in arithmetic, Num throws, so =1/0+1 keeps
                    // its last value, where Excel shows #DIV/0!.
                    if (op == '/' && b == 0) return ErrDiv0;
                    left = op == '*' ? a * b : a / b;
                }
                return left;
            }

            object Unary()
            {
                if (Peek == '-') { pos++; return -Num(Unary()); }
                if (Peek == '+') { pos++; return Unary(); }
                return Primary();
            }

            object Primary()
            {
                char c = Peek;
                if (c == '(') { pos++; object v = Expression(); if (Peek != ')') throw new FormatException(); pos++; return v; }
                if (c == '"')
                {
                    StringBuilder sb = new StringBuilder(); pos++;
                    while (true)
                    {
                        if (pos >= s.Length) throw new FormatException();
                        if (s[pos] == '"') { if (pos + 1 < s.Length && s[pos + 1] == '"') { sb.Append('"'); pos += 2; continue; } pos++; break; }
                        sb.Append(s[pos++]);
                    }
                    return sb.ToString();
                }
                if (char.IsDigit(c) || c == '.')
                {
                    int start = pos;
                    while (pos < s.Length && (char.IsDigit(s[pos]) || s[pos] == '.' || s[pos] == 'E' || s[pos] == 'e')) pos++;
                    // An exponent with a sign, such as 1E+5, ends the scan at the sign, so
                    // double.Parse throws on 1E and the formula keeps its last value, while Excel
                    // reads 100000.
                    return double.Parse(s.Substring(start, pos - start), CultureInfo.InvariantCulture);
                }
                // a reference or a name: letters, digits, $, _, ., !, :, quotes and brackets
                int st = pos; bool quoted = false;
                while (pos < s.Length)
                {
                    char ch = s[pos];
                    if (ch == '\'') quoted = !quoted;
                    else if (!quoted && !(char.IsLetterOrDigit(ch) || ch == '$' || ch == '_' || ch == '.' || ch == '!' || ch == ':' || ch == '[' || ch == ']' || ch == '\\')) break;
                    pos++;
                }
                string token = s.Substring(st, pos - st);
                if (token.Length == 0 || Peek == '(') throw new FormatException();   // functions are Excel's
                if (string.Equals(token, "TRUE", StringComparison.OrdinalIgnoreCase)) return true;
                if (string.Equals(token, "FALSE", StringComparison.OrdinalIgnoreCase)) return false;
                Range r = wb.Application.ResolveReference(token, ws);
                if (r == null)
                {
                    Name n = null;
                    foreach (Name x in wb.NameList) if (string.Equals(x.NameText, token, StringComparison.OrdinalIgnoreCase)) n = x;
                    if (n == null) return ErrName;
                    object v;
                    return TryEvaluate(wb, ws, n.RefersToText, out v) ? v : throw new FormatException();
                }
                CellData d = r.Sheet.GetCell(r.Row, r.Column, false);
                return d == null ? null : d.Value;
            }

            static double Num(object o)
            {
                if (o == null) return 0;
                if (o is double) return (double)o;
                if (o is bool) return (bool)o ? 1 : 0;
                double d;
                if (o is string && double.TryParse((string)o, NumberStyles.Float, CultureInfo.CurrentCulture, out d)) return d;
                // Text that is not a number throws here, so ="a"+1 keeps the cell's last value,
                // where Excel gives #VALUE!.
                throw new FormatException();
            }

            static string Str(object o)
            {
                if (o == null) return "";
                if (o is double) return ((double)o).ToString(CultureInfo.CurrentCulture);
                if (o is bool) return (bool)o ? "TRUE" : "FALSE";
                return Convert.ToString(o, CultureInfo.CurrentCulture);
            }
        }
    }
}
