/*
 * Mutable record of one output cell's merge state: spans, sizes, text, CSS class, offsets and
 * flags. It has fields only and no behaviour of its own.
 */
using SpreadsheetGear;

namespace MeldeTra.Web.Render
{
    public class MergeCellInfo
    {
        public System.Drawing.Size cellMergeSize = new System.Drawing.Size();
        public System.Drawing.Size totalMergeSize = new System.Drawing.Size();

        public IRange outputCell;

        public int colSpan = 0;
        public int rowSpan = 0;

        public string cellText;

        /// <summary>
        /// Starts empty rather than null, so it can be appended without a null check.
        /// </summary>
        public string cssClass = "";

        public bool mergeNextBlock;
        public bool mergeNextFlow;

        public bool isRenderedInOtherBlock;

        public int xOffset;
        public int yOffset;
    }
}
