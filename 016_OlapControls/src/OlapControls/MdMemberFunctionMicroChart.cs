/*
 * Describes a member function that stands for a micro chart placed on a member's hierarchy, and it
 * can be serialized under the XML type name MemberFunctionMicroChart. It stores a chart type, a
 * caption, a browser-settings object, an array of string parameters and the name of the chart
 * member. MDX and Caption are built from the inherited Member, so Member must be set before either
 * is read, or a NullReferenceException follows.
 */
namespace OlapControls
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType("MemberFunctionMicroChart")]
	public class MdMemberFunctionMicroChart : MdMemberFunction, IMdxFunction
	{
        private int m_chartType = 0;
        /// <summary>
        /// Starts as a fixed-length array of empty strings, so entries read before being assigned
        /// are empty rather than null. The Parameters setter can still replace it with an array of
        /// any length.
        /// </summary>
        private string[] m_parameters = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
		private MemberBrowserSettings m_memberBrowserSettingsCategories = null;
		private string m_chartCaption = "";
        private string m_microChartMemberName = "";

        public MdMemberFunctionMicroChart()
        {
        }

        public MdMemberFunctionMicroChart(MdMemberFunctionMicroChart memberFunction)
            : base(memberFunction)
        {
            // Cloning gives the copy its own array, so writing an entry on one instance does not
            // change the other. The strings in it are immutable, so a shallow clone is enough.
            m_parameters = (string[])memberFunction.m_parameters.Clone();
            m_microChartMemberName = memberFunction.m_microChartMemberName;
            // The settings object is shared by reference, not copied.
            m_memberBrowserSettingsCategories = memberFunction.m_memberBrowserSettingsCategories;
            m_chartType = memberFunction.m_chartType;
            m_chartCaption = memberFunction.m_chartCaption;
            // Gives the copy a new MdMember built from the source's Member, so the two functions
            // do not hold the same Member instance.
            this.Member = new MdMember(memberFunction.Member);
        }

        public string ChartCaption
		{
			get
			{
				return m_chartCaption;
			}
			set
			{
				m_chartCaption = value;
			}
		}


        public string MicroChartMemberName
        {
            get
            {
                return m_microChartMemberName;
            }
            set
            {
                m_microChartMemberName = value;
            }
        }

		public MemberBrowserSettings MemberBrowserSettingsCategories
		{
			get
			{
				return m_memberBrowserSettingsCategories;
			}
			set
			{
				m_memberBrowserSettingsCategories = value;
			}
		}
        public int ChartType
        {
            get
            {
                return m_chartType;
            }
            set
            {
                m_chartType = value;
            }
        }


        public string[] Parameters
        {
            get
            {
                return m_parameters;
            }
            set
            {
                m_parameters = value;
            }
        }

        #region IMdxFunction Members

        override public string MDX
        {
            get
            {
                // Appends the chart member name in brackets to the hierarchy unique name. For
                // example, hierarchy "[Product]" and name "Chart1" give "[Product].[Chart1]".
                return Member.HierarchyUniqueName + ".[" + m_microChartMemberName + "]";

            }
        }
        override public  string Caption
        {
            get
            {
                return "MicroChart of '" + Member.ToString() + "'";
            }
        }

        #endregion
    }
}
