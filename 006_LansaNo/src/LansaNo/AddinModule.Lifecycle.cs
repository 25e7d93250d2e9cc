/*
 * Implements the add-in's ribbon commands, its lifecycle handlers, and the mouse and message hooks
 * that let a rendered pivot table grid respond to clicks. AddinInitialize checks license and Excel
 * version, then builds the two renderers and the mouse hook. AddinStartupComplete hides task
 * panes, subscribes to their events and switches off Excel options, and AddinFinalize removes
 * hooks and saves user settings. Commands that change connections share one sequence: capture
 * settings, disconnect, change, save with events disabled, then reset camera references,
 * connections and the active table.
 */
using System;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using System.Windows.Forms;
using AddinExpress.XL;
using AddinExpress.MSO;
using OlapControls;
using LansaNo.Properties;
using CubeBuilder;
using JaldeRix;
using System.IO;
using System.Data;
using MeldeTra.Tools;
using System.Drawing;
using MeldeTra.Tools.WindowsHooks;
using MeldeTra;
using MeldeTra.Tools.ExcelHooks;
using System.Diagnostics;

namespace LansaNo
{
    public partial class AddinModule : AddinExpress.MSO.ADXAddinModule
    {
        #region tasks panes and context menu for pivot tables grids
        /// <summary>
        /// The active settings are serialized to a string and parsed back, and the parsed result is
        /// what m_clipboardPivotTableSettings keeps for the paste commands. The mouse hook is
        /// removed before Excel's Range.Copy puts the selected cells on the clipboard.
        /// </summary>
        void CmdCopyPivotTable()
        {
            if (!ActivePivotTableIsSelected()) return;
            string settingsString = OlapControls.PivotTableControlSettings.GetSettigsAsString(m_activePivotTableSettings);
            m_clipboardPivotTableSettings = OlapControls.PivotTableControlSettings.GetSettigsFromString(settingsString);
            Excel.Range range = ExcelApp.Selection as Excel.Range;
            if (range != null)
            {
                UninstallMouseHook();
                range.Copy(System.Reflection.Missing.Value);
            }
        }

        /// <summary>
        /// Pastes through the wizard using the stored clipboard settings, then clears them; the
        /// ribbon update follows so command states reflect the emptied clipboard settings.
        /// </summary>
        void CmdPastePivotTable()
        {
            InsertPivotTableWizardFromClipBoard();
            m_clipboardPivotTableSettings = null;
            UpdateRibbonCommands();
        }

        /// <summary>
        /// A linked picture is pasted only while settings from CmdCopyPivotTable are held and Excel
        /// is still in copy mode. If Excel has left copy mode, for example after Esc, an error box
        /// is shown instead.
        /// </summary>
        void CmdPastePivotTableAsLinkedPicture()
        {
            if (m_clipboardPivotTableSettings == null ||
                ExcelApp.CutCopyMode != Excel.XlCutCopyMode.xlCopy)
            {
                ShowErrorMessageBox("<span style='font-weight:bold;'>No VisualTable Picture in Clipboard</span><br/>"+
                                    "To paste the VisualTable as Linked Picture the VisualTable needs to be in the clipboard. " +
                                    "Select and copy the VisualTable again.", "No VisualTable Picture in Clipboard");
                return;
            }
            
            Excel.Worksheet worksheet = (Excel.Worksheet)ExcelApp.ActiveSheet;
            Excel.Pictures pictures = (Excel.Pictures)worksheet.Pictures(System.Reflection.Missing.Value);
            // Paste with Link set to true makes Excel paste a picture linked to the copied cells.
            Excel.Picture picture = (Excel.Picture)pictures.Paste(true);
            picture.Select(System.Reflection.Missing.Value);
            ExcelApp.CutCopyMode = Excel.XlCutCopyMode.xlCut;
            m_clipboardPivotTableSettings = null;
            UpdateRibbonCommands();
        }

