// Stand-in for SpreadsheetGear's IRange: a rectangle of cells (0-based) of one worksheet, read and written through EPPlus.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace SpreadsheetGear
{
    public class IRange : IEnumerable
    {
        internal const int MaxRow = ExcelPackage.MaxRows - 1;
        internal const int MaxColumn = ExcelPackage.MaxColumns - 1;
        internal readonly IWorksheet Sheet;
        private readonly int m_r1, m_c1, m_r2, m_c2;

        internal IRange(IWorksheet sheet, int r1, int c1, int r2, int c2)
        {
            Sheet = sheet;
            m_r1 = Math.Max(0, Math.Min(r1, r2)); m_c1 = Math.Max(0, Math.Min(c1, c2));
            m_r2 = Math.Min(MaxRow, Math.Max(r1, r2)); m_c2 = Math.Min(MaxColumn, Math.Max(c1, c2));
        }

        internal ExcelRange Engine { get { return Sheet.Ws.Cells[m_r1 + 1, m_c1 + 1, m_r2 + 1, m_c2 + 1]; } }
        private ExcelRange First { get { return Sheet.Ws.Cells[m_r1 + 1, m_c1 + 1]; } }
        internal IEnumerable<IRange> CellList
        {
            get
            {
                for (int r = m_r1; r <= m_r2; r++)
                    for (int c = m_c1; c <= m_c2; c++)
                        yield return new IRange(Sheet, r, c, r, c);
            }
        }

        // ---- position and size ----
        public IWorksheet Worksheet { get { return Sheet; } }
        public IWorkbookSet WorkbookSet { get { return Sheet.WorkbookSet; } }
        public int Row { get { return m_r1; } }
        public int Column { get { return m_c1; } }
        public int RowCount { get { return m_r2 - m_r1 + 1; } }
        public int ColumnCount { get { return m_c2 - m_c1 + 1; } }
        public int CellCount { get { return RowCount * ColumnCount; } }
        public IRange Cells { get { return this; } }
        public IRange this[int row, int column] { get { return new IRange(Sheet, m_r1 + row, m_c1 + column, m_r1 + row, m_c1 + column); } }
        public IRange this[int row1, int column1, int row2, int column2] { get { return new IRange(Sheet, m_r1 + row1, m_c1 + column1, m_r1 + row2, m_c1 + column2); } }
        public IRange this[string address] { get { var r = Sheet.EvaluateRange(address); return r == null ? null : r.Offset(m_r1, m_c1); } }
        public IRange Offset(int rows, int columns) { return new IRange(Sheet, m_r1 + rows, m_c1 + columns, m_r2 + rows, m_c2 + columns); }
        public IRange Resize(int rows, int columns) { return new IRange(Sheet, m_r1, m_c1, m_r1 + rows - 1, m_c1 + columns - 1); }
        public IRange Columns { get { return new IRange(Sheet, IsEntireColumn ? 0 : m_r1, m_c1, IsEntireColumn ? MaxRow : m_r2, m_c2); } }
        public IRange Rows { get { return this; } }
        public IRange EntireColumn { get { return new IRange(Sheet, 0, m_c1, MaxRow, m_c2); } }
        public IRange EntireRow { get { return new IRange(Sheet, m_r1, 0, m_r2, MaxColumn); } }
        private bool IsEntireColumn { get { return m_r1 == 0 && m_r2 == MaxRow; } }
        private bool IsEntireRow { get { return m_c1 == 0 && m_c2 == MaxColumn; } }
        public int Count { get { return CellCount; } }
        public IEnumerator GetEnumerator() { return CellList.GetEnumerator(); }

        public string Address { get { return GetAddress(true, true, ReferenceStyle.A1, false, null); } }

        public string GetAddress(bool rowAbsolute, bool columnAbsolute, ReferenceStyle style, bool external, IRange relativeTo)
        {
            int baseRow = relativeTo == null ? 0 : relativeTo.Row, baseCol = relativeTo == null ? 0 : relativeTo.Column;
            Func<int, int, string> one = (r, c) => style == ReferenceStyle.R1C1
                ? "R" + (rowAbsolute ? (r + 1).ToString() : r == baseRow ? "" : "[" + (r - baseRow) + "]")
                  + "C" + (columnAbsolute ? (c + 1).ToString() : c == baseCol ? "" : "[" + (c - baseCol) + "]")
                : (columnAbsolute ? "$" : "") + ExcelCellBase.GetAddressCol(c + 1) + (rowAbsolute ? "$" : "") + (r + 1);
            string text = one(m_r1, m_c1);
            if (m_r2 != m_r1 || m_c2 != m_c1) text += ":" + one(m_r2, m_c2);
            if (external) text = "'" + Sheet.Name + "'!" + text;
            return text;
        }

        // ---- geometry: widths in characters / points, heights in points ----
        public double ColumnWidth
        {
            get { return Sheet.Ws.Column(m_c1 + 1).Width; }
            set { for (int c = m_c1; c <= m_c2; c++) Sheet.Ws.Column(c + 1).Width = value; }
        }
        public double RowHeight
        {
            get { return Sheet.Ws.Row(m_r1 + 1).Height; }
            // At most 65,536 rows are set, so on a taller range such as an entire column the rows
            // further down keep their height, where SpreadsheetGear sets every row of the range.
            set { for (int r = m_r1; r <= Math.Min(m_r2, m_r1 + 65535); r++) Sheet.Ws.Row(r + 1).Height = value; }
        }
        /// <summary>
        /// Sums at most 1,001 columns, so a wider range reports less than SpreadsheetGear, whose
        /// Width covers the whole range.
        /// </summary>
        public double Width { get { double w = 0; for (int c = m_c1; c <= Math.Min(m_c2, m_c1 + 1000); c++) w += Sheet.WindowInfo.ColumnWidthPoints(c); return w; } }
        /// <summary>
        /// Sums at most 10,001 rows, so a taller range reports less than SpreadsheetGear, whose
        /// Height covers the whole range.
        /// </summary>
        public double Height { get { double h = 0; for (int r = m_r1; r <= Math.Min(m_r2, m_r1 + 10000); r++) h += Sheet.WindowInfo.RowHeightPoints(r); return h; } }
        public double Left { get { return Sheet.WindowInfo.ColumnToPoints(m_c1); } }
        public double Top { get { return Sheet.WindowInfo.RowToPoints(m_r1); } }

        public bool Hidden
        {
            get { return IsEntireRow ? Sheet.Ws.Row(m_r1 + 1).Hidden : Sheet.Ws.Column(m_c1 + 1).Hidden; }
            set
            {
                // As with RowHeight, at most 65,536 rows are hidden or shown, so rows further down
                // an entire column are left as they were.
                if (IsEntireRow || !IsEntireColumn) for (int r = m_r1; r <= Math.Min(m_r2, m_r1 + 65535); r++) Sheet.Ws.Row(r + 1).Hidden = value;
                if (IsEntireColumn || !IsEntireRow) for (int c = m_c1; c <= m_c2; c++) Sheet.Ws.Column(c + 1).Hidden = value;
            }
        }

        /// <summary>
        /// Only column widths are ever fitted: a range of entire rows returns without change, and
        /// row heights are never adjusted, unlike SpreadsheetGear, where autofitting rows sets
        /// their heights.
        /// </summary>
        public void AutoFit()
        {
            if (IsEntireRow) return;
            var dim = Sheet.Ws.Dimension;
            if (dim == null) return;
            var fit = Sheet.Ws.Cells[Math.Max(m_r1 + 1, dim.Start.Row), m_c1 + 1, Math.Min(m_r2 + 1, dim.End.Row), m_c2 + 1];
            try { fit.AutoFitColumns(); } catch (Exception) { }
        }

        // ---- content ----
        public object Value
        {
            get
            {
                object v = IWorkbook.FromEngineValue(First.Value);
                ValueError over;
                if (v is ValueError && Sheet.Workbook.ErrorOverrides.TryGetValue(Key(m_r1, m_c1), out over)) return over;
                return v;
            }
            set
            {
                object v = value;
                if (v is ValueError) v = IWorkbook.ToEngineError((ValueError)v);
                else if (v is DateTime) v = ((DateTime)v).ToOADate();
                else if (v is IConvertible && !(v is string) && !(v is bool)) v = Convert.ToDouble(v, CultureInfo.InvariantCulture);
                Engine.Value = v;
            }
        }

        internal string Key(int r, int c) { return Sheet.Name + "!" + r + "," + c; }

        public ValueType ValueType
        {
            get
            {
                object v = Value;
                if (v == null) return ValueType.Empty;
                if (v is double) return ValueType.Number;
                if (v is bool) return ValueType.Logical;
                if (v is ValueError) return ValueType.Error;
                return ValueType.Text;
            }
        }

        public string Text
        {
            get
            {
                object v = Value;
                if (v == null) return "";
                if (v is ValueError) return IWorkbook.ErrorText((ValueError)v);
                if (v is bool) return (bool)v ? "TRUE" : "FALSE";
                try { return First.Text; } catch (Exception) { return Convert.ToString(v, CultureInfo.InvariantCulture); }
            }
        }

        public bool HasFormula { get { return !string.IsNullOrEmpty(First.Formula); } }

        public string Formula
        {
            get
            {
                if (HasFormula) return "=" + First.Formula;
                object v = Value;
                if (v == null) return "";
                if (v is double) return ((double)v).ToString("R", CultureInfo.InvariantCulture);
                if (v is bool) return (bool)v ? "TRUE" : "FALSE";
                if (v is ValueError) return IWorkbook.ErrorText((ValueError)v);
                return v.ToString();
            }
            set
            {
                string text = value ?? "";
                if (text.StartsWith("=") && text.Length > 1)
                {
                    for (int r = m_r1; r <= m_r2; r++)
                        for (int c = m_c1; c <= m_c2; c++)
                        {
                            string f = Sheet.Workbook.ToEngineFormula(text, r, c);
                            Sheet.CheckFormula(f);
                            Sheet.Ws.Cells[r + 1, c + 1].Formula = f;
                        }
                    return;
                }
                double number;
                if (text.Length == 0) ClearContents();
                else if (double.TryParse(text, NumberStyles.Float, Sheet.WorkbookSet.Culture, out number)) Engine.Value = number;
                else if (string.Equals(text, "TRUE", StringComparison.OrdinalIgnoreCase) || string.Equals(text, "FALSE", StringComparison.OrdinalIgnoreCase)) Engine.Value = text.ToUpperInvariant() == "TRUE";
                else Engine.Value = text;
            }
        }

        public string NumberFormat
        {
            get { return First.Style.Numberformat.Format; }
            set { Engine.Style.Numberformat.Format = value; }
        }

        public bool NumberFormatDefined { get { return CellList.Take(10000).Select(c => c.NumberFormat).Distinct().Count() <= 1; } }

        /// <summary>The kind of the number format, from its codes outside quotes and brackets.</summary>
        public NumberFormatType NumberFormatType
        {
            get
            {
                string f = System.Text.RegularExpressions.Regex.Replace(NumberFormat ?? "", "\"[^\"]*\"|\\[[^\\]]*\\]|\\\\.", "").ToLowerInvariant();
                if (f == "" || f == "general") return NumberFormatType.General;
                if (f == "@") return NumberFormatType.Text;
                bool date = f.IndexOfAny(new[] { 'y', 'd' }) >= 0 || (f.Contains("m") && !f.Contains("h") && !f.Contains("s"));
                bool time = f.Contains("h") || f.Contains("s");
                if (date && time) return NumberFormatType.DateTime;
                if (date) return NumberFormatType.Date;
                if (time) return NumberFormatType.Time;
                if (f.Contains("%")) return NumberFormatType.Percent;
                if (f.Contains("e+") || f.Contains("e-")) return NumberFormatType.Scientific;
                if (f.Contains("/")) return NumberFormatType.Fraction;
                if (f.IndexOfAny(new[] { '$', '€', '£', '¥' }) >= 0) return NumberFormatType.Currency;
                return NumberFormatType.Number;
            }
        }

        public bool Locked { get { return First.Style.Locked; } set { Engine.Style.Locked = value; } }

        // ---- formatting ----
        public IFont Font { get { return new RangeFont(this); } }
        public IInterior Interior { get { return new RangeInterior(this); } }
        public IBorders Borders { get { return new RangeBorders(this); } }
        public IFormatConditions FormatConditions { get { return new IFormatConditions(this); } }
        public IHyperlinks Hyperlinks { get { return new IHyperlinks(this); } }
        public ICharacters GetCharacters(int start, int length) { return new ICharacters(this, start, length); }

        public HAlign HorizontalAlignment
        {
            get
            {
                switch (First.Style.HorizontalAlignment)
                {
                    case ExcelHorizontalAlignment.Left: return HAlign.Left;
                    case ExcelHorizontalAlignment.Center: return HAlign.Center;
                    case ExcelHorizontalAlignment.Right: return HAlign.Right;
                    case ExcelHorizontalAlignment.Fill: return HAlign.Fill;
                    case ExcelHorizontalAlignment.Justify: return HAlign.Justify;
                    case ExcelHorizontalAlignment.CenterContinuous: return HAlign.CenterAcrossSelection;
                    case ExcelHorizontalAlignment.Distributed: return HAlign.Distributed;
                    default: return HAlign.General;
                }
            }
            set
            {
                ExcelHorizontalAlignment a;
                switch (value)
                {
                    case HAlign.Left: a = ExcelHorizontalAlignment.Left; break;
                    case HAlign.Center: a = ExcelHorizontalAlignment.Center; break;
                    case HAlign.Right: a = ExcelHorizontalAlignment.Right; break;
                    case HAlign.Fill: a = ExcelHorizontalAlignment.Fill; break;
                    case HAlign.Justify: a = ExcelHorizontalAlignment.Justify; break;
                    case HAlign.CenterAcrossSelection: a = ExcelHorizontalAlignment.CenterContinuous; break;
                    case HAlign.Distributed: a = ExcelHorizontalAlignment.Distributed; break;
                    default: a = ExcelHorizontalAlignment.General; break;
                }
                Engine.Style.HorizontalAlignment = a;
            }
        }

        public VAlign VerticalAlignment
        {
            get
            {
                switch (First.Style.VerticalAlignment)
                {
                    case ExcelVerticalAlignment.Top: return VAlign.Top;
                    case ExcelVerticalAlignment.Center: return VAlign.Center;
                    case ExcelVerticalAlignment.Justify: return VAlign.Justify;
                    case ExcelVerticalAlignment.Distributed: return VAlign.Distributed;
                    default: return VAlign.Bottom;
                }
            }
            set
            {
                ExcelVerticalAlignment a;
                switch (value)
                {
                    case VAlign.Top: a = ExcelVerticalAlignment.Top; break;
                    case VAlign.Center: a = ExcelVerticalAlignment.Center; break;
                    case VAlign.Justify: a = ExcelVerticalAlignment.Justify; break;
                    case VAlign.Distributed: a = ExcelVerticalAlignment.Distributed; break;
                    default: a = ExcelVerticalAlignment.Bottom; break;
                }
                Engine.Style.VerticalAlignment = a;
            }
        }

        public bool WrapText { get { return First.Style.WrapText; } set { Engine.Style.WrapText = value; } }
        public bool WrapTextDefined { get { return CellList.Take(10000).Select(c => c.WrapText).Distinct().Count() <= 1; } }
        public int IndentLevel { get { return First.Style.Indent; } set { Engine.Style.Indent = value; } }
        /// <summary>Text rotation in degrees (-90..90; 255 = stacked vertical text).</summary>
        public int Orientation
        {
            get { int r = First.Style.TextRotation; return r > 90 && r <= 180 ? 90 - r : r; }
            set { Engine.Style.TextRotation = value < 0 ? 90 - value : value; }
        }

        // ---- merges ----
        public bool MergeCells
        {
            get { return MergedAddress(m_r1, m_c1) != null; }
            set { if (value) Merge(); else UnMerge(); }
        }

        public IRange MergeArea
        {
            get
            {
                var a = MergedAddress(m_r1, m_c1);
                return a == null ? new IRange(Sheet, m_r1, m_c1, m_r1, m_c1) : new IRange(Sheet, a.Start.Row - 1, a.Start.Column - 1, a.End.Row - 1, a.End.Column - 1);
            }
        }

        internal ExcelAddressBase MergedAddress(int r, int c)
        {
            foreach (var address in Sheet.Ws.MergedCells)
            {
                if (address == null) continue;
                var a = new ExcelAddressBase(address);
                if (r + 1 >= a.Start.Row && r + 1 <= a.End.Row && c + 1 >= a.Start.Column && c + 1 <= a.End.Column) return a;
            }
            return null;
        }

        public void Merge() { UnMerge(); Engine.Merge = true; }

        public void UnMerge()
        {
            foreach (var address in Sheet.Ws.MergedCells.Where(a => a != null).ToList())
            {
                var a = new ExcelAddressBase(address);
                if (a.Start.Row - 1 <= m_r2 && a.End.Row - 1 >= m_r1 && a.Start.Column - 1 <= m_c2 && a.End.Column - 1 >= m_c1)
                    Sheet.Ws.Cells[address].Merge = false;
            }
        }

        // ---- other ----
        public void Clear() { UnMerge(); ClearContents(); ClearFormats(); }
        public void ClearContents() { if (Sheet.Ws.Dimension != null) { Engine.Formula = null; Engine.Value = null; } }
        public void ClearFormats() { if (Sheet.Ws.Dimension != null) Engine.StyleID = 0; }

        /// <summary>Copies the top row's formulas and formats down through the range.</summary>
        public void FillDown()
        {
            for (int c = m_c1; c <= m_c2; c++)
            {
                var top = Sheet.Ws.Cells[m_r1 + 1, c + 1];
                for (int r = m_r1 + 1; r <= m_r2; r++)
                    top.Copy(Sheet.Ws.Cells[r + 1, c + 1]);
            }
        }

        public void Select() { Sheet.WindowInfo.RangeSelection = this; Sheet.WindowInfo.ActiveCell = this[0, 0]; Sheet.Select(); }
        public void Activate() { Sheet.WindowInfo.ActiveCell = this[0, 0]; Select(); }

        public override bool Equals(object obj)
        {
            var o = obj as IRange;
            return o != null && o.Sheet == Sheet && o.m_r1 == m_r1 && o.m_c1 == m_c1 && o.m_r2 == m_r2 && o.m_c2 == m_c2;
        }
        public override int GetHashCode() { return (m_r1 * 397) ^ m_c1 ^ (m_r2 << 8) ^ (m_c2 << 20); }
    }

    public class IWorksheetWindowInfo
    {
        private readonly IWorksheet m_sheet;
        private IRange m_selection, m_active;
        internal IWorksheetWindowInfo(IWorksheet sheet) { m_sheet = sheet; }

        public int Zoom { get { return m_sheet.Ws.View.ZoomScale <= 0 ? 100 : m_sheet.Ws.View.ZoomScale; } set { m_sheet.Ws.View.ZoomScale = value; } }
        public bool DisplayGridlines { get { return m_sheet.Ws.View.ShowGridLines; } set { m_sheet.Ws.View.ShowGridLines = value; } }
        public bool DisplayHeadings { get { return m_sheet.Ws.View.ShowHeaders; } set { m_sheet.Ws.View.ShowHeaders = value; } }
        /// <summary>
        /// These four values live only in this object and never reach the EPPlus worksheet view,
        /// except that SplitRows and SplitColumns are read when FreezePanes is set to true;
        /// SpreadsheetGear applies them to the window and keeps them with the workbook.
        /// </summary>
        public int ScrollRow { get; set; }
        public int ScrollColumn { get; set; }
        public int SplitRows { get; set; }
        public int SplitColumns { get; set; }
        private bool m_freeze;
        public bool FreezePanes
        {
            get { return m_freeze; }
            set { m_freeze = value; if (value && (SplitRows > 0 || SplitColumns > 0)) m_sheet.Ws.View.FreezePanes(SplitRows + 1, SplitColumns + 1); else if (!value) m_sheet.Ws.View.UnFreezePanes(); }
        }
        public IRange ActiveCell { get { return m_active ?? m_sheet.Cells[0, 0]; } set { m_active = value; } }
        public IRange RangeSelection { get { return m_selection ?? ActiveCell; } set { m_selection = value; } }

        internal double ColumnWidthPoints(int column)
        {
            var col = m_sheet.Ws.Column(column + 1);
            if (col.Hidden) return 0;
            // Excel: pixels = width * 7 + 5 for the default font; a point is 4/3 pixel.
            double chars = col.Width;
            return chars <= 0 ? 0 : Math.Truncate(chars * 7 + 5) * 0.75;
        }

        internal double RowHeightPoints(int row)
        {
            var r = m_sheet.Ws.Row(row + 1);
            return r.Hidden ? 0 : r.Height;
        }

        /// <summary>Points from the sheet's left edge to the left of the column.</summary>
        public double ColumnToPoints(double column)
        {
            double p = 0;
            int whole = (int)column;
            for (int c = 0; c < whole; c++) p += ColumnWidthPoints(c);
            return p + (column - whole) * ColumnWidthPoints(whole);
        }

        /// <summary>Points from the sheet's top edge to the top of the row.</summary>
        public double RowToPoints(double row)
        {
            double p = 0;
            int whole = (int)row;
            for (int r = 0; r < whole; r++) p += RowHeightPoints(r);
            return p + (row - whole) * RowHeightPoints(whole);
        }

        /// <summary>
        /// This and PointsToRow return the whole index of the column or row that holds the point,
        /// with no fraction, while SpreadsheetGear returns the fractional position that
        /// ColumnToPoints and RowToPoints accept.
        /// </summary>
        public double PointsToColumn(double points)
        {
            int c = 0;
            double w;
            while (c < IRange.MaxColumn && points >= (w = ColumnWidthPoints(c))) { points -= w; c++; }
            return c;
        }

        public double PointsToRow(double points)
        {
            int r = 0;
            double h;
            while (r < IRange.MaxRow && points >= (h = RowHeightPoints(r))) { points -= h; r++; }
            return r;
        }
    }
}
