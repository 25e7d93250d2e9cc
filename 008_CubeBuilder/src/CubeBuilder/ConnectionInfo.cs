/*
 * Plain holder for one saved connection: its name, connection string, provider type and CSV URLs.
 * Each has a public getter and setter, so XmlSerializer can store it inside ConnectionList. The
 * string fields start empty rather than null, and ConnectionType starts at the enum's zero value.
 */
namespace CubeBuilder
{
    //a named data source connection; CSVUrl holds the ';'-separated URLs of a CSV stream
    public class ConnectionInfo
    {
        string m_connectionName = "";
        string m_connectionString = "";
        ConnectionTypes m_connectionType;
        string m_CSVUrl = "";

        public ConnectionInfo() { }

        public string ConnectionName
        {
            get { return m_connectionName; }
            set { m_connectionName = value; }
        }
        public string ConnectionString
        {
            get { return m_connectionString; }
            set { m_connectionString = value; }
        }
        public ConnectionTypes ConnectionType
        {
            get { return m_connectionType; }
            set { m_connectionType = value; }
        }
        public string CSVUrl
        {
            get { return m_CSVUrl; }
            set { m_CSVUrl = value; }
        }
    }
}
