/*
 * Lays an OLAP cell set out on a sheet through abstract cell operations that a back end
 * implements, and edits the report's query settings from the cell the user has active.
 * RunAndDisplay takes the settings and connection from the owning control, builds MDX with its
 * variables substituted, runs it through QueryExecutor and passes the cell set to DisplayReport; a
 * cell set raised by the executor's RenderCellsetEvent takes the same path. DisplayReport computes
 * sizes first, in CaclulateBaseVariables and then CalculateReportSize, because every later step
 * addresses the sheet by the origin and count fields those two fill. The same fields back the
 * active-cell queries and the navigation methods (drill, roll up, sort, keep, exclude). Those
 * methods change MemberBrowserSettings for the next run rather than the sheet. Chart scales,
 * colour ranges and micro-chart data are per-render state that is reset at the start of each
 * render.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.AnalysisServices.AdomdClient;
using BraneTia;

namespace OlapControls
{
    /// <summary>
    /// Renders a report into a sheet: runs the settings' MDX through QueryExecutor, lays the cell
    /// set out (filter block, column headers, row headers, cells) and calls the back end's
    /// overrides for every text, number, format, chart cell and micro chart. Also the navigation
    /// on the rendered report: drill down, roll up, sort, keep and exclude members. The back ends
    /// are PivotTableRendererSSG (a SpreadsheetGear sheet) and 006's PivotTableRendererExcel.
    /// Rows and columns given to the overrides are zero-based sheet indices; the cell-value and
    /// chart calls get them relative to the first data cell (m_rowCellset, m_colCellset).
    /// </summary>
    public abstract class PivotTableRenderer
    {
        /// <summary>
        /// HTML is the default held in m_renderType. RenderAsPivotTable suppresses the filter block
        /// in CaclulateBaseVariables. Both Formulas values make IsFormulaRender true, which routes
        /// filters and cells to the back end's formula overrides and writes every header as a
        /// CUBEMEMBER formula.
        /// </summary>
        public enum eRenderType { RenderAsPivotTable, Formulas, FormulasWithoutFilters, HTML }

        // SpreadsheetGear's order; the xl names are those of the Excel back end.
        public enum eBordersIndex
        {
            EdgeTop, EdgeBottom, EdgeLeft, EdgeRight, InsideHorizontal, InsideVertical,
            /// <summary>
            /// Each xl alias has the same underlying value as its plain name, so either name
            /// selects the same border.
            /// </summary>
            xlEdgeTop = EdgeTop, xlEdgeBottom = EdgeBottom, xlEdgeLeft = EdgeLeft, xlEdgeRight = EdgeRight,
            xlInsideHorizontal = InsideHorizontal, xlInsideVertical = InsideVertical
        }

        /// <summary>
        /// Micro-chart data stores this relative to the first data cell. KeepMembers and
        /// ExcludeMembers receive absolute sheet indices, because GetMemberAt compares them
        /// directly with m_rowCellset and m_colCellset. The default (0, 0) is what
        /// FindCellOfAddress returns when no address matches.
        /// </summary>
        public struct CellPos
        {
            public int Row;
            public int Column;
        }

        public delegate void DisplayErrorDelegate(string errorText);
        /// <summary>
        /// Raised with the messages of exceptions from the query and from rendering; with no
        /// handler attached, the message is dropped.
        /// </summary>
        public event DisplayErrorDelegate DisplayErrorEvent;
        public delegate void StatusBarUpdateDelegate(string statusText);
        public event StatusBarUpdateDelegate StatusBarUpdateEvent;
        /// <summary>
        /// A handler sets cancel to stop DisplayCells after the current row; the rest of
        /// DisplayReport still runs on the cells written so far.
        /// </summary>
        public delegate void ProgressUpdateDelegate(int percent, ref bool cancel);
        public event ProgressUpdateDelegate ProgressUpdateEvent;

        protected PivotTableControlSettings m_settings;
        protected CellSet m_cellSet;
        /// <summary>
        /// Top-left sheet cell of the whole report; filters, headers and data positions are all
        /// offsets from it.
        /// </summary>
        protected int m_rowReport, m_colReport;
        /// <summary>
        /// Extent of the last render. InitDisplayReport runs before CalculateReportSize overwrites
        /// these, so the back end can clear the previous area with them.
        /// </summary>
        protected int m_rowCountReport, m_colCountReport;
        /// <summary>
        /// Sheet position of the first data cell, right of the row headers and below filters,
        /// dimension captions and column headers.
        /// </summary>
        protected int m_rowCellset, m_colCellset;
        /// <summary>
        /// Size of the data area; a missing axis counts as one position, and an empty axis makes
        /// both zero.
        /// </summary>
        protected int m_rowCountCellset, m_colCountCellset;
        /// <summary>
        /// Start row of the filter block and its height: one row per filter plus one more, or 0
        /// when filters are not shown.
        /// </summary>
        protected int m_rowFilters, m_rowCountFilters;
        protected int m_rowCountColumnHeaders, m_colCountRowHeaders;
        /// <summary>
        /// Either 0 or 1: the single row of column-hierarchy captions above the column headers.
        /// </summary>
        private int m_rowCountDimensionCaptions;
        /// <summary>
        /// The first micro chart, used by SetMicroChartCell when the cell data carries no usable
        /// index.
        /// </summary>
        protected MicroChartData m_currentMicroChartsData;
        /// <summary>
        /// One entry per micro-chart function of the settings, in their order; rebuilt at each
        /// render by InitMicroChartFunctions.
        /// </summary>
        protected List<MicroChartData> m_microChartsData = new List<MicroChartData>();
        /// <summary>
        /// Cleared and rewound to 0 in CaclulateBaseVariables at each render.
        /// </summary>
        protected List<double> m_colorValues = new List<double>();
        protected int m_colorValueIndex;
        /// <summary>
        /// The colour and size ranges start inverted (min at MaxValue, max at MinValue), so the
        /// first value widens both ends; GetValueScaleLegendColor reads a still-inverted colour
        /// range as 0.
        /// </summary>
        protected double m_colorMin, m_colorMax, m_sizeMin, m_sizeMax;
        /// <summary>
        /// Measure unique name per column and row position, or an empty string when the position
        /// holds no measure member.
        /// </summary>
        protected string[] m_rowAxisMeasures = new string[0];
        protected string[] m_colAxisMeasures = new string[0];
        /// <summary>
        /// Fallback when no position names a measure; GetDefaultMeasure sets it before each run.
        /// </summary>
        protected string m_defaultMeasure = "";
        /// <summary>
        /// Absolute sheet cell to select after the next render; -1 means none, and DisplayReport
        /// then selects the first data cell.
        /// </summary>
        protected int m_selectedRow = -1, m_selectedColumn = -1;
        /// <summary>
        /// True only while DisplayReport runs; its finally block resets it even on errors.
        /// </summary>
        protected bool m_isRendering;

        private QueryExecutor m_queryExecutor = new QueryExecutor();
        private PivotTableControl m_olapBrowserControl;
        private eRenderType m_renderType = eRenderType.HTML;
        private List<string> m_categoryLabels = new List<string>();
        /// <summary>
        /// Four-value ranges (xMin, xMax, yMin, yMax) for chart cells, keyed by measure when each
        /// measure scales on its own, or under one empty key when all share a scale.
        /// </summary>
        private Dictionary<string, double[]> m_chartScales = new Dictionary<string, double[]>();

        protected PivotTableRenderer()
        {
            // Cell sets raised by the executor are rendered through
            // QueryExecutor_RenderCellsetEvent, as long as settings are set.
            m_queryExecutor.RenderCellsetEvent += new QueryExecutor.RenderCellsetDelegate(QueryExecutor_RenderCellsetEvent);
        }

        #region Public properties

        public QueryExecutor QueryExecutor { get { return m_queryExecutor; } }

        public PivotTableControlSettings Settings
        {
            get { return m_settings; }
            set { m_settings = value; }
        }

        public PivotTableControl OlapBrowserControl
        {
            get { return m_olapBrowserControl; }
            set { m_olapBrowserControl = value; }
        }

        public eRenderType RenderType
        {
            get { return m_renderType; }
            set { m_renderType = value; }
        }

        public CellSet CellSet { get { return m_cellSet; } set { m_cellSet = value; } }

        public bool IsRendering { get { return m_isRendering; } }

        public Dictionary<string, SparkFormattedRenderer> FormattedRenderers
        {
            // Without settings each call returns a new empty dictionary, so anything added to that
            // result is lost.
            get { return m_settings != null ? m_settings.FormattedRenderers : new Dictionary<string, SparkFormattedRenderer>(); }
        }

        #endregion

        #region Overrides of the back ends

        /// <summary>
        /// Multiply the settings' chart cell height and width into sheet units; HasCellSizeChanged
        /// compares with the products.
        /// </summary>
        public abstract double CellHeightConversionFactor { get; }
        public abstract double CellWithConversionFactor { get; }
        public abstract void FormatSubstring(int row, int column, int pos, int color);
        /// <summary>
        /// The base version ignores fontName and forwards to the four-argument overload.
        /// </summary>
        public virtual void FormatSubstring(int row, int column, int pos, int color, string fontName) { FormatSubstring(row, column, pos, color); }
        public abstract void SetText(int row, int column, string text);
        public abstract void SetFormula(int row, int column, string formula);
        public abstract object GetCellValue(int row, int column);
        public abstract void SetNumberFormat(int row, int column, string text);
        public abstract void SetNumberFormat(int row1, int column1, int row2, int column2, string text);
        /// <summary>
        /// Both fill-colour overloads default to FormatFillColor over the given range.
        /// </summary>
        public virtual void SetCellFillColor(int row1, int column1, int row2, int column2, int colorIndex) { FormatFillColor(row1, column1, row2, column2, colorIndex); }
        public virtual void SetCellFillColor(int row, int column, int colorIndex) { FormatFillColor(row, column, row, column, colorIndex); }
        public abstract void FormatBold(int row, int column);
        public abstract void FormatBold(int row1, int column1, int row2, int column2);
        public abstract void FormatBold(int row1, int column1, int row2, int column2, bool bold);
        public abstract void FormatFontSize(int row1, int column1, int row2, int column2, float size);
        public abstract void FormatTextSettings(int row, int column, TextSettings textSettings);
        public abstract void FormatTextSettings(int row1, int column1, int row2, int column2, TextSettings textSettings);
        public abstract void SetBorderColor(int row1, int column1, int row2, int column2, eBordersIndex bordersIndex, int colorIndex);
        public abstract void SetRowHeight(int row1, int column1, int row2, int column2, double height);
        public abstract void SetColumnWidth(int row1, int column1, int row2, int column2, double width);
        public abstract void MergeCells(int row1, int column1, int row2, int column2);
        public abstract void FormatFillColor(int row1, int column1, int row2, int column2, int colorIndex);
        public abstract void WrapText(int row1, int column1, int row2, int column2);
        public abstract void WrapText(int row1, int column1, int row2, int column2, bool wrapText);
        public abstract void AutoFitRows(int row1, int column1, int row2, int column2);
        public abstract void AutoFitColumns(int row1, int column1, int row2, int column2);
        public abstract void AutoFitColumns(int row1, int column1, int row2, int column2, MicroChartData data);
        public abstract void FormatVAlignment(int row1, int column1, int row2, int column2, TextSettings.eVAlign vAlignment);
        public abstract void FormatHAlignment(int row1, int column1, int row2, int column2, TextSettings.eHAlign hAlignment);
        public abstract void FormatOrientation(int row1, int column1, int row2, int column2, int orientation);
        public abstract double GetCellHeight(int row, int column);
        public abstract double GetCellWidth(int row, int column);
        public abstract void FormatStrippedRows(int row1, int column1, int row2, int column2, int size, int colorIndex);
        public abstract void FormatStrippedColumns(int row1, int column1, int row2, int column2, int size, int colorIndex);
        /// <summary>
        /// Called by DisplayReport after all headers are written and chart columns are sized, and
        /// just before the data cells are written.
        /// </summary>
        public abstract void AfterReportSizeCalculated();
        public virtual void FixMicroChartColors(SparkFormattedRenderer renderer) { }
        public abstract void BeforeDisplayReport();
        /// <summary>
        /// Returning false ends DisplayReport before anything is written; its finally block still
        /// calls TerminateDisplayQuery.
        /// </summary>
        public abstract bool InitDisplayReport();
        public abstract void RezizeGrid();
        public abstract string GetCellAddress(int row, int column);
        public abstract int GetActiveCellRow();
        public abstract int GetActiveCellColumn();
        /// <summary>
        /// row and col are relative to the first data cell. The four ref values are elements of the
        /// chart-scale array for the cell's measure, so whatever the back end widens is kept for
        /// the following cells.
        /// </summary>
        public abstract void SetCellValue(Cell cell, int row, int col, ref double xAxisMin, ref double xAxisMax, ref double yAxisMin, ref double yAxisMax);
        public abstract void TerminateDisplayQuery();
        public abstract void AfterReportRendered(int selectedRow, int selectedColumn);
        public abstract void FillDownFormulas();
        public abstract void FormatCharts();
        public virtual bool CheckIfSheetIsProtcted() { return false; }
        public virtual bool CheckIfReportExceedsRecommendedLimits() { return false; }
        public virtual bool CheckIfReportOverwritesContents() { return false; }
        public virtual void AfterCellsetRendered() { }
        public virtual void DisplayFormulaCellset() { }
        public virtual void DisplayFormulaFiters() { }

        /// <summary>Writes each micro chart's string into its cell in the chart font.</summary>
        public virtual void RenderMicroCharts()
        {
            // Runs after the back end has written the cells; each renderer is keyed by cell
            // address and carries the relative position stored for it in SetMicroChartCell.
            foreach (MicroChartData data in m_microChartsData)
            {
                foreach (KeyValuePair<string, SparkFormattedRenderer> r in data.FormattedRenderers)
                {
                    CellPos pos = data.Cells[r.Key];
                    SetText(m_rowCellset + pos.Row, m_colCellset + pos.Column, r.Value.ChartString ?? "");
                    // Font size is the renderer's height rounded to an integer, or 12 when the
                    // height is not positive; for example, a height of 18.4 gives 18.
                    TextSettings ts = new TextSettings(r.Value.ChartFontName, (int)Math.Round(r.Value.Size.Height > 0 ? r.Value.Size.Height : 12));
                    ts.FontColor = -1;
                    FormatTextSettings(m_rowCellset + pos.Row, m_colCellset + pos.Column, ts);
                }
            }
        }

        #endregion

        #region Run

        private void QueryExecutor_RenderCellsetEvent(CellSet cellset)
        {
            // The cell set is kept even without settings, so m_cellSet always holds the last
            // result the executor raised.
            m_cellSet = cellset;
            if (m_settings != null)
                DisplayReport();
        }

        /// <summary>
        /// Runs the report's query and renders the result. resetInternalMetrics forgets the size of
        /// the last render and takes the one the report's settings keep.
        /// </summary>
        public void RunAndDisplay(bool resetInternalMetrics)
        {
            // Settings and connection are read from the control on every run, so edits made in the
            // control take effect here.
            if (this.OlapBrowserControl != null)
            {
                m_settings = this.OlapBrowserControl.Settings;
                this.QueryExecutor.Connection = this.OlapBrowserControl.Connection;
            }

            // Runs before the busy check, so the default measure is refreshed even when this run
            // is skipped.
            GetDefaultMeasure();
            // No run is started while the executor is busy or when there are no settings.
            if (QueryExecutor.IsBusy || m_settings == null)
                return;

            if (resetInternalMetrics)
                ResetInternalMetrics();

            // Stale drill-downs are dropped before the MDX is generated, so they never reach the
            // query.
            ClearUnneededDrillDowns();

            // An empty query clears the old area with the old extent and leaves the report at zero
            // size.
            if (m_settings.QueryIsEmpty)
            {
                ClearReport();
                return;
            }

            // Variables of the report are replaced in the generated MDX before it is handed to the
            // executor.
            QueryExecutor.MDX = m_settings.PivotTableVariables.SubstVariables(m_settings.GenerateMDX());
            RaiseStatusBarUpdateEvent("Running query...");
            try
            {
                m_cellSet = QueryExecutor.ExecuteCellset();
            }
            catch (AdomdException exc)
            {
                RaiseDisplayErrorEvent(exc.Message);
                return;
            }
            catch (Exception exc)
            {
                RaiseDisplayErrorEvent(exc.Message);
                return;
            }
            // A null result leaves the sheet as it was.
            if (m_cellSet == null)
                return;
            DisplayReport();
            RaiseStatusBarUpdateEvent("");
        }

        /// <summary>Clears the area of the last report.</summary>
        private void ClearReport()
        {
            // Clearing uses the current m_rowCountReport and m_colCountReport; zeroing them
            // afterwards means the next render finds nothing left to clear.
            BeforeDisplayReport();
            try
            {
                InitDisplayReport();
                m_rowCountReport = 0;
                m_colCountReport = 0;
            }
            finally
            {
                // Runs even if InitDisplayReport throws, so the back end always gets its end call
                // after BeforeDisplayReport.
                TerminateDisplayQuery();
            }
        }

        /// <summary>Renders m_cellSet with the current settings.</summary>
        protected void DisplayReport()
        {
            m_isRendering = true;
            BeforeDisplayReport();
            try
            {
                // Micro-chart data must exist before the cells are written, since cell data refers
                // to micro charts by their index in m_microChartsData.
                InitMicroChartFunctions();
                // Counts must be known before InitDisplayReport, while CalculateReportSize must
                // follow it, because it overwrites the old extent that the clearing uses.
                CaclulateBaseVariables();
                // The old area is cleared with the old size, then the new size is taken.
                if (!InitDisplayReport())
                    return;
                CalculateReportSize();
                // Convert to formulas: the back end writes the filters and the cells as cube formulas.
                if (IsFormulaRender) DisplayFormulaFiters(); else DisplayFilters();
                DisplayColumnHeaders();
                DisplayRowHeaders();
                DisplayDimensionCaptions();
                // Chart cells and the header columns left of them get their size before the
                // charts are laid over the cells.
                if (m_settings.QueryHasCharts)
                {
                    // Only when there are row-header columns, that is when the data starts right
                    // of the report's first column.
                    if (m_colCellset > m_colReport)
                        AutoFitColumns(m_rowReport, m_colReport, m_rowReport + m_rowCountReport - 1, m_colCellset - 1);
                    RezizeGrid();
                }
                AfterReportSizeCalculated();
                if (IsFormulaRender) DisplayFormulaCellset(); else DisplayCells();
                // Formatting follows the cells so that banding, borders and bold are applied over
                // the written values.
                FormatTable();
                DisplayLegend();
                AfterCellsetRendered();
                // After the back end has written the values of the cells, which holds none for micro-chart cells.
                RenderMicroCharts();
                FormatCharts();
                if (m_settings.FillDownFormulas)
                    FillDownFormulas();
                // The cell kept by RemeberCellAddress is selected again; without one, the first
                // data cell is.
                int row = m_selectedRow >= 0 ? m_selectedRow : m_rowCellset;
                int col = m_selectedColumn >= 0 ? m_selectedColumn : m_colCellset;
                AfterReportRendered(row, col);
            }
            catch (Exception exc)
            {
                // Errors of any step are reported through DisplayErrorEvent rather than thrown,
                // and the remaining steps are skipped.
                RaiseDisplayErrorEvent(exc.Message);
            }
            finally
            {
                TerminateDisplayQuery();
                m_isRendering = false;
            }
        }

        #endregion

        #region Layout

        /// <summary>
        /// Axis 0 of the cell set is the columns and axis 1 the rows; each property is null when
        /// the result lacks that axis.
        /// </summary>
        protected Axis ColumnAxis { get { return m_cellSet != null && m_cellSet.Axes.Count > 0 ? m_cellSet.Axes[0] : null; } }
        protected Axis RowAxis { get { return m_cellSet != null && m_cellSet.Axes.Count > 1 ? m_cellSet.Axes[1] : null; } }

        /// <summary>The settings behind the hierarchies of the column axis (the measures on Rows when the report has no columns).</summary>
        protected List<MemberBrowserSettings> ColumnAxisSettings
        {
            get { return m_settings.QueryAxisSettings(true); }
        }

        protected List<MemberBrowserSettings> RowAxisSettings
        {
            get { return m_settings.QueryAxisSettings(false); }
        }

        /// <summary>Forgets the last render of this renderer; the report's extent is then the one its settings keep.</summary>
        public void ResetInternalMetrics()
        {
            // CalculateReportSize stores each extent in the settings, so taking it back here makes
            // the next InitDisplayReport clear the area recorded with the report, not this
            // renderer's last render.
            m_rowCountReport = m_settings != null ? m_settings.RowsCount : 0;
            m_colCountReport = m_settings != null ? m_settings.ColumnsCount : 0;
            m_selectedRow = -1;
            m_selectedColumn = -1;
        }

        protected void GetDefaultMeasure()
        {
            // Fallback MDX expression, replaced by the unique name of the cube's first measure
            // when the cube can be found.
            m_defaultMeasure = "[Measures].DefaultMember";
            try
            {
                AdomdConnection connection = QueryExecutor.Connection;
                if (connection != null && m_settings != null && !string.IsNullOrEmpty(m_settings.CubeName))
                {
                    CubeDef cube = connection.Cubes[m_settings.CubeName];
                    if (cube != null && cube.Measures.Count > 0)
                        m_defaultMeasure = cube.Measures[0].UniqueName;
                }
            }
            catch
            {
            }
        }

        /// <summary>Drops drill-down entries that do not belong to their button's hierarchy.</summary>
        protected void ClearUnneededDrillDowns()
        {
            foreach (MemberBrowserSettings mbs in m_settings.AllSettings())
            {
                if (mbs.Hierarchy == null)
                    continue;
                string prefix = mbs.Hierarchy.UniqueName + ".";
                // For hierarchy "[Product].[Category]" the prefix is "[Product].[Category].", so
                // an entry "[Product].[Category].&[4]" stays and "[Store].[City].&[7]" is removed.
                mbs.DrillDownList.RemoveAll(m => !m.StartsWith(prefix));
            }
        }

        protected void InitMicroChartFunctions()
        {
            // Both lists are cleared, so renderers of the previous render do not survive into this
            // one.
            m_microChartsData.Clear();
            m_settings.FormattedRenderers.Clear();
            foreach (MdMemberFunctionMicroChart mf in m_settings.GetMicroChartFunctions())
                m_microChartsData.Add(new MicroChartData(mf));
            // Null when the report has no micro charts.
            m_currentMicroChartsData = m_microChartsData.Count > 0 ? m_microChartsData[0] : null;
        }

        /// <summary>Sizes of the result, the measure of every row and column, the category labels of chart cells.</summary>
        protected void CaclulateBaseVariables()
        {
            Axis columns = ColumnAxis, rows = RowAxis;
            // A missing axis counts as one position, so a result with no axes still has a single
            // data cell.
            m_colCountCellset = columns == null ? 1 : columns.Positions.Count;
            m_rowCountCellset = rows == null ? 1 : rows.Positions.Count;
            // An empty axis empties the whole data area: 0 column positions with 5 row positions
            // gives 0 by 0.
            if (columns != null && m_colCountCellset == 0) m_rowCountCellset = 0;
            if (rows != null && m_rowCountCellset == 0) m_colCountCellset = 0;
            // Header depth is the member count of the first position, since every position on an
            // axis holds the same number of members.
            m_rowCountColumnHeaders = columns == null || columns.Positions.Count == 0 ? 0 : columns.Positions[0].Members.Count;
            m_colCountRowHeaders = rows == null || rows.Positions.Count == 0 ? 0 : rows.Positions[0].Members.Count;
            // With 3 filters the block takes 4 rows, so the first data row moves down by 4.
            m_rowCountFilters = m_settings.ShowFilters && m_renderType != eRenderType.RenderAsPivotTable && m_settings.FilterSettings.Count > 0
                ? m_settings.FilterSettings.Count + 1 : 0;
            // The caption row is only used when there are column headers to caption.
            m_rowCountDimensionCaptions = m_settings.DisplayDimensionCaptions && m_rowCountColumnHeaders > 0 ? 1 : 0;

            // Arrays follow the data-area counts; for a missing axis the single entry stays null,
            // which GetAxisMeasure treats like an empty one.
            m_colAxisMeasures = new string[m_colCountCellset];
            m_rowAxisMeasures = new string[m_rowCountCellset];
            for (int c = 0; columns != null && c < columns.Positions.Count; c++)
                m_colAxisMeasures[c] = MeasureOf(columns.Positions[c]);
            for (int r = 0; rows != null && r < rows.Positions.Count; r++)
                m_rowAxisMeasures[r] = MeasureOf(rows.Positions[r]);

            m_colorValues.Clear();
            m_colorValueIndex = 0;
            // Inverted starts, so the first value sets both ends of each range.
            m_colorMin = double.MaxValue; m_colorMax = double.MinValue;
            m_sizeMin = double.MaxValue; m_sizeMax = double.MinValue;
            m_chartScales.Clear();
            m_categoryLabels.Clear();
            if (m_settings.QueryHasCharts)
                ReadCategoryLabels();
        }

        /// <summary>
        /// Returns the first member of the tuple whose unique name starts with "[Measures]", or an
        /// empty string when none does.
        /// </summary>
        private static string MeasureOf(Position position)
        {
            foreach (Member m in position.Members)
            {
                if (m.UniqueName.StartsWith("[Measures]"))
                {
                    string name = m.UniqueName;
                    string chartPrefix = "[Measures].[ChartData_" + PivotTableControlSettings.CHART_DATA_GUID + " ";
                    // A chart-data wrapper measure maps back to its measure:
                    // "[Measures].[ChartData_<id> Sales]" loses the prefix up to the space and
                    // becomes "[Measures].[Sales]", keeping the closing bracket.
                    if (name.StartsWith(chartPrefix))
                        name = "[Measures].[" + name.Substring(chartPrefix.Length);
                    return name;
                }
            }
            return "";
        }

        /// <summary>Captions of the category members of chart cells, read with a small query.</summary>
        private void ReadCategoryLabels()
        {
            try
            {
                // One label per position of the cross join of the category buttons, evaluated
                // under the report's filters in the WHERE clause.
                string set = MemberBrowserSettings.GenerateCrossJoinMDX(m_settings.CategoriesSettings);
                string where = m_settings.FilterSettings.Count > 0 ? " WHERE (" + MemberBrowserSettings.GenerateCrossJoinMDX(m_settings.FilterSettings) + ")" : "";
                // Any failure here, including a missing connection, is caught at the end and
                // leaves the labels empty.
                AdomdCommand cmd = QueryExecutor.Connection.CreateCommand();
                cmd.CommandText = string.Format("SELECT {0} ON COLUMNS FROM [{1}]{2}", set, m_settings.CubeName, where);
                CellSet cs = cmd.ExecuteCellSet();
                foreach (Position p in cs.Axes[0].Positions)
                    m_categoryLabels.Add(string.Join(" ", p.Members.Cast<Member>().Select((m, i) => CategoryLabel(m, i)).ToArray()));

                // The colour members are the series of the charts and the items of the legend.
                if (m_settings.QueryHasCategorialColorLegend)
                {
                    MemberBrowserSettings color = m_settings.ColorSettings[0];
                    // The doubled braces put a literal pair of braces around the colour set in the
                    // query text.
                    cmd.CommandText = string.Format("SELECT {{{0}}} ON COLUMNS FROM [{1}]", color.GenerateMDX(false), m_settings.CubeName);
                    cs = cmd.ExecuteCellSet();
                    // Legend members are replaced at each render with the colour button's members,
                    // in the order the query returns them.
                    m_settings.LegendMembers.Clear();
                    foreach (Position p in cs.Axes[0].Positions)
                        m_settings.LegendMembers.Add(ToMdMember(p.Members[0], color));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A category member's caption; a time member's in the category axis's format for time members: a date format
        /// (of the date its caption, or its caption with its ancestors', names; a number is a year), or its first or last characters.
        /// </summary>
        private string CategoryLabel(Member member, int index)
        {
            // Any format other than the handled time formats returns the plain caption, and so do
            // categories that are not time hierarchies or lie beyond the category buttons.
            string format = m_settings.CategoryAxisSettings.CategoryLabelsTimeFormat, caption = member.Caption;
            if (index >= m_settings.CategoriesSettings.Count || m_settings.CategoriesSettings[index].Hierarchy == null
                || m_settings.CategoriesSettings[index].Hierarchy.Type != MdDimension.eDimensionType.Time
                || string.IsNullOrEmpty(format) || format == "Automatic" || format == "@")
                return caption;
            // A format starting with 'L' keeps as many leading characters as the format is long:
            // "LLL" on "January" gives "Jan".
            if (format[0] == 'L')
                return caption.Substring(0, Math.Min(format.Length, caption.Length));
            // A format starting with 'R' keeps as many trailing characters: "RR" on "Week 12"
            // gives "12".
            if (format[0] == 'R')
                return caption.Substring(Math.Max(0, caption.Length - format.Length));
            // The caption followed by the ancestors' captions, innermost first and without the All
            // member, is a second candidate for date parsing.
            string path = caption;
            for (Member m = member.Parent; m != null && m.Type != MemberTypeEnum.All; m = m.Parent)
                path += " " + m.Caption;
            int year;
            DateTime date;
            // A whole-number caption from 1 to 9999 is read as 1 January of that year.
            if (int.TryParse(caption, out year) && year > 0 && year < 10000)
                date = new DateTime(year, 1, 1);
            else if (!DateTime.TryParse(caption, out date) && !DateTime.TryParse(path, out date))
                return caption;
            // The format's year letters are lowered, since .NET custom date formats use lowercase
            // y for the year.
            format = format.Replace("Y", "y");
            // A single-letter format gets a "%" prefix, because .NET otherwise reads it as a
            // standard format; "/" is quoted so it prints literally instead of as the culture's
            // date separator.
            return date.ToString(format.Length == 1 ? "%" + format : format.Replace("/", "'/'"));
        }

        protected void CalculateReportSize()
        {
            m_rowFilters = m_rowReport;
            // With the report at row 0, two filters (3 rows), a caption row and 2 column-header
            // rows, the first data row is 6.
            m_rowCellset = m_rowReport + m_rowCountFilters + m_rowCountDimensionCaptions + m_rowCountColumnHeaders;
            m_colCellset = m_colReport + m_colCountRowHeaders;
            m_rowCountReport = m_rowCellset - m_rowReport + m_rowCountCellset;
            // Width is the row-header columns plus the larger of the data columns and the
            // column-hierarchy captions, and at least 2 when filters show; 1 header column, 3 data
            // columns and filters give max(1+3, 2) = 4.
            m_colCountReport = Math.Max(m_colCellset - m_colReport + Math.Max(m_colCountCellset, m_rowCountDimensionCaptions * ColumnAxisSettings.Count), m_rowCountFilters > 0 ? 2 : 0);
            // The legend can make the report taller, and wider up to its column, which sits one
            // gap column right of the data.
            if (LegendRowCount > 0)
            {
                m_rowCountReport = Math.Max(m_rowCountReport, m_rowCellset - m_rowReport + LegendRowCount);
                m_colCountReport = Math.Max(m_colCountReport, LegendColumn - m_colReport + 1);
            }
            // Stored so that ResetInternalMetrics can later take this extent back from the
            // settings.
            m_settings.RowsCount = m_rowCountReport;
            m_settings.ColumnsCount = m_colCountReport;
            m_settings.ReportCellsetCardinality = m_rowCountCellset * m_colCountCellset;
        }

        #endregion

        #region Display

        protected bool IsFormulaRender
        {
            get { return m_renderType == eRenderType.Formulas || m_renderType == eRenderType.FormulasWithoutFilters; }
        }

        /// <summary>A header cell: its caption, or in formula rendering (or with "paste cube member formulas") the member as a CUBEMEMBER formula.</summary>
        private void SetMemberCell(int row, int column, Member member, string caption)
        {
            // PasteCubeMemberFormulas turns headers into CUBEMEMBER formulas even in a normal
            // render; the formula names the workbook connection and the member's unique name.
            if (IsFormulaRender || m_settings.PasteCubeMemberFormulas)
                SetFormula(row, column, string.Format("=CUBEMEMBER(\"{0}\",\"{1}\")", m_settings.ConnectionName, member.UniqueName));
            else
                SetText(row, column, caption);
        }

        private string MemberCaption(Member member, MemberBrowserSettings settings)
        {
            // A chart-data member is shown as its measure.
            string chartPrefix = "ChartData_" + PivotTableControlSettings.CHART_DATA_GUID + " ";
            // A chart-data member shows only its measure; "DefaultMember" is replaced by the last
            // part of the default measure, so "[Measures].[Sales Amount]" gives "Sales Amount".
            if (member.Caption.StartsWith(chartPrefix))
            {
                string measure = member.Caption.Substring(chartPrefix.Length);
                if (measure == "DefaultMember")
                    measure = m_defaultMeasure.Substring(m_defaultMeasure.LastIndexOf('.') + 1).Trim('[', ']');
                return measure;
            }
            if (settings == null || !settings.ShowAncestorsInMemberCaption)
                return member.Caption;
            // The full path runs from the top non-All ancestor down to the member: "Europe /
            // France / Paris".
            List<string> path = new List<string>();
            for (Member m = member; m != null && m.Type != MemberTypeEnum.All; m = m.Parent)
                path.Insert(0, m.Caption);
            return string.Join(" / ", path.ToArray());
        }

        private void DisplayFilters()
        {
            if (m_rowCountFilters == 0)
                return;
            // Each filter takes one row: the hierarchy caption in the first column and the
            // selection in the second.
            int row = m_rowFilters;
            foreach (MemberBrowserSettings mbs in m_settings.FilterSettings)
            {
                SetText(row, m_colReport, mbs.Hierarchy != null ? mbs.Hierarchy.Caption : "");
                List<string> captions = mbs.SelectedMembers.Where(m => !m.Exclude).Select(m => m.Caption).ToList();
                // Only members not marked Exclude count: none gives "All", one gives its caption
                // and more give "(Multiple Items)"; a selection made only of exclusions therefore
                // shows "All".
                SetText(row, m_colReport + 1, captions.Count == 0 ? "All" : (captions.Count == 1 ? captions[0] : "(Multiple Items)"));
                // The filter font covers both columns first, so the bold of the label goes over
                // it.
                FormatTextSettings(row, m_colReport, row, m_colReport + 1, m_settings.TableFormatSetttings.TextSettingsFilters);
                FormatBold(row, m_colReport);
                row++;
            }
        }

        private void DisplayColumnHeaders()
        {
            Axis columns = ColumnAxis;
            if (columns == null || m_rowCountColumnHeaders == 0)
                return;
            // First sheet row of the column headers; tuple member i is written on row top + i.
            int top = m_rowCellset - m_rowCountColumnHeaders;
            // The axis labels' font first: the bold of non-leaf members goes over it.
            FormatTextSettings(top, m_colCellset, m_rowCellset - 1, m_colCellset + m_colCountCellset - 1, AxisLabelTextSettings);
            List<MemberBrowserSettings> settings = ColumnAxisSettings;
            for (int c = 0; c < columns.Positions.Count; c++)
            {
                Position p = columns.Positions[c];
                for (int i = 0; i < p.Members.Count; i++)
                {
                    Member m = p.Members[i];
                    // Repeated outer members are written once.
                    if (c > 0 && i < p.Members.Count - 1 && SameOuterMembers(columns.Positions[c - 1], p, i) && !IsFormulaRender)
                        continue;
                    // Settings are matched to the tuple member by index; members beyond the
                    // buttons get null and a plain caption.
                    SetMemberCell(top + i, m_colCellset + c, m, MemberCaption(m, i < settings.Count ? settings[i] : null));
                    if (m.ChildCount > 0 && m_settings.TableFormatSetttings.FormatNonLeafColumnMembersBold)
                        FormatBold(top + i, m_colCellset + c);
                }
            }
            // Centres the whole header block, including cells left empty by repeated members.
            FormatHAlignment(top, m_colCellset, m_rowCellset - 1, m_colCellset + m_colCountCellset - 1, TextSettings.eHAlign.Center);
        }

        /// <summary>The header labels' font: in a report with charts the Chart Table one.</summary>
        private TextSettings AxisLabelTextSettings
        {
            get { return m_settings.QueryHasCharts ? m_settings.TableFormatSetttings.TextSettingsChartAxisLabel : m_settings.TableFormatSetttings.TextSettingsAxisLabel; }
        }

        /// <summary>
        /// Compares members 0 through depth inclusive, so for (A, X, 1) followed by (B, X, 2) the X
        /// is written again, because its outer member changed.
        /// </summary>
        private static bool SameOuterMembers(Position previous, Position current, int depth)
        {
            for (int i = 0; i <= depth; i++)
                if (previous.Members[i].UniqueName != current.Members[i].UniqueName)
                    return false;
            return true;
        }

        private void DisplayRowHeaders()
        {
            Axis rows = RowAxis;
            if (rows == null || m_colCountRowHeaders == 0)
                return;
            // Row-header font first, so the bold of non-leaf members goes over it; with charts the
            // labels also take the chart row-label direction.
            FormatTextSettings(m_rowCellset, m_colReport, m_rowCellset + m_rowCountCellset - 1, m_colCellset - 1, AxisLabelTextSettings);
            if (m_settings.QueryHasCharts)
                FormatOrientation(m_rowCellset, m_colReport, m_rowCellset + m_rowCountCellset - 1, m_colCellset - 1, m_settings.TableFormatSetttings.DirectionChartRowLabels);
            List<MemberBrowserSettings> settings = RowAxisSettings;
            for (int r = 0; r < rows.Positions.Count; r++)
            {
                Position p = rows.Positions[r];
                for (int i = 0; i < p.Members.Count; i++)
                {
                    Member m = p.Members[i];
                    if (r > 0 && i < p.Members.Count - 1 && SameOuterMembers(rows.Positions[r - 1], p, i) && !IsFormulaRender)
                        continue;
                    MemberBrowserSettings mbs = i < settings.Count ? settings[i] : null;
                    // Indentation is IndentRowLabelsCharacters spaces per level below the
                    // shallowest member: 2 characters and a member two levels down give 4 spaces.
                    // Full-path captions get no indent, and a negative setting counts as 0.
                    string indent = mbs != null && mbs.ShowAncestorsInMemberCaption ? "" : new string(' ', Math.Max(0, m_settings.IndentRowLabelsCharacters) * RelativeDepth(rows, i, m));
                    SetMemberCell(m_rowCellset + r, m_colReport + i, m, indent + MemberCaption(m, mbs));
                    if (m.ChildCount > 0 && m_settings.TableFormatSetttings.FormatNonLeafRowMembersBold)
                        FormatBold(m_rowCellset + r, m_colReport + i);
                }
            }
        }

        /// <summary>
        /// With DisplayDimensionCaptions, the captions of the axes' hierarchies in the dimension-caption font: the
        /// columns' in a row of their own above the column headers, the rows' in the corner right above the row headers.
        /// </summary>
        private void DisplayDimensionCaptions()
        {
            if (m_rowCountDimensionCaptions == 0)
                return;
            // Column hierarchy captions go on the row just above the column headers, one per
            // column-axis button from the first data column.
            for (int i = 0; i < ColumnAxisSettings.Count; i++)
                DisplayDimensionCaption(m_rowCellset - m_rowCountColumnHeaders - 1, m_colCellset + i, ColumnAxisSettings[i]);
            for (int i = 0; i < RowAxisSettings.Count && i < m_colCountRowHeaders; i++)
                DisplayDimensionCaption(m_rowCellset - 1, m_colReport + i, RowAxisSettings[i]);
        }

        private void DisplayDimensionCaption(int row, int column, MemberBrowserSettings mbs)
        {
            SetText(row, column, mbs.Hierarchy != null ? mbs.Hierarchy.Caption : "");
            FormatTextSettings(row, column, m_settings.TableFormatSetttings.TextSettingsDimensionCaptions);
        }

        /// <summary>Depth of a member below the shallowest member of its hierarchy on the axis.</summary>
        private static int RelativeDepth(Axis axis, int index, Member member)
        {
            // Scans every position for the member at this tuple index, so the shallowest member on
            // the axis has depth 0.
            int min = int.MaxValue;
            foreach (Position p in axis.Positions)
                min = Math.Min(min, p.Members[index].LevelDepth);
            return member.LevelDepth - min;
        }

        private void DisplayCells()
        {
            bool cancel = false;
            // r and c are relative to the first data cell, as the back end's SetCellValue expects.
            for (int r = 0; r < m_rowCountCellset; r++)
            {
                for (int c = 0; c < m_colCountCellset; c++)
                {
                    Cell cell = GetCell(r, c);
                    // GetCell returns null only for a result with no axes and no cells.
                    if (cell == null)
                        continue;
                    string measure = GetAxisMeasure(r, c);
                    // Cells of the same measure, or all cells under a common scale, share one
                    // scale array across the loop.
                    double[] scale = GetChartScale(measure);
                    SetCellValue(cell, r, c, ref scale[0], ref scale[1], ref scale[2], ref scale[3]);
                    // The report's own number format applies only when the cube format is off, the
                    // report has no charts and a format is set.
                    if (!m_settings.UseCubeNumberFormat && !m_settings.QueryHasCharts && !string.IsNullOrEmpty(m_settings.NumberFormat))
                        SetNumberFormat(m_rowCellset + r, m_colCellset + c, m_settings.NumberFormat);
                }
                // Reported after each row: with 200 rows, row index 49 reports 25 percent.
                if (ProgressUpdateEvent != null && m_rowCountCellset > 0)
                {
                    ProgressUpdateEvent((r + 1) * 100 / m_rowCountCellset, ref cancel);
                    if (cancel)
                        break;
                }
            }
        }

        protected Cell GetCell(int row, int col)
        {
            // No axes means a single value at index 0.
            if (m_cellSet.Axes.Count == 0)
                return m_cellSet.Cells.Count > 0 ? m_cellSet[0] : null;
            if (m_cellSet.Axes.Count == 1)
                return m_cellSet[col];
            // The ADOMD indexer takes the column (axis 0) index first and the row (axis 1) index
            // second.
            return m_cellSet[col, row];
        }

        private double[] GetChartScale(string measure)
        {
            // Scales are kept per measure only when the hierarchy without common scale is
            // "[Measures]"; otherwise every cell shares the empty key.
            string key = m_settings.HierachyWithoutCommonScale == "[Measures]" ? measure ?? "" : "";
            double[] scale;
            if (!m_chartScales.TryGetValue(key, out scale))
            {
                // Inverted start, so the first SetCellValue sets both ends; CalculateChartScales
                // reads a still-inverted range as no data.
                scale = new double[] { double.MaxValue, double.MinValue, double.MaxValue, double.MinValue };
                m_chartScales[key] = scale;
            }
            return scale;
        }

        /// <summary>Table formats: fonts of the numbers, grid lines, banding, sizes.</summary>
        private void FormatTable()
        {
            // An empty data area leaves the sheet without table formatting.
            if (m_rowCountCellset == 0 || m_colCountCellset == 0)
                return;
            int lastRow = m_rowReport + m_rowCountReport - 1;
            int lastCol = m_colReport + m_colCountReport - 1;
            // The table frame starts at the column headers, so the filter rows and caption row
            // stay outside the borders.
            int tableTop = m_rowCellset - m_rowCountColumnHeaders;
            TableFormatSetttings tfs = m_settings.TableFormatSetttings;
            // The numbers font is only for plain tables; chart and micro-chart cells keep their
            // own fonts.
            if (!m_settings.QueryHasCharts && m_microChartsData.Count == 0)
                FormatTextSettings(m_rowCellset, m_colCellset, lastRow, lastCol, tfs.TextSettingsNumbers);
            if (tfs.FormatNonLeafRowCellsBold)
                FormatNonLeafCellsBold(RowAxis, true);
            if (tfs.FormatNonLeafColumnCellsBold)
                FormatNonLeafCellsBold(ColumnAxis, false);
            // PreserveFormatting skips the borders and banding only; bold and column fitting still
            // apply.
            if (!m_settings.PreserveFormatting)
            {
                int grid = tfs.ValidGridLineColor;
                SetBorderColor(tableTop, m_colReport, lastRow, lastCol, eBordersIndex.EdgeBottom, grid);
                SetBorderColor(tableTop, m_colReport, lastRow, lastCol, eBordersIndex.EdgeTop, grid);
                SetBorderColor(tableTop, m_colReport, lastRow, lastCol, eBordersIndex.InsideHorizontal, grid);
                if (m_settings.BandedRows && !m_settings.QueryHasCharts)
                    FormatStrippedRows(m_rowCellset, m_colReport, lastRow, lastCol, tfs.BandedRowsAndColumnsSize, tfs.ValidBandedRowsAndColumnsColor);
                if (m_settings.BandedColumns && !m_settings.QueryHasCharts)
                    FormatStrippedColumns(tableTop, m_colCellset, lastRow, lastCol, tfs.BandedRowsAndColumnsSize, tfs.ValidBandedRowsAndColumnsColor);
            }
            if (!m_settings.QueryHasCharts && m_settings.AutoFitColumns)
            {
                AutoFitColumns(m_rowReport, m_colReport, lastRow, lastCol);
            }
            foreach (MicroChartData data in m_microChartsData)
                foreach (CellPos pos in data.Cells.Values.GroupBy(p => p.Column).Select(g => g.First()))
                {
                    AutoFitColumns(m_rowCellset, m_colCellset + pos.Column, lastRow, m_colCellset + pos.Column, data);
                    // The width is kept so HasMicroChartColumnWidthChanged can later tell whether
                    // the user resized the column.
                    data.ColumnWidth = GetCellWidth(m_rowCellset + pos.Row, m_colCellset + pos.Column);
                }
        }

        /// <summary>Format Table's "Cells bold": the value cells of each row (column) whose position holds a member with children.</summary>
        private void FormatNonLeafCellsBold(Axis axis, bool rows)
        {
            for (int i = 0; axis != null && i < axis.Positions.Count; i++)
            {
                // A position counts as non-leaf when any member of its tuple has children; its
                // whole row (or column) of data cells is then bolded.
                if (!axis.Positions[i].Members.Cast<Member>().Any(m => m.ChildCount > 0))
                    continue;
                if (rows)
                    FormatBold(m_rowCellset + i, m_colCellset, m_rowCellset + i, m_colCellset + m_colCountCellset - 1);
                else
                    FormatBold(m_rowCellset, m_colCellset + i, m_rowCellset + m_rowCountCellset - 1, m_colCellset + i);
            }
        }

        /// <summary>True when the cube answered an error for the cell (its formatted value "#Error ...").</summary>
        protected static bool IsErrorCell(Cell cell)
        {
            // Both conditions must hold: no value and a formatted value starting with "#Error".
            return cell.Value == null && (cell.FormattedValue ?? "").StartsWith("#Error");
        }

        #endregion

        #region Helpers for the back ends

        protected void RaiseDisplayErrorEvent(string text)
        {
            // Without a handler the message goes nowhere.
            if (DisplayErrorEvent != null)
                DisplayErrorEvent(text);
        }

        protected void RaiseStatusBarUpdateEvent(string text)
        {
            if (StatusBarUpdateEvent != null)
                StatusBarUpdateEvent(text);
        }

        /// <summary>True when the user changed the size of a chart cell since the last render.</summary>
        public bool HasCellSizeChanged()
        {
            // Only chart reports with a data area are checked, and only the first data cell is
            // measured.
            if (m_settings == null || !m_settings.QueryHasCharts || m_rowCountCellset == 0 || m_colCountCellset == 0)
                return false;
            // Exact comparison with the settings' size times the conversion factor, so any change
            // in the sheet size counts.
            return GetCellHeight(m_rowCellset, m_colCellset) != m_settings.ChartCellHeight * CellHeightConversionFactor
                || GetCellWidth(m_rowCellset, m_colCellset) != m_settings.ChartCellWidth * CellWithConversionFactor;
        }

        /// <summary>Category captions of chart cells, each quoted, joined by sep.</summary>
        protected string GenerateCategoriesLabelStringAndTestLevels(string sep, int row, int col)
        {
            // Double quotes inside a label become single quotes: labels A and B"C with sep ","
            // give "A","B'C" with each label in quotes.
            return string.Join(sep, m_categoryLabels.Select(l => "\"" + l.Replace("\"", "'") + "\"").ToArray());
        }

        /// <summary>Turns a cube FORMAT_STRING (named or user-defined) into a sheet number format.</summary>
        protected string TranslateServerNumberFormatToExcel(string format)
        {
            // Named formats match after trimming, ignoring case; any other string, such as a
            // user-defined format, is returned unchanged.
            switch ((format ?? "").Trim().ToLowerInvariant())
            {
                case "": return "General";
                case "standard": return "#,##0.00";
                case "currency": return "$#,##0.00";
                case "percent": return "0.00%";
                case "fixed": return "0.00";
                case "general number": return "General";
                case "scientific": return "0.00E+00";
                // Three sections for positive, negative and zero, so any non-zero value shows the
                // first word and zero shows the second.
                case "yes/no": return "\"Yes\";\"Yes\";\"No\"";
                case "true/false": return "\"True\";\"True\";\"False\"";
                case "on/off": return "\"On\";\"On\";\"Off\"";
                default: return format;
            }
        }

        protected static double ParseNumber(string s, out bool ok)
        {
            double d;
            // Invariant culture: "1.5" parses and "1,5" fails; a failure returns 0 with ok false.
            ok = double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            return ok ? d : 0;
        }

        /// <summary>Widens min/max by the first field of each point of one series ("v|v;c|...").</summary>
        protected void GetMinMax(string series, ref double min, ref double max)
        {
            // Points are separated by '|' and each point's first ';' field is the value;
            // "3;a|-1;b|x" widens the range to -1..3, skipping "x".
            foreach (string point in series.Split('|'))
            {
                bool ok;
                double v = ParseNumber(point.Split(';')[0], out ok);
                if (!ok) continue;
                if (v < min) min = v;
                if (v > max) max = v;
            }
        }

        /// <summary>Widens the X and Y ranges by the points "x;y[;…]" of one series.</summary>
        protected void GetMinMaxXY(string series, ref double xMin, ref double xMax, ref double yMin, ref double yMax)
        {
            foreach (string point in series.Split('|'))
            {
                string[] f = point.Split(';');
                bool okX, okY = false;
                // x and y are taken independently, so a point with an unreadable y still widens
                // the X range.
                double x = ParseNumber(f[0], out okX);
                double y = f.Length > 1 ? ParseNumber(f[1], out okY) : 0;
                if (okX) { if (x < xMin) xMin = x; if (x > xMax) xMax = x; }
                if (okY) { if (y < yMin) yMin = y; if (y > yMax) yMax = y; }
            }
        }

        /// <summary>Widens min/max by the stacked sums (positive and negative apart) of all series of a chart.</summary>
        protected void GetMinMaxStackedColumn(string data, ref double min, ref double max)
        {
            Dictionary<int, double> pos = new Dictionary<int, double>(), neg = new Dictionary<int, double>();
            // Series are separated by '#'. Point i of every series adds to stack i, positive
            // values to one sum and negative values to the other.
            foreach (string series in data.Split('#'))
            {
                string[] points = series.Split('|');
                for (int i = 0; i < points.Length; i++)
                {
                    bool ok;
                    // An unreadable value parses as 0 and so is added to the positive stack.
                    double v = ParseNumber(points[i].Split(';')[0], out ok);
                    Dictionary<int, double> d = v >= 0 ? pos : neg;
                    double s;
                    d.TryGetValue(i, out s);
                    d[i] = s + v;
                }
            }
            // "1|2#3|-4" gives positive sums 4 and 2 and a negative sum of -4, so the range widens
            // to -4..4.
            foreach (double v in pos.Values.Concat(neg.Values))
            {
                if (v < min) min = v;
                if (v > max) max = v;
            }
        }

        /// <summary>The common (or per-measure) scale of the chart cells: the data range, widened to include zero.</summary>
        protected void CalculateChartScales(out double xMin, out double xMax, out double yMin, out double yMax, string measure)
        {
            double[] s = GetChartScale(measure);
            xMin = s[0]; xMax = s[1]; yMin = s[2]; yMax = s[3];
            // A still-inverted range means no data was seen, and becomes 0..1.
            if (xMin > xMax) { xMin = 0; xMax = 1; }
            if (yMin > yMax) { yMin = 0; yMax = 1; }
            // Charts other than scatter and bubble keep zero on the value axis: a Y range of 5..20
            // becomes 0..20.
            if (!m_settings.ChartType.ToString().Contains("Scatter") && !m_settings.ChartType.ToString().Contains("Bubble"))
            {
                if (yMin > 0) yMin = 0;
                if (yMax < 0) yMax = 0;
            }
            // A flat range is opened by one unit, so 0..0 becomes 0..1.
            if (yMin == yMax) yMax = yMin + 1;
            if (xMin == xMax) xMax = xMin + 1;
        }

        /// <summary>Colour of a value on the report's value-scale legend (range of the colour values of the last render).</summary>
        protected Color GetValueScaleLegendColor(double value)
        {
            ValueScaleLegend legend = m_settings.ValueScaleLegend;
            // Automatic ends come from the colour values of the last render, 0 when none were
            // seen; fixed ends come from the legend's settings. Both are written into the
            // settings' legend.
            legend.Min = legend.MinScaleAuto ? (m_colorMin == double.MaxValue ? 0 : m_colorMin) : legend.MinScale;
            legend.Max = legend.MaxScaleAuto ? (m_colorMax == double.MinValue ? 0 : m_colorMax) : legend.MaxScale;
            return ColorPalette.Instance.GetColorFromValue(legend, value);
        }

        /// <summary>The measure of a data cell (row, col relative to the first data cell).</summary>
        public string GetAxisMeasure(int row, int col)
        {
            // A measure on the row position wins over one on the column position; otherwise the
            // default measure is returned, also for indices outside the data area.
            if (row >= 0 && row < m_rowAxisMeasures.Length && !string.IsNullOrEmpty(m_rowAxisMeasures[row]))
                return m_rowAxisMeasures[row];
            if (col >= 0 && col < m_colAxisMeasures.Length && !string.IsNullOrEmpty(m_colAxisMeasures[col]))
                return m_colAxisMeasures[col];
            return m_defaultMeasure;
        }

        protected AxisSettings GetYAxis()
        {
            // Bar charts are horizontal, so their Y axis is the category axis.
            return m_settings.ChartType.ToString().Contains("Bar") ? m_settings.CategoryAxisSettings : m_settings.ValueAxisSettings;
        }

        protected AxisSettings GetXAxis()
        {
            // Scatter and bubble charts have a value axis for X as well.
            if (m_settings.ChartType == ChartType.Scatter || m_settings.ChartType == ChartType.Bubble)
                return m_settings.XValueAxisSettings;
            return m_settings.ChartType.ToString().Contains("Bar") ? m_settings.ValueAxisSettings : m_settings.CategoryAxisSettings;
        }

        protected AxisScaleSettings GetYAxisScaleSettings(string measure)
        {
            return m_settings.GetScale(m_settings.ValueAxisScaleSettings, measure);
        }

        protected AxisScaleSettings GetXAxisScaleSettings(string measure)
        {
            return m_settings.GetScale(m_settings.XValueAxisScaleSettings, measure);
        }

        /// <summary>
        /// A micro-chart cell: data is "index|v1;v2;…" (from the micro-chart member of that index).
        /// The member's chart type and parameters make a renderer, which calculates the chart string.
        /// </summary>
        protected void SetMicroChartCell(string data, string address)
        {
            // "1|4;;7" selects micro chart 1 with values 4, empty and 7. An index is read only
            // when something precedes the bar; "|4;7" uses the first micro chart.
            int bar = data.IndexOf('|');
            int index;
            MicroChartData chart = m_currentMicroChartsData;
            if (bar > 0 && int.TryParse(data.Substring(0, bar), out index) && index < m_microChartsData.Count)
                chart = m_microChartsData[index];
            if (chart == null)
                return;
            // Without a bar there are no values, and the split yields one empty entry.
            string values = bar >= 0 ? data.Substring(bar + 1) : "";
            double?[] nullable = values.Split(';').Select(v =>
            {
                double d;
                return double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (double?)d : null;
            }).ToArray();
            // Empty entries are null in one array and 0 in the other; line and area charts
            // calculate from the nullable values, the other types from the zeros.
            double[] plain = nullable.Select(v => v ?? 0).ToArray();

            SparkFormattedRenderer renderer = CreateMicroChartRenderer(chart.MicroChartFunction, plain, nullable);
            if (renderer == null)
                return;
            renderer.ChartAddress = address;
            FixMicroChartColors(renderer);
            // Stored both with the chart and in the settings, where ActiveCellHasMicroChart looks
            // addresses up.
            chart.FormattedRenderers[address] = renderer;
            m_settings.FormattedRenderers[address] = renderer;
            // The address is found by scanning every data cell's address; an unmatched address
            // gives (0, 0).
            CellPos pos = FindCellOfAddress(address);
            chart.Cells[address] = pos;
        }

        private CellPos FindCellOfAddress(string address)
        {
            for (int r = 0; r < m_rowCountCellset; r++)
                for (int c = 0; c < m_colCountCellset; c++)
                    if (GetCellAddress(m_rowCellset + r, m_colCellset + c) == address)
                        return new CellPos { Row = r, Column = c };
            return new CellPos();
        }

        private static SparkFormattedRenderer CreateMicroChartRenderer(MdMemberFunctionMicroChart mf, double[] values, double?[] nullable)
        {
            NumberFormatInfo nf = CultureInfo.InvariantCulture.NumberFormat;
            // Missing parameters are replaced by an array of 30 null entries.
            string[] parameters = mf.Parameters ?? new string[30];
            try
            {
                // Any chart type other than line, area and win/lose is drawn as columns.
                switch ((SparkRenderer.ChartType)mf.ChartType)
                {
                    case SparkRenderer.ChartType.Line:
                    case SparkRenderer.ChartType.Area:
                        {
                            SparkLineRenderer r = new SparkLineRenderer();
                            BraneTiaUI.Util.WriteLineChart(r, parameters, nf);
                            r.ChartFontName = "Micro Line Charts 3.0";
                            r.Calculate(nullable);
                            return r;
                        }
                    case SparkRenderer.ChartType.WinLose:
                        {
                            SparkWinLoseRenderer r = new SparkWinLoseRenderer();
                            BraneTiaUI.Util.WriteWinLoseChart(r, parameters, nf);
                            r.ChartFontName = "Micro WinLose Charts 3.0";
                            r.Calculate(values);
                            return r;
                        }
                    default:
                        {
                            SparkColumnsRenderer r = new SparkColumnsRenderer();
                            BraneTiaUI.Util.WriteColumnsChart(r, parameters, nf);
                            r.ChartFontName = "Micro Columns Charts 3.0";
                            r.Calculate(values);
                            return r;
                        }
                }
            }
            catch
            {
                // Any failure while building or calculating leaves the cell without a micro chart,
                // since SetMicroChartCell stops on null.
                return null;
            }
        }

        #endregion

        #region Active cell

        /// <summary>Keeps the active cell, which is selected again after the next render.</summary>
        public void RemeberCellAddress()
        {
            // Absolute sheet indices, which DisplayReport passes to AfterReportRendered on the
            // next render.
            m_selectedRow = GetActiveCellRow();
            m_selectedColumn = GetActiveCellColumn();
        }

        private bool ActiveCell(out int row, out int col)
        {
            row = GetActiveCellRow();
            col = GetActiveCellColumn();
            // The out values are set even when this returns false, which it does without a result,
            // without settings or when an index is negative.
            return m_cellSet != null && m_settings != null && row >= 0 && col >= 0;
        }

        public bool IsInCellset()
        {
            int row, col;
            if (!ActiveCell(out row, out col))
                return false;
            return row >= m_rowCellset && row < m_rowCellset + m_rowCountCellset && col >= m_colCellset && col < m_colCellset + m_colCountCellset;
        }

        public bool IsInAxes()
        {
            int row, col;
            if (!ActiveCell(out row, out col))
                return false;
            // Column headers span the header rows above the data columns; row headers span the
            // header columns beside the data rows.
            bool columnHeaders = row >= m_rowCellset - m_rowCountColumnHeaders && row < m_rowCellset && col >= m_colCellset && col < m_colCellset + m_colCountCellset;
            bool rowHeaders = col >= m_colReport && col < m_colCellset && row >= m_rowCellset && row < m_rowCellset + m_rowCountCellset;
            return columnHeaders || rowHeaders;
        }

        public bool IsInFilter()
        {
            int row, col;
            if (!ActiveCell(out row, out col) || m_rowCountFilters == 0)
                return false;
            // Only the filter rows themselves count, not the extra row of the block, and only the
            // caption and value columns.
            return row >= m_rowFilters && row < m_rowFilters + m_settings.FilterSettings.Count && col >= m_colReport && col <= m_colReport + 1;
        }

        public MemberBrowserSettings GetActiveSettingsOnFilter()
        {
            if (!IsInFilter())
                return null;
            // The offset of the active row into the filter block is the index of the filter
            // button.
            return m_settings.FilterSettings[GetActiveCellRow() - m_rowFilters];
        }

        public string GetAxisMeasureOfActiveCell()
        {
            int row, col;
            if (!ActiveCell(out row, out col))
                return m_defaultMeasure;
            // Converts to data-relative indices; a cell outside the data area falls back to the
            // default measure in GetAxisMeasure.
            return GetAxisMeasure(row - m_rowCellset, col - m_colCellset);
        }

        /// <summary>The member under a header cell, and the button it comes from.</summary>
        private bool GetMemberAt(int row, int col, out Member member, out MemberBrowserSettings settings, out bool onRows, out int position)
        {
            member = null; settings = null; onRows = false; position = -1;
            if (m_cellSet == null)
                return false;
            Axis columns = ColumnAxis, rows = RowAxis;
            if (columns != null && row >= m_rowCellset - m_rowCountColumnHeaders && row < m_rowCellset && col >= m_colCellset && col < m_colCellset + m_colCountCellset)
            {
                // In the column headers, the row offset is the member's index in the tuple and the
                // column offset is the position.
                int i = row - (m_rowCellset - m_rowCountColumnHeaders);
                position = col - m_colCellset;
                member = columns.Positions[position].Members[i];
                settings = i < ColumnAxisSettings.Count ? ColumnAxisSettings[i] : null;
            }
            else if (rows != null && col >= m_colReport && col < m_colCellset && row >= m_rowCellset && row < m_rowCellset + m_rowCountCellset)
            {
                // In the row headers, the column offset is the member's index in the tuple and the
                // row offset is the position.
                int i = col - m_colReport;
                position = row - m_rowCellset;
                member = rows.Positions[position].Members[i];
                settings = i < RowAxisSettings.Count ? RowAxisSettings[i] : null;
                onRows = true;
            }
            // False also when a member is found but no button stands at that tuple index.
            return member != null && settings != null;
        }

        public bool GetActiveMemberOnAxis(out Member member, out MemberBrowserSettings memberBrowserSettings)
        {
            int row, col;
            bool onRows;
            int position;
            member = null;
            memberBrowserSettings = null;
            if (!ActiveCell(out row, out col))
                return false;
            return GetMemberAt(row, col, out member, out memberBrowserSettings, out onRows, out position);
        }

        #endregion

        #region Navigation

        /// <summary>Drills down (or up again) on the member under the active header cell.</summary>
        public bool DoubleClick()
        {
            Member member;
            MemberBrowserSettings mbs;
            // Leaf members and measures cannot be drilled. A second call on the same member undoes
            // the drill-down. Nothing is re-rendered; the change shows on the next RunAndDisplay.
            if (!GetActiveMemberOnAxis(out member, out mbs) || member.ChildCount == 0 || member.UniqueName.StartsWith("[Measures]"))
                return false;
            if (mbs.DrillDownList.Contains(member.UniqueName))
                mbs.DrillDownList.Remove(member.UniqueName);
            else
                mbs.DrillDownList.Add(member.UniqueName);
            return true;
        }

        /// <summary>
        /// Rolls the member under the active header cell up to its parent: the parent's drill-down is
        /// undone, or, without one, the button selects the parent's level instead.
        /// </summary>
        public bool RollUp()
        {
            Member member;
            MemberBrowserSettings mbs;
            if (!GetActiveMemberOnAxis(out member, out mbs) || member.UniqueName.StartsWith("[Measures]"))
                return false;
            Member parent = member.Parent;
            // A member with no parent is already at the top and cannot roll up.
            if (parent == null)
                return false;
            if (mbs.DrillDownList.Contains(parent.UniqueName))
            {
                mbs.DrillDownList.Remove(parent.UniqueName);
                return true;
            }
            // Below the All member there is no level to roll up to.
            if (parent.Type == MemberTypeEnum.All)
                return false;
            // The parent's level replaces the whole selection; its unique name, name and caption
            // are all set from the parent's level name.
            MdLevel level = new MdLevel();
            level.CubeName = m_settings.CubeName;
            level.HierarchyUniqueName = mbs.Hierarchy.UniqueName;
            level.DimensionUniqueName = mbs.Hierarchy.DimensionUniqueName;
            level.UniqueName = parent.LevelName;
            level.Name = parent.LevelName;
            level.Caption = parent.LevelName;
            mbs.SelectedMembers.Clear();
            mbs.SelectedMemberFunctions.Clear();
            mbs.SelectedLevels.Clear();
            mbs.SelectedLevels.Add(level);
            mbs.DrillDownList.Clear();
            return true;
        }

        /// <summary>Clears the drill-downs of the button under the active cell, or of all buttons.</summary>
        public void ResetDrillDownList()
        {
            Member member;
            MemberBrowserSettings mbs;
            // On a header cell only that button is reset; anywhere else every button of the report
            // is.
            if (GetActiveMemberOnAxis(out member, out mbs))
            {
                mbs.DrillDownList.Clear();
                return;
            }
            if (m_settings == null)
                return;
            foreach (MemberBrowserSettings s in m_settings.AllSettings())
                s.DrillDownList.Clear();
        }

        /// <summary>
        /// Sorts by the active cell: in a column header or data cell the rows are ordered by that
        /// column's values; in a row header the row members are ordered by caption; in a row's data
        /// cell with no rows the columns are ordered by that row.
        /// </summary>
        public void Sort(bool ascending)
        {
            int row, col;
            if (!ActiveCell(out row, out col))
                return;
            Member member;
            MemberBrowserSettings mbs;
            bool onRows;
            int position;
            MemberBrowserSettings.eSortOrder order = ascending ? MemberBrowserSettings.eSortOrder.Ascending : MemberBrowserSettings.eSortOrder.Descending;

            // On a row header the row button sorts its members alphanumerically by itself.
            if (GetMemberAt(row, col, out member, out mbs, out onRows, out position) && onRows)
            {
                mbs.SortOrder = order;
                mbs.SortType = MemberBrowserSettings.eSortType.AlphaNumeric;
                return;
            }

            // Otherwise only the active column matters, so the active row can be a column-header
            // or data row.
            int column = col - m_colCellset;
            if (column < 0 || column >= m_colCountCellset || ColumnAxis == null)
                return;
            List<MemberBrowserSettings> target = RowAxisSettings;
            if (target.Count == 0)
                return;
            Position p = ColumnAxis.Positions[column];
            // The sort expression is the column's tuple, so a column of (Europe, Sales) sorts by
            // the value at ([Geo].&[Europe],[Measures].[Sales]).
            string tuple = "(" + string.Join(",", p.Members.Cast<Member>().Select(m => m.UniqueName).ToArray()) + ")";
            // The innermost row button is sorted numerically by that expression.
            MemberBrowserSettings sorted = target[target.Count - 1];
            sorted.SortOrder = order;
            sorted.SortType = MemberBrowserSettings.eSortType.Numeric;
            sorted.SortBy = MemberBrowserSettings.eSortBy.Expression;
            sorted.SortByExpression = tuple;
        }

        /// <summary>Captions of the button under the active header cell show (or stop showing) the members' ancestors.</summary>
        public void ShowMemberCaptionWithFullPath(bool enabled)
        {
            Member member;
            MemberBrowserSettings mbs;
            if (GetActiveMemberOnAxis(out member, out mbs))
                mbs.ShowAncestorsInMemberCaption = enabled;
        }

        /// <summary>True when the active cell is in the chart legend.</summary>
        public virtual bool IsInLegend()
        {
            int row, col;
            // The legend's rows start at the first data row in LegendColumn.
            return ActiveCell(out row, out col) && col == LegendColumn && row >= m_rowCellset && row < m_rowCellset + LegendRowCount;
        }

        /// <summary>Rows of the chart legend (the option on, charts with colour members): its title and a colour member a row.</summary>
        private int LegendRowCount
        {
            get
            {
                if (m_settings == null || !m_settings.QueryHasCharts || !m_settings.ShowLegends || !m_settings.QueryHasCategorialColorLegend)
                    return 0;
                // Four colour members with a title take 5 rows; with no legend members there is no
                // legend, title included.
                return m_settings.LegendMembers.Count == 0 ? 0 : m_settings.LegendMembers.Count + (m_settings.ChartFormatSetttings.HasLegendTitle ? 1 : 0);
            }
        }

        /// <summary>The legend's column, one right of the charts.</summary>
        private int LegendColumn { get { return m_colCellset + m_colCountCellset + 1; } }

        /// <summary>
        /// The chart legend beside the charts in the Format Legend settings: the colour hierarchy's caption as its title,
        /// then each colour member's caption after a square in its series colour.
        /// </summary>
        private void DisplayLegend()
        {
            int row = m_rowCellset, col = LegendColumn, last = m_rowCellset + LegendRowCount - 1;
            // With no legend rows, last falls above row and nothing is written.
            if (last < row)
                return;
            ChartFormatSetttings format = m_settings.ChartFormatSetttings;
            FormatTextSettings(row, col, last, col, format.LegendTextSettings);
            if (format.HasLegendTitle)
            {
                MdHierarchy hierarchy = m_settings.ColorSettings[0].Hierarchy;
                SetText(row, col, hierarchy != null ? hierarchy.Caption : "");
                FormatTextSettings(row, col, format.LegendTitleTextSettings);
                row++;
            }
            // i counts legend members from 0 whatever the title takes, so series colour i matches
            // legend member i.
            for (int i = 0; row <= last; i++, row++)
            {
                SetText(row, col, "\u25A0 " + m_settings.LegendMembers[i].Caption);
                // The square is coloured in the series colour, passed to the back end as an OLE
                // colour value.
                FormatSubstring(row, col, 1, ColorTranslator.ToOle(m_settings.GetChartSeriesFormatSettings(i).GetLegendColor()));
            }
            if (format.LegendFillVisible)
                SetCellFillColor(m_rowCellset, col, last, col, format.ValidLegendFillColor);
            // Inside lines take -1, the same value the edges get when LegendBorderVisible is off.
            SetBorderColor(m_rowCellset, col, last, col, eBordersIndex.InsideHorizontal, -1);
            foreach (eBordersIndex edge in new[] { eBordersIndex.EdgeTop, eBordersIndex.EdgeBottom, eBordersIndex.EdgeLeft, eBordersIndex.EdgeRight })
                SetBorderColor(m_rowCellset, col, last, col, edge, format.LegendBorderVisible ? format.ValidLegendBorderColor : -1);
        }

        /// <summary>True when the user changed the width of a micro-chart column since the last render.</summary>
        public bool HasMicroChartColumnWidthChanged()
        {
            // Compares each micro-chart cell's column width with the width stored for its chart by
            // FormatTable.
            foreach (MicroChartData data in m_microChartsData)
                foreach (CellPos pos in data.Cells.Values)
                    if (GetCellWidth(m_rowCellset + pos.Row, m_colCellset + pos.Column) != data.ColumnWidth)
                        return true;
            return false;
        }

        /// <summary>
        /// Runs the report's query only to find the range of its colour values, which the value-scale
        /// legend then shows (Min, Max); the sheet is not written.
        /// </summary>
        public void RenderColorCellset()
        {
            if (m_settings == null || !m_settings.QueryHasValueColorLegend)
                return;
            // Replaces m_cellSet with this result, so active-cell methods then read this cell set.
            QueryExecutor.MDX = m_settings.PivotTableVariables.SubstVariables(m_settings.GenerateMDX());
            try
            {
                m_cellSet = QueryExecutor.ExecuteCellset();
            }
            catch (Exception exc)
            {
                RaiseDisplayErrorEvent(exc.Message);
                return;
            }
            if (m_cellSet == null)
                return;
            double min = double.MaxValue, max = double.MinValue;
            // The colour is field 3 of a bubble point, field 2 of a scatter point and field 1
            // otherwise; in "chartdata=1;2;3;4" a bubble chart reads 4.
            int colorField = m_settings.ChartType == ChartType.Bubble ? 3 : (m_settings.ChartType == ChartType.Scatter ? 2 : 1);
            foreach (Cell cell in m_cellSet.Cells)
            {
                string text = cell.Value as string;
                if (text == null || !text.StartsWith("chartdata="))
                    continue;
                // Commas become dots so decimal commas parse with the invariant culture; both '#'
                // between series and '|' between points split into points.
                foreach (string point in text.Substring("chartdata=".Length).Replace(",", ".").Split('#', '|'))
                {
                    string[] fields = point.Split(';');
                    bool ok = false;
                    double v = fields.Length > colorField ? ParseNumber(fields[colorField], out ok) : 0;
                    if (ok)
                    {
                        min = Math.Min(min, v);
                        max = Math.Max(max, v);
                    }
                }
            }
            // Without any readable colour value the legend range is left as it was.
            if (min <= max)
            {
                m_settings.ValueScaleLegend.Min = min;
                m_settings.ValueScaleLegend.Max = max;
            }
        }

        public void ClearSort()
        {
            if (m_settings == null)
                return;
            // Every button of the report loses its sort order, including filter buttons.
            foreach (MemberBrowserSettings mbs in m_settings.AllSettings())
                mbs.SortOrder = MemberBrowserSettings.eSortOrder.None;
        }

        /// <summary>The selected cells' members, by button.</summary>
        private Dictionary<MemberBrowserSettings, List<Member>> MembersOfCells(List<CellPos> cells)
        {
            // Cells that are not header cells with a button are skipped; members are grouped by
            // button and repeated members, matched by unique name, are kept once.
            Dictionary<MemberBrowserSettings, List<Member>> result = new Dictionary<MemberBrowserSettings, List<Member>>();
            foreach (CellPos pos in cells)
            {
                Member member;
                MemberBrowserSettings mbs;
                bool onRows;
                int position;
                if (!GetMemberAt(pos.Row, pos.Column, out member, out mbs, out onRows, out position))
                    continue;
                List<Member> list;
                if (!result.TryGetValue(mbs, out list))
                    result[mbs] = list = new List<Member>();
                if (!list.Any(m => m.UniqueName == member.UniqueName))
                    list.Add(member);
            }
            return result;
        }

        private MdMember ToMdMember(Member member, MemberBrowserSettings mbs)
        {
            // Takes the hierarchy and dimension from the button, so the member is recorded as
            // belonging to that button's hierarchy.
            MdMember m = new MdMember(m_settings.CubeName, member.UniqueName, mbs.Hierarchy.UniqueName, member.Caption, member.LevelName, member.Name);
            m.DimensionUniqueName = mbs.Hierarchy.DimensionUniqueName;
            m.ChildCount = member.ChildCount;
            return m;
        }

        /// <summary>Each button of the selected header cells then selects exactly those members.</summary>
        public void KeepMembers(List<CellPos> cells)
        {
            foreach (KeyValuePair<MemberBrowserSettings, List<Member>> entry in MembersOfCells(cells))
            {
                MemberBrowserSettings mbs = entry.Key;
                // Levels, member functions and drill-downs are cleared too, so each button ends
                // with only the kept members.
                mbs.SelectedMembers.Clear();
                mbs.SelectedLevels.Clear();
                mbs.SelectedMemberFunctions.Clear();
                mbs.DrillDownList.Clear();
                foreach (Member member in entry.Value)
                    mbs.SelectedMembers.Add(ToMdMember(member, mbs));
            }
        }

        /// <summary>The members of the selected header cells are excluded from their buttons' sets.</summary>
        public void ExcludeMembers(List<CellPos> cells)
        {
            foreach (KeyValuePair<MemberBrowserSettings, List<Member>> entry in MembersOfCells(cells))
            {
                foreach (Member member in entry.Value)
                {
                    // Existing selections stay; each member is added again with Exclude set.
                    MdMember m = ToMdMember(member, entry.Key);
                    m.Exclude = true;
                    entry.Key.SelectedMembers.Add(m);
                }
            }
        }

        #endregion

        #region Micro-chart dialogs

        private MdMemberFunctionMicroChart GetActiveMicroChartFunction()
        {
            Member member;
            MemberBrowserSettings mbs;
            if (!GetActiveMemberOnAxis(out member, out mbs))
                return null;
            // A micro-chart function is found by its MDX being the unique name of the member under
            // the active cell.
            foreach (MdMemberFunction mf in mbs.SelectedMemberFunctions)
                if (mf is MdMemberFunctionMicroChart && mf.MDX == member.UniqueName)
                    return (MdMemberFunctionMicroChart)mf;
            return null;
        }

        public bool IsMicroChartMember()
        {
            return GetActiveMicroChartFunction() != null;
        }

        public bool ActiveCellHasMicroChart()
        {
            int row, col;
            if (!ActiveCell(out row, out col))
                return false;
            // Micro-chart renderers are stored under the address that GetCellAddress gives for the
            // cell.
            return m_settings.FormattedRenderers.ContainsKey(GetCellAddress(row, col));
        }

        /// <summary>Adds a micro chart of the member under the active header cell to its button.</summary>
        public bool InsertMicroChartDialog()
        {
            Member member;
            MemberBrowserSettings mbs;
            if (!GetActiveMemberOnAxis(out member, out mbs))
                return false;
            MdMemberFunctionMicroChart function;
            if (!MicroChartsDialogs.AddMicroChartFromMember(ToMdMember(member, mbs), out function, QueryExecutor.Connection, m_settings.CubeName, m_settings))
                return false;
            // Id is one more than all entries of the button: 2 members, 1 level and no functions
            // give 4.
            function.Id = mbs.SelectedMembers.Count + mbs.SelectedLevels.Count + mbs.SelectedMemberFunctions.Count + 1;
            mbs.SelectedMemberFunctions.Add(function);
            return true;
        }

        public bool EditMicroChartDataSourceDialog()
        {
            MdMemberFunctionMicroChart function = GetActiveMicroChartFunction();
            // The dialog may replace the function through ref; the result is true only when a
            // function was found and the dialog returned true.
            return function != null && MicroChartsDialogs.EditDatasource(ref function, QueryExecutor.Connection, m_settings.CubeName, m_settings);
        }

        public bool SelectMicroChartChartTypeDialog()
        {
            MdMemberFunctionMicroChart function = GetActiveMicroChartFunction();
            return function != null && MicroChartsDialogs.ChangeChartType(ref function);
        }

        public bool FormatMicroChartDialog()
        {
            MdMemberFunctionMicroChart function = GetActiveMicroChartFunction();
            return function != null && MicroChartsDialogs.FormatChart(ref function, QueryExecutor.Connection, m_settings.CubeName,
                m_settings.PivotTableVariables, OlapBrowserControl != null ? OlapBrowserControl.ExcelNames : null);
        }

        #endregion

        #region Connections

        public static MDConnection GetMdConnectionFromName(string name, List<MDConnection> connections)
        {
            if (connections == null)
                return null;
            // The first connection with that name, or null when none matches or the list is null.
            return connections.FirstOrDefault(c => c.Name == name);
        }

        public static int GetConnectionIndexFromName(string name, List<MDConnection> connections)
        {
            if (connections == null)
                return -1;
            return connections.FindIndex(c => c.Name == name);
        }

        /// <summary>The open connection of the named workbook connection (opened on first use).</summary>
        public static AdomdConnection GetConnectionFromName(string name, List<MDConnection> connections)
        {
            MDConnection connection = GetMdConnectionFromName(name, connections);
            if (connection == null)
                return null;
            // A missing or not-open connection is opened again, and the result of Connect is
            // returned.
            if (connection.Connection == null || connection.Connection.State != System.Data.ConnectionState.Open)
                return connection.Connect();
            return connection.Connection;
        }

        public static void SetMdConnectionbyName(string name, List<MDConnection> connections, MDConnection connection)
        {
            // Replaces the entry with that name or appends a new one; with a null list nothing
            // happens.
            int index = GetConnectionIndexFromName(name, connections);
            if (index >= 0)
                connections[index] = connection;
            else if (connections != null)
                connections.Add(connection);
        }

        #endregion
    }
}
