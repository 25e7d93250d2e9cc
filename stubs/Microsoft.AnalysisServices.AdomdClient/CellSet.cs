// Stand-in for ADOMD.NET's CellSet, Axis, Position, Member, Cell and their collections, filled by
// the stand-in local-cube engine's query results.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AnalysisServices.AdomdClient.Mdx;

namespace Microsoft.AnalysisServices.AdomdClient
{
    public enum MemberTypeEnum { Unknown = 0, Regular = 1, All = 2, Measure = 3, Formula = 4 }

    /// <summary>A read-only list with an indexer, Count and enumeration, as the ADOMD collections offer.</summary>
    public abstract class ReadOnlyList<T> : IEnumerable<T>
    {
        internal readonly List<T> Items;
        internal ReadOnlyList(IEnumerable<T> items) { Items = items.ToList(); }
        public int Count { get { return Items.Count; } }
        public T this[int index] { get { return Items[index]; } }
        public IEnumerator<T> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return Items.GetEnumerator(); }
        public void CopyTo(T[] array, int index) { Items.CopyTo(array, index); }
    }

    public sealed class CellSet
    {
        readonly QueryResult m_result;
        readonly AxisCollection m_axes;
        readonly CellCollection m_cells;

        internal CellSet(AdomdConnection connection, QueryResult result)
        {
            m_result = result;
            var axes = new List<Axis>();
            for (int a = 0; a < result.Axes.Count; a++)
                axes.Add(new Axis(connection, a, result.Axes[a], result.AxisProperties[a]));
            m_axes = new AxisCollection(axes);
            FilterAxis = new Axis(connection, -1, result.Slicer.Length > 0 ? new List<RtMember[]> { result.Slicer } : new List<RtMember[]>(), null);
            var cells = new List<Cell>();
            for (int i = 0; i < result.Values.Length; i++)
                cells.Add(new Cell(result.Values[i], result.Formats[i], result.Errors[i], i));
            m_cells = new CellCollection(cells, axes.Count > 0 ? axes[0].Positions.Count : 1);
        }

        public AxisCollection Axes { get { return m_axes; } }
        /// <summary>The slicer (WHERE) members.</summary>
        public Axis FilterAxis { get; private set; }
        public CellCollection Cells { get { return m_cells; } }
        public Cell this[int index] { get { return m_cells[index]; } }
        public Cell this[int index1, int index2] { get { return m_cells[index1, index2]; } }
        public Cell this[params int[] indexes]
        {
            get
            {
                int ordinal = 0, factor = 1;
                for (int i = 0; i < indexes.Length; i++)
                {
                    ordinal += indexes[i] * factor;
                    factor *= i < m_axes.Count ? m_axes[i].Positions.Count : 1;
                }
                return m_cells[ordinal];
            }
        }
        public Cell this[ICollection<Position> positions] { get { return this[positions.Select(p => p.Ordinal).ToArray()]; } }
    }

    public sealed class AxisCollection : ReadOnlyList<Axis>
    {
        internal AxisCollection(IEnumerable<Axis> items) : base(items) { }
        public Axis this[string name] { get { return Items.FirstOrDefault(a => a.Name == name); } }
    }

    public sealed class Axis
    {
        readonly PositionCollection m_positions;
        internal Axis(AdomdConnection connection, int ordinal, List<RtMember[]> tuples, List<string> properties)
        {
            Name = ordinal < 0 ? "SlicerAxis" : "Axis" + ordinal;
            var positions = new List<Position>();
            for (int i = 0; i < tuples.Count; i++)
            {
                var members = new List<Member>();
                for (int k = 0; k < tuples[i].Length; k++)
                {
                    RtMember m = tuples[i][k];
                    bool drilled = i + 1 < tuples.Count && tuples[i + 1].Length > k && tuples[i + 1][k].Parent != null && tuples[i + 1][k].Parent.UniqueName == m.UniqueName;
                    bool parentSame = i > 0 && tuples[i - 1].Length > k && tuples[i - 1][k].Parent == m.Parent;
                    members.Add(new Member(connection, m, properties, drilled, parentSame));
                }
                positions.Add(new Position(i, members));
            }
            m_positions = new PositionCollection(positions);
        }

        public string Name { get; private set; }
        public PositionCollection Positions { get { return m_positions; } }
    }

    public sealed class PositionCollection : ReadOnlyList<Position>
    {
        internal PositionCollection(IEnumerable<Position> items) : base(items) { }
        public new Enumerator GetEnumerator() { return new Enumerator(this); }

        public struct Enumerator : IEnumerator<Position>
        {
            readonly PositionCollection m_collection;
            int m_index;
            internal Enumerator(PositionCollection collection) { m_collection = collection; m_index = -1; }
            public Position Current { get { return m_collection.Items[m_index]; } }
            object IEnumerator.Current { get { return Current; } }
            public bool MoveNext() { return ++m_index < m_collection.Items.Count; }
            public void Reset() { m_index = -1; }
            public void Dispose() { }
        }
    }

    public sealed class Position
    {
        internal Position(int ordinal, List<Member> members) { Ordinal = ordinal; Members = new MemberCollection(members); }
        public int Ordinal { get; private set; }
        public MemberCollection Members { get; private set; }
    }

    public sealed class MemberCollection : ReadOnlyList<Member>
    {
        internal MemberCollection(IEnumerable<Member> items) : base(items) { }
        public Member this[string name] { get { return Items.FirstOrDefault(m => Names.Eq(m.Name, name) || Names.Eq(m.UniqueName, name)); } }
        public Member Find(string name) { return this[name]; }
    }

    public sealed class Member
    {
        readonly AdomdConnection m_connection;
        internal readonly RtMember Rt;
        readonly List<string> m_requested;

        internal Member(AdomdConnection connection, RtMember rt, List<string> requestedProperties, bool drilledDown, bool parentSameAsPrevious)
        {
            m_connection = connection;
            Rt = rt;
            m_requested = requestedProperties ?? new List<string>();
            DrilledDown = drilledDown;
            ParentSameAsPrevious = parentSameAsPrevious;
        }

        public string Name { get { return Rt.Name; } }
        public string UniqueName { get { return Rt.UniqueName; } }
        /// <summary>
        /// The caption is the member's name in this stub, while in ADOMD.NET the caption is
        /// reported separately by the server and can differ from the name.
        /// </summary>
        public string Caption { get { return Rt.Caption; } }
        /// <summary>
        /// The description is always an empty string in this stub, while ADOMD.NET returns the
        /// description stored for the member.
        /// </summary>
        public string Description { get { return ""; } }
        /// <summary>The unique name of the member's level.</summary>
        public string LevelName { get { return Rt.Level.UniqueName; } }
        public int LevelDepth { get { return Rt.Depth; } }
        public long ChildCount { get { return Rt.Children.Count; } }
        public bool DrilledDown { get; private set; }
        public bool ParentSameAsPrevious { get; private set; }
        public MemberTypeEnum Type
        {
            get { return Rt.IsCalculated ? MemberTypeEnum.Formula : Rt.IsAll ? MemberTypeEnum.All : Rt.MeasureIndex >= 0 ? MemberTypeEnum.Measure : MemberTypeEnum.Regular; }
        }
        public Member Parent { get { return Rt.Parent == null ? null : new Member(m_connection, Rt.Parent, null, false, false); } }
        public Level ParentLevel { get { return Metadata.LevelOf(m_connection, Rt.Level); } }

        public MemberCollection GetChildren() { return new MemberCollection(Rt.Children.Select(c => new Member(m_connection, c, null, false, false))); }
        /// <summary>
        /// The filters argument is ignored in this stub, so only start and count narrow the
        /// children, while ADOMD.NET applies the given member filters.
        /// </summary>
        public MemberCollection GetChildren(long start, long count, params object[] filters)
        {
            return new MemberCollection(Rt.Children.Skip((int)start).Take((int)count).Select(c => new Member(m_connection, c, null, false, false)));
        }

        /// <summary>The properties asked for by the query's PROPERTIES clause.</summary>
        public MemberPropertyCollection MemberProperties
        {
            get { return new MemberPropertyCollection(m_requested.Select(p => new MemberProperty(p, Rt.Level.UniqueName + "." + Names.Quote(p), SafeProperty(p)))); }
        }

        /// <summary>The intrinsic and level member properties.</summary>
        public PropertyCollection Properties
        {
            get
            {
                var names = new List<string> { "CATALOG_NAME", "CUBE_NAME", "DIMENSION_UNIQUE_NAME", "HIERARCHY_UNIQUE_NAME", "LEVEL_UNIQUE_NAME", "LEVEL_NUMBER", "MEMBER_NAME", "MEMBER_UNIQUE_NAME", "MEMBER_CAPTION", "MEMBER_TYPE", "CHILDREN_CARDINALITY", "PARENT_LEVEL", "PARENT_UNIQUE_NAME", "MEMBER_KEY" };
                names.AddRange(Rt.Level.PropertyNames);
                return new PropertyCollection(names.Select(n => new Property(n, SafeProperty(n))));
            }
        }

        object SafeProperty(string p)
        {
            switch (p.ToUpperInvariant())
            {
                case "CATALOG_NAME": return m_connection != null ? m_connection.Database : "";
                case "CUBE_NAME": return Rt.Hierarchy.Dimension.Cube != null ? Rt.Hierarchy.Dimension.Cube.Name : "";
                case "MEMBER_TYPE": return (int)Type;
                case "PARENT_LEVEL": return Rt.Parent != null ? Rt.Parent.Depth : 0;
                case "PARENT_COUNT": return Rt.Parent != null ? 1 : 0;
                case "MEMBER_KEY": case "KEY": return Rt.Key;
            }
            try { return Evaluator.Property(Rt, p); }
            catch (MdxException) { return null; }
        }

        public override string ToString() { return UniqueName; }
    }

    public sealed class MemberProperty
    {
        internal MemberProperty(string name, string uniqueName, object value) { Name = name; UniqueName = uniqueName; Value = value; }
        public string Name { get; private set; }
        public string UniqueName { get; private set; }
        public object Value { get; private set; }
    }

    public sealed class MemberPropertyCollection : ReadOnlyList<MemberProperty>
    {
        internal MemberPropertyCollection(IEnumerable<MemberProperty> items) : base(items) { }
        public MemberProperty this[string name] { get { return Find(name); } }
        public MemberProperty Find(string name) { return Items.FirstOrDefault(p => Names.Eq(p.Name, name) || Names.Eq(p.UniqueName, name)); }
    }

    public sealed class Property
    {
        internal Property(string name, object value) { Name = name; Value = value; }
        public string Name { get; private set; }
        public object Value { get; private set; }
        public Type Type { get { return Value == null ? typeof(object) : Value.GetType(); } }
    }

    public sealed class PropertyCollection : ReadOnlyList<Property>
    {
        internal PropertyCollection(IEnumerable<Property> items) : base(items) { }
        public Property this[string name]
        {
            get
            {
                Property p = Find(name);
                if (p == null) throw new ArgumentException("The property '" + name + "' does not exist.");
                return p;
            }
        }
        public Property Find(string name) { return Items.FirstOrDefault(p => Names.Eq(p.Name, name)); }
    }

    public sealed class Cell
    {
        readonly object m_value;
        readonly string m_format, m_error;
        readonly int m_ordinal;

        internal Cell(object value, string format, string error, int ordinal)
        {
            m_value = value;
            m_format = format ?? "";
            m_error = error;
            m_ordinal = ordinal;
        }

        public object Value { get { return m_value; } }
        public string FormattedValue { get { return m_error != null ? "#Error " + m_error : QueryRunner.FormatValue(m_value, m_format); } }

        public CellPropertyCollection CellProperties
        {
            get
            {
                // The same four cell properties are always returned here, whatever the query asks
                // for, while ADOMD.NET returns the cell properties named in the query's CELL
                // PROPERTIES clause.
                return new CellPropertyCollection(new[]
                {
                    new CellProperty("VALUE", m_value),
                    new CellProperty("FORMATTED_VALUE", FormattedValue),
                    new CellProperty("FORMAT_STRING", m_format),
                    new CellProperty("CELL_ORDINAL", (uint)m_ordinal),
                });
            }
        }
    }

    public sealed class CellProperty
    {
        internal CellProperty(string name, object value) { Name = name; Value = value; }
        public string Name { get; private set; }
        public string Namespace { get { return ""; } }
        public object Value { get; private set; }
    }

    public sealed class CellPropertyCollection : ReadOnlyList<CellProperty>
    {
        internal CellPropertyCollection(IEnumerable<CellProperty> items) : base(items) { }
        public CellProperty this[string name]
        {
            get
            {
                CellProperty p = Find(name);
                if (p == null) throw new ArgumentException("The cell property '" + name + "' does not exist.");
                return p;
            }
        }
        public CellProperty Find(string name) { return Items.FirstOrDefault(p => Names.Eq(p.Name, name)); }
    }

    public sealed class CellCollection : ReadOnlyList<Cell>
    {
        readonly int m_columns;
        internal CellCollection(IEnumerable<Cell> items, int columns) : base(items) { m_columns = columns; }
        public Cell this[int column, int row] { get { return Items[row * m_columns + column]; } }
    }
}
