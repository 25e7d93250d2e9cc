/*
 * Reads an Excel workbook through COM interop into a WorkbookSettings object. It collects the
 * workbook's data connections, then for each selected worksheet its row heights and column widths,
 * shapes, drop-down form controls and pivot-table page fields. Both GetWorkbookSettings overloads
 * switch the thread culture to en-US, replace the shared _workbookSettings, and fill Connections
 * before walking the sheets, because the pivot-table pass reads that list. They then release the
 * COM objects and restore the culture. Linked pictures and drop-downs get invisible rectangles
 * named with PlaceboControlNamePrefix laid over them, and RemoveTmpSettings deletes those again.
 * GetExcelSettings can cache the result in an XML file beside the workbook.
 */
namespace MeldeTra.Documents.Publisher
{
    using System;
    using System.Collections.Generic;
    using Excel = Microsoft.Office.Interop.Excel;
    using Office = Microsoft.Office.Core;
    using System.Runtime.InteropServices;
    using System.Globalization;
    using MeldeTra.Documents.Spreadsheet;
    using MeldeTra.Tools;
    using System.IO;
    using System.Threading;
    using MeldeTra.Documents.Common;

    public class Publisher
    {
        /// <summary>
        /// Every temporary rectangle made by AddPlaceboControl gets a name starting with this
        /// prefix, and RemoveTmpWorksheetSettings deletes any shape whose name starts with it.
        /// </summary>
        public static string PlaceboControlNamePrefix = "____B_V_W";
        
        private Excel.Application _application;
        private Excel.Workbook _workBook;
        /// <summary>
        /// Shared between methods: GetWorkbookSettings replaces it on each call,
        /// GetWorksheetSettings appends sheets to it, and GetPivotTableSettings reads its
        /// Connections.
        /// </summary>
        private WorkbookSettings _workbookSettings = new WorkbookSettings();

        /// <summary>
        /// With an application supplied, the path overload of GetWorkbookSettings reads that
        /// application's ActiveWorkbook instead of opening its path argument.
        /// </summary>
        public Publisher(Excel.Application application, Excel.Workbook workBook)
        {
            this._application = application;
            this._workBook = workBook;
        }

        public Publisher()
        {
        }

        /// <summary>
        /// Lets callers pass any object; only COM wrappers have their reference count decremented.
        /// </summary>
        private static void ReleaseComObject(object o)
        {
            if (Marshal.IsComObject(o))
                Marshal.ReleaseComObject(o);
        }

        /// <summary>
        /// Starts a new Excel instance only when none is held, then opens the file with every
        /// optional Workbooks.Open argument left at its default.
        /// </summary>
        protected void LoadWorkbook(string path)
        {
            if(this._application == null)
            {
                if(this._application == null)
                {
                    this._application = new Excel.ApplicationClass();
                }
            }

            this._workBook = this._application.Workbooks.Open(path, 
                System.Reflection.Missing.Value, 
                System.Reflection.Missing.Value, 
                System.Reflection.Missing.Value, 
                System.Reflection.Missing.Value, 
                System.Reflection.Missing.Value, 
                System.Reflection.Missing.Value, 
                System.Reflection.Missing.Value, 
                System.Reflection.Missing.Value, 
                System.Reflection.Missing.Value, 
                System.Reflection.Missing.Value, 
                System.Reflection.Missing.Value, 
                System.Reflection.Missing.Value);

        }

        /// <summary>
        /// Derives the cache path by swapping the extension, so "a.xls" and "a.xlsx" both map to
        /// "a.xml". Any other ending leaves xmlPath empty, and File.Exists then returns false. A
        /// cached file is returned only when asked for and present; otherwise the workbook is read
        /// over all sheets (index -1) and optionally saved.
        /// </summary>
        public WorkbookSettings GetExcelSettings(string path, bool tryGetFromXMLFile, bool storeAsXMLFile)
        {
            string xmlPath = "";
            WorkbookSettings ws = new WorkbookSettings();
            if (path.EndsWith("xls"))
            {
                xmlPath = path.Substring(0, path.Length - 3) + "xml";
            }
            if (path.EndsWith("xlsx"))
            {
                xmlPath = path.Substring(0, path.Length - 4) + "xml";
            }
            if (tryGetFromXMLFile && File.Exists(xmlPath))
            {
                ws = GenericXmlSerializer.Load<WorkbookSettings>(xmlPath);
                return ws;
            }
            else
            {

                ws = GetWorkbookSettings(path, -1);
                if (storeAsXMLFile)
                {
                    GenericXmlSerializer.Save<WorkbookSettings>(xmlPath, ws);
                }
                return ws;
            }
        }

