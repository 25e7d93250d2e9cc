/*
 * Works out a user's rights on repository objects from the AccessRights rows. The rows of an
 * object apply to a user when they name the user (IsUser 1) or a role the user is in (IsUser 0);
 * granted rights (Grant 1) less denied ones (Grant 0) are the user's rights. An object without
 * rows of its own has its parent's rights; the root without rows gives none. The rows are read
 * once per Init, and each object's result is kept for the walk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Principal;

namespace MeldeTra.Documents.Repository
{
    public class SecurityManager
    {
        private DataTable _accessRights;
        private Dictionary<string, PermissionType> _effective = new Dictionary<string, PermissionType>();

        public void Init()
        {
            _accessRights = null;
            _effective.Clear();
        }

        public void Init(IPrincipal user)
        {
            Init();
        }

        public PermissionType GetEffectivePermission(string id, IPrincipal user)
        {
            return GetEffectivePermission(id, user, RepositoryManager.GetInstance().GetStoreManager());
        }

        public PermissionType GetEffectivePermission(string id, IPrincipal user, StoreManager sm)
        {
            PermissionType p;
            if (_effective.TryGetValue(id, out p))
            {
                return p;
            }
            if (_accessRights == null)
            {
                _accessRights = sm.LoadAccessRights();
            }

            bool hasRows = false;
            PermissionType granted = PermissionType.None, denied = PermissionType.None;
            foreach (DataRow r in _accessRights.Rows)
            {
                if (r["ObjectId"].ToString() != id)
                {
                    continue;
                }
                hasRows = true;
                string roleOrUser = r["RoleOrUser"].ToString();
                bool applies = Convert.ToInt32(r["IsUser"]) == 1
                    ? string.Compare(roleOrUser, user.Identity.Name, true) == 0
                    : user.IsInRole(roleOrUser);
                if (applies)
                {
                    if (Convert.ToInt32(r["Grant"]) == 1)
                        granted |= (PermissionType)Convert.ToInt32(r["Rights"]);
                    else
                        denied |= (PermissionType)Convert.ToInt32(r["Rights"]);
                }
            }

            if (hasRows)
            {
                p = granted & ~denied;
            }
            else
            {
                RepositoryObject parent = id == "0" ? null : sm.LoadParent(new RepositoryObject(id, id));
                p = parent == null ? PermissionType.None : GetEffectivePermission(parent.Id, user, sm);
            }
            _effective[id] = p;
            return p;
        }
    }
}
