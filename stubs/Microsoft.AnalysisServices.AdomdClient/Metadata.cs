// Stand-in for ADOMD.NET's metadata object model (Cubes, CubeDef, Dimension, Hierarchy, Level,
// Measure, NamedSet, Kpi) over the cubes of the stand-in local-cube engine.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AnalysisServices.AdomdClient.Mdx;

namespace Microsoft.AnalysisServices.AdomdClient
{
    /// <summary>
    /// Wraps the engine's cubes in ADOMD.NET metadata objects, each holding its engine object and
    /// its parent. Dimension, hierarchy and level collections are built on first access and then
    /// cached. Measures and named sets are rebuilt from the connection's session on every access,
    /// so calculated members and sets defined there appear. Name lookups match either the name or
    /// the unique name through Names.Eq.
    /// </summary>
    public enum CubeType { Unknown = 0, Cube = 1, Dimension = 2 }
    public enum DimensionTypeEnum { Unknown = 0, Time = 1, Measure = 2, Other = 3, Quantitative = 5, Accounts = 6, Customers = 7, Products = 8, Scenario = 9, Utility = 10, Currency = 11, Rates = 12, Channel = 13, Promotion = 14, Organization = 15, BillOfMaterials = 16, Geography = 17 }
    public enum HierarchyOrigin { None = 0, UserHierarchy = 1, AttributeHierarchy = 2, ParentChildHierarchy = 3 }
    public enum LevelTypeEnum
    {
        Regular = 0, All = 1, Calculated = 2, Time = 4, Reserved1 = 8, TimeYears = 20, TimeHalfYears = 36, TimeQuarters = 68, TimeMonths = 132,
        TimeWeeks = 260, TimeDays = 516, TimeHours = 772, TimeMinutes = 1028, TimeSeconds = 2052, TimeUndefined = 4100,
    }

    internal static class Metadata
    {
        public static Level LevelOf(AdomdConnection c, RtLevel l)
        {
            CubeDef cube = c.Cubes.Items.First(x => x.Rt == l.Hierarchy.Dimension.Cube);
            return cube.Dimensions.Items.First(d => d.Rt == l.Hierarchy.Dimension).Hierarchies.Items.First(h => h.Rt == l.Hierarchy).Levels.Items.First(x => x.Rt == l);
        }
    }

    public sealed class CubeCollection : ReadOnlyList<CubeDef>
    {
        internal CubeCollection(AdomdConnection c, IEnumerable<CubeDef> items) : base(items) { }
        public CubeDef this[string name]
        {
            get
            {
                CubeDef cube = Find(name);
                if (cube == null) throw new ArgumentException("The cube '" + name + "' was not found.");
                return cube;
            }
        }
        public CubeDef Find(string name) { return Items.FirstOrDefault(c => Names.Eq(c.Name, name)); }
    }

    public sealed class CubeDef
    {
        readonly AdomdConnection m_connection;
        internal readonly RtCube Rt;
        DimensionCollection m_dimensions;

        internal CubeDef(AdomdConnection connection, RtCube cube) { m_connection = connection; Rt = cube; }

        public string Name { get { return Rt.Name; } }
        public string Caption { get { return Rt.Name; } }
        public string Description { get { return ""; } }
        public CubeType Type { get { return CubeType.Cube; } }
        public DateTime LastProcessed { get { return Rt.LastProcessed; } }
        /// <summary>
        /// LastUpdated repeats LastProcessed here, whereas ADOMD.NET reports the last schema update
        /// as a separate value.
        /// </summary>
        public DateTime LastUpdated { get { return Rt.LastProcessed; } }
        public AdomdConnection ParentConnection { get { return m_connection; } }

        public DimensionCollection Dimensions
        {
            get { return m_dimensions ?? (m_dimensions = new DimensionCollection(Rt.Dimensions.Select(d => new Dimension(this, d)))); }
        }

        /// <summary>The measures, with the session's calculated measures.</summary>
        public MeasureCollection Measures
        {
            get
            {
                Scope s = m_connection.Session(Rt);
                return new MeasureCollection(Rt.MeasuresHierarchy.RootMembers.Concat(s.CalcsOf(Rt.MeasuresHierarchy)).Select(m => new Measure(this, m)));
            }
        }

        public NamedSetCollection NamedSets
        {
            get { return new NamedSetCollection(m_connection.Session(Rt).Sets.Values.Select(s => new NamedSet(this, s))); }
        }

        /// <summary>
        /// Always an empty collection in this stub, while ADOMD.NET returns the cube's KPIs.
        /// </summary>
        public KpiCollection Kpis { get { return new KpiCollection(new Kpi[0]); } }
        internal AdomdConnection Connection { get { return m_connection; } }
    }

