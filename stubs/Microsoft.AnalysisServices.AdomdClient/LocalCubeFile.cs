// Stand-in: the file format of the local-cube stand-in engine. The OLAP provider's own .cub format
// is not available here, so the ADODB stand-in (CREATE CUBE / INSERT INTO) writes, and this ADOMD
// stand-in reads, an XML file of its own: the cube's dimensions, hierarchies, levels, member
// properties, measures, cube commands (calculated members, sets, default members) and fact rows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Linq;

[assembly: InternalsVisibleTo("ADODB")]

namespace Microsoft.AnalysisServices.AdomdClient
{
    /// <summary>
    /// Holds one cube as plain lists and moves it to and from the XML file. Load reads every Cube
    /// element under a LocalCube root into a definition of its own, and turns a parse failure or
    /// any other root into AdomdConnectionException. Save writes only this cube, tagged version
    /// "1", over the file. Missing attributes come back as -1 for columns, empty strings, false, or
    /// SUM as a measure's function. Each fact row is one tab-joined string with backslash escapes;
    /// SplitRow fills exactly as many slots as there are Column elements, so a row of the two
    /// fields a and b under three columns gives a, b and null, and fields beyond the column count
    /// are dropped. ColumnIndex looks a name up without regard to case and appends it as a new
    /// column when it is absent.
    /// </summary>
    internal class LocalCubeDefinition
    {
        public string Name;
        public List<DimensionDef> Dimensions = new List<DimensionDef>();
        public List<MeasureDef> Measures = new List<MeasureDef>();
        public List<string> Commands = new List<string>();
        /// <summary>Names of the stored fact columns; each row holds one text value (or null) per column.</summary>
        public List<string> Columns = new List<string>();
        public List<string[]> Rows = new List<string[]>();

