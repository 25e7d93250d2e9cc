namespace CubeBuilder
{
    //a column added to the query result, computed per row by an Excel formula; [field] names a query column
    public class CalculatedColumn
    {
        public enum eCalculatedColumnFieldType { Text, Numeric, DateTime };

        string m_fieldName;
        eCalculatedColumnFieldType m_fieldType;
        string m_formula;

        public CalculatedColumn() { }

        public CalculatedColumn(string fieldName, eCalculatedColumnFieldType fieldType, string formula)
        {
            m_fieldName = fieldName;
            m_fieldType = fieldType;
            m_formula = formula;
        }
        public string FieldName
        {
            get { return m_fieldName; }
            set { m_fieldName = value; }
        }
        public eCalculatedColumnFieldType FieldType
        {
            get { return m_fieldType; }
            set { m_fieldType = value; }
        }
        public string Formula
        {
            get { return m_formula; }
            set { m_formula = value; }
        }
    }
}
