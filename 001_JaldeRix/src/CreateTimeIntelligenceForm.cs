/*
 * Gathers the choices for adding time calculations: a time dimension of the given CubeProject, the
 * name of a new or existing calculation dimension, whether abbreviations become member names, and
 * the calculations to add. Setting CubeProject fills both dimension boxes. Toggling the
 * existing-dimension box refills the calculation box. The checked list mirrors the Calculations
 * table row for row, and the selected names and abbreviations are read back from it by index.
 * DataTable, Connection and CubeName are only stored here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.AnalysisServices.AdomdClient;
using CubeBuilder;

namespace JaldeRix
{
    /// <summary>
    /// The time intelligence wizard: the time dimension, the calculation dimension that holds the
    /// calculated members (a new one or one of the cube's) and the calculations to add.
    /// </summary>
    public class CreateTimeIntelligenceForm : Form
    {
        // name and abbreviation of each calculation the designer can create
        private static readonly string[,] Calculations = {
            { "Previous Year", "PY" }, { "Year over Year Growth", "YoY" }, { "Year over Year Growth %", "YoY%" }, { "Year to Date", "YTD" },
            { "Previous Quarter", "PQ" }, { "Quarter over Quarter Growth", "QoQ" }, { "Quarter over Quarter Growth %", "QoQ%" }, { "Quarter to Date", "QTD" },
            { "Previous Month", "PM" }, { "Month over Month Growth", "MoM" }, { "Month over Month Growth %", "MoM%" }, { "Month to Date", "MTD" },
            { "3 Month Moving Average", "3m MA" }, { "6 Month Moving Average", "6m MA" },
            { "Previous Week", "PW" }, { "Week over Week Growth", "WoW" }, { "Week over Week Growth %", "WoW%" }, { "Week to Date", "WTD" },
            { "4 Week Moving Average", "4w MA" }, { "50 Week Moving Average", "50w MA" },
            { "Previous Day", "PD" }, { "Day over Day Growth", "DoD" }, { "Day over Day Growth %", "DoD%" },
            { "100 Day Moving Average", "100d MA" }, { "38 Day Moving Average", "38d MA" },
            { "Difference to First", "Diff" }, { "Difference to First %", "Diff%" } };

        private CubeProject m_cubeProject;
        private DataTable m_dataTable;
        private AdomdConnection m_connection;
        private string m_cubeName;
        /// <summary>
        /// Guards against adding a second Back button.
        /// </summary>
        private bool m_calledFromBIWizard;
        private ComboBox comboBoxTimeDimension, comboBoxCalculationDimension;
        private CheckBox checkBoxUseExisting, checkBoxAbbreviations;
        private CheckedListBox checkedListBoxCalculations;

        public CreateTimeIntelligenceForm()
        {
            DialogLayout.Begin(this, "Add Time Intelligence");
            comboBoxTimeDimension = DialogLayout.Row(this, "Time dimension:", new ComboBox());
            comboBoxTimeDimension.DropDownStyle = ComboBoxStyle.DropDownList;
            checkBoxUseExisting = DialogLayout.Row(this, "", DialogLayout.Check("Use an existing calculation dimension", false));
            checkBoxUseExisting.CheckedChanged += delegate { FillCalculationDimensions(); };
            comboBoxCalculationDimension = DialogLayout.Row(this, "Calculation dimension:", new ComboBox());
            // The initial name proposed for a new calculation dimension.
            comboBoxCalculationDimension.Text = "Time Calculations";
            checkBoxAbbreviations = DialogLayout.Row(this, "", DialogLayout.Check("Use the abbreviations as member names", false));
            checkedListBoxCalculations = DialogLayout.Row(this, "Calculations:", new CheckedListBox(), 150);
            checkedListBoxCalculations.CheckOnClick = true;
            // Item i shows row i as name plus abbreviation, such as "Year to Date (YTD)";
            // SelectedColumn relies on this order.
            for (int i = 0; i < Calculations.GetLength(0); i++)
                checkedListBoxCalculations.Items.Add(Calculations[i, 0] + " (" + Calculations[i, 1] + ")");
            DialogLayout.End(this, Accept);
        }

        public DataTable DataTable
        {
            get { return m_dataTable; }
            set { m_dataTable = value; }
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

        public bool CalledFromBIWIzard
        {
            get { return m_calledFromBIWizard; }
            set
            {
                // The Back button is added the first time the flag turns true; setting the flag
                // back to false does not remove it.
                if (value && !m_calledFromBIWizard)
                    AddBusinessIntelligenceForm.AddBackButton(this);
                m_calledFromBIWizard = value;
            }
        }

        /// <summary>The project whose time and calculation dimensions are offered.</summary>
        public CubeProject CubeProject
        {
            get { return m_cubeProject; }
            set
            {
                m_cubeProject = value;
                comboBoxTimeDimension.Items.Clear();
                // Only dimensions of type Time are offered, and the first one is preselected.
                foreach (CubeDimension dimension in value.CubeDimensionList)
                    if (dimension.DimensionType == CubeDimension.eDimensionType.Time)
                        comboBoxTimeDimension.Items.Add(dimension.Name);
                if (comboBoxTimeDimension.Items.Count > 0)
                    comboBoxTimeDimension.SelectedIndex = 0;
                // Refills the calculation box, which depends on the project when the
                // existing-dimension box is checked.
                FillCalculationDimensions();
            }
        }

        public bool UseExistingCalculationDimension
        {
            get { return checkBoxUseExisting.Checked; }
        }

        public string CalculationDimensionName
        {
            // Trimmed, so a name made only of spaces counts as empty in Accept.
            get { return comboBoxCalculationDimension.Text.Trim(); }
        }

        public string TimeDimensionName
        {
            // Null when no time dimension is selected.
            get { return comboBoxTimeDimension.SelectedItem as string; }
        }

        public CubeDimension TimeDimension
        {
            get
            {
                // Looks the dimension up by name and returns the first match; it returns null when
                // there is no project or no selection.
                if (m_cubeProject != null)
                    foreach (CubeDimension dimension in m_cubeProject.CubeDimensionList)
                        if (dimension.Name == TimeDimensionName)
                            return dimension;
                return null;
            }
        }

        public List<string> SelectedCalculationNames
        {
            get { return SelectedColumn(0); }
        }

        public List<string> SelectedCalculationAbbreviations
        {
            get { return SelectedColumn(1); }
        }

        public bool UseAbbAbbreviationAsMemberName
        {
            get { return checkBoxAbbreviations.Checked; }
        }

        private List<string> SelectedColumn(int column)
        {
            List<string> values = new List<string>();
            // CheckedIndices run in ascending order, so names and abbreviations come back as
            // parallel lists. Checking rows 3 and 0 yields ["Previous Year", "Year to Date"] and
            // ["PY", "YTD"].
            foreach (int index in checkedListBoxCalculations.CheckedIndices)
                values.Add(Calculations[index, column]);
            return values;
        }

        private void FillCalculationDimensions()
        {
            comboBoxCalculationDimension.Items.Clear();
            // A free-text box lets a new name be typed; a drop-down list limits the choice to
            // existing calculation dimensions.
            comboBoxCalculationDimension.DropDownStyle = checkBoxUseExisting.Checked ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            // Without the existing option, or before a project is set, the list stays empty and
            // only typed text counts.
            if (!checkBoxUseExisting.Checked || m_cubeProject == null)
                return;
            foreach (CubeDimension dimension in m_cubeProject.CubeDimensionList)
                if (dimension.DimensionType == CubeDimension.eDimensionType.Calculation)
                    comboBoxCalculationDimension.Items.Add(dimension.Name);
            // If the cube has no calculation dimension, the list is empty and nothing is selected,
            // so Accept rejects the empty name.
            if (comboBoxCalculationDimension.Items.Count > 0)
                comboBoxCalculationDimension.SelectedIndex = 0;
        }

        private bool Accept()
        {
            string error = null;
            // The checks run in order, and only the first failing one is reported.
            if (TimeDimension == null)
                error = "Select the time dimension.";
            else if (CalculationDimensionName.Length == 0)
                error = "Enter the name of the calculation dimension.";
            else if (checkedListBoxCalculations.CheckedIndices.Count == 0)
                error = "Select at least one calculation.";
            if (error == null)
                return true;
            MessageBox.Show(error, Global.AppName);
            return false;
        }
    }
}
