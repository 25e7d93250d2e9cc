// Stand-in for the ActiveQueryBuilder query model: names, the metadata of the connection's
// objects, and the model of one SELECT (FROM clause with its data sources and joins, the criteria
// list of output expressions). Changing the model tells the owning QueryBuilder, which writes the
// new SQL and raises SQLUpdated.
using System;
using System.Collections;
using System.Collections.Generic;

namespace ActiveDatabaseSoftware.ActiveQueryBuilder
{
    /// <summary>A dotted name such as schema.table or table.field, kept unquoted part by part.</summary>
    public class SQLQualifiedName
    {
        internal SQLQualifiedName(string[] parts, BaseSyntaxProvider syntax)
        {
            Parts = parts;
            Syntax = syntax;
        }

        internal readonly string[] Parts;
        internal readonly BaseSyntaxProvider Syntax;

        internal string LastPart { get { return Parts[Parts.Length - 1]; } }

        /// <summary>The name as written in SQL, each part quoted where needed.</summary>
        public string QualifiedName
        {
            get { return string.Join(".", Array.ConvertAll(Parts, p => Syntax.Quote(p))); }
        }

        public string QualifiedNameWithoutQuotes
        {
            get { return string.Join(".", Parts); }
        }

        public override string ToString()
        {
            return QualifiedName;
        }
    }

    public class SQLContext
    {
        internal SQLContext(QueryBuilder owner)
        {
            _owner = owner;
        }

        private readonly QueryBuilder _owner;

        public SQLQualifiedName ParseQualifiedName(string name)
        {
            return SqlText.ParseName(name, _owner.Syntax);
        }
    }

    public class MetadataField
    {
        internal MetadataField(SQLQualifiedName name, Type fieldType)
        {
            Name = name;
            FieldType = fieldType;
        }

        public SQLQualifiedName Name { get; private set; }

        internal Type FieldType { get; private set; }
    }

    public class MetadataFieldList : IEnumerable
    {
        internal MetadataFieldList(List<MetadataField> fields)
        {
            _fields = fields;
        }

        private readonly List<MetadataField> _fields;

        public int Count { get { return _fields.Count; } }

        public MetadataField this[int index] { get { return _fields[index]; } }

        public IEnumerator GetEnumerator()
        {
            return _fields.GetEnumerator();
        }
    }

    /// <summary>A table or view of the connected database.</summary>
    public class MetadataObject
    {
        internal MetadataObject(QueryBuilder owner, string schema, string name)
        {
            _owner = owner;
            Schema = schema ?? "";
            Name = name;
        }

        private readonly QueryBuilder _owner;
        private List<MetadataField> _fields;

        internal string Schema { get; private set; }
        internal string Name { get; private set; }

        internal SQLQualifiedName FullName
        {
            get { return new SQLQualifiedName(Schema == "" ? new[] { Name } : new[] { Schema, Name }, _owner.Syntax); }
        }

        /// <summary>The object's own name without its schema, quoted where needed.</summary>
        public string NonQualifiedNameNames
        {
            get { return _owner.Syntax.Quote(Name); }
        }

        /// <summary>The fields, read from the connection the first time they are asked for.</summary>
        internal List<MetadataField> Fields
        {
            get
            {
                if (_fields == null)
                {
                    List<MetadataField> fields = new List<MetadataField>();
                    if (_owner.MetadataProvider != null && _owner.MetadataProvider.Connection != null)
                    {
                        foreach (KeyValuePair<string, Type> f in _owner.MetadataProvider.ReadFields(FullName.QualifiedName))
                            fields.Add(new MetadataField(new SQLQualifiedName(new[] { f.Key }, _owner.Syntax), f.Value));
                    }
                    _fields = fields;
                }
                return _fields;
            }
        }

        internal MetadataField FindField(string name)
        {
            return Fields.Find(f => string.Equals(f.Name.LastPart, name, StringComparison.OrdinalIgnoreCase));
        }

