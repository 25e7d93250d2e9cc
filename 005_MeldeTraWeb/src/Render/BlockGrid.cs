/*
 * Lays a rectangular cell range of a Websheet out as rows of flows built from blocks, and turns
 * them into nested HTML divs. The constructor can only lower the range end, to the sheet's last
 * visible row and column. Calculate then stacks flows top-down until the render height or the
 * range runs out, and records the grid size. Render emits every flow in one container.
 * GetViewportFlowIndexes and GetViewportBlockIndexes use the scroll position and viewport size to
 * pick the flows and blocks that overlap the visible window, plus push sizes for the skipped
 * space.
 */
using System.Collections.Generic;
using System.Text;
using MeldeTra.Documents.Spreadsheet;
using MeldeTra.Web.Spreadsheet;
using System.Drawing;

namespace MeldeTra.Web.Render
{
    /// <summary>
    /// Holds the render information about the sheet
    /// </summary>
    public class BlockGrid
    {
        private string _imagePath;
        private bool _showGridLines;
        /// <summary>
        /// Starts empty. Reset assigns a new empty map instead of clearing this one, so a reference
        /// taken earlier through SheetMergeCellInfo keeps the old entries.
        /// </summary>
        private Dictionary<string, MergeCellInfo> _sheetMergeCellInfo = new Dictionary<string, MergeCellInfo>();
        private bool _isCalculated;

        /// <summary>
        /// Compared directly with Flow and Block sizes in the viewport methods; the scroll position
        /// is the top-left point of the visible window in that same measure.
        /// </summary>
        private Size _viewportSize;
        private Size _totalRenderSize;
        private Point _scrollPosition;

        private CellCoordinate _xLRangeFromCell;
        private CellCoordinate _xLRangeToCell;
        private CellCoordinate _xLFromCell;
        private CellCoordinate _xLToCell;
        private Size _size;
        /// <summary>
        /// Filled by Calculate in top-to-bottom order; a flow's position in this list is the index
        /// GetViewportFlowIndexes reports.
        /// </summary>
        private List<Flow> _flows;
        private Websheet _sheet;
        private System.Web.HttpUtility _server;
        

        public string ImagePath
        {
            get { return _imagePath; }
            set { _imagePath = value; }
        }

        public bool ShowGridLines
        {
            get { return _showGridLines; }
            set { _showGridLines = value; }
        }

        public Dictionary<string, MergeCellInfo> SheetMergeCellInfo
        {
            get { return _sheetMergeCellInfo; }
            set { _sheetMergeCellInfo = value; }
        }

        // Indicates whether the grid has gone through a render calculate to get the size
        public bool IsCalculated
        {
            get { return _isCalculated; }
            set { _isCalculated = value; }
        }

        public Size ViewportSize
        {
            get { return _viewportSize; }
            set { _viewportSize = value; }
        }

        public Size TotalRenderSize
        {
            get { return _totalRenderSize; }
            set { _totalRenderSize = value; }
        }

        public Point ScrollPosition
        {
            get { return _scrollPosition; }
            set { _scrollPosition = value; }
        }

        public Size Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public List<Flow> Flows
        {
            get { return _flows; }
            set { _flows = value; }
        }

        public Websheet Sheet
        {
            get { return _sheet; }
            set { _sheet = value; }
        }

        public System.Web.HttpUtility Server
        {
            get { return _server; }
            set { _server = value; }
        }

        /// <summary>
        /// Stores the arguments as given. Only the end cell may change, and only downward, when it
        /// lies past the sheet's last visible column or row; the start cell is not checked. Flows
        /// start as an empty list, so Render before Calculate outputs only the container.
        /// </summary>
        public BlockGrid(Websheet sheet, CellCoordinate xLRangeFromCell, CellCoordinate xLRangeToCell, Size totalRenderSize, Size viewportSize, Point scrollPosition)
        {
            _xLRangeFromCell = xLRangeFromCell;
            _xLRangeToCell = xLRangeToCell;
            _sheet = sheet;
            _scrollPosition = scrollPosition;
            _viewportSize = viewportSize;
            _totalRenderSize = totalRenderSize;

            
            // check the range fits in the sheet else modify it
            if (_sheet.LastVisibleColumn < _xLRangeToCell.Column)
                _xLRangeToCell.Column = _sheet.LastVisibleColumn;

            if (_sheet.LastVisibleRow < _xLRangeToCell.Row)
                _xLRangeToCell.Row = _sheet.LastVisibleRow;

            _flows = new List<Flow>();
        }


        public string RenderContentDiv()
        {
            StringBuilder render = new StringBuilder();
            // The container has a fixed 1000 by 500 pixel size and turns off text selection. The
            // opening tag is left unclosed so Render can append the flows and then the closing
            // div.
            render.Append("<div style='width: 1000px; -moz-user-select: none; cursor: default; height: 500px;'");
            render.Append("role='presentation' class='ewr-sheetcontainer ewr-grdblkcontainer' id='sheetContentDiv'>");

            // A hidden, zero-height push div placed ahead of every flow.
            render.Append("<div class='ewr-grdblkflowpush' style='visibility: hidden; height: 0px; display: none;'></div>");

            return render.ToString();
        }

        /// <summary>
        /// Resets the grid ready for a new render
        /// </summary>
        public void Reset()
        {
            // Only the merge-cell map is replaced; flows, sizes and IsCalculated are left as they
            // are.
            _sheetMergeCellInfo = new Dictionary<string, MergeCellInfo>();
        }

