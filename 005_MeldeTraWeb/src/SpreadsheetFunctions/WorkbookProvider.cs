using SpreadsheetGear;

namespace MeldeTra.Web.SpreadsheetFunctions
{
    /// <summary>
    /// Provides an IWorkbookProvider instance for a SpreadsheetGear IWorksheet reference.
    /// </summary>
    internal class WorkbookProvider : IWorkbookProvider
    {
        private IWorksheet _sheet;
        private MeldeTra.Web.Spreadsheet.Websheet _webSheet;

        /// <summary>
        /// Initialize a new instance of the WorkbookProvider class.
        /// </summary>
        /// <param name="sheet">Specifies the IWorksheet reference to return the IWorkbookProvider
        /// implementation.</param>
        /// <param name="webSheet">Specifies the Websheet the worksheet belongs to.</param>
        public WorkbookProvider(IWorksheet sheet, MeldeTra.Web.Spreadsheet.Websheet webSheet)
        {
            _sheet = sheet;
            _webSheet = webSheet;
        }

        #region IWorkbookProvider Members

        #region CurrentCulture

        public System.Globalization.CultureInfo CurrentCulture
        {
            get { return _sheet.Workbook.WorkbookSet.Culture; }
        }

        #endregion

        #region Websheet

        public MeldeTra.Web.Spreadsheet.Websheet Websheet
        {
            get { return _webSheet; }
            set { _webSheet = value; }
        }

        #endregion

        #region IWorkbookProvider Members


        IWorkbook IWorkbookProvider.Workbook
        {
            get { return _sheet.Workbook; }
        }

        #endregion

        #region IWorkbookProvider Members

        int IWorkbookProvider.ClientDpi
        {
            get { return 96; }
        }

        int IWorkbookProvider.MicrochartRenderDpi
        {
            get { return 96; }
        }

        #endregion
        #endregion
    }
}