    public sealed class DimensionCollection : ReadOnlyList<Dimension>
    {
        internal DimensionCollection(IEnumerable<Dimension> items) : base(items) { }
        public Dimension this[string name]
        {
            get
            {
                Dimension d = Find(name);
                if (d == null) throw new ArgumentException("The dimension '" + name + "' was not found.");
                return d;
            }
        }
        public Dimension Find(string name) { return Items.FirstOrDefault(d => Names.Eq(d.Name, name) || Names.Eq(d.UniqueName, name)); }
    }

    public sealed class Dimension
    {
        internal readonly RtDimension Rt;
        HierarchyCollection m_hierarchies;
        internal Dimension(CubeDef cube, RtDimension d) { ParentCube = cube; Rt = d; }

        public CubeDef ParentCube { get; private set; }
        public string Name { get { return Rt.Name; } }
        public string UniqueName { get { return Rt.UniqueName; } }
        public string Caption { get { return Rt.Name; } }
        public string Description { get { return ""; } }
        public DimensionTypeEnum DimensionType
        {
            get { return Rt.IsMeasures ? DimensionTypeEnum.Measure : Names.Eq(Rt.Type, "TIME") ? DimensionTypeEnum.Time : DimensionTypeEnum.Other; }
        }
        public HierarchyCollection Hierarchies
        {
            get { return m_hierarchies ?? (m_hierarchies = new HierarchyCollection(Rt.Hierarchies.Select(h => new Hierarchy(this, h)))); }
        }
        /// <summary>
        /// Always empty here, unlike ADOMD.NET, which lists the dimension's attribute hierarchies.
        /// </summary>
        public HierarchyCollection AttributeHierarchies { get { return new HierarchyCollection(new Hierarchy[0]); } }
    }

    public sealed class HierarchyCollection : ReadOnlyList<Hierarchy>
    {
        internal HierarchyCollection(IEnumerable<Hierarchy> items) : base(items) { }
        public Hierarchy this[string name]
        {
            get
            {
                Hierarchy h = Find(name);
                if (h == null) throw new ArgumentException("The hierarchy '" + name + "' was not found.");
                return h;
            }
        }
        public Hierarchy Find(string name) { return Items.FirstOrDefault(h => Names.Eq(h.Name, name) || Names.Eq(h.UniqueName, name)); }
    }

    public sealed class Hierarchy
    {
        internal readonly RtHierarchy Rt;
        LevelCollection m_levels;
        internal Hierarchy(Dimension d, RtHierarchy h) { ParentDimension = d; Rt = h; }

        public Dimension ParentDimension { get; private set; }
        public string Name { get { return Rt.Name; } }
        public string UniqueName { get { return Rt.UniqueName; } }
        public string Caption { get { return Rt.Name; } }
        public string Description { get { return ""; } }
        public string DisplayFolder { get { return ""; } }
        /// <summary>
        /// Every hierarchy reports UserHierarchy in this stub, while ADOMD.NET gives each hierarchy
        /// its actual origin.
        /// </summary>
        public HierarchyOrigin HierarchyOrigin { get { return HierarchyOrigin.UserHierarchy; } }
        public string DefaultMember { get { return ParentDimension.ParentCube.Connection.Session(Rt.Dimension.Cube).DefaultOf(Rt).UniqueName; } }
        public LevelCollection Levels
        {
            get { return m_levels ?? (m_levels = new LevelCollection(Rt.Levels.Select(l => new Level(this, l)))); }
        }
    }

    public sealed class LevelCollection : ReadOnlyList<Level>
    {
        internal LevelCollection(IEnumerable<Level> items) : base(items) { }
        public Level this[string name]
        {
            get
            {
                Level l = Find(name);
                if (l == null) throw new ArgumentException("The level '" + name + "' was not found.");
                return l;
            }
        }
        public Level Find(string name) { return Items.FirstOrDefault(l => Names.Eq(l.Name, name) || Names.Eq(l.UniqueName, name)); }
    }

    public sealed class Level
    {
        internal readonly RtLevel Rt;
        internal Level(Hierarchy h, RtLevel l) { ParentHierarchy = h; Rt = l; }

        public Hierarchy ParentHierarchy { get; private set; }
        public string Name { get { return Rt.Name; } }
        public string UniqueName { get { return Rt.UniqueName; } }
        public string Caption { get { return Rt.Name; } }
        public string Description { get { return ""; } }
        public int LevelNumber { get { return Rt.Depth; } }
        public long MemberCount { get { return Rt.Members.Count; } }
        public LevelTypeEnum LevelType { get { return (LevelTypeEnum)SchemaRowsets.LevelType(Rt); } }
        public LevelPropertyCollection LevelProperties
        {
            get { return new LevelPropertyCollection(Rt.PropertyNames.Select(p => new LevelProperty(this, p))); }
        }

