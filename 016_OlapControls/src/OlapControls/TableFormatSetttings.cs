/*
 * Holds the table and chart formatting choices for the table format form, seeded from the
 * UserSettings singleton when the object is built. The constructor calls SetDefaults, which takes
 * each stored TextSettings from UserSettings or, when that is null, builds an Arial one instead: 9
 * pt for most, 8 pt for chart axis labels. Numeric and boolean values are taken from UserSettings
 * as they are. Field initializers run before the constructor body, so SetDefaults overwrites them.
 * Only the two non-leaf cell bold flags keep their initial false.
 */
namespace OlapControls
{
    /// <summary>
    /// A class to store all settings chargeable in the TableFormatForm.
    /// </summary>
    public class TableFormatSetttings
    {
        public TableFormatSetttings()
        {
            SetDefaults();
        }

        private void SetDefaults()
        {
            // Each null check is a fallback for one setting on its own, so some text settings can
            // come from the user while others use the built-in Arial default.
            if (OlapControls.UserSettings.Instance.TableAxisLabels == null)
            {
                m_textSettingsAxisLabel = new TextSettings("Arial", 9);
            }
            else
            {
                m_textSettingsAxisLabel = OlapControls.UserSettings.Instance.TableAxisLabels;
            }

            if (OlapControls.UserSettings.Instance.Numbers == null)
            {
                m_textSettingsNumbers = new TextSettings("Arial", 9);
            }
            else
            {
                m_textSettingsNumbers = OlapControls.UserSettings.Instance.Numbers;
            }
            if (OlapControls.UserSettings.Instance.ChartTableAxisLabels == null)
            {
                m_textSettingsChartAxisLabel = new TextSettings("Arial", 8);
            }
            else
            {
                m_textSettingsChartAxisLabel = OlapControls.UserSettings.Instance.ChartTableAxisLabels;
            }

            // After this line GridLineColor holds the user's grid color. The -1 case in
            // ValidGridLineColor only applies if the user setting itself is -1 or a caller later
            // sets -1.
            m_gridLineColor = (int)OlapControls.UserSettings.Instance.TableGridColor;
            m_directionChartRowLabels = OlapControls.UserSettings.Instance.ChartTableRowAxisLabelDirection;

            if (OlapControls.UserSettings.Instance.TableFilter == null)
            {
                m_textSettingsFilters = new TextSettings("Arial", 9);
            }
            else
            {
                m_textSettingsFilters = OlapControls.UserSettings.Instance.TableFilter;
            }

            if (UserSettings.Instance.TableDimensionCaption == null)
            {
                m_textSettingsDimensionCaptions = new TextSettings("Arial", 9);
            }
            else
            {
                m_textSettingsDimensionCaptions = UserSettings.Instance.TableDimensionCaption;
            }

            // BandedRowsAndColumnsColor works the same way: ValidBandedRowsAndColumnsColor falls
            // back to the live user setting only while this value is -1.
            m_bandedRowsAndColumnsColor = (int)OlapControls.UserSettings.Instance.TableBandColor;
            m_bandedRowsAndColumnsSize = OlapControls.UserSettings.Instance.TableBandSize;
            m_formatNonLeafRowMembersBold = OlapControls.UserSettings.Instance.TableFormatNonLeafRowMembersBold;
            m_formatNonLeafColumnMembersBold = OlapControls.UserSettings.Instance.TableFormatNonLeafColumnMembersBold;
        }

        private TextSettings m_textSettingsNumbers;
        public TextSettings TextSettingsNumbers
        {
            get { return m_textSettingsNumbers; }
            set { m_textSettingsNumbers = value; }
        }

        private TextSettings m_textSettingsAxisLabel;
        public TextSettings TextSettingsAxisLabel
        {
            get { return m_textSettingsAxisLabel; }
            set { m_textSettingsAxisLabel = value; }
        }

