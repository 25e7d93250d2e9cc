/*
 * Holds the cube-structure tree helpers, which turn data fields dropped onto the tree into measure
 * and dimension nodes, together with the build and connect logic. BuildCube saves the tree
 * metadata into m_cubeProject and detaches the OLAP controls. It then settles the cube file path,
 * optionally reruns the SQL query into m_QueryTable and validates the project. Next,
 * DatasetTransformation builds the cube, an AdomdConnection to the returned server is opened into
 * m_QueryConnection, the cube is validated, and ConnectControls reattaches the controls to that
 * connection. DisconnectControls and ConnectControls also carry the pivot layout across a build
 * through m_pivotTableSettingsString. ConnectToDatabase chooses the query builder's syntax and
 * metadata providers from the project's connection type.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.IO;
using ActiveDatabaseSoftware.ActiveQueryBuilder;
using Microsoft.AnalysisServices.AdomdClient;
using CubeBuilder;
using OlapControls;
using Licensing;

namespace JaldeRix
{
    public partial class CubeBuilderForm : Form
    {
        #region Cube Tree

        /// <summary>
        /// fieldItem.Tag must be a DataColumn. Reference types such as string or byte[], and
        /// DateTime, become COUNT measures labelled with " (Count)" and the integer format. Other
        /// value types keep the default aggregation and take their format from GetFormatString.
        /// </summary>
        private void AddNewMeasure(TreeNode parentNode, Infragistics.Win.UltraWinTree.UltraTreeNode fieldItem)
        {
            TreeNode newNode = new TreeNode();
            string description;
            string memberName;

            DataColumn dataColumn = fieldItem.Tag as DataColumn;

            memberName = fieldItem.Text;

            // For example, a string column "City" gives description "City (Count)", COUNT and
            // "#,##0". A double column "Price" gives "Price" and a format based on the column's
            // value range.
            if (!dataColumn.DataType.IsValueType || dataColumn.DataType == typeof(DateTime))
            {
                description = fieldItem.Text + " (Count)";
            }
            else
            {
                description = fieldItem.Text;
            }
            // The member name stays the raw field text even when the description gets the "
            // (Count)" suffix.
            CubeMeasure exp = new CubeMeasure(description, memberName);
            if (!dataColumn.DataType.IsValueType || dataColumn.DataType == typeof(DateTime))
            {
                exp.AggregationFunction = CubeMeasure.eAggregationFunction.COUNT;
                exp.FormatString = "#,##0";
            }
            else
            {
                exp.FormatString = this.GetFormatString(dataColumn);
            }
            newNode.Text = description;
            newNode.Tag = exp;
            newNode.ImageKey = "Measure.png";
            newNode.SelectedImageKey = "Measure.png";
            // Inserting at Count - 1 puts the measure before the current last child, which keeps
            // the drag-and-drop placeholder added by ClearCubeTree at the end. The parent must
            // already have at least one child, or Insert(-1) throws.
            int num = parentNode.Nodes.Count;
            parentNode.Nodes.Insert(num - 1, newNode);
        }

        /// <summary>
        /// Creates a Regular dimension named after the field, with one level reading the same
        /// field. It inserts the dimension before the parent's last child, in the same way as
        /// AddNewMeasure. The level node gets a property placeholder, and the dimension gets a
        /// level placeholder after the level, so that placeholder stays the dimension's last child.
        /// </summary>
        private void AddNewDimension(TreeNode parentNode, Infragistics.Win.UltraWinTree.UltraTreeNode fieldItem)
        {
            TreeNode dimNode = new TreeNode();
            CubeDimension dim = new CubeDimension(fieldItem.Text, fieldItem.Text, CubeDimension.eDimensionType.Regular);
            dimNode.Tag = dim;
            dimNode.Text = fieldItem.Text;
            dimNode.ImageKey = "dimension.png";
            dimNode.SelectedImageKey = "dimension.png";
            int num = parentNode.Nodes.Count;
            parentNode.Nodes.Insert(num - 1, dimNode);

            // Only the level name is adjusted: a field "name" gives level "name_", while the level
            // still reads source field "name".
            string generateValidLevelName = GenerateValidLevelName(fieldItem.Text); // the default name of a level is the name of the datafield

            // add level node
            CubeLevel level = new CubeLevel(generateValidLevelName, fieldItem.Text);
            dim.Levels.Add(level);
            TreeNode levelNode = new TreeNode();
            levelNode.Text = generateValidLevelName;
            levelNode.Tag = level;
            levelNode.ImageKey = "Level.png";
            levelNode.SelectedImageKey = "Level.png";
            dimNode.Nodes.Add(levelNode);

            // add child node to define property
            TreeNode newPropertyNode = new TreeNode();
            newPropertyNode.Text = DRAG_NEW_PROPERTY_TEXT;
            newPropertyNode.ForeColor = Color.Silver;
            newPropertyNode.ImageKey = "Property_New.png";
            newPropertyNode.SelectedImageKey = "Property_New.png";
            levelNode.Nodes.Add(newPropertyNode);

            // add a new node to define level (place a level drag node at the end of the dimension node)
            TreeNode newLevelNode = new TreeNode();
            newLevelNode.Text = DRAG_NEW_LEVEL_TEXT;
            newLevelNode.ForeColor = Color.Silver;
            newLevelNode.ImageKey = "Level_New.png";
            newLevelNode.SelectedImageKey = "Level_New.png";
            dimNode.Nodes.Add(newLevelNode);
        }

        /// <summary>
        /// The comparison ignores case, so "Name", "NAME" and "name" all get "_" appended, and
        /// every other name is returned unchanged.
        /// </summary>
        private string GenerateValidLevelName(string levelName)
        {
            // There is a very rare bug in the cube and dimensions DLLs: Creating member names with .Name
            // will cause for example a level named Name to crash the app. This will never occur for a
            // property named Name because the Name property is built-in, but for a level
            // named 'Name' it will crash.
            if (levelName.ToUpper() == "NAME")
                return levelName + "_";
            else
                return levelName;
        }

        /// <summary>
        /// Rebuilds the children of an existing level node from level.Properties. The node's Tag
        /// must be a CubeLevel. The property placeholder is added last, so new properties can be
        /// dropped after the existing ones.
        /// </summary>
        private void CreateLevelPropertyCildrenNodes(TreeNode newLevelNode)
        {
            CubeLevel level = newLevelNode.Tag as CubeLevel;
            foreach (CubeProperty exp in level.Properties)
            {
                TreeNode newPropertyNode = newLevelNode.Nodes.Add(exp.Name);
                newPropertyNode.Tag = exp;
                newPropertyNode.Text = exp.Name;
                newPropertyNode.ImageKey = "Property.png";
                newPropertyNode.SelectedImageKey = "Property.png";
            }

            // add child node to define new property
            TreeNode newPropertyNode2 = new TreeNode();
            newPropertyNode2.Text = DRAG_NEW_PROPERTY_TEXT;
            newPropertyNode2.ForeColor = Color.Silver;
            newPropertyNode2.ImageKey = "Property_New.png";
            newPropertyNode2.SelectedImageKey = "Property_New.png";
            newLevelNode.Nodes.Add(newPropertyNode2);
        }

        /// <summary>
        /// Switches on the lower-cased short type name. Only "decimal" and "double" get a format
        /// that depends on the column's range. Every other listed name returns "#,##0", and an
        /// unlisted name such as "string" returns "General Number". AddNewMeasure calls this only
        /// for value types other than DateTime.
        /// </summary>
        private string GetFormatString(DataColumn dataColumn)
        {
            switch (dataColumn.DataType.Name.ToLower())
            {
                case "guid":
                    return "#,##0";
                case "boolean":
                case "bool":
                    return "#,##0";
                case "byte":
                    return "#,##0";
                case "char":
                    return "#,##0";
                case "datetime":
                    return "#,##0";
                case "decimal":
                    return this.GetDoubleFormatString(dataColumn);
                case "double":
                    return this.GetDoubleFormatString(dataColumn);
                case "int16":
                    return "#,##0";
                case "int32":
                    return "#,##0";
                case "int64":
                    return "#,##0";
                case "sbyte":
                    return "#,##0";
                case "single":
                    return "#,##0";
                case "uint16":
                    return "#,##0";
                case "uint32":
                    return "#,##0";
                case "uint64":
                    return "#,##0";
                case "byte[]":
                    return "#,##0";
                case "timespan":
                    return "#,##0";
            }
            return "General Number";
        }

        private string GetDoubleFormatString(DataColumn dataColumn)
        {
            double max = 0.0,
                min = 0.0,
                diff = 0.0;
            try
            {
                max = Convert.ToDouble(m_QueryTable.Compute("MAX([" + dataColumn.ColumnName + "])", ""));
                min = Convert.ToDouble(m_QueryTable.Compute("MIN([" + dataColumn.ColumnName + "])", ""));
                diff = max - min;
                if (diff > 10000000) return "#,##0";
                if (diff > 1000000) return "#,##0";
                if (diff > 10000.0) return "#,##0";
                if (diff > 1000.0) return "#,##0";
                if (diff > 10.0) return "#,##0";
                if (diff > 0.5) return "#,##0.0";
                return "#,##0.00";
            }
            catch
            {
            }
            return "#,##0";
        }

        #endregion

        /// <summary>
        /// Marks the project as modified. The title gets a "*" and shows the file path when the
        /// project has one, or otherwise the embedded cube name or "New Project". The project is
        /// flagged as changed, and the embedded project is marked to be saved on exit.
        /// </summary>
        private void CubeProjectChanged()
        {
            if (string.IsNullOrEmpty(m_currectProjectFile))
            {
                if (m_isEmbeddedCubeProject)
                    this.SetApplicationTitle(String.Format("(Embedded Cube Project '{0}')*", m_cubeProject.CubeName));
                else
                    this.SetApplicationTitle("New Project*");
            }
            else
                this.SetApplicationTitle(m_currectProjectFile + "*");

            m_cubeProject.PropertyChanged = true;
            m_embeddedCubeProjectMustBeSavedOnExit = true;
        }

        /// <summary>
        /// Returns true only after a full build and reconnect. It returns false without building
        /// when a transformation is already running, and false when the user cancels the file
        /// dialog, the query fails, validation reports errors, the transformation fails or any
        /// exception occurs. ConnectControls runs only on success, so after a false return the
        /// controls stay detached by DisconnectControls; the finally block only restores the cursor
        /// and the build buttons.
        /// </summary>
        public bool BuildCube()
        {
            if (DatasetTransformation.IsBusy)
                return false; // can't save while it is loading

            // The tree's metadata must be in m_cubeProject before validation and the
            // transformation read it.
            SaveMetadataToCubeProject();

            // Detaching also stores or clears the pivot layout string that ConnectControls
            // restores after the build.
            DisconnectControls();

            try
            {
                toolStripButtonBuildCube.Enabled = false;
                toolStripButtonBuildCube1.Enabled = false;
                buildCubeToolStripMenuItem.Enabled = false;

                ErrorList errorList = new ErrorList();

                RemoveAllCubeErrorsAndWarnings();

                m_cubeProject.IncreaseBuildCount();

                // A new cube path is needed when none is set or when its folder no longer exists.
                // Embedded projects get a GUID-named .cub file in the default folder under the
                // user's documents, while other projects ask for a path with a save dialog that
                // starts in that folder.
                if (string.IsNullOrEmpty(m_cubeProject.CubeFile) ||
                    !Directory.Exists(Path.GetDirectoryName(m_cubeProject.CubeFile)))
                {
                    // make sure this folder exists
                    string defaultCubeFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MeldeTra Dimensions", "Cube Files");

                    if (!string.IsNullOrEmpty(m_cubeProject.CubeFile) && !Directory.Exists(Path.GetDirectoryName(m_cubeProject.CubeFile)))
                    {
                        if (!Directory.Exists(defaultCubeFolder))
                        {
                            Directory.CreateDirectory(defaultCubeFolder);
                        }
                    }

                    if (m_isEmbeddedCubeProject)
                    {
                        m_cubeProject.CubeFile = Path.Combine(defaultCubeFolder, Guid.NewGuid().ToString()+ ".cub");
                    }
                    else
                    {
                        // ask for the cube file
                        SaveFileDialog saveFileDialog = new SaveFileDialog();

                        if (!Directory.Exists(defaultCubeFolder))
                            Directory.CreateDirectory(defaultCubeFolder);
                        saveFileDialog.InitialDirectory = defaultCubeFolder;

                        saveFileDialog.Filter = "Cube Files (*.cub)|*.cub";
                        saveFileDialog.Title = "Save Cube File As";
                        saveFileDialog.CheckFileExists = false;
                        if (string.IsNullOrEmpty(m_cubeProject.CubeFile))
                            saveFileDialog.FileName = m_cubeProject.CubeName + ".cub";
                        else
                            saveFileDialog.FileName = Path.GetFileName(m_cubeProject.CubeFile);
                        // Cancel ends the build. The finally block still re-enables the buttons.
                        if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
                            return false;
                        try
                        {
                            m_cubeProject.CubeFile = saveFileDialog.FileName;
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Error opening cube file", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }


                try
                {
                    // When AutoRefreshSQL is on, the query already runs after each change, so it
                    // is rerun here only when that option is off. A failure becomes a connection
                    // error in the error list.
                    if (!m_cubeProject.AutoRefreshSQL)
                        RunSQLQuery();
                }
                catch (Exception ex)
                {
                    // Error strings use the form "message|source|value", which ShowErrorList
                    // splits on '|' into list columns.
                    errorList.AddError(ex.Message + "|Connection|-1", "To correct the connection error edit the connection settings.");
                    ShowErrorList(errorList);
                    return false;
                }

                // When validation reports errors or warnings, the tree is reloaded from the
                // project and the list is shown. With neither, pane 0, the pane ShowErrorList
                // shows, is closed.
                m_cubeProject.ValidateCubeProject(m_QueryTable, m_embeddedWorkbookFile, ref errorList);

                if (errorList.ErrorCount == 0 && errorList.WarningCount == 0)
                {
                    ultraDockManager1.ControlPanes[0].Close();
                }
                else
                {
                    this.ReadMetadataFromCubeProject();
                    ShowErrorList(errorList);
                }

                // Warnings alone do not stop the build; only errors do.
                if (errorList.ErrorCount != 0)
                    return false;

                Cursor.Current = Cursors.WaitCursor;

                string microsoftOlapCubeFile = "",
                       serverName = "";

                DataColumnCollection dataColumns = null;

                DatasetTransformation.UpdateInterval = 200;

                // The transformation reads the SQL and the current path from the project, so both
                // are copied in just before it runs.
                m_cubeProject.SQL = queryBuilder.SQL;
                m_cubeProject.CurrentPath = CurrentPath;
                // On success this fills serverName, which the connection below opens. On failure
                // the error list is shown only when ErrorMessage is not empty.
                if (!DatasetTransformation.TransformAnBuildCubeAsync(m_cubeProject,
                    ref microsoftOlapCubeFile,
                    ref serverName,
                    ref dataColumns,
                    m_cubeProject.QueryTimeOut))
                {
                    string errString = DatasetTransformation.ErrorMessage;
                    if (errString != "")
                    {
                        errorList.AddError(errString + "|Data Source|-1", "To correct the problem change the Query Timout in the Options dialog box or redesign the query.");
                        ShowErrorList(errorList);
                    }
                    return false;
                }

                // The connection is kept in m_QueryConnection, where ConnectControls hands it to
                // every OLAP control.
                m_QueryConnection = new AdomdConnection("Provider=MSOLAP.2;Data Source=" + serverName + ";ConnectTo=8.0");
                m_QueryConnection.Open();

                // validate cube
                m_cubeProject.ValidateCube(m_QueryConnection, serverName, ref errorList);
                if (errorList.ErrorCount > 0 || errorList.WarningCount > 0)
                {
                    this.ReadMetadataFromCubeProject();
                }

                // This second check also counts information items, so the list stays open when the
                // cube validation only has information to show.
                if (errorList.ErrorCount == 0 && errorList.WarningCount == 0 && errorList.InformationCount == 0)
                {
                    ultraDockManager1.ControlPanes[0].Close();
                }
                else
                {
                    this.ShowErrorList(errorList);
                }

                // Only embedded projects clear the changed flag and the "*" from the title after
                // an error-free build.
                if (m_isEmbeddedCubeProject && errorList.ErrorCount == 0)
                {
                    // the change has been fixed
                    m_cubeProject.PropertyChanged = false;
                    this.SetApplicationTitle(String.Format("(Embedded Cube Project '{0}')", m_cubeProject.CubeName));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Global.AppName, MessageBoxButtons.OK);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;

                toolStripButtonBuildCube.Enabled = true;
                toolStripButtonBuildCube1.Enabled = true;
                buildCubeToolStripMenuItem.Enabled = true;
            }

            ConnectControls();

            return true;
        }

        /// <summary>
        /// Fills the list with one row per error item: an icon by error type, then the message, the
        /// source, the action text and the third '|' part. For example, "Timeout|Data Source|-1"
        /// gives "Timeout", "Data Source" and "-1". Each ErrorString must contain at least two '|'
        /// separators, or errorAttributes[2] throws.
        /// </summary>
        private void ShowErrorList(ErrorList errorList)
        {
            listViewErrorList.Items.Clear();
            string image;
            string[] errorAttributes;
            foreach (ErrorItem errorItem in errorList.Errors)
            {
                if (errorItem.ErrorType == ErrorItem.eErrorType.Critical)
                    image = "error.png";
                else if (errorItem.ErrorType == ErrorItem.eErrorType.Warning)
                    image = "warning.png";
                else
                    image = "lightbulb_on.png";

                errorAttributes = errorItem.ErrorString.Split('|');

                string[] row = { "", errorAttributes[0], errorAttributes[1], errorItem.ActionString, errorAttributes[2] };
                var item = new ListViewItem(row, image);
                listViewErrorList.Items.Add(item);
            }

            ultraDockManager1.ControlPanes[0].Show(); // need to do this on non pivot table panes

            // If Show has not made the pane visible, Activate brings it forward.
            if (!ultraDockManager1.ControlPanes[0].IsVisible)
                ultraDockManager1.ControlPanes[0].Activate();
        }

        delegate void m_datasetTransformation_StatusBarUpdateEventDelegate(string statusText);

        /// <summary>
        /// When raised off the UI thread, Invoke runs this method again synchronously on the UI
        /// thread, where InvokeRequired is false. Refresh repaints the label at once instead of
        /// waiting for a paint message.
        /// </summary>
        private void m_datasetTransformation_StatusBarUpdateEvent(string statusText)
        {
            // called from other thread
            if (labelStatusBar.InvokeRequired)
            {
                m_datasetTransformation_StatusBarUpdateEventDelegate updateDelegate = new m_datasetTransformation_StatusBarUpdateEventDelegate(m_datasetTransformation_StatusBarUpdateEvent);
                Invoke(updateDelegate, new object[] { statusText });
            }
            else
            {
                labelStatusBar.Text = statusText;
                labelStatusBar.Refresh();
            }
        }
        delegate void cubeBuilderProgressUpdateEventDelegate(int progress);

        /// <summary>
        /// Marshals to the UI thread in the same way as the status handler. A progress of -1 hides
        /// the bar. Any other value shows the bar, and only values up to 100 are written to it, so
        /// 150 shows the bar but leaves its value unchanged.
        /// </summary>
        private void cubeBuilderProgressUpdateEvent(int progress)
        {
            // called from other thread
            if (ultraProgressBar.InvokeRequired)
            {
                cubeBuilderProgressUpdateEventDelegate updateDelegate = new cubeBuilderProgressUpdateEventDelegate(cubeBuilderProgressUpdateEvent);
                Invoke(updateDelegate, new object[] { progress });
            }
            else
            {
                if (progress == -1)
                {
                    ultraProgressBar.Visible = false;
                    return;
                }

                if (!ultraProgressBar.Visible)
                {
                    ultraProgressBar.Visible = true;
                    ultraProgressBar.Refresh();
                }

                if (progress > 100)
                    return;

                ultraProgressBar.Value = progress;
                ultraProgressBar.Refresh();
            }
        }

        /// <summary>
        /// m_disableEvents is held true while the controls are rewired and cleared afterwards. With
        /// no open connection nothing is rewired, but UpdateCalculationListControls still runs. A
        /// saved pivot layout is applied again only when DisconnectControls kept one.
        /// </summary>
        private void ConnectControls()
        {
            m_disableEvents = true;

            if (m_QueryConnection != null)
            {
                textBoxCalculationExpression.Connection = this.m_QueryConnection;
                textBoxCalculationExpression.CubeName = this.m_cubeProject.CubeName;

                textBoxSetExpression.Connection = this.m_QueryConnection;
                textBoxSetExpression.CubeName = this.m_cubeProject.CubeName;

                dropDownHierachyTree.CubeName = this.m_cubeProject.CubeName;
                dropDownHierachyTree.Connection = this.m_QueryConnection;
                dropDownHierachyTree.RebuildTree();

                dropDownMemberTree.Connection = this.m_QueryConnection;
                dropDownMemberTree.RebuildTree();

                olapMetaDataTreeControl.Connection = this.m_QueryConnection;
                olapMetaDataTreeControl.CubeName = this.m_cubeProject.CubeName;
                olapMetaDataTreeControl.RebuildTree();

                cubeBrowserControl1.Connection = this.m_QueryConnection;
                cubeBrowserControl1.CubeName = this.m_cubeProject.CubeName;
                cubeBrowserControl1.UpdateCubeBowserTools();

                if (!string.IsNullOrEmpty(m_pivotTableSettingsString))
                {
                    cubeBrowserControl1.OLAPBrowserControl.SettingsString = this.m_pivotTableSettingsString;
                    cubeBrowserControl1.OLAPBrowserControl.CubeName = this.m_cubeProject.CubeName;
                    cubeBrowserControl1.UpdateCubeBowserTools();
                    cubeBrowserControl1.OLAPBrowserControl.RefreshUI();
                    cubeBrowserControl1.OLAPBrowserControl.Refresh();
                }

                // the report's cells are those of the previous build until it runs on this one
                cubeBrowserControl1.RefreshReport();
            }

            m_disableEvents = false;

            UpdateCalculationListControls();
        }

        /// <summary>
        /// When m_cubeIsDirty is set, the saved pivot layout is discarded and the flag is cleared.
        /// Otherwise the browser's current layout is kept so ConnectControls can restore it after
        /// the rebuild.
        /// </summary>
        private void DisconnectControls()
        {
            m_disableEvents = true;

            textBoxCalculationExpression.Connection = null;

            dropDownHierachyTree.Connection = null;
            dropDownHierachyTree.RebuildTree();

            olapMetaDataTreeControl.Connection = null;
            olapMetaDataTreeControl.RebuildTree();

            if (m_cubeIsDirty)
            {
                this.m_pivotTableSettingsString = "";
                m_cubeIsDirty = false;
            }
            else
                this.m_pivotTableSettingsString = cubeBrowserControl1.OLAPBrowserControl.SettingsString;

            cubeBrowserControl1.Connection = null;

            m_disableEvents = false;
        }

        /// <summary>
        /// Does nothing without connection info. AutoRefreshSQL is switched off while the metadata
        /// refreshes and restored in finally, even when an exception escapes to the caller. A CSV
        /// stream is downloaded first and is then handled like OLE DB. MSSQL, Oracle and ODBC use
        /// their own providers. OLEDB, MSAccess, Excel and CSVStream use Access syntax with OLE DB
        /// metadata, and Text uses SQL92 syntax with OLE DB metadata. A type not listed keeps the
        /// previous providers.
        /// </summary>
        private void ConnectToDatabase()
        {
            if (m_cubeProject.ConnectionInfo == null)
                return;

            bool auto = m_cubeProject.AutoRefreshSQL;
            m_cubeProject.AutoRefreshSQL = false;
            this.Cursor = Cursors.WaitCursor;

            try
            {
                if (m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.CSVStream)
                {
                    this.StatusBarUpdateEvent("Read CSV Stream...");
                    FileHelpers.DownloadCSVStream(m_cubeProject.ConnectionInfo, true);
                }

                this.StatusBarUpdateEvent("Connect to database...");

                switch (m_cubeProject.ConnectionInfo.ConnectionType)
                {
                    case ConnectionTypes.MSSQL:
                        queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();
                        queryBuilder.MetadataProvider = new MSSQLMetadataProvider();
                        ((MSSQLMetadataProvider)queryBuilder.MetadataProvider).Connection = new SqlConnection(m_cubeProject.ConnectionInfo.ConnectionString);
                        break;
                    case ConnectionTypes.OLEDB:
                        queryBuilder.SyntaxProvider = new MSAccessSyntaxProvider();
                        queryBuilder.MetadataProvider = new OLEDBMetadataProvider();
                        ((OLEDBMetadataProvider)queryBuilder.MetadataProvider).Connection = new OleDbConnection(m_cubeProject.ConnectionInfo.ConnectionString);
                        break;
                    case ConnectionTypes.MSAccess:
                        queryBuilder.SyntaxProvider = new MSAccessSyntaxProvider();
                        queryBuilder.MetadataProvider = new OLEDBMetadataProvider();
                        ((OLEDBMetadataProvider)queryBuilder.MetadataProvider).Connection = new OleDbConnection(m_cubeProject.ConnectionInfo.ConnectionString);
                        break;
                    case ConnectionTypes.Excel:
                        queryBuilder.SyntaxProvider = new MSAccessSyntaxProvider();
                        queryBuilder.MetadataProvider = new OLEDBMetadataProvider();
                        ((OLEDBMetadataProvider)queryBuilder.MetadataProvider).Connection = new OleDbConnection(m_cubeProject.ConnectionInfo.ConnectionString);
                        break;
                    case ConnectionTypes.Oracle:
                        queryBuilder.SyntaxProvider = new OracleSyntaxProvider();
                        queryBuilder.MetadataProvider = new OracleMetadataProvider();
                        ((OracleMetadataProvider)queryBuilder.MetadataProvider).Connection = new OracleConnection(m_cubeProject.ConnectionInfo.ConnectionString);
                        break;
                    case ConnectionTypes.Text:
                        queryBuilder.SyntaxProvider = new SQL92SyntaxProvider();
                        queryBuilder.MetadataProvider = new OLEDBMetadataProvider();
                        ((OLEDBMetadataProvider)queryBuilder.MetadataProvider).Connection = new OleDbConnection(m_cubeProject.ConnectionInfo.ConnectionString);
                        break;
                    case ConnectionTypes.ODBC:
                        queryBuilder.SyntaxProvider = new SQL92SyntaxProvider();
                        queryBuilder.MetadataProvider = new ODBCMetadataProvider();
                        ((ODBCMetadataProvider)queryBuilder.MetadataProvider).Connection = new OdbcConnection(m_cubeProject.ConnectionInfo.ConnectionString);
                        break;
                    case ConnectionTypes.CSVStream: // use excel provider since it does not exist
                        queryBuilder.SyntaxProvider = new MSAccessSyntaxProvider();
                        queryBuilder.MetadataProvider = new OLEDBMetadataProvider();
                        ((OLEDBMetadataProvider)queryBuilder.MetadataProvider).Connection = new OleDbConnection(m_cubeProject.ConnectionInfo.ConnectionString);
                        break;
                }
                queryBuilder.RefreshMetadata();
            }
            finally
            {
                m_cubeProject.AutoRefreshSQL = auto;
                this.Cursor = Cursors.Default;
                this.StatusBarUpdateEvent("");
            }
        }

        /// <summary>
        /// The new connection info is stored before connecting, so the project keeps it even when
        /// ConnectToDatabase throws. The error is then shown as formatted text.
        /// </summary>
        private void toolStripButtonConnect_Click(object sender, EventArgs e)
        {
            using (ConnectionForm connectionForm = new ConnectionForm())
            {
                connectionForm.IsPersonalEdition = m_licenseType == LicenceType.PersonalEdition;
                connectionForm.InitialConnection = m_cubeProject.ConnectionInfo;
                if (connectionForm.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                        this.m_cubeProject.ConnectionInfo = connectionForm.SelectedConnection;

                        ConnectToDatabase();

                    }
                    catch (Exception ex)
                    {
                        ShowErrorMessageBox("<span style='font-weight:bold;'>Connection Error</span><br/>" + 
                            ex.Message + ".<br/>To correct the connection error edit the connection settings.", "Connection Error");                        
                    }
                    finally
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// errString is shown as formatted text, so callers build it with span and br markup.
        /// </summary>
        private void ShowErrorMessageBox(string errString, string title)
        {
            Infragistics.Win.UltraMessageBox.UltraMessageBoxInfo ultraMessageBoxInfo;

            ultraMessageBoxInfo = new Infragistics.Win.UltraMessageBox.UltraMessageBoxInfo(
                                    Infragistics.Win.UltraMessageBox.MessageBoxStyle.Standard,
                                    this,
                                    "",
                                    errString, 
                                    null,
                                    null,
                                    null,
                                    null,
                                    title,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1, Infragistics.Win.DefaultableBoolean.False, new Infragistics.Win.UltraMessageBox.HelpInfo(""));
            this.ultraMessageBoxManager1.ShowMessageBox(ultraMessageBoxInfo);
        }

        private void toolStripButtonAddTable_Click(object sender, EventArgs e)
        {
            this.queryBuilder.ShowAddObjectForm();
        }

        private void toolStripButtonBuildCube_Click(object sender, EventArgs e)
        {
            SaveMetadataToCubeProject();
            BuildCube();
        }

        /// <summary>
        /// Expects the root node to hold the dimensions folder at index 0 and the measures folder
        /// at index 1, and tags the root with the project. When requested, each folder gets its
        /// drag-and-drop placeholder as its only child, and AddNewDimension and AddNewMeasure later
        /// insert before that placeholder.
        /// </summary>
        private void ClearCubeTree(bool addEmptyDragAndDropNodes)
        {
            TreeNodeCollection dimensionNodes = treeViewCubeStructure.Nodes[0].Nodes[0].Nodes;
            TreeNodeCollection measureNodes = treeViewCubeStructure.Nodes[0].Nodes[1].Nodes;

            TreeNode cubeNode = treeViewCubeStructure.Nodes[0];
            cubeNode.Tag = this.m_cubeProject;

            dimensionNodes.Clear();
            measureNodes.Clear();

            if (addEmptyDragAndDropNodes)
            {
                TreeNode dimNode = new TreeNode();
                dimNode.Text = DRAG_NEW_DIMENSION_TEXT;
                dimNode.ForeColor = Color.Silver;
                dimNode.ImageKey = "Dimension_New.png";
                dimNode.SelectedImageKey = "Dimension_New.png";
                dimensionNodes.Add(dimNode);

                TreeNode newNode = new TreeNode();
                newNode.Text = DRAG_NEW_MEASURE_TEXT;
                newNode.ForeColor = Color.Silver;
                newNode.ImageKey = "Measure_New.png";
                newNode.SelectedImageKey = "Measure_New.png";
                measureNodes.Add(newNode);
            }
        }
    }
}
