// Stand-in for SpreadsheetGear's factory, workbook set, workbook, worksheet and name collections.
// Each workbook is an EPPlus package; calculation (built-in and custom functions) is EPPlus's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using OfficeOpenXml;
using OfficeOpenXml.FormulaParsing;

namespace SpreadsheetGear
{
    public static class Factory
    {
        public static IWorkbookSet GetWorkbookSet() { return new IWorkbookSet(CultureInfo.CurrentCulture); }
        public static IWorkbookSet GetWorkbookSet(CultureInfo culture) { return new IWorkbookSet(culture ?? CultureInfo.CurrentCulture); }
        public static IWorkbook GetWorkbook() { return GetWorkbookSet().Workbooks.Add(); }
        public static IWorkbook GetWorkbook(CultureInfo culture) { return GetWorkbookSet(culture).Workbooks.Add(); }
        public static IWorkbook GetWorkbook(string path) { return GetWorkbookSet().Workbooks.Open(path); }
        public static IWorkbook GetWorkbook(string path, CultureInfo culture) { return GetWorkbookSet(culture).Workbooks.Open(path); }
    }

    /// <summary>A set of workbooks sharing culture, custom functions, lock and calculation.</summary>
    public class IWorkbookSet
    {
        internal readonly List<CustomFunctions.Function> Functions = new List<CustomFunctions.Function>();
        internal int FunctionsVersion;
        private readonly object m_lock = new object();

        internal IWorkbookSet(CultureInfo culture)
        {
            Culture = culture;
            Workbooks = new IWorkbooks(this);
            DefaultFontName = "Arial";
            DefaultFontSize = 10;
        }

        public CultureInfo Culture { get; }
        public IWorkbooks Workbooks { get; }
        public bool BackgroundCalculation { get; set; }
        public Calculation Calculation { get; set; }
        public string DefaultFontName { get; set; }
        public double DefaultFontSize { get; set; }

        /// <summary>Registers a custom function for every workbook of the set.</summary>
        public void Add(CustomFunctions.Function function)
        {
            Functions.RemoveAll(f => string.Equals(f.Name, function.Name, StringComparison.OrdinalIgnoreCase));
            Functions.Add(function);
            FunctionsVersion++;
        }

        public void GetLock() { Monitor.Enter(m_lock); }
        public void ReleaseLock() { if (Monitor.IsEntered(m_lock)) Monitor.Exit(m_lock); }

        public void Calculate()
        {
            foreach (IWorkbook wb in Workbooks.ToList())
                wb.Calculate();
        }

        public void CalculateFull() { Calculate(); }
    }

    public class IWorkbooks : IEnumerable<IWorkbook>
    {
        private readonly IWorkbookSet m_set;
        private readonly List<IWorkbook> m_books = new List<IWorkbook>();
        internal IWorkbooks(IWorkbookSet set) { m_set = set; }

        public int Count { get { return m_books.Count; } }
        public IWorkbook this[int index] { get { return m_books[index]; } }
        public IWorkbook this[string name] { get { return m_books.FirstOrDefault(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase)); } }
        public bool Contains(string name) { return this[name] != null; }
        public bool Contains(IWorkbook workbook) { return m_books.Contains(workbook); }

        public IWorkbook Add()
        {
            var package = new ExcelPackage();
            package.Workbook.Worksheets.Add("Sheet1");
            return Register(new IWorkbook(m_set, package, NextName()));
        }

        public IWorkbook Open(string path)
        {
            using (var stream = File.OpenRead(path))
                return Register(new IWorkbook(m_set, new ExcelPackage(stream), Path.GetFileName(path)) { FullName = path });
        }

        public IWorkbook OpenFromMemory(byte[] content)
        {
            return Register(new IWorkbook(m_set, new ExcelPackage(new MemoryStream(content)), NextName()));
        }

        public IWorkbook OpenFromStream(Stream stream)
        {
            return Register(new IWorkbook(m_set, new ExcelPackage(stream), NextName()));
        }

        private string NextName()
        {
            int i = 1;
            while (Contains("Book" + i)) i++;
            return "Book" + i;
        }

        private IWorkbook Register(IWorkbook book) { m_books.Add(book); return book; }
        internal void Remove(IWorkbook book) { m_books.Remove(book); }

