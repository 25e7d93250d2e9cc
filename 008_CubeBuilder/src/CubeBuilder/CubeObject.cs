/*
 * Base state shared by cube objects: name, source field name, visibility, and the result of the
 * last validation as error text, warning text and error number. The validation result is reached
 * only through get/set methods, which XmlSerializer does not serialize, and its fields are
 * protected, so it never goes into the saved XML. The XmlInclude attributes let the serializer
 * read and write CubeCalculatedMember and CubeSet wherever a CubeObject is declared.
 */
using System.Xml.Serialization;

namespace CubeBuilder
{
    //base of every object of the cube project: name, source field, visibility and the last validation result
    [XmlInclude(typeof(CubeCalculatedMember))]
    [XmlInclude(typeof(CubeSet))]
    public class CubeObject
    {
        protected string m_name = "";
        protected string m_fieldName = "";
        protected string m_errorString = "";
        protected string m_warningString = "";
        protected int m_errorNr;
        protected bool m_visible = true;

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        public string FieldName
        {
            get { return m_fieldName; }
            set { m_fieldName = value; }
        }
        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }

        public string getErrorString()
        {
            return m_errorString;
        }
        public void setErrorString(string errorString)
        {
            m_errorString = errorString;
        }
        public string getWarningString()
        {
            return m_warningString;
        }
        public void setWarningString(string warningString)
        {
            m_warningString = warningString;
        }
        public int getErrorNr()
        {
            return m_errorNr;
        }
        public void setErrorNr(int errorNr)
        {
            m_errorNr = errorNr;
        }
    }
}
