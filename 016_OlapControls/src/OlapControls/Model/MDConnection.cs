/*
 * A named connection to an OLAP cube (a server database or a local .cub file), kept in workbooks
 * and in the repository as XML. The ADOMD connection itself is made on demand and not serialized.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Xml.Serialization;
using Microsoft.AnalysisServices.AdomdClient;

namespace OlapControls
{
    [Serializable]
    public class MDConnection
    {
        private string m_name = "";
        private string m_connectionString = "";
        private string m_description = "";
        private string m_cubeName = "";
        private bool m_serverNumberFormat = true;
        private MappingInfo m_mappingInfo = new MappingInfo();
        private AdomdConnection m_connection;
        private object m_workbookConnection;
        private bool m_connectionIsValid = true;

        public MDConnection()
        {
        }

        public MDConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// Takes an Excel workbook connection (an OLE DB connection to a cube): name, description,
        /// connection string less its "OLEDB;" prefix, and the cube as command text.
        /// </summary>
        public MDConnection(object workbookConnection)
        {
            m_workbookConnection = workbookConnection;
            m_name = Convert.ToString(Get(workbookConnection, "Name"));
            m_description = Convert.ToString(Get(workbookConnection, "Description"));
            object oledb = Get(workbookConnection, "OLEDBConnection");
            string connectionString = Convert.ToString(Get(oledb, "Connection"));
            if (connectionString.StartsWith("OLEDB;", StringComparison.OrdinalIgnoreCase))
                connectionString = connectionString.Substring(6);
            ConnectionString = connectionString;
            m_cubeName = Convert.ToString(Get(oledb, "CommandText"));
        }

        private static object Get(object o, string property)
        {
            return o.GetType().InvokeMember(property, BindingFlags.GetProperty, null, o, null);
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string ConnectionString
        {
            get { return m_connectionString; }
            set
            {
                m_connectionString = value ?? "";
                if (m_connection != null && m_connection.State != ConnectionState.Open)
                    m_connection.ConnectionString = m_connectionString;
            }
        }

        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public string CubeName
        {
            get { return m_cubeName; }
            set { m_cubeName = value; }
        }

        /// <summary>Whether the number formats of the server are used for the values.</summary>
        public bool ServerNumberFormat
        {
            get { return m_serverNumberFormat; }
            set { m_serverNumberFormat = value; }
        }

        public MappingInfo MappingInfo
        {
            get { return m_mappingInfo; }
            set { m_mappingInfo = value; }
        }

        [XmlIgnore]
        public bool ConnectionIsValid
        {
            get { return m_connectionIsValid; }
            set { m_connectionIsValid = value; }
        }

        /// <summary>The ADOMD connection of this connection string (made, not opened, on first use).</summary>
        [XmlIgnore]
        public AdomdConnection Connection
        {
            get
            {
                if (m_connection == null)
                    m_connection = new AdomdConnection(m_connectionString);
                return m_connection;
            }
        }

        /// <summary>Shares an already open connection (local cubes are opened once per process).</summary>
        public void SetConnection(AdomdConnection connection)
        {
            m_connection = connection;
        }

        /// <summary>Opens the connection if it is not open and returns it.</summary>
        public AdomdConnection Connect()
        {
            AdomdConnection connection = Connection;
            if (connection.State != ConnectionState.Open)
            {
                connection.ConnectionString = m_connectionString;
                connection.Open();
            }
            return connection;
        }

        public bool IsLocalCube
        {
            get { return IsLocalCubeConnetionString(m_connectionString); }
        }

        /// <summary>The data source of the connection string: the cube file of a local cube.</summary>
        public string Path
        {
            get { return GetDataPath(); }
        }

        public string GetDataPath()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = m_connectionString;
            object dataSource;
            return builder.TryGetValue("Data Source", out dataSource) ? Convert.ToString(dataSource) : "";
        }

        public void SetDataPath(string path)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = m_connectionString;
            builder["Data Source"] = path;
            if (m_connection != null && m_connection.State == ConnectionState.Open)
                m_connection.Close();
            ConnectionString = builder.ConnectionString;
        }

        public void SetWorkbookConnectionObject(ref object workbookConnection)
        {
            m_workbookConnection = workbookConnection;
        }

        /// <summary>True when the connection string's data source is a local cube file (.cub).</summary>
        public static bool IsLocalCubeConnetionString(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            try
            {
                builder.ConnectionString = connectionString;
            }
            catch (ArgumentException)
            {
                return false;
            }
            object dataSource;
            return builder.TryGetValue("Data Source", out dataSource)
                && Convert.ToString(dataSource).Trim().EndsWith(".cub", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Adds a connection to the list, replacing one of the same name.</summary>
        public static void AddNewConnectionToConnectionList(MDConnection connection, List<MDConnection> connectionList)
        {
            for (int i = 0; i < connectionList.Count; i++)
            {
                if (connectionList[i].Name == connection.Name)
                {
                    connectionList[i] = connection;
                    return;
                }
            }
            connectionList.Add(connection);
        }
    }

    /// <summary>
    /// Where a published workbook's cube connection points on the server: Type, the local path of the
    /// cube file, the repository object it refers to and that object's path.
    /// </summary>
    [Serializable]
    public class MappingInfo
    {
        /// <summary>Mapping types (the values of Type).</summary>
        public static class MappingType
        {
            /// <summary>A local cube file of the workbook, uploaded with it.</summary>
            public const int Excel = 2;
        }

        public int Type { get; set; }
        public string Path { get; set; }
        public string Reference { get; set; }
        public string ReferencePath { get; set; }
    }
}
