/*
 * Holds the result of spreading one cell over its neighbours: the cell whose content is written,
 * the leftmost column and the row, and the span in sheet columns (ColSpan) and in visible columns
 * (HtmlColSpan). MergeComplete is false when a blocking cell stopped the span short. MergeRange
 * records the area the spread output covers; its constructor takes column, row, column span and
 * row span in that order, unlike the field order.
 */
using SpreadsheetGear;

namespace MeldeTra.Web.Spreadsheet
{
    class MergeInfo
    {
        private IRange m_cellToWrite;
        private int m_colSpan;
        private int m_rowSpan;
        private int m_HtmlColSpan;
        private int m_HtmlRowSpan;
        private bool m_MergeComplete;
        private int m_Column;
        private int m_Row;

        internal IRange CellToWrite { get { return m_cellToWrite; } set { m_cellToWrite = value; } }
        internal int ColSpan { get { return m_colSpan; } set { m_colSpan = value; } }
        internal int RowSpan { get { return m_rowSpan; } set { m_rowSpan = value; } }
        internal int HtmlColSpan { get { return m_HtmlColSpan; } set { m_HtmlColSpan = value; } }
        public int HtmlRowSpan { get { return m_HtmlRowSpan; } set { m_HtmlRowSpan = value; } }
        internal bool MergeComplete { get { return m_MergeComplete; } set { m_MergeComplete = value; } }
        public int Column { get { return m_Column; } set { m_Column = value; } }
        internal int Row { get { return m_Row; } set { m_Row = value; } }
        public MergeInfo()
        {
        }
    }
    public class MergeRange
    {
        public int Column;
        public int Row;
        public int RowSpan;
        public int ColSpan;

        public MergeRange(int column, int row, int colSpan, int rowSpan)
        {
            Column = column;
            Row = row;
            ColSpan = colSpan;
            RowSpan = rowSpan;
        }
        
    }
}
