/*
 * Describes one captured shape and, through the derived FormControl, one form control, as mutable
 * property bags whose only logic is a diagnostic ToString. ShapeSettings records placement twice,
 * as a float Top/Left/Width/Height box and as a top-left to bottom-right cell span. It also
 * records stacking order, fill and line colours, a lock value and identity through Guid, Name and
 * Id. FormControl adds a linked cell, a current value, scrollbar limits, a dropdown line count and
 * free tags, so a control can be used wherever a ShapeSettings is expected. Nothing keeps the two
 * placements or the limits consistent.
 */
using System;
using MeldeTra.Documents;
using System.Xml.Serialization;
using SpreadsheetGear;
using MeldeTra.Tools;
using System.Drawing;


namespace MeldeTra.Documents.Publisher
{
    [Serializable]
	public class ShapeSettings : IShapeSettings
    {
		private string _guid;

		public string Guid
		{
			get { return _guid; }
			set { _guid = value; }
		}

        /// <summary>
        /// Numeric fields start at zero, so a shape whose properties were never set reports a
        /// zero-sized box at the origin spanning cell row 0, column 0.
        /// </summary>
        private float _top = 0;

        public float Top
        {
            get { return _top; }
            set { _top = value; }
        }

        private float _left = 0;

        public float Left
        {
            get { return _left; }
            set { _left = value; }
        }

        private float _width = 0;

        public float Width
        {
            get { return _width; }
            set { _width = value; }
        }

        private float _height = 0;

        public float Height
        {
            get { return _height; }
            set { _height = value; }
        }

        private int _zOrder = 0;

        public int ZOrder
        {
            get { return _zOrder; }
            set { _zOrder = value; }
        }

        /// <summary>
        /// The cell span is stored independently of the float box, and nothing here recomputes one
        /// from the other, so whoever sets one must keep the other in step.
        /// </summary>
        private int _topLeftCellRow = 0;

        public int TopLeftCellRow
        {
            get { return _topLeftCellRow; }
            set { _topLeftCellRow = value; }
        }

        private int _topLeftCellColumn = 0;

        public int TopLeftCellColumn
        {
            get { return _topLeftCellColumn; }
            set { _topLeftCellColumn = value; }
        }

        private int _bottomRightCellRow = 0;

        public int BottomRightCellRow
        {
            get { return _bottomRightCellRow; }
            set { _bottomRightCellRow = value; }
        }

        private int _bottomRightCellColumn = 0;

        public int BottomRightCellColumn
        {
            get { return _bottomRightCellColumn; }
            set { _bottomRightCellColumn = value; }
        }


        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _id = 0;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _range;

        public string Range
        {
            get { return _range; }
            set { _range = value; }
        }

        /// <summary>
        /// Even without an initializer this defaults to Color.Empty, like LineColor, because that
        /// is the default value of the Color struct.
        /// </summary>
        private Color _fillColor;

        public Color FillColor
        {
            get { return _fillColor; }
            set { _fillColor = value; }
        }

        private Color _lineColor = Color.Empty;

        public Color LineColor
        {
            get { return _lineColor; }
            set { _lineColor = value; }
        }

        /// <summary>
        /// Lock state is kept as an int rather than a bool and defaults to 0; no particular values
        /// are interpreted here.
        /// </summary>
        private int _locked = 0;

        public int Locked
        {
            get { return _locked; }
            set { _locked = value; }
        }


        private string _placeboName;

        public string PlaceboName
        {
            get { return _placeboName; }
            set { _placeboName = value; }
        }

        /// <summary>
        /// IsPlacebo and PlaceboName are separate fields, so a name can be present while the flag
        /// is false; nothing here ties them together.
        /// </summary>
        private bool _isPlacebo = false;

        public bool IsPlacebo
        {
            get { return _isPlacebo; }
            set { _isPlacebo = value; }
        }

        /// <summary>
        /// Reports only size, position and stacking order: width 100, height 20, left 5, top 10 and
        /// z-order 3 give "w:100 h:20 l:5 t:10 z:3", and the name and identity are left out.
        /// </summary>
        public override string ToString()
        {
            return string.Format("w:{0} h:{1} l:{2} t:{3} z:{4}", _width, _height, _left, _top, _zOrder);
        }
    }

    [Serializable]
    public class FormControl : ShapeSettings
    {
        private int _listIndex;

        public int ListIndex
        {
            get { return _listIndex; }
            set { _listIndex = value; }
        }

        private string _linkedCell;

        public string LinkedCell
        {
            get { return _linkedCell; }
            set { _linkedCell = value; }
        }

        private string _value;

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        // Scrollbar properties
        private double _min;

        /// <summary>
        /// No check keeps Min at or below Max, or ListIndex within any range; every value is stored
        /// exactly as given.
        /// </summary>
        public double Min
        {
            get { return _min; }
            set { _min = value; }
        }

        private double _max;

        public double Max
        {
            get { return _max; }
            set { _max = value; }
        }

        private double _minChange;

        public double MinChange
        {
            get { return _minChange; }
            set { _minChange = value; }
        }

        private double _maxChange;

        public double MaxChange
        {
            get { return _maxChange; }
            set { _maxChange = value; }
        }

        // Dropdown properties
        private int _dropDownLines;

        public int DropDownLines
        {
            get { return _dropDownLines; }
            set { _dropDownLines = value; }
        }

        // General properties
        private string _tag1;

        public string Tag1
        {
            get { return _tag1; }
            set { _tag1 = value; }
        }

        private string _tag2;

        public string Tag2
        {
            get { return _tag2; }
            set { _tag2 = value; }
        }

        private bool _enabled;

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        private int _type;

        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