        /// <summary>
        /// Item 0 of the task pane manager is cast to CubeBrowserTaskPane here and in the commands
        /// below; clearing the control's report and then refreshing redraws the table on the sheet
        /// from the cleared state.
        /// </summary>
        void CmdClearTable()
        {
            CubeBrowserTaskPane browserTaskPane = (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            PivotTableControl olapBrowserControl = browserTaskPane.OlapBrowserControl;
            
            olapBrowserControl.ClearReport(); 
            CmdRefreshReport();
        }

        /// <summary>
        /// Lets the user pick another connection for the active table. Nothing happens without an
        /// active table, on Cancel, or when the dialog reports index -1. The dialog opens on the
        /// connection the active table currently uses.
        /// </summary>
        void CmdChangeDataSource()
        {
            CubeBrowserTaskPane browserTaskPane = (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            PivotTableControl olapBrowserControl = browserTaskPane.OlapBrowserControl;

            if (m_activePivotTableSettings == null) return;

            SheetConnectionsDialog dialog = new SheetConnectionsDialog();
            dialog.EmbeddedCubeProjectListUniqueNames = m_embeddedCubeProjectListUniqueNames;
            dialog.MdConnectionList = m_mdConnectionList;
            dialog.PivotTableList = m_pivotTableList;
            dialog.InitialConnectionIndex =
                PivotTableRenderer.GetConnectionIndexFromName(
                    m_activePivotTableSettings.ConnectionName, m_mdConnectionList);

            if (dialog.ShowDialog() == DialogResult.OK && dialog.SelectedConnectionIndex != -1)
            {
                FixCubeFilesPathsForEmbeddedCubeProjects();
                RenameConnections(dialog.RenameLists);

                PivotTableControlSettings newSettings = null;
                // The control's settings are kept only if its connection is open and it has a
                // settings string; otherwise null is passed on to ResetPivotTableControlSettigs.
                if (olapBrowserControl.Connection != null &&
                    olapBrowserControl.Connection.State == ConnectionState.Open &&
                    !string.IsNullOrEmpty(olapBrowserControl.SettingsString))
                {
                    // sometimes the dataset is modified (sort order???), 
                    // what should trigger a re-render pass to update the   
                    // table and chart
                    newSettings = olapBrowserControl.Settings;
                }

                // Connections are disconnected before the name changes and are reset only after
                // the workbook data has been saved.
                DisconnectConnectionList();

                m_pivotTableRenderer.OlapBrowserControl.Settings.ConnectionName = dialog.SelectedConnectionName;

                // Failures while removing camera references are shown to the user but do not stop
                // the change.
                ErrorList errorList = new ErrorList();
                bool ok = RemoveCameraReferences(errorList);
                if (!ok) {
                    ShowErrorList(errorList);
                }

                // Any sheet events raised while SaveWorkbookData runs are ignored by the event
                // handlers because the flag is set.
                m_disableExcelEvents = true;
                SaveWorkbookData();
                m_disableExcelEvents = false;

                ResetCameraReferences();
                ResetConnectionList();

                ResetPivotTableControlSettigs(newSettings, olapBrowserControl);
                SetActivePivotTable();
            }
            // The dialog is disposed whatever its result.
            dialog.Dispose();
        }

        /// <summary>
        /// Edits the connection used by the active table. The old name is read before the dialog
        /// opens so a rename can be detected. A rename is applied to the stored connections and to
        /// the control settings, then saved at once, before the general reconnect sequence below.
        /// </summary>
        void CmdConnectionProperties()
        {
            CubeBrowserTaskPane browserTaskPane = (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            PivotTableControl olapBrowserControl = browserTaskPane.OlapBrowserControl;

            if (m_activePivotTableSettings == null) return;

            ConnectDialog dialog = new ConnectDialog();
            dialog.MdConnection = PivotTableRenderer.GetMdConnectionFromName(m_activePivotTableSettings.ConnectionName, m_mdConnectionList);
            string oldName = dialog.MdConnection.Name;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // this is a hack. Renaming  the connection in the "offline" cube project does not work
                // if the project is 'online'
                if (oldName != dialog.MdConnection.Name)
                {
                    RenameConnection(oldName, dialog.MdConnection.Name);
                    olapBrowserControl.Settings.ConnectionName = dialog.MdConnection.Name;

                    SaveWorkbookData();
                }


                PivotTableControlSettings settings = null;
                if (olapBrowserControl.Connection != null &&
                    olapBrowserControl.Connection.State == ConnectionState.Open && 
                    !string.IsNullOrEmpty( olapBrowserControl.SettingsString))
                {
                    settings = olapBrowserControl.Settings;
                }

                DisconnectConnectionList();
                // The edited connection replaces the entry in m_mdConnectionList that matches the
                // active table's connection name.
                PivotTableRenderer.SetMdConnectionbyName(m_activePivotTableSettings.ConnectionName, m_mdConnectionList,
                        dialog.MdConnection);

                ErrorList errorList = new ErrorList();
                bool ok = RemoveCameraReferences(errorList);
                if (!ok)
                {
                    ShowErrorList(errorList);
                }

                m_disableExcelEvents = true;
                SaveWorkbookData();
                m_disableExcelEvents = false;

                ResetCameraReferences();
                ResetConnectionList();

                ResetPivotTableControlSettigs(settings, olapBrowserControl);
                SetActivePivotTable();
            }
            dialog.Dispose();
        }

        /// <summary>
        /// The toggle commands copy the pressed state of their ribbon button into the browser
        /// control's settings and then refresh, so the sheet is redrawn with the new option.
        /// </summary>
        void CmdShowDrillDownIndicators()
        {
            CubeBrowserTaskPane browserTaskPane = (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            PivotTableControl olapBrowserControl = browserTaskPane.OlapBrowserControl;

            olapBrowserControl.Settings.ShowDrillDownIndicators = adxRibbonButtonShowDrillDownIndicators.Pressed;
            CmdRefreshReport();
        }

        void CmdFreezePanes()
        {
            CubeBrowserTaskPane browserTaskPane = (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            PivotTableControl olapBrowserControl = browserTaskPane.OlapBrowserControl;

            olapBrowserControl.Settings.FreezePanes = adxRibbonButtonFreezePanes.Pressed;
            CmdRefreshReport();
        }

        void CmdShowHorizontalGridlines()
        {
            CubeBrowserTaskPane browserTaskPane = (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            PivotTableControl olapBrowserControl = browserTaskPane.OlapBrowserControl;

            olapBrowserControl.Settings.ShowHorizontalGridlines = adxRibbonButtonShowHorizontalGridlines.Pressed;
            CmdRefreshReport();
        }

        void CmdShowVerticalGridlines()
        {
            CubeBrowserTaskPane browserTaskPane = (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            PivotTableControl olapBrowserControl = browserTaskPane.OlapBrowserControl;

            olapBrowserControl.Settings.ShowVerticalGridlines = adxRibbonButtonShowVerticalGridlines.Pressed;
            CmdRefreshReport();
        }
        #endregion

        void CmdAbout()
        {
            AboutForm frm = new AboutForm();
            frm.ShowDialog();
            frm.Dispose();
        }

        void CmdHelp()
        {
            // The help file is looked up in a Help folder next to the add-in assembly. CodeBase is
            // a URI, so it is converted to a local path first.
            string fileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath), "Help\\MeldeTra Dimensions.chm");
            Help.ShowHelp(null, fileName, "");
        }

        /// <summary>
        /// Starting the timer moves the grid resize to its tick handler instead of doing it inside
        /// the hook callback.
        /// </summary>
        void MouseHook_MouseUp(object sender, MouseEventArgs e)
        {
            // Excel needs some time to resize the grid, we have to 'wait' with an invisible timer
            timerResizeGrid.Start();
        }



        /// <summary>
        /// Runs on each mouse down reported by the mouse hook. It acts only when Excel's main
        /// window is in the foreground, Ctrl is not held, and the click lands inside the active
        /// table's range while that table is not already selected. A left click selects the hit
        /// cell unless the context menu is showing. A right click shows the add-in's own context
        /// menu. Any exception is swallowed, so a failing click does nothing.
        /// </summary>
        void MouseHook_MouseDown(object sender, MouseEventArgs e)
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper() )
            try
            {
                // sometimes Excel keeps the Esc key in the keyboard buffer (for example when clicking with the right mouse button)
                // consuming the key this way seems to work.
                if (m_clearKeyboardBufferPending)
                {
                    // Busy-waits until GetAsyncKeyState no longer reports Escape. This runs at
                    // most once per shown context menu, because the flag is set only when the menu
                    // is shown and is reset right after.
                    do
                    {
                        
                    } while ( GetAsyncKeyState( System.Windows.Forms.Keys.Escape ) );
                    m_clearKeyboardBufferPending = false;
                }


                // Check if Excel is the active window, when it is not, make no attempt to do anything
                IntPtr foregroundWindowHandle = GetForegroundWindow();
                // XLMAIN is the window class of Excel's main window; matching by class and caption
                // finds this instance's window to compare with the foreground window.
                IntPtr excelWindowHandle = FindWindow("XLMAIN", ExcelApp.Caption);

                if (foregroundWindowHandle == excelWindowHandle &&
                    ModifierKeys != Keys.Control) // ctrl-right-mouse-click opens Excel's popup menue
                {
                    // The result may be null, in which case the click is ignored.
                    Excel.Range range = GetSelectedRangeFromPoint(e.X, e.Y);
                    if (range != null &&
                        m_activePivotTableSettings != null)

                    {
                        if (CellIsInPivotTableRange(m_activePivotTableSettings, range.Row, range.Column) &&
                            !ActivePivotTableIsSelected())
                        {
                            // Chart handlers are attached before the click is handled, and only
                            // for tables whose query has charts.
                            if (m_activePivotTableSettings.QueryHasCharts)
                            {
                                SetChartHandlers((Excel.Worksheet)ExcelApp.ActiveSheet);
                            }

                            if (e.Button == MouseButtons.Left && !contextMenuStripCubeBrowserGrid.Visible)
                            {
                                range.Select();
                            }
                            else
                            {
                                if (e.Button == MouseButtons.Right)
                                {
                                    // The menu is shown only when ConfigureContextMenue returns
                                    // true. Its window handle is stored for the message hook,
                                    // which uses it to tell clicks on the menu from clicks
                                    // elsewhere.
                                    if (ConfigureContextMenue())
                                    {
                                        m_clearKeyboardBufferPending = true;
                                        contextMenuStripCubeBrowserGrid.Show(e.Location);
                                        m_contextMenuHandle = contextMenuStripCubeBrowserGrid.Handle;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }            
        }

        /// <summary>
        /// Closing the menu re-enables the Excel events that InstallCancelExcelEvents switched off.
        /// </summary>
        private void contextMenuStripCubeBrowserGrid_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            DisableCancelEvent();
        }
        
        /// <summary>
        /// Finds the XLDESK child of Excel's main window; focus is handed back to it while the
        /// context menu is handled.
        /// </summary>
        IntPtr GetXLDeskHandle()
        {
            XlWndBase window = new XLMAIN();
            return new XLDESK( window.Handle ).Handle;
        }

        /// <summary>
        /// Prepares Excel for the context menu. The message hook is created, installed and
        /// subscribed only once and then reused. Every call resets both click counters, turns on
        /// message cancelling and disables Excel events.
        /// </summary>
        void InstallCancelExcelEvents()
        {                        
            if (m_excelMessageHook == null)
            {                
                m_xlDeskHAnde = GetXLDeskHandle();
                m_contextMenuHandle = contextMenuStripCubeBrowserGrid.Handle;
                m_excelMessageHook = new GetMessageHook();
                m_excelMessageHook.Install();
                m_excelMessageHook.CancelledEvent += new GetMessageHook.CancelledEventHandler(ExcelMessageHook_CancelledEvent);
            }

            m_contextMenuClickCount = 0;
            m_contextMenuClickCount2 = 0;
            m_excelMessageHook.CancelMessages = true;
            // this will prevent a situation when the user clicks in a cell, then right-clicks, then clicks on 'delete'  
            ExcelApp.EnableEvents = false;
        }

        /// <summary>
        /// Counts cancelled messages to decide when the menu interaction is over. Each message for
        /// the context menu window increments the first counter and gives focus back to XLDESK, and
        /// the second such message ends cancelling. Left-button-down or WM_KEYFIRST messages for
        /// any other window increment the second counter. For example, after the menu is shown, two
        /// clicks on the sheet occur: the first is only counted, and the second closes the menu and
        /// ends cancelling.
        /// </summary>
        void ExcelMessageHook_CancelledEvent(object sender, CancelledEventArgs e)
        {
            if (e.Hwnd == m_contextMenuHandle)
            {
                m_contextMenuClickCount++;
                if (m_contextMenuClickCount > 1)
                {
                    DisableCancelEvent(e);
                }

                User32.SetFocus(m_xlDeskHAnde);
            }

            if (e.Hwnd != m_contextMenuHandle && (e.Message == WindowsMessages.WM_LBUTTONDOWN || e.Message == WindowsMessages.WM_KEYFIRST))
            {
                m_contextMenuClickCount2++;
                if (m_contextMenuClickCount2 > 1)
                {
                    contextMenuStripCubeBrowserGrid.Close();
                    DisableCancelEvent(e);
                }
            }
        }    

        /// <summary>
        /// Only turns Excel events back on; any failure doing so is ignored.
        /// </summary>
        private void DisableCancelEvent()
        {
            try
            {
                ExcelApp.EnableEvents = true;
            }
            catch { }
        }

        /// <summary>
        /// Ends cancelling from inside the hook callback. The event args are set to stop processing
        /// and to quit, focus goes back to XLDESK, and Excel events are re-enabled, ignoring any
        /// failure.
        /// </summary>
        private void DisableCancelEvent(CancelledEventArgs  e)
        {
            e.Process = false;
            e.Quit = true;
            User32.SetFocus(m_xlDeskHAnde);
            try
            {
                ExcelApp.EnableEvents = true;
            }
            catch { }
        }

        /// <summary>
        /// Removes the message hook created by InstallCancelExcelEvents.
        /// </summary>
        void UninstallCancelExcelEvents()
        {            
            m_excelMessageHook.Uninstall();
        }

        private void AddinModule_OnRibbonLoaded(object sender, IRibbonUI ribbon)
        {
            m_ribbonUI = ribbon;
        }



        /// <summary>
        /// Runs once when the add-in loads. Without a license, task panes 0 and 1 are disabled and
        /// the ribbon is updated before returning. On Excel versions below 12, the panes are
        /// disabled and the method returns without a ribbon update. Otherwise a DPI other than 96
        /// only produces a warning and setup continues.
        /// </summary>
        private void AddinModule_AddinInitialize(object sender, EventArgs e)
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper())
            { 
            if (!CheckLicense())
            {
                adxExcelTaskPanesManager.Items[0].Enabled = false;
                adxExcelTaskPanesManager.Items[1].Enabled = false;

                UpdateRibbonCommands();

                return;
            }

            if (GetExcelVersion() < 12)
            {                
                adxExcelTaskPanesManager.Items[0].Enabled = false;
                adxExcelTaskPanesManager.Items[1].Enabled = false;
                return;
            }
            adxRibbonButtonDEBUG.Visible = true;

            if (!DPISettingsAre96())
            {
                MessageBox.Show("MeldeTra Dimensions requires a font DPI scale of 96 DPI to work properly. Go to the Control Panel > Display Settings and change the " +
                                "DPI settings to 96 DPI.", "MeldeTra Dimensions");
            }

            // Saved user settings, when present, replace UserSettings.Instance; AddinFinalize
            // writes the instance back.
            if (Settings.Default.UserDefaultSettings != null)
            {
                UserSettings.Instance = Settings.Default.UserDefaultSettings;
            }
            
            // The interactive renderer and a second one in batch mode get the same chart, error,
            // query and progress handlers. Only the first also subscribes BeforeTerminateEvent.
            m_pivotTableRenderer = new OlapControls.PivotTableRendererExcel();
            m_pivotTableRenderer.RegisterChartEvent += new PivotTableRendererExcel.RegisterChartDelegate(m_pivotTableRenderer_RegisterChartEvent);
            m_pivotTableRenderer.DisplayErrorEvent += new PivotTableRenderer.DisplayErrorDelegate(m_pivotTableRenderer_DisplayErrorEvent);
            m_pivotTableRenderer.QueryExecutor.QueryErrorEvent += new OlapControls.QueryExecutor.QueryErrorDelegate(QueryExecutor_QueryErrorEvent);
            m_pivotTableRenderer.QueryExecutor.QueryCommandUpdateEvent += new OlapControls.QueryExecutor.QueryCommandUpdateDelegate(QueryExecutor_QueryCommandUpdateEvent);
            m_pivotTableRenderer.ProgressUpdateEvent += new OlapControls.PivotTableRenderer.ProgressUpdateDelegate(m_pivotTableRenderer_ProgressUpdateEvent);
            m_pivotTableRenderer.ExcelApp = this.ExcelApp;
            m_pivotTableRenderer.BeforeTerminateEvent += new PivotTableRendererExcel.BeforeTerminateDelegate(m_pivotTableRenderer_BeforeTerminateEvent);

            m_pivotMultipleTableRenderer = new OlapControls.PivotTableRendererExcel();
            m_pivotMultipleTableRenderer.IsInBatchMode = true;
            m_pivotMultipleTableRenderer.RegisterChartEvent += new PivotTableRendererExcel.RegisterChartDelegate(m_pivotTableRenderer_RegisterChartEvent);
            m_pivotMultipleTableRenderer.DisplayErrorEvent += new PivotTableRenderer.DisplayErrorDelegate(m_pivotTableRenderer_DisplayErrorEvent);
            m_pivotMultipleTableRenderer.QueryExecutor.QueryErrorEvent += new OlapControls.QueryExecutor.QueryErrorDelegate(QueryExecutor_QueryErrorEvent);
            m_pivotMultipleTableRenderer.QueryExecutor.QueryCommandUpdateEvent += new OlapControls.QueryExecutor.QueryCommandUpdateDelegate(QueryExecutor_QueryCommandUpdateEvent);
            m_pivotMultipleTableRenderer.ProgressUpdateEvent += new OlapControls.PivotTableRenderer.ProgressUpdateDelegate(m_pivotTableRenderer_ProgressUpdateEvent);
            m_pivotMultipleTableRenderer.ExcelApp = this.ExcelApp;

            // The mouse hook is created and wired here but not installed; AddinFinalize uninstalls
            // it only when m_mouseHookInstalled is set.
            m_mouseHook = new MouseHook();
            m_mouseHook.MouseDown += new MouseHook.MouseDownEventHandler(MouseHook_MouseDown);
            m_mouseHook.MouseUp += new MouseHook.MouseUpEventHandler(MouseHook_MouseUp);

            CubeBuilder.FileHelpers.CleanupTempData();
            } // using
        }

        private void m_pivotTableRenderer_RegisterChartEvent(Excel.Chart chart)
        {
            SetChartHandlers(chart);
        }


        /// <summary>
        /// Reads the screen DPI through a Graphics created from a temporary form that is never
        /// shown. Both axes must be exactly 96; at 120 DPI, for example, it returns false.
        /// </summary>
        private bool DPISettingsAre96()
        {
            Form f = new Form();
            float DpiX = 96;
            float DpiY = 96;
            using (Graphics graphics = f.CreateGraphics())
            {
                DpiX = graphics.DpiX;
                DpiY = graphics.DpiY;
            }
            f.Dispose();

            return ((DpiX == 96.0) && (DpiY == 96.0));
        }

        void m_buildCubeTaskPane_BuildCubesDelegateEvent()
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper() )
            { 
            CmdBuildCubeProject();            
            }
        }

        /// <summary>
        /// Runs after Excel finishes starting. All four task panes are hidden before the license
        /// and version check, so they start hidden even when the add-in is otherwise inactive.
        /// Event subscriptions, the tutorial timer and the Excel option changes happen only for
        /// version 12 or later with a valid license.
        /// </summary>
        private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper())
            { 
            // Manager items 0 to 3 are cast to the browser, error list, build cubes and tutorial
            // panes, so the order of items in the task pane manager has to match these casts.
            CubeBrowserTaskPane taskPane = (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            ErrorListTaskPane errorListPane = (ErrorListTaskPane)adxExcelTaskPanesManager.Items[1].TaskPaneInstance;
            m_buildCubeTaskPane = (BuildCubesTaskPane)adxExcelTaskPanesManager.Items[2].TaskPaneInstance;
            m_tutorialTaskPane = (TutorialTaskPane)adxExcelTaskPanesManager.Items[3].TaskPaneInstance;
            
            if (taskPane != null)
            {
                // wierd, but it seem that must be set in order for the Hide() to work under MAC
                taskPane.Visible = false;                 
            }

            if (errorListPane != null)
            {
                // wierd, but it seem that must be set in order for the Hide() to work under MAC
                errorListPane.Visible = false;                 
            }
            
            if (m_buildCubeTaskPane != null)
            {
                // wierd, but it seem that must be set in order for the Hide() to work under MAC
                m_buildCubeTaskPane.Visible = false;           
            }

            if (m_tutorialTaskPane != null)
            {
                m_tutorialTaskPane.Visible = false;
            }

            if (GetExcelVersion() < 12 || !m_hasValidLicense)
            {
                return;
            }

            if (taskPane != null)
            {
                PivotTableControl olapControl = taskPane.OlapBrowserControl;
                olapControl.QueryUpdateButtonPressedEvent += new PivotTableControl.QueryUpdateButtonPressedDelegate(olapBrowserControl_QueryUpdateButtonPressedEvent);
                olapControl.MdxExpressionEditedDelegateEvent += new PivotTableControl.MdxExpressionEditedDelegate(olapBrowserControl_MdxExpressionEditedDelegateEvent);
                olapControl.FormatSeriesEvent += new PivotTableControl.FormatSeriesDelegate(olapBrowserControl_FormatSeriesEvent);
            }


            if (m_buildCubeTaskPane != null)
            {
                m_buildCubeTaskPane.BuildCubesDelegateEvent += new BuildCubesTaskPane.BuildCubesDelegate(m_buildCubeTaskPane_BuildCubesDelegateEvent);
            }

            // start timer so tutorial form gets activated even when its visibility is set to true in the designer.
            this.timerExecuteTotorialCommand.Start();

            #region Disable Multithreading, Background calculation and NumberAsText Error checks.
            // The options are set late-bound with InvokeMember on the COM objects rather than
            // through typed interop members. Multithreaded calculation is disabled and the
            // NumberAsText error check is switched off.
            Object threadingOptions = ExcelApp.GetType().InvokeMember(
                "MultiThreadedCalculation",
                BindingFlags.GetProperty, null,
                ExcelApp, null);

            threadingOptions.GetType().InvokeMember("Enabled", BindingFlags.SetProperty, null, threadingOptions, new object[] { false }); ;

            Object errorCheckingOptions = ExcelApp.GetType().InvokeMember(
                "ErrorCheckingOptions",
                BindingFlags.GetProperty, null,
                ExcelApp, null);

            errorCheckingOptions.GetType().InvokeMember("NumberAsText", BindingFlags.SetProperty, null, errorCheckingOptions, new object[] { false });
            #endregion
            } // using
        }

        /// <summary>
        /// Carries out a command chosen in the tutorial pane. The samples and tutorials folders sit
        /// next to the add-in assembly. If a path cannot be built it stays empty, and Path.Combine
        /// then yields just the file name. The three cube-creation commands first add a workbook
        /// when none is open. Any exception from opening a file or starting a process is shown in a
        /// message box.
        /// </summary>
        private void m_tutorialTaskPane_ExecuteTutorialCommandEvent(TutorialTaskPane.eTutorialCommands cmd)
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper() )
            { 
            string samplesLocation="";
            try 
            {
                samplesLocation = Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath), "Samples");
            } 
            catch {} 


