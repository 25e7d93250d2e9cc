// Stand-in: the schema rowsets (DISCOVER_PROPERTIES, DBSCHEMA_CATALOGS, MDSCHEMA_*) of the
// stand-in local-cube engine, read from the opened cubes and the session's calculated members and sets.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Microsoft.AnalysisServices.AdomdClient.Mdx;

namespace Microsoft.AnalysisServices.AdomdClient
{
    internal static class SchemaRowsets
    {
        static readonly Dictionary<string, string[]> s_positional = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "DBSCHEMA_CATALOGS", new[] { "CATALOG_NAME" } },
            { "MDSCHEMA_CUBES", new[] { "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME" } },
            { "MDSCHEMA_DIMENSIONS", new[] { "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "DIMENSION_NAME", "DIMENSION_UNIQUE_NAME" } },
            { "MDSCHEMA_HIERARCHIES", new[] { "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "DIMENSION_UNIQUE_NAME", "HIERARCHY_NAME", "HIERARCHY_UNIQUE_NAME" } },
            { "MDSCHEMA_LEVELS", new[] { "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "DIMENSION_UNIQUE_NAME", "HIERARCHY_UNIQUE_NAME", "LEVEL_NAME", "LEVEL_UNIQUE_NAME" } },
            { "MDSCHEMA_MEASURES", new[] { "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "MEASURE_NAME", "MEASURE_UNIQUE_NAME" } },
            { "MDSCHEMA_MEMBERS", new[] { "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "DIMENSION_UNIQUE_NAME", "HIERARCHY_UNIQUE_NAME", "LEVEL_UNIQUE_NAME", "LEVEL_NUMBER", "MEMBER_NAME", "MEMBER_UNIQUE_NAME", "MEMBER_CAPTION", "MEMBER_TYPE", "TREE_OP" } },
            { "MDSCHEMA_SETS", new[] { "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "SET_NAME", "SCOPE" } },
            { "MDSCHEMA_PROPERTIES", new[] { "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "DIMENSION_UNIQUE_NAME", "HIERARCHY_UNIQUE_NAME", "LEVEL_UNIQUE_NAME", "MEMBER_UNIQUE_NAME", "PROPERTY_TYPE", "PROPERTY_NAME" } },
            { "MDSCHEMA_KPIS", new[] { "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "KPI_NAME" } },
            { "MDSCHEMA_MEASUREGROUPS", new[] { "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "MEASUREGROUP_NAME" } },
            { "DISCOVER_PROPERTIES", new[] { "PropertyName" } },
        };

        public static AdomdRestrictionCollection FromArray(string schema, object[] values)
        {
            var r = new AdomdRestrictionCollection();
            if (values == null) return r;
            string[] names;
            if (!s_positional.TryGetValue(schema, out names)) return r;
            for (int i = 0; i < values.Length && i < names.Length; i++)
                if (values[i] != null) r.Add(names[i], values[i]);
            return r;
        }

        public static DataSet Get(AdomdConnection conn, string schema, AdomdRestrictionCollection restrictions)
        {
            DataTable t;
            switch ((schema ?? "").ToUpperInvariant())
            {
                case "DISCOVER_PROPERTIES": t = DiscoverProperties(conn); break;
                case "DBSCHEMA_CATALOGS": t = Catalogs(conn); break;
                case "MDSCHEMA_CUBES": t = Cubes(conn); break;
                case "MDSCHEMA_DIMENSIONS": t = Dimensions(conn); break;
                case "MDSCHEMA_HIERARCHIES": t = Hierarchies(conn); break;
                case "MDSCHEMA_LEVELS": t = Levels(conn); break;
                case "MDSCHEMA_MEASURES": t = Measures(conn); break;
                case "MDSCHEMA_MEMBERS": t = Members(conn, ref restrictions); break;
                case "MDSCHEMA_SETS": t = Sets(conn); break;
                case "MDSCHEMA_PROPERTIES": t = Properties(conn); break;
                // Here MDSCHEMA_KPIS always comes back with its columns but no rows. Analysis
                // Services instead lists the KPIs defined on each cube.
                case "MDSCHEMA_KPIS": t = Table("MDSCHEMA_KPIS", "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "MEASUREGROUP_NAME", "KPI_NAME", "KPI_CAPTION", "KPI_DESCRIPTION", "KPI_DISPLAY_FOLDER", "KPI_VALUE", "KPI_GOAL", "KPI_STATUS", "KPI_TREND", "KPI_STATUS_GRAPHIC", "KPI_TREND_GRAPHIC", "KPI_WEIGHT", "KPI_CURRENT_TIME_MEMBER", "KPI_PARENT_KPI_NAME", "SCOPE"); break;
                case "MDSCHEMA_MEASUREGROUPS":
                    t = Table("MDSCHEMA_MEASUREGROUPS", "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "MEASUREGROUP_NAME", "DESCRIPTION", "IS_WRITE_ENABLED", "MEASUREGROUP_CAPTION");
                    // Each cube reports exactly one measure group, named after the cube itself,
                    // whereas an Analysis Services cube lists each of its own measure groups.
                    // Measures fills MEASUREGROUP_NAME with the same cube name, so the two rowsets
                    // match each other.
                    foreach (RtCube c in conn.RtCubes) t.Rows.Add(conn.Database, null, c.Name, c.Name, "", false, c.Name);
                    break;
                default:
                    // Any other schema rowset throws here, such as DISCOVER_XML_METADATA or
                    // MDSCHEMA_FUNCTIONS, though Analysis Services answers those.
                    throw new AdomdErrorResponseException("The schema rowset '" + schema + "' is not supported by the local cube engine.");
            }
            Filter(t, restrictions);
            var ds = new DataSet();
            ds.Tables.Add(t);
            return ds;
        }

        static void Filter(DataTable t, AdomdRestrictionCollection restrictions)
        {
            foreach (AdomdRestriction r in restrictions)
            {
                string name = r.Name ?? "";
                if (r.Value == null || name.Equals("TREE_OP", StringComparison.OrdinalIgnoreCase)) continue;
                if (name.Equals("CUBE_SOURCE", StringComparison.OrdinalIgnoreCase))
                {
                    // 1 = cubes: every object of the local cube engine belongs to a cube.
                    if ((Convert.ToInt32(r.Value, CultureInfo.InvariantCulture) & 1) == 0) t.Rows.Clear();
                    continue;
                }
                if (name.EndsWith("_VISIBILITY", StringComparison.OrdinalIgnoreCase))
                {
                    string col = name.Substring(0, name.Length - "_VISIBILITY".Length) + "_IS_VISIBLE";
                    if (!t.Columns.Contains(col)) throw new AdomdErrorResponseException("The restriction '" + name + "' is not valid for the schema rowset " + t.TableName + ".");
                    int mask = Convert.ToInt32(r.Value, CultureInfo.InvariantCulture);
                    foreach (DataRow row in t.Select())
                    {
                        bool visible = (bool)row[col];
                        if ((mask & (visible ? 1 : 2)) == 0) row.Delete();
                    }
                    t.AcceptChanges();
                    continue;
                }
                if (!t.Columns.Contains(name)) throw new AdomdErrorResponseException("The restriction '" + name + "' is not valid for the schema rowset " + t.TableName + ".");
                string value = Convert.ToString(r.Value, CultureInfo.InvariantCulture);
                foreach (DataRow row in t.Select())
                    if (!string.Equals(Convert.ToString(row[name], CultureInfo.InvariantCulture), value, StringComparison.OrdinalIgnoreCase)) row.Delete();
                t.AcceptChanges();
            }
        }

        static DataTable Table(string name, params string[] columns)
        {
            var t = new DataTable(name);
            foreach (string c in columns)
            {
                Type type = typeof(string);
                if (c.EndsWith("_IS_VISIBLE") || c.StartsWith("IS_") || c == "IsRequired") type = typeof(bool);
                else if (c.EndsWith("_ORDINAL") || c.EndsWith("_NUMBER") || c.EndsWith("_TYPE") && c != "CUBE_TYPE" && c != "STRUCTURE_TYPE" || c.EndsWith("_CARDINALITY") || c == "MEASURE_AGGREGATOR" || c == "DATA_TYPE" || c == "SCOPE" || c == "CUBE_SOURCE" || c == "STRUCTURE" || c == "PARENT_LEVEL" || c == "PARENT_COUNT" || c == "HIERARCHY_ORIGIN" || c == "LEVEL_ORIGIN" || c == "PROPERTY_CONTENT_TYPE")
                    type = typeof(int);
                else if (c == "CREATED_ON" || c.StartsWith("LAST_") || c == "DATE_MODIFIED") type = typeof(DateTime);
                t.Columns.Add(c, type);
            }
            return t;
        }

        static DataTable DiscoverProperties(AdomdConnection conn)
        {
            DataTable t = Table("DISCOVER_PROPERTIES", "PropertyName", "PropertyDescription", "PropertyType", "PropertyAccessType", "IsRequired", "Value");
            // Only three properties are returned, and DBMSVersion and ProviderVersion both report
            // conn.ServerVersion. Analysis Services answers DISCOVER_PROPERTIES with many more
            // rows, each holding its own value.
            t.Rows.Add("DBMSVersion", "The version of the OLAP engine", "string", "Read", false, conn.ServerVersion);
            t.Rows.Add("ProviderVersion", "The version of the provider", "string", "Read", false, conn.ServerVersion);
            t.Rows.Add("Catalog", "The current catalog", "string", "ReadWrite", false, conn.Database);
            return t;
        }

        static DataTable Catalogs(AdomdConnection conn)
        {
            DataTable t = Table("DBSCHEMA_CATALOGS", "CATALOG_NAME", "DESCRIPTION", "ROLES", "DATE_MODIFIED");
            // For a local cube, or when ServerRoot is null, the single catalog row gets
            // DateTime.Now as DATE_MODIFIED rather than the time the catalog last changed.
            // Otherwise each subfolder of ServerRoot is reported as a catalog, with that folder's
            // last write time.
            if (conn.IsLocal || conn.ServerRoot == null) t.Rows.Add(conn.Database, "", "", DateTime.Now);
            else
            {
                foreach (string d in System.IO.Directory.GetDirectories(conn.ServerRoot).OrderBy(x => x, StringComparer.OrdinalIgnoreCase))
                    t.Rows.Add(System.IO.Path.GetFileName(d), "", "", System.IO.Directory.GetLastWriteTime(d));
            }
            return t;
        }

        static DataTable Cubes(AdomdConnection conn)
        {
            DataTable t = Table("MDSCHEMA_CUBES", "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "CUBE_TYPE", "CUBE_GUID", "CREATED_ON", "LAST_SCHEMA_UPDATE", "SCHEMA_UPDATED_BY", "LAST_DATA_UPDATE", "DATA_UPDATED_BY", "DESCRIPTION", "IS_DRILLTHROUGH_ENABLED", "IS_LINKABLE", "IS_WRITE_ENABLED", "IS_SQL_ENABLED", "CUBE_CAPTION", "BASE_CUBE_NAME", "CUBE_SOURCE");
            foreach (RtCube c in conn.RtCubes)
                t.Rows.Add(conn.Database, null, c.Name, "CUBE", null, c.LastProcessed, c.LastProcessed, null, c.LastProcessed, null, "", false, false, false, false, c.Name, null, 1);
            return t;
        }

        static int DimensionType(RtDimension d)
        {
            if (d.IsMeasures) return 2;
            return Names.Eq(d.Type, "TIME") ? 1 : 3;
        }

        static DataTable Dimensions(AdomdConnection conn)
        {
            DataTable t = Table("MDSCHEMA_DIMENSIONS", "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "DIMENSION_NAME", "DIMENSION_UNIQUE_NAME", "DIMENSION_GUID", "DIMENSION_CAPTION", "DIMENSION_ORDINAL", "DIMENSION_TYPE", "DIMENSION_CARDINALITY", "DEFAULT_HIERARCHY", "DESCRIPTION", "IS_VIRTUAL", "IS_READWRITE", "DIMENSION_UNIQUE_SETTINGS", "DIMENSION_MASTER_UNIQUE_NAME", "DIMENSION_IS_VISIBLE");
            foreach (RtCube c in conn.RtCubes)
            {
                int ordinal = 0;
                foreach (RtDimension d in c.Dimensions.Where(x => x.IsMeasures).Concat(c.Dimensions.Where(x => !x.IsMeasures)))
                    t.Rows.Add(conn.Database, null, c.Name, d.Name, d.UniqueName, null, d.Name, ordinal++, DimensionType(d), d.Hierarchies.Sum(h => h.AllMembersOrdered.Count), d.DefaultHierarchy.UniqueName, "", false, false, 0, null, !d.Hidden);
            }
            return t;
        }

        static DataTable Hierarchies(AdomdConnection conn)
        {
            DataTable t = Table("MDSCHEMA_HIERARCHIES", "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "DIMENSION_UNIQUE_NAME", "HIERARCHY_NAME", "HIERARCHY_UNIQUE_NAME", "HIERARCHY_GUID", "HIERARCHY_CAPTION", "DIMENSION_TYPE", "HIERARCHY_CARDINALITY", "DEFAULT_MEMBER", "ALL_MEMBER", "DESCRIPTION", "STRUCTURE", "IS_VIRTUAL", "IS_READWRITE", "DIMENSION_UNIQUE_SETTINGS", "DIMENSION_IS_VISIBLE", "HIERARCHY_ORDINAL", "DIMENSION_IS_SHARED", "HIERARCHY_IS_VISIBLE", "HIERARCHY_ORIGIN", "HIERARCHY_DISPLAY_FOLDER", "INSTANCE_SELECTION", "GROUPING_BEHAVIOR", "STRUCTURE_TYPE");
            foreach (RtCube c in conn.RtCubes)
            {
                Scope s = conn.Session(c);
                int ordinal = 0;
                foreach (RtDimension d in c.Dimensions)
                    foreach (RtHierarchy h in d.Hierarchies)
                        t.Rows.Add(conn.Database, null, c.Name, d.UniqueName, h.Name, h.UniqueName, null, h.Name, DimensionType(d), h.AllMembersOrdered.Count,
                            s.DefaultOf(h).UniqueName, h.AllMember != null ? h.AllMember.UniqueName : null, "", IsParentChild(h) ? 1 : 0, false, false, 0, !d.Hidden, ordinal++, true, !h.Hidden && !d.Hidden,
                            IsParentChild(h) ? 2 : 1, "", 0, 1, IsParentChild(h) ? "ParentChild" : "Natural");
            }
            return t;
        }

        static bool IsParentChild(RtHierarchy h)
        {
            return h.IsParentChild;
        }

        internal static int LevelType(RtLevel l)
        {
            if (l.IsAllLevel) return 1;
            switch ((l.LevelType ?? "").ToUpperInvariant())
            {
                case "YEAR": return 0x14;
                case "QUARTER": return 0x44;
                case "MONTH": return 0x84;
                case "WEEK": return 0x104;
                case "DAY": case "DAYOFWEEK": return 0x204;
                case "HOUR": return 0x304;
                case "MINUTE": return 0x404;
                case "SECONDE": case "SECOND": return 0x804;
            }
            return 0;
        }

        static DataTable Levels(AdomdConnection conn)
        {
            DataTable t = Table("MDSCHEMA_LEVELS", "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "DIMENSION_UNIQUE_NAME", "HIERARCHY_UNIQUE_NAME", "LEVEL_NAME", "LEVEL_UNIQUE_NAME", "LEVEL_GUID", "LEVEL_CAPTION", "LEVEL_NUMBER", "LEVEL_CARDINALITY", "LEVEL_TYPE", "DESCRIPTION", "CUSTOM_ROLLUP_SETTINGS", "LEVEL_UNIQUE_SETTINGS", "LEVEL_IS_VISIBLE", "LEVEL_ORDERING_PROPERTY", "LEVEL_DBTYPE", "LEVEL_MASTER_UNIQUE_NAME", "LEVEL_NAME_SQL_COLUMN_NAME", "LEVEL_KEY_SQL_COLUMN_NAME", "LEVEL_UNIQUE_NAME_SQL_COLUMN_NAME", "LEVEL_ATTRIBUTE_HIERARCHY_NAME", "LEVEL_KEY_CARDINALITY", "LEVEL_ORIGIN");
            foreach (RtCube c in conn.RtCubes)
                foreach (RtHierarchy h in c.Hierarchies)
                    foreach (RtLevel l in h.Levels)
                        t.Rows.Add(conn.Database, null, c.Name, h.Dimension.UniqueName, h.UniqueName, l.Name, l.UniqueName, null, l.Name, l.Depth, l.Members.Count, LevelType(l), "", 0, 0,
                            !l.Hidden && !h.Hidden && !h.Dimension.Hidden, l.Name, 130, null, null, null, null, l.Name, 1, 1);
            return t;
        }

        static int Aggregator(string f)
        {
            switch ((f ?? "").ToUpperInvariant())
            {
                case "SUM": return 1;
                case "COUNT": return 2;
                case "MIN": return 3;
                case "MAX": return 4;
            }
            return 0;
        }

        static DataTable Measures(AdomdConnection conn)
        {
            DataTable t = Table("MDSCHEMA_MEASURES", "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "MEASURE_NAME", "MEASURE_UNIQUE_NAME", "MEASURE_CAPTION", "MEASURE_GUID", "MEASURE_AGGREGATOR", "DATA_TYPE", "NUMERIC_PRECISION", "NUMERIC_SCALE", "MEASURE_UNITS", "DESCRIPTION", "EXPRESSION", "MEASURE_IS_VISIBLE", "LEVELS_LIST", "MEASURE_NAME_SQL_COLUMN_NAME", "MEASURE_UNQUALIFIED_CAPTION", "MEASUREGROUP_NAME", "MEASURE_DISPLAY_FOLDER", "DEFAULT_FORMAT_STRING");
            foreach (RtCube c in conn.RtCubes)
            {
                foreach (RtMember m in c.MeasuresHierarchy.RootMembers)
                {
                    MeasureDef md = c.MeasureDefs[m.MeasureIndex];
                    t.Rows.Add(conn.Database, null, c.Name, m.Name, m.UniqueName, m.Name, null, Aggregator(md.Function), Names.Eq(md.Function, "COUNT") ? 3 : 5, 16, 0, null, "", null, !m.Hidden, null, m.Name, m.Name, c.Name, "", md.Format ?? "");
                }
                foreach (RtMember m in conn.Session(c).CalcsOf(c.MeasuresHierarchy))
                {
                    string f;
                    m.Calc.Properties.TryGetValue("FORMAT_STRING", out f);
                    t.Rows.Add(conn.Database, null, c.Name, m.Name, m.UniqueName, m.Name, null, 127, 12, 0, 0, null, "", m.Calc.ExpressionText, !m.Hidden, null, m.Name, m.Name, c.Name, "", f ?? "");
                }
            }
            return t;
        }

        static DataTable Sets(AdomdConnection conn)
        {
            DataTable t = Table("MDSCHEMA_SETS", "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "SET_NAME", "SCOPE", "DESCRIPTION", "EXPRESSION", "DIMENSIONS", "SET_CAPTION", "SET_DISPLAY_FOLDER");
            foreach (RtCube c in conn.RtCubes)
            {
                Scope s = conn.Session(c);
                foreach (NamedSetDef set in s.Sets.Values)
                {
                    string dims = "";
                    try
                    {
                        if (set.Value == null) set.Value = Evaluator.ToSet(new Evaluator(s).Eval(set.Expression, new Ctx(s, s.DefaultCoordinate(), 0)));
                        if (set.Value.T.Count > 0) dims = string.Join(",", set.Value.T[0].Select(m => m.Hierarchy.UniqueName));
                    }
                    catch (MdxException) { }
                    t.Rows.Add(conn.Database, null, c.Name, set.Name, 1, "", set.ExpressionText, dims, set.Name, "");
                }
            }
            return t;
        }

        static DataTable Properties(AdomdConnection conn)
        {
            DataTable t = Table("MDSCHEMA_PROPERTIES", "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "DIMENSION_UNIQUE_NAME", "HIERARCHY_UNIQUE_NAME", "LEVEL_UNIQUE_NAME", "MEMBER_UNIQUE_NAME", "PROPERTY_TYPE", "PROPERTY_NAME", "PROPERTY_CAPTION", "DATA_TYPE", "CHARACTER_MAXIMUM_LENGTH", "CHARACTER_OCTET_LENGTH", "NUMERIC_PRECISION", "NUMERIC_SCALE", "DESCRIPTION", "PROPERTY_CONTENT_TYPE", "PROPERTY_IS_VISIBLE");
            foreach (RtCube c in conn.RtCubes)
                foreach (RtHierarchy h in c.Hierarchies)
                    foreach (RtLevel l in h.Levels)
                        foreach (string p in l.PropertyNames)
                            t.Rows.Add(conn.Database, null, c.Name, h.Dimension.UniqueName, h.UniqueName, l.UniqueName, null, 1, p, p, 130, null, null, null, null, "", 0, true);
            return t;
        }

        static DataTable Members(AdomdConnection conn, ref AdomdRestrictionCollection restrictions)
        {
            DataTable t = Table("MDSCHEMA_MEMBERS", "CATALOG_NAME", "SCHEMA_NAME", "CUBE_NAME", "DIMENSION_UNIQUE_NAME", "HIERARCHY_UNIQUE_NAME", "LEVEL_UNIQUE_NAME", "LEVEL_NUMBER", "MEMBER_ORDINAL", "MEMBER_NAME", "MEMBER_UNIQUE_NAME", "MEMBER_TYPE", "MEMBER_GUID", "MEMBER_CAPTION", "CHILDREN_CARDINALITY", "PARENT_LEVEL", "PARENT_UNIQUE_NAME", "PARENT_COUNT", "DESCRIPTION", "EXPRESSION", "MEMBER_KEY");
            AdomdRestriction treeOp = restrictions["TREE_OP"];
            AdomdRestriction unique = restrictions["MEMBER_UNIQUE_NAME"];
            AdomdRestriction cubeR = restrictions["CUBE_NAME"];
            var filtered = restrictions;
            foreach (RtCube c in conn.RtCubes)
            {
                if (cubeR != null && !Names.Eq(c.Name, Convert.ToString(cubeR.Value))) continue;
                Scope s = conn.Session(c);
                IEnumerable<RtMember> members = c.Hierarchies.SelectMany(h => h.AllMembersOrdered.Concat(s.CalcsOf(h)));
                if (treeOp != null && unique != null)
                {
                    // Members related to the named one: 1 children, 2 siblings, 4 parent, 8 self, 16 descendants, 32 ancestors.
                    RtMember m = members.FirstOrDefault(x => Names.Eq(x.UniqueName, Convert.ToString(unique.Value)));
                    int op = Convert.ToInt32(treeOp.Value, CultureInfo.InvariantCulture);
                    var list = new List<RtMember>();
                    if (m != null)
                    {
                        if ((op & 32) != 0) for (RtMember p = m.Parent; p != null; p = p.Parent) list.Insert(0, p);
                        if ((op & 4) != 0 && m.Parent != null && !list.Contains(m.Parent)) list.Add(m.Parent);
                        if ((op & 2) != 0) list.AddRange((m.Parent != null ? m.Parent.Children : m.Hierarchy.RootMembers).Where(x => x != m));
                        if ((op & 8) != 0) list.Add(m);
                        if ((op & 1) != 0) list.AddRange(m.Children);
                        if ((op & 16) != 0) list.AddRange(m.Hierarchy.AllMembersOrdered.Where(x => x.IsDescendantOf(m)));
                    }
                    members = list;
                    filtered = Without(restrictions, "MEMBER_UNIQUE_NAME");
                }
                foreach (RtMember m in members)
                    t.Rows.Add(conn.Database, null, c.Name, m.Hierarchy.Dimension.UniqueName, m.Hierarchy.UniqueName, m.Level.UniqueName, m.Depth, m.LevelIndex, m.Name, m.UniqueName,
                        m.IsCalculated ? 4 : m.IsAll ? 2 : m.MeasureIndex >= 0 ? 3 : 1, null, m.Caption, m.Children.Count, m.Parent != null ? m.Parent.Depth : 0,
                        m.Parent != null ? m.Parent.UniqueName : null, m.Parent != null ? 1 : 0, "", m.IsCalculated ? m.Calc.ExpressionText : null, m.Key);
            }
            restrictions = filtered;
            return t;
        }

        static AdomdRestrictionCollection Without(AdomdRestrictionCollection r, string name)
        {
            var n = new AdomdRestrictionCollection();
            foreach (AdomdRestriction x in r) if (!Names.Eq(x.Name, name)) n.Add(x);
            return n;
        }
    }
}
