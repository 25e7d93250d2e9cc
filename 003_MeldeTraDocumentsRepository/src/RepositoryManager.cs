/*
 * Keeps one process-wide repository state: the object tree root, an id-to-object map and the
 * store's connection settings. Init(connectionString) loads the tree through a StoreManager using
 * the OwcMondrian provider and keeps its root and map. GetStoreManager then hands out fresh
 * StoreManagers seeded with that same map. AddPermissions walks the loaded tree from the root and
 * stamps each object with a user's effective permission. All of these run under one static lock.
 */
using System;
using System.Collections.Generic;

using System.Data.OleDb;
using System.Data.Objects;

using System.Xml.Serialization;
using System.Security.Principal;

namespace MeldeTra.Documents.Repository
{
    [Serializable]
    public class RepositoryManager
    {
        /// <summary>
        /// Static, so the same lock serializes Init, store and security manager creation and
        /// permission stamping across all requests.
        /// </summary>
        private static object _lock = new object();

        private StoreManager _storeManager;

        private Dictionary<string, RepositoryObject> _objects = new Dictionary<string, RepositoryObject>();
        private string _connectionString;
        private Tools.DBHelper.Provider _dbProvider;
        private RepositoryContainer _root = null;
        /// <summary>
        /// Set only for the duration of AddPermissions and cleared afterwards; AddPermission
        /// depends on it being set.
        /// </summary>
        private SecurityManager _secMan = null; 

        /// <summary>
        /// Created eagerly with the private constructor; GetInstance always returns this instance.
        /// </summary>
        private static RepositoryManager _repository = new RepositoryManager();

        public RepositoryContainer Root
        {
            get { return _root; }
        }

        public Dictionary<string, RepositoryObject> Objects
        {
            get { return _objects; }
        }

        public string ConnectionString
        {
            get { return _connectionString; }
        }

        public StoreManager GetStoreManager()
        {
            lock (_lock)
            {
                // Each call builds a new StoreManager, but all of them share the single _objects
                // dictionary rather than copies.
                StoreManager sm = new StoreManager(_connectionString, _dbProvider);
                sm.SetObjects(_objects);
                return sm;
            }
        }

        public SecurityManager GetSecurityManager()
        {
            lock (_lock)
            {
                SecurityManager sm = new SecurityManager();
                sm.Init();
                return sm;
            }

        }
        private RepositoryManager()
        {
        }

        public void Init(string connectionString)
        {
            lock (_lock)
            {
                _connectionString = connectionString;

                StoreManager sm = new StoreManager(_connectionString, Tools.DBHelper.Provider.OwcMondrian);

                _dbProvider = Tools.DBHelper.Provider.OwcMondrian;
                _root = sm.LoadObjectTree();
                _objects = sm.Objects;
            }
        }

        /// <summary>
        /// This overload only records the provider and connection string; it does not load the
        /// tree, so Root and Objects keep whatever they held before.
        /// </summary>
        public void Init(Tools.DBHelper.Provider dbProvider, string connectionString)
        {
            lock (_lock)
            {
                _connectionString = connectionString;
                _dbProvider = dbProvider;
                StoreManager sm = new StoreManager(_connectionString, _dbProvider);
            }
        }
        
        public void AddPermissions(IPrincipal user)
        {
            lock (_lock)
            {
                // The order matters: a security manager is created, initialised for the user, used
                // for the whole walk, then dropped.
                _secMan = GetSecurityManager();
                _secMan.Init(user);
                AddPermission(_root, user);

                _secMan = null;
            }
        }

        /// <summary>
        /// Recursive depth-first walk over RepositoryContainer children. It needs _secMan to be
        /// set, so it works only when called through AddPermissions after Init has loaded the root.
        /// </summary>
        public void AddPermission(RepositoryObject r, IPrincipal user)
        {
            r.CurrentPermission = _secMan.GetEffectivePermission(r.Id, user);
            if (r is RepositoryContainer)
            {
                foreach (RepositoryObject c in ((RepositoryContainer)r).Children)
                {
                    this.AddPermission(c, user);
                }
            }
        }

        public static RepositoryManager GetInstance()
        {
            return _repository;
        }
    }
}
