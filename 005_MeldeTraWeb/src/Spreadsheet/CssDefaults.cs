namespace MeldeTra.Web.Spreadsheet
{
    /// <summary>
    /// The workbook set's default font, written for cells whose font name or size is not set.
    /// </summary>
    public class CssDefaults
    {
        public double fontSize = 11;
        public string font = "Calibri";
    }
}
