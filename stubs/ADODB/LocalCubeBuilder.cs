// Stand-in for the OLAP provider's local-cube creation: parses the CREATE CUBE and INSERT INTO
// statements of the connection string, reads the rows of the text table that SOURCE_DSN's folder
// holds (described by its Schema.ini), and writes the cube with its fact rows as a .cub file of
// the stand-in local-cube engine (Microsoft.AnalysisServices.AdomdClient stand-in).
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.AnalysisServices.AdomdClient;

namespace ADODB
{
    /// <summary>
    /// Builds a local cube file in steps whose order matters. ParseCreateCube turns the CREATE CUBE
    /// text into a LocalCubeDefinition. Insert then reads the source table, records which table
    /// column feeds each measure, level, key, parent or member property, and copies every fact row.
    /// Only after both steps pass their checks does Build create the target folder and save. Every
    /// rejection throws a COMException before Save is reached, so no .cub file is written for a
    /// statement this code refuses.
    /// </summary>
    internal static class LocalCubeBuilder
    {
        static COMException Fail(string message) { return new COMException(message, unchecked((int)0x80004005)); }

        public static void Build(string connectionString)
        {
            Dictionary<string, string> parts = SplitConnectionString(connectionString);
            string location = Value(parts, "LOCATION");
            string source = Value(parts, "SOURCE_DSN");
            string create = Value(parts, "CREATECUBE");
            string insert = Value(parts, "INSERTINTO");
            if (location == null) throw Fail("The connection string has no LOCATION for the local cube file.");
            if (create == null || insert == null) throw Fail("The connection string must carry CREATECUBE and INSERTINTO to build a local cube.");
            if (source == null) throw Fail("The connection string has no SOURCE_DSN for the cube data.");

            LocalCubeDefinition def = ParseCreateCube(create);
            Insert(def, insert, SourceFolder(source));
            string dir = Path.GetDirectoryName(Path.GetFullPath(location));
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            def.Save(location);
        }

        static string Value(Dictionary<string, string> parts, string key)
        {
            string v;
            return parts.TryGetValue(key, out v) ? v : null;
        }

