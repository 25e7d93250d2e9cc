// Stand-in: the in-memory local cube of the stand-in OLAP engine, built from a LocalCubeDefinition
// (.cub file): member trees per hierarchy, the measures, and aggregation of the fact rows for a cell.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.AnalysisServices.AdomdClient
{
    internal static class Names
    {
        public static string Quote(string name) { return "[" + (name ?? "").Replace("]", "]]") + "]"; }
        public static bool Eq(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }

        public static bool TryNumber(string s, out double d)
        {
            d = 0;
            if (string.IsNullOrEmpty(s)) return false;
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }

        /// <summary>Compares numerically when both are numbers, else as text.</summary>
        public static int CompareKeys(string a, string b)
        {
            double x, y;
            if (TryNumber(a, out x) && TryNumber(b, out y)) return x.CompareTo(y);
            return string.Compare(a ?? "", b ?? "", StringComparison.CurrentCultureIgnoreCase);
        }
    }

    internal class RtCube
    {
        public string Name;
        public string SourcePath;
        public List<RtDimension> Dimensions = new List<RtDimension>();
        public List<RtHierarchy> Hierarchies = new List<RtHierarchy>();
        public RtHierarchy MeasuresHierarchy;
        public List<MeasureDef> MeasureDefs = new List<MeasureDef>();
        public List<string> Commands;
        public int RowCount;
        /// <summary>Measure values per measure, per fact row (NaN = null).</summary>
        public double[][] MeasureValues;
        public DateTime LastProcessed;

        readonly Dictionary<string, object> m_cache = new Dictionary<string, object>();

        public static RtCube Build(LocalCubeDefinition def, string path)
        {
            var cube = new RtCube { Name = def.Name, SourcePath = path, Commands = def.Commands, RowCount = def.Rows.Count };
            try { cube.LastProcessed = System.IO.File.GetLastWriteTime(path); } catch { cube.LastProcessed = DateTime.Now; }

            foreach (DimensionDef dd in def.Dimensions)
            {
                var dim = new RtDimension { Cube = cube, Name = dd.Name, UniqueName = Names.Quote(dd.Name), Type = dd.Type ?? "", Hidden = dd.Hidden };
                foreach (HierarchyDef hd in dd.Hierarchies)
                {
                    var h = new RtHierarchy
                    {
                        Dimension = dim,
                        Name = hd.Name ?? dd.Name,
                        UniqueName = hd.Name == null ? dim.UniqueName : dim.UniqueName + "." + Names.Quote(hd.Name),
                        Hidden = hd.Hidden,
                        Index = cube.Hierarchies.Count,
                    };
                    if (dd.ParentChild) h.BuildParentChild(hd, def.Rows);
                    else h.BuildRegular(hd, def.Rows);
                    dim.Hierarchies.Add(h);
                    cube.Hierarchies.Add(h);
                }
                cube.Dimensions.Add(dim);
            }

            // The Measures dimension is the last hierarchy of every coordinate.
            var mdim = new RtDimension { Cube = cube, Name = "Measures", UniqueName = "[Measures]", IsMeasures = true, Type = "MEASURE" };
            var mh = new RtHierarchy { Dimension = mdim, Name = "Measures", UniqueName = "[Measures]", Index = cube.Hierarchies.Count, IsMeasures = true };
            var ml = new RtLevel { Hierarchy = mh, Name = "MeasuresLevel", UniqueName = "[Measures].[MeasuresLevel]", Depth = 0 };
            mh.Levels.Add(ml);
            cube.MeasureValues = new double[def.Measures.Count][];
            for (int i = 0; i < def.Measures.Count; i++)
            {
                MeasureDef md = def.Measures[i];
                var m = new RtMember { Level = ml, Name = md.Name, Key = md.Name, UniqueName = "[Measures]." + Names.Quote(md.Name), MeasureIndex = i, Hidden = md.Hidden };
                mh.RootMembers.Add(m);
                cube.MeasureDefs.Add(md);
                var values = new double[def.Rows.Count];
                for (int r = 0; r < values.Length; r++)
                {
                    string s = md.Column >= 0 ? def.Rows[r][md.Column] : null;
                    double d;
                    values[r] = Names.TryNumber(s, out d) ? d : double.NaN;
                }
                cube.MeasureValues[i] = values;
            }
            mh.Finish();
            mh.DefaultMember = mh.RootMembers.FirstOrDefault(x => !x.Hidden) ?? mh.DefaultMember;
            mdim.Hierarchies.Add(mh);
            cube.Dimensions.Add(mdim);
            cube.Hierarchies.Add(mh);
            cube.MeasuresHierarchy = mh;
            return cube;
        }

        public RtDimension FindDimension(string name)
        {
            return Dimensions.FirstOrDefault(d => Names.Eq(d.Name, name));
        }

        /// <summary>The aggregated value of a measure over the fact rows that lie under the given
        /// (non-calculated) members; null when no row has a value.</summary>
        public object Aggregate(int measure, RtMember[] coords)
        {
            var key = new System.Text.StringBuilder();
            key.Append(measure);
            foreach (RtMember m in coords)
                if (m != null && !m.Hierarchy.IsMeasures) { key.Append('|'); key.Append(m.Id); }
            object cached;
            lock (m_cache)
                if (m_cache.TryGetValue(key.ToString(), out cached)) return cached;

            int[] rows = null;
            foreach (RtMember m in coords)
            {
                if (m == null || m.Hierarchy.IsMeasures || m.IsAll) continue;
                int[] r = m.Rows;
                rows = rows == null ? r : Intersect(rows, r);
                if (rows.Length == 0) break;
            }
            MeasureDef md = MeasureDefs[measure];
            double[] values = MeasureValues[measure];
            // Any function name other than MIN, MAX and COUNT is summed here, DistinctCount
            // included, unlike Analysis Services, where a DistinctCount measure counts the
            // distinct values.
            string f = (md.Function ?? "SUM").ToUpperInvariant();
            double acc = f == "MIN" ? double.MaxValue : f == "MAX" ? double.MinValue : 0;
            int n = 0;
            int count = rows == null ? RowCount : rows.Length;
            for (int i = 0; i < count; i++)
            {
                double v = values[rows == null ? i : rows[i]];
                if (double.IsNaN(v)) continue;
                n++;
                if (f == "MIN") acc = Math.Min(acc, v);
                else if (f == "MAX") acc = Math.Max(acc, v);
                else if (f != "COUNT") acc += v;
            }
            object result;
            if (n == 0) result = null;
            else if (f == "COUNT") result = n;
            else result = TypedValue(md, acc);
            lock (m_cache) m_cache[key.ToString()] = result;
            return result;
        }

        static object TypedValue(MeasureDef md, double v)
        {
            string t = (md.DataType ?? "").ToUpperInvariant();
            bool integer = t.StartsWith("DBTYPE_I") || t.StartsWith("DBTYPE_UI");
            if (integer && v >= int.MinValue && v <= int.MaxValue && Math.Floor(v) == v) return (int)v;
            return v;
        }

        static int[] Intersect(int[] a, int[] b)
        {
            var r = new List<int>(Math.Min(a.Length, b.Length));
            int i = 0, j = 0;
            while (i < a.Length && j < b.Length)
            {
                if (a[i] == b[j]) { r.Add(a[i]); i++; j++; }
                else if (a[i] < b[j]) i++;
                else j++;
            }
            return r.ToArray();
        }
    }

    internal class RtDimension
    {
        public RtCube Cube;
        public string Name, UniqueName, Type;
        public bool Hidden, IsMeasures;
        public List<RtHierarchy> Hierarchies = new List<RtHierarchy>();
        public RtHierarchy DefaultHierarchy { get { return Hierarchies[0]; } }
    }

    internal class RtHierarchy
    {
        public RtDimension Dimension;
        public string Name, UniqueName;
        public bool Hidden, IsMeasures, IsParentChild;
        public int Index;
        public List<RtLevel> Levels = new List<RtLevel>();
        public RtMember AllMember;
        public RtMember DefaultMember;
        /// <summary>Members of the top level (the All member, or the first level's members).</summary>
        public List<RtMember> RootMembers = new List<RtMember>();
        /// <summary>All members in hierarchical (pre-)order.</summary>
        public List<RtMember> AllMembersOrdered = new List<RtMember>();
        /// <summary>The leaf member of each fact row.</summary>
        public RtMember[] RowLeaf;
        public List<string> PropertyNames = new List<string>();
        RtMember m_null;
        /// <summary>Stands for "no member" of this hierarchy (e.g. a ParallelPeriod before the first period).</summary>
        public RtMember NullMember { get { return m_null ?? (m_null = new RtMember { Level = Levels[0], Name = "", Key = "", UniqueName = "", IsNull = true, Id = -1 }); } }

        static int s_nextId;

        RtMember NewMember(RtLevel level, RtMember parent, string name, string key)
        {
            var m = new RtMember { Level = level, Parent = parent, Name = name ?? "", Key = key ?? name ?? "" };
            if (parent != null) parent.Children.Add(m); else RootMembers.Add(m);
            return m;
        }

        RtLevel AddLevel(string name, string type)
        {
            var l = new RtLevel { Hierarchy = this, Name = name, UniqueName = UniqueName + "." + Names.Quote(name), Depth = Levels.Count, LevelType = type ?? "" };
            Levels.Add(l);
            return l;
        }

        public void BuildRegular(HierarchyDef hd, List<string[]> rows)
        {
            if (hd.AllLevelName != null)
            {
                RtLevel all = AddLevel("(All)", "ALL");
                all.IsAllLevel = true;
                AllMember = NewMember(all, null, hd.AllLevelName, hd.AllLevelName);
                AllMember.IsAll = true;
            }
            var levelDefs = new List<LevelDef>();
            foreach (LevelDef ld in hd.Levels)
            {
                RtLevel l = AddLevel(ld.Name, ld.Type);
                l.Hidden = ld.Hidden;
                l.SortBy = ld.SortBy ?? "";
                l.HasKey = ld.KeyColumn >= 0;
                foreach (PropertyDef p in ld.Properties) { l.PropertyNames.Add(p.Name); PropertyNames.Add(p.Name); }
                levelDefs.Add(ld);
            }
            var lookup = new Dictionary<RtMember, Dictionary<string, RtMember>>();
            var roots = new Dictionary<string, RtMember>(StringComparer.OrdinalIgnoreCase);
            RowLeaf = new RtMember[rows.Count];
            int first = AllMember != null ? 1 : 0;
            for (int r = 0; r < rows.Count; r++)
            {
                string[] row = rows[r];
                RtMember cur = AllMember;
                for (int i = 0; i < levelDefs.Count; i++)
                {
                    LevelDef ld = levelDefs[i];
                    string name = ld.NameColumn >= 0 ? row[ld.NameColumn] ?? "" : "";
                    string key = ld.KeyColumn >= 0 ? row[ld.KeyColumn] ?? "" : name;
                    Dictionary<string, RtMember> children;
                    if (cur == null) children = roots;
                    else if (!lookup.TryGetValue(cur, out children)) { children = new Dictionary<string, RtMember>(StringComparer.OrdinalIgnoreCase); lookup[cur] = children; }
                    RtMember m;
                    if (!children.TryGetValue(key, out m))
                    {
                        m = NewMember(Levels[first + i], cur, name, key);
                        foreach (PropertyDef p in ld.Properties)
                            m.Properties[p.Name] = p.Column >= 0 ? row[p.Column] : null;
                        children[key] = m;
                    }
                    cur = m;
                }
                RowLeaf[r] = cur;
            }
            Finish();
        }

        public void BuildParentChild(HierarchyDef hd, List<string[]> rows)
        {
            IsParentChild = true;
            if (hd.AllLevelName != null)
            {
                RtLevel all = AddLevel("(All)", "ALL");
                all.IsAllLevel = true;
                AllMember = NewMember(all, null, hd.AllLevelName, hd.AllLevelName);
                AllMember.IsAll = true;
            }
            string levelName = hd.Levels.Count > 0 ? hd.Levels[0].Name : Name;
            foreach (PropertyDef p in hd.Properties) PropertyNames.Add(p.Name);
            // Collect the members by key, then link each to its parent; a member whose parent is
            // blank, itself or missing is a root.
            var byKey = new Dictionary<string, RtMember>(StringComparer.OrdinalIgnoreCase);
            var parentKey = new Dictionary<RtMember, string>();
            var order = new List<RtMember>();
            RowLeaf = new RtMember[rows.Count];
            for (int r = 0; r < rows.Count; r++)
            {
                string[] row = rows[r];
                string name = hd.NameColumn >= 0 ? row[hd.NameColumn] ?? "" : "";
                string key = hd.KeyColumn >= 0 ? row[hd.KeyColumn] ?? "" : name;
                RtMember m;
                if (!byKey.TryGetValue(key, out m))
                {
                    m = new RtMember { Name = name, Key = key };
                    foreach (PropertyDef p in hd.Properties) m.Properties[p.Name] = p.Column >= 0 ? row[p.Column] : null;
                    byKey[key] = m;
                    parentKey[m] = hd.ParentColumn >= 0 ? row[hd.ParentColumn] : null;
                    order.Add(m);
                }
                RowLeaf[r] = m;
            }
            foreach (RtMember m in order)
            {
                string pk = parentKey[m];
                RtMember p;
                if (!string.IsNullOrEmpty(pk) && !Names.Eq(pk, m.Key) && byKey.TryGetValue(pk, out p) && !IsAncestorOf(m, p))
                    m.Parent = p;
            }
            int baseDepth = AllMember != null ? 1 : 0;
            Action<RtMember, int> place = null;
            place = (m, depth) =>
            {
                while (Levels.Count <= depth)
                    AddLevel(Levels.Count == baseDepth ? levelName : levelName + " " + (Levels.Count - baseDepth + 1).ToString("00"), "");
                m.Level = Levels[depth];
                foreach (RtMember c in order.Where(x => x.Parent == m)) { m.Children.Add(c); place(c, depth + 1); }
            };
            foreach (RtMember m in order.Where(x => x.Parent == null))
            {
                m.Parent = AllMember;
                if (AllMember != null) AllMember.Children.Add(m); else RootMembers.Add(m);
                place(m, baseDepth);
            }
            foreach (RtLevel l in Levels) if (!l.IsAllLevel) l.PropertyNames.AddRange(PropertyNames);
            Finish();
        }

        static bool IsAncestorOf(RtMember a, RtMember m)
        {
            for (RtMember p = m; p != null; p = p.Parent) if (p == a) return true;
            return false;
        }

        /// <summary>Sorts siblings by the level's sort option, gives the unique names, level lists,
        /// hierarchical positions and the default member.</summary>
        public void Finish()
        {
            var pre = new List<RtMember>();
            int post = 0;
            Action<List<RtMember>, RtMember> walk = null;
            walk = (list, parent) =>
            {
                if (list.Count > 1 && !IsMeasures)
                {
                    RtLevel l = list[0].Level;
                    Comparison<RtMember> cmp;
                    string sort = (l.SortBy ?? "").ToUpperInvariant();
                    if (sort.StartsWith("PROPERTY:"))
                    {
                        string p = l.SortBy.Substring(9);
                        cmp = (a, b) => Names.CompareKeys(a.GetProperty(p), b.GetProperty(p));
                    }
                    else if (sort == "NAME") cmp = (a, b) => Names.CompareKeys(a.Name, b.Name);
                    else cmp = (a, b) => Names.CompareKeys(a.Key, b.Key);
                    var sorted = list.Select((m, i) => new { m, i }).ToList();
                    sorted.Sort((x, y) => { int c = cmp(x.m, y.m); return c != 0 ? c : x.i.CompareTo(y.i); });
                    for (int i = 0; i < list.Count; i++) list[i] = sorted[i].m;
                }
                var names = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                foreach (RtMember m in list) { int n; names.TryGetValue(m.Name, out n); names[m.Name] = n + 1; }
                foreach (RtMember m in list)
                {
                    m.Id = ++s_nextId;
                    string prefix = parent == null || parent.IsAll ? UniqueName : parent.UniqueName;
                    if (m.IsAll || IsMeasures) prefix = UniqueName;
                    if (m.UniqueName == null)
                        m.UniqueName = prefix + "." + (names[m.Name] > 1 ? "&" + Names.Quote(m.Key) : Names.Quote(m.Name));
                    m.PreOrder = pre.Count;
                    pre.Add(m);
                    m.Level.Members.Add(m);
                    walk(m.Children, m);
                    m.PostOrder = post++;
                }
            };
            walk(RootMembers, null);
            AllMembersOrdered = pre;
            foreach (RtLevel l in Levels)
                for (int i = 0; i < l.Members.Count; i++) l.Members[i].LevelIndex = i;
            DefaultMember = AllMember ?? (RootMembers.Count > 0 ? RootMembers[0] : null);
            if (RowLeaf != null)
                for (int r = 0; r < RowLeaf.Length; r++)
                    for (RtMember m = RowLeaf[r]; m != null; m = m.Parent) m.RowList.Add(r);
        }
    }

    internal class RtLevel
    {
        public RtHierarchy Hierarchy;
        public string Name, UniqueName, LevelType = "", SortBy = "";
        public int Depth;
        public bool IsAllLevel, Hidden, HasKey;
        public List<RtMember> Members = new List<RtMember>();
        public List<string> PropertyNames = new List<string>();
    }

    internal class RtMember
    {
        public int Id;
        public RtLevel Level;
        public RtMember Parent;
        public string Name, Key, UniqueName;
        public bool IsAll, Hidden, IsNull;
        public int MeasureIndex = -1;
        public List<RtMember> Children = new List<RtMember>();
        public Dictionary<string, string> Properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public int PreOrder, PostOrder, LevelIndex;
        public List<int> RowList = new List<int>();
        int[] m_rows;
        /// <summary>Set for calculated members.</summary>
        public CalcMember Calc;

        public RtHierarchy Hierarchy { get { return Level.Hierarchy; } }
        public int Depth { get { return Level.Depth; } }
        public bool IsCalculated { get { return Calc != null; } }
        /// <summary>
        /// The caption is always the member's name here, while in Analysis Services a translated
        /// caption can differ from the name.
        /// </summary>
        public string Caption { get { return Name; } }
        public int[] Rows { get { return m_rows ?? (m_rows = RowList.ToArray()); } }

        public string GetProperty(string name)
        {
            string v;
            return Properties.TryGetValue(name, out v) ? v : null;
        }

        public bool IsDescendantOf(RtMember a)
        {
            for (RtMember p = Parent; p != null; p = p.Parent) if (p == a) return true;
            return false;
        }

        public RtMember AncestorAtDepth(int depth)
        {
            RtMember m = this;
            while (m != null && m.Depth > depth) m = m.Parent;
            return m != null && m.Depth == depth ? m : null;
        }

        public override string ToString() { return UniqueName; }
    }

    /// <summary>A calculated member of a session or a query.</summary>
    internal class CalcMember
    {
        public string Name;
        public string ExpressionText;
        public Mdx.Node Expression;
        public int SolveOrder;
        public Dictionary<string, string> Properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public RtMember Member;
    }
}
