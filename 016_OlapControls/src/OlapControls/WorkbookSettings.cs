using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Shared;
using OlapControls;


namespace OlapControls
{
    /// <summary>
    /// Keeps miscellaneous workbook settings, like those found on the Misc Tab of the workbook dialog box.
    /// </summary>
    public class WorkbookSettings
    {
        public bool RefreshDataWhenOpeningTheWorkbook
        {
            get { return m_refreshDataWhenOpeningTheWorkbook; }
            set { m_refreshDataWhenOpeningTheWorkbook = value; }
        }

        public bool ShowReportPane
        {
            get { return m_showReportPane; }
            set { m_showReportPane = value; }
        }

        bool m_refreshDataWhenOpeningTheWorkbook = false;
        bool m_showReportPane = true;
    }
}