            string tutorialsLocation="";
            try 
            {
                tutorialsLocation = Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath), "Tutorials");
            }
            catch { }
            // Lets pending window messages be processed before the command runs.
            Application.DoEvents();
            try
            {
                switch (cmd)
                {
                    case TutorialTaskPane.eTutorialCommands.CreateNewCubeFromAccess:
                        if (ExcelApp.ActiveWorkbook == null) ExcelApp.Workbooks.Add();
                        CmdCubeTableFromDatabase(CubeBuilder.ConnectionTypes.MSAccess);
                        break;
                    case TutorialTaskPane.eTutorialCommands.CreateNewCubeFromSQLServer:
                        if (ExcelApp.ActiveWorkbook == null) ExcelApp.Workbooks.Add();
                        CmdCubeTableFromDatabase(CubeBuilder.ConnectionTypes.MSSQL);
                        break;
                    case TutorialTaskPane.eTutorialCommands.CreateNewCubeFromText:
                        if (ExcelApp.ActiveWorkbook == null) ExcelApp.Workbooks.Add();
                        CmdCubeTableFromDatabase(CubeBuilder.ConnectionTypes.Text);
                        break;
                    case TutorialTaskPane.eTutorialCommands.OpenBicycleSalesSample:
                        ExcelApp.Workbooks.Open(Path.Combine(samplesLocation, "BicycleStore.xlsx"));
                        break;
                    case TutorialTaskPane.eTutorialCommands.OpenSalesDashboard:
                        ExcelApp.Workbooks.Open(Path.Combine(samplesLocation, "SalesDashboard.xlsx"));
                        break;
                    case TutorialTaskPane.eTutorialCommands.OpenQuickStartGuide:
                        // Process.Start with a file path opens the document with the program the
                        // system associates with its type.
                        System.Diagnostics.Process.Start(Path.Combine(tutorialsLocation, "MeldeTra Dimensions Quick Start Guide.pdf"));
                        break;
                    case TutorialTaskPane.eTutorialCommands.OpenCubesTutorial:
                        System.Diagnostics.Process.Start(Path.Combine(tutorialsLocation, "MeldeTra Dimensions - Cubes Tutorial.pdf"));
                        break;
                    case TutorialTaskPane.eTutorialCommands.OpenChartsTutorial:
                        System.Diagnostics.Process.Start(Path.Combine(tutorialsLocation, "Charts Introduction.pdf"));
                        break;
                    case TutorialTaskPane.eTutorialCommands.URLOnlineTraining:
                        System.Diagnostics.Process.Start("http://www.meldetrasystems.com/training");
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show( ex.Message, "Error Executing Tutorial");
              
            }
            } // using
        }

        /// <summary>
        /// Runs when the add-in unloads, and uninstalls a hook only if it was installed or created.
        /// The early return also skips saving user settings, so on an Excel version below 12 or
        /// without a valid license nothing is written.
        /// </summary>
        private void AddinModule_AddinFinalize(object sender, EventArgs e)
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper() )
            { 
            if (GetExcelVersion() < 12 || !m_hasValidLicense)
            {
                return;
            }
            
            if (m_mouseHookInstalled)
            {
                m_mouseHook.Uninstall();
            }
            if (m_excelMessageHook != null)
            {
                m_excelMessageHook.Uninstall();
            }
            } // using

            Settings.Default.UserDefaultSettings = UserSettings.Instance;
            Settings.Default.Save();
        }

        /// <summary>
        /// This and each ribbon handler below only wrap their command in ExcelUILanguageHelper, so
        /// the command runs under en-US culture.
        /// </summary>
        private void adxRibbonDialogBoxLauncherFormatTable_OnAction(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using (ExcelUILanguageHelper h = new ExcelUILanguageHelper())
            {
                CmdFormatTable();
            }
        }

        private void adxRibbonSplitButtonChangeDatasource_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper())
            { 
                CmdChangeDataSource();
            }
        }

        private void adxRibbonButtonChangeDatasource_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using (ExcelUILanguageHelper h = new ExcelUILanguageHelper())
            {
                CmdChangeDataSource();
            }
        }

        private void adxRibbonButtonConnectionProperties_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper() )
            { 
                CmdConnectionProperties();
            }
        }


        private void adxRibbonButtonRedo_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper() )
            { 
            CmdRedo();
            }
        }

        private void adxRibbonButtonUndo_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper() )
            { 
                CmdUndo();
            }
        }

        private void adxRibbonButtonRefreshAll_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper() )
            { 
            CmdRefreshAllReports();
            } 
        }


        /// <summary>
        /// Refreshes only the active table when the active cell lies inside its range. Otherwise,
        /// including when there is no active table, all tables are refreshed.
        /// </summary>
        private void adxRibbonSplitButtonRefresh_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper() )
            { 
            Excel.Range selectedCell = ExcelApp.ActiveCell;
            if (m_activePivotTableSettings != null && CellIsInPivotTableRange(m_activePivotTableSettings, selectedCell.Row, selectedCell.Column))
            {
                CmdRefreshReport();
            }
            else
            {
                CmdRefreshAllReports();
            }
            } // using
        }

        private void adxRibbonButtonRefresh_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using (ExcelUILanguageHelper h = new ExcelUILanguageHelper())
            {
                CmdRefreshReport();
            }
        }

        private void adxRibbonButton1_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using (ExcelUILanguageHelper h = new ExcelUILanguageHelper())
            {
                CmdAutomaticChartType();
            }
        }

        private void adxRibbonSplitButtonChartType_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper() )
            { 
            CmdChartType();
            }
        }

        private void adxRibbonButtonChartType_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper() )
            { 
            CmdChartType();
            }
        }

        private void adxRibbonButtonHelp_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper() )
            { 
            CmdHelp();
            }
        }

        private void adxRibbonButtonAbout_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper() )
            { 
            CmdAbout();
            }
        }

        private void adxRibbonButtonWarning_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper() )
            { 
            ShowErrorMessageBox("<span style='font-weight:bold;'>Compatibility Mode Warning</span><br/>"+
                                "MeldeTra Dimensions only supports workbooks in the Excel 2007/2010 format (xlsx). "+
                                "Create a new workbook -or- save the existing workbook in the Excel 2007/2010 format (xlsx) and open Excel again.", "Keep Members Error");
            }
        }

        private void adxRibbonButtonDeleteCubeProject_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper()  )
            { 
            CmdDeleteCubeProject();
            }
        }

        private void adxRibbonButtonFormatTable_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using ( ExcelUILanguageHelper h = new ExcelUILanguageHelper() )
            { 
            CmdFormatTable();
            }
        }

        private void adxRibbonButtonSwapAxis_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using (ExcelUILanguageHelper h = new ExcelUILanguageHelper())
            {
                CmdSwapAxis();
            }
        }
    }

}
