using System;
using System.Text;

namespace BraneTia
{
    public class SparkBoxPlotRenderer : SparkFormattedRenderer
    {
        #region Renderer keys
        private BoxPlotType _boxPlotType;
        private CenterMarkType _centerMarkType;
        private double _topOfLine;
        private double _bottomOfLine;
        private double _topOfBox;
        private double _bottomOfBox;
        private double _centerMark;
        private double? _minimum = null;
        private double? _maximum = null;
        private int _width;
        private int _boxColor = -1;
        private int _boxColorInverted = -1;
        private int _whiskerColor = -1;
        private int _whiskerColorInverted = -1;
        private int _centerMarkColor = -1;
        private int _maxSegmentWidth = 50;

        /// <summary>
        /// the visualization chart type
        /// </summary>
        public BoxPlotType BoxPlotType
        {
            get { return _boxPlotType; }
            set { _boxPlotType = value; }
        }

        /// <summary>
        /// the center mark type
        /// </summary>
        public CenterMarkType CenterMarkType
        {
            get { return _centerMarkType; }
            set { _centerMarkType = value; }
        }

        /// <summary>
        /// the top of the whisker line
        /// </summary>
        public double TopOfLine
        {
            get { return _topOfLine; }
            set { _topOfLine = value; }
        }

        /// <summary>
        /// the bottom of the whisker line
        /// </summary>
        public double BottomOfLine
        {
            get { return _bottomOfLine; }
            set { _bottomOfLine = value; }
        }

        /// <summary>
        /// the top of the box
        /// </summary>
        public double TopOfBox
        {
            get { return _topOfBox; }
            set { _topOfBox = value; }
        }

        /// <summary>
        /// the bottom of the box
        /// </summary>
        public double BottomOfBox
        {
            get { return _bottomOfBox; }
            set { _bottomOfBox = value; }
        }

        /// <summary>
        /// the center mark value
        /// </summary>
        public double CenterMark
        {
            get { return _centerMark; }
            set { _centerMark = value; }
        }

        /// <summary>
        /// the minimum value for the chart
        /// </summary>
        public double? Minimum
        {
            get { return _minimum; }
            set { _minimum = value; }
        }

        /// <summary>
        /// the maximum value for the chart
        /// </summary>
        public double? Maximum
        {
            get { return _maximum; }
            set { _maximum = value; }
        }

        /// <summary>
        /// the chart width
        /// </summary>
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// the box color
        /// </summary>
        public int BoxColor
        {
            get { return _boxColor; }
            set { _boxColor = value; }
        }

        /// <summary>
        /// the box color when inverted
        /// </summary>
        public int BoxColorInverted
        {
            get { return _boxColorInverted; }
            set { _boxColorInverted = value; }
        }

        /// <summary>
        /// the whisker color
        /// </summary>
        public int WhiskerColor
        {
            get { return _whiskerColor; }
            set { _whiskerColor = value; }
        }

        /// <summary>
        /// the whisker color when inverted
        /// </summary>
        public int WhiskerColorInverted
        {
            get { return _whiskerColorInverted; }
            set { _whiskerColorInverted = value; }
        }

        /// <summary>
        /// the center mark color
        /// </summary>
        public int CenterMarkColor
        {
            get { return _centerMarkColor; }
            set { _centerMarkColor = value; }
        }

        /// <summary>
        /// the maximum segmnet length
        /// </summary>
        public int MaxSegmentWidth
        {
            get { return _maxSegmentWidth; }
            set { _maxSegmentWidth = value; }
        }
        #endregion

        #region Renderer code pages
        /// <summary>
        /// the code page for the qualitative range part
        /// </summary>
        private const int Code_Qualitativerange = 0xe000;

        /// <summary>
        /// the code page for the performance bar
        /// </summary>
        private const int Code_Performancebar = 0xe9f7;

        /// <summary>
        /// the code page for the step (blank part)
        /// </summary>
        private const int Code_Step = 0xf3ef;

        /// <summary>
        /// the code page for the marker, cross
        /// </summary>
        private const int Code_MarkerCross = 0xf42c;

