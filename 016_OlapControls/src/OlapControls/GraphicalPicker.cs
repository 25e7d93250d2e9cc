/*
 * A grid of PictureRadioCheckBox cells (Dimensions = columns x rows), addressed as
 * Cells[column, row] or by cell Name. Cells are laid out with per-row heights, per-column widths
 * and gaps after each column; the control takes the size of the grid. Unless MultiCheck is set,
 * checking a cell unchecks the others. Every change of a cell's check state is reported through
 * CellCheckedChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace OlapControls
{
    public delegate void GraphicalPickerCellCheckedChangedEventHandler(object sender, GraphicalPickerCellCheckedChangedEventArgs e);

    public class GraphicalPickerCellCheckedChangedEventArgs : EventArgs
    {
        private readonly PictureRadioCheckBox _cell;

        public GraphicalPickerCellCheckedChangedEventArgs(PictureRadioCheckBox cell)
        {
            _cell = cell;
        }

        public PictureRadioCheckBox Cell { get { return _cell; } }
    }

    public class GraphicalPicker : Control
    {
        public class GridRow
        {
            private readonly GraphicalPicker _owner;
            private int _height;
            internal GridRow(GraphicalPicker owner, int height) { _owner = owner; _height = height; }
            /// <summary>
            /// Each set lays out the whole grid again.
            /// </summary>
            public int Height { get { return _height; } set { _height = value; _owner.LayoutCells(); } }
        }

        public class GridColumn
        {
            private readonly GraphicalPicker _owner;
            private int _width;
            /// <summary>
            /// Space after this column. As a plain field it triggers no layout when changed, so the
            /// methods here call LayoutCells afterwards.
            /// </summary>
            internal int Gap;
            internal GridColumn(GraphicalPicker owner, int width) { _owner = owner; _width = width; }
            public int Width { get { return _width; } set { _width = value; _owner.LayoutCells(); } }
        }

        public class CellCollection
        {
            private readonly GraphicalPicker _owner;
            internal CellCollection(GraphicalPicker owner) { _owner = owner; }

            public PictureRadioCheckBox this[int column, int row]
            {
                get { return _owner._cells[column, row]; }
            }

            /// <summary>The cell with this Name, or null.</summary>
            public PictureRadioCheckBox this[string name]
            {
                // Linear scan returning the first cell whose Name matches. Cells are named
                // "column_row" when created, so "2_1" is column 2, row 1, unless renamed.
                get
                {
                    foreach (PictureRadioCheckBox cell in _owner._cells)
                        if (cell.Name == name) return cell;
                    return null;
                }
            }
        }

        /// <summary>
        /// Indexed [column, row]. It starts empty, so the first Dimensions set has nothing to
        /// dispose.
        /// </summary>
        private PictureRadioCheckBox[,] _cells = new PictureRadioCheckBox[0, 0];
        private readonly List<GridRow> _rows = new List<GridRow>();
        private readonly List<GridColumn> _columns = new List<GridColumn>();
        private readonly CellCollection _cellCollection;
        /// <summary>
        /// X is the column count and Y the row count.
        /// </summary>
        private Point _dimensions = Point.Empty;
        /// <summary>
        /// Space below each row of non-zero height.
        /// </summary>
        private int _rowGap;
        private bool _multiCheck;
        private bool _updating;
        private Color _cellMouseHoverColor = Color.Empty;
        private ColorMap[] _cellMouseHoverMap = new ColorMap[0];

        public event GraphicalPickerCellCheckedChangedEventHandler CellCheckedChanged;

        public GraphicalPicker()
        {
            _cellCollection = new CellCollection(this);
            BackColor = Color.White;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Point Dimensions
        {
            get { return _dimensions; }
            set
            {
                // Old cells are removed and disposed, so earlier references to them go stale.
                // Every row and column restarts at 50 pixels with zero column gap, while _rowGap
                // keeps its value. (3, 2) gives six cells and a 150 x 100 control when the row gap
                // is 0.
                _dimensions = value;
                SuspendLayout();
                foreach (PictureRadioCheckBox cell in _cells)
                {
                    Controls.Remove(cell);
                    cell.Dispose();
                }
                _cells = new PictureRadioCheckBox[value.X, value.Y];
                _rows.Clear();
                _columns.Clear();
                for (int r = 0; r < value.Y; r++) _rows.Add(new GridRow(this, 50));
                for (int c = 0; c < value.X; c++) _columns.Add(new GridColumn(this, 50));
                for (int c = 0; c < value.X; c++)
                    for (int r = 0; r < value.Y; r++)
                    {
                        PictureRadioCheckBox cell = new PictureRadioCheckBox();
                        cell.Name = c + "_" + r;
                        cell.CheckedChanged += new EventHandler(cell_CheckedChanged);
                        _cells[c, r] = cell;
                        Controls.Add(cell);
                    }
                // Bounds come from LayoutCells rather than the layout engine, so layout is resumed
                // without performing it.
                ResumeLayout(false);
                LayoutCells();
            }
        }

        [Browsable(false)]
        public CellCollection Cells { get { return _cellCollection; } }
        [Browsable(false)]
        public List<GridRow> Rows { get { return _rows; } }
        /// <summary>
        /// Rows and Columns are the live lists. LayoutCells indexes _cells by their counts, so they
        /// must keep the counts Dimensions gave them.
        /// </summary>
        [Browsable(false)]
        public List<GridColumn> Columns { get { return _columns; } }

        public bool MultiCheck { get { return _multiCheck; } set { _multiCheck = value; } }
        public Color CellMouseHoverColor { get { return _cellMouseHoverColor; } set { _cellMouseHoverColor = value; } }
        public ColorMap[] CellMouseHoverMap { get { return _cellMouseHoverMap; } set { _cellMouseHoverMap = value; } }

        /// <summary>
        /// Cells come row by row, top row first, left to right within a row.
        /// </summary>
        [Browsable(false)]
        public List<PictureRadioCheckBox> CheckedCells
        {
            get
            {
                List<PictureRadioCheckBox> list = new List<PictureRadioCheckBox>();
                for (int r = 0; r < _cells.GetLength(1); r++)
                    for (int c = 0; c < _cells.GetLength(0); c++)
                        if (_cells[c, r].Checked) list.Add(_cells[c, r]);
                return list;
            }
        }

        public void UncheckAll()
        {
            // Unchecking does not start the exclusive pass in cell_CheckedChanged, which runs only
            // for a cell that becomes checked.
            foreach (PictureRadioCheckBox cell in _cells)
                cell.Checked = false;
        }

        /// <summary>
        /// Applies only to the cells that exist now; cells created by a later Dimensions set do not
        /// get it.
        /// </summary>
        public void SetContentType(PictureCheckBoxContentsType type)
        {
            foreach (PictureRadioCheckBox cell in _cells)
                cell.ContentsType = type;
        }

        /// <summary>Row height and column width of every cell, the gap between rows and columns.</summary>
        public void SetDefaultHeightAndWidth(ushort height, ushort width, int rowGap, int columnGap)
        {
            // Each row and column setter lays out the grid again. The final LayoutCells is still
            // needed because the column gaps are plain fields whose change triggers no layout.
            _rowGap = rowGap;
            foreach (GridRow row in _rows) row.Height = height;
            foreach (GridColumn column in _columns)
            {
                column.Width = width;
                column.Gap = columnGap;
            }
            LayoutCells();
        }

        /// <summary>The colour shown between the cells.</summary>
        public void SetInterColour(Color color)
        {
            // The background shows through the row and column gaps, which the cells do not cover.
            BackColor = color;
        }

        public void SetInterColWidth(ushort column, int width)
        {
            // Sets the gap after the given column. An index past the last column throws from the
            // list indexer.
            _columns[column].Gap = width;
            LayoutCells();
        }

        internal void LayoutCells()
        {
            // Columns go left to right, each laid out top to bottom, with x and y carrying every
            // width, height and gap forward.
            int x = 0;
            for (int c = 0; c < _columns.Count; c++)
            {
                int y = 0;
                for (int r = 0; r < _rows.Count; r++)
                {
                    _cells[c, r].Bounds = new Rectangle(x, y, _columns[c].Width, _rows[r].Height);
                    // A row of height 0 hides its cells and adds no row gap, collapsing it. A
                    // width of 0 does not hide a column.
                    _cells[c, r].Visible = _rows[r].Height > 0;
                    y += _rows[r].Height + (_rows[r].Height > 0 ? _rowGap : 0);
                }
                x += _columns[c].Width + _columns[c].Gap;
                // The size is set after the last column and includes that column's gap and the
                // last visible row's gap; three 50-pixel columns with gap 4 give a width of 162.
                // With no columns the size is left unchanged.
                if (c == _columns.Count - 1) Size = new Size(x, y);
            }
        }

        private void cell_CheckedChanged(object sender, EventArgs e)
        {
            PictureRadioCheckBox cell = (PictureRadioCheckBox)sender;
            // _updating stops a cell checked by a nested event during the loop from starting a
            // second pass.
            if (cell.Checked && !_multiCheck && !_updating)
            {
                _updating = true;
                // Any CheckedChanged raised by these unchecks re-enters this handler.
                // CellCheckedChanged for those cells therefore comes before the one for the cell
                // that was checked.
                foreach (PictureRadioCheckBox other in _cells)
                    if (other != cell) other.Checked = false;
                _updating = false;
            }
            if (CellCheckedChanged != null)
                CellCheckedChanged(this, new GraphicalPickerCellCheckedChangedEventArgs(cell));
        }
    }
}
