// Stand-in for the Excel object model (Microsoft.Office.Interop.Excel): Worksheet, holding its cells, row
// heights, column widths, merges, conditional formats, shapes, chart objects, pictures and PivotTables in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class _Worksheet
    {
        internal readonly Dictionary<long, CellData> CellMap = new Dictionary<long, CellData>();
        internal readonly Dictionary<int, double> RowHeights = new Dictionary<int, double>();
        internal readonly Dictionary<int, double> ColumnWidths = new Dictionary<int, double>();
        internal readonly List<CellRect> Merges = new List<CellRect>();
        internal readonly List<KeyValuePair<CellRect, FormatConditions>> Conditions = new List<KeyValuePair<CellRect, FormatConditions>>();
        internal readonly List<PivotTable> PivotTableList = new List<PivotTable>();
        internal Workbook WorkbookObj;
        Shapes shapes;

        public const double StandardHeight = 15, StandardWidth = 8.43;

        internal _Worksheet(Workbook wb, string name)
        {
            WorkbookObj = wb; Name = name;
        }

        internal Worksheet Self { get { return (Worksheet)this; } }
        static long Key(int r, int c) { return ((long)r << 20) | (uint)c; }

        internal CellData GetCell(int r, int c, bool create)
        {
            CellData d;
            if (CellMap.TryGetValue(Key(r, c), out d) || !create) return d;
            d = new CellData();
            CellMap[Key(r, c)] = d;
            return d;
        }

        internal void PutCell(int r, int c, CellData d) { CellMap[Key(r, c)] = d; }
        internal void RemoveCell(int r, int c) { CellMap.Remove(Key(r, c)); }

        internal IEnumerable<KeyValuePair<int, int>> UsedPositions()
        {
            return CellMap.Keys.Select(k => new KeyValuePair<int, int>((int)(k >> 20), (int)(k & 0xFFFFF)));
        }

        internal IEnumerable<CellData> Used(int index, bool isRow, CellRect within)
        {
            foreach (var p in UsedPositions())
                if ((isRow ? p.Key : p.Value) == index && within.Contains(p.Key, p.Value))
                    yield return CellMap[Key(p.Key, p.Value)];
        }

        /// <summary>Last row worth visiting in a rectangle (whole columns stop at the used area).</summary>
        internal int LastRow(CellRect a)
        {
            if (a.Rows < 5000) return a.Row2;
            int max = a.Row1;
            foreach (var p in UsedPositions()) if (p.Key > max) max = p.Key;
            return Math.Min(a.Row2, max);
        }

        internal int LastCol(CellRect a)
        {
            if (a.Cols < 5000) return a.Col2;
            int max = a.Col1;
            foreach (var p in UsedPositions()) if (p.Value > max) max = p.Value;
            return Math.Min(a.Col2, max);
        }

        internal void SetCellValue(int r, int c, object value, bool asFormula)
        {
            CellData d = GetCell(r, c, true);
            d.Runs = null;
            string s = value as string;
            if (s != null && s.StartsWith("=") && s.Length > 1) { d.Formula = s; d.Value = null; return; }
            d.Formula = null;
            if (value is System.Reflection.Missing || value is DBNull) value = null;
            if (s != null) value = CellRef.ParseInput(s);
            else if (value is int || value is short || value is long || value is float || value is decimal || value is byte)
                value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            d.Value = value;
        }

        internal double GetRowHeight(int r) { double h; return RowHeights.TryGetValue(r, out h) ? h : StandardHeight; }
        internal double GetColumnWidth(int c) { double w; return ColumnWidths.TryGetValue(c, out w) ? w : StandardWidth; }
        internal static double WidthToPoints(double chars) { return chars <= 0 ? 0 : Math.Round(chars * 7 + 5) * 0.75; }

        internal double RowTop(int row) { double t = 0; for (int r = 1; r < row; r++) t += GetRowHeight(r); return t; }
        internal double ColumnLeft(int col) { double l = 0; for (int c = 1; c < col; c++) l += WidthToPoints(GetColumnWidth(c)); return l; }

        internal int RowAt(double top) { int r = 1; double t = 0; while (r < CellRef.MaxRows && t + GetRowHeight(r) <= top) { t += GetRowHeight(r); r++; } return r; }
        internal int ColumnAt(double left) { int c = 1; double l = 0; while (c < CellRef.MaxCols && l + WidthToPoints(GetColumnWidth(c)) <= left) { l += WidthToPoints(GetColumnWidth(c)); c++; } return c; }

        internal FormatConditions GetFormatConditions(Range r)
        {
            foreach (var kv in Conditions) if (kv.Key.Equals(r.Rect)) return kv.Value;
            FormatConditions f = new FormatConditions();
            Conditions.Add(new KeyValuePair<CellRect, FormatConditions>(r.Rect, f));
            return f;
        }

        /// <summary>"A1", "$A$1:$B$2", "Sheet!A1" on this workbook, or a defined name.</summary>
        internal Range ParseRange(string text)
        {
            Range r = WorkbookObj.Application.ResolveReference(text, Self);
            if (r == null) throw new ArgumentException("Method 'Range' of object '_Worksheet' failed: " + text);
            return r;
        }

        // ---- public object model ---------------------------------------------------------------------------
        public string Name { get; set; }
        /// <summary>
        /// CodeName simply follows the tab name in this stub. In Excel it is the sheet's separate
        /// code name and does not change when the sheet is renamed.
        /// </summary>
        public string CodeName { get { return Name; } }
        public object Parent { get { return WorkbookObj; } }
        public Application Application { get { return WorkbookObj.Application; } }
        public XlSheetType Type { get { return XlSheetType.xlWorksheet; } }
        public XlSheetVisibility Visible { get; set; } = XlSheetVisibility.xlSheetVisible;
        public bool ProtectContents { get; set; }
        public bool ProtectDrawingObjects { get; set; }
        /// <summary>
        /// ProtectionMode is always false here, while Excel gives true for a sheet protected with
        /// UserInterfaceOnly.
        /// </summary>
        public bool ProtectionMode { get { return false; } }
        public int Index { get { return WorkbookObj.SheetList.IndexOf(Self) + 1; } }

        internal bool IsActive { get { return WorkbookObj.ActiveSheetObj == this && WorkbookObj.Application.ActiveWorkbook == WorkbookObj; } }

        public void Activate() { WorkbookObj.ActivateSheet(Self); }
        /// <summary>
        /// Replace is ignored and the sheet is only activated, while in Excel passing false adds
        /// the sheet to the current selection of sheets instead of replacing it.
        /// </summary>
        public void Select(object Replace = null) { Activate(); }

        public void Delete()
        {
            WorkbookObj.RemoveSheet(Self);
        }

        public void Calculate() { WorkbookObj.Recalculate(Self); }

        public Range Cells { get { return new Range(Self, new CellRect(1, 1, CellRef.MaxRows, CellRef.MaxCols)); } }
        public Range Rows { get { return new Range(Self, new CellRect(1, 1, CellRef.MaxRows, CellRef.MaxCols), Microsoft.Office.Interop.Excel.Range.Kind.Rows); } }
        public Range Columns { get { return new Range(Self, new CellRect(1, 1, CellRef.MaxRows, CellRef.MaxCols), Microsoft.Office.Interop.Excel.Range.Kind.Columns); } }

        public Range UsedRange
        {
            get
            {
                var ps = UsedPositions().ToList();
                if (ps.Count == 0) return new Range(Self, new CellRect(1, 1, 1, 1));
                return new Range(Self, new CellRect(ps.Min(p => p.Key), ps.Min(p => p.Value), ps.Max(p => p.Key), ps.Max(p => p.Value)));
            }
        }

        /// <summary>get_Range("A1"), get_Range("A1:B2"), get_Range(cell1, cell2): the rectangle spanning both.</summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            Range r1 = Cell1 as Range ?? ParseRange(Convert.ToString(Cell1, CultureInfo.InvariantCulture));
            if (Opt.Missing(Cell2)) return r1;
            Range r2 = Cell2 as Range ?? ParseRange(Convert.ToString(Cell2, CultureInfo.InvariantCulture));
            return new Range(Self, new CellRect(Math.Min(r1.Rect.Row1, r2.Rect.Row1), Math.Min(r1.Rect.Col1, r2.Rect.Col1),
                                                Math.Max(r1.Rect.Row2, r2.Rect.Row2), Math.Max(r1.Rect.Col2, r2.Rect.Col2)));
        }

        /// <summary>The indexed property Range[cell1, cell2].</summary>
        public RangeIndexer Range { get { return new RangeIndexer(this); } }

        public Shapes Shapes { get { return shapes ?? (shapes = new Shapes(Self)); } }

        public dynamic ChartObjects(object Index = null)
        {
            ChartObjects all = new ChartObjects(Self);
            return Opt.Missing(Index) ? all : (object)all.Item(Index);
        }

        public dynamic Pictures(object Index = null)
        {
            Pictures all = new Pictures(Self);
            return Opt.Missing(Index) ? all : (object)all.Item(Index);
        }

        public dynamic PivotTables(object Index = null)
        {
            PivotTables all = new PivotTables(Self);
            return Opt.Missing(Index) ? all : (object)all.Item(Index);
        }

        public object Paste(object Destination = null, object Link = null)
        {
            // Only a range copied within this host is pasted, and nothing happens when there is no
            // such range or no destination. Excel pastes whatever the clipboard holds, such as
            // text or pictures.
            Range dest = Destination as Range ?? Application.ActiveCell;
            Range src = Application.ClipboardRange;
            if (src != null && dest != null) src.Copy(dest);
            return true;
        }
    }

    public class Worksheet : _Worksheet
    {
        internal Worksheet(Workbook wb, string name) : base(wb, name) { }
    }

    public class RangeIndexer
    {
        readonly _Worksheet sheet;
        internal RangeIndexer(_Worksheet s) { sheet = s; }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Range this[object Cell1, object Cell2 = null] { get { return sheet.get_Range(Cell1, Cell2); } }
    }
}
