/*
 * A modal chart-type picker that narrows the choice in two steps: the relation check boxes set
 * which feature radios and which chart cells stay usable, and the chosen feature narrows the cells
 * further. On Load the picker grid is built and each relation check box gets a RelationDefinition
 * in its Tag. Preset relation and feature flags are then replayed by checking controls, which
 * fires the same handlers a user would. Relation_CheckedChanged intersects the definitions of all
 * checked boxes, disables incompatible boxes and radios, rebuilds the grid and calls SetChartFlag,
 * which turns the exact relation and feature combination into a chart mask that greys out cells.
 * The close only goes through once a cell is checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace OlapControls
{
    public class ChartPickerDialog : System.Windows.Forms.Form
    {
        [Flags]
        public enum DialogTypeType
        {
            Dialog,
            Wizard
        }

        /// <summary>
        /// One entry per relation check box, stored in its Tag by InitRelations and read back by
        /// Relation_CheckedChanged for every check box on the form.
        /// </summary>
        public class RelationDefinition
        {
            /// <summary>
            /// The relation this box stands for; it is OR-ed into _relationFlags while the box is
            /// checked.
            /// </summary>
            public RelationType IsRelation = RelationType.None;
            /// <summary>
            /// Relations that may be combined with this one; the values of all checked boxes are
            /// AND-ed, and an unchecked box stays enabled only if its IsRelation overlaps the
            /// result.
            /// </summary>
            public RelationType RelationsAllowed = RelationType.None;
            /// <summary>
            /// Feature radios this relation permits; AND-ed across checked boxes into
            /// _allowedFeatureFlags.
            /// </summary>
            public FeatureType FeaturesAllowed = FeatureType.None;
            public ChartType ChartsAllowed = ChartType.None;

            public RelationDefinition(
                RelationType isRelation,
                RelationType relationsAllowed,
                FeatureType featuresAllowed,
                ChartType chartsAllowed)
            {
                IsRelation = isRelation;
                RelationsAllowed = relationsAllowed;
                FeaturesAllowed = featuresAllowed;
                ChartsAllowed = chartsAllowed;
            }
        }

        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelRelationship;
        private System.Windows.Forms.Label labelFeature;
        private System.Windows.Forms.Label labelChartType;
        private ExtendedCheckBox chkValueComparison;
        private ExtendedCheckBox chkTimeSeries;
        private ExtendedCheckBox chkParttoWholeRanking;
        private ExtendedCheckBox chkDistributionSingle;
        private ExtendedRadioButton optOverallTrends;
        private ExtendedRadioButton optIndividualValues;
        private ExtendedRadioButton optBothofabove;
        private System.Windows.Forms.Button buttonReset;
        private GraphicalPicker chartPicker;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ToolTip toolTip;
        private ExtendedCheckBox chkCorrelation;
        private System.Windows.Forms.Button buttonOK;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Union of the checked relations. A caller can preset it through ChartRelationFlags before
        /// showing the dialog, and Load replays it into the check boxes.
        /// </summary>
        private RelationType _relationFlags = RelationType.None;
        /// <summary>
        /// Intersection of FeaturesAllowed over the checked boxes; EnableFeatures enables only the
        /// radios whose bits are set here.
        /// </summary>
        private FeatureType _allowedFeatureFlags = FeatureType.None;
        /// <summary>
        /// Holds a single feature set by the radio handlers; SetChartFlag compares it with ==, so
        /// combined bits match no branch.
        /// </summary>
        private FeatureType _featureFlags = FeatureType.None;
        /// <summary>
        /// Mask of chart types whose picker cells are enabled; All means no restriction.
        /// </summary>
        private ChartType _chartFlags = ChartType.None;
        private DialogTypeType _dialogType = DialogTypeType.Wizard;
        /// <summary>
        /// Chart to check at the end of Load, after the mask is applied, since SetChartFlag
        /// unchecks all cells.
        /// </summary>
        private ChartType _SelectedChartOnInit = ChartType.None;
        private bool _IsTimeSeriesChart = false;

        /// <summary>
        /// Raised while Relation_CheckedChanged runs, so the check and radio changes it causes
        /// neither re-enter it nor call SetChartFlag before the final call.
        /// </summary>
        private bool _disableEvents = false;
        private bool _disableRelationCheckBoxes = false;
        /// <summary>
        /// Zero means the screen DPI has not been measured yet; Dpi fills it on first use.
        /// </summary>
        private int _dpi = 0;

        public bool DisableRelationCheckBoxes
        {
            get { return _disableRelationCheckBoxes; }
            set { _disableRelationCheckBoxes = value; }
        }
        public FeatureType ChartFeatureFlags
        {
            get { return _featureFlags; }
            set { _featureFlags = value; }
        }
        public RelationType ChartRelationFlags
        {
            get { return _relationFlags; }
            set { _relationFlags = value; }
        }
        /// <summary>
        /// buttonOK_Click writes this from the time-series box; closing by double-click does not
        /// touch it.
        /// </summary>
        public bool IsTimeSeriesChart
        {
            get { return _IsTimeSeriesChart; }
            set { _IsTimeSeriesChart = value; }
        }
        public bool DistributionSingleChecked
        {
            get { return this.chkDistributionSingle.Checked; }
        }


        public ChartType SelectedChartOnInit
        {
            get { return _SelectedChartOnInit; }
            set { _SelectedChartOnInit = value; }
        }

        /// <summary>
        /// Dialog type
        /// </summary>
        public DialogTypeType DialogType
        {
            get { return _dialogType; }
            set { _dialogType = value; }
        }

        /// <summary>
        /// Cell names hold the integer value of their ChartType as text (set in InitChartPicker),
        /// so parsing the name returns the chart type. Only the first checked cell is read.
        /// </summary>
        public ChartType SelectedChart
        {
            get
            {

                if (chartPicker.CheckedCells.Count == 0)
                {
                    return ChartType.None;
                }
                else
                {
                    return (ChartType)int.Parse(chartPicker.CheckedCells[0].Name);
                }
            }
        }


        /// <summary>
        /// Finds the cell by the same numeric-text key, so it only works after InitChartPicker has
        /// named the cells.
        /// </summary>
        public void SelectChart(ChartType chartType)
        {
            PictureRadioCheckBox cb;
            cb = chartPicker.Cells[((int)chartType).ToString()];
            cb.Checked = true;

        }


        public ChartPickerDialog()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls. All five relation boxes share Relation_CheckedChanged,
        /// and each feature radio has its own handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelRelationship = new System.Windows.Forms.Label();
            this.labelFeature = new System.Windows.Forms.Label();
            this.labelChartType = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonReset = new System.Windows.Forms.Button();
            this.optBothofabove = new ExtendedRadioButton();
            this.optIndividualValues = new ExtendedRadioButton();
            this.optOverallTrends = new ExtendedRadioButton();
            this.chkParttoWholeRanking = new ExtendedCheckBox();
            this.chkDistributionSingle = new ExtendedCheckBox();
            this.chkTimeSeries = new ExtendedCheckBox();
            this.chkValueComparison = new ExtendedCheckBox();
            this.chkCorrelation = new ExtendedCheckBox();
            this.chartPicker = new GraphicalPicker();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.SystemColors.Control;
            this.panelButtons.Controls.Add(this.buttonOK);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 398);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(259, 39);
            this.panelButtons.TabIndex = 13;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(49, 8);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(135, 8);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelRelationship
            // 
            this.labelRelationship.AutoSize = true;
            this.labelRelationship.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRelationship.Location = new System.Drawing.Point(6, 7);
            this.labelRelationship.Name = "labelRelationship";
            this.labelRelationship.Size = new System.Drawing.Size(122, 13);
            this.labelRelationship.TabIndex = 0;
            this.labelRelationship.Text = "Select a &relationship";
            // 
            // labelFeature
            // 
            this.labelFeature.AutoSize = true;
            this.labelFeature.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFeature.Location = new System.Drawing.Point(6, 86);
            this.labelFeature.Name = "labelFeature";
            this.labelFeature.Size = new System.Drawing.Size(188, 13);
            this.labelFeature.TabIndex = 6;
            this.labelFeature.Text = "Select what you want to &feature";
            // 
            // labelChartType
            // 
            this.labelChartType.AutoSize = true;
            this.labelChartType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelChartType.Location = new System.Drawing.Point(6, 130);
            this.labelChartType.Name = "labelChartType";
            this.labelChartType.Size = new System.Drawing.Size(88, 13);
            this.labelChartType.TabIndex = 10;
            this.labelChartType.Text = "Select a chart:";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 750;
            this.toolTip.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolTip.IsBalloon = true;
            // 
            // buttonReset
            // 
            this.buttonReset.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonReset.BackColor = System.Drawing.Color.White;
            this.buttonReset.FlatAppearance.BorderColor = System.Drawing.SystemColors.GrayText;
            this.buttonReset.FlatAppearance.BorderSize = 0;
            this.buttonReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonReset.Image = global::OlapControls.Properties.Resources.Undo;
            this.buttonReset.Location = new System.Drawing.Point(231, 0);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(28, 28);
            this.buttonReset.TabIndex = 12;
            this.toolTip.SetToolTip(this.buttonReset, "Resets the relationship selection");
            this.buttonReset.UseVisualStyleBackColor = false;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // optBothofabove
            // 
            this.optBothofabove.AutoSize = true;
            this.optBothofabove.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(211, 211, 211);
            this.optBothofabove.DisabledCheckRectangleFillColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.optBothofabove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.optBothofabove.ForeColor = System.Drawing.Color.Black;
            this.optBothofabove.Location = new System.Drawing.Point(205, 102);
            this.optBothofabove.Name = "optBothofabove";
            this.optBothofabove.Size = new System.Drawing.Size(46, 17);
            this.optBothofabove.TabIndex = 9;
            this.optBothofabove.TabStop = true;
            this.optBothofabove.Text = "&Both";
            this.toolTip.SetToolTip(this.optBothofabove, "Both overall trends and patterns as well as individual items will be easy to see in the chart.");
            this.optBothofabove.UseVisualStyleBackColor = true;
            this.optBothofabove.CheckedChanged += new System.EventHandler(this.optBothofabove_CheckedChanged);
            // 
            // optIndividualValues
            // 
            this.optIndividualValues.AutoSize = true;
            this.optIndividualValues.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(211, 211, 211);
            this.optIndividualValues.DisabledCheckRectangleFillColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.optIndividualValues.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.optIndividualValues.ForeColor = System.Drawing.Color.Black;
            this.optIndividualValues.Location = new System.Drawing.Point(106, 102);
            this.optIndividualValues.Name = "optIndividualValues";
            this.optIndividualValues.Size = new System.Drawing.Size(96, 17);
            this.optIndividualValues.TabIndex = 8;
            this.optIndividualValues.TabStop = true;
            this.optIndividualValues.Text = "&Individual items";
            this.toolTip.SetToolTip(this.optIndividualValues, "Attention will be focused on the details—individual items—\r\nrather than overall trends and patterns.");
            this.optIndividualValues.UseVisualStyleBackColor = true;
            this.optIndividualValues.CheckedChanged += new System.EventHandler(this.optIndividualValues_CheckedChanged);
            // 
            // optOverallTrends
            // 
            this.optOverallTrends.AutoSize = true;
            this.optOverallTrends.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(211, 211, 211);
            this.optOverallTrends.DisabledCheckRectangleFillColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.optOverallTrends.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.optOverallTrends.ForeColor = System.Drawing.Color.Black;
            this.optOverallTrends.Location = new System.Drawing.Point(14, 102);
            this.optOverallTrends.Name = "optOverallTrends";
            this.optOverallTrends.Size = new System.Drawing.Size(89, 17);
            this.optOverallTrends.TabIndex = 7;
            this.optOverallTrends.TabStop = true;
            this.optOverallTrends.Text = "&Overall trends";
            this.toolTip.SetToolTip(this.optOverallTrends, "Attention will be focused on the big picture—overall trends and patterns—\r\nrather than individual values.");
            this.optOverallTrends.UseVisualStyleBackColor = true;
            this.optOverallTrends.CheckedChanged += new System.EventHandler(this.optOverallTrends_CheckedChanged);
            // 
            // chkParttoWholeRanking
            // 
            this.chkParttoWholeRanking.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(211, 211, 211);
            this.chkParttoWholeRanking.DisabledCheckRectangleFillColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.chkParttoWholeRanking.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.chkParttoWholeRanking.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkParttoWholeRanking.ForeColor = System.Drawing.Color.Black;
            this.chkParttoWholeRanking.Location = new System.Drawing.Point(14, 56);
            this.chkParttoWholeRanking.Name = "chkParttoWholeRanking";
            this.chkParttoWholeRanking.Size = new System.Drawing.Size(139, 19);
            this.chkParttoWholeRanking.TabIndex = 3;
            this.chkParttoWholeRanking.Text = "Part-to-Whole/&Ranking";
            this.toolTip.SetToolTip(this.chkParttoWholeRanking, "Features how each value contributes to some whole (part-to-whole), \r\nsuch as the regional parts of total sales, or an ordering of the values \r\nfrom high to low or vice versa (ranking).");
            this.chkParttoWholeRanking.UseVisualStyleBackColor = true;
            this.chkParttoWholeRanking.CheckedChanged += new System.EventHandler(this.Relation_CheckedChanged);
            // 
            // chkDistributionSingle
            // 
            this.chkDistributionSingle.AutoSize = true;
            this.chkDistributionSingle.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(211, 211, 211);
            this.chkDistributionSingle.DisabledCheckRectangleFillColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.chkDistributionSingle.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.chkDistributionSingle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkDistributionSingle.ForeColor = System.Drawing.Color.Black;
            this.chkDistributionSingle.Location = new System.Drawing.Point(154, 39);
            this.chkDistributionSingle.Name = "chkDistributionSingle";
            this.chkDistributionSingle.Size = new System.Drawing.Size(75, 17);
            this.chkDistributionSingle.TabIndex = 5;
            this.chkDistributionSingle.Text = "&Distribution";
            this.toolTip.SetToolTip(this.chkDistributionSingle, "Features how a single set of values are distributed across a quantitative range \r\nfrom lowest to highest, including the shape of the distribution.");
            this.chkDistributionSingle.UseVisualStyleBackColor = true;
            this.chkDistributionSingle.CheckedChanged += new System.EventHandler(this.Relation_CheckedChanged);
            // 
            // chkTimeSeries
            // 
            this.chkTimeSeries.AutoSize = true;
            this.chkTimeSeries.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(211, 211, 211);
            this.chkTimeSeries.DisabledCheckRectangleFillColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.chkTimeSeries.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.chkTimeSeries.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkTimeSeries.ForeColor = System.Drawing.Color.Black;
            this.chkTimeSeries.Location = new System.Drawing.Point(14, 23);
            this.chkTimeSeries.Name = "chkTimeSeries";
            this.chkTimeSeries.Size = new System.Drawing.Size(78, 17);
            this.chkTimeSeries.TabIndex = 1;
            this.chkTimeSeries.Text = "&Time Series";
            this.toolTip.SetToolTip(this.chkTimeSeries, "Features how a series of values has changed through time.");
            this.chkTimeSeries.UseVisualStyleBackColor = true;
            this.chkTimeSeries.CheckedChanged += new System.EventHandler(this.Relation_CheckedChanged);
            // 
            // chkValueComparison
            // 
            this.chkValueComparison.AutoSize = true;
            this.chkValueComparison.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(211, 211, 211);
            this.chkValueComparison.DisabledCheckRectangleFillColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.chkValueComparison.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.chkValueComparison.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkValueComparison.ForeColor = System.Drawing.Color.Black;
            this.chkValueComparison.Location = new System.Drawing.Point(14, 40);
            this.chkValueComparison.Name = "chkValueComparison";
            this.chkValueComparison.Size = new System.Drawing.Size(108, 17);
            this.chkValueComparison.TabIndex = 2;
            this.chkValueComparison.Text = "&Value Comparison";
            this.toolTip.SetToolTip(this.chkValueComparison, "Features only differences in the magnitude of values.");
            this.chkValueComparison.UseVisualStyleBackColor = true;
            this.chkValueComparison.CheckedChanged += new System.EventHandler(this.Relation_CheckedChanged);
            // 
            // chkCorrelation
            // 
            this.chkCorrelation.AutoSize = true;
            this.chkCorrelation.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(211, 211, 211);
            this.chkCorrelation.DisabledCheckRectangleFillColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.chkCorrelation.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.chkCorrelation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkCorrelation.ForeColor = System.Drawing.Color.Black;
            this.chkCorrelation.Location = new System.Drawing.Point(154, 23);
            this.chkCorrelation.Name = "chkCorrelation";
            this.chkCorrelation.Size = new System.Drawing.Size(73, 17);
            this.chkCorrelation.TabIndex = 4;
            this.chkCorrelation.Text = "&Correlation";
            this.toolTip.SetToolTip(this.chkCorrelation, "Features the way two or more sets of quantitative values, each of which measures a different \r\nattribute of something (for example, employee’s ages and their salaries), co-relate.");
            this.chkCorrelation.UseVisualStyleBackColor = true;
            this.chkCorrelation.CheckedChanged += new System.EventHandler(this.Relation_CheckedChanged);
            // 
            // chartPicker
            // 
            this.chartPicker.CellMouseHoverColor = System.Drawing.Color.Empty;
            this.chartPicker.CellMouseHoverMap = new System.Drawing.Imaging.ColorMap[0];
            this.chartPicker.Location = new System.Drawing.Point(9, 146);
            this.chartPicker.MultiCheck = false;
            this.chartPicker.Name = "chartPicker";
            this.chartPicker.Size = new System.Drawing.Size(105, 105);
            this.chartPicker.TabIndex = 11;
            // 
            // ChartPickerDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(259, 437);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.chartPicker);
            this.Controls.Add(this.optBothofabove);
            this.Controls.Add(this.optIndividualValues);
            this.Controls.Add(this.optOverallTrends);
            this.Controls.Add(this.chkParttoWholeRanking);
            this.Controls.Add(this.chkCorrelation);
            this.Controls.Add(this.chkDistributionSingle);
            this.Controls.Add(this.chkTimeSeries);
            this.Controls.Add(this.chkValueComparison);
            this.Controls.Add(this.labelChartType);
            this.Controls.Add(this.labelFeature);
            this.Controls.Add(this.labelRelationship);
            this.Controls.Add(this.panelButtons);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChartPickerDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chart Type";
            this.Load += new System.EventHandler(this.ChartSelectorForm_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ChartPickerDialog_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChartPickerDialog_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ChartPickerDialog_HelpRequested);
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        /// <summary>
        /// FormClosing still runs after this and can cancel the close if no chart cell is checked.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {

            _IsTimeSeriesChart = chkTimeSeries.Checked;
            DialogResult = DialogResult.OK;
            this.Close();

        }

        /// <summary>
        /// A Cancel result makes FormClosing return at once, so the dialog closes without a chart
        /// selected.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Only direct children of the form are visited, so the picker's cells are not affected.
        /// </summary>
        private void buttonReset_Click(object sender, System.EventArgs e)
        {
            Control c;

            // Each uncheck fires Relation_CheckedChanged. The last one finds nothing checked and
            // takes the branch that re-enables the boxes and clears every flag.
            foreach (object o in Controls)
            {
                c = (Control)o;
                if (c is System.Windows.Forms.CheckBox)
                {
                    ((System.Windows.Forms.CheckBox)c).Checked = false;
                }
            }

            // Also re-enables boxes that Load disabled because DisableRelationCheckBoxes was set.
            foreach (object o in Controls)
            {
                c = (Control)o;
                if (c is System.Windows.Forms.CheckBox)
                {
                    ((System.Windows.Forms.CheckBox)c).Enabled = true;
                }
            }
        }



        /// <summary>
        /// Handles the enabling of features
        /// </summary>
        private void EnableFeatures()
        {

            // Picks a default radio from _allowedFeatureFlags. Each Checked change fires that
            // radio's handler, which rewrites _featureFlags.
            bool checkedFound = false;

            // Both is tried first and, if allowed, checked. Example: TimeSeries alone allows
            // OverallTrends, IndividualValues and Both, so Both is checked here and then replaced
            // by OverallTrends at the end.
            if ((_allowedFeatureFlags & FeatureType.Both) == 0)
            {
                optBothofabove.Enabled = false;
                optBothofabove.Checked = false;
            }
            else
            {
                optBothofabove.Enabled = true;
                if (!checkedFound)
                {
                    optBothofabove.Checked = true;
                    checkedFound = true;
                }
            }

            if ((_allowedFeatureFlags & FeatureType.OverallTrends) == 0)
            {
                optOverallTrends.Enabled = false;
                optOverallTrends.Checked = false;
            }
            else
            {
                optOverallTrends.Enabled = true;
                if (!checkedFound)
                {
                    optOverallTrends.Checked = true;
                }
                // Set outside the inner if, so IndividualValues is never made the default once
                // OverallTrends is allowed.
                checkedFound = true;
            }


            if ((_allowedFeatureFlags & FeatureType.IndividualValues) == 0)
            {
                optIndividualValues.Enabled = false;
                optIndividualValues.Checked = false;
            }
            else
            {
                optIndividualValues.Enabled = true;
                if (!checkedFound)
                {
                    optIndividualValues.Checked = true;
                    checkedFound = true;
                }
            }

            // Overrides the earlier choice, so OverallTrends wins whenever it is allowed. With
            // allowed features None, as in the all-unchecked branch, every radio ends disabled and
            // unchecked.
            if (optOverallTrends.Enabled)
            {
                optOverallTrends.Checked = true;
            }
        }


        /// <summary>
        /// Enables the chart types
        /// </summary>
        private void EnableCharts()
        {

            // Uncheck all charts
            UncheckCharts();

            // Set the state of all charts
            SetCellState(ChartType.Bar);
            // Only these eight types have cells. Mask bits with no cell, such as Dot, Stock, Box
            // or Strip, change nothing, so a mask of Stock|Box|Strip leaves every cell disabled.
            SetCellState(ChartType.BarStacked);
            SetCellState(ChartType.Bubble);
            SetCellState(ChartType.Column);
            SetCellState(ChartType.ColumnStacked);
            SetCellState(ChartType.Scatter);
            SetCellState(ChartType.Line);
            SetCellState(ChartType.LinePoints);

        }

        /// <summary>
        /// Enables a chart type
        /// </summary>
        /// <param name="chartType"></param>
        private void SetCellState(ChartType chartType)
        {

            // Disables the cell and switches it to its grey image when its type bit is missing
            // from _chartFlags. Example: with a mask of Line|LinePoints, only the two line cells
            // stay active.
            PictureRadioCheckBox cb;

            cb = chartPicker.Cells[((int)chartType).ToString()];


            if ((chartType & _chartFlags) == 0)
            {
                cb.Enabled = false;
                cb.PaintGrayScale = true;
            }
            else
            {
                cb.Enabled = true;
                cb.PaintGrayScale = false;
            }

            // Now set the label state
            SetLabelState();

        }




        /// <summary>
        /// Row 0 holds the column captions. A caption turns grey when both image cells below it are
        /// disabled. Example: for Correlation only the Scatter &amp; Bubble caption keeps its
        /// normal color.
        /// </summary>
        private void SetLabelState()
        {

            int i;

            for (i = 0; i < chartPicker.Columns.Count; ++i)
            {
                if (!chartPicker.Cells[i, 1].Enabled && !chartPicker.Cells[i, 2].Enabled)
                {
                    chartPicker.Cells[i, 0].ForeColor = ColorDefaults.DisabledColor;
                }
                else
                {
                    chartPicker.Cells[i, 0].ForeColor = ColorDefaults.Control;
                }
            }
        }


        /// <summary>
        /// Enables every cell by setting the mask to All and reapplying it.
        /// </summary>
        private void ResetCharts()
        {

            _chartFlags = ChartType.All;
            EnableCharts();
        }


        private void SetChartFlag()
        {

            // Clears any checked cell first, so a chart the new mask disables cannot stay
            // selected.
            chartPicker.UncheckAll();
            _chartFlags = ChartType.None;

            // Only exact combinations are matched. Any other value, or TimeSeries or
            // DistributionSingle with no feature chosen, leaves the mask None and disables all
            // cells.
            if (_relationFlags == RelationType.None)
            {
                _chartFlags = ChartType.All;
            }
            else if (_relationFlags == RelationType.Value)
            {
                _chartFlags = ChartType.ColumnStacked |
                              ChartType.Column |
                              ChartType.Bar |
                              ChartType.BarStacked |
                              ChartType.Dot;
            }
            else if (_relationFlags == RelationType.TimeSeries)
            {
                // Example: TimeSeries with IndividualValues gives
                // Column|ColumnStacked|ColumnPoints. Only the Column and stacked Column cells
                // light up, and the Line caption greys out.
                if (_featureFlags == FeatureType.Both)
                {
                    _chartFlags = ChartType.LinePoints;
                }
                else if (_featureFlags == FeatureType.OverallTrends)
                {
                    _chartFlags = ChartType.Line |
                                  ChartType.LinePoints;
                }
                else if (_featureFlags == FeatureType.IndividualValues)
                {
                    _chartFlags = ChartType.ColumnStacked |
                                  ChartType.Column |
                                  ChartType.ColumnPoints;
                }
            }
            else if (_relationFlags == RelationType.PartToWhole)
            {
                _chartFlags = ChartType.ColumnStacked |
                              ChartType.Column |
                              ChartType.Bar |
                              ChartType.BarStacked |
                              ChartType.Dot;
            }
            else if (_relationFlags == RelationType.DistributionSingle)
            {
                if (_featureFlags == FeatureType.Both)
                {
                    _chartFlags = ChartType.LinePoints;
                }
                else if (_featureFlags == FeatureType.OverallTrends)
                {
                    _chartFlags = ChartType.Line |
                                  ChartType.LinePoints;
                }
                else if (_featureFlags == FeatureType.IndividualValues)
                {
                    _chartFlags = ChartType.ColumnStacked |
                                  ChartType.Column |
                                  ChartType.Bar |
                                  ChartType.BarStacked;
                }
            }
            else if (_relationFlags == RelationType.DistributionMultiple)
            {
                _chartFlags = ChartType.Stock |
                              ChartType.Box |
                              ChartType.Strip;
            }
            else if (_relationFlags == RelationType.Correlation)
            {
                _chartFlags = ChartType.Scatter |
                              ChartType.Bubble;
            }
            else if (_relationFlags == (RelationType.Value | RelationType.PartToWhole))
            {
                // Reached when Value and Part-to-Whole are both checked, which their
                // RelationsAllowed lists permit together; only the two stacked cells stay enabled.
                _chartFlags = ChartType.ColumnStacked |
                              ChartType.BarStacked;
            }
            else if (_relationFlags == (RelationType.TimeSeries | RelationType.PartToWhole))
            {
                _chartFlags = ChartType.ColumnStacked;
            }
            else if (_relationFlags == (RelationType.TimeSeries | RelationType.DistributionMultiple))
            {
                _chartFlags = ChartType.Stock |
                              ChartType.Box |
                              ChartType.Strip;
            }

            // Applies the mask to the cells and captions.
            EnableCharts();


        }


        /// <summary>
        /// Initializes the relations
        /// </summary>
        private void InitRelations()
        {
            // Set the tag for each checkbox to its associated RelationDef structure
            chkValueComparison.Tag = new RelationDefinition(RelationType.Value,
                                                             RelationType.PartToWhole,
                                                             FeatureType.IndividualValues,
                                                             ChartType.Column | ChartType.Bar | ChartType.Dot);
            // This must run before any relation box is checked, because the handler casts the Tag
            // of every check box. Example: Value checked gives allowed relations PartToWhole, so
            // only the Part-to-Whole box stays enabled and only IndividualValues can be chosen.
            chkTimeSeries.Tag = new RelationDefinition(RelationType.TimeSeries,
                                                        RelationType.DistributionMultiple |
                                                        RelationType.PartToWhole,
                                                        FeatureType.OverallTrends |
                                                        FeatureType.IndividualValues |
                                                        FeatureType.Both,
                                                        ChartType.Column | ChartType.Bar | ChartType.Dot);
            chkParttoWholeRanking.Tag = new RelationDefinition(RelationType.PartToWhole,
                                                                RelationType.Value |
                                                                RelationType.TimeSeries,
                                                                FeatureType.IndividualValues,
                                                                ChartType.Column | ChartType.Bar | ChartType.Dot);
            chkDistributionSingle.Tag = new RelationDefinition(RelationType.DistributionSingle,
                                                                RelationType.None,
                                                                FeatureType.OverallTrends |
                                                                FeatureType.IndividualValues |
                                                                FeatureType.Both,
                                                                ChartType.Column | ChartType.Bar | ChartType.Dot);
            chkCorrelation.Tag = new RelationDefinition(RelationType.Correlation,
                                                         RelationType.None,
                                                         FeatureType.OverallTrends,
                                                         ChartType.Scatter | ChartType.Bubble);
        }


        /// <summary>
        /// Measured once from a Graphics created for the form, then cached in _dpi.
        /// </summary>
        private int Dpi
        {
            get
            {
                if (_dpi == 0)
                {
                    _dpi = (int)CreateGraphics().DpiX;
                }
                return _dpi;
            }
        }

        private int ToDpiInt(int i)
        {
            // Scales a size given for 96 DPI. Example: at 144 DPI, 50 × 1.5 = 75; at 120 DPI, 53 ×
            // 1.25 = 66.25, which rounds to 66.
            return (int)Math.Round(i * (Dpi / 96.0));
        }



        /// <summary>
        /// Rebuilds the grid on Load and again after every relation change, so the column and bar
        /// images follow the current _relationFlags.
        /// </summary>
        private void InitChartPicker()
        {
            // Set up the picture check boxes
            GraphicalPicker cp = chartPicker;
            // Four columns and three rows: a caption row, then a plain and a variant chart in each
            // column.
            cp.Dimensions = new Point(4, 3);
            cp.SetContentType(PictureCheckBoxContentsType.Image);

            int i;
            for (i = 0; i < cp.Columns.Count; ++i)
            {
                // Caption cells show text and are disabled, so they cannot be checked like the
                // image cells.
                cp.Cells[i, 0].ContentsType = PictureCheckBoxContentsType.Text;
                cp.Cells[i, 0].TextAlign = ContentAlignment.TopCenter;
                cp.Cells[i, 0].Enabled = false;
            }

            cp.SetDefaultHeightAndWidth((ushort)ToDpiInt(50),
                                         (ushort)ToDpiInt(53), 0, 0);
            cp.Rows[0].Height = ToDpiInt(30);

            int dpi = (int)CreateGraphics().DpiX;
            int width = 129 - cp.Left;

            cp.CellMouseHoverColor = Color.Empty;
            cp.SetInterColour(Color.White);
            cp.CellMouseHoverColor = Color.Empty;

            ColorMap mapWhite, mapBlack;

            // While the mouse hovers, white pixels are drawn as WhiteSmoke to highlight the cell.
            mapWhite = new ColorMap();
            mapWhite.OldColor = Color.White;
            mapWhite.NewColor = Color.WhiteSmoke;

            mapBlack = new ColorMap();
            mapBlack.OldColor = Color.Black;
            mapBlack.NewColor = Color.Black;

            cp.CellMouseHoverMap = new ColorMap[] { mapWhite, mapBlack };

            // Only the exact single-distribution relation gets the alternate column and bar
            // images. Their cell names are unchanged, so lookups by chart type still work.
            if (_relationFlags == RelationType.DistributionSingle)
            {
                cp.Cells[0, 0].Text = "Column";
                cp.Cells[0, 1].Image = Properties.Resources.Columns2;
                cp.Cells[0, 1].DiabledImage = Properties.Resources.Columns2_Disabled;
                cp.Cells[0, 1].SizeMode = PictureBoxSizeMode.CenterImage;
                cp.Cells[0, 1].Name = ((int)ChartType.Column).ToString();
                cp.Cells[0, 2].Image = Properties.Resources.Columns_Stacked2;
                cp.Cells[0, 2].DiabledImage = Properties.Resources.Columns_Stacked2_Disabled;
                cp.Cells[0, 2].SizeMode = PictureBoxSizeMode.CenterImage;
                cp.Cells[0, 2].Name = ((int)ChartType.ColumnStacked).ToString();
                cp.Cells[1, 0].Text = "Bar";
                cp.Cells[1, 1].Image = Properties.Resources.Bars2;
                cp.Cells[1, 1].DiabledImage = Properties.Resources.Bars2_Disabled;
                cp.Cells[1, 1].SizeMode = PictureBoxSizeMode.CenterImage;
                cp.Cells[1, 1].Name = ((int)ChartType.Bar).ToString();
                cp.Cells[1, 2].Image = Properties.Resources.Bars_Stacked2;
                cp.Cells[1, 2].DiabledImage = Properties.Resources.Bars_Stacked2_Disabled;
                cp.Cells[1, 2].SizeMode = PictureBoxSizeMode.CenterImage;
                cp.Cells[1, 2].Name = ((int)ChartType.BarStacked).ToString();

            }
            else
            {
                cp.Cells[0, 0].Text = "Column";
                cp.Cells[0, 1].Image = Properties.Resources.Columns;
                cp.Cells[0, 1].DiabledImage = Properties.Resources.Columns_Disabled;
                cp.Cells[0, 1].SizeMode = PictureBoxSizeMode.CenterImage;
                cp.Cells[0, 1].Name = ((int)ChartType.Column).ToString();
                cp.Cells[0, 2].Image = Properties.Resources.Columns_Stacked;
                cp.Cells[0, 2].DiabledImage = Properties.Resources.Columns_Stacked_Disabled;
                cp.Cells[0, 2].SizeMode = PictureBoxSizeMode.CenterImage;
                cp.Cells[0, 2].Name = ((int)ChartType.ColumnStacked).ToString();
                cp.Cells[1, 0].Text = "Bar";
                cp.Cells[1, 1].Image = Properties.Resources.Bars;
                cp.Cells[1, 1].DiabledImage = Properties.Resources.Bars_Disabled;
                cp.Cells[1, 1].SizeMode = PictureBoxSizeMode.CenterImage;
                cp.Cells[1, 1].Name = ((int)ChartType.Bar).ToString();
                cp.Cells[1, 2].Image = Properties.Resources.Bars_Stacked;
                cp.Cells[1, 2].DiabledImage = Properties.Resources.Bars_Stacked_Disabled;
                cp.Cells[1, 2].SizeMode = PictureBoxSizeMode.CenterImage;
                cp.Cells[1, 2].Name = ((int)ChartType.BarStacked).ToString();
            }

            cp.Cells[2, 0].Text = "Line";
            cp.Cells[2, 1].Image = Properties.Resources.Lines;
            cp.Cells[2, 1].DiabledImage = Properties.Resources.Lines_Disabled;
            cp.Cells[2, 1].SizeMode = PictureBoxSizeMode.CenterImage;
            cp.Cells[2, 1].Name = ((int)ChartType.Line).ToString();
            cp.Cells[2, 2].Image = Properties.Resources.LinesAndDots;
            cp.Cells[2, 2].DiabledImage = Properties.Resources.LinesAndDots_Disabled;
            cp.Cells[2, 2].SizeMode = PictureBoxSizeMode.CenterImage;
            cp.Cells[2, 2].Name = ((int)ChartType.LinePoints).ToString();
            cp.Cells[3, 0].Text = "Scatter && Bubble";
            cp.Cells[3, 1].Image = Properties.Resources.ScatterPlot;
            cp.Cells[3, 1].DiabledImage = Properties.Resources.ScatterPlot_Disabled; ;
            cp.Cells[3, 1].SizeMode = PictureBoxSizeMode.CenterImage;
            cp.Cells[3, 1].Name = ((int)ChartType.Scatter).ToString();
            cp.Cells[3, 2].Image = Properties.Resources.Bubble;
            cp.Cells[3, 2].DiabledImage = Properties.Resources.Bubble_Disabled;
            cp.Cells[3, 2].SizeMode = PictureBoxSizeMode.CenterImage;
            cp.Cells[3, 2].Name = ((int)ChartType.Bubble).ToString();

            for (i = 0; i < cp.Columns.Count; ++i)
            {
                cp.Cells[i, 0].Font = new Font("Tahoma", 8.25f);
                cp.Cells[i, 0].ForeColor = ColorDefaults.Label;
                cp.SetInterColWidth((ushort)i, 3);
            }

            // Rows start at 1, so only image cells accept the double-click that closes the dialog.
            for (i = 0; i < cp.Columns.Count; ++i)
            {
                for (int j = 1; j < cp.Rows.Count; ++j)
                {
                    cp.Cells[i, j].DoubleClick += new EventHandler<EventArgs>(ChartPickerDialog_DoubleClick);
                }
            }

        }

        /// <summary>
        /// Closes with OK; FormClosing still requires a checked cell.
        /// </summary>
        void ChartPickerDialog_DoubleClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void Relation_CheckedChanged(object sender, System.EventArgs e)
        {
            // Stops recursion while this handler, or Load, changes controls.
            if (_disableEvents)
                return;

            bool isFirst = true;
            bool complete = false;
            Control c;
            ExtendedCheckBox chk = (ExtendedCheckBox)sender;
            RelationDefinition def = (RelationDefinition)chk.Tag;
            RelationType allowedRelations = RelationType.None;

            _disableEvents = true;

            // See if any checkbox is checked
            bool standard = true;

            // No checked box means the user has cleared every relation, so the dialog returns to
            // its unrestricted state.
            foreach (object o in Controls)
            {
                c = (Control)o;
                if (c is System.Windows.Forms.CheckBox)
                {
                    if (((System.Windows.Forms.CheckBox)c).Checked)
                    {
                        standard = false;
                        break;
                    }
                }
            }


            if (standard)
            {

                // Reenable all controls
                foreach (object o in Controls)
                {
                    c = (Control)o;
                    if (c is ExtendedCheckBox)
                    {
                        if (!((ExtendedCheckBox)c).Enabled)
                        {
                            ((ExtendedCheckBox)c).Enabled = true;
                        }
                    }
                }



                // Set flags
                _relationFlags = RelationType.None;
                _allowedFeatureFlags = FeatureType.None;
                _chartFlags = ChartType.All;

                EnableFeatures();

                errorProvider.Clear();
            }
            else if (def != null)
            {

                // Rebuilt from scratch on every change, so unchecking a box drops its relation and
                // restrictions.
                _relationFlags = RelationType.None;
                _allowedFeatureFlags = FeatureType.None;

                // Get the allowed relations
                if (chk.Checked)
                {
                    allowedRelations = def.IsRelation;
                }

                // The first checked box seeds both intersections and the rest AND into them.
                // Example, with distinct flag bits: TimeSeries (allows
                // DistributionMultiple|PartToWhole) and Part-to-Whole (allows Value|TimeSeries)
                // AND to no relations, and their features AND to IndividualValues.
                foreach (object o in Controls)
                {
                    c = (Control)o;
                    if (c is ExtendedCheckBox)
                    {
                        RelationDefinition checkDef = (RelationDefinition)c.Tag;
                        if (((ExtendedCheckBox)c).Checked)
                        {
                            if (isFirst)
                            {
                                allowedRelations = checkDef.RelationsAllowed;
                                _allowedFeatureFlags = checkDef.FeaturesAllowed;
                                isFirst = false;
                            }
                            else
                            {
                                allowedRelations &= checkDef.RelationsAllowed;
                                _allowedFeatureFlags &= checkDef.FeaturesAllowed;
                            }
                            complete = true;
                        }
                    }
                }

                foreach (object o in Controls)
                {
                    c = (Control)o;
                    if (c is ExtendedCheckBox)
                    {
                        RelationDefinition checkDef = (RelationDefinition)c.Tag;
                        ((ExtendedCheckBox)c).Enabled = true;
                        // Unchecked boxes outside the allowed set are disabled. Checked boxes add
                        // their relation, so the example above gives TimeSeries|PartToWhole and
                        // the mask ColumnStacked.
                        if (!((ExtendedCheckBox)c).Checked && complete)
                        {
                            if ((checkDef.IsRelation & allowedRelations) == 0)
                            {
                                ((ExtendedCheckBox)c).Enabled = false;
                            }
                        }
                        else
                        {
                            _relationFlags |= checkDef.IsRelation;
                        }
                    }
                }

                // Runs while events are blocked, so the radio handlers record _featureFlags but
                // leave SetChartFlag to the single call below.
                EnableFeatures();

                errorProvider.Clear();
            }

            // The grid is rebuilt before the mask so its images match the new relation flags. Both
            // calls also run in the all-unchecked branch.
            this.InitChartPicker();
            SetChartFlag();

            _disableEvents = false;

        }


        private void optOverallTrends_CheckedChanged(object sender, System.EventArgs e)
        {

            // Cleared even when this radio is being unchecked, so _featureFlags reflects the last
            // handler that ran with its radio checked.
            _featureFlags = FeatureType.None;

            if (optOverallTrends.Checked)
            {
                _featureFlags = FeatureType.OverallTrends;
                if (!_disableEvents)
                {
                    SetChartFlag();
                }
            }
        }

        private void optIndividualValues_CheckedChanged(object sender, System.EventArgs e)
        {

            _featureFlags = FeatureType.None;

            if (optIndividualValues.Checked)
            {
                _featureFlags = FeatureType.IndividualValues;
                if (!_disableEvents)
                {
                    SetChartFlag();
                }

            }
        }

        private void optBothofabove_CheckedChanged(object sender, System.EventArgs e)
        {

            _featureFlags = FeatureType.None;

            if (optBothofabove.Checked)
            {
                _featureFlags = FeatureType.Both;
                if (!_disableEvents)
                {
                    SetChartFlag();
                }
            }
        }

        /// <summary>
        /// Clears only the first checked cell.
        /// </summary>
        private void UncheckCharts()
        {
            if (chartPicker.CheckedCells.Count > 0)
            {
                chartPicker.CheckedCells[0].Checked = false;
            }

        }

        private void ChartSelectorForm_Load(object sender, System.EventArgs e)
        {

            InitChartPicker();
            InitRelations();


            // Saved first because each Checked = true below fires Relation_CheckedChanged, which
            // rewrites _relationFlags and, through the radios, _featureFlags. The first test reads
            // _relationFlags before any handler has run, so it still equals the saved copy.
            FeatureType oldCustomFeature = _featureFlags;
            RelationType oldCustomRelation = _relationFlags;

            // Enable check boxes as needed
            bool oneChecked = false;

            if ((_relationFlags & RelationType.Value) == RelationType.Value)
            {
                oneChecked = true;
                chkValueComparison.Checked = true;
            }

            if ((oldCustomRelation & RelationType.Correlation) == RelationType.Correlation)
            {
                oneChecked = true;
                chkCorrelation.Checked = true;
            }

            if ((oldCustomRelation & RelationType.DistributionSingle) == RelationType.DistributionSingle)
            {
                oneChecked = true;
                chkDistributionSingle.Checked = true;
            }

            if ((oldCustomRelation & RelationType.TimeSeries) == RelationType.TimeSeries)
            {
                oneChecked = true;
                chkTimeSeries.Checked = true;
            }

            if ((oldCustomRelation & RelationType.PartToWhole) == RelationType.PartToWhole)
            {
                oneChecked = true;
                chkParttoWholeRanking.Checked = true;
            }

            // With no preset relation the handler never ran, so the radios are disabled here
            // instead of by EnableFeatures.
            if (!oneChecked)
            {
                this.optIndividualValues.Enabled = false;
                optOverallTrends.Enabled = false;
                optBothofabove.Enabled = false;
            }

            // Replayed after the relations so the preset overrides the default radio
            // EnableFeatures picked. Events are no longer blocked, so each change recomputes the
            // mask. If several bits are set, the last matching radio, Both, wins.
            if ((oldCustomFeature & FeatureType.IndividualValues) == FeatureType.IndividualValues)
                this.optIndividualValues.Checked = true;
            if ((oldCustomFeature & FeatureType.OverallTrends) == FeatureType.OverallTrends)
                this.optOverallTrends.Checked = true;
            if ((oldCustomFeature & FeatureType.Both) == FeatureType.Both)
                this.optBothofabove.Checked = true;


            // Must follow the feature replay, because SetChartFlag unchecks every cell.
            if (_SelectedChartOnInit != ChartType.None)
            {
                SelectChart(_SelectedChartOnInit);
            }

            // Done last so the programmatic checks above still fired their handlers.
            if (_disableRelationCheckBoxes)
            {
                this.chkCorrelation.Enabled = false;
                this.chkDistributionSingle.Enabled = false;
                this.chkParttoWholeRanking.Enabled = false;
                this.chkTimeSeries.Enabled = false;
                this.chkValueComparison.Enabled = false;
            }

            // Fits the height to the picker's bottom edge plus the button panel and a 20-pixel
            // margin.
            this.ClientSize = new Size(ClientSize.Width, chartPicker.Top + chartPicker.Height + panelButtons.Height + 20);

        }

        private void ChartPickerDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.Cancel)
                return;


            // Whatever the mask, a close that is not a cancel needs a checked cell. Otherwise an
            // error marker appears at the chart label and the form stays open.
            if (_chartFlags == ChartType.All)
            {
                if (SelectedChart == ChartType.None)
                {
                    errorProvider.SetError(labelChartType, "Select the chart type you want to use");
                    e.Cancel = true;
                }
            }
            else
            {
                if (SelectedChart == ChartType.None)
                {
                    errorProvider.SetError(labelChartType, "Select the chart type you want to use");
                    e.Cancel = true;
                }
            }

        }


        private void CallHelp()
        {

            // CodeBase is a file URI; removing the scheme prefix leaves a path FileInfo accepts,
            // and the help file is looked up in the assembly's folder.
            String path = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
            System.IO.FileInfo fi = new System.IO.FileInfo(path.Replace("file:///", String.Empty));
            String folder = fi.Directory.FullName;
            Help.ShowHelp(this, folder + "\\ChartTamerHelp.Chm", "Chart Picker.htm");

        }

        private void ChartPickerDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            CallHelp();
        }

        private void ChartPickerDialog_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CallHelp();
            // Cancelling stops the form from entering its default context-help mode after the help
            // file opens.
            e.Cancel = true;
        }
    }
}