        AdomdConnection Connection { get { return ParentHierarchy.ParentDimension.ParentCube.Connection; } }

        public MemberCollection GetMembers() { return new MemberCollection(Rt.Members.Select(m => new Member(Connection, m, null, false, false))); }
        public MemberCollection GetMembers(long start, long count)
        {
            return new MemberCollection(Rt.Members.Skip((int)start).Take((int)count).Select(m => new Member(Connection, m, null, false, false)));
        }
        /// <summary>
        /// The filters are ignored here, so every member in the range comes back, unlike ADOMD.NET,
        /// which applies them.
        /// </summary>
        public MemberCollection GetMembers(long start, long count, params MemberFilter[] filters) { return GetMembers(start, count); }
    }

    public sealed class MemberFilter
    {
        public MemberFilter(string propertyName, string propertyValue) { PropertyName = propertyName; PropertyValue = propertyValue; }
        public string PropertyName { get; private set; }
        public string PropertyValue { get; private set; }
    }

    public sealed class LevelProperty
    {
        internal LevelProperty(Level level, string name) { ParentLevel = level; Name = name; }
        public Level ParentLevel { get; private set; }
        public string Name { get; private set; }
        public string Caption { get { return Name; } }
        public string UniqueName { get { return ParentLevel.UniqueName + "." + Names.Quote(Name); } }
    }

    public sealed class LevelPropertyCollection : ReadOnlyList<LevelProperty>
    {
        internal LevelPropertyCollection(IEnumerable<LevelProperty> items) : base(items) { }
        /// <summary>
        /// An unknown name gives null in this stub, unlike ADOMD.NET, which throws
        /// ArgumentException.
        /// </summary>
        public LevelProperty this[string name] { get { return Find(name); } }
        public LevelProperty Find(string name) { return Items.FirstOrDefault(p => Names.Eq(p.Name, name)); }
    }

    public sealed class MeasureCollection : ReadOnlyList<Measure>
    {
        internal MeasureCollection(IEnumerable<Measure> items) : base(items) { }
        public Measure this[string name]
        {
            get
            {
                Measure m = Find(name);
                if (m == null) throw new ArgumentException("The measure '" + name + "' was not found.");
                return m;
            }
        }
        public Measure Find(string name) { return Items.FirstOrDefault(m => Names.Eq(m.Name, name) || Names.Eq(m.UniqueName, name)); }
    }

    public sealed class Measure
    {
        readonly RtMember m_rt;
        internal Measure(CubeDef cube, RtMember m) { ParentCube = cube; m_rt = m; }

        public CubeDef ParentCube { get; private set; }
        public string Name { get { return m_rt.Name; } }
        public string UniqueName { get { return m_rt.UniqueName; } }
        public string Caption { get { return m_rt.Name; } }
        public string Description { get { return ""; } }
        public string DisplayFolder { get { return ""; } }
        public string Expression { get { return m_rt.IsCalculated ? m_rt.Calc.ExpressionText : ""; } }
        public string Units { get { return ""; } }
        /// <summary>
        /// Precision and scale are fixed values here, rather than coming from the measure's data
        /// type as in ADOMD.NET.
        /// </summary>
        public int NumericPrecision { get { return 16; } }
        public short NumericScale { get { return 0; } }
    }

    public sealed class NamedSetCollection : ReadOnlyList<NamedSet>
    {
        internal NamedSetCollection(IEnumerable<NamedSet> items) : base(items) { }
        /// <summary>
        /// An unknown name gives null in this stub, unlike ADOMD.NET, which throws
        /// ArgumentException.
        /// </summary>
        public NamedSet this[string name] { get { return Find(name); } }
        public NamedSet Find(string name) { return Items.FirstOrDefault(s => Names.Eq(s.Name, name)); }
    }

    public sealed class NamedSet
    {
        readonly NamedSetDef m_def;
        internal NamedSet(CubeDef cube, NamedSetDef def) { ParentCube = cube; m_def = def; }
        public CubeDef ParentCube { get; private set; }
        public string Name { get { return m_def.Name; } }
        public string Caption { get { return m_def.Name; } }
        public string Description { get { return ""; } }
        public string DisplayFolder { get { return ""; } }
        public string Expression { get { return m_def.ExpressionText; } }
    }

    public sealed class KpiCollection : ReadOnlyList<Kpi>
    {
        /// <summary>
        /// Has no name indexer or Find method, unlike ADOMD.NET's KpiCollection.
        /// </summary>
        internal KpiCollection(IEnumerable<Kpi> items) : base(items) { }
    }

    public sealed class Kpi
    {
        public string Name { get { return ""; } }
        public string Caption { get { return ""; } }
    }
}
