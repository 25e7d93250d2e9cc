using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace OlapControls
{
    /// <summary>
    /// A dialog whcih allows the end-user to format a series.
    /// The dialog is modal so that when the OK button is clicked the dialog is closed and
    /// values are returned to the caller.
    /// </summary>
    public partial class FormatSeriesDialog : Form
    {
        SerializableDictionary<string, SeriesFormatSettings> m_seriesFormatSettings;
        SerializableDictionary<string, SeriesFormatSettings> m_seriesFormatSettingsEdit;

        int m_oldIndex = -1;
        bool m_disableEvents = false;
        bool m_hasOnlyDefaultDataSeries;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormatSeriesDialog"/> class
        /// </summary>
        public FormatSeriesDialog()
        {
            InitializeComponent();
        }

        #region Control Events

        private void FormatSeriesDialog2_Load(object sender, EventArgs e)
        {
            // Make a deep copy of the series format settings whose values will be edited.
            // And if the user selects to cancel the edit, then the original series
            // format settings will not be changed.
            m_seriesFormatSettingsEdit = DeepClone(m_seriesFormatSettings);

            m_disableEvents = true;
            comboBoxSeries.Items.Clear();
            foreach (KeyValuePair<string, SeriesFormatSettings> pair in m_seriesFormatSettingsEdit)
            {
                if (pair.Key == PivotTableControlSettings.CHART_SERIES_NAME_GUID + "Series")
                {
                    comboBoxSeries.Items.Add("Series");
                    m_hasOnlyDefaultDataSeries = true;
                }
                else
                {
                    comboBoxSeries.Items.Add(pair.Key);
                }
            }
            comboBoxSeries.SelectedIndex = 0;

            string seriesName = (m_hasOnlyDefaultDataSeries) ? PivotTableControlSettings.CHART_SERIES_NAME_GUID + "Series" : (string)comboBoxSeries.Items[comboBoxSeries.SelectedIndex];
            LoadSettings(m_seriesFormatSettingsEdit[seriesName]);

            m_oldIndex = 0;

            m_disableEvents = false;
        }

        /// <summary>
        /// Performs a deep copy of the source list
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public SerializableDictionary<string, SeriesFormatSettings> DeepClone(SerializableDictionary<string, SeriesFormatSettings> source)
        {
            SerializableDictionary<string, SeriesFormatSettings> clone = new SerializableDictionary<string, SeriesFormatSettings>();

            foreach (KeyValuePair<string, SeriesFormatSettings> pair in source)
            {
                clone.Add(pair.Key, new SeriesFormatSettings(pair.Value));
            }

            return clone;
        }

        private void LoadSettings(SeriesFormatSettings seriesFormatSettings)
        {
            formatSeriesControl.SeriesFormatSettings = seriesFormatSettings;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            m_seriesFormatSettings = m_seriesFormatSettingsEdit;

            SaveSettings();

            // Hide the dialog and return dialog result
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void SaveSettings()
        {
            string seriesName = (m_hasOnlyDefaultDataSeries) ? PivotTableControlSettings.CHART_SERIES_NAME_GUID + "Series" : (string)comboBoxSeries.Items[comboBoxSeries.SelectedIndex];
            m_seriesFormatSettingsEdit[seriesName] = formatSeriesControl.SeriesFormatSettings;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Hide the dialog and return dialog result
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void comboBoxSeries_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_disableEvents) return;

            string seriesName = (m_hasOnlyDefaultDataSeries) ? PivotTableControlSettings.CHART_SERIES_NAME_GUID + "Series" : (string)comboBoxSeries.Items[comboBoxSeries.SelectedIndex];
            string oldSeriesName = (m_hasOnlyDefaultDataSeries) ? PivotTableControlSettings.CHART_SERIES_NAME_GUID + "Series" : (string)comboBoxSeries.Items[m_oldIndex];

            if (m_oldIndex != -1)
            {
                m_seriesFormatSettingsEdit[oldSeriesName] = formatSeriesControl.SeriesFormatSettings;
            }

            LoadSettings(m_seriesFormatSettingsEdit[seriesName]);

            m_oldIndex = comboBoxSeries.SelectedIndex;
        }

        private void comboBoxSeries_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();

            Rectangle r = e.Bounds;

            if (comboBoxSeries.Items.Count > 0 && e.Index >= 0)
            {
                string seriesName = (m_hasOnlyDefaultDataSeries) ? PivotTableControlSettings.CHART_SERIES_NAME_GUID + "Series" : (string)comboBoxSeries.Items[e.Index];
                SeriesFormatSettings seriesFormatSettings = m_seriesFormatSettingsEdit[seriesName];

                e.Graphics.FillRectangle(Brushes.White, r.Left + 1, r.Top + 1, r.Height - 2, r.Height - 2);
                using (SolidBrush legendBrush = new SolidBrush(seriesFormatSettings.GetLegendColor()))
                using (SolidBrush textBrush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.FillRectangle(legendBrush, r.Left + 3, r.Top + 3, r.Height - 6, r.Height - 6);
                    e.Graphics.DrawString(comboBoxSeries.Items[e.Index].ToString().ToString(), e.Font, textBrush, r.Left + r.Height, r.Top + (r.Height - e.Font.Height) / 2);
                }
            }
        }
        
        private void formatSeriesControl_SeriesColorChangedEvent()
        {
            comboBoxSeries.Refresh();
            comboBoxSeries.Invalidate();
        }

        #endregion Control Events

        #region Public Methods

        /// <summary>
        /// Gets or sets the series chart format settings
        /// </summary>
        public ChartFormatSetttings ChartFormatSetttings
        {
            get { return formatSeriesControl.ChartFormatSetttings; }
            set { formatSeriesControl.ChartFormatSetttings = value; }
        }

        /// <summary>
        /// Gets or sets the series format settings associated with a cellset name + [series index]
        /// </summary>
        public SerializableDictionary<string, SeriesFormatSettings> SeriesFormatSettingsList
        {
            get { return m_seriesFormatSettings; }
            set { m_seriesFormatSettings = value; }
        }

        #endregion Public Methods
    }
}