        /// <summary>
        /// Removes the placebo rectangles from every sheet under the en-US culture, then restores
        /// the caller's culture.
        /// </summary>
        public void RemoveTmpSettings(Excel.Workbook workBook)
        {
            CultureInfo oldCI = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            //remove tmp entities in excel
            RemoveTmpWorksheetSettings(workBook, -1);
            
            //let GC to do some cleaning
            GC.Collect();

            Thread.CurrentThread.CurrentCulture = oldCI;
        }

        /// <summary>
        /// An index of -1 selects every sheet; any other value matches one 1-based sheet position.
        /// </summary>
        protected void RemoveTmpWorksheetSettings(Excel.Workbook workbook, int index)
        {
            Excel.Worksheet sheet;

            for (int sheetIndex = 1; sheetIndex <= workbook.Worksheets.Count; sheetIndex++)
            {
                if (index == -1 || sheetIndex == index)
                {
                    sheet = (Excel.Worksheet)workbook.Worksheets[sheetIndex];

                    try
                    {
                        // Matching shapes are gathered first and deleted in a second loop, so the
                        // Shapes collection is not changed while it is being enumerated.
                        List<Excel.Shape> placebos = new List<Excel.Shape>();
                        foreach (Excel.Shape shape in sheet.Shapes)
                        {
                            if (shape.Name.StartsWith(PlaceboControlNamePrefix))
                            {
                                placebos.Add(shape);
                            }
                        }
                        foreach (Excel.Shape shape in placebos)
                        {
                            shape.Delete();
                        }
                        placebos.Clear();
                    }
                    catch { }

                    ReleaseComObject(sheet);
                    sheet = null;
                }
            }

            ReleaseComObject(workbook.Worksheets);
        }

        /// <summary>
        /// Reads an already open workbook and leaves it open, so placebo rectangles added while
        /// reading stay in it until RemoveTmpSettings runs. Excel is not quit here; the workbook
        /// wrapper is released and both fields are cleared.
        /// </summary>
        public WorkbookSettings GetWorkbookSettings(Excel.Workbook workBook, int worksheetIndex)
        {
            CultureInfo oldCI = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            this._workBook = workBook;

            this._workbookSettings = new WorkbookSettings();

            this._workbookSettings.Connections = GetConnectionSettings(this._workBook);

            GetWorksheetSettings(this._workBook, worksheetIndex);

            ReleaseComObject(_workBook);

            _workBook = null;
            _application = null;
            GC.Collect();

            Thread.CurrentThread.CurrentCulture = oldCI;
            return this._workbookSettings;
        }

        /// <summary>
        /// Opens the path only when no application is held; otherwise the active workbook is read.
        /// Afterwards the workbook is closed without saving, so placebo rectangles added while
        /// reading are discarded. All workbooks are then closed and Excel is quit, including an
        /// application passed to the constructor.
        /// </summary>
        public WorkbookSettings GetWorkbookSettings(string path, int worksheetIndex)
        {
            CultureInfo oldCI = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            if (this._application == null)
            {
                LoadWorkbook(path);
            }
            else
            {
                this._workBook = _application.ActiveWorkbook;
            }

            this._workbookSettings = new WorkbookSettings();

            // Connections must be filled before the sheets are walked, because
            // GetPivotTableSettings looks up connections by name.
            this._workbookSettings.Connections = GetConnectionSettings(this._workBook);

            GetWorksheetSettings(this._workBook, worksheetIndex);

            this._workBook.Close(false, null, null);
            this._application.Workbooks.Close();
            this._application.Quit();

            ReleaseComObject(_workBook);
            ReleaseComObject(_application);

            _workBook = null;
            _application = null;
            GC.Collect();

            Thread.CurrentThread.CurrentCulture = oldCI;
            return this._workbookSettings;
        }