        /// <summary>
        /// the code page for the marker, up arrow
        /// </summary>
        private const int Code_MarkerUp = 0xf468;

        /// <summary>
        /// the code page for the marker, down arrow
        /// </summary>
        private const int Code_MarkerDown = 0xf4a4;

        /// <summary>
        /// the code page for the marker, point
        /// </summary>
        private const int Code_MarkerPoint = 0xf42c;
        #endregion

        /// <summary>
        /// default constructor
        /// </summary>
        public SparkBoxPlotRenderer()
        {
            // box plot charts uses the large font
            ChartFontName = "Micro BoxPlot Charts 3.0";
        }

        public void CalculateMetrics(out double min, out double max, ref double bottomLine, ref double topLine, out bool lineInveted, ref double bottomBox, ref double topBox, out bool boxInverted, ref double centerMark)
        {
            // check existing order for lines
            min = 0;
            max = 1;

            // store existing order
            lineInveted = bottomLine > topLine;
            boxInverted = bottomBox > topBox;

            // switch to order lowest to highest
            if (lineInveted)
            {
                var t = bottomLine;
                bottomLine = topLine;
                topLine = t;
            }

            // switch to order lowest to highest
            if (boxInverted)
            {
                var t = bottomBox;
                bottomBox = topBox;
                topBox = t;
            }

            // calculate the metrics by the chart type
            switch (_boxPlotType)
            {
                case BoxPlotType.Value3Line:
                    min = bottomLine;
                    max = topLine;
                    bottomBox = topBox = min;
                    break;
                case BoxPlotType.Value3Box:
                    min = bottomBox;
                    max = topBox;
                    bottomLine = topLine = bottomBox;
                    break;
                case BoxPlotType.Value4Box:
                case BoxPlotType.Value5Box:
                    if (bottomLine > bottomBox)
                    {
                        bottomLine = bottomBox;
                    }
                    if (topLine < topBox)
                    {
                        topLine = topBox;
                    }
                    min = bottomLine;
                    max = topLine;
                    break;
            }

            // include the center mark unless the chart type has none
            if (_boxPlotType != BoxPlotType.Value4Box)
            {
                min = Math.Min(min, centerMark);
                max = Math.Max(max, centerMark);
            }

            // if values are equal 
            if (min == max)
            {
                min = min - 1;
                max = max + 1;
            }

            // apply the minimum
            if (_minimum.HasValue)
            {
                min = _minimum.Value;
            }

            // apply the maximum
            if (_maximum.HasValue)
            {
                max = _maximum.Value;
            }

            // clamp the bottom line top min and max
            bottomLine = bottomLine < min ? min : bottomLine;
            topLine = topLine < min ? min : topLine;
            bottomLine = bottomLine > max ? max : bottomLine;
            topLine = topLine > max ? max : topLine;

            // clamp the bottom box top min and max
            bottomBox = bottomBox < min ? min : bottomBox;
            topBox = topBox < min ? min : topBox;
            bottomBox = bottomBox > max ? max : bottomBox;
            topBox = topBox > max ? max : topBox;
        }

