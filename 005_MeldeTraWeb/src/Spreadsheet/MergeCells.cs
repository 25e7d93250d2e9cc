/*
 * Decides how content that overflows its column is spread over neighbouring empty columns when the
 * sheet is rendered. The result is recorded as MergeInfo on the Websheet's per-cell metadata.
 * MergeWorkSheet is the entry point: it clears earlier results if the sheet was already merged,
 * opens a display device context, and measures each eligible cell in pixels, using GDI for text or
 * the chart size for micro chart cells. It then walks left, right or both ways from the cell,
 * according to its alignment, adding empty neighbour columns until the content fits or a blocking
 * cell is met. Every covered cell points to the same MergeInfo, and the returned range is widened
 * when a span runs past its right edge.
 */
using System;
using System.Collections.Generic;
using SpreadsheetGear;
using System.Runtime.InteropServices;
using MeldeTra.Web;

namespace MeldeTra.Web.Spreadsheet
{
    class MergeCells
    {
        IWorksheet m_workSheet;
        Websheet m_webSheet;
        /// <summary>
        /// Range being processed; MergeWorkSheet may replace it with a wider range.
        /// </summary>
        IRange m_range;
        
        /// <summary>
        /// Limit for rightward walks; leftward walks stop at the first column of m_range instead.
        /// </summary>
        const int MaxColumns = 256;        
        
        /// <summary>
        /// GDI calls used to measure text in pixels on a display device context.
        /// </summary>
        [DllImport("gdi32.dll")]            
        static extern IntPtr CreateDC(string driverName, string deviceName, string output, IntPtr lpinitData);
        [DllImport("gdi32.dll")]            
        static extern bool DeleteDC(IntPtr dC);

        [DllImport("gdi32.dll")]            
        static extern IntPtr CreateFont(
            int size, 
            int a, 
            int b, 
            int c, 
            int d, 
            int e, 
            int f, 
            int g, 
            int charSet, int precision, int clipPrecision, int quality, int format, string name);

        [DllImport("gdi32.dll")]            
        static extern bool DeleteObject(IntPtr obj);    

        [DllImport("gdi32.dll")]
        static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("gdi32.dll")]
        static extern bool GetTextExtentPoint32(IntPtr hdc, string s, int len, out SIZE size);
        
        [StructLayout(LayoutKind.Sequential)]
        struct SIZE
        {
            public int cx, cy;
        }

        /// <summary>
        /// Multiplier applied to column widths and chart sizes; at 4/3, a value of 48 becomes 64.
        /// </summary>
        private float m_pointToPixelRatio = 1.3333334f;
        public float PointToPixelRatio { get { return m_pointToPixelRatio; } 
            set{m_pointToPixelRatio = value;}}
        public MergeCells(IWorksheet workSheet, Websheet webSheet, IRange range)
        {
            m_range= range;
            m_workSheet = workSheet;
            m_webSheet = webSheet;
        }

       
        #region internal methods
        /// <summary>
        /// Null when the cell has no metadata or no span assigned.
        /// </summary>
        internal MergeInfo GetMergeInfo(IRange cell)
        {
             CellMetadata cm; 
             if (m_webSheet.CellMetaData.Get (cell.Row, cell.Column,out cm))
             {
                 return cm.MergeInfo;
             }
             return null;
        }

        /// <summary>
        /// Walks from the span's leftmost column through Column + ColSpan inclusive, matching the
        /// cells MergeWorkSheet tagged. A span with Column 4 and ColSpan 3 clears columns 4 to 7 on
        /// its row.
        /// </summary>
        internal void RemoveMergeInfofromCells(MergeInfo mergeInfo)
        {
            // Remove merge info from affected cells
            CellMetadata cm; 
            for (int i = mergeInfo.Column ; i <= mergeInfo.Column + mergeInfo.ColSpan  ; i++)
            {
                if (m_webSheet.CellMetaData.Get (mergeInfo.Row, i,out cm))
                {
                    cm .MergeInfo = null;
                }
                
            }

        }


        #endregion

