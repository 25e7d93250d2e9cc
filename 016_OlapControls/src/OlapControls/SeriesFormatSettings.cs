/*
 * Holds the formatting of one chart series: data labels, line and marker, scatter, bar and point
 * settings, read and written as XML. Colours are stored as palette indices, with -1 meaning not
 * set; each Valid* getter turns -1 into a default picked from UserSettings.Instance by the series
 * id modulo 6. The chart-type constructor stores the type and id and then runs SetDefaults, which
 * fills in colours from the user settings. SetDefaults also switches on one data label: category
 * name for Scatter and Bubble, the value for every other type. GetLegendColorIndex chooses which
 * Valid* colour stands for the series, based on the chart type's name.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Xml.Serialization;

namespace OlapControls
{
    // Maintains formatting of an individual series on a chart.  Formatting
    // retreived/loaded/saved to/from an external XML document
    public class SeriesFormatSettings
    {
        /// <summary>
        /// Automatic is -1, so the implicit numbering gives None 0, Square 1, Diamond 2, up to Plus
        /// 9.
        /// </summary>
        public enum eMarkerStyle
        {
            Automatic = -1,
            None,
            Square,
            Diamond,
            Triangle,
            X,
            Star,
            Dot,
            Dash,
            Circle,
            Plus
        }

        /// <summary>
        /// Leaves every field at its initializer, so colours stay -1 and SetDefaults is not run;
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public SeriesFormatSettings() 
        {
        }

        // Copies
        public SeriesFormatSettings(SeriesFormatSettings rhs)
        {
            // Copies every instance field of the runtime type, private ones included, by plain
            // assignment, so reference fields such as m_dataLabelTextSettings end up shared with
            // rhs at first.
            FieldInfo[] fields = this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            foreach (FieldInfo field in fields)
            {
                field.SetValue(this, field.GetValue(rhs));
            }
            // Replaces the shared TextSettings reference with a new TextSettings built from rhs's,
            // so editing the copy's label text leaves rhs alone.
            DataLabelTextSettings = new TextSettings(rhs.DataLabelTextSettings);
        }

        // Create new formatting objects and assign default formatting
        public SeriesFormatSettings(ChartType chartType, int iSeries)
        {
            // The type and id must be stored before SetDefaults, because every default colour
            // depends on m_seriesId and the marker style depends on m_chartType.
            m_chartType = chartType;
            m_seriesId = iSeries;

            SetDefaults();
        }

        #region Accessors
        public int SeriesId
        {
            get { return m_seriesId; }
            set { m_seriesId = value; }
        }

        public ChartType ChartType
        {
            get { return m_chartType;  }
            set { m_chartType = value; }
        }

        public TextSettings DataLabelTextSettings
        {
            get { return m_dataLabelTextSettings; }
            set { m_dataLabelTextSettings = value; }
        }

        public int DataLabelOrientation
        {
            get { return m_dataLabelOrientation; }
            set { m_dataLabelOrientation = value; }
        }

        public string DataLabelNumberFormat
        {
            get { return m_dataLabelNumberFormat; }
            set { m_dataLabelNumberFormat = value; }
        }

        public bool ShowBubbleSize
        {
            get { return m_showBubbleSize; }
            set { m_showBubbleSize = value; }
        }
        
        public bool ShowCategoryName
        {
            get { return m_showCategoryName; }
            set { m_showCategoryName = value; }
        }

        public bool ShowValue
        {
            get { return m_showValue; }
            set { m_showValue = value; }
        }

        public bool ShowSeriesName
        {
            get { return m_ShowSeriesName; }
            set { m_ShowSeriesName = value; }
        }

        /// <summary>
        /// Worked out from the four show flags, so it is kept out of the XML; setting it to true
        /// clears the other three flags and shows only the value.
        /// </summary>
        [XmlIgnore]
        public bool HasDataLabels
        {
            get { return (m_showBubbleSize || m_showCategoryName || 
                          m_ShowSeriesName || m_showValue); }

            set
            {
                if (value == false)
                {
                    m_showBubbleSize = false;
                    m_showCategoryName = false;
                    m_ShowSeriesName = false;
                    m_showValue = false;
                }
                else
                {
                    m_showBubbleSize = false;
                    m_showCategoryName = false;
                    m_ShowSeriesName = false;
                    m_showValue = true;
                }
            }
        }
        
        #region Line

        public bool LineVisible
        {
            get { return m_lineVisible; }
            set { m_lineVisible = value; }
        }

        public int LineColor
        {
            get { return m_lineColor; }
            set { m_lineColor = value; }
        }

        /// <summary>
        /// -1 means no colour chosen; in that case the per-series default line colour is returned
        /// instead of -1.
        /// </summary>
        public int ValidLineColor
        {
            get 
            {
                if (LineColor != -1)
                    return m_lineColor;
                else
                    return GetDefaultLineColor();
            }
        }

        public double LineWeight
        {
            get { return m_lineWeight; }
            set { m_lineWeight = value; }
        }
        #endregion

        #region Marker
        public int MarkerBackgroundColor
        {
            get { return m_markerBackgroundColor; }
            set { m_markerBackgroundColor = value; }
        }

        public int ValidMarkerBackgroundColor
        {
            get
            {
                if (MarkerBackgroundColor != -1)
                    return m_markerBackgroundColor;
                else
                    return GetDefaultMarkerBackgroundColor();
            }
        }

        public int MarkerForegroundColor
        {
            get { return m_markerForegroundColor; }
            set { m_markerForegroundColor = value; }
        }

        public int ValidMarkerForegroundColor
        {
            get
            {
                if (MarkerForegroundColor != -1)
                    return m_markerForegroundColor;
                else
                    return GetDefaultMarkerForegroundColor();
            }
        }

        public eMarkerStyle MarkerStyle
        {
            get { return m_markerStyle; }
            set { m_markerStyle = value; }
        }

        public int MarkerSize
        {
            get { return m_markerSize; }
            set { m_markerSize = value; }
        }
        #endregion // Marker

        #region Scatter
        public bool ScatterLineVisible
        {
            get { return m_ScatterLineVisible; }
            set { m_ScatterLineVisible = value; }
        }

        public int ScatterLineColor
        {
            get { return m_ScatterLineColor; }
            set { m_ScatterLineColor = value; }
        }

        public int ValidScatterLineColor
        {
            get
            {
                if (ScatterLineColor != -1)
                    return m_ScatterLineColor;
                else
                    return GetDefaultScatterLineColor();
            }
        }

        /// <summary>
        /// Scatter lines take the same per-series default as ordinary lines.
        /// </summary>
        private int GetDefaultScatterLineColor()
        {
            return GetDefaultLineColor();
        }

        public double ScatterLineWeight
        {
            get { return m_ScatterLineWeight; }
            set { m_ScatterLineWeight = value; }
        }

        public int ScatterMarkerBackgroundColor
        {
            get { return m_ScatterMarkerBackgroundColor; }
            set { m_ScatterMarkerBackgroundColor = value; }
        }

        public int ValidScatterMarkerBackgroundColor
        {
            get
            {
                if (ScatterMarkerBackgroundColor != -1)
                    return m_ScatterMarkerBackgroundColor;
                else
                    return GetDefaultScatterMarkerBackgroundColor();
            }
        }

        public int ScatterMarkerForegroundColor
        {
            get { return m_ScatterMarkerForegroundColor; }
            set { m_ScatterMarkerForegroundColor = value; }
        }

        public int ValidScatterMarkerForegroundColor
        {
            get
            {
                if (ScatterMarkerForegroundColor != -1)
                    return m_ScatterMarkerForegroundColor;
                else
                    return GetDefaultScatterMarkerForegroundColor();
            }
        }

        public eMarkerStyle ScatterMarkerStyle
        {
            get { return m_ScatterMarkerStyle; }
            set { m_ScatterMarkerStyle = value; }
        }

        public int ScatterMarkerSize
        {
            get { return m_ScatterMarkerSize; }
            set { m_ScatterMarkerSize = value; }
        }
        #endregion // Scatter

        #region Bar Formatting
        public bool BarFillVisible
        {
            get { return m_barFillVisible; }
            set { m_barFillVisible = value; }
        }

        public int BarFillColor
        {
            get { return m_barFillColor; }
            set { m_barFillColor = value; }
        }

        public int ValidBarFillColor
        {
            get
            {
                if (BarFillColor != -1)
                    return m_barFillColor;
                else
                    return GetDefaultBarFillColor();
            }
        }

        public bool BarBorderVisible
        {
            get { return m_barBorderVisible; }
            set { m_barBorderVisible = value; }
        }

        public int BarBorderColor
        {
            get { return m_barBorderColor; }
            set { m_barBorderColor = value; }
        }

        public int ValidBarBorderColor
        {
            get
            {
                if (BarBorderColor != -1)
                    return m_barBorderColor;
                else
                    return GetDefaultBarBorderColor();
            }
        }
        #endregion // Bar Formatting

        #region Point
        public bool PointFillVisible
        {
            get { return m_pointFillVisible; }
            set { m_pointFillVisible = value; }
        }

        public int PointFillColor
        {
            get { return m_pointFillColor; }
            set { m_pointFillColor = value; }
        }

        public int ValidPointFillColor
        {
            get
            {
                if (PointFillColor != -1)
                    return m_pointFillColor;
                else
                    return GetDefaultPointFillColor();
            }
        }

        public bool PointBorderVisible
        {
            get { return m_pointBorderVisible; }
            set { m_pointBorderVisible = value; }
        }

        public int PointBorderColor
        {
            get { return m_pointBorderColor; }
            set { m_pointBorderColor = value; }
        }

        public int ValidPointBorderColor
        {
            get
            {
                if (PointBorderColor != -1)
                    return m_pointBorderColor;
                else
                    return GetDefaultPointBorderColor();
            }
        }

        public double PointBoderWeight
        {
            get { return m_PointBoderWeight; }
            set { m_PointBoderWeight = value; }
        }
        #endregion // Point 
        #endregion

        /// <summary>
        /// Turns the chosen palette index into a Color through the shared ColorPalette.
        /// </summary>
        public Color GetLegendColor()
        {
            Color c = ColorPalette.Instance.GetColorAtIndex(GetLegendColorIndex());
            return c;
        }

        /// <summary>
        /// Tests run in order on the enum name, so a name that contains both "Scatter" and "Line"
        /// counts as scatter; e.g. LinePoints returns ValidLineColor, while Column reaches the
        /// final branch and returns ValidBarFillColor.
        /// </summary>
        public int GetLegendColorIndex()
        {
            // Look to see what appears the most like a line.  This is to workaround strange issues with SG that
            // treats markers as real items in a legend.  
            if (ChartType.ToString().Contains("Scatter"))
            {
                return ValidScatterMarkerForegroundColor;
            }
            else if (ChartType.ToString().Contains("Bubble"))
            {
                return ValidPointBorderColor;
            }
            else if (ChartType.ToString().Contains("Line"))
            {
                return ValidLineColor;
            }
            else
            {
                return ValidBarFillColor;
            }
        }
        #region Member Variables
        int m_seriesId;
        /// <summary>
        /// Column is the chart type used when the parameterless or XML path builds the object.
        /// </summary>
        ChartType m_chartType = ChartType.Column;

        // ## Formatting

        // ### Data Labels
        TextSettings m_dataLabelTextSettings = new TextSettings("Arial", 8);
        int m_dataLabelOrientation = 0;
        string m_dataLabelNumberFormat = "General";
        bool m_showBubbleSize = false;
        bool m_showCategoryName = false;
        bool m_showValue = false;
        bool m_ShowSeriesName = false;

        // ### Line and Marker
        bool m_lineVisible = true;
        /// <summary>
        /// -1 here and in the other colour fields below means unset, which the matching Valid*
        /// getter replaces with a default.
        /// </summary>
        int m_lineColor = -1;
        double m_lineWeight = 2.25;
        int m_markerBackgroundColor = -1;
        int m_markerForegroundColor = -1;
        eMarkerStyle m_markerStyle = eMarkerStyle.None;
        int m_markerSize = 4;

        // ### Scatter
        bool m_ScatterLineVisible = false;
        int m_ScatterLineColor = -1;
        double m_ScatterLineWeight = 2.25;
        int m_ScatterMarkerBackgroundColor = -1;
        int m_ScatterMarkerForegroundColor = -1;
        eMarkerStyle m_ScatterMarkerStyle = eMarkerStyle.Circle;
        int m_ScatterMarkerSize = 5;

        // ### Bar
        bool m_barFillVisible = true;
        int m_barFillColor = -1;
        bool m_barBorderVisible = true;
        int m_barBorderColor = -1;

        // ### Point
        bool m_pointFillVisible = true;
        int m_pointFillColor = -1;
        bool m_pointBorderVisible = true;
        int m_pointBorderColor = -1;
        double m_PointBoderWeight = 2.25;

        #endregion

        #region Methods

        // Default Selections
        // Select current series colors for a given new chart type
        private void SetDefaults()
        {
            // Data labels
            m_dataLabelTextSettings = new TextSettings("Arial", 8);
            // SetDefaults rewrites these fields on top of their initializers; it is called only
            // from the chart-type constructor.
            m_dataLabelNumberFormat = "General";

            // Line and marker
            m_lineVisible = true;
            m_lineColor = GetDefaultLineColor();
            // Only LinePoints gets visible circle markers by default; every other type keeps
            // marker style None.
            if (m_chartType == OlapControls.ChartType.LinePoints)
                m_markerStyle = eMarkerStyle.Circle;
            else
                m_markerStyle = eMarkerStyle.None;
            
            // On a new object MarkerBackgroundColor is still -1, so this takes
            // UserSettings.LinePointColor if set, else the series line colour.
            m_markerBackgroundColor = GetDefaultMarkerBackgroundColor();
            m_markerForegroundColor = GetDefaultMarkerForegroundColor();

            // Bar
            m_barFillVisible = true;
            m_barFillColor = GetDefaultBarFillColor(); 
            m_barBorderColor = GetDefaultBarBorderColor();
            // The border colour above is 15 even when no border was chosen, so this flag is what
            // keeps that border hidden.
            m_barBorderVisible = GetDefaultBarBorderVisible();

            // Scatter
            if (UserSettings.Instance.PointFillsVisible)
            {
                // Point fills and the scatter marker background follow the global
                // PointFillsVisible switch; m_ScatterMarkerForegroundColor is never set here and
                // stays -1, so ValidScatterMarkerForegroundColor falls back to the point border
                // default.
                m_pointFillVisible = true;
                m_ScatterMarkerBackgroundColor = GetDefaultScatterMarkerBackgroundColor();
            }
            else
            {
                m_pointFillVisible = false;
                m_ScatterMarkerBackgroundColor = -1;
            }

            // Point - data label, point fill, point border
            m_pointFillColor = GetDefaultPointFillColor();
            m_pointBorderVisible = true;
            // The point border takes the point fill default, so by default border and fill have
            // the same colour.
            m_pointBorderColor = GetDefaultPointFillColor();

            // We use point as a catch-all for everything that is not part of a bar or line.  Lets compensate by giving point
            // a set of valid default data labels as well.
            if (this.m_chartType == ChartType.Scatter || this.m_chartType == ChartType.Bubble)
                m_showCategoryName = true;
            else
                m_showValue = true;
        }

        /// <summary>
        /// Border visibility depends only on whether a global bar border colour was chosen: -1
        /// gives false, any other value gives true.
        /// </summary>
        private bool GetDefaultBarBorderVisible()
        {
            // If they have selected no ($null) border color, we should make sure that we do not turn the
            // visibility on.
            if (UserSettings.Instance.BarBorder == -1)
                return false;
            else
                return true;
        }

        private int GetDefaultPointFillColor()
        {
            // Series ids wrap every six, e.g. series 8 uses slot 2; if PointFill[2] is -1 the
            // result is 25 + 2 = 27. A negative id gives a negative index, and reading the array
            // with it throws.
            int index = (this.m_seriesId % 6);
            int[] colors = UserSettings.Instance.PointFill;
            int color = colors[index];
            if (color == -1)
                return 25 + index; // pre defined array of colors.
            else
                return color;
        }

        /// <summary>
        /// Reads the PointFill array, not a border array, so it always returns the same index as
        /// GetDefaultPointFillColor for the same series.
        /// </summary>
        private int GetDefaultPointBorderColor()
        {
            int index = (this.m_seriesId % 6);
            int[] colors = UserSettings.Instance.PointFill;
            int color = colors[index];
            if (color == -1)
                return 25 + index; // pre defined array of colors.
            else
                return color;
        }

        /// <summary>
        /// With no global bar border colour this returns index 15 rather than -1, so the Valid
        /// getter always receives a real colour.
        /// </summary>
        private int GetDefaultBarBorderColor()
        {
            // If they have not selected a border color, we should still return white in this case
            // since it would not be $null
            if (UserSettings.Instance.BarBorder == -1)
                return 15;
            else
                return UserSettings.Instance.BarBorder;
        }

        private int GetDefaultScatterMarkerForegroundColor()
        {
            // Scatter marker outlines use the point border default.
            return this.GetDefaultPointBorderColor();
        }

        private int GetDefaultScatterMarkerBackgroundColor()
        {
            // Returns -1 when fills are hidden, so a hidden fill stays unset rather than receiving
            // a colour.
            if (UserSettings.Instance.PointFillsVisible)
                return this.GetDefaultPointFillColor();
            else
                return -1;
        }

        private int GetDefaultMarkerBackgroundColor()
        {
            // Checks the series' own colour first, then the shared line-point colour, then the
            // per-series line colour.
            if (this.MarkerBackgroundColor != -1)
                return this.MarkerBackgroundColor;
            else if (UserSettings.Instance.LinePointColor != -1)
                return UserSettings.Instance.LinePointColor;
            else
                return GetDefaultLineColor();
        }

        private int GetDefaultMarkerForegroundColor()
        {
            if (this.MarkerForegroundColor != -1)
                return this.MarkerForegroundColor;
            else if (UserSettings.Instance.LinePointColor != -1)
                return UserSettings.Instance.LinePointColor;
            else
                return GetDefaultLineColor();
        }

        private int GetDefaultLineColor()
        {
            // Series 7 uses slot 7 % 6 = 1; if Line[1] is -1 the result is 25 + 1 = 26.
            int index = (this.m_seriesId % 6);
            int color = UserSettings.Instance.Line[index];
            if (color == -1)
                return 25 + index; // pre defined array of colors.
            else
                return color;
        }

        private int GetDefaultBarFillColor()
        {
            // Bar defaults start at index 17 instead of 25, e.g. series 3 with BarFill[3] unset
            // gives 20.
            int index = (this.m_seriesId % 6);
            int[] colors = UserSettings.Instance.BarFill;
            int color = colors[index];
            if (color == -1)
                return 17 + index; // pre defined array of colors.
            else
                return color;
        }

        #endregion
    }
}
