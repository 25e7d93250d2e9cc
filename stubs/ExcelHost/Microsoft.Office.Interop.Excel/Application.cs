// Stand-in for the Excel object model (Microsoft.Office.Interop.Excel): Application, Workbooks, Window/Pane,
// selection, clipboard, InputBox, Intersect/Union/Evaluate, options, status bar, calculation, and the
// application events (raised as Excel raises them; the host program reports the user's clicks through the
// User* methods). No COM: a plain in-memory Excel for the add-ins and the ExcelHost program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public delegate void AppEvents_NewWorkbookEventHandler(Workbook Wb);
    public delegate void AppEvents_WorkbookOpenEventHandler(Workbook Wb);
    public delegate void AppEvents_WorkbookActivateEventHandler(Workbook Wb);
    public delegate void AppEvents_WorkbookDeactivateEventHandler(Workbook Wb);
    public delegate void AppEvents_WorkbookBeforeSaveEventHandler(Workbook Wb, bool SaveAsUI, ref bool Cancel);
    public delegate void AppEvents_WorkbookAfterSaveEventHandler(Workbook Wb, bool Success);
    public delegate void AppEvents_WorkbookBeforeCloseEventHandler(Workbook Wb, ref bool Cancel);
    public delegate void AppEvents_SheetActivateEventHandler(object Sh);
    public delegate void AppEvents_SheetDeactivateEventHandler(object Sh);
    public delegate void AppEvents_SheetChangeEventHandler(object Sh, Range Target);
    public delegate void AppEvents_SheetSelectionChangeEventHandler(object Sh, Range Target);
    public delegate void AppEvents_SheetBeforeDoubleClickEventHandler(object Sh, Range Target, ref bool Cancel);
    public delegate void AppEvents_SheetBeforeRightClickEventHandler(object Sh, Range Target, ref bool Cancel);
    public delegate void AppEvents_SheetCalculateEventHandler(object Sh);

    public class _Application
    {
        internal readonly List<Workbook> WorkbookList = new List<Workbook>();
        readonly Dictionary<Workbook, Window> windows = new Dictionary<Workbook, Window>();
        Workbook active;
        int bookCounter;

        internal Range ClipboardRange;
        internal Shape SelectedShape;
        XlCutCopyMode clipboardMode;

        // ---- events, raised as Excel raises them (not while EnableEvents is false) ------------------------
        public event AppEvents_NewWorkbookEventHandler NewWorkbook;
        public event AppEvents_WorkbookOpenEventHandler WorkbookOpen;
        public event AppEvents_WorkbookActivateEventHandler WorkbookActivate;
        public event AppEvents_WorkbookDeactivateEventHandler WorkbookDeactivate;
        public event AppEvents_WorkbookBeforeSaveEventHandler WorkbookBeforeSave;
        public event AppEvents_WorkbookAfterSaveEventHandler WorkbookAfterSave;
        public event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;
        public event AppEvents_SheetActivateEventHandler SheetActivate;
        public event AppEvents_SheetDeactivateEventHandler SheetDeactivate;
        public event AppEvents_SheetChangeEventHandler SheetChange;
        public event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;
        public event AppEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClick;
        public event AppEvents_SheetBeforeRightClickEventHandler SheetBeforeRightClick;
        public event AppEvents_SheetCalculateEventHandler SheetCalculate;

        internal void OnSheetActivated(Worksheet ws) { if (EnableEvents && SheetActivate != null) SheetActivate(ws); }
        internal void OnSheetCalculate(Worksheet ws) { if (EnableEvents && ws != null && SheetCalculate != null) SheetCalculate(ws); }
        internal void OnWorkbookBeforeSave(Workbook wb, bool saveAsUI, ref bool cancel) { if (EnableEvents && WorkbookBeforeSave != null) WorkbookBeforeSave(wb, saveAsUI, ref cancel); }
        internal void OnWorkbookAfterSave(Workbook wb, bool success) { if (EnableEvents && WorkbookAfterSave != null) WorkbookAfterSave(wb, success); }
        internal void OnWorkbookBeforeClose(Workbook wb, ref bool cancel) { if (EnableEvents && WorkbookBeforeClose != null) WorkbookBeforeClose(wb, ref cancel); }

        internal Application Self { get { return (Application)this; } }

        // ---- workbooks and windows --------------------------------------------------------------------------
        internal Workbook CreateWorkbook(string name)
        {
            Workbook wb = new Workbook(Self, name ?? ("Book" + (++bookCounter)));
            WorkbookList.Add(wb);
            windows[wb] = new Window(Self, wb);
            return wb;
        }

        internal Window WindowOf(Workbook wb) { Window w; return wb != null && windows.TryGetValue(wb, out w) ? w : null; }

        internal void ActivateWorkbook(Workbook wb)
        {
            if (active == wb) return;
            Workbook old = active;
            active = wb;
            if (old != null && EnableEvents && WorkbookDeactivate != null) WorkbookDeactivate(old);
            if (wb != null && EnableEvents && WorkbookActivate != null) WorkbookActivate(wb);
        }

        internal void RemoveWorkbook(Workbook wb)
        {
            if (active == wb) ActivateWorkbook(null);
            WorkbookList.Remove(wb);
            windows.Remove(wb);
            if (ClipboardRange != null && ClipboardRange.Sheet.WorkbookObj == wb) SetClipboard(null, 0);
            if (active == null && WorkbookList.Count > 0) ActivateWorkbook(WorkbookList[WorkbookList.Count - 1]);
        }

        internal Workbook AddNewWorkbook()
        {
            Workbook wb = CreateWorkbook(null);
            for (int i = 0; i < 3; i++) wb.AddSheet(null, -1);
            wb.ActiveSheetObj = wb.SheetList[0];
            WindowOf(wb).Select(new Range(wb.SheetList[0], new CellRect(1, 1, 1, 1)));
            if (EnableEvents && NewWorkbook != null) NewWorkbook(wb);
            ActivateWorkbook(wb);
            return wb;
        }

        internal Workbook OpenWorkbook(string path)
        {
            path = System.IO.Path.GetFullPath(path);
            Workbook open = WorkbookList.FirstOrDefault(w => string.Equals(w.FilePath, path, StringComparison.OrdinalIgnoreCase));
            if (open != null) { open.Activate(); return open; }
            if (!System.IO.File.Exists(path)) throw new COMException("'" + path + "' could not be found.");
            Workbook wb = CreateWorkbook(System.IO.Path.GetFileName(path));
            wb.FilePath = path;
            XlsxFile.Load(wb, path);
            if (wb.SheetList.Count == 0) wb.AddSheet(null, -1);
            wb.ActiveSheetObj = wb.ActiveSheetObj ?? wb.SheetList.First(s => s.Visible == XlSheetVisibility.xlSheetVisible);
            WindowOf(wb).Select(new Range(wb.ActiveSheetObj, new CellRect(1, 1, 1, 1)));
            wb.Recalculate(null);
            if (EnableEvents && WorkbookOpen != null) WorkbookOpen(wb);
            ActivateWorkbook(wb);
            return wb;
        }

        internal void SetSelection(Range selection, Range activeCell)
        {
            Window w = WindowOf(selection.Sheet.WorkbookObj);
            bool changed = w.SelectionRange == null || !w.SelectionRange.Equals(selection);
            w.SelectionRange = selection; w.ActiveCellRange = activeCell;
            w.EnsureVisible(activeCell);
            if (changed && EnableEvents && SheetSelectionChange != null) SheetSelectionChange(selection.Sheet, selection);
        }

        internal void SetClipboard(Range r, XlCutCopyMode mode) { ClipboardRange = r; clipboardMode = r == null ? 0 : mode; }

        /// <summary>A reference ("Sheet1!$A$1:$B$2", "'[Book1]My Sheet'!A1", "A1,B3") or a defined name, in the
        /// context of a sheet; null if it is neither.</summary>
        internal Range ResolveReference(string text, Worksheet context, int depth = 0)
        {
            if (string.IsNullOrWhiteSpace(text) || depth > 10) return null;
            text = text.Trim();
            if (text.StartsWith("=")) text = text.Substring(1).Trim();
            if (text.Contains(",") && !text.Contains("\""))
            {
                List<Range> parts = text.Split(',').Select(p => ResolveReference(p, context, depth + 1)).ToList();
                if (parts.Any(p => p == null) || parts.Select(p => p.Sheet).Distinct().Count() != 1) return null;
                return new Range(parts[0].Sheet, parts.SelectMany(p => p.Rects));
            }
            string book, sheetName, cells;
            CellRef.SplitSheet(text, out book, out sheetName, out cells);
            Workbook wb = context != null ? context.WorkbookObj : active;
            if (book != null) wb = FindWorkbook(book);
            Worksheet ws = context;
            if (sheetName != null)
            {
                Worksheet found = wb == null ? null : wb.SheetList.FirstOrDefault(s => string.Equals(s.Name, sheetName, StringComparison.OrdinalIgnoreCase));
                if (found == null)
                {
                    // 'Book1.xlsx'!Name: a workbook-level name
                    Workbook byName = FindWorkbook(sheetName);
                    if (byName == null) return null;
                    wb = byName; ws = byName.ActiveSheetObj;
                }
                else ws = found;
            }
            if (wb == null) return null;
            if (ws == null || ws.WorkbookObj != wb) ws = wb.ActiveSheetObj;
            CellRect rect;
            if (CellRef.TryParseCells(cells, out rect)) return ws == null ? null : new Range(ws, rect);
            Name n = wb.NameList.FirstOrDefault(x => string.Equals(x.NameText, cells, StringComparison.OrdinalIgnoreCase));
            if (n == null || n.RefersToText == null) return null;
            return ResolveReference(n.RefersToText, ws, depth + 1);
        }

        Workbook FindWorkbook(string name)
        {
            return WorkbookList.FirstOrDefault(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(System.IO.Path.GetFileNameWithoutExtension(w.Name), name, StringComparison.OrdinalIgnoreCase));
        }

        // ---- public object model ---------------------------------------------------------------------------
        public Application Application { get { return Self; } }
        public object Parent { get { return Self; } }
        public string Name { get { return "Microsoft Excel"; } }
        /// <summary>
        /// Version is fixed at "14.0" in this stub, while Excel returns the version of the Excel
        /// that is running.
        /// </summary>
        public string Version { get { return "14.0"; } }
        public string Caption { get; set; } = "Microsoft Excel";
        /// <summary>
        /// Hwnd is 0 until something assigns it here, while Excel's Hwnd is read-only and gives the
        /// handle of its main window.
        /// </summary>
        public int Hwnd { get; set; }
        public bool Visible { get; set; } = true;
        public bool ScreenUpdating { get; set; } = true;
        public bool EnableEvents { get; set; } = true;
        public bool Interactive { get; set; } = true;
        public bool DisplayAlerts { get; set; } = true;
        public bool DisplayStatusBar { get; set; } = true;
        public object Cursor { get; set; }
        public bool UserControl { get; set; } = true;

        /// <summary>The status bar text, or false when Excel shows its own.</summary>
        public object StatusBar { get; set; } = false;

        XlCalculation calculation = XlCalculation.xlCalculationAutomatic;
        public XlCalculation Calculation
        {
            get { return calculation; }
            set { calculation = value; if (value == XlCalculation.xlCalculationAutomatic) Calculate(); }
        }

        public void Calculate() { foreach (Workbook wb in WorkbookList.ToList()) wb.Recalculate(null); }
        /// <summary>
        /// CalculateFull only runs the same recalculation as Calculate here, while Excel's
        /// CalculateFull recalculates every formula in all open workbooks, changed or not.
        /// </summary>
        public void CalculateFull() { Calculate(); }

        public XlCutCopyMode CutCopyMode
        {
            get { return clipboardMode; }
            set { SetClipboard(null, 0); }   // any assignment ends Excel's cut/copy mode
        }

        public MultiThreadedCalculation MultiThreadedCalculation { get; } = new MultiThreadedCalculation();
        public ErrorCheckingOptions ErrorCheckingOptions { get; } = new ErrorCheckingOptions();
        public Microsoft.Office.Core.LanguageSettings LanguageSettings { get; } = new Microsoft.Office.Core.LanguageSettings();
        /// <summary>
        /// A new WorksheetFunction is made on each access, and it has only CountBlank and CountA
        /// here, far fewer than the worksheet functions Excel's WorksheetFunction offers.
        /// </summary>
        public WorksheetFunction WorksheetFunction { get { return new WorksheetFunction(); } }

        public Workbooks Workbooks { get { return new Workbooks(Self); } }
        public Workbook ActiveWorkbook { get { return active; } }
        public Window ActiveWindow { get { return WindowOf(active); } }
        public Windows Windows { get { return new Windows(WorkbookList.Select(WindowOf).ToArray()); } }
        public object ActiveSheet { get { return active == null ? null : active.ActiveSheetObj; } }
        public Range ActiveCell { get { return ActiveWindow == null ? null : ActiveWindow.ActiveCell; } }
        /// <summary>
        /// ActiveChart is always null here, while Excel returns the active chart when one is
        /// selected.
        /// </summary>
        public Chart ActiveChart { get { return null; } }
        public object Selection { get { return ActiveWindow == null ? null : ActiveWindow.Selection; } }
        public Sheets Worksheets { get { return active == null ? null : active.Worksheets; } }
        public Sheets Sheets { get { return active == null ? null : active.Sheets; } }
        public Names Names { get { return active == null ? null : active.Names; } }
        public Range Cells { get { return ((Worksheet)ActiveSheet).Cells; } }

        public object get_International(object Index = null)
        {
            CultureInfo ci = CultureInfo.CurrentCulture;
            switch ((XlApplicationInternational)Convert.ToInt32(Index))
            {
                case XlApplicationInternational.xlDecimalSeparator: return ci.NumberFormat.NumberDecimalSeparator;
                case XlApplicationInternational.xlThousandsSeparator: return ci.NumberFormat.NumberGroupSeparator;
                case XlApplicationInternational.xlListSeparator: return ci.TextInfo.ListSeparator;
                case XlApplicationInternational.xlColumnSeparator: return ci.NumberFormat.NumberDecimalSeparator == "," ? "\\" : ",";
                case XlApplicationInternational.xlRowSeparator: return ";";
            }
            // Any index other than these five gives null in this stub, unlike Excel, which answers
            // every XlApplicationInternational index, such as the country code.
            return null;
        }

        public Range get_Range(object Cell1, object Cell2 = null)
        {
            Worksheet ws = ActiveSheet as Worksheet;
            if (ws == null) throw new COMException("No active sheet");
            return ws.get_Range(Cell1, Cell2);
        }

        public RangeIndexer Range { get { return ((Worksheet)ActiveSheet).Range; } }

        /// <summary>A reference or name gives its Range; other formulas their value (Excel's #NAME? error when unknown).</summary>
        public object Evaluate(object Name)
        {
            string text = Convert.ToString(Name, CultureInfo.InvariantCulture);
            Range r = ResolveReference(text, ActiveSheet as Worksheet);
            if (r != null) return r;
            object v;
            if (active != null && FormulaEvaluator.TryEvaluate(active, active.ActiveSheetObj, "=" + text.TrimStart('='), out v)) return v;
            return FormulaEvaluator.ErrName;
        }

        public object _Evaluate(object Name) { return Evaluate(Name); }

        /// <summary>InputBox; Type 8 asks for a range (typed as an address, the current selection offered) and
        /// returns the Range, or false when cancelled.</summary>
        public object InputBox(string Prompt, object Title = null, object Default = null, object Left = null, object Top = null,
            object HelpFile = null, object HelpContextID = null, object Type = null)
        {
            // Left, Top, HelpFile and HelpContextID are ignored here. For a Type other than 8 the
            // answer is parsed as a number when bit 1 is set and otherwise returned as text, while
            // Excel converts it to the requested type, for instance a Boolean for Type 4.
            int type = Opt.Int(Type, 2);
            Range sel = Selection as Range;
            string dflt = Opt.Missing(Default) ? (type == 8 && sel != null ? sel.get_Address(true, true, XlReferenceStyle.xlA1, false) : "") : Convert.ToString(Default);
            while (true)
            {
                string text = InputDialog.Ask(Prompt, Opt.Missing(Title) ? "Input" : Convert.ToString(Title), dflt);
                if (text == null) return false;
                if (type != 8)
                {
                    if ((type & 1) != 0) { double d; if (double.TryParse(text, out d)) return d; continue; }
                    return text;
                }
                Range r = ResolveReference(text, ActiveSheet as Worksheet);
                if (r != null) return r;
                System.Windows.Forms.MessageBox.Show("The reference that you typed is not valid.", "Microsoft Excel");
                dflt = text;
            }
        }

        public Range Intersect(Range Arg1, Range Arg2, object Arg3 = null, object Arg4 = null, object Arg5 = null, object Arg6 = null,
            object Arg7 = null, object Arg8 = null, object Arg9 = null, object Arg10 = null, object Arg11 = null, object Arg12 = null,
            object Arg13 = null, object Arg14 = null, object Arg15 = null, object Arg16 = null, object Arg17 = null, object Arg18 = null,
            object Arg19 = null, object Arg20 = null, object Arg21 = null, object Arg22 = null, object Arg23 = null, object Arg24 = null,
            object Arg25 = null, object Arg26 = null, object Arg27 = null, object Arg28 = null, object Arg29 = null, object Arg30 = null)
        {
            List<Range> args = new List<Range> { Arg1, Arg2 };
            args.AddRange(new[] { Arg3, Arg4, Arg5, Arg6, Arg7, Arg8, Arg9, Arg10, Arg11, Arg12, Arg13, Arg14, Arg15, Arg16, Arg17, Arg18,
                Arg19, Arg20, Arg21, Arg22, Arg23, Arg24, Arg25, Arg26, Arg27, Arg28, Arg29, Arg30 }.OfType<Range>());
            if (args.Any(a => a == null)) throw new COMException("Method 'Intersect' of object '_Application' failed");
            if (args.Select(a => a.Sheet).Distinct().Count() != 1) throw new COMException("Method 'Intersect' of object '_Application' failed");
            List<CellRect> result = args[0].Rects.ToList();
            foreach (Range a in args.Skip(1))
            {
                List<CellRect> next = new List<CellRect>();
                foreach (CellRect x in result)
                    foreach (CellRect y in a.Rects)
                        if (x.Intersects(y))
                            next.Add(new CellRect(Math.Max(x.Row1, y.Row1), Math.Max(x.Col1, y.Col1), Math.Min(x.Row2, y.Row2), Math.Min(x.Col2, y.Col2)));
                result = next;
            }
            return result.Count == 0 ? null : new Range(args[0].Sheet, result);
        }

        public Range Union(Range Arg1, Range Arg2, object Arg3 = null, object Arg4 = null, object Arg5 = null, object Arg6 = null,
            object Arg7 = null, object Arg8 = null, object Arg9 = null, object Arg10 = null, object Arg11 = null, object Arg12 = null,
            object Arg13 = null, object Arg14 = null, object Arg15 = null, object Arg16 = null, object Arg17 = null, object Arg18 = null,
            object Arg19 = null, object Arg20 = null, object Arg21 = null, object Arg22 = null, object Arg23 = null, object Arg24 = null,
            object Arg25 = null, object Arg26 = null, object Arg27 = null, object Arg28 = null, object Arg29 = null, object Arg30 = null)
        {
            List<Range> args = new List<Range> { Arg1, Arg2 };
            args.AddRange(new[] { Arg3, Arg4, Arg5, Arg6, Arg7, Arg8, Arg9, Arg10, Arg11, Arg12, Arg13, Arg14, Arg15, Arg16, Arg17, Arg18,
                Arg19, Arg20, Arg21, Arg22, Arg23, Arg24, Arg25, Arg26, Arg27, Arg28, Arg29, Arg30 }.OfType<Range>());
            if (args.Any(a => a == null) || args.Select(a => a.Sheet).Distinct().Count() != 1)
                throw new COMException("Method 'Union' of object '_Application' failed");
            List<CellRect> rects = new List<CellRect>();
            foreach (Range a in args) foreach (CellRect r in a.Rects) if (!rects.Any(x => x.Equals(r))) rects.Add(r);
            return new Range(args[0].Sheet, rects);
        }

        public void Quit()
        {
            // Workbooks are dropped without raising WorkbookBeforeClose and without asking about
            // unsaved changes, unlike Excel's Quit, which raises that event for each open workbook
            // and, with DisplayAlerts on, asks to save.
            foreach (Workbook wb in WorkbookList.ToList()) RemoveWorkbook(wb);
        }

        // ---- the host program's calls: what the user does in the sheet grid ---------------------------------
        /// <summary>The user selected cells: Excel's selection change.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void UserSelect(Range selection, Range activeCell)
        {
            SetSelection(selection, activeCell ?? new Range(selection.Sheet, new CellRect(selection.Row, selection.Column, selection.Row, selection.Column)));
        }

        /// <summary>The user double-clicked a cell; true when an event handler cancelled Excel's own action.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool UserDoubleClick(Range target)
        {
            bool cancel = false;
            if (EnableEvents && SheetBeforeDoubleClick != null) SheetBeforeDoubleClick(target.Sheet, target, ref cancel);
            return cancel;
        }

        /// <summary>The user right-clicked a cell; true when an event handler cancelled Excel's context menu.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool UserRightClick(Range target)
        {
            bool cancel = false;
            if (EnableEvents && SheetBeforeRightClick != null) SheetBeforeRightClick(target.Sheet, target, ref cancel);
            return cancel;
        }

        /// <summary>The user typed into a cell: the value or formula is stored and SheetChange raised.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void UserEdit(Range target, string text)
        {
            target.Sheet.SetCellValue(target.Row, target.Column, text, false);
            target.Sheet.WorkbookObj.Saved = false;
            if (EnableEvents && SheetChange != null) SheetChange(target.Sheet, target);
            target.Sheet.WorkbookObj.Recalculate(target.Sheet);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Workbook UserNewWorkbook() { return AddNewWorkbook(); }
    }

    public class Application : _Application
    {
    }

    /// <summary>What new Excel.ApplicationClass() creates.</summary>
    public class ApplicationClass : Application
    {
    }

    public class MultiThreadedCalculation
    {
        public bool Enabled { get; set; } = true;
        public int ThreadCount { get; set; } = Environment.ProcessorCount;
    }

    public class ErrorCheckingOptions
    {
        public bool NumberAsText { get; set; } = true;
        public bool BackgroundChecking { get; set; } = true;
    }

    public class WorksheetFunction
    {
        public double CountBlank(Range Arg1)
        {
            double n = 0;
            foreach (var p in Arg1.Positions())
            {
                CellData d = Arg1.Sheet.GetCell(p.Key, p.Value, false);
                if (d == null || d.Value == null || (d.Value is string && ((string)d.Value).Length == 0)) n++;
            }
            // cells beyond the used area of whole rows/columns are blank too
            long all = Arg1.Rects.Sum(a => (long)a.Rows * a.Cols), visited = Arg1.Positions().LongCount();
            return n + (all - visited);
        }

        public double CountA(Range Arg1) { return Arg1.Positions().LongCount() - CountBlank(Arg1) + (Arg1.Rects.Sum(a => (long)a.Rows * a.Cols) - Arg1.Positions().LongCount()); }
    }

    public class Workbooks : IEnumerable
    {
        readonly Application app;
        internal Workbooks(Application a) { app = a; }
        public int Count { get { return app.WorkbookList.Count; } }
        public Application Application { get { return app; } }

        [System.Runtime.CompilerServices.IndexerName("_Default")]

        public Workbook this[object Index] { get { return Item(Index); } }

        public Workbook Item(object Index)
        {
            if (Index is string)
            {
                Workbook wb = app.WorkbookList.FirstOrDefault(w => string.Equals(w.Name, (string)Index, StringComparison.OrdinalIgnoreCase));
                if (wb == null) throw new COMException("Subscript out of range: " + Index);
                return wb;
            }
            int i = Convert.ToInt32(Index);
            if (i < 1 || i > app.WorkbookList.Count) throw new COMException("Subscript out of range");
            return app.WorkbookList[i - 1];
        }

        public Workbook Add(object Template = null)
        {
            // A file name opens that file itself here, so the workbook keeps the file's name and
            // path, while Excel makes a new, unsaved workbook based on it as a template; an
            // XlWBATemplate constant is ignored and three sheets are made, while Excel then
            // creates a single sheet of that kind.
            if (!Opt.Missing(Template) && Template is string) return Open((string)Template);
            return app.AddNewWorkbook();
        }

        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null,
            object Editable = null, object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            // Every argument but Filename is ignored here, so ReadOnly, Password, UpdateLinks and
            // the rest have no effect, unlike Excel's Workbooks.Open.
            return app.OpenWorkbook(Filename);
        }

        public void Close() { foreach (Workbook wb in app.WorkbookList.ToList()) wb.Close(false); }

        public IEnumerator GetEnumerator() { return app.WorkbookList.ToList().GetEnumerator(); }
    }

    public class Windows : IEnumerable
    {
        readonly Window[] list;
        internal Windows(params Window[] w) { list = w.Where(x => x != null).ToArray(); }
        public int Count { get { return list.Length; } }
        /// <summary>
        /// Only a 1-based number is accepted here, and a caption such as "Book1" throws on
        /// conversion, while Excel's Windows collection also takes a window caption.
        /// </summary>
        public Window this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>A workbook's window: selection, scrolling, frozen panes; the host program reports the visible
    /// size and maps screen points to cells.</summary>
    public class Window
    {
        readonly Application app; readonly Workbook wb;
        internal Range SelectionRange, ActiveCellRange;
        internal Window(Application a, Workbook w) { app = a; wb = w; Pane = new Pane(this); }

        internal Pane Pane;
        internal Worksheet Sheet { get { return wb.ActiveSheetObj; } }

        internal void Select(Range r) { SelectionRange = r; ActiveCellRange = new Range(r.Sheet, new CellRect(r.Row, r.Column, r.Row, r.Column)); }

        internal void EnsureVisible(Range cell)
        {
            if (cell == null) return;
            if (cell.Row < ScrollRow || cell.Row >= ScrollRow + VisibleRows) ScrollRow = Math.Max(1, cell.Row);
            if (cell.Column < ScrollColumn || cell.Column >= ScrollColumn + VisibleColumns) ScrollColumn = Math.Max(1, cell.Column);
        }

        /// <summary>Set by the host: rows and columns that fit into its grid.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int VisibleRows { get; set; } = 30;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int VisibleColumns { get; set; } = 12;
        /// <summary>Set by the host: maps a screen point to a cell (row, column), or null outside the grid.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Func<int, int, Tuple<int, int>> CellFromScreenPoint { get; set; }

        public Application Application { get { return app; } }
        public object Parent { get { return wb; } }
        /// <summary>
        /// Setting the caption is ignored here and it always reads the workbook name, while in
        /// Excel a new caption replaces the window's title.
        /// </summary>
        public string Caption { get { return wb.Name; } set { } }
        public object Selection { get { return SelectionRange != null && SelectionRange.Sheet == Sheet ? SelectionRange : (Sheet == null ? null : new Range(Sheet, new CellRect(1, 1, 1, 1))); } }
        public Range ActiveCell { get { return ActiveCellRange != null && ActiveCellRange.Sheet == Sheet ? ActiveCellRange : (Sheet == null ? null : new Range(Sheet, new CellRect(1, 1, 1, 1))); } }
        public object ActiveSheet { get { return Sheet; } }
        public int ScrollRow { get; set; } = 1;
        public int ScrollColumn { get; set; } = 1;
        public int SplitRow { get; set; }
        public int SplitColumn { get; set; }
        public bool Split { get { return SplitRow > 0 || SplitColumn > 0; } set { if (!value) { SplitRow = 0; SplitColumn = 0; FreezePanes = false; } } }
        public bool FreezePanes { get; set; }
        public bool DisplayGridlines { get; set; } = true;
        public bool DisplayHeadings { get; set; } = true;
        public object Zoom { get; set; } = 100.0;
        public XlWindowState WindowState { get; set; } = XlWindowState.xlMaximized;
        public Pane ActivePane { get { return Pane; } }
        public Range VisibleRange { get { return new Range(Sheet, new CellRect(ScrollRow, ScrollColumn, ScrollRow + VisibleRows - 1, ScrollColumn + VisibleColumns - 1)); } }

        public void Activate() { wb.Activate(); }

        /// <summary>The cell under a screen point (pixels), or null when the point is not over the sheet.</summary>
        public object RangeFromPoint(int x, int y)
        {
            Tuple<int, int> cell = CellFromScreenPoint == null ? null : CellFromScreenPoint(x, y);
            return cell == null || Sheet == null ? null : new Range(Sheet, new CellRect(cell.Item1, cell.Item2, cell.Item1, cell.Item2));
        }

        public void SmallScroll(object Down = null, object Up = null, object ToRight = null, object ToLeft = null)
        {
            ScrollRow = Math.Max(1, ScrollRow + Opt.Int(Down, 0) - Opt.Int(Up, 0));
            ScrollColumn = Math.Max(1, ScrollColumn + Opt.Int(ToRight, 0) - Opt.Int(ToLeft, 0));
        }
    }

    public class Pane
    {
        readonly Window window;
        internal Pane(Window w) { window = w; }
        public int ScrollRow { get { return window.ScrollRow; } set { window.ScrollRow = value; } }
        public int ScrollColumn { get { return window.ScrollColumn; } set { window.ScrollColumn = value; } }
        public Range VisibleRange { get { return window.VisibleRange; } }
    }

    /// <summary>The range prompt of InputBox.</summary>
    internal static class InputDialog
    {
        public static string Ask(string prompt, string title, string dflt)
        {
            using (System.Windows.Forms.Form f = new System.Windows.Forms.Form())
            {
                f.Text = title; f.Width = 380; f.Height = 160; f.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                f.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen; f.MinimizeBox = f.MaximizeBox = false;
                System.Windows.Forms.Label l = new System.Windows.Forms.Label { Text = prompt, Left = 10, Top = 10, Width = 350, Height = 34 };
                System.Windows.Forms.TextBox t = new System.Windows.Forms.TextBox { Text = dflt, Left = 10, Top = 48, Width = 350 };
                System.Windows.Forms.Button ok = new System.Windows.Forms.Button { Text = "OK", Left = 200, Top = 82, Width = 75, DialogResult = System.Windows.Forms.DialogResult.OK };
                System.Windows.Forms.Button cancel = new System.Windows.Forms.Button { Text = "Cancel", Left = 285, Top = 82, Width = 75, DialogResult = System.Windows.Forms.DialogResult.Cancel };
                f.Controls.AddRange(new System.Windows.Forms.Control[] { l, t, ok, cancel });
                f.AcceptButton = ok; f.CancelButton = cancel;
                return f.ShowDialog() == System.Windows.Forms.DialogResult.OK ? t.Text : null;
            }
        }
    }
}
