using System;

namespace OlapControls
{
    /// <summary>
    /// Format of one chart axis of a report (category or value axis), kept in the report settings
    /// and applied by the renderers to every chart cell.
    /// </summary>
    [Serializable]
    public class AxisSettings
    {
        public enum eAxisType { Category, Value }
        public enum eAxisCrosses { Automatic, Maximum, Custom, Auto = Automatic, Max = Maximum }
        public enum eScaleType { Linear, Logarithmic }
        // Order of the format-axis dialog's combo boxes.
        public enum eTickLabelPosition { None, Low, High, NextToAxis, OutsideEnd = NextToAxis }
        public enum eTickMark { None, Inside, Outside, Cross }

        public AxisSettings()
        {
        }

        public AxisSettings(eAxisType type)
        {
            Type = type;
        }

        public eAxisType Type = eAxisType.Value;
        public bool ReversePlotOrder = false;
        public eTickLabelPosition TickLabelPosition = eTickLabelPosition.NextToAxis;
        public eTickMark MajorTickMark = eTickMark.Outside;
        public TextSettings TickLabelsTextSettings = new TextSettings("Arial", 8);
        public bool AxisVisible = true;
        public int AxisColor = -1;
        public double AxisLineWeight = 0.75;
        public bool GridlineVisible = false;
        public int GridlineColor = -1;
        public double GridlineLineWeight = 0.75;
        public int TickLabelsDirection = 0;
        public eAxisCrosses Crosses = eAxisCrosses.Automatic;
        public double CrossesAt = 0;
        public int TickMarkSpacing = 1;
        public int TickLabelSpacing = 1;
        public bool TickLabelSpacingIsAuto = true;
        public bool AxisBetweenCategories = true;
        public eScaleType ScaleType = eScaleType.Linear;
        public string CategoryLabelsTimeFormat = "";

        /// <summary>Excel's XlTickLabelPosition value of TickLabelPosition.</summary>
        public int XlTickLabelPosition
        {
            get
            {
                switch (TickLabelPosition)
                {
                    case eTickLabelPosition.None: return -4142;
                    case eTickLabelPosition.Low: return -4134;
                    case eTickLabelPosition.High: return -4127;
                    default: return 4;
                }
            }
        }

        /// <summary>Excel's XlTickMark value of MajorTickMark.</summary>
        public int XlMajorTickMark
        {
            get
            {
                switch (MajorTickMark)
                {
                    case eTickMark.None: return -4142;
                    case eTickMark.Inside: return 2;
                    case eTickMark.Cross: return 4;
                    default: return 3;
                }
            }
        }
    }

    /// <summary>
    /// Scale of a value axis (per measure when the axes have independent scales) and the number
    /// format of its tick labels ("Automatic" picks one from the scale's span).
    /// </summary>
    [Serializable]
    public class AxisScaleSettings
    {
        public AxisScaleSettings()
        {
        }

        public string Measure = "";
        public double MinimumScale = 0;
        public bool MinimumScaleIsAuto = true;
        public double MaximumScale = 0;
        public bool MaximumScaleIsAuto = true;
        public double MajorUnit = 0;
        public bool MajorUnitIsAuto = true;
        public string TickLabelsNumberFormat = "Automatic";
    }
}
