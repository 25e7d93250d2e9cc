/*
 * Checks that a cube project kept in a temporary repository file loads back with its embedded
 * connection, cube file mapping and source data connection, and that a saved connection string
 * reads back. The constructor points the static CubeProjectHelper._connectionString at a new file,
 * and Dispose clears it and deletes the file, so each test gets its own store. Store writes an
 * object with its serialized XML and links it under a parent before any helper method reads it.
 */
using System;
using System.IO;
using CubeBuilder;
using MeldeTra.Documents.Repository;
using MeldeTra.Repository.Data;
using MeldeTra.Tools;
using OlapControls;
using Xunit;

/// <summary>
/// CubeProjectHelper on a temporary store: a cube project with its embedded connection, cube
/// file mapping and source data connection, loaded and saved back.
/// </summary>
public class CubeProjectTests : IDisposable
{
    readonly string _file = Path.Combine(Path.GetTempPath(), "repo-" + Guid.NewGuid().ToString("N") + ".db");

    public CubeProjectTests()
    {
        CubeProjectHelper._connectionString = "Data Source=" + _file;
    }

    public void Dispose()
    {
        CubeProjectHelper._connectionString = string.Empty;
        File.Delete(_file);
    }

    /// <summary>
    /// Writes the object with its content, then links it under the parent, and returns the same
    /// instance so the test can use its Id later.
    /// </summary>
    static RepositoryObject Store(StoreManager sm, RepositoryContainer parent, RepositoryObject o, string name, ObjectType type, string xml)
    {
        o.Name = name; o.Type = type; o.TextContent = xml;
        sm.StoreObjectWithContent(o);
        sm.AddObject(parent, o);
        return o;
    }

    [Fact]
    public void LoadsAndSavesACubeProjectWithItsConnectionAndMapping()
    {
        StoreManager sm = CubeProjectHelper.GetStoreManager();
        var folder = (RepositoryContainer)Store(sm, sm.LoadObjectTree(), new RepositoryContainer(), "Cubes", ObjectType.Folder, null);
        // The stored CubeFile "old/Sales.cub" differs from the mapping. The load below is expected
        // to replace it with the folder name plus the mapping path, "Cubes" + "/" + "Sales.cub".
        var project = (RepositoryContainer)Store(sm, folder, new RepositoryContainer(), "Sales", ObjectType.CubeProject,
            GenericXmlSerializer.Serialize(new CubeProjectContainer(new CubeProject { CubeName = "Sales", CubeFile = "old/Sales.cub" })));
        Store(sm, project, new RepositoryObject(), "Source", ObjectType.DataConnection,
            GenericXmlSerializer.Serialize(new ConnectionContainer(new RelationalConnection { ConnectionString = "Driver=SQLite3;Database=/tmp/s.db" })));
        // The embedded connection sits in the same folder as the project rather than under it, yet
        // the load is still expected to return it in conn.
        Store(sm, folder, new RepositoryObject(), "(Embedded Cube Project 'Sales')", ObjectType.Connection,
            GenericXmlSerializer.Serialize(new ConnectionContainer(new MDConnection("Provider=MSOLAP;Data Source=[datapath]Sales.cub"))));
        Store(sm, folder, new RepositoryObject(), "Sales.cub", ObjectType.CubeFile,
            GenericXmlSerializer.Serialize(new MappingContainer(new MappingInfo { Type = 2, Path = "Sales.cub" })));

        ConnectionContainer conn, source;
        MappingContainer mapping;
        CubeProjectContainer cont = CubeProjectHelper.LoadCubeProject(project.Id, out conn, out mapping, out source);

        Assert.Equal("Sales", cont.CubeProject.CubeName);
        Assert.Equal("Cubes/Sales.cub", cont.CubeProject.CubeFile);
        Assert.Equal("Provider=MSOLAP;Data Source=[datapath]Sales.cub", conn.Connection.ConnectionString);
        Assert.Equal("Sales.cub", mapping.Mapping.Path);
        Assert.Equal("Driver=SQLite3;Database=/tmp/s.db", source.DataConnection.ConnectionString);

        conn.Connection.ConnectionString = "Provider=MSOLAP;Data Source=/data/Sales.cub";
        CubeProjectHelper.SaveConnectionContainer(conn);
        // Splitting "Provider=MSOLAP;Data Source=/data/Sales.cub" on '=' gives "Provider",
        // "MSOLAP;Data Source" and "/data/Sales.cub", so index 2 is the saved path.
        Assert.Equal("/data/Sales.cub", CubeProjectHelper.LoadConnectionContainer(conn.RepositoryId).Connection.ConnectionString.Split('=')[2]);
        // Saving the connection is expected to leave both the mapping's ReferencePath and the
        // reloaded project's CubeFile at "Cubes/Sales.cub".
        Assert.Equal("Cubes/Sales.cub", CubeProjectHelper.LoadCube(mapping.RepositoryId).ReferencePath);
        Assert.Equal("Cubes/Sales.cub", CubeProjectHelper.LoadCubeProject(project.Id, out conn, out mapping, out source).CubeProject.CubeFile);
    }
}