        /// <summary>
        /// Any cell of the range that carries a span clears that whole span, including cells of it
        /// outside the range.
        /// </summary>
        public void RemoveMerging()
        {
            CellMetadata cm; 
            bool cmPesent=false;           
            foreach (IRange cell in m_range)
            {
                cmPesent = m_webSheet.CellMetaData.Get(cell.Row, cell.Column, out cm);
                if (cmPesent && cm.MergeInfo != null)
                {
                    // remove merge info set to overlapping cells
                    RemoveMergeInfofromCells(cm.MergeInfo);
                }
            }
            
        }
        /// <summary>
        /// True when the Websheet has micro chart info stored for this coordinate.
        /// </summary>
        public bool IsMicroChartsCell(int row, int column)
        {
 	        MicroChartsCellInfo info;
            return m_webSheet.MicroChartsCellInfos.TryGetValue(new MeldeTra.Documents .Spreadsheet.CellCoordinate (row, column), out info) ;
            
        }
        /// <summary>
        /// Reads cell metadata, pivot tables and micro chart info, so those must be filled in
        /// before the call for such cells to be recognised. Returns the range to render, which may
        /// be wider than the one given to the constructor.
        /// </summary>
        public IRange MergeWorkSheet()
        {
            // An earlier run's spans are cleared first; a first run starts from an empty merge
            // range.
            if (m_webSheet.IsMerged)
            {
                RemoveMerging();
            }
            else 
            {
                m_webSheet.MergeRange = new MergeRange(0, 0, 0, 0);
            }
            float width , textWidth ;
            bool complete;
            int leftSize, rightSize,htmlLeftSize,htmlRightSize;
            CellMetadata cm;
            // One display DC serves every text measurement and is deleted after the loop.
            IntPtr hDC = CreateDC("DISPLAY", null, null, IntPtr.Zero);

            bool isCellMetaData, isMicroChartsCell, isPivotCell, canMerge;
            MicroChartsCellInfo microChartCellInfo;

            foreach (IRange cell in m_range)
            {
                isCellMetaData = m_webSheet.CellMetaData.Get(cell.Row, cell.Column, out cm);
                isMicroChartsCell = m_webSheet.MicroChartsCellInfos.TryGetValue(new MeldeTra.Documents.Spreadsheet.CellCoordinate(cell.Row, cell.Column), out microChartCellInfo);
                isPivotCell = false;
                // Cells tied to a cube field or lying in a pivot table are never spread.
                if ((isCellMetaData && cm.CubeField != null) || m_webSheet.GetPivotTable(cell.Row, cell.Column) != null)
                {
                    isPivotCell = true;
                }

                canMerge = true;
                // Rotated text is never spread across columns.
                if (cell.Orientation != 0)
                {
                    canMerge = false;
                }
                // Cells already merged in the workbook keep that merge and get no span here.
                if (!cell.MergeCells && !isPivotCell && canMerge)
                {
                    complete = true;
                    leftSize = rightSize = htmlLeftSize = htmlRightSize= 0;
		            textWidth = 0;
                    // Center across selection takes the adjacent empty cells with the same
                    // alignment, without measuring any text; cells with no text get no span.
                    if (cell.HorizontalAlignment == HAlign.CenterAcrossSelection )
                    {

                        if (!(string.IsNullOrEmpty(cell.Text)))
                        {
                            rightSize = MergeRightAcrossSelection(cell, out htmlRightSize);
                            leftSize = MergeLeftAcrossSelection(cell, out htmlLeftSize);
                        }

                    }
                    else if (isMicroChartsCell || CheckCellNeedsMerging(cell, m_webSheet))
                    {
                        // Micro chart cells are sized by their chart and other cells by the GDI
                        // width of their text. A micro chart cell without metadata is measured as
                        // text.
                        if (isCellMetaData)
                        {
                            if (isMicroChartsCell)
                            {
                                IFont f  = cell.Font;
                                textWidth = MeasureMicroChartWidth(microChartCellInfo.FunctionInfo, IFontToFont(f).Size) ;
                            }
                            else
                            {
                                textWidth = MeasureCellTextWidth(cell, hDC,null);
                            }
                        }
                        else 
                        {
                             textWidth = MeasureCellTextWidth(cell, hDC,null);
                        }
                        
                        if (textWidth>0) 
                            textWidth += 3; // 2 + 1 IMP charachters off by 1

                        width = GetColumnWidth(cell);
                        
                        // Content that already fits its own column leaves the cell alone.
                        if( width >= textWidth)
                            continue ; // Too wide to merge with nearby cells
                            
                        // Left and General grow rightwards and Right grows leftwards. Center gives
                        // each side half the content and half the cell's own width. Other
                        // alignments leave both sizes at 0 with complete true, so nothing is
                        // recorded.
                        switch(cell.HorizontalAlignment)
                        {
                            case HAlign.General :
                            case HAlign.Left :
                                complete = MergeRightRange(cell, textWidth, width ,out rightSize, out htmlRightSize);
                                break;

                            case HAlign.Right :
                                complete = MergeLeftRange(cell,textWidth, width ,out leftSize, out htmlLeftSize);
                                break ;                                                        
                       
                            case HAlign.Center  :
                            
                                // For example, 200 px of text in a 64 px column gives each side
                                // 100 px to cover, starting from 32 px.
                                bool rightComplete = MergeRightRange(cell,textWidth/2, width/2 ,out rightSize, out htmlRightSize);
                                bool leftComplete = MergeLeftRange(cell,textWidth/2,width/2,out leftSize, out htmlLeftSize);
                                complete =rightComplete && leftComplete ;
                                break;

                        }
   
                    }
                    
                    // A span is recorded when it reaches any neighbour or when a blocking cell
                    // stopped it short; in the latter case ColSpan can be 0 with MergeComplete
                    // false.
                    if (rightSize > 0 || leftSize > 0 || !complete)
                    {
                        MergeInfo mergeInfo = new MergeInfo();
                        mergeInfo.CellToWrite = cell;
                        // ColSpan counts sheet columns including hidden ones, while HtmlColSpan
                        // counts only visible ones. A span of 3 containing one hidden column has
                        // ColSpan 3 and HtmlColSpan 2.
                        mergeInfo.ColSpan = rightSize+ leftSize;
                        mergeInfo.RowSpan = 1;
                        mergeInfo.HtmlColSpan = htmlRightSize + htmlLeftSize;
                        mergeInfo.HtmlRowSpan = 1;
                        mergeInfo.Row = cell.Row;
                        // Leftmost covered column, so the span runs from cell.Column - leftSize to
                        // cell.Column + rightSize.
                        mergeInfo.Column = cell.Column-leftSize ;
                        mergeInfo.MergeComplete = complete;
                        for (int i = -leftSize; i <= rightSize ; i++)
                        {
                            if (m_webSheet.CellMetaData.Get(cell.Row, cell.Column+ i, out cm))
                            {
                                cm.MergeInfo = mergeInfo;
                            }
                            else
                            {
                                // Cells without metadata get an entry with an empty class name so
                                // the span can be attached to them.
                                cm = new CellMetadata("");
                                cm.MergeInfo = mergeInfo;
                                m_webSheet.CellMetaData[new MeldeTra.Documents.Spreadsheet.CellCoordinate(cell.Row, cell.Column + i)] = cm;
                            }
                        }
                        // When the span passes the range's right edge, the merge range and m_range
                        // are widened to its last column. For a range over columns 0-9 and a cell
                        // at column 8 with rightSize 3, ColSpan becomes 11 and m_range runs to
                        // column 11.
                        if (cell.Column + rightSize >= m_range.Column + m_range.ColumnCount)
                        {
                            m_webSheet.MergeRange = new MergeRange(m_range.Column, m_range.Row, cell.Column + rightSize - m_range.Column, m_range.RowCount - 1);
                            m_range = m_workSheet.Cells[m_range.Row, m_range.Column, m_range.Row + m_range.RowCount - 1, cell.Column + rightSize];
                        }
                    }
                }
            }

            if (hDC != IntPtr.Zero)
            {
                DeleteDC(hDC);
            }
            // Covers a merge range reaching further right than m_range, which can be one kept from
            // an earlier call, since it is reset only for sheets not yet merged.
            if (m_range.Column + m_range.ColumnCount < m_webSheet.MergeRange.Column + m_webSheet.MergeRange.ColSpan)
            {
                m_range = m_workSheet.Cells[m_range.Row, m_range.Column, m_range.Row + m_range.RowCount - 1, m_range.Column + m_webSheet.MergeRange.ColSpan];
            }
            // Marks the sheet so that the next call clears these spans before recomputing them.
            m_webSheet.IsMerged = true;
            return m_range;
        }