        /// <summary>
        /// Builds one PivotTableSettings per pivot table, recording the name of its cache's
        /// workbook connection. Each page-orientation cube field becomes a CubeFieldSettings marked
        /// as published. An error on one field skips only that field. An error at table level ends
        /// the scan and returns the tables collected so far.
        /// </summary>
        protected List<PivotTableSettings> GetPivotTableSettings(Excel.Worksheet worksheet)
        {
            List<PivotTableSettings> tables = new List<PivotTableSettings>();

            try
            {
                Excel.PivotTables pivotTables = (Excel.PivotTables)worksheet.PivotTables(Type.Missing);
                Excel.PivotTable pivotTable;
                for (int index = 1; index <= pivotTables.Count; index++)
                {
                    pivotTable = pivotTables.Item(index);

                    Excel.PivotCache pcache = pivotTable.PivotCache();
                    // WorkbookConnection and the later cube-field properties are read by late
                    // binding through InvokeMember rather than the typed interop members.
                    object wbc = pcache.GetType().InvokeMember("WorkbookConnection", System.Reflection.BindingFlags.GetProperty, null, pcache, null);
                    object wbcname = wbc.GetType().InvokeMember("Name", System.Reflection.BindingFlags.GetProperty, null, wbc, null);

                    PivotTableSettings pts = new PivotTableSettings();
                    pts.Name = pivotTable.Name;
                    pts.PageFieldOrder = pivotTable.PageFieldOrder;
                    pts.ConnectionName = wbcname as string;
                    //row
                    int rowIndex = 1;

                    Excel.CubeField field;
                    for (int cubeFieldIndex = 1; cubeFieldIndex <= pivotTable.CubeFields.Count; cubeFieldIndex++)
                    {
                        field = pivotTable.CubeFields[cubeFieldIndex];

                        if (field.Orientation == Excel.XlPivotFieldOrientation.xlPageField)
                        {
                            try
                            {
                                CubeFieldSettings cfs = new CubeFieldSettings();
                                cfs.CubeName = pcache.CommandText.ToString();
                                object enableMultiItems = field.GetType().InvokeMember("EnableMultiplePageItems", System.Reflection.BindingFlags.GetProperty, null, field, null);
                                // A multi-select page field stores every non-empty visible item
                                // name across its pivot fields; a single-select one stores only
                                // CurrentPageName.
                                if((bool)enableMultiItems)
                                {
                                    //get page item value set
                                    Excel.PivotFields pivotFields = (Excel.PivotFields)field.GetType().InvokeMember("PivotFields", System.Reflection.BindingFlags.GetProperty, null, field, null);
                                    for (int i = 1; i <= pivotFields.Count; i++)
                                    {
                                        Excel.PivotField pf = (Excel.PivotField)pivotFields.Item(i);
                                        object vils = pf.GetType().InvokeMember("VisibleItemsList", System.Reflection.BindingFlags.GetProperty, null, pf, null);
                                        Array arr = (Array)vils;
                                        for (int x = arr.GetLowerBound(0); x <= arr.GetUpperBound(0); x++)
                                        {
                                            if (!string.IsNullOrEmpty(arr.GetValue(x).ToString()))
                                                cfs.VisibleItemsList.Add(arr.GetValue(x).ToString());
                                        }
                                    }

                                }
                                else
                                {
                                    object curName = field.GetType().InvokeMember("CurrentPageName", System.Reflection.BindingFlags.GetProperty, null, field, null);
                                    cfs.CurrentPageName = curName as string;
                                }

                                cfs.Name = field.Name;
                                cfs.Caption = field.Caption;
                                cfs.Value = field.Value;
                                cfs.ConnectionName = pts.ConnectionName;
                                cfs.Type = CubeFieldType.PageField;
                                cfs.IsPublished = true;

                                string conntectionString = "";
                                for (int k = 0; k < this._workbookSettings.Connections.Count; k++)
                                {
                                    if (this._workbookSettings.Connections[k].Name == cfs.ConnectionName)
                                    {

                                        conntectionString = this._workbookSettings.Connections[k].ConnectionString;
                                    }
                                }

                                // Takes the second cell of the page-field area on the field's row
                                // and converts it to zero-based indexes, so a cell at row 3,
                                // column B becomes CellCoordinate(2, 1).
                                Excel.Range range = pivotTable.PageRangeCells[field.Position, 2] as Excel.Range;

                                rowIndex++;
                                cfs.Coordinate = new CellCoordinate(range.Row - 1, range.Column - 1);

                                pts.CubeFieldSettings.Add(cfs);

                            }
                            catch (Exception ex)
                            {
                                string msg = ex.Message;
                            }
                        }
                    }

                    tables.Add(pts);
                }

            }
            catch (Exception ex)
            {
                
            }

            return tables;
        }

