using System;
using System.Collections.Generic;
using System.Text;
using MeldeTra.Documents.Spreadsheet;
using System.Drawing;
using MeldeTra.Web.Spreadsheet;

namespace MeldeTra.Web.Render
{
    public class Flow : RenderBase
    {
        private BlockGrid _renderer;
        private List<Block> _blocks;
        private int _leftPush;
        private int _flowWidth;

        public int LeftPush
        {
            get { return _leftPush; }
            set { _leftPush = value; }
        }

        public int FlowWidth
        {
            get { return _flowWidth; }
            set { _flowWidth = value; }
        }
              

        public List<Block> Blocks
        {
            get { return _blocks; }
            set { _blocks = value; }
        }


        public Flow(Websheet sheet, int index, CellCoordinate xlFromCell, CellCoordinate xlCellOffset, CellCoordinate xlLastCell, 
            Size totalRenderSize, Point scrollPosition, BlockGrid renderer)
        {
            _xLFromCell = xlFromCell;
            _xlCellOffset = xlCellOffset;
            _sheet = sheet;
            _index = index;
            _xlLastCell = xlLastCell;
            _totalRenderSize = totalRenderSize;
            _scrollPosition = scrollPosition;
            _renderer = renderer;
            _flowWidth = 5000;

            Init();
        }

        /// <summary>
        /// Renders the flow including the blocks
        /// </summary>
        /// <param name="fromBlock">if -1 it just renders the push div - range -1 to count of blocks</param>
        /// <param name="toBlock">index of the last block to render</param>
        public string Render(int fromBlock, int toBlock)
        {
            StringBuilder render = new StringBuilder();
            render.Append("<div class='ewr-grdblkflowclip'>");
            render.Append(String.Format("<div class='ewr-grdblkpush' style='width: {0}px;'></div>", _leftPush));

            if (fromBlock != -1)
            {
                for (int i = fromBlock; i <= toBlock; i++)
                {
                    render.Append(_blocks[i].Render());
                }
            }

            render.Append("</div>");

            return render.ToString();
        }

        /// <summary>
        /// Renders the entire flow
        /// </summary>
        public string Render()
        {
            return Render(0, _blocks.Count - 1);
        }

        /// <summary>
        /// Initialises the values
        /// </summary>
        protected void Init()
        {
            _visible = false;
            _blocks = new List<Block>();
        }

        /// <summary>
        /// Performs a size calculation of the flow and all it's children
        /// </summary>
        public void Calculate()
        {

            int width = 0, height = 0;

            int blockIndex = 0;

            CellCoordinate xCell = this._xLFromCell;
            while (width < _totalRenderSize.Width)
            {
                Block block = new Block(_sheet, blockIndex, this.Index, width, xCell, this._xlCellOffset, this._xlLastCell, this._totalRenderSize, _scrollPosition, _renderer);
                blockIndex++;
                block.Calculate();

                Size blocksize = block.Size;
                // only add the block if the block isn't empty
                if (blocksize.Width > 0)
                {
                    width += block.Size.Width;
                    height = block.Size.Height;
                    _blocks.Add(block);
                }

                //  if the end condition holds then we are reached the total sheet render size
                if (xCell.Column >= this._xlLastCell.Column) break;

                // if the xl cell is set such that the end of the block is at the final range column then 
                // we are done
                if (block.XLToCell.Column >= this._xlLastCell.Column) break;

                xCell.Column = block.XLToCell.Column + 1;
            }

            if (_blocks.Count > 0)
                this.XLToCell = _blocks[_blocks.Count -1].XLToCell.Clone();

            _size.Width = width;
            _size.Height = height;
            IsCalculated = true;
        }
    }
}
