/*
 * Result of GetViewportFlowIndexes: visible flow and block indexes plus top and left push sizes.
 */
using System.Collections.Generic;

namespace MeldeTra.Web.Render
{
    public class ViewportRenderInfo
    {
        public int TopPushDivHeight;
        public int LeftPushDivWidth;
        public List<int> FlowIndexes = new List<int>();
        public List<int> BlockInfo = new List<int>();
    }
}
