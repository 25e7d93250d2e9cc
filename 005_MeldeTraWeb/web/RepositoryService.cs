using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Principal;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using EldaRex.Forms;
using MeldeTra.Documents.Repository;

namespace MeldeTra.Web.Site
{
    /// <summary>The user and password the Excel add-in sends in the SOAP header.</summary>
    public class ServiceAuthHeader : SoapHeader
    {
        public string Username;
        public string Password;
    }

    /// <summary>A data file (a local cube) published with a workbook.</summary>
    public class DataContainer
    {
        public string Name;
        public byte[] Data;
    }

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
        public ServiceAuthHeader ServiceAuthHeaderValue;

        private RepositoryManager Repository
        {
            get { return (RepositoryManager)Application[Constants.RepositoryManager]; }
        }

        private StoreManager Store
        {
            get { return Repository.GetStoreManager(); }
        }

        /// <summary>The caller: the administrator when the header names the Repository account, else the request's user.</summary>
        private IPrincipal Caller
        {
            get
            {
                BaseConfig config = Application[Constants.BaseConfig] as BaseConfig;
                Credentials admin = config != null ? config.GetAccount(BaseConfig.AccountType.Repository) : null;
                if (admin != null && ServiceAuthHeaderValue != null && !string.IsNullOrEmpty(ServiceAuthHeaderValue.Username)
                    && string.Equals(ServiceAuthHeaderValue.Username, string.IsNullOrEmpty(admin.Domain) ? admin.Name : admin.Domain + "\\" + admin.Name, StringComparison.OrdinalIgnoreCase)
                    && ServiceAuthHeaderValue.Password == admin.Password)
                {
                    return new GenericPrincipal(new GenericIdentity(ServiceAuthHeaderValue.Username), new[] { "Administrators" });
                }
                return Context.User ?? new GenericPrincipal(new GenericIdentity(""), new string[0]);
            }
        }

        [WebMethod]
        public string CheckConnection(string value)
        {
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
            Demand(IsAdmin());
            return Store.LoadObjectTree();
        }

        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        [XmlInclude(typeof(RepositoryContainer))]
        public RepositoryContainer GetObjectTreeEx(string id, PermissionType permission, ObjectType objectType, int level)
        {
            if (IsAdmin())
                return Store.LoadObjectTree(id, Caller, PermissionType.None, objectType, level);
            return Store.LoadObjectTree(id, Caller, permission, objectType, level);
        }

        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        [XmlInclude(typeof(RepositoryContainer))]
        public RepositoryObject GetObject(string id)
        {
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
            return sm.LoadContent(obj);
        }

        [WebMethod]
        [SoapHeader("ServiceAuthHeaderValue")]
        public RepositoryContainer AddFolder(string name, string parentId)
        {
            Demand(Allowed(parentId, PermissionType.Add));
            StoreManager sm = Store;
            RepositoryContainer parent = (RepositoryContainer)Find(sm, parentId);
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
            if (!Allowed(id, PermissionType.Delete))
                return RespositoryServiceReturnType.RefernceOrPermissionError;
            StoreManager sm = Store;
            RepositoryObject obj = Find(sm, id);
            if (obj == null)
                return RespositoryServiceReturnType.RefernceOrPermissionError;
            try
            {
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
            if (!Allowed(id, PermissionType.Edit) || !Allowed(parentId, PermissionType.Add))
                return RespositoryServiceReturnType.RefernceOrPermissionError;
            StoreManager sm = Store;
            RepositoryObject obj = Find(sm, id);
            if (obj == null || Find(sm, parentId) == null)
                return RespositoryServiceReturnType.RefernceOrPermissionError;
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
            RepositoryContainer parent = Find(Store, parentId) as RepositoryContainer;
            if (parent == null)
                return false;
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
            Demand(obj != null);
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

            if (dataFiles != null)
            {
                string folder = Path.Combine((string)Application[Constants.DataPath], book.Id);
                Directory.CreateDirectory(folder);
                foreach (DataContainer file in dataFiles)
                {
                    string fileName = Path.GetFileName(file.Name);
                    File.WriteAllBytes(Path.Combine(folder, fileName), file.Data);
                    RepositoryObject cube = new RepositoryObject(Guid.NewGuid().ToString(), fileName);
                    cube.Type = ObjectType.CubeFile;
                    cube.Reference1 = book.Id + "/" + fileName;
                    sm.StoreObject(cube);
                    sm.AddObject(book, cube);
                }
            }
            book.TextContent = null;
            book.BinaryContent = null;
            return book;
        }

        private bool Allowed(string id, PermissionType permission)
        {
            if (IsAdmin())
                return true;
            SecurityManager security = Repository.GetSecurityManager();
            return (security.GetEffectivePermission(id, Caller, Store) & permission) == permission;
        }

        /// <summary>The object, or null when the repository holds none with this id.</summary>
        private static RepositoryObject Find(StoreManager sm, string id)
        {
            try
            {
                return sm.LoadObject(id);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static void Demand(bool allowed)
        {
            if (!allowed)
                throw new SoapException("Access denied or no such object.", SoapException.ClientFaultCode);
        }
    }
}
