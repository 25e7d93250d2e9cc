// Stand-in for ADOMD.NET's AdomdConnection, AdomdCommand, exceptions and schema restrictions.
// The real client needs the OLAP provider or an Analysis Services server; this one opens the
// stand-in engine's local cube files: "Data Source=<file>.cub" opens one file; a server
// connection ("Data Source=<host>;Catalog=<name>") reads the .cub files of a folder named by the
// setting OlapServerFolder (appSettings key or environment variable), with the catalog as its
// sub-folder, and accepts only this machine (localhost, 127.0.0.1, ::1, ".", the machine name).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using Microsoft.AnalysisServices.AdomdClient.Mdx;

namespace Microsoft.AnalysisServices.AdomdClient
{
    public class AdomdException : Exception
    {
        public AdomdException() { }
        public AdomdException(string message) : base(message) { }
        public AdomdException(string message, Exception inner) : base(message, inner) { }
    }

    public class AdomdConnectionException : AdomdException
    {
        public AdomdConnectionException(string message) : base(message) { }
    }

    public class AdomdErrorResponseException : AdomdException
    {
        public AdomdErrorResponseException(string message) : base(message) { }
    }

    public sealed class AdomdConnection : IDisposable
    {
        string m_connectionString = "";
        ConnectionState m_state = ConnectionState.Closed;
        List<RtCube> m_cubes;
        readonly Dictionary<string, Scope> m_sessions = new Dictionary<string, Scope>(StringComparer.OrdinalIgnoreCase);
        bool m_isLocal;
        string m_database = "";
        CubeCollection m_cubeCollection;

        static readonly Dictionary<string, Tuple<DateTime, List<RtCube>>> s_files = new Dictionary<string, Tuple<DateTime, List<RtCube>>>(StringComparer.OrdinalIgnoreCase);

        public AdomdConnection() { }
        public AdomdConnection(string connectionString) { ConnectionString = connectionString; }

        public string ConnectionString
        {
            get { return m_connectionString; }
            set
            {
                if (m_state == ConnectionState.Open) throw new InvalidOperationException("The connection string cannot be changed while the connection is open.");
                m_connectionString = value ?? "";
            }
        }

        public ConnectionState State { get { return m_state; } }
        public int ConnectionTimeout { get { return 0; } }
        public string Database { get { return m_database; } }
        public string SessionID { get; set; }
        /// <summary>
        /// The version strings are fixed in this stub and chosen only by whether a cube file or a
        /// server folder was opened; ADOMD.NET reports the version that the server or provider
        /// sends.
        /// </summary>
        public string ServerVersion { get { CheckOpen(); return m_isLocal ? "8.0.2039" : "10.0.1600.22"; } }
        public string ProviderVersion { get { return ServerVersion; } }
        /// <summary>
        /// This is a fixed string in this stub, where ADOMD.NET reports the version of its own
        /// client library.
        /// </summary>
        public string ClientVersion { get { return "10.0.0.0"; } }

