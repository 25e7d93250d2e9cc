// Stand-in for the ActiveQueryBuilder syntax and metadata providers. A syntax provider knows how
// its SQL dialect quotes names; a metadata provider reads the tables and views of its Connection
// and the fields of one of them (the fields through the provider's own "SELECT * ... WHERE 1=0").
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace ActiveDatabaseSoftware.ActiveQueryBuilder
{
    public abstract class BaseSyntaxProvider : Component
    {
        internal virtual string QuoteBegin { get { return "\""; } }
        internal virtual string QuoteEnd { get { return "\""; } }
        /// <summary>Access wants each further JOIN of a FROM clause in parentheses.</summary>
        internal virtual bool NestJoins { get { return false; } }

        private static readonly Regex PlainName = new Regex("^[A-Za-z_][A-Za-z0-9_]*$");
        private static readonly HashSet<string> Reserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "FROM", "WHERE", "GROUP", "ORDER", "BY", "HAVING", "JOIN", "INNER", "LEFT", "RIGHT", "FULL",
            "OUTER", "CROSS", "ON", "AS", "AND", "OR", "NOT", "NULL", "IS", "IN", "LIKE", "UNION", "DISTINCT",
            "TABLE", "USER", "KEY", "DATE", "TIME", "LEVEL", "SIZE", "VALUE", "CASE", "END", "INDEX", "CHECK"
        };

        /// <summary>The name as the dialect writes it: quoted only where a plain name would not do.</summary>
        internal string Quote(string name)
        {
            if (name == "*" || (PlainName.IsMatch(name) && !Reserved.Contains(name)))
                return name;
            return QuoteBegin + name.Replace(QuoteEnd, QuoteEnd + QuoteEnd) + QuoteEnd;
        }
    }

    public class SQL92SyntaxProvider : BaseSyntaxProvider
    {
    }

    /// <summary>Reads SQL written for any dialect; writes SQL-92 names.</summary>
    public class AutoSyntaxProvider : BaseSyntaxProvider
    {
    }

    public class MSSQLSyntaxProvider : BaseSyntaxProvider
    {
        internal override string QuoteBegin { get { return "["; } }
        internal override string QuoteEnd { get { return "]"; } }
    }

    public class MSAccessSyntaxProvider : BaseSyntaxProvider
    {
        internal override string QuoteBegin { get { return "["; } }
        internal override string QuoteEnd { get { return "]"; } }
        internal override bool NestJoins { get { return true; } }
    }

    public class OracleSyntaxProvider : BaseSyntaxProvider
    {
    }

    /// <summary>Reads the database objects and their fields through Connection.</summary>
    public abstract class BaseMetadataProvider : Component
    {
        private IDbConnection _connection;

        public IDbConnection Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        internal IDbConnection OpenConnection()
        {
            if (_connection == null)
                throw new InvalidOperationException("The metadata provider has no connection.");
            if (_connection.State != ConnectionState.Open)
                _connection.Open();
            return _connection;
        }

        /// <summary>Tables and views as (schema, name, type) of the open connection.</summary>
        internal virtual IList<string[]> ReadObjects()
        {
            return ReadObjectsFromSchema(OpenConnection());
        }

        /// <summary>The connection's own "Tables" schema collection.</summary>
        internal static IList<string[]> ReadObjectsFromSchema(IDbConnection connection)
        {
            DbConnection db = connection as DbConnection;
            if (db == null)
                throw new NotSupportedException("The connection has no schema collections.");
            DataTable tables = db.GetSchema("Tables");
            string schemaColumn = FirstColumn(tables, "TABLE_SCHEMA", "TABLE_SCHEM", "OWNER");
            string typeColumn = FirstColumn(tables, "TABLE_TYPE", "TYPE");
            List<string[]> result = new List<string[]>();
            foreach (DataRow row in tables.Rows)
            {
                string type = typeColumn == null ? "TABLE" : Convert.ToString(row[typeColumn]).ToUpperInvariant();
                if (type.Contains("SYSTEM") || !(type.Contains("TABLE") || type.Contains("VIEW") || type == "USER"))
                    continue;
                string schema = schemaColumn == null ? "" : Convert.ToString(row[schemaColumn]);
                result.Add(new string[] { schema, Convert.ToString(row["TABLE_NAME"]), type });
            }
            return result;
        }

        /// <summary>Runs a catalog query answering (schema, name, type) rows.</summary>
        internal static IList<string[]> ReadObjectsByQuery(IDbConnection connection, string sql)
        {
            List<string[]> result = new List<string[]>();
            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        result.Add(new string[] { Convert.ToString(reader[0]), Convert.ToString(reader[1]), Convert.ToString(reader[2]) });
                }
            }
            return result;
        }

        private static string FirstColumn(DataTable table, params string[] names)
        {
            foreach (string name in names)
            {
                if (table.Columns.Contains(name))
                    return name;
            }
            return null;
        }

        /// <summary>The fields of one object, in their order, with their .NET types.</summary>
        internal virtual IList<KeyValuePair<string, Type>> ReadFields(string quotedObjectName)
        {
            List<KeyValuePair<string, Type>> result = new List<KeyValuePair<string, Type>>();
            IDbConnection connection = OpenConnection();
            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM " + quotedObjectName + " WHERE 1=0";
                using (IDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly))
                {
                    DataTable schema = reader.GetSchemaTable();
                    if (schema != null)
                    {
                        foreach (DataRow row in schema.Rows)
                            result.Add(new KeyValuePair<string, Type>(Convert.ToString(row["ColumnName"]), row["DataType"] as Type));
                    }
                    else
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                            result.Add(new KeyValuePair<string, Type>(reader.GetName(i), reader.GetFieldType(i)));
                    }
                }
            }
            return result;
        }
    }

    public class MSSQLMetadataProvider : BaseMetadataProvider
    {
        internal override IList<string[]> ReadObjects()
        {
            return ActiveDatabaseSoftware.MSSQLMetadataProvider.MSSQLCatalog.ReadObjects(OpenConnection());
        }
    }

    public class OracleMetadataProvider : BaseMetadataProvider
    {
        internal override IList<string[]> ReadObjects()
        {
            return ActiveDatabaseSoftware.OracleMetadataProvider.OracleCatalog.ReadObjects(OpenConnection());
        }
    }

    public class OLEDBMetadataProvider : BaseMetadataProvider
    {
    }

    public class ODBCMetadataProvider : BaseMetadataProvider
    {
        internal override IList<string[]> ReadObjects()
        {
            IDbConnection connection = OpenConnection();
            try
            {
                return ReadObjectsFromSchema(connection);
            }
            catch (Exception)
            {
                // Mono's OdbcConnection.GetSchema throws (its metadata resource is missing):
                // ask the driver through the ODBC catalog function instead
                return ActiveDatabaseSoftware.ODBCMetadataProvider.OdbcCatalog.ReadTables(connection.ConnectionString);
            }
        }
    }
}

namespace ActiveDatabaseSoftware.MSSQLMetadataProvider
{
    /// <summary>Tables and views of a SQL Server database.</summary>
    public static class MSSQLCatalog
    {
        public static IList<string[]> ReadObjects(IDbConnection connection)
        {
            return ActiveDatabaseSoftware.ActiveQueryBuilder.BaseMetadataProvider.ReadObjectsByQuery(connection,
                "SELECT TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE FROM INFORMATION_SCHEMA.TABLES ORDER BY TABLE_SCHEMA, TABLE_NAME");
        }
    }
}

namespace ActiveDatabaseSoftware.OracleMetadataProvider
{
    /// <summary>Tables and views an Oracle user can see.</summary>
    public static class OracleCatalog
    {
        public static IList<string[]> ReadObjects(IDbConnection connection)
        {
            return ActiveDatabaseSoftware.ActiveQueryBuilder.BaseMetadataProvider.ReadObjectsByQuery(connection,
                "SELECT OWNER, TABLE_NAME, 'TABLE' FROM ALL_TABLES UNION ALL SELECT OWNER, VIEW_NAME, 'VIEW' FROM ALL_VIEWS ORDER BY 1, 2");
        }
    }
}
