/*
 * Displays any DataTable in a grid that fills the window, with a row-count line docked below it;
 * assigning DataTable is the only input.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace JaldeRix
{
    /// <summary>
    /// Shows the rows of a table (a browsed source table or the transformed data source view).
    /// </summary>
    public class BrowseTableForm : Form
    {
        private Infragistics.Win.UltraWinGrid.UltraGrid dataGrid;
        private Label labelRowCount;

        public BrowseTableForm()
        {
            dataGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            dataGrid.Dock = DockStyle.Fill;
            labelRowCount = new Label();
            labelRowCount.Dock = DockStyle.Bottom;
            labelRowCount.Height = 20;
            Controls.Add(dataGrid);
            Controls.Add(labelRowCount);
            Text = "Browse Data";
            ClientSize = new Size(800, 500);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        public DataTable DataTable
        {
            // Returns null when the grid's source is not a DataTable.
            get { return dataGrid.DataSource as DataTable; }
            set
            {
                dataGrid.DataSource = value;
                // A null table clears the count; otherwise a table of 250 rows shows "250 rows".
                labelRowCount.Text = value == null ? "" : value.Rows.Count + " rows";
            }
        }
    }
}
