using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Web;
using System.Web.SessionState;
using EldaRex.Forms;
using MeldeTra.Documents.Common;
using MeldeTra.Documents.Publisher;
using MeldeTra.Documents.Repository;
using MeldeTra.Documents.Spreadsheet;
using MeldeTra.Tools;
using MeldeTra.Web.Render;
using MeldeTra.Web.Spreadsheet;

namespace MeldeTra.Web.Site
{
    /// <summary>
    /// View.ashx: shows a sheet of a published workbook as HTML (cell styles as CSS, merges, links, micro charts,
    /// shapes and drop-downs). The workbook comes from the repository (rid, or its path b) or from the data folder (b), and stays
    /// in the session's document list (d); r and Value set a cell, fc and Value choose in a drop-down; both recalculate.
    /// </summary>
    public class ViewHandler : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext context)
        {
            HttpRequest request = context.Request;
            HttpResponse response = context.Response;

            if (!EldaRex.ConnectionManager.Instance.IsValid)
            {
                response.StatusCode = 403;
                response.ContentType = "text/plain";
                response.Write("No valid licence for this server, or too many concurrent users.\n" + EldaRex.ConnectionManager.Instance.ShowInfo());
                return;
            }

            Webbook book;
            try
            {
                book = GetBook(context);
            }
            catch (Exception ex)
            {
                response.StatusCode = 404;
                response.ContentType = "text/plain";
                response.Write(ex.Message);
                return;
            }

            Websheet sheet = GetSheet(book, request);
            if (request[RequestCubeField] != null && request[Constants.RequestSetValue] == null)
            {
                response.ContentType = "text/html";
                response.Write(MemberOptions(sheet, request[RequestCubeField]));
                return;
            }
            ApplyChange(sheet, request);

            bool gridLines = Param(request, Constants.RequestGridLines, Constants.RequestGridLinesLong) != "0";
            bool tabs = request[Constants.RequestShowTabs] != "0";

            response.ContentType = "text/html";
            response.Write(RenderView(book, sheet, request, context.Application["tmpPath"] as string, gridLines, tabs));
        }

        /// <summary>
        /// The page of the range r given without Value (with ca, its columns fitted to cw pixels, the sheet's widths restored
        /// afterwards), else of the whole sheet.
        /// </summary>
        public static string RenderView(Webbook book, Websheet sheet, HttpRequest request, string imagePath, bool gridLines, bool tabs)
        {
            string range = request[Constants.RequestSetValue] == null ? Param(request, Constants.RequestRange, Constants.RequestRangeLong) : null;
            double width;
            if (range != null && request[Constants.RequestIsCamera] != null && request[Constants.RequestIsCamera] != "0"
                && double.TryParse(request[Constants.RequestCameraWidth], NumberStyles.Float, CultureInfo.InvariantCulture, out width))
                sheet.FixRangeToWidth(book.Id, range, width);
            try
            {
                return RenderPage(book, sheet, imagePath, gridLines, tabs, range == null ? null : sheet.GetRange(range));
            }
            finally
            {
                sheet.RestoreOriginalWidth();
            }
        }

        /// <summary>The form control (drop-down) whose new list index (0-based) comes as Value.</summary>
        public const string RequestFormControl = "fc";

        /// <summary>A report command of the page (drill, sorta, sortd, clearsort, refresh) on the report cell rc ("row|col").</summary>
        public const string RequestReportCommand = "pc";
        public const string RequestReportCell = "rc";

        /// <summary>The cube-field cell (a report filter) whose new member (unique name) comes as Value; alone, its members are listed.</summary>
        public const string RequestCubeField = "cf";

        /// <summary>
        /// Applies a change from the page and recalculates: Value written to the cell r, or chosen in the
        /// drop-down fc (the sheet's form control sets its linked cell).
        /// </summary>
        public static void ApplyChange(Websheet sheet, HttpRequest request)
        {
            string range = Param(request, Constants.RequestRange, Constants.RequestRangeLong);
            string control = request[RequestFormControl];
            string value = request[Constants.RequestSetValue];
            int index;
            if (request[RequestReportCommand] != null && request[RequestReportCell] != null)
                ReportCommand(sheet, request[RequestReportCommand], request[RequestReportCell]);
            else if (request[RequestCubeField] != null && value != null)
                ChooseMember(sheet, request[RequestCubeField], value);
            else if (!string.IsNullOrEmpty(control) && sheet.Shapes.FormsShapes.ContainsKey(control) && int.TryParse(value, out index))
            {
                sheet.Shapes.ListIndexChanged(control, index);
                sheet.Calculate();
            }
            else if (!string.IsNullOrEmpty(range) && value != null)
            {
                double number;
                if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    sheet.SetValueAndCalculate(range, number);
                else
                    sheet.SetValueAndCalculate(range, value);
            }
        }

        /// <summary>
        /// Runs a report command on a member or value cell ("row|col") of a report through the book, where the report's
        /// matching Allow-Web option is on: drill (down, or up again, on a member), sorta / sortd / clearsort (on a member of
        /// the rows or columns, or on a value), refresh. Other cells of a report, and refused commands, leave it as it was.
        /// </summary>
        public static bool ReportCommand(Websheet sheet, string command, string cell)
        {
            Webbook book = sheet.Book;
            CellCoordinate coordinate = book.GetCellCoordinate(cell);
            OlapControls.PivotTableControlSettings report = sheet.GetPivotTable(coordinate.Row, coordinate.Column);
            if (report == null || !book.SetActivePivotTableRenderer(sheet.Name, coordinate))
                return false;
            Microsoft.AnalysisServices.AdomdClient.Member member;
            OlapControls.MemberBrowserSettings button;
            bool onMember = book.PivotTableRenderer.GetActiveMemberOnAxis(out member, out button);
            bool onRows = onMember && report.RowSettings.Contains(button);
            if (!onMember && !book.PivotTableRenderer.IsInCellset())
                return false;
            string css;
            switch (command)
            {
                case "drill":
                    if (!onMember || !(onRows ? report.AllowWebDrillDownRows : report.AllowWebDrillDownColumns))
                        return false;
                    book.PivotTableDoubleClicked(sheet.Name, coordinate);
                    return true;
                case "sorta":
                case "sortd":
                case "clearsort":
                    if (!(onMember ? (onRows ? report.AllowWebSortRows : report.AllowWebSortColumns) : report.AllowWebSortCellset))
                        return false;
                    return book.PivotTableCommand(command, sheet.Name, cell, out css);
                case "refresh":
                    book.RefreshPivotTable(sheet.Name, coordinate);
                    return true;
            }
            return false;
        }

        /// <summary>The cube field of the sheet, where it is no report filter or its report allows filter operations; else null.</summary>
        private static CubeFieldSettings OpenCubeField(Websheet sheet, string id, out OlapControls.PivotTableControlSettings report)
        {
            CubeFieldSettings field = sheet.GetCubeField(id);
            report = field == null ? null : sheet.GetPivotTable(field.Coordinate.Row, field.Coordinate.Column);
            return field != null && field.FilterSettings != null && (report == null || report.AllowWebReportFilter) ? field : null;
        }

        /// <summary>The members of a cube field's hierarchy, as MdWebTreeBuilder lists them (every level opened), in tree order.</summary>
        public static List<OlapControls.MdMember> Members(Websheet sheet, CubeFieldSettings field)
        {
            OlapControls.MdHierarchy hierarchy = ((OlapControls.MemberBrowserSettings)field.FilterSettings).Hierarchy;
            MeldeTra.Web.Controls.MdWebTreeBuilder builder = new MeldeTra.Web.Controls.MdWebTreeBuilder();
            builder.Connection = sheet.Book.ConnectionManager.Get(sheet.Book.WorkBook.Name + "|" + field.ConnectionName).Connection;
            MeldeTra.Web.Controls.UltraTree tree = new MeldeTra.Web.Controls.UltraTree();
            builder.RebuidMemberBrowserTree(new OlapControls.MdHierarchy { CubeName = field.CubeName, UniqueName = hierarchy.UniqueName, Type = hierarchy.Type }, tree, field.CubeName);
            List<MeldeTra.Web.Controls.UltraTreeNode> nodes = new List<MeldeTra.Web.Controls.UltraTreeNode>(tree.Nodes);
            List<OlapControls.MdMember> members = new List<OlapControls.MdMember>();
            for (int i = 0; i < nodes.Count; i++)
            {
                OlapControls.MdMember member = nodes[i].Tag as OlapControls.MdMember;
                if (member == null)
                    continue;
                members.Add(member);
                builder.ExpandNode(nodes[i], false);
                nodes.InsertRange(i + 1, nodes[i].Nodes);
            }
            return members;
        }

        /// <summary>The page's list of the members a cube field may show (none where its report allows no filter operations).</summary>
        public static string MemberOptions(Websheet sheet, string id)
        {
            OlapControls.PivotTableControlSettings report;
            CubeFieldSettings field = OpenCubeField(sheet, id, out report);
            StringBuilder html = new StringBuilder();
            if (field != null)
                foreach (OlapControls.MdMember member in Members(sheet, field))
                    html.Append(string.Format("<option value='{0}'{1}>{2}</option>", HttpUtility.HtmlAttributeEncode(member.UniqueName),
                        member.UniqueName == field.CurrentPageName ? " selected" : "", HttpUtility.HtmlEncode(member.Caption)));
            return html.ToString();
        }

        /// <summary>
        /// A member of its hierarchy becomes the cube field's current member (and its report filter's): the field's report is run
        /// again with it and then the sheet recalculated. Refused where the report allows no filter operations.
        /// </summary>
        public static bool ChooseMember(Websheet sheet, string id, string uniqueName)
        {
            OlapControls.PivotTableControlSettings report;
            CubeFieldSettings field = OpenCubeField(sheet, id, out report);
            OlapControls.MdMember member = field == null ? null : Members(sheet, field).Find(m => m.UniqueName == uniqueName);
            if (member == null)
                return false;
            field.CurrentPageName = member.UniqueName;
            OlapControls.MemberBrowserSettings filter = (OlapControls.MemberBrowserSettings)field.FilterSettings;
            filter.SelectedMembers.Clear();
            filter.SelectedMembers.Add(member);
            sheet.Book.AsFormulaEngine.AddCubeMemberTag(sheet.Book.WorkBook.Name + "|" + field.ConnectionName, member.UniqueName,
                field.Coordinate.Row, field.Coordinate.Column, sheet.Worksheet);
            if (report != null)
                sheet.Book.RefreshPivotTable(sheet.Name, field.Coordinate);
            sheet.Calculate();
            return true;
        }

        /// <summary>The session's book d, or a book opened from the repository (rid) or the data folder (b).</summary>
        public static Webbook GetBook(HttpContext context)
        {
            HttpRequest request = context.Request;
            DocumentList documents = context.Session[Constants.SessionDocument] as DocumentList;
            if (documents == null)
            {
                documents = new DocumentList();
                context.Session[Constants.SessionDocument] = documents;
            }

            string id = request[Constants.RequestDocumentId];
            if (!string.IsNullOrEmpty(id) && documents.ContainsKey(id))
                return (Webbook)documents[id];

            byte[] content;
            WorkbookSettings settings = null;
            List<OlapControls.MDConnection> connections = null;
            string rid = request[Constants.RequestRepositoryId];
            string path = Param(request, Constants.RequestWorkbookPath, Constants.RequestWorkbookPathLong);
            if (string.IsNullOrEmpty(rid) && !string.IsNullOrEmpty(path))
                rid = RepositoryIdOfPath(context, path);
            if (!string.IsNullOrEmpty(rid))
            {
                RepositoryManager rx = (RepositoryManager)context.Application[Constants.RepositoryManager];
                StoreManager sm = rx.GetStoreManager();
                RepositoryObject obj = sm.GetObject(rid);
                if (obj == null || obj.Type != ObjectType.Workbook)
                    throw new FileNotFoundException("No published workbook " + rid);
                sm.LoadContent(obj);
                content = obj.BinaryContent;
                if (!string.IsNullOrEmpty(obj.TextContent))
                    settings = GenericXmlSerializer.Deserialize<WorkbookSettings>(obj.TextContent);
                // the book's connections as published: their cube files mapped under the data path
                connections = CubeProjectHelper.LoadChildConnections(rid);
            }
            else if (!string.IsNullOrEmpty(path))
            {
                string data = Path.GetFullPath((string)context.Application[Constants.DataPath]);
                string file = Path.GetFullPath(Path.Combine(data, path));
                if (!file.StartsWith(data) || !File.Exists(file))
                    throw new FileNotFoundException("No workbook " + path);
                content = File.ReadAllBytes(file);
            }
            else
                throw new FileNotFoundException("No workbook given (rid or b).");

            Webbook book = new Webbook(content, settings, connections != null && connections.Count > 0 ? connections : null, null, CultureInfo.CurrentCulture, true);
            book.OnCalculate();
            documents[book.Id] = book;
            return book;
        }

        /// <summary>
        /// The id of the published workbook at a repository path ("Folder/Book.xlsx", the add-in's link) that the user may
        /// read: the Repository account given as UID/PWD reads all, others what the repository grants them; else null.
        /// </summary>
        public static string RepositoryIdOfPath(HttpContext context, string path)
        {
            StoreManager sm = ((RepositoryManager)context.Application[Constants.RepositoryManager]).GetStoreManager();
            IPrincipal admin = RepositoryService.Account(context.Application, context.Request[Constants.RequestUser], context.Request[Constants.RequestPassword]);
            RepositoryObject obj = admin != null ? sm.GetObjectByPath(path)
                : sm.GetObjectByPath(path, context.User ?? new GenericPrincipal(new GenericIdentity(""), new string[0]));
            return obj != null && obj.Type == ObjectType.Workbook ? obj.Id : null;
        }

        public static Websheet GetSheet(Webbook book, HttpRequest request)
        {
            string name = Param(request, Constants.RequestSheetName, Constants.RequestSheetNameLong);
            if (!string.IsNullOrEmpty(name) && book.Sheets.ContainsName(name))
                return book.Sheets[name];
            int index;
            if (int.TryParse(Param(request, Constants.RequestSheetNumber, Constants.RequestSheetNumberLong), out index))
            {
                foreach (Websheet s in book.Sheets)
                    if (s.Worksheet.Index == index)
                        return s;
            }
            return book.Sheets[0];
        }

        /// <summary>The page: tabs, the sheet's CSS classes, its cells (or only range's) as HTML, shapes and drop-downs above them.</summary>
        public static string RenderPage(Webbook book, Websheet sheet, string imagePath, bool gridLines, bool tabs, SpreadsheetGear.IRange range = null)
        {
            sheet.ImagePath = imagePath;
            sheet.GenerateCellStyles();
            sheet.MergeSheet();
            sheet.GetMicroChartsBitmaps();

            // the used cells, and the cells their text runs over
            SpreadsheetGear.IRange used = sheet.Worksheet.UsedRange;
            int lastRow = used.Row + used.RowCount - 1;
            int lastColumn = used.Column + used.ColumnCount - 1;
            if (sheet.MergeRange != null)
                lastColumn = Math.Max(lastColumn, sheet.MergeRange.Column + sheet.MergeRange.ColSpan);

            BlockGrid grid = new BlockGrid(sheet,
                range != null ? new CellCoordinate(range.Row, range.Column) : new CellCoordinate(sheet.FirstVisibleRow, sheet.FirstVisibleColumn),
                range != null ? new CellCoordinate(range.Row + range.RowCount - 1, range.Column + range.ColumnCount - 1) : new CellCoordinate(lastRow, lastColumn),
                new Size(int.MaxValue / 2, int.MaxValue / 2), new Size(int.MaxValue / 2, int.MaxValue / 2), Point.Empty);
            grid.ShowGridLines = gridLines;
            grid.ImagePath = imagePath;
            grid.Calculate();

            StringBuilder html = new StringBuilder();
            html.Append("<!DOCTYPE html><html><head><meta charset='utf-8'/><title>" + HttpUtility.HtmlEncode(book.Name) + "</title>");
            html.Append("<link rel='stylesheet' href='Styles/sheet.css'/>");
            html.Append("<style>" + sheet.CssClasses + "</style></head><body>");
            string self = "View.ashx?" + Constants.RequestDocumentId + "=" + HttpUtility.UrlEncode(book.Id);
            if (tabs)
            {
                html.Append("<div class='ewr-tabs'>");
                foreach (Websheet s in book.Sheets)
                    html.Append(string.Format("<a class='{0}' href='{1}&{2}={3}'>{4}</a>", s == sheet ? "ewr-tab ewr-tab-active" : "ewr-tab",
                        self, Constants.RequestSheetNumber, s.Worksheet.Index, HttpUtility.HtmlEncode(s.Name)));
                html.Append("</div>");
            }
            // a range alone: the shapes placed from its top left corner and clipped to it
            Point origin = range == null ? Point.Empty : new Point(sheet.GetColumnPosition(range.Column), sheet.GetRowPosition(range.Row));
            html.Append("<div class='ewr-sheet' data-view='" + self + "&" + Constants.RequestSheetNumber + "=" + sheet.Worksheet.Index + "'"
                + (range == null ? "" : " style='display:inline-block;overflow:hidden;'") + ">");
            html.Append(grid.Render());

            foreach (WebImage image in sheet.GetImages(false))
            {
                if (image.bmp == null)
                    continue;
                string file = "X" + Guid.NewGuid().ToString() + ".png";
                image.bmp.Save(Path.Combine(imagePath, file), ImageFormat.Png);
                html.Append(string.Format("<img class='ewr-shape' src='Tmp/{0}' style='left:{1}px;top:{2}px;width:{3}px;height:{4}px;z-index:{5};'/>",
                    file, image.Left - origin.X, image.Top - origin.Y, image.Width, image.Height, 10 + image.zOrder));
            }

            foreach (FormsShape control in sheet.Shapes.GetShapes())
            {
                if (control.List == null)
                    continue;
                html.Append(string.Format("<select class='ewr-control' data-id='{0}' style='left:{1}px;top:{2}px;width:{3}px;height:{4}px;'>",
                    HttpUtility.HtmlAttributeEncode(control.Id), control.Left - origin.X, control.Top - origin.Y, control.Width, control.Height));
                for (int i = 0; i < control.List.Length; i++)
                    html.Append(string.Format("<option{0}>{1}</option>", i == control.ListIndex ? " selected" : "", HttpUtility.HtmlEncode(control.List[i])));
                html.Append("</select>");
            }
            html.Append("</div>");
            html.Append(Script);
            html.Append("</body></html>");
            return html.ToString();
        }

        // links (link='sheet|row|col|url|tosheet') and drop-downs (a changed index goes to the form control, which sets its linked cell);
        // report cells (data-pt): a double-click drills down or up, the right button opens the report commands; a filter cell's icon
        // (data-cf) lists its hierarchy's members, the one chosen becomes the filter's member
        private const string Script = @"<script>
