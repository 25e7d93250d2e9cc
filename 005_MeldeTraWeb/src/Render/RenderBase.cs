using System;
using System.Drawing;
using MeldeTra.Web.Spreadsheet;
using MeldeTra.Documents.Spreadsheet;

namespace MeldeTra.Web.Render
{
    /// <summary>
    /// Provides the base functionality for the grid, flow and blocks within Render
    /// </summary>
    public class RenderBase
    {
        protected CellCoordinate _xlCellOffset; // where the render offset is from the start of the sheet origin
        protected CellCoordinate _xlLastCell; // where the render needs to stop at
        protected Websheet _sheet;
        protected CellCoordinate _xLFromCell;
        protected CellCoordinate _xLToCell;
        protected Point _xLPosition;
        protected Size _size;
        protected int _index;
        private bool _isCalculated;
        private Point _position;
        protected Size _totalRenderSize;
        protected Point _scrollPosition;

        protected bool _visible;

        public CellCoordinate XLToCell
        {
            get { return _xLToCell; }
            set { _xLToCell = value; }
        }

        public Point XLPosition
        {
            get { return _xLPosition; }
            set { _xLPosition = value; }
        }

        public Size Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public bool IsCalculated
        {
            get { return _isCalculated; }
            set { _isCalculated = value; }
        }

        public Point Position
        {
            get { return _position; }
            set { _position = value; }
        }        
    }
}
