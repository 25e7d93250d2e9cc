using Xunit; using OlapControls;
public class Scratch { [Fact] public void DropDowns() { using (var cube = new OlapControls.Tests.SalesCube()) using (var c = cube.Open()) {
  var h = new DropDownHierachyTree(); h.Connection = c; h.CubeName = "Sales";
  var m = new DropDownMemberTree(); m.Connection = c;
  var mb = new MemberBrowser(); var st = new MemberBrowserSettings(); st.Hierarchy = null; } } }
