/*
 * Rectangular range from one row and column to another, both ends included, with an optional sheet
 * index and sheet name.
 */
namespace MeldeTra.Documents.Spreadsheet
{
    using System;

    public class RangeCoorinate
    {
        private int _fromRow;
        public int FromRow
        {
            get { return _fromRow; }
            set { _fromRow = value; }
        }

        private int _fromCol;
        public int FromCol
        {
            get { return _fromCol; }
            set { _fromCol = value; }
        }

        private int _toRow;
        public int ToRow
        {
            get { return _toRow; }
            set { _toRow = value; }
        }

        private int _toCol;
        public int ToCol
        {
            get { return _toCol; }
            set { _toCol = value; }
        }
        
        /// <summary>
        /// Both counts include both ends, so columns 2 to 5 give 4.
        /// </summary>
        public int ColCount
        {
            get { return ToCol - FromCol + 1; }
        }
        
        public int RowCount
        {
            get { return ToRow - FromRow + 1; }

        }


        private int _sheetIndex = 0;
        public int SheetIndex
        {
            get { return _sheetIndex; }
            set { _sheetIndex = value; }
        }

        private string _sheetName = "";

        public string SheetName
        {
            get { return _sheetName; }
            set { _sheetName = value; }
        }


        public RangeCoorinate(int fromRow, int fromCol, int toRow, int toCol)
        {
            this._fromRow = fromRow;
            this._fromCol = fromCol;
            this._toCol = toCol;
            this._toRow = toRow;
        }

        /// <summary>
        /// Parses "fromRow,fromCol,toRow,toCol", so "1,2,3,4" gives FromRow 1, FromCol 2, ToRow 3,
        /// ToCol 4. Any other number of parts returns null, and a non-numeric part makes int.Parse
        /// throw.
        /// </summary>
        public static RangeCoorinate FromCSString(string s)
        {
            string[] cord = s.Split(new char[] { ',' });

            if (cord.Length == 4)
                return new RangeCoorinate(int.Parse(cord[0]), int.Parse(cord[1]), int.Parse(cord[2]), int.Parse(cord[3]));

            return null;
        }
    }
}
