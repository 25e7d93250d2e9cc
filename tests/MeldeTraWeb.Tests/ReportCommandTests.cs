/*
 * Runs the page's report commands against a book holding one OLAP report over the local cube, the
 * way the viewer's request handler applies them. Report stores the connection and report settings
 * as workbook long names, saves the workbook and opens the bytes as a Webbook. Page applies a
 * query through ViewHandler.ApplyChange, renders, and scrapes the result into a map from A1
 * address to visible text. Commands name their cell as rc=row|column, both zero-based, so rc=1|2
 * is C2 and rc=4|2 is C5. Each test compares maps, so a command that the report's Allow flags
 * forbid must leave the page unchanged.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using MeldeTra.Web.Site;
using MeldeTra.Web.Spreadsheet;
using OlapControls;
using Xunit;

namespace MeldeTraWeb.Tests
{
    /// <summary>The page's report operations (drill, sort, refresh, filter member) as View.ashx applies them to the session's book.</summary>
    public class ReportCommandTests
    {
        /// <summary>A button of the local cube's hierarchy selecting the members named.</summary>
        private static MemberBrowserSettings Button(string hierarchy, params string[] names)
        {
            var button = new MemberBrowserSettings { Hierarchy = new MdHierarchy { UniqueName = hierarchy, Caption = hierarchy } };
            foreach (string name in names)
                button.SelectedMembers.Add(new MdMember("Sales", hierarchy + ".[" + name + "]", hierarchy, name, hierarchy + ".[Level]", name));
            return button;
        }

        /// <summary>A published book with one report at B2 of the local cube (Fruit 2008: 10, 2009: 50; Veg 2008: 7), its Web options on.</summary>
        private static Webbook Report(MemberBrowserSettings rows, MemberBrowserSettings columns, MemberBrowserSettings filter = null)
        {
            SpreadsheetGear.IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook(CultureInfo.InvariantCulture);
            workbook.Worksheets[0].Name = "Report";
            var connection = new MDConnection("Provider=MSOLAP.3;Data Source=" + WebViewerTests.LocalCube()) { Name = "Sales", CubeName = "Sales" };
            SpreadsheetGear.SSGStorage.DefineLongNameFromObject(workbook, "Connections", new List<MDConnection> { connection });
            // The name anchors the report's top-left cell at B2, and the settings below refer to
            // it through TopLeftCellName.
            workbook.Names.Add("VisualTable1", "=Report!$B$2");
            var report = new PivotTableControlSettings { Name = "VisualTable1", TopLeftCellName = "VisualTable1", ConnectionName = "Sales", CubeName = "Sales", WorksheetName = "Report" };
            report.RowSettings.Add(rows);
            report.ColumnSettings.Add(columns);
            if (filter != null)
                report.FilterSettings.Add(filter);
            SpreadsheetGear.SSGStorage.DefineLongNameFromObject(workbook, "PivotTables", new List<PivotTableControlSettings> { report });
            byte[] content = workbook.SaveToMemory(SpreadsheetGear.FileFormat.OpenXMLWorkbook);

            // The book is opened with no current request, as the viewer tests' Open explains.
            HttpContext.Current = null;
            var book = new Webbook(content, null, null, null, CultureInfo.InvariantCulture, true);
            // Calculation runs the report into the sheet's cells.
            book.OnCalculate();
            return book;
        }

        /// <summary>The page's cells that show text (A1 = text) after the request's change, as View.ashx applies it to the session's book.</summary>
        private static Dictionary<string, string> Page(Webbook book, string query = "")
        {
            HttpContext context = WebViewerTests.NewContext(query);
            ViewHandler.ApplyChange(book.Sheets[0], context.Request);
            var cells = new Dictionary<string, string>();
            // Each cell with a data-a1 attribute is read up to its closing td; the lazy pattern
            // keeps one match from spanning two cells.
            foreach (Match cell in Regex.Matches(ViewHandler.RenderPage(book, book.Sheets[0], Path.GetTempPath(), false, false), "data-a1='(\\w+)'\\s*>(.*?)</td>"))
            {
                // Markup and &nbsp; are stripped, and cells left empty are not stored, so a cell
                // that a command clears drops out of the map.
                string text = Regex.Replace(cell.Groups[2].Value, "<[^>]*>|&nbsp;?", "");
                if (text != "")
                    cells[cell.Groups[1].Value] = text;
            }
            return cells;
        }

        [Fact]
        public void DoubleClickedMemberDrillsDownAndUpWhereItsAxisAllowsIt()
        {
            // rows All Product (B3), columns All Time (C2), the value at C3
            Webbook book = Report(Button("[Product]", "All Product"), Button("[Time]", "All Time"));
            PivotTableControlSettings report = book.PivotTableSettings[0];
            report.AllowWebDrillDownRows = false;
            var before = Page(book);
            // C3 is the grand total: 10 + 50 + 7 = 67.
            Assert.Equal("67", before["C3"]);
            // rc=2|1 is B3, the row member, and row drilling is off, so the page stays as it was.
            Assert.Equal(before, Page(book, "pc=drill&rc=2|1"));

            // C2, the column member, drills down to the years: D2 heads 2008, with 10 + 7 = 17 in
            // D3, and 2009 gives 50 in E3.
            var page = Page(book, "pc=drill&rc=1|2");
            Assert.Equal("2008", page["D2"]);
            Assert.Equal("17", page["D3"]);
            Assert.Equal("50", page["E3"]);

            report.AllowWebDrillDownRows = true;
            report.AllowWebDrillDownColumns = false;
            // With column drilling off, the same request that just worked changes nothing.
            Assert.Equal(page, Page(book, "pc=drill&rc=1|2"));
            // Rows now drill: B4 shows Fruit with its 2009 amount 50 in E4, and Veg's 2008 amount
            // 7 lands in D5.
            page = Page(book, "pc=drill&rc=2|1");
            Assert.Equal("Fruit", page["B4"]);
            Assert.Equal("50", page["E4"]);
            Assert.Equal("7", page["D5"]);

            // and up again
            Assert.False(Page(book, "pc=drill&rc=2|1").ContainsKey("B4"));
            Assert.Empty(book.ErrorList);
        }

        /// <summary>Rows Fruit (B5: 60) and Veg (B6: 7), Amount (C4), under the filter Time = All Time (B2, C2).</summary>
        private static Webbook FilteredReport()
        {
            return Report(Button("[Product]", "Fruit", "Veg"), Button("[Measures]", "Amount"), Button("[Time]", "All Time"));
        }

        [Fact]
        public void SortAscendingDescendingAndClearWhereTheCellsKindAllowsIt()
        {
            Webbook book = FilteredReport();
            PivotTableControlSettings report = book.PivotTableSettings[0];
            var unsorted = Page(book);
            Assert.Equal("Fruit", unsorted["B5"]);
            // the filter block above the values and the empty row below it sort nothing
            Assert.Equal(unsorted, Page(book, "pc=sorta&rc=1|2"));
            Assert.Equal(unsorted, Page(book, "pc=sorta&rc=2|2"));

            report.AllowWebSortCellset = false;
            // rc=4|2 is Fruit's value cell C5, and sorting there is refused while cellset sorting
            // is off.
            Assert.Equal(unsorted, Page(book, "pc=sorta&rc=4|2"));
            report.AllowWebSortCellset = true;
            var ascending = Page(book, "pc=sorta&rc=4|2");
            // Sorting ascending by amount puts Veg (7) above Fruit (60).
            Assert.Equal(new[] { "Veg", "7", "Fruit", "60" }, new[] { ascending["B5"], ascending["C5"], ascending["B6"], ascending["C6"] });

            report.AllowWebSortColumns = false;
            Assert.Equal(ascending, Page(book, "pc=sortd&rc=3|2"));
            report.AllowWebSortColumns = true;
            // Sorting descending on the Amount header C4 gives Fruit 60, then Veg 7, which is the
            // unsorted order.
            Assert.Equal(unsorted, Page(book, "pc=sortd&rc=3|2"));

            Assert.Equal(ascending, Page(book, "pc=sorta&rc=4|2"));
            report.AllowWebSortRows = false;
            // clearsort on the row member B5 counts as a row operation: it is refused while row
            // sorting is off, and once that is on it restores the original order.
            Assert.Equal(ascending, Page(book, "pc=clearsort&rc=4|1"));
            report.AllowWebSortRows = true;
            Assert.Equal(unsorted, Page(book, "pc=clearsort&rc=4|1"));
        }

        [Fact]
        public void RefreshRunsTheReportAgain()
        {
            Webbook book = FilteredReport();
            // A value written by hand into the report's cell C5 shows on the next page, because a
            // plain page request does not run the report again.
            book.Sheets[0].Worksheet.Cells["C5"].Value = 1d;
            Assert.Equal("1", Page(book)["C5"]);

            // refresh queries the cube again, and Fruit's 60 replaces the 1.
            Assert.Equal("60", Page(book, "pc=refresh&rc=4|2")["C5"]);
        }

        [Fact]
        public void FilterIconListsTheHierarchysMembersAndTheOneChosenFiltersTheReport()
        {
            Webbook book = FilteredReport();
            Websheet sheet = book.Sheets[0];
            // E2 reads the filter cell C2, so the test can show that formulas depending on it
            // follow the new member.
            sheet.Worksheet.Cells["E2"].Formula = "=C2";
            // a CUBEVALUE on the filter cell, calculated as the page opens the book
            sheet.Worksheet.Cells["F2"].Formula = "=CUBEVALUE(\"Sales\",C2,\"[Measures].[Amount]\")";
            book.OnCalculate();
            // Under All Time, F2 sums all the facts: 67.
            Assert.Equal("67", Page(book)["F2"]);
            // The report's filter is the sheet's first cube field, and its Id is what the page
            // sends as cf.
            string field = sheet.GetCubeFields()[0].Id;
            Assert.Equal("<option value='[Time].[All Time]' selected>All Time</option><option value='[Time].[2008]'>2008</option>" +
                "<option value='[Time].[2009]'>2009</option>", ViewHandler.MemberOptions(sheet, field));

            // Choosing 2009 sets the filter through the cf and Value parameters.
            var page = Page(book, "cf=" + field + "&Value=[Time].[2009]");
            Assert.Equal("2009", page["C2"]);
            // a formula reading the filter cell, in this page and the next
            Assert.Equal("2009", page["E2"]);
            Assert.Equal("2009", Page(book)["E2"]);
            Assert.Equal("50", page["F2"]);
            // Under 2009 only Fruit has an amount, 50, so Veg's value cell C6 stays empty.
            Assert.Equal("50", page["C5"]);
            Assert.False(page.ContainsKey("C6"));
            Assert.Equal("[Time].[2009]", sheet.GetCubeField(field).CurrentPageName);

            // refused where the report allows no filter operations
            book.PivotTableSettings[0].AllowWebReportFilter = false;
            // With report filtering off, no options are offered and the same kind of request
            // changes nothing.
            Assert.Equal("", ViewHandler.MemberOptions(sheet, field));
            Assert.Equal(page, Page(book, "cf=" + field + "&Value=[Time].[2008]"));
        }
    }
}