        /// <summary>
        /// Width of the cell's column as reported by the Websheet, scaled by PointToPixelRatio.
        /// </summary>
        private float GetColumnWidth(IRange cell)
        {
            double width = m_webSheet.ColumnWidth(cell);
            return (float)width * PointToPixelRatio;
        }

        private bool ColumnHidden(IRange cell)
        {
            // get Zero column instead cell.Column in case its true there is NO actual reference to second column
            // which was fabricated  internally only for we should  not be mislead
            return cell.Worksheet.Cells[0, cell.Column].Columns.Hidden ;
        }
		
		
		        
        /// <summary>
        /// Adds left neighbours' widths to the cell's own width until the total reaches
        /// cellTextWidth or the range's first column. It returns false when a neighbour blocks,
        /// with offset stepped back to the last usable column. Example: own width 64 and content
        /// 150 with free 64 px neighbours gives 128 after one step and 192 after two, so offset 2,
        /// HtmlMergeSize 2, true.
        /// </summary>
        private bool MergeLeftRange(IRange cell, float cellTextWidth, float cellWidth,out int offset, out int HtmlMergeSize)
        {
             // if the cell is not empty and  is not merged and has no change the merge size 
            float width;
            float textWidth = cellWidth;
            offset= 0;
            HtmlMergeSize = 0;
            while ( textWidth < cellTextWidth && cell.Column- offset > m_range.Column ) 
            {
                offset += 1;
                // Hidden columns report width 0: they count in offset but not in HtmlMergeSize,
                // and add no width.
                width = CheckNeighbourCellWidth(cell.Offset(0, -offset),m_webSheet );
                if (width>=0 )
                {
                    if (width>0) 
                    {
                        HtmlMergeSize += 1;
                        textWidth += width;
                    }
                }else
                {
                    offset -=1;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Mirror of MergeLeftRange towards the right, bounded by MaxColumns rather than the range,
        /// so it can extend beyond m_range.
        /// </summary>
        private bool MergeRightRange(IRange cell, float cellTextWidth, float cellWidth, out int offset, out int HtmlMergeSize)
        {
            float width ;
            float textWidth = cellWidth;
            offset = 0;
            HtmlMergeSize = 0;
            while (textWidth < cellTextWidth && cell.Column + offset < MaxColumns)
            {
                offset += 1;
                width = CheckNeighbourCellWidth(cell.Offset(0, offset),m_webSheet );
                if (width>=0 ) 
                {
                    if (width>0) 
                    {
                        HtmlMergeSize += 1;
                        textWidth += width;
                    }
                }else
                {
                    offset -=1;
                    return false;
                }
            }
            return true;
        }       


        /// <summary>
        /// Returns 0 for a hidden column and -1 for a neighbour that blocks the span (non-empty,
        /// merged, a micro chart or already in a span); otherwise returns its pixel width.
        /// </summary>
        private float CheckNeighbourCellWidth(IRange cell,Websheet ws)
        {
            if (ColumnHidden(cell))
            {
                return 0;
            }

            if (cell.ValueType != SpreadsheetGear.ValueType.Empty || cell.MergeCells || IsMicroChartsCell(cell.Row,cell.Column) || GetMergeInfo(cell) != null)
            {
                return -1;
            }
            else
            {
                return GetColumnWidth(cell);
            }
        }
        
        
        /// <summary>
        /// Has no width target: it takes every qualifying neighbour up to the range's first column
        /// and returns how many columns were taken.
        /// </summary>
        private int MergeLeftAcrossSelection(IRange cell, out int HtmlMergeSize)
        {
            int offset = 0;
            float width ;
            HtmlMergeSize = 0;
            while ( cell.Column- offset > m_range.Column ) 
            {
                offset += 1;
                width = CheckNeighbourAcrossSelection(cell.Offset(0, -offset),m_webSheet );                
                if (width>=0 ) 
                {
                    if (width>0) 
                    {
                        HtmlMergeSize += 1;
                    }
                }else
                {
                    offset -= 1;
                    break;
                }
            }
            return offset ; 

        }
        
        /// <summary>
        /// Right-hand counterpart, stopping at MaxColumns or at the first blocking neighbour.
        /// </summary>
        private int MergeRightAcrossSelection(IRange cell, out int HtmlMergeSize)
        {
            int offset = 0;
            float width ;
            HtmlMergeSize = 0;            
            while (cell.Column + offset < MaxColumns) 
            {
                offset += 1;
                width = CheckNeighbourAcrossSelection(cell.Offset(0, offset),m_webSheet );
                if ( width >= 0 ) 
                {
                    if (width>0)  
                    {
                        HtmlMergeSize += 1;
                    }
                }else
                {
                    offset -= 1;
                    break;
                }
            }

            return offset;
        }

        
        /// <summary>
        /// Like CheckNeighbourCellWidth, but a neighbour also has to be aligned center across
        /// selection, unrotated and outside any pivot table.
        /// </summary>
        private float  CheckNeighbourAcrossSelection(IRange cell,Websheet ws)
        {
            if (ColumnHidden(cell))
            {
                return 0 ;
            }

            if (cell.ValueType != SpreadsheetGear.ValueType.Empty || cell.HorizontalAlignment != HAlign.CenterAcrossSelection || cell.MergeCells || cell.Orientation != 0  || GetMergeInfo(cell) != null || ws.GetPivotTable(cell.Row, cell.Column) != null)
            {
                return -1;
            }
            else
            {
                return GetColumnWidth(cell);
            }
        }

        /// <summary>
        /// Candidates are visible text cells, neither merged nor already in a span, whose wrap
        /// setting is defined and turned off, so the text stays on one line.
        /// </summary>
        private bool CheckCellNeedsMerging(IRange cell,Websheet ws)
        {
            if (!ColumnHidden(cell) && cell.ValueType == SpreadsheetGear.ValueType.Text && !cell.MergeCells && cell.WrapTextDefined && !cell.WrapText && GetMergeInfo(cell) == null)
            {
                return true;
            }

            return false;
        }        
        

        /// <summary>
        /// Width in device pixels of the text drawn in the font; the HFONT is deleted in finally
        /// even if measuring throws. An empty string gives 0.
        /// </summary>
        public float MeasureTextWidth(string text, System.Drawing.Font font, IntPtr hDC)
        {
            SIZE size = new SIZE();
            IntPtr hfont = IntPtr.Zero;
            try
            {
                hfont = font.ToHfont();
                SelectObject(hDC, hfont);
                GetTextExtentPoint32(hDC, text, text.Length, out size);
            }
            finally
            {
                if (hfont != IntPtr.Zero) DeleteObject(hfont);
            }
            return size.cx;
        
        }

        private float MeasureMicroChartWidth(MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions.MicroChartsFunctionInfo functionInfo, float fontSize)
        {
            // Non-icon charts use their full width. An icon chart of width 30.7 gives (30 - 6) *
            // 4/3 = 32.
            if (functionInfo.FunctionType == MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions.MicroChartsFunctionType.Icon)
            {
                // 6 is for 2 px each side from tag htm and 2 px between cell border and lable text in iconChart tag
                return ((float)Math.Floor(functionInfo.Size.Width) - 6) * PointToPixelRatio;
            }
             
            return (float)functionInfo.Size.Width * PointToPixelRatio;
        }

        /// <summary>
        /// measure text width in cell
        /// </summary>
        private float MeasureCellTextWidth(IRange cell, IntPtr hDC, int[] CharRangeLengths)
        {
            // Non-text cells measure 0. With null CharRangeLengths there is at most one run,
            // covering the whole text. If that run's character count is 0, the cell text is
            // measured with the cell font; otherwise each run is measured with its own font and
            // the widths are added.
            float width = 0;
            if (cell.ValueType == SpreadsheetGear.ValueType.Text)
            {
                List<ICharacters> charRanges = GetCharacterRanges(cell, CharRangeLengths);
                if (charRanges.Count > 0)
                {
                    if (charRanges[0].Count == 0)
                    {
                        width += MeasureTextWidth(cell.Text, IFontToFont(cell.Font), hDC);
                    }
                    else
                    {
                        foreach (ICharacters charRange in charRanges)
                        {
                            width += MeasureTextWidth(charRange.Text, IFontToFont(charRange.Font), hDC);
                        }
                    }
                }
            }
            return width;
        }

        /// <summary>
        /// Construct character ranges
        /// </summary>
        private List<ICharacters> GetCharacterRanges(IRange range, int[] CharRangeLengths)
        {
            // With null lengths there is one run for the whole text, or none for empty text.
            // Otherwise runs are consecutive; non-positive lengths are skipped without advancing,
            // so [3, 0, 4] yields (0, 3) and (3, 4).
            List<ICharacters> charRanges = new List<ICharacters>();
            int rangeTextLength = range.Text.Length;

            // Get character ranges
            if (CharRangeLengths == null)
            {
                if (rangeTextLength > 0)
                {
                    charRanges.Add(range.GetCharacters(0, rangeTextLength));
                }
            }
            else
            {
                int start = 0;
                foreach (int charRangeLength in CharRangeLengths)
                {
                    if (charRangeLength > 0)
                    {
                        charRanges.Add(range.GetCharacters(start, charRangeLength));
                        start += charRangeLength;
                    }
                }
            }
            return charRanges;
        }
        /// <summary>
        /// Converts IFont to System.Drawing.Font
        /// </summary>
        private System.Drawing.Font IFontToFont(SpreadsheetGear.IFont iFont)
        {
            // Only name, size, bold and italic carry over to the GDI font; underline and strikeout
            // are not set.
            System.Drawing.FontStyle fontStyle =
            System.Drawing.FontStyle.Regular;
            if (iFont.Italic) fontStyle |= System.Drawing.FontStyle.Italic;
            if (iFont.Bold) fontStyle |= System.Drawing.FontStyle.Bold;
            return new System.Drawing.Font(iFont.Name, (float)iFont.Size, fontStyle);
        }
    }
    
}