        /// <summary>
        /// Gets the Block and Flow indexes that need to be rendered for a viewport to render the visible part
        /// of the sheet
        /// </summary>
        public ViewportRenderInfo GetViewportFlowIndexes()
        {
            ViewportRenderInfo viewportRenderInfo = new ViewportRenderInfo();

            // flowIdent stays 0 until the first flow that reaches the scroll offset is found;
            // height is the top edge of flow i.
            int flowIdent = 0;
            int height = 0;

            for (int i = 0; i < _flows.Count; i++)
            {
                // The first flow whose bottom edge reaches ScrollPosition.Y becomes the first
                // visible one, and the space above it is replaced by a push div of the accumulated
                // height. Example with flow heights of 20, scroll Y 50 and viewport height 40:
                // flow 2 ends at 60 and is chosen with push 40. Flows 3 and 4 start at 60 and 80,
                // both within 90, and are added. Flow 5 starts at 100 and is not.
                if (height + _flows[i].Size.Height >= _scrollPosition.Y && flowIdent == 0)
                {
                    viewportRenderInfo.TopPushDivHeight = height;
                    viewportRenderInfo.FlowIndexes.Add(i);
                    // Block indexes and the left push width come from the first visible flow only.
                    viewportRenderInfo.BlockInfo = GetViewportBlockIndexes(_flows[i], out viewportRenderInfo.LeftPushDivWidth);
                    flowIdent++;
                }
                else if (height <= _scrollPosition.Y + _viewportSize.Height && flowIdent > 0)
                {
                    viewportRenderInfo.FlowIndexes.Add(i);
                }

                height += _flows[i].Size.Height;
            }

            return viewportRenderInfo;
        }

        public void MergeSheet()
        {
            // Works over the worksheet's whole used range, not the clamped render range.
            MergeCells mergeCells = new MergeCells(_sheet.Worksheet, _sheet, _sheet.Worksheet.UsedRange);
            mergeCells.MergeWorkSheet();
        }

        /// <summary>
        /// Gets the Block indexes that need to be rendered for a viewport to render the visible part
        /// of the sheet
        /// </summary>
        public List<int> GetViewportBlockIndexes(Flow flow, out int leftPushDivWidth)
        {
            // Uses the same scheme as GetViewportFlowIndexes, but horizontally. The first block
            // whose right edge reaches ScrollPosition.X sets leftPushDivWidth. Later blocks are
            // added while their left edge is within ScrollPosition.X plus the viewport width. If
            // no block reaches the offset, the push stays 0 and the list stays empty.
            int blockIdent = 0;
            int width = 0;
            leftPushDivWidth = 0;
            
            List<int> blockIndexes = new List<int>();

            for (int i = 0; i < flow.Blocks.Count; i++)
            {
                if (width + flow.Blocks[i].Size.Width >= _scrollPosition.X && blockIdent == 0)
                {
                    leftPushDivWidth = width;
                    blockIndexes.Add(i);
                    blockIdent++;
                }
                else if (width <= _scrollPosition.X + _viewportSize.Width && blockIdent > 0)
                {
                    blockIndexes.Add(i);
                }

                width += flow.Blocks[i].Size.Width;                
            }

            return blockIndexes;
        }
        
        /// <summary>
        /// Renders the entire grid.  Make sure to call calculate beforehand to count the width and height of the 
        /// grid. May be expensive with a complex formatted spreadsheet
        /// </summary>
        public string Render()
        {
            // Outputs every flow regardless of scroll position. Without a prior Calculate the list
            // is empty and only the container and push div are produced.
            StringBuilder render = new StringBuilder();
            render.Append(RenderContentDiv());

            for (int i = 0; i < _flows.Count; i++)
            {
                render.Append(_flows[i].Render());
            }

            // Closes the container opened by RenderContentDiv.
            render.Append("</div>");

            return render.ToString();
        }

        /// <summary>
        /// Performs a size calculation of the grid, creating the flows and blocks
        /// </summary>
        public void Calculate()
        {
            // need to create a sequence of flows and blocks
            int flowIndex = 0;
            int height = 0, width = 0;

            // Cloned so that advancing the row below does not move _xLRangeFromCell itself.
            CellCoordinate cell = _xLRangeFromCell.Clone();
           
            // Any earlier layout is discarded before rebuilding.
            _flows = new List<Flow>();

            // The height test runs before a flow is added, so the last flow may overshoot the
            // total render height.
            while (height < _totalRenderSize.Height && cell.Row <= _xLRangeToCell.Row)
            {

                // Each flow lays blocks out left to right from cell and takes its XLToCell from
                // its last non-empty block.
                Flow flow = new Flow(_sheet, flowIndex++, cell, _xLRangeFromCell, _xLRangeToCell, _totalRenderSize, _scrollPosition, this);
                flow.Calculate();

                _flows.Add(flow);

                height += flow.Size.Height;
                // The grid width ends up as the width of the last flow, not the widest one.
                width = flow.Size.Width;
                             
                // The next flow begins on the row after the last row the current flow covered.
                cell.Row = flow.XLToCell.Row + 1;
                
            }

            _size.Width = width;
            _size.Height = height;
            IsCalculated = true;
        }
    }
}
