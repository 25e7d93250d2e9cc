// Stand-in for SpreadsheetGear.Windows.Forms.WorkbookView: a WinForms control that paints the active worksheet
// (values as formatted, fills, fonts, alignment, borders, merges, column widths and row heights, gridlines, headings,
// shapes), keeps a selection changed by mouse and keys, and raises RangeSelectionChanged and CellBeginEdit.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
    public delegate void RangeSelectionChangedEventHandler(object sender, RangeSelectionChangedEventArgs e);
    public delegate void CellBeginEditEventHandler(object sender, CellBeginEditEventArgs e);

    public class RangeSelectionChangedEventArgs : EventArgs
    {
        public RangeSelectionChangedEventArgs(IRange rangeSelection) { RangeSelection = rangeSelection; }
        public IRange RangeSelection { get; }
    }

    public class CellBeginEditEventArgs : CancelEventArgs
    {
        public CellBeginEditEventArgs(IRange cell) { Cell = cell; }
        public IRange Cell { get; }
    }

    public class WorkbookView : UserControl
    {
        private const int HeaderWidth = 40, HeaderHeight = 20;
        private IWorkbook m_workbook;
        private TextBox m_editor;
        private IRange m_editCell;

        public WorkbookView()
        {
            DoubleBuffered = true;
            BackColor = System.Drawing.Color.White;
            SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        public event RangeSelectionChangedEventHandler RangeSelectionChanged;
        public event CellBeginEditEventHandler CellBeginEdit;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWorkbook ActiveWorkbook
        {
            get { if (m_workbook == null) m_workbook = Factory.GetWorkbook(); return m_workbook; }
            set { m_workbook = value; Invalidate(); }
        }

        [Browsable(false)]
        public IWorksheet ActiveWorksheet { get { return ActiveWorkbook.ActiveWorksheet; } }
        [Browsable(false)]
        public IRange RangeSelection { get { return ActiveWorksheet.WindowInfo.RangeSelection; } }
        [Browsable(false)]
        public IRange ActiveCell { get { return ActiveWorksheet.WindowInfo.ActiveCell; } }

        /// <summary>
        /// In SpreadsheetGear these flags decide whether the user may open the chart, range, shape
        /// and workbook explorers or the workbook designer; in this stub they are only stored, no
        /// code here reads them, and the view offers no menu or dialog for any of them.
        /// </summary>
        public bool AllowChartExplorer { get; set; }
        public bool AllowEditCommands { get; set; } = true;
        public bool AllowRangeExplorer { get; set; }
        public bool AllowShapeExplorer { get; set; }
        public bool AllowWorkbookDesigner { get; set; }
        public bool AllowWorkbookExplorer { get; set; }
        public bool LockCharts { get; set; }
        /// <summary>The designer's saved state of the workbook set (kept as given).</summary>
        public string WorkbookSetState { get; set; }

        public void GetLock() { ActiveWorkbook.WorkbookSet.GetLock(); }
        // A lock released while the view paints (from a Paint handler) needs no new paint.
        public void ReleaseLock() { ActiveWorkbook.WorkbookSet.ReleaseLock(); if (!m_painting) Invalidate(); }
        private bool m_painting;

        // ---- geometry in pixels ----
        private double Scale { get { return ActiveWorksheet.WindowInfo.Zoom / 100.0 * 96 / 72; } }
        private float ColumnLeft(int column) { var wi = ActiveWorksheet.WindowInfo; return HeaderWidth + (float)((wi.ColumnToPoints(column) - wi.ColumnToPoints(wi.ScrollColumn)) * Scale); }
        private float RowTop(int row) { var wi = ActiveWorksheet.WindowInfo; return HeaderHeight + (float)((wi.RowToPoints(row) - wi.RowToPoints(wi.ScrollRow)) * Scale); }

        private bool HitCell(Point p, out int row, out int column)
        {
            row = column = -1;
            if (p.X < HeaderWidth || p.Y < HeaderHeight) return false;
            var wi = ActiveWorksheet.WindowInfo;
            row = (int)wi.PointsToRow(wi.RowToPoints(wi.ScrollRow) + (p.Y - HeaderHeight) / Scale);
            column = (int)wi.PointsToColumn(wi.ColumnToPoints(wi.ScrollColumn) + (p.X - HeaderWidth) / Scale);
            return true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            m_painting = true;
            try
            {
                base.OnPaint(e);
                if (m_workbook == null) return;
                GetLock();
                try { PaintSheet(e.Graphics, ActiveWorksheet); }
                finally { ActiveWorkbook.WorkbookSet.ReleaseLock(); }
            }
            finally { m_painting = false; }
        }

        private void PaintSheet(Graphics g, IWorksheet sheet)
        {
            var wi = sheet.WindowInfo;
            int lastRow = wi.ScrollRow, lastCol = wi.ScrollColumn;
            while (RowTop(lastRow) < Height && lastRow < IRange.MaxRow) lastRow++;
            while (ColumnLeft(lastCol) < Width && lastCol < IRange.MaxColumn) lastCol++;
            double scale = Scale;

            // cells: fills, gridlines, values
            for (int r = wi.ScrollRow; r <= lastRow; r++)
            {
                float top = RowTop(r), bottom = RowTop(r + 1);
                if (bottom <= top) continue;
                for (int c = wi.ScrollColumn; c <= lastCol; c++)
                {
                    float left = ColumnLeft(c), right = ColumnLeft(c + 1);
                    if (right <= left) continue;
                    var cell = sheet.Cells[r, c];
                    var area = cell.MergeArea;
                    if (area.CellCount > 1)
                    {
                        if (area.Row != r && r != wi.ScrollRow || area.Column != c && c != wi.ScrollColumn) continue;
                        if (area.Row != r || area.Column != c) { cell = sheet.Cells[area.Row, area.Column]; }
                        left = ColumnLeft(area.Column); top = RowTop(area.Row);
                        right = ColumnLeft(area.Column + area.ColumnCount); bottom = RowTop(area.Row + area.RowCount);
                    }
                    var rect = new RectangleF(left, top, right - left, bottom - top);
                    var interior = cell.Interior;
                    if (interior.Pattern != Pattern.None)
                        using (var b = new SolidBrush((System.Drawing.Color)interior.Color)) g.FillRectangle(b, rect);
                    if (wi.DisplayGridlines) g.DrawRectangle(Pens.LightGray, rect.X, rect.Y, rect.Width, rect.Height);
                    PaintText(g, cell, rect, scale);
                    PaintBorders(g, cell, rect);
                }
            }

            // shapes
            foreach (var shape in sheet.Shapes)
            {
                var bounds = new Rectangle((int)(HeaderWidth + (shape.Left - wi.ColumnToPoints(wi.ScrollColumn)) * scale), (int)(HeaderHeight + (shape.Top - wi.RowToPoints(wi.ScrollRow)) * scale),
                    (int)(shape.Width * scale), (int)(shape.Height * scale));
                if (bounds.Width < 1 || bounds.Height < 1 || !bounds.IntersectsWith(ClientRectangle)) continue;
                using (var bmp = new Drawing.Image(shape).GetBitmap(bounds.Width, bounds.Height)) g.DrawImage(bmp, bounds.Location);
            }

            // selection
            var sel = wi.RangeSelection;
            if (sel.Worksheet == sheet)
            {
                var rect = RectangleF.FromLTRB(ColumnLeft(sel.Column), RowTop(sel.Row), ColumnLeft(sel.Column + sel.ColumnCount), RowTop(sel.Row + sel.RowCount));
                using (var pen = new Pen(System.Drawing.Color.FromArgb(33, 115, 70), 2)) g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            }

            // headings
            using (var font = new Font("Arial", 8))
            using (var fmt = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.FillRectangle(SystemBrushes.Control, 0, 0, Width, HeaderHeight);
                g.FillRectangle(SystemBrushes.Control, 0, 0, HeaderWidth, Height);
                for (int c = wi.ScrollColumn; c <= lastCol; c++)
                {
                    var rect = RectangleF.FromLTRB(ColumnLeft(c), 0, ColumnLeft(c + 1), HeaderHeight);
                    if (rect.Width <= 0) continue;
                    g.DrawRectangle(Pens.Gray, rect.X, rect.Y, rect.Width, rect.Height);
                    g.DrawString(OfficeOpenXml.ExcelCellBase.GetAddressCol(c + 1), font, Brushes.Black, rect, fmt);
                }
                for (int r = wi.ScrollRow; r <= lastRow; r++)
                {
                    var rect = RectangleF.FromLTRB(0, RowTop(r), HeaderWidth, RowTop(r + 1));
                    if (rect.Height <= 0) continue;
                    g.DrawRectangle(Pens.Gray, rect.X, rect.Y, rect.Width, rect.Height);
                    g.DrawString((r + 1).ToString(), font, Brushes.Black, rect, fmt);
                }
            }
        }

        private static void PaintText(Graphics g, IRange cell, RectangleF rect, double scale)
        {
            string text = cell.Text;
            if (string.IsNullOrEmpty(text)) return;
            var f = cell.Font;
            var style = FontStyle.Regular;
            if (f.Bold) style |= FontStyle.Bold;
            if (f.Italic) style |= FontStyle.Italic;
            if (f.Underline != UnderlineStyle.None) style |= FontStyle.Underline;
            if (f.Strikethrough) style |= FontStyle.Strikeout;
            using (var font = new Font(string.IsNullOrEmpty(f.Name) ? "Arial" : f.Name, (float)Math.Max(1, f.Size * scale * 72 / 96), style, GraphicsUnit.Point))
            using (var brush = new SolidBrush((System.Drawing.Color)f.Color))
            using (var fmt = new StringFormat())
            {
                var h = cell.HorizontalAlignment;
                bool number = cell.ValueType == ValueType.Number;
                fmt.Alignment = h == HAlign.Center || h == HAlign.CenterAcrossSelection ? StringAlignment.Center
                    : h == HAlign.Right || (h == HAlign.General && number) ? StringAlignment.Far : StringAlignment.Near;
                var v = cell.VerticalAlignment;
                fmt.LineAlignment = v == VAlign.Top ? StringAlignment.Near : v == VAlign.Center ? StringAlignment.Center : StringAlignment.Far;
                if (!cell.WrapText) fmt.FormatFlags |= StringFormatFlags.NoWrap;
                if (cell.Orientation == 90 || cell.Orientation == -90) fmt.FormatFlags |= StringFormatFlags.DirectionVertical;
                var inner = new RectangleF(rect.X + 2 + cell.IndentLevel * 9, rect.Y + 1, Math.Max(1, rect.Width - 4), Math.Max(1, rect.Height - 2));
                g.DrawString(text, font, brush, inner, fmt);
            }
        }

        private static void PaintBorders(Graphics g, IRange cell, RectangleF rect)
        {
            var borders = cell.Borders;
            Action<BordersIndex, float, float, float, float> edge = (index, x1, y1, x2, y2) =>
            {
                var b = borders[index];
                if (b.LineStyle == LineStyle.None) return;
                float width = b.Weight == BorderWeight.Thick ? 3 : b.Weight == BorderWeight.Medium ? 2 : 1;
                using (var pen = new Pen((System.Drawing.Color)b.Color, width))
                {
                    if (b.LineStyle == LineStyle.Dash) pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    else if (b.LineStyle == LineStyle.Dot) pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    g.DrawLine(pen, x1, y1, x2, y2);
                }
            };
            edge(BordersIndex.EdgeTop, rect.Left, rect.Top, rect.Right, rect.Top);
            edge(BordersIndex.EdgeBottom, rect.Left, rect.Bottom, rect.Right, rect.Bottom);
            edge(BordersIndex.EdgeLeft, rect.Left, rect.Top, rect.Left, rect.Bottom);
            edge(BordersIndex.EdgeRight, rect.Right, rect.Top, rect.Right, rect.Bottom);
        }

        // ---- selection and editing ----
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            CommitEdit();
            int row, column;
            if (e.Button == MouseButtons.Left && HitCell(e.Location, out row, out column))
            {
                var cell = ActiveWorksheet.Cells[row, column];
                if ((ModifierKeys & Keys.Shift) != 0)
                {
                    var a = ActiveCell;
                    SetSelection(a, ActiveWorksheet.Cells[Math.Min(a.Row, row), Math.Min(a.Column, column), Math.Max(a.Row, row), Math.Max(a.Column, column)]);
                }
                else SetSelection(cell, cell.MergeArea);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            int row, column;
            if (HitCell(e.Location, out row, out column)) BeginEdit(ActiveWorksheet.Cells[row, column]);
        }

        /// <summary>
        /// The SpreadsheetGear view shows scroll bars and worksheet tabs, but this stub draws
        /// neither, so it scrolls only through this handler and through selection moves. Each wheel
        /// event moves three rows whatever the size of its delta, and columns never scroll here.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            var wi = ActiveWorksheet.WindowInfo;
            wi.ScrollRow = Math.Max(0, wi.ScrollRow - Math.Sign(e.Delta) * 3);
            Invalidate();
            base.OnMouseWheel(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            var k = keyData & Keys.KeyCode;
            return k == Keys.Up || k == Keys.Down || k == Keys.Left || k == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            var a = ActiveCell;
            int r = a.Row, c = a.Column;
            switch (e.KeyCode)
            {
                case Keys.Up: r--; break;
                case Keys.Down: r++; break;
                case Keys.Left: c--; break;
                case Keys.Right: c++; break;
                case Keys.F2: BeginEdit(a); return;
                default: return;
            }
            var cell = ActiveWorksheet.Cells[Math.Max(0, r), Math.Max(0, c)];
            SetSelection(cell, cell.MergeArea);
            e.Handled = true;
        }

        private void SetSelection(IRange active, IRange selection)
        {
            var wi = ActiveWorksheet.WindowInfo;
            wi.ActiveCell = active;
            wi.RangeSelection = selection;
            if (active.Row < wi.ScrollRow) wi.ScrollRow = active.Row;
            if (active.Column < wi.ScrollColumn) wi.ScrollColumn = active.Column;
            while (RowTop(active.Row + 1) > Height && wi.ScrollRow < active.Row) wi.ScrollRow++;
            while (ColumnLeft(active.Column + 1) > Width && wi.ScrollColumn < active.Column) wi.ScrollColumn++;
            Invalidate();
            RangeSelectionChanged?.Invoke(this, new RangeSelectionChangedEventArgs(selection));
        }

        private void BeginEdit(IRange cell)
        {
            if (!AllowEditCommands && CellBeginEdit == null) return;
            var args = new CellBeginEditEventArgs(cell);
            CellBeginEdit?.Invoke(this, args);
            if (args.Cancel) return;
            m_editCell = cell;
            if (m_editor == null)
            {
                m_editor = new TextBox { BorderStyle = BorderStyle.FixedSingle };
                m_editor.KeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.Enter) { CommitEdit(); e.Handled = true; }
                    else if (e.KeyCode == Keys.Escape) { m_editor.Visible = false; m_editCell = null; }
                };
                Controls.Add(m_editor);
            }
            m_editor.Bounds = Rectangle.Round(RectangleF.FromLTRB(ColumnLeft(cell.Column), RowTop(cell.Row), ColumnLeft(cell.Column + 1), RowTop(cell.Row + 1)));
            m_editor.Text = cell.Formula;
            m_editor.Visible = true;
            m_editor.Focus();
        }

        private void CommitEdit()
        {
            if (m_editor == null || !m_editor.Visible || m_editCell == null) return;
            GetLock();
            try
            {
                m_editCell.Formula = m_editor.Text;
                ActiveWorkbook.WorkbookSet.Calculate();
            }
            catch (Exception) { }
            finally { ReleaseLock(); }
            m_editor.Visible = false;
            m_editCell = null;
            Focus();
        }
    }
}
