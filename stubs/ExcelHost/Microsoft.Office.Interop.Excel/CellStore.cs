// Stand-in for the Excel object model (Microsoft.Office.Interop.Excel): the in-memory cell store of a sheet
// (values, formulas, formats, fonts, fills, borders, per-character fonts), addresses and reference parsing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>A rectangle of cells, 1-based and inclusive.</summary>
    public struct CellRect
    {
        public int Row1, Col1, Row2, Col2;
        public CellRect(int r1, int c1, int r2, int c2)
        {
            Row1 = Math.Min(r1, r2); Row2 = Math.Max(r1, r2);
            Col1 = Math.Min(c1, c2); Col2 = Math.Max(c1, c2);
        }
        public int Rows { get { return Row2 - Row1 + 1; } }
        public int Cols { get { return Col2 - Col1 + 1; } }
        public bool Contains(int r, int c) { return r >= Row1 && r <= Row2 && c >= Col1 && c <= Col2; }
        public bool Intersects(CellRect o) { return o.Row1 <= Row2 && o.Row2 >= Row1 && o.Col1 <= Col2 && o.Col2 >= Col1; }
        public bool Equals(CellRect o) { return Row1 == o.Row1 && Row2 == o.Row2 && Col1 == o.Col1 && Col2 == o.Col2; }
    }

    public class BorderData
    {
        public int LineStyle = (int)XlLineStyle.xlLineStyleNone;
        public int Weight = (int)XlBorderWeight.xlThin;
        public int Color; // OLE colour (0x00BBGGRR)
        public BorderData Clone() { return (BorderData)MemberwiseClone(); }
    }

    public class CharRun
    {
        public int Start, Length; // 1-based start
        public int? Color; public string FontName;
        public CharRun Clone() { return (CharRun)MemberwiseClone(); }
    }

    /// <summary>One cell: its value or formula and its format.</summary>
    public class CellData
    {
        public object Value;
        public string Formula;
        public string NumberFormat = "General";
        public string FontName = "Calibri";
        public double FontSize = 11;
        public bool Bold, Italic;
        public int Underline = (int)XlUnderlineStyle.xlUnderlineStyleNone;
        public int FontColor;
        public int? FillColor;
        public int HAlign = (int)XlHAlign.xlHAlignGeneral;
        public int VAlign = (int)XlVAlign.xlVAlignBottom;
        public bool Wrap;
        public int Orientation;
        public BorderData Top, Bottom, Left, Right;
        public List<CharRun> Runs;

        public bool IsEmpty { get { return Value == null && Formula == null; } }

        public CellData Clone()
        {
            CellData c = (CellData)MemberwiseClone();
            c.Top = Top == null ? null : Top.Clone(); c.Bottom = Bottom == null ? null : Bottom.Clone();
            c.Left = Left == null ? null : Left.Clone(); c.Right = Right == null ? null : Right.Clone();
            if (Runs != null) { c.Runs = new List<CharRun>(); foreach (CharRun r in Runs) c.Runs.Add(r.Clone()); }
            return c;
        }

        public void CopyFormatFrom(CellData o)
        {
            CellData c = o.Clone();
            NumberFormat = c.NumberFormat; FontName = c.FontName; FontSize = c.FontSize; Bold = c.Bold; Italic = c.Italic;
            Underline = c.Underline; FontColor = c.FontColor; FillColor = c.FillColor; HAlign = c.HAlign; VAlign = c.VAlign;
            Wrap = c.Wrap; Orientation = c.Orientation; Top = c.Top; Bottom = c.Bottom; Left = c.Left; Right = c.Right;
        }

        public void ClearFormat() { CopyFormatFrom(new CellData()); Runs = null; }

        /// <summary>The text Excel shows for the cell.</summary>
        public string Text
        {
            get
            {
                if (Value == null) return "";
                if (Value is double || Value is int || Value is decimal || Value is float || Value is long || Value is short)
                {
                    double d = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
                    return CellRef.FormatNumber(d, NumberFormat);
                }
                if (Value is bool) return ((bool)Value) ? "TRUE" : "FALSE";
                // Dates are shown with the current culture's short date pattern and NumberFormat
                // is ignored here, unlike Excel, where the cell's number format decides the text
                // of a date.
                if (Value is DateTime) return ((DateTime)Value).ToShortDateString();
                return Convert.ToString(Value, CultureInfo.CurrentCulture);
            }
        }
    }

    /// <summary>A1 addresses: column letters, parsing of "[Book]Sheet!$A$1:$B$2", formatting.</summary>
    public static class CellRef
    {
        public const int MaxRows = 1048576, MaxCols = 16384;

        public static string ColumnName(int col)
        {
            StringBuilder sb = new StringBuilder();
            while (col > 0) { int m = (col - 1) % 26; sb.Insert(0, (char)('A' + m)); col = (col - 1) / 26; }
            return sb.ToString();
        }

        public static int ColumnNumber(string letters)
        {
            int n = 0;
            foreach (char ch in letters.ToUpperInvariant()) n = n * 26 + (ch - 'A' + 1);
            return n;
        }

        public static string Address(CellRect r, bool rowAbs, bool colAbs)
        {
            string a = Cell(r.Row1, r.Col1, rowAbs, colAbs);
            if (r.Rows == 1 && r.Cols == 1) return a;
            return a + ":" + Cell(r.Row2, r.Col2, rowAbs, colAbs);
        }

        public static string Cell(int row, int col, bool rowAbs, bool colAbs)
        {
            return (colAbs ? "$" : "") + ColumnName(col) + (rowAbs ? "$" : "") + row.ToString(CultureInfo.InvariantCulture);
        }

        public static string QuoteSheet(string sheetName)
        {
            if (Regex.IsMatch(sheetName, "^[A-Za-z_][A-Za-z0-9_.]*$")) return sheetName;
            return "'" + sheetName.Replace("'", "''") + "'";
        }

        static readonly Regex CellPart = new Regex(@"^\$?([A-Za-z]{1,3})\$?([0-9]+)$");
        static readonly Regex ColPart = new Regex(@"^\$?([A-Za-z]{1,3})$");
        static readonly Regex RowPart = new Regex(@"^\$?([0-9]+)$");

        /// <summary>Splits "[Book]Sheet!A1:B2" into book, sheet and the cell part. Returns false when no '!' is present.</summary>
        public static void SplitSheet(string text, out string book, out string sheet, out string cells)
        {
            book = null; sheet = null; cells = text.Trim();
            int bang = cells.LastIndexOf('!');
            if (bang < 0) return;
            string s = cells.Substring(0, bang); cells = cells.Substring(bang + 1);
            if (s.StartsWith("'") && s.EndsWith("'")) s = s.Substring(1, s.Length - 2).Replace("''", "'");
            if (s.StartsWith("["))
            {
                int close = s.IndexOf(']');
                if (close > 0) { book = s.Substring(1, close - 1); s = s.Substring(close + 1); }
            }
            sheet = s;
        }

        /// <summary>Parses "A1", "$A$1:$B$2", "A:C", "1:3". Returns false for anything else.</summary>
        public static bool TryParseCells(string cells, out CellRect rect)
        {
            rect = new CellRect();
            string[] parts = cells.Trim().Split(':');
            if (parts.Length == 1 || parts.Length == 2)
            {
                int r1, c1, r2, c2;
                if (TryCell(parts[0], out r1, out c1))
                {
                    r2 = r1; c2 = c1;
                    if (parts.Length == 2 && !TryCell(parts[1], out r2, out c2)) return false;
                    rect = new CellRect(r1, c1, r2, c2);
                    return true;
                }
                if (parts.Length == 2)
                {
                    Match m1 = ColPart.Match(parts[0]), m2 = ColPart.Match(parts[1]);
                    if (m1.Success && m2.Success)
                    {
                        rect = new CellRect(1, ColumnNumber(m1.Groups[1].Value), MaxRows, ColumnNumber(m2.Groups[1].Value));
                        return true;
                    }
                    m1 = RowPart.Match(parts[0]); m2 = RowPart.Match(parts[1]);
                    if (m1.Success && m2.Success)
                    {
                        rect = new CellRect(int.Parse(m1.Groups[1].Value), 1, int.Parse(m2.Groups[1].Value), MaxCols);
                        return true;
                    }
                }
            }
            return false;
        }

        static bool TryCell(string s, out int row, out int col)
        {
            row = col = 0;
            Match m = CellPart.Match(s.Trim());
            if (!m.Success) return false;
            col = ColumnNumber(m.Groups[1].Value);
            row = int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
            return row >= 1 && row <= MaxRows && col >= 1 && col <= MaxCols;
        }

        static readonly Regex RelativeRef = new Regex(@"(?<![A-Za-z0-9_$!'""])(\$?)([A-Za-z]{1,3})(\$?)([0-9]+)(?![0-9(A-Za-z_])");

        /// <summary>Moves the relative references of a formula by rows/columns, as Excel does when it fills or copies.</summary>
        public static string ShiftFormula(string formula, int rows, int cols)
        {
            if (formula == null || (rows == 0 && cols == 0)) return formula;
            StringBuilder sb = new StringBuilder();
            bool inString = false; int start = 0;
            for (int i = 0; i <= formula.Length; i++)
            {
                if (i == formula.Length || formula[i] == '"')
                {
                    string part = formula.Substring(start, i - start);
                    sb.Append(inString ? part : RelativeRef.Replace(part, m =>
                    {
                        int c = ColumnNumber(m.Groups[2].Value), r = int.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture);
                        if (m.Groups[1].Value == "") c += cols;
                        if (m.Groups[3].Value == "") r += rows;
                        if (c < 1 || r < 1) return "#REF!";
                        return m.Groups[1].Value + ColumnName(c) + m.Groups[3].Value + r.ToString(CultureInfo.InvariantCulture);
                    }));
                    if (i < formula.Length) sb.Append('"');
                    inString = !inString; start = i + 1;
                }
            }
            return sb.ToString();
        }

        /// <summary>Formats a number with the common parts of an Excel number format (decimals, thousands, percent).</summary>
        public static string FormatNumber(double d, string format)
        {
            if (string.IsNullOrEmpty(format) || format == "General" || format == "@")
                return d.ToString("0.##########", CultureInfo.CurrentCulture);
            string f = format.Split(';')[0];
            f = Regex.Replace(f, @"\[[^\]]*\]|""[^""]*""|\\.|_.|\*.", "");
            try
            {
                string net = f.Replace("General", "0.##########");
                return string.IsNullOrWhiteSpace(net) ? d.ToString(CultureInfo.CurrentCulture) : d.ToString(net, CultureInfo.CurrentCulture);
            }
            catch (FormatException) { return d.ToString(CultureInfo.CurrentCulture); }
        }

        /// <summary>What Excel makes of typed text: a number, a boolean or the text itself; a leading ' keeps text.</summary>
        public static object ParseInput(string text)
        {
            if (text == null) return null;
            if (text.StartsWith("'")) return text.Substring(1);
            if (text.Length == 0) return null;
            double d;
            // Only plain numbers, TRUE and FALSE are recognised here: typed percentages such as
            // "5%", currency amounts such as "$5" and dates stay text in this stub, while Excel
            // turns them into numbers and sets a matching number format.
            if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out d)) return d;
            if (string.Equals(text, "TRUE", StringComparison.OrdinalIgnoreCase)) return true;
            if (string.Equals(text, "FALSE", StringComparison.OrdinalIgnoreCase)) return false;
            return text;
        }
    }
}