        /// <summary>
        /// Connections are read only when the major Excel version parses to 12 or more. For
        /// example, "12.0" splits into ["12", "0"] and passes. A version string that does not split
        /// into exactly two parts yields an empty list.
        /// </summary>
        protected NamedObjectsList<ConnectionSetting> GetConnectionSettings(Excel.Workbook workbook)
        {
            NamedObjectsList<ConnectionSetting> connSettings = new NamedObjectsList<ConnectionSetting>();
            string s = workbook.Application.Version;
            
            string[] arr = s.Split('.');

            if (arr.Length == 2 && arr[0] != null && int.Parse(arr[0]) >= 12)
            {
                object myExcelObj, conns, connCount, xlConn, olapObj, connString, cmdText, connName, connType;
                myExcelObj = workbook;
                conns = myExcelObj.GetType().InvokeMember("Connections", System.Reflection.BindingFlags.GetProperty, null, myExcelObj, null);
                connCount = conns.GetType().InvokeMember("Count", System.Reflection.BindingFlags.GetProperty, null, conns, null);
                // The Connections collection is 1-based, hence Item(i + 1). Each entry is read
                // through its OLEDBConnection for the connection string and command text.
                for (int i = 0; i < (int)connCount; i++)
                {
                    xlConn = conns.GetType().InvokeMember("Item", System.Reflection.BindingFlags.InvokeMethod, null, conns, new object[] { i + 1 });
                    olapObj = xlConn.GetType().InvokeMember("OLEDBConnection", System.Reflection.BindingFlags.GetProperty, null, xlConn, null);
                    connString = olapObj.GetType().InvokeMember("Connection", System.Reflection.BindingFlags.GetProperty, null, olapObj, null);
                    cmdText = olapObj.GetType().InvokeMember("CommandText", System.Reflection.BindingFlags.GetProperty, null, olapObj, null);
                    connName = xlConn.GetType().InvokeMember("Name", System.Reflection.BindingFlags.GetProperty, null, xlConn, null);
                    connType = xlConn.GetType().InvokeMember("Type", System.Reflection.BindingFlags.GetProperty, null, xlConn, null);     
                    ConnectionSetting cs = new ConnectionSetting(connName as string, connString as string, cmdText as string);
                    cs.Type = (int)connType;                                                          
                    connSettings.Add(cs);
                }
            }
            return connSettings;
        }
        
