namespace OlapControls { public class MdxEditor : System.Windows.Forms.Form { public string Expression; public Microsoft.AnalysisServices.AdomdClient.AdomdConnection Connection; public string CubeName; public PivotTableVariables PivotTableVariables; public System.Collections.Generic.Dictionary<string,string> ExcelNames; } }
namespace OlapControls { public static class MicroChartsDialogs {
 public static bool AddMicroChartFromMember(MdMember m, out MdMemberFunctionMicroChart f, Microsoft.AnalysisServices.AdomdClient.AdomdConnection c, string cube, PivotTableControlSettings s) { f = null; return false; }
 public static bool FormatChart(ref MdMemberFunctionMicroChart f, Microsoft.AnalysisServices.AdomdClient.AdomdConnection c, string cube, PivotTableVariables v, System.Collections.Generic.Dictionary<string,string> n) { return false; }
 public static bool EditDatasource(ref MdMemberFunctionMicroChart f, Microsoft.AnalysisServices.AdomdClient.AdomdConnection c, string cube, PivotTableControlSettings s) { return false; }
 public static bool ChangeChartType(ref MdMemberFunctionMicroChart f) { return false; } } }
