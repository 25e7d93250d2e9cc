using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using BraneTia;

namespace OlapControls
{
    /// <summary>
    /// Definition of one report (table or chart table), XML-serialised into workbooks, undo
    /// stacks and the repository. While it belongs to a PivotTableControl, the lists of the drop
    /// areas are read from the control's button list boxes, so a layout change is seen at once;
    /// WriteSettingsToControl pushes a stored definition back into the control.
    /// GenerateMDX composes the report query from the axis sets that MemberBrowserSettings builds.
    /// </summary>
    [Serializable]
    public class PivotTableControlSettings
    {
        public const int MAX_COUNT_OF_LEGEND_ITEMS = 30;
        /// <summary>Tags the calculated members that carry the data of a chart cell.</summary>
        public const string CHART_DATA_GUID = "6F3C1A2B";
        /// <summary>Key of the format of the single series of a chart without colour members.</summary>
        public const string CHART_SERIES_NAME_GUID = "0E8F1C7A4B2D4E6F8A9B3C5D7E1F2A4B";
        /// <summary>Tags the calculated members that carry the values of a micro chart.</summary>
        public const string MICRO_CHART_DATA_PREFIX = "microchartdata=";

        private PivotTableControl m_control;

        private List<MemberBrowserSettings> m_filterSettings = new List<MemberBrowserSettings>();
        private List<MemberBrowserSettings> m_rowSettings = new List<MemberBrowserSettings>();
        private List<MemberBrowserSettings> m_columnSettings = new List<MemberBrowserSettings>();
        private List<MemberBrowserSettings> m_colorSettings = new List<MemberBrowserSettings>();
        private List<MemberBrowserSettings> m_categoriesSettings = new List<MemberBrowserSettings>();
        private List<MemberBrowserSettings> m_xAxisSettings = new List<MemberBrowserSettings>();
        private List<MemberBrowserSettings> m_yAxisSettings = new List<MemberBrowserSettings>();
        private List<MemberBrowserSettings> m_sizeSettings = new List<MemberBrowserSettings>();

        public PivotTableControlSettings()
        {
        }

        public PivotTableControlSettings(PivotTableControl control)
        {
            m_control = control;
        }

        #region Layout

        public string Name = "";
        public string LongName = "";
        public string ConnectionName = "";
        public string CubeName = "";
        public string WorksheetName = "";
        public string TopLeftCellName = "B2";
        public int TopLeftCellRow = 1;
        public int TopLeftCellColumn = 1;
        public int BottomRightCellRow = 1;
        public int BottomRightCellColumn = 1;
        public int RowsCount = 0;
        public int ColumnsCount = 0;
        public int ReportCellsetCardinality = 0;

        public List<MemberBrowserSettings> FilterSettings { get { return FromControl(m_filterSettings, c => c.buttonListBoxFilter); } set { m_filterSettings = value; } }
        public List<MemberBrowserSettings> RowSettings { get { return FromControl(m_rowSettings, c => c.buttonListBoxRows); } set { m_rowSettings = value; } }
        public List<MemberBrowserSettings> ColumnSettings { get { return FromControl(m_columnSettings, c => c.buttonListBoxColumns); } set { m_columnSettings = value; } }
        public List<MemberBrowserSettings> ColorSettings { get { return FromControl(m_colorSettings, c => c.buttonListBoxColor); } set { m_colorSettings = value; } }
        public List<MemberBrowserSettings> CategoriesSettings { get { return FromControl(m_categoriesSettings, c => c.buttonListBoxCategories); } set { m_categoriesSettings = value; } }
        public List<MemberBrowserSettings> XAxisSettings { get { return FromControl(m_xAxisSettings, c => c.buttonListBoxXAxis); } set { m_xAxisSettings = value; } }
        public List<MemberBrowserSettings> YAxisSettings { get { return FromControl(m_yAxisSettings, c => c.buttonListBoxYAxis); } set { m_yAxisSettings = value; } }
        public List<MemberBrowserSettings> SizeSettings { get { return FromControl(m_sizeSettings, c => c.buttonListBoxSize); } set { m_sizeSettings = value; } }

        public List<MdMember> LegendMembers = new List<MdMember>();
        public PivotTableVariables PivotTableVariables = new PivotTableVariables();
        public ValueScaleLegend ValueScaleLegend = new ValueScaleLegend();
        public TableFormatSetttings TableFormatSetttings = new TableFormatSetttings();

