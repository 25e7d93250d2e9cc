/*
 * Holds the design of a local OLAP cube: dimensions with hierarchies, levels and properties, plus
 * measures, calculated members and named sets, along with connection and display settings.
 * BuildCubeFromDataSet turns that design into one ADODB connection string of LOCATION, SOURCE_DSN,
 * CREATECUBE and INSERTINTO parts. Opening that string with the MSOLAP.3 provider writes
 * TargetCube.cub from the text file CubeFactData.txt in a temporary folder, and the file is then
 * copied to CubeFile. ValidateCubeProject checks the design against the columns and rows of a data
 * source result. ValidateCube runs after a build: it queries the cube through ADOMD for level
 * member counts and re-creates each calculation through ValidateCalculation. Both validators
 * report into an ErrorList using text of the form "message|object|number", and mark the offending
 * design objects with error or warning strings.
 */
using System;
using System.Collections.Generic;
using ADODB;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Microsoft.AnalysisServices.AdomdClient;
using OlapControls;
using System.Data.Common;
using System.Xml.Serialization;
using System.Web;

namespace CubeBuilder
{
    public class CubeProject:CubeObject
    {
        /// <summary>
        /// ValidateCubeProject stops with an error when this is null, and for Excel sources it
        /// compares the Data Source of its connection string with the embedded workbook path.
        /// </summary>
        ConnectionInfo m_connectionInfo;
        string m_SQL;
        string m_layoutSQL;
        /// <summary>
        /// Starts as true and is only stored and copied here.
        /// </summary>
        bool m_autoRefreshSQL = true;
        /// <summary>
        /// Destination of the final File.Copy in BuildCubeFromDataSet; a null value skips the copy,
        /// and a null or empty value is reported as an error by ValidateCubeProject.
        /// </summary>
        string m_cubeFile;
        /// <summary>
        /// Used in CREATE CUBE, in INSERT INTO, in the FROM clause of the member count queries and
        /// as the qualifier in ValidateCalculation; ValidateCubeProject rejects names longer than
        /// 24 characters.
        /// </summary>
        string m_cubeName = "New Cube";
        string m_connectionName;
        bool m_useExistingFile;

        bool m_showQueryPane;
        bool m_showTabelPane = true;

        /// <summary>
        /// Only ever incremented by IncreaseBuildCount and never read here; the copy constructor
        /// does not carry it over.
        /// </summary>
        int m_buildCount;

        bool m_propertyChanged;
        List<CubeDimension> m_cubeDimensionList = new List<CubeDimension>();
        List<CubeMeasure> m_cubeMeasuresList = new List<CubeMeasure>();
        /// <summary>
        /// Typed as CubeObject, but the build and the validators handle only CubeCalculatedMember
        /// and CubeSet entries; the build skips any other type without emitting anything.
        /// </summary>
        List<CubeObject> m_cubeCalculations = new List<CubeObject>();

        SerializableDictionary<string, CalculatedColumn> m_CalculatedColumns = new SerializableDictionary<string, CalculatedColumn>();
        /// <summary>
        /// Only its Name is exposed, through CultureName, so the culture travels as a name string.
        /// </summary>
        System.Globalization.CultureInfo m_cultureInfo = System.Globalization.CultureInfo.CurrentCulture;

        CubeDateTimeInfo m_cubeDateTimeInfo = new CubeDateTimeInfo();

        bool m_sortFieldsAplhabetically;

        /// <summary>
        /// Copies by plain assignment, so the dimension, measure and calculation lists and the
        /// calculated column dictionary become the same instances as in the source project; adding
        /// a dimension to one project shows up in the other. PropertyChanged and the build count
        /// are not copied, so they start at false and zero.
        /// </summary>
        public CubeProject(CubeProject cubeProject)
        {
            m_cultureInfo = cubeProject.m_cultureInfo;
            m_cubeDateTimeInfo = cubeProject.m_cubeDateTimeInfo;
            m_connectionInfo = cubeProject.m_connectionInfo;
            m_SQL = cubeProject.m_SQL;
            m_layoutSQL = cubeProject.m_layoutSQL;
            m_autoRefreshSQL = cubeProject.m_autoRefreshSQL;
            m_cubeFile = cubeProject.m_cubeFile;
            
            m_cubeName = cubeProject.m_cubeName;
            m_cubeDimensionList = cubeProject.m_cubeDimensionList;
            m_cubeMeasuresList = cubeProject.m_cubeMeasuresList;
            m_cubeCalculations = cubeProject.m_cubeCalculations;
            m_CalculatedColumns = cubeProject.m_CalculatedColumns;
            m_useExistingFile = cubeProject.m_useExistingFile;
            m_showQueryPane = cubeProject.m_showQueryPane;
            m_showTabelPane = cubeProject.m_showTabelPane;
            m_queryTimeOut = cubeProject.m_queryTimeOut;
            m_connectionName = cubeProject.m_connectionName;
            m_sortFieldsAplhabetically = cubeProject.m_sortFieldsAplhabetically;
            m_currentPath = cubeProject.m_currentPath;
        }

        /// <summary>
        /// Running under an HTTP context (HttpContext.Current set), the project gets a new
        /// CubeDateTimeInfo and the en-US culture, and keeps the 30 second timeout. Otherwise it
        /// takes the date-time info, the default culture name and the query timeout from
        /// Global.Settings. An empty or missing default culture name also falls back to en-US
        /// through the CultureName setter.
        /// </summary>
        public CubeProject()
        {
            if (HttpContext.Current != null)
            {
                CubeDateTimeInfo = new CubeDateTimeInfo();
                CultureName = "";
            }
            else
            {
                if (Global.Settings.DateTimeInfo == null)
                {
                    CubeDateTimeInfo = new CubeDateTimeInfo();
                }
                else
                {
                    CubeDateTimeInfo = Global.Settings.DateTimeInfo;
                }

                if (String.IsNullOrEmpty(Global.Settings.DefaultCultureName))
                {
                    CultureName = "";
                }
                else
                {
                    CultureName = Global.Settings.DefaultCultureName;
                }

                QueryTimeOut = Global.Settings.DefaultQueryTimeout;
            }
        }


        /// <summary>
        /// Skips every Global.Settings lookup, so the culture stays the current culture and the
        /// timeout stays 30 seconds.
        /// </summary>
        public CubeProject(string name)
        {
            m_cubeName = name;
        }

        /// <summary>
        /// Excluded from XML serialization, so a deserialized project always starts with this flag
        /// false.
        /// </summary>
        [XmlIgnore]
        public bool PropertyChanged
        {
            get { return m_propertyChanged; }
            set { m_propertyChanged = value; }
        }

        public bool SortFieldsAplhabetically
        {
            get { return m_sortFieldsAplhabetically; }
            set { m_sortFieldsAplhabetically = value; }
        }

