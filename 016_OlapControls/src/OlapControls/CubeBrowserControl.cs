/*
 * Hosts an OLAP pivot report in two parts: a SpreadsheetGear workbook view that shows the rendered
 * result, and a PivotTableControl beside it that holds the connection, the cube and the layout
 * settings. Toolbar clicks and context-menu items go to the Cmd methods. These change the renderer
 * or the settings and usually finish with RefreshReport, which runs the query through the
 * renderer, pushes an undo step and raises CubeBrowserErrorEvent with any error text the
 * renderer's events collected. UpdateCubeBowserTools works out which tools are enabled or checked
 * from the connection, the region of the active cell and the settings. While it runs,
 * m_disableEvents makes the click handlers ignore events raised by its own changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml.XPath;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using Microsoft.Win32;
using Microsoft.AnalysisServices.AdomdClient;

using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using SpreadsheetGear.Drawing;


namespace OlapControls
{
    public partial class CubeBrowserControl : UserControl
    {
        /// <summary>
        /// Set to true only while UpdateCubeBowserTools writes tool states. Setting a state
        /// button's Checked can raise ToolClick, and the handlers that test this flag return early
        /// instead of running their command again.
        /// </summary>
        private bool m_disableEvents = false;

        /// <summary>
        /// Runs the MDX query and draws the result into the workbook view. Every command that
        /// changes the report goes through this object, and its error events feed m_mdxErrorString.
        /// </summary>
        private PivotTableRendererSSG m_pivotTableRenderer;
        private int m_zoom = 100;

        /// <summary>
        /// Collects error text from the renderer's DisplayErrorEvent and the executor's
        /// QueryErrorEvent while a query runs. RefreshReport clears it before each run and reports
        /// it afterwards if it is not empty.
        /// </summary>
        private string m_mdxErrorString;

        /// <summary>
        /// When true, RefreshReport records an undo step after rendering. CmdUndo and CmdRedo set
        /// it to false for the length of their replay and then set it back to true.
        /// </summary>
        private bool m_undoStackPush = true;

        /// <summary>
        /// Raised with a message when a refresh finds the connection closed or the query produced
        /// error text. It is only raised when a handler is attached.
        /// </summary>
        public delegate void CubeBrowserErrorDelegate(String errorString);
        public event CubeBrowserErrorDelegate CubeBrowserErrorEvent;

        /// <summary>
        /// The designer controls must exist before the renderer is wired to them, so
        /// InitializeComponent comes first. The renderer's error and command-update events are
        /// attached before any query can run.
        /// </summary>
        public CubeBrowserControl()
        {
            this.InitializeComponent();

            m_pivotTableRenderer = new PivotTableRendererSSG();
            m_pivotTableRenderer.QueryExecutor.QueryErrorEvent += new QueryExecutor.QueryErrorDelegate(QueryExecutor_QueryErrorEvent);
            m_pivotTableRenderer.DisplayErrorEvent += new PivotTableRenderer.DisplayErrorDelegate(m_pivotTableRenderer_DisplayErrorEvent);
            m_pivotTableRenderer.QueryExecutor.QueryCommandUpdateEvent += new QueryExecutor.QueryCommandUpdateDelegate(QueryExecutor_QueryCommandUpdateEvent);

            // The workbook set is created with an en-US culture, so number and date parsing inside
            // the sheet does not depend on the machine's regional settings.
            IWorkbookSet workbookSet = SpreadsheetGear.Factory.GetWorkbookSet(new System.Globalization.CultureInfo("EN-US"));
            IWorkbook workbook = workbookSet.Workbooks.Add();
            this.workbookViewCubeBrowser.ActiveWorkbook = workbook;

            // Changes to the workbook from the UI go between GetLock and ReleaseLock. Here the
            // sheet tabs are hidden and the first column is narrowed to a width of 2.
            this.workbookViewCubeBrowser.GetLock();
            this.workbookViewCubeBrowser.ActiveWorkbook.WindowInfo.DisplayWorkbookTabs = false;
            this.workbookViewCubeBrowser.ActiveWorkbook.Worksheets[0].Cells[0, 0].ColumnWidth = 2;
            this.workbookViewCubeBrowser.ReleaseLock();

            // Gives the renderer the view, the sheet and the workbook it draws into, plus the
            // member-browser control whose settings define the query. This must happen after the
            // workbook is attached to the view above.
            m_pivotTableRenderer.WorkbookView = this.workbookViewCubeBrowser;
            m_pivotTableRenderer.Worksheet = this.workbookViewCubeBrowser.ActiveWorksheet;
            m_pivotTableRenderer.Workbook = this.workbookViewCubeBrowser.ActiveWorkbook;

            m_pivotTableRenderer.OlapBrowserControl = this.olapBrowserControl;



        }

        /// <summary>
        /// Stores the text without raising anything. RefreshReport raises it once the run has
        /// finished.
        /// </summary>
        private void m_pivotTableRenderer_DisplayErrorEvent(String statusText)
        {
            m_mdxErrorString = statusText;
        }

        /// <summary>
        /// Keeps only the exception's message, so the caller of RefreshReport sees an error string,
        /// not the exception.
        /// </summary>
        private void QueryExecutor_QueryErrorEvent(Exception ex)
        {
            m_mdxErrorString = ex.Message;
        }

        /// <summary>
        /// The setter replaces the field only. It does not update the renderer's OlapBrowserControl
        /// link made in the constructor, and it does not move event handlers.
        /// </summary>
        public PivotTableControl OLAPBrowserControl
        {
            get { return this.olapBrowserControl; }
            set { this.olapBrowserControl = value; }
        }

        public PivotTableRenderer QueryRenderer
        {
            get { return m_pivotTableRenderer; }
        }

        /// <summary>
        /// Reads and writes the zoom of the active worksheet directly; the m_zoom field is not
        /// involved. The setter takes the workbook lock around the write.
        /// </summary>
        public int Zoom
        {
            get { return this.workbookViewCubeBrowser.ActiveWorksheet.WindowInfo.Zoom; }
            set
            {
                this.workbookViewCubeBrowser.GetLock();
                this.workbookViewCubeBrowser.ActiveWorksheet.WindowInfo.Zoom = value;
                this.workbookViewCubeBrowser.ReleaseLock();
            }
        }

        public bool ShowHiddenObjects
        {
            get { return this.olapBrowserControl.ShowHiddenObjects;}
            set { this.olapBrowserControl.ShowHiddenObjects = value;
            }
        }

        
        /// <summary>
        /// Passes through to the member-browser control. RefreshReport tests this same connection
        /// for being open before it runs anything.
        /// </summary>
        public AdomdConnection Connection
        {
            get { return this.olapBrowserControl.Connection; }
            set { this.olapBrowserControl.Connection = value; }
        }

        public String CubeName
        {
            get { return olapBrowserControl.CubeName; }
            set { this.olapBrowserControl.CubeName = value; }
        }

        /// <summary>
        /// Sets the first toolbar state once the control is loaded, and hides the categories report
        /// area of the side control.
        /// </summary>
        private void CubeBrowserControl_Load(object sender, EventArgs e)
        {
            UpdateCubeBowserTools();
            olapBrowserControl.CategoriesReportAreaVisible = false;

        }

        // cancle running query!
        public void CmdCancelQuery()
        {
            try
            {
                m_pivotTableRenderer.QueryExecutor.Cancel();
            }
            catch (Exception)
            { 
                
            }

        }
        
        /// <summary>
        /// Refreshes without resetting the renderer's internal metrics. This overload is the one
        /// that most commands use.
        /// </summary>
        public void RefreshReport()
        {
            RefreshReport(false);
        }

        /// <summary>
        /// Does nothing except raise an error when the connection is null or not Open. Otherwise it
        /// clears the error text, records the active cell address, renders, optionally pushes undo,
        /// and then reports any error that the events caught during the run.
        /// </summary>
        public void RefreshReport(bool resetInternalMetrics)
        {
            if (this.OLAPBrowserControl.Connection == null ||  this.OLAPBrowserControl.Connection.State != ConnectionState.Open)
            {
                if (CubeBrowserErrorEvent != null)
                {
                    this.CubeBrowserErrorEvent("Connections is closed!");
                }
                return;
            }

            // Must be cleared before the run, because the error handlers only ever write to this
            // field. An old message would otherwise be reported again after a successful query.
            m_mdxErrorString = "";
            m_pivotTableRenderer.RemeberCellAddress();
            m_pivotTableRenderer.RunAndDisplay(resetInternalMetrics);

            // The undo step is pushed even when the run produced an error, because the push is not
            // tied to m_mdxErrorString.
            if (m_undoStackPush)
                olapBrowserControl.UndoStackPush();

            if (!string.IsNullOrEmpty(m_mdxErrorString))
            {
                if (this.CubeBrowserErrorEvent != null)
                {
                    this.CubeBrowserErrorEvent(m_mdxErrorString);
                }
            }
        }

        /// <summary>
        /// The executor raises this when its command state changes, so the toolbar is refreshed in
        /// response.
        /// </summary>
        private void QueryExecutor_QueryCommandUpdateEvent(QueryExecutor.eQueryCommand command)
        {
            UpdateCubeBowserTools();
        }


        /// <summary>
        /// Builds three groups of tool states. Editing tools need a connection, a cell in the
        /// report and a non-empty query. Chart tools also need a query with charts. Query and undo
        /// tools need only a connection and a cell in the report. Example: with the active cell
        /// outside the axes, cellset and filter, inCellTable is false, so every tool listed here is
        /// disabled.
        /// </summary>
        public void UpdateCubeBowserTools()
        {
            m_disableEvents = true;


            // Requires both a connection and a settings object, because the later branches read
            // olapBrowserControl.Settings without checking it for null.
            bool connectionExists = (this.olapBrowserControl.Connection != null && this.olapBrowserControl.Settings != null);
            // True when the active cell is on an axis, in the data cells or in the filter area.
            // Any other cell counts as outside the report.
            bool inCellTable = m_pivotTableRenderer.IsInAxes() || m_pivotTableRenderer.IsInCellset() || m_pivotTableRenderer.IsInFilter();
            
            
            bool emptyQuery = inCellTable && (m_pivotTableRenderer.Settings != null && m_pivotTableRenderer.Settings.QueryIsEmpty);
            bool queryHasEverything = inCellTable && (m_pivotTableRenderer.Settings != null && m_pivotTableRenderer.Settings.QueryHasCharts);
            
            if (connectionExists&& inCellTable &&  !emptyQuery)  //empty query cannot be sorted
            {
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonSwapAxis"]).SharedProps.Enabled = true;
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonClearReport"]).SharedProps.Enabled = true;
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonSortDescending"]).SharedProps.Enabled = true;
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonSortAscending"]).SharedProps.Enabled = true;
            }
            else
            {
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonSwapAxis"]).SharedProps.Enabled = false;
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonClearReport"]).SharedProps.Enabled = false;
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonSortDescending"]).SharedProps.Enabled = false;
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonSortAscending"]).SharedProps.Enabled = false;
            }
             



            // The gridline checkboxes are set from the stored settings while m_disableEvents is
            // true. The ToolClick this may raise is therefore ignored, and the settings are not
            // written back.
            if (connectionExists && inCellTable && queryHasEverything)
            {

                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonChartType"]).SharedProps.Enabled = true;
                ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonShowDatalabels"]).SharedProps.Enabled = true;
                ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonShowHorizontalGridlines"]).SharedProps.Enabled = true;
                ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonShowVerticalGridlines"]).SharedProps.Enabled = true;

                if (olapBrowserControl.Settings.ShowHorizontalGridlines)
                    ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonShowHorizontalGridlines"]).Checked = true;
                else
                    ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonShowHorizontalGridlines"]).Checked = false;

                if (olapBrowserControl.Settings.ShowVerticalGridlines)
                    ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonShowVerticalGridlines"]).Checked = true;
                else
                    ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonShowVerticalGridlines"]).Checked = false;
            }
            else
            {

                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonChartType"]).SharedProps.Enabled = false;
                ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonShowHorizontalGridlines"]).SharedProps.Enabled = false;
                ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonShowVerticalGridlines"]).SharedProps.Enabled = false;
                ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonShowDatalabels"]).SharedProps.Enabled = false;
                ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonShowHorizontalGridlines"]).SharedProps.Enabled = false;
                ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonShowVerticalGridlines"]).SharedProps.Enabled = false;

            }




            // Cancel Query is disabled in both branches. Undo and Redo are first enabled and then
            // overwritten below by the control's UndoEnabled and RedoEnabled.
            if (!connectionExists ||!inCellTable ) 
            {
                ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonAutoQuery"]).SharedProps.Enabled = false;
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonRunQuery"]).SharedProps.Enabled = false;
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonRedo"]).SharedProps.Enabled = false;
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonUndo"]).SharedProps.Enabled = false;
                
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonCancelQuery"]).SharedProps.Enabled = false;
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonVisualTotals"]).SharedProps.Enabled = false;
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonPivotTableOptions"]).SharedProps.Enabled = false;
            }
            else
            {
                ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonAutoQuery"]).SharedProps.Enabled = true;
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonRunQuery"]).SharedProps.Enabled = true;
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonRedo"]).SharedProps.Enabled = true;
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonUndo"]).SharedProps.Enabled = true;

                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonCancelQuery"]).SharedProps.Enabled = false;//only Enabled while doing query
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonVisualTotals"]).SharedProps.Enabled = true;
                ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonPivotTableOptions"]).SharedProps.Enabled = true;

                // Makes the Auto Query button show the stored UpdateReportOnLayoutChange value.
                // CmdAutoQuery writes the value back when the user toggles the button.
                if (olapBrowserControl.Settings.UpdateReportOnLayoutChange)
                    ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonAutoQuery"]).Checked = true;

                else
                    ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonAutoQuery"]).Checked = false;

                if (olapBrowserControl.UndoEnabled== true)
                    ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonUndo"]).SharedProps.Enabled = true;
                else
                    ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonUndo"]).SharedProps.Enabled = false;

                if (olapBrowserControl.RedoEnabled == true)
                    ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonRedo"]).SharedProps.Enabled = true;
                else
                    ((ButtonTool)this.ultraToolbarsManager.Tools["ButtonRedo"]).SharedProps.Enabled = false;

            }

            

            m_disableEvents = false;
        }

        /// <summary>
        /// Each drill command changes the renderer's state for the active cell and then re-runs the
        /// query so the sheet shows the change.
        /// </summary>
        private void CmdResetDrillDownList() 
        {
            m_pivotTableRenderer.ResetDrillDownList();
            RefreshReport();
        }

        private void CmdRollUp()
        {
            m_pivotTableRenderer.RollUp();
            RefreshReport();
        }

        private void CmdDrillDown()
        {
            // Drill down is carried out by the renderer's DoubleClick handling of the active cell.
            // The grid's own double-click in workbookViewCubeBrowser_MouseDown reaches this same
            // method.
            m_pivotTableRenderer.DoubleClick();
            RefreshReport();
        }


        /// <summary>
        /// Collects the selected cells as row and column pairs, stopping at 100, and passes them to
        /// the renderer to keep. Example: 150 selected cells give a list of the first 100, an error
        /// box, and then a refresh with those 100. A selection of exactly 100 cells also sets the
        /// flag, because the check runs after each add.
        /// </summary>
        private void CmdKeepMembers() 
        {
            List<PivotTableRenderer.CellPos> CellPosList = new List<PivotTableRenderer.CellPos>();
 
            int count = 0;
            bool maxCountReachted = false;
            PivotTableRenderer.CellPos cellPos;
            foreach (IRange rng in  m_pivotTableRenderer.Worksheet.WindowInfo.RangeSelection.Cells)
            {
                cellPos = new PivotTableRenderer.CellPos();
                cellPos.Row = rng.Row;
                cellPos.Column = rng.Column;

                CellPosList.Add(cellPos);
                count++;

                if (count >= 100)
                {
                    maxCountReachted = true;
                    break;
                }
            }

            if(maxCountReachted)
                MessageBox.Show("Too many members selected.\nYou can only keep up to 100 members.", "Keep Members Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            // Runs even after the limit message, so the cells collected before the stop are still
            // kept.
            m_pivotTableRenderer.KeepMembers(CellPosList);
            RefreshReport();
        }

        /// <summary>
        /// Edits the member-browser settings in a modal dialog. The result is written back and the
        /// report refreshed only when the user presses OK. The dialog is told that this is not an
        /// Excel pivot table.
        /// </summary>
        private void CmdPivotTableOptions()
        {
            using (PivotTableOptionsDialog dlg = new PivotTableOptionsDialog())
            {
                dlg.OlapBrowserControlSettings = olapBrowserControl.Settings;
                dlg.IsExcelPivotTable = false;

                if(dlg.ShowDialog() ==DialogResult.OK) 
                {
                    olapBrowserControl.Settings = dlg.OlapBrowserControlSettings;
                    RefreshReport();
                }
            }
        }

        /// <summary>
        /// Shows the chart defaults dialog. Its result is ignored and no refresh follows.
        /// </summary>
        private void CmdChartDefaults()
        {
            using (ChartDefaultsDialog dlg = new ChartDefaultsDialog())
            {
                dlg.ShowDialog();
            }
        }
        /// <summary>
        /// Records the active cell address before the chart type dialog opens. No refresh is called
        /// here.
        /// </summary>
        private void CmdChartType()
        {
            m_pivotTableRenderer.RemeberCellAddress();
            olapBrowserControl.ChartTypeDialog();
        }

        /// <summary>
        /// Raised by the side control when its update button is pressed. It refreshes only when
        /// auto query is on, so nothing happens while the settings object is null or the flag is
        /// off.
        /// </summary>
        private void olapBrowserControl_QueryUpdateButtonPressedEvent()
        {
            if (this.olapBrowserControl.Settings != null && this.olapBrowserControl.Settings.UpdateReportOnLayoutChange)
                RefreshReport();
        }

        /// <summary>
        /// Copies the toggle state of the Auto Query button into the settings. It then re-syncs the
        /// toolbar, which sets Checked to the same value while events are disabled.
        /// </summary>
        private void CmdAutoQuery()
        {
            if (((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonAutoQuery"]).Checked)
                olapBrowserControl.Settings.UpdateReportOnLayoutChange = true;
            else
                olapBrowserControl.Settings.UpdateReportOnLayoutChange = false;

            UpdateCubeBowserTools();
        }

        /// <summary>
        /// Reads the vertical axis settings, and the scale settings for the measure under the
        /// active cell, into locals, then shows them in the axis dialog. Gridline flags are written
        /// into the axis settings before the dialog opens and read back after OK, so the dialog and
        /// the gridline toolbar buttons stay in step.
        /// </summary>
        private void CmdFormatVerticalAxis()
        {
            AxisSettings vertAxisSettings = null;
            AxisScaleSettings vertAxisScaleSettings = null;

            olapBrowserControl.Settings.GetVerticalAxisSettings(ref vertAxisSettings);
            olapBrowserControl.Settings.GetVerticalAxisScaleSettings(ref vertAxisScaleSettings, m_pivotTableRenderer.GetAxisMeasureOfActiveCell());

            using (FormatAxisDialog dlg = new FormatAxisDialog())
            {


                olapBrowserControl.Settings.WriteGridLineSettingsToAxisSettings();
                dlg.AxisSettings = vertAxisSettings;
                dlg.AxisScaleSettings = vertAxisScaleSettings;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    vertAxisSettings = dlg.AxisSettings;
                    vertAxisScaleSettings = dlg.AxisScaleSettings;

                    olapBrowserControl.Settings.ReadGridLineSettingsFromAxisSettings();
                    

                    RefreshReport();
                }
            }


        }

        /// <summary>
        /// Mirrors CmdFormatVerticalAxis with the horizontal axis getters. The same gridline write
        /// before the dialog and read after OK applies.
        /// </summary>
        private void CmdFormatHorizontalAxis()
        {
            AxisSettings horizontalAxisSettings = null;
            AxisScaleSettings horizontalAxisScaleSettings = null;

            olapBrowserControl.Settings.GetHorizontalAxisSettings(ref horizontalAxisSettings);
            olapBrowserControl.Settings.GetHorizontalAxisScaleSettings(ref horizontalAxisScaleSettings, m_pivotTableRenderer.GetAxisMeasureOfActiveCell());

            using (FormatAxisDialog dlg = new FormatAxisDialog())
            {


                olapBrowserControl.Settings.WriteGridLineSettingsToAxisSettings();
                dlg.AxisSettings = horizontalAxisSettings;
                dlg.AxisScaleSettings = horizontalAxisScaleSettings;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    horizontalAxisSettings = dlg.AxisSettings;
                    horizontalAxisScaleSettings = dlg.AxisScaleSettings;

                    olapBrowserControl.Settings.ReadGridLineSettingsFromAxisSettings();


                    RefreshReport();
                }
            }


        }

        /// <summary>
        /// Hands the series list and chart formats to the dialog. On OK it stores the dialog's
        /// versions back into the settings and refreshes. Cancel leaves the settings as they were.
        /// </summary>
        private void CmdFormatDataSeries()
        {
            using (FormatSeriesDialog dlg = new FormatSeriesDialog())
            {
                dlg.SeriesFormatSettingsList = olapBrowserControl.Settings.ChartSeriesFormatSettings;
                dlg.ChartFormatSetttings = olapBrowserControl.Settings.ChartFormatSetttings;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    olapBrowserControl.Settings.ChartSeriesFormatSettings = dlg.SeriesFormatSettingsList;
                    olapBrowserControl.Settings.ChartFormatSetttings = dlg.ChartFormatSetttings;
                    RefreshReport();
                }
            }
        }

        /// <summary>
        /// Same pattern as CmdFormatDataSeries, but only for the chart format settings.
        /// </summary>
        private void CmdFormatChartAreaAndPlotArea()
        {
            using (FormatChartAndPlotAreaDialog dlg = new FormatChartAndPlotAreaDialog())
            {
                dlg.ChartFormatSetttings = olapBrowserControl.Settings.ChartFormatSetttings;
                
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    olapBrowserControl.Settings.ChartFormatSetttings = dlg.ChartFormatSetttings;
                    RefreshReport();
                }
            }


        }

        /// <summary>
        /// Swaps rows and columns in the side control and re-syncs the toolbar. No refresh is
        /// called directly here.
        /// </summary>
        private void CmdSwapAxis()
        {
            olapBrowserControl.SwapAxis();
            UpdateCubeBowserTools();
        }


        /// <summary>
        /// Clears the layout and resets the chart cell size to 60 wide by 200 high before
        /// refreshing. Tools are re-synced afterwards because an empty query turns off the sort,
        /// swap and clear buttons.
        /// </summary>
        private void CmdClearReport()
        {
            olapBrowserControl.ClearReport();

            m_pivotTableRenderer.Settings.ChartCellWidth = 60;
            m_pivotTableRenderer.Settings.ChartCellHeight= 200;

            RefreshReport();

            UpdateCubeBowserTools();
        }



        /// <summary>
        /// Sort(false) is descending and Sort(true) is ascending, as the two command methods show.
        /// The direction applies to the renderer's active cell.
        /// </summary>
        private void CmdSortDescending()
        {
            m_pivotTableRenderer.Sort(false);
            RefreshReport();
        }

        private void CmdSortAscending()
        {
            m_pivotTableRenderer.Sort(true);
            RefreshReport();
        }

        /// <summary>
        /// Each toggle command copies its state button's Checked value into the matching setting
        /// and refreshes, so the button is the source of the new value.
        /// </summary>
        private void CmdShowDataLabels()
        {
            olapBrowserControl.Settings.ShowDataLabels = ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonShowDataLabels"]).Checked;
            RefreshReport();
        }

        private void CmdVisualTotals()
        {
            olapBrowserControl.Settings.VisualTotals = ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonVisualTotals"]).Checked;
            RefreshReport();
        }

        private void CmdShowHorizontalGridlines()
        {
            olapBrowserControl.Settings.ShowHorizontalGridlines = ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonShowHorizontalGridlines"]).Checked;
            RefreshReport();
        }

        private void CmdShowVerticalGridlines()
        {
            olapBrowserControl.Settings.ShowVerticalGridlines = ((StateButtonTool)this.ultraToolbarsManager.Tools["ButtonShowVerticalGridlines"]).Checked;
            RefreshReport();

        }

        private void drillDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CmdDrillDown();
        }

        private void rollUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CmdRollUp();
        }

        private void resetDrillDownListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CmdResetDrillDownList();
        }


        private void runQueryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshReport();
        }

        private void keepMembersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CmdKeepMembers();
        }


        /// <summary>
        /// Chooses the menu items by where the right-click landed: an axis member, a chart cell, a
        /// plain data cell or the filter area. Anywhere else the menu is cancelled. The shortcut
        /// text and the sort items are reset at the top because the filter branch hides them.
        /// </summary>
        private void contextMenuStripCubeBrowserGrid_Opening(object sender, CancelEventArgs e)
        {
            Member currentMember;
            MemberBrowserSettings memberBrowserSettings = null;

            selectMembersToolStripMenuItem.ShortcutKeyDisplayString = "";

            sortAscendingToolStripMenuItem.Visible = true;
            sortDescendingToolStripMenuItem.Visible = true;
            clearSortToolStripMenuItem.Visible = true;
            toolStripSeparatorSort.Visible = true;

            // Axis member: shows the drill and member items and hides the formatting items. The
            // independent-scales item appears only when the query has charts.
            if(m_pivotTableRenderer.GetActiveMemberOnAxis(out currentMember,out memberBrowserSettings))
            {
                rollUpToolStripMenuItem.Visible = true;
                drillDownToolStripMenuItem.Visible = true;
                resetDrillDownListToolStripMenuItem.Visible = true;
                keepMembersToolStripMenuItem.Visible = true;
                toolStripSeparatorDrillDown.Visible = true;

                selectMembersToolStripMenuItem.Visible = true;
                selectMembersToolStripMenuItem.Visible = true;
                selectSeriesMembersToolStripMenuItem.Visible = false;
                selectCategoriesMembersToolStripMenuItem.Visible = false;
                toolStripSeparatorSelectMembers.Visible = true;

                if (olapBrowserControl.Settings.QueryHasCharts)
                {
                    toolStripSeparatorSort.Visible = true;
                    setAsMeasureAxisToolStripMenuItem.Visible = true;
                }
                else
                {
                    toolStripSeparatorSort.Visible = false;
                    setAsMeasureAxisToolStripMenuItem.Visible = false;
                }

                // A member with no children cannot be drilled into, so Drill Down stays visible
                // but is disabled.
                if(currentMember.ChildCount==0)
                    this.drillDownToolStripMenuItem.Enabled=false;
                else
                    this.drillDownToolStripMenuItem.Enabled = true;


                // The item is checked when the clicked member's hierarchy is the one already drawn
                // without a common scale. setAsMeasureAxisToolStripMenuItem_Click reads this
                // check.
                if (olapBrowserControl.Settings.HierachyWithoutCommonScale == memberBrowserSettings.Hierarchy.UniqueName)
                {
                    this.setAsMeasureAxisToolStripMenuItem.Checked = true;
                }
                else
                {
                    this.setAsMeasureAxisToolStripMenuItem.Checked = false;
                }

                formatChartAreaAndPlotAreaToolStripMenuItem.Visible = false;
                formatDataSeriesToolStripMenuItem.Visible = false;
                formatHorizontalAxisToolStripMenuItem.Visible = false;
                formatVerticallAxisToolStripMenuItem.Visible = false;
                toolStripSeparatorFormatAxis.Visible = false;


            }
            else if (m_pivotTableRenderer.IsInCellset()&& m_pivotTableRenderer.Settings.QueryHasCharts)
            {
                rollUpToolStripMenuItem.Visible = false;
                drillDownToolStripMenuItem.Visible = false;
                resetDrillDownListToolStripMenuItem.Visible = false;
                keepMembersToolStripMenuItem.Visible = false;
                toolStripSeparatorDrillDown.Visible = false;

                selectMembersToolStripMenuItem.Visible = false;
                selectSeriesMembersToolStripMenuItem.Visible = true;
                selectCategoriesMembersToolStripMenuItem.Visible = true;
                toolStripSeparatorSelectMembers.Visible = true;

                toolStripSeparatorSort.Visible = false;
                setAsMeasureAxisToolStripMenuItem.Visible = false;

                if (olapBrowserControl.Settings.ColorSettings.Count> 0)
                {
                    selectCategoriesMembersToolStripMenuItem.Enabled = true;
                }
                else
                {
                    selectCategoriesMembersToolStripMenuItem.Enabled = false;
                }
                formatChartAreaAndPlotAreaToolStripMenuItem.Visible = true;
                formatDataSeriesToolStripMenuItem.Visible = true;
                formatHorizontalAxisToolStripMenuItem.Visible = true;
                formatVerticallAxisToolStripMenuItem.Visible = true;
                toolStripSeparatorFormatAxis.Visible = true;


            }
            else if (m_pivotTableRenderer.IsInCellset() )
            {
                rollUpToolStripMenuItem.Visible = false;
                drillDownToolStripMenuItem.Visible = false;
                resetDrillDownListToolStripMenuItem.Visible = false;
                keepMembersToolStripMenuItem.Visible = false;
                toolStripSeparatorDrillDown.Visible = false;

                selectMembersToolStripMenuItem.Visible = false;
                selectSeriesMembersToolStripMenuItem.Visible = false;
                selectCategoriesMembersToolStripMenuItem.Visible = false;
                toolStripSeparatorSelectMembers.Visible = false;

                toolStripSeparatorSort.Visible = false;
                setAsMeasureAxisToolStripMenuItem.Visible = false;



                formatChartAreaAndPlotAreaToolStripMenuItem.Visible = false;
                formatDataSeriesToolStripMenuItem.Visible = false;
                formatHorizontalAxisToolStripMenuItem.Visible = false;
                formatVerticallAxisToolStripMenuItem.Visible = false;
                toolStripSeparatorFormatAxis.Visible = false;


            }
            else if (m_pivotTableRenderer.IsInFilter())
            {
                selectMembersToolStripMenuItem.ShortcutKeyDisplayString = "Double-click";

                toolStripSeparatorRefresh.Visible = false;
                rollUpToolStripMenuItem.Visible = false;
                drillDownToolStripMenuItem.Visible = false;
                resetDrillDownListToolStripMenuItem.Visible = false;
                keepMembersToolStripMenuItem.Visible = false;
                toolStripSeparatorDrillDown.Visible = false;

                selectMembersToolStripMenuItem.Visible = true;
                selectSeriesMembersToolStripMenuItem.Visible = false;
                selectCategoriesMembersToolStripMenuItem.Visible = false;
                toolStripSeparatorSelectMembers.Visible = true;

                sortAscendingToolStripMenuItem.Visible = false;
                sortDescendingToolStripMenuItem.Visible = false;
                clearSortToolStripMenuItem.Visible = false;
                toolStripSeparatorSort.Visible = false;
                setAsMeasureAxisToolStripMenuItem.Visible = false;



                formatChartAreaAndPlotAreaToolStripMenuItem.Visible = false;
                formatDataSeriesToolStripMenuItem.Visible = false;
                formatHorizontalAxisToolStripMenuItem.Visible = false;
                formatVerticallAxisToolStripMenuItem.Visible = false;
                toolStripSeparatorFormatAxis.Visible = false;


            }
            else
            {
                // Setting Cancel keeps the menu from opening at all outside the report areas.
                e.Cancel = true;
            }

        }

        /// <summary>
        /// Both sort handlers call the renderer directly with the same direction as the matching
        /// toolbar command, then refresh.
        /// </summary>
        private void sortDescendingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_disableEvents)
                return;
            m_pivotTableRenderer.Sort(false);
            RefreshReport();
        }

        private void sortAscendingToolStripMenuItem_Click(object sender, EventArgs e)
        {

            m_pivotTableRenderer.Sort(true);

            RefreshReport();
        }

        /// <summary>
        /// Removes the renderer's sort and re-runs the query.
        /// </summary>
        private void clearSortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_pivotTableRenderer.ClearSort();
            RefreshReport();
        }

        /// <summary>
        /// In the filter area it edits the filter's settings. Elsewhere it edits the settings of
        /// the active axis member's hierarchy, and it returns when there is none. The report is
        /// refreshed only when the dialog returns true.
        /// </summary>
        private void selectMembersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_disableEvents)
                return;

            Member currentMember;
            MemberBrowserSettings memberBrowserSettings = null;

            if (m_pivotTableRenderer.IsInFilter())
            {
                memberBrowserSettings = m_pivotTableRenderer.GetActiveSettingsOnFilter();
            }
            else if (!m_pivotTableRenderer.GetActiveMemberOnAxis(out currentMember, out memberBrowserSettings))
            {
                return;
            }

            if (olapBrowserControl.ShowMemberBrowserDialog(ref memberBrowserSettings, null)==true)
                RefreshReport();

        }

        /// <summary>
        /// Opens the member dialog for the first categories setting only, anchored to the
        /// categories list box. With no categories settings nothing happens.
        /// </summary>
        private void selectSeriesMembersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_disableEvents)
                return;
            if (olapBrowserControl.Settings.CategoriesSettings.Count > 0)
            {
                MemberBrowserSettings categorieMemberBrowserSettings = olapBrowserControl.Settings.CategoriesSettings[0];

                if (olapBrowserControl.ShowMemberBrowserDialog(ref categorieMemberBrowserSettings, olapBrowserControl.buttonListBoxCategories) == true)
                    RefreshReport();

            }
        }

        /// <summary>
        /// Opens the member dialog for the first color setting, anchored to the color list box. The
        /// Opening handler disables this item when there are no color settings, and the count check
        /// here covers a direct call.
        /// </summary>
        private void selectCategoriesMembersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_disableEvents)
                return;

            if (olapBrowserControl.Settings.ColorSettings.Count > 0)
            {
                MemberBrowserSettings colorMemberBrowserSettings = olapBrowserControl.Settings.ColorSettings[0];

                if (olapBrowserControl.ShowMemberBrowserDialog(ref colorMemberBrowserSettings, olapBrowserControl.buttonListBoxColor) == true)
                    RefreshReport();

            }
        }

        /// <summary>
        /// Does the same as selectCategoriesMembersToolStripMenuItem_Click: the first color
        /// setting, the color list box, and a refresh on true.
        /// </summary>
        private void selectCategoriesMembersToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (m_disableEvents)
                return;
            if (olapBrowserControl.Settings.ColorSettings.Count > 0)
            {
                MemberBrowserSettings colorMemberBrowserSettings = olapBrowserControl.Settings.ColorSettings[0];

                if (olapBrowserControl.ShowMemberBrowserDialog(ref colorMemberBrowserSettings, olapBrowserControl.buttonListBoxColor) == true)
                    RefreshReport();

            }
        }

        /// <summary>
        /// Replays the next layout from the control's redo history and renders it by calling
        /// RunAndDisplay rather than RefreshReport. The flag makes sure that any RefreshReport
        /// reached during the replay does not push a new undo step. It is set back to true before
        /// the toolbar re-sync.
        /// </summary>
        private void CmdRedo()
        {
            m_undoStackPush = false;
            if (olapBrowserControl.RedoEnabled == true)
            {
                olapBrowserControl.MakeRedo();
                m_pivotTableRenderer.RunAndDisplay(false);
            }
            m_undoStackPush = true;


            UpdateCubeBowserTools();

        }

        /// <summary>
        /// Mirrors CmdRedo in the other direction. When UndoEnabled is false only the toolbar is
        /// re-synced.
        /// </summary>
        private void CmdUndo()
        {
            m_undoStackPush = false;

            if (olapBrowserControl.UndoEnabled == true)
            {
                olapBrowserControl.MakeUndo();
                m_pivotTableRenderer.RunAndDisplay(false);
            }
            m_undoStackPush = true;

            UpdateCubeBowserTools();
            
            
        }

        /// <summary>
        /// Toggles which hierarchy is drawn without a common scale. Example: if the setting is
        /// "[Product]" and the user right-clicks a Product member, the item is checked, so the
        /// setting reverts to "[Measures]". Right-clicking a Customer member leaves the item
        /// unchecked, so the setting becomes Customer's unique name.
        /// </summary>
        private void setAsMeasureAxisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Member currentMember;
            MemberBrowserSettings memberBrowserSettings = null;

            if (!m_pivotTableRenderer.GetActiveMemberOnAxis(out currentMember, out memberBrowserSettings))
                return;

            if (setAsMeasureAxisToolStripMenuItem.Checked && olapBrowserControl.Settings.HierachyWithoutCommonScale != "[Measures]")
            {
                olapBrowserControl.Settings.HierachyWithoutCommonScale = "[Measures]";
            }
            else
            {
                olapBrowserControl.Settings.HierachyWithoutCommonScale = memberBrowserSettings.Hierarchy.UniqueName;
            }

            RefreshReport();
        }
        /// <summary>
        /// Sends each toolbar key to its command. Keys that are not listed, such as the combo
        /// boxes, labels or Help, fall through with no action. The m_disableEvents check drops
        /// clicks raised while UpdateCubeBowserTools is setting Checked states.
        /// </summary>
        private void ultraToolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            if (m_disableEvents)
                return;

            switch (e.Tool.Key)
            {

                case "ButtonVisualTotals":
                    CmdVisualTotals();
                    break;

                case "ButtonShowDataLabels":
                    CmdShowDataLabels();
                    break;

                case "ButtonUndo":
                    CmdUndo();
                    break;

                case "ButtonRedo":
                    CmdRedo();
                    break;

                case "ButtonSwapAxis":
                    CmdSwapAxis();
                    break;

                case "ButtonClearReport":
                    CmdClearReport();
                    break;

                case "ButtonSortAscending":
                    CmdSortAscending();
                    break;


                case "ButtonSortDescending":
                    CmdSortDescending();
                    break;

                case "ButtonChartType":
                    CmdChartType();
                    break;

                case "ButtonShowHorizontalGridlines":
                    CmdShowHorizontalGridlines();
                    break;

                case "ButtonShowVerticalGridlines":
                    CmdShowVerticalGridlines();
                    break;

                case "ButtonAutoQuery":
                    CmdAutoQuery();
                    break;

                case "ButtonRunQuery":
                    RefreshReport();
                    break;

                case "ButtonCancelQuery":
                    this.CmdCancelQuery();
                    break;

                case "ButtonChartDefaults":
                    this.CmdChartDefaults();
                    break;

                case "ButtonPivotTableOptions":
                    this.CmdPivotTableOptions();
                    break;
            }

        }

        /// <summary>
        /// Repaints the side control and its children once the splitter has finished moving, so its
        /// contents are drawn at the new width.
        /// </summary>
        private void ultraSplitter1_SplitterDragCompleted(object sender, SplitterDragCompletedEventArgs e)
        {
            this.olapBrowserControl.Invalidate(true);
        }

        /// <summary>
        /// On a double-click it blocks the cell editor and drills down. _inDrillDown alternates, so
        /// the first Clicks==2 event drills and sets the flag, and the next one only clears it. Any
        /// single click allows editing again.
        /// </summary>
        private void workbookViewCubeBrowser_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks == 2)
            {
                _cancelEdit = true;
                if (!_inDrillDown)
                {
                    CmdDrillDown();
                    _inDrillDown = true;
                }
                else
                {
                    _inDrillDown = false;
                }
            }
            else
            {
                _cancelEdit = false;
            }
        }

        /// <summary>
        /// Set by a double-click in MouseDown and consumed by the next CellBeginEdit, so the
        /// double-click drills down instead of starting to edit the cell.
        /// </summary>
        private bool _cancelEdit = false;
        private bool _inDrillDown = false;
        /// <summary>
        /// Cancels only the one edit that follows a double-click, and resets the flag so later
        /// edits are not blocked.
        /// </summary>
        private void workbookViewCubeBrowser_CellBeginEdit(object sender, CellBeginEditEventArgs e)
        {
            if (_cancelEdit)
            {
                _cancelEdit = false;
                e.Cancel = true;
            }
        }

        private void formatVerticalAxisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CmdFormatVerticalAxis();
        }

        private void formatHorizontalAxisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CmdFormatHorizontalAxis();
        }

        private void formatDataSeriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CmdFormatDataSeries();
        }

        private void formatChartAreaAndPlotAreaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CmdFormatChartAreaAndPlotArea();
        }

        /// <summary>
        /// Tool enablement depends on which region the active cell is in, so every selection change
        /// re-syncs the toolbar.
        /// </summary>
        private void workbookViewCubeBrowser_RangeSelectionChanged(object sender, RangeSelectionChangedEventArgs e)
        {
            UpdateCubeBowserTools();
        }

        /// <summary>
        /// Lets the side control open the same series format dialog as the context menu.
        /// </summary>
        private void olapBrowserControl_FormatSeriesEvent()
        {
            CmdFormatDataSeries();
        }

        /// <summary>
        /// Saves the active workbook in the Excel 97-2003 format while holding the workbook lock.
        /// The finally block releases the lock even when SaveAs throws.
        /// </summary>
        private void debugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.workbookViewCubeBrowser.GetLock();
            try
            {
                this.workbookViewCubeBrowser.ActiveWorkbook.SaveAs(@"c:\temp\currectsheet.xls", FileFormat.Excel8);
            }
            finally
            {
                this.workbookViewCubeBrowser.ReleaseLock();
            }
        }

    }
}
