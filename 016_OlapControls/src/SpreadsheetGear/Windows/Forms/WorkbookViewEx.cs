using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
    /// <summary>
    /// The workbook view of the report renderers: a WorkbookView that tells after each paint, so
    /// the renderer can follow row and column sizes the user dragged.
    /// </summary>
    public class WorkbookViewEx : WorkbookView
    {
        public delegate void OnPaintDelegate();
        public event OnPaintDelegate PaintEvent;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (PaintEvent != null)
                PaintEvent();
        }
    }
}
