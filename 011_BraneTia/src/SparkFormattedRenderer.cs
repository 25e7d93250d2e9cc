using System;
using System.Drawing;
using System.Globalization;

namespace BraneTia
{
    /// <summary>
    /// Base of every renderer: the values, the chart string in the chart font, the colour
    /// formatters of its characters and the data label settings. The renderers also carry the
    /// options that the image charts of BraneTia.Drawing copy.
    /// </summary>
    public class SparkFormattedRenderer : SparkRenderer
    {
        /// <summary>
        /// Where the data label stands. The numbers are those of the formula parameter
        /// (0 none, 1 after the bar, 2 before it); the other names are aliases of the dialogs.
        /// </summary>
        public enum DataLabelAlignmentType
        {
            NoDataLabel = 0, No = 0, Inside = 0, Top = 0,
            AlignRight = 1, Right = 1, Outside = 1,
            AlignLeft = 2, Left = 2, Center = 2
        }

        /// <summary>
        /// Sign range of the plotted values.
        /// </summary>
        public enum ValueRangeType
        {
            FlatRange = 0,
            PositiveRange = 1,
            NegativeRange = 2,
            BipolarRange = 3, PositiveAndNegativeRange = 3
        }

        /// <summary>
        /// Reference line of line and column charts: the average of the values, or the given
        /// value(s). Stats/Values and AveRefenceLine/AllReferenceLine are the formula names.
        /// </summary>
        public enum ReferenceLineTypeValues
        {
            Average = 0, Stats = 0, AveRefenceLine = 0,
            Custom = 1, Values = 1, AllReferenceLine = 1, Horizontal = 1,
            None = 2
        }

        protected double[] values_;
        protected int elementsLength = 40;
        protected ColorFormatters formatterList = new ColorFormatters();
        protected ValueRangeType valueRangeType_ = ValueRangeType.FlatRange;
        protected string chartString_ = "";
        protected char emptyChar_ = '\uE000';

        private string chartFontName_ = "";
        private SizeF size_ = SizeF.Empty;
        private bool monochrome_;
        private bool calculated_;
        private string chartAddress_ = "";
        private string formulaAddress_ = "";
        private DataLabelAlignmentType dataLabelAlignment_ = DataLabelAlignmentType.NoDataLabel;
        private string dataLabelFormatString_ = "";
        private int dataLabelColor_ = -1;
        private string dataLabelFontName_ = "Arial";
        private double dataLabelFontSize_ = 10;
        private NumberFormatInfo numberFormatInfo_;
        private bool showZeroBars_;

        /// <summary>
        /// Position 1..elementsLength of a value given relative to the value span (0..1).
        /// </summary>
        protected int PositionFromRelativeValue(double relativeValue)
        {
            int position = (int)Math.Round(relativeValue * (elementsLength - 1)) + 1;
            if (position < 1) position = 1;
            if (position > elementsLength) position = elementsLength;
            return position;
        }

        /// <summary>
        /// Reads the values from a separated list; an entry that is no number counts as 0.
        /// </summary>
        public virtual bool PopulateValuesFromString(string valueList, char separator)
        {
            if (valueList == null)
            {
                values_ = null;
                return false;
            }
            string[] parts = valueList.Split(separator);
            values_ = new double[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                double value;
                values_[i] = Double.TryParse(parts[i], out value) ? value : 0;
            }
            return true;
        }

        public string ChartFontName { get { return chartFontName_; } set { chartFontName_ = value; } }
        public string ChartString { get { return chartString_; } }
        public ColorFormatters Formatters { get { return formatterList; } }
        public double[] Values { get { return values_; } set { values_ = value; } }
        public SizeF Size { get { return size_; } set { size_ = value; } }
        public bool Monochrome { get { return monochrome_; } set { monochrome_ = value; } }
        public bool Calculated { get { return calculated_; } set { calculated_ = value; } }
        public string ChartAddress { get { return chartAddress_; } set { chartAddress_ = value; } }
        public string FormulaAddress { get { return formulaAddress_; } set { formulaAddress_ = value; } }
        public DataLabelAlignmentType DataLabelAlignment { get { return dataLabelAlignment_; } set { dataLabelAlignment_ = value; } }
        public string DataLabelFormatString { get { return dataLabelFormatString_; } set { dataLabelFormatString_ = value; } }
        public int DataLabelColor { get { return dataLabelColor_; } set { dataLabelColor_ = value; } }
        public string DataLabelFontName { get { return dataLabelFontName_; } set { dataLabelFontName_ = value; } }
        public double DataLabelFontSize { get { return dataLabelFontSize_; } set { dataLabelFontSize_ = value; } }
        public NumberFormatInfo NumberFormatInfo { get { return numberFormatInfo_; } set { numberFormatInfo_ = value; } }
        public bool ShowZeroBars { get { return showZeroBars_; } set { showZeroBars_ = value; } }
    }
}
