// Stand-in for the Excel host program (plain): the sheet grid. It paints the active sheet of the active workbook
// (values, fonts, fills, borders, merges, selection) and passes the user's selection, double-click, right-click
// and typing to the Excel stand-in, which raises the application events as Excel does.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost
{
    class SheetGrid : Control
    {
        const int HeaderWidth = 44, HeaderHeight = 20;
        readonly Excel.Application app;
        /// <summary>
        /// Scrolling with the bars stops at row 10000 and column 1000 here, while an Excel
        /// worksheet in the xlsx format runs to row 1048576 and column 16384.
        /// </summary>
        readonly VScrollBar vbar = new VScrollBar { Dock = DockStyle.Right, Minimum = 1, Maximum = 10000, Value = 1 };
        readonly HScrollBar hbar = new HScrollBar { Dock = DockStyle.Bottom, Minimum = 1, Maximum = 1000, Value = 1 };
        readonly TextBox editor = new TextBox { Visible = false, BorderStyle = BorderStyle.FixedSingle };
        readonly ContextMenuStrip cellMenu = new ContextMenuStrip();
        int anchorRow, anchorCol, dragRow, dragCol;
        bool dragging;

        public SheetGrid(Excel.Application app)
        {
            this.app = app;
            DoubleBuffered = true;
            BackColor = Color.White;
            Controls.Add(vbar); Controls.Add(hbar); Controls.Add(editor);
            vbar.ValueChanged += (s, e) => { if (Window != null) Window.ScrollRow = vbar.Value; Invalidate(); };
            hbar.ValueChanged += (s, e) => { if (Window != null) Window.ScrollColumn = hbar.Value; Invalidate(); };
            editor.KeyDown += Editor_KeyDown;
            editor.LostFocus += (s, e) => EndEdit(true);
            // The cell menu offers only Copy, Paste and Clear Contents here, while Excel's cell
            // context menu also has Cut, Insert, Delete, Format Cells and more.
            cellMenu.Items.Add("Copy", null, (s, e) => (app.Selection as Excel.Range)?.Copy());
            cellMenu.Items.Add("Paste", null, (s, e) => { if (app.CutCopyMode != 0) (app.Selection as Excel.Range)?.PasteSpecial(); });
            cellMenu.Items.Add("Clear Contents", null, (s, e) => (app.Selection as Excel.Range)?.ClearContents());
        }

        Excel.Window Window { get { return app.ActiveWindow; } }
        Excel.Worksheet Sheet { get { return app.ActiveSheet as Excel.Worksheet; } }

        /// <summary>
        /// Points become pixels at a fixed 96 per inch and Window.Zoom is never applied, while
        /// Excel scales the grid by the window's zoom.
        /// </summary>
        static float Px(double points) { return (float)(points * 96.0 / 72.0); }
        static int ColumnPixels(Excel.Worksheet ws, int c) { return (int)Math.Round(Px(Excel.Worksheet.WidthToPoints(ws.GetColumnWidth(c)))); }
        static int RowPixels(Excel.Worksheet ws, int r) { return (int)Math.Round(Px(ws.GetRowHeight(r))); }
        static Color FromOle(int ole) { return Color.FromArgb(ole & 0xFF, (ole >> 8) & 0xFF, (ole >> 16) & 0xFF); }

        /// <summary>Keeps the Excel window told of the grid's size and of how screen points map to cells.</summary>
        public void SyncWindow()
        {
            Excel.Window w = Window; Excel.Worksheet ws = Sheet;
            if (w == null || ws == null) return;
            int rows = 0, y = HeaderHeight;
            for (int r = w.ScrollRow; y < ClientSize.Height - hbar.Height; r++) { y += RowPixels(ws, r); rows++; }
            int cols = 0, x = HeaderWidth;
            for (int c = w.ScrollColumn; x < ClientSize.Width - vbar.Width; c++) { x += ColumnPixels(ws, c); cols++; }
            w.VisibleRows = Math.Max(1, rows); w.VisibleColumns = Math.Max(1, cols);
            w.CellFromScreenPoint = (sx, sy) =>
            {
                Point p = PointToClient(new Point(sx, sy));
                return ClientRectangle.Contains(p) ? CellAt(p.X, p.Y) : null;
            };
            if (vbar.Value != w.ScrollRow && w.ScrollRow <= vbar.Maximum) vbar.Value = w.ScrollRow;
            if (hbar.Value != w.ScrollColumn && w.ScrollColumn <= hbar.Maximum) hbar.Value = w.ScrollColumn;
        }

        Tuple<int, int> CellAt(int px, int py)
        {
            Excel.Window w = Window; Excel.Worksheet ws = Sheet;
            if (w == null || ws == null || px < HeaderWidth || py < HeaderHeight) return null;
            int r = w.ScrollRow, y = HeaderHeight;
            while (y + RowPixels(ws, r) <= py) { y += RowPixels(ws, r); r++; }
            int c = w.ScrollColumn, x = HeaderWidth;
            while (x + ColumnPixels(ws, c) <= px) { x += ColumnPixels(ws, c); c++; }
            return Tuple.Create(r, c);
        }

        Rectangle CellBounds(int row, int col)
        {
            Excel.Window w = Window; Excel.Worksheet ws = Sheet;
            int y = HeaderHeight; for (int r = w.ScrollRow; r < row; r++) y += RowPixels(ws, r);
            int x = HeaderWidth; for (int c = w.ScrollColumn; c < col; c++) x += ColumnPixels(ws, c);
            return new Rectangle(x, y, ColumnPixels(ws, col), RowPixels(ws, row));
        }

        Rectangle AreaBounds(Excel.CellRect a)
        {
            Rectangle r1 = CellBounds(Math.Max(a.Row1, Window.ScrollRow), Math.Max(a.Col1, Window.ScrollColumn));
            Rectangle r2 = CellBounds(Math.Min(a.Row2, Window.ScrollRow + Window.VisibleRows), Math.Min(a.Col2, Window.ScrollColumn + Window.VisibleColumns));
            return Rectangle.FromLTRB(r1.Left, r1.Top, r2.Right, r2.Bottom);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Excel.Window w = Window; Excel.Worksheet ws = Sheet;
            if (w == null || ws == null) { g.DrawString("No workbook open", Font, Brushes.Gray, 10, 10); return; }
            // Frozen panes and splits are not drawn: every row and column scrolls from ScrollRow
            // and ScrollColumn, while Excel keeps frozen rows and columns in view.
            int lastRow = w.ScrollRow + w.VisibleRows, lastCol = w.ScrollColumn + w.VisibleColumns;
            using (Pen grid = new Pen(Color.FromArgb(218, 220, 221)))
            using (Brush header = new SolidBrush(Color.FromArgb(240, 240, 240)))
            {
                for (int r = w.ScrollRow; r <= lastRow; r++)
                    for (int c = w.ScrollColumn; c <= lastCol; c++)
                    {
                        Rectangle b = CellBounds(r, c);
                        Excel.CellData d = ws.GetCell(r, c, false);
                        if (d != null && d.FillColor.HasValue) using (Brush fb = new SolidBrush(FromOle(d.FillColor.Value))) g.FillRectangle(fb, b);
                        else if (w.DisplayGridlines) g.DrawRectangle(grid, b);
                    }
                // cell contents; a merged area draws its top-left cell across the area
                for (int r = w.ScrollRow; r <= lastRow; r++)
                    for (int c = w.ScrollColumn; c <= lastCol; c++)
                    {
                        Excel.CellData d = ws.GetCell(r, c, false);
                        if (d == null) continue;
                        Rectangle b = CellBounds(r, c);
                        Excel.CellRect merge = ws.Merges.FirstOrDefault(m => m.Contains(r, c));
                        bool merged = ws.Merges.Any(m => m.Contains(r, c));
                        if (merged && (merge.Row1 != r || merge.Col1 != c)) continue;
                        if (merged) b = AreaBounds(merge);
                        DrawBorders(g, d, b);
                        string text = d.Text;
                        if (text.Length == 0) continue;
                        // left-aligned text runs on over empty cells to the right, as in Excel
                        if (!merged && !d.Wrap && d.Value is string && (d.HAlign == (int)Excel.XlHAlign.xlHAlignGeneral || d.HAlign == (int)Excel.XlHAlign.xlHAlignLeft))
                            for (int n = c + 1; n <= lastCol && ws.GetCell(r, n, false)?.IsEmpty != false; n++) b.Width += ColumnPixels(ws, n);
                        FontStyle st = (d.Bold ? FontStyle.Bold : 0) | (d.Italic ? FontStyle.Italic : 0) | (d.Underline > 0 ? FontStyle.Underline : 0);
                        // The font size is clamped to 6–40 points and drawn at 90%, so text does
                        // not match Excel, which draws each cell at the size set on it.
                        using (System.Drawing.Font f = new System.Drawing.Font(d.FontName ?? "Arial", (float)Math.Max(6, Math.Min(d.FontSize, 40)) * 0.9f, st))
                        using (Brush tb = new SolidBrush(FromOle(d.FontColor)))
                        using (StringFormat sf = new StringFormat())
                        {
                            bool numeric = d.Value is double;
                            sf.Alignment = d.HAlign == (int)Excel.XlHAlign.xlHAlignCenter ? StringAlignment.Center
                                : d.HAlign == (int)Excel.XlHAlign.xlHAlignRight || (d.HAlign == (int)Excel.XlHAlign.xlHAlignGeneral && numeric) ? StringAlignment.Far : StringAlignment.Near;
                            sf.LineAlignment = d.VAlign == (int)Excel.XlVAlign.xlVAlignTop ? StringAlignment.Near : d.VAlign == (int)Excel.XlVAlign.xlVAlignCenter ? StringAlignment.Center : StringAlignment.Far;
                            // libgdiplus clips a small font's last glyph short of the layout box: the cell clips instead
                            sf.FormatFlags = StringFormatFlags.NoClip | (d.Wrap ? 0 : StringFormatFlags.NoWrap);
                            g.SetClip(b);
                            g.DrawString(text, f, tb, new RectangleF(b.X + 2, b.Y + 1, b.Width - 4, b.Height - 2), sf);
                            g.ResetClip();
                        }
                    }
                // shapes: outlined boxes with their names
                foreach (Excel.Shape s in ws.Shapes)
                {
                    Rectangle b = new Rectangle(CellBounds(w.ScrollRow, w.ScrollColumn).X + (int)Px(s.Left - (double)ws.ColumnLeft(w.ScrollColumn)),
                        CellBounds(w.ScrollRow, w.ScrollColumn).Y + (int)Px(s.Top - (double)ws.RowTop(w.ScrollRow)), (int)Px(s.Width), (int)Px(s.Height));
                    g.DrawRectangle(Pens.DimGray, b);
                    g.DrawString(s.Name, Font, Brushes.DimGray, b.X + 2, b.Y + 2);
                }
                // headers
                g.FillRectangle(header, 0, 0, Width, HeaderHeight);
                // Headings are drawn whatever Window.DisplayHeadings says, while Excel hides the
                // row and column headings when it is false.
                g.FillRectangle(header, 0, 0, HeaderWidth, Height);
                for (int c = w.ScrollColumn; c <= lastCol; c++)
                {
                    Rectangle b = CellBounds(w.ScrollRow, c);
                    Rectangle h = new Rectangle(b.X, 0, b.Width, HeaderHeight);
                    g.DrawRectangle(grid, h);
                    TextRenderer.DrawText(g, Excel.CellRef.ColumnName(c), Font, h, Color.Black);
                }
                for (int r = w.ScrollRow; r <= lastRow; r++)
                {
                    Rectangle b = CellBounds(r, w.ScrollColumn);
                    Rectangle h = new Rectangle(0, b.Y, HeaderWidth, b.Height);
                    g.DrawRectangle(grid, h);
                    TextRenderer.DrawText(g, r.ToString(), Font, h, Color.Black);
                }
            }
            // selection
            Excel.Range sel = w.Selection as Excel.Range;
            // Selected areas only get a green outline here, while Excel also shades the selected
            // cells other than the active one.
            if (sel != null && sel.Sheet == ws)
                using (Pen p = new Pen(Color.FromArgb(33, 115, 70), 2))
                    foreach (Excel.CellRect a in sel.Rects)
                        if (a.Row2 >= w.ScrollRow && a.Col2 >= w.ScrollColumn && a.Row1 <= lastRow && a.Col1 <= lastCol)
                            g.DrawRectangle(p, AreaBounds(a));
        }

        static void DrawBorders(Graphics g, Excel.CellData d, Rectangle b)
        {
            void Line(Excel.BorderData bd, int x1, int y1, int x2, int y2)
            {
                if (bd == null || bd.LineStyle == (int)Excel.XlLineStyle.xlLineStyleNone) return;
                using (Pen p = new Pen(FromOle(bd.Color), bd.Weight == (int)Excel.XlBorderWeight.xlMedium ? 2 : bd.Weight == (int)Excel.XlBorderWeight.xlThick ? 3 : 1))
                    g.DrawLine(p, x1, y1, x2, y2);
            }
            Line(d.Top, b.Left, b.Top, b.Right, b.Top); Line(d.Bottom, b.Left, b.Bottom, b.Right, b.Bottom);
            Line(d.Left, b.Left, b.Top, b.Left, b.Bottom); Line(d.Right, b.Right, b.Top, b.Right, b.Bottom);
        }

        Excel.Range RangeOf(int r1, int c1, int r2, int c2) { return Sheet.get_Range(Sheet.Cells[r1, c1], Sheet.Cells[r2, c2]); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            Tuple<int, int> cell = CellAt(e.X, e.Y);
            if (cell == null || Sheet == null) return;
            if (e.Button == MouseButtons.Left)
            {
                if ((ModifierKeys & Keys.Shift) == 0) { anchorRow = cell.Item1; anchorCol = cell.Item2; }
                dragRow = cell.Item1; dragCol = cell.Item2; dragging = true;
            }
            else if (e.Button == MouseButtons.Right)
            {
                Excel.Range sel = app.Selection as Excel.Range;
                if (sel == null || sel.Sheet != Sheet || !sel.Rects.Any(a => a.Contains(cell.Item1, cell.Item2)))
                {
                    anchorRow = dragRow = cell.Item1; anchorCol = dragCol = cell.Item2;
                    app.UserSelect(RangeOf(cell.Item1, cell.Item2, cell.Item1, cell.Item2), null);
                }
                Invalidate();
                if (!app.UserRightClick((Excel.Range)app.Selection) && MouseHooks.Send(MouseHooks.WM_RBUTTONDOWN, PointToScreen(e.Location)) == 0)
                    cellMenu.Show(this, e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!dragging) return;
            Tuple<int, int> cell = CellAt(e.X, e.Y);
            if (cell != null && (cell.Item1 != dragRow || cell.Item2 != dragCol)) { dragRow = cell.Item1; dragCol = cell.Item2; Invalidate(); }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!dragging || Sheet == null) return;
            dragging = false;
            app.UserSelect(RangeOf(anchorRow, anchorCol, dragRow, dragCol), RangeOf(anchorRow, anchorCol, anchorRow, anchorCol));
            Invalidate();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Tuple<int, int> cell = CellAt(e.X, e.Y);
            if (cell == null || Sheet == null || e.Button != MouseButtons.Left) return;
            if (!app.UserDoubleClick(RangeOf(cell.Item1, cell.Item2, cell.Item1, cell.Item2))) BeginEdit(cell.Item1, cell.Item2);
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int v = Math.Max(vbar.Minimum, Math.Min(vbar.Maximum, vbar.Value - Math.Sign(e.Delta) * 3));
            vbar.Value = v;
        }

        protected override bool IsInputKey(Keys keyData) { return (keyData & Keys.KeyCode) >= Keys.Left && (keyData & Keys.KeyCode) <= Keys.Down || base.IsInputKey(keyData); }
        // every typed character edits the active cell, none is taken as a ribbon item's shortcut letter (Alt keeps those)
        protected override bool IsInputChar(char charCode) { return true; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            Excel.Range cell = app.ActiveCell;
            if (cell == null || Sheet == null) return;
            int r = cell.Row, c = cell.Column;
            // Shift with an arrow key still moves to a single cell here, while Excel extends the
            // selection; Enter and Tab also leave a multi-cell selection, where Excel moves the
            // active cell inside it.
            switch (e.KeyCode)
            {
                case Keys.Up: r = Math.Max(1, r - 1); break;
                case Keys.Down: case Keys.Enter: r++; break;
                case Keys.Left: c = Math.Max(1, c - 1); break;
                case Keys.Right: case Keys.Tab: c++; break;
                case Keys.F2: BeginEdit(r, c); return;
                case Keys.Delete: (app.Selection as Excel.Range)?.ClearContents(); Invalidate(); return;
                default: return;
            }
            anchorRow = r; anchorCol = c;
            app.UserSelect(RangeOf(r, c, r, c), null);
            Invalidate();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            Excel.Range cell = app.ActiveCell;
            if (cell == null || char.IsControl(e.KeyChar)) return;
            BeginEdit(cell.Row, cell.Column);
            editor.Text = e.KeyChar.ToString();
            editor.SelectionStart = editor.Text.Length;
            e.Handled = true;
        }

        int editRow, editCol;

        void BeginEdit(int row, int col)
        {
            editRow = row; editCol = col;
            Rectangle b = CellBounds(row, col);
            object f = Sheet.Cells[row, col].Formula;
            editor.Bounds = new Rectangle(b.X, b.Y, Math.Max(b.Width, 120), b.Height);
            editor.Text = Convert.ToString(f);
            editor.Visible = true;
            editor.Focus();
        }

        void EndEdit(bool commit)
        {
            if (!editor.Visible) return;
            editor.Visible = false;
            if (commit) app.UserEdit(RangeOf(editRow, editCol, editRow, editCol), editor.Text);
            Focus();
            Invalidate();
        }

        void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { EndEdit(true); e.SuppressKeyPress = true; }
            else if (e.KeyCode == Keys.Escape) { EndEdit(false); e.SuppressKeyPress = true; }
        }
    }
}
