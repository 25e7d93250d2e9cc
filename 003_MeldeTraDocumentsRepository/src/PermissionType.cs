/*
 * Rights on a repository object, stored as a mask in AccessRights.Rights. 007's web-service proxy
 * copy carries the same names.
 */
using System;

namespace MeldeTra.Documents.Repository
{
    [Flags]
    public enum PermissionType
    {
        None = 0,
        Read = 1,
        Write = 2,
        Edit = 4,
        Add = 8,
        List = 16,
        Delete = 32,
        EditFull = 64,
        ChangeSecurity = 128,
        BuildCube = 256
    }
}