        /// <summary>
        /// generate the Spark chart
        /// </summary>
        public void Calculate()
        {
            // temp variables
            var sb = new StringBuilder();

            var maxSegmentWidth = _maxSegmentWidth;
            var code = 0;
            var barCount = 0;
            double min;
            double max;
            var barWidth = (int)(_width * 0.825 * 14);
            var bottomLine = _bottomOfLine;
            var topLine = _topOfLine;
            bool lineInveted;
            var bottomBox = _bottomOfBox;
            var topBox = _topOfBox;
            bool boxInverted;
            var centerMark = _centerMark;
            CalculateMetrics(out min, out max, ref bottomLine, ref topLine, out lineInveted, ref bottomBox, ref topBox, out boxInverted, ref centerMark);

            // calculate locations
            var lowerLineBarTo = (int)Math.Floor((bottomLine - min) * barWidth / (max - min));
            var upperLineBarTo = (int)Math.Floor((topLine - min) * barWidth / (max - min));
            var lowerBarTo = (int)Math.Floor((bottomBox - min) * barWidth / (max - min));
            var upperBarTo = (int)Math.Floor((topBox - min) * barWidth / (max - min));
            var centerMarkPosition = (int)Math.Floor((centerMark - min) * barWidth / (max - min));
            var centerMarkCode = _centerMarkType == CenterMarkType.High ? Code_MarkerUp : _centerMarkType == CenterMarkType.Low ? Code_MarkerDown : _centerMarkType == CenterMarkType.Dot ? Code_MarkerPoint : Code_MarkerCross;

            // get the colors for the plot style
            var boxColor = boxInverted ? _boxColorInverted : _boxColor;
            var whiskerColor = lineInveted ? _whiskerColorInverted : _whiskerColor;

            // loop each character segment
            while (barCount < barWidth)
            {
                // get the adjusted change and max change
                var segmentWidth = barWidth - barCount;
                if (segmentWidth > maxSegmentWidth)
                {
                    segmentWidth = maxSegmentWidth;
                }

                // whisker line, drawn unless only the box is shown
                if (this.BoxPlotType != BoxPlotType.Value3Box)
                {
                    // check if there is a whisker in this segment
                    if (lowerLineBarTo <= barCount + segmentWidth &&
                        upperLineBarTo >= barCount)
                    {
                        // check for clamping left of this segment
                        var leftPosition = lowerLineBarTo - barCount;
                        if (leftPosition < 0)
                        {
                            leftPosition = 0;
                        }

                        // adjust the top to not go over the segment width
                        var upperWidth = upperLineBarTo - barCount - leftPosition;
                        if (leftPosition + upperWidth > segmentWidth)
                        {
                            upperWidth = segmentWidth - leftPosition;
                        }

                        // write the bar
                        code = GetCode(Code_Performancebar, leftPosition, upperWidth);
                        sb.Append(((char)code).ToString());
                        formatterList.Add(new StringFormatter(sb.Length, 1, whiskerColor, ChartFontName));
                    }
                }

                // box, drawn unless only the line is shown
                if (this.BoxPlotType != BoxPlotType.Value3Line)
                {
                    // check if there is a box in this segment
                    if (lowerBarTo <= barCount + segmentWidth &&
                        upperBarTo >= barCount)
                    {
                        // check for clamping left of this segment
                        var leftPosition = lowerBarTo - barCount;
                        if (leftPosition < 0)
                        {
                            leftPosition = 0;
                        }

                        // adjust the top to not go over the segment width
                        var upperWidth = upperBarTo - barCount - leftPosition;
                        if (leftPosition + upperWidth > segmentWidth)
                        {
                            upperWidth = segmentWidth - leftPosition;
                        }

                        // write the bar
                        code = GetCode(Code_Qualitativerange, leftPosition, upperWidth);
                        sb.Append(((char)code).ToString());
                        formatterList.Add(new StringFormatter(sb.Length, 1, boxColor, ChartFontName));
                    }
                }

                // center the mark in the segment
                if (this.BoxPlotType != BoxPlotType.Value4Box)
                {
                    if (centerMarkPosition >= barCount &&
                        centerMarkPosition <= barCount + segmentWidth)
                    {
                        sb.Append(((char)(centerMarkCode + centerMarkPosition - barCount)).ToString());
                        formatterList.Add(new StringFormatter(sb.Length, 1, _centerMarkColor, ChartFontName));
                    }
                }

                // append a text step char, 1 is enough because we allways draw at least 1 bar
                sb.Append(((char)(Code_Step + segmentWidth - 1)).ToString());

                // loop for the next segment
                barCount += segmentWidth;
            }

            // set the final string
            chartString_ = sb.ToString();
        }

        private int GetCode(int Code, int position, int width)
        {
            // in a code space
            var code = Code + (width * 51) + position;
            System.Diagnostics.Debug.Assert(code >= Code && code <= (Code + 3600));
            return code;
        }

        private string GetCodeStep(int count)
        {
            // in a code space
            var code = Code_Step + count;
            System.Diagnostics.Debug.Assert(count >= 1 &&
                code >= Code_Step && code <= (Code_Step + 51));
            return ((char)(Code_Step + count)).ToString();
        }
    }
}
