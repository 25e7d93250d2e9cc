/*
 * Two link kinds whose values, 0x1 and 0x2, occupy separate bits.
 */
namespace MeldeTra.Web.SpreadsheetFunctions
{
    enum LinkType
    {
        Hyperlink = 0x1,
        DoubleClick = 0x2
    }
}
