namespace SpreadsheetGear.Windows.Forms
{
    /// <summary>
    /// The workbook view of the report renderers: a WorkbookView that tells when it paints, so
    /// the renderer can follow row and column sizes the user dragged.
    /// </summary>
    public class WorkbookViewEx : WorkbookView
    {
        public delegate void OnPaintDelegate();
        public event OnPaintDelegate PaintEvent;

        public WorkbookViewEx()
        {
            Paint += delegate
            {
                if (PaintEvent != null)
                    PaintEvent();
            };
        }
    }
}
