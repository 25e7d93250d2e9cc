/*
 * Keeps a repository tree in a database and builds in-memory RepositoryObject trees from it.
 * Objects rows hold each object's fields, and Hirachy rows link a child id to a parent id.
 * LoadObject and LoadObjects turn rows into objects through GenerateObject, which also records
 * them by id in the shared _objects cache. The LoadObjectTree overloads recurse down containers,
 * optionally dropping children that fail a permission or type filter. Other methods store, update,
 * move and delete objects, deleted-file paths and access-right rows. Multi-query operations tell
 * the DBHelper to keep its connection open and afterwards restore closing after each use.
 */
namespace MeldeTra.Documents.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Security.Principal;
    using System.Text;
    using MeldeTra.Tools;
    using System.Diagnostics;
 

    [Serializable]
    public class StoreManager: IStoreManager
    {
        private string _connectionString = "";
        /// <summary>
        /// Cache of objects built by GenerateObject or stored here, keyed by id. LoadObjectTree()
        /// clears it, SetObjects replaces it, and GetObject reads only from it.
        /// </summary>
        private Dictionary<string, RepositoryObject> _objects = new Dictionary<string, RepositoryObject>();
        private DBHelper _db;

        /// <summary>
        /// A null or empty connection string falls back to a built-in local default before the
        /// DBHelper is created.
        /// </summary>
        internal StoreManager(string connectionString, DBHelper.Provider provider)
        {
            _connectionString = connectionString;
     
           
            if (string.IsNullOrEmpty(_connectionString))
            {
              
                _connectionString = "Server=localhost;Database=Repository;Trusted_Connection=true;"; 
            }


            _db = new DBHelper(_connectionString, provider);
            // a fresh store gets the schema shipped beside this assembly
            _db.EnsureSchema(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(new Uri(typeof(StoreManager).Assembly.CodeBase).LocalPath), "Repository.sql"));
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; null is
        /// returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// Builds an object from a row holding the Objects columns: Folder, Workbook and
        /// CubeProject become RepositoryContainer, every other type a plain RepositoryObject. With
        /// a Root, the object gets Root as parent and is appended to Root.Children. The id enters
        /// _objects only if absent, so rebuilding a cached id under a different parent yields a new
        /// object while the cache keeps the first one.
        /// </summary>
        public RepositoryObject GenerateObject(DataRow dt, RepositoryContainer Root)
        {
 
            string id = dt["Id"].ToString();
            string name = dt["Name"].ToString();
            ObjectType type = (ObjectType)dt["Type"];
            string reference1 = dt["Reference1"].ToString();
            string reference2 = dt["Reference2"].ToString();

            RepositoryObject obj;
            // a child already held in the shared tree is handed back, not added a second time
            if (Root != null && _objects.TryGetValue(id, out obj) && obj.Parent == Root)
            {
                return obj;
            }

            if ((type == ObjectType.Folder) || (type == ObjectType.Workbook) || (type == ObjectType.CubeProject))
            {
                obj = new RepositoryContainer(id, name, Root);
                
            }
            else
            {
                obj = new RepositoryObject(id, name, Root);
               
            }
            

            if (!_objects.ContainsKey(id))
            {
                _objects.Add(id, obj);
            }
            // Type is set after construction, so this assignment recomputes valid permissions for
            // the row's type rather than the default one.
            obj.Type = type;
            obj.Reference1 = reference1;
            obj.Reference2 = reference2;
            obj.Description = dt["Description"].ToString();

            if (Root != null)
            {
                obj.Parent = (RepositoryObject)Root;
                Root.Children.Add(obj);
            }

            return obj;
        }

        public Dictionary<string, RepositoryObject> Objects
        {
            get { return _objects; }
        }

        /// <summary>
        /// Not this store's own tree: it returns the root held by the RepositoryManager instance.
        /// </summary>
        public RepositoryContainer Root
        {
            
            get {

                return RepositoryManager.GetInstance().Root; }
        }

        public string TestID;

        public void ReloadObjectTree()
        {
        }
        
        /// <summary>
        /// Replaces the cache reference, so this store and the caller then share one dictionary.
        /// </summary>
        internal void SetObjects(Dictionary<string, RepositoryObject> objects)
        {
            _objects = objects;
        }

        /// <summary>
        /// Loads from object 0 with int.MaxValue as level, so the depth limit is not reached in
        /// practice.
        /// </summary>
        public RepositoryContainer LoadObjectTree(IPrincipal user)
        {
            SecurityManager _secMan = new SecurityManager();
            _secMan.Init(user);
            return LoadObjectTree(user, _secMan, int.MaxValue);
        }

        public RepositoryContainer LoadObjectTree(IPrincipal user, int level)
        {
            SecurityManager _secMan = new SecurityManager();
            _secMan.Init(user);
            return LoadObjectTree(user, _secMan, level);
        }

        /// <summary>
        /// Keeps the connection open while every level is queried, and computes the root's
        /// permission without filtering the root itself. The finally block switches back to closing
        /// after use and closes the connection whether loading succeeded or threw. The cast
        /// requires object 0 to have a container type.
        /// </summary>
        protected RepositoryContainer LoadObjectTree(IPrincipal user, SecurityManager secMan, int level)
        {
            try
            {
                
                _db.CloseConnectionAfterUse = false;
                RepositoryContainer Root = (RepositoryContainer)LoadObject("0");
                Root.CurrentPermission = secMan.GetEffectivePermission(Root.Id, user, this);

                LoadObjectTree(Root,user,secMan,level);
                _db.CloseConnectionAfterUse = false;
                _db.CloseConnection();
                return Root;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                
                _db.CloseConnectionAfterUse = true;
                _db.CloseConnection();

            }

        }

        /// <summary>
        /// Builds a SecurityManager for the user and returns the same container, now filled.
        /// </summary>
        protected RepositoryObject LoadObjectTree(RepositoryContainer c, IPrincipal user, int level)
        {
 
            SecurityManager _secMan = new SecurityManager();
            _secMan.Init(user);
            LoadObjectTree(c, user, _secMan, level);
            return c; 
        }

        /// <summary>
        /// Loads the children of c and removes each one lacking Read from both the local list and
        /// c.Children, then recurses into the remaining containers one level lower. Level 0 returns
        /// at once, so level 1 loads only direct children. A negative level never reaches 0 and
        /// loads every depth.
        /// </summary>
        protected void LoadObjectTree(RepositoryContainer c, IPrincipal user, SecurityManager secMan, int level)
        {
            if (level == 0)
            {
                return;
            }

            List<RepositoryObject> list = LoadObjects(c);
            
            // Iterating backwards means removing list[i] only shifts items already visited.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                RepositoryObject tmpObj = list[i];
                // Permission check
               
                tmpObj.CurrentPermission = secMan.GetEffectivePermission(tmpObj.Id, user, this);

                if ((tmpObj.CurrentPermission & PermissionType.Read) != PermissionType.Read)
                {
                    list.Remove(tmpObj);
                    c.Children.Remove(tmpObj);
                }
            }

           level = level - 1;

            foreach (RepositoryObject tmpObj in list)
            {

                if (tmpObj is RepositoryContainer)
                {
                    LoadObjectTree(tmpObj as RepositoryContainer, user, secMan, level);
                }
            }
            
        }


        /// <summary>
        /// Checks if we have the Permissions and the rights to Delete the Objects (No References in rest of Systme)
        /// If that is not the case, return false.
        /// </summary>
        public bool CheckObjectTreeForPermssionAndReferences(string repositoryId, IPrincipal user, PermissionType permission, ref string objectIds, bool checkReferences)
        {

            // Holds the connection open across the recursive walk; finally restores closing even
            // if loading or a check throws. Returns false if any object in the subtree lacks the
            // permission or, when checkReferences is set, if objects outside the subtree reference
            // one inside it. Whenever the reference check runs, objectIds receives the quoted id
            // list it built, whatever the outcome.
            SecurityManager _secMan = new SecurityManager();
            
            // Lest load the whole tree here, since we need to fetch the references for all child items
            _db.CloseConnectionAfterUse = false;
            
            try
            {
                _secMan.Init(user);

                RepositoryObject c = LoadObject(repositoryId);
                
                List<string> paths = new List<string>();
                List<string> noPermssions = new List<string>();
                
                CheckObjectTreeForPermssionAndReferences(c, user, _secMan, permission, paths, noPermssions);

                if (noPermssions.Count > 0)
                {
                    return false;
                }
                if (checkReferences)
                {
                    if (CheckIfReferencesExistinOtherObjects(paths, ref objectIds))
                    {
                        return false;
                    }
                }

            }
            finally
            {
                _db.CloseConnectionAfterUse = true;
                _db.CloseConnection();
            }
            return true;
        }

        /// <summary>
        /// Builds a parenthesised list of quoted ids, for example ('a','b') for a and b, and
        /// returns it in valueIds. It then counts Objects rows whose Reference1 is in that list but
        /// whose own Id is not, so references within the set are ignored; a count above zero
        /// returns true. An empty input leaves valueIds empty and returns false without a query.
        /// </summary>
        public bool CheckIfReferencesExistinOtherObjects(List<string> objectsIds, ref string valueIds)
        {
            StringBuilder sb = new StringBuilder();
            foreach(string f in objectsIds)
            {
                sb.AppendFormat("'{0}',", EscapeSql(f));
            }
            valueIds = sb.ToString();

            if (!string.IsNullOrEmpty(valueIds))
            {
                // Drops the trailing comma left by the loop before adding the parentheses.
                valueIds = "(" + valueIds.Substring(0, valueIds.Length - 1) + ")";
                string sql = string.Format("Select count(*) from Objects where Reference1 In {0} AND Id not In {0}", valueIds);
                object x= _db.ExecuteScalar(sql);
                if (x != null)
                {
                    int counter = 0;
                    // A result that does not parse leaves counter at 0, which counts as no
                    // references.
                    int.TryParse(x.ToString(), out counter);
                    if (counter > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Depth-first walk that appends every visited id to paths. An id also goes to noPermssions
        /// when its effective permission misses any requested bit. Container children are loaded
        /// through LoadObjects, which also links them into Children. It always returns null, so
        /// callers use only the two lists.
        /// </summary>
        public RepositoryContainer CheckObjectTreeForPermssionAndReferences(RepositoryObject c, IPrincipal user, SecurityManager secMan, PermissionType permission, List<string> paths, List<string> noPermssions)
        {

            paths.Add(c.Id);

            c.CurrentPermission = secMan.GetEffectivePermission(c.Id, user, this);
            if ((c.CurrentPermission & permission) != permission)
            {
                noPermssions.Add(c.Id);
            }


            List<RepositoryObject> list = new List<RepositoryObject>();
            if (c is RepositoryContainer)
            {
                list = LoadObjects(c as RepositoryContainer);
            }
            foreach (RepositoryObject r in list)
            {
                CheckObjectTreeForPermssionAndReferences(r, user, secMan, permission, paths, noPermssions);
            }
 
            return null;
        }

        /// <summary>
        /// Starts at any id and filters by a required permission set and object type. If
        /// repositoryId names a non-container, the as cast gives null and the next line throws. The
        /// start object's own permission is computed through the two-argument
        /// GetEffectivePermission, unlike its children.
        /// </summary>
        public RepositoryContainer LoadObjectTree(string repositoryId, IPrincipal user, PermissionType permission, ObjectType objectType, int level)
        {
            Stopwatch _sw = new System.Diagnostics.Stopwatch();
            _sw.Start();

            SecurityManager _secMan = new SecurityManager();
            _db.CloseConnectionAfterUse = false;
            _secMan.Init(user);
            RepositoryContainer c = LoadObject(repositoryId) as RepositoryContainer;
      
            c.CurrentPermission = _secMan.GetEffectivePermission(c.Id, user);
            LoadObjectTree(c, user, _secMan, permission, objectType, level);
            _sw.Stop();
            _db.CloseConnectionAfterUse = true;
            _db.CloseConnection();
            return c;
        }

        /// <summary>
        /// Children are loaded first even at level 0 or below. There, if any exist, they are
        /// replaced by one marker object named ___P___ and the container's permission is set to
        /// Read and Write. This shows that children exist without loading the subtree. Above level
        /// 0, children missing any requested permission bit are removed, then those failing the
        /// type test, and the remaining containers recurse one level lower.
        /// </summary>
        protected void LoadObjectTree(RepositoryContainer c, IPrincipal user, SecurityManager secMan, PermissionType permission, ObjectType objectType, int level)
        {

            List<RepositoryObject> list = LoadObjects(c);


            if (level <= 0)
            {
                if (list.Count > 0)
                {
                    c.Children.Clear();
                    RepositoryObject r = new RepositoryObject();
                    r.Name = "___P___";
                    c.Children.Add(r);
                    c.CurrentPermission = PermissionType.Read | PermissionType.Write;
                }
            }
            else
            {

                for (int i = list.Count - 1; i >= 0; i--)
                {
                    RepositoryObject tmpObj = list[i];
                    // Permission check
                    tmpObj.CurrentPermission = secMan.GetEffectivePermission(tmpObj.Id, user,this);
                    // Set when the child was already removed for permissions, so the type test
                    // runs only on children still present.
                    bool isAdded = false;
                    if ((tmpObj.CurrentPermission & permission) != permission)
                    {
                        list.Remove(tmpObj);
                        c.Children.Remove(tmpObj);
                        isAdded = true;
                    }
                    if (!isAdded)
                    {
                        // A child passes when all its type bits lie within objectType. For
                        // example, Folder | Workbook keeps folders and workbooks but removes a
                        // child with any other bit; All skips the test.
                        if ((objectType != ObjectType.All) && ((tmpObj.Type & objectType) != tmpObj.Type))
                        {
                            list.Remove(tmpObj);
                            c.Children.Remove(tmpObj);
                        }

                    }
                }

                level = level - 1;

                foreach (RepositoryObject tmpObj in list)
                {

                    if (tmpObj is RepositoryContainer)
                    {
                        LoadObjectTree(tmpObj as RepositoryContainer, user, secMan, permission, objectType, level);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the entire tree with no permission checks, after clearing _objects so the cache
        /// reflects only this load. The connection stays open during the walk and is closed again
        /// in finally.
        /// </summary>
        public RepositoryContainer LoadObjectTree()
        {
            _objects.Clear();
            try
            {
                _db.CloseConnectionAfterUse = false;
                RepositoryContainer Root = (RepositoryContainer)LoadObject("0");
                LoadObjectTree(Root);
                _db.CloseConnection();
                return Root;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _db.CloseConnectionAfterUse = true;
                _db.CloseConnection();
            }
        
        }


        /// <summary>
        /// Unfiltered and unbounded: LoadObjects loads and links each container's children, and the
        /// loop recurses into each child container.
        /// </summary>
        protected void LoadObjectTree(RepositoryContainer c)
        {
            List<RepositoryObject> list = LoadObjects(c);

            foreach (RepositoryObject tmpObj in list)
            {
                if (tmpObj is RepositoryContainer)
                {
                    LoadObjectTree(tmpObj as RepositoryContainer);
                }
            }


        }

        protected bool CheckPermissions(RepositoryObject c, IPrincipal user, PermissionType perm)
        {
            SecurityManager _secMan = new SecurityManager();
            _secMan.Init(user);
            return CheckPermissions(c, user, _secMan, perm);
        }

        /// <summary>
        /// True only when the user holds every bit of perm on c and, for a container, on every
        /// descendant. The first failure returns false and stops the walk, so nothing further is
        /// loaded.
        /// </summary>
        protected bool CheckPermissions(RepositoryObject c, IPrincipal user, SecurityManager secMan, PermissionType perm)
        {
            PermissionType p = secMan.GetEffectivePermission(c.Id, user, this);
            if ((p & perm) != perm)
            {
                return false;

            }

            if (c is RepositoryContainer)
            {
                List<RepositoryObject> list = LoadObjects(c as RepositoryContainer);

                foreach (RepositoryObject tmpObj in list)
                {
                    if (!CheckPermissions(tmpObj, user, secMan, perm))
                    {
                        return false;
                    }
                }
            }
            
            
            return true;
        }

        /// <summary>
        /// Reads only the cache and never queries the database; a missing id throws with the id and
        /// the cache size in the message.
        /// </summary>
        public RepositoryObject GetObject(string id)
        {
            if (_objects.ContainsKey(id))
            {
                return _objects[id];
            }
            throw new Exception(Messages.RONotExits + " " + id + " " + _objects.Count);
        }
        


        /// <summary>
        /// Builds the object from the first matching row with no parent, so it is not linked into
        /// any tree; no row throws.
        /// </summary>
        public RepositoryObject LoadObject(string Id)
        {
            string Statement = "Select Id,Name,Description,Type,Reference1,Reference2  from Objects where Id = '" + EscapeSql(Id) + "'";
            DataTable dt = _db.GetDataTable(Statement);
            foreach (DataRow dr in dt.Rows)
            {
                return GenerateObject(dr, null);
            }
            throw new Exception(Messages.RONotExits);
        
        }


        /// <summary>
        /// Loads the direct children of Root through Hirachy, ordered by Type then Name. Each
        /// GenerateObject call appends the child to Root.Children, except for children already
        /// cached with Root as their parent, which are returned without being appended again.
        /// </summary>
        public List<RepositoryObject> LoadObjects(RepositoryContainer Root)
        {
            List<RepositoryObject> obs = new List<RepositoryObject>();
            string Statement = "Select Objects.Id,Name,Description,Type,Reference1,Reference2 from Objects Inner Join Hirachy on Hirachy.Id = Objects.Id Where Hirachy.ParentId = '" + EscapeSql(Root.Id) + "' Order  by Type,Name";
            DataTable dt = _db.GetDataTable(Statement);
            foreach (DataRow dr in dt.Rows)
            {
                obs.Add(GenerateObject(dr, Root));
            }
            return obs;
        }

        public RepositoryObject GetParent(RepositoryObject repObject)
        {
            return repObject.Parent;
        }

        /// <summary>
        /// The direct parent's name is always prepended; after that the walk stops at an ancestor
        /// with id 0 or none, and a leading Root/ is stripped. Example: Report in Sales under
        /// object 0 gives Sales/Report. Sales directly under a root named Root first gives
        /// Root/Sales, then Sales.
        /// </summary>
        public string GetFullPath(RepositoryObject repObject)
        {
            string Path = repObject.Name;
            RepositoryObject Parent = GetParent(repObject);
            while (Parent != null)
            {
                if (string.IsNullOrEmpty(Path))
                {
                    Path = Parent.Name;
                }
                else
                {
                    Path = Parent.Name + "/" + Path;
                }

                Parent = GetParent(Parent);
                if ((Parent == null) || (Parent.Id == "0"))
                {
                    break;
                }
                
                
            }
            if (Path.StartsWith("Root/"))
            {
                Path = Path.Substring(5);
            }

            return Path;
        }

        /// <summary>
        /// Reads the parent id from the first Hirachy row for the object and loads that object from
        /// the database; returns null when no row exists.
        /// </summary>
        public RepositoryObject LoadParent(RepositoryObject repObject)
        {
            List<RepositoryObject> objs = new List<RepositoryObject>();
            string Statement = "Select ParentId from Hirachy where Id = '" + EscapeSql(repObject.Id) + "'";
            DataTable dt = _db.GetDataTable(Statement);
            if (dt.Rows.Count > 0)
            {
                return LoadObject(dt.Rows[0]["ParentId"].ToString());
            }
            return null;
        }

        /// <summary>
        /// Same path building as GetFullPath, but each parent is loaded from the database instead
        /// of followed through Parent, with the connection held open across these queries.
        /// </summary>
        public string LoadFullPath(RepositoryObject repObject)
        {
            string Path = repObject.Name;
            _db.CloseConnectionAfterUse = false;
            RepositoryObject Parent = LoadParent(repObject);
            while (Parent != null)
            {
                if (string.IsNullOrEmpty(Path))
                {
                    Path = Parent.Name;
                }
                else
                {
                    Path = Parent.Name + "/" + Path;
                }

                Parent = LoadParent(Parent);
                if ((Parent == null) || (Parent.Id == "0"))
                {
                    break;
                }
            }
            if (Path.StartsWith("Root/"))
            {
                Path = Path.Substring(5);
            }
            _db.CloseConnectionAfterUse = true;
            _db.CloseConnection();
            return Path;
        }

        /// <summary>
        /// Fills both content properties on the given instance and returns it. A database null
        /// becomes null through the as casts, and a missing row leaves both unchanged.
        /// </summary>
        public RepositoryObject LoadContent(RepositoryObject repObject)
        {
            string Statement = "Select TextContent,BinaryContent from Objects where Id = '" + EscapeSql(repObject.Id) + "'";
            DataTable dt = _db.GetDataTable(Statement);
            if (dt.Rows.Count > 0)
            {
                repObject.TextContent = dt.Rows[0]["TextContent"] as string;
                repObject.BinaryContent = dt.Rows[0]["BinaryContent"] as byte[];
            }
            return repObject;
        }


        /// <summary>
        /// Only the metadata columns are inserted. Dictionary.Add throws if the id is already
        /// cached, after the insert has run.
        /// </summary>
        public void StoreObject(RepositoryObject repObject)
        {
            string insert = "Insert Into Objects (Id,Name,Description,Type,Reference1,Reference2 ) Values (@Id,@Name,@Description,@Type,@Reference1,@Reference2 )";
            _db.ProcessNonQuery(insert, GetObjectParameters(repObject));
            _objects.Add(repObject.Id, repObject);
        }
        public void StoreObjectWithContent(RepositoryObject repObject)
        {
            string insert = "Insert Into Objects ( Id,Name,Description,Type,Reference1,Reference2, TextContent,BinaryContent) Values (@Id,@Name,@Description,@Type,@Reference1,@Reference2,@TextContent,@BinaryContent)";
            _db.ProcessNonQuery(insert, GetObjectParametersWithContent(repObject));
            _objects.Add(repObject.Id, repObject);
        }

        /// <summary>
        /// Null strings are written as empty strings; content columns and Hirachy links are
        /// untouched.
        /// </summary>
        public void UpdateObject(RepositoryObject repObject)
        {
            string insert = "Update Objects Set Name = @Name, Description = @Description,Type = @Type, Reference1 = @Reference1, Reference2 = @Reference2 Where Id = @Id";

            List<IDataParameter> parms = new List<IDataParameter>();
            parms.Add(_db.GetParameter("@Name", repObject.Name??""));
            parms.Add(_db.GetParameter("@Description", repObject.Description ?? ""));
            parms.Add(_db.GetParameter("@Type", (Int32)repObject.Type));
            parms.Add(_db.GetParameter("@Id", repObject.Id));
            parms.Add(_db.GetParameter("@Reference1", repObject.Reference1 ?? ""));
            parms.Add(_db.GetParameter("@Reference2", repObject.Reference2 ?? ""));

            _db.ProcessNonQuery(insert, parms);
        }

        public void UpdateObjectWithContent(RepositoryObject repObject)
        {
            // Replaces the whole Objects row by delete and re-insert with content; the cache is
            // not touched.
            string delete = "Delete From Objects Where Id = '" + EscapeSql(repObject.Id) + "'";
            _db.ProcessNonQuery(delete);

            string insert = "Insert Into Objects ( Id,Name,Description,Type,Reference1,Reference2,TextContent,BinaryContent) Values (@Id,@Name,@Description,@Type,@Reference1,@Reference2,@TextContent,@BinaryContent)";
            _db.ProcessNonQuery(insert, GetObjectParametersWithContent(repObject));

        }


        /// <summary>
        /// idClause is inserted into the SQL as given and must already be a parenthesised id list
        /// like the one CheckIfReferencesExistinOtherObjects returns. Hirachy rows with the ids as
        /// child or as parent go first, then Objects and AccessRights rows; the cache is not
        /// updated.
        /// </summary>
        public void DeleteObjects(string idClause)
        {
            _db.ProcessNonQuery("Delete From Hirachy Where Id In " + idClause);
            _db.ProcessNonQuery("Delete From Hirachy Where ParentId In " + idClause);
            _db.ProcessNonQuery("Delete From Objects Where Id In " + idClause);
            _db.ProcessNonQuery("Delete From AccessRights Where ObjectId In " + idClause);
        }


        /// <summary>
        /// Deletes every Hirachy link from the object to a parent and adds one to the new parent;
        /// Parent and Children in memory are not changed.
        /// </summary>
        public void MoveObject(string parentId, string objectId)
        {
            _db.ProcessNonQuery("Delete From Hirachy Where Id = '" + EscapeSql(objectId) + "'");
            _db.ProcessNonQuery("Insert Into Hirachy (ParentId, Id) Values('" + EscapeSql(parentId) + "','" + EscapeSql(objectId) + "')");
        }

        protected List<IDataParameter> GetObjectParameters(RepositoryObject repObject)
        {
            List<IDataParameter> parms = new List<IDataParameter>();
            parms.Add(_db.GetParameter("@Id", repObject.Id));
            parms.Add(_db.GetParameter("@Name", repObject.Name??""));
            parms.Add(_db.GetParameter("@Description", repObject.Description??""));
            parms.Add(_db.GetParameter("@Type", (Int32)repObject.Type));
            parms.Add(_db.GetParameter("@Reference1", repObject.Reference1??""));
            parms.Add(_db.GetParameter("@Reference2", repObject.Reference2??""));
            return parms;
            
        }
        /// <summary>
        /// Empty or null TextContent and null BinaryContent are stored as database nulls; an empty
        /// byte array is passed as is.
        /// </summary>
        protected List<IDataParameter> GetObjectParametersWithContent(RepositoryObject repObject)
        {
            List<IDataParameter> parms = GetObjectParameters(repObject);
            IDataParameter p2 = _db.GetParameter("@TextContent", repObject.TextContent);
            if (string.IsNullOrEmpty(repObject.TextContent))
            {
                p2.Value = DBNull.Value;
            }
            parms.Add(p2);
            
            p2 = _db.GetParameter("@BinaryContent", repObject.BinaryContent);
            if (repObject.BinaryContent == null)
            {
                p2.Value = DBNull.Value;
            }
            parms.Add(p2);
            
            return parms;
        }

        /// <summary>
        /// If this exact link already exists, RemoveObject drops all of the object's Hirachy rows
        /// and unlinks it from its in-memory parent, so the insert does not duplicate it. The
        /// object is then linked in both the database and memory.
        /// </summary>
        public void AddObject(RepositoryContainer Root, RepositoryObject repObject)
        {
            DataTable dt = _db.GetDataTable("Select * from Hirachy Where ParentId = '" + EscapeSql(Root.Id) + "' And Id = '" + EscapeSql(repObject.Id) + "'");
            if (dt.Rows.Count > 0)
            {
                RemoveObject(repObject);
            }
            _db.ProcessNonQuery("Insert Into Hirachy (ParentId, Id) Values('" + EscapeSql(Root.Id) + "','" + EscapeSql(repObject.Id) + "')");
            repObject.Parent = Root;
            Root.Children.Add(repObject);
        }

        /// <summary>
        /// Removes the object's Hirachy rows and detaches it from its parent's Children. A parent
        /// that is not a container makes p null and the Remove call throws. The Objects row stays.
        /// </summary>
        public void RemoveObject(RepositoryObject repObject)
        {
            _db.ProcessNonQuery("Delete From Hirachy Where Id = '" + EscapeSql(repObject.Id) + "'");
            if (repObject.Parent != null)
            {
                RepositoryContainer p = repObject.Parent as RepositoryContainer;
                p.Children.Remove(repObject);
            }
            repObject.Parent = null;
        }


        /// <summary>
        /// Deletes the object immediately.
        /// Workbooks and cube projects have their children deleted first.
        /// If any other container still contains children, then an exception is thrown to indicate the container
        /// can't be removed.
        /// </summary>
        /// <param name="repObject"></param>
        public void DeleteObject(RepositoryObject repObject)
        {
            if (repObject is RepositoryContainer)
            {
                RepositoryContainer rc = repObject as RepositoryContainer;
                if ((rc.Type == ObjectType.Workbook) || (rc.Type == ObjectType.CubeProject))
                {
                    // Loading fills rc.Children from the database. The array copy is needed
                    // because each recursive delete removes a child from rc.Children.
                    LoadObjects(rc);
                    RepositoryObject[] objs = rc.Children.ToArray();
                    for (int i = 0; i < objs.Length; i++)
                    {
                        DeleteObject(objs[i]);
                    }
                }

                // Other container types load nothing here, so only children already in memory
                // block the delete.
                if (rc.Children.Count > 0)
                {
                    throw new Exception("Can't delete object that contains children.");
                }
            }

            // Hirachy links go first, then the cache entry, then the Objects row; AccessRights
            // rows are left in place.
            RemoveObject(repObject);

            if (_objects.ContainsKey(repObject.Id))
            {
                _objects.Remove(repObject.Id);
            }
            _db.ProcessNonQuery("Delete From Objects Where Id = '" + EscapeSql(repObject.Id) + "'");
        }

        public void  AddDeletedFile(string path)
        {
            _db.ProcessNonQuery("Insert Into DeletedFiles (Path) Values('" + EscapeSql(path) + "')");
        }

        public List<string> GetDeletedFiles()
        {
            List<string> del = new List<string>();
            string sql = "Select * From DeletedFiles";
            DataTable dt = _db.GetDataTable(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Reads column index 1 of each row as the path.
                del.Add(dt.Rows[i][1].ToString());
            }
            return del;
        }
        public void CleanDeletedFiles()
        {
            _db.ProcessNonQuery("Delete From DeletedFiles");
        }

        public DataTable LoadAccessRights()
        {
            string Statement = "Select * From AccessRights";
            return _db.GetDataTable(Statement);

        }

        public void StoreAccessRight(string id, string roleOrUser, int isUser, int grant, int right)
        {
            // Clears any row with the same object, role or user, user flag and grant flag, so each
            // combination holds a single rights value.
            RemoveAccessRight(id, roleOrUser, isUser, grant);
            string sql = "Insert Into AccessRights ( ObjectId,RoleOrUser,IsUser,[Grant],Rights) Values ('" + EscapeSql(id) + "','" + EscapeSql(roleOrUser) + "'," + isUser + "," + grant + "," + right + ")";
            _db.ProcessNonQuery(sql);
        }
        public void RemoveAccessRight(string id, string roleOrUser, int isUser, int grant)
        {
            string sql = "Delete From AccessRights where ObjectId='" + EscapeSql(id) + "' And RoleOrUser = '" + EscapeSql(roleOrUser) + "' And IsUser= " + isUser + " And [Grant]= " + grant;
            _db.ProcessNonQuery(sql);

        }
        public void RemoveAccessRightForRoleOrUser(string roleOrUser, int isUser)
        {
            string sql = "Delete From AccessRights where RoleOrUser = '" + EscapeSql(roleOrUser) + "' And IsUser= " + isUser;
            _db.ProcessNonQuery(sql);
        }

        public void RemoveAllAccessRightsForObject(string id)
        {
            string sql = "Delete From AccessRights where ObjectId='" + EscapeSql(id) + "'";
            _db.ProcessNonQuery(sql);

        }

        /// <summary>
        /// Replaces all rights of the object. An entry with an empty User is stored as a role row
        /// (IsUser 0), otherwise as a user row (IsUser 1), and both use Grant 1.
        /// </summary>
        public void StoreAccessRights(string id, List<Permission> permissions)
        {
            RemoveAllAccessRightsForObject(id);

            foreach (Permission p in permissions)
            {
                if (string.IsNullOrEmpty(p.User))
                {
                    StoreAccessRight(id, p.Role, 0, 1, (int)p.Rights);
                }
                else
                {
                    StoreAccessRight(id, p.User, 1, 1, (int)p.Rights);
                }
            }
        }


        /// <summary>
        /// Splits on slashes, matching names case-insensitively from the root of a tree filtered by
        /// the user's Read permission. Every segment but the last must match a child container at
        /// each level, and the last must match a child that is not a Folder. Example: a/b/Report
        /// walks a, then b, and returns Report. Any missing segment gives null.
        /// </summary>
        public RepositoryObject GetObjectByPath(string path, IPrincipal principal)
        {
            string PATH = path;
            RepositoryObject obj;
            string[] schemaPath = PATH.Split('/');
            string tableName = schemaPath[schemaPath.Length - 1];
            bool isPath = true;
            obj = Root;
            /* Go Down the Path */
            obj = LoadObjectTree(principal);
            for (int i = 0; i < schemaPath.Length - 1; i++)
            {
                if (obj is RepositoryContainer)
                {
                    isPath = false;
                    
                    foreach (RepositoryObject tmpObj in ((RepositoryContainer)obj).Children)
                    {
                        if (tmpObj is RepositoryContainer)
                        {
                            if (string.Compare(tmpObj.Name, schemaPath[i], true) == 0)
                            {
                                isPath = true;
                                obj = tmpObj;
                                break;
                            }

                        }
                    }
                    if (!isPath)
                    {
                        break;
                    }
                }
                
            }
            if (isPath)
            {
                foreach (RepositoryObject tmpObj in ((RepositoryContainer)obj).Children)
                {
                    if (tmpObj.Type != ObjectType.Folder)
                    {
                        if (string.Compare(tmpObj.Name, tableName, true) == 0)
                        {
                            obj = tmpObj;
                            return obj;
                        }
                    }

                }
           
            }
        
            return null;
        }

        /// <summary>
        /// Same lookup over the unfiltered LoadObjectTree() tree, which clears and rebuilds the
        /// _objects cache on each call.
        /// </summary>
        public RepositoryObject GetObjectByPath(string path)
        {
            string PATH = path;
            RepositoryObject obj;
            string[] schemaPath = PATH.Split('/');
            string tableName = schemaPath[schemaPath.Length - 1];
            bool isPath = true;
            /* Go Down the Path */
            obj = LoadObjectTree();
            for (int i = 0; i < schemaPath.Length - 1; i++)
            {
                if (obj is RepositoryContainer)
                {
                    isPath = false;

                    foreach (RepositoryObject tmpObj in ((RepositoryContainer)obj).Children)
                    {
                        if (tmpObj is RepositoryContainer)
                        {
                            if (string.Compare(tmpObj.Name, schemaPath[i], true) == 0)
                            {
                                isPath = true;
                                obj = tmpObj;
                                break;
                            }

                        }
                    }
                    if (!isPath)
                    {
                        break;
                    }
                }

            }
            if (isPath)
            {
                foreach (RepositoryObject tmpObj in ((RepositoryContainer)obj).Children)
                {
                    if (tmpObj.Type != ObjectType.Folder)
                    {
                        if (string.Compare(tmpObj.Name, tableName, true) == 0)
                        {
                            obj = tmpObj;
                            return obj;
                        }
                    }

                }

            }

            return null;
        }

    
    }
}