        /// <summary>Micro-chart renderers of the last render, by cell address.</summary>
        [XmlIgnore]
        public Dictionary<string, SparkFormattedRenderer> FormattedRenderers = new Dictionary<string, SparkFormattedRenderer>();

        #endregion

        #region Table options

        public bool ZeroSuppresionRows = true;
        public bool ZeroSuppresionColumns = true;
        public bool ZeroSuppresionSeries = false;
        public bool PreserveFormatting = false;
        public string EmptyCellString = "";
        public string ErrorValueString = "#N/A";
        public bool UseCubeNumberFormat = true;
        public string NumberFormat = "#,##0.00";
        public bool FreezePanes = false;
        public int IndentRowLabelsCharacters = 2;
        public bool ShowLegends = true;
        public bool ShowFilters = true;
        public bool DisplayDimensionCaptions = false;
        public bool AutoFitColumns = true;
        public bool ShowDrillDownIndicators = false;
        public bool BandedRows = false;
        public bool BandedColumns = false;
        public bool PasteCubeMemberFormulas = false;
        public bool FillDownFormulas = false;
        public bool VisualTotals = false;
        public bool UpdateReportOnLayoutChange = true;
        public bool AllowWebDrillDownRows = true;
        public bool AllowWebDrillDownColumns = true;
        public bool AllowWebSortRows = true;
        public bool AllowWebSortColumns = true;
        public bool AllowWebSortCellset = true;
        public bool AllowWebReportFilter = true;

        #endregion

        #region Chart options

        public ChartType ChartType = ChartType.Column;
        /// <summary>The automatic chart type of another version; kept in step with ChartType.</summary>
        [XmlIgnore]
        public ChartType ChartType2 { get { return ChartType; } set { ChartType = value; } }
        public RelationType ChartRelationFlags = RelationType.None;
        public FeatureType ChartFeatureFlags = FeatureType.None;
        public bool ShowDataLabels = false;
        public bool ShowHorizontalGridlines = true;
        public bool ShowVerticalGridlines = false;
        public double ChartCellWidth = 60;
        public double ChartCellHeight = 200;
        public bool AutoFitChartCells = true;
        /// <summary>Unique name of the hierarchy whose members get their own value scale ("" = common scale).</summary>
        public string HierachyWithoutCommonScale = "";
        public ChartFormatSetttings ChartFormatSetttings = new ChartFormatSetttings();
        public SerializableDictionary<string, SeriesFormatSettings> ChartSeriesFormatSettings = new SerializableDictionary<string, SeriesFormatSettings>();

        public AxisSettings CategoryAxisSettings = new AxisSettings(AxisSettings.eAxisType.Category);
        public AxisSettings ValueAxisSettings = new AxisSettings(AxisSettings.eAxisType.Value);
        public AxisSettings XValueAxisSettings = new AxisSettings(AxisSettings.eAxisType.Value);
        public List<AxisScaleSettings> ValueAxisScaleSettings = new List<AxisScaleSettings>();
        public List<AxisScaleSettings> XValueAxisScaleSettings = new List<AxisScaleSettings>();

        #endregion

        #region Derived flags

        /// <summary>The report is a chart table: each data cell holds a chart of the categories.</summary>
        [XmlIgnore]
        public bool QueryHasCharts { get { return CategoriesSettings.Count > 0; } }

        [XmlIgnore]
        public bool QueryHasValueColorLegend { get { return ColorSettings.Count > 0 && IsMeasures(ColorSettings[0]); } }

        [XmlIgnore]
        public bool QueryHasCategorialColorLegend { get { return ColorSettings.Count > 0 && !IsMeasures(ColorSettings[0]); } }

        [XmlIgnore]
        public bool QueryHasMicroCharts { get { return GetMicroChartFunctions().Count > 0; } }

        [XmlIgnore]
        public bool QueryIsEmpty { get { return RowSettings.Count == 0 && ColumnSettings.Count == 0 && CategoriesSettings.Count == 0; } }

        [XmlIgnore]
        public bool IsDistributionChart
        {
            get { return (ChartRelationFlags & (RelationType.DistributionSingle | RelationType.DistributionMultiple)) != 0; }
        }

        #endregion