(function(){var v=document.querySelector('.ewr-sheet').getAttribute('data-view');
document.addEventListener('click',function(e){var t=e.target.closest('td[link]');if(!t)return;var p=t.getAttribute('link').split('|');
if(p[3])window.open(p[3]);else if(p[4])location.href=v.replace(/&s=\d+/,'')+'&sn='+encodeURIComponent(p[4]);});
document.querySelectorAll('select.ewr-control').forEach(function(s){s.addEventListener('change',function(){
location.href=v+'&fc='+encodeURIComponent(s.getAttribute('data-id'))+'&Value='+s.selectedIndex;});});
function menu(t,h,go){var o=document.querySelector('.ewr-menu');if(o)o.remove();var m=document.createElement('select'),r=t.getBoundingClientRect();
m.className='ewr-menu';m.size=6;m.innerHTML=h;m.style.cssText='position:absolute;z-index:99;left:'+(r.left+scrollX)+'px;top:'+(r.bottom+scrollY)+'px';
m.onchange=function(){location.href=v+go+encodeURIComponent(m.value);};document.body.appendChild(m);m.focus();}
document.addEventListener('dblclick',function(e){var t=e.target.closest('td[data-pt]');if(t)location.href=v+'&pc=drill&rc='+encodeURIComponent(t.id);});
document.addEventListener('contextmenu',function(e){var t=e.target.closest('td[data-pt]');if(!t)return;e.preventDefault();
menu(t,'<option value=drill>Drill Down/Up</option><option value=sorta>Sort Ascending</option><option value=sortd>Sort Descending</option>'+
'<option value=clearsort>Clear Sort</option><option value=refresh>Refresh Report</option>','&rc='+encodeURIComponent(t.id)+'&pc=');});
document.addEventListener('click',function(e){var t=e.target.closest('td[data-cf]');if(!t||e.target.tagName!='IMG')return;var f=t.getAttribute('data-cf');
fetch(v+'&cf='+encodeURIComponent(f)).then(function(r){return r.text();}).then(function(h){if(h)menu(t,h,'&cf='+encodeURIComponent(f)+'&Value=');});});})();
</script>";

        private static string Param(HttpRequest request, string key, string longKey)
        {
            return request[key] ?? request[longKey];
        }
    }
}
