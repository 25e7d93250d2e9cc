/*
 * Wraps one SpreadsheetGear worksheet and adds layout and editing logic around it. The constructor
 * scans the sheet for its visible row and column span; later calls resolve cell references, copy
 * cells into a DataTable, write a value and run the calculate hooks with a bounded undo history,
 * and convert row heights and column widths from points to pixels. When UsePublishedSize is on,
 * sizes and shape placement come from ExcelSettings instead of the live worksheet, so
 * ExcelSettings must be set before that flag is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SpreadsheetGear;
using System.Data;
using MeldeTra.Documents.Common;
using System.Drawing;
using SpreadsheetGear.Shapes;
using MeldeTra.Documents.Publisher;
namespace MeldeTra.Documents.Spreadsheet
{
    public class Sheet : NamedObject
    {
        /// <summary>
        /// Zero-based index of the first row, tested on column 0, whose height is above zero and
        /// that is not hidden; SetupSheet sets it, and it stays -1 when no such row is found.
        /// </summary>
        private int _firstVisibleRow;
        public int FirstVisibleRow
        {
            get
            {
                return this._firstVisibleRow;
            }
        }

        private int _firstVisibleColumn;
        public int FirstVisibleColumn
        {
            get
            {
                return this._firstVisibleColumn;
            }
        }

        private int _lastVisibleRow;
        public int LastVisibleRow
        {
            get
            {
                return this._lastVisibleRow;
            }
        }

        private int _lastVisibleColumn;
        public int LastVisibleColumn
        {
            get
            {
                return this._lastVisibleColumn;
            }
        }

        /// <summary>
        /// Points per pixel at 96 pixels per 72-point inch; dividing a point size by it gives
        /// pixels, so 12.75 points become 17 pixels.
        /// </summary>
        private double _pointToPixelColumnRatio = 0.75;
        private double _pointToPixelRowRatio = 0.75;
        private double _defaultColumnWidth = 52.3654577636718;
        private double _defaultRowHeight = 12.75;

        /// <summary>
        /// Switches widths, heights and shape placement to the values stored in ExcelSettings;
        /// FixShapeSizes, ColumnWidth and RowHeight read it.
        /// </summary>
        public bool UsePublishedSize
        {
            get { return _usePublishedSize; }
            set { _usePublishedSize = value; 
            }
        }

        protected bool _usePublishedSize = false;

        private WorksheetSettings _excelSettings;

        public WorksheetSettings ExcelSettings
        {
            get { return _excelSettings; }
            set { _excelSettings = value; }
        }

        /// <summary>
        /// True only while RecallUndoValueAndCalculate replays an entry, so the replayed write is
        /// not pushed back onto the undo buffer.
        /// </summary>
        private bool _bufferUndoMode = false;



        /// <summary>
        /// Holds the previous formula of each edited cell, capped at 150 entries; the oldest entry
        /// is dropped once the cap is reached.
        /// </summary>
        private ObjectBuffer<CellValue> _cellValueUndoBuffer = new ObjectBuffer<CellValue>(150);
        /// <summary>
        /// Searches each pivot table's cube fields in order and returns the first whose Id matches
        /// ignoring case, or null when none matches or ExcelSettings is unset.
        /// </summary>
        public CubeFieldSettings GetCubeField(string id)
        {
            if (ExcelSettings != null)
            {
                foreach (PivotTableSettings pvs in ExcelSettings.PivotTableSettings)
                {
                    foreach (CubeFieldSettings cf in pvs.CubeFieldSettings)
                    {
                        if (string.Compare(cf.Id, id, true) == 0)
                        {
                            return cf;
                        }
                    }
                }
            }
            return null;
        }

        public List<CubeFieldSettings> GetCubeFields()
        {
            List<CubeFieldSettings> list = new List<CubeFieldSettings>();
            if (ExcelSettings != null)
            {
                foreach (PivotTableSettings pvs in ExcelSettings.PivotTableSettings)
                {
                    foreach (CubeFieldSettings cf in pvs.CubeFieldSettings)
                    {
                        list.Add(cf);
                    }
                }
            }

            return list;
        }
        /// <summary>
        /// Reads letters as a 1-based base-26 number, where 65 is the character code of 'A': "AB"
        /// gives 1 * 26 + 2 = 28. Expects letters only; lower case is upper-cased first.
        /// </summary>
        public int GetColumnNumber(string colName)
        {
            int sum = 0;
            string cname = colName.ToUpper();
            for (int i = 0; i < cname.Length; i++)
                sum = sum * 26 + (cname.ToCharArray()[i] - 65 + 1);
            return sum;
        }

        /// <summary>
        /// Inverse of GetColumnNumber: subtracting 1 before each step maps A to Z onto 0 to 25 with
        /// no zero digit, so 28 gives 27 % 26 = 1 for "B", then 27 / 26 = 1 gives "A", making "AB".
        /// Zero or negative input yields an empty string.
        /// </summary>
        public string GetColumnName(int colNum)
        {
            StringBuilder ColumnNameBuilder = new StringBuilder();
            int integer = colNum;
            while (integer > 0)
            {
                int mod = (integer - 1) % 26;
                ColumnNameBuilder.Insert(0, (char)(mod + 65));
                integer = (integer - 1) / 26;
            }
            return ColumnNameBuilder.ToString();
        }

        /// <summary>
        /// Records the zero-based start of an A1 reference with end values one past the last row
        /// and column, so "B2:C4" gives (1, 1, 4, 3). Any evaluation error returns null.
        /// </summary>
        public RangeCoorinate GetRangeCoordinate(string A1B2)
        {
            try
            {
                IRange range = Worksheet.EvaluateRange(A1B2);
                RangeCoorinate rangeCoordinate = new RangeCoorinate(range.Row, range.Column, range.Row + range.RowCount, range.Column + range.ColumnCount);
                rangeCoordinate.SheetName = range.Worksheet.Name;
                rangeCoordinate.SheetIndex = range.Worksheet.Index;
                return rangeCoordinate;
            }
            catch
            {
                return null;
            }
        }
    
        public void FixRowColumnSizes()
        {
        }
        /// <summary>
        /// Does nothing unless UsePublishedSize is on and ExcelSettings holds shape settings.
        /// </summary>
        public void FixShapeSizes()
        {
            if (_usePublishedSize)
            {
                if (ExcelSettings.ShapeSettings.Count > 0)
                {

                    // When two settings share a name, the name alone cannot pick the shape, so
                    // matching must also compare the top-left cell. This duplicate check is
                    // case-sensitive while the later name match is not.
                    bool useTopLeftCellAddress = false;
                    List<string> names = new List<string>();
                    for (int i = 0; i < ExcelSettings.ShapeSettings.Count; i++)
                    {
                        ShapeSettings xsShape = (ShapeSettings)ExcelSettings.ShapeSettings[i];
                        if (names.Contains(xsShape.Name))
                        {
                            useTopLeftCellAddress = true;
                            break;
                        }
                        names.Add(xsShape.Name);
                    }
                    for (int i = 0; i < ExcelSettings.ShapeSettings.Count; i++)
                    {
                        IShape shape = null;
                        ShapeSettings xsShape = (ShapeSettings)ExcelSettings.ShapeSettings[i];
                        int ndx = Int32.MaxValue;

                        // Errors are swallowed per shape so one failing entry does not stop the
                        // rest.
                        try
                        {
                            foreach (IShape s in this.Worksheet.Shapes)
                            {
                                // Takes the first worksheet shape whose name matches ignoring case
                                // and, when required, whose top-left cell matches too.
                                if (string.Compare(s.Name, xsShape.Name, true) == 0)
                                {
                                    if (!useTopLeftCellAddress
                                        || (xsShape.TopLeftCellColumn == s.TopLeftCell.Column && xsShape.TopLeftCellRow == s.TopLeftCell.Row))
                                    {
                                        shape = s;
                                        break;
                                    }
                                 }
                            }
                            if (shape != null)
                            {
                                {
                                    double mult = (double)xsShape.Width / (double)shape.Width;
                                    // The locks are cleared before resizing so width and height
                                    // can each take the stored value.
                                    shape.Locked = false;
                                    shape.LockAspectRatio = false;
                                    shape.Width = (double)xsShape.Width;
                                    shape.Height = (double)xsShape.Height;
                                    if (shape.Chart != null)
                                    {
                                    }

                                    shape.Top = (double)xsShape.Top;
                                    shape.Left = (double)xsShape.Left;
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
        }

        public Guid Guid { get; set; }
        public IWorksheet Worksheet { get; private set; }
        public Book Book { get; set; }
        /// <summary>
        /// Only this constructor sets Book; the other leaves it null.
        /// </summary>
        public Sheet(Book book, IWorksheet worksheet)
        {
            Worksheet = worksheet;
            Name = Worksheet.Name;
            Book = book;
            SetupSheet();
        }
        public Sheet(IWorksheet worksheet)
        {
            Worksheet = worksheet;
            Name = Worksheet.Name;
            SetupSheet();
        }

        /// <summary>
        /// Builds the Shapes wrapper, then finds the visible span: columns are tested on row 0 and
        /// rows on column 0, scanning at most 256 columns and 65537 rows.
        /// </summary>
        protected void SetupSheet()
        {
            _shapes = new Documents.Spreadsheet.Shapes(this);
            _lastVisibleColumn = -1;
            _firstVisibleColumn = -1;
            int rows = Math.Min(65537, Worksheet.Cells.RowCount);
            int cols = Math.Min(256, Worksheet.Cells.ColumnCount);
            for (int j = 0; j < cols; j++)
            {
                if (Worksheet.Cells[0, j].Width > 0
                    && !Worksheet.Cells[0, j].Columns.Hidden)
                {
                    if (_firstVisibleColumn == -1)
                    {
                        _firstVisibleColumn = j;
                    }
                    _lastVisibleColumn = j;
                }
            }
            _lastVisibleRow = -1;
            _firstVisibleRow = -1;
            for (int i = 0; i < rows; i++)
            {
                if (Worksheet.Cells[i, 0].Height > 0
                    && !Worksheet.Cells[i, 0].Rows.Hidden)
                {
                    if (_firstVisibleRow == -1)
                    {
                        _firstVisibleRow = i;
                    }
                    _lastVisibleRow = i;
                }
            }
        }

        /// <summary>
        /// Pieces of a reference as split by GetRange; workbookPath comes from a bracketed prefix.
        /// </summary>
        public class CellRef
        {
            public string sheetName;
            public string cellName;
            public string workbookPath;
        }
        /// <summary>
        /// Resolves a reference such as "[Book1]'Sheet 2'!B3": the bracketed workbook part is cut
        /// off, the text before the last '!' becomes the sheet name with outer quotes removed, and
        /// "B3" is looked up on that sheet of this workbook. Without a sheet name a defined name is
        /// tried first, then a plain cell address on this sheet.
        /// </summary>
        public IRange GetRange(string cellReference)
        {
            CellRef cellRef = new CellRef();
            cellReference = cellReference.Trim();
            int loc = cellReference.IndexOf("]");
            if (loc >= 0)
            {
                cellRef.workbookPath = cellReference.Substring(0, loc);
                cellRef.workbookPath = cellRef.workbookPath.Trim(new char[] { '[', ']' });
                cellReference = cellReference.Substring(loc + 1);
            }
            // LastIndexOf keeps any '!' inside a quoted sheet name with the sheet part.
            loc = cellReference.LastIndexOf('!');
            if (loc > -1)
            {
                cellRef.sheetName = cellReference.Substring(0, loc);
                cellRef.sheetName = cellRef.sheetName.Trim(new char[] { '\'' });// remove outer quotes

                cellReference = cellReference.Substring(loc + 1);
            }
      
            cellRef.cellName = cellReference;
            if (!string.IsNullOrEmpty(cellRef.sheetName))
            {
                return Worksheet.Workbook.Worksheets[cellRef.sheetName].Cells[cellRef.cellName];
            }
            else
            {
                IName name = null;
                try
                {
                    name = Worksheet.Workbook.Names[cellRef.cellName];
                }
                catch { }
                if (name != null)
                {
                    return name.RefersToRange;
                }
                else
                {
                    // Text counts as a cell address only when it has two or more characters, is
                    // neither "ss" nor "sn", and ends in a digit: "B3" resolves, while "B" or
                    // "Total" return null.
                    if (cellRef.cellName.Length >= 2 && cellRef.cellName != "ss" && cellRef.cellName != "sn")
                    {
                        int temp = 0;
                        if (int.TryParse(cellRef.cellName.Substring(cellRef.cellName.Length - 1), out temp))
                        {
                            return Worksheet.Cells[cellRef.cellName];
                        }
                    }
                    return null;
                }
            }
        }
        public Shapes Shapes
        {
            get
            {
                return this._shapes;
            }
        }
        private Shapes _shapes;
        protected DataTable dataTable_;
        /// <summary>
        /// Copies a block into a new DataTable, or returns the last one built when cached is true
        /// and one exists. Bounds are inclusive; columns C0, C1 and so on hold cell text, followed
        /// by an ID column with the row index, so fromCol 0 and toCol 2 give C0, C1, C2 and ID.
        /// </summary>
        public DataTable GetDataTable(bool cached, int fromRow, int fromCol, int toRow, int toCol)
        {
            if (dataTable_ != null && cached == true)
            {
                return this.dataTable_;
            }

            dataTable_ = null;
            DataTable dt = new DataTable();
            toRow += 1;
            toCol += 1;
            bool constructTable = true;
            for (int i = 0; i < (toCol - fromCol); i++)
            {
                dt.Columns.Add("C" + i.ToString(),typeof(object));
            }
            // toCol grows once more to leave room for the ID slot, so itemArray has one more entry
            // than there are cell columns, and its last slot ends up holding the row index j.
            if (constructTable == true)
            {
                toCol += 1;
                dt.Columns.Add("ID");
            }

            for (int j = fromRow; j < (toRow); j++)
            {

                object[] itemArray = new object[(toCol - fromCol)];
                for (int i = fromCol; i < (toCol); i++)
                {
                    // Cells outside the used range stay null in the row.
                    if (j >= Worksheet.UsedRange.Row && j <= Worksheet.UsedRange.Row + Worksheet.UsedRange.RowCount)
                    {
                        if (i >= Worksheet.UsedRange.Column && i <= Worksheet.UsedRange.Column + Worksheet.UsedRange.ColumnCount)
                        {
                            // Cells with a non-General number format are formatted by .NET using
                            // the Excel format string, and dates are first turned into DateTime
                            // through the workbook's date system; other cells use their displayed
                            // text.
                            if (Worksheet.Cells[j, i].NumberFormatDefined && Worksheet.Cells[j, i].NumberFormat != "General")
                            {
                                itemArray[i - fromCol] = Worksheet.Cells[j, i].Text;
                                if (Worksheet.Cells[j, i].ValueType == SpreadsheetGear.ValueType.Number)
                                {
                                    double val = (double)Worksheet.Cells[j, i].Value;
                                    itemArray[i - fromCol] = val.ToString(Worksheet.Cells[j, i].NumberFormat);
                                }

                                if ((Worksheet.Cells[j, i].ValueType == SpreadsheetGear.ValueType.Number) && (Worksheet.Cells[j, i].NumberFormatType == NumberFormatType.Date))
                                {
                                    double val = (double)Worksheet.Cells[j, i].Value;
                                    DateTime t = Worksheet.Workbook.NumberToDateTime(val);
                                    itemArray[i - fromCol] = t.ToString(Worksheet.Cells[j, i].NumberFormat);
                                }
                            }
                            else
                            {
                                itemArray[i - fromCol] = Worksheet.Cells[j, i].Text;

                            }
                        }
                    }

                    if (constructTable == true)
                    {
                        itemArray[toCol - 1 - fromCol] = j;
                    }
                }

                dt.Rows.Add(itemArray);
            }

            dataTable_ = dt;
            return dt;
        }
        /// <summary>
        /// Copies from A1 through the last used row and column, so empty rows above the used range
        /// appear too: a used range starting at row 2 with 5 rows ends at row 6 and gives seven
        /// rows.
        /// </summary>
        public DataTable GetDataTable(bool cached)
        {
            int cols = Worksheet.UsedRange.Column + Worksheet.UsedRange.ColumnCount - 1;
            int rows = Worksheet.UsedRange.Row + Worksheet.UsedRange.RowCount - 1;
            return GetDataTable(cached, 0, 0, rows, cols);

        }
        /// <summary>
        /// Hook for subclasses, run by SetValueAndCalculate after the cell write and before form
        /// shapes are recalculated.
        /// </summary>
        public virtual void OnCalculate()
        {
        }
        public virtual void OnAfterCalculate()
        {
        }
        public CellValue[] SetValueAndCalculate(int row, int col, object value)
        {
            return SetValueAndCalculate(row, col, value, false);
        }
        /// <summary>
        /// Goes through GetRange, so sheet-qualified and named references work; an unresolved
        /// address writes nothing and yields an empty array.
        /// </summary>
        public CellValue[] SetValueAndCalculate(string address, object value)
        {

                var range = GetRange(address);
                if (range != null)
                {
                    return SetValueAndCalculate(range.Row, range.Column, value,false);
                }
                return new List<CellValue>().ToArray();
        }
        /// <summary>
        /// Row -1 skips the cell write and only runs OnCalculate and the form shape recalculation.
        /// </summary>
        public void Calculate()
        {
            SetValueAndCalculate(-1, -1, null);
        }
        /// <summary>
        /// Writes value as the formula of the cell at zero-based row and col, after saving the old
        /// formula for undo unless an undo is being replayed. value must not be null when row is
        /// not -1, since it is turned into a string.
        /// </summary>
        public CellValue[] SetValueAndCalculate(int row, int col, object value,bool isTextValue)
        {
            List<CellValue> cellValues = new List<CellValue>();
            bool hasCalculated = false;
            DataTable origdt = null;
            if (hasCalculated)
            {
                origdt = GetDataTable(true);
            }
            if (row != -1)
            {
                if (!_bufferUndoMode)
                {
                    _cellValueUndoBuffer.Add(new CellValue(row, col, Worksheet.Cells[row, col].Formula));
                }
                // Setting the "@" text format first keeps input such as "001" as text instead of a
                // number.
                if (isTextValue == true)
                {
                    this.Worksheet.Cells[row, col].NumberFormat = "@";
                    this.Worksheet.Cells[row, col].Formula = value.ToString();
                }
                else
                {

                    this.Worksheet.Cells[row, col].Formula = value.ToString();
                }
            }
            OnCalculate();
            // Form shapes run after OnCalculate, so they see any values it changed.
            this.Shapes.CalculateFormShapes();
            if (hasCalculated)
            {
                DataTable dt = GetDataTable(false);
                int rows = Math.Min(dt.Rows.Count, origdt.Rows.Count);
                int cols = Math.Min(dt.Rows[0].ItemArray.Length, origdt.Rows[0].ItemArray.Length);

                for (int i = 0; i < rows; i++)
                {
                    for (int j = 0; j < cols; j++)
                    {
                        object value1 = dt.Rows[i][j];
                        object value2 = origdt.Rows[i][j];
                        string v1 = value1.ToString();
                        string v2 = value2.ToString();
                        if (v1 == v2)
                        {
                            continue;
                        }
                        else
                        {
                            if (value1 is double)
                            {
                                double v = (double)value1;
                                string ss = v.ToString(); // hacking for for loss of precision when using .net formatting
                                cellValues.Add(new CellValue(i, j, ss));
                            }
                            else
                            {
                                cellValues.Add(new CellValue(i, j, value1.ToString()));
                            }
                        }
                    }
                }
            }

            return cellValues.ToArray();
        }

        /// <summary>
        /// row and col are relative to the used range, not the sheet; any error gives an empty
        /// string.
        /// </summary>
        public String GetFormula(int row, int col)
        {

            try
            {
                return Worksheet.UsedRange[row, col].Formula;
            }
            catch
            {
                return "";
            }
        }


        public bool HasFormula(int row, int col)
        {

            try
            {
                return Worksheet.UsedRange[row, col].HasFormula;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the same used-range-relative indexing, returning null when row or col lies beyond
        /// the used range.
        /// </summary>
        public IRange GetCell(int row, int col)
        {

            if (Worksheet.UsedRange.ColumnCount > col)
            {
                if (Worksheet.UsedRange.RowCount > row)
                {
                    return Worksheet.UsedRange.Cells[row, col];
                }
            }

            return null;

        }

        /// <summary>
        /// Pops the most recent undo entry and writes its saved formula back through
        /// SetValueAndCalculate. The flag keeps that write off the buffer and is cleared in finally
        /// even if the write throws. Returns null, not an empty array, when there is nothing to
        /// undo.
        /// </summary>
        public CellValue[] RecallUndoValueAndCalculate()
        {
            if (_cellValueUndoBuffer.Count > 0)
            {
                try
                {
                    _bufferUndoMode = true;
                    CellValue cellValue = (CellValue)_cellValueUndoBuffer.Get();
                    return SetValueAndCalculate(cellValue.R, cellValue.C, cellValue.V);
                }
                finally
                {
                    _bufferUndoMode = false;
                }

            }
            return null;
        }

        
        /// <summary>
        /// ColumnToPoints gives a column's left edge in points, so a width is the gap between the
        /// next column's edge and this one; column 0 uses the edge of column 1 alone.
        /// </summary>
        protected double GetColumnWidth(int columnIndex)
        {
            double result = 0;
            if (columnIndex == 0)
            {
                result = Worksheet.WindowInfo.ColumnToPoints((double)1);
            }
            else
            {
                result = Worksheet.WindowInfo.ColumnToPoints((double)(columnIndex + 1)) - Worksheet.WindowInfo.ColumnToPoints((double)columnIndex);
            }



            return result;
        }
        protected double GetRowHeight(int rowIndex)
        {
            return Worksheet.Cells[rowIndex, 0].Rows.Height;
        }

        protected int GetRowHeightInPixel(int rowIndex)
        {
            return PointToPixelRow(GetRowHeight(rowIndex));
        }

        protected int GetColumnWidthInPixel(int colIndex)
        {
            return this.PointToPixelColumn(this.GetColumnWidth(colIndex));
        }

        /// <summary>
        /// Default mode rounds at 96 pixels per 72 points, so 10 points become 13 pixels; published
        /// mode divides by the 0.75 ratio and truncates.
        /// </summary>
        public int PointToPixelColumn(double point)
        {
            if (!_usePublishedSize)
            {
                return (int)Math.Round((double)(point * 96.0 / 72.0));
            }
            else
            {
                return (int)((double)point / _pointToPixelColumnRatio);
            }
        }

        /// <summary>
        /// Both modes divide by 0.75, but the default rounds and published mode truncates, so 13.3
        /// points give 18 pixels by default and 17 when published.
        /// </summary>
        public int PointToPixelRow(double point)
        {
            if (!_usePublishedSize)
            {
                return (int)Math.Round((double)(point / _pointToPixelRowRatio));
            }
            else
            {
                return (int)((double)point / _pointToPixelRowRatio);
            }
        }

        /// <summary>
        /// Unlike ColumnWidth(int), the result is in points: the stored published width when
        /// ExcelSettings lists this column, 54 when it lists fewer columns, and the live worksheet
        /// width when ExcelSettings is unset.
        /// </summary>
        public double ColumnWidth(IRange range)
        {
            if (ExcelSettings != null)
            {
                if (ExcelSettings.ColumnWidths.Count > range.Column)
                {
                    {
                        return this.ExcelSettings.ColumnWidths[range.Column];
                    }
                }
                else
                    return 54;
            }
            else
            {
                return this.GetColumnWidth(range.Column);
            }
        }
        public bool IsColumnHidden(int column)
        {
            return Worksheet.Cells[0, column].Columns.Hidden;
        }

        public bool IsRowHidden(int row)
        {
            return Worksheet.Cells[row, 0].Rows.Hidden;

        }
        /// <summary>
        /// Width in pixels: 0 for a hidden column, the published width divided by 0.75 and rounded
        /// when that mode is on and the column is listed, else the live width converted by
        /// PointToPixelColumn.
        /// </summary>
        public int ColumnWidth(int column)
        {
            if (IsColumnHidden(column))
            {
                return 0;
            }
            if (_usePublishedSize && this.ExcelSettings != null)
            {
                if (ExcelSettings.ColumnWidths.Count > column)
                {
                    {

                        return (int)Math.Round(this.ExcelSettings.ColumnWidths[column] / 0.75);
                    }
                }
            }
            return this.GetColumnWidthInPixel(column);
        }

        /// <summary>
        /// Same rule for rows: 0 when hidden, else the published or live height in pixels.
        /// </summary>
        public int RowHeight(int row)
        {
            if (IsRowHidden(row))
            {
                return 0;
            }
            if (_usePublishedSize && ExcelSettings != null)
            {
                if (ExcelSettings.RowHeights.Count > row)
                {
                    return (int)Math.Round(this.ExcelSettings.RowHeights[row] / 0.75);
                }
            }
            return this.GetRowHeightInPixel(row);
        }



        /// <summary>
        /// Both ends are included, so columns 2 to 3 add two widths.
        /// </summary>
        public int GetColumnsWidth(int fromColumn, int toColumn)
        {
            int rv = 0;
            for (int i = fromColumn; i <= toColumn; i++)
            {
                rv += ColumnWidth(i);
            }
            return rv;
        }

        /// <summary>
        /// Converts a shape's top-left corner into this sheet's own pixel layout, which may use
        /// published sizes: the shape's offset inside its top-left cell, at 96 pixels per 72
        /// points, is added to GetColumnPosition or GetRowPosition of that cell.
        /// </summary>
        public Point GetShapePos(IShape shape, out Size size)
        {
            int cellColNo = shape.TopLeftCell.Column;
            size = new Size(-1, -1);
            double tlx1 = (int)(this.Worksheet.WindowInfo.ColumnToPoints((double)shape.TopLeftCell.Column) * 96.0 / 72.0);
            double x1 = (int)(shape.Left * 96.0 / 72.0);
            double x = x1 - tlx1;
            double x2 = this.GetColumnPosition(shape.TopLeftCell.Column) + x;
            double shaperight = shape.Left + shape.Width; // in points
            double brp = this.Worksheet.WindowInfo.ColumnToPoints((double)shape.BottomRightCell.Column);
            // Width is set only when the shape's right edge lies exactly on the left edge of its
            // bottom-right column; otherwise it stays -1, and height always stays -1.
            if ((shaperight - brp) == 0)
            {
                size.Width = this.GetColumnPosition(shape.BottomRightCell.Column) - (int)x2 + 1;
            }
            x2 = x2 - 2;
             double tly1 = (int)(this.Worksheet.WindowInfo.RowToPoints((double)shape.TopLeftCell.Row) * 96.0 / 72.0);
             double y1 = (int)(shape.Top * 96.0 / 72.0);
             double y = y1 - tly1;
             double y2 = GetRowPosition(shape.TopLeftCell.Row) + y;
             y2 = y2-1;
            return new Point((int)x2,(int) y2);

        }
        /// <summary>
        /// Left edge in pixels of toColumn, found by summing the widths of all columns before it;
        /// with two 64-pixel columns, column 2 starts at 128.
        /// </summary>
        public int GetColumnPosition(int toColumn)
        {
            int rv = 0;
            for (int i = 0; i < toColumn; i++)
            {
                int cw = ColumnWidth(i);
                rv += cw;
            }
            return rv;
        }

        /// <summary>
        /// Top edge in pixels of toRow, summing the heights of earlier rows, so hidden rows add
        /// nothing.
        /// </summary>
        public int GetRowPosition(int toRow)
        {
            int rv = 0;
            for (int i = 0; i < toRow; i++)
            {
                rv += RowHeight(i);
            }
            return rv;
        }
        public int GetRowsHeight(int fromRow, int toRow)
        {
            int rv = 0;
            for (int i = fromRow; i <= toRow; i++)
            {
                rv += RowHeight(i);
            }
            return rv;
        }
    }
}
