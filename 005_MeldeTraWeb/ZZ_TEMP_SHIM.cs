// TEMPORARY (helper 18): lets the rest of 005 compile until 016 brings PivotTableRendererSSG in. DELETE.
namespace OlapControls
{
    public class PivotTableRendererSSG
    {
        public SpreadsheetGear.IWorkbook Workbook { get; set; }
        public Q QueryExecutor { get; set; }
        public PivotTableControlSettings Settings { get; set; }
        public void RunAndDisplay(bool b) { }
        public void DoubleClick() { }
        public void Sort(bool b) { }
        public void ClearSort() { }
        public class Q { public Microsoft.AnalysisServices.AdomdClient.AdomdConnection Connection { get; set; } }
    }
}
