// Stand-in for the Excel object model (Microsoft.Office.Interop.Excel): Range and its formatting objects
// (Font, Interior, Borders, Characters, FormatConditions), working on the sheet's in-memory cell store.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    internal static class Opt
    {
        public static bool Missing(object o) { return o == null || o is System.Reflection.Missing; }
        public static bool Bool(object o, bool dflt) { return Missing(o) ? dflt : Convert.ToBoolean(o, CultureInfo.InvariantCulture); }
        public static int Int(object o, int dflt) { return Missing(o) ? dflt : Convert.ToInt32(o, CultureInfo.InvariantCulture); }
    }

    public class Range : IEnumerable
    {
        internal enum Kind { Cells, Rows, Columns }
        internal readonly Worksheet Sheet;
        internal readonly List<CellRect> Rects;
        internal readonly Kind kind;

        internal Range(Worksheet sheet, CellRect rect, Kind k = Kind.Cells)
        {
            Sheet = sheet; Rects = new List<CellRect> { rect }; kind = k;
        }

        internal Range(Worksheet sheet, IEnumerable<CellRect> rects)
        {
            Sheet = sheet; Rects = new List<CellRect>(rects); kind = Kind.Cells;
        }

        internal CellRect Rect { get { return Rects[0]; } }

        internal IEnumerable<KeyValuePair<int, int>> Positions()
        {
            foreach (CellRect a in Rects)
                for (int r = a.Row1; r <= Math.Min(a.Row2, Sheet.LastRow(a)); r++)
                    for (int c = a.Col1; c <= Math.Min(a.Col2, Sheet.LastCol(a)); c++)
                        yield return new KeyValuePair<int, int>(r, c);
        }

        internal IEnumerable<CellData> CellsForWrite()
        {
            foreach (var p in Positions()) yield return Sheet.GetCell(p.Key, p.Value, true);
        }

        /// <summary>
        /// Getters that read First report only the top-left cell, whereas Excel returns null for
        /// number format, alignment, font and similar properties when the cells of the range
        /// differ.
        /// </summary>
        CellData First { get { return Sheet.GetCell(Rect.Row1, Rect.Col1, false) ?? new CellData(); } }

        // ---- identity -------------------------------------------------------------------------------------
        public Application Application { get { return Sheet.Application; } }
        public object Parent { get { return Sheet; } }
        public Worksheet Worksheet { get { return Sheet; } }
        public int Row { get { return Rect.Row1; } }
        public int Column { get { return Rect.Col1; } }
        public int Count
        {
            get
            {
                if (kind == Kind.Rows) return Rects.Sum(a => a.Rows);
                if (kind == Kind.Columns) return Rects.Sum(a => a.Cols);
                return Rects.Sum(a => a.Rows * a.Cols);
            }
        }
        public Areas Areas { get { return new Areas(this); } }
        public Range Cells { get { return new Range(Sheet, Rects); } }
        public Range Rows { get { return new Range(Sheet, Rect, Kind.Rows); } }
        public Range Columns { get { return new Range(Sheet, Rect, Kind.Columns); } }
        public Range EntireRow { get { return new Range(Sheet, new CellRect(Rect.Row1, 1, Rect.Row2, CellRef.MaxCols), Kind.Rows); } }
        public Range EntireColumn { get { return new Range(Sheet, new CellRect(1, Rect.Col1, CellRef.MaxRows, Rect.Col2), Kind.Columns); } }
        public Range MergeArea
        {
            get
            {
                foreach (CellRect m in Sheet.Merges) if (m.Contains(Rect.Row1, Rect.Col1)) return new Range(Sheet, m);
                return new Range(Sheet, new CellRect(Rect.Row1, Rect.Col1, Rect.Row1, Rect.Col1));
            }
        }

        /// <summary>Cells[row, column] relative to the range; with one index, the n-th cell (or row / column).</summary>
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Range this[object RowIndex, object ColumnIndex = null]
        {
            get
            {
                CellRect a = Rect;
                if (Opt.Missing(ColumnIndex))
                {
                    int n = Convert.ToInt32(RowIndex, CultureInfo.InvariantCulture);
                    if (kind == Kind.Rows) return new Range(Sheet, new CellRect(a.Row1 + n - 1, a.Col1, a.Row1 + n - 1, a.Col2), Kind.Rows);
                    if (kind == Kind.Columns) return new Range(Sheet, new CellRect(a.Row1, a.Col1 + n - 1, a.Row2, a.Col1 + n - 1), Kind.Columns);
                    int cols = a.Cols;
                    return Cell(a.Row1 + (n - 1) / cols, a.Col1 + (n - 1) % cols);
                }
                int r = Convert.ToInt32(RowIndex, CultureInfo.InvariantCulture);
                int c = ColumnIndex is string ? CellRef.ColumnNumber((string)ColumnIndex) : Convert.ToInt32(ColumnIndex, CultureInfo.InvariantCulture);
                return Cell(a.Row1 + r - 1, a.Col1 + c - 1);
            }
        }

        Range Cell(int r, int c) { return new Range(Sheet, new CellRect(r, c, r, c)); }

        public Range get_Offset(object RowOffset = null, object ColumnOffset = null)
        {
            int dr = Opt.Int(RowOffset, 0), dc = Opt.Int(ColumnOffset, 0);
            CellRect a = Rect;
            return new Range(Sheet, new CellRect(a.Row1 + dr, a.Col1 + dc, a.Row2 + dr, a.Col2 + dc), kind);
        }

        public Range get_Resize(object RowSize = null, object ColumnSize = null)
        {
            CellRect a = Rect;
            int rows = Opt.Int(RowSize, a.Rows), cols = Opt.Int(ColumnSize, a.Cols);
            return new Range(Sheet, new CellRect(a.Row1, a.Col1, a.Row1 + rows - 1, a.Col1 + cols - 1));
        }

        public Range get_Range(object Cell1, object Cell2 = null)
        {
            Range r1 = Cell1 as Range ?? Sheet.ParseRange(Convert.ToString(Cell1, CultureInfo.InvariantCulture));
            Range inner = Opt.Missing(Cell2) ? r1 : Sheet.get_Range(r1, Cell2);
            return inner.get_Offset(Rect.Row1 - 1, Rect.Col1 - 1);
        }

        /// <summary>
        /// ReferenceStyle and RelativeTo are ignored here, so xlR1C1 still yields an A1-style
        /// address, unlike Excel.
        /// </summary>
        public string get_Address(object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null)
        {
            bool ra = Opt.Bool(RowAbsolute, true), ca = Opt.Bool(ColumnAbsolute, true);
            string a = string.Join(",", Rects.Select(x => CellRef.Address(x, ra, ca)));
            if (Opt.Bool(External, false))
            {
                string q = CellRef.QuoteSheet(Sheet.WorkbookObj.Name + Sheet.Name) == Sheet.WorkbookObj.Name + Sheet.Name ? "" : "'";
                a = q + "[" + Sheet.WorkbookObj.Name + "]" + Sheet.Name.Replace("'", "''") + q + "!" + a;
            }
            return a;
        }

        public string Address { get { return get_Address(); } }

        // ---- values -----------------------------------------------------------------------------------------
        public object Value2
        {
            get { return GetValues(false); }
            set { SetValues(value, false); }
        }

        /// <summary>
        /// Gives the same result as Value2 in this stub, and get_Value ignores RangeValueDataType;
        /// Excel's Value returns date-formatted cells as Date and currency-formatted cells as
        /// Currency, which Value2 leaves as doubles.
        /// </summary>
        public object Value
        {
            get { return GetValues(false); }
            set { SetValues(value, false); }
        }

        public object get_Value(object RangeValueDataType = null) { return GetValues(false); }
        public void set_Value(object RangeValueDataType, object value) { SetValues(value, false); }

        public object Formula
        {
            get { return GetValues(true); }
            set { SetValues(value, true); }
        }

        /// <summary>
        /// Identical to Formula here, while Excel's FormulaLocal uses the user's language for
        /// function names and separators.
        /// </summary>
        public object FormulaLocal { get { return Formula; } set { Formula = value; } }

        public object Text { get { return First.Text; } }

        public bool HasFormula { get { return First.Formula != null; } }

        object GetValues(bool formula)
        {
            CellRect a = Rect;
            if (a.Rows == 1 && a.Cols == 1) return CellValue(a.Row1, a.Col1, formula);
            // The array is cut down to Sheet.LastRow and LastCol (but never below 1 by 1), whereas
            // Excel returns one element for every cell of the area, empty ones included.
            int rows = Math.Min(a.Rows, Sheet.LastRow(a) - a.Row1 + 1), cols = Math.Min(a.Cols, Sheet.LastCol(a) - a.Col1 + 1);
            rows = Math.Max(rows, 1); cols = Math.Max(cols, 1);
            Array arr = Array.CreateInstance(typeof(object), new[] { rows, cols }, new[] { 1, 1 });
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                    arr.SetValue(CellValue(a.Row1 + r, a.Col1 + c, formula), r + 1, c + 1);
            return arr;
        }

        object CellValue(int r, int c, bool formula)
        {
            CellData d = Sheet.GetCell(r, c, false);
            if (!formula) return d == null ? null : d.Value;
            if (d == null) return "";
            if (d.Formula != null) return d.Formula;
            if (d.Value == null) return "";
            if (d.Value is double) return ((double)d.Value).ToString(CultureInfo.InvariantCulture);
            return Convert.ToString(d.Value, CultureInfo.InvariantCulture);
        }

        void SetValues(object value, bool formula)
        {
            Array arr = value as Array;
            if (arr != null && arr.Rank == 2)
            {
                int lr = arr.GetLowerBound(0), lc = arr.GetLowerBound(1);
                CellRect a = Rect;
                for (int r = 0; r < Math.Min(a.Rows, arr.GetLength(0)); r++)
                    for (int c = 0; c < Math.Min(a.Cols, arr.GetLength(1)); c++)
                        Sheet.SetCellValue(a.Row1 + r, a.Col1 + c, arr.GetValue(lr + r, lc + c), formula);
            }
            else
            {
                // as Excel, a formula given to a range is filled into each cell with its relative references moved
                string text = formula ? value as string : null;
                CellRect a = Rect;
                foreach (var p in Positions().ToList())
                    Sheet.SetCellValue(p.Key, p.Value, text != null && text.StartsWith("=") ? CellRef.ShiftFormula(text, p.Key - a.Row1, p.Value - a.Col1) : value, formula);
            }
            Sheet.WorkbookObj.Recalculate(Sheet);
        }

        // ---- formats ----------------------------------------------------------------------------------------
        public object NumberFormat
        {
            get { return First.NumberFormat; }
            set { foreach (CellData d in CellsForWrite()) d.NumberFormat = Convert.ToString(value, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Identical to NumberFormat here; Excel's NumberFormatLocal writes the format in the
        /// user's language.
        /// </summary>
        public object NumberFormatLocal { get { return NumberFormat; } set { NumberFormat = value; } }

        public Font Font { get { return new Font(this, null); } }
        public Interior Interior { get { return new Interior(this); } }
        public Borders Borders { get { return new Borders(this); } }
        public FormatConditions FormatConditions { get { return Sheet.GetFormatConditions(this); } }

        public Characters get_Characters(object Start = null, object Length = null)
        {
            int s = Opt.Int(Start, 1);
            int l = Opt.Int(Length, Math.Max(0, First.Text.Length - s + 1));
            return new Characters(this, s, l);
        }

        public Characters Characters { get { return get_Characters(); } }

        public object HorizontalAlignment
        {
            get { return First.HAlign; }
            set { foreach (CellData d in CellsForWrite()) d.HAlign = Convert.ToInt32(value); }
        }

        public object VerticalAlignment
        {
            get { return First.VAlign; }
            set { foreach (CellData d in CellsForWrite()) d.VAlign = Convert.ToInt32(value); }
        }

        public object WrapText
        {
            get { return First.Wrap; }
            set { bool b = Convert.ToBoolean(value); foreach (CellData d in CellsForWrite()) d.Wrap = b; }
        }

        public object Orientation
        {
            get { return First.Orientation; }
            set { int o = Convert.ToInt32(value); foreach (CellData d in CellsForWrite()) d.Orientation = o; }
        }

        /// <summary>
        /// Kept on this Range object only and never in the cells, unlike Excel, which stores the
        /// indent per cell; a new Range over the same cells reads null.
        /// </summary>
        public object IndentLevel { get; set; }

        /// <summary>
        /// Also held on this Range object only, so a fresh Range always reads true, whereas Excel
        /// keeps the locked state per cell.
        /// </summary>
        public object Locked { get; set; } = true;

        // ---- geometry (points) -------------------------------------------------------------------------------
        public object RowHeight
        {
            get { return Sheet.GetRowHeight(Rect.Row1); }
            set { double h = Convert.ToDouble(value); for (int r = Rect.Row1; r <= Rect.Row2; r++) Sheet.RowHeights[r] = h; }
        }

        public object ColumnWidth
        {
            get { return Sheet.GetColumnWidth(Rect.Col1); }
            set { double w = Convert.ToDouble(value); for (int c = Rect.Col1; c <= Rect.Col2; c++) Sheet.ColumnWidths[c] = w; }
        }

        public double Height { get { double h = 0; for (int r = Rect.Row1; r <= Rect.Row2; r++) h += Sheet.GetRowHeight(r); return h; } }
        public double Width { get { double w = 0; for (int c = Rect.Col1; c <= Rect.Col2; c++) w += Worksheet.WidthToPoints(Sheet.GetColumnWidth(c)); return w; } }
        public double Top { get { return Sheet.RowTop(Rect.Row1); } }
        public double Left { get { return Sheet.ColumnLeft(Rect.Col1); } }

        /// <summary>
        /// Estimates the size from the character count (width = length × font size / 11 + 1, height
        /// = lines × font size × 1.35), while Excel measures the rendered text.
        /// </summary>
        public object AutoFit()
        {
            if (kind == Kind.Columns)
            {
                for (int c = Rect.Col1; c <= Rect.Col2; c++)
                {
                    double w = 0;
                    foreach (var p in Sheet.Used(c, false, Rect)) w = Math.Max(w, p.Text.Length * p.FontSize / 11.0 + 1);
                    if (w > 0) Sheet.ColumnWidths[c] = Math.Min(255, w);
                }
            }
            else
            {
                for (int r = Rect.Row1; r <= Rect.Row2; r++)
                {
                    double h = 0;
                    foreach (var p in Sheet.Used(r, true, Rect))
                    {
                        int lines = p.Wrap ? Math.Max(1, (int)Math.Ceiling(p.Text.Length / Math.Max(1.0, Sheet.GetColumnWidth(1)))) : 1;
                        h = Math.Max(h, lines * p.FontSize * 1.35);
                    }
                    Sheet.RowHeights[r] = h > 0 ? h : Worksheet.StandardHeight;
                }
            }
            return true;
        }

        // ---- merges -----------------------------------------------------------------------------------------
        public object MergeCells
        {
            get { foreach (CellRect m in Sheet.Merges) if (m.Intersects(Rect)) return true; return false; }
            set { if (Convert.ToBoolean(value)) Merge(); else UnMerge(); }
        }

        public void Merge(object Across = null)
        {
            if (Opt.Bool(Across, false))
            {
                for (int r = Rect.Row1; r <= Rect.Row2; r++) new Range(Sheet, new CellRect(r, Rect.Col1, r, Rect.Col2)).Merge();
                return;
            }
            UnMerge();
            if (Rect.Rows > 1 || Rect.Cols > 1) Sheet.Merges.Add(Rect);
        }

        public void UnMerge() { Sheet.Merges.RemoveAll(m => m.Intersects(Rect)); }

        // ---- actions ----------------------------------------------------------------------------------------
        public object Select()
        {
            if (!Sheet.IsActive) Sheet.Activate();
            Sheet.Application.SetSelection(this, this.Cell(Rect.Row1, Rect.Col1));
            return true;
        }

        public object Activate()
        {
            if (!Sheet.IsActive) Sheet.Activate();
            Range sel = Sheet.Application.Selection as Range;
            if (sel == null || sel.Sheet != Sheet || !sel.Rect.Contains(Rect.Row1, Rect.Col1)) sel = this;
            Sheet.Application.SetSelection(sel, Cell(Rect.Row1, Rect.Col1));
            return true;
        }

        public object Clear() { foreach (var p in Positions().ToList()) Sheet.RemoveCell(p.Key, p.Value); UnMerge(); Sheet.WorkbookObj.Recalculate(Sheet); return true; }

        public object ClearContents()
        {
            foreach (var p in Positions().ToList())
            {
                CellData d = Sheet.GetCell(p.Key, p.Value, false);
                if (d != null) { d.Value = null; d.Formula = null; d.Runs = null; }
            }
            Sheet.WorkbookObj.Recalculate(Sheet);
            return true;
        }

        public object ClearFormats()
        {
            foreach (var p in Positions().ToList()) { CellData d = Sheet.GetCell(p.Key, p.Value, false); if (d != null) d.ClearFormat(); }
            return true;
        }

        /// <summary>
        /// Only clears the cells and ignores Shift, whereas Excel removes them and moves the
        /// neighbouring cells up or left.
        /// </summary>
        public object Delete(object Shift = null) { return Clear(); }

        /// <summary>Copies to the destination, or to the application's clipboard (CutCopyMode = xlCopy).</summary>
        public object Copy(object Destination = null)
        {
            Range dest = Destination as Range;
            if (dest == null) { Sheet.Application.SetClipboard(this, XlCutCopyMode.xlCopy); return true; }
            CopyTo(dest, XlPasteType.xlPasteAll, false);
            return true;
        }

        public object Cut(object Destination = null)
        {
            Range dest = Destination as Range;
            if (dest == null) { Sheet.Application.SetClipboard(this, XlCutCopyMode.xlCut); return true; }
            CopyTo(dest, XlPasteType.xlPasteAll, false);
            Clear();
            return true;
        }

        /// <summary>
        /// Operation and Transpose are ignored here, whereas Excel applies the arithmetic operation
        /// and transposes rows and columns.
        /// </summary>
        public object PasteSpecial(XlPasteType Paste = XlPasteType.xlPasteAll, XlPasteSpecialOperation Operation = XlPasteSpecialOperation.xlPasteSpecialOperationNone, object SkipBlanks = null, object Transpose = null)
        {
            Range src = Sheet.Application.ClipboardRange;
            if (src == null) throw new InvalidOperationException("PasteSpecial method of Range class failed");
            src.CopyTo(this, Paste, Opt.Bool(SkipBlanks, false));
            return true;
        }

        void CopyTo(Range dest, XlPasteType what, bool skipBlanks)
        {
            CellRect s = Rect, d = dest.Rect;
            // a larger destination repeats the source, as Excel does
            int rows = d.Rows > s.Rows && d.Rows % s.Rows == 0 ? d.Rows : s.Rows;
            int cols = d.Cols > s.Cols && d.Cols % s.Cols == 0 ? d.Cols : s.Cols;
            List<Tuple<int, int, CellData>> src = new List<Tuple<int, int, CellData>>();
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                    src.Add(Tuple.Create(r, c, Sheet.GetCell(s.Row1 + r % s.Rows, s.Col1 + c % s.Cols, false)));
            foreach (var t in src)
            {
                CellData from = t.Item3;
                if (skipBlanks && (from == null || from.IsEmpty)) continue;
                int tr = d.Row1 + t.Item1, tc = d.Col1 + t.Item2;
                if (what == XlPasteType.xlPasteAll && from == null) { dest.Sheet.RemoveCell(tr, tc); continue; }
                CellData to = dest.Sheet.GetCell(tr, tc, true);
                from = from ?? new CellData();
                if (what == XlPasteType.xlPasteAll || what == XlPasteType.xlPasteFormats) { to.CopyFormatFrom(from); if (what == XlPasteType.xlPasteAll) to.Runs = from.Clone().Runs; }
                if (what == XlPasteType.xlPasteAll || what == XlPasteType.xlPasteFormulas)
                {
                    to.Value = from.Value;
                    to.Formula = CellRef.ShiftFormula(from.Formula, tr - (s.Row1 + t.Item1 % s.Rows), tc - (s.Col1 + t.Item2 % s.Cols));
                }
                if (what == XlPasteType.xlPasteValues) { to.Value = from.Value; to.Formula = null; }
            }
            dest.Sheet.WorkbookObj.Recalculate(dest.Sheet);
        }

        /// <summary>Copies the top row's contents and formats down through the range, moving relative references.</summary>
        public object FillDown()
        {
            CellRect a = Rect;
            for (int c = a.Col1; c <= a.Col2; c++)
            {
                CellData top = Sheet.GetCell(a.Row1, c, false);
                for (int r = a.Row1 + 1; r <= a.Row2; r++)
                {
                    if (top == null) { Sheet.RemoveCell(r, c); continue; }
                    CellData d = top.Clone();
                    d.Formula = CellRef.ShiftFormula(top.Formula, r - a.Row1, 0);
                    Sheet.PutCell(r, c, d);
                }
            }
            Sheet.WorkbookObj.Recalculate(Sheet);
            return true;
        }

        public object FillRight()
        {
            CellRect a = Rect;
            for (int r = a.Row1; r <= a.Row2; r++)
            {
                CellData left = Sheet.GetCell(r, a.Col1, false);
                for (int c = a.Col1 + 1; c <= a.Col2; c++)
                {
                    if (left == null) { Sheet.RemoveCell(r, c); continue; }
                    CellData d = left.Clone();
                    d.Formula = CellRef.ShiftFormula(left.Formula, 0, c - a.Col1);
                    Sheet.PutCell(r, c, d);
                }
            }
            Sheet.WorkbookObj.Recalculate(Sheet);
            return true;
        }

        public object Calculate() { Sheet.WorkbookObj.Recalculate(Sheet); return true; }

        public IEnumerator GetEnumerator()
        {
            if (kind == Kind.Rows) { foreach (CellRect a in Rects) for (int r = a.Row1; r <= a.Row2; r++) yield return new Range(Sheet, new CellRect(r, a.Col1, r, a.Col2), Kind.Rows); }
            else if (kind == Kind.Columns) { foreach (CellRect a in Rects) for (int c = a.Col1; c <= a.Col2; c++) yield return new Range(Sheet, new CellRect(a.Row1, c, a.Row2, c), Kind.Columns); }
            else foreach (CellRect a in Rects) for (int r = a.Row1; r <= a.Row2; r++) for (int c = a.Col1; c <= a.Col2; c++) yield return Cell(r, c);
        }

        public override bool Equals(object obj)
        {
            Range o = obj as Range;
            return o != null && o.Sheet == Sheet && o.Rects.Count == Rects.Count && o.Rects.Zip(Rects, (x, y) => x.Equals(y)).All(b => b);
        }

        public override int GetHashCode() { return Sheet.GetHashCode() ^ Rect.Row1 ^ (Rect.Col1 << 16); }
    }

    public class Areas : IEnumerable
    {
        readonly Range owner;
        internal Areas(Range r) { owner = r; }
        public int Count { get { return owner.Rects.Count; } }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Range this[int i] { get { return new Range(owner.Sheet, owner.Rects[i - 1]); } }
        public IEnumerator GetEnumerator() { return owner.Rects.Select(a => new Range(owner.Sheet, a)).GetEnumerator(); }
    }

    /// <summary>Range.Font, Characters.Font, and the fonts of chart parts (which keep their own values).</summary>
    public class Font
    {
        readonly Range range; readonly Characters chars;
        readonly Dictionary<string, object> own;
        internal Font(Range r, Characters c) { range = r; chars = c; }
        public Font() { own = new Dictionary<string, object>(); }

        IEnumerable<CellData> Cells { get { return range.CellsForWrite(); } }
        CellData First { get { return range.Sheet.GetCell(range.Row, range.Column, false) ?? new CellData(); } }
        object Own(string k, object dflt) { object v; return own.TryGetValue(k, out v) ? v : dflt; }

        public object Name
        {
            get { return own != null ? Own("Name", "Calibri") : (object)First.FontName; }
            set
            {
                if (own != null) { own["Name"] = value; return; }
                if (chars != null) { chars.Run().FontName = Convert.ToString(value); return; }
                foreach (CellData d in Cells) d.FontName = Convert.ToString(value);
            }
        }

        /// <summary>
        /// Through Characters.Font, Size, Bold, Italic and Underline set the whole cell's font,
        /// because only Name and Color reach the run; Excel formats only those characters.
        /// </summary>
        public object Size
        {
            get { return own != null ? Own("Size", 10.0) : First.FontSize; }
            set { if (own != null) own["Size"] = value; else foreach (CellData d in Cells) d.FontSize = Convert.ToDouble(value); }
        }

        public object Bold
        {
            get { return own != null ? Own("Bold", false) : First.Bold; }
            set { if (own != null) own["Bold"] = value; else foreach (CellData d in Cells) d.Bold = Convert.ToBoolean(value); }
        }

        public object Italic
        {
            get { return own != null ? Own("Italic", false) : First.Italic; }
            set { if (own != null) own["Italic"] = value; else foreach (CellData d in Cells) d.Italic = Convert.ToBoolean(value); }
        }

        /// <summary>True/false or an XlUnderlineStyle.</summary>
        public object Underline
        {
            get { return own != null ? Own("Underline", (int)XlUnderlineStyle.xlUnderlineStyleNone) : First.Underline; }
            set
            {
                int u = value is bool ? ((bool)value ? (int)XlUnderlineStyle.xlUnderlineStyleSingle : (int)XlUnderlineStyle.xlUnderlineStyleNone) : Convert.ToInt32(value);
                if (own != null) own["Underline"] = u; else foreach (CellData d in Cells) d.Underline = u;
            }
        }

        /// <summary>OLE colour (0x00BBGGRR).</summary>
        public object Color
        {
            get { return own != null ? Own("Color", 0.0) : (double)(chars != null ? chars.Run().Color ?? First.FontColor : First.FontColor); }
            set
            {
                int c = Convert.ToInt32(value);
                if (own != null) { own["Color"] = (double)c; return; }
                if (chars != null) { chars.Run().Color = c; return; }
                foreach (CellData d in Cells) d.FontColor = c;
            }
        }

        public object ColorIndex
        {
            // A range font always reads xlColorIndexAutomatic here, whereas Excel gives the
            // palette index nearest the font colour.
            get { return own != null ? Own("ColorIndex", (int)XlColorIndex.xlColorIndexAutomatic) : (object)(int)XlColorIndex.xlColorIndexAutomatic; }
            set
            {
                int i = Convert.ToInt32(value);
                if (own != null) { own["ColorIndex"] = i; return; }
                Color = i > 0 ? range.Sheet.WorkbookObj.PaletteColor(i) : 0;
            }
        }

        /// <summary>
        /// Stored on this Font object only and never written to the cells, unlike Excel's
        /// Font.Strikethrough.
        /// </summary>
        public object Strikethrough { get; set; }
    }

    public class Interior
    {
        readonly Range range;
        readonly Dictionary<string, object> own;
        internal Interior(Range r) { range = r; }
        public Interior() { own = new Dictionary<string, object>(); }

        public object Color
        {
            get
            {
                if (own != null) { object v; return own.TryGetValue("Color", out v) ? v : 16777215.0; }
                CellData d = range.Sheet.GetCell(range.Row, range.Column, false);
                return (double)(d != null && d.FillColor.HasValue ? d.FillColor.Value : 16777215);
            }
            set
            {
                if (own != null) { own["Color"] = value; return; }
                int c = Convert.ToInt32(value);
                foreach (CellData d in range.CellsForWrite()) d.FillColor = c;
            }
        }

        public object ColorIndex
        {
            get
            {
                if (own != null) { object v; return own.TryGetValue("ColorIndex", out v) ? v : (int)XlColorIndex.xlColorIndexNone; }
                CellData d = range.Sheet.GetCell(range.Row, range.Column, false);
                if (d == null || !d.FillColor.HasValue) return (int)XlColorIndex.xlColorIndexNone;
                return range.Sheet.WorkbookObj.PaletteIndex(d.FillColor.Value);
            }
            set
            {
                int i = Convert.ToInt32(value);
                if (own != null) { own["ColorIndex"] = i; return; }
                foreach (CellData d in range.CellsForWrite()) d.FillColor = i > 0 ? (int?)range.Sheet.WorkbookObj.PaletteColor(i) : null;
            }
        }

        /// <summary>
        /// Pattern and PatternColorIndex live on this Interior object only, so a new Interior for
        /// the same range reads the defaults, unlike Excel, which stores them per cell.
        /// </summary>
        public object Pattern { get; set; } = (int)XlPattern.xlPatternSolid;
        public object PatternColorIndex { get; set; }
    }

    public class Border
    {
        readonly Range range; readonly XlBordersIndex? index;
        BorderData own;
        internal Border(Range r, XlBordersIndex? i) { range = r; index = i; }
        public Border() { own = new BorderData { LineStyle = (int)XlLineStyle.xlContinuous }; }

        IEnumerable<BorderData> Targets()
        {
            if (own != null) { yield return own; yield break; }
            CellRect a = range.Rect;
            XlBordersIndex[] all = index.HasValue ? new[] { index.Value } : new[] { XlBordersIndex.xlEdgeTop, XlBordersIndex.xlEdgeBottom, XlBordersIndex.xlEdgeLeft, XlBordersIndex.xlEdgeRight, XlBordersIndex.xlInsideHorizontal, XlBordersIndex.xlInsideVertical };
            foreach (XlBordersIndex ix in all)
            {
                for (int r = a.Row1; r <= a.Row2; r++)
                    for (int c = a.Col1; c <= a.Col2; c++)
                    {
                        CellData d = null;
                        switch (ix)
                        {
                            case XlBordersIndex.xlEdgeTop: if (r == a.Row1) { d = range.Sheet.GetCell(r, c, true); yield return d.Top = d.Top ?? new BorderData(); } break;
                            case XlBordersIndex.xlEdgeBottom: if (r == a.Row2) { d = range.Sheet.GetCell(r, c, true); yield return d.Bottom = d.Bottom ?? new BorderData(); } break;
                            case XlBordersIndex.xlEdgeLeft: if (c == a.Col1) { d = range.Sheet.GetCell(r, c, true); yield return d.Left = d.Left ?? new BorderData(); } break;
                            case XlBordersIndex.xlEdgeRight: if (c == a.Col2) { d = range.Sheet.GetCell(r, c, true); yield return d.Right = d.Right ?? new BorderData(); } break;
                            case XlBordersIndex.xlInsideHorizontal: if (r < a.Row2) { d = range.Sheet.GetCell(r, c, true); yield return d.Bottom = d.Bottom ?? new BorderData(); } break;
                            case XlBordersIndex.xlInsideVertical: if (c < a.Col2) { d = range.Sheet.GetCell(r, c, true); yield return d.Right = d.Right ?? new BorderData(); } break;
                        }
                    }
            }
        }

        BorderData Sample { get { return Targets().FirstOrDefault() ?? new BorderData(); } }

        public object LineStyle
        {
            get { return Sample.LineStyle; }
            set { int v = Convert.ToInt32(value); foreach (BorderData b in Targets().ToList()) b.LineStyle = v; }
        }

        public object Weight
        {
            get { return Sample.Weight; }
            set { int v = Convert.ToInt32(value); foreach (BorderData b in Targets().ToList()) { b.Weight = v; if (b.LineStyle == (int)XlLineStyle.xlLineStyleNone) b.LineStyle = (int)XlLineStyle.xlContinuous; } }
        }

        public object Color
        {
            get { return (double)Sample.Color; }
            set { int v = Convert.ToInt32(value); foreach (BorderData b in Targets().ToList()) { b.Color = v; if (b.LineStyle == (int)XlLineStyle.xlLineStyleNone) b.LineStyle = (int)XlLineStyle.xlContinuous; } }
        }

        public object ColorIndex
        {
            get { return own != null ? (object)(int)XlColorIndex.xlColorIndexAutomatic : range.Sheet.WorkbookObj.PaletteIndex(Sample.Color); }
            set
            {
                int i = Convert.ToInt32(value);
                if (i == (int)XlColorIndex.xlColorIndexNone) { LineStyle = XlLineStyle.xlLineStyleNone; return; }
                int color = i > 0 && range != null ? range.Sheet.WorkbookObj.PaletteColor(i) : 0;
                foreach (BorderData b in Targets().ToList()) { b.Color = color; if (b.LineStyle == (int)XlLineStyle.xlLineStyleNone) b.LineStyle = (int)XlLineStyle.xlContinuous; }
            }
        }
    }

    public class Borders : IEnumerable
    {
        readonly Range range;
        internal Borders(Range r) { range = r; }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Border this[XlBordersIndex Index] { get { return new Border(range, Index); } }
        public Border get_Item(XlBordersIndex Index) { return this[Index]; }
        public int Count { get { return 6; } }
        public object LineStyle { get { return new Border(range, null).LineStyle; } set { new Border(range, null).LineStyle = value; } }
        public object Weight { get { return new Border(range, null).Weight; } set { new Border(range, null).Weight = value; } }
        public object Color { get { return new Border(range, null).Color; } set { new Border(range, null).Color = value; } }
        public object ColorIndex { get { return new Border(range, null).ColorIndex; } set { new Border(range, null).ColorIndex = value; } }
        public IEnumerator GetEnumerator()
        {
            foreach (XlBordersIndex i in new[] { XlBordersIndex.xlEdgeLeft, XlBordersIndex.xlEdgeTop, XlBordersIndex.xlEdgeBottom, XlBordersIndex.xlEdgeRight, XlBordersIndex.xlInsideVertical, XlBordersIndex.xlInsideHorizontal })
                yield return new Border(range, i);
        }
    }

    /// <summary>A run of characters of one cell; its Font sets the run's colour and name.</summary>
    public class Characters
    {
        readonly Range range; readonly int start, length;
        internal Characters(Range r, int s, int l) { range = r; start = s; length = l; }

        internal CharRun Run()
        {
            CellData d = range.Sheet.GetCell(range.Row, range.Column, true);
            if (d.Runs == null) d.Runs = new List<CharRun>();
            CharRun run = d.Runs.FirstOrDefault(x => x.Start == start && x.Length == length);
            if (run == null) { run = new CharRun { Start = start, Length = length }; d.Runs.Add(run); }
            return run;
        }

        public Font Font { get { return new Font(range, this); } }
        public int Start { get { return start; } }
        public int Count { get { return length; } }

        public string Text
        {
            get
            {
                string t = range.Sheet.GetCell(range.Row, range.Column, false)?.Text ?? "";
                if (start > t.Length) return "";
                return t.Substring(start - 1, Math.Min(length, t.Length - start + 1));
            }
            set
            {
                string t = range.Sheet.GetCell(range.Row, range.Column, false)?.Text ?? "";
                t = t.PadRight(start - 1);
                string tail = start - 1 + length < t.Length ? t.Substring(start - 1 + length) : "";
                range.Value2 = "'" + t.Substring(0, start - 1) + value + tail;
            }
        }
    }

    public class FormatCondition
    {
        internal FormatCondition(FormatConditions owner, XlFormatConditionType type, object op, object f1, object f2)
        {
            this.owner = owner; Type = (int)type; Operator = op; Formula1 = Convert.ToString(f1); Formula2 = Opt.Missing(f2) ? null : Convert.ToString(f2);
        }
        readonly FormatConditions owner;
        public int Type { get; }
        public object Operator { get; }
        public string Formula1 { get; set; }
        public string Formula2 { get; set; }
        public Interior Interior { get; } = new Interior();
        public Font Font { get; } = new Font();
        /// <summary>
        /// Null in this stub, whereas Excel returns the borders of the format condition.
        /// </summary>
        public Borders Borders { get { return null; } }
        public void Delete() { owner.List.Remove(this); }
    }

    public class FormatConditions : IEnumerable
    {
        internal readonly List<FormatCondition> List = new List<FormatCondition>();
        public int Count { get { return List.Count; } }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public FormatCondition this[object Index] { get { return List[Convert.ToInt32(Index) - 1]; } }
        public FormatCondition Item(object Index) { return this[Index]; }

        public FormatCondition Add(XlFormatConditionType Type, object Operator = null, object Formula1 = null, object Formula2 = null)
        {
            FormatCondition f = new FormatCondition(this, Type, Operator, Formula1, Formula2);
            List.Add(f);
            return f;
        }

        public void Delete() { List.Clear(); }
        public IEnumerator GetEnumerator() { return List.ToList().GetEnumerator(); }
    }
}