        #region Control

        private List<MemberBrowserSettings> FromControl(List<MemberBrowserSettings> list, Func<PivotTableControl, ButtonControls.ButtonListBox> listBox)
        {
            if (m_control == null)
                return list;
            ButtonControls.ButtonListBox box = listBox(m_control);
            if (box == null)
                return list;
            list.Clear();
            foreach (object item in box.Items)
            {
                MemberBrowserSettings mbs = item as MemberBrowserSettings;
                if (mbs != null)
                    list.Add(mbs);
            }
            return list;
        }

        /// <summary>Pushes the drop areas and flags into the control and keeps the lists in step with it from then on.</summary>
        public void WriteSettingsToControl(PivotTableControl control)
        {
            // Read the stored lists before the control is attached (they would be read from it).
            m_control = null;
            Fill(control.buttonListBoxFilter, FilterSettings);
            Fill(control.buttonListBoxRows, RowSettings);
            Fill(control.buttonListBoxColumns, ColumnSettings);
            Fill(control.buttonListBoxColor, ColorSettings);
            Fill(control.buttonListBoxCategories, CategoriesSettings);
            Fill(control.buttonListBoxXAxis, XAxisSettings);
            Fill(control.buttonListBoxYAxis, YAxisSettings);
            Fill(control.buttonListBoxSize, SizeSettings);
            control.checkBoxZeroSuppresionRows.Checked = ZeroSuppresionRows;
            control.checkBoxZeroSuppresionColumns.Checked = ZeroSuppresionColumns;
            control.checkBoxZeroSuppressionSeries.Checked = ZeroSuppresionSeries;
            m_control = control;
        }

        private static void Fill(ButtonControls.ButtonListBox box, List<MemberBrowserSettings> list)
        {
            if (box == null)
                return;
            box.Items.Clear();
            foreach (MemberBrowserSettings mbs in list)
                box.Items.Add(mbs);
        }

        public void ClearSelections()
        {
            if (m_control == null)
            {
                m_filterSettings.Clear(); m_rowSettings.Clear(); m_columnSettings.Clear(); m_colorSettings.Clear();
                m_categoriesSettings.Clear(); m_xAxisSettings.Clear(); m_yAxisSettings.Clear(); m_sizeSettings.Clear();
            }
            LegendMembers.Clear();
            ChartSeriesFormatSettings.Clear();
        }

        public void ResetMemberBrowerSettingsErrors()
        {
            foreach (MemberBrowserSettings mbs in AllSettings())
                mbs.SetError("");
        }

        public IEnumerable<MemberBrowserSettings> AllSettings()
        {
            List<MemberBrowserSettings> all = new List<MemberBrowserSettings>();
            all.AddRange(FilterSettings); all.AddRange(RowSettings); all.AddRange(ColumnSettings); all.AddRange(ColorSettings);
            all.AddRange(CategoriesSettings); all.AddRange(XAxisSettings); all.AddRange(YAxisSettings); all.AddRange(SizeSettings);
            return all;
        }

        #endregion

        #region Series and axes

        public SeriesFormatSettings GetChartSeriesFormatSettings(int iSeries)
        {
            // Series are the colour members (the legend); without them there is one default series.
            string key = QueryHasCategorialColorLegend && iSeries < LegendMembers.Count
                ? LegendMembers[iSeries].Caption : CHART_SERIES_NAME_GUID + "Series";
            SeriesFormatSettings sfs;
            if (!ChartSeriesFormatSettings.TryGetValue(key, out sfs))
            {
                sfs = new SeriesFormatSettings(ChartType, iSeries);
                ChartSeriesFormatSettings[key] = sfs;
            }
            return sfs;
        }

        private bool IsBar { get { return ChartType.ToString().Contains("Bar"); } }
        private bool IsXY { get { return ChartType == ChartType.Scatter || ChartType == ChartType.Bubble; } }

        /// <summary>The vertical axis: the category axis of a bar chart, else the value axis.</summary>
        public void GetVerticalAxisSettings(ref AxisSettings axisSettings)
        {
            axisSettings = IsBar ? CategoryAxisSettings : ValueAxisSettings;
        }