        private TextSettings m_textSettingsChartAxisLabel;
        public TextSettings TextSettingsChartAxisLabel
        {
            get { return m_textSettingsChartAxisLabel; }
            set { m_textSettingsChartAxisLabel = value; }
        }

        /// <summary>
        /// The -1 initializer never survives construction, because SetDefaults replaces it. It
        /// still marks the "use the user setting" value that ValidGridLineColor checks for.
        /// </summary>
        private int m_gridLineColor = -1;
        public int GridLineColor
        {
            get { return m_gridLineColor; }
            set { m_gridLineColor = value; }
        }
        /// <summary>
        /// Resolves -1 when it is read, not when it is stored. If GridLineColor is set to -1, each
        /// read returns UserSettings.Instance.TableGridColor as it stands at that moment, so later
        /// changes to the user setting show through. Any other value, such as 0, is returned
        /// unchanged.
        /// </summary>
        public int ValidGridLineColor
        {
            get
            {
                if (m_gridLineColor == -1)
                {
                    return UserSettings.Instance.TableGridColor;
                }
                else
                {
                    return m_gridLineColor;
                }
            }
        }

        private int m_directionChartRowLabels = 0;
        public int DirectionChartRowLabels
        {
            get { return m_directionChartRowLabels; }
            set { m_directionChartRowLabels = value; }
        }

        private TextSettings m_textSettingsFilters;
        public TextSettings TextSettingsFilters
        {
            get { return m_textSettingsFilters; }
            set { m_textSettingsFilters = value; }
        }

        private TextSettings m_textSettingsDimensionCaptions;
        public TextSettings TextSettingsDimensionCaptions
        {
            get { return m_textSettingsDimensionCaptions; }
            set { m_textSettingsDimensionCaptions = value; }
        }

        private int m_bandedRowsAndColumnsColor = -1;
        public int BandedRowsAndColumnsColor
        {
            get { return m_bandedRowsAndColumnsColor; }
            set { m_bandedRowsAndColumnsColor = value; }
        }
        /// <summary>
        /// Same rule as ValidGridLineColor: a stored -1 means the current
        /// UserSettings.Instance.TableBandColor is read on every call, and any other value is
        /// returned as stored.
        /// </summary>
        public int ValidBandedRowsAndColumnsColor
        {
            get
            {
                if (m_bandedRowsAndColumnsColor == -1)
                {
                    return UserSettings.Instance.TableBandColor;
                }
                else
                {
                    return m_bandedRowsAndColumnsColor;
                }
            }
        }

        /// <summary>
        /// The 2 and the true values below are overwritten by SetDefaults from UserSettings, so
        /// they never reach a caller.
        /// </summary>
        private int m_bandedRowsAndColumnsSize = 2;
        public int BandedRowsAndColumnsSize
        {
            get { return m_bandedRowsAndColumnsSize; }
            set { m_bandedRowsAndColumnsSize = value; }
        }

        private bool m_formatNonLeafRowMembersBold = true;
        public bool FormatNonLeafRowMembersBold
        {
            get { return m_formatNonLeafRowMembersBold; }
            set { m_formatNonLeafRowMembersBold = value; }
        }

        private bool m_formatNonLeafColumnMembersBold = true;
        public bool FormatNonLeafColumnMembersBold
        {
            get { return m_formatNonLeafColumnMembersBold; }
            set { m_formatNonLeafColumnMembersBold = value; }
        }

        /// <summary>
        /// SetDefaults does not set this flag or FormatNonLeafColumnCellsBold, so both always start
        /// false whatever the user settings say.
        /// </summary>
        private bool m_formatNonLeafRowCellsBold = false;
        public bool FormatNonLeafRowCellsBold
        {
            get { return m_formatNonLeafRowCellsBold; }
            set { m_formatNonLeafRowCellsBold = value; }
        }

        private bool m_formatNonLeafColumnCellsBold = false;
        public bool FormatNonLeafColumnCellsBold
        {
            get { return m_formatNonLeafColumnCellsBold; }
            set { m_formatNonLeafColumnCellsBold = value; }
        }
    }
}
