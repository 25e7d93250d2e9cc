// Stand-in part of the ActiveQueryBuilder ODBC metadata provider: lists the tables and views of an
// ODBC data source through the driver manager's catalog function SQLTables (odbc32.dll, which
// Mono maps to unixODBC's libodbc.so.2), on a second connection with the same connection string.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace ActiveDatabaseSoftware.ODBCMetadataProvider
{
    /// <summary>
    /// Lists a data source's tables and views through the ODBC API on its own connection. It
    /// allocates environment, connection and statement handles in that order, requests ODBC 3
    /// behaviour, connects with the connection string, and calls SQLTables filtered to TABLE and
    /// VIEW. For each fetched row it reads columns 2 to 4 (schema, name, type) as UTF-8, at most
    /// 1023 bytes each, with NULL becoming "". Any return code other than 0 or 1 throws
    /// InvalidOperationException carrying the first diagnostic record. The finally block frees the
    /// handles in reverse order and disconnects only after a successful connect.
    /// </summary>
    public static class OdbcCatalog
    {
        private const short SQL_HANDLE_ENV = 1, SQL_HANDLE_DBC = 2, SQL_HANDLE_STMT = 3;
        private const int SQL_ATTR_ODBC_VERSION = 200;
        private const short SQL_NTS = -3, SQL_C_CHAR = 1, SQL_NO_DATA = 100;

        [DllImport("odbc32.dll")]
        private static extern short SQLAllocHandle(short handleType, IntPtr inputHandle, out IntPtr outputHandle);
        [DllImport("odbc32.dll")]
        private static extern short SQLSetEnvAttr(IntPtr env, int attribute, IntPtr value, int stringLength);
        [DllImport("odbc32.dll")]
        private static extern short SQLDriverConnect(IntPtr dbc, IntPtr window, string inConnection, short inLength,
            IntPtr outConnection, short bufferLength, out short outLength, ushort completion);
        [DllImport("odbc32.dll")]
        private static extern short SQLTables(IntPtr stmt, string catalog, short catalogLength, string schema, short schemaLength,
            string table, short tableLength, string types, short typesLength);
        [DllImport("odbc32.dll")]
        private static extern short SQLFetch(IntPtr stmt);
        [DllImport("odbc32.dll")]
        private static extern short SQLGetData(IntPtr stmt, ushort column, short targetType, byte[] buffer, IntPtr bufferLength, out IntPtr indicator);
        [DllImport("odbc32.dll")]
        private static extern short SQLGetDiagRec(short handleType, IntPtr handle, short record, StringBuilder state,
            out int nativeError, StringBuilder message, short bufferLength, out short textLength);
        [DllImport("odbc32.dll")]
        private static extern short SQLDisconnect(IntPtr dbc);
        [DllImport("odbc32.dll")]
        private static extern short SQLFreeHandle(short handleType, IntPtr handle);

        private static bool Ok(short ret)
        {
            return ret == 0 || ret == 1;
        }

        private static void Check(short ret, short handleType, IntPtr handle, string what)
        {
            if (Ok(ret))
                return;
            StringBuilder state = new StringBuilder(6), message = new StringBuilder(1024);
            int native;
            short length;
            string text = Ok(SQLGetDiagRec(handleType, handle, 1, state, out native, message, (short)message.Capacity, out length))
                ? "[" + state + "] " + message : "error " + ret;
            throw new InvalidOperationException(what + " failed: " + text);
        }

        /// <summary>Rows of (schema, name, type) for every table and view of the data source.</summary>
        public static IList<string[]> ReadTables(string connectionString)
        {
            List<string[]> result = new List<string[]>();
            IntPtr env = IntPtr.Zero, dbc = IntPtr.Zero, stmt = IntPtr.Zero;
            bool connected = false;
            try
            {
                Check(SQLAllocHandle(SQL_HANDLE_ENV, IntPtr.Zero, out env), SQL_HANDLE_ENV, IntPtr.Zero, "SQLAllocHandle");
                Check(SQLSetEnvAttr(env, SQL_ATTR_ODBC_VERSION, (IntPtr)3, 0), SQL_HANDLE_ENV, env, "SQLSetEnvAttr");
                Check(SQLAllocHandle(SQL_HANDLE_DBC, env, out dbc), SQL_HANDLE_ENV, env, "SQLAllocHandle");
                short outLength;
                Check(SQLDriverConnect(dbc, IntPtr.Zero, connectionString, SQL_NTS, IntPtr.Zero, 0, out outLength, 0),
                    SQL_HANDLE_DBC, dbc, "SQLDriverConnect");
                connected = true;
                Check(SQLAllocHandle(SQL_HANDLE_STMT, dbc, out stmt), SQL_HANDLE_DBC, dbc, "SQLAllocHandle");
                Check(SQLTables(stmt, null, 0, null, 0, null, 0, "TABLE,VIEW", SQL_NTS), SQL_HANDLE_STMT, stmt, "SQLTables");
                short ret;
                while ((ret = SQLFetch(stmt)) != SQL_NO_DATA)
                {
                    Check(ret, SQL_HANDLE_STMT, stmt, "SQLFetch");
                    // result set of SQLTables: TABLE_CAT, TABLE_SCHEM, TABLE_NAME, TABLE_TYPE, REMARKS
                    result.Add(new string[] { GetString(stmt, 2), GetString(stmt, 3), GetString(stmt, 4) });
                }
            }
            finally
            {
                if (stmt != IntPtr.Zero) SQLFreeHandle(SQL_HANDLE_STMT, stmt);
                if (connected) SQLDisconnect(dbc);
                if (dbc != IntPtr.Zero) SQLFreeHandle(SQL_HANDLE_DBC, dbc);
                if (env != IntPtr.Zero) SQLFreeHandle(SQL_HANDLE_ENV, env);
            }
            return result;
        }

        private static string GetString(IntPtr stmt, ushort column)
        {
            byte[] buffer = new byte[1024];
            IntPtr indicator;
            short ret = SQLGetData(stmt, column, SQL_C_CHAR, buffer, (IntPtr)buffer.Length, out indicator);
            Check(ret, SQL_HANDLE_STMT, stmt, "SQLGetData");
            long length = indicator.ToInt64();
            if (length < 0)
                return "";
            return Encoding.UTF8.GetString(buffer, 0, (int)Math.Min(length, buffer.Length - 1));
        }
    }
}