        public void Open()
        {
            if (m_state == ConnectionState.Open) throw new InvalidOperationException("The connection is already open.");
            var b = new DbConnectionStringBuilder();
            try { b.ConnectionString = m_connectionString; }
            catch (ArgumentException ex) { throw new AdomdConnectionException("The connection string is not valid: " + ex.Message); }
            string source = Get(b, "Data Source") ?? Get(b, "DataSource") ?? Get(b, "Location") ?? "";
            if (source == "") throw new AdomdConnectionException("The connection string does not name a data source.");
            string catalog = Get(b, "Catalog") ?? Get(b, "Initial Catalog") ?? Get(b, "Database") ?? "";

            if (source.EndsWith(".cub", StringComparison.OrdinalIgnoreCase) || File.Exists(source))
            {
                if (!File.Exists(source)) throw new AdomdConnectionException("The local cube file '" + source + "' does not exist.");
                m_cubes = LoadFile(source);
                m_isLocal = true;
                m_database = Path.GetFileNameWithoutExtension(source);
            }
            else
            {
                string host = source.Split(':')[0].Trim();
                bool thisMachine = new[] { "localhost", "127.0.0.1", "::1", "[::1]", ".", "(local)", Environment.MachineName }.Any(x => string.Equals(x, host, StringComparison.OrdinalIgnoreCase));
                string root = ServerFolder;
                if (!thisMachine || string.IsNullOrEmpty(root) || !Directory.Exists(root))
                    throw new AdomdConnectionException("A connection cannot be made to the server '" + source + "'. The server is not reachable.");
                string folder = root;
                if (catalog != "")
                {
                    folder = Path.Combine(root, catalog);
                    if (!Directory.Exists(folder)) throw new AdomdConnectionException("The database '" + catalog + "' does not exist on the server '" + source + "'.");
                }
                m_cubes = new List<RtCube>();
                foreach (string f in Directory.GetFiles(folder, "*.cub").OrderBy(x => x, StringComparer.OrdinalIgnoreCase))
                    m_cubes.AddRange(LoadFile(f));
                m_isLocal = false;
                m_database = catalog != "" ? catalog : Path.GetFileName(root.TrimEnd(Path.DirectorySeparatorChar));
                ServerRoot = root;
            }
            m_sessions.Clear();
            m_cubeCollection = null;
            // Each Open in this stub overwrites SessionID with a new upper-case GUID, so a value
            // set before Open is lost; ADOMD.NET instead tries to join the session named by a
            // SessionID set before Open.
            SessionID = Guid.NewGuid().ToString().ToUpperInvariant();
            m_state = ConnectionState.Open;
        }

        internal string ServerRoot;

        /// <summary>The folder a server connection reads: appSettings "OlapServerFolder", else the environment variable of that name.</summary>
        internal static string ServerFolder
        {
            get
            {
                string v = null;
                try { v = ConfigurationManager.AppSettings["OlapServerFolder"]; } catch (ConfigurationException) { }
                return string.IsNullOrEmpty(v) ? Environment.GetEnvironmentVariable("OlapServerFolder") : v;
            }
        }

        static string Get(DbConnectionStringBuilder b, string key)
        {
            object v;
            return b.TryGetValue(key, out v) && v != null ? v.ToString().Trim() : null;
        }

        static List<RtCube> LoadFile(string path)
        {
            string full = Path.GetFullPath(path);
            DateTime stamp = File.GetLastWriteTimeUtc(full);
            lock (s_files)
            {
                Tuple<DateTime, List<RtCube>> entry;
                if (s_files.TryGetValue(full, out entry) && entry.Item1 == stamp) return entry.Item2;
                List<RtCube> cubes = LocalCubeDefinition.Load(full).Select(d => RtCube.Build(d, full)).ToList();
                s_files[full] = Tuple.Create(stamp, cubes);
                return cubes;
            }
        }

        public void Close()
        {
            m_state = ConnectionState.Closed;
            m_sessions.Clear();
            m_cubeCollection = null;
        }

        /// <summary>
        /// endSession is ignored in this stub and the call always does the same as Close(); in
        /// ADOMD.NET, passing false leaves the server session alive so that it can be reused.
        /// </summary>
        public void Close(bool endSession) { Close(); }
        public void Dispose() { Close(); }

        public void ChangeDatabase(string database)
        {
            CheckOpen();
            if (m_isLocal) { if (!string.Equals(database, m_database, StringComparison.OrdinalIgnoreCase)) throw new AdomdConnectionException("The database '" + database + "' does not exist."); return; }
            var b = new DbConnectionStringBuilder { ConnectionString = m_connectionString };
            b["Catalog"] = database;
            Close();
            m_connectionString = b.ConnectionString;
            Open();
        }

        public AdomdCommand CreateCommand() { return new AdomdCommand { Connection = this }; }

        public CubeCollection Cubes
        {
            get
            {
                CheckOpen();
                return m_cubeCollection ?? (m_cubeCollection = new CubeCollection(this, m_cubes.Select(c => new CubeDef(this, c))));
            }
        }

        internal bool IsLocal { get { return m_isLocal; } }
        internal List<RtCube> RtCubes { get { CheckOpen(); return m_cubes; } }

        internal void CheckOpen()
        {
            if (m_state != ConnectionState.Open) throw new InvalidOperationException("The connection is not open.");
        }

        internal RtCube FindCube(string name)
        {
            RtCube c = RtCubes.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
            if (c == null) throw new AdomdErrorResponseException("The cube '" + name + "' does not exist, or has not been processed.");
            return c;
        }

