/*
 * Calls the repository web service as a plain object, with the administrator's credentials in its
 * auth header, the way the Excel add-in reaches it over SOAP. NewService builds a throwaway site
 * folder whose App_Data configuration names the administrator account. It then puts a BaseConfig,
 * the data path and an initialized RepositoryManager into a made-up request's application state
 * before creating the service. The tests publish, browse, move, delete and rename, and check
 * return codes, the stored files and the resulting tree.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using EldaRex.Forms;
using MeldeTra.Documents.Repository;
using MeldeTra.Web;
using MeldeTra.Web.Site;
using Xunit;

namespace MeldeTraWeb.Tests
{
    /// <summary>The repository web service (WebService/Repository.asmx) as the Excel add-in calls it.</summary>
    public class RepositoryServiceTests
    {
        private static RepositoryService NewService(string site)
        {
            Directory.CreateDirectory(Path.Combine(site, "App_Data"));
            File.WriteAllText(Path.Combine(site, "App_Data", "base.exe"), "");
            // The Repository setting holds the administrator account as user;password, and the
            // header set below repeats it.
            File.WriteAllText(Path.Combine(site, "App_Data", "base.exe.config"),
                "<?xml version='1.0' encoding='utf-8'?><configuration><appSettings><add key='Repository' value='admin;secret'/></appSettings></configuration>");
            HttpContext.Current = null;
            // the XML serializer reads its diagnostics switch from the configuration once: here, outside the made-up request
            MeldeTra.Tools.GenericXmlSerializer.Serialize(new MappingContainer());
            var config = new BaseConfig(site);
            HttpContext context = WebViewerTests.NewContext();
            context.Application[Constants.BaseConfig] = config;
            context.Application[Constants.DataPath] = Path.Combine(site, "Data");
            RepositoryManager rx = RepositoryManager.GetInstance();
            rx.Init(Global.RepositoryConnectionString(site, "Data Source=Repository.db"));
            context.Application[Constants.RepositoryManager] = rx;
            return new RepositoryService { ServiceAuthHeaderValue = new ServiceAuthHeader { Username = "admin", Password = "secret" } };
        }

        [Fact]
        public void AdministratorPublishesBrowsesAndMovesWorkbooks()
        {
            string site = Path.Combine(Path.GetTempPath(), "meldetra-site-" + Guid.NewGuid().ToString("N"));
            byte[] content = WebViewerTests.Workbook();
            RepositoryService service = NewService(site);
            // The header matches the configured account, so the caller counts as administrator;
            // CheckConnection answers with its own argument.
            Assert.True(service.IsAdmin());
            Assert.Equal("A", service.CheckConnection("A"));

            // Parent id "0" is the root, the same id the tree is read from at the end.
            RepositoryContainer reports = service.AddFolder("Reports", "0");
            RepositoryContainer archive = service.AddFolder("Archive", "0");
            // The cube travels as an attached data container and shows up in the tree as a child
            // object of the workbook.
            RepositoryObject book = service.UploadWorkBook(reports.Id, content, "", "Sales.xlsx", "Sales.xlsx", null,
                new[] { new DataContainer { Name = "Sales.cub", Data = new byte[] { 1, 2, 3 } } });

            RepositoryContainer tree = service.GetObjectTree();
            var published = (RepositoryContainer)((RepositoryContainer)tree.Children.Single(c => c.Name == "Reports")).Children.Single();
            Assert.Equal(ObjectType.Workbook, published.Type);
            Assert.Equal(ObjectType.CubeFile, published.Children.Single().Type);
            // Attached data is written to disk under the data path, in a folder named by the
            // workbook's id.
            Assert.True(File.Exists(Path.Combine(site, "Data", book.Id, "Sales.cub")));
            Assert.Equal(content, service.LoadObjectWithContent(book.Id).BinaryContent);
            // The name check ignores case: sales.xlsx finds Sales.xlsx.
            Assert.True(service.ChildNameExists(reports.Id, "sales.xlsx"));

            // the add-in's viewer link names the workbook by its repository path; UID/PWD of the Repository account read it
            HttpContext request = HttpContext.Current;
            // The UID and PWD query values must match the configured account; without them the
            // path resolves to nothing.
            Assert.Equal(book.Id, ViewHandler.RepositoryIdOfPath(WebViewerTests.NewContext("UID=admin&PWD=secret"), "Reports/Sales.xlsx"));
            Assert.Null(ViewHandler.RepositoryIdOfPath(WebViewerTests.NewContext(), "Reports/Sales.xlsx"));
            // NewContext replaced the current request, so the service's own request is put back.
            HttpContext.Current = request;

            // the tree goes out as SOAP XML (serialized outside the made-up request, whose configuration reads fail under Mono)
            HttpContext context = HttpContext.Current;
            // The tree is serialized with no current request, then the request is restored.
            HttpContext.Current = null;
            var xml = new StringWriter();
            new XmlSerializer(typeof(RepositoryContainer), new[] { typeof(RepositoryContainer) }).Serialize(xml, tree);
            Assert.Contains("Sales.cub", xml.ToString());
            HttpContext.Current = context;

            // Archive now has a child named Reports, so moving the Reports folder into it is
            // refused as a duplicate.
            service.AddFolder("Reports", archive.Id);
            Assert.Equal(RespositoryServiceReturnType.DuplicateObject, service.MoveObject(archive.Id, reports.Id));
            Assert.Equal(RespositoryServiceReturnType.OK, service.MoveObject(archive.Id, book.Id));
            Assert.False(service.ChildNameExists(reports.Id, "Sales.xlsx"));
            // Moving the workbook out left Reports empty, and the folder can be deleted.
            Assert.Equal(RespositoryServiceReturnType.OK, service.DelteItem(reports.Id));

            // a caller without the administrator's account gets only what the repository grants: nothing here
            service.ServiceAuthHeaderValue = new ServiceAuthHeader { Username = "admin", Password = "wrong" };
            Assert.False(service.IsAdmin());
            Assert.Equal(RespositoryServiceReturnType.RefernceOrPermissionError, service.DelteItem(archive.Id));
            // Reading from the root with read permission and all object types still returns no
            // children to a non-administrator.
            Assert.Empty(service.GetObjectTreeEx("0", PermissionType.Read, ObjectType.All, 3).Children);
        }

        [Fact]
        public void RenameToAnEmptyNameIsRefusedAndTheTreeStillLoads()
        {
            RepositoryService service = NewService(Path.Combine(Path.GetTempPath(), "meldetra-site-" + Guid.NewGuid().ToString("N")));
            // A null name gets the default "New Folder".
            RepositoryContainer folder = service.AddFolder(null, "0");

            // An empty name is rejected with a SOAP fault, and the folder keeps its name.
            Assert.Throws<SoapException>(() => service.RenameObject(folder.Id, ""));

            Assert.Equal("New Folder", service.GetObjectTree().Children.Single(c => c.Id == folder.Id).Name);
        }
    }
}
