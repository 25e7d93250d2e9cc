using SpreadsheetGear;

namespace CubeFormulas
{
    /// <summary>
    /// Composite tag used in updating the cube formula represented by a cell
    /// </summary>
    public class SheetCellTagKey
    {
        int m_row;
        int m_column;
        IWorksheet m_worksheet;
        IWorkbook m_workbook;
        string m_formula;
        public SheetCellTagKey(int row, int column, IWorksheet worksheet)
        {
            m_row = row;
            m_column = column;
            m_worksheet = worksheet;
            m_workbook = worksheet.Workbook;
        }

        /// <summary>
        /// Workbook represented by the tag
        /// </summary>
        public IWorkbook Workbook
        {
            get { return m_workbook; }
            set { m_workbook = value; }
        }

        /// <summary>
        /// Worksheet represented by the tag
        /// </summary>
        public IWorksheet Worksheet
        {
            get { return m_worksheet; }
            set { m_worksheet = value; }
        }

        /// <summary>
        /// Row represented by the tag
        /// </summary>
        public int Row
        {
            get { return m_row; }
            set { m_row = value; }
        }

        /// <summary>
        /// Column represented by the tag
        /// </summary>
        public int Column
        {
            get { return m_column; }
            set { m_column = value; }
        }

        /// <summary>
        /// Check validity of the tag
        /// </summary>
        public bool IsValid(IWorkbookSet workbookSet, string formulaName)
        {
            if (!workbookSet.Workbooks.Contains(Workbook))
            {
                return false;
            }
            IWorkbook workbook = workbookSet.Workbooks[Workbook.Name];
            if (!workbook.Worksheets.Contains(Worksheet))
            {
                return false;
            }
            IWorksheet worksheet = workbook.Worksheets[Worksheet.Name];
            string cellFormula = worksheet.Cells[Row, Column].Formula.ToUpper();

            if (!cellFormula.Contains(formulaName.ToUpper()))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Count the number of times the given formula name occurs in the given cell formula
        /// </summary>
        public int CountFormulaNameOccurrencesInCell(string cellFormula, string formulaName)
        {
            if (string.IsNullOrEmpty(formulaName))
                return 0;
            int count = 0;
            int index = 0;
            while ((index = cellFormula.IndexOf(formulaName, index)) != -1)
            {
                index += formulaName.Length;
                count++;
            }
            return count;
        }

        public override string ToString()
        {
            return m_workbook.Name + "|" + m_worksheet.Name + "|" + m_row.ToString() + "|" + m_column.ToString();
        }

        public override bool Equals(object obj)
        {
            SheetCellTagKey tag = obj as SheetCellTagKey;
            if (tag == null)
                return false;
            if (m_column != tag.m_column || m_row != tag.m_row || m_worksheet != tag.m_worksheet || m_workbook != tag.m_workbook)
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            return m_workbook.GetHashCode() + m_worksheet.GetHashCode() + m_column * 100 + m_row;
        }
    }
}