        /// <summary>The horizontal axis: the value axis of a bar chart, the X axis of scatter/bubble, else the category axis.</summary>
        public void GetHorizontalAxisSettings(ref AxisSettings axisSettings)
        {
            axisSettings = IsBar ? ValueAxisSettings : (IsXY ? XValueAxisSettings : CategoryAxisSettings);
        }

        public void GetVerticalAxisScaleSettings(ref AxisScaleSettings axisScaleSettings, string measure)
        {
            axisScaleSettings = IsBar ? new AxisScaleSettings() : GetScale(ValueAxisScaleSettings, measure);
        }

        /// <summary>A category axis has no scale: the format dialog gets a blank one that is not kept.</summary>
        public void GetHorizontalAxisScaleSettings(ref AxisScaleSettings axisScaleSettings, string measure)
        {
            axisScaleSettings = IsBar ? GetScale(ValueAxisScaleSettings, measure) : (IsXY ? GetScale(XValueAxisScaleSettings, measure) : new AxisScaleSettings());
        }

        /// <summary>Scale of a measure's value axis (one for all measures unless HierachyWithoutCommonScale is the measures).</summary>
        public AxisScaleSettings GetScale(List<AxisScaleSettings> list, string measure)
        {
            string key = HierachyWithoutCommonScale == "[Measures]" ? (measure ?? "") : "";
            foreach (AxisScaleSettings s in list)
                if (s.Measure == key)
                    return s;
            AxisScaleSettings result = new AxisScaleSettings();
            result.Measure = key;
            list.Add(result);
            return result;
        }

        /// <summary>Copies the gridline flags of the toolbar into the axis settings the format dialog edits.</summary>
        public void WriteGridLineSettingsToAxisSettings()
        {
            AxisSettings v = null, h = null;
            GetVerticalAxisSettings(ref v);
            GetHorizontalAxisSettings(ref h);
            v.GridlineVisible = ShowHorizontalGridlines;
            h.GridlineVisible = ShowVerticalGridlines;
        }

        /// <summary>Reads the gridline flags back from the axis settings after the format dialog.</summary>
        public void ReadGridLineSettingsFromAxisSettings()
        {
            AxisSettings v = null, h = null;
            GetVerticalAxisSettings(ref v);
            GetHorizontalAxisSettings(ref h);
            ShowHorizontalGridlines = v.GridlineVisible;
            ShowVerticalGridlines = h.GridlineVisible;
        }

        #endregion

        #region MDX

        private static bool IsMeasures(MemberBrowserSettings mbs)
        {
            return mbs.Hierarchy != null && mbs.Hierarchy.UniqueName.StartsWith("[Measures]");
        }

        /// <summary>Micro-chart functions selected on the rows and columns, in axis order.</summary>
        public List<MdMemberFunctionMicroChart> GetMicroChartFunctions()
        {
            List<MdMemberFunctionMicroChart> result = new List<MdMemberFunctionMicroChart>();
            List<MemberBrowserSettings> axes = new List<MemberBrowserSettings>(RowSettings);
            axes.AddRange(ColumnSettings);
            foreach (MemberBrowserSettings mbs in axes)
                foreach (MdMemberFunction mf in mbs.SelectedMemberFunctions)
                    if (mf is MdMemberFunctionMicroChart && !mf.Exclude)
                        result.Add((MdMemberFunctionMicroChart)mf);
            return result;
        }

        /// <summary>Unique names of the measures the axes select (with "[Measures].DefaultMember" when a measure button selects none).</summary>
        private List<string> GetAxisMeasures(out bool measuresOnAxes)
        {
            List<string> measures = new List<string>();
            measuresOnAxes = false;
            List<MemberBrowserSettings> axes = new List<MemberBrowserSettings>(RowSettings);
            axes.AddRange(ColumnSettings);
            foreach (MemberBrowserSettings mbs in axes)
            {
                if (!IsMeasures(mbs))
                    continue;
                measuresOnAxes = true;
                foreach (string m in MeasuresOf(mbs))
                    if (!measures.Contains(m))
                        measures.Add(m);
            }
            if (!measuresOnAxes)
                measures.Add("[Measures].DefaultMember");
            return measures;
        }

        /// <summary>The measures a measure button selects: its members; with none (also when it holds the Measures level, as the
        /// whole Measures node gives) the default measure, as its caption "Measures:Default" says.</summary>
        private static List<string> MeasuresOf(MemberBrowserSettings mbs)
        {
            List<string> measures = mbs.SelectedMembers.FindAll(m => !m.Exclude).ConvertAll(m => m.UniqueName);
            if (mbs.SelectedMembers.Count == 0)
                measures.Add("[Measures].DefaultMember");
            return measures;
        }

