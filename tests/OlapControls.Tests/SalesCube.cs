using System;
using System.IO;
using Microsoft.AnalysisServices.AdomdClient;

namespace OlapControls.Tests
{
    /// <summary>
    /// A small local cube built by the OLAP stand-in from a staged text table, as the cube designer
    /// builds one: Product (Category, Item), Time (Year), measure Amount.
    /// </summary>
    public sealed class SalesCube : IDisposable
    {
        public readonly string Folder;
        public readonly string CubeFile;

        /// <summary>command: a cube command (e.g. a calculated member) built into the cube, as the cube designer adds one.</summary>
        public SalesCube(string command = null)
        {
            Folder = Path.Combine(Path.GetTempPath(), "olapcontrols-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, "facts.csv"),
                "Category,Item,Year,Amount\n" +
                "Fruit,Apple,2008,10\nFruit,Pear,2008,20\nFruit,Apple,2009,30\nVeg,Carrot,2009,5\nVeg,Leek,2008,7\n");
            File.WriteAllText(Path.Combine(Folder, "Schema.ini"),
                "[facts.csv]\nColNameHeader=True\nFormat=Delimited(,)\n" +
                "Col1=Category Text\nCol2=Item Text\nCol3=Year Text\nCol4=Amount Double\n");
            CubeFile = Path.Combine(Folder, "sales.cub");
            var connection = new ADODB.ConnectionClass();
            connection.Provider = "MSOLAP";
            connection.Open(
                "LOCATION=" + CubeFile + ";SOURCE_DSN=\"Data Source=" + Folder + "\";" +
                "CREATECUBE=CREATE CUBE [Sales] (DIMENSION [Product], LEVEL [All Product] TYPE ALL, LEVEL [Category], LEVEL [Item], " +
                "DIMENSION [Time] TYPE TIME, LEVEL [All Time] TYPE ALL, LEVEL [Year], " +
                "MEASURE [Amount] FUNCTION SUM" + (command == null ? "" : ", COMMAND (" + command + ")") + ");" +
                "INSERTINTO=INSERT INTO [Sales] ([Product].[Category], [Product].[Item], [Time].[Year], [Amount]) " +
                "SELECT Category, Item, Year, Amount FROM [facts.csv]");
        }

        public string ConnectionString
        {
            get { return "Provider=MSOLAP.3;Data Source=" + CubeFile; }
        }

        public AdomdConnection Open()
        {
            var connection = new AdomdConnection(ConnectionString);
            connection.Open();
            return connection;
        }

        public void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
