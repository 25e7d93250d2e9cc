/*
 * Edits the category source data of a microchart member function in a two-page dialog. On load it
 * points the hierarchy drop-down at the cube and, unless the chart type is Stacked, decides a
 * category hierarchy, fills its levels and picks one of three selection modes: last N periods,
 * descendants on a level, or a custom member selection. The three picture check boxes act as one
 * radio group, and UpdateSelectControls enables only the inputs of the chosen mode. On OK,
 * SaveSettings writes the caption and rebuilds the category member functions on the same object,
 * or drops the category settings when the hierarchy box is unchecked. Connection, CubeName,
 * ChartType, FirstCall and MdMemberFunctionMicroChart must all be set before the form is shown,
 * because Load reads them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.AnalysisServices.AdomdClient;

namespace OlapControls
{
    public partial class EditMicroChartSourceDataDialog : Form
    {
        /// <summary>
        /// Set only while Connection and CubeName are pushed into the hierarchy drop-down, so any
        /// HierachySelectedEvent raised in that span is ignored.
        /// </summary>
        private bool m_disableEvents = false;
        /// <summary>
        /// Levels of the current category hierarchy, filled by FillLevelList in the same order as
        /// the combo box items, so a combo index is used directly as an index into this list.
        /// </summary>
        private MdObjectList<MdLevel> m_levelList = null;
        /// <summary>
        /// When true, the hierarchy box is checked even without saved category settings, and saved
        /// member functions are ignored in favour of a default mode.
        /// </summary>
        private bool m_firstCall = false;
        /// <summary>
        /// Only passed through to the member browser dialog.
        /// </summary>
        private Dictionary<string, string> m_excelNames = new Dictionary<string, string>();
        private PivotTableVariables m_PivotTableVariables = new PivotTableVariables();
        /// <summary>
        /// Stacked turns category hierarchies off. Columns, Bar, Line and Area make the default
        /// search prefer a time hierarchy.
        /// </summary>
        private BraneTia.SparkRenderer.ChartType m_chartType = BraneTia.SparkRenderer.ChartType.Columns;
        private AdomdConnection m_connection = new AdomdConnection();
        private string m_cubeName = "";
        /// <summary>
        /// The object being edited: LoadSettings reads it, and the load step, the member browser
        /// and SaveSettings write to it.
        /// </summary>
        private MdMemberFunctionMicroChart m_mdMemberFunctionMicroChart = new MdMemberFunctionMicroChart();
        /// <summary>
        /// Write-only via its property; null means the category settings are never marked
        /// dependent.
        /// </summary>
        private PivotTableControlSettings m_pivotTableControlSettings = null;

        public EditMicroChartSourceDataDialog()
        {
            InitializeComponent();
        }

        public bool FirstCall
        {
            get { return m_firstCall; }
            set { m_firstCall = value; }
        }

        public Dictionary<string, string> ExcelNames
        {
            get { return this.m_excelNames; }
            set { this.m_excelNames = value; }
        }

        public PivotTableVariables PivotTableVariables
        {
            get { return m_PivotTableVariables; }
            set { m_PivotTableVariables = value; }
        }

        public BraneTia.SparkRenderer.ChartType ChartType
        {
            get { return m_chartType; }
            set { m_chartType = value; }
        }

        public AdomdConnection Connection
        {
            get { return m_connection; }
            set { m_connection = value; }
        }

        public string CubeName
        {
            get { return m_cubeName; }
            set { m_cubeName = value; }
        }

        public MdMemberFunctionMicroChart MdMemberFunctionMicroChart
        {
            get { return m_mdMemberFunctionMicroChart; }
            set { m_mdMemberFunctionMicroChart = value; }
        }

        public PivotTableControlSettings PivotTableControlSettings
        {
            set { m_pivotTableControlSettings = value; }
        }

        /// <summary>
        /// LoadSettings runs from Load, so every input property has to be assigned before
        /// ShowDialog.
        /// </summary>
        private void EditMicroChartSourceDataDialog_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        /// <summary>
        /// The order matters: the drop-down gets its connection first, then the category settings
        /// are completed, then levels are filled before the saved level is looked up, and
        /// UpdateSelectControls runs last so its per-mode enabled states are the ones that stay.
        /// </summary>
        private void LoadSettings()
        {
            //Disable events
            m_disableEvents = true;
            // The handler returns early while m_disableEvents is true, so these assignments cannot
            // replace the hierarchy stored in the settings.
            this.dropDownHierachyTreeCategories.Connection = this.Connection;
            this.dropDownHierachyTreeCategories.CubeName = this.CubeName;
            m_disableEvents = false;

            //Categories
            bool allowCategoryHierarchy = false;
            // For Stacked charts the box is forced off and disabled, and the hierarchy, level and
            // mode setup below is skipped.
            if (this.m_chartType == BraneTia.SparkRenderer.ChartType.Stacked)
            {
                allowCategoryHierarchy = false;

                this.checkBoxCategoriesHierachy.Checked = false;
                this.checkBoxCategoriesHierachy.Enabled = false;
            }
            else
            {
                allowCategoryHierarchy = true;
            }

            //Categories
            bool isTimeDimension = false;
            if (allowCategoryHierarchy)
            {
                // Setting Checked raises CheckedChanged, which already enables or disables the
                // category controls at this point.
                this.checkBoxCategoriesHierachy.Checked = (this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories != null || m_firstCall);
                // No saved settings: build defaults. The fallback is the first hierarchy of the
                // first dimension, and it stays null when the cube has no dimensions or that
                // dimension has no hierarchies.
                if(this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories == null)
                {
                    MdHierarchy categoriesHierarchy = null;

                    ListBuilder lb = new ListBuilder();
                    lb.Connection = this.Connection;
                    //Load dimensions
                    MdObjectList<MdDimension> dimensionList = lb.GetDimensionsList(this.CubeName);

                    //Load hierachies
                    MdObjectList<MdHierarchy> hierarchyList = null;
                    //Select first hierarchy
                    if (dimensionList.Count > 0)
                    {
                        hierarchyList = lb.GetHierarchiesList(dimensionList[0]);
                        if(hierarchyList.Count > 0)
                        {
                            categoriesHierarchy = hierarchyList[0];
                        }
                    }

                    //For these chart types try to find a time hierarchy
                    if (this.m_chartType == BraneTia.SparkRenderer.ChartType.Columns || this.m_chartType == BraneTia.SparkRenderer.ChartType.Bar || this.m_chartType == BraneTia.SparkRenderer.ChartType.Line || this.m_chartType == BraneTia.SparkRenderer.ChartType.Area)
                    {
                        //Select first time hierarchy
                        foreach (MdDimension dimension in dimensionList)
                        {
                            // Dimensions are scanned in order. Inside a Time dimension the first
                            // hierarchy whose type is Time wins and isTimeDimension ends the outer
                            // loop. A Time dimension with no Time hierarchy lets the scan go on to
                            // the next dimension.
                            if (dimension.DimensionType == MdDimension.eDimensionType.Time)
                            {
                                hierarchyList = lb.GetHierarchiesList(dimension);
                                //Select first time hierarchy
                                foreach (MdHierarchy hierarchy in hierarchyList)
                                {
                                    if (hierarchy.Type == MdDimension.eDimensionType.Time)
                                    {
                                        isTimeDimension = true;
                                        categoriesHierarchy = hierarchy;
                                        break;
                                    }
                                }
                            }
                            if (isTimeDimension)
                            {
                                break;
                            }
                        }
                    }

                    // The new settings are stored on the edited object during load, before the
                    // user presses OK.
                    this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories = new MemberBrowserSettings();
                    this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.Hierarchy = categoriesHierarchy;
                }

                // The settings are known to be non-null here, which CheckDependentState needs.
                CheckDependentState();

                // Needs the settings' Hierarchy to be non-null, since its UniqueName is read
                // without a check.
                this.dropDownHierachyTreeCategories.Text = this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.Hierarchy.UniqueName;
            }

            if(allowCategoryHierarchy)
            {
                FillLevelList();

                // With a first call and a time hierarchy found, the default is the last 12
                // periods. With a first call and no time hierarchy, the default is custom.
                // Otherwise the saved member functions decide the mode.
                if (m_firstCall && isTimeDimension)
                {
                    this.pictureCheckBoxSelectLastPeriods.Value = true;
                    this.pictureCheckBoxSelectLastPeriods.ResetSiblingControls();
                    this.numericUpDownNumberOfPeriods.Value = 12;
                }
                else if (m_firstCall)
                {
                    this.pictureCheckBoxSelectCustom.Value = true;
                    this.pictureCheckBoxSelectCustom.ResetSiblingControls();
                }
                else
                {
                    // Recognised only when exactly one function is saved, it is a last-periods
                    // function, and its member is named "Current Member". That is the shape
                    // SaveSettings builds. Anything else, such as two functions, falls through to
                    // custom.
                    if (this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.SelectedMemberFunctions.Count == 1 &&
                        this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.SelectedMemberFunctions[0] is MdMemberFunctionLastPeriods &&
                        m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.SelectedMemberFunctions[0].Member.Name == "Current Member"
                        )
                    {
                        MdMemberFunctionLastPeriods lastPeriodFunction = this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.SelectedMemberFunctions[0] as MdMemberFunctionLastPeriods;

                        this.pictureCheckBoxSelectLastPeriods.Value = true;
                        this.pictureCheckBoxSelectLastPeriods.ResetSiblingControls();
                        // The up-down is limited to 1–1000 in the designer. NumericUpDown throws
                        // ArgumentOutOfRangeException for a value outside that range.
                        this.numericUpDownNumberOfPeriods.Value = lastPeriodFunction.PeriodsCount;
                    }
                    else if (
                        this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.SelectedMemberFunctions.Count == 1 &&
                        this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.SelectedMemberFunctions[0] is MdMemberFunctionDescendants &&
                        m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.SelectedMemberFunctions[0].Member.Name == "Current Member"
                    )
                    {
                        MdMemberFunctionDescendants descendantFunction = this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.SelectedMemberFunctions[0] as MdMemberFunctionDescendants;

                        this.pictureCheckBoxSelectDesc.Value = true;
                        this.pictureCheckBoxSelectDesc.ResetSiblingControls();

                        // A linear search by UniqueName. If the saved level matches the third
                        // entry, levelItemIndex becomes 2. With no match, the combo keeps index 0
                        // from FillLevelList.
                        int i = 0;
                        int levelItemIndex = -1;
                        foreach (MdLevel level in m_levelList)
                        {
                            if (level.UniqueName == descendantFunction.Level.UniqueName)
                            {
                                levelItemIndex = i;
                                break;
                            }
                            i++;
                        }

                        if (levelItemIndex != -1)
                        {
                            comboBoxLevel.SelectedIndex = levelItemIndex;
                        }
                    }
                    else
                    {
                        this.pictureCheckBoxSelectCustom.Value = true;
                        this.pictureCheckBoxSelectCustom.ResetSiblingControls();
                    }
                }
            }

            // An empty or null saved caption falls back to the member's caption.
            if (String.IsNullOrEmpty(m_mdMemberFunctionMicroChart.ChartCaption))
            {
                this.textBoxName.Text = this.m_mdMemberFunctionMicroChart.Member.Caption;
            }
            else
            {
                this.textBoxName.Text = this.m_mdMemberFunctionMicroChart.ChartCaption;
            }
            // Called directly because setting Checked to a value it already holds raises no
            // CheckedChanged, which is the case for a Stacked chart whose box is already
            // unchecked.
            SetCategoryDataControls(this.checkBoxCategoriesHierachy.Checked);

            // Guarded so it also covers the Stacked path, where the earlier assignment is skipped
            // but settings may still exist.
            if (this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories != null && this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.Hierarchy != null)
            {
                this.dropDownHierachyTreeCategories.Text = this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.Hierarchy.UniqueName;
            }

            UpdateSelectControls();
        }

        /// <summary>
        /// Queries the levels of the settings' current hierarchy and rebuilds the combo. Settings
        /// and Hierarchy must be non-null. Setting SelectedIndex to 0 throws
        /// ArgumentOutOfRangeException if the hierarchy returns no levels.
        /// </summary>
        private void FillLevelList()
        {
            //Load Level and fill combobox
            ListBuilder lb = new ListBuilder();
            lb.Connection = this.Connection;
            m_levelList = lb.GetLevelList(this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.Hierarchy);
            this.comboBoxLevel.Items.Clear();
            foreach (MdLevel level in m_levelList)
            {
                this.comboBoxLevel.Items.Add(level);
            }
            comboBoxLevel.SelectedIndex = 0;
        }

        /// <summary>
        /// Marks the category settings as dependent when any column, row or filter setting of the
        /// pivot table uses a hierarchy from the same dimension, compared by DimensionUniqueName.
        /// For example, rows on one hierarchy of a dimension and categories on another hierarchy of
        /// that dimension give true. Without pivot settings the result is false.
        /// </summary>
        private void CheckDependentState()
        {
            bool isDependent = false;
            if (m_pivotTableControlSettings != null && this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories != null)
            {
                //Check if used in pivot table
                List<MemberBrowserSettings>[] settingsList = new List<MemberBrowserSettings>[]
                {
                    m_pivotTableControlSettings.ColumnSettings, m_pivotTableControlSettings.RowSettings, m_pivotTableControlSettings.FilterSettings
                };
                foreach (List<MemberBrowserSettings> list in settingsList)
                {
                    foreach (MemberBrowserSettings member in list)
                    {
                        if (member.Hierarchy.DimensionUniqueName == this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.Hierarchy.DimensionUniqueName)
                        {
                            isDependent = true;
                            break;
                        }
                    }
                    // The inner break leaves only the inner loop, so this check stops the outer
                    // one.
                    if (isDependent)
                    {
                        break;
                    }
                }
            }
            // Runs on every path, so callers must make sure the category settings exist.
            this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.setIsDependent(isDependent);
        }

        /// <summary>
        /// Enables or disables every category input as one group. UpdateSelectControls narrows the
        /// mode inputs afterwards.
        /// </summary>
        private void SetCategoryDataControls(bool enabled)
        {
            this.dropDownHierachyTreeCategories.Enabled = enabled;
            this.labelWithDividerCategories.Enabled = enabled;

            this.pictureCheckBoxSelectLastPeriods.Enabled = enabled;
            this.labelLastPeriods.Enabled = enabled;

            this.pictureCheckBoxSelectDesc.Enabled = enabled;
            this.labelDescendantsOnLevel.Enabled = enabled;

            this.pictureCheckBoxSelectCustom.Enabled = enabled;
            this.labelSelectCustom.Enabled = enabled;

            this.labelNumberOfPeriods.Enabled = enabled;
            this.numericUpDownNumberOfPeriods.Enabled = enabled;
            this.comboBoxLevel.Enabled = enabled;
            this.buttonSelectMembers.Enabled = enabled;        
        }

        /// <summary>
        /// Opens the member browser on the current category settings, hierarchy and dependency
        /// flag. OK replaces the settings with the browser's result, while Cancel leaves them
        /// unchanged. The dialog is disposed either way.
        /// </summary>
        private void buttonSelectMembers_Click(object sender, EventArgs e)
        {
            MemberBrowserDialog mbd = new MemberBrowserDialog();
            mbd.AllowMicroCharts = false;
            mbd.Connection = this.Connection;
            mbd.MemberBrowser.MemberBrowserSettings = this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories;
            mbd.IsDependent = this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.getIsDependent();
            mbd.ExcelNames = this.ExcelNames;
            mbd.PivotTableVariables = this.PivotTableVariables;
            mbd.Hierarchy = this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.Hierarchy;
            mbd.StartPosition = FormStartPosition.CenterParent;
            if (mbd.ShowDialog() == DialogResult.OK)
            {
                this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories = mbd.MemberBrowser.MemberBrowserSettings;
            }
            mbd.Dispose();
        }

        private void dropDownHierachyTreeCategories_HierachySelectedEvent(MdHierarchy hierachy)
        {
            // Ignored while the drop-down is being wired up, and does nothing when no category
            // settings exist.
            if (m_disableEvents) return;
            if (this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories != null)
            {
                this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.Hierarchy = hierachy;
                CheckDependentState();
                // Reloading levels resets the combo to index 0, so a level chosen for the old
                // hierarchy is not kept.
                FillLevelList();
            }
        }


        /// <summary>
        /// buttonOK has DialogResult.OK, so the form closes after this handler and the settings are
        /// already saved by then.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            SaveSettings();    
        }

        /// <summary>
        /// The caption is always written, even when empty, which makes LoadSettings fall back to
        /// the member caption next time. The last-periods and descendants modes clear all earlier
        /// selections and add one function anchored on a "Current Member" of the hierarchy, the
        /// shape LoadSettings recognises. The custom mode keeps whatever the member browser left.
        /// </summary>
        private void SaveSettings()
        {
            this.m_mdMemberFunctionMicroChart.ChartCaption = this.textBoxName.Text;

            if (this.checkBoxCategoriesHierachy.Checked)
            {
                //Last X Periods
                if (pictureCheckBoxSelectLastPeriods.Value)
                {
                    //Reset
                    this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.SelectedMembers.Clear();
                    this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.SelectedLevels.Clear();
                    this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.SelectedMemberFunctions.Clear();

                    // The up-down allows only whole values from 1 to 1000, so the cast keeps the
                    // number shown, for example 12 becomes 12.
                    int iLastPeriodsCount = (int)this.numericUpDownNumberOfPeriods.Value;
                    MdMemberFunctionLastPeriods lastPeriodsFunction = new MdMemberFunctionLastPeriods(iLastPeriodsCount);
                    MdMember ddMember = new MdMember(this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.Hierarchy.CubeName, this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.Hierarchy.DimensionUniqueName, this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.Hierarchy.UniqueName, "Current Member", true);
                    lastPeriodsFunction.Member = ddMember;
                    this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.SelectedMemberFunctions.Add(lastPeriodsFunction);
                }
                //Descendants
                else if (this.pictureCheckBoxSelectDesc.Value)
                {
                    //Reset
                    this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.SelectedMembers.Clear();
                    this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.SelectedLevels.Clear();
                    this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.SelectedMemberFunctions.Clear();

                    // Relies on the combo and m_levelList sharing one order. A SelectedIndex of -1
                    // would make the indexer throw.
                    MdLevel selectedLevel = this.m_levelList[this.comboBoxLevel.SelectedIndex];
                    MdMemberFunctionDescendants memberFunctionDescendants = new MdMemberFunctionDescendants(selectedLevel, MdMemberFunctionDescendants.eDescFlags.SELF, MdMemberFunctionDescendants.eDescendantsType.Level);
                    MdMember ddMember = new MdMember(this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.Hierarchy.CubeName, this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.Hierarchy.DimensionUniqueName, this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.Hierarchy.UniqueName, "Current Member", true);
                    memberFunctionDescendants.Member = ddMember;
                    this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories.SelectedMemberFunctions.Add(memberFunctionDescendants);
                }
                else//Select Tab
                {
                    //Custom selection is already loaded
                }
            }
            else
            {
                // Unchecking drops the category settings completely, and LoadSettings then builds
                // defaults again only on a first call.
                this.m_mdMemberFunctionMicroChart.MemberBrowserSettingsCategories = null;
            }
        }

        /// <summary>
        /// Re-applies the per-mode narrowing only when the box is checked, so unchecking leaves
        /// every category input disabled.
        /// </summary>
        private void checkBoxCategoriesHierachy_CheckedChanged(object sender, EventArgs e)
        {
            SetCategoryDataControls(this.checkBoxCategoriesHierachy.Checked);
            if (this.checkBoxCategoriesHierachy.Checked)
            {
                UpdateSelectControls();
            }
        }

        /// <summary>
        /// Each of the three mode boxes only refreshes which inputs are enabled. The chosen mode is
        /// read later from their Value.
        /// </summary>
        private void pictureCheckBoxSelectLastPeriods_Click(object sender, EventArgs e)
        {
            UpdateSelectControls();
        }

        private void pictureCheckBoxSelectDesc_Click(object sender, EventArgs e)
        {
            UpdateSelectControls();
        }

        private void pictureCheckBoxSelectCustom_Click(object sender, EventArgs e)
        {
            UpdateSelectControls();
        }

        /// <summary>
        /// Disables every mode input, then enables the inputs of the first mode found set, checked
        /// in the order last periods, descendants, custom. Custom is also what gets enabled when
        /// none is set.
        /// </summary>
        private void UpdateSelectControls()
        {
            this.labelLastPeriods.Enabled = false;
            this.labelNumberOfPeriods.Enabled = false;
            this.numericUpDownNumberOfPeriods.Enabled = false;

            this.labelDescendantsOnLevel.Enabled = false;
            this.comboBoxLevel.Enabled = false;

            this.labelSelectCustom.Enabled = false;
            this.buttonSelectMembers.Enabled = false;

            if (this.pictureCheckBoxSelectLastPeriods.Value)
            {
                this.labelLastPeriods.Enabled = true;
                this.labelNumberOfPeriods.Enabled = true;
                this.numericUpDownNumberOfPeriods.Enabled = true;
            }
            else if (this.pictureCheckBoxSelectDesc.Value)
            {
                this.labelDescendantsOnLevel.Enabled = true;
                this.comboBoxLevel.Enabled = true;
            }
            else 
            {
                this.labelSelectCustom.Enabled = true;
                this.buttonSelectMembers.Enabled = true;
            }
        }
    }
}
