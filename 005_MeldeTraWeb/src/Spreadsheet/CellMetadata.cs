using MeldeTra.Documents.Spreadsheet;
using MeldeTra.Documents.Publisher;

namespace MeldeTra.Web.Spreadsheet
{
	/// <summary>
	/// Contains metadata about a rendered cell.
	/// </summary>
    internal class CellMetadata : ICssClass
    {

        #region Fields
        protected string _cssClass;

		bool _isMicroCharts;
		MergeInfo _mergeInfo;
        int[] _formatedCharacters;

        //reference to the publisher cube field
        private CubeFieldSettings _cubeField;

		#endregion

		#region ICssClass Members

		public string CssClass
		{
			get
			{
				return _cssClass;
			}
			set
			{
				_cssClass = value;
			}
		}
		#endregion

		/// <summary>
		/// Gets or sets if the metadata is for a micro chart image.
		/// </summary>
		internal bool IsMicroCharts
		{
			get { return _isMicroCharts; }
			set { _isMicroCharts = value; }
		}

		/// <summary>
		/// Initialize a new instance of the CellMetadata class.
		/// </summary>
		/// <param name="cssStyle"></param>
		internal CellMetadata(string cssStyle)
		{
			_cssClass = cssStyle;
		}

		/// <summary>
		/// Return merge info to cater for excel rendering
		/// </summary>
		internal MergeInfo MergeInfo
		{
			get { return _mergeInfo; }
			set { _mergeInfo = value; }
		}

        /// <summary>
		/// Return formated characters to cater for excel rendering
		/// </summary>
		internal int[] FormatedCharacters
		{
            get { return _formatedCharacters; }
            set { _formatedCharacters = value; }
		}

        /// <summary>
        /// Gets or sets the CubeFieldSettings of a cell in tbe browser.
        /// </summary>
        public CubeFieldSettings CubeField
        {
            get { return _cubeField; }
            set { _cubeField = value; }
        }
    }
}
