/*
 * Keeps the add-in's report data in the Excel workbook and links the OLAP report pane, the pivot
 * table renderer and the Excel UI. Each Load method reads one object (settings, connections,
 * report list or embedded cube projects) from a named store in the workbook, or resets it when
 * that store is absent. Each Save method writes the matching field back. Every Load and Save
 * returns at once for a workbook in Excl8 compatibility mode. LoadWorkbookData and
 * SaveWorkbookData run these in a fixed order, while refreshing, resizing, progress and error
 * handlers drive the shared m_pivotTableRenderer, and ConfigureContextMenue shows or hides menu
 * items based on where the active cell sits in the report.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.XPath;
using AddinExpress.MSO;
using AddinExpress.XL;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office;
using Microsoft.Office.Core;
using Microsoft.AnalysisServices.AdomdClient;
using Infragistics.Win.UltraWinToolbars;
using CubeBuilder;
using OlapControls;

namespace LansaNo
{
    public partial class AddinModule : AddinExpress.MSO.ADXAddinModule
    {
        /// <summary>
        /// Creates a new report anchored at inputRange and makes it the active report in the pane
        /// and renderer. The connection comes from m_clipboardPivotTableSettings.ConnectionName,
        /// not from pivotTableSetting. The method returns false before it changes the workbook or
        /// the report list when that connection has no cubes. On success the setting object is
        /// added to m_pivotTableList, so the caller must not add it again.
        /// </summary>
        private bool CreateNewPivotTableReport(Excel.Range inputRange,
					       OlapControls.PivotTableControlSettings pivotTableSetting)
        {
            // The cube browser is taken to be the first task pane item. The same cast is repeated
            // in most handlers below.
            CubeBrowserTaskPane ctp = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl pivotTableControl1 = ctp.OlapBrowserControl;
            string workbookName = ExcelApp.ActiveWorkbook.Name;
            string namedRange = this.GenerateNewPivotTableGuidName();
            AdomdConnection adomdConnection1 = OlapControls.PivotTableRenderer.GetConnectionFromName(m_clipboardPivotTableSettings.ConnectionName, m_mdConnectionList);
            string cubeName = "";

            //----------- check if we have a cube name ------------
            if (adomdConnection1.Cubes.Count == 0)
            {
                // Returns before the workbook name is added, so a failed call adds no name to the
                // workbook.
                return false;
            }
            // With several cubes on the connection, the report uses only the one GetFirstCube
            // picks.
            cubeName = MdSchemaBuilder.GetFirstCube(adomdConnection1.Cubes);

            //----------- now build the report metadata over the inputRange ------------
	    ExcelApp.ActiveWorkbook.Names.Add(namedRange,
				"=" + inputRange.get_Address(true, true, Excel.XlReferenceStyle.xlA1),
                        false);


            // The workbook name added above is both the anchor name and the report's Name, which
            // ties the stored report to its cell even when rows or columns are inserted above it.
            pivotTableSetting.TopLeftCellName = namedRange;
            // Excel's Row and Column are 1-based and the settings hold 0-based values. For
            // example, an input range at C5 gives TopLeftCellRow 4 and TopLeftCellColumn 2.
            pivotTableSetting.TopLeftCellRow = inputRange.Row - 1;
            pivotTableSetting.TopLeftCellColumn = inputRange.Column - 1;
            pivotTableSetting.Name = namedRange;
            // Must run before the Add below, because the long name generator scans
            // m_pivotTableList and would otherwise still see it as free.
            pivotTableSetting.LongName = this.GenerateNewPivotTableLongName();
            pivotTableSetting.WorksheetName = inputRange.Worksheet.Name;

            //----------- now update the report pane, the connection and the cube name ------------
            string settingsString = PivotTableControlSettings.GetSettigsAsString(pivotTableSetting);
            // The string passed to the control was built before this Add. Later changes to
            // pivotTableSetting do not reach the control unless SettingsString is set again.
            m_pivotTableList.Add(pivotTableSetting);
            pivotTableControl1.SettingsString = settingsString;
            // Connection and cube are set after SettingsString, so the control gets the layout
            // first and then the data source it runs against.
            pivotTableControl1.Connection = OlapControls.MdSchemaBuilder.GetSaveConnection(adomdConnection1);
            pivotTableControl1.CubeName = cubeName;

            //-----------  fill the referenced report over -----------
            m_pivotTableRenderer.OlapBrowserControl = pivotTableControl1;
            // Binds the renderer to the active workbook. The report is not run here; a later
            // RefreshReport or refresh command fills it.
            m_pivotTableRenderer.Workbook = ExcelApp.ActiveWorkbook;
            return true;
        }

        /// <summary>
        /// Returns the first name of the form VisualTable&lt;n&gt;, with n from 1 to 9999, that no
        /// entry in m_pivotTableList uses as its LongName. For example, with VisualTable1 and
        /// VisualTable3 in use it returns VisualTable2. If all 9999 are taken, the loop runs out
        /// and VisualTable9999 is returned even though it is in use.
        /// </summary>
        private string GenerateNewPivotTableLongName()
        {
            string pivotTableName = "";
            for (int ii = 1; ii < 10000; ii++)
            {
                bool nameFound = false;
                pivotTableName = "VisualTable" + ii;
                // A linear scan for each candidate, so the cost grows with the number of names
                // already taken times the report count.
                foreach (PivotTableControlSettings pivotTableSetting in this.m_pivotTableList)
                {
                    if (pivotTableName == pivotTableSetting.LongName)
                    {
                        nameFound = true;
                        break;
                    }
                }

                if (nameFound == false)
                {
                    break;
                }
            }
            return pivotTableName;
        }

        private void LoadPivotTableList(Excel.Workbook workbook)
        {
            // In Excl8 compatibility mode the current lists stay as they are, neither loaded nor
            // reset.
            if (IsInExcl8CompatibilityMode(workbook))
                return;

            // The current list is passed in boxed as object because GetLongNameAsObject takes it
            // by ref. What comes back replaces the field.
            object pivotTableList = m_pivotTableList;
            if (ExcelStorage.LongNameExits(workbook, "PivotTables"))
            {
                ExcelStorage.GetLongNameAsObject(workbook, "PivotTables", ref pivotTableList);
                // The cast will throw if the stored object is not a
                // List<PivotTableControlSettings>.
                m_pivotTableList = (List<PivotTableControlSettings>)pivotTableList;
            }
            else
            {
                // If the workbook has no stored reports, the pane's connection is cleared so it
                // does not keep pointing at another workbook's source.
                CubeBrowserTaskPane ctp = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
                OlapControls.PivotTableControl pivotTableControl1 = ctp.OlapBrowserControl;
                pivotTableControl1.Connection = null;
                m_pivotTableList = new List<PivotTableControlSettings>();
            }
        }

        /// <summary>
        /// Writes the whole report list under the name "PivotTables", which LoadPivotTableList
        /// reads back.
        /// </summary>
        private void SavePivotTableList(Excel.Workbook workbook)
        {
            if (IsInExcl8CompatibilityMode(workbook))
                return;

            object pivotTableList = m_pivotTableList;
            ExcelStorage.DefineLongNameFromObject(workbook, "PivotTables", pivotTableList);
        }

        /// <summary>
        /// Connections are loaded only when IsJaldeRixWorkbook is true for the workbook. Otherwise
        /// the connection list is replaced with an empty one and the pane's connection is cleared.
        /// </summary>
        private void LoadConnections(Excel.Workbook workbook)
        {
            if (IsInExcl8CompatibilityMode(workbook))
                return;

            object mdConnectionList = this.m_mdConnectionList;
            if (IsJaldeRixWorkbook(workbook))
            {
                // Unlike the other Load methods, there is no LongNameExits check here, so this
                // branch expects "Connections" to be present whenever IsJaldeRixWorkbook is true.
                ExcelStorage.GetLongNameAsObject(workbook, "Connections", ref mdConnectionList);
                m_mdConnectionList = (List<MDConnection>)mdConnectionList;
            }
            else
            {
                CubeBrowserTaskPane ctp = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
                OlapControls.PivotTableControl pivotTableControl1 = ctp.OlapBrowserControl;
                pivotTableControl1.Connection = null;
                m_mdConnectionList = new List<MDConnection>();
            }
        }

        /// <summary>
        /// Stores the shared UserSettings instance in the workbook under "UserDefaultSettings".
        /// SaveWorkbookData does not call this, so callers must invoke it on their own.
        /// </summary>
        private void SaveUserDefaultSettings(Excel.Workbook workbook)
        {
            if (IsInExcl8CompatibilityMode(workbook))
                return;

            object userSettings = OlapControls.UserSettings.Instance;
            ExcelStorage.DefineLongNameFromObject(workbook, "UserDefaultSettings", userSettings);
        }

        /// <summary>
        /// Writes the whole m_mdConnectionList under "Connections", the name LoadConnections reads.
        /// </summary>
        private void SaveConnections(Excel.Workbook workbook)
        {
            if (IsInExcl8CompatibilityMode(workbook))
                return;

            object mdConnectionList = this.m_mdConnectionList;
            ExcelStorage.DefineLongNameFromObject(workbook, "Connections", mdConnectionList);
        }

        /// <summary>
        /// Fills m_embeddedCubeProjectList from "EmbeddedCubeProjectList" when that name exists,
        /// and sets it to null when it does not. Callers must allow for a null list after loading.
        /// </summary>
        private void LoadEmbeddedCubeProject(Excel.Workbook workbook)
        {
            if (IsInExcl8CompatibilityMode(workbook))
                return;

            object embeddedCubeProject = null;
            // The ref argument is seeded with a non-null list, either a new empty one or the
            // current field, before the read below.
            if (this.m_embeddedCubeProjectList == null)
            {
                embeddedCubeProject = new List<CubeProject>();
            }
            else
            {
                embeddedCubeProject = this.m_embeddedCubeProjectList;
            }

            if (ExcelStorage.LongNameExits(workbook, "EmbeddedCubeProjectList"))
            {
                ExcelStorage.GetLongNameAsObject(workbook, "EmbeddedCubeProjectList", ref embeddedCubeProject);
                this.m_embeddedCubeProjectList = (List<CubeProject>)embeddedCubeProject;
            }
            else
            {
                this.m_embeddedCubeProjectList = null;
            }
        }

        /// <summary>
        /// Replaces the project at the index from GetSelectedProjectIndex with cubeProject, then
        /// writes the whole list. With index -1 or a null cubeProject, the list is written back
        /// unchanged.
        /// </summary>
        private void SaveEmbeddedCubeProject(Excel.Workbook workbook, CubeProject cubeProject)
        {
            if (IsInExcl8CompatibilityMode(workbook))
                return;

            int projectIndex = this.GetSelectedProjectIndex();
            if (projectIndex != -1 && cubeProject != null)
            {
                // Writes into an existing slot and needs the list to hold at least projectIndex +
                // 1 entries.
                this.m_embeddedCubeProjectList[projectIndex] = cubeProject;
            }
            object embeddedCubeProject = this.m_embeddedCubeProjectList;
            ExcelStorage.DefineLongNameFromObject(workbook, "EmbeddedCubeProjectList", embeddedCubeProject);
        }

        private void SaveWorkbookSettings(Excel.Workbook workbook)
        {
            if (IsInExcl8CompatibilityMode(workbook))
                return;

            // Writes m_workbookSettings under "WorkbookSettings", the name LoadWorkbookSettings
            // reads.
            object workbook_Settings = this.m_workbookSettings;
            ExcelStorage.DefineLongNameFromObject(workbook, "WorkbookSettings", workbook_Settings);
        }

        /// <summary>
        /// Loads the stored WorkbookSettings or, when the name is absent, starts from a new default
        /// instance, so after this m_workbookSettings is not null unless the method returned early
        /// for compatibility mode.
        /// </summary>
        private void LoadWorkbookSettings(Excel.Workbook workbook)
        {
            if (IsInExcl8CompatibilityMode(workbook))
                return;

            object workbook_Settings = this.m_workbookSettings;
            if (ExcelStorage.LongNameExits(workbook, "WorkbookSettings"))
            {
                ExcelStorage.GetLongNameAsObject(workbook, "WorkbookSettings", ref workbook_Settings);
                m_workbookSettings = (WorkbookSettings)workbook_Settings;
            }
            else
            {
                m_workbookSettings = new WorkbookSettings();
            }
        }

        /// <summary>
        /// Runs the active report through the renderer and shows its result in the sheet.
        /// resetInternalMetrics is passed unchanged to RunAndDisplay. Nothing happens when the pane
        /// has no control or the control has no settings.
        /// </summary>
        public void RefreshReport(bool resetInternalMetrics)
        {
            CubeBrowserTaskPane ctp = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl pivotTableControl1 = ctp.OlapBrowserControl;

            if (pivotTableControl1 == null || pivotTableControl1.Settings == null)
            {
                return;
            }

            int queryCellCardinality = pivotTableControl1.Settings.ReportCellsetCardinality;
            // Reports whose expected cell count is above 400000 need the user's consent. The count
            // is shown with thousands separators, so 523456 appears as "523,456". Answering No
            // ends the refresh before camera references or the renderer are touched.
            if (queryCellCardinality > 400000)
            {
                bool result = MessageBox.Show(string.Format("The report may contain up to {0:#,##0} cells. The resulting report will take a long time.\n\nIt’s recommended to reduce the amount of members on the axis.\n\nDo you want to continue?",
                                  queryCellCardinality),
                        "Report Size Warning",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.Yes;
                if (!result)
                {
                    return;
                }
            }
            // Records whether camera references were removed, so the finally block restores them
            // only in that case, even if the refresh throws.
            bool serverActive = false;
            try
            {
                //------we have to remove camera references, because they disturb the server plugin,
                //------becouse the name of the camera reference is changing
                if (m_camaraReferencesAreDeleted == false)
                {
                    serverActive = true;
                    OlapControls.ErrorList errorList = new ErrorList();
                    // A failure to remove references is shown to the user but does not stop the
                    // refresh.
                    bool noErrorFound = RemoveCameraReferences(errorList);
                    if (noErrorFound == false)
                    {
                        ShowErrorList(errorList);
                    }
                }

                // The cell address is saved before RunAndDisplay rewrites the sheet.
                m_pivotTableRenderer.RemeberCellAddress();
                m_pivotTableRenderer.RunAndDisplay(resetInternalMetrics);

                // The undo entry is pushed only after a refresh that did not throw and only while
                // m_undoStackPush is set.
                if (m_undoStackPush)
                {
                    pivotTableControl1.UndoStackPush();
                }
            }
            catch (Exception ex)
            {
                // Any exception from removal, rendering or the undo push is shown in a message box
                // and not rethrown.
                MessageBox.Show(ex.Message, "Refresh Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (serverActive)
                {
                    ResetCameraReferences();
                }
            }
        }

        /// <summary>
        /// Runs when the renderer finishes with a workbook. Chart handlers are set again, then the
        /// report data is saved to the active workbook and the ribbon state is updated.
        /// </summary>
        private void m_pivotTableRenderer_BeforeTerminateEvent(Excel.Workbook workbook)
        {
            this.SetChartHandlers(workbook);
            // SaveWorkbookData writes to ExcelApp.ActiveWorkbook, not to the workbook passed in.
            this.SaveWorkbookData();
            this.UpdateRibbonCommands();
        }


        /// <summary>
        /// Maps screen coordinates to a worksheet range. If the point is over a chart object, its
        /// top-left cell is returned. Anything else, including an exception from RangeFromPoint,
        /// gives null.
        /// </summary>
        private Excel.Range GetSelectedRangeFromPoint(int x, int y)
        {
            object obj = null;
            try
            {
                // RangeFromPoint can throw, for example when there is no active window. The empty
                // catch below turns that into a null result.
                obj = this.ExcelApp.ActiveWindow.RangeFromPoint(x, y);
            }
            catch
            {
            }
            if (obj != null)
            {
                if (obj is Excel.Range)
                {
                    return obj as Excel.Range;
                }
                if (obj is Excel.ChartObject)
                {
                    // TopLeftCell is read by late binding through reflection on the COM object
                    // rather than through the typed interface.
                    object topLeftCell = obj.GetType().InvokeMember("TopLeftCell", BindingFlags.GetProperty, null, obj, null);
                    return (Excel.Range)topLeftCell;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets which report context menu items are visible and enabled for the area the active
        /// cell is in. The cases are tested in this order: an axis member, a chart report cell, the
        /// legend, the filter area, a report cell, and anywhere else. Always returns true.
        /// </summary>
        private bool ConfigureContextMenue()
        {
            CubeBrowserTaskPane ctp = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl pivotTableControl1 = ctp.OlapBrowserControl;

            // Runs before any position test below, so those tests use the renderer's current
            // state.
            this.RecalculateMetricsIfCellsetIsEmptyOrPositionhasChanged();

            // Baseline state. Each branch below overrides the items that differ for its area.
            this.sortAscendingToolStripMenuItem.Visible = true;
            this.sortDescendingToolStripMenuItem.Visible = true;
            this.sortAscendingToolStripMenuItem.Enabled = true;
            this.sortDescendingToolStripMenuItem.Enabled = true;
            this.clearSortToolStripMenuItem.Visible = true;
            this.formatVerticalAxisToolStripMenuItem.Visible = true;
            this.setAsMeasureAxisToolStripMenuItem.Visible = true;
            this.toolStripSeparatorSetAsMeasureAxisSeperator.Visible = true;
            this.selectColorMembersToolStripMenuItem.Enabled = true;
            this.selectMembersToolStripMenuItem.ShortcutKeyDisplayString = "";

            Member activeColumnMember = null;
            MemberBrowserSettings memberBrowserSettings = null;
            bool showAncestorsInMemberCaption = false;

            // Succeeds when the active cell is a member on a row or column axis, and supplies that
            // member and its axis browser settings.
            if (this.m_pivotTableRenderer.GetActiveMemberOnAxis(out activeColumnMember,
                out memberBrowserSettings))
            {
                // Micro chart members cannot be rolled up or drilled down, and they show the micro
                // chart edit and format items instead of the insert item.
                bool microChart = this.m_pivotTableRenderer.IsMicroChartMember();
                this.rollUpToolStripMenuItem.Enabled = !microChart;
                this.drillDownToolStripMenuItem.Enabled = !microChart;
                this.insertMicroChartstoolStripMenuItem.Visible = !microChart;
                this.editMicroChartDataSourceToolStripMenuItem.Visible = microChart;
                this.formatMicroChartToolStripMenuItem.Visible = microChart;
                this.selectMicroChartChartTypeToolStripMenuItem.Visible = microChart;
                this.toolStripSeparatorMicroCharts.Visible = true;
                showAncestorsInMemberCaption = memberBrowserSettings.ShowAncestorsInMemberCaption;

                this.rollUpToolStripMenuItem.Visible = true;
                this.drillDownToolStripMenuItem.Visible = true;
                this.resetDrillDownListToolStripMenuItem.Visible = true;
                this.keepMembersToolStripMenuItem.Visible = true;
                this.toolStripMenuItemExcludeMembers.Visible = true;
                this.toolStripSeparatorNavigation.Visible = true;
                this.selectMembersToolStripMenuItem.Visible = true;
                this.selectMembersToolStripMenuItem.Visible = true;
                this.selectCategoryMembersToolStripMenuItem.Visible = false;
                this.selectColorMembersToolStripMenuItem.Visible = false;
                this.toolStripSeparatorSelectors.Visible = true;

                this.formatCategoryMembersToolStripMenuItem.Visible = false;
                this.formatHorizontalAxisToolStripMenuItem.Visible = false;
                this.formatVerticalAxisToolStripMenuItem.Visible = false;
                this.formatDataSeriestoolStripMenuItem.Visible = false;
                this.formatChartToolStripMenuItem.Visible = false;
                this.formatLegendToolStripMenuItem.Visible = false;
                this.formatLegendColorsToolStripMenuItem.Visible = false;
                this.toolStripSeparatorFormat.Visible = true;

                // The measure-axis item, which the baseline made visible, stays visible only when
                // the active report has charts.
                if (this.m_activePivotTableSettings != null && this.m_activePivotTableSettings.QueryHasCharts)
                {
                    this.toolStripSeparatorSort.Visible = true;
                    this.setAsMeasureAxisToolStripMenuItem.Visible = true;
                }
                else
                {
                    this.toolStripSeparatorSort.Visible = false;
                    this.setAsMeasureAxisToolStripMenuItem.Visible = false;
                }

                // This overrides the Enabled value set earlier. A member without children cannot
                // drill down. For a member with children it is enabled unless it is a micro chart
                // member.
                if (activeColumnMember.ChildCount == 0)
                {
                    this.drillDownToolStripMenuItem.Enabled = false;
                }
                else
                {
                    this.drillDownToolStripMenuItem.Enabled = !microChart;
                }

                // The item is checked when this member's hierarchy is the one stored as
                // HierachyWithoutCommonScale.
                if (pivotTableControl1.Settings.HierachyWithoutCommonScale ==
                    memberBrowserSettings.Hierarchy.UniqueName)
                {
                    this.setAsMeasureAxisToolStripMenuItem.Checked = true;
                }
                else
                {
                    this.setAsMeasureAxisToolStripMenuItem.Checked = false;
                }

                this.toolStripMenuItemShowMemberCaptionWithFullPath.Visible = true;
                this.toolStripMenuItemShowMemberCaptionWithFullPath.Checked = showAncestorsInMemberCaption;
            }
            else
            {
                // A cell inside a chart report's cellset gets the chart selection and format items
                // instead of the member navigation items.
                if (this.m_pivotTableRenderer.IsInCellset() && this.m_pivotTableRenderer.Settings.QueryHasCharts)
                {
                    this.insertMicroChartstoolStripMenuItem.Visible = false;
                    this.editMicroChartDataSourceToolStripMenuItem.Visible = false;
                    this.formatMicroChartToolStripMenuItem.Visible = false;
                    this.selectMicroChartChartTypeToolStripMenuItem.Visible = false;
                    this.toolStripSeparatorMicroCharts.Visible = false;

                    this.rollUpToolStripMenuItem.Visible = false;
                    this.drillDownToolStripMenuItem.Visible = false;
                    this.resetDrillDownListToolStripMenuItem.Visible = false;
                    this.keepMembersToolStripMenuItem.Visible = false;
                    this.toolStripMenuItemExcludeMembers.Visible = false;
                    this.toolStripSeparatorNavigation.Visible = false;
                    this.selectMembersToolStripMenuItem.Visible = false;
                    this.selectCategoryMembersToolStripMenuItem.Visible = true;
                    this.selectColorMembersToolStripMenuItem.Visible = true;
                    this.toolStripSeparatorSelectors.Visible = true;

                    this.formatCategoryMembersToolStripMenuItem.Visible = true;
                    this.formatHorizontalAxisToolStripMenuItem.Visible = true;
                    this.formatVerticalAxisToolStripMenuItem.Visible = true;
                    this.formatDataSeriestoolStripMenuItem.Visible = true;
                    this.formatChartToolStripMenuItem.Visible = true;
                    this.formatLegendToolStripMenuItem.Visible = false;
                    // The legend colors item appears only for queries with a value color legend.
                    this.formatLegendColorsToolStripMenuItem.Visible = m_pivotTableRenderer.Settings.QueryHasValueColorLegend;
                    this.toolStripSeparatorFormat.Visible = true;

                    this.toolStripSeparatorSort.Visible = false;
                    this.setAsMeasureAxisToolStripMenuItem.Visible = false;
                    this.toolStripSeparatorSetAsMeasureAxisSeperator.Visible = false;

                    // Choosing color members needs at least one color setting, so with zero
                    // settings the item is shown but disabled.
                    if (m_pivotTableRenderer.Settings.ColorSettings.Count > 0)
                    {
                        this.selectColorMembersToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        this.selectColorMembersToolStripMenuItem.Enabled = false;
                    }

                    this.toolStripMenuItemShowMemberCaptionWithFullPath.Visible = false;
                }
                else
                {
                    // Legend area: only the data series, legend format and color selection items
                    // stay visible. Sort and navigation are hidden.
                    if (this.m_pivotTableRenderer.IsInLegend())
                    {
                        this.insertMicroChartstoolStripMenuItem.Visible = false;
                        this.editMicroChartDataSourceToolStripMenuItem.Visible = false;
                        this.formatMicroChartToolStripMenuItem.Visible = false;
                        this.selectMicroChartChartTypeToolStripMenuItem.Visible = false;
                        this.toolStripSeparatorMicroCharts.Visible = false;

                        this.formatCategoryMembersToolStripMenuItem.Visible = false;
                        this.formatHorizontalAxisToolStripMenuItem.Visible = false;
                        this.formatVerticalAxisToolStripMenuItem.Visible = false;
                        this.formatDataSeriestoolStripMenuItem.Visible = true;
                        this.formatChartToolStripMenuItem.Visible = false;
                        this.formatLegendToolStripMenuItem.Visible = true;
                        this.toolStripSeparatorFormat.Visible = false;

                        this.sortAscendingToolStripMenuItem.Visible = false;
                        this.sortDescendingToolStripMenuItem.Visible = false;
                        this.clearSortToolStripMenuItem.Visible = false;
                        this.toolStripSeparatorSort.Visible = false;

                        this.rollUpToolStripMenuItem.Visible = false;
                        this.drillDownToolStripMenuItem.Visible = false;
                        this.resetDrillDownListToolStripMenuItem.Visible = false;
                        this.keepMembersToolStripMenuItem.Visible = false;
                        this.toolStripMenuItemExcludeMembers.Visible = false;
                        this.toolStripSeparatorNavigation.Visible = false;
                        this.selectMembersToolStripMenuItem.Visible = false;
                        this.selectCategoryMembersToolStripMenuItem.Visible = false;
                        this.selectColorMembersToolStripMenuItem.Visible = true;
                        this.toolStripSeparatorSelectors.Visible = true;
                        this.formatLegendToolStripMenuItem.Visible = true;

                        this.setAsMeasureAxisToolStripMenuItem.Visible = false;
                        this.toolStripSeparatorSetAsMeasureAxisSeperator.Visible = false;

                        this.toolStripMenuItemShowMemberCaptionWithFullPath.Visible = false;
                    }
                    else
                    {
                        // Filter area: only member selection remains. Its shortcut text shows that
                        // a double-click does the same.
                        if (this.m_pivotTableRenderer.IsInFilter())
                        {
                            this.insertMicroChartstoolStripMenuItem.Visible = false;
                            this.editMicroChartDataSourceToolStripMenuItem.Visible = false;
                            this.formatMicroChartToolStripMenuItem.Visible = false;
                            this.selectMicroChartChartTypeToolStripMenuItem.Visible = false;
                            this.toolStripSeparatorMicroCharts.Visible = false;

                            this.sortAscendingToolStripMenuItem.Visible = false;
                            this.sortDescendingToolStripMenuItem.Visible = false;
                            this.clearSortToolStripMenuItem.Visible = false;
                            this.toolStripSeparatorSort.Visible = false;

                            this.rollUpToolStripMenuItem.Visible = false;
                            this.drillDownToolStripMenuItem.Visible = false;
                            this.resetDrillDownListToolStripMenuItem.Visible = false;
                            this.keepMembersToolStripMenuItem.Visible = false;
                            this.toolStripMenuItemExcludeMembers.Visible = false;
                            this.toolStripSeparatorNavigation.Visible = false;
                            // Set only in this branch. Every call resets it to an empty string at
                            // the top, so other areas show no shortcut.
                            this.selectMembersToolStripMenuItem.ShortcutKeyDisplayString = "Double-click";
                            this.selectMembersToolStripMenuItem.Visible = true;
                            this.selectCategoryMembersToolStripMenuItem.Visible = false;
                            this.selectColorMembersToolStripMenuItem.Visible = false;
                            this.toolStripSeparatorSelectors.Visible = true;

                            this.formatCategoryMembersToolStripMenuItem.Visible = false;
                            this.formatHorizontalAxisToolStripMenuItem.Visible = false;
                            this.formatVerticalAxisToolStripMenuItem.Visible = false;
                            this.formatDataSeriestoolStripMenuItem.Visible = false;
                            this.formatChartToolStripMenuItem.Visible = false;
                            this.formatLegendToolStripMenuItem.Visible = false;
                            this.formatLegendColorsToolStripMenuItem.Visible = false;
                            this.toolStripSeparatorFormat.Visible = false;

                            this.setAsMeasureAxisToolStripMenuItem.Visible = false;
                            this.toolStripSeparatorSetAsMeasureAxisSeperator.Visible = false;

                            this.toolStripMenuItemShowMemberCaptionWithFullPath.Visible = false;
                        }
                        else
                        {
                            // A cell in a table report's cellset. The micro chart items follow
                            // whether that particular cell holds a micro chart.
                            if (this.m_pivotTableRenderer.IsInCellset())
                            {
                                bool microChart = this.m_pivotTableRenderer.ActiveCellHasMicroChart();

                                this.editMicroChartDataSourceToolStripMenuItem.Visible = microChart;
                                this.formatMicroChartToolStripMenuItem.Visible = microChart;
                                this.selectMicroChartChartTypeToolStripMenuItem.Visible = microChart;
                                this.insertMicroChartstoolStripMenuItem.Visible = false;
                                this.toolStripSeparatorMicroCharts.Visible = microChart;

                                this.rollUpToolStripMenuItem.Visible = false;
                                this.drillDownToolStripMenuItem.Visible = false;
                                this.resetDrillDownListToolStripMenuItem.Visible = false;
                                this.keepMembersToolStripMenuItem.Visible = false;
                                this.toolStripMenuItemExcludeMembers.Visible = false;
                                this.toolStripSeparatorNavigation.Visible = false;
                                this.selectMembersToolStripMenuItem.Visible = false;
                                this.selectCategoryMembersToolStripMenuItem.Visible = false;
                                this.selectColorMembersToolStripMenuItem.Visible = false;
                                this.toolStripSeparatorSelectors.Visible = false;

                                this.formatCategoryMembersToolStripMenuItem.Visible = false;
                                this.formatHorizontalAxisToolStripMenuItem.Visible = false;
                                this.formatVerticalAxisToolStripMenuItem.Visible = false;
                                this.formatDataSeriestoolStripMenuItem.Visible = false;
                                this.formatChartToolStripMenuItem.Visible = false;
                                this.formatLegendToolStripMenuItem.Visible = false;
                                this.formatLegendColorsToolStripMenuItem.Visible = false;
                                this.toolStripSeparatorFormat.Visible = true;

                                this.toolStripSeparatorSort.Visible = false;
                                this.setAsMeasureAxisToolStripMenuItem.Visible = false;
                                this.toolStripSeparatorSetAsMeasureAxisSeperator.Visible = false;

                                if (m_pivotTableRenderer.Settings.ColorSettings.Count > 0)
                                {
                                    this.selectColorMembersToolStripMenuItem.Enabled = true;
                                }
                                else
                                {
                                    this.selectColorMembersToolStripMenuItem.Enabled = false;
                                }

                                this.toolStripMenuItemShowMemberCaptionWithFullPath.Visible = false;
                            }
                            else
                            {
                                // Outside every report area only the table format item is shown,
                                // and this is the only branch that sets it.
                                this.insertMicroChartstoolStripMenuItem.Visible = false;
                                this.editMicroChartDataSourceToolStripMenuItem.Visible = false;
                                this.formatMicroChartToolStripMenuItem.Visible = false;
                                this.selectMicroChartChartTypeToolStripMenuItem.Visible = false;
                                this.toolStripSeparatorMicroCharts.Visible = false;

                                this.formatCategoryMembersToolStripMenuItem.Visible = false;
                                this.formatHorizontalAxisToolStripMenuItem.Visible = false;
                                this.formatVerticalAxisToolStripMenuItem.Visible = false;
                                this.formatDataSeriestoolStripMenuItem.Visible = false;
                                this.formatChartToolStripMenuItem.Visible = false;
                                this.formatLegendToolStripMenuItem.Visible = false;
                                this.formatLegendColorsToolStripMenuItem.Visible = false;
                                this.formatTableToolStripMenuItem.Visible = true;
                                this.toolStripSeparatorFormat.Visible = false;

                                this.sortAscendingToolStripMenuItem.Visible = false;
                                this.sortDescendingToolStripMenuItem.Visible = false;
                                this.clearSortToolStripMenuItem.Visible = false;
                                this.toolStripSeparatorSort.Visible = false;

                                this.rollUpToolStripMenuItem.Visible = false;
                                this.drillDownToolStripMenuItem.Visible = false;
                                this.resetDrillDownListToolStripMenuItem.Visible = false;
                                this.keepMembersToolStripMenuItem.Visible = false;
                                this.toolStripMenuItemExcludeMembers.Visible = false;
                                this.toolStripSeparatorNavigation.Visible = false;
                                this.selectMembersToolStripMenuItem.Visible = false;
                                this.selectCategoryMembersToolStripMenuItem.Visible = false;
                                this.selectColorMembersToolStripMenuItem.Visible = false;
                                this.toolStripSeparatorSelectors.Visible = false;

                                this.setAsMeasureAxisToolStripMenuItem.Visible = false;
                                this.toolStripSeparatorSetAsMeasureAxisSeperator.Visible = false;

                                this.toolStripMenuItemShowMemberCaptionWithFullPath.Visible = false;
                            }
                        }
                    }
                }


            }
            return true;
        }

        /// <summary>
        /// Opens the data series format command when the browser control asks for it.
        /// </summary>
        private void olapBrowserControl_FormatSeriesEvent()
        {
            this.CmdFormatDataSeries();
        }


        /// <summary>
        /// After an MDX expression is edited in the control, the names tracker is updated.
        /// </summary>
        private void olapBrowserControl_MdxExpressionEditedDelegateEvent()
        {
            this.UpdateNamesTracker();
        }

        /// <summary>
        /// Chart reports with the pane visible save the control's settings, hide the pane and open
        /// the chart table editor. Other reports refresh only when UpdateReportOnLayoutChange is
        /// set.
        /// </summary>
        private void olapBrowserControl_QueryUpdateButtonPressedEvent()
        {
            ExcelUILanguageHelper hlp = new ExcelUILanguageHelper();
            try
            {
                CubeBrowserTaskPane ctp = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
                OlapControls.PivotTableControl pivotTableControl1 = ctp.OlapBrowserControl;

                if (pivotTableControl1.Settings.QueryHasCharts && ctp.Visible)
                {
                    this.SaveCurrentPivotTableSettings(pivotTableControl1);
                    this.HideReportPane();
                    this.CmdEditChartTable(true);
                }
                else
                {
                    if (pivotTableControl1.Settings.UpdateReportOnLayoutChange)
                        this.CmdRefreshReport();
                }
            }
            finally
            {
                // The language helper is disposed even if the save, the editor or the refresh
                // throws. The exception itself still propagates.
                if (hlp != null) hlp.Dispose();
            }

        }

        private void QueryExecutor_QueryCommandUpdateEvent(QueryExecutor.eQueryCommand command)
        {
        }

        /// <summary>
        /// Reports refresh progress in Excel's status bar. For reports without charts it also lets
        /// the user cancel with Escape by setting the ref cancel flag the renderer checks.
        /// </summary>
        private void m_pivotTableRenderer_ProgressUpdateEvent(int progress, ref bool cancel)
        {
            bool pivotTableHasNoChart = (m_pivotTableRenderer.Settings != null && m_pivotTableRenderer.Settings.QueryHasCharts == false);
            if (pivotTableHasNoChart)
            {
                // Pumps pending Windows messages so the key state and the UI stay current during a
                // long refresh. This happens only for reports without charts.
                Application.DoEvents();
                if (GetAsyncKeyState(Keys.Escape))
                {
                    cancel = true;
                }
            }

            try
            {
                // -1 marks the end. Setting StatusBar to false gives the status bar back to Excel.
                if (progress == -1)
                {
                    this.ExcelApp.StatusBar = false;
                }
                else
                {
                    // Values above 100 leave the status bar as it is. For example, 42 on a table
                    // report shows "Refreshing report 42%. Press ESC to cancel."
                    if (progress <= 100)
                    {
                        if (pivotTableHasNoChart)
                        {
                            this.ExcelApp.StatusBar = string.Format("Refreshing report {0}%. Press ESC to cancel.", progress);
                        }
                        else
                        {
                            this.ExcelApp.StatusBar = string.Format("Refreshing report {0}%", progress);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Renderer errors are routed to the same cube browser error list as query errors.
        /// </summary>
        private void m_pivotTableRenderer_DisplayErrorEvent(string errorMessage)
        {
            this.ShowErrorInCubeBrowser(errorMessage);
        }

        /// <summary>
        /// The message is also stored in m_pivotTableErrorString, after ShowErrorInCubeBrowser has
        /// set it to the same text.
        /// </summary>
        private void QueryExecutor_QueryErrorEvent(Exception ex)
        {
            this.ShowErrorInCubeBrowser(ex.Message);
            m_pivotTableErrorString = ex.Message;
        }

        /// <summary>
        /// Shows one error for the active report and keeps its text in m_pivotTableErrorString.
        /// m_activePivotTableSettings must not be null here, because its LongName is read.
        /// </summary>
        private void ShowErrorInCubeBrowser(string errorMessage)
        {
            OlapControls.ErrorList errorList = new ErrorList();
            // The entry is pipe-separated: message, report long name, then -1. A message "Timeout"
            // on report VisualTable2 gives "Timeout|VisualTable2|-1".
            errorList.AddError(errorMessage + "|" + m_activePivotTableSettings.LongName + "|-1", "To correct the error edit the report.");
            this.ShowErrorList(errorList);

            m_pivotTableErrorString = errorMessage;
        }

        /// <summary>
        /// do resize grid must not be called in synchronous mode, what is the normal mode in excel
        /// </summary>
        private void timerResizeGrid_Tick(object sender, EventArgs e)
        {
            CubeBrowserTaskPane ctp = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl pivotTableControl1 = ctp.OlapBrowserControl;

            // Stopped first so each Start gives one run. It returns without work while no workbook
            // is bound or a render is in progress.
            timerResizeGrid.Stop();
            if (m_pivotTableRenderer.Workbook == null ||
                m_pivotTableRenderer.IsRendering )
            {
                return;
            }

            using (ExcelUILanguageHelper hlp = new ExcelUILanguageHelper())
            {
                try
                {
                    string workbookName1 = m_pivotTableRenderer.Workbook.Name;
                    if (m_activePivotTableSettings != null)
                    {
                        // Chart reports resize their grid when cell sizes have changed. Reports
                        // with micro charts, checked below, are fully refreshed when a micro chart
                        // column width has changed.
                        if (m_activePivotTableSettings.QueryHasCharts)
                        {
                            this.RecalculateMetricsIfCellsetIsEmptyOrPositionhasChanged();

                            if (m_pivotTableRenderer.Workbook != null && m_pivotTableRenderer.HasCellSizeChanged())
                            {
                                //------we have to remove camera references, because they disturb the server plugin,
                                //------becouse the name of the camera reference is changing
                                OlapControls.ErrorList errorList = new ErrorList();
                                bool noErrorFound = RemoveCameraReferences(errorList);
                                if (noErrorFound == false)
                                {
                                    ShowErrorList(errorList);
                                }

                                // Excel events are turned off while the grid is resized and saved.
                                // The finally block turns them back on and restores camera
                                // references even if resizing or saving throws.
                                m_pivotTableRenderer.DisableAllExcelEvents();
                                try
                                {
                                    // An undo entry is pushed only when RezizeGrid2 reports true.
                                    // The data is saved in either case.
                                    if (m_pivotTableRenderer.RezizeGrid2())
                                    {
                                        if (m_undoStackPush)
                                        {
                                            pivotTableControl1.UndoStackPush();
                                        }
                                    }

                                    this.SaveWorkbookData();
                                }
                                finally
                                {
                                    m_pivotTableRenderer.EnableAllExcelEvents();
                                    ResetCameraReferences();
                                }
                            }
                        }
                        else
                        {
                            if (m_activePivotTableSettings.QueryHasMicroCharts)
                            {
                                this.RecalculateMetricsIfCellsetIsEmptyOrPositionhasChanged();
                                if (m_pivotTableRenderer.Workbook != null && m_pivotTableRenderer.HasMicroChartColumnWidthChanged())
                                {
                                    // For micro chart columns, a full report refresh is used
                                    // instead of a grid resize.
                                    this.CmdRefreshReport();
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes the active workbook's settings, the current report settings, the report list and
        /// the connections, in that order. It does not write embedded cube projects or user
        /// defaults, and it does nothing when no workbook is active.
        /// </summary>
        private void SaveWorkbookData()
        {
            CubeBrowserTaskPane ctp = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl pivotTableControl1 = ctp.OlapBrowserControl;
            Excel.Workbook activeWorkbook = ExcelApp.ActiveWorkbook;

            if (activeWorkbook != null)
            {
                this.SaveWorkbookSettings(activeWorkbook);

                // Runs before SavePivotTableList, so whatever it records from the control is
                // already in place when the list is written.
                this.SaveCurrentPivotTableSettings(pivotTableControl1);

                this.SavePivotTableList(activeWorkbook);

                this.SaveConnections(activeWorkbook);
            }
        }

        /// <summary>
        /// Loads settings, connections and the report list before SetVariableListOfAllPivotTables
        /// and SetChartHandlers, which run on the lists loaded just before them. A null workbook is
        /// ignored.
        /// </summary>
        private void LoadWorkbookData(Excel.Workbook workbook)
        {
            if (workbook != null)
            {
                this.LoadWorkbookSettings(workbook);
                this.LoadConnections(workbook);
                this.LoadPivotTableList(workbook);
                this.SetVariableListOfAllPivotTables(workbook);
                this.LoadEmbeddedCubeProject(workbook);
                this.SetChartHandlers(workbook);
            }

        }

        /// <summary>
        /// Calls the workbook's EnableConnections method by late binding through reflection instead
        /// of through the typed interop interface.
        /// </summary>
        private void EnableWorkbookConnection(Excel.Workbook wb)
        {
            wb.GetType().InvokeMember("EnableConnections", BindingFlags.InvokeMethod, null, wb, null);
        }

    }
}