        /// <summary>
        /// Collects every shape that is not a form control. For a picture whose Formula is
        /// non-empty, the leading "=" is dropped, so "=Sheet1!A1:C4" becomes "Sheet1!A1:C4". That
        /// range is stored and a placebo rectangle is added over the picture. Shapes are still
        /// added when picture lookup or common settings fail, because those errors are swallowed.
        /// </summary>
        protected List<ShapeSettings> GetShapeSettings(Excel.Worksheet sheet)
        {
            List<ShapeSettings> shapeSettings = new List<ShapeSettings>();

            foreach (Excel.Shape shape in sheet.Shapes)
            {
                if (shape.Type != Office.MsoShapeType.msoFormControl)
                {
                    ShapeSettings shapeSetting = new ShapeSettings();

                    if (shape.Type == Office.MsoShapeType.msoPicture)
                    {
                        try
                        {
                            Excel.Picture picture = null;
                            
                            string formula = "",
                            name = "";

                            try
                            {
                                picture = (Excel.Picture)sheet.Pictures(shape.Name);
                                formula = picture.Formula;
                                name = picture.Name;

                                if (!string.IsNullOrEmpty(formula))
                                {
                                    if (formula.StartsWith("="))
                                    {
                                        formula = formula.Substring(1);
                                    }
                                    shapeSetting.Range = formula;
                                    shapeSetting.PlaceboName = AddPlaceboControl(sheet, shape);
                                    shapeSetting.IsPlacebo = true;
                                }
                            }
                            catch { }

                        }
                        catch { }
                    }

                    try
                    {
                        SetCommonSettings(shapeSetting, shape);
                    }
                    catch { }

                    shapeSettings.Add(shapeSetting);
                }
            }

            return shapeSettings;
        }

        /// <summary>
        /// Adds a rectangle with the same left, top, width and height as the given shape. Its line
        /// and fill are hidden so it is invisible. Its name is the prefix followed by a GUID with
        /// hyphens removed, which is 32 hex digits, so each name is distinct.
        /// </summary>
        protected string AddPlaceboControl(Excel.Worksheet sheet, Excel.Shape shape)
        {
            Excel.Shape newShape = sheet.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle,
                shape.Left, shape.Top, shape.Width, shape.Height);
            newShape.Name = PlaceboControlNamePrefix + (Guid.NewGuid().ToString()).Replace("-", "");
            newShape.Line.Visible = Office.MsoTriState.msoFalse;
            newShape.Fill.Visible = Office.MsoTriState.msoFalse;
            return newShape.Name;
        }

        /// <summary>
        /// Only shapes that are form controls of drop-down type pass the filter. Each records its
        /// list fill range, list index, list count (stored as DropDownLines), enabled state and
        /// type. Value and LinkedCell are read in their own try blocks, so a control lacking them
        /// is still recorded. Each also gets a placebo rectangle.
        /// </summary>
        protected List<FormControl> GetFormControlSettings(Excel.Worksheet sheet)
        {
            List<FormControl> shapeSettings = new List<FormControl>();

            foreach (Excel.Shape shape in sheet.Shapes)
            {
                if (shape.Type == Office.MsoShapeType.msoFormControl
                    && shape.FormControlType == Excel.XlFormControl.xlDropDown)
                {
                    FormControl formControl = new FormControl();
                    if (shape.FormControlType == Excel.XlFormControl.xlScrollBar)
                    {
                        formControl.Max = shape.ControlFormat.Max;
                        formControl.Min = shape.ControlFormat.Min;
                        formControl.MaxChange = shape.ControlFormat.LargeChange;
                        formControl.MinChange = shape.ControlFormat.SmallChange;
                    }
                    formControl.Type = (int)shape.FormControlType;
                    if(shape.FormControlType == Excel.XlFormControl.xlListBox
                        || shape.FormControlType == Excel.XlFormControl.xlDropDown)
                    {
                        formControl.Range = shape.ControlFormat.ListFillRange;
                        formControl.ListIndex = shape.ControlFormat.ListIndex;
                        formControl.DropDownLines = shape.ControlFormat.ListCount;                        
                    }
                    
                    formControl.Enabled = shape.ControlFormat.Enabled;
                    try
                    {
                        formControl.Value = shape.ControlFormat.Value.ToString();
                    }
                    catch { }

                    try
                    {
                        formControl.LinkedCell = shape.ControlFormat.LinkedCell;
                    }
                    catch { }

                    formControl.PlaceboName = AddPlaceboControl(sheet, shape);
                    formControl.IsPlacebo = true;
                    SetCommonSettings(formControl, shape);
                    shapeSettings.Add(formControl);
                }
            }

            return shapeSettings;
        }

