/*
 * Builds the HTML table for one rectangular window of a worksheet, from a start cell up to a last
 * cell. Calculate must run first: it scans the visible columns and then the rows, skips zero-size
 * ones, and stops at the count from RenderSettings or at the last cell. It fills parallel lists of
 * widths, heights, names and zero-based sheet indexes. Render then uses those lists to write a
 * width-fixing header row and one tr per row with one td per cell, carrying text, CSS class, link
 * and cube attributes, and images for microcharts or rotated text. While rendering it reads and
 * writes state shared with the sheet and grid: CellMetaData, LinkFormulas, MicroChartsCellInfos,
 * _Bitmaps and the renderer's SheetMergeCellInfo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Drawing;
using SpreadsheetGear;
using OlapControls;
using System.Drawing.Drawing2D;
using BraneTia.Drawing;
using MeldeTra.Documents.Spreadsheet;
using MeldeTra.Web.Renderer;
using MeldeTra.Web.Spreadsheet;
using MeldeTra.Web.SpreadsheetFunctions;
using MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions;

namespace MeldeTra.Web.Render
{

    /// <summary>
    /// Block is a unit of render that replaces rendering portions of sheets
    /// where needed.
    /// Used for viewing a portion of a sheet and rendering as required, unlike
    /// Flow which is a block on which all content is contained in the viewing area
    /// </summary>
    public class Block : RenderBase
    {
        /// <summary>
        /// Owning grid; rendering reads ShowGridLines and ImagePath from it and records every merge
        /// area it meets in its shared SheetMergeCellInfo map.
        /// </summary>
        private BlockGrid _renderer;
        


        /// <summary>
        /// Flow number combined with Index to form the table id written by Render.
        /// </summary>
        public int _flowIndex;
        /// <summary>
        /// Set by CalculateRows to the number of rows actually gathered, which can be fewer than
        /// the RenderSettings row count when the last cell is reached first.
        /// </summary>
        public int RowCount;
        public int ColumnCount;
        public int _xStartPosition;
        /// <summary>
        /// The six lists below are parallel: entry k of the width, name and sheet-index lists
        /// describes the k-th rendered column (or row). They are null until Calculate runs and are
        /// rebuilt on every call.
        /// </summary>
        private List<int> _columnWidths;
        private List<string> _columnNames;
        private List<int> _xlColumnIndexes;
        private List<int> _rowHeights;
        private List<string> _rowNames;
        private List<int> _xlRowIndexes;

        /// <summary>
        /// Zero-based sheet column index for each rendered column in render order; hidden columns
        /// are left out, so neighbouring entries can jump, e.g. [3, 4, 6].
        /// </summary>
        public List<int> XlColumnIndexes
        {
            get { return _xlColumnIndexes; }
            set { _xlColumnIndexes = value; }
        }

        public List<int> ColumnWidths
        {
            get { return _columnWidths; }
            set { _columnWidths = value; }
        }

        public List<string> ColumnNames
        {
            get { return _columnNames; }
            set { _columnNames = value; }
        }

        /// <summary>
        /// Zero-based sheet row index for each rendered row; RenderCells and MergeCell use it to
        /// map grid positions back to sheet cells.
        /// </summary>
        public List<int> XlRowIndexes
        {
            get { return _xlRowIndexes; }
            set { _xlRowIndexes = value; }
        }

        public List<int> RowHeights
        {
            get { return _rowHeights; }
            set { _rowHeights = value; }
        }

        public List<string> RowNames
        {
            get { return _rowNames; }
            set { _rowNames = value; }
        }


        
        // prepare regulare expressions for manipulating sht render output
        // this characters toogle is used to prepare regex and also shift the render string
        // so first column is regex, second is a replacment string on the output url
        private string[][] _charactersToReplace = new string[1][]
        {
          new string[]{ " ", "&nbsp;" }
        };


        /// <summary>
        /// Only stores the window definition: the from cell is where scanning starts, the last cell
        /// bounds it, and nothing is measured until Calculate is called.
        /// </summary>
        public Block(Web.Spreadsheet.Websheet sheet,
                       int index,
                       int flowIndex,
                       int xStartPosition,
                       CellCoordinate xlFromCell,
                       CellCoordinate xlCellOffset,
                       CellCoordinate xlLastCell,
                       Size totalRenderSize,
                       Point scrollPosition,
                       BlockGrid renderer)
        {
            _xLFromCell = xlFromCell;
            _xlCellOffset = xlCellOffset;
            _sheet = sheet;
            _index = index;
            _xlLastCell = xlLastCell;
            _totalRenderSize = totalRenderSize;
            _scrollPosition = scrollPosition;
            _xStartPosition = xStartPosition;
            _flowIndex = flowIndex;
            _renderer = renderer;

            // The block starts hidden; visibility has to be switched on by the caller.
            Init();
        }

        /// <summary>
        /// Rows are measured only when at least one column was found, so a block with no visible
        /// columns keeps its row lists as they were (null on a new block), and IsCalculated is set
        /// in either case.
        /// </summary>
        public void Calculate()
        {
            if(CalculateColumns()) CalculateRows();
            IsCalculated = true;
        }

        /// <summary>
        /// Takes up to RenderSettings.Instance.Columns visible columns starting at the from cell
        /// and returns true if any were taken. Example: from column 2, setting 3, widths col2=64,
        /// col3=0, col4=80, col5=50 gives columns [2,4,5], widths [64,80,50], a block width of 194
        /// and a to-cell column of 5. Hidden columns do not use up one of the slots.
        /// </summary>
        public bool CalculateColumns()
        {
            int x = 0;

            _columnWidths = new List<int>();
            _columnNames = new List<string>();
            _xlColumnIndexes = new List<int>();
            bool areColumnsOnPage = false;
            int j = _xLFromCell.Column;

            int lastColumn = 0;

            int i;
            for (i = 0; i < RenderSettings.Instance.Columns; i++)
            {

                int width = _sheet.ColumnWidth(j);
                
                // Steps over zero or negative widths. The inner break stops the step at the
                // last-cell bound, and the check below then ends the outer loop, so no column past
                // the last cell is ever added.
                while (width <= 0)
                {
                    if (j > _xlLastCell.Column) break;
                    j++;
                    width = _sheet.ColumnWidth(j);
                }
                
                // Breaking here leaves i equal to the number of columns already added.
                if (j > _xlLastCell.Column)
                {
                    break;
                }
              
                x = x + width;
                _columnWidths.Add(width);
                _xlColumnIndexes.Add(j);
                // GetColumnName is called with a one-based index, so zero-based column 2 is passed
                // as 3.
                _columnNames.Add(_sheet.GetColumnName(( j + 1)));
                areColumnsOnPage = true;
                lastColumn = j;
                j++;
            }

            // i equals the number of columns added, whether the loop broke early or ran the full
            // setting count.
            ColumnCount = i;
            _size.Width = x;
            // lastColumn stays 0 when no column was added, so the to-cell column is then 0.
            _xLToCell.Column = lastColumn;
            return areColumnsOnPage;
        }

        /// <summary>
        /// Same scan as CalculateColumns, over rows with the RenderSettings row count. Row names
        /// are one-based numbers as text, so zero-based row 0 is named "1".
        /// </summary>
        public bool CalculateRows()
        {
            int y = 0;

            _rowHeights = new List<int>();
            _rowNames = new List<string>();
            _xlRowIndexes = new List<int>();
            bool areRowsOnPage = false;
            int j = _xLFromCell.Row;

            int lastRow = 0;

            int i;
            for (i = 0; i < RenderSettings.Instance.Rows; i++)
            {
                int height = _sheet.RowHeight(j);
                while (height <= 0)
                {

                    if (j > _xlLastCell.Row) break;
                    j++;
                    height = _sheet.RowHeight(j);
                }

                if (j > _xlLastCell.Row)
                {
                    break;
                }
                y = y + height;
                _rowHeights.Add(height);
                _xlRowIndexes.Add(j);
                _rowNames.Add((j + 1).ToString());
                areRowsOnPage = true;
                lastRow = j;
                j++;
            }

            RowCount = i;
            _size.Height = y;
            _xLToCell.Row = lastRow;
            return areRowsOnPage;
        }



        protected void Init()
        {
            _visible = false;
        }

        /// <summary>
        /// Wraps RenderCells output in a table whose id joins Index and the flow index, e.g. Index
        /// 2 in flow 1 gives sheetTable_2_1.
        /// </summary>
        public string Render()
        {
            StringBuilder htmlWriter = new StringBuilder();

            htmlWriter.Append(string.Format("<table id='sheetTable_{0}_{1}' cellspacing='0' cellpadding='0' class='ewr-sheettable'><tbody>", Index, _flowIndex));

            htmlWriter.Append(RenderCells());

            htmlWriter.Append("</tbody></table>");

            return htmlWriter.ToString();
        }

        // replace spaces with encoded char
        private string ReplaceCharacters(string value)
        {
            // Applies each search/replace pair of _charactersToReplace in order, the first element
            // being the text to find and the second its replacement.
            for (int c=0;c< _charactersToReplace.Length;c++) value=value.Replace( _charactersToReplace[c][0], _charactersToReplace[c][1]);
            return value;
        }

        private string EncodeString(string value)
        {
            // HTML encoding must come first: if spaces were turned into &nbsp; before encoding,
            // the ampersand would be escaped to &amp;nbsp; and show as text. Example: "a b<"
            // becomes "a&nbsp;b&lt;".
            value=System.Web.HttpUtility.HtmlEncode(value);
            value = ReplaceCharacters(value);
            return value;
        }

        /// <summary>
        /// Writes the header row and then, for each rendered row, a height-setting td followed by
        /// one td per rendered column. Inside a merge area only the first cell met in this block
        /// writes a td, whose colspan and rowspan cover the rest. Requires Calculate to have filled
        /// the lists, since it indexes them directly.
        /// </summary>
        public string RenderCells()
        {
            
            string overFlow = "";
            // First td of each row; its inner div gets the row height minus one so the row keeps
            // its height even when every other cell is empty.
            string rowPadding = "<td class='ewa-fc'><div style='height: {0}px; width:1px;' class='clp'>&nbsp;</div></td>";
            // we'll keep track of how many cells are merged
            StringBuilder result = new StringBuilder();
            // Keys are "row|column" of a merge area's top-left cell; MergeCell adds the key the
            // first time it meets an area in this call, and later cells of that area are then
            // skipped.
            Dictionary<string,int> MergedCells = new Dictionary<string,int>();

            result.Append(RenderPrefixRow());

            for (int i = 0; i < _rowHeights.Count; i++)
            {
                int Height = _rowHeights[i];
               
                // One pixel is taken off for the bottom border; a height of 0 is left at 0.
                if (Height > 0) Height--; 
                {
                    result.Append ("<tr>");
                    result.Append(string.Format(rowPadding,Height)); // first cell that pads out the row;
                    for (int j = 0; j < _columnWidths.Count; j++)
                    {
                        // Height is reset for every cell because microchart, rotated-text and
                        // merge handling below reduce or replace it.
                        Height= _rowHeights[i];

                        if (Height > 0) Height--;


                        // Sheet coordinates of the grid cell (i, j), used for every sheet lookup
                        // and for the ids written out.
                        int xlRow = _xlRowIndexes[i];
                        int xlCol = _xlColumnIndexes[j];

                        string cssClass = "";
                        string val = "";

                        // -1 for the border
                        int width= _columnWidths[j] - 1;

                        CellMetadata cm;
                        // When the sheet holds no metadata for the cell, cm stays null and every
                        // later use checks for that.
                        if (_sheet.CellMetaData.TryGetValue(new CellCoordinate(xlRow,xlCol),out cm))
                        {
                            cssClass = cm.CssClass;
                        }

                  
                        IRange srcCell = _sheet.Worksheet.Cells[xlRow, xlCol];
                        // Displayed cell text, HTML-encoded with spaces as &nbsp;; it may still be
                        // replaced by an image or by merge text below.
                        val = EncodeString(srcCell.Text);
                    
                        MergeCellInfo mergeCellInfo = new MergeCellInfo();
                        bool renderCell = true;

                        string pivotTable = string.Empty;

                        // pivotTable collects every extra td attribute, not only the pivot marker:
                        // link, data-cf and data-member are appended to it further down.
                        if (_sheet.GetPivotTable(xlRow, xlCol) != null)
                        {
                            // data-pt indicates a "Pivot Table". obvioulsy not used by excel spreadhseet, only the render engine
                            pivotTable = "data-pt='1' ";
                            
                        }

                        string additionalColumnStyle = "";

                        string hyperlinkText = "";

                        // links
                        Link link;
                        
                        // A link already stored for the cell takes precedence; the cell's
                        // hyperlinks are only turned into a link when none is stored, so this
                        // happens on the first render and later renders find the stored entry.
                        bool linkFormulaFound = _sheet.LinkFormulas.TryGetValue(new CellCoordinate(xlRow, xlCol),out link);

                        // ? get hyperlink
                        if(!linkFormulaFound && srcCell.Hyperlinks.Count>0)
                        {
                            // if no address its a local content thereofre an onclick
                            if (!string.IsNullOrEmpty(srcCell.Hyperlinks[0].SubAddress))
                            {
                                // A hyperlink with a sub address registers a link for it in the
                                // sheet's LinkFormulas.
                                link = new Link(srcCell.Hyperlinks[0].SubAddress, LinkType.DoubleClick, new string[] { }, new string[] { });
                                _sheet.LinkFormulas.Add(xlRow, xlCol, link);
                            }
                            // else add these as a link formaula but pull the url destinaton and override base on newwindow, etc
                            else if (!string.IsNullOrEmpty(srcCell.Hyperlinks[0].Address))
                            {
                                link = new Link(srcCell.Hyperlinks[0].Address, LinkType.DoubleClick, new string[] { }, new string[] { });
                                link = new Link(srcCell.Hyperlinks[0].SubAddress, LinkType.DoubleClick, new string[] { }, new string[] { });
                                
                                // Stored once for the cell, so the TryGetValue above finds it on
                                // every later render.
                                _sheet.LinkFormulas.Add(xlRow, xlCol, link);
                            }
                        }

                        // convert to hyperlink (on every render: the link is only added once)
                        if (srcCell.Hyperlinks.Count > 0 && string.IsNullOrEmpty(srcCell.Hyperlinks[0].SubAddress) && !string.IsNullOrEmpty(srcCell.Hyperlinks[0].Address))
                            hyperlinkText = srcCell.Hyperlinks[0].Address;

                        // HYPERLINK formulas are handled on every render because their target can
                        // change: the first argument is extracted and evaluated on the worksheet,
                        // and a string result becomes the link text. If the evaluation throws,
                        // hyperlinkText keeps its earlier value; a non-string result makes it
                        // null.
                        if (srcCell.HasFormula && srcCell.Formula.ToLower().StartsWith("=hyperlink("))
                        {
                            // if its a standard formula hyperlink formula we need to swap the RC values in to the xlargs and then process each time as it can t be updated
                            link = new Link("", LinkType.DoubleClick, new string[] { }, new string[] { });
                            try
                            {
                                // convert r1c1 to address
                                string r1c1 = _sheet.Book.GetArgument(srcCell.Formula, "hyperlink", 0);
                                hyperlinkText = _sheet.Worksheet.EvaluateValue(r1c1) as string;
                            }
                            catch { }

                            // The existing entry is removed first so that Add does not meet the
                            // link stored on an earlier render.
                            _sheet.LinkFormulas.Remove(new CellCoordinate(xlRow, xlCol));
                            _sheet.LinkFormulas.Add(xlRow, xlCol, link);
                        }



                        // process links
                        if (_sheet.LinkFormulas.TryGetValue(new CellCoordinate(xlRow, xlCol), out link))
                        {
                                // Any linked cell gets a link attribute of the form
                                // sheet|row|col|text|target sheet, with the text parts
                                // HTML-encoded, plus pointer and underline styling. Example: sheet
                                // Sales, zero-based row 4, column 2, no text, target Detail gives
                                // link='Sales|4|2||Detail|'. A failure here leaves the cell
                                // without the attribute.
                                try
                                {
                                    string toSheetName = "";
                                    // A link that cannot name its target sheet still renders, with
                                    // an empty last part.
                                    try { toSheetName = link.GetLinkToSheetname(); } catch { }
                                    
                                    pivotTable += string.Format(" link='{0}|{1}|{2}|{3}|{4}' ",
                                                                HttpUtility.HtmlEncode(_sheet.Worksheet.Name),
                                                                xlRow,
                                                                xlCol,
                                                                HttpUtility.HtmlEncode(hyperlinkText),
                                                                HttpUtility.HtmlEncode(toSheetName));
                                    // Appended to the td's inline style when the cell is written.
                                    additionalColumnStyle += " cursor:pointer;text-decoration:underline";
                                }
                                catch { }
                        }

                        bool isMicroChart = false;
                        // GetMicroChart returns an img tag when a chart image exists for the cell,
                        // or an empty string; a tag replaces the cell text.
                        string img = GetMicroChart(srcCell);
                        isMicroChart = !string.IsNullOrEmpty(img);
                        if(isMicroChart) val = img;


                        // Rotated text is drawn to a bitmap and shown as an image. It reuses the
                        // isMicroChart flag so the sizing, overflow and padding rules below treat
                        // it like a chart.
                        if (srcCell.Orientation != 0 && !isMicroChart)
                        {
                            img = GetVerticalTextImageTag(srcCell, width, Height);
                            if (!string.IsNullOrEmpty(img))
                            {
                                val = img;
                                isMicroChart = true;
                            }
                        }

                        // remove padding
                        if (isMicroChart)
                            Height--;

                        // Alignment class or padding for the inner div, computed from the single
                        // cell; a merge replaces it with the merge area's style.
                        DivStyle divClass = GetDivStyle(srcCell, isMicroChart);

                        // Records the cell's per-character font runs in its metadata, once per
                        // cell, so WriteFormattedCharacters can later write styled spans.
                        ProcessCharacters(srcCell,cm);

                        string colSpan = "";
                        string hideCells = "";
                        // Applies to cells merged in the spreadsheet and to cells whose metadata
                        // carries MergeInfo.
                        if (srcCell.MergeCells || (cm != null && cm.MergeInfo != null))
                        {
                            // True only for the first cell of a merge area met in this call; for
                            // every later cell renderCell becomes false and the cell writes no td.
                            renderCell = MergeCell(srcCell, xlRow, xlCol, i, j, MergedCells, ref mergeCellInfo,cm);
                            if (renderCell)
                            {
                                // Style, text and chart now come from the whole merge area and the
                                // cell chosen to hold its text.
                                divClass = GetDivStyle(srcCell.MergeArea, isMicroChart);
                                
                                val = EncodeString(mergeCellInfo.cellText);

                                img = GetMicroChart(srcCell.MergeArea);
                                isMicroChart = !string.IsNullOrEmpty(img);

                                // Spans count the grid cells of this block that the area covers,
                                // not its full size on the sheet.
                                colSpan = string.Format("colspan='{0}' rowspan='{1}';", mergeCellInfo.colSpan,mergeCellInfo.rowSpan);
                                // The td content is sized to the part of the merge visible in this
                                // block, as summed by MergeCell.
                                width = mergeCellInfo.cellMergeSize.Width;
                                Height = mergeCellInfo.cellMergeSize.Height;

                                if (srcCell.Orientation != 0 && !isMicroChart)
                                {
                                    img = GetVerticalTextImageTag(srcCell, width, Height);
                                    if (!string.IsNullOrEmpty(img))
                                    {
                                        val = img;
                                        isMicroChart = true;
                                    }
                                }

                                if(isMicroChart) val = img;
                                
                                if (isMicroChart) Height--; // remove padding

                                cssClass = mergeCellInfo.cssClass;
                               

                                // Holds the content written into the td in place of the plain
                                // value when the merge crosses a block edge.
                                StringBuilder mergeCell = new StringBuilder();

                                // if its to be merged with another block open a div so that the flow the aligned properly
                                if (mergeCellInfo.mergeNextFlow || mergeCellInfo.mergeNextBlock)
                                {
                                    // An outer div clips to the visible part while an inner table
                                    // is sized to the whole merge area and shifted back by how far
                                    // the area starts before this block, so the text lands where
                                    // it would in the full area. Example: xOffset 60 gives
                                    // left:-60px; yOffset 20 gives top:-21px.
                                    string styleDisplacementLatest = "";
                                    // some time in excel some merge cells start before the block this need to be pulled into position via a negative position
                                    if (mergeCellInfo.yOffset > 0)
                                        styleDisplacementLatest = styleDisplacementLatest + string.Format("top:{0}px;", (-1 * mergeCellInfo.yOffset -1 ));
                                    
                                    if (mergeCellInfo.xOffset > 0)
                                        styleDisplacementLatest = styleDisplacementLatest + string.Format("left:{0}px;", (-1 * mergeCellInfo.xOffset));


                                    if (!string.IsNullOrEmpty(styleDisplacementLatest))
                                        styleDisplacementLatest = string.Format(" style='{0}'", styleDisplacementLatest);

                                    // apply style for "align" cells within a large merged cells (see c24)
                                    cssClass = mergeCellInfo.cssClass;
                              
                                    // width and height of block
                                    mergeCell.Append(string.Format("<div style='width: {0}px; height: {1}px;' class='clp'>", width, Height));

                                    // When isRenderedInOtherBlock is set, only the empty clipping
                                    // div is written.
                                    if (!mergeCellInfo.isRenderedInOtherBlock)
                                    {
                                        // table/td set for merged area
                                        mergeCell.Append(string.Format("<table class = 'af txt' {0} >", styleDisplacementLatest));
                                        mergeCell.Append("<tbody>");
                                        mergeCell.Append("<tr>");

                                        //  this table will actually contain the text a give along with true colspand/rowspan size
                                        mergeCell.Append(string.Format("<td {4} style='width: {0}px; height: {1}px; {3}' class='{2}'>",
                                                                        mergeCellInfo.totalMergeSize.Width, mergeCellInfo.totalMergeSize.Height,cssClass,additionalColumnStyle,pivotTable));

                                        // overFlow is declared before the row loop and is not
                                        // cleared between cells, so once set it stays set for the
                                        // rest of this call.
                                        if (isMicroChart)
                                            overFlow = "overflow:hidden;";

                                        // When a padding style exists (indent or chart) it is used
                                        // in place of the alignment class on the inner div.
                                        if (!string.IsNullOrEmpty(divClass.PaddingStyle))
                                        {
                                            mergeCell.Append(string.Format("<div style='width: {0}px; max-height: {1}px; {2} {3}' >",
                                                                                width, Height, divClass.PaddingStyle, overFlow));
                                        }
                                        else
                                        {
                                            mergeCell.Append(string.Format("<div style='width: {0}px; max-height: {1}px; {3}' class='{2}'>",
                                                                                mergeCellInfo.totalMergeSize.Width, Height, divClass.CssClass, overFlow));
                                        }

                                        mergeCell.Append(val);

                                        mergeCell.Append("</div>");

                                        mergeCell.Append("</td>");

                                        mergeCell.Append("</tr>");
                                        mergeCell.Append("</tbody>");
                                        mergeCell.Append("</table>");
                                    }

                                    // close down the block div
                                    mergeCell.Append("</div>");
                                    // The whole clipped markup is stored and written below in
                                    // place of the cell value.
                                    hideCells = mergeCell.ToString();
                                }
                            }
                        }

                        // below have a test for every cell, the test matrix appears to maintain its thickness to the right of the scroll position.. 
                        // as if column size out down the right most columns
                        width = width - 2;
                        // Text width drops by 7px per indent level, the same step GetDivStyle uses
                        // for padding. Example: a 64px column at indent level 2 gives 64 - 1 - 2 -
                        // 14 = 47px.
                        width = width - srcCell.IndentLevel*7;

                        // Cells covered by an earlier merge cell in this block write nothing; that
                        // cell's colspan and rowspan take their place.
                        if (renderCell)
                        {
                            string border = "";

                            // Grid lines are drawn as the right and bottom borders of each td.
                            if(_renderer.ShowGridLines)
                                border = "border-right: 1px solid rgb(218, 220, 221); border-bottom: 1px solid rgb(218, 220, 221);";

                            // Conditional formatting styles are added after the grid-line borders
                            // in the same inline style.
                            if (srcCell.FormatConditions.Count > 0)
                            {
                                StringBuilder style = new StringBuilder();
                                CSSFunctions.WriteConditionFormat(style, srcCell);
                                border += style.ToString();
                            }

                            // A chart in a cell with general alignment is aligned left.
                            if (isMicroChart && srcCell.HorizontalAlignment == HAlign.General) border += "text-align:left;";

                            border += additionalColumnStyle;


                            // we take the celle we want to write to and rewrite our render coordinates back to 1 based a1 for webui
                            string cellId = xlRow + "|" + xlCol;
                            // data-a1 is the one-based A1 address built from the column name and
                            // row + 1, e.g. zero-based row 4 in column "C" gives C5, while data-rc
                            // keeps the zero-based row|column pair.
                            string col = _columnNames[j];
                            int row = xlRow + 1;
                            string dataA1 = col + row;

                            // if control write data-cf with filterd cude function a MDX reference
                            // the _cellMetaData.cube field is used as a flag to show a filter is required
                            // MDX is not append by itself but must be appended to any pivot table is rendered so we just tell the render to draw a cell with cube reference
                            string gotoCube = string.Empty;
                            string filterCell = string.Empty;
                            // The smaller of cell height and width caps the filter icon so it fits
                            // the cell.
                            int cellDimension = Math.Min(Height, width);
                            // For a cube-bound cell, data-cf carries the encoded field id and
                            // data-member the current page name. Combo fields also get a filter
                            // icon in the bottom-right corner whose id is the field id.
                            // Pivot-table fields change data-pt from 1 to 2, which only has an
                            // effect when the cell already had data-pt='1'.
                            if (cm != null && cm.CubeField != null)
                            {
                                gotoCube = HttpUtility.HtmlEncode(cm.CubeField.Id);
                                if (cm.CubeField.ControlType == CubeFieldControlType.Combo)
                                {
                                    filterCell = string.Format("<img id='{1}'  style='position:absolute;bottom:0;right:0px;max-width:{0}px;max-height:{0}px;' src='..\\Images\\filter.png' />", cellDimension, gotoCube);
                                }

                                if (cm.CubeField.ControlType == CubeFieldControlType.PivotTable)
                                    pivotTable = pivotTable.Replace("data-pt='1'", "data-pt='2'");

                                pivotTable = pivotTable + " data-cf='" + gotoCube + "' ";
                                pivotTable = pivotTable + "data-member='" + HttpUtility.HtmlEncode(cm.CubeField.CurrentPageName) + "' ";
                            }
                            
                            // RC is grid Row Col Blocks are 0 indexed in grid
                            result.Append(string.Format("<td id='{1}' {5} class='{0}' {2} style='vertical-align:bottom; font-size-adjust: none;{3}' data-rc='{1}' data-a1='{4}'  >",
                                                           cssClass,cellId,colSpan,border,dataA1,pivotTable));
             
                            // Merge content, when present, replaces the ordinary value and filter
                            // icon.
                            if (!string.IsNullOrEmpty(hideCells))
                                result.Append(hideCells);
                            else if (!string.IsNullOrEmpty(val) || !string.IsNullOrEmpty(filterCell))
                            {

                                if (isMicroChart)
                                    overFlow = "overflow:hidden;";

                                // Same choice as for merge content: padding style when present,
                                // otherwise the alignment class.
                                if (!string.IsNullOrEmpty(divClass.PaddingStyle))
                                {
                                    // relative 
                                    result.Append(string.Format("<div style='position:relative;width: {0}px; max-height: {1}px; {2} {3} ' >",
                                                                        width, Height, divClass.PaddingStyle, overFlow));
                                }
                                else
                                {
                                    result.Append(string.Format("<div style='position:relative;width: {0}px; max-height: {1}px; {3}' class='{2}'>",
                                                                        width, Height, divClass.CssClass, overFlow));
                                }
                                
                                // make sure we don't show undefined
                                if (String.IsNullOrEmpty(val))
                                    val = "&nbsp";
                                
                                // Stored font runs are written as styled spans from the cell's own
                                // characters, so the already encoded val is not used then; images
                                // always take the else branch.
                                if (cm != null && cm.FormatedCharacters != null && !isMicroChart)
                                {
                                    result.Append(this.WriteFormattedCharacters(srcCell, cm.FormatedCharacters));
                                }
                                else
                                {
                                    result.Append(val);
                                }

                                // The icon sits inside the position:relative div, so its absolute
                                // bottom/right position is taken from that div.
                                if(!string.IsNullOrEmpty(filterCell))
                                {
                                    result.Append(filterCell);
                                }

                                result.Append("</div>");
                            }

                            result.Append("</td>");
                        }
                    }
                    result.Append("</tr>");
                }
            }

             

            return result.ToString();
       }

        /// <summary>
        /// Process characters to find any fonts which need custom formatting
        /// </summary>
        /// <param name="cell"></param>
        internal void ProcessCharacters(IRange cell,CellMetadata cm)
        {

            // Splits the cell text into runs, each grown one character at a time while the font of
            // the growing range stays fully defined, and stores the run lengths in the cell's
            // metadata. It only scans when the cell font itself is not fully defined. Example:
            // text "abc" with every range defined gives the single run [3].
            List<int> customFonts = new List<int>();

            // Runs already stored are reused, so the scan happens at most once per cell.
            if (cm != null && cm.FormatedCharacters != null)
                return;

            // A fully defined cell font means one style for the whole text, so no runs are
            // recorded.
            if (!IsFontDefined(cell.Font))
            {
                int endCharRange = 0;
                for (int i = 0; i < cell.Text.Length; i = endCharRange)
                {
                    int numCharsInRange = 1;
                    ICharacters iCharacters;
                    endCharRange = i;

                    do
                    {
                        iCharacters = cell.GetCharacters(endCharRange, numCharsInRange);

                        if (!IsFontDefined(iCharacters.Font))
                        {
                            --numCharsInRange;
                            break;
                        }
                        ++numCharsInRange;

                    } while (endCharRange + numCharsInRange < cell.Text.Length);

                    endCharRange = endCharRange + numCharsInRange;
                    customFonts.Add(numCharsInRange);
                }

                // When the cell has no metadata yet, a new entry is created and added to the sheet
                // under the cell's coordinates to hold the runs.
                if (cm != null)
                {
                    cm.FormatedCharacters = customFonts.ToArray();
                }
                else
                {
                    cm = new CellMetadata("");
                    _sheet.CellMetaData.Add(new CellCoordinate(cell.Row, cell.Column), cm);
                    cm.FormatedCharacters = customFonts.ToArray();
                }
            }
        }

        /// <summary>
        /// Check if a font is defined.
        /// </summary>
        /// <param name="font"></param>
        /// <returns></returns>
        protected bool IsFontDefined(IFont font)
        {
            // Only color, bold, italic and name are checked; size, underline and the other flags
            // do not affect the result.
            if (!font.ColorDefined || !font.BoldDefined || !font.ItalicDefined || !font.NameDefined)
                return false;
            return true;
        }

        /// <summary>
        /// Write formatted text chunks
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="CharRanges"></param>
        /// <returns></returns>
        internal string WriteFormattedCharacters(IRange cell,int[] CharRanges)
        {

            // startRange moves forward by each run length after each pass, so runs [3, 2] read
            // characters 0–2 and then 3–4. Each run becomes a span whose style and text are both
            // HTML-encoded.
            int startRange = 0;

            StringBuilder builder = new StringBuilder();

            int charRange;
            for (int i = 0; i < CharRanges.Length; i++,startRange+=charRange)
            {
                charRange = CharRanges[i];
                ICharacters iCharacters = cell.GetCharacters(startRange, charRange);
                 
                builder.Append("<span style=\"");
                builder.Append(HttpUtility.HtmlEncode(WriteFontStyleAttributes(iCharacters.Font,false)));
                builder.Append("\">");
                builder.Append(HttpUtility.HtmlEncode(iCharacters.Text));
                builder.Append("</span>");
            }
            
            return builder.ToString();
        }


        /// <summary>
        /// Builds inline CSS from a font, writing explicit normal, black or none values for
        /// properties that are undefined. With FromConditionalFormat true, family, size and
        /// sub/superscript are left out and only weight, color, style and decoration are written.
        /// </summary>
        internal string WriteFontStyleAttributes(IFont font,bool FromConditionalFormat)
        {
            StringBuilder style = new StringBuilder();
            
            if (font.BoldDefined && font.Bold)
                style.Append("font-weight:bold;");
            else
                style.Append("font-weight:normal;");

            if (font.ColorDefined)
            {
                string color = System.Drawing.ColorTranslator.ToHtml(font.Color);
                // ColorTranslator.ToHtml returns a name such as "Red" for named colors; rebuilding
                // the color from its RGB parts gives an unnamed color, so the output is the hex
                // form, e.g. #FF0000.
                if (color[0] != '#')
                {
                    SpreadsheetGear.Drawing.Color c2 = font.Color;
                    color = System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.FromArgb((int)c2.R, font.Color.G, font.Color.B));
                }

                style.Append("color:" + color + ";");
            }
            else
            {
                style.Append("color:#000000;");
            }


            if (font.ItalicDefined && font.Italic)
                style.Append("font-style:italic;");
            else
                style.Append("font-style:normal;");

            if (!FromConditionalFormat)
            {
                if (font.NameDefined)
                    style.Append("font-family:" + font.Name + ";");

                if (font.SizeDefined)
                    style.Append("font-size:" + font.Size + "pt;");

                if (font.SubscriptDefined && font.Subscript)
                    style.Append("vertical-align:sub;");
                else if (font.SuperscriptDefined && font.Superscript)
                    style.Append("vertical-align:super;");

            }

            // Underline wins over strikethrough; only single and single-accounting underlines
            // count, and other underline styles fall through to the strikethrough check.
            if (font.UnderlineDefined && (font.Underline == UnderlineStyle.Single || font.Underline == UnderlineStyle.SingleAccounting))
                style.Append("text-decoration:underline;");
            else if (font.StrikethroughDefined && font.Strikethrough)
                style.Append("text-decoration:line-through;");
            else
                style.Append("text-decoration:none;");

            return style.ToString();
        }

        /// <summary>
        /// Returned by GetDivStyle. When PaddingStyle is non-empty the renderer uses it as the div
        /// style and ignores CssClass.
        /// </summary>
        private class DivStyle
        {
            public string CssClass;
            public string PaddingStyle;

            public DivStyle(string cssClass,string paddingStyle)
            {
                CssClass = cssClass;
                PaddingStyle = paddingStyle;
            }
        }


        /// <summary>
        /// Defaults to right alignment; left for non-numeric general cells, explicit left, or
        /// general-aligned charts; center for centered cells. Wrapping removes every 'n' from the
        /// class, so "cv-nwl" becomes "cv-wl". Indented left or right cells get 7px per level plus
        /// 2 of padding and no class; level 3 gives padding-left:23px.
        /// </summary>
        private DivStyle GetDivStyle(IRange cell, bool isMicroChart)
        {
            int indentLevel = 7;

			string Class = "cv-nwr";
            string PaddingStyle= string.Empty;
            string Padding = string.Empty;
            Padding = "right";
            
			// && binds tighter than ||, so this reads as (non-number and General) or Left or
			// (chart and General).
			if (cell.ValueType != SpreadsheetGear.ValueType.Number && cell.HorizontalAlignment == HAlign.General ||
				 (cell.HorizontalAlignment == HAlign.Left ||(isMicroChart && cell.HorizontalAlignment == HAlign.General)))
			{
				Class = "cv-nwl";
                Padding = "left";
			}

			if(cell.HorizontalAlignment==HAlign.Center )
			{
				Class="cv-nwc";
                // Padding only applies to Left or Right alignment below, so the side set here for
                // centered cells is not used by the indent rule.
                Padding = "right";
			}

            // design is not in place to allow for wrapped cells
            if (cell.WrapText==true)
            {
                Class =Class.Replace("n","");
            }
            
            if (cell.IndentLevel > 0)
            {
                if (cell.HorizontalAlignment == HAlign.Left || cell.HorizontalAlignment == HAlign.Right)
                {
                    // The padding side is left when the left-alignment branch matched and right
                    // otherwise, matching the side the text is aligned to.
                    PaddingStyle = string.Format("padding-{0}:{1}px;",Padding, ((indentLevel * cell.IndentLevel) + 2));
                    Class = string.Empty;
                }
            }

            // Charts get 1px of bottom padding plus 2px on the side they are aligned to, added
            // after any indent padding.
            if(isMicroChart)
            {
                PaddingStyle += ";padding-bottom:1px;";

                if(cell.HorizontalAlignment==HAlign.Left || cell.HorizontalAlignment==HAlign.General)
                {
                    PaddingStyle += ";padding-left:2px;";
                }
                
                if(cell.HorizontalAlignment==HAlign.Right)
                {
                    PaddingStyle += ";padding-right:2px;";
                }

            }

            return new DivStyle(Class, PaddingStyle);
        }
        
        /// <summary>
        /// RenderMergedCell
        /// </summary>
        /// <param name="xlRow"></param>
        /// <param name="xlCol"></param>
        /// <param name="i"></param>
        /// <param name="j"></param>
        internal bool MergeCell(IRange cell, int xlRow, int xlCol, int row, int column, Dictionary<string,int> mc, ref MergeCellInfo mergeCellInfo,CellMetadata cellMetaData)
		{



			// Finds the merge area for the cell and fills mergeCellInfo with spans, visible and
			// total sizes, offsets and edge flags. Returns true the first time an area is met
			// (tracked in mc) and false for its later cells or for unmerged cells. The area comes
			// from the spreadsheet merge, or from metadata MergeInfo when the sheet itself has no
			// merge.
			IRange mergeArea=cell.MergeArea;
			IRange cellToWriteTo=cell.MergeArea[0,0];

            if (cellMetaData!=null && !cell.MergeCells && cellMetaData.MergeInfo != null)
            {
				// Area built from the metadata's start row and column and its spans; the text cell
				// is taken from the metadata too.
				mergeArea = _sheet.Worksheet.Cells[cellMetaData.MergeInfo.Row,cellMetaData.MergeInfo.Column, cellMetaData.MergeInfo.Row + cellMetaData.MergeInfo.RowSpan-1, cellMetaData.MergeInfo.Column + cellMetaData.MergeInfo.ColSpan];
                cellToWriteTo = cellMetaData.MergeInfo.CellToWrite;
			}

			// Top-left "row|column" key, shared by mc and the renderer's SheetMergeCellInfo.
			string coordinates = mergeArea.Row.ToString() + "|" + mergeArea.Column.ToString();

			if(cell.MergeCells || (cellMetaData!=null && cellMetaData.MergeInfo!=null))
			{
				if(!mc.ContainsKey(coordinates))
				{
				
				
					int xOffset = 0;
					int yOffset = 0;
					// lower and upper are the pixel corners of this block: upper adds the last
					// column's width and the last row's height to their positions. Example: first
					// column at 100px, last at 260px with width 60 gives lower.X 100 and upper.X
					// 320.
					Point lower = new Point(_sheet.GetColumnPosition(_xlColumnIndexes[0]),_sheet.GetRowPosition(_xlRowIndexes[0]));
					Point upper = new Point(_sheet.GetColumnPosition(_xlColumnIndexes[_xlColumnIndexes.Count - 1]) + _columnWidths[_columnWidths.Count - 1],_sheet.GetRowPosition(_xlRowIndexes[_xlRowIndexes.Count - 1]) + _rowHeights[_rowHeights.Count - 1]);
					Point cellCoord  = new Point(_sheet.GetColumnPosition(xlCol), _sheet.GetRowPosition(xlRow));
					Point mergeStart = new Point(_sheet.GetColumnPosition(mergeArea.Column), _sheet.GetRowPosition(mergeArea.Row));
					// mergeEnd is the position of the first column and row after the area, which
					// is its right and bottom edge in pixels.
					Point mergeEnd = new Point(_sheet.GetColumnPosition(mergeArea.Column + mergeArea.ColumnCount), _sheet.GetRowPosition(mergeArea.Row + mergeArea.RowCount));
				
					// An area ending past the right edge needs the next block across to finish it;
					// one ending past the bottom edge needs the next flow.
					if(mergeEnd.X > upper.X)
					{
                        mergeCellInfo.mergeNextBlock = true;
                        // lets set a flag that we have to start another block to render the whole merged cell
                    }

					if(mergeEnd.Y > upper.Y)
					{
                        mergeCellInfo.mergeNextFlow = true;
                        // lets set a flag that we have to start another flow block to render the whole merged cell
                    }

                    // this is when block boundary sits mid way through a merged area
                    if(mergeStart.X < lower.X)
					{
                        // For an area that starts left of this block, xOffset is how far the
                        // current cell lies right of the area's start, e.g. area at 40px and cell
                        // at 100px gives 60.
                        mergeCellInfo.mergeNextBlock = true;
                        xOffset = cellCoord.X - mergeStart.X;
					}
 
					if(mergeStart.Y < lower.Y)
					{
                        // Same vertically; RenderCells later turns yOffset into top:-(yOffset +
                        // 1)px.
                        mergeCellInfo.mergeNextFlow = true;
                        yOffset = cellCoord.Y - mergeStart.Y;
					}

                    // prepare cell styling
                    CellMetadata cm;
                    // The class comes from the metadata of the text cell, not from the cell being
                    // rendered.
                    if (_sheet.CellMetaData.TryGetValue(new CellCoordinate(cellToWriteTo.Row,cellToWriteTo.Column),out cm))
                    {
                        mergeCellInfo.cssClass = cm.CssClass;
                    }


					mergeCellInfo.cellText = cellToWriteTo.Text;
						
					// we don't have n exact render here as sheetgear has a position specified by
					// group of cell drawn via GDI (mistake)
					// in the event we need to actually know the size (for a td with colspan rowpsan) we need to know how much of each row we cover	

					// need to determine the cells that we will actually render
					for(int k= column;k<_xlColumnIndexes.Count;k++)
					{
						// Adds the widths of this block's columns from the current one until a
						// sheet column reaches the area's end. Example: area on columns 3–4, block
						// columns [3,4,5] with widths 64, 64, 80, starting at grid column 0, gives
						// colspan 2 and width 128, then 127 after the border pixel.
						if(_xlColumnIndexes[k] >= (mergeArea.Column + mergeArea.ColumnCount)) break;
						mergeCellInfo.cellMergeSize.Width+=  _columnWidths[k] ;
						mergeCellInfo.colSpan++;
					}

					// -1 so that it fits in the border
					mergeCellInfo.cellMergeSize.Width-=1;

					mergeCellInfo.xOffset=xOffset;
					mergeCellInfo.yOffset=yOffset;

					// Same over rows for rowspan and the visible height, stopping at the first
					// block row outside the area.
					for(int k=row;k<_xlRowIndexes.Count;k++)
					{
						if(_xlRowIndexes[k] >= (mergeArea.Row  + mergeArea.RowCount)) break;
						mergeCellInfo.cellMergeSize.Height+= _rowHeights[k] ;
						mergeCellInfo.rowSpan++;
					}

					// -1 so that it fits in the border
					mergeCellInfo.cellMergeSize.Height-=1;
						


					// this is the size required for the rendered area, the render assigns the blank <td> to the render array after the rendered side
					// so even if we hit two cells on the right side we have to check the column width of the unrendered cells

					for(int k= mergeArea.Column ;k<(mergeArea.Column + mergeArea.ColumnCount);k++)
					{
						mergeCellInfo.totalMergeSize.Width+= _sheet.ColumnWidth(k) ;
					}

					// this is assisted by a table coded in the td that puts the text string into its proper place
					mergeCellInfo.totalMergeSize.Width = _sheet.GetColumnsWidth(mergeArea.Column,(mergeArea.Column + mergeArea.ColumnCount-1));

					// Full area height from sheet row heights, including rows outside this block;
					// with the full width it sizes the inner table that places the text across
					// block edges.
					for(int k=mergeArea.Row ;k<(mergeArea.Row  + mergeArea.RowCount);k++)
					{
						mergeCellInfo.totalMergeSize.Height+= _sheet.RowHeight(k);
					}

					// for some reason windows seems to drop 1 pixel
					// in target cell from each thin row of pixels otherwise we get one pixel too much
					mergeCellInfo.totalMergeSize.Width-=1;
					
					// Records the area once in the grid-wide map, shared by all blocks; the value
					// is left null.
					if(!_renderer.SheetMergeCellInfo.ContainsKey(coordinates)) _renderer.SheetMergeCellInfo.Add(coordinates,null);
					
					// Marking the area here makes every later cell of it in this call return
					// false.
					mc.Add(coordinates,0);
					return true;
					
						
				}
			}

			return false;
		}

        /// <summary>
        /// A corner cell plus one cell per rendered column, each td and inner div set to that
        /// column's full width, which fixes the table's column widths. Example: widths [64, 80]
        /// give cells of 64px and 80px.
        /// </summary>
        internal string RenderPrefixRow()
        {

            string rowPadding = "<td style='width:{0}px;' class='ewa-fr'><div style='width:{0}px;' class='clp'>&nbsp;</div></td>";
           
            StringBuilder result = new StringBuilder();
            result.Append("<tr>");

            // first cell that pads out the row;
            result.Append("<td class='ewa-fc ewa-fr'><div class='clp'>&nbsp;</div></td>");

            for (int j = 0; j < _columnWidths.Count; j++)
            {
                result.Append(string.Format(rowPadding, _columnWidths[j].ToString()));
            }

            result.Append("</tr>");

            return result.ToString();
        }
        #region base64Image
         
         /// <summary>
         /// returns a base64 image string to be embedded within an img src tag
         /// </summary>
         /// <param name="bmp"></param>
         /// <returns></returns>
         protected string GetImageBase64String(Bitmap bmp)
         {
             // Turns white pixels of the passed bitmap transparent, which changes the caller's
             // bitmap, then returns its PNG bytes as base64 for a data: URL.
             using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
             {
                 bmp.MakeTransparent(Color.White);
                 bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

                 byte[] byteImage = ms.ToArray();

                 var SigBase64 = Convert.ToBase64String(byteImage);

                 return SigBase64;
             }
         } 


        /// <summary>
        /// Tests the browser version to decide whether an image can be sent
        /// as base64 encoded data. data: urls are not supported in IE6 and 7.
        /// </summary>
        /// <returns></returns>
        private bool CanRenderImageData()
        {

            // Allows data: images for IE above version 7, IE 7 only when its capabilities contain
            // "Trident/", Firefox 3 and later, and any browser whose name contains "safari" at
            // version 3 or later; all others get false.
            int major = HttpContext.Current.Request.Browser.MajorVersion;
            string strBrowser = HttpContext.Current.Request.Browser.Browser.ToLower();

            if (strBrowser == "ie")
            {
                if (major > 7) return true;
                
                if (major == 7 && HttpContext.Current.Request.Browser.Capabilities[""].ToString().Contains("Trident/")) return true;
            }

            if (major >= 3 && strBrowser == "firefox") return true;

            if (major >= 3 && strBrowser.Contains("safari")) return true;

            return false;
        }

        #endregion

        public bool CanDrawTransparentImage()
        {
            // Returns false unconditionally, so RenderVerticalText always paints a background.
            return false;
 
        }

        /// <summary>
        /// Builds a GDI+ font with the cell's name, size, bold and italic; the caller disposes it.
        /// </summary>
        private Font IFontToFont(IFont iFont)
        {
            FontStyle fs = FontStyle.Regular;
            if (iFont.Italic) fs = fs | FontStyle.Italic;
            if (iFont.Bold) fs = fs | FontStyle.Bold;

            return new Font(iFont.Name, (float)iFont.Size, fs);
        }

        /// <summary>
        /// Draws the cell text vertically into a bitmap of the given height. The width is capped at
        /// the measured height of "X" minus one, at least 1: an X height of 15 gives 14, so a 60px
        /// cell yields a 14px-wide bitmap.
        /// </summary>
        public Bitmap RenderVerticalText(IRange cell, int width, int height)
        {
            StringFormat sf = new StringFormat();
            sf.FormatFlags = StringFormatFlags.DirectionVertical;
            int startX = -3 ;
            int startY = 0;
            int fixX;

            // Scratch bitmap used only to measure text, disposed before the real one is made.
            Bitmap tBmp = new Bitmap(1000, 1000);
            Graphics tGfx = Graphics.FromImage(tBmp);

            Font font = IFontToFont(cell.Font);

            SizeF xwidth = tGfx.MeasureString("X", font);

            fixX = (int)Math.Max(1, xwidth.Height + startX + 2);
            SizeF stringSize = tGfx.MeasureString(cell.Text, font);
            tGfx.Dispose();
            tBmp.Dispose();

            width = Math.Min(width, fixX);
            
            Bitmap bmp = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(bmp);

            // Transparent interiors become white, others are filled with the cell's interior
            // color.
            if (!CanDrawTransparentImage())
            {
                if (cell.Interior.Color == Color.Transparent)
                    g.Clear(Color.White);
                else
                    g.Clear(cell.Interior.Color);
            }

            if (cell.VerticalAlignment == VAlign.Bottom) startY = 0;

            // With vertical text, stringSize.Width is the text's length down the bitmap. Example:
            // height 100 and length 40 give startY 30.
            if (cell.VerticalAlignment == VAlign.Center && height > stringSize.Width)
            {
                startY = (height / 2) - (int)(stringSize.Width / 2);
            }

            if (cell.VerticalAlignment == VAlign.Top && height > stringSize.Width)
            {
                startY = height - (int)stringSize.Width;
            }

            // Translating to the far corner before rotating 180 degrees keeps the flipped text
            // inside the bitmap.
            if (cell.Orientation > 0)
            {
                g.TranslateTransform(width, height);
                g.RotateTransform(180);
            }

            using (SolidBrush brush = new SolidBrush(cell.Font.Color))
            {
                g.DrawString(cell.Text, font, brush, startX, startY, sf);
            }

            g.Dispose();
            font.Dispose();
            sf.Dispose();
            return bmp;
        }

        /// <summary>
        /// Returns an img tag for rotated text, or an empty string when the area is too small or
        /// the cell has no text. The size is reduced by 2 and 1 px before drawing, and the tag uses
        /// the bitmap's actual size. A data: URL is used when supported; otherwise a PNG is saved
        /// under the grid's ImagePath and referenced through ..\Tmp\, with no explicit size for
        /// Firefox.
        /// </summary>
        public string GetVerticalTextImageTag(IRange cell, int width,int height)
        {
            string result = "";
            // throw away nulls or empty  
            if (height <= 2 || width <= 1 || string.IsNullOrEmpty(cell.Text)) return string.Empty;
            width = width-2;
            height = height - 1;
            
            // IE insists on padding out divs with tags and leaves microvisible amounts of space
            // FFX allows us to size the image to its nearest pixel dimensions
            bool isFirefox = (HttpContext.Current.Request.Browser.Browser.ToLower() == "firefox");


            Bitmap bmp = RenderVerticalText(cell, width, height);
            if (bmp == null)
                return "";


            width = bmp.Width;
            height = bmp.Height;

            if (CanRenderImageData())
            {
                string baseImageString = GetImageBase64String(bmp);

                result = string.Format("<img style='width:{1}px;height:{2}px;' src='data:image/png;base64,{3}'/>", "", width, height, baseImageString);

            }
            else
            {
                // A new GUID as the file name gives each saved image its own file.
                string fileName = Guid.NewGuid().ToString();
                string imageLocationAndName = _renderer.ImagePath + fileName + ".png";

                bmp.Save(imageLocationAndName, System.Drawing.Imaging.ImageFormat.Png);

                if (isFirefox)
                {
                    result = string.Format("<img src='..\\Tmp\\{0}'/>",fileName + ".png");
                }
                else
                {
                    result = string.Format("<img style='width:{1}px;height:{2}px;' src='..\\Tmp\\{0}'/>", fileName + ".png", width, height);
                }

                
           
            }
            bmp.Dispose();
            return result;
        }
 
        /// <summary>
        /// Creates a chart image for a pivot-table cell when the pivot's FormattedRenderers has an
        /// entry for the cell's address, and stores it in MicroChartsCellInfos under the cell's
        /// coordinates. A cell outside a pivot table, with no renderer, or whose renderer matches
        /// none of the checked types gets no entry.
        /// </summary>
        public void GetVisualTableMicroChart(IRange cell)
        {
            bool saveImages = true;
            // When the application's MCR value does not start with "F", images are kept in memory
            // and served through Images.aspx instead of being written to disk.
            if (!HttpContext.Current.Application["MCR"].ToString().StartsWith("F")) saveImages = false;

            PivotTableControlSettings pivotTable = _sheet.GetPivotTable(cell.Row, cell.Column);

            if (pivotTable == null)
                return;

            // This address string is the key looked up in FormattedRenderers.
            string address = cell.GetAddress(true, true, ReferenceStyle.A1, true, null);

            // if we are rendering the pivot table this is a good spot to understand what is going on
            if (pivotTable.FormattedRenderers != null && pivotTable.FormattedRenderers.ContainsKey(address))
            {
                                // allow for every type from above
                BraneTia.SparkFormattedRenderer renderer = pivotTable.FormattedRenderers[address];


                if (renderer == null)
                {
                    return;
                }

                Bitmap bmp = null;

                // The type checks are separate ifs rather than else-ifs, so a renderer matching
                // several types ends with the bitmap from the last match.
                if(renderer is BraneTia.SparkLineRenderer)
                {
                    BraneTia.SparkLineRenderer lineRenderer = (BraneTia.SparkLineRenderer)renderer;
                    LineChart chart = new LineChart(lineRenderer, null);
                    bmp = Imager.CreateAutoSizeBitmap(chart, (float)cell.Font.Size);
                }

                if (renderer is BraneTia.SparkBarRenderer)
                {
                    bmp = BraneTia.Drawing.ChartImager.GetBitmap((BraneTia.SparkBarRenderer)renderer, (float)cell.Font.Size,null);
                }

                if (renderer is BraneTia.BulletGraphRenderer)
                {
                    bmp = BraneTia.Drawing.ChartImager.GetBitmap((BraneTia.BulletGraphRenderer)renderer, (float)cell.Font.Size,null);
                }

                // The axis renderer's Color is overwritten with its DataLabelColor before drawing,
                // and that change stays on the stored renderer.
                if (renderer is BraneTia.SparkAxisRenderer)
                {
                    ((BraneTia.SparkAxisRenderer)renderer).Color = ((BraneTia.SparkAxisRenderer)renderer).DataLabelColor;
                    bmp = BraneTia.Drawing.ChartImager.GetBitmap((BraneTia.SparkAxisRenderer)renderer, (float)cell.Font.Size, null);
                
                }

                if (renderer is BraneTia.SparkColumnsRenderer)
                {
                    bmp = BraneTia.Drawing.ChartImager.GetBitmap((BraneTia.SparkColumnsRenderer)renderer, (float)cell.Font.Size, null);
                
                }

                if (renderer is BraneTia.SparkPieRenderer)
                {
                    bmp = BraneTia.Drawing.ChartImager.GetBitmap((BraneTia.SparkPieRenderer)renderer, (float)cell.Font.Size, null);
                }

                if (renderer is BraneTia.SparkWinLoseRenderer)
                {
                    bmp = BraneTia.Drawing.ChartImager.GetBitmap((BraneTia.SparkWinLoseRenderer)renderer, (float)cell.Font.Size, null);
                }

                if (renderer is BraneTia.SparkIconRenderer)
                {
                    bmp = BraneTia.Drawing.ChartImager.GetBitmap((BraneTia.SparkIconRenderer)renderer, (float)cell.Font.Size, null);
                }

                MicroChartsCellInfo mci = null;

                // An existing entry is reused so its other fields are kept; otherwise a new one is
                // made for the cell.
                _sheet.MicroChartsCellInfos.TryGetValue(new CellCoordinate(cell.Row, cell.Column), out mci);

                if (mci == null)
                {
                    mci = new MicroChartsCellInfo();
                    mci.Column = cell.Column;
                    mci.Row = cell.Row;
                }

                if (bmp != null)
                {
                    string imageName = System.Guid.NewGuid().ToString();
                    // Names are "X" plus a GUID, so they never start with "Image"; GetMicroChart
                    // relies on that to tell file names from Images.aspx URLs.
                    string fileName = "X" + imageName + ".png";
                    mci.ImageUrl = fileName;

                    mci.IsRendered = true;
                    mci.IsInPivotTable = true;

                    mci.Size = new Size(bmp.Width, bmp.Height);


                    try
                    {
                        // Without data: URL support the PNG is either saved to the sheet's
                        // ImagePath or held in memory for the image page, and IE6 skips the
                        // transparency step. With support the base64 string is stored and ImageUrl
                        // keeps the file name.
                        if (!CanRenderImageData())
                        {
                            if(!_sheet.IsIe6()) bmp.MakeTransparent(Color.White);

                             if(saveImages)
                             {
                                 bmp.Save(_sheet.ImagePath + fileName, System.Drawing.Imaging.ImageFormat.Png);
                             } else
                             {
                                 // or serve the image through the image page
                                 string url = "Images.aspx?d=" + _sheet.Book.Id + "&s=" + _sheet.Worksheet.Index + "&fn=" + fileName;
                                 // The bitmap stays referenced from _Bitmaps under the file name,
                                 // and the URL replaces the file name as ImageUrl.
                                 _sheet._Bitmaps[fileName] = bmp;
                                 mci.ImageUrl = url;
                             }
                          
                        }
                        else
                        {

                            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                            {
                                bmp.MakeTransparent(Color.White);
                                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

                                byte[] byteImage = ms.ToArray();

                                mci.ImageString = Convert.ToBase64String(byteImage);
                            }

                        }
                        // Any failure while saving or encoding is swallowed before this line runs,
                        // so the entry is then not stored.
                        _sheet.MicroChartsCellInfos.AddOrReplace(mci.Row, mci.Column, mci);
                    }
                    catch { }
                }

            }

        }

        /// <summary>
        /// Returns an img tag for the cell's chart or an empty string. Pivot-table entries from
        /// earlier renders are removed first and rebuilt by GetVisualTableMicroChart, so they
        /// follow the current data; other entries are used as they are.
        /// </summary>
        public string GetMicroChart(IRange cell)
        {
            string result = "";

            MicroChartsCellInfo mci;
            if (_sheet.MicroChartsCellInfos.TryGetValue(new CellCoordinate(cell.Row, cell.Column), out mci))
            {
                // draw one off pivor table ; microchart
                if (mci.IsInPivotTable)
                {
                    _sheet.MicroChartsCellInfos.Remove(new CellCoordinate(cell.Row, cell.Column));
                }
            }


            // we used to do this differently but since we are not rendering images into that range anymore
            // we must check to see if the microchart exists if not create it here
           GetVisualTableMicroChart(cell);

           bool isFirefox = (HttpContext.Current.Request.Browser.Browser.ToLower() == "firefox");

            if (_sheet.MicroChartsCellInfos.TryGetValue(new CellCoordinate(cell.Row, cell.Column), out mci))
            {
                // A stored base64 string wins and becomes a data: URL with the stored size.
                // Otherwise an ImageUrl starting with "Image" (the Images.aspx form) is used
                // directly and any other name is a file under ..\Tmp\; Firefox gets no explicit
                // size.
                if (!string.IsNullOrEmpty(mci.ImageString))
                {
                    result = string.Format("<img style='width:{1}px;height:{2}px;' src='data:image/png;base64,{3}'/>", mci.ImageUrl, mci.Size.Width, mci.Size.Height, mci.ImageString);
                }
                else
                {
					if (isFirefox )
					{
						if (!mci.ImageUrl.StartsWith("Image"))
						{
							result = string.Format("<img src='..\\Tmp\\{0}'/>",mci.ImageUrl);	
						}
						else
						{
							result = string.Format("<img src='{0}'/>",mci.ImageUrl);	
						}
					}
					else 
					{
						 if (!mci.ImageUrl.StartsWith("Image"))
						 {
							 result = string.Format("<img style='width:{1}px;height:{2}px;' src='..\\Tmp\\{0}'/>",mci.ImageUrl,mci.Size.Width,mci.Size.Height);	
						 }
						 else
						 {
							 result = string.Format("<img style='width:{1}px;height:{2}px;' src='{0}'/>",mci.ImageUrl,mci.Size.Width,mci.Size.Height);	
						 }
					}
                }
            }

            return result;
        }
    }
}
