/*
 * Holds what a member-property cube formula refers to: the connection name, member name and
 * property name. It also keeps the formula text and, once assigned, the property value the formula
 * returned.
 */
namespace CubeFormulas
{
    public class CubeMemberPropertyTag : CubeFormulaTag
    {
        private string m_memberName;
        private string m_connectionName;
        private string m_memberProperty;
        /// <summary>
        /// Not set by the first constructor, so it stays null until assigned through
        /// MemberPropertyValue.
        /// </summary>
        private string m_memberPropertyValue;

        public CubeMemberPropertyTag(string connectionName, string memberName, string memberProperty, string formula)
        {
            this.m_memberName = memberName;
            this.m_connectionName = connectionName;
            this.m_memberProperty = memberProperty;
            this.m_formula = formula;
        }

        /// <summary>
        /// Copies all five fields, including the inherited m_formula and the cached property value,
        /// so the copy can be changed independently of the source.
        /// </summary>
        public CubeMemberPropertyTag(CubeMemberPropertyTag other)
        {
            this.m_memberName = other.MemberName;
            this.m_connectionName = other.m_connectionName;
            this.m_memberProperty = other.m_memberProperty;
            this.m_memberPropertyValue = other.m_memberPropertyValue;
            this.m_formula = other.m_formula;
        }

        public string MemberPropertyValue { get { return m_memberPropertyValue; } set { m_memberPropertyValue = value; } }

        public string MemberProperty { get { return m_memberProperty; } set { m_memberProperty = value; } }

        public string ConnectionName { get { return m_connectionName; } set { m_connectionName = value; } }

        public string MemberName { get { return m_memberName; } set { m_memberName = value; } }
    }
}
