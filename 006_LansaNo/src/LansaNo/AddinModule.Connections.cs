/*
 * Connects the add-in module to Excel and keeps three shared lists in step: embedded cube
 * projects, OLAP workbook connections (m_mdConnectionList) and pivot table settings. Cube projects
 * appear in a ribbon combobox under de-duplicated names, and the combobox text is mapped back to a
 * list index by position in m_embeddedCubeProjectListUniqueNames. Workbook connections are read
 * and written through late-bound reflection calls on the Excel Connections collection, rebuilding
 * MDConnection objects and persisting them in workbook storage. DisconnectConnectionList and
 * ResetConnectionList are meant to be called as a pair, sharing m_tempConnectionList to remember
 * which connections were open.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using AddinExpress.MSO;
using AddinExpress.XL;
using Excel = Microsoft.Office.Interop.Excel;
using Infragistics.Win.UltraWinToolbars;

using UnhandledExceptionManager;

using CubeBuilder;
using OlapControls;

#endregion
namespace LansaNo
{
    public partial class AddinModule : ADXAddinModule
    {
        /// <summary>
        /// Creates the component container lazily on first request and returns the same instance on
        /// every later call.
        /// </summary>
        public override IContainer GetContainer()
        {
            if (components == null)
                components = new System.ComponentModel.Container();
            return components;
        }

        /// <summary>
        /// COM registration hook run when the assembly is registered for COM; it hands the type to
        /// Add-in Express so the add-in is registered with Office.
        /// </summary>
        [ComRegisterFunctionAttribute]
        public static void AddinRegister(Type t)
        {
            ADXAddinModule.ADXRegister(t);
        }
        /// <summary>
        /// Counterpart of AddinRegister, run on COM unregistration.
        /// </summary>
        [ComUnregisterFunctionAttribute]
        public static void AddinUnregister(Type t)
        {
            ADXAddinModule.ADXUnregister(t);
        }

        public override void UninstallControls()
        {
            base.UninstallControls();
        }

        /// <summary>
        /// Returns Excel Application Object
        /// </summary>
        public Excel._Application ExcelApp
        {
            // The 'as' cast yields null when the host application is not an Excel application
            // object, so callers that dereference it assume an Excel host.
            get
            {
                return this.HostApplication as Excel._Application;
            }
        }

        /// <summary>
        /// Backed by a static field, so the value is shared by every module instance rather than
        /// held per workbook.
        /// </summary>
        public static CultureInfo CultureInfo
        {
            set { m_cultureInfo = value; }
            get { return m_cultureInfo; }
        }

        /// <summary>
        /// Copies each embedded cube project's file path from the Data Source entry of its matching
        /// connection, then saves the project list back into the active workbook.
        /// </summary>
        private void FixCubeFilesPathsForEmbeddedCubeProjects()
        {
            if (m_embeddedCubeProjectList == null)
                return;

            // i walks the project list in parallel with m_embeddedCubeProjectListUniqueNames, so
            // both lists must be the same length and order, as FillCubeProjectsCombo builds them.
            int i = 0;
            foreach (CubeProject cubeProj in this.m_embeddedCubeProjectList)
            {

                // check if there is a connection string to the embedded cube
                string connectionString = string.Format(EMBEDDED_CUBE_PROJECT_CONN_NAME, m_embeddedCubeProjectListUniqueNames[i]);

                MDConnection mdConn = null;
                int mdConnIdx = 0;
                // Linear search by exact name; the first match wins and mdConnIdx ends at its
                // position (or at the list count if none matched).
                foreach (MDConnection tmpMdConn in m_mdConnectionList)
                {
                    if (tmpMdConn.Name == connectionString)
                    {
                        mdConn = tmpMdConn;
                        break;
                    }
                    mdConnIdx += 1;
                }

                if (mdConn != null)
                {
                    // The builder parses the stored connection string into key/value pairs, so a
                    // string such as "Provider=...;Data Source=C:\x.cub" yields "C:\x.cub" for the
                    // Data Source key.
                    System.Data.Common.DbConnectionStringBuilder csb = new System.Data.Common.DbConnectionStringBuilder();
                    csb.ConnectionString = mdConn.ConnectionString;

                    // Projects whose connection has no Data Source key keep their current
                    // CubeFile.
                    if (csb.ContainsKey("Data Source"))
                    {
                        cubeProj.CubeFile = csb["Data Source"].ToString();
                    }
                }
                i++;
            }

            // save the cube list so the path settings are stored in excel document
            SaveEmbeddedCubeProject(ExcelApp.ActiveWorkbook, null);
        }

        #region Cube Project Ribbon Combobox handling functions
        //performed once after load from a saved Excel file
        //sync cube_project_list and combobox
        private void FillCubeProjectsCombo()
        {
            // Clears both the combobox items and the unique-name list first;
            // GetUniqueCubeProjectName checks only names added in this pass, so stale names must
            // be gone before rebuilding.
            this.adxRibbonComboBoxCubeProjects.Items.Clear();
            this.m_embeddedCubeProjectListUniqueNames.Clear();

            // Leaves the selection empty when there are no projects.
            this.adxRibbonComboBoxCubeProjects.Text = "";

            if (this.m_embeddedCubeProjectList == null)
                return;

            int i = 0;
            foreach (CubeProject cubeProj in this.m_embeddedCubeProjectList)
            {
                ADXRibbonItem cubeProjectRibbonItem = new ADXRibbonItem();
                // Duplicate cube names get a numbered suffix, so each entry in the combobox and
                // the unique-name list is distinct.
                string uniqueCubeProjectName = this.GetUniqueCubeProjectName(cubeProj.CubeName);
                m_embeddedCubeProjectListUniqueNames.Add(uniqueCubeProjectName);

                cubeProjectRibbonItem.Caption = uniqueCubeProjectName;
                // Tag holds the position in m_embeddedCubeProjectList so an item can be traced
                // back to its project.
                cubeProjectRibbonItem.Tag = i; // store the cube project index
                this.adxRibbonComboBoxCubeProjects.Items.Add(cubeProjectRibbonItem);

                i++;
            }

            // Selects the first project. Its raw CubeName always equals its unique name, because
            // the unique-name list was empty when it was added, so GetSelectedProjectIndex
            // resolves this text to 0.
            if (this.m_embeddedCubeProjectList.Count >= 1)
            {
                this.adxRibbonComboBoxCubeProjects.Text = this.m_embeddedCubeProjectList[0].CubeName;
            }
        }

        /// <summary>
        /// Tries the plain name first, then appends (1), (2) and so on until a free name is found.
        /// Example: if "Sales" and "Sales(1)" are taken, the loop tries "Sales(1)", then returns
        /// "Sales(2)".
        /// </summary>
        private string GetUniqueCubeProjectName(string name)
        {
            int i = 1;

            string uniqueName = name;

            while (CubeNameAlreadyUsedInCubeProjectCombo(uniqueName))
            {
                // The suffix is always added to the original name, never to the previous attempt,
                // so names never become "Sales(1)(2)".
                uniqueName = name + "(" + i.ToString() + ")";
                i++;
            }

            return uniqueName;
        }

        private bool CubeNameAlreadyUsedInCubeProjectCombo(string name)
        {
            // Case-sensitive exact comparison against the names assigned so far.
            foreach (string cubeName in this.m_embeddedCubeProjectListUniqueNames)
            {
                if (name == cubeName)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region pivottable list tagname hanling functions

        /// <summary>
        /// Adds a fixed prefix without checking for clashes, so "Sales" becomes "Copy of Sales".
        /// </summary>
        private string GetUniquePivotTableLongName(string name)
        {
            return "Copy of " + name;
        }

        /// <summary>
        /// Matches on LongName with a case-sensitive exact comparison.
        /// </summary>
        private bool PivotTableNameAlreadyUsedInList(string name)
        {
            foreach (PivotTableControlSettings ctlSettings in this.m_pivotTableList)
            {
                if (name == ctlSettings.LongName)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Data Source Task Pane

        /// <summary>
        /// handler gets fired everytime the Data Source task Pane needs a binding connection or cube source
        /// </summary>
        /// <param name="cubeProject_">A reference to the cube project which is set from this function</param>
        private void GetCurrentCubeProject(ref CubeProject cubeProject_)
        {
            // is there a cube
            if (m_embeddedCubeProjectList == null
                || m_embeddedCubeProjectList.Count == 0
                || this.GetSelectedProjectIndex() == -1 || this.GetSelectedProjectIndex() >= m_embeddedCubeProjectList.Count)
            {
                // No project is selected when the list is missing or empty, or when the combobox
                // text matches no unique name (-1) or an index past the list.
                cubeProject_ = null;
                return;
            }
            // Relies on the unique-name list and the project list sharing the same order, so a
            // unique-name index is also a project index.
            cubeProject_ = m_embeddedCubeProjectList[this.GetSelectedProjectIndex()];
        }

        // gets the index of the current cube project
        private int GetSelectedProjectIndex()
        {
            // Uses the combobox text, not a selected item, so typed or programmatically set text
            // counts as the selection. It returns -1 when nothing matches.
            if (this.m_embeddedCubeProjectList == null)
                return -1;

            int i = 0;
            foreach (string cubeName in this.m_embeddedCubeProjectListUniqueNames)
            {
                if (cubeName == adxRibbonComboBoxCubeProjects.Text)
                {
                    return i;
                }
                i++;
            }
            return -1;
        }

        #endregion

        private bool ConnectionIsEmbedded(string connectionName)
        {
            // Needs the "(Embedded Cube Project" prefix and a total length above 25 characters,
            // the length of the prefix followed by an empty quoted pair and a closing parenthesis,
            // so a name with nothing between the quotes is rejected.
            return connectionName.StartsWith("(Embedded Cube Project") && connectionName.Length > "(Embedded Cube Project'')".Length;
        }

        // adds new cube project
        private void AddCubeProject(CubeProject cubeProject)
        {
            if (m_embeddedCubeProjectList == null)
            {
                m_embeddedCubeProjectList = new List<CubeProject>();
            }

            // The project is appended before the combobox is rebuilt, so the new project's unique
            // name is computed against all the earlier ones.
            m_embeddedCubeProjectList.Add(cubeProject);

            FillCubeProjectsCombo();

            // The last unique name belongs to the project just appended, which makes it the
            // current selection.
            this.adxRibbonComboBoxCubeProjects.Text = m_embeddedCubeProjectListUniqueNames[m_embeddedCubeProjectListUniqueNames.Count - 1];
        }

        private bool PivotTableSettigsAnConnectionAreValid()
        {
            // The && chain short-circuits, so each later check runs only when the earlier
            // reference is non-null. The result is true only with active settings and an open
            // browser connection.
            return (m_activePivotTableSettings != null &&
                    m_pivotTableRenderer.OlapBrowserControl != null &&
                    m_pivotTableRenderer.OlapBrowserControl.Connection != null &&
                    m_pivotTableRenderer.OlapBrowserControl.Connection.State == ConnectionState.Open);
        }

        private void RecalculateMetricsIfCellsetIsEmptyOrPositionhasChanged()
        {
            // Recalculates when a connection exists and either no cell set has been produced yet
            // or the active pivot table has moved on the sheet.
            if (m_pivotTableRenderer != null &&
                m_pivotTableRenderer.OlapBrowserControl.Connection != null &&
                (
                    m_pivotTableRenderer.CellSet == null ||
                        (m_activePivotTableSettings != null &&
                        PivotTablePositionHasChanged(m_activePivotTableSettings))
                ))
            {
                // The argument passed to RunAndCalculate is true on this path.
                m_pivotTableRenderer.RunAndCalculate(true);
            }
        }

        private bool PivotTablePositionHasChanged(PivotTableControlSettings pivotTableControlSettings)
        {
            if (pivotTableControlSettings == null)
                return false;

            // A null range means the pivot table's location can no longer be found, which counts
            // as moved so the caller recalculates.
            Excel.Range curRange = this.GetPivotTableRange(pivotTableControlSettings);

            if (curRange == null)
            {
                return true;
            }

            // The stored row and column are zero-based and Excel's are one-based, hence the +1.
            // Example: stored (0,0) on sheet "Data" matches A1 on "Data"; a different sheet name
            // also counts as moved.
            if (curRange.Row != pivotTableControlSettings.TopLeftCellRow + 1 ||
                curRange.Column != pivotTableControlSettings.TopLeftCellColumn + 1 ||
                ((Excel._Worksheet)curRange.Worksheet).Name != pivotTableControlSettings.WorksheetName)
            {
                return true;
            }

            return false;
        }

        #region Connection list handling functions

        private void RenameConnection(string from, string to)
        {
            //search mdConnectionlist for renaming all connections
            int pos = -1;
            int i = 0;
            // Only the first connection with the old name is renamed, because the loop stops at
            // the first match.
            foreach (MDConnection mdConn in this.m_mdConnectionList)
            {
                if (mdConn.Name == from)
                {
                    pos = i;
                    break;
                }
                i++;
            }
            if (pos != -1)
            {
                this.m_mdConnectionList[pos].Name = to;
            }

            //search pivottableconnectionlist for renaming all connections
            i = 0;
            List<int> jobList = new List<int>();
            // Every pivot table bound to the old name is collected, unlike the connection list
            // above where only the first match is renamed.
            foreach (PivotTableControlSettings ctlSettings in this.m_pivotTableList)
            {
                if (ctlSettings.ConnectionName == from)
                {
                    jobList.Add(i);
                }
                i++;
            }
            if (jobList.Count > 0)
            {
                foreach (int j in jobList)
                {
                    this.m_pivotTableList[j].ConnectionName = to;
                }
            }

            //update cube browser connectionname
            CubeBrowserTaskPane cubeBrowserTP = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            PivotTableControl cubeBrowserControl = cubeBrowserTP.OlapBrowserControl;
            //only set value when it is not disposed (when control is diposed connectionname will be set to "")
            if (cubeBrowserControl != null && cubeBrowserControl.Settings != null && cubeBrowserControl.Settings.ConnectionName == from)
            {
                cubeBrowserControl.Settings.ConnectionName = to;
            }
        }

        // disconnect all connections
        private void DisconnectConnectionList()
        {
            this.m_tempConnectionList.Clear();

            // For each known OLAP connection, removes any workbook connection with the same name
            // and closes the live connection, remembering its name for ResetConnectionList.
            foreach (MDConnection mdConn in this.m_mdConnectionList)
            {
                // Delete connectoin object
                object oConnection = ExcelApp.ActiveWorkbook.GetType().InvokeMember("Connections", BindingFlags.GetProperty,
                    null, ExcelApp.ActiveWorkbook, null);

                if (oConnection != null)
                {
                    object connectionCount = oConnection.GetType().InvokeMember("Count", BindingFlags.GetProperty,
                                null, oConnection, null);

                    // Excel collections are one-based, so Item is called with i + 1.
                    for (int i = 0; i < (int)connectionCount; i++)
                    {
                        // Any failure while reading or deleting one workbook connection is
                        // swallowed and the loop moves on to the next.
                        try
                        {
                            object oWorkbookConnection = oConnection.GetType().InvokeMember("Item", BindingFlags.InvokeMethod,
                                        null, oConnection, new object[] { i + 1 });

                            object oOLEDBConnection = oWorkbookConnection.GetType().InvokeMember("OLEDBConnection", BindingFlags.GetProperty,
                                            null, oWorkbookConnection, null);

                            string oConnectionName = oWorkbookConnection.GetType().InvokeMember("Name", BindingFlags.GetProperty,
                                            null, oWorkbookConnection, null) as string;

                            if (oConnectionName == mdConn.Name)
                            {
                                oWorkbookConnection.GetType().InvokeMember("Delete", BindingFlags.InvokeMethod,
                                            null, oWorkbookConnection, null);
                            }
                        }
                        catch { }
                    }
                }

                // Only connections that were open are recorded, so ResetConnectionList reopens
                // just those and leaves closed ones closed.
                if (mdConn.Connection != null && mdConn.Connection.State == ConnectionState.Open)
                {
                    m_tempConnectionList.Add(mdConn.Name);
                    mdConn.Connection.Close(true);
                    mdConn.Connection.Dispose();
                }
            }
        }

        // Reconnect all disonnected connections
        private void ResetConnectionList()
        {
            // Reopens the connections recorded by DisconnectConnectionList; a connection that
            // fails to connect is marked invalid instead of stopping the loop.
            foreach (MDConnection mdConn in this.m_mdConnectionList)
            {
                if (m_tempConnectionList.Contains(mdConn.Name))
                {
                    try
                    {
                        mdConn.Connect();
                    }
                    catch { mdConn.ConnectionIsValid = false; }
                }
            }
            // Clears the remembered names so a later reset without a new disconnect reconnects
            // nothing.
            this.m_tempConnectionList.Clear();

            // Recreates the workbook connections deleted during disconnect, because
            // WriteWorkbookConnectionsToWorkbook adds any MDConnection whose name is not found in
            // the workbook.
            WriteWorkbookConnectionsToWorkbook(ExcelApp.ActiveWorkbook);
        }

        /// <summary>
        /// hides the error list
        /// </summary>
        private void HideErrorList()
        {
            // Assumes task pane item 1 holds the error list pane.
            ErrorListTaskPane errorList = (ErrorListTaskPane)this.adxExcelTaskPanesManager.Items[1].TaskPaneInstance;
            errorList.Visible = false;
        }
        /// <summary>
        /// shows the build cube pane
        /// </summary>
        private void ShowBuildCubePane()
        {
            this.m_buildCubeTaskPane.Visible = true;
        }

        /// <summary>
        /// shows a given error list
        /// </summary>
        /// <param name="errorList"></param>
        private void ShowErrorList(ErrorList errorList)
        {
            ErrorListTaskPane taskPane = (ErrorListTaskPane)this.adxExcelTaskPanesManager.Items[1].TaskPaneInstance;
            System.Windows.Forms.ListView view = taskPane.ErrorListView;
            view.Items.Clear();

            foreach (ErrorItem item in errorList.Errors)
            {
                string imageKey;
                // Errors and warnings get their own icons; every other error type gets the
                // light-bulb icon.
                if (item.ErrorType == ErrorItem.eErrorType.Error)
                {
                    imageKey = "error.png";
                }
                else if (item.ErrorType == ErrorItem.eErrorType.Warning)
                {
                    imageKey = "warning.png";
                }
                else
                {
                    imageKey = "lightbulb_on.png";
                }

                // Expects ErrorString to hold at least three '|'-separated parts, because parts 0,
                // 1 and 2 are all read. The action string goes in the fourth column.
                string[] errorSC = item.ErrorString.Split('|');

                // The first column is left empty, so the row shows only the icon there.
                ListViewItem viewItem = new ListViewItem(new string[] { "", errorSC[0], errorSC[1], item.ActionString, errorSC[2] }, imageKey);
                view.Items.Add(viewItem);
            }
            // show tp
            taskPane.Visible = true;
        }

        #endregion

        /// <summary>
        /// gets the major version number of excel, 0 if it cannot be determined
        /// </summary>
        private int GetExcelVersion()
        {
            try
            {
                // Only the part before the first dot is parsed, so "16.0" gives 16. A part that
                // does not parse gives 0 because TryParse sets the output to zero on failure.
                string[] version = this.ExcelApp.Version.Split('.');
                int excelVersion;
                int.TryParse(version[0], out excelVersion);
                return excelVersion;
            }
            catch
            {
                return 0;
            }
        }

        #region Excel Workbook Connection Handling
        private void ReadWorkbookConnectionListFromWorkbook(Excel.Workbook workbook)
        {
            object oWorkbook = workbook;

            // Connections Object
            object oConnections = oWorkbook.GetType().InvokeMember("Connections", BindingFlags.GetProperty,
                null, oWorkbook, null);

            // The existing list is cleared only when the workbook returns a Connections object, so
            // a null result leaves the previous list unchanged.
            if (oConnections != null)
            {
                object oConnectionCount = oConnections.GetType().InvokeMember("Count", BindingFlags.GetProperty,
                            null, oConnections, null);

                m_mdConnectionList.Clear();
                for (int i = 0; i < (int)oConnectionCount; i++)
                {
                    object oConnection = oConnections.GetType().InvokeMember("Item", BindingFlags.InvokeMethod,
                                null, oConnections, new object[] { i + 1 });

                    object oConnectionType = oConnection.GetType().InvokeMember("Type", BindingFlags.GetProperty,
                                    null, oConnection, null);

                    // The type is compared as an integer against the OLEDB connection type, since
                    // the late-bound property returns a boxed value.
                    bool isOLEDB = Convert.ToInt32(oConnectionType) == (int)Excel.XlConnectionType.xlConnectionTypeOLEDB;

                    // For OLAP cubes we need the OLEDB Connection
                    object oOLEDBConnection = isOLEDB ? oConnection.GetType().InvokeMember("OLEDBConnection", BindingFlags.GetProperty,
                                            null, oConnection, null) : null;

                    // Test for OLAP
                    object oOLAP = isOLEDB ? oOLEDBConnection.GetType().InvokeMember("OLAP", BindingFlags.GetProperty,
                                        null, oOLEDBConnection, null) : null;

                    // Only OLEDB connections flagged as OLAP become MDConnection entries; other
                    // workbook connections are ignored.
                    if (isOLEDB && Convert.ToBoolean(oOLAP))
                    {
                        // Save only MDConnections
                        MDConnection conn = new MDConnection(oConnection);
                        m_mdConnectionList.Add(conn);
                    }
                }
            }
        }

        #endregion
        #region Workbook Connection handling
        private void WriteWorkbookConnectionsToWorkbook(Excel.Workbook workbook)
        {
            // exit function in case we are working with a excel 2003 file format since this does not support connection objects
            if (IsInExcl8CompatibilityMode(workbook))
                return;

            object oWorkbook = null;
            object oConnection = null;

            oWorkbook = workbook;
            foreach (MDConnection mdConn in this.m_mdConnectionList)
            {
                MDConnection oMDConn = null;
                // Connections Object
                object oConnections = oWorkbook.GetType().InvokeMember("Connections", BindingFlags.GetProperty,
                                        null, oWorkbook, null);

                // connection count
                object oConnectionCount = oConnections.GetType().InvokeMember("Count", BindingFlags.GetProperty,
                            null, oConnections, null);

                // search for a matching workbook connection
                for (int i = 0; i < (int)oConnectionCount; i++)
                {
                    // When the name matches, the loop breaks and oConnection still points at the
                    // matching workbook connection, which the else branch below relies on.
                    oConnection = oConnections.GetType().InvokeMember("Item", BindingFlags.InvokeMethod,
                                        null, oConnections, new object[] { i + 1 });

                    object oConnName = oConnection.GetType().InvokeMember("Name", BindingFlags.GetProperty,
                                        null, oConnection, null);
                    // if connection name is matched break
                    if (mdConn.Name == Convert.ToString(oConnName))
                    {
                        oMDConn = mdConn;
                        break;
                    }
                }
                // create new cube connection
                if (oMDConn == null)
                {
                    // Arguments for Connections.Add in order: name, description, connection string
                    // with an "OLEDB;" prefix, command text (the cube name) and command type 1.
                    object[] newConnArgsList = new object[5];
                    newConnArgsList[0] = mdConn.Name;         // Connection Name (caption)
                    newConnArgsList[1] = mdConn.Description;  // Description
                    newConnArgsList[2] = "OLEDB;" + mdConn.ConnectionString;  // Connection String
                    newConnArgsList[3] = mdConn.CubeName;     // Command String
                    newConnArgsList[4] = 1;                   // Command Type, where 1 = cube

                    // create connection
                    object workbookConnection = oConnections.GetType().InvokeMember("Add", BindingFlags.InvokeMethod,
                                    null, oConnections, newConnArgsList);

                    // write refence back to generic connection
                    mdConn.SetWorkbookConnectionObject(ref workbookConnection);

                    // A new connection is always written out as an ODC file; an existing one below
                    // only when its live connection is open.
                    this.SaveConnectionAsODCFile(workbookConnection, oWorkbook, mdConn);
                }
                else
                {
                    oMDConn.SetWorkbookConnectionObject(ref oConnection);

                    if (mdConn.Connection != null && mdConn.Connection.State == ConnectionState.Open)
                    {
                        this.SaveConnectionAsODCFile(oConnection, oWorkbook, mdConn);
                    }
                }
            }
            // save all connections to excel storage
            ExcelStorage.DefineLongNameFromObject(workbook, "Connections", this.m_mdConnectionList);

            // force reload or measure group metadata --> uses conection information
            oWorkbook.GetType().InvokeMember("RefreshAll", BindingFlags.InvokeMethod,
                        null, oWorkbook, null);
        }

        public void SaveConnectionAsODCFile(object oConnection, object oWorkbook, MDConnection mdConn)
        {
            string name = mdConn.Name;
            string path = mdConn.Path;
            // The live connection string is used only when the connection is open; otherwise cs is
            // empty and plays no part in the check below.
            string cs = (mdConn.Connection != null && mdConn.Connection.State == ConnectionState.Open) ?
                                    mdConn.Connection.ConnectionString : "";

            object oConnections = oWorkbook.GetType().InvokeMember("Connections", BindingFlags.GetProperty,
                null, oWorkbook, null);

            object oo = oConnection.GetType().InvokeMember("OLEDBConnection", BindingFlags.GetProperty,
                null, oConnection, null);

            // Every call writes to the same temp.odc file in the user's temp folder, replacing the
            // previous one.
            string path1 = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "temp.odc");
            oo.GetType().InvokeMember("SaveAsODC", BindingFlags.InvokeMethod,
                null, oo, new object[] { path1 });
            // Because && binds tighter than ||, the connection is replaced when Path is set and
            // the file exists, or when cs is non-empty and not a local cube string. Example: a
            // closed connection whose Path file is missing is left as it is.
            if (!(string.IsNullOrEmpty(path) || !File.Exists(path)) || !string.IsNullOrEmpty(cs)
                    && !MDConnection.IsLocalCubeConnetionString(cs))
            {
                // The workbook connection is deleted and re-created from the ODC file; any failure
                // in either step is swallowed, which can leave it deleted and not re-added.
                try
                {
                    oConnection.GetType().InvokeMember("Delete", BindingFlags.InvokeMethod,
                           null, oConnection, null);
                    oConnections.GetType().InvokeMember("AddFromFile", BindingFlags.InvokeMethod,
                        null, oConnections, new object[] { path1 });
                }
                catch { }
            }
        }

        private void UpdateRibbonCommands()
        {
            // Delegates to the overload with false.
            UpdateRibbonCommands(false);
        }
        #endregion

    }
}
