namespace CubeFormulas
{
    /// <summary>
    /// Represents a CUBEVALUE formula: its connection and the member expressions of its arguments.
    /// </summary>
    public class CubeValueTag : CubeFormulaTag
    {
        string m_connectionName;
        string[] m_members;
        int m_memberCount;

        public CubeValueTag(string connectionName, string[] members, int memberCount, string formula)
        {
            m_connectionName = connectionName;
            m_members = members;
            m_memberCount = memberCount;
            m_formula = formula;
        }

        /// <summary>
        /// Copy
        /// </summary>
        public CubeValueTag(CubeValueTag other)
        {
            m_connectionName = other.m_connectionName;
            m_members = other.m_members;
            m_memberCount = other.m_memberCount;
            m_formula = other.m_formula;
        }

        /// <summary>
        /// Cube connection key ("workbook|connection").
        /// </summary>
        public string ConnectionName
        {
            get { return m_connectionName; }
            set { m_connectionName = value; }
        }

        /// <summary>
        /// Member expressions, one for each argument after the connection.
        /// </summary>
        public string[] Members
        {
            get { return m_members; }
            set { m_members = value; }
        }

        public int MemberCount
        {
            get { return m_memberCount; }
            set { m_memberCount = value; }
        }
    }

    /// <summary>
    /// Represents a CUBESETCOUNT formula and the size of its set.
    /// </summary>
    public class CubeSetCountTag : CubeFormulaTag
    {
        int m_size;

        public CubeSetCountTag(string formula)
        {
            m_formula = formula;
        }

        /// <summary>
        /// Copy
        /// </summary>
        public CubeSetCountTag(CubeSetCountTag other)
        {
            m_formula = other.m_formula;
            m_size = other.m_size;
        }

        public int Size
        {
            get { return m_size; }
            set { m_size = value; }
        }
    }
}
