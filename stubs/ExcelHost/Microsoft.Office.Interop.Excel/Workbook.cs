// Stand-in for the Excel object model (Microsoft.Office.Interop.Excel): Workbook, its sheets, defined names
// (hidden ones too), colour palette, workbook connections and PivotCaches, held in memory; xlsx files go
// through XlsxFile (EPPlus).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public class _Workbook
    {
        internal readonly List<Worksheet> SheetList = new List<Worksheet>();
        internal readonly List<Name> NameList = new List<Name>();
        internal readonly List<WorkbookConnection> ConnectionList = new List<WorkbookConnection>();
        internal readonly List<PivotCache> CacheList = new List<PivotCache>();
        internal readonly double[] Palette = (double[])DefaultPalette.Clone();
        internal Worksheet ActiveSheetObj;
        internal readonly Application Application_;
        internal string FilePath;

        internal _Workbook(Application app, string name)
        {
            Application_ = app; Name = name;
        }

        internal Workbook Self { get { return (Workbook)this; } }

        // Excel's default 56-colour palette, as OLE colours (0x00BBGGRR).
        static readonly double[] DefaultPalette = new int[]
        {
            0x000000, 0xFFFFFF, 0x0000FF, 0x00FF00, 0xFF0000, 0x00FFFF, 0xFF00FF, 0xFFFF00, 0x000080, 0x008000,
            0x800000, 0x008080, 0x800080, 0x808000, 0xC0C0C0, 0x808080, 0xFF9999, 0x663399, 0xCCFFFF, 0xFFFFCC,
            0x660066, 0x8080FF, 0xCC6600, 0xFFCCCC, 0x800000, 0xFF00FF, 0x00FFFF, 0xFFFF00, 0x800080, 0x000080,
            0x808000, 0xFF0000, 0xFFCC00, 0xFFFFCC, 0xCCFFCC, 0x99FFFF, 0xFFCC99, 0xCC99FF, 0xFF99CC, 0x99CCFF,
            0xFF6633, 0xCCCC33, 0x00CC99, 0x00CCFF, 0x0099FF, 0x0066FF, 0x996666, 0x969696, 0x663300, 0x669933,
            0x003300, 0x003333, 0x003399, 0x663399, 0x993333, 0x333333
        }.Select(i => (double)i).ToArray();

        internal int PaletteColor(int index) { return index >= 1 && index <= 56 ? (int)Palette[index - 1] : 0; }

        internal int PaletteIndex(int color)
        {
            for (int i = 0; i < Palette.Length; i++) if ((int)Palette[i] == color) return i + 1;
            return (int)XlColorIndex.xlColorIndexAutomatic;
        }

        internal Worksheet AddSheet(string name, int position)
        {
            Worksheet ws = new Worksheet(Self, name ?? NextSheetName());
            if (position < 0 || position > SheetList.Count) SheetList.Add(ws); else SheetList.Insert(position, ws);
            return ws;
        }

        string NextSheetName()
        {
            int n = 1;
            while (SheetList.Any(s => string.Equals(s.Name, "Sheet" + n, StringComparison.OrdinalIgnoreCase))) n++;
            return "Sheet" + n;
        }

        internal void RemoveSheet(Worksheet ws)
        {
            if (SheetList.Count(s => s.Visible == XlSheetVisibility.xlSheetVisible) <= 1 && ws.Visible == XlSheetVisibility.xlSheetVisible)
                throw new COMException("A workbook must contain at least one visible worksheet.");
            SheetList.Remove(ws);
            if (ActiveSheetObj == ws) ActivateSheet(SheetList.First(s => s.Visible == XlSheetVisibility.xlSheetVisible));
        }

        internal void ActivateSheet(Worksheet ws)
        {
            Application app = Application_;
            if (app.ActiveWorkbook != Self) Activate();
            if (ActiveSheetObj == ws) return;
            ActiveSheetObj = ws;
            app.OnSheetActivated(ws);
        }

        /// <summary>Evaluates the formulas of the workbook that are plain references, names, literals or
        /// simple arithmetic; other formulas keep their last value. Raises SheetCalculate.</summary>
        internal void Recalculate(Worksheet changed)
        {
            if (Application_.Calculation == XlCalculation.xlCalculationManual && changed != null) return;
            bool any = false;
            foreach (Worksheet ws in SheetList)
            {
                foreach (var p in ws.UsedPositions().ToList())
                {
                    CellData d = ws.GetCell(p.Key, p.Value, false);
                    if (d == null || d.Formula == null) continue;
                    object v;
                    if (FormulaEvaluator.TryEvaluate(Self, ws, d.Formula, out v)) { d.Value = v; any = true; }
                }
            }
            if (any || changed != null) Application_.OnSheetCalculate(changed ?? ActiveSheetObj);
        }

        // ---- public object model ---------------------------------------------------------------------------
        public Application Application { get { return Application_; } }
        public object Parent { get { return Application_; } }
        public string Name { get; internal set; }
        public string Path { get { return FilePath == null ? "" : System.IO.Path.GetDirectoryName(FilePath); } }
        public string FullName { get { return FilePath ?? Name; } }
        public bool IsAddin { get; set; }
        public bool Saved { get; set; } = true;
        /// <summary>
        /// ReadOnly is fixed at false in this stub, while Excel reports true for a workbook that
        /// was opened read-only.
        /// </summary>
        public bool ReadOnly { get { return false; } }
        public bool Excel8CompatibilityMode { get { return FilePath != null && FilePath.EndsWith(".xls", StringComparison.OrdinalIgnoreCase); } }
        public bool ShowPivotTableFieldList { get; set; } = true;

        public Sheets Worksheets { get { return new Sheets(Self); } }
        public Sheets Sheets { get { return new Sheets(Self); } }
        public object ActiveSheet { get { return ActiveSheetObj; } }
        /// <summary>
        /// ActiveChart always gives null in this stub, while Excel returns the active chart when a
        /// chart sheet or an embedded chart is active.
        /// </summary>
        public Chart ActiveChart { get { return null; } }
        public Names Names { get { return new Names(Self); } }
        public Connections Connections { get { return new Connections(Self); } }
        public Windows Windows { get { return new Windows(Application_.WindowOf(Self)); } }

        /// <summary>The indexed property Colors[index] (an OLE colour as double) and its setter.</summary>
        public ColorsIndexer Colors { get { return new ColorsIndexer(this); } }
        public object get_Colors(object Index = null)
        {
            if (Opt.Missing(Index)) return Palette.Cast<object>().ToArray();
            // An index outside 1 to 56 throws an IndexOutOfRangeException from the array in this
            // stub, where Excel raises a COMException.
            return Palette[Convert.ToInt32(Index) - 1];
        }
        public void set_Colors(object Index, object value)
        {
            if (Opt.Missing(Index)) { Array a = (Array)value; int i = 0; foreach (object o in a) Palette[i++] = Convert.ToDouble(o); }
            else Palette[Convert.ToInt32(Index) - 1] = Convert.ToDouble(value);
        }
        public void ResetColors() { Array.Copy(DefaultPalette, Palette, Palette.Length); }

        public PivotCaches PivotCaches() { return new PivotCaches(Self); }

        public void EnableConnections() { foreach (WorkbookConnection c in ConnectionList) c.Enabled = true; }

        public void RefreshAll()
        {
            foreach (PivotCache pc in CacheList) pc.Refresh();
            Recalculate(null);
        }

        public void Activate() { Application_.ActivateWorkbook(Self); }

        public void Save()
        {
            // A workbook with no file yet makes this throw, while Excel saves a new workbook under
            // the name it was given, in the current folder.
            if (FilePath == null) throw new COMException("The workbook has no file yet: use SaveAs.");
            SaveAs(FilePath);
        }

        public void SaveAs(object Filename = null, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, object AccessMode = null, object ConflictResolution = null,
            object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            // Every argument but Filename is ignored: the file is always written as xlsx through
            // EPPlus, whatever FileFormat says, and no password is set, unlike Excel, which
            // honours these arguments.
            string path = System.IO.Path.GetFullPath(Convert.ToString(Filename));
            bool cancel = false;
            Application_.OnWorkbookBeforeSave(Self, path != FilePath, ref cancel);
            if (cancel) return;
            XlsxFile.Save(Self, path);
            FilePath = path; Name = System.IO.Path.GetFileName(path); Saved = true;
            Application_.OnWorkbookAfterSave(Self, true);
        }

        public void SaveCopyAs(object Filename = null) { XlsxFile.Save(Self, System.IO.Path.GetFullPath(Convert.ToString(Filename))); }

        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            bool cancel = false;
            Application_.OnWorkbookBeforeClose(Self, ref cancel);
            if (cancel) return;
            // With SaveChanges omitted, the workbook closes without saving in this stub, where
            // Excel would ask the user about unsaved changes.
            if (Opt.Bool(SaveChanges, false)) { if (!Opt.Missing(Filename)) SaveAs(Filename); else Save(); }
            Application_.RemoveWorkbook(Self);
        }
    }

    public class Workbook : _Workbook
    {
        internal Workbook(Application app, string name) : base(app, name) { }
    }

    public class ColorsIndexer
    {
        readonly _Workbook wb;
        internal ColorsIndexer(_Workbook w) { wb = w; }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public object this[object Index] { get { return wb.get_Colors(Index); } set { wb.set_Colors(Index, value); } }
    }

    /// <summary>Workbook.Worksheets / Workbook.Sheets.</summary>
    public class Sheets : IEnumerable
    {
        readonly Workbook wb;
        internal Sheets(Workbook w) { wb = w; }
        public int Count { get { return wb.SheetList.Count; } }
        public object Parent { get { return wb; } }
        public Application Application { get { return wb.Application; } }

        [System.Runtime.CompilerServices.IndexerName("_Default")]

        public object this[object Index] { get { return Item(Index); } }

        public object Item(object Index)
        {
            if (Index is string)
            {
                Worksheet ws = wb.SheetList.FirstOrDefault(s => string.Equals(s.Name, (string)Index, StringComparison.OrdinalIgnoreCase));
                if (ws == null) throw new COMException("Invalid index: no sheet named " + Index);
                return ws;
            }
            int i = Convert.ToInt32(Index);
            if (i < 1 || i > wb.SheetList.Count) throw new COMException("Invalid index " + i);
            return wb.SheetList[i - 1];
        }

        /// <summary>
        /// Type is ignored, so only worksheets are added, while Excel can add a chart sheet when
        /// asked. A Before or After that is not a Worksheet falls back to the active sheet's
        /// position.
        /// </summary>
        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            int pos = -1;
            if (Before is Worksheet) pos = wb.SheetList.IndexOf((Worksheet)Before);
            else if (After is Worksheet) pos = wb.SheetList.IndexOf((Worksheet)After) + 1;
            else if (wb.ActiveSheetObj != null) pos = wb.SheetList.IndexOf(wb.ActiveSheetObj);
            Worksheet ws = null;
            for (int i = 0; i < Opt.Int(Count, 1); i++) ws = wb.AddSheet(null, pos);
            ws.Activate();
            return ws;
        }

        public IEnumerator GetEnumerator() { return wb.SheetList.ToList().GetEnumerator(); }
    }

    /// <summary>The members of a defined name (a class may not hold a member of its own name, so Name inherits them).</summary>
    public class _Name
    {
        readonly Workbook wb;
        internal _Name(Workbook w, string name, string refersTo, bool visible) { wb = w; NameText = name; RefersToText = refersTo; Visible = visible; }
        internal string NameText;
        internal string RefersToText;

        public string Name { get { return NameText; } set { NameText = value; } }
        public object Parent { get { return wb; } }
        public Application Application { get { return wb.Application; } }
        public bool Visible { get; set; }
        public object RefersTo { get { return RefersToText; } set { RefersToText = Convert.ToString(value); } }
        /// <summary>
        /// RefersToLocal returns exactly the RefersTo text here, while Excel gives the formula in
        /// the user's language and list separator.
        /// </summary>
        public object RefersToLocal { get { return RefersTo; } set { RefersTo = value; } }
        public string Value { get { return RefersToText; } set { RefersToText = value; } }
        public int Index { get { return wb.NameList.IndexOf((Name)this) + 1; } }

        public Range RefersToRange
        {
            get
            {
                Range r = RefersToText != null && RefersToText.StartsWith("=") ? wb.Application.ResolveReference(RefersToText.Substring(1), wb.ActiveSheetObj) : null;
                if (r == null) throw new COMException("The name does not refer to a range: " + NameText);
                return r;
            }
        }

        public void Delete() { wb.NameList.Remove((Name)this); }
        public override string ToString() { return RefersToText; }
    }

    public class Name : _Name
    {
        internal Name(Workbook w, string name, string refersTo, bool visible) : base(w, name, refersTo, visible) { }
    }

    /// <summary>Workbook.Names: defined names, their RefersTo formulas and visibility, in insertion order.</summary>
    public class Names : IEnumerable
    {
        readonly Workbook wb;
        internal Names(Workbook w) { wb = w; }
        public int Count { get { return wb.NameList.Count; } }
        public object Parent { get { return wb; } }

        public Name Add(object Name = null, object RefersTo = null, object Visible = null, object MacroType = null, object ShortcutKey = null,
            object Category = null, object NameLocal = null, object RefersToLocal = null, object CategoryLocal = null,
            object RefersToR1C1 = null, object RefersToR1C1Local = null)
        {
            string n = Convert.ToString(Opt.Missing(Name) ? NameLocal : Name);
            object rt = Opt.Missing(RefersTo) ? RefersToLocal : RefersTo;
            string refersTo = rt is Range ? "=" + ((Range)rt).get_Address(true, true, XlReferenceStyle.xlA1, false).Insert(0, CellRef.QuoteSheet(((Range)rt).Worksheet.Name) + "!") : Convert.ToString(rt, CultureInfo.InvariantCulture);
            if (refersTo != null && !refersTo.StartsWith("=")) refersTo = "=" + refersTo;
            // as Excel, a reference into the name's own workbook is kept without its [book] part
            if (refersTo != null) refersTo = refersTo.Replace("[" + wb.Name + "]", "");
            // Only an empty name or one containing a space is refused here, while Excel also
            // rejects names that look like cell references or start with a digit, among its other
            // naming rules.
            if (string.IsNullOrEmpty(n) || n.Contains(" ")) throw new COMException("The name that you entered is not valid: " + n);
            Name existing = wb.NameList.FirstOrDefault(x => string.Equals(x.NameText, n, StringComparison.OrdinalIgnoreCase));
            if (existing != null)
            {
                existing.RefersToText = refersTo; existing.Visible = Opt.Bool(Visible, true);
                return existing;
            }
            Name nm = new Name(wb, n, refersTo, Opt.Bool(Visible, true));
            wb.NameList.Add(nm);
            return nm;
        }

        public Name Item(object Index = null, object IndexLocal = null, object RefersTo = null)
        {
            object key = Opt.Missing(Index) ? IndexLocal : Index;
            if (key is string)
            {
                Name n = wb.NameList.FirstOrDefault(x => string.Equals(x.NameText, (string)key, StringComparison.OrdinalIgnoreCase));
                if (n == null) throw new COMException("No defined name " + key);
                return n;
            }
            if (!Opt.Missing(key))
            {
                int i = Convert.ToInt32(key);
                if (i < 1 || i > wb.NameList.Count) throw new COMException("Invalid name index " + i);
                return wb.NameList[i - 1];
            }
            string rt = Convert.ToString(RefersTo);
            Name byRef = wb.NameList.FirstOrDefault(x => x.RefersToText == rt);
            if (byRef == null) throw new COMException("No defined name refers to " + rt);
            return byRef;
        }

        [System.Runtime.CompilerServices.IndexerName("_Default")]

        public Name this[object Index] { get { return Item(Index); } }

        public IEnumerator GetEnumerator() { return wb.NameList.ToList().GetEnumerator(); }
    }
}
