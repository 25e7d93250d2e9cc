/*
 * A mutable model of one cube field in a pivot table: where it lives (page, connection, cube,
 * hierarchy, dimension, display cell), what it shows (caption, value, visible items) and whether
 * it has been published. Most members are plain get/set pairs over private fields. Id is generated
 * lazily on first read. Id, ControlType and FilterSettings are marked XmlIgnore, so XmlSerializer
 * leaves them out and they hold only in-memory state. Clone builds a new instance by assigning
 * every value one by one, so reference-typed values other than the visible-item list end up shared
 * between the original and the copy.
 */
using System;
using System.Collections.Generic;
using MeldeTra.Documents.Spreadsheet;

namespace MeldeTra.Documents.Publisher
{
    /// <summary>
    /// Serializable public model of CubeFieldSettings.
    /// </summary>
    public class CubeFieldSettings
    {
        private string _currentPageName;

        /// <summary>
        /// The name of the page which the cube field is located on.
        /// </summary>
        public string CurrentPageName
        {
            get { return _currentPageName; }
            set { _currentPageName = value; }
        }

        private string _name;
        /// <summary>
        /// The Name of the cube field.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _caption;

        /// <summary>
        /// The Caption text of the cube field.
        /// </summary>
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        private string _value;
        /// <summary>
        /// The value of the cube field.
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        private string _connectionName;
        /// <summary>
        /// The connection name of the cube field.
        /// </summary>
        public string ConnectionName
        {
            get { return _connectionName; }
            set { _connectionName = value; }
        }

        /// <summary>
        /// Backing field for Id. It stays null until Id is first read or Clone writes it directly,
        /// because Id has no setter.
        /// </summary>
        private string _id;
        /// <summary>
        /// The id of the cube field.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Id
        {
            get
            {
                // The first read fills the empty field with a new GUID string, and every later
                // read returns that same string. Because Id is left out of XML, an instance
                // rebuilt by deserialization starts with no Id and gets a fresh GUID on first
                // read, not the one the saved instance had.
                if (string.IsNullOrEmpty(_id))
                {
                    _id = Guid.NewGuid().ToString();
                }
                return _id;
            }
        }

        /// <summary>
        /// Defaults to 0. It is excluded from XML, so after a save-and-load round trip it comes
        /// back as 0 whatever it held before.
        /// </summary>
        int _controlType = 0;
        /// <summary>
        /// The displayed type of the cube field.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ControlType
        {
            get { return _controlType; }
            set { _controlType = value; }
        }

        /// <summary>
        /// Typed as object and excluded from XML, so filter settings exist only in memory and are
        /// dropped from serialized output.
        /// </summary>
        private object _filterSettings;

        /// <summary>
        /// Filter settings object of the cube field.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public object FilterSettings
        {
            get { return _filterSettings; }
            set { _filterSettings = value; }
        }

        private string _cubeName;
        /// <summary>
        /// The cube name of the cube field.
        /// </summary>
        public string CubeName
        {
            get { return _cubeName; }
            set { _cubeName = value; }
        }

        private string _hierachyUniqueName;
        /// <summary>
        /// The hierarchy unique name of the cube field.
        /// </summary>
        public string HierarchyUniqueName
        {
            get { return _hierachyUniqueName; }
            set { _hierachyUniqueName = value; }
        }

        private string _dimensionUniqueName;
        /// <summary>
        /// The dimension unique name of the cube field.
        /// </summary>
        public string DimensionUniqueName
        {
            get { return _dimensionUniqueName; }
            set { _dimensionUniqueName = value; }
        }

        private CellCoordinate _coordinate;
        /// <summary>
        /// The coordinate of cube field's displayed cell.
        /// </summary>
        public CellCoordinate Coordinate
        {
            get { return _coordinate; }
            set { _coordinate = value; }
        }

        private bool _enableMultipeItems;
        /// <summary>
        /// Whether the cube field is enabled the multiple select on the displayed sheet.
        /// </summary>
        public bool EnableMultipeItems
        {
            get { return _enableMultipeItems; }
            set { _enableMultipeItems = value; }
        }

        /// <summary>
        /// Starts as an empty list so callers can add items at once. The setter stores the given
        /// reference as is.
        /// </summary>
        private List<string> _visibleItemsList = new List<string>();

        /// <summary>
        /// The current displayed item collection of cube field.
        /// </summary>
        public List<string> VisibleItemsList
        {
            get { return _visibleItemsList; }
            set { _visibleItemsList = value; }
        }

        private bool _isPublished = false;
        /// <summary>
        /// Whether cube field is already published.
        /// </summary>
        public bool IsPublished
        {
            get { return _isPublished; }
            set { _isPublished = value; }
        }

        private CubeFieldType _type;
        /// <summary>
        /// The type of cube field.
        /// </summary>
        public CubeFieldType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Clone current cube field settings.
        /// </summary>
        /// <returns></returns>
        public CubeFieldSettings Clone()
        {
            // Each property but the visible items is copied by plain assignment, so the copy is shallow.
            CubeFieldSettings startColumnSettings = new CubeFieldSettings();
            startColumnSettings.Caption = this.Caption;
            startColumnSettings.ConnectionName = this.ConnectionName;
            startColumnSettings.ControlType = this.ControlType;
            startColumnSettings.Coordinate = this.Coordinate;
            startColumnSettings.CubeName = this.CubeName;
            startColumnSettings.CurrentPageName = this.CurrentPageName;
            startColumnSettings.DimensionUniqueName = this.DimensionUniqueName;
            startColumnSettings.EnableMultipeItems = this.EnableMultipeItems;
            // The clone holds the same filter-settings object, not a copy of it.
            startColumnSettings.FilterSettings = this.FilterSettings;
            startColumnSettings.HierarchyUniqueName = this.HierarchyUniqueName;
            // Assigns the private field because Id has no setter. Reading this.Id first makes the
            // source generate its GUID if it had none, so the source and the clone always carry
            // the same Id afterwards.
            startColumnSettings._id = this.Id;
            startColumnSettings.IsPublished = this.IsPublished;
            startColumnSettings.Name = this.Name;
            startColumnSettings.Type = this.Type;
            startColumnSettings.Value = this.Value;
            startColumnSettings.VisibleItemsList = new List<string>(this.VisibleItemsList);

            return startColumnSettings;
        }

    }
}
