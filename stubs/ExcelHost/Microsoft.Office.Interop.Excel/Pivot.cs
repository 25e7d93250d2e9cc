// Stand-in for the Excel object model (Microsoft.Office.Interop.Excel): workbook connections (OLE DB cube
// connections, .odc files) and OLAP PivotCaches/PivotTables as far as they are used as report filters: cube
// fields put on the page axis and their current page member. The stand-in queries no cube: a page field shows
// its current member's name in the page area.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    public class OLEDBConnection
    {
        internal OLEDBConnection(WorkbookConnection c) { owner = c; }
        readonly WorkbookConnection owner;
        public object Connection { get; set; } = "";
        public object CommandText { get; set; } = "";
        public object CommandType { get; set; }
        public bool OLAP { get; set; }
        public bool BackgroundQuery { get; set; }
        public bool MaintainConnection { get; set; } = true;

        public void SaveAsODC(string ODCFileName) { SaveAsODC(ODCFileName, null, null); }

        /// <summary>Writes the connection as an Office data connection file.</summary>
        public void SaveAsODC(string ODCFileName, object Description, object Keywords)
        {
            File.WriteAllText(ODCFileName, OdcFile.Write(owner.Name, Convert.ToString(Connection), Convert.ToString(CommandText), Opt.Missing(Description) ? owner.Description : Convert.ToString(Description)));
        }

        /// <summary>
        /// Does nothing in this stub, whereas Excel's Refresh reloads the data from the source
        /// through this connection.
        /// </summary>
        public void Refresh() { }
    }

    public class WorkbookConnection
    {
        readonly Workbook wb;
        internal WorkbookConnection(Workbook w, string name) { wb = w; Name = name; OLEDBConnection = new OLEDBConnection(this); }
        public string Name { get; set; }
        public string Description { get; set; } = "";
        public XlConnectionType Type { get; internal set; } = XlConnectionType.xlConnectionTypeOLEDB;
        public OLEDBConnection OLEDBConnection { get; }
        public bool Enabled { get; set; }
        public object Parent { get { return wb; } }
        public void Delete() { wb.ConnectionList.Remove(this); }
        /// <summary>
        /// A no-op here, unlike Excel, where refreshing a workbook connection re-reads its source.
        /// </summary>
        public void Refresh() { }
    }

    /// <summary>Workbook.Connections (reached late-bound by the add-ins).</summary>
    public class Connections : IEnumerable
    {
        readonly Workbook wb;
        internal Connections(Workbook w) { wb = w; }
        public int Count { get { return wb.ConnectionList.Count; } }

        public WorkbookConnection Item(object Index)
        {
            WorkbookConnection c = Index is string
                ? wb.ConnectionList.FirstOrDefault(x => string.Equals(x.Name, (string)Index, StringComparison.OrdinalIgnoreCase))
                : wb.ConnectionList.ElementAtOrDefault(Convert.ToInt32(Index) - 1);
            if (c == null) throw new COMException("No workbook connection " + Index);
            return c;
        }

        [System.Runtime.CompilerServices.IndexerName("_Default")]

        public WorkbookConnection this[object Index] { get { return Item(Index); } }

        /// <summary>Adds an OLE DB connection: Connection is "OLEDB;Provider=..." and CommandText the cube name.</summary>
        public WorkbookConnection Add(string Name, string Description, object ConnectionString, object CommandText, object lCmdtype = null)
        {
            string name = Name;
            int n = 1;
            while (wb.ConnectionList.Any(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase))) name = Name + " (" + (++n) + ")";
            WorkbookConnection c = new WorkbookConnection(wb, name) { Description = Description ?? "" };
            string cs = Convert.ToString(ConnectionString);
            c.OLEDBConnection.Connection = cs;
            c.OLEDBConnection.CommandText = Convert.ToString(CommandText);
            c.OLEDBConnection.CommandType = lCmdtype;
            c.OLEDBConnection.OLAP = Regex.IsMatch(cs ?? "", "Provider=MSOLAP", RegexOptions.IgnoreCase);
            wb.ConnectionList.Add(c);
            return c;
        }

        public WorkbookConnection AddFromFile(string Filename)
        {
            string name, cs, cmd, desc;
            OdcFile.Read(File.ReadAllText(Filename), out name, out cs, out cmd, out desc);
            return Add(string.IsNullOrEmpty(name) ? Path.GetFileNameWithoutExtension(Filename) : name, desc, cs, cmd, 1);
        }

        public IEnumerator GetEnumerator() { return wb.ConnectionList.ToList().GetEnumerator(); }
    }

    /// <summary>The parts of an .odc file that a connection keeps.</summary>
    internal static class OdcFile
    {
        public static string Write(string name, string connection, string command, string description)
        {
            string E(string s) { return System.Security.SecurityElement.Escape(s ?? ""); }
            return "<html><head><meta http-equiv=Content-Type content=\"text/x-ms-odc; charset=utf-8\"><meta name=ProgId content=ODC.Cube>" +
                   "<title>" + E(name) + "</title><xml id=docprops><o:DocumentProperties xmlns:o=\"urn:schemas-microsoft-com:office:office\"><o:Description>" + E(description) + "</o:Description><o:Name>" + E(name) + "</o:Name></o:DocumentProperties></xml>" +
                   "<xml id=msodc><odc:OfficeDataConnection xmlns:odc=\"urn:schemas-microsoft-com:office:odc\"><odc:Connection odc:Type=\"OLEDB\">" +
                   "<odc:ConnectionString>" + E(connection) + "</odc:ConnectionString><odc:CommandType>Cube</odc:CommandType><odc:CommandText>" + E(command) + "</odc:CommandText>" +
                   "</odc:Connection></odc:OfficeDataConnection></xml></head></html>";
        }

        public static void Read(string text, out string name, out string connection, out string command, out string description)
        {
            string Get(string tag) { Match m = Regex.Match(text, "<" + tag + ">(.*?)</" + tag + ">", RegexOptions.Singleline); return m.Success ? System.Net.WebUtility.HtmlDecode(m.Groups[1].Value) : ""; }
            name = Get("o:Name"); connection = Get("odc:ConnectionString"); command = Get("odc:CommandText"); description = Get("o:Description");
            if (!connection.StartsWith("OLEDB;", StringComparison.OrdinalIgnoreCase)) connection = "OLEDB;" + connection;
        }
    }

    public class PivotCache
    {
        readonly Workbook wb;
        internal PivotCache(Workbook w, XlPivotTableSourceType type, object source) { wb = w; SourceType = type; SourceData = source; }
        public XlPivotTableSourceType SourceType { get; }
        public object SourceData { get; }
        public WorkbookConnection WorkbookConnection { get { return SourceData as WorkbookConnection; } }
        public object CommandText { get { return WorkbookConnection != null ? WorkbookConnection.OLEDBConnection.CommandText : ""; } }
        public object Connection { get { return WorkbookConnection != null ? WorkbookConnection.OLEDBConnection.Connection : ""; } }
        public bool OLAP { get { return WorkbookConnection != null && WorkbookConnection.OLEDBConnection.OLAP; } }
        public int Index { get { return wb.CacheList.IndexOf(this) + 1; } }
        /// <summary>
        /// Only redraws the page area of the tables built on this cache and queries nothing,
        /// whereas Excel's PivotCache.Refresh reads the source data again.
        /// </summary>
        public void Refresh() { foreach (Worksheet ws in wb.SheetList) foreach (PivotTable pt in ws.PivotTableList) if (pt.Cache == this) pt.Render(); }

        public PivotTable CreatePivotTable(object TableDestination, object TableName = null, object ReadData = null, object DefaultVersion = null)
        {
            Range dest = TableDestination as Range ?? wb.Application.ResolveReference(Convert.ToString(TableDestination), wb.ActiveSheetObj);
            if (dest == null) throw new COMException("Invalid TableDestination");
            int n = dest.Sheet.PivotTableList.Count + 1;
            string name = Opt.Missing(TableName) ? "PivotTable" + n : Convert.ToString(TableName);
            PivotTable pt = new PivotTable(this, dest.Sheet, dest.Row, dest.Column, name);
            dest.Sheet.PivotTableList.Add(pt);
            return pt;
        }
    }

    public class PivotCaches : IEnumerable
    {
        readonly Workbook wb;
        internal PivotCaches(Workbook w) { wb = w; }
        public int Count { get { return wb.CacheList.Count; } }
        public PivotCache Item(object Index) { return wb.CacheList[Convert.ToInt32(Index) - 1]; }

        /// <summary>A cache on a workbook connection (xlExternal) or on a range (xlDatabase).</summary>
        public PivotCache Create(XlPivotTableSourceType SourceType, object SourceData) { return Create(SourceType, SourceData, null); }

        public PivotCache Create(XlPivotTableSourceType SourceType, object SourceData, object Version)
        {
            if (SourceType == XlPivotTableSourceType.xlExternal && !(SourceData is WorkbookConnection))
                throw new COMException("Create method of PivotCaches class failed: no workbook connection");
            PivotCache pc = new PivotCache(wb, SourceType, SourceData);
            wb.CacheList.Add(pc);
            return pc;
        }

        public PivotCache Add(XlPivotTableSourceType SourceType, object SourceData = null) { return Create(SourceType, SourceData, null); }
        public IEnumerator GetEnumerator() { return wb.CacheList.ToList().GetEnumerator(); }
    }

    public class PivotTable
    {
        internal readonly PivotCache Cache;
        internal readonly Worksheet Sheet;
        internal int Row, Col;
        internal readonly List<CubeField> Fields = new List<CubeField>();

        internal PivotTable(PivotCache cache, Worksheet ws, int row, int col, string name)
        {
            Cache = cache; Sheet = ws; Row = row; Col = col; Name = name;
        }

        public string Name { get; set; }
        public object Parent { get { return Sheet; } }
        public bool HasAutoFormat { get; set; } = true;
        public bool PreserveFormatting { get; set; }
        public int PageFieldOrder { get; set; } = 2;
        public bool ViewCalculatedMembers { get; set; }
        public bool ManualUpdate { get; set; }
        public CubeFields CubeFields { get { return new CubeFields(this); } }
        public PivotCache PivotCache() { return Cache; }

        IEnumerable<CubeField> PageFields { get { return Fields.Where(f => f.Orientation == XlPivotFieldOrientation.xlPageField).OrderBy(f => f.Position); } }

        /// <summary>The page area: one row per page field, its caption left of its current member.</summary>
        public Range PageRange
        {
            get
            {
                int count = PageFields.Count();
                return count == 0 ? null : new Range(Sheet, new CellRect(Row - count - 1, Col, Row - 2, Col + 1));
            }
        }

        /// <summary>PageRangeCells[field position, 1|2]: the caption or the member cell of a page field.</summary>
        public Range PageRangeCells { get { return PageRange; } }

        /// <summary>
        /// A single cell at the table's anchor in this stub; in Excel TableRange1 spans the whole
        /// table body, without the page area.
        /// </summary>
        public Range TableRange1 { get { return new Range(Sheet, new CellRect(Row, Col, Row, Col)); } }
        public Range TableRange2 { get { return PageRange == null ? TableRange1 : new Range(Sheet, new CellRect(PageRange.Row, Col, Row, Col + 1)); } }

        /// <summary>All fields (Index missing) or one by index or name.</summary>
        public dynamic PivotFields(object Index = null)
        {
            PivotFields all = new PivotFields(Fields.SelectMany(f => f.Fields).ToList());
            return Opt.Missing(Index) ? all : (object)all.Item(Index);
        }

        public void RefreshTable() { Render(); }
        public void Update() { Render(); }

        internal void Render()
        {
            int i = 0;
            int count = PageFields.Count();
            foreach (CubeField f in PageFields)
            {
                int r = Row - count - 1 + i++;
                if (r < 1) continue;
                Sheet.SetCellValue(r, Col, "'" + f.Caption, false);
                PivotField pf = f.Fields.FirstOrDefault();
                string member = pf == null || string.IsNullOrEmpty(pf.CurrentPageName) ? "All" : pf.CurrentPageName;
                Match m = Regex.Match(member, @"\[([^\]]*)\]$");
                Sheet.SetCellValue(r, Col + 1, "'" + (m.Success ? m.Groups[1].Value : member), false);
            }
        }

        public void Delete() { Sheet.PivotTableList.Remove(this); }
    }

    public class PivotTables : IEnumerable
    {
        readonly Worksheet sheet;
        internal PivotTables(Worksheet ws) { sheet = ws; }
        public int Count { get { return sheet.PivotTableList.Count; } }

        public PivotTable Item(object Index)
        {
            PivotTable p = Index is string ? sheet.PivotTableList.FirstOrDefault(x => x.Name == (string)Index)
                : sheet.PivotTableList.ElementAtOrDefault(Convert.ToInt32(Index) - 1);
            if (p == null) throw new COMException("Unable to get the PivotTables property: " + Index);
            return p;
        }

        public IEnumerator GetEnumerator() { return sheet.PivotTableList.ToList().GetEnumerator(); }
    }

    /// <summary>An OLAP hierarchy of the cube ("[Dim].[Hierarchy]").</summary>
    public class CubeField
    {
        internal readonly PivotTable Table;
        internal readonly List<PivotField> Fields = new List<PivotField>();
        XlPivotFieldOrientation orientation = XlPivotFieldOrientation.xlHidden;

        internal CubeField(PivotTable t, string uniqueName)
        {
            Table = t; Name = uniqueName;
            Match m = Regex.Match(uniqueName, @"\[([^\]]*)\]$");
            Caption = m.Success ? m.Groups[1].Value : uniqueName;
            Fields.Add(new PivotField(this, uniqueName + ".[" + Caption + "]"));
        }

        public string Name { get; }
        public string Caption { get; set; }
        public string Value { get { return Caption; } }
        public int Position { get; set; }
        public bool EnableMultiplePageItems { get; set; }
        public PivotFields PivotFields { get { return new PivotFields(Fields); } }
        public string CurrentPageName { get { return Fields[0].CurrentPageName; } set { Fields[0].CurrentPageName = value; } }

        public XlPivotFieldOrientation Orientation
        {
            get { return orientation; }
            set
            {
                if (value == XlPivotFieldOrientation.xlPageField && orientation != value)
                    Position = Table.Fields.Count(f => f.Orientation == XlPivotFieldOrientation.xlPageField) + 1;
                orientation = value;
                Table.Render();
            }
        }
    }

    public class CubeFields : IEnumerable
    {
        readonly PivotTable table;
        internal CubeFields(PivotTable t) { table = t; }
        public int Count { get { return table.Fields.Count; } }

        /// <summary>By index, or by the hierarchy's unique name (the field is taken from the cube on first use).</summary>
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public CubeField this[object Index]
        {
            get
            {
                if (Index is string)
                {
                    CubeField f = table.Fields.FirstOrDefault(x => x.Name == (string)Index);
                    // Any unique name yields a new field here, even one the cube does not have,
                    // while Excel raises an error for a hierarchy that is not in the cube.
                    if (f == null) { f = new CubeField(table, (string)Index); table.Fields.Add(f); }
                    return f;
                }
                return table.Fields[Convert.ToInt32(Index) - 1];
            }
        }

        public CubeField get_Item(object Index) { return this[Index]; }
        public IEnumerator GetEnumerator() { return table.Fields.ToList().GetEnumerator(); }
    }

    public class PivotField
    {
        internal PivotField(CubeField cf, string sourceName) { CubeField = cf; SourceName = sourceName; Name = sourceName; }
        public CubeField CubeField { get; }
        public string SourceName { get; }
        public string Name { get; set; }
        public string Caption { get { return CubeField.Caption; } set { CubeField.Caption = value; } }
        public object Value { get { return Name; } }
        public XlPivotFieldOrientation Orientation { get { return CubeField.Orientation; } set { CubeField.Orientation = value; } }
        public object Position { get { return CubeField.Position; } }
        string current = "";
        /// <summary>
        /// Any string is taken and the table is redrawn at once, even while ManualUpdate is true;
        /// Excel rejects a member that the hierarchy lacks and defers the update under
        /// ManualUpdate.
        /// </summary>
        public string CurrentPageName { get { return current; } set { current = value ?? ""; CubeField.Table.Render(); } }
    }

    public class PivotFields : IEnumerable
    {
        readonly List<PivotField> list;
        internal PivotFields(List<PivotField> l) { list = l; }
        public int Count { get { return list.Count; } }

        public object Item(object Index)
        {
            PivotField p = Index is string ? list.FirstOrDefault(x => x.Name == (string)Index || x.SourceName == (string)Index)
                : list.ElementAtOrDefault(Convert.ToInt32(Index) - 1);
            if (p == null) throw new COMException("Unable to get the PivotFields property: " + Index);
            return p;
        }

        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }
}
