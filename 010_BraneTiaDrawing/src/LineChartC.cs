/*
 * Draws a sparkline-style line chart with optional area fill, alternating period bands, a normal
 * band, a reference line and highlighted points. Values are nullable doubles, either set directly
 * or copied from a SparkLineRenderer. Depending on MissingValueHandling, null gaps are
 * zero-filled, interpolated or left as breaks in the line. Draw prepares the arrays and any
 * derived reference or band values, then calls CalculateMetrics to fix the Y range and
 * CalculateWidth to set padding and the horizontal step. After the base chart draws, each value is
 * placed at index × unitWidth and the layers are painted back to front. The Graphics passed to
 * Draw is disposed when it finishes.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Drawing2D;
using BraneTia.Functions;

namespace BraneTia.Drawing
{
    /// <summary>
    /// LineChart
    /// </summary>
    public class LineChartC : TimeSeriesChart
    {
        public Color lineColor_ = Color.Black;
        public Color pointColor_ = Color.Black;
        /// <summary>
        /// NormalBandTypeValues
        /// </summary>
        public SparkLineRenderer.NormalBandTypeValues normalBandTye_ = SparkLineRenderer.NormalBandTypeValues.Custom;
        /// <summary>
        /// normalBandColor
        /// </summary>
        public Color normalBandColor = Color.Empty;
        /// <summary>
        /// LineTypeValues
        /// </summary>
        public SparkLineRenderer.LineTypeValues lineType_ = SparkLineRenderer.LineTypeValues.Line;
        /// <summary>
        /// extendedProperties_
        /// </summary>
        public ExtendedProperties extendedProperties_;
        private Nullable<double>[] nullableValues_ = null;
        /// <summary>
        /// Series to plot, where null entries are missing values. CalculateMetrics may replace this
        /// reference with the result of TransformNullValues.
        /// </summary>
        public Nullable<double>[] NullableValues
        {
            get { return nullableValues_; }
            set { nullableValues_ = value; }
        }
        private SparkLineRenderer.MissingValueHandlingType missingValueHandling_ = SparkLineRenderer.MissingValueHandlingType.Empty;
        public SparkLineRenderer.MissingValueHandlingType MissingValueHandling
        {
            get { return missingValueHandling_; }
            set { missingValueHandling_ = value; }
        }
        private Color areaColor_ = Color.Empty;
        public Color AreaColor
        {
            get { return areaColor_; }
            set { areaColor_ = value; }
        }
        /// <summary>
        /// The bound arrays have two shapes: longer than one element, they hold per-index bounds
        /// drawn as a polygon; of length one, they hold a single value drawn as a horizontal strip.
        /// </summary>
        public double[] upperBoundNormalBandRange_;
        public double[] lowerBoundNormalBandRange_;
        public float NormalBandMin
        {
            get { return normalBandMin; }
            set { normalBandMin = value; }
        }
        public float NormalBandMax
        {
            get { return normalBandMax; }
            set { normalBandMax = value; }
        }
        /// <summary>
        /// Multiplier on the per-point width when a reference font size is set.
        /// </summary>
        private float length_ = 1;
        public float Length
        {
            get { return length_; }
            set { length_ = value; }
        }
        /// <summary>
        /// Horizontal distance between consecutive points; CalculateWidth computes it and every x
        /// position in Draw uses it.
        /// </summary>
        private float unitWidth = 1;
        /// <summary>
        /// Float reference font size
        /// </summary>
        private float referenceFontSize_ = 0;
        /// <summary>
        /// A positive size fixes the plot area height at 1.3 × size, for example 13 for size 10. It
        /// also switches CalculateWidth and Draw to font-based sizing.
        /// </summary>
        public override float ReferenceFontSize
        {
            get { return referenceFontSize_; }
            set
            {
                referenceFontSize_ = value;
                if (referenceFontSize_ > 0)
                {
                    FixedPlotAreaHeight = referenceFontSize_ * 1.3f;
                }
            }
        }
        /// <summary>
        /// Stretch factor for unitWidth, interpreted by CalculateWidth.
        /// </summary>
        private float scaleFactor_ = 0;
        public float ScaleFactor
        {
            get { return scaleFactor_; }
            set { scaleFactor_ = value; }
        }
        public LineChartC()
        {
            extendedProperties_ = new ExtendedProperties(SmoothingMode.HighSpeed, false);
        }
        public LineChartC(SparkLineRenderer sparkLineRenderer, int[] excelPalette)
        {
            extendedProperties_ = new ExtendedProperties(SmoothingMode.HighSpeed, false);
            CopyValues(sparkLineRenderer, excelPalette);
        }

        /// <summary>
        /// Takes the values, range, line type and reference and band settings from the renderer.
        /// The band arrays keep the renderer's array references, while nullableValues_ gets a new
        /// array filled element by element.
        /// </summary>
        public void CopyValues(SparkLineRenderer sparkLineRenderer, int[] excelPalette)
        {
            this.Values = sparkLineRenderer.Values;
            this.PlotAreaBackGroundColor = Color.White;
            this.referenceValue_ = sparkLineRenderer.ReferenceValue;
            this.axisPeriod_ = sparkLineRenderer.AxisPeriod;
            this.referenceLineType_ = sparkLineRenderer.ReferenceLineType;
            this.Min = sparkLineRenderer.Minimum;
            this.Max = sparkLineRenderer.Maximum;
            this.lineType_ = sparkLineRenderer.LineType;
            this.nullableValues_ = new Nullable<double>[sparkLineRenderer.Values.Length];
            for (int i = 0; i < sparkLineRenderer.Values.Length; i++)
            {
                Nullable<double> value = sparkLineRenderer.Values[i];
                this.nullableValues_[i] = value;
            }
            this.MissingValueHandling = sparkLineRenderer.MissingValueHandling;
            this.upperBoundNormalBandRange_ = sparkLineRenderer.UpperBoundNormalBandRange;
            this.lowerBoundNormalBandRange_ = sparkLineRenderer.LowerBoundNormalBandRange;
        }

        /// <summary>
        /// Set by CalculateMetrics when no value contributed to the range; Draw then skips the
        /// open, close, low and high dots.
        /// </summary>
        private bool IsAllValuesNull = false;
        /// <summary>
        /// Calculates the minimum and maximum of the series.
        /// </summary>
        public void CalculateMetrics()
        {
            // These start values make any real value replace them. If nothing contributes, they
            // stay at the double extremes.
            double calcMin = double.MaxValue;
            double calcMax = double.MinValue;
            // Zero and Interpolate modes replace nullableValues_ with the transformed array, so
            // those modes leave no gaps afterwards. Empty mode keeps the nulls, which later break
            // the line into segments.
            if (MissingValueHandling == SparkLineRenderer.MissingValueHandlingType.Zero)
            {
                nullableValues_ = BraneTia.Functions.Common.TransformNullValues(nullableValues_, BraneTia.Functions.Common.NullValueTransformation.Zero);
            }
            else if (MissingValueHandling == SparkLineRenderer.MissingValueHandlingType.Interpolate)
            {
                nullableValues_ = BraneTia.Functions.Common.TransformNullValues(nullableValues_, BraneTia.Functions.Common.NullValueTransformation.Interpolate);
            }

            BraneTia.Functions.Common.GetMinMaxCheckParamter(nullableValues_, ref calcMin, ref calcMax);

            // An explicit reference value widens the range so it stays inside the plot. An Average
            // reference is left out here.
            if (referenceLineType_ != SparkColumnsRenderer.ReferenceLineTypeValues.Average && referenceValueColor_ != Color.Empty)
            {
                BraneTia.Functions.Common.GetMinMaxCheckParamter(referenceValue_, ref calcMin, ref calcMax);
            }

            // Band bounds widen the range only when a band color is set.
            if (normalBandColor != Color.Empty)
            {
                BraneTia.Functions.Common.GetMinMaxCheckParamter(upperBoundNormalBandRange_, ref calcMin, ref calcMax);
                BraneTia.Functions.Common.GetMinMaxCheckParamter(lowerBoundNormalBandRange_, ref calcMin, ref calcMax);
            }
            // low_ and high_ keep the data extremes even when Min or Max override the axis.
            low_ = calcMin;
            high_ = calcMax;
            // Explicit Min and Max take precedence over the computed extremes.
            if (Min != null)
            {
                this.YMin = (float)Min.Value;
            }
            else
            {
                this.YMin = (float)calcMin;
            }
            if (Max != null)
            {
                this.YMax = (float)Max.Value;
            }
            else
            {
                this.YMax = (float)calcMax;
            }
            // A flat series would give a zero-height range, so it is widened by one; values all
            // equal to 5 plot on the range 5 to 6.
            if (this.YMin == this.YMax)
                this.YMax = this.YMin + 1;
            // Writing the final range back into Min and Max means a later call takes the explicit
            // branches above with these values.
            Max = this.YMax;
            Min = this.YMin;
            BraneTia.Functions.Common.CutValues(nullableValues_, this.YMin, this.YMax);
            BraneTia.Functions.Common.CutValues(upperBoundNormalBandRange_, this.YMin, this.YMax);
            BraneTia.Functions.Common.CutValues(lowerBoundNormalBandRange_, this.YMin, this.YMax);
            BraneTia.Functions.Common.CutValues(referenceValue_, this.YMin, this.YMax);

            // When nothing updated calcMin and calcMax, the float casts turn double.MaxValue into
            // +Infinity and double.MinValue into -Infinity, which leaves Min at +Infinity and Max
            // at -Infinity here. The range then falls back to 0 to 1 and the all-null flag is set.
            if (Max == double.NegativeInfinity && Min == double.PositiveInfinity)
            {
                YMax = 1;
                Max = 1;
                YMin = 0;
                Min = 0;
                IsAllValuesNull = true;
            }


        }

        /// <summary>
        /// Returns false only for a plain Line type with no open, close, low or high color, that is
        /// when no dot will be drawn. CalculateWidth uses this to shrink the padding in compatible
        /// size mode.
        /// </summary>
        public bool HasPoints()
        {
            return !(openColor_ == Color.Empty && closeColor_ == Color.Empty && lowColor_ == Color.Empty && highColor_ == Color.Empty && lineType_ == SparkLineRenderer.LineTypeValues.Line);
        }

        /// <summary>
        /// unit width calc
        /// </summary>
        public override void CalculateWidth()
        {

            // Zero is stored back as 1. A negative value -n then scales by 1/n, so -4 gives 0.25.
            if (scaleFactor_ == 0)
            {
                scaleFactor_ = 1;
            }
            float scaleFactor = scaleFactor_ > 0 ? scaleFactor_ : 1.0f / (-1 * scaleFactor_);


            // With a reference font size, spacing and padding come from the ChartSize entry for
            // that size, and unitWidth does not depend on the plot width.
            if (referenceFontSize_ > 0)
            {
                int offsetInPoints = ChartSize.GetRefFontSize(referenceFontSize_)._offsetInPoints;
                unitWidth = ChartSize.GetRefFontSize(referenceFontSize_)._widthInPoints * this.Length * scaleFactor;
                // Integer division sets the padding: an offset of 6 gives (3, 3, 4, 4), and an
                // offset of 3 gives (1, 2, 2, 3).
                if (offsetInPoints > 3)
                {
                    this.PlotAreaPadding = new Padding(offsetInPoints / 2, offsetInPoints / 2, offsetInPoints / 2 + 1, offsetInPoints / 3 + 2);
                }
                else
                {
                    this.PlotAreaPadding = new Padding(offsetInPoints / 2, offsetInPoints - 1, offsetInPoints / 2 + 1, offsetInPoints / 3 + 2);
                }
                // In compatible size mode, a chart without dots gets one unit of padding on each
                // side.
                if (extendedProperties_.CompatibleSizeMode)
                {
                    if (!HasPoints())
                    {
                        this.PlotAreaPadding = new Padding(1, 1, 1, 1);
                    }
                }
            }
            else
            {
                // Without a font size the offset grows with height. A 70-unit area gives round(1 +
                // 2) = 3 and padding (3, 2, 2, 3); a 140-unit area gives 5 and padding (5, 3, 1,
                // 4).
                int offsetInPixels = (int)Math.Round(1f + (float)PlotAreaHeight / 35f);
                if (offsetInPixels > 3)
                {
                    this.PlotAreaPadding = new Padding(offsetInPixels, offsetInPixels / 2 + 1, offsetInPixels / 3, offsetInPixels / 3 + 3);
                }
                else
                {
                    this.PlotAreaPadding = new Padding(offsetInPixels, offsetInPixels - 1, offsetInPixels / 3 + 1, offsetInPixels / 3 + 2);
                }
                if (extendedProperties_.CompatibleSizeMode)
                {
                    if (!HasPoints())
                    {
                        this.PlotAreaPadding = new Padding(1, 1, 1, 1);
                    }
                }
                // The padding must be set first, because the step spreads the remaining width over
                // the n - 1 gaps between n points. For example, width 100 minus padding 5 over 20
                // values gives 95 / 19 = 5 per step, before scaling.
                unitWidth = ((float)(PlotAreaWidth - PlotAreaPadding.Left - PlotAreaPadding.Right) / (nullableValues_.Length - 1)) * scaleFactor;
            }

            // When the height is fixed, the width is fixed to exactly the span of the points,
            // unitWidth × (n - 1).
            if (FixedPlotAreaHeight > 0)
            {
                this.FixedPlotAreaWidth = unitWidth * (nullableValues_.Length - 1);
            }
        }
        /// <summary>
        /// Draws the line chart. 
        /// </summary>
        public void Draw(Graphics g)
        {
            // --- Variable and Const definition ---
            List<List<System.Drawing.PointF>> pointsList = new List<List<System.Drawing.PointF>>();
            List<System.Drawing.PointF> markers = new List<System.Drawing.PointF>();
            // Area fill turns off the alternating period bands by clearing the axis color.
            if (areaColor_ != Color.Empty)
            {
                this.axisColor_ = Color.Empty;
            }
            Nullable<double>[] extremMinMaxValues;

            float offsetUnderlay, pointwidth;

            // Dot diameter and line width scale with font size when one is set, otherwise with
            // plot height; a 70-unit plot area gives dots 5 wide and a 2-unit line.
            if (this.ReferenceFontSize > 0)
            {
                offsetUnderlay = 1 + (float)this.ReferenceFontSize / 8;
                pointwidth = 1 + (float)this.Height / 90;
            }
            else
            {
                offsetUnderlay = 3 + (2 * (float)this.PlotAreaHeight / 70);
                pointwidth = 1 + (float)this.PlotAreaHeight / 70;
            }

            SolidBrush pointBrush = new SolidBrush(pointColor_); //Point color
            Brush underlayBrush = new SolidBrush(Color.Empty);
            Pen pointPen = new Pen(lineColor_, pointwidth);

            //Switch between double and nullable double (to account for empty value)
            if (nullableValues_ == null)
            {
                if (values_ == null)
                    return;
                nullableValues_ = Common.DoubleArrayToNullableDouble(values_);
            }
            else
            {
                values_ = Common.NullableDoubleArrayToDouble(BraneTia.Functions.Common.TransformNullValues(nullableValues_, BraneTia.Functions.Common.NullValueTransformation.Zero));
            }
            referenceValue_ = BraneTia.Functions.Common.SetNullDoubleArray(referenceValue_);
            upperBoundNormalBandRange_ = Common.SetNullDoubleArray(upperBoundNormalBandRange_);
            lowerBoundNormalBandRange_ = Common.SetNullDoubleArray(lowerBoundNormalBandRange_);
            // This copy keeps the original nulls, because it is taken before CalculateMetrics
            // fills the gaps. The loop below uses it to tell real values from interpolated ones.
            extremMinMaxValues = (Nullable<double>[])nullableValues_.Clone();
            int? startLine = null;
            int? lastLine;
            System.Drawing.PointF prevPoint = new System.Drawing.PointF();
            System.Drawing.PointF startPoint = new System.Drawing.PointF();
            System.Drawing.PointF endPoint = new System.Drawing.PointF();
            PointF leftMarker = new System.Drawing.PointF();
            PointF rightMarker = new System.Drawing.PointF();
            List<PointF> currentPolyLine = new List<PointF>();
            //Points going outside line
            List<PointF> currentMasterLine = new List<PointF>();
            List<PointF> currentPointsLine = new List<PointF>();
            List<PointF> referencePointsLine = new List<PointF>();
            List<PointF> normalLineBoundPointsLine = new List<PointF>();
            List<PointF> normalLowerLineBoundPointsLine = new List<PointF>();

            double x, y, z;

            //Settings for Reference
            if (referenceValueColor_ != Color.Empty && referenceLineType_ == SparkColumnsRenderer.ReferenceLineTypeValues.Average)
            {

                x = Stat.Average(Common.NullableDoubleArrayToDouble(this.nullableValues_));
                referenceValue_ = new double[] { x };

            }

            //Settings for the standard deviation normal band
            if (normalBandColor != Color.Empty && normalBandTye_ == SparkLineRenderer.NormalBandTypeValues.StandardDeviation)
            {
                y = Stat.Average(Common.NullableDoubleArrayToDouble(this.nullableValues_));
                z = Stat.StandardDeviation(Common.NullableDoubleArrayToDouble(this.nullableValues_));

                upperBoundNormalBandRange_ = new double[] { y + z };
                lowerBoundNormalBandRange_ = new double[] { y - z };

            }
            /********************Preparing Plot Area********************/
            Nullable<double>[] currentNullableValues = (Nullable<double>[])nullableValues_.Clone();
            // Metrics come before width. The Y range must be final before any YToDevice call, and
            // CalculateWidth sets the padding that the fallback below subtracts.
            CalculateMetrics();

            CalculateWidth();
            // Without a font size, the fixed area is the current plot area minus the horizontal
            // padding.
            if (this.referenceFontSize_ == 0)
            {
                this.FixedPlotAreaWidth = this.PlotAreaWidth - this.PlotAreaPadding.Left - this.PlotAreaPadding.Right;
                this.FixedPlotAreaHeight = this.PlotAreaHeight;
            }
            base.Draw(g);

            // When ImageSettings reports an expired license, only the base chart is drawn.
            if (ImageSettings.GetInstance().LicenseExpired())
            {
                return;
            }

            // Check values
            for (int i = 0; i < nullableValues_.Length; i++)
            {

                // Each present value becomes a point at x = i × unitWidth. A null closes the
                // current segment, and a segment with only one point is dropped and never drawn as
                // a line.
                if (nullableValues_[i].HasValue)
                {

                    endPoint = new System.Drawing.PointF(i * unitWidth, YToDevice((float)nullableValues_[i].Value));
                    currentPolyLine.Add(endPoint);

                    // Markers are kept for values that were present originally or for zero-filled
                    // gaps; interpolated points get none.
                    if (extremMinMaxValues[i].HasValue || missingValueHandling_ == SparkLineRenderer.MissingValueHandlingType.Zero) //Do not draw markers for Interpolate
                    {
                        markers.Add(endPoint);
                    }
                    if (startLine == null)
                    {
                        startLine = i;
                    }
                    lastLine = i;

                }
                else
                {
                    // The markers list is cleared only when a segment is kept, so a lone point's
                    // marker joins the next kept segment. For 1, null, 2, 3, null, the markers of
                    // 1, 2 and 3 are stored together.
                    if (currentPolyLine.Count > 1) //Add the current polyline to master and create a new one
                    {
                        pointsList.Add(currentPolyLine);
                        if (markers.Count >= 1) //Add markers if existing to the master list of extreme markers
                        {
                            currentMasterLine.AddRange(markers);
                        }
                        currentPolyLine = new List<PointF>();
                        markers = new List<PointF>();
                    }
                    else
                    {
                        currentPolyLine = new List<PointF>();
                    }
                }
                // Per-index reference and band points are collected only for arrays longer than
                // one element, and only up to each array's own length.
                if (referenceValueColor_ != Color.Empty && referenceValue_.Length > 1 && referenceValue_.Length - 1 >= i)
                {
                    referencePointsLine.Add(new PointF(i * unitWidth, YToDevice((float)referenceValue_[i])));
                }

                if (normalBandColor != Color.Empty && upperBoundNormalBandRange_.Length > 1 && upperBoundNormalBandRange_.Length - 1 >= i)
                {
                    normalLineBoundPointsLine.Add(new PointF(i * unitWidth, YToDevice((float)upperBoundNormalBandRange_[i])));
                }
                if (normalBandColor != Color.Empty && lowerBoundNormalBandRange_.Length > 1 && lowerBoundNormalBandRange_.Length - 1 >= i)
                {
                    normalLowerLineBoundPointsLine.Add(new PointF(i * unitWidth, YToDevice((float)lowerBoundNormalBandRange_[i])));
                }
            }
            //final Polyline
            if (currentPolyLine.Count > 1)
            {
                pointsList.Add(currentPolyLine);
                if (markers.Count >= 1) //Add markers if existing to the master list of extreme markers
                {
                    currentMasterLine.AddRange(markers);
                }
            }

            // Ghost Lines
            if (axisColor_ != Color.Empty && axisPeriod_ > 0)
            {
                for (int i = 0; i < nullableValues_.Length + 1; i++)
                {
                    if (i % (axisPeriod_ * 2) == 0)
                    {
                        float xPosition = i * unitWidth;
                        g.FillRectangle(new SolidBrush(axisColor_), xPosition - (unitWidth / 2), 0, (axisPeriod_ * unitWidth), PlotAreaHeight);
                    }
                }
            }

            // Areacolor


            if (areaColor_ != Color.Empty)
            {

                float YLocation = YToDevice(YMin);

                Brush br = new SolidBrush(areaColor_);
                foreach (List<System.Drawing.PointF> temp in pointsList)
                {
                    startPoint = temp[0];
                    leftMarker = new System.Drawing.PointF(startPoint.X, YLocation);
                    rightMarker = new System.Drawing.PointF(temp[temp.Count - 1].X, YLocation);

                    System.Drawing.PointF[] polyline = new System.Drawing.PointF[temp.Count + 2];
                    polyline[0] = leftMarker;
                    for (int i = 0; i < temp.Count; i++)
                    {
                        polyline[i + 1] = (System.Drawing.PointF)temp[0 + i];
                    }
                    polyline[polyline.Length - 1] = rightMarker;
                    g.FillPolygon(br, polyline);

                }
                br.Dispose();

            }

            // Lines
            PointF[] normalBandBounds;
            //Normalband
            if (normalBandColor != Color.Empty && upperBoundNormalBandRange_.Length > 1 && lowerBoundNormalBandRange_.Length == upperBoundNormalBandRange_.Length)
            {

                int i = 0;
                normalBandBounds = new PointF[lowerBoundNormalBandRange_.Length * 2];
                for (int j = 0; j < normalLowerLineBoundPointsLine.Count; j++)
                {
                    normalBandBounds[i++] = (System.Drawing.PointF)normalLowerLineBoundPointsLine[j];
                }
                for (int j = normalLineBoundPointsLine.Count - 1; j >= 0; j--)
                {
                    normalBandBounds[i++] = (System.Drawing.PointF)normalLineBoundPointsLine[j];
                }
                g.FillPolygon(new SolidBrush(normalBandColor), normalBandBounds);
            }


            //Draw Line
            if (extendedProperties_.CompatibleSizeMode)
            {
                g.SmoothingMode = extendedProperties_.BaseSmoothing;
            }
            else
            {
                if (areaColor_ != Color.Empty)
                {
                    g.SmoothingMode = SmoothingMode.HighQuality;
                }
                else
                {
                    g.SmoothingMode = SmoothingMode.HighSpeed;
                }
            }

            //Normalband
            if (normalBandColor != Color.Empty && upperBoundNormalBandRange_.Length == 1 && lowerBoundNormalBandRange_.Length == 1)
            {

                float YUpper = YToDevice((float)upperBoundNormalBandRange_[0]);
                float YLower = YToDevice((float)lowerBoundNormalBandRange_[0]);
                float FindingLargeLowerRound;
                if (YUpper > YLower)
                {
                    FindingLargeLowerRound = YUpper;
                    YUpper = YLower;
                    YLower = FindingLargeLowerRound;
                }
                g.FillRectangle(new SolidBrush(normalBandColor), 0, YUpper, PlotAreaWidth, YLower - YUpper);
            }
            //Reference line
            if (referenceValueColor_ != Color.Empty && referenceValue_.Length > 1)
            {
                g.DrawLines(new Pen(referenceValueColor_), referencePointsLine.ToArray());
            }

            // Lines are drawn for every type except Point, after the bands and the per-index
            // reference so they stay on top.
            if (lineType_ != SparkLineRenderer.LineTypeValues.Point)
            {
                foreach (List<System.Drawing.PointF> temp in pointsList)
                {
                    g.DrawLines(pointPen, temp.ToArray());
                }
            }


            //Reference line
            if (referenceValueColor_ != Color.Empty && referenceValue_.Length == 1)
            {
                float avg = YToDevice((float)referenceValue_[0]);
                g.DrawLine(new Pen(referenceValueColor_), new PointF(0, avg), new PointF(PlotAreaWidth, avg));
            }


            g.SmoothingMode = SmoothingMode.HighQuality;




            // prevPoint is the first point of the first kept segment and is where the open color
            // is drawn.
            if (pointsList.Count > 0)
            {
                prevPoint = (pointsList[0])[0]; //First point
                endPoint = (pointsList[pointsList.Count - 1])[((pointsList[pointsList.Count - 1])).Count - 1];
            }


            g.ResetClip();

            g.SmoothingMode = SmoothingMode.HighQuality; //For Drawing Points


            PointF[] extremPointPointsPassArray;
            // Low and high points are searched among the stored markers. startPoint ends at the
            // largest device Y and endPoint at the smallest; both are seeded with float extremes
            // so any marker replaces them. When the line type is not Line, every stored marker is
            // also drawn as a dot in pointColor_, or in lineColor_ if that is empty.
            if (lowColor_ != Color.Empty || highColor_ != Color.Empty || lineType_ != SparkLineRenderer.LineTypeValues.Line)
            {

                startPoint.Y = Single.MinValue;
                endPoint.Y = Single.MaxValue;



                Color myColorDefault = pointColor_;
                if (pointColor_ == Color.Empty)
                {
                    myColorDefault = lineColor_;
                }
                pointBrush = new SolidBrush(myColorDefault);
                extremPointPointsPassArray = currentMasterLine.ToArray();

                for (int i = 0; i < extremPointPointsPassArray.Length; i++)
                {
                    if (startPoint.Y < extremPointPointsPassArray[i].Y)
                        startPoint = extremPointPointsPassArray[i];
                    if (endPoint.Y > extremPointPointsPassArray[i].Y)
                        endPoint = extremPointPointsPassArray[i];
                    if (lineType_ != SparkLineRenderer.LineTypeValues.Line)
                    {
                        g.FillEllipse(pointBrush, extremPointPointsPassArray[i].X - offsetUnderlay / 2, extremPointPointsPassArray[i].Y - offsetUnderlay / 2, offsetUnderlay, offsetUnderlay);
                    }
                }

                pointBrush.Dispose();

            }

            PointF localValues;
            // The open, close, low and high dots are skipped when every value was null.
            if (IsAllValuesNull == false)
            {
                if (openColor_ != Color.Empty)
                {
                    try
                    {
                        localValues = prevPoint;
                        g.FillEllipse(new SolidBrush(openColor_), localValues.X - offsetUnderlay / 2, localValues.Y - offsetUnderlay / 2, offsetUnderlay, offsetUnderlay);
                    }
                    catch { }
                }
                if (closeColor_ != Color.Empty)
                {
                    try
                    {
                        localValues = endPoint;
                        g.FillEllipse(new SolidBrush(closeColor_), localValues.X - offsetUnderlay / 2, localValues.Y - offsetUnderlay / 2, offsetUnderlay, offsetUnderlay);
                    }
                    catch { }
                }
                // The sentinel check skips the low dot when no marker was found.
                if (lowColor_ != Color.Empty && startPoint.Y != Single.MinValue)
                {
                    try
                    {
                        localValues = startPoint;
                        g.FillEllipse(new SolidBrush(lowColor_), localValues.X - offsetUnderlay / 2, localValues.Y - offsetUnderlay / 2, offsetUnderlay, offsetUnderlay);
                    }
                    catch { }
                }

                if (highColor_ != Color.Empty && endPoint.Y != Single.MaxValue)
                {
                    localValues = endPoint;
                    try
                    {
                        g.FillEllipse(new SolidBrush(highColor_), localValues.X - offsetUnderlay / 2, localValues.Y - offsetUnderlay / 2, offsetUnderlay, offsetUnderlay);
                    }
                    catch { }
                }

            }


            // Draw disposes the Graphics it was given, so the caller must not use it afterwards.
            g.Dispose();

        }



    }
}
