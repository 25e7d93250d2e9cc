/*
 * Picks reference font metrics for a requested font size from a fixed table of eleven rows in
 * ascending font size. GetRefFontSize rebuilds the table on every call and returns the first row
 * whose font size is at least the request. Requests above the largest row get that largest row.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace BraneTia.Drawing
{
    class ChartSize
    {
        public class RefFontSize
        {
            public float _fontSize;
            public int _widthInPoints;
            public int _offsetInPoints;
            public int _heightIPoints;
            public RefFontSize(float fontSize, int widthInPoints, int offsetInPoints, int heightInPoints)
            {
                this._fontSize = fontSize;
                this._widthInPoints = widthInPoints;
                this._heightIPoints = heightInPoints;
                this._offsetInPoints = offsetInPoints;
            }
        }
        public static RefFontSize GetRefFontSize(float FontSize)
        {
            List<RefFontSize> lstfs = new List<RefFontSize>();
            lstfs.Add(new RefFontSize( 8f, 3, 2, 0));
            lstfs.Add(new RefFontSize( 9f, 3, 2, 0));
            lstfs.Add(new RefFontSize(10f, 3, 3, 0));
            lstfs.Add(new RefFontSize(11f, 4, 3, 0));
            lstfs.Add(new RefFontSize(12f, 4, 3, 0));
            lstfs.Add(new RefFontSize(14f, 5, 5, 0));
            lstfs.Add(new RefFontSize(16f, 5, 5, 0));
            lstfs.Add(new RefFontSize(18f, 6, 5, 0));
            lstfs.Add(new RefFontSize(20f, 6, 7, 0));
            lstfs.Add(new RefFontSize(24f, 7, 7, 0));
            lstfs.Add(new RefFontSize(26f, 8, 8, 0));
            foreach (RefFontSize rfs in lstfs)
            {
                // The first row that is large enough wins because the rows are ascending: a
                // request of 13 skips 12 and returns the 14 row (5, 5, 0), and a request of 8 or
                // less returns the 8 row.
                if (rfs._fontSize >= FontSize) return rfs;
            }
            // This is reached only when the request is larger than every row, so 30 gets the 26
            // row.
            return lstfs[lstfs.Count - 1];
        }
    }
}
