/*
 * Tests the cube pipeline against a small SQLite table reached through ODBC. The SalesSource
 * fixture creates the table once per test class and hands out a fresh CubeProject for each test.
 * Each test body runs through UiThread.Run. DatasetTransformation keeps its results (DataTable,
 * ErrorMessage) on the type rather than on an instance, so each test reads them right after the
 * call that fills them. The order matters: TransformSync fills DataTable, ValidateCubeProject
 * checks the project against that table, and TransformAnBuildCubeAsync writes the cube and returns
 * the path that an ADOMD connection then opens for queries and ValidateCube.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using CubeBuilder;
using Microsoft.AnalysisServices.AdomdClient;
using OlapControls;
using Xunit;

namespace CubeBuilder.Tests
{
    /// <summary>A small SQLite table reached through unixODBC, as a cube project's data source.</summary>
    public sealed class SalesSource : IDisposable
    {
        /// <summary>
        /// Folder is a temp directory with a new GUID in "N" form (32 hex digits, no hyphens), so
        /// each fixture gets its own sales.db; Dispose deletes it.
        /// </summary>
        public readonly string Folder;
        public readonly string ConnectionString;

        public SalesSource()
        {
            Folder = Path.Combine(Path.GetTempPath(), "cubebuilder-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // The ODBC string names the SQLite3 driver and a sales.db file inside Folder; the
            // constructor then opens this connection to create the table.
            ConnectionString = "Driver=SQLite3;Database=" + Path.Combine(Folder, "sales.db");
            using (var connection = new OdbcConnection(ConnectionString))
            {
                connection.Open();
                // Four rows in this order: East appears twice (10 and 1), so a cube total for East
                // is 11, and row index 1 is West with 20, which the transform test reads.
                foreach (string sql in new[] {
                    "CREATE TABLE sales (Region VARCHAR(20), Size VARCHAR(5), Amount DOUBLE)",
                    "INSERT INTO sales VALUES ('East','L',10),('West','L',20),('North','L',5),('East','L',1)" })
                    using (var command = new OdbcCommand(sql, connection))
                        command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns a new project on every call, so a test can change its SQL, cube file or
        /// dimensions without affecting other tests. Region has two levels, Region above Size;
        /// Label has one; the measures are Amount and the calculated Double.
        /// </summary>
        public CubeProject NewProject()
        {
            var project = new CubeProject();
            project.CubeName = "Sales";
            project.ConnectionInfo = new ConnectionInfo { ConnectionName = "sales", ConnectionType = ConnectionTypes.ODBC, ConnectionString = ConnectionString };
            project.SQL = "SELECT Region, Size, Amount FROM sales";
            project.CubeFile = Path.Combine(Folder, "Sales.cub");
            // Calculated columns are keyed by name. Double is Amount times 2, so West's 20 gives
            // 40; Label joins Region, "-" and Size, so West and L give "West-L".
            project.CalculatedColumns.Add("Double", new CalculatedColumn("Double", CalculatedColumn.eCalculatedColumnFieldType.Numeric, "[Amount]*2"));
            project.CalculatedColumns.Add("Label", new CalculatedColumn("Label", CalculatedColumn.eCalculatedColumnFieldType.Text, "[Region]&\"-\"&[Size]"));
            var region = new CubeDimension("Region", "Region", CubeDimension.eDimensionType.Regular);
            region.Levels.Add(new CubeLevel("Region", "Region"));
            region.Levels.Add(new CubeLevel("Size", "Size"));
            project.CubeDimensionList.Add(region);
            var label = new CubeDimension("Label", "Label", CubeDimension.eDimensionType.Regular);
            label.Levels.Add(new CubeLevel("Label", "Label"));
            project.CubeDimensionList.Add(label);
            project.CubeMeasuresList.Add(new CubeMeasure("Amount", "Amount"));
            // This measure reads the calculated column, so the calculated columns have to be
            // evaluated before the cube is built.
            project.CubeMeasuresList.Add(new CubeMeasure("Double", "Double"));
            return project;
        }

        public void Dispose()
        {
            // An IOException is swallowed so a file still held open cannot fail teardown; the
            // folder then stays in the temp path.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Sharing the "CubeBuilder" collection with FormTests makes xunit run the two classes one
    /// after the other, not in parallel.
    /// </summary>
    [Collection("CubeBuilder")]
    public class CubeBuilderTests : IClassFixture<SalesSource>
    {
        readonly SalesSource m_source;

        public CubeBuilderTests(SalesSource source)
        {
            m_source = source;
        }

        [Fact]
        public void ProjectSerializesToXmlAndBack()
        {
            CubeProject project = m_source.NewProject();
            var hierarchy = new CubeHierarchy("By Size");
            var level = new CubeLevel("Size", "Size");
            level.Properties.Add(new CubeProperty("Size Key", "Size", CubeProperty.ePropertyType.Key));
            hierarchy.Levels.Add(level);
            project.CubeDimensionList[0].Hierachies.Add(hierarchy);
            // A calculated member and a set go into the same CubeCalculations list, so the round
            // trip must bring each back as its own derived type; the IsType and the cast below
            // check this.
            project.CubeCalculations.Add(new CubeCalculatedMember("Twice", "[Measures].[Amount]*2", "", "[Measures]", -1, "#,##0"));
            project.CubeCalculations.Add(new CubeSet("Big", "{[Region].[East]}", ""));

            var serializer = new XmlSerializer(typeof(CubeProject));
            var writer = new StringWriter();
            serializer.Serialize(writer, project);
            // Deserializes from the text that was just written, so every field the asserts read
            // must survive XmlSerializer both ways.
            var copy = (CubeProject)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal("Sales", copy.CubeName);
            Assert.Equal(ConnectionTypes.ODBC, copy.ConnectionInfo.ConnectionType);
            Assert.Equal(2, copy.CubeDimensionList.Count);
            Assert.Equal("Size Key", copy.CubeDimensionList[0].Hierachies[0].Levels[0].Properties[0].Name);
            Assert.Equal(CubeProperty.ePropertyType.Key, copy.CubeDimensionList[0].Hierachies[0].Levels[0].Properties[0].PropertyType);
            Assert.Equal(new[] { "Amount", "Double" }, copy.CubeMeasuresList.Select(m => m.Name));
            Assert.Equal("[Region]&\"-\"&[Size]", copy.CalculatedColumns["Label"].Formula);
            Assert.Equal(CalculatedColumn.eCalculatedColumnFieldType.Numeric, copy.CalculatedColumns["Double"].FieldType);
            Assert.IsType<CubeCalculatedMember>(copy.CubeCalculations[0]);
            Assert.Equal("{[Region].[East]}", ((CubeSet)copy.CubeCalculations[1]).Expression);
        }

        [Fact]
        public void TransformSyncEvaluatesCalculatedColumnsOnOdbcSource()
        {
            UiThread.Run(() =>
            {
                CubeProject project = m_source.NewProject();

                // A true return means success; on false, ErrorMessage becomes the assertion
                // message.
                Assert.True(DatasetTransformation.TransformSync(project, 100, 30), DatasetTransformation.ErrorMessage);

                DataTable table = DatasetTransformation.DataTable;
                // Rows keep insertion order. Index 1 is West with Amount 20, so Double is 40.0 and
                // Label is "West-L".
                Assert.Equal(4, table.Rows.Count);
                Assert.Equal(40.0, (double)table.Rows[1]["Double"]);
                Assert.Equal("West-L", table.Rows[1]["Label"]);
            });
        }

        [Fact]
        public void FailedQueryReportsFailure()
        {
            UiThread.Run(() =>
            {
                CubeProject project = m_source.NewProject();
                // The query names a table that does not exist. TransformSync must report this by
                // returning false with a non-empty ErrorMessage.
                project.SQL = "SELECT Nothing FROM nowhere";

                Assert.False(DatasetTransformation.TransformSync(project, 30));
                Assert.NotEqual("", DatasetTransformation.ErrorMessage);
            });
        }

        [Fact]
        public void ValidateCubeProjectAddsMissingFieldAndLongNameToCallersList()
        {
            UiThread.Run(() =>
            {
                CubeProject project = m_source.NewProject();
                Assert.True(DatasetTransformation.TransformSync(project, 100, 30), DatasetTransformation.ErrorMessage);
                // The Size level now points at a field that is not in the table. The Label
                // dimension gets a 25-character name that the validator rejects as too long.
                project.CubeDimensionList[0].Levels[1].FieldName = "Colour";
                project.CubeDimensionList[1].Name = "A Dimension Name Too Long";
                var errorList = new ErrorList();
                // This earlier entry shows that ValidateCubeProject appends to the list passed by
                // ref and keeps existing entries first.
                errorList.AddError("earlier|Data Source|-1", "");

                Assert.False(project.ValidateCubeProject(DatasetTransformation.DataTable, null, ref errorList));

                string[] errors = errorList.Errors.Where(e => e.ErrorType == ErrorItem.eErrorType.Error).Select(e => e.ErrorString).ToArray();
                Assert.Equal("earlier|Data Source|-1", errors[0]);
                Assert.Contains(errors, e => e.StartsWith("Field 'Colour' referred in Level 'Size'"));
                Assert.Contains(errors, e => e.StartsWith("Dimension name is too long.") && e.Contains("A Dimension Name Too Long"));
                // Exactly three errors: the earlier entry plus the two introduced above; warnings
                // are filtered out before counting.
                Assert.Equal(3, errors.Length);
            });
        }

        [Fact]
        public void ValidProjectBuildsCubeAndValidateCubeCountsMembers()
        {
            UiThread.Run(() =>
            {
                CubeProject project = m_source.NewProject();
                project.CubeCalculations.Add(new CubeCalculatedMember("Twice", "[Measures].[Amount]*2", "", "[Measures]", -1, "#,##0"));
                // One set is an explicit member path and the other is a Filter expression, so
                // validation, build and ValidateCube all have to accept both forms.
                project.CubeCalculations.Add(new CubeSet("East Only", "{[Region].[All].[East]}", ""));
                project.CubeCalculations.Add(new CubeSet("Not West", "Filter([Region].[Region].Members, [Region].CurrentMember.Name <> 'West')", ""));
                Assert.True(DatasetTransformation.TransformSync(project, 100, 30), DatasetTransformation.ErrorMessage);
                var errorList = new ErrorList();
                Assert.True(project.ValidateCubeProject(DatasetTransformation.DataTable, null, ref errorList));

                string tempFolder = "", tempCube = "";
                DataColumnCollection columns = null;
                // The temp folder, temp cube and transformed columns come back through the ref
                // arguments. The ADOMD connection below opens tempCube, while the project's
                // CubeFile is checked separately.
                Assert.True(DatasetTransformation.TransformAnBuildCubeAsync(project, ref tempFolder, ref tempCube, ref columns, 30), DatasetTransformation.ErrorMessage);

                Assert.True(File.Exists(project.CubeFile));
                Assert.True(columns.Contains("Label"));
                using (var connection = new AdomdConnection("Provider=MSOLAP.2;Data Source=" + tempCube + ";ConnectTo=8.0"))
                {
                    connection.Open();
                    // ValidateCube queries the built cube and adds its findings to the same list,
                    // after the ValidateCubeProject results.
                    Assert.True(project.ValidateCube(connection, tempCube, ref errorList));
                }
                // Size has one member under each of the three regions: no more than its parent level.
                Assert.Contains(errorList.Errors, e => e.ErrorType == ErrorItem.eErrorType.Warning && e.ErrorString.StartsWith("The level 'Size' has fewer members than the higher level 'Region'"));
                // Warnings like the one above do not count toward ErrorCount.
                Assert.Equal(0, errorList.ErrorCount);
            });
        }

        [Fact]
        public void TextWithQuotesAndSemicolonsReachesTheCubeWhole()
        {
            UiThread.Run(() =>
            {
                CubeProject project = m_source.NewProject();
                project.CubeFile = Path.Combine(m_source.Folder, "Quoted.cub");
                // UNION ALL adds a fifth row whose region text contains a double quote and a
                // semicolon; the test checks that it arrives in the cube as one whole member.
                project.SQL = "SELECT Region, Size, Amount FROM sales UNION ALL SELECT '12\" Pipes; Steel', 'M', 7";
                string tempFolder = "", tempCube = "";
                DataColumnCollection columns = null;
                Assert.True(DatasetTransformation.TransformAnBuildCubeAsync(project, ref tempFolder, ref tempCube, ref columns, 30), DatasetTransformation.ErrorMessage);

                using (var connection = new AdomdConnection("Provider=MSOLAP.2;Data Source=" + tempCube + ";ConnectTo=8.0"))
                {
                    connection.Open();
                    // The query lists Size members with their Region parents. The expected order
                    // puts the quoted region first, East sums 10 and 1 to 11, and each entry is
                    // parent caption, member caption and Amount.
                    CellSet cells = new AdomdCommand("SELECT [Measures].[Amount] ON 0, [Region].[Size].Members ON 1 FROM [Sales]", connection).ExecuteCellSet();
                    Assert.Equal(new[] { "12\" Pipes; Steel M 7", "East L 11", "North L 5", "West L 20" },
                        Enumerable.Range(0, 4).Select(r => cells.Axes[1].Positions[r].Members[0].Parent.Caption + " " + cells.Axes[1].Positions[r].Members[0].Caption + " " + cells[0, r].Value));
                }
            });
        }
    }
}
