/*
 * Zero-based cell position that packs into one integer as row times 16384 plus column and orders
 * cells row by row, then by column.
 */
namespace MeldeTra.Documents.Spreadsheet
{
    using System;

    public struct CellCoordinate : ICellCoordinate, IComparable
    {
        const int _factor = 16384; // columns per sheet

        private int _row;
        public int Row { get { return _row; } set { _row = value; } }

        private int _column;
        public int Column { get { return _column; } set { _column = value; } }

        public CellCoordinate(int row, int column)
        {
            _row = row;
            _column = column;
        }

        public CellCoordinate Clone()
        {
            return new CellCoordinate(this.Row, this.Column);
        }

        public override string ToString()
        {
            return string.Format("Row={0}, Col:{1}", _row, _column);
        }

        /// <summary>
        /// For example, row 2, column 5 gives 2 * 16384 + 5 = 32773, and FromInt32(32773) returns
        /// row 2, column 5. The round trip holds for non-negative rows and columns 0 to 16383.
        /// </summary>
        public int ToInt32()
        {
            return _row * _factor + _column;
        }

        public static CellCoordinate FromInt32(int value)
        {
            int row = value / _factor;
            int column = value - row * _factor;
            return new CellCoordinate(row, column);
        }

        #region IComparable Members
        /// <summary>
        /// The keys are computed in long, so large rows cannot overflow during comparison.
        /// </summary>
        public int CompareTo(object compareTo)
        {
            CellCoordinate other = (CellCoordinate)compareTo;
            long v1 = (long)_row * _factor + _column;
            long v2 = (long)other.Row * _factor + other.Column;
            
            if (!(v1 >= v2))
                return -1;
            if (!(v1 <= v2))
                return 1;

            return 0;
        }
        #endregion

        /// <summary>
        /// Uses the packed value, so coordinates that are Equal also share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToInt32();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            CellCoordinate cc = (CellCoordinate)obj;

            if (cc.Row == this.Row && cc.Column == this.Column)
                return true;

            return false;
        }
    }
}
