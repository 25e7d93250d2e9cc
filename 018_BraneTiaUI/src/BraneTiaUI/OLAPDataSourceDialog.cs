/*
 * Shows one modal wizard step for choosing how a time series is drawn. Before it is shown, the
 * caller adds dimensions (a caption plus a unique name), can supply a level source, and can preset
 * the series type and period count. Picking a dimension asks the level source for that dimension's
 * levels and rebuilds the level list. The combo boxes and the DimItem and LevelItem lists stay in
 * step by index. The Load handler copies the presets into the controls, the controls' handlers
 * write user changes back into fields, and each wizard button records which button it was before
 * the form closes.
 */
using OlapControls;

namespace BraneTiaUI
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public class OLAPDataSourceDialog : Form
    {
        /// <summary>
        /// Pairs the caption shown in comboBoxDimension with the unique name passed to the level
        /// source; its index in dimItems equals its combo index.
        /// </summary>
        public class DimItem
        {
            public string caption;
            public string uniqueName;
        }
        /// <summary>
        /// Pairs a level caption with its unique name; its index in levelItems equals its index in
        /// comboBoxLevel.
        /// </summary>
        public class LevelItem
        {
            public string caption;
            public string uniqueName;
        }

        /// <summary>
        /// Parallel to comboBoxDimension.Items and changed only together with it, so a combo index
        /// can always be used to index this list.
        /// </summary>
        List<DimItem> dimItems = new List<DimItem>();
        List<LevelItem> levelItems = new List<LevelItem>();

        /// <summary>
        /// Set only by the wizard button handlers. If the form closes any other way, it keeps its
        /// default, Finish (the first enum member), unless the caller set it.
        /// </summary>
        private WizardButtonType wizarzButtonPressed;
        private TimeSeriesTypeType timeSeriesTypeType;
        /// <summary>
        /// The default of 12 matches the numeric control's designer value, and Load copies it into
        /// that control.
        /// </summary>
        private int numberOfPeriods = 12;
        /// <summary>
        /// Optional. When null, changing the dimension leaves the level list unchanged.
        /// </summary>
        private IDimensionLevelSource _levelSource;

        public IDimensionLevelSource LevelSource
        {
            get { return _levelSource; }
            set { _levelSource = value; }
        }
        public int NumberOfPeriods
        {
            get
            {
                return numberOfPeriods;
            }
            set
            {
                numberOfPeriods = value;
            }
        }
        public TimeSeriesTypeType TimeSeriesType
        {
            get
            {
                return this.timeSeriesTypeType;
            }

            set
            {
                timeSeriesTypeType = value;
            }
        }
        /// <summary>
        /// Setting this raises comboBoxDimension_SelectedIndexChanged, which reloads the levels and
        /// selects level 0. Set it before SelectedLevelIndex, or the level choice is overwritten.
        /// </summary>
        public int SelectedDimensionIndex
        {
            get
            {
                return this.comboBoxDimension.SelectedIndex;
            }
            set
            {
                this.comboBoxDimension.SelectedIndex = value;
            }
        }
        /// <summary>
        /// Indexes the current contents of comboBoxLevel, which are replaced whenever the dimension
        /// changes.
        /// </summary>
        public int SelectedLevelIndex
        {
            get
            {
                return this.comboBoxLevel.SelectedIndex;
            }
            set
            {
                this.comboBoxLevel.SelectedIndex = value;
            }
        }

        public WizardButtonType WizarzButtonPressed
        {
            get { return wizarzButtonPressed; }
            set { wizarzButtonPressed = value; }
        }
        public OLAPDataSourceDialog()
        {
            InitializeComponent();
        }
        /// <summary>
        /// An out-of-range index returns null instead of throwing. For example, -1 when no
        /// dimension is selected gives null.
        /// </summary>
        public DimItem getDimItem(int ix)
        {
            try
            {
                return dimItems[ix];
            }
            catch
            {
                return null;
            }
        }
        public LevelItem getLevelItem(int ix)
        {
            try
            {
                return levelItems[ix];
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Clears the combo and the list together, so their indices stay aligned.
        /// </summary>
        public void ClearDimensions()
        {
            this.comboBoxDimension.Items.Clear();
            dimItems.Clear();
        }
        public void ClearLevels()
        {
            this.comboBoxLevel.Items.Clear();
            levelItems.Clear();
        }
        /// <summary>
        /// Appends to the combo and to dimItems at the same position, so the caption at combo index
        /// i belongs to dimItems[i].
        /// </summary>
        public void AddDimension(string caption, string uniqueName)
        {
            DimItem newDim = new DimItem();

            newDim.caption = caption;
            newDim.uniqueName = uniqueName;

            comboBoxDimension.Items.Add(newDim.caption);
            dimItems.Add(newDim);
        }
        public void AddLevel(string caption, string uniqueName)
        {
            LevelItem newLevel = new LevelItem();

            newLevel.caption = caption;
            newLevel.uniqueName = uniqueName;

            comboBoxLevel.Items.Add(newLevel.caption);
            levelItems.Add(newLevel);
        }
        private void buttonWizardCancel_Click(object sender, EventArgs e)
        {
            WizarzButtonPressed = WizardButtonType.Cancel;
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Next, Finish and Back all return DialogResult.OK, so callers tell them apart only
        /// through WizarzButtonPressed.
        /// </summary>
        private void buttonWizardNext_Click(object sender, EventArgs e)
        {
            WizarzButtonPressed = WizardButtonType.Next;
            DialogResult = DialogResult.OK;
        }

        private void buttonWizardFinish_Click(object sender, EventArgs e)
        {
            WizarzButtonPressed = WizardButtonType.Finish;
            DialogResult = DialogResult.OK;
        }

        private void buttonWizardBack_Click(object sender, EventArgs e)
        {
            WizarzButtonPressed = WizardButtonType.Previous;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Reads the selected DimItem and asks the level source to fill two parallel arrays through
        /// ref, captions in levels and unique names in uniqueLevels. It then rebuilds both level
        /// collections and selects the first level.
        /// </summary>
        private void comboBoxDimension_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = comboBoxDimension.SelectedIndex;
            if (selectedIndex < 0)
                return;
            DimItem di = dimItems[selectedIndex];
            string[] levels = null;
            string[] uniqueLevels = null;
            if (_levelSource != null)
            {
                // uniqueLevels is read at the same index as levels, so the source must return it
                // at least as long as levels.
                _levelSource.GetLevels(di.uniqueName, ref levels, ref uniqueLevels);

                // The old levels are cleared only when a source exists. Without one, the previous
                // dimension's levels stay listed.
                comboBoxLevel.Items.Clear();
                levelItems.Clear();
                if (levels != null)
                {
                    for (int i = 0; i < levels.Length; i++)
                    {
                        LevelItem li = new LevelItem();
                        li.caption = levels[i];
                        li.uniqueName = uniqueLevels[i];
                        comboBoxLevel.Items.Add(levels[i]);
                        levelItems.Add(li);
                    }
                    if (levels.Length > 0)
                        comboBoxLevel.SelectedIndex = 0;
                }
            }
        }

        #region <TimeSeriesType>

        /// <summary>
        /// TimeSeriesLastPeriods is the first member and therefore the field's default, so a new
        /// dialog starts in last-periods mode.
        /// </summary>
        public enum TimeSeriesTypeType
        {
            TimeSeriesLastPeriods, TimeSeriesDescendants

        }

        #endregion

        #region <WizardButtonType>

        public enum WizardButtonType
        {
            Finish, Cancel, Previous, Next
        }

        #endregion

        #region <Event handlers>

        /// <summary>
        /// Runs when the form is first shown, so TimeSeriesType and NumberOfPeriods must be set
        /// before showing it to affect the initial state. Only the controls for the chosen mode are
        /// enabled.
        /// </summary>
        private void OLAPDataSourceDialog_Load(object sender, EventArgs e)
        {
            if (timeSeriesTypeType == TimeSeriesTypeType.TimeSeriesLastPeriods)
            {
                this.pictureCheckBoxTimeSeriesLastPeriods.Value = true;
                this.pictureCheckBoxTimeSeriesLastPeriods.ResetSiblingControls();
                labelLevel.Enabled = false;
                comboBoxLevel.Enabled = false;
                labelNumberOfPeriods.Enabled = true;
                numericUpDownNumberOfPeriods.Enabled = true;
            }
            else
            {
                this.pictureCheckBoxTimeSerieDescendants.Value = true;
                this.pictureCheckBoxTimeSerieDescendants.ResetSiblingControls();
                labelLevel.Enabled = true;
                comboBoxLevel.Enabled = true;
                labelNumberOfPeriods.Enabled = false;
                numericUpDownNumberOfPeriods.Enabled = false;
            }
            // The NumericUpDown throws if the value is outside its 1 to 1000 range. When the value
            // changes, the assignment raises ValueChanged, which writes the same number back.
            numericUpDownNumberOfPeriods.Value = numberOfPeriods;


        }
        /// <summary>
        /// Enables the level picker and disables the period count, matching the descendants branch
        /// in Load.
        /// </summary>
        private void pictureCheckBoxTimeSerieDescendants_Click(object sender, EventArgs e)
        {
            TimeSeriesType = TimeSeriesTypeType.TimeSeriesDescendants;

            labelLevel.Enabled = true;
            this.comboBoxLevel.Enabled = true;
            this.labelNumberOfPeriods.Enabled = false;
            this.numericUpDownNumberOfPeriods.Enabled = false;
        }

        /// <summary>
        /// The reverse of the descendants handler: enables the period count and disables the level
        /// picker.
        /// </summary>
        private void pictureCheckBoxTimeSeriesLastPeriods_Click(object sender, EventArgs e)
        {
            TimeSeriesType = TimeSeriesTypeType.TimeSeriesLastPeriods;

            labelLevel.Enabled = false;
            this.comboBoxLevel.Enabled = false;
            this.labelNumberOfPeriods.Enabled = true;
            this.numericUpDownNumberOfPeriods.Enabled = true;
        }
        /// <summary>
        /// The cast to int keeps NumberOfPeriods in step with the control. The control has no
        /// decimal places set, so it only holds whole numbers from 1 to 1000.
        /// </summary>
        private void numericUpDownNumberOfPeriods_ValueChanged(object sender, EventArgs e)
        {
            NumberOfPeriods = (int)this.numericUpDownNumberOfPeriods.Value;
        }

        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires their handlers. Both combos are DropDownList,
        /// so only listed items can be chosen, and the two picture check boxes use radio mode.
        /// </summary>
        private void InitializeComponent()
        {
            panelWizard = new System.Windows.Forms.Panel();
            buttonWizardFinish = new System.Windows.Forms.Button();
            buttonWizardNext = new System.Windows.Forms.Button();
            buttonWizardBack = new System.Windows.Forms.Button();
            buttonWizardCancel = new System.Windows.Forms.Button();
            labelLastPeriods = new System.Windows.Forms.Label();
            labelDescendantsOnLevel = new System.Windows.Forms.Label();
            comboBoxDimension = new System.Windows.Forms.ComboBox();
            comboBoxLevel = new System.Windows.Forms.ComboBox();
            labelDimension = new System.Windows.Forms.Label();
            labelLevel = new System.Windows.Forms.Label();
            numericUpDownNumberOfPeriods = new System.Windows.Forms.NumericUpDown();
            labelNumberOfPeriods = new System.Windows.Forms.Label();
            labelWithDividerBottom = new OlapControls.LabelWithDivider();
            labelWithDividerSouceData = new OlapControls.LabelWithDivider();
            labelWithDividerTimerSeriesType = new OlapControls.LabelWithDivider();
            pictureCheckBoxTimeSerieDescendants = new PictureCheckBox();
            pictureCheckBoxTimeSeriesLastPeriods = new PictureCheckBox();
            panelWizard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfPeriods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxTimeSerieDescendants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxTimeSeriesLastPeriods)).BeginInit();
            this.SuspendLayout();
            // 
            // panelWizard
            // 
            panelWizard.Controls.Add(buttonWizardFinish);
            panelWizard.Controls.Add(buttonWizardNext);
            panelWizard.Controls.Add(buttonWizardBack);
            panelWizard.Controls.Add(buttonWizardCancel);
            panelWizard.Location = new System.Drawing.Point(51, 208);
            panelWizard.Name = "panelWizard";
            panelWizard.Size = new System.Drawing.Size(311, 40);
            panelWizard.TabIndex = 11;
            // 
            // buttonWizardFinish
            // 
            buttonWizardFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonWizardFinish.Location = new System.Drawing.Point(235, 10);
            buttonWizardFinish.Name = "buttonWizardFinish";
            buttonWizardFinish.Size = new System.Drawing.Size(70, 22);
            buttonWizardFinish.TabIndex = 3;
            buttonWizardFinish.Text = "Finish";
            buttonWizardFinish.UseVisualStyleBackColor = true;
            buttonWizardFinish.Click += new System.EventHandler(this.buttonWizardFinish_Click);
            // 
            // buttonWizardNext
            // 
            buttonWizardNext.DialogResult = System.Windows.Forms.DialogResult.Retry;
            buttonWizardNext.Location = new System.Drawing.Point(153, 10);
            buttonWizardNext.Name = "buttonWizardNext";
            buttonWizardNext.Size = new System.Drawing.Size(70, 22);
            buttonWizardNext.TabIndex = 2;
            buttonWizardNext.Text = "&Next>";
            buttonWizardNext.UseVisualStyleBackColor = true;
            buttonWizardNext.Click += new System.EventHandler(this.buttonWizardNext_Click);
            // 
            // buttonWizardBack
            // 
            buttonWizardBack.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            buttonWizardBack.Location = new System.Drawing.Point(82, 10);
            buttonWizardBack.Name = "buttonWizardBack";
            buttonWizardBack.Size = new System.Drawing.Size(70, 22);
            buttonWizardBack.TabIndex = 1;
            buttonWizardBack.Text = "<&Back";
            buttonWizardBack.UseVisualStyleBackColor = true;
            buttonWizardBack.Click += new System.EventHandler(this.buttonWizardBack_Click);
            // 
            // buttonWizardCancel
            // 
            buttonWizardCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonWizardCancel.Location = new System.Drawing.Point(1, 10);
            buttonWizardCancel.Name = "buttonWizardCancel";
            buttonWizardCancel.Size = new System.Drawing.Size(70, 22);
            buttonWizardCancel.TabIndex = 0;
            buttonWizardCancel.Text = "Cancel";
            buttonWizardCancel.UseVisualStyleBackColor = true;
            buttonWizardCancel.Click += new System.EventHandler(this.buttonWizardCancel_Click);
            // 
            // labelLastPeriods
            // 
            labelLastPeriods.AutoSize = true;
            labelLastPeriods.Location = new System.Drawing.Point(88, 57);
            labelLastPeriods.Name = "labelLastPeriods";
            labelLastPeriods.Size = new System.Drawing.Size(64, 13);
            labelLastPeriods.TabIndex = 1;
            labelLastPeriods.Text = "Last &periods";
            // 
            // labelDescendantsOnLevel
            // 
            labelDescendantsOnLevel.Location = new System.Drawing.Point(88, 91);
            labelDescendantsOnLevel.Name = "labelDescendantsOnLevel";
            labelDescendantsOnLevel.Size = new System.Drawing.Size(79, 32);
            labelDescendantsOnLevel.TabIndex = 2;
            labelDescendantsOnLevel.Text = "&Descendants on level";
            // 
            // comboBoxDimension
            // 
            comboBoxDimension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxDimension.FormattingEnabled = true;
            comboBoxDimension.Location = new System.Drawing.Point(207, 57);
            comboBoxDimension.Name = "comboBoxDimension";
            comboBoxDimension.Size = new System.Drawing.Size(182, 21);
            comboBoxDimension.TabIndex = 5;
            comboBoxDimension.SelectedIndexChanged += new System.EventHandler(this.comboBoxDimension_SelectedIndexChanged);
            // 
            // comboBoxLevel
            // 
            comboBoxLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxLevel.FormattingEnabled = true;
            comboBoxLevel.Location = new System.Drawing.Point(207, 103);
            comboBoxLevel.Name = "comboBoxLevel";
            comboBoxLevel.Size = new System.Drawing.Size(182, 21);
            comboBoxLevel.TabIndex = 7;
            // 
            // labelDimension
            // 
            labelDimension.AutoSize = true;
            labelDimension.Location = new System.Drawing.Point(204, 41);
            labelDimension.Name = "labelDimension";
            labelDimension.Size = new System.Drawing.Size(83, 13);
            labelDimension.TabIndex = 4;
            labelDimension.Text = "&Time dimension:";
            // 
            // labelLevel
            // 
            labelLevel.AutoSize = true;
            labelLevel.Location = new System.Drawing.Point(204, 87);
            labelLevel.Name = "labelLevel";
            labelLevel.Size = new System.Drawing.Size(36, 13);
            labelLevel.TabIndex = 6;
            labelLevel.Text = "&Level:";
            // 
            // numericUpDownNumberOfPeriods
            // 
            numericUpDownNumberOfPeriods.Location = new System.Drawing.Point(207, 149);
            numericUpDownNumberOfPeriods.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            numericUpDownNumberOfPeriods.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            numericUpDownNumberOfPeriods.Name = "numericUpDownNumberOfPeriods";
            numericUpDownNumberOfPeriods.Size = new System.Drawing.Size(100, 20);
            numericUpDownNumberOfPeriods.TabIndex = 9;
            numericUpDownNumberOfPeriods.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            numericUpDownNumberOfPeriods.ValueChanged += new System.EventHandler(this.numericUpDownNumberOfPeriods_ValueChanged);
            // 
            // labelNumberOfPeriods
            // 
            labelNumberOfPeriods.AutoSize = true;
            labelNumberOfPeriods.Location = new System.Drawing.Point(204, 133);
            labelNumberOfPeriods.Name = "labelNumberOfPeriods";
            labelNumberOfPeriods.Size = new System.Drawing.Size(96, 13);
            labelNumberOfPeriods.TabIndex = 8;
            labelNumberOfPeriods.Text = "&Number of periods:";
            // 
            // labelWithDividerBottom
            // 
            labelWithDividerBottom.ForeColor = System.Drawing.SystemColors.Highlight;
            labelWithDividerBottom.Location = new System.Drawing.Point(4, 205);
            labelWithDividerBottom.Name = "labelWithDividerBottom";
            labelWithDividerBottom.Size = new System.Drawing.Size(414, 10);
            labelWithDividerBottom.TabIndex = 10;
            // 
            // labelWithDividerSouceData
            // 
            labelWithDividerSouceData.ForeColor = System.Drawing.Color.Navy;
            labelWithDividerSouceData.Location = new System.Drawing.Point(204, 9);
            labelWithDividerSouceData.Name = "labelWithDividerSouceData";
            labelWithDividerSouceData.Size = new System.Drawing.Size(214, 21);
            labelWithDividerSouceData.TabIndex = 3;
            labelWithDividerSouceData.Text = "Source data";
            // 
            // labelWithDividerTimerSeriesType
            // 
            labelWithDividerTimerSeriesType.ForeColor = System.Drawing.Color.Navy;
            labelWithDividerTimerSeriesType.Location = new System.Drawing.Point(4, 9);
            labelWithDividerTimerSeriesType.Name = "labelWithDividerTimerSeriesType";
            labelWithDividerTimerSeriesType.Size = new System.Drawing.Size(182, 21);
            labelWithDividerTimerSeriesType.TabIndex = 0;
            labelWithDividerTimerSeriesType.Text = "Time series type";
            // 
            // pictureCheckBoxTimeSerieDescendants
            // 
            pictureCheckBoxTimeSerieDescendants.BackColor = System.Drawing.Color.White;
            pictureCheckBoxTimeSerieDescendants.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            pictureCheckBoxTimeSerieDescendants.Image = global::BraneTiaUI.Properties.Resources.Help_TimeSeries_Descendants;
            pictureCheckBoxTimeSerieDescendants.Location = new System.Drawing.Point(14, 87);
            pictureCheckBoxTimeSerieDescendants.Name = "pictureCheckBoxTimeSerieDescendants";
            pictureCheckBoxTimeSerieDescendants.RadioButton = true;
            pictureCheckBoxTimeSerieDescendants.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
            pictureCheckBoxTimeSerieDescendants.Size = new System.Drawing.Size(68, 36);
            pictureCheckBoxTimeSerieDescendants.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureCheckBoxTimeSerieDescendants.TabIndex = 95;
            pictureCheckBoxTimeSerieDescendants.TabStop = false;
            pictureCheckBoxTimeSerieDescendants.Value = false;
            pictureCheckBoxTimeSerieDescendants.Click += new System.EventHandler(this.pictureCheckBoxTimeSerieDescendants_Click);
            // 
            // pictureCheckBoxTimeSeriesLastPeriods
            // 
            pictureCheckBoxTimeSeriesLastPeriods.BackColor = System.Drawing.Color.White;
            pictureCheckBoxTimeSeriesLastPeriods.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            pictureCheckBoxTimeSeriesLastPeriods.Image = global::BraneTiaUI.Properties.Resources.Help_TimeSeries_LastPeriods;
            pictureCheckBoxTimeSeriesLastPeriods.Location = new System.Drawing.Point(14, 45);
            pictureCheckBoxTimeSeriesLastPeriods.Name = "pictureCheckBoxTimeSeriesLastPeriods";
            pictureCheckBoxTimeSeriesLastPeriods.RadioButton = true;
            pictureCheckBoxTimeSeriesLastPeriods.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
            pictureCheckBoxTimeSeriesLastPeriods.Size = new System.Drawing.Size(68, 36);
            pictureCheckBoxTimeSeriesLastPeriods.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureCheckBoxTimeSeriesLastPeriods.TabIndex = 94;
            pictureCheckBoxTimeSeriesLastPeriods.TabStop = false;
            pictureCheckBoxTimeSeriesLastPeriods.Value = true;
            pictureCheckBoxTimeSeriesLastPeriods.Click += new System.EventHandler(this.pictureCheckBoxTimeSeriesLastPeriods_Click);
            // 
            // OLAPDataSourceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(431, 251);
            this.Controls.Add(numericUpDownNumberOfPeriods);
            this.Controls.Add(comboBoxLevel);
            this.Controls.Add(comboBoxDimension);
            this.Controls.Add(labelDescendantsOnLevel);
            this.Controls.Add(labelNumberOfPeriods);
            this.Controls.Add(labelLevel);
            this.Controls.Add(labelDimension);
            this.Controls.Add(labelLastPeriods);
            this.Controls.Add(labelWithDividerBottom);
            this.Controls.Add(labelWithDividerSouceData);
            this.Controls.Add(labelWithDividerTimerSeriesType);
            this.Controls.Add(pictureCheckBoxTimeSerieDescendants);
            this.Controls.Add(pictureCheckBoxTimeSeriesLastPeriods);
            this.Controls.Add(panelWizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "OLAPDataSourceDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data Source";
            this.Load += new System.EventHandler(this.OLAPDataSourceDialog_Load);
            panelWizard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfPeriods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxTimeSerieDescendants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxTimeSeriesLastPeriods)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelWizard;
        private System.Windows.Forms.Button buttonWizardFinish;
        private System.Windows.Forms.Button buttonWizardNext;
        private System.Windows.Forms.Button buttonWizardBack;
        private System.Windows.Forms.Button buttonWizardCancel;
        private PictureCheckBox pictureCheckBoxTimeSerieDescendants;
        private PictureCheckBox pictureCheckBoxTimeSeriesLastPeriods;
        private OlapControls.LabelWithDivider labelWithDividerBottom;
        private System.Windows.Forms.Label labelLastPeriods;
        private System.Windows.Forms.Label labelDescendantsOnLevel;
        private System.Windows.Forms.ComboBox comboBoxDimension;
        private System.Windows.Forms.ComboBox comboBoxLevel;
        private System.Windows.Forms.Label labelDimension;
        private System.Windows.Forms.Label labelLevel;
        protected System.Windows.Forms.NumericUpDown numericUpDownNumberOfPeriods;
        private System.Windows.Forms.Label labelNumberOfPeriods;
        private OlapControls.LabelWithDivider labelWithDividerTimerSeriesType;
        private OlapControls.LabelWithDivider labelWithDividerSouceData;
    }
}