        private static string ChartMemberName(string measureUniqueName)
        {
            if (measureUniqueName == "[Measures].DefaultMember")
                return string.Format("[Measures].[ChartData_{0} DefaultMember]", CHART_DATA_GUID);
            return measureUniqueName.Replace("[Measures].[", string.Format("[Measures].[ChartData_{0} ", CHART_DATA_GUID));
        }

        private static string StringOf(string expression)
        {
            return string.Format("IIf(IsEmpty({0}),\"\",CStr({0}))", expression);
        }

        /// <summary>
        /// The chart-data member of one measure: "chartdata=" + series joined by '#', each series
        /// the points of the categories joined by '|', a point the fields joined by ';'
        /// (value[;colour] for bars, columns and lines; x;y[;colour] for scatter; x;y;size[;colour] for bubbles).
        /// </summary>
        private string ChartDataMember(string measure)
        {
            string categories = MemberBrowserSettings.GenerateCrossJoinMDX(CategoriesSettings);
            string point;
            if (ChartType == ChartType.Scatter || ChartType == ChartType.Bubble)
            {
                string x = XAxisSettings.Count > 0 ? "(" + XAxisSettings[0].GenerateMDX(false) + ").Item(0)" : measure;
                string y = YAxisSettings.Count > 0 ? "(" + YAxisSettings[0].GenerateMDX(false) + ").Item(0)" : measure;
                point = StringOf(x) + "+\";\"+" + StringOf(y);
                if (ChartType == ChartType.Bubble)
                {
                    string size = SizeSettings.Count > 0 ? "(" + SizeSettings[0].GenerateMDX(false) + ").Item(0)" : measure;
                    point += "+\";\"+" + StringOf(size);
                }
            }
            else
            {
                point = StringOf(measure);
            }
            if (QueryHasValueColorLegend)
                point += "+\";\"+" + StringOf("(" + ColorSettings[0].GenerateMDX(false) + ").Item(0)");

            string series = string.Format("Generate({0},{1},\"|\")", categories, point);
            if (QueryHasCategorialColorLegend)
                series = string.Format("Generate({{{0}}},{1},\"#\")", ColorSettings[0].GenerateMDX(false), series);
            return string.Format("MEMBER {0} AS '\"chartdata=\"+{1}'", ChartMemberName(measure), series.Replace("'", "''"));
        }

        /// <summary>
        /// A micro-chart member: "microchartdata=" + its index among the report's micro charts + '|' +
        /// the values of its member over its categories joined by ';'.
        /// </summary>
        private string MicroChartMember(MdMemberFunctionMicroChart mf, int index)
        {
            string categories = mf.MemberBrowserSettingsCategories != null
                ? mf.MemberBrowserSettingsCategories.GenerateMDX(false)
                : (CategoriesSettings.Count > 0 ? MemberBrowserSettings.GenerateCrossJoinMDX(CategoriesSettings) : "{}");
            string value = StringOf(mf.Member.UniqueName);
            return string.Format("MEMBER {0} AS '\"{1}{2}|\"+Generate({{{3}}},{4},\";\")'",
                mf.MDX, MICRO_CHART_DATA_PREFIX, index, categories, value.Replace("'", "''"));
        }

        /// <summary>
        /// The settings on the column (or row) axis of the query: with no column hierarchies the measures placed on
        /// Rows go to the columns and the other row hierarchies stay on the rows.
        /// </summary>
        public List<MemberBrowserSettings> QueryAxisSettings(bool columns)
        {
            if (ColumnSettings.Count > 0)
                return columns ? ColumnSettings : RowSettings;
            return RowSettings.FindAll(mbs => IsMeasures(mbs) == columns);
        }

