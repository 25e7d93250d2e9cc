/*
 * Drives the web viewer without a server. It uses fake HTTP contexts, workbooks built in memory
 * with EPPlus or SpreadsheetGear, and a local OLAP cube made from a text file, then goes through
 * Webbook, Websheet and the static ViewHandler and ImageHandler entry points. Most tests open a
 * book with HttpContext.Current cleared, calculate it, set a fresh context, render a sheet to HTML
 * and match strings or patterns in it. NewContext, Workbook and LocalCube are also used by the
 * report and repository tests, so changing their cells or facts shifts numbers asserted there too.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using MeldeTra.Documents.Common;
using MeldeTra.Web.Site;
using MeldeTra.Web.Spreadsheet;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Xunit;

namespace MeldeTraWeb.Tests
{
    /// <summary>The viewer's jobs through Webbook, Websheet, BlockGrid and the micro-chart functions, as View.ashx joins them.</summary>
    public class WebViewerTests
    {
        /// <summary>
        /// Builds a request to View.ashx on the loopback address with the given query string and
        /// makes it the current context, replacing any earlier one; callers that need the old
        /// context save and restore it themselves.
        /// </summary>
        public static HttpContext NewContext(string query = "")
        {
            var request = new HttpRequest("View.ashx", "http://127.0.0.1/View.ashx", query);
            // A minimal browser capabilities table, enough for code that reads the request's
            // browser.
            request.Browser = new HttpBrowserCapabilities { Capabilities = new Hashtable { { "", "" }, { "browser", "Unknown" }, { "majorversion", "0" } } };
            var context = new HttpContext(request, new HttpResponse(new StringWriter()));
            HttpContext.Current = context;
            // The image links asserted in the micro-chart test begin with Images.aspx, matching
            // this application value.
            context.Application["MCR"] = "Images";
            return context;
        }

        /// <summary>A published workbook: a bold filled title, long text, a link, a formula on an input cell, a micro chart.</summary>
        public static byte[] Workbook()
        {
            using (var package = new ExcelPackage())
            {
                var ws = package.Workbook.Worksheets.Add("Sales");
                ws.Cells["A1"].Value = "Sales report";
                ws.Cells["A1"].Style.Font.Bold = true;
                ws.Cells["A1"].Style.Fill.PatternType = ExcelFillStyle.Solid;
                // The opaque colour 255, 204, 0 must render as #FFCC00.
                ws.Cells["A1"].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(255, 255, 204, 0));
                ws.Cells["B3"].Value = "A long text that runs over the next cells";
                // A4 sits at zero-based row 3, column 0, which is how the rendered link attribute
                // names it.
                ws.Cells["A4"].Value = "Home";
                ws.Cells["A4"].Hyperlink = new Uri("http://example.com/");
                ws.Cells["A5"].Value = "Units";
                ws.Cells["B5"].Value = 2d;
                // B6 is 2 * 10 = 20 until a test changes B5.
                ws.Cells["B6"].Formula = "B5*10";
                // Row 8 holds the squares 1, 4, 9, 16 and 25 in A to E, the five values the micro
                // chart in F8 draws.
                for (int c = 1; c <= 5; c++)
                    ws.Cells[8, c].Value = (double)(c * c);
                // A second sheet is added after this one, giving the rendered page another tab to
                // link.
                ws.Cells["F8"].Formula = "MicroColumns(A8:E8)";
                package.Workbook.Worksheets.Add("Other").Cells["A1"].Value = 1d;
                return package.GetAsByteArray();
            }
        }

        /// <summary>
        /// Opens the workbook outside a request (under Mono a made-up request context sends configuration reads, which
        /// EPPlus does on opening, to a web configuration that is not there), as the view handler does in one.
        /// </summary>
        private static Webbook Open()
        {
            // The caller's context is saved here and put back once the book is open and
            // calculated.
            HttpContext context = HttpContext.Current;
            HttpContext.Current = null;
            var book = new Webbook(Workbook(), null, null, null, CultureInfo.InvariantCulture, true);
            book.OnCalculate();
            HttpContext.Current = context;
            return book;
        }

        [Fact]
        public void PublishedWorkbookRendersAsHtmlWithStylesLinksAndTabs()
        {
            NewContext();
            Webbook book = Open();
            Websheet sheet = book.Sheets[0];
            string html = ViewHandler.RenderPage(book, sheet, Path.GetTempPath(), true, true);

            Assert.Contains("class='ewr-sheettable'", html);
            // Spaces in cell text are rendered as &nbsp;.
            Assert.Contains(">Sales&nbsp;report<", html);
            // Cells carry their zero-based row|column as id, so 0|0 is A1; its style class is
            // captured to find the matching CSS rule.
            Match title = Regex.Match(html, "<td id='0\\|0'[^>]*class='(s\\d+)'");
            Assert.True(title.Success, "the title cell has a style class");
            Match css = Regex.Match(html, "\\." + title.Groups[1].Value + " \\{([^}]*)\\}");
            Assert.Contains("font-weight:bold", css.Groups[1].Value);
            Assert.Contains("background-color:#FFCC00", css.Groups[1].Value);
            // The link attribute holds sheet, row, column and address, separated by bars.
            Assert.Contains("link='Sales|3|0|http://example.com/|'", html);
            // The other sheet appears as a tab link.
            Assert.Contains(">Other</a>", html);

            // the second render of the same sheet keeps the link's address
            Assert.Contains("link='Sales|3|0|http://example.com/|'", ViewHandler.RenderPage(book, sheet, Path.GetTempPath(), true, true));
        }

        [Fact]
        public void MicroChartFormulaIsServedByTheImageHandlerBlankWithoutALicence()
        {
            NewContext();
            Webbook book = Open();
            string html = ViewHandler.RenderPage(book, book.Sheets[0], Path.GetTempPath(), false, false);

            // The image source carries the document id, the sheet and the formula's identifier;
            // the same three values address the image below.
            Match url = Regex.Match(html, "src='Images\\.aspx\\?d=([^&]+)&s=(\\d+)&fn=([^']+)'");
            Assert.True(url.Success, "the micro chart cell links its image");
            // The handler looks the book up by its Id in the session's document list, so the list
            // is stored in a session built for the request.
            var documents = new DocumentList();
            documents.Add(book.Id, book);
            HttpContext context = NewContext("d=" + url.Groups[1].Value + "&s=" + url.Groups[2].Value + "&fn=" + url.Groups[3].Value);
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            context.Session[EldaRex.Forms.Constants.SessionDocument] = documents;
            // The image is served through the same query that the page's image link uses.
            new ImageHandler().ProcessRequest(context);
            Assert.Equal(200, context.Response.StatusCode);
            Assert.Equal("image/png", context.Response.ContentType);

            // the size computed for the five columns in the 11pt cell; no MicroCharts licence: only the background, made transparent
            var image = (Bitmap)ImageHandler.Find(documents, url.Groups[1].Value, url.Groups[2].Value, url.Groups[3].Value);
            // ColumnsChartSize(11, 5) takes an 11pt cell font and five values, A8 to E8.
            Assert.Equal((int)BraneTia.Functions.Info.ColumnsChartSize(11, 5).Width, image.Width);
            for (int y = 0; y < image.Height; y++)
                for (int x = 0; x < image.Width; x++)
                    Assert.Equal(0, image.GetPixel(x, y).A);
            // An unknown sheet gives no image.
            Assert.Null(ImageHandler.Find(documents, url.Groups[1].Value, "7", url.Groups[3].Value));
        }

        [Fact]
        public void DashedBordersAndConditionalFormatsOfLogicalCellsRender()
        {
            byte[] content;
            using (var package = new ExcelPackage())
            {
                var ws = package.Workbook.Worksheets.Add("Sales");
                ws.Cells["A1"].Value = "Dashed";
                // BorderAround draws all four sides of A1, each dashed.
                ws.Cells["A1"].Style.Border.BorderAround(ExcelBorderStyle.Dashed);
                ws.Cells["A2"].Value = true;
                var equal = ws.ConditionalFormatting.AddEqual(new ExcelAddress("A2"));
                // A2 holds the logical TRUE, so the equal rule applies and makes it bold.
                equal.Formula = "TRUE";
                equal.Style.Font.Bold = true;
                content = package.GetAsByteArray();
            }
            NewContext();
            // The book is opened without a current request, as Open does, and a new context is set
            // for rendering.
            HttpContext.Current = null;
            var book = new Webbook(content, null, null, null, CultureInfo.InvariantCulture, true);
            book.OnCalculate();
            NewContext();
            string html = ViewHandler.RenderPage(book, book.Sheets[0], Path.GetTempPath(), true, true);

            // Dashed borders render as 1px dashed.
            Assert.Contains("1px dashed", html);
            // The conditional bold is written inline on A2's cell, whose id is 1|0.
            Assert.Matches("<td id='1\\|0'[^>]*style='[^']*font-weight:bold", html);
        }

        [Fact]
        public void ChangedInputCellRecalculatesTheSheet()
        {
            NewContext();
            Webbook book = Open();
            Websheet sheet = book.Sheets[0];
            // B6 starts at 2 * 10 = 20.
            Assert.Contains(">20<", ViewHandler.RenderPage(book, sheet, Path.GetTempPath(), false, false));

            // Setting B5 to 3 recalculates B6 to 30 before the next render.
            sheet.SetValueAndCalculate("B5", 3d);

            Assert.Contains(">30<", ViewHandler.RenderPage(book, sheet, Path.GetTempPath(), false, false));
        }

        [Fact]
        public void RangeViewShowsOnlyThatRangeAndTheCameraFitsItToAWidth()
        {
            NewContext();
            Webbook book = Open();
            Websheet sheet = book.Sheets[0];
            // The column width is kept so the test can check that the camera leaves the sheet's
            // widths as they were.
            double width = sheet.Worksheet.Cells["A5"].ColumnWidth;
            // r limits the view to A5:B6: the label and B6's 20 show, while the title in A1 and
            // the link in A4 do not.
            string html = ViewHandler.RenderView(book, sheet, NewContext("r=A5:B6").Request, Path.GetTempPath(), false, false);
            Assert.Contains(">Units<", html);
            Assert.Contains(">20<", html);
            Assert.DoesNotContain("report", html);
            Assert.DoesNotContain("Home", html);

            // the camera: the range's columns fitted to 80 pixels (Excel's 5 pixels of padding a column aside), then the sheet's widths back
            html = ViewHandler.RenderView(book, sheet, NewContext("r=A5:B6&ca=1&cw=80").Request, Path.GetTempPath(), false, false);
            Assert.Contains(">Units<", html);
            // The px widths of the rendered columns must add up to at least 80; the upper bound of
            // 90 leaves room for padding and rounding.
            Assert.InRange(Regex.Matches(html, "width:(\\d+)px;' class='ewa-fr'").Cast<Match>().Sum(m => int.Parse(m.Groups[1].Value)), 80, 90);
            Assert.Equal(width, sheet.Worksheet.Cells["A5"].ColumnWidth);
        }

        [Fact]
        public void ChangedDropDownSetsItsLinkedCellAndRecalculates()
        {
            // a drop-down as the publisher keeps it: its settings, and a placebo shape in its place
            string placebo = MeldeTra.Documents.Publisher.Publisher.PlaceboControlNamePrefix + "0a1b";
            byte[] content;
            using (var package = new ExcelPackage())
            {
                var ws = package.Workbook.Worksheets.Add("Sales");
                ws.Cells["E1"].Value = "North";
                ws.Cells["E2"].Value = "South";
                ws.Cells["E3"].Value = "West";
                ws.Cells["B1"].Value = 1d;
                // C1 = B1 * 100, so C1 shows the linked cell's value scaled up.
                ws.Cells["C1"].Formula = "B1*100";
                ws.Drawings.AddShape(placebo, eShapeStyle.Rect).SetPosition(3, 0, 1, 0);
                content = package.GetAsByteArray();
            }
            // ListIndex 1 selects North, the first item of $E$1:$E$3, so the index is 1-based
            // here.
            var dropDown = new MeldeTra.Documents.Publisher.FormControl
            {
                Type = (int)MeldeTra.Documents.Publisher.FormControlType.DropDown, Guid = Guid.NewGuid().ToString(),
                Range = "$E$1:$E$3", LinkedCell = "$B$1", ListIndex = 1, IsPlacebo = true, PlaceboName = placebo,
                Left = 48, Top = 45, Width = 96, Height = 15
            };
            var settings = new MeldeTra.Documents.Publisher.WorkbookSettings();
            settings.SheetSettings.Add(new MeldeTra.Documents.Publisher.WorksheetSettings { Name = "Sales" });
            settings.SheetSettings[0].FormControlSettings.Add(dropDown);

            HttpContext.Current = null;
            // The publisher's settings go in as the second argument, and the drop-down is rendered
            // from them.
            var book = new Webbook(content, settings, null, null, CultureInfo.InvariantCulture, true);
            book.OnCalculate();
            NewContext();
            Websheet sheet = book.Sheets[0];
            string html = ViewHandler.RenderPage(book, sheet, Path.GetTempPath(), false, false);
            Assert.Contains("<option selected>North</option><option>South</option><option>West</option></select>", html);

            // the browser sends the drop-down's choice (as the page's script does) and gets the recalculated sheet
            Match select = Regex.Match(html, "<select class='ewr-control' data-id='([^']+)'");
            Assert.True(select.Success, "the drop-down is rendered");
            // Value=2 picks West, the third item, so the browser sends a zero-based index; the
            // linked cell B1 gets 3.
            HttpContext context = NewContext("fc=" + select.Groups[1].Value + "&Value=2");
            ViewHandler.ApplyChange(sheet, context.Request);
            html = ViewHandler.RenderPage(book, sheet, Path.GetTempPath(), false, false);

            Assert.Contains("<option>South</option><option selected>West</option>", html);
            // C1 becomes 3 * 100 = 300.
            Assert.Matches("data-a1='C1'[^>]*>(<[^>]*>)*300<", html);
        }

        /// <summary>A local cube built by the OLAP stand-in from a staged text table: Product (Category), Time (Year), Amount.</summary>
        internal static string LocalCube()
        {
            string folder = Path.Combine(Path.GetTempPath(), "meldetraweb-cube-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The facts are Fruit 10 in 2008 and 50 in 2009, and Veg 7 in 2008. That gives totals
            // of Fruit 60, Veg 7, 2008 17, 2009 50 and 67 overall, the numbers the cube tests
            // assert.
            File.WriteAllText(Path.Combine(folder, "facts.csv"), "Category,Year,Amount\nFruit,2008,10\nFruit,2009,50\nVeg,2008,7\n");
            // Schema.ini tells the text driver that the file has a header row and comma
            // delimiters, and it types Amount as a double.
            File.WriteAllText(Path.Combine(folder, "Schema.ini"),
                "[facts.csv]\nColNameHeader=True\nFormat=Delimited(,)\nCol1=Category Text\nCol2=Year Text\nCol3=Amount Double\n");
            string cube = Path.Combine(folder, "sales.cub");
            // Opening this connection builds the cube file at LOCATION. CREATECUBE declares
            // Product and Time, each with an All level, plus Amount summed; INSERTINTO loads the
            // rows from facts.csv.
            new ADODB.ConnectionClass { Provider = "MSOLAP" }.Open(
                "LOCATION=" + cube + ";SOURCE_DSN=\"Data Source=" + folder + "\";" +
                "CREATECUBE=CREATE CUBE [Sales] (DIMENSION [Product], LEVEL [All Product] TYPE ALL, LEVEL [Category], " +
                "DIMENSION [Time] TYPE TIME, LEVEL [All Time] TYPE ALL, LEVEL [Year], MEASURE [Amount] FUNCTION SUM);" +
                "INSERTINTO=INSERT INTO [Sales] ([Product].[Category], [Time].[Year], [Amount]) SELECT Category, Year, Amount FROM [facts.csv]");
            return cube;
        }

        [Fact]
        public void OlapTreeOfACubeHasItsMeasuresAndDimensionsAndNodesCanBeRemoved()
        {
            var connection = new Microsoft.AnalysisServices.AdomdClient.AdomdConnection("Provider=MSOLAP.3;Data Source=" + LocalCube());
            connection.Open();
            var builder = new MeldeTra.Web.Controls.MdWebTreeBuilder();
            builder.Connection = connection;
            var tree = new MeldeTra.Web.Controls.UltraTree();

            // The builder reads the cube's structure through the open connection and fills the
            // tree under one node for the cube.
            builder.RebuidOlapTree(tree, "Sales");

            var cubeNode = tree.Nodes[0];
            Assert.Contains("Sales", cubeNode.TagString);
            var texts = cubeNode.Nodes.ConvertAll(n => n.Text);
            Assert.Contains("Product", texts);
            Assert.Contains("Time", texts);
            var product = cubeNode.Nodes.Find(n => n.Text == "Product");
            Assert.Same(cubeNode, product.Parent);
            // Remove detaches the node from its parent's list.
            product.Remove();
            Assert.DoesNotContain(product, cubeNode.Nodes);
        }

        [Fact]
        public void CubeFormulasShowTheNumbersOfALocalCube()
        {
            string cube = LocalCube();
            byte[] content;
            using (var package = new ExcelPackage())
            {
                var ws = package.Workbook.Worksheets.Add("Cube");
                ws.Cells["A1"].Formula = "CUBEMEMBER(\"Sales\",\"[Product].[Fruit]\")";
                // B1 takes its member from A1's CUBEMEMBER, and Fruit over all years is 10 + 50 =
                // 60.
                ws.Cells["B1"].Formula = "CUBEVALUE(\"Sales\",A1,\"[Measures].[Amount]\")";
                // Veg in 2008 is 7.
                ws.Cells["C1"].Formula = "CUBEVALUE(\"Sales\",\"[Product].[Veg]\",\"[Time].[2008]\",\"[Measures].[Amount]\")";
                content = package.GetAsByteArray();
            }

            HttpContext.Current = null;
            var connection = new OlapControls.MDConnection("Provider=MSOLAP.3;Data Source=" + cube) { Name = "Sales", CubeName = "Sales" };
            // Here the connection is handed to the book directly, not stored in the workbook's
            // long names as in the report tests.
            var book = new Webbook(content, null, new System.Collections.Generic.List<OlapControls.MDConnection> { connection }, null, CultureInfo.InvariantCulture, true);
            book.OnCalculate();
            NewContext();
            string html = ViewHandler.RenderPage(book, book.Sheets[0], Path.GetTempPath(), false, false);

            Assert.Contains(">Fruit<", html);
            Assert.Contains(">60<", html);
            Assert.Contains(">7<", html);
        }

        [Fact]
        public void OlapReportStoredInTheWorkbookRendersInTheSheet()
        {
            // the add-in keeps the connection and the report's settings as hidden long names of the workbook
            SpreadsheetGear.IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook(CultureInfo.InvariantCulture);
            workbook.Worksheets[0].Name = "Report";
            var connection = new OlapControls.MDConnection("Provider=MSOLAP.3;Data Source=" + LocalCube()) { Name = "Sales", CubeName = "Sales" };
            SpreadsheetGear.SSGStorage.DefineLongNameFromObject(workbook, "Connections", new List<OlapControls.MDConnection> { connection });
            var product = new OlapControls.MemberBrowserSettings { Hierarchy = new OlapControls.MdHierarchy { UniqueName = "[Product]" } };
            product.SelectedMembers.Add(new OlapControls.MdMember("Sales", "[Product].[Fruit]", "[Product]", "Fruit", "[Product].[Category]", "Fruit"));
            product.SelectedMembers.Add(new OlapControls.MdMember("Sales", "[Product].[Veg]", "[Product]", "Veg", "[Product].[Category]", "Veg"));
            var time = new OlapControls.MemberBrowserSettings { Hierarchy = new OlapControls.MdHierarchy { UniqueName = "[Time]" } };
            time.SelectedMembers.Add(new OlapControls.MdMember("Sales", "[Time].[2008]", "[Time]", "2008", "[Time].[Year]", "2008"));
            time.SelectedMembers.Add(new OlapControls.MdMember("Sales", "[Time].[2009]", "[Time]", "2009", "[Time].[Year]", "2009"));
            // The report's top-left cell is B3.
            workbook.Names.Add("VisualTable1", "=Report!$B$3");
            var report = new OlapControls.PivotTableControlSettings { Name = "VisualTable1", TopLeftCellName = "VisualTable1", ConnectionName = "Sales", CubeName = "Sales", WorksheetName = "Report" };
            report.RowSettings.Add(product);
            report.ColumnSettings.Add(time);
            SpreadsheetGear.SSGStorage.DefineLongNameFromObject(workbook, "PivotTables", new List<OlapControls.PivotTableControlSettings> { report });
            byte[] content = workbook.SaveToMemory(SpreadsheetGear.FileFormat.OpenXMLWorkbook);

            HttpContext.Current = null;
            var book = new Webbook(content, null, null, null, CultureInfo.InvariantCulture, true);
            book.OnCalculate();
            NewContext();
            string html = ViewHandler.RenderPage(book, book.Sheets[0], Path.GetTempPath(), false, false);

            // the report at B3: the years across, the categories down; Veg has no 2009; its cells, and only they, are marked
            Assert.Empty(book.ErrorList);
            // Years run across from C3, so 2009 is in D3; D4 holds Fruit's 2009 amount of 50, and
            // C5 holds Veg's 2008 amount of 7.
            Assert.Matches("data-pt='1'[^>]*data-a1='D3'[^>]*>(<[^>]*>)*2009<", html);
            Assert.Matches("data-pt='1'[^>]*data-a1='B4'[^>]*>(<[^>]*>)*Fruit<", html);
            Assert.Matches("data-a1='D4'[^>]*>(<[^>]*>)*50<", html);
            Assert.Matches("data-pt='1'[^>]*data-a1='C5'[^>]*>(<[^>]*>)*7<", html);
            // B2, above the report, carries no report mark.
            Assert.DoesNotMatch("data-pt='1'[^>]*data-a1='B2'", html);
        }

        [Fact]
        public void FormulaArgumentsAreSplitAtTopLevelCommasOnly()
        {
            NewContext();
            Webbook book = Open();
            // Commas inside a string, inside nested parentheses and inside a quoted sheet name all
            // belong to their argument.
            const string formula = "=CMicroLine(A1:E1,1,\"G1,G2\",IF(A1>0,1,2),'My, Sheet'!B2)";
            // Indexes are zero-based: 0 is A1:E1, 1 is 1, and 2 is the quoted string, quotes
            // included.
            Assert.Equal("\"G1,G2\"", book.GetArgument(formula, "CMicroLine", 2));
            Assert.Equal("IF(A1>0,1,2)", book.GetArgument(formula, "CMicroLine", 3));
            Assert.Equal("'My, Sheet'!B2", book.GetArgument(formula, "CMicroLine", 4));
            // Past the last argument the result is empty.
            Assert.Equal("", book.GetArgument(formula, "CMicroLine", 5));
            // This formula names MicroLine, not CMicroLine, so nothing is found.
            Assert.Equal("", book.GetArgument("=MicroLine(A1:E1)", "CMicroLine", 0));
        }

        [Fact]
        public void ViewerRefusesSessionsWithoutAValidLicence()
        {
            HttpContext context = NewContext("rid=1");
            // Initialized with this machine's name, the licence check reports invalid, and the
            // handler must answer the request for rid=1 with 403.
            EldaRex.ConnectionManager.Instance.Init(Environment.MachineName);
            Assert.False(EldaRex.ConnectionManager.Instance.IsValid);

            new ViewHandler().ProcessRequest(context);

            Assert.Equal(403, context.Response.StatusCode);
        }
    }
}
