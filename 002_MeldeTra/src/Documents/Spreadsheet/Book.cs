using System.Linq;
using System.IO;
using MeldeTra.Documents.Common;
using System.Globalization;
using SpreadsheetGear;

namespace MeldeTra.Documents.Spreadsheet
{
    public class Book : Document
    {
        private IWorkbook _workBook;
        /// <summary>
        /// directly access the underlying SpreadsheetGear workbook
        /// </summary>
        public IWorkbook WorkBook { get { return _workBook; } }


        /// <summary>
        /// containts all the sheets of the workbook
        /// </summary>
        public NamedObjectsList<Sheet> Sheets { get { return _sheets; } set { _sheets = value; } }
        private NamedObjectsList<Sheet> _sheets = new NamedObjectsList<Sheet>();

        #region constructors
        /// <summary>
        /// create a new book with no file
        /// </summary>
        /// <param name="cultureInfo"></param>
        public Book(CultureInfo cultureInfo)
        {
            _workBook = SpreadsheetGear.Factory.GetWorkbook(cultureInfo);
            this.Name = _workBook.Name;
            foreach (IWorksheet worksheet in _workBook.Worksheets)
            {
                _sheets.Add(new Sheet(this, worksheet));
            }
        }

        /// <summary>
        /// create a new book from the given file
        /// </summary>
        /// <param name="path">the file path for the document</param>
        /// <param name="cultureInfo">the region for regional Settings</param>
        public Book(string path, CultureInfo cultureInfo)
        {
            _workBook = SpreadsheetGear.Factory.GetWorkbook(path, cultureInfo);
            this.Name = _workBook.Name;
            foreach (IWorksheet worksheet in _workBook.Worksheets)
            {
                _sheets.Add(new Sheet(this, worksheet));
            }
            _isLoaded = true;
        }

        /// <summary>
        /// create a new book from the given document
        /// </summary>
        /// <param name="document">so the document has to have a valid path</param>
        /// <param name="cultureInfo">the region for regional Settings</param>
        public Book(IDocument document, CultureInfo cultureInfo)
        {
            this._id = document.Id;
            this._path = document.Path;

            _workBook = SpreadsheetGear.Factory.GetWorkbook(this._path, cultureInfo);
            this.Name = _workBook.Name;
            foreach (IWorksheet worksheet in _workBook.Worksheets)
            {
                _sheets.Add(new Sheet(this, worksheet));
            }
            _isLoaded = true;
        }
        #endregion
    }
}
