/*
 * Contract for objects exposing a readable and writable CSS class name.
 */
namespace MeldeTra.Web.Spreadsheet
{
    interface ICssClass
    {
        string CssClass
        {
            get;
            set;
        }
    }
}
