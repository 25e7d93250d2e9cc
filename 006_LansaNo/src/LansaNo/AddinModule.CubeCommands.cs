/*
 * Turns the add-in's ribbon commands into actions on embedded cube projects, cube connections and
 * the pivot table shown in the browser task pane. The build and edit paths run in a fixed order:
 * capture the browser's current settings, disconnect all connections, confirm the cube file is not
 * locked, do the work, then reconnect and restore the captured settings on every exit path.
 * Connections reach the workbook through AddConnectionToConnectionList followed by
 * WriteWorkbookConnectionsToWorkbook. The report commands share m_activePivotTableSettings,
 * m_pivotTableRenderer and the flags m_disableExcelEvents and m_undoStackPush. Most of them end
 * with CmdRefreshReport or UpdateRibbonCommands so that the sheet and the ribbon follow the
 * change.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Reflection;
using System.Security;
using AddinExpress.XL;
using AddinExpress.MSO;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;

using JaldeRix;
using CubeBuilder;
using System.Linq;
using Microsoft.AnalysisServices.AdomdClient;

namespace LansaNo
{
    public partial class AddinModule : ADXAddinModule
    {
        /// <summary>
        /// Builds the selected project in stages: data transformation, project validation, the cube
        /// build itself, and then validation of the built cube over its connection. Any failure
        /// before the build finishes shows the error list and returns after ResetConnectionList and
        /// ResetPivotTableControlSettigs, which undo the earlier DisconnectConnectionList.
        /// </summary>
        private void CmdBuildCubeProject()
        {
            // GetCurrentCubeProject fills this through the ref argument; it stays null when no
            // project is selected and the command then does nothing.
            CubeProject cubeProject = null;
            this.GetCurrentCubeProject(ref cubeProject);
            if (cubeProject == null)
                return;

            // The first task pane item is cast to the cube browser pane, so the command depends on
            // that pane being registered at index 0.
            CubeBrowserTaskPane OlapBrowser = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl olapBrowserControl1 = OlapBrowser.OlapBrowserControl;

            // Settings are captured only when the browser holds an open connection and a non-empty
            // settings string, so a browser that was never connected is not restored later.
            OlapControls.PivotTableControlSettings tempPivotTableSettings = null;
            if (olapBrowserControl1.Connection != null && olapBrowserControl1.Connection.State == ConnectionState.Open && !string.IsNullOrEmpty(olapBrowserControl1.SettingsString))
            {
                tempPivotTableSettings = olapBrowserControl1.Settings;
            }

            // Connections are dropped before the lock test and the build, so that the add-in's own
            // connections are not holding the cube file when FileInUse tries to open it.
            DisconnectConnectionList();
            
            // TestIfCubeFileInUse returns false only when the cube file exists and cannot be
            // opened; a missing file counts as free.
            if (!TestIfCubeFileInUse(cubeProject))
            {
                ShowErrorMessageBox("<span style='font-weight:bold;'>Cube File Locked</span><br/>You cannot build the cube because Excel is locking the cube file.<br/>Close Excel and open the workbook again to get access to the cube file", "Cube File Locked");

                ResetConnectionList();

                ResetPivotTableControlSettigs(tempPivotTableSettings, olapBrowserControl1);
                return;
            }

            string connectionName = "";
            bool newCubefile = false;
            OlapControls.ErrorList errorList = new OlapControls.ErrorList();

            #region Validate Cube
            // The index is read before the build because the connection name below is formed from
            // the unique name at this position.
            int selectedIndex = this.GetSelectedProjectIndex();
            cubeProject.IncreaseBuildCount();
            // A new .cub file is placed in the user's Documents folder under a GUID name when the
            // project has no file yet or when its folder no longer exists, for example after the
            // workbook moved to another machine; newCubefile then makes the connection get
            // registered after the build.
            if (string.IsNullOrEmpty(cubeProject.CubeFile) || !System.IO.Directory.Exists(Path.GetDirectoryName(cubeProject.CubeFile)))
            {
                string cubeFilesFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MeldeTra Dimensions", "Cube Files");
                if (!System.IO.Directory.Exists(cubeFilesFolder))
                {
                    System.IO.Directory.CreateDirectory(cubeFilesFolder);
                }
                cubeProject.CubeFile = Path.Combine(cubeFilesFolder, Guid.NewGuid().ToString() + ".cub");
                newCubefile = true;
            }

            // The project's CurrentPath is set to the folder of the active workbook before any
            // transformation runs.
            cubeProject.CurrentPath = ((Excel._Workbook)this.ExcelApp.ActiveWorkbook).Path;

            //Add-In, Build and return datatable
            DataTable copyDataTable = null;
            try
            {
                // The synchronous transformation leaves its result and any error text in
                // DatasetTransformation's static members, which the next lines read.
                DatasetTransformation.TransformSync(cubeProject, 100, cubeProject.QueryTimeOut);

                if (DatasetTransformation.DataTable != null)
                {
                    // The table is copied so that validation works on its own snapshot rather than
                    // on the DataTable held by DatasetTransformation; copyDataTable stays null
                    // when no table was produced.
                    copyDataTable = DatasetTransformation.DataTable.Copy();
                }

                // A transformation error is reported through ErrorMessage rather than an
                // exception, so both this check and the catch below end the command the same way.
                if (!string.IsNullOrEmpty(DatasetTransformation.ErrorMessage))
                {
                    errorList.AddError(DatasetTransformation.ErrorMessage + "|Cube Builder|-1", "Correct the settings of the data datasource.");
                    this.ShowErrorList(errorList);
                    ResetConnectionList();
                    ResetPivotTableControlSettigs(tempPivotTableSettings, olapBrowserControl1);
                    return;
                }
            }
            catch (System.Exception e)
            {
                errorList.AddError(e.Message + "|Cube Builder|-1", "Correct the settings of the data datasource.");
                this.ShowErrorList(errorList);
                ResetConnectionList();
                ResetPivotTableControlSettigs(tempPivotTableSettings, olapBrowserControl1);
                return;
            }

            // Project validation adds its errors and warnings to the same errorList, using the
            // full path of the active workbook.
            cubeProject.ValidateCubeProject(copyDataTable, ((Excel._Workbook)ExcelApp.ActiveWorkbook).FullName, ref errorList);
            // Warnings alone still show the list but do not stop the build; only ErrorCount below
            // aborts.
            if (errorList.ErrorCount == 0 && errorList.WarningCount == 0)
            {
                HideErrorList();
            }
            else
            {
                ShowErrorList(errorList);
            }

            if (errorList.ErrorCount != 0)
            {
                ResetConnectionList();
                ResetPivotTableControlSettigs(tempPivotTableSettings, olapBrowserControl1);
                return;
            }

            #endregion Validate Cube before Build

            // The wait cursor is set here, once validation has passed and before the long-running
            // build.
            Cursor.Current = Cursors.WaitCursor;

            #region TransformAnBuildCubeAsync

            string connectionString = "";
            string cubeStateName = "";
            DataColumnCollection cubeProjectColumn = null;

            //PivotTableControl Build Cube
            DatasetTransformation.UpdateInterval = 200;
            // A false result aborts the build; the error list is shown only when ErrorMessage
            // holds text, so a failure with an empty message just reconnects and returns silently.
            if (!DatasetTransformation.TransformAnBuildCubeAsync(cubeProject, ref connectionString, ref cubeStateName, ref cubeProjectColumn, cubeProject.QueryTimeOut))
            {
                string errorMessage = DatasetTransformation.ErrorMessage;
                if (errorMessage != "")
                {
                    errorList.AddError(errorMessage + "|Cube|-1", "Correct the cube setting.");
                    ShowErrorList(errorList);
                }

                ResetConnectionList();
                ResetPivotTableControlSettigs(tempPivotTableSettings, olapBrowserControl1);
                return;
            }
            #endregion TransformAnBuildCubeAsync

            // EMBEDDED_CUBE_PROJECT_CONN_NAME is a format string filled with the selected
            // project's unique name, giving the name under which this project's connection is
            // stored.
            connectionName = string.Format(EMBEDDED_CUBE_PROJECT_CONN_NAME, m_embeddedCubeProjectListUniqueNames[selectedIndex]);
            // Only a freshly created cube file needs its connection added and the project saved
            // again, because the project now points at a path that was not stored before.
            if (newCubefile)
            {
                int selectedIndex1 = this.GetSelectedProjectIndex();
                connectionName = string.Format(EMBEDDED_CUBE_PROJECT_CONN_NAME, m_embeddedCubeProjectListUniqueNames[selectedIndex1]);
                // The connection string names the cube file itself as its data source.
                AddConnectionToConnectionList(connectionName, "Provider=MSOLAP.2;Data Source=" + cubeProject.CubeFile);

                WriteWorkbookConnectionsToWorkbook(this.ExcelApp.ActiveWorkbook);

                SaveEmbeddedCubeProject(this.ExcelApp.ActiveWorkbook, cubeProject);
            }
                       
            // Reconnecting must come before the cube validation below, since that step looks the
            // connection up in m_mdConnectionList.
            ResetConnectionList();

            ResetPivotTableControlSettigs(tempPivotTableSettings, olapBrowserControl1);

            #region Validate Cube
            // Failing to find or open the connection is swallowed, and the validation of the built
            // cube is then skipped rather than reported.
            AdomdConnection cubeMDConnection = null;
            try
            {
                cubeMDConnection = OlapControls.PivotTableRenderer.GetConnectionFromName(connectionName, m_mdConnectionList);
            }
            catch
            {
            }

            if (cubeMDConnection != null)
            {
                cubeProject.ValidateCube(cubeMDConnection, cubeStateName, ref errorList);
            }

            // Unlike the check before the build, information entries also keep the error list
            // visible here.
            if (errorList.ErrorCount == 0 && errorList.WarningCount == 0 && errorList.InformationCount == 0)
            {
                HideErrorList();
            }
            else
            {
                ShowErrorList(errorList);
            }
            #endregion

            SetActivePivotTable();

        }

        /// <summary>
        /// Returns true when the cube file can be used: no project, a missing file or a file that
        /// opens all give true, and only an existing file that cannot be opened gives false.
        /// </summary>
        private bool TestIfCubeFileInUse(CubeProject cubeProject)
        {
            if (cubeProject != null)
            {
                // Checking existence first matters because FileInUse opens with OpenOrCreate and
                // would otherwise create an empty file at that path.
                if (!File.Exists(cubeProject.CubeFile))
                {
                    return true;
                }

                if (FileInUse(cubeProject.CubeFile))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Probes the file by opening it with a FileStream and closing it at once; any exception,
        /// whether a sharing violation, missing rights or a bad path, is reported as in use.
        /// </summary>
        private bool FileInUse(string path)
        {
            try
            {
                // FileStream's default share mode for this constructor is read-only sharing, so
                // the open fails while another process holds the file for writing.
                using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate))
                {
                }

                return false;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Opens the cube designer on the selected project with the same capture, disconnect, lock
        /// check and restore sequence as the build command, then saves the project and its
        /// connection if the designer returns a project with a cube file.
        /// </summary>
        private void CmdEditCubeProject()
        {
            CubeProject cubeProject = null;
            this.GetCurrentCubeProject(ref cubeProject);
            int selectedIndex = this.GetSelectedProjectIndex();
            if (cubeProject == null)
                return;

            #region ExitdockableViewerFormOlapBrowser
            CubeBrowserTaskPane OlapBrowser = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl olapBrowserControl1 = OlapBrowser.OlapBrowserControl;

            // The current report settings are saved before the browser's connection is dropped
            // below.
            SaveCurrentPivotTableSettings(olapBrowserControl1);

            OlapControls.PivotTableControlSettings tempPivotTableSettings = null;
            if (olapBrowserControl1.Connection != null && olapBrowserControl1.Connection.State == ConnectionState.Open && !string.IsNullOrEmpty(olapBrowserControl1.SettingsString))
            {
                tempPivotTableSettings = olapBrowserControl1.Settings;
            }

            #endregion

            // Dropping the connections releases the cube file before the designer may rewrite it.
            DisconnectConnectionList();

            if (!TestIfCubeFileInUse(cubeProject))
            {
                ShowErrorMessageBox("<span style='font-weight:bold;'>Cube File Locked</span><br/>You cannot edit the cube because an Excel is locking the cube file.<br/>Close Excel and open the workook again to get access to the cube file", "Cube File Locked");

                ResetConnectionList();

                ResetPivotTableControlSettigs(tempPivotTableSettings, olapBrowserControl1);
                return;
            }

            // The splash screen is shown at most once per session, through m_formCubeBuilderShown,
            // and never in a terminal server session.
            if (!SystemInformation.TerminalServerSession && !m_formCubeBuilderShown)
            {
                SplashScreen.SplashScreen.ShowSplashScreen();
                m_formCubeBuilderShown = true;
            }

            // The designer form is recreated for each call and loaded with the currently selected
            // project.
            SetupCubeDesigner(false);
            m_formCubeBuilder.ShowNewProjectWizardOnStartup = false;
            // The designer runs modally; its result selects the follow-up below, with Ignore
            // leading to the insert-table wizard and OK or Ignore both saving.
            DialogResult dialogResult = m_formCubeBuilder.ShowDialog();
            string newConnectionName = "";
            // A null CubeFile means the designer returned no usable project, so nothing is saved
            // even on OK or Ignore.
            if ((dialogResult == DialogResult.Ignore || dialogResult == DialogResult.OK) && m_formCubeBuilder.CubeProject.CubeFile != null)
            {
                //Save CubeDesigner settings
                cubeProject = m_formCubeBuilder.CubeProject;
                // The designer's project replaces the local reference before it is saved to the
                // workbook.
                SaveEmbeddedCubeProject(this.ExcelApp.ActiveWorkbook, cubeProject);

                // The connection is registered only when the cube file exists on disk; otherwise
                // newConnectionName stays empty and the wizard below receives an empty name.
                if (!string.IsNullOrEmpty(m_formCubeBuilder.CubeProject.CubeFile) && File.Exists(m_formCubeBuilder.CubeProject.CubeFile))
                {
                    newConnectionName = string.Format(EMBEDDED_CUBE_PROJECT_CONN_NAME, m_embeddedCubeProjectListUniqueNames[selectedIndex]);
                    AddConnectionToConnectionList(newConnectionName, "Provider=MSOLAP.2;Data Source=" + m_formCubeBuilder.CubeProject.CubeFile);
                    WriteWorkbookConnectionsToWorkbook(this.ExcelApp.ActiveWorkbook);
                }
            }

            ResetConnectionList();

            ResetPivotTableControlSettigs(tempPivotTableSettings, olapBrowserControl1);

            // Settings are restored before this branch, so the wizard or SetActivePivotTable works
            // with a reconnected browser.
            if (dialogResult == DialogResult.Ignore && m_formCubeBuilder.CubeProject.CubeFile != null)
            {
                InsertPivotTableWizard(newConnectionName);
            }
            else
            {
                SetActivePivotTable();
            }
            UpdateRibbonCommands();
        }

        /// <summary>
        /// Reconnects the browser to the connection named in the captured settings and re-renders
        /// the pivot table with those settings; with null settings, or when the name no longer
        /// resolves, nothing happens and the browser stays as it is.
        /// </summary>
        private void ResetPivotTableControlSettigs(OlapControls.PivotTableControlSettings tempPivotTableSettings, OlapControls.PivotTableControl olapBrowserControl1)
        {
            if (tempPivotTableSettings != null)
            {
                // The connection is looked up by name because DisconnectConnectionList may have
                // replaced or closed the object captured earlier.
                olapBrowserControl1.Connection = OlapControls.PivotTableRenderer.GetConnectionFromName(tempPivotTableSettings.ConnectionName, m_mdConnectionList);

                if (olapBrowserControl1.Connection != null)
                {
                    olapBrowserControl1.CubeName = tempPivotTableSettings.CubeName;
                    olapBrowserControl1.Settings = tempPivotTableSettings;

                    // The renderer, the browser and m_activePivotTableSettings all receive the
                    // same settings object so that the next render and the ribbon state agree.
                    m_activePivotTableSettings = tempPivotTableSettings;
                    this.m_pivotTableRenderer.OlapBrowserControl = olapBrowserControl1;
                    this.m_pivotTableRenderer.Settings = m_activePivotTableSettings;
                    this.m_pivotTableRenderer.QueryExecutor.Connection = olapBrowserControl1.Connection;
                    // Rendering may change the renderer's settings, so they are copied back to the
                    // browser before its UI is refreshed.
                    this.m_pivotTableRenderer.RenderColorCellset();

                    olapBrowserControl1.Settings = this.m_pivotTableRenderer.Settings;
                    olapBrowserControl1.RefreshUI();
                }
            }
        }

        /// <summary>
        /// Lets the user pick an existing connection, possibly renaming connections in the same
        /// dialog, and starts the insert-table wizard for it; a SelectedConnectionIndex of -1 means
        /// nothing was picked and the command does nothing.
        /// </summary>
        private void CmdCreateTableFromExistingConnection()
        {
            SheetConnectionsDialog dlg = new SheetConnectionsDialog();
            dlg.EmbeddedCubeProjectListUniqueNames = this.m_embeddedCubeProjectListUniqueNames;
            dlg.MdConnectionList = this.m_mdConnectionList;
            dlg.PivotTableList = this.m_pivotTableList;
            if (dlg.ShowDialog() == DialogResult.OK && dlg.SelectedConnectionIndex != -1)
            {
                // Cube file paths are fixed and renames applied before the connection is read, so
                // the chosen entry already carries its new name.
                this.FixCubeFilesPathsForEmbeddedCubeProjects();
                RenameConnections(dlg.RenameLists);

                OlapControls.MDConnection connection = this.m_mdConnectionList[dlg.SelectedConnectionIndex];

                // m_disableExcelEvents is set while the connections are written so that the
                // add-in's Excel event handlers can tell these workbook changes apart from user
                // edits.
                this.m_disableExcelEvents = true;
                WriteWorkbookConnectionsToWorkbook(this.ExcelApp.ActiveWorkbook);
                this.m_disableExcelEvents = false;

                InsertPivotTableWizard(connection.Name);
            }
        }

        /// <summary>
        /// Applies renames given as two parallel lists, pairing RenameFrom[i] with RenameTo[i] by
        /// position; for example, renaming A to X and B to Y arrives as RenameFrom {A, B} and
        /// RenameTo {X, Y}.
        /// </summary>
        private void RenameConnections(SheetConnectionsDialog.RenameListsType renameListsType)
        {
            if (renameListsType.RenameFrom.Count > 0)
            {
                // A manual index is kept alongside the foreach so that each source name is matched
                // with the target at the same position.
                int index = 0;
                foreach (string renameName in renameListsType.RenameFrom)
                {
                    string connectionName = renameListsType.RenameTo[index];
                    RenameConnection(renameName, connectionName);
                    index++;
                }

                // Workbook data is saved once after all renames and only when there was at least
                // one.
                this.SaveWorkbookData();
            }
        }



        /// <summary>
        /// Same dialog as CmdCreateTableFromExistingConnection, but any OK writes the connections
        /// back, with no selection needed and no wizard started.
        /// </summary>
        private void CmdEditConnections()
        {
            SheetConnectionsDialog dlg = new SheetConnectionsDialog();
            dlg.EmbeddedCubeProjectListUniqueNames = this.m_embeddedCubeProjectListUniqueNames;
            dlg.MdConnectionList = this.m_mdConnectionList;
            dlg.PivotTableList = this.m_pivotTableList;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.FixCubeFilesPathsForEmbeddedCubeProjects();
                RenameConnections(dlg.RenameLists);
                WriteWorkbookConnectionsToWorkbook(this.ExcelApp.ActiveWorkbook);
            }
        }


        /// <summary>
        /// A new project goes through the database path with the NewCubeProject connection type.
        /// </summary>
        private void CmdNewCubeProject()
        {
            CmdCubeTableFromDatabase(ConnectionTypes.NewCubeProject);
        }

        /// <summary>
        /// Removes the selected embedded project after the user confirms, then refreshes the
        /// project combo and the ribbon.
        /// </summary>
        private void CmdDeleteCubeProject()
        {
            // The guard covers an empty or missing list and a selected index past the end, for
            // example index 3 with only 3 projects.
            if (this.m_embeddedCubeProjectList == null || this.m_embeddedCubeProjectList.Count == 0 || this.GetSelectedProjectIndex() >= m_embeddedCubeProjectList.Count)
            {

                return;
            }

            CubeProject cubeProject = m_embeddedCubeProjectList[this.GetSelectedProjectIndex()];

            // The prompt names the project's CubeName; any answer other than Yes leaves the list
            // unchanged.
            if (MessageBox.Show(string.Format("Do you want to delete the embedded cube project '{0}'", cubeProject.CubeName), "MeldeTra Dimensions", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // The index is read again after the modal prompt and used for the removal.
                int selectedIndex = this.GetSelectedProjectIndex();
                m_embeddedCubeProjectList.RemoveAt(selectedIndex);
                // SaveEmbeddedCubeProject is called with null here, as the create path does after
                // it adds a project.
                SaveEmbeddedCubeProject(this.ExcelApp.ActiveWorkbook, null);
                this.FillCubeProjectsCombo();
                UpdateRibbonCommands();
            }
        }

        /// <summary>
        /// Runs the designer in new-project mode for the given connection type, adds the returned
        /// project, and registers its connection when the cube file exists; Ignore then opens the
        /// insert-table wizard.
        /// </summary>
        private void CmdCubeTableFromDatabase(ConnectionTypes connectionType)
        {
            CubeBrowserTaskPane OlapBrowser = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl olapBrowserControl1 = OlapBrowser.OlapBrowserControl;

            // Unlike the edit path, connections are not dropped here and captured settings are not
            // restored afterwards.
            SaveCurrentPivotTableSettings(olapBrowserControl1);

            if (!SystemInformation.TerminalServerSession && !m_formCubeBuilderShown)
            {
                SplashScreen.SplashScreen.ShowSplashScreen();
                m_formCubeBuilderShown = true;
            }

            // SetupCubeDesigner(true) skips loading the current project, so the designer starts
            // empty with its new-project wizard.
            SetupCubeDesigner(true);
            m_formCubeBuilder.ShowNewProjectWizardOnStartup = true;
            m_formCubeBuilder.NewProjectWizardConnectionType = connectionType;
            DialogResult dialogResult = m_formCubeBuilder.ShowDialog();
            string newConnectionName = "";
            // A project is added only when the dialog returns OK or Ignore with a non-null
            // CubeFile.
            if ((dialogResult == DialogResult.Ignore || dialogResult == DialogResult.OK) && m_formCubeBuilder.CubeProject.CubeFile != null)
            {
                //Save CubeDesigner settings
                AddCubeProject(m_formCubeBuilder.CubeProject);
                SaveEmbeddedCubeProject(this.ExcelApp.ActiveWorkbook, null);

                if (!string.IsNullOrEmpty(m_formCubeBuilder.CubeProject.CubeFile) && File.Exists(m_formCubeBuilder.CubeProject.CubeFile))
                {
                    // The connection name uses the last entry of
                    // m_embeddedCubeProjectListUniqueNames, the one for the project just added by
                    // AddCubeProject.
                    int selectedIndex = this.m_embeddedCubeProjectListUniqueNames.Count - 1;
                    newConnectionName = string.Format(EMBEDDED_CUBE_PROJECT_CONN_NAME, m_embeddedCubeProjectListUniqueNames[selectedIndex]);
                    AddConnectionToConnectionList(newConnectionName, "Provider=MSOLAP.2;Data Source=" + m_formCubeBuilder.CubeProject.CubeFile);
                    WriteWorkbookConnectionsToWorkbook(this.ExcelApp.ActiveWorkbook);
                }
            }

            // As in the edit path, newConnectionName is still empty when the cube file does not
            // exist on disk.
            if (dialogResult == DialogResult.Ignore && m_formCubeBuilder.CubeProject.CubeFile != null)
            {
                InsertPivotTableWizard(newConnectionName);
            }
            else
            {
                SetActivePivotTable();
            }
            UpdateRibbonCommands();
        }

        /// <summary>
        /// Creates and configures a fresh CubeBuilderForm in m_formCubeBuilder for the embedded
        /// workbook; createNewProject false loads the currently selected project into it.
        /// </summary>
        private void SetupCubeDesigner(bool createNewProject)
        {
            m_formCubeBuilder = new CubeBuilderForm();
            m_formCubeBuilder.IsEmbeddedCubeProject = true;
            // The designer receives the full path of the active workbook as the file that embeds
            // the project.
            m_formCubeBuilder.EmbeddedWorkbookFile = ((Excel._Workbook)this.ExcelApp.ActiveWorkbook).FullName;

            m_formCubeBuilder.ExitMenuText = "&Return to Excel";
            m_formCubeBuilder.ExitMenu2Visible = true;
            m_formCubeBuilder.ExitMenu2Text = "&Return to Excel and Insert VisualTable";
            m_formCubeBuilder.ExitMenu3Visible = true;
            m_formCubeBuilder.ExitMenu3Text = "&Dont Save and Return to Excel";
            m_formCubeBuilder.WindowState = FormWindowState.Normal;

            // For an existing project the designer is told which project to open on
            // initialisation.
            if (!createNewProject)
            {
                CubeProject cubeProject = null;
                this.GetCurrentCubeProject(ref cubeProject);
                m_formCubeBuilder.SetOpenCubeProjectOnInitfile(cubeProject);
            }

            // CurrentPath is the active workbook's folder, the same value the build command puts
            // on the project.
            m_formCubeBuilder.CurrentPath = ((Excel._Workbook)this.ExcelApp.ActiveWorkbook).Path;
        }

        /// <summary>
        /// Prompts for an Analysis Services server connection, adds it to m_mdConnectionList,
        /// writes the connections to the workbook and starts the insert-table wizard for it; any
        /// exception in these steps is shown in a message box.
        /// </summary>
        private void CmdConnectToCubeServer()
        {
            CubeBrowserTaskPane OlapBrowser = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl olapBrowserControl1 = OlapBrowser.OlapBrowserControl;

            OlapControls.ConnectDialog olapConnectDialog = new OlapControls.ConnectDialog();
            olapConnectDialog.ServerType = OlapControls.ConnectDialog.eServerType.Analysis;
            // The dialog's language is Excel's UI language ID passed as a decimal string.
            olapConnectDialog.LanguageID = this.ExcelApp.LanguageSettings.get_LanguageID(Office.MsoAppLanguageID.msoLanguageIDUI).ToString();
            if (olapConnectDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Adding, writing and starting the wizard share one try block, so a failure
                    // after the add leaves the connection in the list but skips the later steps.
                    OlapControls.MDConnection.AddNewConnectionToConnectionList(olapConnectDialog.MdConnection, m_mdConnectionList);
                    WriteWorkbookConnectionsToWorkbook(this.ExcelApp.ActiveWorkbook);
                    InsertPivotTableWizard(olapConnectDialog.MdConnection.Name);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "MeldeTra Dimensions", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

            UpdateRibbonCommands();
        }

        /// <summary>
        /// Same flow as CmdConnectToCubeServer, but the dialog is set to a local cube file instead
        /// of a server.
        /// </summary>
        private void CmdConnectToCubeFile()
        {
            CubeBrowserTaskPane OlapBrowser = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl olapBrowserControl1 = OlapBrowser.OlapBrowserControl;

            OlapControls.ConnectDialog olapConnectDialog = new OlapControls.ConnectDialog();
            olapConnectDialog.ServerType = OlapControls.ConnectDialog.eServerType.Local;
            olapConnectDialog.LanguageID = this.ExcelApp.LanguageSettings.get_LanguageID(Office.MsoAppLanguageID.msoLanguageIDUI).ToString();
            if (olapConnectDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    OlapControls.MDConnection.AddNewConnectionToConnectionList(olapConnectDialog.MdConnection, m_mdConnectionList);
                    WriteWorkbookConnectionsToWorkbook(this.ExcelApp.ActiveWorkbook);
                    InsertPivotTableWizard(olapConnectDialog.MdConnection.Name);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "MeldeTra Dimensions", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

            UpdateRibbonCommands();
        }

        /// <summary>
        /// Replays one redo step and refreshes the report, with m_undoStackPush cleared for the
        /// duration of the replay and the refresh.
        /// </summary>
        private void CmdRedo()
        {
            CubeBrowserTaskPane OlapBrowser = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl olapBrowserControl1 = OlapBrowser.OlapBrowserControl;

            // The flag is set back to true afterwards whatever its earlier value was, including
            // when redo is not enabled.
            m_undoStackPush = false;
            if (olapBrowserControl1.RedoEnabled)
            {
                olapBrowserControl1.MakeRedo();
                CmdRefreshReport();
            }
            m_undoStackPush = true;
            UpdateRibbonCommands();
        }

        /// <summary>
        /// Mirror of CmdRedo for undo: the same m_undoStackPush handling around MakeUndo and the
        /// refresh.
        /// </summary>
        private void CmdUndo()
        {
            CubeBrowserTaskPane OlapBrowser = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl olapBrowserControl1 = OlapBrowser.OlapBrowserControl;

            m_undoStackPush = false;
            if (olapBrowserControl1.UndoEnabled)
            {
                olapBrowserControl1.MakeUndo();
                CmdRefreshReport();
            }
            m_undoStackPush = true;
            UpdateRibbonCommands();
        }

        /// <summary>
        /// Like CmdRollUp and CmdDrilldown, returns early unless the settings and connection are
        /// valid, and recalculates metrics before acting on the renderer.
        /// </summary>
        private void CmdResetDrillDownList()
        {
            if (!PivotTableSettigsAnConnectionAreValid())
                return;

            // Metrics are recalculated when the cellset is empty or the position has changed,
            // before the renderer acts on them.
            RecalculateMetricsIfCellsetIsEmptyOrPositionhasChanged();

            m_pivotTableRenderer.ResetDrillDownList();
            CmdRefreshReport();
        }

        /// <summary>
        /// Rolls the current drill-down back up and refreshes the report.
        /// </summary>
        private void CmdRollUp()
        {
            if (!PivotTableSettigsAnConnectionAreValid())
                return;

            RecalculateMetricsIfCellsetIsEmptyOrPositionhasChanged();

            m_pivotTableRenderer.RollUp();
            CmdRefreshReport();
        }

        /// <summary>
        /// Drills down at the current position; the report is refreshed only when DoubleClick
        /// reports that it did something.
        /// </summary>
        private void CmdDrilldown()
        {
            if (!PivotTableSettigsAnConnectionAreValid())
                return;

            RecalculateMetricsIfCellsetIsEmptyOrPositionhasChanged();

            if (m_pivotTableRenderer.DoubleClick())
            {
                CmdRefreshReport();
            }
        }

        /// <summary>
        /// Swaps the browser's row and column axes and updates the ribbon; the report itself is not
        /// refreshed here.
        /// </summary>
        private void CmdSwapAxis()
        {
                CubeBrowserTaskPane OlapBrowser = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
                OlapControls.PivotTableControl olapBrowserControl1 = OlapBrowser.OlapBrowserControl;

            olapBrowserControl1.SwapAxis();
            UpdateRibbonCommands();
        }

        /// <summary>
        /// Refreshes every report in m_pivotTableList, not just the active one.
        /// </summary>
        public void CmdRefreshAllReports()
        {
            RefreshReportList(m_pivotTableList);
        }

        /// <summary>
        /// Refreshes the active report with Excel events marked as disabled, then re-selects the
        /// active pivot table.
        /// </summary>
        public void CmdRefreshReport()
        {
            // The language helper only scopes the refresh; it is disposed once SetActivePivotTable
            // has run.
            using (ExcelUILanguageHelper langHelper = new ExcelUILanguageHelper())
            {
                m_disableExcelEvents = true;
                RefreshReport(false);
                m_disableExcelEvents = false;
                // SetActivePivotTable runs after m_disableExcelEvents is cleared again.
                SetActivePivotTable();
            }
        }
        
        /// <summary>
        /// The renderer remembers the current cell address before the chart type dialog opens.
        /// </summary>
        private void CmdChartType()
        {
            CubeBrowserTaskPane OlapBrowser = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl olapBrowserControl1 = OlapBrowser.OlapBrowserControl;

            this.m_pivotTableRenderer.RemeberCellAddress();
            olapBrowserControl1.ChartTypeDialog();
        }

        /// <summary>
        /// Opens the value scale legend's color dialog and refreshes the report only when that
        /// dialog returns true.
        /// </summary>
        private void CmdFormatValueLegend()
        {
            CubeBrowserTaskPane OlapBrowser = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl olapBrowserControl1 = OlapBrowser.OlapBrowserControl;

            if (olapBrowserControl1.valueScaleLegendControl1.ShowEditColorsDialog())
            {
                CmdRefreshReport();
            }
        }

        /// <summary>
        /// Same as CmdChartType, but opens the automatic chart type dialog.
        /// </summary>
        private void CmdAutomaticChartType()
        {
            CubeBrowserTaskPane OlapBrowser = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl olapBrowserControl1 = OlapBrowser.OlapBrowserControl;

            this.m_pivotTableRenderer.RemeberCellAddress();
            olapBrowserControl1.AutomaticChartTypeDialog();        
        }

        /// <summary>
        /// Toggles ShowReportPane in the workbook settings, mirrors the new state on the ribbon
        /// button, re-applies the active pivot table and saves the settings to the active workbook.
        /// </summary>
        private void CmdShowAndHideReportPane()
        {
            CubeBrowserTaskPane OlapBrowser = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl olapBrowserControl1 = OlapBrowser.OlapBrowserControl;

            if (!m_workbookSettings.ShowReportPane)
            {
                m_workbookSettings.ShowReportPane = true;
                this.adxRibbonButtonReportPane.Pressed = true;
            }
            else
            {
                m_workbookSettings.ShowReportPane = false;
                this.adxRibbonButtonReportPane.Pressed = false;
            }

            SetActivePivotTable();

            SaveWorkbookSettings(this.ExcelApp.ActiveWorkbook);
        }

        /// <summary>
        /// One-way form of the toggle above: always shows the pane and saves the settings.
        /// </summary>
        private void CmdShowReportPane()
        {
            CubeBrowserTaskPane OlapBrowser = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl olapBrowserControl1 = OlapBrowser.OlapBrowserControl;

            m_workbookSettings.ShowReportPane = true;
            this.adxRibbonButtonReportPane.Pressed = true;

            SetActivePivotTable();

            SaveWorkbookSettings(this.ExcelApp.ActiveWorkbook);
        }

        /// <summary>
        /// Sets ShowDataLabels from isSetButton, keeps the show and hide ribbon buttons mutually
        /// exclusive, and refreshes the report so the change appears.
        /// </summary>
        private void CmdShowDataLabels(bool isSetButton)
        {
            CubeBrowserTaskPane OlapBrowser = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl olapBrowserControl1 = OlapBrowser.OlapBrowserControl;

            if (isSetButton)
            {
                olapBrowserControl1.Settings.ShowDataLabels = true;
                this.adxRibbonButtonShowDataLabels.Pressed = true;
                this.adxRibbonButtonHideDataLabels.Pressed = false;
            }
            else
            {
                olapBrowserControl1.Settings.ShowDataLabels = false;
                this.adxRibbonButtonShowDataLabels.Pressed = false;
                this.adxRibbonButtonHideDataLabels.Pressed = true;
            }

            CmdRefreshReport();
        }

        /// <summary>
        /// Same pattern as CmdShowDataLabels, applied to VisualTotals and its on and off buttons.
        /// </summary>
        private void CmdVisualTotals(bool isSetButton)
        {
            CubeBrowserTaskPane OlapBrowser = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl olapBrowserControl1 = OlapBrowser.OlapBrowserControl;

            if (isSetButton)
            {
                olapBrowserControl1.Settings.VisualTotals = true;
                this.adxRibbonButtonVisualTotalsOn.Pressed = true;
                this.adxRibbonButtonVisualTotalsOff.Pressed = false;
            }
            else
            {
                olapBrowserControl1.Settings.VisualTotals = false;
                this.adxRibbonButtonVisualTotalsOn.Pressed = false;
                this.adxRibbonButtonVisualTotalsOff.Pressed = true;
            }

            CmdRefreshReport();
        }

        /// <summary>
        /// isSetButton true puts category-axis tick labels at OutsideEnd, false removes them with
        /// None; the paired buttons are kept opposite and the report is refreshed.
        /// </summary>
        private void CmdCategoryAxsisShowTicklabels(bool isSetButton)
        {
            CubeBrowserTaskPane OlapBrowser = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl olapBrowserControl1 = OlapBrowser.OlapBrowserControl;

            if (isSetButton)
            {
                olapBrowserControl1.Settings.CategoryAxisSettings.TickLabelPosition = OlapControls.AxisSettings.eTickLabelPosition.OutsideEnd;
                this.adxRibbonButtonShowCategoryAxisTicklabels.Pressed = true;
                this.adxRibbonButtonCategoryAxisHideTicklabels.Pressed = false;
            }
            else
            {
                olapBrowserControl1.Settings.CategoryAxisSettings.TickLabelPosition = OlapControls.AxisSettings.eTickLabelPosition.None;
                this.adxRibbonButtonShowCategoryAxisTicklabels.Pressed = false;
                this.adxRibbonButtonCategoryAxisHideTicklabels.Pressed = true;
            }

            CmdRefreshReport();
        }

        /// <summary>
        /// Deletes the active pivot table from the sheet: its cells' contents and formats, the
        /// shapes whose top-left cell lies inside it and the workbook name that marks it, then
        /// hides the report pane and revalidates the table list.
        /// </summary>
        private void CmdDeletePivotTable()
        {
            CubeBrowserTaskPane OlapBrowser = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl olapBrowserControl1 = OlapBrowser.OlapBrowserControl;

            // Deletion proceeds only when the selection covers exactly the active table, as
            // ActivePivotTableIsSelected checks.
            if(!ActivePivotTableIsSelected())
                return;

            Excel.Workbook workBook = this.ExcelApp.ActiveWorkbook;
            if (workBook == null)
            {
                return;
            }

            Excel.Worksheet worksheetTarget = (Excel.Worksheet)this.ExcelApp.ActiveSheet;
            if (worksheetTarget == null)
            {
                return;
            }

            // The stored top-left row and column are offset by one for Excel's 1-based Cells: with
            // TopLeftCellRow 4, TopLeftCellColumn 2, RowsCount 10 and ColumnsCount 3, the range
            // runs from row 5, column 3 to row 14, column 5.
            Excel.Range targetRange = worksheetTarget.get_Range(worksheetTarget.Cells[this.m_activePivotTableSettings.TopLeftCellRow + 1, this.m_activePivotTableSettings.TopLeftCellColumn + 1], worksheetTarget.Cells[this.m_activePivotTableSettings.TopLeftCellRow + this.m_activePivotTableSettings.RowsCount, this.m_activePivotTableSettings.TopLeftCellColumn + this.m_activePivotTableSettings.ColumnsCount]);
            // Errors while clearing are ignored so that the shape and name cleanup below still
            // run.
            try
            {
                targetRange.ClearContents();
                targetRange.ClearFormats();
            }
            catch
            {
            }

            // Shape names are collected first and deleted afterwards so that the Shapes collection
            // is not changed while it is being enumerated.
            List<string> chartList = new List<string>();
            foreach (Excel.Shape shape in worksheetTarget.Shapes)
            {
                Excel.Range topLeftRange = shape.TopLeftCell;
                // The inclusive bounds test uses the range's first row and column plus its count
                // minus one; in the example above a chart anchored at row 14, column 5 is deleted,
                // one at row 15 is kept.
                if (topLeftRange.Column >= targetRange.Column && topLeftRange.Column <= targetRange.Column + targetRange.Columns.Count - 1 && topLeftRange.Row >= targetRange.Row && topLeftRange.Row <= targetRange.Row + targetRange.Rows.Count - 1)
                {
                    chartList.Add(shape.Name);
                }
            }

            foreach (string chartName in chartList)
            {
                worksheetTarget.Shapes.Item(chartName).Delete();
            }

            try
            {
                // The name is looked up in the workbook by TopLeftCellName; the browser's settings
                // are cleared only if that lookup and the deletion succeed.
                Excel.Name name = workBook.Names.Item(this.m_activePivotTableSettings.TopLeftCellName, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                name.Delete();
                olapBrowserControl1.Settings = null;
            }
            catch
            {
            }
            // The pane is hidden and the list revalidated even when clearing or deleting the name
            // failed.
            this.HideReportPane();
            this.ValidateAndUpdatePivotTablesList2();
        }

        /// <summary>
        /// Resolves a table's stored TopLeftCellName to its anchor range through Excel's Evaluate;
        /// returns null when evaluation throws.
        /// </summary>
        private Excel.Range GetPivotTableRange(OlapControls.PivotTableControlSettings settings)
        {
            Excel.Range range = null;
            try
            {
                // The cast assumes Evaluate yields a range; a non-range result throws and is
                // caught, leaving null.
                range = (Excel.Range)this.ExcelApp.Evaluate(settings.TopLeftCellName);
            }
            catch
            {
            }

            return range;
        }

        /// <summary>
        /// Selects the full extent of the active table, from its anchor cell across RowsCount rows
        /// and ColumnsCount columns.
        /// </summary>
        private void CmdSelectPivotTable()
        {
            if (this.m_activePivotTableSettings == null)
            {
                return;
            }

            Excel.Workbook workBook = this.ExcelApp.ActiveWorkbook;
            if (workBook == null)
            {
                return;
            }

            Excel.Worksheet worksheetTarget = (Excel.Worksheet)this.ExcelApp.ActiveSheet;
            if (worksheetTarget == null)
            {
                return;
            }

            // Unlike the delete command, the anchor comes from evaluating the stored name, so Row
            // and Column are already 1-based and the far corner is anchor plus count minus one.
            Excel.Range range = this.GetPivotTableRange(this.m_activePivotTableSettings);
            if (range != null)
            {
                // With an anchor at row 5, column 3 and a table of 10 rows by 3 columns, the
                // selection runs to row 14, column 5.
                Excel.Range targetRange = worksheetTarget.get_Range(worksheetTarget.Cells[range.Row, range.Column], worksheetTarget.Cells[range.Row + this.m_activePivotTableSettings.RowsCount - 1, range.Column + this.m_activePivotTableSettings.ColumnsCount - 1]);
                targetRange.Select();
            }
        }

        /// <summary>
        /// True only when the current selection is a range on the active table's worksheet, in the
        /// renderer's workbook, and exactly covers the table from its anchor cell with its stored
        /// row and column counts.
        /// </summary>
        private bool ActivePivotTableIsSelected()
        {
            if (this.m_activePivotTableSettings == null)
            {
                return false;
            }

            Excel.Range selectedRange = this.ExcelApp.Selection as Excel.Range;
            // A non-range selection such as a chart or shape gives null from the as-cast and
            // counts as not selected.
            if (selectedRange == null || selectedRange.Worksheet.Name != this.m_activePivotTableSettings.WorksheetName)
            {
                return false;
            }

            Excel.Workbook workBook = this.ExcelApp.ActiveWorkbook;
            try
            {
                // The workbook comparison is skipped when the renderer has no workbook; exceptions
                // from this check are ignored and the remaining checks decide.
                if (workBook == null || (this.m_pivotTableRenderer != null && this.m_pivotTableRenderer.Workbook != null && workBook.Name != this.m_pivotTableRenderer.Workbook.Name))
                {
                    return false;
                }
            }
            catch
            {
            }

            Excel.Worksheet worksheetTarget = (Excel.Worksheet)this.ExcelApp.ActiveSheet;
            if (worksheetTarget == null)
            {
                return false;
            }

            Excel.Range range = this.GetPivotTableRange(this.m_activePivotTableSettings);
            if (range == null)
            {
                return false;
            }

            // Both the anchor cell and the size must match; selecting only part of the table, or a
            // larger block, returns false.
            return (selectedRange.Row == range.Row && selectedRange.Column == range.Column && selectedRange.Rows.Count == this.m_activePivotTableSettings.RowsCount && selectedRange.Columns.Count == this.m_activePivotTableSettings.ColumnsCount);
        }
    }
}
