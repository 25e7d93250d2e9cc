/*
 * One access right of an object: the rights granted to a user, or, when User is empty, to a role.
 */
using System;

namespace MeldeTra.Documents.Repository
{
    [Serializable]
    public class Permission
    {
        public string User;
        public string Role;
        public PermissionType Rights;
    }
}