        /// <summary>The session scope of a cube: its cube commands, then the session's CREATE/DROP statements.</summary>
        internal Scope Session(RtCube cube)
        {
            lock (m_sessions)
            {
                Scope s;
                if (m_sessions.TryGetValue(cube.Name, out s)) return s;
                s = new Scope(cube);
                // A cube command that does not evaluate here is left out, as its calculated member would show errors.
                foreach (string command in cube.Commands)
                {
                    try { s.Execute(Parser.ParseStatement(command)); }
                    catch (MdxException) { }
                }
                m_sessions[cube.Name] = s;
                return s;
            }
        }

        public DataSet GetSchemaDataSet(string schemaName, AdomdRestrictionCollection restrictions)
        {
            CheckOpen();
            return SchemaRowsets.Get(this, schemaName, restrictions ?? new AdomdRestrictionCollection());
        }

        public DataSet GetSchemaDataSet(string schemaName, AdomdRestrictionCollection restrictions, bool throwOnInlineErrors)
        {
            return GetSchemaDataSet(schemaName, restrictions);
        }

        public DataSet GetSchemaDataSet(Guid schema, object[] restrictions)
        {
            CheckOpen();
            return SchemaRowsets.Get(this, AdomdSchemaGuid.NameOf(schema), SchemaRowsets.FromArray(AdomdSchemaGuid.NameOf(schema), restrictions));
        }

        public DataSet GetSchemaDataSet(Guid schema, AdomdRestrictionCollection restrictions)
        {
            return GetSchemaDataSet(AdomdSchemaGuid.NameOf(schema), restrictions);
        }
    }

    public sealed class AdomdCommand : IDisposable
    {
        public AdomdCommand() { CommandText = ""; }
        public AdomdCommand(string commandText) { CommandText = commandText; }
        public AdomdCommand(string commandText, AdomdConnection connection) { CommandText = commandText; Connection = connection; }

        public string CommandText { get; set; }
        public AdomdConnection Connection { get; set; }
        /// <summary>
        /// This stub stores the value but never reads it, so no command times out; ADOMD.NET uses
        /// it as the time limit for running the command.
        /// </summary>
        public int CommandTimeout { get; set; }

        public CellSet ExecuteCellSet()
        {
            Statement st = Prepare();
            var select = st as SelectStatement;
            if (select == null) throw new AdomdErrorResponseException("The statement does not return a cell set; use ExecuteNonQuery.");
            string cubeName = select.CubePath[select.CubePath.Count - 1];
            RtCube cube = Connection.FindCube(cubeName);
            try
            {
                return new CellSet(Connection, QueryRunner.Run(select, Connection.Session(cube)));
            }
            catch (MdxException ex) { throw new AdomdErrorResponseException(ex.Message); }
        }

        public int ExecuteNonQuery()
        {
            Statement st = Prepare();
            if (st is SelectStatement)
            {
                ExecuteCellSet();
                return 0;
            }
            // The first name of CREATE/DROP is the cube (or CURRENTCUBE, the connection's first cube).
            string first = null;
            NameNode n = st is CreateStatement ? ((CreateStatement)st).Item.Name : st is DropStatement ? ((DropStatement)st).Names[0] : null;
            for (Node x = n; x is NameNode; x = ((NameNode)x).Target) first = ((NameNode)x).Name;
            RtCube cube = Connection.RtCubes.FirstOrDefault(c => string.Equals(c.Name, first, StringComparison.OrdinalIgnoreCase)) ?? Connection.RtCubes.FirstOrDefault();
            if (cube == null) throw new AdomdErrorResponseException("The connection has no cube.");
            try { Connection.Session(cube).Execute(st); }
            catch (MdxException ex) { throw new AdomdErrorResponseException(ex.Message); }
            return 0;
        }

        public object Execute()
        {
            Statement st = Prepare();
            if (st is SelectStatement) return ExecuteCellSet();
            ExecuteNonQuery();
            return null;
        }

        Statement Prepare()
        {
            if (Connection == null) throw new InvalidOperationException("The command has no connection.");
            Connection.CheckOpen();
            try { return Parser.ParseStatement(CommandText); }
            catch (MdxException ex) { throw new AdomdErrorResponseException(ex.Message); }
        }

