/*
 * Exposes the document repository as SOAP methods for the add-in: browsing, reading, creating,
 * moving, renaming and deleting objects, uploading workbooks with their data files, scheduling and
 * building cubes, testing connections, managing permissions and editing site settings. Each call
 * resolves its caller from the SOAP header. Allowed lets administrators do everything and checks
 * every bit of the requested right for others. Demand turns a refusal into a client fault, while
 * some methods return a RespositoryServiceReturnType instead. Repository and store are fetched
 * from application state on each use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.IO;
using System.Security.Principal;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using CubeBuilder;
using EldaRex.Forms;
using MeldeTra.Documents.Repository;
using MeldeTra.Tools;
using OlapControls;

namespace MeldeTra.Web.Site
{
    /// <summary>The user and password the Excel add-in sends in the SOAP header.</summary>
    public class ServiceAuthHeader : SoapHeader
    {
        /// <summary>
        /// Both fields are compared in Account; when they are empty or absent, the caller falls
        /// back to the request's user.
        /// </summary>
        public string Username;
        public string Password;
    }

    /// <summary>A data file (a local cube) published with a workbook.</summary>
    public class DataContainer
    {
        /// <summary>
        /// Name is matched against connection names and embedded cube project connection names in
        /// UploadWorkBook, and Data is written to disk unchanged.
        /// </summary>
        public string Name;
        public byte[] Data;
    }

    /// <summary>
    /// These are the results of methods that report failure by value rather than by a fault.
    /// RefernceOrPermissionError covers both a missing object and a refused right.
    /// </summary>
    public enum RespositoryServiceReturnType
    {
        OK,
        DBError,
        RefernceOrPermissionError,
        DuplicateObject,
        Locked
    }

    /// <summary>
    /// WebService/Repository.asmx: the repository (003) for the Excel add-in (007): the object tree, objects with
    /// their content, folders, moves, renames, deletes and workbook uploads. The account named "Repository" in
    /// App_Data/base.exe.config, sent in the SOAP header, is the administrator; other callers get the rights the
    /// repository grants them.
    /// </summary>
    [WebService(Namespace = "http://www.meldetrasystems.com/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class RepositoryService : WebService
    {
        /// <summary>
        /// The SOAP runtime fills this from the request header for methods marked SoapHeader, and
        /// it is null when none is sent.
        /// </summary>
        public ServiceAuthHeader ServiceAuthHeaderValue;

        private RepositoryManager Repository
        {
            // Global stores this at application start, and the getter reads it from application
            // state on each access.
            get { return (RepositoryManager)Application[Constants.RepositoryManager]; }
        }

        private StoreManager Store
        {
            // Each use asks the repository again, so methods that make several calls fetch it once
            // into sm.
            get { return Repository.GetStoreManager(); }
        }

        /// <summary>The caller: the administrator when the header names the Repository account, else the request's user.</summary>
        private IPrincipal Caller
        {
            get
            {
                // A missing header is treated as empty credentials, which Account rejects.
                ServiceAuthHeader header = ServiceAuthHeaderValue ?? new ServiceAuthHeader();
                // The fallbacks run in order: the administrator account, then the request's user,
                // then an unauthenticated principal with an empty name. Caller is therefore never
                // null.
                return Account(Application, header.Username, header.Password) ?? Context.User ?? new GenericPrincipal(new GenericIdentity(""), new string[0]);
            }
        }

        /// <summary>The administrator (role Administrators) when user and password are the site's Repository account, else null.</summary>
        public static IPrincipal Account(HttpApplicationState application, string user, string password)
        {
            BaseConfig config = application[Constants.BaseConfig] as BaseConfig;
            // Without a BaseConfig or a configured Repository account, nobody is administrator.
            Credentials admin = config != null ? config.GetAccount(BaseConfig.AccountType.Repository) : null;
            // The user must equal the account name, or Domain\Name when a domain is set, ignoring
            // case; for example, domain CORP and name repo accept "corp\REPO". The password must
            // match exactly.
            if (admin != null && !string.IsNullOrEmpty(user)
                && string.Equals(user, string.IsNullOrEmpty(admin.Domain) ? admin.Name : admin.Domain + "\\" + admin.Name, StringComparison.OrdinalIgnoreCase)
                && password == admin.Password)
            {
                return new GenericPrincipal(new GenericIdentity(user), new[] { "Administrators" });
            }
            return null;
        }

        /// <summary>Answers value to a caller with a valid account; others get a fault marked FX, on which the add-in asks for one.</summary>
        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public string CheckConnection(string value)
        {
            // An authenticated request user passes here as well as the administrator, because
            // Caller falls back to Context.User.
            if (!Caller.Identity.IsAuthenticated)
                throw new SoapException("FX: no valid account was sent.", SoapException.ClientFaultCode);
            return value;
        }

        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public bool IsAdmin()
        {
            return Caller.IsInRole("Administrators");
        }

        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        [XmlInclude(typeof(RepositoryContainer))]
        public RepositoryContainer GetObjectTree()
        {
            // Only administrators get the unfiltered tree; other callers use GetObjectTreeEx.
            Demand(IsAdmin());
            return Store.LoadObjectTree();
        }

        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        [XmlInclude(typeof(RepositoryContainer))]
        public RepositoryContainer GetObjectTreeEx(string id, PermissionType permission, ObjectType objectType, int level)
        {
            // For administrators, the permission the client asks for is replaced by
            // PermissionType.None; others are loaded with the permission they ask for.
            if (IsAdmin())
                return Store.LoadObjectTree(id, Caller, PermissionType.None, objectType, level);
            return Store.LoadObjectTree(id, Caller, permission, objectType, level);
        }

        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        [XmlInclude(typeof(RepositoryContainer))]
        public RepositoryObject GetObject(string id)
        {
            // Find turns lookup errors into null, so an unknown id and a missing right end in the
            // same fault.
            RepositoryObject obj = Find(Store, id);
            Demand(obj != null && Allowed(obj.Id, PermissionType.Read));
            return obj;
        }

        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        [XmlInclude(typeof(RepositoryContainer))]
        public RepositoryObject LoadObjectWithContent(string id)
        {
            StoreManager sm = Store;
            RepositoryObject obj = Find(sm, id);
            Demand(obj != null && Allowed(obj.Id, PermissionType.Read));
            // Returns what LoadContent gives for the object, using the same store manager that
            // found it.
            return sm.LoadContent(obj);
        }

        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public RepositoryContainer AddFolder(string name, string parentId)
        {
            Demand(Allowed(parentId, PermissionType.Add));
            StoreManager sm = Store;
            RepositoryContainer parent = (RepositoryContainer)Find(sm, parentId);
            // the add-in sends no name and lets the user rename the new folder in place
            if (string.IsNullOrEmpty(name))
            {
                name = "New Folder";
                // Picks the first free name among "New Folder", "New Folder (2)", "New Folder (3)"
                // and so on, compared without case against the parent's children.
                for (int i = 2; ChildNameExists(parentId, name); i++)
                    name = "New Folder (" + i + ")";
            }
            RepositoryContainer folder = new RepositoryContainer(Guid.NewGuid().ToString(), name);
            folder.Type = ObjectType.Folder;
            sm.StoreObject(folder);
            sm.AddObject(parent, folder);
            return folder;
        }

        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public RespositoryServiceReturnType DelteItem(string id)
        {
            // The right is checked before the lookup, so a refused delete and an unknown id give
            // the same code.
            if (!Allowed(id, PermissionType.Delete))
                return RespositoryServiceReturnType.RefernceOrPermissionError;
            StoreManager sm = Store;
            RepositoryObject obj = Find(sm, id);
            if (obj == null)
                return RespositoryServiceReturnType.RefernceOrPermissionError;
            try
            {
                // Any exception while loading the parent or deleting is reported as
                // RefernceOrPermissionError rather than as a fault.
                sm.LoadParent(obj);
                sm.DeleteObject(obj);
            }
            catch (Exception)
            {
                return RespositoryServiceReturnType.RefernceOrPermissionError;
            }
            return RespositoryServiceReturnType.OK;
        }

        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public RespositoryServiceReturnType MoveObject(string parentId, string id)
        {
            // A move needs Edit on the object and Add on the target folder.
            if (!Allowed(id, PermissionType.Edit) || !Allowed(parentId, PermissionType.Add))
                return RespositoryServiceReturnType.RefernceOrPermissionError;
            StoreManager sm = Store;
            RepositoryObject obj = Find(sm, id);
            if (obj == null || Find(sm, parentId) == null)
                return RespositoryServiceReturnType.RefernceOrPermissionError;
            // A child of the same name in the target, ignoring case, blocks the move. This
            // includes moving an object into the folder it is already in, where it finds itself.
            if (ChildNameExists(parentId, obj.Name))
                return RespositoryServiceReturnType.DuplicateObject;
            sm.MoveObject(parentId, id);
            Repository.Init(Repository.ConnectionString);
            return RespositoryServiceReturnType.OK;
        }

        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public bool ChildNameExists(string parentId, string name)
        {
            // An unknown parent, or an object that is not a container, yields false rather than a
            // fault.
            RepositoryContainer parent = Find(Store, parentId) as RepositoryContainer;
            if (parent == null)
                return false;
            // Names are compared ignoring case, so "Report" and "report" collide.
            foreach (RepositoryObject child in Store.LoadObjects(parent))
                if (string.Equals(child.Name, name, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public void RenameObject(string id, string name)
        {
            Demand(Allowed(id, PermissionType.Edit));
            StoreManager sm = Store;
            RepositoryObject obj = Find(sm, id);
            // An empty name is refused with the same fault as a missing object.
            Demand(obj != null && !string.IsNullOrEmpty(name));
            obj.Name = name;
            sm.UpdateObject(obj);
        }

        /// <summary>
        /// Stores a workbook (its bytes, and its publish settings as formatInfo) under parentId, or replaces the content of
        /// idToOverride; its data files go to the data folder, each as a cube file object under the workbook.
        /// </summary>
        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        [XmlInclude(typeof(RepositoryContainer))]
        public RepositoryObject UploadWorkBook(string parentId, byte[] content, string formatInfo, string filePath, string name, string idToOverride, DataContainer[] dataFiles)
        {
            StoreManager sm = Store;
            RepositoryContainer book;
            if (!string.IsNullOrEmpty(idToOverride))
            {
                Demand(Allowed(idToOverride, PermissionType.Write));
                book = (RepositoryContainer)Find(sm, idToOverride);
                book.TextContent = formatInfo;
                book.BinaryContent = content;
                book.Reference1 = filePath;
                sm.UpdateObjectWithContent(book);
            }
            else
            {
                Demand(Allowed(parentId, PermissionType.Add));
                book = new RepositoryContainer(Guid.NewGuid().ToString(), name);
                book.Type = ObjectType.Workbook;
                book.Reference1 = filePath;
                book.TextContent = formatInfo;
                book.BinaryContent = content;
                sm.StoreObjectWithContent(book);
                sm.AddObject((RepositoryContainer)Find(sm, parentId), book);
            }

            // the workbook's connections and embedded cube projects (its hidden names) become objects under it, as 003's
            // CubeProjectHelper finds them: its data files as cube files, a Connection per connection (mapped to its cube
            // file), a CubeProject per project with its source data connection first
            List<MDConnection> connections;
            List<CubeProject> projects;
            // A workbook that cannot be read gives two empty lists, so only data files are stored,
            // and no connection or project objects are made.
            ReadWorkbook(content, out connections, out projects);
            if (dataFiles != null)
            {
                // The folder is named after the workbook id, so re-uploading the same workbook
                // writes into the same folder.
                string folder = Path.Combine((string)Application[Constants.DataPath], book.Id);
                Directory.CreateDirectory(folder);
                // Seeded with every project's cube file name, ignoring case, so a plain data file
                // never takes a name a project's cube needs.
                HashSet<string> stored = new HashSet<string>(projects.ConvertAll(delegate (CubeProject p) { return p.CubeName + ".cub"; }), StringComparer.OrdinalIgnoreCase);
                foreach (DataContainer file in dataFiles)
                {
                    // A file belongs to a connection by an exact, case-sensitive name match. It
                    // belongs to a project when its name equals that project's formatted embedded
                    // connection name.
                    MDConnection connection = connections.Find(delegate (MDConnection c) { return c.Name == file.Name; });
                    CubeProject project = projects.Find(delegate (CubeProject p) { return string.Format(EmbeddedCubeProjectConnection, p.CubeName) == file.Name; });
                    // For example, project Sales gives Sales.cub. A connection's file takes the
                    // file name of the connection's path, and any other file keeps its own name
                    // reduced to the file name part.
                    string fileName = project != null ? project.CubeName + ".cub" : Path.GetFileName(connection != null ? connection.Path : file.Name);
                    // a project's cube keeps CubeName.cub (003 LoadCubeProject finds it so, and builds it there); another file
                    // of that name, or of the name of an earlier file of this upload, is stored under its connection's name
                    // (what no file name holds made "_") beside it, numbered while that name is taken too
                    if (project == null && stored.Contains(fileName))
                    {
                        // For example, with Sales.cub taken and file name "a/b", the slash becomes
                        // "_", giving "Sales (a_b).cub". If that is taken too, the result is
                        // "Sales (a_b 2).cub", then "Sales (a_b 3).cub".
                        string renamed = Path.GetFileNameWithoutExtension(fileName) + " (" + string.Join("_", file.Name.Split(Path.GetInvalidFileNameChars()));
                        string extension = Path.GetExtension(fileName);
                        fileName = renamed + ")" + extension;
                        for (int number = 2; stored.Contains(fileName); number++)
                            fileName = renamed + " " + number + ")" + extension;
                    }
                    // Recording each name lets later files of this upload avoid it. A file already
                    // on disk with that name is overwritten.
                    stored.Add(fileName);
                    File.WriteAllBytes(Path.Combine(folder, fileName), file.Data);
                    // The mapping path is relative, as workbook id/file name, and Build joins it
                    // to the data folder. Reference keeps the name the file arrived with.
                    MappingInfo mapping = new MappingInfo() { Type = MappingInfo.MappingType.Excel, Path = book.Id + "/" + fileName, Reference = file.Name };
                    // An existing cube file object of that name under the workbook is reused, so a
                    // replaced workbook keeps its object ids.
                    RepositoryObject cube = Child(sm, book, fileName, ObjectType.CubeFile) ?? new RepositoryObject(Guid.NewGuid().ToString(), fileName);
                    cube.Type = ObjectType.CubeFile;
                    cube.Reference1 = mapping.Path;
                    cube.TextContent = GenericXmlSerializer.Serialize(new MappingContainer(mapping));
                    StoreChild(sm, book, cube);
                    if (connection != null)
                        connection.MappingInfo = new MappingInfo() { Type = mapping.Type, Path = mapping.Path, Reference = cube.Id };
                }
            }
            foreach (MDConnection connection in connections)
            {
                RepositoryObject obj = Child(sm, book, connection.Name, ObjectType.Connection) ?? new RepositoryObject(Guid.NewGuid().ToString(), connection.Name);
                obj.Type = ObjectType.Connection;
                obj.TextContent = GenericXmlSerializer.Serialize(new ConnectionContainer(connection));
                StoreChild(sm, book, obj);
            }
            foreach (CubeProject project in projects)
            {
                // An existing project of that name is left as it is, so re-uploading keeps its
                // content and any schedule stored in it.
                if (Child(sm, book, project.CubeName, ObjectType.CubeProject) != null)
                    continue;
                RepositoryContainer obj = new RepositoryContainer(Guid.NewGuid().ToString(), project.CubeName);
                obj.Type = ObjectType.CubeProject;
                obj.TextContent = GenericXmlSerializer.Serialize(new CubeProjectContainer(project));
                StoreChild(sm, book, obj);
                // Each new project gets one data connection child named after its connection, or
                // "Data Source" when it has none, holding the project's connection string.
                RepositoryObject source = new RepositoryObject(Guid.NewGuid().ToString(), string.IsNullOrEmpty(project.ConnectionName) ? "Data Source" : project.ConnectionName);
                source.Type = ObjectType.DataConnection;
                source.TextContent = GenericXmlSerializer.Serialize(new ConnectionContainer(
                    new MeldeTra.Repository.Data.RelationalConnection() { Name = source.Name, ConnectionString = project.ConnectionInfo.ConnectionString }));
                StoreChild(sm, obj, source);
            }
            // Clearing happens after storing and affects only the returned object, so the reply
            // carries no workbook bytes or settings.
            book.TextContent = null;
            book.BinaryContent = null;
            return book;
        }

        /// <summary>
        /// Schedules the rebuild of cube project id (a 003 WebTaskDefinition as XML; with default credentials under the
        /// site's Scheduler account), or, given none, removes its schedule. The project keeps the definition.
        /// </summary>
        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public void UpdateScheduleTask(string id, string taskDefinition)
        {
            Demand(Allowed(id, PermissionType.BuildCube));
            StoreManager sm = Store;
            RepositoryObject obj = Find(sm, id);
            Demand(obj != null && obj.Type == ObjectType.CubeProject);
            // Content is loaded first because the project's settings, its schedule included, live
            // in its text content.
            sm.LoadContent(obj);
            CubeProjectContainer project = GenericXmlSerializer.Deserialize<CubeProjectContainer>(obj.TextContent);
            if (string.IsNullOrEmpty(taskDefinition))
            {
                // Removing a schedule deletes the scheduled task itself before dropping its
                // definition and id.
                if (project.TaskDefinition != null)
                    project.TaskDefinition.DeleteTask();
                project.TaskDefinition = null;
                project.TaskId = null;
            }
            else
            {
                WebTaskDefinition task = GenericXmlSerializer.Deserialize<WebTaskDefinition>(taskDefinition);
                task.RepositoryId = id;
                if (task.Credentials == WebTaskDefinition.UseCredentials.Default)
                {
                    Credentials account = ((BaseConfig)Application[Constants.BaseConfig]).GetAccount(BaseConfig.AccountType.Scheduler);
                    // The user is built as Domain + "\" + Name, so an empty domain gives "\Name".
                    // Without a Scheduler account, user and password stay null.
                    task.User = account == null ? null : account.Domain + "\\" + account.Name;
                    task.Password = account == null ? null : account.Password;
                }
                // Generation gets the physical path of the site's bin folder.
                task.GenerateTask(Server.MapPath("~/bin"));
                if (task.Credentials == WebTaskDefinition.UseCredentials.Default)
                    task.User = task.Password = null;
                project.TaskDefinition = task;
                project.TaskId = task.TaskId;
            }
            obj.TextContent = GenericXmlSerializer.Serialize(project);
            sm.UpdateObjectWithContent(obj);
        }

        /// <summary>Builds cube project id now (008), from its source data connection into the cube file it maps.</summary>
        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public RespositoryServiceReturnType BuildCube(string id)
        {
            if (!Allowed(id, PermissionType.BuildCube))
                return RespositoryServiceReturnType.RefernceOrPermissionError;
            return Build(id, (string)Application[Constants.DataPath]);
        }

        /// <summary>Builds cube project id into the cube file it maps under dataPath: Build Now, and BuildCube.exe, which a schedule runs.</summary>
        public static RespositoryServiceReturnType Build(string id, string dataPath)
        {
            ConnectionContainer connection, source;
            MappingContainer mapping;
            CubeProjectContainer project = CubeProjectHelper.LoadCubeProject(id, out connection, out mapping, out source);
            // A null project from LoadCubeProject is reported as a code, not a fault.
            if (project == null)
                return RespositoryServiceReturnType.RefernceOrPermissionError;
            CubeProject cube = project.CubeProject;
            // When present, the source data connection's string overrides the one kept in the
            // project.
            if (source != null && source.DataConnection != null)
                cube.ConnectionInfo.ConnectionString = source.DataConnection.ConnectionString;
            // For example, data path D:\data with mapping path "abc/Sales.cub" gives
            // D:\data\abc/Sales.cub. Without a mapping, the file is dataPath\id\CubeName.cub.
            cube.CubeFile = Path.Combine(dataPath, mapping != null ? mapping.Mapping.Path : Path.Combine(id, cube.CubeName + ".cub"));
            Directory.CreateDirectory(Path.GetDirectoryName(cube.CubeFile));
            string folder, file;
            // Locking the type serializes builds in this process. It also keeps the static
            // ErrorMessage read below tied to this build.
            lock (typeof(DatasetTransformation))
            {
                // A failed build is reported as a server fault, not as a return code.
                if (!DatasetTransformation.TransformAnBuildCubeSync(cube, out folder, out file, cube.QueryTimeOut))
                    throw new SoapException("The cube cannot be built. " + DatasetTransformation.ErrorMessage, SoapException.ServerFaultCode);
            }
            return RespositoryServiceReturnType.OK;
        }

        /// <summary>Replaces the text content of object id (a connection as the add-in edits it).</summary>
        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public void UpdateObjectContent(string id, string textContent)
        {
            Demand(Allowed(id, PermissionType.Edit));
            StoreManager sm = Store;
            RepositoryObject obj = Find(sm, id);
            Demand(obj != null);
            sm.LoadContent(obj);
            obj.TextContent = textContent;
            sm.UpdateObjectWithContent(obj);
        }

        /// <summary>Opens a connection as edited (a ConnectionContainer as XML): empty when it works, else why not.</summary>
        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public string TestConnection(string id, string textContent)
        {
            Demand(Allowed(id, PermissionType.Read));
            try
            {
                // Any error, such as bad XML or a failed open, is returned as its message; only
                // the permission check above throws.
                ConnectionContainer container = GenericXmlSerializer.Deserialize<ConnectionContainer>(textContent);
                if (container.DataConnection != null)
                {
                    DbConnectionStringBuilder builder = new DbConnectionStringBuilder() { ConnectionString = container.DataConnection.ConnectionString };
                    // A string with a Provider key is opened through OLE DB, and any other through
                    // ODBC. For example, "Provider=SQLOLEDB;…" uses OLE DB and "Driver={…};…" uses
                    // ODBC.
                    using (DbConnection db = builder.ContainsKey("Provider") ? (DbConnection)new OleDbConnection(builder.ConnectionString) : new OdbcConnection(builder.ConnectionString))
                        db.Open();
                    return "";
                }
                MDConnection md = container.Connection;
                string path = md.Path;
                // For mapping types 2 and 3, the path comes from the cube that the mapping's
                // Reference names, when that cube is found.
                if (md.MappingInfo != null && (md.MappingInfo.Type == 2 || md.MappingInfo.Type == 3))
                {
                    MappingInfo cube = CubeProjectHelper.LoadCube(md.MappingInfo.Reference);
                    if (cube != null)
                        path = cube.Path;
                }
                // A leading [datapath] marker is removed, ignoring case and surrounding spaces;
                // for example, " [DataPath]x/Sales.cub" becomes "x/Sales.cub".
                if (path.Trim().StartsWith("[datapath]", StringComparison.OrdinalIgnoreCase))
                    path = path.Trim().Substring("[datapath]".Length);
                // Relative paths of local cubes are resolved under the site's data folder. Rooted
                // paths and other connections are left alone.
                if (md.IsLocalCube && !Path.IsPathRooted(path))
                    md.SetDataPath(Path.Combine((string)Application[Constants.DataPath], path));
                // A connect that succeeds and closes at once is the whole test.
                md.Connect().Close();
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>The rights granted on object id, one entry per user or role.</summary>
        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public Permission[] GetPermissions(string id)
        {
            Demand(Allowed(id, PermissionType.ChangeSecurity));
            List<Permission> permissions = new List<Permission>();
            foreach (DataRow row in Store.LoadAccessRights().Rows)
            {
                // Every access right row in the repository is scanned. Rows of other objects, and
                // rows whose Grant is not 1, are skipped.
                if (row["ObjectId"].ToString() != id || Convert.ToInt32(row["Grant"]) != 1)
                    continue;
                Permission p = new Permission() { Rights = (PermissionType)Convert.ToInt32(row["Rights"]) };
                // IsUser 1 fills User, and any other value fills Role.
                if (Convert.ToInt32(row["IsUser"]) == 1)
                    p.User = row["RoleOrUser"].ToString();
                else
                    p.Role = row["RoleOrUser"].ToString();
                permissions.Add(p);
            }
            return permissions.ToArray();
        }

        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public void SetPermissions(string id, Permission[] permissions)
        {
            Demand(Allowed(id, PermissionType.ChangeSecurity));
            // A null array is passed on as an empty list.
            Store.StoreAccessRights(id, new List<Permission>(permissions ?? new Permission[0]));
        }

        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public string[] GetUsers()
        {
            return UsersOrGroups(delegate (IUsersAndGroups u) { return u.GetUsers(); }, 1);
        }

        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public string[] GetGroups()
        {
            return UsersOrGroups(delegate (IUsersAndGroups u) { return u.GetGroups(); }, 0);
        }

        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public string[] GetUsersOfGroup(string group)
        {
            // The Administrators group falls back with code 2, which adds the caller's name. Any
            // other group falls back with -1.
            return UsersOrGroups(delegate (IUsersAndGroups u) { return u.GetUsersOfGroup(group); }, string.Equals(group, "Administrators", StringComparison.OrdinalIgnoreCase) ? 2 : -1);
        }

        /// <summary>
        /// The server's accounts (003 WinUsersAndGroups, WMI). Where WMI does not run (Mono), the names the repository's
        /// access rights hold (1 users, 0 groups), the group Administrators and its account (2), or none (-1).
        /// </summary>
        private string[] UsersOrGroups(Func<IUsersAndGroups, List<string>> query, int isUser)
        {
            Demand(IsAdmin());
            try
            {
                return query(new WinUsersAndGroups(Caller)).ToArray();
            }
            catch (Exception)
            {
                // The fallback works as follows: code 0 adds Administrators, 1 and 2 add the
                // caller's name, and rows whose IsUser equals the code add their names. The set
                // drops duplicates ignoring case and returns the names sorted.
                SortedSet<string> names = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
                if (isUser == 0)
                    names.Add("Administrators");
                if (isUser == 1 || isUser == 2)
                    names.Add(Caller.Identity.Name);
                foreach (DataRow row in Store.LoadAccessRights().Rows)
                    if (Convert.ToInt32(row["IsUser"]) == isUser)
                        names.Add(row["RoleOrUser"].ToString());
                return new List<string>(names).ToArray();
            }
        }

        /// <summary>The site's settings (App_Data/base.exe.config, BaseConfig), for the administrator.</summary>
        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public string GetServerSettings()
        {
            Demand(IsAdmin());
            return File.ReadAllText(Path.Combine(Server.MapPath("~"), "App_Data", "base.exe.config"));
        }

        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public void SetServerSettings(string settings)
        {
            Demand(IsAdmin());
            // The text must parse as XML before it overwrites the file. A parse error throws and
            // leaves the file untouched.
            new System.Xml.XmlDocument().LoadXml(settings);
            File.WriteAllText(Path.Combine(Server.MapPath("~"), "App_Data", "base.exe.config"), settings);
            // BaseConfig is rebuilt from the new file, so Account and the Scheduler lookup use the
            // new accounts at once.
            Application[Constants.BaseConfig] = new BaseConfig(Server.MapPath("~"));
        }

        /// <summary>The connection name 006 gives an embedded cube project's cube.</summary>
        private const string EmbeddedCubeProjectConnection = "(Embedded Cube Project '{0}')";

        /// <summary>The connections and embedded cube projects kept in a workbook's hidden names (none if it cannot be opened here).</summary>
        private static void ReadWorkbook(byte[] content, out List<MDConnection> connections, out List<CubeProject> projects)
        {
            // Seeded with empty lists, so a missing name or an unreadable workbook still yields
            // lists. GetLongNameAsObject replaces them through ref when the name exists.
            object c = new List<MDConnection>(), p = new List<CubeProject>();
            try
            {
                SpreadsheetGear.IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbookSet(System.Globalization.CultureInfo.InvariantCulture).Workbooks.OpenFromMemory(content);
                if (SpreadsheetGear.SSGStorage.LongNameExits(workbook, "Connections"))
                    SpreadsheetGear.SSGStorage.GetLongNameAsObject(workbook, "Connections", ref c);
                if (SpreadsheetGear.SSGStorage.LongNameExits(workbook, "EmbeddedCubeProjectList"))
                    SpreadsheetGear.SSGStorage.GetLongNameAsObject(workbook, "EmbeddedCubeProjectList", ref p);
            }
            catch (Exception)
            {
                // a format this server does not open (xls): the workbook is kept as it came
            }
            connections = (List<MDConnection>)c;
            projects = (List<CubeProject>)p;
        }

        /// <summary>The child of parent with this name and type (a published workbook that is replaced keeps its objects), or null.</summary>
        private static RepositoryObject Child(StoreManager sm, RepositoryContainer parent, string name, ObjectType type)
        {
            // Type must match, and the name is compared ignoring case; the first such child wins.
            foreach (RepositoryObject child in sm.LoadObjects(parent))
                if (child.Type == type && string.Equals(child.Name, name, StringComparison.OrdinalIgnoreCase))
                    return child;
            return null;
        }

        /// <summary>Stores an object with its text content under parent, or updates it when it is already there.</summary>
        private static void StoreChild(StoreManager sm, RepositoryContainer parent, RepositoryObject obj)
        {
            // Callers pass the object Child returned when one exists, so that object is updated in
            // place instead of being linked a second time.
            if (Child(sm, parent, obj.Name, obj.Type) != null)
            {
                sm.UpdateObjectWithContent(obj);
                return;
            }
            sm.StoreObjectWithContent(obj);
            sm.AddObject(parent, obj);
        }

        private bool Allowed(string id, PermissionType permission)
        {
            // Administrators pass every check without consulting the security manager.
            if (IsAdmin())
                return true;
            SecurityManager security = Repository.GetSecurityManager();
            // Every bit of the requested permission must be present; a combined request fails if
            // any one bit is missing.
            return (security.GetEffectivePermission(id, Caller, Store) & permission) == permission;
        }

        /// <summary>The object, or null when the repository holds none with this id.</summary>
        private static RepositoryObject Find(StoreManager sm, string id)
        {
            try
            {
                // Any exception from the store, including one for an unknown id, becomes null.
                return sm.LoadObject(id);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static void Demand(bool allowed)
        {
            // One message is used for a refused right and a missing object, so the client cannot
            // tell which occurred.
            if (!allowed)
                throw new SoapException("Access denied or no such object.", SoapException.ClientFaultCode);
        }
    }
}
