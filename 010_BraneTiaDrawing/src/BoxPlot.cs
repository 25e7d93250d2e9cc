/*
 * Draws one horizontal box plot on a Graphics surface: a whisker bar, a box and, for some types, a
 * center mark, all placed along the X axis. Values come either from the public properties or from
 * a SparkBoxPlotRenderer, whose color indexes are resolved against a palette. At draw time a fresh
 * SparkBoxPlotRenderer works out the axis range and adjusts the stored positions through
 * CalculateMetrics. Each position is then mapped with XToDevice and filled in whisker, box, mark
 * order, so later shapes cover earlier ones. ReferenceFontSize derives a fixed plot area from the
 * current BarLength, so BarLength has to be set first.
 */
using System;

using System.Drawing;
using BraneTia.Functions;

namespace BraneTia.Drawing
{
    /// <summary>
    /// BoxPlot class
    /// </summary>
    public class BoxPlot : BraneTia.Drawing.Chart
    {
        //Data values to be plotted:
        //manual or calculated from data
        private BoxPlotType _boxPlotType;
        private CenterMarkType _centerMarkType;
        private double _topOfLine;
        private double _bottomOfLine;
        private double _topOfBox;
        private double _bottomOfBox;
        private double _centerMark;

        private System.Nullable<double> _minimum = null;
        private System.Nullable<double> _maximum = null;

        //colors
        private Color _boxColor = Color.Black;
        private Color _boxColorInverted = Color.Black;
        private Color _whiskerColor = Color.Black;
        private Color _whiskerColorInverted = Color.Black;
        private Color _centerMarkColor = Color.Black;

        //geometry
        private float width_ = 2; //bargraph like width
        /// <summary>
        /// Bar length that ReferenceFontSize scales into a plot width; both constructors replace
        /// the default of 2, either with 24 or with the renderer's Width.
        /// </summary>
        public float BarLength
        {
            get { return width_; }
            set { width_ = value; }
        }
        private float referenceFontSize_ = 0;
        /// <summary>
        /// A positive size fixes the plot area from the current width_. With width_ 24 and size 10,
        /// width = 24 / 3.65 * 10 * 10.6 / 4.2 ≈ 166 and height = 13.5. Zero or negative sizes are
        /// stored but leave the fixed area unchanged. A later BarLength change does not recompute
        /// it.
        /// </summary>
        public override float ReferenceFontSize
        {
            get { return referenceFontSize_; }
            set
            {
                referenceFontSize_ = value;
                if (referenceFontSize_ > 0)
                {
                    FixedPlotAreaWidth = (width_ / widthFactor_) * referenceFontSize_ * 10.6f / 4.2f;
                    FixedPlotAreaHeight = referenceFontSize_ * 1.35f;
                }
            }
        }
        /// <summary>
        /// Divisor applied to width_ when ReferenceFontSize derives FixedPlotAreaWidth.
        /// </summary>
        protected float widthFactor_ = 3.65f;


        //Here are the public properties that the developer may use:
        public BoxPlotType BoxPlotType
        {
            get { return _boxPlotType; }
            set { _boxPlotType = value; }
        }
        public CenterMarkType CenterMarkType
        {
            get { return _centerMarkType; }
            set { _centerMarkType = value; }
        }
        public double TopOfLine
        {
            get { return _topOfLine; }
            set { _topOfLine = value; }
        }
        public double BottomOfLine
        {
            get { return _bottomOfLine; }
            set { _bottomOfLine = value; }
        }
        public double TopOfBox
        {
            get { return _topOfBox; }
            set { _topOfBox = value; }
        }
        public double BottomOfBox
        {
            get { return _bottomOfBox; }
            set { _bottomOfBox = value; }
        }
        public double CenterMark
        {
            get { return _centerMark; }
            set { _centerMark = value; }
        }

        public Nullable<double> Minimum
        {
            get { return _minimum; }
            set { _minimum = value; }
        }
        public Nullable<double> Maximum
        {
            get { return _maximum; }
            set { _maximum = value; }
        }

