/*
 * Describes one cube measure: the aggregation applied to it, its display format string and its OLE
 * DB style data type, on top of the name and field fields inherited from CubeObject.
 */
namespace CubeBuilder
{
    //this represents a cube measure
    public class CubeMeasure : CubeObject
    {
        public enum eAggregationFunction { SUM,COUNT,MAX,MIN  };

        public enum eDataType
        {
            DBTYPE_R4,
            DBTYPE_R8,
            DBTYPE_DECIMAL,
            DBTYPE_NUMERIC,
            DBTYPE_I1,
            DBTYPE_I2,
            DBTYPE_I4,
            DBTYPE_I8,
            DBTYPE_UI1,
            DBTYPE_UI2,
            DBTYPE_UI4,
            DBTYPE_UI8,
            DBTYPE_CY,
            DBTYPE_DATE
        };

        private eAggregationFunction m_aggregationFunction;
        private string m_formatString;
        /// <summary>
        /// The initializer makes DBTYPE_R8 the data type for every constructor.
        /// </summary>
        private eDataType m_dataType = eDataType.DBTYPE_R8;
        /// <summary>
        /// Here the aggregation falls back to SUM as the enum's first member, and the format string
        /// stays null. The name-based constructor sets the format to "#,##0.00".
        /// </summary>
        public CubeMeasure()
        {
         
        }
        public CubeMeasure(string name, string fieldName)
        {
            m_name = name;
            m_fieldName = fieldName;
            m_aggregationFunction = eAggregationFunction.SUM;
            m_formatString = "#,##0.00";
        }

        public eDataType DataType
        {
            get { return m_dataType; }
            set { m_dataType = value; }
        }
        public string FormatString
        {
            get { return m_formatString; }
            set { m_formatString = value; }
        }
        public eAggregationFunction AggregationFunction
        {
            get { return m_aggregationFunction; }
            set { m_aggregationFunction = value; }
        }
    }
}
