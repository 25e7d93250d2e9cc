/*
 * Named set holding its expression and description beside the CubeObject base state; the full
 * constructor writes the base's m_name directly, and both fields start as empty strings.
 */
namespace CubeBuilder
{
    //a named set (MDX CREATE SET) of the cube
    public class CubeSet : CubeObject
    {
        string m_expression = "";
        string m_description = "";

        public CubeSet() { }

        public CubeSet(string name, string expression, string description)
        {
            m_name = name;
            m_expression = expression;
            m_description = description;
        }
        public string Expression
        {
            get { return m_expression; }
            set { m_expression = value; }
        }
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }
    }
}
