using System.Collections.Generic;
using Microsoft.AnalysisServices.AdomdClient;
using System.Windows.Forms;

namespace OlapControls
{
    /// <summary>
    /// A class which holds a specific cell address
    /// </summary>
    public class PivotTableCellAddress
    {
        /// <summary>
        /// Defined the cell address position - can refer to a cell location in the row axis,
        /// column axis or the cells in the cell set.
        /// </summary>
        public enum ePosition { RowAxis, ColumnAxis, Cellset };

        private string m_pivotTableName = "";
        private ePosition m_position = ePosition.Cellset;
        private List<string> m_rowMembers = new List<string>();
        private List<string> m_columnMembers = new List<string>();

        /// <summary>
        /// Gets or sets the pivot table name
        /// </summary>
        public string PivotTableName
        {
            get { return m_pivotTableName; }
            set { m_pivotTableName = value; }
        }

        /// <summary>
        /// Gets or sets the cell address position
        /// </summary>
        public ePosition Position
        {
            get { return m_position; }
            set { m_position = value; }
        }

        /// <summary>
        /// Gets or sets the row axis members
        /// </summary>
        public List<string> RowMembers
        {
            get { return m_rowMembers; }
            set { m_rowMembers = value; }
        }

        /// <summary>
        /// Gets or sets the column axis members
        /// </summary>
        public List<string> ColumnMembers
        {
            get { return m_columnMembers; }
            set { m_columnMembers = value; }
        }
    }
}