        public Color BoxColor
        {
            get { return _boxColor; }
            set { _boxColor = value; }
        }
        public Color BoxColorInverted
        {
            get { return _boxColorInverted; }
            set { _boxColorInverted = value; }
        }

        public Color WhiskerColor
        {
            get { return _whiskerColor; }
            set { _whiskerColor = value; }
        }

        public Color WhiskerColorInverted
        {
            get { return _whiskerColorInverted; }
            set { _whiskerColorInverted = value; }
        }
        public Color CenterMarkColor
        {
            get { return _centerMarkColor; }
            set { _centerMarkColor = value; }
        }

        //constructor
        public BoxPlot() // Constructor
        {
            // Defaults are a bar length of 24, both box and whisker drawn, a symbol center mark
            // and zero plot area padding.
            width_ = 6 * 4;
            this.BoxPlotType = BoxPlotType.BoxAndWhisker;
            this.CenterMarkType = CenterMarkType.Symbol;
            this.PlotAreaPadding = new Padding(0);
        }

        public BoxPlot(SparkBoxPlotRenderer boxPlotRenderer, int[] excelPalette)
        {

            // CopyValues overwrites this with the renderer's Width.
            this.width_ = 6 * 4;
            CopyValues(boxPlotRenderer, excelPalette);

        }

        /// <summary>
        /// Takes every drawing value from the renderer. Each color index is matched against
        /// excelPalette and the result goes through PickerColor.EmptyToDefault.
        /// </summary>
        private void CopyValues(SparkBoxPlotRenderer boxPlotRenderer, int[] excelPalette)
        {
            this.width_ = boxPlotRenderer.Width;
            // A zero renderer width clears any fixed plot area width.
            if (width_ == 0)
            {
                FixedPlotAreaWidth = 0;
            }
            PlotAreaBackGroundColor = Color.White;
            // Padding depends on the host: none when ImageSettings reports Reporting Services,
            // otherwise one unit on two sides.
            if (ImageSettings.GetInstance().IsReportingServices)
            {
                PlotAreaPadding = new Padding(0);
            }
            else
            {
                PlotAreaPadding = new Padding(0, 1, 0, 1);
            }

            this._bottomOfBox = boxPlotRenderer.BottomOfBox;
            this._bottomOfLine = boxPlotRenderer.BottomOfLine;
            this._boxColor = PickerColor.EmptyToDefault(PickerColor.IntToMatchingRGB((int)boxPlotRenderer.BoxColor, excelPalette));
            this._boxColorInverted = PickerColor.EmptyToDefault(PickerColor.IntToMatchingRGB((int)boxPlotRenderer.BoxColorInverted, excelPalette));
            this._boxPlotType = boxPlotRenderer.BoxPlotType;
            this._centerMark = boxPlotRenderer.CenterMark;
            this._centerMarkColor = PickerColor.EmptyToDefault(PickerColor.IntToMatchingRGB((int)boxPlotRenderer.CenterMarkColor, excelPalette));
            this._centerMarkType = boxPlotRenderer.CenterMarkType;
            this._maximum = boxPlotRenderer.Maximum;
            this._minimum = boxPlotRenderer.Minimum;
            this._topOfBox = boxPlotRenderer.TopOfBox;
            this._topOfLine = boxPlotRenderer.TopOfLine;
            this._whiskerColor = PickerColor.EmptyToDefault(PickerColor.IntToMatchingRGB((int)boxPlotRenderer.WhiskerColor, excelPalette));
            this._whiskerColorInverted = PickerColor.EmptyToDefault(PickerColor.IntToMatchingRGB((int)boxPlotRenderer.WhiskerColorInverted, excelPalette));
        }

