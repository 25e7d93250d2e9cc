/*
 * Adapts one spreadsheet worksheet for web output. It resolves OLAP cube-field cells and
 * pivot-table filter cells into cell metadata, turns worksheet shapes and stored shape settings
 * into positioned images, renders microchart cell functions to PNG, scales column widths and
 * produces CSS classes. Websheet leans on its Webbook for connections, pivot table lists, the
 * function runtime, events and error collection. Microchart entries registered through
 * SetCellFormula are later rendered by GetMicroChartsBitmaps into inline base64, saved files or
 * in-memory bitmaps, depending on the browser and an application setting. Each result is stored on
 * a MicroChartsCellInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using MeldeTra.Documents.Publisher;
using MeldeTra.Documents.Spreadsheet;
using MeldeTra.Web.Extensions;
using MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions;
using Microsoft.AnalysisServices.AdomdClient;
using JsonExSerializer;
using SpreadsheetGear;
using SpreadsheetGear.Shapes;
using Color = System.Drawing.Color;

namespace MeldeTra.Web.Spreadsheet
{
    /// <summary>
    /// Web-facing sheet bound to one Webbook, which is fixed at construction and used for
    /// connections, pivot tables, calculation and error reporting.
    /// </summary>
    public class Websheet : Sheet
    {
        /// <summary>
        /// Folder prefix that file names are appended to when microchart PNGs are saved to disk.
        /// </summary>
        public string ImagePath = string.Empty;
        private CssGenerator _cssGenerator;
        /// <summary>
        /// Column index mapped to its width before FixRangeToWidth scaled it, so
        /// RestoreOriginalWidth can undo the scaling.
        /// </summary>
        private Dictionary<int, double> _originalWidth = new Dictionary<int, double>();
        /// <summary>
        /// Microchart bitmaps kept in memory, keyed by their generated file name, for the image
        /// handler URL built in GetMicroChartsBitmaps.
        /// </summary>
        public Dictionary<string, Image> _Bitmaps = new Dictionary<string, Image>();
        private Dictionary<int, Dictionary<int, double>> _rendererWidth = new Dictionary<int, Dictionary<int, double>>();

        /// <summary>
        /// Puts back every column width recorded by FixRangeToWidth. The width is set through the
        /// row-0 cell because ColumnWidth applies to the whole column. The map is then emptied so a
        /// later scaling starts from a clean record.
        /// </summary>
        public void RestoreOriginalWidth()
        {
            foreach (KeyValuePair<int, double> pair in _originalWidth)
            {
                Worksheet.Cells[0, pair.Key].ColumnWidth = pair.Value;

            }
            _originalWidth.Clear();

        }
        /// <summary>
        /// Scales every column of the range by one common ratio so the range's total width becomes
        /// the requested pixel width. A width of -1 only restores the earlier widths. Example: a
        /// range 150 points wide is 200 pixels; with width 300 the ratio is 1.5, so a column of
        /// width 10 becomes 15.
        /// </summary>
        public void FixRangeToWidth(string id, string rangeString, double width)
        {
            // Restoring and clearing first is required: the Add below would throw for a column
            // already recorded by an earlier call.
            RestoreOriginalWidth();

            if (width == -1)
                return;

            IRange range = GetRange(rangeString);
            if (range != null)
            {
                // Points to pixels at 96 dpi, where one pixel is 0.75 points, so 150 points gives
                // 200 pixels.
                double rW = (double)range.Width / 0.75; //convert from point to pixels

                double ratio = width / rW;
                for (int col = 0; col < range.ColumnCount; col++)
                {
                    // Columns inside one range are distinct, so each column is recorded once per
                    // call.
                    _originalWidth.Add(range[0, col].Column, range[0, col].ColumnWidth);
                    range[0, col].ColumnWidth = range[0, col].ColumnWidth * ratio;

                }
            }
        }

        private CellMetadataList<CellMetadata> _cellMetaData = new CellMetadataList<CellMetadata>();
        private Webbook _book;
        public bool IsMerged = false;
        public MergeRange MergeRange;
        public string Mhtml;

        /// <summary>
        /// Created on first access and reused, so the generated styles and class names accumulate
        /// in one generator for this sheet.
        /// </summary>
        public CssGenerator CssGenerator
        {
            get
            {
                if (_cssGenerator == null)
                {
                	_cssGenerator = new CssGenerator();
                }
                return _cssGenerator;
            }
        }


        private bool _stylesSetup = false;

        public string CalculationId
        {
            get
            {
                return Book.CalculationId;
            }
        }

        public Webbook Book
        {
            get { return _book; }
        }
        #region Cell Metadata

        internal CellMetadataList<CellMetadata> CellMetaData
        {
            get { return _cellMetaData; }
            set { _cellMetaData = value; }
        }

        /// <summary>
        /// Guards GenerateCellStyles with a flag so repeated render passes build the cell styles
        /// only once per sheet instance.
        /// </summary>
        public void SetupCellStylesOnce()
        {
            if (_stylesSetup == false)
            {
                GenerateCellStyles();
                _stylesSetup = true;
            }
        }
        /// <summary>
        /// Fills cell metadata with cube-field controls in two phases, then raises the
        /// worksheet-initialize event. First, each configured cube field opens its connection,
        /// resolves its current page member and gets a default filter holding that member. Second,
        /// each pivot table that shows filters gets one generated combo-box field per filter.
        /// Fields added in the second phase are not resolved by the first phase during the same
        /// call.
        /// </summary>
        public void SetupControls()
        {
            if (this.ExcelSettings == null)
                this.ExcelSettings = new WorksheetSettings();

            WorksheetInitializeEventArgs args = new WorksheetInitializeEventArgs(this, null);

            args.PivotTableSettings = ExcelSettings.PivotTableSettings;

            // Phase one: cube fields already present in the worksheet settings.
            foreach (PivotTableSettings ptSettings in ExcelSettings.PivotTableSettings)
            {
                foreach (CubeFieldSettings cfSettings in ptSettings.CubeFieldSettings)
                {
                    CellMetadata cfMetadata;
                    // Reuses the metadata already stored at the field's cell, or creates an empty
                    // entry, so at most one metadata object exists per coordinate.
                    if (!_cellMetaData.TryGetValue(cfSettings.Coordinate, out cfMetadata))
                    {
                        cfMetadata = new CellMetadata("");
                        _cellMetaData.Add(cfSettings.Coordinate, cfMetadata);
                    }

                    OlapControls.MemberBrowserSettings defaultFilterSettings = new OlapControls.MemberBrowserSettings();
                    OlapControls.MdHierarchy hierarchy = new OlapControls.MdHierarchy();
                    // Connections are looked up by workbook name and connection name joined with
                    // "|".
                    OlapControls.MDConnection conn = Book.ConnectionManager.Get(Book.WorkBook.Name + "|" + cfSettings.ConnectionName);
                    if (conn.Connection.State != ConnectionState.Open)
                    {
                        try
                        {
                            conn.Connect();
                        }
                        catch (System.Exception ex)
                        {
                            Book.AddError(ex.Message);
                            // When a connection fails, its message is recorded and that field is
                            // skipped, so it keeps its unresolved settings and gets no CubeField
                            // metadata.
                            continue;
                        }
                    }
                    // Resolves the stored page name to a member so its dimension and hierarchy
                    // unique names can be copied into the settings, the hierarchy and the selected
                    // member.
                    OlapControls.MdMember mdMember = OlapControls.MdxHelper.CreateMdMemberFromName(conn.Connection, cfSettings.CubeName,
                                                                                       cfSettings.CurrentPageName);
                    cfSettings.DimensionUniqueName = mdMember.DimensionUniqueName;
                    cfSettings.HierarchyUniqueName = mdMember.HierarchyUniqueName;
                    hierarchy.CubeName = cfSettings.CubeName;
                    hierarchy.DimensionUniqueName = cfSettings.DimensionUniqueName;
                    hierarchy.UniqueName = cfSettings.HierarchyUniqueName;

                    defaultFilterSettings.Hierarchy = hierarchy;
                    OlapControls.MdMember cySelectedMember = new OlapControls.MdMember(cfSettings.CubeName, cfSettings.CurrentPageName);
                    cySelectedMember.DimensionUniqueName = cfSettings.DimensionUniqueName;
                    cySelectedMember.HierarchyUniqueName = cfSettings.HierarchyUniqueName;
                    defaultFilterSettings.SelectedMembers.Add(cySelectedMember);
                    defaultFilterSettings.Hierarchy = hierarchy;
                    cfSettings.FilterSettings = defaultFilterSettings;
                    cfSettings.IsPublished = true;
                    cfMetadata.CubeField = cfSettings;
                }
            }

            //Setup filters
            List<OlapControls.PivotTableControlSettings> ptSettingsList = Book.GetPivotTables(Name);
            foreach (OlapControls.PivotTableControlSettings pdsSettings in ptSettingsList)
            {
                // Phase two: one row per filter, placed in the column just right of the pivot
                // table's top-left cell. Example: a pivot table at row 5, column 2 with three
                // filters yields fields at (5,3), (6,3) and (7,3).
                if (pdsSettings.ShowFilters)
                {
                    int row = 0;
                    foreach (OlapControls.MemberBrowserSettings filterSettings in pdsSettings.FilterSettings)
                    {
                        CubeFieldSettings cfSettings = new CubeFieldSettings();
                        cfSettings.ConnectionName = pdsSettings.ConnectionName;
                        cfSettings.CubeName = pdsSettings.CubeName;
                        cfSettings.Coordinate = new CellCoordinate(pdsSettings.TopLeftCellRow + row,
                                                              pdsSettings.TopLeftCellColumn + 1);

                        cfSettings.Name = filterSettings.Hierarchy.UniqueName;
                        cfSettings.Value = filterSettings.Hierarchy.UniqueName;
                        cfSettings.Caption = filterSettings.Hierarchy.Caption;
                        cfSettings.ControlType = CubeFieldControlType.MemberComboBox;
                        cfSettings.FilterSettings = filterSettings;
                        // A single selected member becomes the current page. With zero or several
                        // selections, the hierarchy's default member is shown instead.
                        if (filterSettings.SelectedMembers.Count == 1)
                        {
                            cfSettings.CurrentPageName = filterSettings.SelectedMembers[0].UniqueName;
                        }
                        else
                        {
                            cfSettings.CurrentPageName = filterSettings.Hierarchy.DefaultMember;
                        }

                        CellMetadata cfMetadata;
                        if (!_cellMetaData.TryGetValue(cfSettings.Coordinate, out cfMetadata))
                        {
                            cfMetadata = new CellMetadata("");
                            _cellMetaData.Add(cfSettings.Coordinate, cfMetadata);
                        }

                        cfMetadata.CubeField = cfSettings;

                        if (this.ExcelSettings == null)
                            this.ExcelSettings = new WorksheetSettings();

                        // Generated filter fields are appended to the first PivotTableSettings
                        // entry, which is created when none exists.
                        if (this.ExcelSettings.PivotTableSettings.Count == 0)
                            this.ExcelSettings.PivotTableSettings.Add(new PivotTableSettings());

                        this.ExcelSettings.PivotTableSettings[0].CubeFieldSettings.Add(cfSettings);

                        row++;
                    }
                }
            }
            //End of setup filter

            //Raise to webbook the plubish sheet event
            try
            {
                if (Book._events != null)
                    Book._events.OnWorksheetInitialize(args);
            }
            catch (System.Exception ex)
            {
                Book.AddError(ex.Message);
            }
        }

        /// <summary>
        /// Finds the cube field of the named pivot table (case-insensitive) whose hierarchy matches
        /// the member built from MemberTagName. The member is created once per matching pivot
        /// table, using the first field's cube and the pivot table's connection, and is then reused
        /// for every comparison. It returns null when nothing matches. In that case the out member
        /// may still hold the last resolved member.
        /// </summary>
        public CubeFieldSettings GetCubeFieldAndMember(string pivotTableName, string MemberTagName, out OlapControls.MdMember member)
        {
            member = null;
            List<CubeFieldSettings> cubeFieldSettingsCollection = new List<CubeFieldSettings>();

            if (ExcelSettings != null)
            {
                foreach (PivotTableSettings ptSettings in ExcelSettings.PivotTableSettings)
                {
                    if (string.Compare(ptSettings.Name, pivotTableName, true) == 0)
                    {
                        member = null;
                        foreach (CubeFieldSettings cfSettings in ptSettings.CubeFieldSettings)
                        {
                            if (member == null)
                                member = OlapControls.MdxHelper.CreateMdMemberFromName(
                                           Book.ConnectionManager.Get(Book.WorkBook.Name + "|" + ptSettings.ConnectionName).Connection,
                                           cfSettings.CubeName, MemberTagName);

                            if (member.HierarchyUniqueName == cfSettings.HierarchyUniqueName)
                            {
                                return cfSettings;
                            }

                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Linear search over all pivot table settings. It returns the first cube field whose
        /// stored coordinate equals the given row and column, or null.
        /// </summary>
        public CubeFieldSettings GetCubeField(CellCoordinate coord)
        {
            List<CubeFieldSettings> cubeFieldSettingsCollection = new List<CubeFieldSettings>();

            if (ExcelSettings != null)
            {
                foreach (PivotTableSettings ptSettings in ExcelSettings.PivotTableSettings)
                {
                    foreach (CubeFieldSettings cfSettings in ptSettings.CubeFieldSettings)
                    {
                        CellCoordinate cellCoord = cfSettings.Coordinate;

                        if (cellCoord.Column == coord.Column)
                        {
                            if (cfSettings.Coordinate.Row == coord.Row)
                            {
                                return cfSettings;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Delegates to the book, which looks up the active pivot table on this sheet by name and
        /// cell.
        /// </summary>
        public OlapControls.PivotTableControlSettings GetPivotTable(int row, int column)
        {

            return Book.GetActivePivotTable(Name, row, column);
        }
        #endregion

        public Websheet(Webbook book, IWorksheet worksheet)
            : base(worksheet)
        {
            _book = book;
        }

        public void GenerateCellStyles()
        {
            CssGenerator.GenerateCellStyles(this);
        }

        public void GenerateCellStyles(IRange range)
        {
            CssGenerator.GenerateCellStyles(this, range);
        }

        #region Microcharts
        internal CellMetadataList<MicroChartsCellInfo> MicroChartsCellInfos
        {
            get { return _microChartsCellInfos; }
            set { _microChartsCellInfos = value; }
        }

        /// <summary>
        /// Runs cell merging over the worksheet's used range with this sheet as context.
        /// </summary>
        public void MergeSheet()
        {
            MergeCells mc = new MergeCells(Worksheet, this, Worksheet.UsedRange);
            mc.MergeWorkSheet();
        }
        public void SetCellFormula(int row, int column, bool isMicroCharts)
        {
        }

        /// <summary>
        /// Registers a microchart function for a cell. AddOrReplace keys the entry by row and
        /// column, so a cell holds at most one microchart and a second call replaces the first.
        /// </summary>
        internal void SetCellFormula(int row, int column, MicroChartsFunctionInfo functionInfo)
        {
            MicroChartsCellInfo cellInfo = new MicroChartsCellInfo(functionInfo);
            cellInfo.Row = row;
            cellInfo.Column = column;
            _microChartsCellInfos.AddOrReplace(row, column, cellInfo);
        }

        /// <summary>
        /// Set by OnAfterCalculate after each recalculation and cleared at the end of
        /// GetMicroChartsBitmaps.
        /// </summary>
        private bool _microChartsDirty = true;

        public string CssClasses
        {
            get
            {
                return CssGenerator.GetCssClassesString();
            }
        }

        public CellObjectList<Link> LinkFormulas
        {
            get { return _linkFormulas; }
        }

        /// <summary>
        /// Stores a link for a cell, replacing any link already stored at that row and column.
        /// </summary>
        internal void SetParamLinkFormula(int row, int column, Link link)
        {
            _linkFormulas.AddOrReplace(row, column, link);
        }

        public override void OnCalculate()
        {
            Book.OnCalculate();
        }

        private CellObjectList<Link> _linkFormulas = new CellObjectList<Link>();
        private CellMetadataList<MicroChartsCellInfo> _microChartsCellInfos = new CellMetadataList<MicroChartsCellInfo>();
        public override void OnAfterCalculate()
        {
            _microChartsDirty = true;
        }
        #endregion

        /// <summary>
        /// True only when the request's browser name is "ie" and its major version is below 7. This
        /// decides whether white is made transparent in charts and microcharts.
        /// </summary>
        public bool IsIe6()
        {
            int nMajor = HttpContext.Current.Request.Browser.MajorVersion;
            string sBrowser = HttpContext.Current.Request.Browser.Browser.ToLower();

            if (sBrowser =="ie" && nMajor <7)
                return true;

            return false;
        }
        /// <summary>
        /// Decides whether microcharts can be embedded inline as base64 PNG data. Browsers
        /// accepted: IE 8 and later; IE 7 when a capability value contains "Trident/"; Firefox 3+;
        /// and any browser whose name contains "safari" with a major version of 3+. Every other
        /// browser gets image URLs instead.
        /// </summary>
        public bool CanRenderImageData()
        {

            int nMajor = HttpContext.Current.Request.Browser.MajorVersion;
            string sBrowser = HttpContext.Current.Request.Browser.Browser.ToLower();

            if (sBrowser == "ie")
            {
                if (nMajor >7)
                    return true;

                if (nMajor == 7 && HttpContext.Current.Request.Browser.Capabilities[""].ToString().Contains("Trident/"))
                    return true;
            }
            if (nMajor >= 3 && sBrowser == "firefox")
                return true;
            if (nMajor >= 3 && sBrowser.Contains("safari"))
                return true;

            return false;

        }

        /// <summary>
        /// Builds the positioned images for the sheet. First it renders real chart, picture, line
        /// and autoshape shapes. Then, unless only dynamic images are requested, it adds one image
        /// per stored shape setting that has a range. With onlyDynamic, only charts are rendered
        /// and the stored settings are skipped.
        /// </summary>
        public List<WebImage> GetImages(bool onlyDynamic)
        {


            List<WebImage> cl = new List<WebImage>();

            foreach (IShape shape in this.Worksheet.Shapes)
            {
                if ((shape.Type == ShapeType.Chart || shape.Type == ShapeType.Picture || shape.Type == ShapeType.Line || shape.Type == ShapeType.AutoShape))
                {
                    // Shapes whose names carry the placebo prefix are not drawn. They only mark a
                    // position, which the stored-settings loop below reads.
                    if (!shape.Name.StartsWith(MeldeTra.Documents.Publisher.Publisher.PlaceboControlNamePrefix))
                    {
                        if (!onlyDynamic || shape.Type == ShapeType.Chart)
                        {
                            // Any shape that throws while rendering is left out of the returned
                            // list, and the remaining shapes are still processed.
                            try
                            {
                                WebImage cfc = new WebImage();
                                Size anchor;
                                Point pos = this.GetShapePos(shape, out anchor);
                                int x = pos.X;
                                int y = pos.Y;
                                SpreadsheetGear.Drawing.Image cht = new SpreadsheetGear.Drawing.Image(shape);
                                System.Drawing.Bitmap bMap;
                                bMap = cht.GetBitmap();
                                Size prefSize = cht.GetSize();
                                // A width of -1 in the anchor size means no anchored width, so the
                                // bitmap width is used. Height always comes from the bitmap.
                                if (anchor.Width != -1)
                                    cfc.Width = anchor.Width;
                                else
                                    cfc.Width = bMap.Width;

                                cfc.Height = bMap.Height;

                                if (this._usePublishedSize)
                                {
                                    // Converts the shape's point offsets to pixels. Example: Top
                                    // 75 points gives 100 pixels, minus 1 gives 99.
                                    cfc.Top = (int)Math.Round(shape.Top / 0.75) - 1;
                                    cfc.Left = PointToPixelColumn(shape.Left) - 2;
                                }
                                else
                                {
                                    cfc.Top = y;
                                    cfc.Left = x;
                                }

                                cfc.zOrder = shape.ZOrderPosition;
                                cfc.ColumnLeft = shape.TopLeftCell.Column;
                                cfc.ColumnRight = shape.BottomRightCell.Column;
                                cfc.RowBottom = shape.BottomRightCell.Row;
                                cfc.RowTop = shape.TopLeftCell.Row;
                                cfc.ID = shape.ID.ToString();
                                cfc.zOrder = shape.ZOrderPosition;
                                // A chart with no visible chart-area fill has its white pixels
                                // made transparent, except for IE 6.
                                if (shape.Type == ShapeType.Chart && !shape.Chart.ChartArea.Format.Fill.Visible && !IsIe6())
                                {
                                    bMap.MakeTransparent(Color.White);
                                }
                                switch (shape.Type)
                                {

                                    // Line bitmaps are copied into a canvas one pixel smaller in
                                    // each direction, trimming the right and bottom edge. The
                                    // original bitmap is disposed and the size updated to match.
                                    case ShapeType.Line:
                                        Bitmap bMap2 = new Bitmap(bMap.Width - 1, bMap.Height - 1);
                                        using (Graphics grx = Graphics.FromImage(bMap2))
                                        {
                                            grx.DrawImage(bMap, 0, 0);
                                            grx.Flush();
                                        }
                                        bMap.Dispose();
                                        bMap = bMap2;
                                        cfc.Width = bMap.Width;
                                        cfc.Height = bMap.Height;
                                        break;
                                }

                                cfc.bmp = bMap;
                                cl.Add(cfc);
                            }

                            catch (Exception ex)
                            {

                            }

                        }
                    }
                }
            }
            if (ExcelSettings != null && !onlyDynamic)
            {
                for (int n = 0; n < ExcelSettings.ShapeSettings.Count; n++)
                {
                    ShapeSettings shapeSettings = ExcelSettings.ShapeSettings[n];
                    WebImage webImage = new WebImage();

                    if (!string.IsNullOrEmpty(shapeSettings.Range))
                    {
                        // With a placebo shape and no published sizing, position and size come
                        // from the placebo shape on the worksheet. Otherwise the stored point
                        // values are converted to pixels, with the same 1-pixel shift on top and
                        // left.
                        if (!string.IsNullOrEmpty(shapeSettings.PlaceboName) && !this.UsePublishedSize)
                        {
                            IShape placeboControl = Worksheet.Shapes[shapeSettings.PlaceboName];


                            Size anchor;
                            Point pos = this.GetShapePos(placeboControl, out anchor);
                            if (anchor.Width != -1)
                                webImage.Width = PointToPixelColumn(placeboControl.Width);
                            else
                                webImage.Width = PointToPixelColumn(placeboControl.Width);
                            webImage.Left = pos.X;



                            webImage.Height = this.PointToPixelRow(placeboControl.Height);
                            webImage.Top = pos.Y;
                        }
                        else
                        {
                            webImage.Top = PointToPixelRow(shapeSettings.Top) - 1;
                            webImage.Left = PointToPixelColumn(shapeSettings.Left) - 1;
                            webImage.Width = PointToPixelColumn(shapeSettings.Width);
                            webImage.Height = PointToPixelRow(shapeSettings.Height);
                        }
                        webImage.zOrder = shapeSettings.ZOrder;
                        webImage.ColumnLeft = shapeSettings.TopLeftCellColumn;
                        webImage.ColumnRight = shapeSettings.BottomRightCellColumn;
                        webImage.RowBottom = shapeSettings.BottomRightCellRow;
                        webImage.RowTop = shapeSettings.TopLeftCellRow;
                        webImage.Range = shapeSettings.Range;
                        // Stored-setting images carry a range and no bitmap; they are identified
                        // by the settings id.
                        webImage.Trans = 0;
                        webImage.ID = shapeSettings.Id.ToString();
                        cl.Add(webImage);
                    }
                }
            }

            return cl;
        }

        /// <summary>
        /// Renders every registered microchart and records its result on the cell info. When the
        /// browser accepts inline data, the PNG is stored as base64 in ImageString. Otherwise,
        /// depending on the "MCR" application value, the PNG is either saved under ImagePath or
        /// kept in _Bitmaps and served through Images.aspx. A failure on one cell marks only that
        /// cell unrendered, records the error and continues.
        /// </summary>
        public void GetMicroChartsBitmaps()
        {
            bool bmpToUri = true;
            string HttpHandler = "Images.aspx";
            // Files are written to disk only when the "MCR" application value starts with "F". Any
            // other value keeps the bitmaps in memory.
            if (!HttpContext.Current.Application["MCR"].ToString().StartsWith("F"))
            {
                bmpToUri = false;
            }
            // Setting the flag here means the rendering below runs on every call, whatever
            // recalculation has happened.
            this._microChartsDirty = true;
            if (this._microChartsDirty)
            {
                string mhtml = "MHTML" + Guid.NewGuid().ToString();

                // The in-memory map is emptied only on the URL path. Inline rendering neither uses
                // nor clears it.
                if (!CanRenderImageData())
                {
                    _Bitmaps.Clear();
                }

                for (int n = 0; n < this._microChartsCellInfos.Values.Count; n++)
                {
                    MicroChartsCellInfo cellInfo = this._microChartsCellInfos.Values[n];
                    Bitmap bmap = Book.FunctionRuntime.RenderImage(this.Name, cellInfo.Column, cellInfo.Row);
                    if (bmap != null)
                    {
                        string guid = Guid.NewGuid().ToString();
                        // Each render gets a fresh GUID-based PNG name, so names never collide
                        // across calls and keys added to _Bitmaps stay unique.
                        string fn = "X" + guid + ".png";
                        cellInfo.ImageUrl = fn;
                        cellInfo.IsRendered = true;
                        cellInfo.Size = new Size(bmap.Width, bmap.Height);
                        try
                        {
                            if (!CanRenderImageData())
                            {
                                if (!this.IsIe6())
                                    bmap.MakeTransparent(Color.White);
                                // On the file path the bitmap is disposed after saving. On the
                                // handler path it stays alive in _Bitmaps, and the URL carries
                                // book id, sheet index and file name so the handler can locate it.
                                if (bmpToUri)
                                {
                                    bmap.Save(this.ImagePath + fn, ImageFormat.Png);
                                    bmap.Dispose();
                                }
                                else
                                {
                                    string imgUrl = HttpHandler + "?d=" + Book.Id + "&s=" + this.Worksheet.Index + "&fn=" +
                                                    fn;
                                    this._Bitmaps.Add(fn, bmap);
                                    cellInfo.ImageUrl = imgUrl;
                                }
                            }
                            else
                            {
                                using (MemoryStream ms = new MemoryStream())
                                {
                                    // Inline images always get white made transparent, since
                                    // browsers on this path are never IE 6.
                                    bmap.MakeTransparent(Color.White);
                                    bmap.Save(ms, ImageFormat.Png);
                                    byte[] bmapBytes = ms.ToArray();
                                    bmap.Dispose();
                                    cellInfo.ImageString =
                                        System.Convert.ToBase64String(bmapBytes);
                                }
                            }
                            // Stores the updated info back at the same row and column, replacing
                            // the entry read above.
                            _microChartsCellInfos.AddOrReplace(cellInfo.Row, cellInfo.Column, cellInfo);
                        }
                        catch (Exception ex)
                        {
                            cellInfo.IsRendered = false;
                            cellInfo.ImageUrl = "";
                            Book.AddError(ex.Message);
                        }
                    }
                }
            }
            this._microChartsDirty = false;
        }
    }


    /// <summary>
    /// Per-cell microchart state: the function that draws it and where the rendered PNG ended up.
    /// That is either base64 data in ImageString or a file name or handler URL in ImageUrl,
    /// together with its pixel size and a rendered flag.
    /// </summary>
    public class MicroChartsCellInfo : ICssClass
    {
        private string _imageString;

        public string ImageString
        {
            get { return _imageString; }
            set { _imageString = value; }
        }

        /// <summary>
        /// Starts empty and is set back to empty when rendering fails, so an empty URL goes with
        /// IsRendered false.
        /// </summary>
        private string _imageUrl = "";
        private Size _size;
        private MicroChartsFunctionInfo _functionInfo;
        private int _row;
        private int _column;
        private string _cssClass;
        private bool _isRendered;
        private bool _isInPivotTable;

        public Size Size
        {
            get { return _size; }
            set { _size = value; }
        }

        internal MicroChartsFunctionInfo FunctionInfo
        {
            get { return _functionInfo; }
            set { _functionInfo = value; }
        }

        public string ImageUrl
        {
            get { return _imageUrl; }
            set { _imageUrl = value; }
        }

        public int Row
        {
            get { return _row; }
            set { _row = value; }
        }

        public int Column
        {
            get { return _column; }
            set { _column = value; }
        }

        public string CssClass
        {
            get { return _cssClass; }
            set { _cssClass = value; }
        }

        public bool IsRendered
        {
            get { return _isRendered; }
            set { _isRendered = value; }
        }

        public bool IsInPivotTable
        {
            get { return _isInPivotTable; }
            set { _isInPivotTable = value; }
        }

        public MicroChartsCellInfo()
        {
        }

        internal MicroChartsCellInfo(MicroChartsFunctionInfo functionInfo)
        {
            _functionInfo = functionInfo;
        }

        /// <summary>
        /// Creates an entry that already points at an existing image URL.
        /// </summary>
        internal MicroChartsCellInfo(MicroChartsFunctionInfo functionInfo, string imageUrl)
        {
            _functionInfo = functionInfo;
            _imageUrl = imageUrl;
        }
    }
}