        /// <summary>
        /// Cancel does nothing in this stub, unlike ADOMD.NET, which tries to stop the running
        /// command.
        /// </summary>
        public void Cancel() { }
        public void Dispose() { }
    }

    public sealed class AdomdRestriction
    {
        public AdomdRestriction(string name, object value) { Name = name; Value = value; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public sealed class AdomdRestrictionCollection : IEnumerable
    {
        readonly List<AdomdRestriction> m_list = new List<AdomdRestriction>();
        public int Count { get { return m_list.Count; } }
        public AdomdRestriction this[int index] { get { return m_list[index]; } }
        public AdomdRestriction this[string name] { get { return m_list.FirstOrDefault(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase)); } }
        public int Add(AdomdRestriction restriction) { m_list.Add(restriction); return m_list.Count - 1; }
        public AdomdRestriction Add(string name, object value) { var r = new AdomdRestriction(name, value); m_list.Add(r); return r; }
        public void Clear() { m_list.Clear(); }
        public IEnumerator GetEnumerator() { return m_list.GetEnumerator(); }
    }

    /// <summary>Schema rowset identifiers (values of the stand-in's own).</summary>
    public static class AdomdSchemaGuid
    {
        public static readonly Guid Catalogs = new Guid("6f1b5a01-4c2b-4a3e-9e11-000000000001");
        public static readonly Guid Cubes = new Guid("6f1b5a01-4c2b-4a3e-9e11-000000000002");
        public static readonly Guid Dimensions = new Guid("6f1b5a01-4c2b-4a3e-9e11-000000000003");
        public static readonly Guid Hierarchies = new Guid("6f1b5a01-4c2b-4a3e-9e11-000000000004");
        public static readonly Guid Levels = new Guid("6f1b5a01-4c2b-4a3e-9e11-000000000005");
        public static readonly Guid Measures = new Guid("6f1b5a01-4c2b-4a3e-9e11-000000000006");
        public static readonly Guid Members = new Guid("6f1b5a01-4c2b-4a3e-9e11-000000000007");
        public static readonly Guid Properties = new Guid("6f1b5a01-4c2b-4a3e-9e11-000000000008");
        public static readonly Guid Sets = new Guid("6f1b5a01-4c2b-4a3e-9e11-000000000009");
        public static readonly Guid Kpis = new Guid("6f1b5a01-4c2b-4a3e-9e11-00000000000a");
        public static readonly Guid MeasureGroups = new Guid("6f1b5a01-4c2b-4a3e-9e11-00000000000b");
        public static readonly Guid MeasureGroupDimensions = new Guid("6f1b5a01-4c2b-4a3e-9e11-00000000000c");
        public static readonly Guid Functions = new Guid("6f1b5a01-4c2b-4a3e-9e11-00000000000d");
        public static readonly Guid DiscoverProperties = new Guid("6f1b5a01-4c2b-4a3e-9e11-00000000000e");

        internal static string NameOf(Guid g)
        {
            if (g == Catalogs) return "DBSCHEMA_CATALOGS";
            if (g == Cubes) return "MDSCHEMA_CUBES";
            if (g == Dimensions) return "MDSCHEMA_DIMENSIONS";
            if (g == Hierarchies) return "MDSCHEMA_HIERARCHIES";
            if (g == Levels) return "MDSCHEMA_LEVELS";
            if (g == Measures) return "MDSCHEMA_MEASURES";
            if (g == Members) return "MDSCHEMA_MEMBERS";
            if (g == Properties) return "MDSCHEMA_PROPERTIES";
            if (g == Sets) return "MDSCHEMA_SETS";
            if (g == Kpis) return "MDSCHEMA_KPIS";
            if (g == MeasureGroups) return "MDSCHEMA_MEASUREGROUPS";
            if (g == MeasureGroupDimensions) return "MDSCHEMA_MEASUREGROUP_DIMENSIONS";
            if (g == Functions) return "MDSCHEMA_FUNCTIONS";
            if (g == DiscoverProperties) return "DISCOVER_PROPERTIES";
            throw new AdomdErrorResponseException("The schema rowset " + g + " is not supported by the local cube engine.");
        }
    }
}
