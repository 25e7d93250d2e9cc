// Stand-in for the ADODB COM interop Connection, as far as the project uses it: the OLAP
// provider's local-cube creation. Opening a connection whose string carries LOCATION=<file>.cub,
// SOURCE_DSN="...;Data Source=<folder>;...", CREATECUBE=CREATE CUBE ... and INSERTINTO=INSERT INTO
// ... SELECT ... FROM [<table>] reads the staged text table (Schema.ini + data file) and writes a
// .cub file of the stand-in local-cube engine (see LocalCubeBuilder). Other connections are not
// supported here and fail as the provider would.
using System;
using System.Runtime.InteropServices;

namespace ADODB
{
    public enum ObjectStateEnum { adStateClosed = 0, adStateOpen = 1, adStateConnecting = 2, adStateExecuting = 4, adStateFetching = 8 }

    public interface Connection
    {
        string ConnectionString { get; set; }
        string Provider { get; set; }
        int State { get; }
        void Open(string ConnectionString = "", string UserID = "", string Password = "", int Options = -1);
        void Close();
    }

    public class ConnectionClass : Connection
    {
        string m_connectionString = "";
        string m_provider = "MSDASQL";
        int m_state = (int)ObjectStateEnum.adStateClosed;

        public string ConnectionString
        {
            get { return m_connectionString; }
            set { m_connectionString = value ?? ""; }
        }

        public string Provider
        {
            get { return m_provider; }
            set { m_provider = value ?? ""; }
        }

        public int State { get { return m_state; } }

        public void Open(string ConnectionString = "", string UserID = "", string Password = "", int Options = -1)
        {
            if (m_state != (int)ObjectStateEnum.adStateClosed)
                throw new COMException("Operation is not allowed when the object is open.", unchecked((int)0x800A0E79));
            if (!string.IsNullOrEmpty(ConnectionString)) m_connectionString = ConnectionString;
            if (!m_provider.StartsWith("MSOLAP", StringComparison.OrdinalIgnoreCase))
                throw new COMException("Provider cannot be found. It may not be properly installed.", unchecked((int)0x800A0E7A));
            LocalCubeBuilder.Build(m_connectionString);
            m_state = (int)ObjectStateEnum.adStateOpen;
        }

        public void Close()
        {
            if (m_state == (int)ObjectStateEnum.adStateClosed)
                throw new COMException("Operation is not allowed when the object is closed.", unchecked((int)0x800A0E78));
            m_state = (int)ObjectStateEnum.adStateClosed;
        }
    }
}