        public string ConnectionName 
        {
            get { return m_connectionName; }
            set { m_connectionName = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null and is only stored and copied here.
        /// </summary>
        string m_currentPath = "";

        public string CurrentPath
        {
            get { return m_currentPath; }
            set { m_currentPath = value; }
        }

        /// <summary>
        /// The OLE DB Query Timeout in seconds.
        /// </summary>
        int m_queryTimeOut = 30;

        /// <summary>
        /// The OLE DB Query Timeout in seconds.
        /// </summary>
        public int QueryTimeOut
        {
            get { return m_queryTimeOut; }
            set { m_queryTimeOut = value; }
        }

        public CubeDateTimeInfo CubeDateTimeInfo
        {
            get { return m_cubeDateTimeInfo; }
            set { m_cubeDateTimeInfo = value; }
        }
        /// <summary>
        /// The getter returns the culture's name, so after setting "" or null it reads back
        /// "en-US", not the empty value. Any other name goes to the CultureInfo constructor, which
        /// throws for a name the runtime does not recognise.
        /// </summary>
        public String CultureName
        {
            get { return m_cultureInfo.Name; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    m_cultureInfo = new System.Globalization.CultureInfo("en-US");
                }
                else
                {
                    m_cultureInfo = new System.Globalization.CultureInfo(value);
                }
            }
        }

        public bool UseExistingFile
        {
            get { return m_useExistingFile; }
            set { m_useExistingFile = value; }
        }

        public bool ShowQueryPane
        {
            get { return m_showQueryPane; }
            set { m_showQueryPane = value; }
        }
        
        public bool ShowTabelPane
        {
            get { return m_showTabelPane; }
            set { m_showTabelPane = value; }
        }
        
        public bool AutoRefreshSQL
        {
            get { return m_autoRefreshSQL; }
            set { m_autoRefreshSQL = value; }
        }
        public ConnectionInfo ConnectionInfo
        {
            get { return m_connectionInfo; }
            set { m_connectionInfo = value; }
        }
        public string CubeName
        {
            get { return m_cubeName; }
            set { m_cubeName = value; }
        }
        public string CubeFile
        {
            get { return m_cubeFile; }
            set { m_cubeFile = value; }
        }

        public SerializableDictionary<string, CalculatedColumn> CalculatedColumns
        {
            get { return m_CalculatedColumns; }
            set { m_CalculatedColumns = value; }
        }

        public List<CubeObject> CubeCalculations
        {
            get { return m_cubeCalculations; }
            set { m_cubeCalculations = value; }
        }
        public List<CubeMeasure> CubeMeasuresList
        {
            get { return m_cubeMeasuresList; }
            set { m_cubeMeasuresList = value; }
        }
        public List<CubeDimension> CubeDimensionList
        {
            get { return m_cubeDimensionList; }
            set { m_cubeDimensionList = value; }
        }
        public string LayoutSQL
        {
            get { return m_layoutSQL; }
            set { m_layoutSQL = value; }
        }
        public string SQL
        {
            get
            {
                return m_SQL;
            }
            set
            {
                m_SQL = value;
            }
        }
        /// <summary>
        /// Bumps the counter held in m_buildCount; nothing in this class reads the counter.
        /// </summary>
        public void IncreaseBuildCount()
        {
            m_buildCount += 1;
        }
        #region Build cube
        /// <summary>
        /// Writes the cube into tempFolderPath and returns its path in tempCubeFileName. The path
        /// is assigned before any other work, so the caller has it even when the build throws. Each
        /// entry in dataTableColumns is matched by Caption against the field names in the design,
        /// and is read from CubeFactData.txt in the same folder under the name
        /// GetJetTextCompatibleColumnName gives it. Exceptions raised while opening the connection
        /// reach the caller after the connection has been closed.
        /// </summary>
        public void BuildCubeFromDataSet(DataColumnCollection dataTableColumns, string tempFolderPath, out  string tempCubeFileName)
        {
            //Connection to the csv file: Use the Jet text driver to access the csv file (CubeFactData.txt)
            ADODB.Connection cn = new ADODB.ConnectionClass();

            // The cube is always built under this fixed name in the temp folder; CubeFile only
            // receives a copy at the end.
            tempCubeFileName = System.IO.Path.Combine(tempFolderPath, "TargetCube.cub");

            // The Jet text driver treats the folder as the database and each file in it as a
            // table, which is why the SELECT below can read FROM [CubeFactData.txt].
            string csvConnection = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + tempFolderPath + ";Extended Properties=text";

            string cubeCreationStatement = "";
            // The LOCATION property tells the OLAP provider where to write the local cube file.
            string cubeDataFileLocation = "LOCATION=" + tempCubeFileName+"";

            // Wrapped in double quotes because the inner Jet connection string has its own
            // semicolons, which would otherwise split the outer connection string.
            string csvConnectionString = "SOURCE_DSN = \"" + csvConnection + "\"";

            cubeCreationStatement = "";

            // Builds the CREATE CUBE DDL as the value of the CREATECUBE property. Every dimension,
            // hierarchy, level, property, measure and COMMAND clause ends in ",\n", and the last
            // one is trimmed after all the loops.
            cubeCreationStatement += "CREATECUBE=CREATE CUBE [" + CubeName + "]\n";
            cubeCreationStatement += "(\n";
            foreach (CubeDimension cubeDimension in m_cubeDimensionList)
            {
                // Dimensions are emitted under Name2; the load statement, the member count queries
                // and the duplicate checks all use Name2 too, so names built elsewhere must follow
                // suit.
                cubeCreationStatement += string.Format("  DIMENSION [{0}]", cubeDimension.Name2);

                if (cubeDimension.DimensionType == CubeDimension.eDimensionType.Time)
                {
                    cubeCreationStatement += " TYPE TIME";
                }
                else if (cubeDimension.DimensionType == CubeDimension.eDimensionType.ParentChild)
                {
                    cubeCreationStatement += " DIMENSION_STRUCTURE PARENT_CHILD"; ;
                }

                if (!cubeDimension.Visible)
                {
                    cubeCreationStatement += " HIDDEN";
                }

                // The OPTIONS clause appears only when at least one of the three flags is set.
                // Each option adds a trailing comma, and the Substring below removes the last one;
                // for example AllowSiblingsWithSameName plus MemberKeysAreUnique yields " OPTIONS(
                // ALLOWSIBLINGSWITHSAMENAME, UNIQUE_KEY)".
                if ((cubeDimension.MemberKeysAreUnique || cubeDimension.MemberNamesAreUnique || cubeDimension.AllowSiblingsWithSameName))
                {
                    cubeCreationStatement += " OPTIONS(";
                    
                    if (cubeDimension.AllowSiblingsWithSameName) {
                        cubeCreationStatement += " ALLOWSIBLINGSWITHSAMENAME,";
                    }
                    if (cubeDimension.MemberNamesAreUnique)
                    {
                        cubeCreationStatement += " UNIQUE_NAME,";
                    }
                    if (cubeDimension.MemberKeysAreUnique)
                    {
                        cubeCreationStatement += " UNIQUE_KEY,";
                    }

                    cubeCreationStatement = cubeCreationStatement.Substring(0, cubeCreationStatement.Length - 1);

                    cubeCreationStatement += ")";
                    
                    // Because this sits inside the OPTIONS branch, a parent-child dimension gets
                    // MEMBERS_WITH_DATA_IF only when one of the uniqueness or sibling flags is
                    // also set.
                    if (cubeDimension.DimensionType == CubeDimension.eDimensionType.ParentChild)
                    {
                        cubeCreationStatement += " MEMBERS_WITH_DATA_IF " + cubeDimension.MembersWithData.ToString() + "";
                    }                   
                }
                cubeCreationStatement += ",\n";

                List<CubeHierarchy> hierarchies = new List<CubeHierarchy>();

                // A dimension without explicit hierarchies is treated as one hierarchy named after
                // the dimension that holds the dimension's own Levels. The same substitution is
                // repeated in the load statement and in both validators, so all four walk the same
                // structure.
                if (cubeDimension.Hierachies.Count == 0)
                {
                    CubeHierarchy hierarchy2 = new CubeHierarchy(cubeDimension.Name2);
                    hierarchy2.Levels = cubeDimension.Levels;
                    hierarchies.Add(hierarchy2);
                }
                else
                {
                    hierarchies = cubeDimension.Hierachies;
                }

                foreach (CubeHierarchy hierarchy in hierarchies)
                {
                    // A HIERARCHY clause is written only for real hierarchies; for the substituted
                    // one the levels follow the DIMENSION line directly.
                    if (cubeDimension.Hierachies.Count > 0)
                    {
                        cubeCreationStatement += string.Format("    HIERARCHY [{0}]", hierarchy.Name);
                        if (!hierarchy.Visible)
                        {
                            cubeCreationStatement += " HIDDEN";
                        }
                        
                        cubeCreationStatement += ",\n";
                    }

                    // When the dimension has an All member, an ALL level named AllMemberName opens
                    // every hierarchy, ahead of the regular levels.
                    if (cubeDimension.HasAllMember)
                    {
                        cubeCreationStatement += string.Format("    LEVEL [{0}] TYPE ALL,\n",cubeDimension.AllMemberName);
                    }

                    foreach (CubeLevel cubeLevel in hierarchy.Levels)
                    {
                        cubeCreationStatement += string.Format("    LEVEL [{0}]", cubeLevel.Name);

                        // Non-regular level types are written under their enum name, for example "
                        // TYPE MONTH", followed by a line break before the OPTIONS clause.
                        if (cubeLevel.LevelType != CubeLevel.eLevelType.Regular)
                        {
                            cubeCreationStatement += string.Format(" TYPE {0}\n", cubeLevel.LevelType.ToString());
                        }

                        // Each sort or uniqueness option is appended with a trailing comma, and
                        // the Substring after them removes the last character before the closing
                        // parenthesis. For example SortByKey plus MemberNamesAreUnique gives "
                        // OPTIONS( SORTBYKEY, UNIQUE_NAME)".
                        cubeCreationStatement += " OPTIONS(";
                        if (cubeLevel.SortByOption == CubeLevel.eSortByOption.SortByProperty)
                        {
                            cubeCreationStatement += string.Format(" SORTBYPROPERTY [{0}],", cubeLevel.SortPropertyName);
                        }
                        else if (cubeLevel.SortByOption == CubeLevel.eSortByOption.SortByKey)
                        {
                            cubeCreationStatement += " SORTBYKEY,";
                        }
                        else if (cubeLevel.SortByOption == CubeLevel.eSortByOption.SortByName)
                        {
                            cubeCreationStatement += " SORTBYNAME,";
                        }

                        if (cubeLevel.MemberKeysAreFullyUnique)
                        {
                            cubeCreationStatement += " UNIQUE,";
                        }

                        if (cubeLevel.MemberNamesAreUnique)
                        {
                            cubeCreationStatement += " UNIQUE_NAME,";
                        }

                        if (cubeLevel.MemberKeysAreUnique)
                        {
                            cubeCreationStatement += " UNIQUE_KEY,";
                        }
                        cubeCreationStatement = cubeCreationStatement.Substring(0, cubeCreationStatement.Length - 1);
                        cubeCreationStatement += ")";

                        if (!cubeLevel.Visible)
                        {
                            cubeCreationStatement += " HIDDEN";
                        }

                        // HIDE_MEMBER_IF is always emitted, using the enum name of HideMemberIf.
                        cubeCreationStatement += string.Format(" HIDE_MEMBER_IF {0}", (cubeLevel.HideMemberIf).ToString());

                        // ROOT_MEMBER_IF is written only for parent-child dimensions.
                        if (cubeDimension.DimensionType == CubeDimension.eDimensionType.ParentChild)
                        {
                            cubeCreationStatement += string.Format(" ROOT_MEMBER_IF {0}", (cubeLevel.RootMemberIf).ToString());
                        }

                        // The rollup expression goes between single quotes as is, so an expression
                        // that contains a single quote changes the DDL.
                        if (cubeLevel.CustomRollupExpression != "")
                        {
                            cubeCreationStatement += string.Format(" CUSTOM_ROLLUP_EXPRESSION '{0}'", cubeLevel.CustomRollupExpression);
                        }

                        cubeCreationStatement += ",\n";

                        // Only Regular properties are declared as PROPERTY clauses. Key and Parent
                        // properties are bound in the load statement as .Key and .Parent of the
                        // level instead.
                        foreach (CubeProperty cubeProperty in cubeLevel.Properties)
                        {
                            if (cubeProperty.PropertyType == CubeProperty.ePropertyType.Regular)
                            {
                                cubeCreationStatement += string.Format("    PROPERTY [{0}]", cubeProperty.Name);
                                cubeCreationStatement += string.Format(" TYPE {0}", (cubeProperty.PropertyType2).ToString());
                                if (!cubeProperty.Visible)
                                {
                                    cubeCreationStatement += " HIDDEN";
                                }
                                // The caption is always the property's Name; there is no separate
                                // caption setting here.
                                cubeCreationStatement += string.Format(" CAPTION \"{0}\"", cubeProperty.Name);
                                cubeCreationStatement += ",\n";
                            }
                        }
                    }
                }
            }


            // Measures follow all the dimensions. The aggregation function and data type are
            // written as their enum names, and the format string goes between single quotes.
            foreach (CubeMeasure cubeMeasure in m_cubeMeasuresList)
            {
                cubeCreationStatement += string.Format("  MEASURE [{0}]", cubeMeasure.Name);
                cubeCreationStatement += string.Format("  FUNCTION {0}", cubeMeasure.AggregationFunction.ToString());
                cubeCreationStatement += string.Format("  FORMAT '{0}'", cubeMeasure.FormatString);
                cubeCreationStatement += string.Format("  TYPE {0}", cubeMeasure.DataType.ToString());
                if (!cubeMeasure.Visible)
                {
                    cubeCreationStatement += " HIDDEN";
                }
                cubeCreationStatement += ",\n";
            }
            
            // Calculated members and sets are added to the cube definition as COMMAND clauses on
            // CURRENTCUBE. ValidateCalculation builds the same text, qualified with the cube name,
            // for post-build checking.
            foreach (CubeObject cubeCalculation in m_cubeCalculations)
            {
                if (cubeCalculation is CubeCalculatedMember)
                {
                    string cubeCalculationString = "";
                    CubeCalculatedMember cubeCalculatedMember = cubeCalculation as CubeCalculatedMember;
                    // An empty ParentMember places the member directly on ParentHierachy;
                    // otherwise it is created under ParentMember. Either value is inserted without
                    // brackets, so it has to carry its own, whereas the member name is bracketed
                    // here.
                    if (cubeCalculatedMember.ParentMember == "")
                    {
                        cubeCalculationString += string.Format("COMMAND (CREATE MEMBER CURRENTCUBE.{0}.[{1}] AS '{2}',", cubeCalculatedMember.ParentHierachy, cubeCalculatedMember.Name, QueryExecutor.QExp(cubeCalculatedMember.Expression));
                    }
                    else
                    {
                        cubeCalculationString += string.Format("COMMAND (CREATE MEMBER CURRENTCUBE.{0}.[{1}] AS '{2}',", cubeCalculatedMember.ParentMember, cubeCalculatedMember.Name, QueryExecutor.QExp(cubeCalculatedMember.Expression));
                    }
                    if (cubeCalculatedMember.ForeColorExpression != "")
                    {
                        cubeCalculationString += string.Format("FORE_COLOR='{0}',", cubeCalculatedMember.ForeColorExpression);
                    }
                    if (cubeCalculatedMember.BackColorExpression != "")
                    {
                        cubeCalculationString += string.Format("BACK_COLOR='{0}',", cubeCalculatedMember.BackColorExpression);
                    }
                    if (cubeCalculatedMember.FormatString != "")
                    {
                        cubeCalculationString += string.Format("FORMAT_STRING='{0}',", cubeCalculatedMember.FormatString);
                    }
                    // A SolveOrder of -1 means no SOLVE_ORDER clause; any other value, including
                    // 0, is written out.
                    if (cubeCalculatedMember.SolveOrder != -1)
                    {
                        cubeCalculationString += string.Format("SOLVE_ORDER={0},", cubeCalculatedMember.SolveOrder);
                    }
                    // Removes the comma left by the last attribute, so "AS
                    // '...',FORMAT_STRING='0.0'," becomes "AS '...',FORMAT_STRING='0.0'" before
                    // "),\n" closes the COMMAND.
                    cubeCalculationString = cubeCalculationString.Substring(0, cubeCalculationString.Length - 1);
                    cubeCalculationString += "),\n";

                    cubeCreationStatement += cubeCalculationString;
                }
                else if (cubeCalculation is CubeSet)
                {
                    CubeSet cubeSet = cubeCalculation as CubeSet;
                    string cubeCalculationString = "";
                    cubeCalculationString = string.Format("  COMMAND (CREATE SET CURRENTCUBE.[{0}] AS '{1}'", cubeSet.Name, QueryExecutor.QExp(cubeSet.Expression));
                    cubeCalculationString += "),\n";
                    cubeCreationStatement += cubeCalculationString;
                }
            }

            // Default members are set with ALTER CUBE commands after all calculations, so a
            // default member may refer to a calculated member created just above.
            foreach (CubeDimension cubeDimension in m_cubeDimensionList)
            {
                if (cubeDimension.HasDefaultMember)
                {
                    string cubeCalculationString = string.Format("  COMMAND (ALTER CUBE CURRENTCUBE UPDATE DIMENSION [{0}], DEFAULT_MEMBER='{1}'),\n", cubeDimension.Name2, cubeDimension.DefaultMember);
                    cubeCreationStatement += cubeCalculationString;
                }
            }
 
            // Removes the final ",\n" (two characters) left by whichever clause came last, so the
            // closing parenthesis follows the last clause directly.
            cubeCreationStatement = cubeCreationStatement.Substring(0, cubeCreationStatement.Length - 2);

            cubeCreationStatement += "\n)\n"; // Closing )

            #region Cube load statement
            // INSERT INTO lists cube targets and the SELECT lists source columns, and the provider
            // pairs them by position. Every match below therefore appends to both strings at once,
            // which keeps the lists the same length and in the same order, following the order of
            // dataTableColumns.
            string cubeLoadStatement = "";
            cubeLoadStatement += string.Format("INSERTINTO=INSERT INTO [{0}] \n", CubeName);

            cubeLoadStatement += "(\n"; // INSERT INTO
            string cubeSelectStatement = "";

            foreach (DataColumn column in dataTableColumns)
            {
                // Matching uses Caption, while GetJetTextCompatibleColumnName uses ColumnName. The
                // two agree unless a caption was set explicitly, because DataColumn.Caption
                // defaults to ColumnName.
                string columnName = column.Caption;
                string columnString = "";

                foreach (CubeDimension cubeDimension in m_cubeDimensionList)
                {
                    // For parent-child dimensions only the first level of each hierarchy is
                    // consulted, so each such hierarchy needs at least one level.
                    if (cubeDimension.DimensionType == CubeDimension.eDimensionType.ParentChild)
                    {
                        List<CubeHierarchy> cubeHierarchies = new List<CubeHierarchy>();

                        if (cubeDimension.Hierachies.Count == 0)
                        {
                            CubeHierarchy cubeHierarchy = new CubeHierarchy(cubeDimension.Name2);
                            cubeHierarchy.Levels = cubeDimension.Levels;
                            cubeHierarchies.Add(cubeHierarchy);
                        }
                        else
                        {
                            cubeHierarchies = cubeDimension.Hierachies;
                        }

                        foreach (CubeHierarchy cubeHierarchy in cubeHierarchies)
                        {
                            // The last Key property and the last Parent property of the first
                            // level win, since these loops do not break. The else-if chain below
                            // reads key.FieldName and parent.FieldName, so a parent-child level is
                            // expected to carry both a Key and a Parent property.
                            CubeProperty key = null;
                            foreach (CubeProperty cubeProperty in cubeHierarchy.Levels[0].Properties)
                            {
                                if (cubeProperty.PropertyType == CubeProperty.ePropertyType.Key)
                                {
                                    key = cubeProperty;
                                }
                            }

                            CubeProperty parent = null;
                            foreach (CubeProperty cubeProperty in cubeHierarchy.Levels[0].Properties)
                            {
                                if (cubeProperty.PropertyType == CubeProperty.ePropertyType.Parent)
                                {
                                    parent = cubeProperty;
                                }
                            }

                            // A column binds to at most one of name, key and parent, in that order
                            // of precedence. The custom rollup and skip-level checks that follow
                            // are independent, so the same column can produce more than one pair.
                            if (columnName == cubeHierarchy.Levels[0].FieldName) //// Level
                            {

                                if (cubeDimension.Hierachies.Count > 0)
                                {
                                    // For a dimension "Org" with hierarchy "Mgr", the level field
                                    // binds to "[Org].[Mgr].Name"; without explicit hierarchies it
                                    // binds to "[Org].Name".
                                    columnString = "[" + cubeDimension.Name2 + "].[" + cubeHierarchy.Name + "].Name";
                                }
                                else
                                {
                                    columnString = "[" + cubeDimension.Name2 + "].Name";
                                }
                                cubeLoadStatement += "  " + columnString + ",\n";
                                cubeSelectStatement += "  CubeFactData.[" + GetJetTextCompatibleColumnName(column) + "],\n";
                            }
                            else if (columnName == key.FieldName)//// Level key property
                            {

                                if (cubeDimension.Hierachies.Count > 0)
                                {
                                    columnString = "[" + cubeDimension.Name2 + "].[" + cubeHierarchy.Name + "].Key";
                                }
                                else
                                {
                                    columnString = "[" + cubeDimension.Name2 + "].Key";
                                }
                                cubeLoadStatement += "  " + columnString + ",\n";
                                cubeSelectStatement += "  CubeFactData.[" + GetJetTextCompatibleColumnName(column) + "],\n";
                            }
                            else if (columnName == parent.FieldName) //// Level Parent property
                            {
                                if (cubeDimension.Hierachies.Count > 0)
                                {
                                    columnString = "[" + cubeDimension.Name2 + "].[" + cubeHierarchy.Name + "].Parent";
                                }
                                else
                                {
                                    columnString = "[" + cubeDimension.Name2 + "].Parent";
                                }

                                cubeLoadStatement += "  " + columnString + ",\n";
                                cubeSelectStatement += "  CubeFactData.[" + GetJetTextCompatibleColumnName(column) + "],\n";
                            }

                            // CustomRollupOperatorField and SkipLevelColumn bind to the
                            // Custom_Rollup and SkipLevelColumn targets of the dimension or
                            // hierarchy.
                            if (columnName == cubeHierarchy.Levels[0].CustomRollupOperatorField)
                            {
                                if (cubeDimension.Hierachies.Count > 0)
                                {
                                    columnString = "[" + cubeDimension.Name2 + "].[" + cubeHierarchy.Name + "].Custom_Rollup";
                                }
                                else
                                {
                                    columnString = "[" + cubeDimension.Name2 + "].Custom_Rollup";
                                }
                                cubeLoadStatement += "  " + columnString + ",\n";
                                cubeSelectStatement += "  CubeFactData.[" + GetJetTextCompatibleColumnName(column) + "],\n";
                            }

                            if (columnName == cubeHierarchy.Levels[0].SkipLevelColumn)
                            {
                                if (cubeDimension.Hierachies.Count > 0)
                                {
                                    columnString = "[" + cubeDimension.Name2 + "].[" + cubeHierarchy.Name + "].SkipLevelColumn";
                                }
                                else
                                {
                                    columnString = "[" + cubeDimension.Name2 + "].SkipLevelColumn";
                                }
                                cubeLoadStatement += "  " + columnString + ",\n";
                                cubeSelectStatement += "  CubeFactData.[" + GetJetTextCompatibleColumnName(column) + "],\n";
                            }

                            // Regular properties are addressed as [Dimension].[Property] without
                            // the hierarchy name, even when hierarchies exist.
                            foreach (CubeProperty cubeProperty in cubeHierarchy.Levels[0].Properties)
                            {

                                if (columnName == cubeProperty.FieldName)
                                {
                                    if (cubeProperty.PropertyType == CubeProperty.ePropertyType.Regular) //// Level property
                                    {
                                        columnString = "[" + cubeDimension.Name2 + "].[" + cubeProperty.Name + "]";

                                        cubeLoadStatement += "  " + columnString + ",\n";
                                        cubeSelectStatement += "  CubeFactData.[" + GetJetTextCompatibleColumnName(column) + "],\n";
                                    }

                                }
                            }
                        }
                    }
                    else // not ParentChild
                    {
                        List<CubeHierarchy> cubeHierarchies = new List<CubeHierarchy>();
                        if (cubeDimension.Hierachies.Count == 0)
                        {
                            CubeHierarchy cubeHierarchy = new CubeHierarchy(cubeDimension.Name2);
                            cubeHierarchy.Levels = cubeDimension.Levels;
                            cubeHierarchies.Add(cubeHierarchy);
                        }
                        else
                        {
                            cubeHierarchies = cubeDimension.Hierachies;
                        }

                        foreach (CubeHierarchy cubeHierarchy in cubeHierarchies)
                        {
                            foreach (CubeLevel cubeLevel in cubeHierarchy.Levels)
                            {
                                // When a level has a Key property, its name field binds to the
                                // level's .Name and the key field binds separately to .Key.
                                // Without a key, the field binds to the level itself. For example
                                // a Time dimension level Month with key MonthNo gives
                                // "[Time].[Month].Name" and "[Time].[Month].Key".
                                bool haveLevelKey = false;
                                foreach (CubeProperty cubeProperty in cubeLevel.Properties)
                                {
                                    if (cubeProperty.PropertyType == CubeProperty.ePropertyType.Key)
                                    {
                                        haveLevelKey = true;
                                        break;
                                    }
                                }

                                if (columnName == cubeLevel.FieldName)
                                {
                                    if (cubeDimension.Hierachies.Count > 0)
                                    {
                                        if (haveLevelKey)
                                        {
                                            columnString = "[" + cubeDimension.Name2 + "].[" + cubeHierarchy.Name + "].[" + cubeLevel.Name + "].Name";
                                        }
                                        else
                                        {
                                            columnString = "[" + cubeDimension.Name2 + "].[" + cubeHierarchy.Name + "].[" + cubeLevel.Name + "]";
                                        }
                                    }
                                    else
                                    {
                                        if (haveLevelKey)
                                        {
                                            columnString = "[" + cubeDimension.Name2 + "].[" + cubeLevel.Name + "].Name";
                                        }
                                        else
                                        {
                                            columnString = "[" + cubeDimension.Name2 + "].[" + cubeLevel.Name + "]";
                                        }
                                    }

                                    cubeLoadStatement += "  " + columnString + ",\n";
                                    cubeSelectStatement += "  CubeFactData.[" + GetJetTextCompatibleColumnName(column) + "],\n";
                                }

                                // A custom rollup operator column binds to the Custom_Rollup
                                // target of that level.
                                if (columnName == cubeLevel.CustomRollupOperatorField)
                                {
                                    if (cubeDimension.Hierachies.Count > 0)
                                    {
                                        columnString = "[" + cubeDimension.Name2 + "].[" + cubeHierarchy.Name + "].[" + cubeLevel.Name + "].Custom_Rollup";
                                    }
                                    else
                                    {
                                        columnString = "[" + cubeDimension.Name2 + "].[" + cubeLevel.Name + "].Custom_Rollup";
                                    }

                                    cubeLoadStatement += "  " + columnString + ",\n";
                                    cubeSelectStatement += "  CubeFactData.[" + GetJetTextCompatibleColumnName(column) + "],\n";
                                }

                                // Key properties bind to the level's .Key; every other property
                                // type, Regular or not, binds as [Level].[Property].
                                foreach (CubeProperty cubeProperty in cubeLevel.Properties)
                                {
                                    if (columnName == cubeProperty.FieldName)
                                    {
                                        if (cubeProperty.PropertyType == CubeProperty.ePropertyType.Key)
                                        {
                                            if (cubeDimension.Hierachies.Count > 0)
                                            {
                                                columnString = "[" + cubeDimension.Name2 + "].[" + cubeHierarchy.Name + "].[" + cubeLevel.Name + "].Key";
                                                cubeLoadStatement += "  " + columnString + ",\n";
                                                cubeSelectStatement += "  CubeFactData.[" + GetJetTextCompatibleColumnName(column) + "],\n";
                                            }
                                            else
                                            {
                                                columnString = "[" + cubeDimension.Name2 + "].[" + cubeLevel.Name + "].Key";
                                                cubeLoadStatement += "  " + columnString + ",\n";
                                                cubeSelectStatement += "  CubeFactData.[" + GetJetTextCompatibleColumnName(column) + "],\n";
                                            }
                                        }
                                        else
                                        {
                                            if (cubeDimension.Hierachies.Count > 0)
                                            {
                                                columnString = "[" + cubeDimension.Name2 + "].[" + cubeHierarchy.Name + "].[" + cubeLevel.Name + "].[" + cubeProperty.Name + "]";
                                                cubeLoadStatement += "  " + columnString + ",\n";
                                                cubeSelectStatement += "  CubeFactData.[" + GetJetTextCompatibleColumnName(column) + "],\n";
                                            }
                                            else
                                            {
                                                columnString = "[" + cubeDimension.Name2 + "].[" + cubeLevel.Name + "].[" + cubeProperty.Name + "]";
                                                cubeLoadStatement += "  " + columnString + ",\n";
                                                cubeSelectStatement += "  CubeFactData.[" + GetJetTextCompatibleColumnName(column) + "],\n";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Measures are checked for every column, after the dimensions, so one column can
                // feed both a level and a measure and then appears twice in the SELECT list.
                foreach (CubeMeasure cubeMeasure in m_cubeMeasuresList)
                {
                    if (columnName == cubeMeasure.FieldName)
                    {
                        columnString = "[" + cubeMeasure.Name + "]";
                        cubeLoadStatement += "  " + columnString + ",\n";
                        cubeSelectStatement += "  CubeFactData.[" + GetJetTextCompatibleColumnName(column) + "],\n";
                    }
                }
            }

            // Removes the last ",\n" from both lists. At least one column must have matched;
            // otherwise Substring on the empty select list throws ArgumentOutOfRangeException.
            cubeSelectStatement = cubeSelectStatement.Substring(0, cubeSelectStatement.Length - 2);
            cubeLoadStatement = cubeLoadStatement.Substring(0, cubeLoadStatement.Length - 2) + " \n";
            
            cubeLoadStatement += ") OPTIONS ATTEMPT_ANALYSIS  \n";

            // The text file is aliased as CubeFactData, which is the prefix every select entry
            // uses.
            cubeLoadStatement += string.Format("SELECT\n{0}\nFROM [CubeFactData.txt] CubeFactData \n", cubeSelectStatement);
            #endregion

            // The four parts are joined with ";\n" into one connection string. Opening a
            // connection with it makes the provider create and load the cube; no command is
            // executed afterwards.
            string cubeCreateString = cubeDataFileLocation + ";\n"; ;
            cubeCreateString += csvConnectionString + ";\n";
            cubeCreateString += cubeCreationStatement + ";\n";
            cubeCreateString += cubeLoadStatement + "";

            cn.ConnectionString = cubeCreateString;

            cn.Provider = "MSOLAP.3";

            try
            {
                // ADODB Open receives the whole string again along with empty user and password;
                // the connection is opened only so that the cube gets written.
                cn.Open(cubeCreateString, "", "", 0);
            }
            catch (Exception er)
            {
                throw er;
            }
            finally
            {
                if (cn != null)
                {
                    // A State of 0 is closed in ADODB, so only an open connection is closed, on
                    // success and on failure alike.
                    if (cn.State != 0)
                        cn.Close();
                }
            }

            // Overwrites any existing file at CubeFile with the freshly built temporary cube.
            if (m_cubeFile != null)
                File.Copy(tempCubeFileName, m_cubeFile, true);
        }

        /// <summary>
        /// Replaces dots with "#" and then passes the name through
        /// DatasetTransformation.GetOLEDBName; for example "Sales.Amount" goes in as
        /// "Sales#Amount". The result must equal the column header in CubeFactData.txt, or the
        /// SELECT fails when the connection opens.
        /// </summary>
        private string GetJetTextCompatibleColumnName(DataColumn column)
        {
            return DatasetTransformation.GetOLEDBName(column.ColumnName.Replace(".", "#"));
        }

        /// <summary>
        /// Validates the cube to see if it returns valid data.
        /// </summary>
        /// <param name="con">Connection to the local cube.</param>
        /// <param name="cubeFile">Local cube file.</param>
        /// <param name="errorList">The resulting validation.</param>
        /// <returns>False if a calculation failed to validate.</returns>
        public bool ValidateCube(AdomdConnection con, string cubeFile, ref ErrorList errorList) 
        {
            // Only calculation failures set this; the size and member count checks add warnings
            // and leave the return value true.
            bool error = false;

            // Warning numbers from this method start at 10001, which keeps them apart from the
            // 1-based numbers that ValidateCubeProject assigns.
            int errorNr = 10000;
            // FileInfo.Length throws FileNotFoundException when the cube file does not exist. A
            // 12,582,912 byte file is reported as "12.0 MB".
            FileInfo fi = new FileInfo(cubeFile);
            // 10 MB
            if (fi.Length > 10 * 1024 * 1024)
            {
                errorList.AddWarning(String.Format("The cube file is larger than 10 MB. The cube file size is {0:0.0} MB.|Cube|-1",
                    fi.Length / (1024.0 * 1024)), "To avoid performance problems keep the local cube file size under 10 MB in size and certainly under 50 MB.");
            }

            // Created new command, because the existing command threw an error every time when executing a Excel query after an SQL query. (Scope closed error)
            AdomdCommand cmd = new AdomdCommand();
            // One command is reused for every level query, and only its CommandText changes.
            cmd.Connection = con;

            foreach (CubeDimension cubeDimension in CubeDimensionList) 
            {
                List<CubeHierarchy> hierarchies = new List<CubeHierarchy>();

                bool hierachyDefined;
                if (cubeDimension.Hierachies.Count == 0)
                {
                    CubeHierarchy hierarchy2 = new CubeHierarchy(cubeDimension.Name2);
                    hierarchy2.Levels = cubeDimension.Levels;
                    hierarchies.Add(hierarchy2);

                    hierachyDefined = false;
                }
                else
                {
                    hierarchies = cubeDimension.Hierachies;
                    hierachyDefined = true;
                }

                foreach (CubeHierarchy hierarchy in hierarchies)
                {
                    // Reset for each hierarchy, so levels are compared only with the level just
                    // above them in the same hierarchy. Starting at 0 means the top level can only
                    // raise the "no members" warning.
                    long numHigherLevelMembers = 0;
                    string numHigherLevelLevelName = "";

                    long memberCount = 0;

                    foreach (CubeLevel cubeLevel in hierarchy.Levels) 
                    {
                        string queryString;
                        if (hierachyDefined)
                        {
                            // A temporary calculated measure returns the member count of one
                            // level. The doubled braces are String.Format escapes for a literal
                            // MDX set brace.
                            queryString = @"WITH 
                                                MEMBER MEASURES.LEVELMEMBERCOUNT____ AS '[{0}].[{1}].[{2}].MEMBERS.COUNT' 
                                                SELECT {{MEASURES.LEVELMEMBERCOUNT____}} ON 0 FROM [{3}]";
                            
                            cmd.CommandText = String.Format(queryString, cubeDimension.Name2, hierarchy.Name, cubeLevel.Name, m_cubeName);
                        }
                        else
                        {
                            // The substituted hierarchy has no name of its own, so the level is
                            // addressed as [Dimension].[Level].
                            queryString = @"WITH 
                                                MEMBER MEASURES.LEVELMEMBERCOUNT____ AS '[{0}].[{1}].MEMBERS.COUNT' 
                                                SELECT {{MEASURES.LEVELMEMBERCOUNT____}} ON 0 FROM [{2}]";
                            cmd.CommandText = String.Format(queryString, cubeDimension.Name2, cubeLevel.Name, m_cubeName);
                        }

                        QueryExecutor queryExecutor = new QueryExecutor();
                        CellSet csLevelMemberCount = queryExecutor.ExecuteCellsetWithReconnect(cmd);
                        // The unboxing cast expects the cell value to be an Int32; any other boxed
                        // type throws InvalidCastException.
                        memberCount = (int) csLevelMemberCount[0].Value;

                        // Zero members and fewer members than the level above exclude each other.
                        // Time dimensions are exempt from the "fewer" check. For example Year 3,
                        // Quarter 12, Month 12 on a regular dimension warns on Month, because 12
                        // is not more than 12.
                        if (memberCount == 0)
                        {
                            cubeLevel.setWarningString("The level has no members.");
                            cubeLevel.setErrorNr(++errorNr);
                            errorList.AddWarning(String.Format("The level '{0}' has no members.|Level '{0}'|{1}", cubeLevel.Name, errorNr), "Design the dimension so level has members.");
                        }
                        else if (memberCount <= numHigherLevelMembers && cubeDimension.DimensionType != CubeDimension.eDimensionType.Time)
                        {
                            cubeLevel.setWarningString("The level has fewer members than a higher level.");
                            cubeLevel.setErrorNr(++errorNr);
                            errorList.AddWarning(String.Format("The level '{0}' has fewer members than the higher level '{1}'.|Level '{0}'|{2}", cubeLevel.Name, numHigherLevelLevelName, errorNr), "Design the dimension so that lower levels have more members than higher levels.");
                        }

                        // Checked independently of the two warnings above, so a level can get both
                        // this one and the "fewer members" warning.
                        if (memberCount > 10000)
                        {
                            cubeLevel.setWarningString("The level has more than 10,000 members.");
                            cubeLevel.setErrorNr(++errorNr);
                            errorList.AddWarning(String.Format("The level '{0}' has more than 10,000 members. The level has {2:#,##0} members.|Level '{0}'|{1}", cubeLevel.Name, errorNr, memberCount), "To avoid performance problems keep the maximum number of members for a level under 10,000.");
                        }

                        // The current level becomes the "higher" level for the next one in the
                        // loop.
                        numHigherLevelMembers = memberCount;
                        numHigherLevelLevelName = cubeLevel.Name;
                    }
                }
            }

            // Each calculation's error string is cleared first, so a calculation that now passes
            // loses its old message.
            foreach (CubeObject calculation in m_cubeCalculations)
            {
                calculation.setErrorString("");
                try
                {
                    ValidateCalculation(calculation, con, m_cubeName);
                }
                catch (Exception ex)
                {
                    calculation.setErrorString(ex.Message);
                    if (calculation is CubeCalculatedMember)
                    {
                        // The calculation name fills the third field, where other entries carry a
                        // number.
                        errorList.AddError(String.Format("{0}|Calculated Member '{1}'|{1}", ex.Message, calculation.Name), "Correct the parent properties or the expression.");
                    }
                    else
                    {
                        errorList.AddError(String.Format("{0}|Set '{1}'|{1}", ex.Message, calculation.Name), "Correct the expression.");
                    }
                    error = true;
                }
            }
            return (!error);
        }
        #endregion

        /// <summary>
        /// Validates the metadata and the data source, and returns a list of cube performance warnings.
        /// </summary>
        /// <param name="dataTable">The result of the data source query.</param>
        /// <param name="embeddedWorkbookFile">The embedded workbook file, which cannot be used as data source.</param>
        /// <param name="errorList">The list the errors and warnings are added to.</param>
        /// <returns>True if no errors were found.</returns>
        public bool ValidateCubeProject(DataTable dataTable, string embeddedWorkbookFile, ref ErrorList errorList)
        {
            // Success is measured as no new errors since entry. Warnings do not count, and errors
            // already in the list from earlier calls are ignored.
            int errorCountBefore = errorList.ErrorCount;
            DataColumnCollection cols;

            string missingFieldDescription = "The field {0} does not exist in the Data Source query.";
            string missingLevelDescription = "Dimension does not contain a level.";
            string missingHierachyLevelDescription = "Hierachy does not contain a level";
            string missingFieldDescriptionLongFormatString = "Field '{1}' referred in Level '{0}' does not exist in the Data Source query.|Level '{0}'|{2}";
            string missingPropertyDescriptionLongFormatString = "Field '{1}' referred in Property '{0}' does not exist in the Data Source query.|Property '{0}'|{2}";
            string missingMeasureDescriptionLongFormatString = "Field '{1}' referred in Measure '{0}' does not exist in the Data Source query.|Measure '{0}'|{2}";
            string missingFieldAction = "Add the missing field to the Data Source query and correct the field settings in the Properties dialog box.";
            string missingLevelDescriptionLongFormatString = "Dimension '{0}' does not contain a level|Dimension '{0}'|{1}";
            string missingHierachyLevelDescriptionLongFormatString = "Hierachy '{0}' does not contain a level.|Hierachy '{0}'|{1}";
            // A local 1-based counter, incremented before each use, gives every reported problem a
            // number that is also stored on the offending object through setErrorNr.
            int errorCount = 0;

            // The four early returns (no connection, embedded workbook used as the source, no
            // query result, zero rows) skip every design check below.
            if (m_connectionInfo == null)
            {
                errorList.AddError("No connection defined.|Data Source|-1", "Add a connection by selecting Connect To Database in the Source tab.");
                return false;
            }

            if (m_connectionInfo != null)
            {
                if (m_connectionInfo.ConnectionType == ConnectionTypes.Excel && !String.IsNullOrEmpty(embeddedWorkbookFile))
                {
                    // DbConnectionStringBuilder parses the stored connection string so the Data
                    // Source value can be compared with the embedded workbook path. The comparison
                    // ignores case, so "C:\Book.xlsx" and "c:\book.XLSX" count as the same file.
                    DbConnectionStringBuilder dbBuilder = new DbConnectionStringBuilder();
                    dbBuilder.ConnectionString = m_connectionInfo.ConnectionString;
                    if (dbBuilder.ContainsKey("Data Source") && dbBuilder["Data Source"].ToString().ToUpper() == embeddedWorkbookFile.ToUpper())
                    {
                        errorList.AddError("You cannot use the embedded workbook as data source.|Data Source|-1", "Use a different workbook as data source -or- save the sheet containing the data as a new workbook and use it as data source.");
                        return false;
                    }
                }
            }

            if (dataTable == null)
            {
                errorList.AddError("No data source query defined.|Data Source|-1", "Define a query in the Data Source tab by selecting Add Object in the Source tab.");
                return false;
            }
            else
            {
                if (dataTable.Rows.Count == 0)
                {
                    errorList.AddError("The data source query returns no records.|Data Source|-1", "Define a query in the Data Source tab.");
                    return false;
                }
            }
            
            cols = dataTable.Columns;

            // Dimensions
            bool dbCubeHasTimeDimension = false;
            bool moreThenOneLevel=false;
            bool hierachyDefined;
            List<string> dimensionNames = new List<string>();
            // Each dimension's error string is cleared first. A duplicate name is flagged only on
            // the second and later dimensions carrying it, since a name is added to the list after
            // being checked.
            foreach (CubeDimension cubeDimension in m_cubeDimensionList)
            {
                cubeDimension.setErrorString("");

                if (cubeDimension.DimensionType == CubeDimension.eDimensionType.Time)
                {
                    dbCubeHasTimeDimension = true;
                }

                if (dimensionNames.Contains(cubeDimension.Name2))
                {
                    cubeDimension.setErrorString("Duplicated dimension name.");
                   
                    cubeDimension.setErrorNr(++errorCount);
                    errorList.AddError(String.Format("Cube has duplicated dimension names|Dimension '{0}'|{1}",
                                                                   cubeDimension.Name2, errorCount), "Rename the dimensions to eliminate the duplicated dimension names.");
                }
                dimensionNames.Add(cubeDimension.Name2);

                // The '@' check reads Name, while the duplicate and length checks read Name2. Bin
                // dimensions are exempt from this check.
                if (cubeDimension.Name.StartsWith("@") && cubeDimension.DimensionType != CubeDimension.eDimensionType.Bin)
                {
                    cubeDimension.setErrorString("Dimension name starts with '@'. Dimension names can not start with '@'.");
                    cubeDimension.setErrorNr(++errorCount);
                    errorList.AddError(String.Format("Dimension name starts with '@'. Dimension names can not start with '@'.|Dimension '{0}'|{1}",
                                                                   cubeDimension.Name, errorCount), "Rename the dimension so that is not starts with an '@'.");
                }

                // Both branches fire only above 24 characters of Name2; the Bin branch differs
                // only in the text of its message.
                if (cubeDimension.Name2.Length>24)
                {
                    if (cubeDimension.DimensionType != CubeDimension.eDimensionType.Bin)
                    {
                        cubeDimension.setErrorString("Dimension name is too long. The maximum length is 24 characters.");
                        cubeDimension.setErrorNr(++errorCount);
                        errorList.AddError(String.Format("Dimension name is too long. The maximum length is 24 characters.|Dimension '{0}'|{1}",
                                                                       cubeDimension.Name, errorCount), "Rename the dimension to reduce the length of the dimension name.");

                    }
                    else
                    {
                        cubeDimension.setErrorString("Dimension name is too long. The maximum length of a binned dimension is 23 characters.");
                        cubeDimension.setErrorNr(++errorCount);
                        errorList.AddError(String.Format("Dimension name is too long. The maximum length of a binned dimension is 23 characters.|Dimension '{0}'|{1}",
                                                                       cubeDimension.Name, errorCount), "Rename the dimension to reduce the length of the dimension name.");

                    }
                }

                List<CubeHierarchy> hierarchies = new List<CubeHierarchy>();
                if (cubeDimension.Hierachies.Count == 0)
                {
                    CubeHierarchy hierarchy2 = new CubeHierarchy(cubeDimension.Name2);
                    hierarchy2.Levels = cubeDimension.Levels;
                    hierarchies.Add(hierarchy2);
                    hierachyDefined = false;
                }
                else
                {
                    hierarchies = cubeDimension.Hierachies;
                    hierachyDefined = true;
                }

                foreach (CubeHierarchy hierarchy in hierarchies)
                {
                    hierarchy.setErrorString("");
                    // A dimension name and a hierarchy name together may have at most 26
                    // characters. For a dimension "Geography" (9 characters) the message gives 26
                    // - 9 = 17 as the hierarchy limit.
                    if (hierachyDefined && cubeDimension.Name2.Length + hierarchy.Name.Length > 26)
                    {
                        hierarchy.setErrorString(String.Format("Hierachy name is too long. The maximum length is {0} characters.", 26 - cubeDimension.Name2.Length));
                        hierarchy.setErrorNr(++errorCount);
                        errorList.AddError(String.Format("Hierachy name is too long. The maximum length is {1} characters.|Hierachy '{0}'|{2}",
                                                                       hierarchy.Name, 26 - cubeDimension.Name2.Length, errorCount), "Rename the hierachy to reduce the length of the hierachy name.");
                    }

                    // For a substituted hierarchy the error goes on the dimension; the hierarchy's
                    // name equals the dimension's Name2, so the message still names the dimension.
                    if (hierarchy.Levels.Count == 0)
                    {
                        if (cubeDimension.Hierachies.Count == 0)
                        {
                            cubeDimension.setErrorString(missingLevelDescription);
                            cubeDimension.setErrorNr(++errorCount);
                            errorList.AddError(String.Format(missingLevelDescriptionLongFormatString, hierarchy.Name, errorCount), "Add at least one level to the dimension.");
                        }
                        else
                        {
                            hierarchy.setErrorString(missingHierachyLevelDescription);
                            hierarchy.setErrorNr(++errorCount);
                            errorList.AddError(String.Format(missingHierachyLevelDescriptionLongFormatString, hierarchy.Name, errorCount), "Add at least one level to the hierachy.");
                        }
                    }

                    // Set if any hierarchy in the whole cube has two or more levels, which decides
                    // the cube-wide warning further down.
                    if (hierarchy.Levels.Count >= 2)
                    {
                        moreThenOneLevel = true;
                    }

                    // Tracked per hierarchy: any level type other than Regular counts as a time
                    // level for the time dimension warning below.
                    bool hasTimeLevels = false;
                    List<string> levelNames = new List<string>();
                    foreach (CubeLevel cubeLevel in hierarchy.Levels)
                    {
                        // time
                        if (cubeLevel.LevelType != CubeLevel.eLevelType.Regular)
                        {
                            hasTimeLevels = true;

                            // A MONTH level without a Key property is only a warning, and its
                            // number is stored on the dimension rather than on the level. The
                            // format uses {2}, so the dimension name passed as the second argument
                            // does not appear in the text.
                            if (cubeLevel.LevelType == CubeLevel.eLevelType.MONTH)
                            {
                                bool levelHasKey = false;
                                foreach (CubeProperty cubeProperty in cubeLevel.Properties)
                                {
                                    if (cubeProperty.PropertyType == CubeProperty.ePropertyType.Key)
                                    {
                                        levelHasKey = true;
                                        break;
                                    }
                                }

                                if (!levelHasKey)
                                {
                                    cubeDimension.setWarningString("Month level does not have a sort key set.");

                                    cubeDimension.setErrorNr(++errorCount);
                                    errorList.AddWarning(String.Format("Month level '{0}' does not have a sort key set. The member browser might show the month names in the wrong order.|Level '{0}'|{2}",
                                                                    cubeLevel.Name, cubeDimension.Name2, errorCount),
                                                                    "To add a sort key, select a field in the data souce query, drag the field into the levels <Drag New Property> node, and set the property type 'Key' in the properties Properties dialog box.");
                                }
                            }

                        }

                        // A level's error string is cleared only when none of the three checks
                        // failed, so a level keeps the message of its last failed check.
                        bool levelError = false;
                        if (cubeLevel.Name.ToUpper() == "NAME" && cubeDimension.Name.ToUpper() == "NAME")
                        {
                            cubeLevel.setErrorString("The dimension and the level cannot have the Name 'Name'.");
                            cubeLevel.setErrorNr(++errorCount);
                            errorList.AddError(String.Format("The dimension and the level cannot have the name 'Name'|Level '{0}'|{1}",
                                                                           cubeLevel.Name, errorCount), "Rename the dimension or the level so that not both have the name 'Name'");
                            levelError = true;
                        }

                        // DataColumnCollection.Contains looks up ColumnName without regard to
                        // case, whereas the build matches on Caption.
                        if (!cols.Contains(cubeLevel.FieldName))
                        {
                            cubeLevel.setErrorString(String.Format(missingFieldDescription, cubeLevel.FieldName));
                            cubeLevel.setErrorNr(++errorCount);
                            errorList.AddError(String.Format(missingFieldDescriptionLongFormatString,
                                                                           cubeLevel.Name, cubeLevel.FieldName,errorCount),
                                                                           missingFieldAction);
                            levelError = true;
                        }

                        // Level names must be unique within a hierarchy only; levelNames is
                        // rebuilt for each hierarchy.
                        if (levelNames.Contains(cubeLevel.Name))
                        {
                            cubeLevel.setErrorString("Duplicated level name.");
                            cubeLevel.setErrorNr(++errorCount);
                            errorList.AddError(String.Format("Cube has duplicated level names.|level '{0}'|{1}",
                                                                           cubeLevel.Name, errorCount), "Rename the level to eliminate the duplicated level names.");
                            levelError = true;
                        }

                        if (!levelError)
                        {
                            cubeLevel.setErrorString("");
                        }
                        levelNames.Add(cubeLevel.Name);

                        // Property names must be unique within a level only.
                        List<string> propertyNames = new List<string>();
                        foreach (CubeProperty cubeProperty in cubeLevel.Properties
                            )
                        {
                            bool propertyError = false;
                            if (!cols.Contains(cubeProperty.FieldName))
                            {
                                cubeProperty.setErrorString( String.Format(missingFieldDescription, cubeProperty.FieldName));
                                cubeProperty.setErrorNr(++errorCount);
                                errorList.AddError(String.Format(missingPropertyDescriptionLongFormatString,
                                                                               cubeProperty.Name, cubeProperty.FieldName, errorCount),
                                                                               missingFieldAction);
                                propertyError = true;
                            }

                            if (propertyNames.Contains(cubeProperty.Name))
                            {
                                cubeProperty.setErrorString("Duplicated property name.");
                                cubeProperty.setErrorNr(++errorCount);
                                errorList.AddError(String.Format("Cube has duplicated property names.|property '{0}'|{1}",
                                                                               cubeProperty.Name, errorCount), "Rename the property to eliminate the duplicated property names.");
                                propertyError = true;
                            }

                            if (!propertyError)
                            {
                                cubeProperty.setErrorString("");
                            }
                            propertyNames.Add(cubeProperty.Name);
                        }
                    }

                    // Checked per hierarchy after all its levels, so each hierarchy of a time
                    // dimension without typed levels gets its own warning.
                    if (cubeDimension.DimensionType == CubeDimension.eDimensionType.Time && !hasTimeLevels)
                    {
                        if (cubeDimension.Hierachies.Count == 0)
                        {
                            cubeDimension.setWarningString("Time dimension does not have levels with the proper time level types set.");
                            cubeDimension.setErrorNr(++errorCount);
                            errorList.AddWarning(String.Format("Time dimension '{0}' does not have levels with the proper time level types set. You cannot fully use the cubes time intelligence functionality, such as the MDX function YTD().|Dimension '{0}'|{1}",
                                                                           cubeDimension.Name2, errorCount), "Set the proper time level types in the Properties dialog box of the levels.");
                        }
                        else
                        {
                            hierarchy.setWarningString("Time hierachy does not have levels with the proper time level types set.");
                            hierarchy.setErrorNr(++errorCount);
                            errorList.AddWarning(String.Format("Time hierachy '{0}' does not have levels with the proper time level types set. You cannot fully use the cubes time intelligence functionality, such as the MDX function YTD().|hierachy '{0}'|{1}",
                                                                           hierarchy.Name, errorCount), "Set the proper time level types in the Properties dialog box of the levels.");
                        }
                    }
                }
            }

            // Measures
            {
                List<string> measureNames = new List<string>();
                foreach (CubeMeasure cubeMeasure in m_cubeMeasuresList)
                {
                    bool measureError = false;
                    if (!cols.Contains(cubeMeasure.FieldName))
                    {
                        cubeMeasure.setErrorString(String.Format(missingFieldDescription, cubeMeasure.FieldName));
                        cubeMeasure.setErrorNr(++errorCount);
                        errorList.AddError(String.Format(missingMeasureDescriptionLongFormatString,
                                                                       cubeMeasure.Name, cubeMeasure.FieldName, errorCount),
                                                                       missingFieldAction);
                        measureError = true;
                    }

                    // Reference types such as string, and DateTime, allow only COUNT. Guid is a
                    // value type, so it passes that check and is rejected separately below; a
                    // column holding Guid values is never accepted as a measure.
                    if (cols.Contains(cubeMeasure.FieldName))
                    {
                        DataColumn measureColumn = cols[cubeMeasure.FieldName];
                        if ((measureColumn.DataType == typeof(DateTime) || measureColumn.DataType.IsValueType == false))
                        {
                            if (cubeMeasure.AggregationFunction != CubeMeasure.eAggregationFunction.COUNT)
                            {
                                cubeMeasure.setErrorString("Wrong aggregation function.");
                                cubeMeasure.setErrorNr(++errorCount);
                                errorList.AddError(String.Format("Non-numeric fields only support 'Count' as aggregation function.|Measure '{0}'|{1}",
                                                                         cubeMeasure.Name, errorCount), "Set 'Count' as aggregation function in the Properties dialog box of the measure.");
                                measureError = true;
                            }
                        }

                        if (measureColumn.DataType == typeof(Guid))
                        {
                            cubeMeasure.setErrorString("Data Type 'Guid' not supported.");
                            cubeMeasure.setErrorNr(++errorCount);
                            errorList.AddError(String.Format("Data Type 'Guid' is not supported for measures.|Measure '{0}'|{1}",
                                                                         cubeMeasure.Name, errorCount), "Remove the measure from the Measures folder.");
                            measureError = true;
                        }
                    }

                    // As with dimensions, only the second and later measures sharing a name are
                    // flagged.
                    if (measureNames.Contains(cubeMeasure.Name))
                    {
                        cubeMeasure.setErrorString("Duplicated measure name.");
                        cubeMeasure.setErrorNr(++errorCount);
                        errorList.AddError(String.Format("Cube has duplicated measure names.|Measure '{0}'|{1}",
                                                                         cubeMeasure.Name, errorCount), "Rename the measure to eliminate the duplicated measure names.");
                        measureError = true;
                    }
                    
                    if (!measureError)
                    {
                        cubeMeasure.setErrorString("");
                    }
                    measureNames.Add(cubeMeasure.Name);
                }
            }

            //Lets look at the warnings now
            
            if (!moreThenOneLevel)
            {
                // Cube-level findings are recorded on the project itself through the CubeObject
                // methods, in addition to the error list.
                setWarningString("Cube does not contain dimensions with more than one level.");
                setErrorNr(++errorCount);
                errorList.AddWarning(String.Format("Cube does not contain dimensions with more than one level. To drill down/up in the report you need at least two levels.|Cube|{0}", errorCount), "To add new level, select a field in the data souce query and drag the field into dimensions <Drag New Level> node.");
            }

            // The message carries -1 as its number even though errorCount is still incremented and
            // stored.
            if (String.IsNullOrEmpty(m_cubeFile))
            {
                setErrorString("Cube file is not set.");
                setErrorNr(++errorCount);
                errorList.AddError("Cube file is not set.|Cube|-1", "To set the cube file select Cube Properties.");
            }

            if (String.IsNullOrEmpty(m_cubeName))
            {
                setErrorString("Cube name is not set.");
                setErrorNr(++errorCount);
                errorList.AddError("Cube name is not set.|Cube|-1", "To name the cube select Cube Properties.");
            }

            // Needs its own null guard, because the empty name check above reports a null name but
            // does not stop the method.
            if (m_cubeName != null && m_cubeName.Length > 24) 
            {
                setErrorString("Cube name is too long. The maximum length is 24 characters.");
                setErrorNr(++errorCount);
                errorList.AddError("Cube name is too long. The maximum length is 24 characters.|Cube|-1", "Rename the cube to reduce the length of the cube name.");
            }


            if (m_cubeDimensionList.Count == 0)
            {
                setErrorString("Cube does not contain a dimension.");
                setErrorNr(++errorCount);
                errorList.AddError(String.Format("Cube does not contain a dimension.|Cube|{0}", errorCount), "To create a dimension select a field in the data souce query and drag the field into the 'Dimensions' folder.");
            }

            // Exactly one dimension is a warning, while zero dimensions is an error above.
            if (m_cubeDimensionList.Count == 1)
            {
                setWarningString("Cube contains only one dimension.");
                setErrorNr(++errorCount);
                errorList.AddWarning(String.Format("Cube contains only one dimension.|Cube|{0}", errorCount), "To add new dimension select a field in the data souce query and drag the field into the 'Dimensions' folder.");
            }

            if (m_cubeMeasuresList.Count == 0)
            {
                setErrorString("Cube does not contain a measure.");
                setErrorNr(++errorCount);
                errorList.AddError(String.Format("Cube does not contain a measure.|Cube|{0}", errorCount), "To create a measure select a field in the data souce query and drag the field into the 'Measures' folder.");
            }

            // Set only when some dimension has the Time type; level types do not count for this
            // check.
            if (!dbCubeHasTimeDimension)
            {
                setWarningString("Cube does not have a time dimension.");
                setErrorNr(++errorCount);
                errorList.AddWarning("Cube does not have a time dimension.|Cube|-1", "To create a time dimension select a date field in the data souce query and drag the date field into the dimension folder.");
            }

            return errorList.ErrorCount == errorCountBefore;
        }
        #region Calculation Validation
        /// <summary>
        /// Re-creates one calculation directly on the cube, qualified with cubeName instead of
        /// CURRENTCUBE, using the same clauses as the COMMAND text in BuildCubeFromDataSet. For
        /// cube "Sales", ParentHierachy "[Measures]" and name "Margin" it runs "DROP MEMBER
        /// [Sales].[Measures].[Margin]" and then "CREATE MEMBER [Sales].[Measures].[Margin] AS
        /// '...'". An invalid definition makes the CREATE throw, which ValidateCube turns into an
        /// error entry.
        /// </summary>
        public static void ValidateCalculation(CubeObject calculation, AdomdConnection connection, string cubeName)
        {
            string mdxStatement="";
            AdomdCommand dropOldMdxStatementCom = null;
            if (calculation is CubeCalculatedMember)
            {
                CubeCalculatedMember calculatedMember = calculation as CubeCalculatedMember;
                if (calculatedMember.ParentMember == "")
                {
                    mdxStatement += string.Format("CREATE MEMBER [{3}].{0}.[{1}] AS '{2}',", calculatedMember.ParentHierachy, calculatedMember.Name, QueryExecutor.QExp(calculatedMember.Expression), cubeName);
                }
                else
                {
                    mdxStatement += string.Format("CREATE MEMBER [{3}].{0}.[{1}] AS '{2}',", calculatedMember.ParentMember, calculatedMember.Name, QueryExecutor.QExp(calculatedMember.Expression), cubeName);
                }

                if (calculatedMember.ForeColorExpression != "")
                {
                    mdxStatement += string.Format("FORE_COLOR='{0}',", calculatedMember.ForeColorExpression);
                }
                if (calculatedMember.BackColorExpression != "")
                {
                    mdxStatement += string.Format("BACK_COLOR='{0}',", calculatedMember.BackColorExpression);
                }
                if (calculatedMember.FormatString != "")
                {
                    mdxStatement += string.Format("FORMAT_STRING='{0}',", calculatedMember.FormatString);
                }
                if (calculatedMember.SolveOrder != -1)
                {
                    mdxStatement += string.Format("SOLVE_ORDER={0},", calculatedMember.SolveOrder);
                }
                // Removes the trailing comma of the last attribute, as the build does for its
                // COMMAND text.
                mdxStatement = mdxStatement.Substring(0, mdxStatement.Length - 1);

                if (calculatedMember.ParentMember == "")
                {
                    dropOldMdxStatementCom = new AdomdCommand(string.Format("DROP MEMBER [{0}].{1}.[{2}]", cubeName, calculatedMember.ParentHierachy, calculatedMember.Name), connection);
                }
                else
                {
                    dropOldMdxStatementCom = new AdomdCommand(string.Format("DROP MEMBER [{0}].{1}.[{2}]", cubeName, calculatedMember.ParentMember, calculatedMember.Name), connection);
                }
            }
            else if (calculation is CubeSet)
            {
                CubeSet set = calculation as CubeSet;
                // Sets are named directly under the cube as [cube].[set], with no hierarchy part.
                mdxStatement = string.Format("CREATE SET [{2}].[{0}] AS '{1}'", set.Name, QueryExecutor.QExp(set.Expression), cubeName);

                dropOldMdxStatementCom = new AdomdCommand(string.Format("DROP SET [{1}].[{0}]", set.Name, cubeName), connection);
            }
            AdomdCommand command = new AdomdCommand(mdxStatement, connection);
            try
            {
                // Any failure of the DROP is ignored, so the drop only matters when a definition
                // with the same name is already there. The CREATE that follows is not guarded, and
                // its exception reaches the caller.
                dropOldMdxStatementCom.ExecuteNonQuery();
            }
            catch { }
            command.ExecuteNonQuery();
        }
        #endregion
    }
}
