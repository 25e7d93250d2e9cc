/*
 * Builds one CSS declaration text from a cell's font, fill and borders; that text is both the key
 * by which cells share a class and, reworked, the style itself.
 */
using System.Text;
using SpreadsheetGear;
using MeldeTra.Web.Renderer;

namespace MeldeTra.Web.Spreadsheet
{
    /// <summary>
    /// The CSS class of one cell format: font, fill and borders. Cells with the same format share one class.
    /// </summary>
    public class CellStyle : StyleBase
    {
        public CellStyle(IRange cell, Websheet sheet)
        {
            IWorkbookSet set = cell.WorkbookSet;
            if (set != null)
            {
                _defaults.fontSize = set.DefaultFontSize;
                _defaults.font = set.DefaultFontName;
            }

            StringBuilder sb = new StringBuilder();
            CSSFunctions.WriteFontStyleAttributes(sb, cell.Font, false);
            // Where the cell leaves its font name or size unset, the workbook set's default is
            // written out explicitly.
            if (!cell.Font.NameDefined)
                sb.Append("font-family:" + _defaults.font + ";");
            if (!cell.Font.SizeDefined)
                sb.Append("font-size:" + _defaults.fontSize + "pt;");
            CSSFunctions.WriteFillStyleAttributes(sb, cell.Interior);
            CSSFunctions.WriteBordersStyleAttributes(sb, cell.Borders);

            _key = sb.ToString();
            // Each " !important;" becomes a plain ";", and every ";" then becomes
            // _attributeSeparator, so "color:red !important;" turns into "color:red" followed by
            // the separator.
            _style = _key.Replace(" !important;", ";").Replace(";", _attributeSeparator);
        }
    }
}
