/*
 * Kinds of repository objects, stored in Objects.Type. Distinct bits, so a set of kinds can be
 * asked for at once (StoreManager's tree filter); All asks for every kind. 007's web-service proxy
 * copy carries the same names.
 */
using System;

namespace MeldeTra.Documents.Repository
{
    [Flags]
    public enum ObjectType
    {
        Folder = 1,
        Workbook = 2,
        Connection = 4,
        CubeProject = 8,
        Shortcut = 16,
        CubeFile = 32,
        DataConnection = 64,
        PlaceHolder = 128,
        All = 256
    }
}
