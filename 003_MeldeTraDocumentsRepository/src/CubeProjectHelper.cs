/*
 * Static helpers that load and save cube projects, connections and cube mapping files, each stored
 * as XML text in a repository object. Every call obtains a StoreManager from GetStoreManager,
 * which uses the application-wide RepositoryManager unless _connectionString is set. In that case
 * it builds a new StoreManager and loads the tree each time. Loaders fetch an object, load its
 * content, check its ObjectType, deserialize it and stamp the repository id, which the Save
 * methods later use to find the object to overwrite. Some loaders also rewrite paths, resolving
 * "[datapath]" placeholders and cube references against the application's data path. They also
 * save back a cube project's CubeFile or a mapping's ReferencePath when it no longer matches the
 * stored location.
 */
using System;
using System.Data.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;

using System.Xml.Serialization;

using MeldeTra.Tools;
using OlapControls;

using CubeBuilder;

using MeldeTra.Repository.Data;
using EldaRex.Forms;


namespace MeldeTra.Documents.Repository
{
    public static class CubeProjectHelper
    {
        private class CubePath
        {
            string Name;
            string Path;

            public CubePath(string name, string path)
            {
                this.Name = name;
                this.Path = path;
            }
        }

        /// <summary>
        /// When empty, GetStoreManager reads the RepositoryManager from ASP.NET application state,
        /// which requires a current HTTP request.
        /// </summary>
        public static string _connectionString = string.Empty;

        public static StoreManager GetStoreManager()
        {
            if (string.IsNullOrEmpty(_connectionString))
            {
                RepositoryManager _rm = (RepositoryManager)System.Web.HttpContext.Current.Application[Constants.RepositoryManager];

                return _rm.GetStoreManager();
            }
            else
            {
                // This branch reloads the whole object tree on every call.
                StoreManager sm = new StoreManager(_connectionString, Tools.DBHelper.Provider.OwcMondrian);
                sm.LoadObjectTree();
                return sm;
            }
        }

        /// <summary>
        /// Returns the MD connections stored directly under container id, with data sources
        /// resolved to real paths. The list is empty when id is not a container.
        /// </summary>
        public static List<MDConnection> LoadChildConnections(string id)
        {
            List<OlapControls.MDConnection> lst = new List<OlapControls.MDConnection>();
            StoreManager sm = CubeProjectHelper.GetStoreManager();

            RepositoryContainer parent = sm.GetObject(id) as RepositoryContainer;
            if (parent == null)
            {
                return lst;
            }
            else
            {
                List<RepositoryObject> l = sm.LoadObjects(parent);

                List<string> paths = new List<string>();

                foreach (RepositoryObject r in l)
                {
                    if (r.Type == ObjectType.Connection)
                    {
                        ConnectionContainer cc = LoadConnectionContainer(r.Id);
                        lst.Add(cc.Connection);

                        // DbConnectionStringBuilder keys are case-insensitive, so the lowercase
                        // check also finds a "Data Source" entry.
                        System.Data.Common.DbConnectionStringBuilder db = new System.Data.Common.DbConnectionStringBuilder();
                        db.ConnectionString = cc.Connection.ConnectionString;

                        if (db.ContainsKey("data source"))
                        {
                            // The whole path is lowercased here, so a rewritten data source ends
                            // up lowercase apart from the inserted data path.
                            string path = db["Data Source"].ToString().ToLower();
                            if (!string.IsNullOrEmpty(path))
                            {
                                // Example: "[datapath]sales\x.cub" with DataPath C:\data becomes
                                // "C:\data\sales\x.cub".
                                if (path.Trim().StartsWith("[datapath]"))
                                {
                                    path = path.Replace("[datapath]", HttpContext.Current.Application[Constants.DataPath].ToString() + "\\");
                                    db["Data Source"] = path;
                                    cc.Connection.ConnectionString = db.ConnectionString;
                                }

                                // For mapping types 2 and 3 the data source is taken from the
                                // referenced cube file instead, overriding the placeholder result.
                                // If that cube cannot be loaded, the earlier value stays.
                                if (cc.Connection.MappingInfo.Type == 2 || cc.Connection.MappingInfo.Type == 3)
                                {
                                    MappingInfo mi = LoadCube(cc.Connection.MappingInfo.Reference);
                                    if (mi != null)
                                    {
                                        db["Data Source"] = System.IO.Path.Combine(HttpContext.Current.Application[Constants.DataPath].ToString(), mi.Path);
                                        cc.Connection.ConnectionString = db.ConnectionString;
                                    }

                                }
                            }
                        }
                    }
                }
                return lst;
            }
        }