        public IEnumerator<IWorkbook> GetEnumerator() { return m_books.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class IWorkbook
    {
        internal readonly ExcelPackage Package;
        private readonly Dictionary<ExcelWorksheet, IWorksheet> m_sheets = new Dictionary<ExcelWorksheet, IWorksheet>();
        private int m_registeredVersion = -1;
        // Errors EPPlus has no value for (#GETTING_DATA), by cell, from the last calculation.
        internal readonly Dictionary<string, ValueError> ErrorOverrides = new Dictionary<string, ValueError>();

        internal IWorkbook(IWorkbookSet set, ExcelPackage package, string name)
        {
            WorkbookSet = set;
            Package = package;
            Name = name;
            Worksheets = new IWorksheets(this);
            Names = new INames(this);
            Colors = new IColors();
            WindowInfo = new IWorkbookWindowInfo();
        }

        public IWorkbookSet WorkbookSet { get; }
        public string Name { get; set; }
        public string FullName { get; set; }
        public IWorksheets Worksheets { get; }
        public IWorksheets Sheets { get { return Worksheets; } }
        public INames Names { get; }
        public IColors Colors { get; }
        public IWorkbookWindowInfo WindowInfo { get; }
        public IWorksheet ActiveWorksheet { get { return Worksheets.Active; } }
        public IWorksheet ActiveSheet { get { return Worksheets.Active; } }

        internal IWorksheet Wrap(ExcelWorksheet ws)
        {
            IWorksheet sheet;
            if (!m_sheets.TryGetValue(ws, out sheet))
                m_sheets[ws] = sheet = new IWorksheet(this, ws);
            return sheet;
        }

        public DateTime NumberToDateTime(double number) { return DateTime.FromOADate(number); }
        public double DateTimeToNumber(DateTime date) { return date.ToOADate(); }

        internal void RegisterFunctions()
        {
            if (m_registeredVersion == WorkbookSet.FunctionsVersion) return;
            Package.Workbook.FormulaParserManager.AddOrReplaceFunction("TEXT", new CustomFunctions.TextFunction());
            Package.Workbook.FormulaParserManager.AddOrReplaceFunction("TIME", new CustomFunctions.TimeFunction());
            foreach (var f in WorkbookSet.Functions)
                Package.Workbook.FormulaParserManager.AddOrReplaceFunction(f.Name, new CustomFunctions.EngineFunction(f, this));
            m_registeredVersion = WorkbookSet.FunctionsVersion;
        }

        internal void Calculate()
        {
            RegisterFunctions();
            ErrorOverrides.Clear();
            Package.Workbook.Calculate(new ExcelCalculationOption { AllowCirculareReferences = true });
        }

        internal bool FunctionsRegistered { get { return m_registeredVersion == WorkbookSet.FunctionsVersion; } }

        public void Save() { if (FullName != null) SaveAs(FullName, FileFormat.OpenXMLWorkbook); }

        public void SaveAs(string path, FileFormat format)
        {
            Package.SaveAs(new FileInfo(path));
            FullName = path;
        }

        public byte[] SaveToMemory(FileFormat format) { return Package.GetAsByteArray(); }

        public void Close() { WorkbookSet.Workbooks.Remove(this); }

        // ---- formula text as the engine takes it ----

        /// <summary>Formula text as written by the callers → text for EPPlus at the given cell (0-based, -1 for none).</summary>
        internal string ToEngineFormula(string formula, int row, int col)
        {
            if (formula == null) return null;
            formula = formula.Trim();
            if (formula.StartsWith("=")) formula = formula.Substring(1);
            string sep = WorkbookSet.Culture.TextInfo.ListSeparator;
            bool swapSeparator = sep != "," && sep.Length == 1;
            var relative = Names.Relative;
            if (!swapSeparator && relative.Count == 0) return formula;
            var sb = new StringBuilder();
            int i = 0;
            while (i < formula.Length)
            {
                char ch = formula[i];
                if (ch == '"')
                {
                    int end = i + 1;
                    while (end < formula.Length && !(formula[end] == '"' && (end + 1 >= formula.Length || formula[end + 1] != '"'))) end += formula[end] == '"' ? 2 : 1;
                    sb.Append(formula, i, Math.Min(end + 1, formula.Length) - i);
                    i = end + 1;
                }
                else if (swapSeparator && ch == sep[0]) { sb.Append(','); i++; }
                else if (char.IsLetter(ch) || ch == '_')
                {
                    int end = i;
                    while (end < formula.Length && (char.IsLetterOrDigit(formula[end]) || formula[end] == '_' || formula[end] == '.')) end++;
                    string token = formula.Substring(i, end - i);
                    RelativeName rel;
                    bool isFunction = end < formula.Length && formula[end] == '(';
                    bool qualified = i > 0 && formula[i - 1] == '!';
                    if (!isFunction && !qualified && row >= 0 && relative.TryGetValue(token, out rel))
                        sb.Append(rel.AddressAt(row, col));
                    else
                        sb.Append(token);
                    i = end;
                }
                else { sb.Append(ch); i++; }
            }
            return sb.ToString();
        }

        internal static object FromEngineValue(object value)
        {
            if (value == null) return null;
            if (value is string || value is double || value is bool) return value;
            if (value is ExcelErrorValue) return ToValueError((ExcelErrorValue)value);
            if (value is DateTime) return ((DateTime)value).ToOADate();
            if (value is TimeSpan) return ((TimeSpan)value).TotalDays;
            if (value is IConvertible)
            {
                try { return Convert.ToDouble(value, CultureInfo.InvariantCulture); } catch { }
            }
            return value.ToString();
        }

        internal static ValueError ToValueError(ExcelErrorValue error)
        {
            switch (error.Type)
            {
                case eErrorType.Div0: return ValueError.Div0;
                case eErrorType.NA: return ValueError.NA;
                case eErrorType.Name: return ValueError.Name;
                case eErrorType.Null: return ValueError.Null;
                case eErrorType.Num: return ValueError.Num;
                case eErrorType.Ref: return ValueError.Ref;
                default: return ValueError.Value;
            }
        }

        internal static ExcelErrorValue ToEngineError(ValueError error)
        {
            switch (error)
            {
                case ValueError.Div0: return CreateError(eErrorType.Div0);
                case ValueError.NA: case ValueError.GettingData: return CreateError(eErrorType.NA);
                case ValueError.Name: return CreateError(eErrorType.Name);
                case ValueError.Null: return CreateError(eErrorType.Null);
                case ValueError.Num: return CreateError(eErrorType.Num);
                case ValueError.Ref: return CreateError(eErrorType.Ref);
                default: return CreateError(eErrorType.Value);
            }
        }

        // EPPlus makes its error values internally only.
        private static readonly System.Reflection.MethodInfo CreateErrorMethod = typeof(ExcelErrorValue).GetMethod("Create", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
        private static ExcelErrorValue CreateError(eErrorType type) { return (ExcelErrorValue)CreateErrorMethod.Invoke(null, new object[] { type }); }

        internal static string ErrorText(ValueError error)
        {
            switch (error)
            {
                case ValueError.Null: return "#NULL!";
                case ValueError.Div0: return "#DIV/0!";
                case ValueError.Ref: return "#REF!";
                case ValueError.Name: return "#NAME?";
                case ValueError.Num: return "#NUM!";
                case ValueError.NA: return "#N/A";
                case ValueError.GettingData: return "#GETTING_DATA";
                default: return "#VALUE!";
            }
        }
    }

    public class IWorksheets : IEnumerable<IWorksheet>
    {
        private readonly IWorkbook m_book;
        internal IWorksheets(IWorkbook book) { m_book = book; }

        private List<IWorksheet> All { get { return m_book.Package.Workbook.Worksheets.Select(m_book.Wrap).ToList(); } }

        public int Count { get { return m_book.Package.Workbook.Worksheets.Count; } }
        public IWorksheet this[int index] { get { var all = All; return index >= 0 && index < all.Count ? all[index] : null; } }
        public IWorksheet this[string name] { get { return All.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); } }
        public bool Contains(string name) { return this[name] != null; }
        public bool Contains(IWorksheet worksheet) { return All.Contains(worksheet); }

        public IWorksheet Add()
        {
            int i = Count + 1;
            while (Contains("Sheet" + i)) i++;
            return Add("Sheet" + i);
        }

        internal IWorksheet Add(string name) { return m_book.Wrap(m_book.Package.Workbook.Worksheets.Add(name)); }

        internal IWorksheet Active
        {
            get
            {
                var all = All;
                if (all.Count == 0) return null;
                var chosen = all.FirstOrDefault(s => s.Ws.View.TabSelected);
                return chosen ?? all[0];
            }
        }

        public IEnumerator<IWorksheet> GetEnumerator() { return All.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public interface ISheet
    {
        string Name { get; set; }
        int Index { get; }
        IWorkbook Workbook { get; }
        IWorkbookSet WorkbookSet { get; }
        void Select();
        object EvaluateValue(string formula);
        IRange EvaluateRange(string reference);
    }

    public class IWorksheet : ISheet, Advanced.Cells.IValues
    {
        internal readonly ExcelWorksheet Ws;
        internal IWorksheet(IWorkbook book, ExcelWorksheet ws)
        {
            Workbook = book;
            Ws = ws;
            Shapes = new Shapes.IShapes(this);
            WindowInfo = new IWorksheetWindowInfo(this);
        }

        public IWorkbook Workbook { get; }
        public IWorkbookSet WorkbookSet { get { return Workbook.WorkbookSet; } }
        public string Name { get { return Ws.Name; } set { Ws.Name = value; } }
        public int Index { get { return Workbook.Worksheets.ToList().IndexOf(this); } }
        public Shapes.IShapes Shapes { get; }
        public IWorksheetWindowInfo WindowInfo { get; }
        public IRange Cells { get { return new IRange(this, 0, 0, IRange.MaxRow, IRange.MaxColumn); } }
        public IRange Range { get { return Cells; } }
        public INames Names { get { return Workbook.Names; } }
        public SheetVisibility Visible
        {
            get { return Ws.Hidden == eWorkSheetHidden.Visible ? SheetVisibility.Visible : SheetVisibility.Hidden; }
            set { Ws.Hidden = value == SheetVisibility.Visible ? eWorkSheetHidden.Visible : eWorkSheetHidden.Hidden; }
        }

        public double StandardWidth { get { return Ws.DefaultColWidth; } }
        public double StandardHeight { get { return Ws.DefaultRowHeight; } }

        /// <summary>The cells that hold something (A1 if the sheet is empty).</summary>
        public IRange UsedRange
        {
            get
            {
                var dim = Ws.Dimension;
                if (dim == null) return new IRange(this, 0, 0, 0, 0);
                return new IRange(this, dim.Start.Row - 1, dim.Start.Column - 1, dim.End.Row - 1, dim.End.Column - 1);
            }
        }

        public void Select() { foreach (var s in Workbook.Package.Workbook.Worksheets) s.View.TabSelected = s == Ws; }
        public void Activate() { Select(); }

        public void Delete() { Workbook.Package.Workbook.Worksheets.Delete(Ws); }

        /// <summary>Evaluates a formula in the context of this sheet.</summary>
        public object EvaluateValue(string formula)
        {
            Workbook.RegisterFunctions();
            object result;
            try { result = Ws.Calculate(Workbook.ToEngineFormula(formula, -1, -1)); }
            catch (Exception) { return ValueError.Value; }
            if (result is ExcelDataProvider.IRangeInfo)
            {
                var info = (ExcelDataProvider.IRangeInfo)result;
                result = info.GetValue(info.Address.Start.Row, info.Address.Start.Column);
            }
            return IWorkbook.FromEngineValue(result);
        }

        public IRange GetRange(string reference) { return EvaluateRange(reference); }

        /// <summary>The range an address or defined name stands for, or null.</summary>
        public IRange EvaluateRange(string reference)
        {
            if (string.IsNullOrEmpty(reference)) return null;
            string text = reference.Trim().TrimStart('=');
            var name = Workbook.Names[text];
            if (name != null) text = name.RefersTo.TrimStart('=');
            IWorksheet sheet = this;
            int bang = text.LastIndexOf('!');
            if (bang > 0)
            {
                sheet = Workbook.Worksheets[text.Substring(0, bang).Trim('\'')];
                text = text.Substring(bang + 1);
                if (sheet == null) return null;
            }
            text = text.Replace("$", "");
            if (!ExcelCellBase.IsValidAddress(text) && !Regex.IsMatch(text, "^[A-Za-z]{1,3}[0-9]+$")) return null;
            try
            {
                var a = new ExcelAddressBase(text);
                return new IRange(sheet, a.Start.Row - 1, a.Start.Column - 1, a.End.Row - 1, a.End.Column - 1);
            }
            catch (Exception) { return null; }
        }

        // ---- Advanced.Cells.IValues: fast value access by 0-based row and column ----
        void Advanced.Cells.IValues.SetText(int row, int column, string text) { Ws.Cells[row + 1, column + 1].Value = text; }
        void Advanced.Cells.IValues.SetNumber(int row, int column, double number) { Ws.Cells[row + 1, column + 1].Value = number; }
        void Advanced.Cells.IValues.SetLogical(int row, int column, bool logical) { Ws.Cells[row + 1, column + 1].Value = logical; }
        void Advanced.Cells.IValues.SetError(int row, int column, ValueError error) { Ws.Cells[row + 1, column + 1].Value = IWorkbook.ToEngineError(error); }
        void Advanced.Cells.IValues.SetFormula(int row, int column, string formula)
        {
            string text = Workbook.ToEngineFormula(formula, row, column);
            CheckFormula(text);
            Ws.Cells[row + 1, column + 1].Formula = text;
        }

        /// <summary>Rejects formula text the engine cannot parse, as a formula entry does.</summary>
        internal void CheckFormula(string text)
        {
            int depth = 0;
            bool quoted = false;
            foreach (char ch in text)
            {
                if (ch == '"') quoted = !quoted;
                else if (!quoted && ch == '(') depth++;
                else if (!quoted && ch == ')' && --depth < 0) break;
            }
            if (quoted || depth != 0) throw new ArgumentException("Invalid formula: " + text);
        }
    }

    public enum SheetVisibility { Visible, Hidden, VeryHidden }

    // ---- defined names ----

    public class IName
    {
        private readonly INames m_names;
        internal readonly string Key;
        internal IName(INames names, string key) { m_names = names; Key = key; }

        public string Name { get { return Key; } }
        public string RefersTo { get { return m_names.RefersToOf(Key); } }
        public bool Visible { get { return m_names.IsVisible(Key); } set { m_names.SetVisible(Key, value); } }
        public IRange RefersToRange { get { return m_names.Book.Worksheets[0].EvaluateRange(Key); } }
        public void Delete() { m_names.Remove(Key); }
    }

    /// <summary>A name whose R1C1 reference is relative (to A1): resolved per cell when a formula is entered.</summary>
    internal class RelativeName
    {
        public string RefersTo;
        public bool RowAbsolute, ColumnAbsolute;
        public int Row, Column;
        public bool Visible = true;

        public string AddressAt(int row, int col)
        {
            int r = RowAbsolute ? Row : row + Row;
            int c = ColumnAbsolute ? Column : col + Column;
            return (ColumnAbsolute ? "$" : "") + ExcelCellBase.GetAddressCol(c + 1) + (RowAbsolute ? "$" : "") + (r + 1);
        }
    }

    public class INames : IEnumerable<IName>
    {
        internal readonly IWorkbook Book;
        internal readonly Dictionary<string, RelativeName> Relative = new Dictionary<string, RelativeName>(StringComparer.OrdinalIgnoreCase);
        private static readonly Regex R1C1 = new Regex(@"^R(\[-?\d+\]|\d+)?C(\[-?\d+\]|\d+)?$", RegexOptions.IgnoreCase);
        internal INames(IWorkbook book) { Book = book; }

        private ExcelNamedRangeCollection Engine { get { return Book.Package.Workbook.Names; } }

        private List<string> Keys { get { return Engine.Select(n => n.Name).Concat(Relative.Keys).ToList(); } }

        public int Count { get { return Keys.Count; } }
        public IName this[int index] { get { var k = Keys; return index >= 0 && index < k.Count ? new IName(this, k[index]) : null; } }
        public IName this[string name] { get { var k = Keys.FirstOrDefault(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)); return k == null ? null : new IName(this, k); } }

        public IName Add(string name, string refersTo)
        {
            Remove(name);
            string text = (refersTo ?? "").Trim().TrimStart('=');
            var m = R1C1.Match(text);
            if (m.Success)
            {
                var rel = new RelativeName { RefersTo = "=" + text };
                ParsePart(m.Groups[1].Value, out rel.RowAbsolute, out rel.Row);
                ParsePart(m.Groups[2].Value, out rel.ColumnAbsolute, out rel.Column);
                if (rel.RowAbsolute && rel.ColumnAbsolute)
                    Engine.Add(name, Book.Worksheets[0].Ws.Cells[rel.Row + 1, rel.Column + 1]);
                else
                    Relative[name] = rel;
                return new IName(this, name);
            }
            var range = Regex.IsMatch(text, @"^('[^']+'|[^!""]+)![$A-Za-z0-9:]+$") ? Book.Worksheets[0].EvaluateRange(text) : null;
            if (range != null)
                Engine.Add(name, range.Engine);
            else
                Engine.AddFormula(name, text);
            return new IName(this, name);
        }

        private static void ParsePart(string part, out bool absolute, out int value)
        {
            absolute = part.Length > 0 && !part.StartsWith("[");
            if (part.Length == 0) value = 0;
            else if (absolute) value = int.Parse(part) - 1;
            else value = int.Parse(part.Trim('[', ']'));
        }

        internal string RefersToOf(string key)
        {
            RelativeName rel;
            if (Relative.TryGetValue(key, out rel)) return rel.RefersTo;
            var n = Engine[key];
            // the text of a formula or value name is internal to EPPlus
            var formula = typeof(ExcelNamedRange).GetProperty("NameFormula", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(n) as string;
            var value = typeof(ExcelNamedRange).GetProperty("NameValue", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(n);
            if (!string.IsNullOrEmpty(formula)) return "=" + formula;
            // a name read from a file as text in quotes (EPPlus keeps it without its outer quotes): as written
            if (value is string) return "=\"" + value + "\"";
            if (value != null) return "=" + Convert.ToString(value, CultureInfo.InvariantCulture);
            return "=" + n.FullAddressAbsolute;
        }

        internal bool IsVisible(string key)
        {
            RelativeName rel;
            if (Relative.TryGetValue(key, out rel)) return rel.Visible;
            return !Engine[key].IsNameHidden;
        }

        internal void SetVisible(string key, bool visible)
        {
            RelativeName rel;
            if (Relative.TryGetValue(key, out rel)) rel.Visible = visible;
            else Engine[key].IsNameHidden = !visible;
        }

        internal void Remove(string key)
        {
            Relative.Remove(key);
            var existing = Engine.FirstOrDefault(n => string.Equals(n.Name, key, StringComparison.OrdinalIgnoreCase));
            if (existing != null) Engine.Remove(existing.Name);
        }

        public IEnumerator<IName> GetEnumerator() { return Keys.Select(k => new IName(this, k)).ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The workbook's 56-entry colour palette (Excel's default palette).</summary>
    public class IColors
    {
        private static readonly int[] Default =
        {
            0x000000, 0xFFFFFF, 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0xFF00FF, 0x00FFFF,
            0x800000, 0x008000, 0x000080, 0x808000, 0x800080, 0x008080, 0xC0C0C0, 0x808080,
            0x9999FF, 0x993366, 0xFFFFCC, 0xCCFFFF, 0x660066, 0xFF8080, 0x0066CC, 0xCCCCFF,
            0x000080, 0xFF00FF, 0xFFFF00, 0x00FFFF, 0x800080, 0x800000, 0x008080, 0x0000FF,
            0x00CCFF, 0xCCFFFF, 0xCCFFCC, 0xFFFF99, 0x99CCFF, 0xFF99CC, 0xCC99FF, 0xFFCC99,
            0x3366FF, 0x33CCCC, 0x99CC00, 0xFFCC00, 0xFF9900, 0xFF6600, 0x666699, 0x969696,
            0x003366, 0x339966, 0x003300, 0x333300, 0x993300, 0x993366, 0x333399, 0x333333
        };
        private readonly Drawing.Color[] m_colors = Default.Select(c => Drawing.Color.FromArgb(c >> 16, (c >> 8) & 0xFF, c & 0xFF)).ToArray();

        public int Count { get { return m_colors.Length; } }
        public Drawing.Color this[int index] { get { return m_colors[index]; } set { m_colors[index] = value; } }
    }

    public class IWorkbookWindowInfo
    {
        public bool DisplayWorkbookTabs { get; set; } = true;
        public bool DisplayHorizontalScrollBar { get; set; } = true;
        public bool DisplayVerticalScrollBar { get; set; } = true;
    }
}