        /// <summary>The cross join of the areas' sets; with visual totals each set's totals are those of its shown members.</summary>
        private string AxisSet(List<MemberBrowserSettings> list, bool replaceChartPlaceholderMeasures, bool visualTotals = false)
        {
            StringBuilder result = new StringBuilder();
            // In a chart table a measure button's set is the chart-data members that the query defines for its measures
            // (its level's plain measures would be cells without charts, and ADDCALCULATEDMEMBERS would add those members again).
            foreach (MemberBrowserSettings mbs in list)
                result.AppendFormat(visualTotals ? "{{VisualTotals({{{0}}})}}*" : "{{{0}}}*", replaceChartPlaceholderMeasures && IsMeasures(mbs)
                    ? string.Join(",", MeasuresOf(mbs).ConvertAll(ChartMemberName).ToArray()) : mbs.GenerateMDX(replaceChartPlaceholderMeasures));
            result.Length -= 1;
            return result.ToString();
        }

        /// <summary>
        /// The report query:
        /// [WITH MEMBER chart data | micro chart members]
        /// SELECT [NON EMPTY] columns ON COLUMNS[, [NON EMPTY] rows ON ROWS] FROM [cube] [WHERE (filters)]
        /// CELL PROPERTIES VALUE, FORMAT_STRING.
        /// </summary>
        public string GenerateMDX()
        {
            bool charts = QueryHasCharts;
            StringBuilder with = new StringBuilder();
            bool measuresOnAxes;
            List<string> measures = GetAxisMeasures(out measuresOnAxes);
            if (charts)
            {
                foreach (string measure in measures)
                    with.Append(ChartDataMember(measure)).Append(' ');
            }
            List<MdMemberFunctionMicroChart> microCharts = GetMicroChartFunctions();
            for (int i = 0; i < microCharts.Count; i++)
                with.Append(MicroChartMember(microCharts[i], i)).Append(' ');

            List<MemberBrowserSettings> columnSettings = QueryAxisSettings(true), rowSettings = QueryAxisSettings(false);
            string columns = columnSettings.Count > 0 ? AxisSet(columnSettings, charts, VisualTotals) : "";
            string rows = rowSettings.Count > 0 ? AxisSet(rowSettings, charts, VisualTotals) : "";
            if (charts && !measuresOnAxes)
            {
                string chartMember = "{" + ChartMemberName("[Measures].DefaultMember") + "}";
                columns = columns == "" ? chartMember : columns + "*" + chartMember;
            }
            List<MemberBrowserSettings> slicers = FilterSettings;
            if (columns == "" && rows != "")
            {
                MemberBrowserSettings filterMeasures = slicers.Find(IsMeasures);
                // rows only: the columns show the report filter's measure (the measures can stand on one axis only), else the default
                columns = "{" + (filterMeasures != null ? filterMeasures.GenerateMDX(false) : "[Measures].DefaultMember") + "}";
                slicers = slicers.FindAll(mbs => mbs != filterMeasures);
            }

            StringBuilder mdx = new StringBuilder();
            if (with.Length > 0)
                mdx.Append("WITH ").Append(with);
            mdx.Append("SELECT ");
            if (columns == "")
            {
                mdx.Append("{} ON COLUMNS ");
            }
            else
            {
                if (ZeroSuppresionColumns && ColumnSettings.Count > 0)
                    mdx.Append("NON EMPTY ");
                mdx.Append(columns).Append(" ON COLUMNS");
                if (rows != "")
                {
                    mdx.Append(", ");
                    if (ZeroSuppresionRows)
                        mdx.Append("NON EMPTY ");
                    mdx.Append(rows).Append(" ON ROWS");
                }
                mdx.Append(' ');
            }
            mdx.AppendFormat("FROM [{0}]", CubeName);
            if (slicers.Count > 0)
                mdx.AppendFormat(" WHERE ({0})", AxisSet(slicers, false));
            mdx.Append(" CELL PROPERTIES VALUE, FORMAT_STRING");
            return mdx.ToString();
        }

        #endregion

        #region Strings

        public static string GetSettigsAsString(PivotTableControlSettings settings)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(PivotTableControlSettings));
            using (StringWriter writer = new StringWriter())
            {
                xmlSerializer.Serialize(writer, settings);
                return writer.ToString();
            }
        }

        public static PivotTableControlSettings GetSettigsFromString(string settingsString)
        {
            if (string.IsNullOrEmpty(settingsString))
                return null;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(PivotTableControlSettings));
            using (StringReader reader = new StringReader(settingsString))
            using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                return (PivotTableControlSettings)xmlSerializer.Deserialize(xmlReader);
            }
        }

        #endregion
    }
}