        /// <summary>
        /// Gives each setting a fresh GUID on every call. It copies the shape's ID, read by late
        /// binding, when that is not null. Anchor cells become zero-based, so a top-left cell of C5
        /// gives column 2, row 4. Left, Top, Width, Height and ZOrderPosition are copied as Excel
        /// reports them.
        /// </summary>
        private void SetCommonSettings(IShapeSettings setting, Excel.Shape shape)
        {
            setting.Guid = Guid.NewGuid().ToString();
            object id = shape.GetType().InvokeMember("ID", System.Reflection.BindingFlags.GetProperty, null, shape, null);
            if (id != null)
                setting.Id = (int)id;

            setting.BottomRightCellColumn = shape.BottomRightCell.Column - 1;
            setting.BottomRightCellRow = shape.BottomRightCell.Row - 1;
            setting.TopLeftCellColumn = shape.TopLeftCell.Column - 1;
            setting.TopLeftCellRow = shape.TopLeftCell.Row - 1;

            setting.Left = shape.Left;
            setting.Top = shape.Top;
            setting.Width = shape.Width;
            setting.Height = shape.Height;
            setting.ZOrder = shape.ZOrderPosition;
            setting.Name = shape.Name;
        }

        /// <summary>
        /// For each selected sheet, in 1-based order, gathers sizes, name, shapes, form controls
        /// and pivot tables and appends them to _workbookSettings.SheetSettings. Shape and
        /// form-control errors are swallowed, so the sheet is still added.
        /// </summary>
        protected void GetWorksheetSettings(Excel.Workbook workbook, int index)
        {
            Excel.Worksheet sheet;
            
            for (int sheetIndex = 1; sheetIndex <= workbook.Worksheets.Count; sheetIndex++)
            {
                if (index == -1 || sheetIndex == index)
                {
                    sheet = (Excel.Worksheet)workbook.Worksheets[sheetIndex];

                    WorksheetSettings worksheetSettings = RowColumnSizes(sheet);
                    worksheetSettings.Name = sheet.Name;

                    //shapeSettings
                    try
                    {
                        worksheetSettings.ShapeSettings = GetShapeSettings(sheet);

                    }
                    catch { }

                    //form controls
                    try
                    {
                        worksheetSettings.FormControlSettings = GetFormControlSettings(sheet);
                    }
                    catch { }

                    //pivot tables
                    worksheetSettings.PivotTableSettings = GetPivotTableSettings(sheet);

                    this._workbookSettings.SheetSettings.Add(worksheetSettings);

                    ReleaseComObject(sheet);
                    sheet = null;
                }
            }

            ReleaseComObject(workbook.Worksheets);
        }

        /// <summary>
        /// The range runs from A1, so list position n matches sheet row or column n. Its last row
        /// is UsedRange.Row + Rows.Count and its last column is UsedRange.Column + Columns.Count -
        /// 1. A used range of B3:D5, for example, gives A1:D6.
        /// </summary>
        protected WorksheetSettings RowColumnSizes(Excel.Worksheet sheet)
        {
            Excel.Range range =
                sheet.get_Range(sheet.Cells[1, 1],
                sheet.Cells[sheet.UsedRange.Row + sheet.UsedRange.Rows.Count,
                    sheet.UsedRange.Column + sheet.UsedRange.Columns.Count - 1]);

            WorksheetSettings worksheetSettings = new WorksheetSettings();

            // Row heights come from the first cell of each row, and column widths from the first
            // cell of each column.
            for (int rowIndex = 1; rowIndex <= range.Rows.Count; rowIndex++)
            {
                Excel.Range cell = (Excel.Range)range.Cells[rowIndex, 1];
                double height = (double)cell.Height;
                worksheetSettings.RowHeights.Add((float)height);
                cell = null;
            }

            for (int columnIndex = 1; columnIndex <= range.Columns.Count; columnIndex++)
            {
                Excel.Range cell = (Excel.Range)range.Cells[1, columnIndex];
                double width = (double)cell.Width;
                worksheetSettings.ColumnWidths.Add((float)width);
                cell = null;
            }

            ReleaseComObject(range);
            range = null;
            return worksheetSettings;
        }
    }
}
