/*
 * Groups Book objects around the SpreadsheetGear workbook set of the first book created. Each
 * constructor builds one Book, either new or loaded from a path with the given culture. It takes
 * that book's workbook set and adds the book as the first entry, which DefaultBook returns.
 */
using System.Globalization;
using SpreadsheetGear;
using MeldeTra.Documents.Common;

namespace MeldeTra.Documents.Spreadsheet
{
    /// <summary>
    /// A set of books that share one workbook set
    /// </summary>
    public class BookSet
    {
        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private IWorkbookSet _workbookSet = null;
        public IWorkbookSet WorkbookSet
        {
            get { return _workbookSet; }
            set { _workbookSet = value; }
        }

        private NamedObjectsList<Book> _books = new NamedObjectsList<Book>();
        public NamedObjectsList<Book> Books
        {
            get { return _books; }
        }

        public Book DefaultBook
        {
            // Returns the book at index 0, which is the one each constructor adds first.
            get { return _books[0]; }
        }

        public BookSet(CultureInfo cultureInfo)
        {
            Book workBook = new Book(cultureInfo);
            // Replacing WorkbookSet through its setter leaves the books already in Books
            // unchanged.
            _workbookSet = workBook.WorkBook.WorkbookSet;
            _books.Add(workBook);
        }

        public BookSet(string path, CultureInfo cultureInfo)
        {
            Book workBook = new Book(path, cultureInfo);
            _workbookSet = workBook.WorkBook.WorkbookSet;
            _books.Add(workBook);
        }
    }
}