        /// <summary>Splits KEY=VALUE pairs on semicolons that are outside quotes and brackets.</summary>
        static Dictionary<string, string> SplitConnectionString(string s)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var parts = new List<string>();
            var sb = new StringBuilder();
            char quote = '\0';
            bool bracket = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (quote != '\0')
                {
                    if (c == quote) { if (i + 1 < s.Length && s[i + 1] == quote) { sb.Append(c); i++; } else quote = '\0'; }
                }
                else if (bracket)
                {
                    if (c == ']') { if (i + 1 < s.Length && s[i + 1] == ']') { sb.Append(c); i++; } else bracket = false; }
                }
                else if (c == '\'' || c == '"') quote = c;
                else if (c == '[') bracket = true;
                else if (c == ';') { parts.Add(sb.ToString()); sb.Length = 0; continue; }
                sb.Append(c);
            }
            parts.Add(sb.ToString());
            foreach (string p in parts)
            {
                int eq = p.IndexOf('=');
                if (eq <= 0) continue;
                result[p.Substring(0, eq).Trim()] = p.Substring(eq + 1).Trim();
            }
            return result;
        }

        static string SourceFolder(string sourceDsn)
        {
            string s = sourceDsn.Trim();
            if (s.Length > 1 && s[0] == '"' && s[s.Length - 1] == '"') s = s.Substring(1, s.Length - 2).Replace("\"\"", "\"");
            var b = new DbConnectionStringBuilder();
            try { b.ConnectionString = s; }
            catch (ArgumentException) { throw Fail("The SOURCE_DSN '" + s + "' is not a valid connection string."); }
            object folder;
            if (!b.TryGetValue("Data Source", out folder) || !Directory.Exists(folder.ToString()))
                throw Fail("The SOURCE_DSN must name the folder of the text table as its Data Source.");
            return folder.ToString();
        }

        #region CREATE CUBE
        class Scanner
        {
            readonly string m_s;
            public int Pos;
            public Scanner(string s) { m_s = s; }

            public void Ws() { while (Pos < m_s.Length && char.IsWhiteSpace(m_s[Pos])) Pos++; }
            public char Peek { get { Ws(); return Pos < m_s.Length ? m_s[Pos] : '\0'; } }
            public bool AtEnd { get { return Peek == '\0'; } }

            public string Word()
            {
                Ws();
                int start = Pos;
                while (Pos < m_s.Length && (char.IsLetterOrDigit(m_s[Pos]) || m_s[Pos] == '_')) Pos++;
                if (Pos == start) throw Fail("Syntax error near '" + Rest() + "'.");
                return m_s.Substring(start, Pos - start);
            }

            public bool TryWord(string w)
            {
                Ws();
                int save = Pos;
                if (char.IsLetter(Peek))
                {
                    string x = Word();
                    if (string.Equals(x, w, StringComparison.OrdinalIgnoreCase)) return true;
                }
                Pos = save;
                return false;
            }

            public string Bracket()
            {
                Ws();
                if (Peek != '[') throw Fail("Expected a [name] near '" + Rest() + "'.");
                Pos++;
                var sb = new StringBuilder();
                while (true)
                {
                    if (Pos >= m_s.Length) throw Fail("Missing ] in the statement.");
                    if (m_s[Pos] == ']') { if (Pos + 1 < m_s.Length && m_s[Pos + 1] == ']') { sb.Append(']'); Pos += 2; continue; } Pos++; break; }
                    sb.Append(m_s[Pos++]);
                }
                return sb.ToString();
            }

            public string Quoted()
            {
                Ws();
                char q = m_s[Pos++];
                var sb = new StringBuilder();
                while (true)
                {
                    if (Pos >= m_s.Length) throw Fail("Missing closing quote in the statement.");
                    if (m_s[Pos] == q) { if (Pos + 1 < m_s.Length && m_s[Pos + 1] == q) { sb.Append(q); Pos += 2; continue; } Pos++; break; }
                    sb.Append(m_s[Pos++]);
                }
                return sb.ToString();
            }

            /// <summary>The text between balanced parentheses (quotes and brackets respected).</summary>
            public string Paren()
            {
                Expect('(');
                int start = Pos, depth = 1;
                char quote = '\0';
                bool bracket = false;
                while (Pos < m_s.Length)
                {
                    char c = m_s[Pos];
                    if (quote != '\0') { if (c == quote) { if (Pos + 1 < m_s.Length && m_s[Pos + 1] == quote) Pos++; else quote = '\0'; } }
                    else if (bracket) { if (c == ']') { if (Pos + 1 < m_s.Length && m_s[Pos + 1] == ']') Pos++; else bracket = false; } }
                    else if (c == '\'' || c == '"') quote = c;
                    else if (c == '[') bracket = true;
                    else if (c == '(') depth++;
                    else if (c == ')' && --depth == 0) { Pos++; return m_s.Substring(start, Pos - 1 - start); }
                    Pos++;
                }
                throw Fail("Missing ) in the statement.");
            }

            public void Expect(char c)
            {
                if (Peek != c) throw Fail("Expected '" + c + "' near '" + Rest() + "'.");
                Pos++;
            }

            public string Rest() { return m_s.Substring(Pos, Math.Min(40, m_s.Length - Pos)); }
        }

        static LocalCubeDefinition ParseCreateCube(string text)
        {
            var sc = new Scanner(text);
            if (!sc.TryWord("CREATE") || !sc.TryWord("CUBE")) throw Fail("CREATECUBE must hold a CREATE CUBE statement.");
            var def = new LocalCubeDefinition { Name = sc.Bracket() };
            sc.Expect('(');
            DimensionDef dim = null;
            HierarchyDef hier = null;
            LevelDef level = null;
            while (true)
            {
                string kind = sc.Word().ToUpperInvariant();
                switch (kind)
                {
                    case "DIMENSION":
                        dim = new DimensionDef { Name = sc.Bracket(), Type = "" };
                        hier = null; level = null;
                        while (sc.Peek != ',' && sc.Peek != ')')
                        {
                            string w = sc.Word().ToUpperInvariant();
                            if (w == "TYPE") dim.Type = sc.Word().ToUpperInvariant();
                            else if (w == "DIMENSION_STRUCTURE") dim.ParentChild = sc.Word().ToUpperInvariant() == "PARENT_CHILD";
                            else if (w == "HIDDEN") dim.Hidden = true;
                            else if (w == "OPTIONS") sc.Paren();
                            else if (w == "MEMBERS_WITH_DATA_IF") sc.Word();
                            else throw Fail("Unknown DIMENSION option " + w + " near '" + sc.Rest() + "'.");
                        }
                        def.Dimensions.Add(dim);
                        break;
                    case "HIERARCHY":
                        if (dim == null) throw Fail("HIERARCHY outside a DIMENSION.");
                        hier = new HierarchyDef { Name = sc.Bracket() };
                        level = null;
                        while (sc.Peek != ',' && sc.Peek != ')')
                        {
                            string w = sc.Word().ToUpperInvariant();
                            if (w == "HIDDEN") hier.Hidden = true;
                            else throw Fail("Unknown HIERARCHY option " + w + ".");
                        }
                        dim.Hierarchies.Add(hier);
                        break;
                    case "LEVEL":
                        {
                            if (dim == null) throw Fail("LEVEL outside a DIMENSION.");
                            if (hier == null) { hier = new HierarchyDef(); dim.Hierarchies.Add(hier); }
                            string name = sc.Bracket();
                            var l = new LevelDef { Name = name, Type = "", SortBy = "" };
                            bool isAll = false;
                            while (sc.Peek != ',' && sc.Peek != ')')
                            {
                                // HIDE_MEMBER_IF, ROOT_MEMBER_IF and CUSTOM_ROLLUP_EXPRESSION are
                                // consumed and dropped here. So are the dimension's OPTIONS and
                                // MEMBERS_WITH_DATA_IF and a property's CAPTION. Ragged
                                // hierarchies, custom rollups and captions therefore come out as
                                // if unset, whereas the provider applies these options to the cube
                                // it builds.
                                string w = sc.Word().ToUpperInvariant();
                                if (w == "TYPE") { l.Type = sc.Word().ToUpperInvariant(); if (l.Type == "ALL") isAll = true; }
                                else if (w == "OPTIONS") l.SortBy = SortOption(sc.Paren());
                                else if (w == "HIDDEN") l.Hidden = true;
                                else if (w == "HIDE_MEMBER_IF" || w == "ROOT_MEMBER_IF") sc.Word();
                                else if (w == "CUSTOM_ROLLUP_EXPRESSION") sc.Quoted();
                                else throw Fail("Unknown LEVEL option " + w + ".");
                            }
                            if (isAll) hier.AllLevelName = name;
                            else { hier.Levels.Add(l); level = l; }
                            break;
                        }
                    case "PROPERTY":
                        {
                            if (level == null) throw Fail("PROPERTY outside a LEVEL.");
                            var p = new PropertyDef { Name = sc.Bracket(), Type = "REGULAR" };
                            while (sc.Peek != ',' && sc.Peek != ')')
                            {
                                string w = sc.Word().ToUpperInvariant();
                                if (w == "TYPE") p.Type = sc.Word().ToUpperInvariant();
                                else if (w == "HIDDEN") p.Hidden = true;
                                else if (w == "CAPTION") sc.Quoted();
                                else throw Fail("Unknown PROPERTY option " + w + ".");
                            }
                            if (dim.ParentChild) hier.Properties.Add(p); else level.Properties.Add(p);
                            break;
                        }
                    case "MEASURE":
                        {
                            var m = new MeasureDef { Name = sc.Bracket(), Function = "SUM", Format = "", DataType = "DBTYPE_R8" };
                            while (sc.Peek != ',' && sc.Peek != ')')
                            {
                                string w = sc.Word().ToUpperInvariant();
                                if (w == "FUNCTION") m.Function = sc.Word().ToUpperInvariant();
                                else if (w == "FORMAT") m.Format = sc.Quoted();
                                else if (w == "TYPE") m.DataType = sc.Word().ToUpperInvariant();
                                else if (w == "HIDDEN") m.Hidden = true;
                                else throw Fail("Unknown MEASURE option " + w + ".");
                            }
                            if (m.Function != "SUM" && m.Function != "COUNT" && m.Function != "MIN" && m.Function != "MAX")
                                throw Fail("The aggregate function " + m.Function + " of measure " + m.Name + " is not supported.");
                            def.Measures.Add(m);
                            dim = null; hier = null; level = null;
                            break;
                        }
                    case "COMMAND":
                        {
                            string command = sc.Paren().Trim();
                            try { Microsoft.AnalysisServices.AdomdClient.Mdx.Parser.ParseStatement(command); }
                            catch (Microsoft.AnalysisServices.AdomdClient.Mdx.MdxException ex) { throw Fail("Error in the cube command '" + command + "': " + ex.Message); }
                            def.Commands.Add(command);
                            break;
                        }
                    default:
                        throw Fail("Unexpected " + kind + " in CREATE CUBE.");
                }
                if (sc.Peek == ',') { sc.Pos++; continue; }
                sc.Expect(')');
                break;
            }
            foreach (DimensionDef d in def.Dimensions)
                foreach (HierarchyDef h in d.Hierarchies)
                    if (h.Levels.Count == 0) throw Fail("The dimension " + d.Name + " has no level.");
            return def;
        }

        static string SortOption(string options)
        {
            var sc = new Scanner(options);
            string sort = "";
            while (!sc.AtEnd)
            {
                if (sc.Peek == ',') { sc.Pos++; continue; }
                string w = sc.Word().ToUpperInvariant();
                if (w == "SORTBYPROPERTY") sort = "PROPERTY:" + sc.Bracket();
                else if (w == "SORTBYKEY") sort = "KEY";
                else if (w == "SORTBYNAME") sort = "NAME";
            }
            return sort;
        }
        #endregion

        #region INSERT INTO
        class Seg { public string Text; public bool Bracketed; }

        static List<List<Seg>> Chains(string text)
        {
            var result = new List<List<Seg>>();
            var sc = new Scanner(text);
            var cur = new List<Seg>();
            while (!sc.AtEnd)
            {
                char c = sc.Peek;
                if (c == ',') { sc.Pos++; result.Add(cur); cur = new List<Seg>(); }
                else if (c == '.') sc.Pos++;
                else if (c == '[') cur.Add(new Seg { Text = sc.Bracket(), Bracketed = true });
                else cur.Add(new Seg { Text = sc.Word() });
            }
            if (cur.Count > 0) result.Add(cur);
            return result;
        }

        static void Insert(LocalCubeDefinition def, string text, string folder)
        {
            var sc = new Scanner(text);
            if (!sc.TryWord("INSERT") || !sc.TryWord("INTO")) throw Fail("INSERTINTO must hold an INSERT INTO statement.");
            string cube = sc.Bracket();
            if (!string.Equals(cube, def.Name, StringComparison.OrdinalIgnoreCase)) throw Fail("INSERT INTO names the cube " + cube + ", but the cube created is " + def.Name + ".");
            List<List<Seg>> targets = Chains(sc.Paren());
            // Words between OPTIONS and SELECT are skipped without being checked or applied,
            // unlike the provider, which acts on the options of INSERT INTO.
            if (sc.TryWord("OPTIONS"))
                while (!sc.TryWord("SELECT")) { if (sc.AtEnd) throw Fail("INSERT INTO has no SELECT."); sc.Word(); }
            else if (!sc.TryWord("SELECT")) throw Fail("INSERT INTO has no SELECT.");
            string rest = text.Substring(sc.Pos);
            int from = IndexOfWord(rest, "FROM");
            if (from < 0) throw Fail("The SELECT of INSERT INTO has no FROM.");
            List<List<Seg>> sources = Chains(rest.Substring(0, from));
            var fromSc = new Scanner(rest.Substring(from + 4));
            // Only the first name after FROM is read. A WHERE clause, a join or anything else
            // after it is ignored, and every row of that one text file is loaded. The provider
            // instead runs the SELECT against the source, which filters and joins as written.
            string table = fromSc.Peek == '[' ? fromSc.Bracket() : fromSc.Word();
            if (sources.Count != targets.Count) throw Fail("INSERT INTO names " + targets.Count + " columns but the SELECT gives " + sources.Count + ".");

            TextTable facts = TextTable.Read(folder, table);
            var sourceIndex = new int[sources.Count];
            for (int i = 0; i < sources.Count; i++)
            {
                string col = sources[i][sources[i].Count - 1].Text;
                int k = facts.IndexOf(col);
                if (k < 0) throw Fail("The column " + col + " does not exist in the table " + table + ".");
                sourceIndex[i] = k;
                int stored = def.ColumnIndex(facts.Columns[k]);
                Map(def, targets[i], stored);
            }
            foreach (string[] row in facts.Rows)
            {
                var stored = new string[def.Columns.Count];
                for (int i = 0; i < def.Columns.Count; i++)
                    stored[i] = row[facts.IndexOf(def.Columns[i])];
                def.Rows.Add(stored);
            }
            foreach (DimensionDef d in def.Dimensions)
                foreach (HierarchyDef h in d.Hierarchies)
                {
                    if (d.ParentChild) { if (h.NameColumn < 0 && h.KeyColumn < 0) throw Fail("No column is loaded into the parent-child dimension " + d.Name + "."); }
                    else foreach (LevelDef l in h.Levels)
                            if (l.NameColumn < 0) throw Fail("No column is loaded into the level " + d.Name + "." + l.Name + ".");
                }
        }

        static int IndexOfWord(string s, string word)
        {
            char quote = '\0';
            bool bracket = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (quote != '\0') { if (c == quote) quote = '\0'; continue; }
                if (bracket) { if (c == ']') bracket = false; continue; }
                if (c == '\'' || c == '"') { quote = c; continue; }
                if (c == '[') { bracket = true; continue; }
                if (string.Compare(s, i, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) == 0
                    && (i == 0 || !char.IsLetterOrDigit(s[i - 1])) && (i + word.Length >= s.Length || !char.IsLetterOrDigit(s[i + word.Length])))
                    return i;
            }
            return -1;
        }

        static void Map(LocalCubeDefinition def, List<Seg> target, int column)
        {
            string text = string.Join(".", target.Select(s => s.Bracketed ? "[" + s.Text + "]" : s.Text));
            if (target.Count == 1 && target[0].Bracketed)
            {
                MeasureDef m = def.Measures.FirstOrDefault(x => Eq(x.Name, target[0].Text));
                if (m == null) throw Fail("The measure " + text + " does not exist in the cube.");
                m.Column = column;
                return;
            }
            DimensionDef d = def.Dimensions.FirstOrDefault(x => Eq(x.Name, target[0].Text));
            if (d == null) throw Fail("The dimension of " + text + " does not exist in the cube.");
            int i = 1;
            HierarchyDef h = null;
            if (target.Count > 2 && target[1].Bracketed) h = d.Hierarchies.FirstOrDefault(x => x.Name != null && Eq(x.Name, target[1].Text));
            if (h != null) i = 2; else h = d.Hierarchies[0];
            if (i >= target.Count) throw Fail("The column target " + text + " is not complete.");
            if (d.ParentChild)
            {
                Seg s = target[i];
                if (!s.Bracketed)
                {
                    switch (s.Text.ToUpperInvariant())
                    {
                        case "NAME": h.NameColumn = column; return;
                        case "KEY": h.KeyColumn = column; return;
                        case "PARENT": h.ParentColumn = column; return;
                        case "CUSTOM_ROLLUP": case "SKIPLEVELCOLUMN": return;
                    }
                }
                PropertyDef p = h.Properties.FirstOrDefault(x => Eq(x.Name, s.Text));
                if (p == null) throw Fail("The member property " + text + " does not exist in the cube.");
                p.Column = column;
                return;
            }
            LevelDef l = h.Levels.FirstOrDefault(x => Eq(x.Name, target[i].Text));
            if (l == null) throw Fail("The level " + text + " does not exist in the cube.");
            if (i + 1 >= target.Count) { l.NameColumn = column; return; }
            Seg suffix = target[i + 1];
            if (!suffix.Bracketed)
            {
                switch (suffix.Text.ToUpperInvariant())
                {
                    case "NAME": l.NameColumn = column; return;
                    case "KEY": l.KeyColumn = column; return;
                    case "CUSTOM_ROLLUP": return;
                }
                throw Fail("Unknown column target " + text + ".");
            }
            PropertyDef lp = l.Properties.FirstOrDefault(x => Eq(x.Name, suffix.Text));
            if (lp == null) throw Fail("The member property " + text + " does not exist in the cube.");
            lp.Column = column;
        }

        static bool Eq(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }
        #endregion

        /// <summary>A delimited text table described by a Schema.ini, as the text driver reads it.</summary>
        class TextTable
        {
            public List<string> Columns = new List<string>();
            public List<string> Types = new List<string>();
            public List<string[]> Rows = new List<string[]>();

            /// <summary>Column names match with '#' and '.' taken as the same (the text driver's renaming).</summary>
            public int IndexOf(string name)
            {
                string n = (name ?? "").Replace('#', '.');
                return Columns.FindIndex(c => Eq(c.Replace('#', '.'), n));
            }

            public static TextTable Read(string folder, string table)
            {
                string file = Directory.GetFiles(folder).FirstOrDefault(f => Eq(Path.GetFileName(f), table));
                if (file == null) throw Fail("The table '" + table + "' does not exist in " + folder + ".");
                var t = new TextTable();
                char delimiter = ',';
                bool header = true;
                Encoding encoding = Encoding.Default;
                string ini = Directory.GetFiles(folder).FirstOrDefault(f => Eq(Path.GetFileName(f), "Schema.ini"));
                if (ini != null)
                {
                    bool inSection = false;
                    var cols = new SortedDictionary<int, Tuple<string, string>>();
                    foreach (string raw in File.ReadAllLines(ini))
                    {
                        string line = raw.Trim();
                        if (line.StartsWith("[")) { inSection = Eq(line.Trim('[', ']'), table); continue; }
                        if (!inSection || line.Length == 0) continue;
                        int eq = line.IndexOf('=');
                        if (eq < 0) continue;
                        string key = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
                        // Only ColNameHeader, Format, CharacterSet and ColN keys are read from the
                        // table's section. Other keys the text driver honours, such as
                        // DecimalSymbol, DateTimeFormat or MaxScanRows, are ignored. A
                        // CharacterSet other than UNICODE, UTF8 or 65001, OEM among them, falls
                        // back to Encoding.Default, while the text driver reads an OEM file in the
                        // OEM code page.
                        if (Eq(key, "ColNameHeader")) header = Eq(value, "True");
                        else if (Eq(key, "Format"))
                        {
                            // Only Delimited(x) and TabDelimited change the delimiter. Any other
                            // Format, FixedLength and CSVDelimited included, is read as
                            // comma-delimited. Because only the first word of a column's type is
                            // kept, Width settings are dropped too. The text driver, by contrast,
                            // splits a FixedLength file by its column widths.
                            if (value.StartsWith("Delimited(", StringComparison.OrdinalIgnoreCase) && value.Length > 11) delimiter = value[10];
                            else if (Eq(value, "TabDelimited")) delimiter = '\t';
                            else delimiter = ',';
                        }
                        else if (Eq(key, "CharacterSet")) encoding = Eq(value, "UNICODE") ? Encoding.Unicode : Eq(value, "UTF8") || value == "65001" ? Encoding.UTF8 : Encoding.Default;
                        else if (key.StartsWith("Col", StringComparison.OrdinalIgnoreCase))
                        {
                            int n;
                            if (!int.TryParse(key.Substring(3), out n)) continue;
                            string name, type;
                            if (value.StartsWith("\""))
                            {
                                int end = value.IndexOf('"', 1);
                                name = value.Substring(1, end - 1);
                                type = value.Substring(end + 1).Trim();
                            }
                            else
                            {
                                int sp = value.IndexOf(' ');
                                name = sp < 0 ? value : value.Substring(0, sp);
                                type = sp < 0 ? "Text" : value.Substring(sp + 1).Trim();
                            }
                            cols[n] = Tuple.Create(name, type.Split(' ')[0]);
                        }
                    }
                    foreach (var c in cols.Values) { t.Columns.Add(c.Item1); t.Types.Add(c.Item2); }
                }
                bool first = true;
                foreach (string line in File.ReadAllLines(file, encoding))
                {
                    if (line.Length == 0) continue;
                    List<string> values = SplitLine(line, delimiter);
                    if (first && (header || t.Columns.Count == 0))
                    {
                        if (t.Columns.Count == 0) { t.Columns.AddRange(values.Select(v => v ?? "")); t.Types.AddRange(values.Select(v => "Text")); }
                        first = false;
                        if (header) continue;
                    }
                    first = false;
                    var row = new string[t.Columns.Count];
                    for (int i = 0; i < row.Length && i < values.Count; i++) row[i] = Convert(values[i], t.Types[i]);
                    t.Rows.Add(row);
                }
                return t;
            }

            static List<string> SplitLine(string line, char delimiter)
            {
                var result = new List<string>();
                var sb = new StringBuilder();
                bool quoted = false, wasQuoted = false;
                for (int i = 0; i <= line.Length; i++)
                {
                    if (i == line.Length || (!quoted && line[i] == delimiter))
                    {
                        result.Add(sb.Length == 0 && !wasQuoted ? null : sb.ToString());
                        sb.Length = 0; wasQuoted = false;
                        continue;
                    }
                    char c = line[i];
                    if (c == '"')
                    {
                        if (quoted && i + 1 < line.Length && line[i + 1] == '"') { sb.Append('"'); i++; }
                        else { quoted = !quoted; wasQuoted = true; }
                    }
                    else sb.Append(c);
                }
                return result;
            }

            /// <summary>Numbers (written in the current culture) are kept in invariant form.</summary>
            static string Convert(string value, string type)
            {
                if (value == null) return null;
                switch ((type ?? "").ToUpperInvariant())
                {
                    case "BIT": case "BYTE": case "SHORT": case "INTEGER": case "LONG": case "SINGLE": case "DOUBLE": case "DECIMAL": case "CURRENCY": case "FLOAT":
                        double d;
                        if (double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out d) || double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                            return d.ToString("R", CultureInfo.InvariantCulture);
                        return null;
                }
                return value;
            }
        }
    }
}