        /// <summary>
        /// Loads a cube project and, from its siblings in the parent container, the embedded
        /// connection and the cube file mapping. It also loads the first child of the project
        /// object as the source data connection. When the object has no parent container, it
        /// returns null and leaves all outputs null.
        /// </summary>
        public static CubeProjectContainer LoadCubeProject(string id,
            out ConnectionContainer connection, out MappingContainer mappingInfo, out ConnectionContainer sourceConnection)
        {
            CubeProjectContainer cont = null;

            sourceConnection = null;
            mappingInfo = null;
            connection = null;
            StoreManager sm = CubeProjectHelper.GetStoreManager();
            RepositoryObject r = sm.LoadObject(id);
            r = sm.LoadContent(r);
            RepositoryContainer parent = sm.LoadParent(r) as RepositoryContainer;
            if (parent != null)
            {
                cont = GenericXmlSerializer.Deserialize<CubeProjectContainer>(r.TextContent);
                cont.RepositoryId = id;

                List<RepositoryObject> ols = sm.LoadObjects(parent);

                foreach (RepositoryObject r2 in ols)
                {
                    // get embedded connection
                    if (r2.Type == ObjectType.Connection && string.Compare(r2.Name, string.Format("(Embedded Cube Project '{0}')", cont.CubeProject.CubeName), true) == 0)
                    {
                        connection = CubeProjectHelper.LoadConnectionContainer(r2.Id);
                        break;
                    }
                }

                foreach (RepositoryObject r2 in ols)
                {
                    // get embedded cube mapping container
                    if (r2.Type == ObjectType.CubeFile && r2.Name == cont.CubeProject.CubeName + ".cub")
                    {
                        mappingInfo = CubeProjectHelper.LoadMappingContainer(r2.Id);

                        string fp = sm.LoadFullPath(r2);
                        // When the cube file's stored location has changed, the project's CubeFile
                        // is updated and saved at once. This works because RepositoryId was set
                        // above.
                        if (fp != cont.CubeProject.CubeFile)
                        {
                            cont.CubeProject.CubeFile = fp;
                            CubeProjectHelper.SaveCubeProjectContainer(cont);
                        }
                        break;
                    }
                }

                // get source data connection
                try
                {
                    // Any failure, such as the project not being a container, is swallowed and
                    // leaves sourceConnection null. It also stays null when the first child is not
                    // a DataConnection.
                    ols = sm.LoadObjects((RepositoryContainer)r);
                    if (ols.Count > 0)
                    {
                        sourceConnection = CubeProjectHelper.LoadDataConnectionContainer(ols[0].Id);
                    }
                }
                catch { }
            }

            return cont;
        }

        /// <summary>
        /// This and the next two loaders differ only in the type they accept and the class they
        /// deserialize. Each returns null when the object's type differs.
        /// </summary>
        public static ConnectionContainer LoadConnectionContainer(string id)
        {
            StoreManager sm = CubeProjectHelper.GetStoreManager();
            RepositoryObject r = sm.GetObject(id);
            r = sm.LoadContent(r);

            if (r.Type == ObjectType.Connection)
            {
                ConnectionContainer cc = GenericXmlSerializer.Deserialize<ConnectionContainer>(r.TextContent);
                cc.RepositoryId = id;
                return cc;
            }
            return null;
        }

        public static ConnectionContainer LoadDataConnectionContainer(string id)
        {
            StoreManager sm = CubeProjectHelper.GetStoreManager();
            RepositoryObject r = sm.GetObject(id);
            r = sm.LoadContent(r);

            if (r.Type == ObjectType.DataConnection)
            {
                ConnectionContainer cc = GenericXmlSerializer.Deserialize<ConnectionContainer>(r.TextContent);
                cc.RepositoryId = id;
                return cc;
            }
            return null;
        }

        public static MappingContainer LoadMappingContainer(string id)
        {
            StoreManager sm = CubeProjectHelper.GetStoreManager();
            RepositoryObject r = sm.GetObject(id);
            r = sm.LoadContent(r);

            if (r.Type == ObjectType.CubeFile)
            {
                MappingContainer cc = GenericXmlSerializer.Deserialize<MappingContainer>(r.TextContent);
                cc.RepositoryId = id;
                return cc;
            }
            return null;
        }

