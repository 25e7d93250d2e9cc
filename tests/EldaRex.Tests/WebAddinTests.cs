using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using EldaRex.Designer;
using CubeBuilder;
using EldaRex.Designer.WebService;
using Infragistics.Win.UltraWinTree;
using Microsoft.AnalysisServices.AdomdClient;
using MeldeTra.Documents.Publisher;
using MeldeTra.Documents.Repository;
using MeldeTra.Tools;
using MDConnection = OlapControls.MDConnection;
using MappingInfo = OlapControls.MappingInfo;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace EldaRex.Tests
{
    public class WebAddinTests : IClassFixture<RepositorySite>
    {
        private readonly RepositorySite _site;

        public WebAddinTests(RepositorySite site)
        {
            _site = site;
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        private void Connect(RepositoryTree tree)
        {
            tree.Username = RepositorySite.User;
            tree.Password = RepositorySite.Password;
            tree.ApplicationPath = _site.ApplicationPath;
            tree.Connect(false);
        }

        // The admin tree connects with the SOAP header account, shows the root and adds a folder under it
        [Fact]
        public void AdminTreeBrowsesAndAddsAFolder()
        {
            using (Form form = new Form())
            {
                RepositoryTree tree = new RepositoryTree() { AdminMode = true };
                form.Controls.Add(tree);
                form.Show();
                Connect(tree);
                Assert.True(tree.WebServiceClient.IsAdmin, Field<ErrorProvider>(tree, "errorProvider").GetError(Field<Control>(tree, "textBoxApplicationPath")));
                UltraTree ultraTree = Field<UltraTree>(tree, "tree");
                Assert.Equal("0", ultraTree.Nodes[0].Key);

                typeof(RepositoryTree).GetMethod("AddFolder", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, null);

                string id = tree.SelectedObject.Id;
                EldaRex.Designer.WebService.RepositoryContainer root = tree.WebServiceClient.RepositoryService.GetObjectTree();
                Assert.Contains(root.Children, c => c.Id == id && c.Type == EldaRex.Designer.WebService.ObjectType.Folder);
            }
        }

        // Ending a label edit unchanged (as Enter does) shows each node's own name: a workbook's full name after its
        // label was edited without its extension, then a new folder's name after that
        [Fact]
        public void UnchangedLabelEditsKeepEachNodesName()
        {
            using (Form form = new Form())
            {
                RepositoryTree tree = new RepositoryTree() { AdminMode = true };
                form.Controls.Add(tree);
                form.Show();
                Connect(tree);
                UltraTree ultraTree = Field<UltraTree>(tree, "tree");
                UltraTreeNode book = ultraTree.Nodes[0].Nodes.Add("book", "Sales.xlsx");
                book.Tag = new EldaRex.Designer.WebService.RepositoryObject() { Id = "book", Name = "Sales.xlsx", Type = EldaRex.Designer.WebService.ObjectType.Workbook };
                Action<UltraTreeNode> endEdit = node => Field<TreeNode>(node, "Inner").EndEdit(false);
                ultraTree.ActiveNode = book;
                book.BeginEdit();
                endEdit(book);
                Assert.Equal("Sales.xlsx", book.Text);

                ultraTree.ActiveNode = ultraTree.Nodes[0];
                typeof(RepositoryTree).GetMethod("AddFolder", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, null);
                endEdit(tree.SelectedNode);
                Assert.Equal(tree.SelectedObject.Name, tree.SelectedNode.Text);
            }
        }

        // The plain tree (no address bar or tool strip) is laid out: the tree fills the control and follows its size
        [Fact]
        public void PlainTreeFillsTheControlAndFollowsItsSize()
        {
            using (Form form = new Form())
            {
                RepositoryTree tree = new RepositoryTree() { ShowPlainTree = true };
                form.Controls.Add(tree);
                form.Show();
                tree.Size = new System.Drawing.Size(300, 200);
                Assert.Equal(tree.ClientRectangle, Field<UltraTree>(tree, "tree").Bounds);
            }
        }

        // The active workbook goes up with its publish settings (002 Publisher) and appears in the tree; the site
        // renders it (with the native stand-in found beside the site's assemblies)
        [Fact]
        public void PublishUploadsTheActiveWorkbookWithItsSettings()
        {
            Excel.Application excel = new Excel.ApplicationClass();
            Excel.Workbook book = excel.Workbooks.Add();
            ((Excel.Worksheet)book.Worksheets[1]).Cells[1, 1].Value2 = 42;
            EldaRex.Designer.Properties.Settings.Default.WebServiceApplicationURL = _site.ApplicationPath;
            using (frmPublish form = new frmPublish() { ExcelApp = excel, UserName = RepositorySite.User, Password = RepositorySite.Password })
            {
                form.Show();
                Application.DoEvents();
                EldaRex.Designer.WebService.RepositoryObject published = form.Publish("0", "Sales.xlsx", "");

                EldaRex.Designer.WebService.RepositoryObject stored = form.repositoryTree.WebServiceClient.RepositoryService.LoadObjectWithContent(published.Id);
                Assert.Equal("Sales.xlsx", stored.Name);
                Assert.NotEmpty(stored.BinaryContent);
                Assert.NotNull(GenericXmlSerializer.Deserialize<WorkbookSettings>(stored.TextContent));
                Assert.Contains(">42<", new WebClient().DownloadString(_site.ApplicationPath + "/Probe.ashx?rid=" + published.Id));
            }
        }

        // error boxes keep the message of any exception, and read the service's fault detail
        [Fact]
        public void ErrorDetailsKeepTheMessageAndReadTheFaultDetail()
        {
            Assert.Equal("disk full", ErrorHandler.HandleException(new InvalidOperationException("disk full")).Message);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<detail><Error xmlns='http://tempuri.org/RepositoryService'><ErrorNumber>7</ErrorNumber>"
                + "<ErrorMessage>Locked</ErrorMessage><ErrorSource>Store</ErrorSource></Error></detail>");
            ErrorHandler.ErrorDetails details = ErrorHandler.HandleException(
                new SoapException("fault", SoapException.ServerFaultCode, "", doc.DocumentElement));
            Assert.Equal("7", details.Number);
            Assert.Equal("Locked", details.Message);
        }

        // The schedule dialog hands back the trigger, its days and the task it edits
        [Fact]
        public void TaskSchedulerKeepsTheScheduleAndItsTask()
        {
            WebTaskDefinition td = new WebTaskDefinition() { TaskId = "cube-1", Type = WebTaskDefinition.TriggerType.Weekly, StartDate = new DateTime(2026, 1, 5, 3, 0, 0) };
            td.DayOfWeek[2] = true;
            using (frmTaskScheduler form = new frmTaskScheduler())
            {
                form.SetTaskDefinition(td);
                Assert.True(form.chkEnableSchedule.Checked);
                WebTaskDefinition result = form.GetTaskDefinition();
                Assert.Equal("cube-1", result.TaskId);
                Assert.Equal(WebTaskDefinition.TriggerType.Weekly, result.Type);
                Assert.Equal(new[] { false, false, true, false, false, false, false }, result.DayOfWeek);
                Assert.Equal(td.StartDate, result.StartDate);
            }
        }

        /// <summary>The folder of a test's sales cube source (sales.db) and its designer's cube file.</summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "eldarex-cube-" + Guid.NewGuid().ToString("N"));

        /// <summary>Runs SQL on the SQLite source of the sales cube.</summary>
        private void Execute(params string[] statements)
        {
            using (var db = new OdbcConnection("Driver=SQLite3;Database=" + Path.Combine(_folder, "sales.db")))
            {
                db.Open();
                foreach (string sql in statements)
                    using (var command = new OdbcCommand(sql, db))
                        command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A workbook with the embedded cube project Sales (Amount by Region, from the table sales of the source) published
        /// as name through the add-in, beside a local cube connection of the same name (its own Sales.cub, built from the
        /// source's first rows), one named Sales/EU on that cube, and A and B on two cubes of one file name (a/Totals.cub of
        /// those rows, b/Totals.cub of West's alone), C before them on x/Totals (B).cub (B's renamed name) of those rows, B/1
        /// and B_1 on own/Sales.cub and c/Sales.cub (West's), both renamed Sales (B_1).cub: the objects the server made
        /// under it, the book's id, and the service as the add-in calls it.
        /// </summary>
        private EldaRex.Designer.WebService.RepositoryObject[] PublishSalesCube(string name, out string bookId, out EldaRex.Designer.WebService.RepositoryService service)
        {
            Directory.CreateDirectory(_folder);
            Execute("CREATE TABLE sales (Region VARCHAR(20), Amount DOUBLE)", "INSERT INTO sales VALUES ('East',10),('West',20)");
            string own = Path.Combine(Directory.CreateDirectory(Path.Combine(_folder, "own")).FullName, "Sales.cub"), folder, file;
            string a = Path.Combine(Directory.CreateDirectory(Path.Combine(_folder, "a")).FullName, "Totals.cub"), b = Path.Combine(Directory.CreateDirectory(Path.Combine(_folder, "b")).FullName, "Totals.cub");
            var project = new CubeProject() { CubeName = "Sales", SQL = "SELECT Region, Amount FROM sales WHERE Region = 'West'", CubeFile = b };
            project.ConnectionInfo = new ConnectionInfo { ConnectionName = "sales", ConnectionType = ConnectionTypes.ODBC, ConnectionString = "Driver=SQLite3;Database=" + Path.Combine(_folder, "sales.db") };
            var region = new CubeDimension("Region", "Region", CubeDimension.eDimensionType.Regular);
            region.Levels.Add(new CubeLevel("Region", "Region"));
            project.CubeDimensionList.Add(region);
            project.CubeMeasuresList.Add(new CubeMeasure("Amount", "Amount"));
            Assert.True(DatasetTransformation.TransformAnBuildCubeSync(project, out folder, out file, 30), DatasetTransformation.ErrorMessage);
            project.SQL = "SELECT Region, Amount FROM sales";
            project.CubeFile = own;
            Assert.True(DatasetTransformation.TransformAnBuildCubeSync(project, out folder, out file, 30), DatasetTransformation.ErrorMessage);
            File.Copy(own, a);
            string x = Path.Combine(Directory.CreateDirectory(Path.Combine(_folder, "x")).FullName, "Totals (B).cub"), west = Path.Combine(Directory.CreateDirectory(Path.Combine(_folder, "c")).FullName, "Sales.cub");
            File.Copy(own, x);
            File.Copy(b, west);
            project.CubeFile = Path.Combine(_folder, "Sales.cub");
            File.WriteAllBytes(project.CubeFile, new byte[] { 0 });

            Excel.Application excel = new Excel.ApplicationClass();
            Excel.Workbook book = excel.Workbooks.Add();
            string[] names = { "(Embedded Cube Project 'Sales')", "Sales", "C", "A", "B", "Sales/EU", "B/1", "B_1" };
            for (int row = 0; row < names.Length; row++)
                ((Excel.Worksheet)book.Worksheets[1]).Cells[row + 1, 1].Formula = "=CUBEVALUE(\"" + names[row] + "\",\"[Measures].[Amount]\")";
            LansaNo.ExcelStorage.DefineLongNameFromObject(book, "EmbeddedCubeProjectList", new List<CubeProject> { project });
            LansaNo.ExcelStorage.DefineLongNameFromObject(book, "Connections", new List<MDConnection> {
                new MDConnection("Provider=MSOLAP.2;Data Source=" + project.CubeFile) { Name = "(Embedded Cube Project 'Sales')", CubeName = "Sales", MappingInfo = new MappingInfo() },
                new MDConnection("Provider=MSOLAP.3;Data Source=" + own) { Name = "Sales", CubeName = "Sales" },
                new MDConnection("Provider=MSOLAP.3;Data Source=" + x) { Name = "C", CubeName = "Sales" },
                new MDConnection("Provider=MSOLAP.3;Data Source=" + a) { Name = "A", CubeName = "Sales" },
                new MDConnection("Provider=MSOLAP.3;Data Source=" + b) { Name = "B", CubeName = "Sales" },
                new MDConnection("Provider=MSOLAP.3;Data Source=" + own) { Name = "Sales/EU", CubeName = "Sales" },
                new MDConnection("Provider=MSOLAP.3;Data Source=" + own) { Name = "B/1", CubeName = "Sales" },
                new MDConnection("Provider=MSOLAP.3;Data Source=" + west) { Name = "B_1", CubeName = "Sales" } });
            EldaRex.Designer.Properties.Settings.Default.WebServiceApplicationURL = _site.ApplicationPath;
            using (frmPublish form = new frmPublish() { ExcelApp = excel, UserName = RepositorySite.User, Password = RepositorySite.Password })
            {
                form.Show();
                Application.DoEvents();
                EldaRex.Designer.WebService.RepositoryObject published = form.Publish("0", name, "");
                service = form.repositoryTree.WebServiceClient.RepositoryService;
                bookId = published.Id;
                return ((EldaRex.Designer.WebService.RepositoryContainer)service.GetObjectTree().Children.Single(c => c.Id == published.Id)).Children;
            }
        }

        // A workbook with an embedded cube project (beside a connection of the same name) goes up; on the server its
        // connection is mapped to the uploaded cube file, the project is scheduled and built from its source (with a row
        // added since), the connection then checks out, the viewer computes the book's cube formulas on that built copy and
        // on each other connection's own cube, and the viewer link reaches the view (which refuses without a licence)
        [Fact]
        public void PublishedCubeProjectIsScheduledBuiltAndItsConnectionChecked()
        {
            EldaRex.Designer.WebService.RepositoryService service;
            string bookId;
            var children = PublishSalesCube("Cubes.xlsx", out bookId, out service);
            string projectId = children.Single(c => c.Type == EldaRex.Designer.WebService.ObjectType.CubeProject).Id;
            string connectionId = children.Single(c => c.Name == "(Embedded Cube Project 'Sales')").Id;

            WebTaskDefinition task = new WebTaskDefinition() { TaskId = projectId, Type = WebTaskDefinition.TriggerType.Daily, StartDate = new DateTime(2026, 1, 5, 3, 0, 0) };
            service.UpdateScheduleTask(projectId, GenericXmlSerializer.Serialize(task));
            Assert.Equal(projectId, GenericXmlSerializer.Deserialize<CubeProjectContainer>(service.LoadObjectWithContent(projectId).TextContent).TaskDefinition.TaskId);

            string connection = service.LoadObjectWithContent(connectionId).TextContent;
            Assert.NotEqual("", service.TestConnection(connectionId, connection));
            Execute("INSERT INTO sales VALUES ('East',5)");
            Assert.Equal(EldaRex.Designer.WebService.RespositoryServiceReturnType.OK, service.BuildCube(projectId));
            Assert.Equal("", service.TestConnection(connectionId, connection));
            string page = new WebClient().DownloadString(_site.ApplicationPath + "/Probe.ashx?rid=" + bookId);
            Assert.Equal(new[] { "35", "30", "30", "30", "20", "30", "30", "20" }, Regex.Matches(page, ">([0-9.]+)<").Cast<Match>().Select(m => m.Groups[1].Value));

            HttpWebRequest request = WebRequest.CreateHttp(_site.ApplicationPath + "/?Workbook=Cubes.xlsx&ShowTabs=true&UID=admin&PWD=secret");
            WebException refused = Assert.Throws<WebException>(() => request.GetResponse());
            Assert.Equal(HttpStatusCode.Forbidden, ((HttpWebResponse)refused.Response).StatusCode);
            Directory.Delete(_folder, true);
        }

        /// <summary>Runs the action a scheduled cube build registers: BuildCube.exe &lt;task id&gt; from the site's bin.</summary>
        private int RunScheduledTask(string taskId, out string message)
        {
            using (Process process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(_site.Folder, "bin", "BuildCube.exe") + "\" " + taskId)
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                message = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        // The scheduled task's action (BuildCube.exe with the task id) builds the published project into the server's
        // cube with the rows added since; an unknown task id is refused with a message and touches no cube
        [Fact]
        public void ScheduledTaskBuildsThePublishedCubeWithTheNewRows()
        {
            EldaRex.Designer.WebService.RepositoryService service;
            string bookId;
            var children = PublishSalesCube("Scheduled.xlsx", out bookId, out service);
            string projectId = children.Single(c => c.Type == EldaRex.Designer.WebService.ObjectType.CubeProject).Id;
            string cube = Path.Combine(_site.Folder, "App_Data", "Data", children.Single(c => c.Name == "Sales.cub").Reference1);
            WebTaskDefinition task = new WebTaskDefinition() { TaskId = projectId, Type = WebTaskDefinition.TriggerType.Weekly, RepeatInterval = 60, RepeatDuration = 120, StartDate = new DateTime(2026, 1, 5, 3, 0, 0) };
            task.DayOfWeek[1] = task.DayOfWeek[4] = true;
            service.UpdateScheduleTask(projectId, GenericXmlSerializer.Serialize(task));
            Execute("INSERT INTO sales VALUES ('East',5),('North',7)");

            string message;
            Assert.NotEqual(0, RunScheduledTask("no-such-task", out message));
            Assert.Contains("no-such-task", message);
            Assert.Equal(new byte[] { 0 }, File.ReadAllBytes(cube));

            Assert.True(RunScheduledTask(projectId, out message) == 0, message);
            using (var olap = new AdomdConnection("Provider=MSOLAP.3;Data Source=" + cube))
            {
                olap.Open();
                CellSet cells = new AdomdCommand("SELECT [Measures].[Amount] ON 0, [Region].[Region].Members ON 1 FROM [Sales]", olap).ExecuteCellSet();
                Assert.Equal(new[] { "East 15", "North 7", "West 20" }, Enumerable.Range(0, 3).Select(r => cells.Axes[1].Positions[r].Members[0].Caption + " " + cells[0, r].Value));
            }
            Directory.Delete(_folder, true);
        }
    }
}