        /// <summary>
        /// Draws the box plot. 
        /// </summary>
        public override void Draw(System.Drawing.Graphics g)
        {

            // The plot area is painted first so the shapes below draw over it.
            DrawArea(g);

            double Minimum, Maximum;
            // Each local starts from the opposite stored field, top from bottom and bottom from
            // top, and is passed by ref so CalculateMetrics can adjust it. The rectangles below
            // use the "bottom" local as the left edge and "top" minus "bottom" as the width.
            double topOfLine_ = this._bottomOfLine;
            double bottomOfLine_ = this._topOfLine;
            bool topOfLineIsOutlier;
            double topOfBox_ = this._bottomOfBox;
            double bottomOfBox_ = this._topOfBox;
            bool boxIsOutlier;
            double centerMark_ = this._centerMark;

            // The fresh renderer carries only the type and the optional Minimum and Maximum. Its
            // CalculateMetrics returns the axis range and the two outlier flags.
            SparkBoxPlotRenderer sbr = new SparkBoxPlotRenderer();
            sbr.BoxPlotType = this.BoxPlotType;
            sbr.Minimum = this.Minimum;
            sbr.Maximum = this.Maximum;
            sbr.CalculateMetrics(out Minimum, out Maximum, ref topOfLine_, ref bottomOfLine_, out topOfLineIsOutlier, ref topOfBox_, ref bottomOfBox_, out boxIsOutlier, ref centerMark_);
            // The computed range becomes the X scale used by every XToDevice call below, so it
            // must be set before any position is converted.
            XMin = (float)Minimum;
            XMax = (float)Maximum;

            float bottom = XToDevice((float)topOfLine_);
            float top = XToDevice((float)bottomOfLine_);
            float bottom_box = XToDevice((float)topOfBox_);
            float top_box = XToDevice((float)bottomOfBox_);
            float widthCength = XToDevice((float)centerMark_);

            // The outlier flags switch the whisker and the box to their inverted colors.
            Color lwhiskercolor = topOfLineIsOutlier ? _whiskerColorInverted : _whiskerColor;
            Color lboxcolor = boxIsOutlier ? _boxColorInverted : _boxColor;
            // The whisker is drawn for every type except Box, as a thin bar centered vertically.
            // barwidth is PlotAreaHeight / 12, so a 24-unit area gives a 4-unit bar from y 10 to y
            // 14.
            if (this.BoxPlotType != BoxPlotType.Box)
            {
                float barwidth = PlotAreaHeight / 12f;
                using (SolidBrush whiskerBrush = new SolidBrush(lwhiskercolor))
                    g.FillRectangle(whiskerBrush, bottom, PlotAreaHeight / 2f - barwidth, (top - bottom), 2 * barwidth);
            }

            // The box is drawn for every type except Whisker, after the whisker so it covers the
            // bar's middle. With a 24-unit area the margin is max(1, round(1.2)) = 1, giving a box
            // from y 1 with height 21.
            if (this.BoxPlotType != BoxPlotType.Whisker)
            {
                float boxmargin = (float)Math.Max(1, Math.Round(PlotAreaHeight / 20f));
                using (SolidBrush boxBrush = new SolidBrush(lboxcolor))
                    g.FillRectangle(boxBrush, bottom_box, boxmargin, top_box - bottom_box, PlotAreaHeight - (2 * boxmargin + 1));
            }

            // The center mark is drawn only when the type is not BoxAndWhisker, so the
            // parameterless constructor's default type shows no mark. For a 24-unit area the
            // offset is 1.08 and the margin is max(3, round(2.4)) = 3.
            if (this.BoxPlotType != BoxPlotType.BoxAndWhisker)
            {
                float offset = (float)PlotAreaHeight * 4.5f / 100f;
                float centermarkmargin = (float)Math.Max(3, Math.Round(PlotAreaHeight / 10f));
                // Any mark type other than Circle is a rectangle 2 × offset wide, centered on the
                // mark position. Circle is a disk with a diameter of 2 × margin, centered
                // vertically.
                if (this.CenterMarkType != CenterMarkType.Circle)
                {
                    using (SolidBrush markBrush = new SolidBrush(this.CenterMarkColor))
                        g.FillRectangle(markBrush, widthCength - offset, centermarkmargin, offset * 2, PlotAreaHeight - (2 * centermarkmargin + 1));
                }
                else
                {
                    using (SolidBrush markBrush = new SolidBrush(this.CenterMarkColor))
                        g.FillEllipse(markBrush, widthCength - centermarkmargin, PlotAreaHeight / 2f - centermarkmargin, 2 * centermarkmargin, 2 * centermarkmargin);
                }
            }
        }
    }
}
