/*
 * Exercises the repository store against a temporary SQLite file through the process-wide
 * RepositoryManager and the StoreManagers it hands out. The constructor calls Init on the file and
 * Dispose deletes it. Tests add objects through Add and then call Init again to rebuild the tree
 * from the file, so their checks see what was persisted rather than objects held in memory.
 * Because the manager is a single shared instance, whatever Init loads stays in place until the
 * next Init.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Principal;
using MeldeTra.Documents.Repository;
using Xunit;

/// <summary>
/// The repository store on a temporary SQLite file, through RepositoryManager and the
/// StoreManagers it hands out. RepositoryManager is one per process: the tests run one at a time.
/// </summary>
public class StoreTests : IDisposable
{
    readonly string _file = Path.Combine(Path.GetTempPath(), "repo-" + Guid.NewGuid().ToString("N") + ".db");
    readonly RepositoryManager _rm = RepositoryManager.GetInstance();

    public StoreTests() { _rm.Init("Data Source=" + _file); }

    public void Dispose() { File.Delete(_file); }

    static IPrincipal User(string name, params string[] roles)
    {
        return new GenericPrincipal(new GenericIdentity(name), roles);
    }

    /// <summary>
    /// Gets a new StoreManager for each call, stores the content first and then links the object
    /// under the parent. text and bin default to null for objects that carry no content.
    /// </summary>
    RepositoryObject Add(RepositoryContainer parent, RepositoryObject o, string name, ObjectType type, string text = null, byte[] bin = null)
    {
        StoreManager sm = _rm.GetStoreManager();
        o.Name = name; o.Type = type; o.TextContent = text; o.BinaryContent = bin;
        sm.StoreObjectWithContent(o);
        sm.AddObject(parent, o);
        return o;
    }

    [Fact]
    public void FreshStoreGetsRootAndKeepsObjectsWithContentInTheTree()
    {
        // A fresh store is expected to hold only the root, with id "0" and name "Root". Later
        // calls use "0" as the top-level id.
        Assert.Equal("0", _rm.Root.Id);
        Assert.Equal("Root", _rm.Root.Name);
        Assert.Empty(_rm.Root.Children);

        var folder = (RepositoryContainer)Add(_rm.Root, new RepositoryContainer(), "Sales", ObjectType.Folder);
        var book = Add(folder, new RepositoryContainer(), "Report.xlsx", ObjectType.Workbook, "<settings/>", new byte[] { 1, 2, 3 });
        Add(folder, new RepositoryObject(), "Cube", ObjectType.Connection, "<conn/>");

        // Re-initialising reloads the tree from the file, so the checks below see only what was
        // written.
        _rm.Init("Data Source=" + _file);
        var sales = (RepositoryContainer)_rm.Root.Children.Single();
        // The names are sorted descending before comparing, so "Report.xlsx" comes before "Cube"
        // ('R' sorts after 'C'). This keeps the check independent of the order the store returns
        // children.
        Assert.Equal(new[] { "Report.xlsx", "Cube" }, sales.Children.Select(c => c.Name).OrderByDescending(n => n));
        StoreManager sm = _rm.GetStoreManager();
        // Loading the children a second time is expected not to duplicate them: the count stays 2.
        sm.LoadObjects(sales);
        Assert.Equal(2, sales.Children.Count);
        RepositoryObject loaded = sm.LoadContent(sm.GetObject(book.Id));
        Assert.Equal(new byte[] { 1, 2, 3 }, loaded.BinaryContent);
        Assert.Equal("<settings/>", loaded.TextContent);
        // The full path starts below the root, so "Root" is not part of it. GetObjectByPath
        // resolves that same path back to the workbook's id.
        Assert.Equal("Sales/Report.xlsx", sm.LoadFullPath(loaded));
        Assert.Equal(book.Id, sm.GetObjectByPath("Sales/Report.xlsx").Id);
    }

    [Fact]
    public void MoveRenameAndDeleteWithReferencesChecked()
    {
        var a = (RepositoryContainer)Add(_rm.Root, new RepositoryContainer(), "A", ObjectType.Folder);
        var b = (RepositoryContainer)Add(_rm.Root, new RepositoryContainer(), "B", ObjectType.Folder);
        var cube = Add(a, new RepositoryObject(), "x.cub", ObjectType.CubeFile);
        var conn = Add(b, new RepositoryObject(), "Conn", ObjectType.Connection);
        StoreManager sm = _rm.GetStoreManager();
        // Setting Reference1 to the cube's id and saving makes the connection refer to the cube.
        // The delete checks below turn on that reference.
        conn.Reference1 = cube.Id;
        sm.UpdateObjectWithContent(conn);

        sm.MoveObject(b.Id, cube.Id);
        cube.Name = "y.cub";
        sm.UpdateObject(cube);
        Assert.Equal("B/y.cub", sm.LoadFullPath(sm.LoadObject(cube.Id)));

        var admin = User("admin", "Admins");
        // Rights stored on root "0" for the Admins role give admin Read and Delete on objects
        // below it, as the check on A shows.
        sm.StoreAccessRights("0", new List<Permission> { new Permission { Role = "Admins", Rights = PermissionType.Read | PermissionType.Delete } });
        string ids = "";
        // A no longer holds the cube after the move, so its check passes. The cube itself fails
        // while Conn refers to it. bob, with no roles, fails on permission alone even with the
        // last argument false.
        Assert.True(sm.CheckObjectTreeForPermssionAndReferences(a.Id, admin, PermissionType.Delete, ref ids, true));
        Assert.False(sm.CheckObjectTreeForPermssionAndReferences(cube.Id, admin, PermissionType.Delete, ref ids, true));
        Assert.False(sm.CheckObjectTreeForPermssionAndReferences(a.Id, User("bob"), PermissionType.Delete, ref ids, false));

        sm.DeleteObject(conn);
        // With Conn deleted, nothing refers to the cube any more and its check passes.
        Assert.True(sm.CheckObjectTreeForPermssionAndReferences(cube.Id, admin, PermissionType.Delete, ref ids, true));
        _rm.Init("Data Source=" + _file);
        var names = _rm.Root.Children.Select(c => c.Name + ":" + string.Join(",", ((RepositoryContainer)c).Children.Select(d => d.Name)));
        Assert.Equal(new[] { "A:", "B:y.cub" }, names);
        // B still holds y.cub after the reload. Deleting B is expected to throw exactly
        // System.Exception, since Assert.Throws does not accept derived types.
        Assert.Throws<Exception>(() => _rm.GetStoreManager().DeleteObject(_rm.Objects[b.Id]));
    }

    [Fact]
    public void UpdateWritesChangedReferences()
    {
        var cube = Add(_rm.Root, new RepositoryObject(), "x.cub", ObjectType.CubeFile);
        // Plain UpdateObject, without content, is expected to write both reference fields, which
        // LoadObject reads back here.
        cube.Reference1 = "Book/x.cub"; cube.Reference2 = "Sales";
        _rm.GetStoreManager().UpdateObject(cube);
        RepositoryObject loaded = _rm.GetStoreManager().LoadObject(cube.Id);
        Assert.Equal(new[] { "Book/x.cub", "Sales" }, new[] { loaded.Reference1, loaded.Reference2 });
    }

    [Fact]
    public void AccessRightsFilterTheTreeAndAreAppliedToAUser()
    {
        var open = (RepositoryContainer)Add(_rm.Root, new RepositoryContainer(), "Open", ObjectType.Folder);
        var book = Add(open, new RepositoryContainer(), "Book", ObjectType.Workbook);
        var secret = (RepositoryContainer)Add(open, new RepositoryContainer(), "Secret", ObjectType.Folder);
        Add(_rm.Root, new RepositoryContainer(), "Closed", ObjectType.Folder);
        StoreManager sm = _rm.GetStoreManager();
        // Open grants the Readers role Read and List and the user boss Read and Write. Secret gets
        // its own entries, one for Readers and one for ann.
        sm.StoreAccessRights(open.Id, new List<Permission> {
            new Permission { Role = "Readers", Rights = PermissionType.Read | PermissionType.List },
            new Permission { User = "boss", Rights = PermissionType.Read | PermissionType.Write } });
        sm.StoreAccessRight(secret.Id, "Readers", 0, 1, (int)PermissionType.Read);
        sm.StoreAccessRight(secret.Id, "ann", 1, 0, (int)PermissionType.Read);

        var ann = User("ann", "Readers");
        RepositoryContainer tree = sm.LoadObjectTree(ann);
        // Closed has no entries, so ann sees only Open. Inside Open she sees Book but not Secret,
        // while carl, in the same role but without a user entry, sees both, and a principal with
        // no roles sees nothing.
        Assert.Equal("Open", tree.Children.Single().Name);
        Assert.Equal(new[] { "Book" }, ((RepositoryContainer)tree.Children[0]).Children.Select(c => c.Name));
        Assert.Equal(2, ((RepositoryContainer)sm.LoadObjectTree(User("carl", "Readers")).Children[0]).Children.Count);
        Assert.Empty(sm.LoadObjectTree(User("nobody")).Children);

        _rm.Init("Data Source=" + _file);
        // After a reload, AddPermissions sets each object's CurrentPermission for boss. Book, with
        // no entries of its own, takes Read and Write from Open; Secret, whose entries do not name
        // boss, gives None.
        _rm.AddPermissions(User("boss"));
        Assert.Equal(PermissionType.Read | PermissionType.Write, _rm.Objects[book.Id].CurrentPermission);
        Assert.Equal(PermissionType.None, _rm.Objects[secret.Id].CurrentPermission);
    }

    [Fact]
    public void TreeByLevelAndObjectType()
    {
        var f = (RepositoryContainer)Add(_rm.Root, new RepositoryContainer(), "F", ObjectType.Folder);
        Add(f, new RepositoryContainer(), "Book", ObjectType.Workbook);
        Add(f, new RepositoryObject(), "Conn", ObjectType.Connection);
        StoreManager sm = _rm.GetStoreManager();
        sm.StoreAccessRight("0", "Users", 0, 1, (int)PermissionType.Read);
        var user = User("u", "Users");

        // With depth 1 from the root, F's real children are not loaded. F instead holds a single
        // placeholder child named "___P___".
        RepositoryContainer top = sm.LoadObjectTree("0", user, PermissionType.Read, ObjectType.All, 1);
        Assert.Equal("___P___", ((RepositoryContainer)top.Children.Single()).Children.Single().Name);

        // ObjectType values combine as flags: Folder and Connection keep Conn and drop the
        // Workbook, here with no depth limit.
        RepositoryContainer folders = sm.LoadObjectTree("0", user, PermissionType.Read, ObjectType.Folder | ObjectType.Connection, int.MaxValue);
        Assert.Equal(new[] { "Conn" }, ((RepositoryContainer)folders.Children.Single()).Children.Select(c => c.Name));
    }

    [Fact]
    public void DeletedFilesAreQueuedAndCleaned()
    {
        StoreManager sm = _rm.GetStoreManager();
        sm.AddDeletedFile("/data/a.cub");
        // The apostrophe in the second path is expected to be stored and returned unchanged, and
        // the list keeps insertion order.
        sm.AddDeletedFile("/data/b'.cub");
        Assert.Equal(new[] { "/data/a.cub", "/data/b'.cub" }, sm.GetDeletedFiles());
        // CleanDeletedFiles is expected to empty the queue completely.
        sm.CleanDeletedFiles();
        Assert.Empty(sm.GetDeletedFiles());
    }
}