        internal bool Matches(string[] parts)
        {
            if (parts.Length == 1)
                return string.Equals(parts[0], Name, StringComparison.OrdinalIgnoreCase);
            return parts.Length == 2 && string.Equals(parts[1], Name, StringComparison.OrdinalIgnoreCase)
                && string.Equals(parts[0], Schema, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>The objects read from the metadata provider.</summary>
    public class MetadataContainer
    {
        internal MetadataContainer(QueryBuilder owner)
        {
            _owner = owner;
        }

        private readonly QueryBuilder _owner;
        internal readonly List<MetadataObject> Objects = new List<MetadataObject>();

        public void Clear()
        {
            Objects.Clear();
            _owner.MetadataChanged();
        }

        /// <summary>The object a name in the SQL stands for; one not in the metadata is made up from the name.</summary>
        internal MetadataObject Find(string[] parts)
        {
            MetadataObject found = Objects.Find(o => o.Matches(parts));
            if (found == null && parts.Length == 1)
                found = Objects.Find(o => string.Equals(o.Name, parts[0], StringComparison.OrdinalIgnoreCase));
            if (found == null)
                found = new MetadataObject(_owner, parts.Length > 1 ? string.Join(".", parts, 0, parts.Length - 1) : "", parts[parts.Length - 1]);
            return found;
        }
    }

    /// <summary>A table or view in the FROM clause, with its alias and the join that brings it in.</summary>
    public class DataSource
    {
        internal DataSource(UnionSubQuery query, MetadataObject metadataObject, string alias)
        {
            Query = query;
            MetadataObject = metadataObject;
            _alias = alias ?? "";
        }

        internal readonly UnionSubQuery Query;
        internal readonly MetadataObject MetadataObject;
        private string _alias;

        /// <summary>null for the first source and one after a comma, else e.g. "INNER JOIN".</summary>
        internal string JoinType;
        internal string JoinCondition;

        public string DataSourceName
        {
            get { return MetadataObject.FullName.QualifiedName; }
        }

        public string Alias
        {
            get { return _alias; }
            set { _alias = value ?? ""; Query.Changed(); }
        }

        public string Caption
        {
            get { return MetadataObject.Name; }
        }

        public MetadataFieldList Fields
        {
            get { return new MetadataFieldList(MetadataObject.Fields); }
        }

        /// <summary>How the SQL refers to this source: its alias, else its name.</summary>
        internal string NameInQuery
        {
            get { return _alias != "" ? Query.Syntax.Quote(_alias) : DataSourceName; }
        }

        internal bool Matches(string[] prefix)
        {
            if (_alias != "")
                return prefix.Length == 1 && string.Equals(prefix[0], _alias, StringComparison.OrdinalIgnoreCase);
            return MetadataObject.Matches(prefix);
        }
    }

    public class FromClause
    {
        internal readonly List<DataSource> Items = new List<DataSource>();

        /// <summary>Adds to list every data source of the given class.</summary>
        public void GetDatasourceByClass(Type type, ArrayList list)
        {
            foreach (DataSource ds in Items)
            {
                if (type.IsInstanceOfType(ds))
                    list.Add(ds);
            }
        }
    }

    /// <summary>One line of the criteria list: an expression, its alias and whether it is output.</summary>
    public class CriteriaItem
    {
        internal CriteriaItem(CriteriaList owner)
        {
            _owner = owner;
        }

        private readonly CriteriaList _owner;
        internal CriteriaList Owner { get { return _owner; } }
        private string _expression = "";
        private string _alias = "";
        private bool _select = true;

        /// <summary>The data source the expression reads from, where it reads from one only.</summary>
        public DataSource ExpressionDatasource { get; internal set; }

        /// <summary>The field the expression is, for a plain field of ExpressionDatasource.</summary>
        internal MetadataField Field;

        public string ExpressionString
        {
            get { return _expression; }
            set
            {
                _expression = value ?? "";
                SqlText.ResolveExpression(this, _owner.Query);
                _owner.Query.Changed();
            }
        }

        internal void SetExpression(string expression)
        {
            _expression = expression;
        }

        public string AliasString
        {
            get { return _alias; }
            set { _alias = value ?? ""; _owner.Query.Changed(); }
        }

        public bool Select
        {
            get { return _select; }
            set { _select = value; _owner.Query.Changed(); }
        }

        internal void SetAlias(string alias)
        {
            _alias = alias ?? "";
        }
    }

    public class CriteriaList
    {
        internal CriteriaList(UnionSubQuery query)
        {
            Query = query;
        }

        internal readonly UnionSubQuery Query;
        internal readonly List<CriteriaItem> Items = new List<CriteriaItem>();

        public int Count { get { return Items.Count; } }

        public CriteriaItem this[int index] { get { return Items[index]; } }

        /// <summary>Adds an output line for a field of the data source.</summary>
        public CriteriaItem AddField(DataSource dataSource, SQLQualifiedName fieldName)
        {
            CriteriaItem item = new CriteriaItem(this);
            item.ExpressionDatasource = dataSource;
            item.Field = dataSource.MetadataObject.FindField(fieldName.LastPart)
                ?? new MetadataField(new SQLQualifiedName(new[] { fieldName.LastPart }, Query.Syntax), null);
            item.SetExpression(dataSource.NameInQuery + "." + item.Field.Name.QualifiedName);
            Items.Add(item);
            Query.Changed();
            return item;
        }

        /// <summary>The line that is the given field of the data source, or null.</summary>
        public CriteriaItem FindField(DataSource dataSource, SQLQualifiedName fieldName)
        {
            return Items.Find(i => i.ExpressionDatasource == dataSource && i.Field != null
                && string.Equals(i.Field.Name.LastPart, fieldName.LastPart, StringComparison.OrdinalIgnoreCase));
        }

        internal void Remove(CriteriaItem item)
        {
            Items.Remove(item);
            Query.Changed();
        }

        public void BeginUpdate()
        {
            if (Query.Owner != null)
                Query.Owner.BeginUpdate();
        }

        public void EndUpdate()
        {
            if (Query.Owner != null)
                Query.Owner.EndUpdate();
        }
    }

    /// <summary>One SELECT: its FROM clause, its criteria list and the clauses kept as text.</summary>
    public class UnionSubQuery
    {
        internal UnionSubQuery(QueryBuilder owner)
        {
            Owner = owner;
            FromClause = new FromClause();
            CriteriaList = new CriteriaList(this);
        }

        internal readonly QueryBuilder Owner;

        public FromClause FromClause { get; private set; }

        public CriteriaList CriteriaList { get; private set; }

        /// <summary>DISTINCT, TOP n and the like, as written.</summary>
        internal string SelectPrefix = "";

        /// <summary>WHERE, GROUP BY, HAVING, ORDER BY ..., as written.</summary>
        internal string Tail = "";

        internal bool Building;

        internal BaseSyntaxProvider Syntax { get { return Owner.Syntax; } }

        internal void Changed()
        {
            if (!Building)
                Owner.ModelChanged();
        }
    }

    public class SubQuery
    {
        internal SubQuery(UnionSubQuery union)
        {
            ActiveUnionSubquery = union;
        }

        public UnionSubQuery ActiveUnionSubquery { get; private set; }
    }

    /// <summary>A part of the query builder's view that owns controls (used for context menus).</summary>
    public abstract class ControlOwner
    {
    }
}

namespace ActiveDatabaseSoftware.ActiveQueryBuilder.View
{
    /// <summary>The box that shows one data source in the diagram.</summary>
    public class DataSourceObject : ControlOwner
    {
        internal DataSourceObject(DataSource dataSource)
        {
            DataSource = dataSource;
        }

        internal DataSource DataSource { get; private set; }

        public MetadataObject DatabaseObject
        {
            get { return DataSource.MetadataObject; }
        }
    }
}
