using static CubeFormulas.AsFormulaEngine;
using OlapControls;
using System.Windows.Forms;

namespace CubeFormulas
{
    /// <summary>
    /// Base class for cube formula tags.
    /// </summary>
    public class CubeFormulaTag
    {
        /// <summary>
        /// Cube formula, like 
        /// =CUBEVALUE(Test,[Measures].[SalesVA]) 
        /// =CUBEMEMBER(Test,[Product].[All Product]) 
        /// =CUBESET(Test,with 
        ///     member [Measures].[Sales_Increase] as 
        ///     ([Measures].[SalesVA]-([Measures].[Sales],[Time].[All Time].[2002])) )
        /// =CUBERANKEDMEMBER(Test,Set1,1)
        /// </summary>
        protected string m_formula;

        public string Formula
        {
            get { return m_formula; }
            set { m_formula = value; }
        }
    }

    /// <summary>
    /// Represents Cube Set formula.
    /// </summary>
    public class CubeSetTag : CubeFormulaTag
    {
        /// <summary>
        /// Constructor called when sheet is loaded from Excel. In this case we don't have the actual set, only the formula.
        /// </summary>
        public CubeSetTag(string connectionName, string setDefinition, string caclulatedMemberName, AsFormulaEngine.eSortOrder sortOrder, string sort_by, string formula)
        {
            m_setDefinition = setDefinition;
            m_connectionName = connectionName;
            m_caclulatedMemberName = caclulatedMemberName;
            m_sortOrder = sortOrder;
            m_sort_by = sort_by;
            m_formula = formula;
        }

        /// <summary>
        /// Set definition for our DataTips. This is the same parameters as passed to CUBESET, but unnecessary quotes are stripped off.
        /// For example:
        /// "[Measures].[Sales_Increase] ASC,"([Measures].[Sales_Incr...m [TestPivot] where ([Time].[Q4-2004])","
        /// </summary>
        string m_setDefinition;

        /// <summary>
        /// CUBESET name as defined in workbook and passed to the server.
        /// </summary>
        string m_connectionName;

        /// <summary>
        /// Name of the calculated member associated with this set.
        /// </summary>
        string m_caclulatedMemberName;

        /// <summary>
        /// Sort order specified for this set.
        /// </summary>
        AsFormulaEngine.eSortOrder m_sortOrder;

        /// <summary>
        /// Set expression to sort by, if specified.
        /// </summary>
        string m_sort_by;

        /// <summary>
        /// Copy
        /// </summary>
        public CubeSetTag(CubeSetTag other)
        {
            m_setDefinition = other.m_setDefinition;
            m_connectionName = other.m_connectionName;
            m_caclulatedMemberName = other.m_caclulatedMemberName;
            m_sortOrder = other.m_sortOrder;
            m_sort_by = other.m_sort_by;
            m_formula = other.m_formula;
        }

        /// <summary>
        /// CUBESET sort order param.
        /// </summary>
        public eSortOrder SortOrder
        {
            get { return m_sortOrder; }
            set { m_sortOrder = value; }
        }

        /// <summary>
        /// CUBESET sort set expression param.
        /// </summary>
        public string SortBy
        {
            get { return m_sort_by; }
            set { m_sort_by = value; }
        }

        /// <summary>
        /// Set caclulated member name.
        /// </summary>
        public string SetCaclulatedMemberName
        {
            get { return m_caclulatedMemberName; }
            set { m_caclulatedMemberName = value; }
        }

        /// <summary>
        /// Cube connection name.
        /// This corresponds to CubeConnection stored in OlapReportSheet.
        /// </summary>
        public string ConnectionName
        {
            get { return m_connectionName; }
            set { m_connectionName = value; }
        }

        /// <summary>
        /// Set definition.
        /// </summary>
        public string SetDefinition
        {
            get { return m_setDefinition; }
            set { m_setDefinition = value; }
        }
    }
    

    /// <summary>
    /// Ranked memeber tag.
    /// </summary>
    public class CubeRankedMemberTag : CubeFormulaTag
    {
        /// <summary>
        /// Constructor called when sheet is loaded from Excel. In this case we don't have the actual set, only the formula.
        /// </summary>
        public CubeRankedMemberTag(string connectionName, string setDefinition, int position, string formula)
        {
            m_setDefinition = setDefinition;
            m_connectionName = connectionName;
            m_position = position;
            m_formula = formula;
        }

        /// <summary>
        /// Set definition for our DataTips. This is the same parameters as passed to CUBESET, but unnecessary quotes are stripped off.
        /// For example:
        /// "[Measures].[Sales_Increase] ASC,"([Measures].[Sales_Incr...m [TestPivot] where ([Time].[Q4-2004])","
        /// </summary>
        string m_setDefinition;

        /// <summary>
        /// CUBESET name as defined in workbook and passed to the server.
        /// </summary>
        string m_connectionName;

        /// <summary>
        /// Ranked member position.
        /// </summary>
        int m_position;

        /// <summary>
        /// Member resulting from cube formula - from the TaskpaneForm.ListMembers
        /// </summary>
        MdMember m_member;

        /// <summary>
        /// Copy.
        /// </summary>
        public CubeRankedMemberTag(CubeRankedMemberTag other)
        {
            m_setDefinition = other.SetDefinition;
            m_connectionName = other.m_connectionName;
            m_position = other.m_position;
            m_member = other.m_member;
            m_formula = other.m_formula;
        }

        /// <summary>
        /// Member resulting from cube formula - from the TaskpaneForm.ListMembers
        /// </summary>
        public MdMember Member
        {
            get
            {
                return m_member;
            }
            set
            {
                m_member = value;
            }
        }

        /// <summary>
        /// Ranked member position.
        /// </summary>
        public int Position
        {
            get { return m_position; }
            set { m_position = value; }
        }

        /// <summary>
        /// Cube connection name.
        /// This corresponds to CubeConnection stored in OlapReportSheet.
        /// </summary>
        public string ConnectionName
        {
            get { return m_connectionName; }
            set { m_connectionName = value; }
        }

        /// <summary>
        /// Set definition.
        /// </summary>
        public string SetDefinition
        {
            get { return m_setDefinition; }
            set { m_setDefinition = value; }
        }
    }
}