        public int ColumnIndex(string name)
        {
            int i = Columns.FindIndex(c => string.Equals(c, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0) { Columns.Add(name); i = Columns.Count - 1; }
            return i;
        }

        const string RootName = "LocalCube";

        public static List<LocalCubeDefinition> Load(string path)
        {
            XDocument doc;
            try { doc = XDocument.Load(path); }
            catch (Exception ex) { throw new AdomdConnectionException("The file '" + path + "' is not a local cube file: " + ex.Message); }
            if (doc.Root == null || doc.Root.Name.LocalName != RootName)
                throw new AdomdConnectionException("The file '" + path + "' is not a local cube file.");
            var list = new List<LocalCubeDefinition>();
            foreach (XElement c in doc.Root.Elements("Cube"))
            {
                var d = new LocalCubeDefinition { Name = (string)c.Attribute("name") };
                foreach (XElement de in c.Elements("Dimension"))
                {
                    var dim = new DimensionDef
                    {
                        Name = (string)de.Attribute("name"),
                        Type = (string)de.Attribute("type") ?? "",
                        ParentChild = (bool?)de.Attribute("parentChild") ?? false,
                        Hidden = (bool?)de.Attribute("hidden") ?? false,
                    };
                    foreach (XElement he in de.Elements("Hierarchy"))
                    {
                        var h = new HierarchyDef
                        {
                            Name = (string)he.Attribute("name"),
                            Hidden = (bool?)he.Attribute("hidden") ?? false,
                            AllLevelName = (string)he.Attribute("allLevel"),
                            NameColumn = (int?)he.Attribute("nameColumn") ?? -1,
                            KeyColumn = (int?)he.Attribute("keyColumn") ?? -1,
                            ParentColumn = (int?)he.Attribute("parentColumn") ?? -1,
                        };
                        foreach (XElement le in he.Elements("Level"))
                        {
                            var l = new LevelDef
                            {
                                Name = (string)le.Attribute("name"),
                                Type = (string)le.Attribute("type") ?? "",
                                Hidden = (bool?)le.Attribute("hidden") ?? false,
                                NameColumn = (int?)le.Attribute("nameColumn") ?? -1,
                                KeyColumn = (int?)le.Attribute("keyColumn") ?? -1,
                                SortBy = (string)le.Attribute("sortBy") ?? "",
                            };
                            foreach (XElement pe in le.Elements("Property"))
                                l.Properties.Add(new PropertyDef
                                {
                                    Name = (string)pe.Attribute("name"),
                                    Type = (string)pe.Attribute("type") ?? "",
                                    Hidden = (bool?)pe.Attribute("hidden") ?? false,
                                    Column = (int?)pe.Attribute("column") ?? -1,
                                });
                            h.Levels.Add(l);
                        }
                        foreach (XElement pe in he.Elements("Property"))
                            h.Properties.Add(new PropertyDef { Name = (string)pe.Attribute("name"), Type = (string)pe.Attribute("type") ?? "", Hidden = (bool?)pe.Attribute("hidden") ?? false, Column = (int?)pe.Attribute("column") ?? -1 });
                        dim.Hierarchies.Add(h);
                    }
                    d.Dimensions.Add(dim);
                }
                foreach (XElement me in c.Elements("Measure"))
                    d.Measures.Add(new MeasureDef
                    {
                        Name = (string)me.Attribute("name"),
                        Function = (string)me.Attribute("function") ?? "SUM",
                        Format = (string)me.Attribute("format") ?? "",
                        DataType = (string)me.Attribute("dataType") ?? "",
                        Hidden = (bool?)me.Attribute("hidden") ?? false,
                        Column = (int?)me.Attribute("column") ?? -1,
                    });
                foreach (XElement ce in c.Elements("Command"))
                    d.Commands.Add(ce.Value);
                XElement facts = c.Element("Facts");
                if (facts != null)
                {
                    foreach (XElement col in facts.Elements("Column"))
                        d.Columns.Add((string)col.Attribute("name"));
                    foreach (XElement r in facts.Elements("R"))
                        d.Rows.Add(SplitRow(r.Value, d.Columns.Count));
                }
                list.Add(d);
            }
            return list;
        }

        public void Save(string path)
        {
            var cube = new XElement("Cube", new XAttribute("name", Name));
            foreach (DimensionDef dim in Dimensions)
            {
                var de = new XElement("Dimension", new XAttribute("name", dim.Name), new XAttribute("type", dim.Type ?? ""),
                    new XAttribute("parentChild", dim.ParentChild), new XAttribute("hidden", dim.Hidden));
                foreach (HierarchyDef h in dim.Hierarchies)
                {
                    var he = new XElement("Hierarchy", new XAttribute("hidden", h.Hidden),
                        new XAttribute("nameColumn", h.NameColumn), new XAttribute("keyColumn", h.KeyColumn), new XAttribute("parentColumn", h.ParentColumn));
                    if (h.Name != null) he.Add(new XAttribute("name", h.Name));
                    if (h.AllLevelName != null) he.Add(new XAttribute("allLevel", h.AllLevelName));
                    foreach (LevelDef l in h.Levels)
                    {
                        var le = new XElement("Level", new XAttribute("name", l.Name), new XAttribute("type", l.Type ?? ""), new XAttribute("hidden", l.Hidden),
                            new XAttribute("nameColumn", l.NameColumn), new XAttribute("keyColumn", l.KeyColumn), new XAttribute("sortBy", l.SortBy ?? ""));
                        foreach (PropertyDef p in l.Properties)
                            le.Add(PropertyElement(p));
                        he.Add(le);
                    }
                    foreach (PropertyDef p in h.Properties)
                        he.Add(PropertyElement(p));
                    de.Add(he);
                }
                cube.Add(de);
            }
            foreach (MeasureDef m in Measures)
                cube.Add(new XElement("Measure", new XAttribute("name", m.Name), new XAttribute("function", m.Function), new XAttribute("format", m.Format ?? ""),
                    new XAttribute("dataType", m.DataType ?? ""), new XAttribute("hidden", m.Hidden), new XAttribute("column", m.Column)));
            foreach (string c in Commands)
                cube.Add(new XElement("Command", c));
            var facts = new XElement("Facts");
            foreach (string c in Columns)
                facts.Add(new XElement("Column", new XAttribute("name", c)));
            foreach (string[] r in Rows)
                facts.Add(new XElement("R", JoinRow(r)));
            cube.Add(facts);
            new XDocument(new XElement(RootName, new XAttribute("version", "1"), cube)).Save(path);
        }

        static XElement PropertyElement(PropertyDef p)
        {
            return new XElement("Property", new XAttribute("name", p.Name), new XAttribute("type", p.Type ?? ""), new XAttribute("hidden", p.Hidden), new XAttribute("column", p.Column));
        }

        // A row is its values joined by tabs; a backslash escapes tab, newline and itself, and \N is null.
        static string JoinRow(string[] row)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < row.Length; i++)
            {
                if (i > 0) sb.Append('\t');
                if (row[i] == null) { sb.Append("\\N"); continue; }
                foreach (char ch in row[i])
                {
                    if (ch == '\\') sb.Append("\\\\");
                    else if (ch == '\t') sb.Append("\\t");
                    else if (ch == '\n') sb.Append("\\n");
                    else if (ch == '\r') sb.Append("\\r");
                    else sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        static string[] SplitRow(string text, int count)
        {
            var result = new string[count];
            int col = 0;
            var sb = new StringBuilder();
            bool isNull = false;
            for (int i = 0; i <= text.Length; i++)
            {
                if (i == text.Length || text[i] == '\t')
                {
                    if (col < count) result[col] = isNull ? null : sb.ToString();
                    col++; sb.Length = 0; isNull = false;
                    continue;
                }
                char ch = text[i];
                if (ch == '\\' && i + 1 < text.Length)
                {
                    char n = text[++i];
                    if (n == 'N') isNull = true;
                    else sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else sb.Append(ch);
            }
            return result;
        }
    }

    internal class DimensionDef
    {
        public string Name;
        public string Type;
        public bool ParentChild;
        public bool Hidden;
        public List<HierarchyDef> Hierarchies = new List<HierarchyDef>();
    }

    internal class HierarchyDef
    {
        /// <summary>Null for the dimension's only, unnamed hierarchy.</summary>
        public string Name;
        public bool Hidden;
        /// <summary>Name of the ALL level, or null when the hierarchy has no All member.</summary>
        public string AllLevelName;
        public List<LevelDef> Levels = new List<LevelDef>();
        /// <summary>Parent-child hierarchies: the member name, key and parent key columns.</summary>
        public int NameColumn = -1, KeyColumn = -1, ParentColumn = -1;
        /// <summary>Parent-child hierarchies: member properties.</summary>
        public List<PropertyDef> Properties = new List<PropertyDef>();
    }

    internal class LevelDef
    {
        public string Name;
        public string Type;
        public bool Hidden;
        public int NameColumn = -1, KeyColumn = -1;
        /// <summary>"NAME", "KEY", "PROPERTY:&lt;name&gt;" or "" (key order).</summary>
        public string SortBy;
        public List<PropertyDef> Properties = new List<PropertyDef>();
    }

    internal class PropertyDef
    {
        public string Name;
        public string Type;
        public bool Hidden;
        public int Column = -1;
    }

    internal class MeasureDef
    {
        public string Name;
        public string Function;
        public string Format;
        public string DataType;
        public bool Hidden;
        public int Column = -1;
    }
}
