/*
 * Holds the description of one cube set: the connection name, the set definition string, a sort
 * order and sort-by key, the resolved members, a set size and a hierarchy name. The constructors
 * fill only the definition side, so Members, SetSize and HierachyUniqueName stay null, 0 and null
 * until callers assign them through the properties. Nothing ties SetSize to the length of Members;
 * callers keep the two in step.
 */
using static CubeFormulas.AsFormulaEngine;

namespace CubeFormulas
{
    public class CubeSetData
    {
        string m_setDefinition;
        string m_connectionName;
        eSortOrder m_sortOrder;
        string m_sort_by;
        OlapControls.MdMember[] m_setMembers;
        int m_setSize;
        string m_DimensionName;

        public CubeSetData(CubeSetData otherCubeSetData)
        {
            m_connectionName = otherCubeSetData.m_connectionName;
            m_setDefinition = otherCubeSetData.m_setDefinition;
            m_sortOrder = otherCubeSetData.m_sortOrder;
            m_sort_by = otherCubeSetData.m_sort_by;
            // Only the array reference is copied, so both instances share one member array.
            // Changing an element through either one is visible in both, while assigning a new
            // array to Members on one leaves the other alone.
            m_setMembers = otherCubeSetData.m_setMembers;
            m_setSize = otherCubeSetData.m_setSize;
            m_DimensionName = otherCubeSetData.m_DimensionName;
        }

        /// <summary>
        /// Stores only the connection and definition. SortOrder keeps the default (zero) value of
        /// eSortOrder and SortBy stays null until set.
        /// </summary>
        public CubeSetData(string connectionName, string setDefinition, string formula)
        {
            m_connectionName = connectionName;
            m_setDefinition = setDefinition;
        }

        /// <summary>
        /// Sets every definition-side field. The members and size are still left for callers to
        /// assign later.
        /// </summary>
        public CubeSetData(string connectionName, string setDefinition, eSortOrder sortOrder, string sort_by)
        {
            m_connectionName = connectionName;
            m_setDefinition = setDefinition;
            m_sortOrder = sortOrder;
            m_sort_by = sort_by;        
        }

        /// <summary>
        /// Reads and writes m_DimensionName. No constructor sets this field, but the copy
        /// constructor does carry it over.
        /// </summary>
        public string HierachyUniqueName
        {
            get
            {
                return m_DimensionName;
            }
            set
            {
                m_DimensionName = value;
            }
        }
        /// <summary>
        /// Stored separately from Members, so reading it never counts the array.
        /// </summary>
        public int SetSize
        {
            get
            {
                return m_setSize;
            }
            set
            {
                m_setSize = value;
            }
        }

        public OlapControls.MdMember[] Members
        {
            get
            {
                return m_setMembers;
            }
            set
            {
                m_setMembers = value;
            }
        }

        public string SortBy
        {
            get
            {
                return m_sort_by;
            }
            set
            {
                m_sort_by = value;
            }
        }
        public eSortOrder SortOrder
        {
            get
            {
                return m_sortOrder;
            }
            set
            {
                m_sortOrder = value;
            }
        }
        public string ConnectionName
        {
            get
            {
                return m_connectionName;
            }
            set
            {
                m_connectionName = value;
            }
        }
        /// <summary>
        /// Returns the set definition as in MDX statement
        /// </summary>
        public string SetDefinition
        {
            get
            {
                return m_setDefinition;
            }
            set
            {
                m_setDefinition = value;
            }
        }
    }
}