        /// <summary>
        /// RepositoryId is not part of the XML, so the container must come from a loader or have
        /// its id set. Otherwise GetObject has nothing to find.
        /// </summary>
        public static void SaveConnectionContainer(ConnectionContainer cc)
        {
            StoreManager sm = CubeProjectHelper.GetStoreManager();
            RepositoryObject r = sm.GetObject(cc.RepositoryId);

            r.TextContent = GenericXmlSerializer.Serialize(cc);

            sm.UpdateObjectWithContent(r);
        }

        public static void SaveCubeProjectContainer(CubeProjectContainer cc)
        {
            StoreManager sm = CubeProjectHelper.GetStoreManager();
            RepositoryObject r = sm.GetObject(cc.RepositoryId);

            r.TextContent = GenericXmlSerializer.Serialize(cc);

            sm.UpdateObjectWithContent(r);
        }

        public static void SaveMappingContainer(MappingContainer cc)
        {
            StoreManager sm = CubeProjectHelper.GetStoreManager();
            RepositoryObject r = sm.GetObject(cc.RepositoryId);

            r.TextContent = GenericXmlSerializer.Serialize(cc);

            sm.UpdateObjectWithContent(r);
        }

        /// <summary>
        /// Returns the cube's mapping with ReferencePath set to its current full path. It returns
        /// null when the object is not a cube file or when any step throws.
        /// </summary>
        public static MappingInfo LoadCube(string id)
        {
            MappingInfo mappingInfo = null;

            StoreManager sm = CubeProjectHelper.GetStoreManager();
            try
            {
                RepositoryObject r2 = sm.GetObject(id);

                sm.LoadContent(r2);

                if (r2.Type == ObjectType.CubeFile)
                {
                    mappingInfo = GenericXmlSerializer.Deserialize<MappingContainer>(r2.TextContent).Mapping;
                    mappingInfo.ReferencePath = sm.LoadFullPath(r2);
                }
            }
            catch
            {
            }
            return mappingInfo;
        }

        // if the path does not resolve, the cube is loaded by its id and its path is updated
        public static MappingInfo LoadCubeByPath(string path, string id, out bool pathFixed)
        {            
            pathFixed = false;
            StoreManager sm = CubeProjectHelper.GetStoreManager();
            try
            {
                // The path is resolved on behalf of the current request's user.
                RepositoryObject r2 = sm.GetObjectByPath(path, HttpContext.Current.User);
                bool fixId = false;
                if (r2 == null)
                {
                    // fix embedded cube
                    r2 = sm.LoadObject(id);
                    fixId = true;
                }

                if (r2.Type == ObjectType.CubeFile)
                {
                    r2 = sm.LoadContent(r2);
                    MappingContainer mc = GenericXmlSerializer.Deserialize<MappingContainer>(r2.TextContent);

                    // pathFixed becomes true only when the id fallback found a cube file. Its
                    // mapping is then saved with the corrected ReferencePath.
                    if (fixId)
                    {
                        pathFixed = true;

                        string cp = sm.LoadFullPath(r2);

                        mc.Mapping.ReferencePath = cp;
                        mc.RepositoryId = r2.Id;

                        CubeProjectHelper.SaveMappingContainer(mc);
                    }
    
                    return mc.Mapping;
                }
            }
            catch (Exception ex) 
            {
                // Every failure, including neither lookup finding an object, is reported as an
                // Exception whose message starts with "Cubefile <path> not available.".
                throw new Exception(string.Format("Cubefile {0} not available. ", path) + ex.Message);
            }

            return null;            
        }

        /// <summary>
        /// Returns null rather than an empty list when id is not a container. It reads the
        /// in-memory Children, and entries are null wherever LoadCube failed.
        /// </summary>
        public static List<MappingInfo> LoadChildCubes(string id)
        {
            List<OlapControls.MappingInfo> lst = new List<OlapControls.MappingInfo>();
            StoreManager sm = CubeProjectHelper.GetStoreManager();

            RepositoryContainer p = sm.GetObject(id) as RepositoryContainer;

            if (p == null)
            {
                return null;
            }


            List<RepositoryObject> l = p.Children;

            foreach (RepositoryObject r in l)
            {
                if (r.Type == ObjectType.CubeFile)
                {
                    MappingInfo mi = CubeProjectHelper.LoadCube(r.Id);
                    lst.Add(mi);
                }
            }
            return lst;
        }

    }
}
