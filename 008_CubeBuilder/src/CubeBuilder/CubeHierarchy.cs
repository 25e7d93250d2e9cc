/*
 * Ordered list of CubeLevel objects under a name kept in the inherited m_name; the Levels setter
 * replaces the whole list.
 */
using System.Collections.Generic;

namespace CubeBuilder
{
    //a named hierarchy of levels inside a dimension
    public class CubeHierarchy : CubeObject
    {
        private List<CubeLevel> m_levels = new List<CubeLevel>();

        public CubeHierarchy() { }

        public CubeHierarchy(string name)
        {
            m_name = name;
        }

        public List<CubeLevel> Levels
        {
            get { return m_levels; }
            set { m_levels = value; }
        }
    }
}
