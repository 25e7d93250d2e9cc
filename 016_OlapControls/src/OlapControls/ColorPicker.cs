/*
 * A grid of SelectableColor swatches (Rows x Columns) with up to two caption labels. Each swatch
 * carries a palette index and a tooltip name. A left click selects the swatch (deselecting the
 * others) and raises ColorClick with the picker as sender; every mouse click is also passed on
 * as ColorMouseClick with the swatch as sender. SelectedColorIndex is 0 while nothing is
 * selected, SelectedColor is Color.Empty then. With AutoWidth/AutoHeight, AdjustSize fits the
 * control to the grid, its padding and the space reserved on the right for the labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
    public class ColorPicker : UserControl
    {
        /// <summary>
        /// One list per row, each Columns long; null until the first build. EnsureCells rebuilds it
        /// whenever its shape no longer matches _rows and _columns.
        /// </summary>
        private List<SelectableColor>[] _colorControls;
        private int _rows = 1;
        private int _columns = 8;
        private Size _colorControlSize = new Size(15, 15);
        /// <summary>
        /// Inner margin around the swatch grid, added on top of the control's own Padding in every
        /// position and size calculation.
        /// </summary>
        private Padding _colorControlsPadding = new Padding(5);
        private int _spaceBetweenRows = 2;
        private int _spaceBetweenColumns = 2;
        private bool _autoHeight = true;
        private bool _autoWidth = true;
        /// <summary>
        /// When true, changing Rows, Columns or this flag rebuilds the grid at once; when false the
        /// rebuild waits until EnsureCells runs on the next access.
        /// </summary>
        private bool _autoInitialize = true;
        private readonly Label _label = new Label();
        private readonly Label _label2 = new Label();
        /// <summary>
        /// Grid row whose top edge positions the second label; it may lie beyond the last row,
        /// because CellLocation extrapolates.
        /// </summary>
        private int _label2Row = 1;
        private int _labelPaddingLeft, _labelPaddingLeft2, _labelPaddingTop, _labelPaddingTop2;
        private string _buttonText = "";
        private string _buttonText2 = "";
        private Font _buttonTextFont = new Font("Tahoma", 8.25F);
        private Color _buttonText2Color = Color.Black;
        private DrawStyle _drawStyle = DrawStyle.Rectangle;
        private Color _innerSelectionColor = Color.White;
        private float _dpiX = 96F;

        public event EventHandler<ColorPickerEventArgs> ColorClick;
        public event EventHandler<MouseEventArgs> ColorMouseClick;

        /// <summary>
        /// The labels are added here, but no swatches are created until the grid is first built.
        /// The 149x43 size holds until AdjustSize resizes the control.
        /// </summary>
        public ColorPicker()
        {
            _label.AutoSize = true;
            _label2.AutoSize = true;
            _label.BackColor = Color.Transparent;
            _label2.BackColor = Color.Transparent;
            Controls.Add(_label);
            Controls.Add(_label2);
            Size = new Size(149, 43);
        }

        #region Layout properties
        /// <summary>
        /// Negative values clamp to 0. With AutoInitialize the grid is rebuilt right away, keeping
        /// the swatches that still fit inside it.
        /// </summary>
        public int Rows { get { return _rows; } set { _rows = Math.Max(0, value); AutoInit(); } }
        public int Columns { get { return _columns; } set { _columns = Math.Max(0, value); AutoInit(); } }
        /// <summary>
        /// Geometry setters only move and resize the existing swatches and labels; they never
        /// rebuild the grid.
        /// </summary>
        public Size ColorControlSize { get { return _colorControlSize; } set { _colorControlSize = value; LayoutCells(); } }
        public Padding ColorControlsPadding { get { return _colorControlsPadding; } set { _colorControlsPadding = value; LayoutCells(); } }
        public int ColorControlSpaceBetweenRows { get { return _spaceBetweenRows; } set { _spaceBetweenRows = value; LayoutCells(); } }
        public int ColorControlSpaceBetweenColumns { get { return _spaceBetweenColumns; } set { _spaceBetweenColumns = value; LayoutCells(); } }
        /// <summary>
        /// Read only by AdjustSize; setting these flags does not resize the control by itself.
        /// </summary>
        public bool AutoHeight { get { return _autoHeight; } set { _autoHeight = value; } }
        public bool AutoWidth { get { return _autoWidth; } set { _autoWidth = value; } }
        public bool AutoInitialize { get { return _autoInitialize; } set { _autoInitialize = value; AutoInit(); } }
        public float DpiX { get { return _dpiX; } set { _dpiX = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Label Label { get { return _label; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Label Label2 { get { return _label2; } }
        /// <summary>
        /// The label position settings take effect only on the next LayoutCells, which runs on a
        /// rebuild, a geometry change or AdjustSize.
        /// </summary>
        public int Label2Row { get { return _label2Row; } set { _label2Row = value; } }
        public int LabelPaddingLeft { get { return _labelPaddingLeft; } set { _labelPaddingLeft = value; } }
        public int LabelPaddingLeft2 { get { return _labelPaddingLeft2; } set { _labelPaddingLeft2 = value; } }
        public int LabelPaddingTop { get { return _labelPaddingTop; } set { _labelPaddingTop = value; } }
        public int LabelPaddingTop2 { get { return _labelPaddingTop2; } set { _labelPaddingTop2 = value; } }

        public string ButtonText
        {
            get { return _buttonText; }
            // A null value is stored as "". The text goes straight to swatch [0][0] if the grid
            // exists; otherwise it is applied after the next rebuild.
            set { _buttonText = value ?? ""; ApplyButtonTexts(); }
        }
        public string ButtonText2
        {
            get { return _buttonText2; }
            set { _buttonText2 = value ?? ""; ApplyButtonTexts(); }
        }
        public Font ButtonTextFont
        {
            get { return _buttonTextFont; }
            set { _buttonTextFont = value; ApplyButtonTexts(); }
        }
        public Color ButtonText2Color
        {
            get { return _buttonText2Color; }
            set { _buttonText2Color = value; ApplyButtonTexts(); }
        }
        public DrawStyle DrawStyle
        {
            get { return _drawStyle; }
            // Pushed to the existing swatches and remembered for swatches created by later
            // rebuilds.
            set { _drawStyle = value; ForEachCell(c => c.DrawStyle = value); }
        }
        public Color InnerSelectionColor
        {
            get { return _innerSelectionColor; }
            set { _innerSelectionColor = value; ForEachCell(c => c.InnerSelectionColor = value); }
        }
        #endregion

        #region Cells
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<SelectableColor>[] ColorControls
        {
            // Reading this builds or rebuilds the grid when its shape is stale, so it is usable
            // even with AutoInitialize off.
            get
            {
                EnsureCells();
                return _colorControls;
            }
        }

        private void AutoInit()
        {
            if (_autoInitialize)
                InitializeColorControls();
        }

        private void EnsureCells()
        {
            // Only row 0's length is checked. For example, _rows 2 and _columns 8 with rows of 7
            // swatches triggers a rebuild.
            if (_colorControls == null || _colorControls.Length != _rows || (_rows > 0 && _colorControls[0].Count != _columns))
                InitializeColorControls();
        }

        private void ForEachCell(Action<SelectableColor> action)
        {
            // Before the first build this does nothing, so selection and colour updates on an
            // unbuilt picker are silently skipped.
            if (_colorControls == null) return;
            foreach (List<SelectableColor> row in _colorControls)
                foreach (SelectableColor c in row)
                    action(c);
        }

        /// <summary>
        /// Builds Rows x Columns swatches; colours already set on cells that stay inside the new
        /// grid are kept.
        /// </summary>
        public void InitializeColorControls()
        {
            // Old swatches inside the new bounds are reused and their old slots nulled, so the
            // cleanup loop disposes only the leftovers. Going from 2x8 to 1x4 reuses [0][0..3] and
            // disposes the other 12.
            List<SelectableColor>[] old = _colorControls;
            // Paired with ResumeLayout(false) at the end, so adding many swatches does not trigger
            // a layout pass for each one.
            SuspendLayout();
            _colorControls = new List<SelectableColor>[_rows];
            for (int r = 0; r < _rows; r++)
            {
                _colorControls[r] = new List<SelectableColor>();
                for (int c = 0; c < _columns; c++)
                {
                    SelectableColor cell = null;
                    if (old != null && r < old.Length && c < old[r].Count)
                    {
                        cell = old[r][c];
                        old[r][c] = null;
                    }
                    if (cell == null)
                    {
                        cell = new SelectableColor();
                        // A new swatch is white with palette index -1, which no real palette entry
                        // uses. It takes the picker's current draw style, selection colour and
                        // font.
                        cell.Color = Color.White;
                        cell.ColorIndex = -1;
                        cell.DrawStyle = _drawStyle;
                        cell.InnerSelectionColor = _innerSelectionColor;
                        cell.Font = _buttonTextFont;
                        // Only new swatches are wired, so a reused swatch keeps its single
                        // existing subscription and never fires twice.
                        cell.MouseClick += new MouseEventHandler(cell_MouseClick);
                        Controls.Add(cell);
                    }
                    _colorControls[r].Add(cell);
                }
            }
            if (old != null)
            {
                foreach (List<SelectableColor> row in old)
                    foreach (SelectableColor c in row)
                        if (c != null)
                        {
                            Controls.Remove(c);
                            c.Dispose();
                        }
            }
            // Swatches [0][0] and [0][1] may be new after a rebuild, so the button texts and all
            // positions are applied again.
            ApplyButtonTexts();
            LayoutCells();
            ResumeLayout(false);
        }

        private void ApplyButtonTexts()
        {
            // Needs at least one row; the column checks guard swatches [0][0] and [0][1]
            // separately.
            if (_colorControls == null || _rows == 0) return;
            if (_columns > 0)
            {
                _colorControls[0][0].ButtonText = _buttonText;
                _colorControls[0][0].Font = _buttonTextFont;
            }
            if (_columns > 1)
            {
                _colorControls[0][1].ButtonText = _buttonText2;
                _colorControls[0][1].ButtonTextColor = _buttonText2Color;
                _colorControls[0][1].Font = _buttonTextFont;
            }
        }

        private Point CellLocation(int row, int col)
        {
            // With Padding 0, inner padding 5, 15x15 swatches and spacing 2, column 3 sits at x =
            // 5 + 3*17 = 56, and row 1 at y = 5 + 17 = 22.
            return new Point(Padding.Left + _colorControlsPadding.Left + col * (_colorControlSize.Width + _spaceBetweenColumns),
                             Padding.Top + _colorControlsPadding.Top + row * (_colorControlSize.Height + _spaceBetweenRows));
        }

        private void LayoutCells()
        {
            if (_colorControls == null) return;
            for (int r = 0; r < _colorControls.Length; r++)
                for (int c = 0; c < _colorControls[r].Count; c++)
                {
                    _colorControls[r][c].Location = CellLocation(r, c);
                    _colorControls[r][c].Size = _colorControlSize;
                }
            // The labels go right of the last visible column. Each label's visibility is
            // re-evaluated only here, so changing its text later needs another layout pass.
            int labelX = LastColorControlX + _spaceBetweenColumns;
            _label.Location = new Point(labelX + _labelPaddingLeft, FirstColorControlY + _labelPaddingTop);
            _label2.Location = new Point(labelX + _labelPaddingLeft2, CellLocation(_label2Row, 0).Y + _labelPaddingTop2);
            _label.Visible = !string.IsNullOrEmpty(_label.Text);
            _label2.Visible = !string.IsNullOrEmpty(_label2.Text);
        }

        /// <summary>Top of the first swatch row.</summary>
        public int FirstColorControlY { get { return CellLocation(0, 0).Y; } }

        /// <summary>Right edge of the last column that holds a visible swatch.</summary>
        public int LastColorControlX
        {
            get
            {
                // Columns are scanned from the right, stopping at the first one where some row has
                // a non-Empty colour. Column 0 is never tested. New swatches are white, so a
                // column only counts as empty after SetColor gives it Color.Empty. With 8 columns
                // and colours only in 0..4: x = 5 + 4*17 + 15 = 88.
                int last = _columns - 1;
                if (_colorControls != null)
                {
                    for (last = _columns - 1; last > 0; last--)
                    {
                        bool visible = false;
                        foreach (List<SelectableColor> row in _colorControls)
                            if (row[last].Color != Color.Empty) visible = true;
                        if (visible) break;
                    }
                }
                return CellLocation(0, Math.Max(last, 0)).X + _colorControlSize.Width;
            }
        }

        /// <summary>Bottom edge of the last row.</summary>
        public int LastColorControlY { get { return CellLocation(Math.Max(_rows - 1, 0), 0).Y + _colorControlSize.Height; } }

        /// <summary>
        /// Width covers every column, visible or not: with 8 columns of 15, spacing 2, inner
        /// padding 5 and Padding 0, it is 5 + 120 + 14 + 5 = 144. One row gives height 20 + 5 = 25.
        /// </summary>
        public void AdjustSize()
        {
            EnsureCells();
            LayoutCells();
            int width = Padding.Left + _colorControlsPadding.Left + _columns * _colorControlSize.Width
                + Math.Max(0, _columns - 1) * _spaceBetweenColumns + _colorControlsPadding.Right + Padding.Right;
            int height = LastColorControlY + _colorControlsPadding.Bottom + Padding.Bottom;
            if (_autoWidth) Width = width;
            if (_autoHeight) Height = height;
        }
        #endregion

        #region Colours
        public void SetColor(int row, int column, Color color)
        {
            // The grid must exist before indexing. A row or column outside it throws, and
            // Invalidate repaints the swatch with its new colour.
            EnsureCells();
            _colorControls[row][column].Color = color;
            _colorControls[row][column].Invalidate();
        }

        public void SetColor(int row, int column, Color color, int colorIndex)
        {
            // The overloads chain, so the colour is set and repainted once and only the extra
            // fields are added on top.
            SetColor(row, column, color);
            _colorControls[row][column].ColorIndex = colorIndex;
        }

        public void SetColor(int row, int column, Color color, string toolTipText)
        {
            SetColor(row, column, color);
            _colorControls[row][column].ToolTipText = toolTipText;
        }

        public void SetColor(int row, int column, Color color, int colorIndex, string toolTipText)
        {
            SetColor(row, column, color, colorIndex);
            _colorControls[row][column].ToolTipText = toolTipText;
        }

        public int GetColorIndex(int row, int column)
        {
            return ColorControls[row][column].ColorIndex;
        }

        public void SetColorForColorIndex(int colorIndex, Color color)
        {
            ForEachCell(c =>
            {
                // Swatches set to Color.Empty are skipped, so hidden slots stay hidden. Index -1
                // matches every swatch that never received a palette index.
                if (c.ColorIndex == colorIndex && c.Color != Color.Empty)
                {
                    c.Color = color;
                    c.Invalidate();
                }
            });
        }

        public void SetToolTips()
        {
            // Tooltips are not refreshed by the SetColor overloads; call this after assigning
            // ToolTipText to make the names show.
            ForEachCell(c => c.SetToolTip());
        }

        public void DeselectAllColors()
        {
            // Only swatches that were selected are repainted.
            ForEachCell(c =>
            {
                if (c.Selected)
                {
                    c.Selected = false;
                    c.Invalidate();
                }
            });
        }

        public void SetSelectedColor(int row, int column)
        {
            // Selects without raising ColorClick; only a user's left click raises it.
            DeselectAllColors();
            ColorControls[row][column].Selected = true;
            _colorControls[row][column].Invalidate();
        }

        /// <summary>
        /// Selects the first visible swatch holding the palette index; false (and nothing
        /// selected) when no swatch holds it.
        /// </summary>
        public bool SetSelectedColor(int colorIndex)
        {
            // Deselecting first means a miss leaves nothing selected. The scan is row-major and
            // stops at the first visible match.
            DeselectAllColors();
            EnsureCells();
            foreach (List<SelectableColor> row in _colorControls)
                foreach (SelectableColor c in row)
                    if (c.ColorIndex == colorIndex && c.Color != Color.Empty)
                    {
                        c.Selected = true;
                        c.Invalidate();
                        return true;
                    }
            return false;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SelectableColor SelectedColorControl
        {
            get
            {
                SelectableColor selected = null;
                // Returns the first selected swatch in row-major order, or null while none is
                // selected or the grid is not built.
                ForEachCell(c => { if (selected == null && c.Selected) selected = c; });
                return selected;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color SelectedColor
        {
            get { SelectableColor c = SelectedColorControl; return c == null ? Color.Empty : c.Color; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedColorIndex
        {
            // 0 here means nothing is selected, while -1 belongs to a selected swatch that has no
            // palette index.
            get { SelectableColor c = SelectedColorControl; return c == null ? 0 : c.ColorIndex; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedColorName
        {
            get { SelectableColor c = SelectedColorControl; return c == null ? "" : c.ToolTipText; }
        }
        #endregion

        private void cell_MouseClick(object sender, MouseEventArgs e)
        {
            SelectableColor cell = (SelectableColor)sender;
            // Only a left click changes the selection and raises ColorClick, so the handlers
            // already see the new selection. Any button then raises ColorMouseClick after
            // ColorClick, with the swatch as sender.
            if (e.Button == MouseButtons.Left)
            {
                DeselectAllColors();
                cell.Selected = true;
                cell.Invalidate();
                ColorPickerEventArgs args = new ColorPickerEventArgs();
                args.Color = cell.Color;
                args.ColorIndex = cell.ColorIndex;
                args.Selected = true;
                args.Button = e.Button;
                if (ColorClick != null)
                    ColorClick(this, args);
            }
            if (ColorMouseClick != null)
                ColorMouseClick(sender, e);
        }
    }
}
