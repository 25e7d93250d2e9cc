using System;
using System.Drawing;
using BraneTia.Drawing;

namespace BraneTia.Functions
{
    /// <summary>
    /// Spark Image functions.
    /// </summary>
    public static class Image
    {
        /// <summary>
        /// Represents SparkLine Renderer's CMicroColumns.
        /// 
        /// This function creates auto sized bitmap.
        /// </summary>
        /// <param name="values">The numeric values to be plotted.</param>
        /// <param name="fontSize">The size of the font.</param>
        /// <param name="colorBars">The Excel color code of the bars.</param>
        /// <param name="colorNegativeBars">The Excel color code of bottom bars.</param>
        /// <param name="colorPeriod">The Excel color code of the axis line if periodLength is not zero. Use -1 to make no axis line.</param>
        /// <param name="colorPeriodNegativeValues">The Excel color code of the axis line if periodLength is not zero. Use -1 to make no axis line.</param>
        /// <param name="periodLength">The period length.</param>
        /// <param name="colorOpen">The Excel color code of the first bar.</param>
        /// <param name="colorClose">The Excel color code of the last bar.</param>
        /// <param name="colorLow">The Excel color code of the minimum bar.</param>
        /// <param name="colorHigh">The Excel color code of the maximum bar.</param>
        /// <param name="colorReferenceValue">The Excel color code of the reference line. Use -1 to make no reference line.</param>
        /// <param name="referenceLineType">The type of reference line.</param>
        /// <param name="referenceValues">The reference values. Use null if none.</param>
        /// <param name="hasMin">Boolean value indicating that min has value.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="hasMax">Booleen value showing if chart has max value.</param>
        /// <param name="max">The maximum value.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroColumns.</returns>
        public static Bitmap CMicroColumns(double[] values, float fontSize, int colorBars, int colorNegativeBars, int colorPeriod,
                                           int colorPeriodNegativeValues, int periodLength, int colorOpen, int colorClose, int colorLow, int colorHigh, int colorReferenceValue,
                                           SparkLineRenderer.ReferenceLineTypeValues referenceLineType, double[] referenceValues,
                                           bool hasMin, double min, bool hasMax, double max, int[] customColorPalette, int colorBackground)
        {
            try
            {
                var chart = new ColumnsChart
                               {
                                   Values = values,
                                   referenceValueColor_ = ApiColorTranslator.ApiColorIndexToColor(colorReferenceValue, customColorPalette),
                                   axisColor_ = ApiColorTranslator.ApiColorIndexToColor(colorPeriod, customColorPalette),
                                   axisColorNegativeValue_ = ApiColorTranslator.ApiColorIndexToColor(colorPeriodNegativeValues, customColorPalette),
                                   axisPeriod_ = periodLength,
                                   barColor_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorBars, customColorPalette)),
                                   barColorNegativeValues_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorNegativeBars, customColorPalette)),
                                   closeColor_ = ApiColorTranslator.ApiColorIndexToColor(colorClose, customColorPalette),
                                   highColor_ = ApiColorTranslator.ApiColorIndexToColor(colorHigh, customColorPalette),
                                   lowColor_ = ApiColorTranslator.ApiColorIndexToColor(colorLow, customColorPalette),
                                   openColor_ = ApiColorTranslator.ApiColorIndexToColor(colorOpen, customColorPalette),
                                   PlotAreaPadding = new Padding(1)
                               };

                chart.PlotAreaPadding = new Padding(1);

                if (colorBackground <= 0)
                    chart.PlotAreaBackGroundColor = System.Drawing.Color.White;
                else
                    chart.PlotAreaBackGroundColor = ApiColorTranslator.ApiColorIndexToColor(colorBackground, customColorPalette);

                if (hasMin)
                    chart.Min = min;

                if (hasMax)
                    chart.Max = max;

                if (colorReferenceValue != -1)
                {
                    chart.referenceValueColor_ = ApiColorTranslator.ApiColorIndexToColor(colorReferenceValue, customColorPalette);
                    if (referenceValues != null && referenceValues.Length > 0)
                    {
                        chart.referenceValue_ = referenceValues;
                    }
                    if (referenceLineType == SparkLineRenderer.ReferenceLineTypeValues.Average)
                    {
                        chart.referenceValue_[0] = Stat.Average(values);
                    }
                }

                var bmp = Imager.CreateAutoSizeBitmap(chart, fontSize);
               return bmp;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Represents SparkLine Renderer's CMicroColumns.
        /// 
        /// This function needs the specified size.
        /// </summary>
        /// <param name="values">The numeric values to be plotted.</param>
        /// <param name="size">The size.</param>
        /// <param name="colorBars">The Excel color code of the bars.</param>
        /// <param name="colorNegativeBars">The Excel color code of bottom bars.</param>
        /// <param name="colorPeriod">The Excel color code of the axis line if periodLength is not zero. Use -1 to make no axis line.</param>
        /// <param name="colorPeriodNegativeValues">The Excel color code of the axis line if periodLength is not zero. Use -1 to make no axis line.</param>
        /// <param name="periodLength">The period length.</param>
        /// <param name="colorOpen">The Excel color code of the first bar.</param>
        /// <param name="colorClose">The Excel color code of the last bar.</param>
        /// <param name="colorLow">The Excel color code of the minimum bar.</param>
        /// <param name="colorHigh">The Excel color code of the maximum bar.</param>
        /// <param name="colorReferenceValue">The Excel color code of the reference line. Use -1 to make no reference line.</param>
        /// <param name="referenceLineType">The type of reference line.</param>
        /// <param name="referenceValues">The reference values. Use null if none.</param>
        /// <param name="hasMin">Boolean value indicating that min has value.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="hasMax">Booleen value showing if chart has max value.</param>
        /// <param name="max">The maximum value.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroColumns.</returns>
        public static Bitmap CMicroColumns(double[] values, Size size, int colorBars, int colorNegativeBars, int colorPeriod,
                                          int colorPeriodNegativeValues, int periodLength, int colorOpen, int colorClose, int colorLow, int colorHigh, int colorReferenceValue,
                                          SparkLineRenderer.ReferenceLineTypeValues referenceLineType, double[] referenceValues,
                                          bool hasMin, double min, bool hasMax, double max, int[] customColorPalette, int colorBackground)
        {
            try
            {
                var chart = new ColumnsChart
                {
                    Values = values,
                    referenceValueColor_ = ApiColorTranslator.ApiColorIndexToColor(colorReferenceValue, customColorPalette),
                    axisColor_ = ApiColorTranslator.ApiColorIndexToColor(colorPeriod, customColorPalette),
                    axisColorNegativeValue_ = ApiColorTranslator.ApiColorIndexToColor(colorPeriodNegativeValues, customColorPalette),
                    axisPeriod_ = periodLength,

                    barColor_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorBars, customColorPalette)),
                    barColorNegativeValues_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorNegativeBars, customColorPalette)),
                    closeColor_ = ApiColorTranslator.ApiColorIndexToColor(colorClose, customColorPalette),
                    highColor_ = ApiColorTranslator.ApiColorIndexToColor(colorHigh, customColorPalette),
                    lowColor_ = ApiColorTranslator.ApiColorIndexToColor(colorLow, customColorPalette),
                    openColor_ = ApiColorTranslator.ApiColorIndexToColor(colorOpen, customColorPalette),
                    PlotAreaPadding = new Padding(1)
                    
                };

                if (colorBackground <= 0)
                    chart.PlotAreaBackGroundColor = System.Drawing.Color.White;
                else
                    chart.PlotAreaBackGroundColor = ApiColorTranslator.ApiColorIndexToColor(colorBackground, customColorPalette);

                if (hasMin)
                    chart.Min = min;

                if (hasMax)
                    chart.Max = max;

                if (colorReferenceValue != -1)
                {
                    chart.referenceValueColor_ = ApiColorTranslator.ApiColorIndexToColor(colorReferenceValue, customColorPalette);
                    if (referenceValues != null && referenceValues.Length > 0)
                    {
                        chart.referenceValue_ = referenceValues;
                    }
                    if (referenceLineType == SparkLineRenderer.ReferenceLineTypeValues.Average)
                    {
                        chart.referenceValue_[0] = Stat.Average(values);
                    }
                }

                chart.Width = size.Width;
                chart.Height = size.Height;
                chart.FixedPlotAreaWidth = chart.Width;
                chart.FixedPlotAreaHeight = chart.Height;

                var bmp = Imager.CreateAutoSizeBitmap(chart, 0);
                return bmp;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Represents SparkLine Renderer's CMicroColumns.
        /// 
        /// This function creates auto sized bitmap.
        /// </summary>
        /// <param name="values">The numeric values to be plotted.</param>
        /// <param name="fontSize">The size of the font.</param>
        /// <param name="colorBars">The Excel color code of the bars.</param>
        /// <param name="colorNegativeBars">The Excel color code of bottom bars.</param>
        /// <param name="colorPeriod">The Excel color code of the axis line if periodLength is not zero. Use -1 to make no axis line.</param>
        /// <param name="colorPeriodNegativeValues">The Excel color code of the axis line if periodLength is not zero. Use -1 to make no axis line.</param>
        /// <param name="periodLength">The period length.</param>
        /// <param name="colorOpen">The Excel color code of the first bar.</param>
        /// <param name="colorClose">The Excel color code of the last bar.</param>
        /// <param name="colorLow">The Excel color code of the minimum bar.</param>
        /// <param name="colorHigh">The Excel color code of the maximum bar.</param>
        /// <param name="colorReferenceValue">The Excel color code of the reference line. Use -1 to make no reference line.</param>
        /// <param name="referenceLineType">The type of reference line.</param>
        /// <param name="referenceValues">The reference values. Use null if none.</param>
        /// <param name="hasMin">Boolean value indicating that min has value.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="hasMax">Booleen value showing if chart has max value.</param>
        /// <param name="max">The maximum value.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <param name="gapWidth">The width of the gap in relative terms from 0 to 1.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroColumns.</returns>
        public static Bitmap CMicroColumns(double[] values, float fontSize, int colorBars, int colorNegativeBars, int colorPeriod,
                                           int colorPeriodNegativeValues, int periodLength, int colorOpen, int colorClose, int colorLow, int colorHigh, int colorReferenceValue,
                                           SparkLineRenderer.ReferenceLineTypeValues referenceLineType, double[] referenceValues,
                                           bool hasMin, double min, bool hasMax, double max, int[] customColorPalette, int colorBackground, float gapWidth)
        {
            try
            {
                var chart = new ColumnsChart
                {
                    Values = values,
                    referenceValueColor_ = ApiColorTranslator.ApiColorIndexToColor(colorReferenceValue, customColorPalette),
                    axisColor_ = ApiColorTranslator.ApiColorIndexToColor(colorPeriod, customColorPalette),
                    axisColorNegativeValue_ = ApiColorTranslator.ApiColorIndexToColor(colorPeriodNegativeValues, customColorPalette),
                    axisPeriod_ = periodLength,
                    barColor_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorBars, customColorPalette)),
                    barColorNegativeValues_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorNegativeBars, customColorPalette)),
                    closeColor_ = ApiColorTranslator.ApiColorIndexToColor(colorClose, customColorPalette),
                    highColor_ = ApiColorTranslator.ApiColorIndexToColor(colorHigh, customColorPalette),
                    lowColor_ = ApiColorTranslator.ApiColorIndexToColor(colorLow, customColorPalette),
                    openColor_ = ApiColorTranslator.ApiColorIndexToColor(colorOpen, customColorPalette),
                    PlotAreaPadding = new Padding(1)
                };

                chart.PlotAreaPadding = new Padding(1);

                if (colorBackground <= 0)
                    chart.PlotAreaBackGroundColor = System.Drawing.Color.White;
                else
                    chart.PlotAreaBackGroundColor = ApiColorTranslator.ApiColorIndexToColor(colorBackground, customColorPalette);

                if (hasMin)
                    chart.Min = min;

                if (hasMax)
                    chart.Max = max;

                if (colorReferenceValue != -1)
                {
                    chart.referenceValueColor_ = ApiColorTranslator.ApiColorIndexToColor(colorReferenceValue, customColorPalette);
                    if (referenceValues != null && referenceValues.Length > 0)
                    {
                        chart.referenceValue_ = referenceValues;
                    }
                    if (referenceLineType == SparkLineRenderer.ReferenceLineTypeValues.Average)
                    {
                        chart.referenceValue_[0] = Stat.Average(values);
                    }
                }

                chart.gapWidth_ = gapWidth > 0 && gapWidth <= 1 ? gapWidth : 0.5f;

                var bmp = Imager.CreateAutoSizeBitmap(chart, fontSize);
                return bmp;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Represents SparkLine Renderer's CMicroColumns.
        /// 
        /// This function needs the specified size.
        /// </summary>
        /// <param name="values">The numeric values to be plotted.</param>
        /// <param name="size">The size.</param>
        /// <param name="colorBars">The Excel color code of the bars.</param>
        /// <param name="colorNegativeBars">The Excel color code of bottom bars.</param>
        /// <param name="colorPeriod">The Excel color code of the axis line if periodLength is not zero. Use -1 to make no axis line.</param>
        /// <param name="colorPeriodNegativeValues">The Excel color code of the axis line if periodLength is not zero. Use -1 to make no axis line.</param>
        /// <param name="periodLength">The period length.</param>
        /// <param name="colorOpen">The Excel color code of the first bar.</param>
        /// <param name="colorClose">The Excel color code of the last bar.</param>
        /// <param name="colorLow">The Excel color code of the minimum bar.</param>
        /// <param name="colorHigh">The Excel color code of the maximum bar.</param>
        /// <param name="colorReferenceValue">The Excel color code of the reference line. Use -1 to make no reference line.</param>
        /// <param name="referenceLineType">The type of reference line.</param>
        /// <param name="referenceValues">The reference values. Use null if none.</param>
        /// <param name="hasMin">Boolean value indicating that min has value.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="hasMax">Booleen value showing if chart has max value.</param>
        /// <param name="max">The maximum value.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <param name="gapWidth">The width of the gap in relative terms from 0 to 1.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroColumns.</returns>
        public static Bitmap CMicroColumns(double[] values, Size size, int colorBars, int colorNegativeBars, int colorPeriod,
                                          int colorPeriodNegativeValues, int periodLength, int colorOpen, int colorClose, int colorLow, int colorHigh, int colorReferenceValue,
                                          SparkLineRenderer.ReferenceLineTypeValues referenceLineType, double[] referenceValues,
                                          bool hasMin, double min, bool hasMax, double max, int[] customColorPalette, int colorBackground, float gapWidth)
        {
            try
            {
                var chart = new ColumnsChart
                {
                    Values = values,
                    referenceValueColor_ = ApiColorTranslator.ApiColorIndexToColor(colorReferenceValue, customColorPalette),
                    axisColor_ = ApiColorTranslator.ApiColorIndexToColor(colorPeriod, customColorPalette),
                    axisColorNegativeValue_ = ApiColorTranslator.ApiColorIndexToColor(colorPeriodNegativeValues, customColorPalette),
                    axisPeriod_ = periodLength,
                    barColor_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorBars, customColorPalette)),
                    barColorNegativeValues_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorNegativeBars, customColorPalette)),
                    closeColor_ = ApiColorTranslator.ApiColorIndexToColor(colorClose, customColorPalette),
                    highColor_ = ApiColorTranslator.ApiColorIndexToColor(colorHigh, customColorPalette),
                    lowColor_ = ApiColorTranslator.ApiColorIndexToColor(colorLow, customColorPalette),
                    openColor_ = ApiColorTranslator.ApiColorIndexToColor(colorOpen, customColorPalette),
                    PlotAreaPadding = new Padding(1)
                };

                if (colorBackground <= 0)
                    chart.PlotAreaBackGroundColor = System.Drawing.Color.White;
                else
                    chart.PlotAreaBackGroundColor = ApiColorTranslator.ApiColorIndexToColor(colorBackground, customColorPalette);

                if (hasMin)
                    chart.Min = min;

                if (hasMax)
                    chart.Max = max;

                if (colorReferenceValue != -1)
                {
                    chart.referenceValueColor_ = ApiColorTranslator.ApiColorIndexToColor(colorReferenceValue, customColorPalette);
                    if (referenceValues != null && referenceValues.Length > 0)
                    {
                        chart.referenceValue_ = referenceValues;
                    }
                    if (referenceLineType == SparkLineRenderer.ReferenceLineTypeValues.Average)
                    {
                        chart.referenceValue_[0] = Stat.Average(values);
                    }
                }

                chart.gapWidth_ = gapWidth > 0 && gapWidth <= 1 ? gapWidth : 0.5f;

                chart.Width = size.Width;
                chart.Height = size.Height;
                chart.FixedPlotAreaWidth = chart.Width;
                chart.FixedPlotAreaHeight = chart.Height;

                var bmp = Imager.CreateAutoSizeBitmap(chart, 0);
                return bmp;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Represents SparkLine Renderer's MicroColumns.
        /// 
        /// This function creates auto sized bitmap. This is the minimum version of CMicroColumns.
        /// </summary>
        /// <param name="values">The value to be plotted.</param>
        /// <param name="fontSize">The size of the font.</param>
        /// <param name="color">The Excel color code of the bar.</param>
        /// <param name="hasMin">Boolean value indicating that min has value.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="hasMax">Booleen value showing if chart has max value.</param>
        /// <param name="max">The maximum value.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's MicroColumns.</returns>
        public static Bitmap MicroColumns(double[] values, float fontSize, int color,
                                          bool hasMin, double min, bool hasMax, double max, int[] customColorPalette, int colorBackground)
        {
            try
            {
                return CMicroColumns(values, fontSize, color, color, -1, -1,
                                               0, -1, -1, -1, -1, -1, SparkLineRenderer.ReferenceLineTypeValues.None, null,
                                               hasMin, min, hasMax, max, customColorPalette, colorBackground);
            }
            catch (Exception )
            {
                return null;
            }
        }

        /// <summary>
        /// Represents SparkLine Renderer's MicroColumns.
        /// 
        /// This function needs the specified size. This is the minimum version of CMicroColumns.
        /// </summary>
        /// <param name="values">The value to be plotted.</param>
        /// <param name="size">The size.</param>
        /// <param name="color">The Excel color code of the bar.</param>
        /// <param name="hasMin">Boolean value indicating that min has value.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="hasMax">Booleen value showing if chart has max value.</param>
        /// <param name="max">The maximum value.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's MicroColumns.</returns>
        public static Bitmap MicroColumns(double[] values, Size size, int color,
                                         bool hasMin, double min, bool hasMax, double max, int[] customColorPalette, int colorBackground)
        {
            try
            {
                return CMicroColumns(values, size, color, color, -1, -1,
                                               0, -1, -1, -1, -1, -1, SparkLineRenderer.ReferenceLineTypeValues.None, null,
                                               hasMin, min, hasMax, max, customColorPalette, colorBackground);
            }
            catch (Exception )
            {
                return null;
            }
        }


        /// <summary>
        /// Represents and changes SparkLine Renderer's CMicroBar.
        /// 
        /// This function creates auto sized bitmap.
        /// </summary>
        /// <param name="values">The values to be plotted.</param>
        /// <param name="fontSize">The size of the font.</param>
        /// <param name="stacked100Percent">Boolean value indicating that the bar is horizontal and stacked.</param>
        /// <param name="barWidth">The width of the bar.</param>
        /// <param name="color1">The Excel color code of the first bar.</param>
        /// <param name="color2">The Excel color code of the second bar.</param>
        /// <param name="color3">The Excel color code of the third bar.</param>
        /// <param name="color4">The Excel color code of the fourth bar.</param>
        /// <param name="color5">The Excel color code of the fifth bar.</param>
        /// <param name="color6">The Excel color code of the sixth bar.</param>
        /// <param name="color7">The Excel color code of the seventh bar.</param>
        /// <param name="color8">The Excel color code of the eighth bar.</param>
        /// <param name="dataLabelAlignment">The alignment type of the data label.</param>
        /// <param name="colorDataLabel">The Excel color code of the data label.</param>
        /// <param name="dataLabelFormatString">The data label format string.</param>
        /// <param name="dataLabelFontName">The data label font name.</param>
        /// <param name="dataLabelFontSize">The data label size.</param>
        /// <param name="showZeroBars">Boolean value indicating if zero bars are to be shown.</param>
        /// <param name="hasMin">Boolean value indicating that min has value.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="hasMax">Booleen value showing if chart has max value.</param>
        /// <param name="max">The maximum value.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroBar.</returns>
        public static Bitmap CMicroBar(double[] values, float fontSize, bool stacked100Percent,
                                       double barWidth, 
                                       int color1, int color2, int color3, int color4, int color5, int color6, int color7, int color8, 
                                       SparkFormattedRenderer.DataLabelAlignmentType dataLabelAlignment, int colorDataLabel, string dataLabelFormatString,
                                       string dataLabelFontName, double dataLabelFontSize, bool showZeroBars, bool hasMin, double min, bool hasMax, double max, int[] customColorPalette, int colorBackground)
        {
            var bar = new SparkBarRenderer();
            try
            {
                bar.Colors[0] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color1);
                bar.Colors[1] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color2);
                bar.Colors[2] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color3);
                bar.Colors[3] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color4);
                bar.Colors[4] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color5);
                bar.Colors[5] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color6);
                bar.Colors[6] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color7);
                bar.Colors[7] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color8);
                bar.Width = barWidth > 0 ? barWidth : 10;
                bar.DataLabelAlignment = dataLabelAlignment;
                bar.DataLabelColor = ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorDataLabel);
                bar.DataLabelFontName = dataLabelFontName;
                bar.DataLabelFontSize = dataLabelFontSize;
                bar.DataLabelFormatString = dataLabelFormatString;
                bar.ShowZeroBars = showZeroBars;
                bar.QualitativeRanges = values;
                bar.Stacked100Percent = stacked100Percent;

                if (hasMin)
                    bar.Min = min;

                if (hasMax)
                    bar.Max = max;

                bar.HasMax = hasMax;
                bar.HasMin = hasMin;

                bar.Calculate(-1);

                return ChartImager.GetBitmap(bar, fontSize, ApiColorTranslator.ColorPaletteToExcelPalette(customColorPalette),
                                             ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorBackground));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Represents and changes SparkLine Renderer's CMicroBar.
        /// 
        /// This function needs the specified size.
        /// </summary>
        /// <param name="values">The values to be plotted.</param>
        /// <param name="size">The size.</param>
        /// <param name="stacked100Percent">Boolean value indicating that the bar is horizontal and stacked.</param>
        /// <param name="barWidth">The width of the bar.</param>
        /// <param name="color1">The Excel color code of the first bar.</param>
        /// <param name="color2">The Excel color code of the second bar.</param>
        /// <param name="color3">The Excel color code of the third bar.</param>
        /// <param name="color4">The Excel color code of the fourth bar.</param>
        /// <param name="color5">The Excel color code of the fifth bar.</param>
        /// <param name="color6">The Excel color code of the sixth bar.</param>
        /// <param name="color7">The Excel color code of the seventh bar.</param>
        /// <param name="color8">The Excel color code of the eighth bar.</param>
        /// <param name="dataLabelAlignment">The alignment type of the data label.</param>
        /// <param name="colorDataLabel">The Excel color code of the data label.</param>
        /// <param name="dataLabelFormatString">The data label format string.</param>
        /// <param name="dataLabelFontName">The data label font name.</param>
        /// <param name="dataLabelFontSize">The data label size.</param>
        /// <param name="showZeroBars">Boolean value indicating if zero bars are to be shown.</param>
        /// <param name="hasMin">Boolean value indicating that min has value.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="hasMax">Booleen value showing if chart has max value.</param>
        /// <param name="max">The maximum value.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroBar.</returns>
        public static Bitmap CMicroBar(double[] values, Size size, bool stacked100Percent,
                                double barWidth,
                                int color1, int color2, int color3, int color4, int color5, int color6, int color7, int color8,
                                SparkFormattedRenderer.DataLabelAlignmentType dataLabelAlignment, int colorDataLabel, string dataLabelFormatString,
                                string dataLabelFontName, double dataLabelFontSize, bool showZeroBars, bool hasMin, double min, bool hasMax, double max, int[] customColorPalette, int colorBackground)
        {
            var bar = new SparkBarRenderer();
            try
            {
                bar.Colors[0] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color1);
                bar.Colors[1] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color2);
                bar.Colors[2] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color3);
                bar.Colors[3] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color4);
                bar.Colors[4] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color5);
                bar.Colors[5] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color6);
                bar.Colors[6] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color7);
                bar.Colors[7] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color8);
                bar.Width = barWidth * 15;
                bar.DataLabelAlignment = dataLabelAlignment;
                bar.DataLabelColor = ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorDataLabel);
                bar.DataLabelFontName = dataLabelFontName;
                bar.DataLabelFontSize = dataLabelFontSize;
                bar.DataLabelFormatString = dataLabelFormatString;
                bar.ShowZeroBars = showZeroBars;
                bar.QualitativeRanges = values;
                bar.Stacked100Percent = stacked100Percent;

                if (hasMin)
                    bar.Min = min;

                if (hasMax)
                    bar.Max = max;

                bar.Size = size;

                bar.HasMax = hasMax;
                bar.HasMin = hasMin;

                bar.Calculate(-1);

                return ChartImager.GetBitmap(bar, 0, ApiColorTranslator.ColorPaletteToExcelPalette(customColorPalette),
                                             ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorBackground));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Represents and changes SparkLine Renderer's CMicroBar.
        /// 
        /// This function creates auto sized bitmap. This is the minimum version of CMicroBar.
        /// </summary>
        /// <param name="value">The value to be plotted.</param>
        /// <param name="fontSize">The size of the font.</param>
        /// <param name="color">The Excel color code of the bar.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroBar.</returns>
        public static Bitmap MicroBar(double value, float fontSize, int color, int[] customColorPalette, int colorBackground)
        {
            return CMicroBar(new double[] {value}, fontSize, false,
                             (int) value, color, 1, 1, 1, 1, 1, 1, 1, 
                             SparkFormattedRenderer.DataLabelAlignmentType.Top, -1, "",
                             "", 12, false, false, 0, false, 0, customColorPalette, colorBackground);
        }

        /// <summary>
        /// Represents and changes SparkLine Renderer's CMicroBar.
        /// 
        /// This function needs the specified size. This is the minimum version of CMicroBar.
        /// </summary>
        /// <param name="value">The value to be plotted.</param>
        /// <param name="size">The size.</param>
        /// <param name="color">The Excel color code of the bar.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroBar.</returns>
        public static Bitmap MicroBar(double value, Size size, int color, int[] customColorPalette, int colorBackground)
        {
            return CMicroBar(new double[] {value}, size, false,
                             (int) value, color, 1, 1, 1, 1, 1, 1, 1, 
                             SparkFormattedRenderer.DataLabelAlignmentType.Top, -1, "",
                             "", 12, false, false, 0, false, 0, customColorPalette, colorBackground);
        }

        /// <summary>
        /// Represents SparkLine Renderer's CMicroLine.
        /// 
        /// This function creates auto sized bitmap.
        /// </summary>
        /// <param name="nullableValues">The values to be plotted.</param>
        /// <param name="fontSize">The size of the font.</param>
        /// <param name="color">The Excel color code of the line.</param>
        /// <param name="lineType">The type of the line.</param>
        /// <param name="scaleFactor">The scale of the drawing. Non-negative.</param>
        /// <param name="hasMin">Boolean value indicating that min has value.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="hasMax">Booleen value showing if chart has max value.</param>
        /// <param name="max">The maximum value.</param>
        /// <param name="missingValueHandling">The type of handling the missing values.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroLine.</returns>
        public static Bitmap MicroLine(double?[] nullableValues, float fontSize, int color, SparkLineRenderer.LineTypeValues lineType, float scaleFactor,
                                bool hasMin, double min, bool hasMax, double max, SparkLineRenderer.MissingValueHandlingType missingValueHandling, int[] customColorPalette, int colorBackground)
        {
            return CMicroLine(nullableValues, fontSize, color, color, -1, 1, lineType, scaleFactor, -1, -1, -1, -1, -1, SparkLineRenderer.NormalBandTypeValues.None, null, null, 0, -1, SparkLineRenderer.ReferenceLineTypeValues.None, null,
                             hasMin, min, hasMax, max, -1, missingValueHandling, customColorPalette, colorBackground);
        }

        /// <summary>
        /// Represents SparkLine Renderer's CMicroLine.
        /// 
        /// This function needs the specified size.
        /// </summary>
        /// <param name="nullableValues">The values to be plotted.</param>
        /// <param name="size">The size.</param>
        /// <param name="color">The Excel color code of the line.</param>
        /// <param name="lineType">The type of the line.</param>
        /// <param name="scaleFactor">The scale of the drawing. Non-negative.</param>
        /// <param name="hasMin">Boolean value indicating that min has value.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="hasMax">Booleen value showing if chart has max value.</param>
        /// <param name="max">The maximum value.</param>
        /// <param name="missingValueHandling">The type of handling the missing values.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroLine.</returns>
        public static Bitmap MicroLine(double?[] nullableValues, Size size, int color, SparkLineRenderer.LineTypeValues lineType, float scaleFactor,
                               bool hasMin, double min, bool hasMax, double max, SparkLineRenderer.MissingValueHandlingType missingValueHandling, int[] customColorPalette, int colorBackground)
        {
            return CMicroLine(nullableValues, size, color, color, -1, 1, lineType, scaleFactor, -1, -1, -1, -1, -1, SparkLineRenderer.NormalBandTypeValues.None, null, null, 0, -1, SparkLineRenderer.ReferenceLineTypeValues.None, null,
                             hasMin, min, hasMax, max, -1, missingValueHandling, customColorPalette, colorBackground);
        }

        /// <summary>
        /// Represents and changes SparkLine Renderer's CMicroLine.
        /// 
        /// This function creates auto sized bitmap.
        /// </summary>
        /// <param name="nullableValues">The values to be plotted.</param>
        /// <param name="fontSize">The size of the font.</param>
        /// <param name="colorLine">The Excel color code of the line.</param>
        /// <param name="colorPoint">The Excel color code of the point.</param>
        /// <param name="colorPeriod">The Excel color code of the axis line if periodLength is not zero. Use -1 to make no axis line.</param>
        /// <param name="periodLength">The period length.</param>
        /// <param name="lineType">The type of the line.</param>
        /// <param name="scaleFactor">The scale of the drawing. Non-negative.</param>
        /// <param name="colorOpen">The Excel color code of the first line point.</param>
        /// <param name="colorClose">The Excel color code of the last line point.</param>
        /// <param name="colorLow">The Excel color code of the minimum line point.</param>
        /// <param name="colorHigh">The Excel color code of the maximum line point.</param>
        /// <param name="colorNormalBandRange">The Excel color code of the normal band range. Use -1 to make no normal band range.</param>
        /// <param name="normalBandType">The type of the normal band range.</param>
        /// <param name="lowerBoundNormalBand">The lower normal range value. Use null if none.</param>
        /// <param name="upperBoundNormalBand">The upper normal range value. Use null if none.</param>
        /// <param name="standardDeviationFactor">The standard deviation factor for calculation of bounds of normal range.</param>
        /// <param name="colorReferenceValue">The Excel color code of the reference line. Use -1 to make no reference line.</param>
        /// <param name="referenceLineType">The type of reference line.</param>
        /// <param name="referenceValues">The reference values. Use null if none.</param>
        /// <param name="hasMin">Boolean value indicating that min has value.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="hasMax">Booleen value showing if chart has max value.</param>
        /// <param name="max">The maximum value.</param>
        /// <param name="colorArea">The Excel color code of the line area.</param>
        /// <param name="missingValueHandling">The type of handling the missing values.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroLine.</returns>
        public static Bitmap CMicroLine(double?[] nullableValues, float fontSize, int colorLine, int colorPoint, int colorPeriod,
                                        int periodLength, SparkLineRenderer.LineTypeValues lineType, float scaleFactor,
                                int colorOpen, int colorClose, int colorLow, int colorHigh, int colorNormalBandRange, SparkLineRenderer.NormalBandTypeValues normalBandType,
                                double[] lowerBoundNormalBand, double[] upperBoundNormalBand, double standardDeviationFactor,
                                int colorReferenceValue, SparkLineRenderer.ReferenceLineTypeValues referenceLineType, double[] referenceValues,
                                bool hasMin, double min, bool hasMax, double max, int colorArea,
                                SparkLineRenderer.MissingValueHandlingType missingValueHandling, int[] customColorPalette, int colorBackground)
        {
            var chart = new LineChartC {
                                           axisColor_ = ApiColorTranslator.ApiColorIndexToColor(colorPeriod, customColorPalette),
                                           axisPeriod_ = periodLength,
                                           AreaColor = ApiColorTranslator.ApiColorIndexToColor(colorArea, customColorPalette),
                                           closeColor_ = ApiColorTranslator.ApiColorIndexToColor(colorClose, customColorPalette),
                                           highColor_ = ApiColorTranslator.ApiColorIndexToColor(colorHigh, customColorPalette),
                                           lineColor_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorLine, customColorPalette)),
                                           openColor_ = ApiColorTranslator.ApiColorIndexToColor(colorOpen, customColorPalette),
                                           lowColor_ = ApiColorTranslator.ApiColorIndexToColor(colorLow, customColorPalette),
                                           referenceValueColor_ = ApiColorTranslator.ApiColorIndexToColor(colorReferenceValue, customColorPalette),
                                           pointColor_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorPoint, customColorPalette)),
                                           lineType_ = lineType,
                                           MissingValueHandling = missingValueHandling
                                       };
            if (hasMax)
                chart.Max = max;

            if (hasMin)
                chart.Min = min;

            chart.normalBandColor = ApiColorTranslator.ApiColorIndexToColor(colorNormalBandRange, customColorPalette);
            chart.normalBandTye_ = normalBandType;
            chart.ReferenceFontSize = fontSize;
            chart.referenceLineType_ = referenceLineType;
            chart.referenceValue_ = referenceValues;
            chart.ScaleFactor = scaleFactor;
            chart.NullableValues = nullableValues;
            chart.upperBoundNormalBandRange_ = upperBoundNormalBand;
            chart.lowerBoundNormalBandRange_ = lowerBoundNormalBand;

            if (colorBackground <= 0)
                chart.PlotAreaBackGroundColor = System.Drawing.Color.White;
            else
                chart.PlotAreaBackGroundColor = ApiColorTranslator.ApiColorIndexToColor(colorBackground, customColorPalette);

            chart.AutoSize = true;
            return Imager.CreateAutoSizeBitmap(chart, fontSize);
        }

        /// <summary>
        /// Represents and changes SparkLine Renderer's CMicroLine.
        /// 
        /// This function needs the specified size.
        /// </summary>
        /// <param name="nullableValues">The values to be plotted.</param>
        /// <param name="size">The size.</param>
        /// <param name="colorLine">The Excel color code of the line.</param>
        /// <param name="colorPoint">The Excel color code of the point.</param>
        /// <param name="colorPeriod">The Excel color code of the axis line if periodLength is not zero. Use -1 to make no axis line.</param>
        /// <param name="periodLength">The period length.</param>
        /// <param name="lineType">The type of the line.</param>
        /// <param name="scaleFactor">The scale of the drawing. Non-negative.</param>
        /// <param name="colorOpen">The Excel color code of the first line point.</param>
        /// <param name="colorClose">The Excel color code of the last line point.</param>
        /// <param name="colorLow">The Excel color code of the minimum line point.</param>
        /// <param name="colorHigh">The Excel color code of the maximum line point.</param>
        /// <param name="colorNormalBandRange">The Excel color code of the normal band range. Use -1 to make no normal band range.</param>
        /// <param name="normalBandType">The type of the normal band range.</param>
        /// <param name="lowerBoundNormalBand">The lower normal range value. Use null if none.</param>
        /// <param name="upperBoundNormalBand">The upper normal range value. Use null if none.</param>
        /// <param name="standardDeviationFactor">The standard deviation factor for calculation of bounds of normal range.</param>
        /// <param name="colorReferenceValue">The Excel color code of the reference line. Use -1 to make no reference line.</param>
        /// <param name="referenceLineType">The type of reference line.</param>
        /// <param name="referenceValues">The reference values. Use null if none.</param>
        /// <param name="hasMin">Boolean value indicating that min has value.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="hasMax">Booleen value showing if chart has max value.</param>
        /// <param name="max">The maximum value.</param>
        /// <param name="colorArea">The Excel color code of the line area.</param>
        /// <param name="missingValueHandling">The type of handling the missing values.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroLine.</returns>
        public static Bitmap CMicroLine(double?[] nullableValues, Size size, int colorLine, int colorPoint, int colorPeriod,
                                 int periodLength, SparkLineRenderer.LineTypeValues lineType, float scaleFactor,
                                int colorOpen, int colorClose, int colorLow, int colorHigh, int colorNormalBandRange, SparkLineRenderer.NormalBandTypeValues normalBandType,
                                double[] lowerBoundNormalBand, double[] upperBoundNormalBand, double standardDeviationFactor,
                                int colorReferenceValue, SparkLineRenderer.ReferenceLineTypeValues referenceLineType, double[] referenceValues,
                                bool hasMin, double min, bool hasMax, double max, int colorArea,
                                SparkLineRenderer.MissingValueHandlingType missingValueHandling, int[] customColorPalette, int colorBackground)
        {
            var chart = new LineChartC
            {
                axisColor_ = ApiColorTranslator.ApiColorIndexToColor(colorPeriod, customColorPalette),
                axisPeriod_ = periodLength,
                AreaColor = ApiColorTranslator.ApiColorIndexToColor(colorArea, customColorPalette),
                closeColor_ = ApiColorTranslator.ApiColorIndexToColor(colorClose, customColorPalette),
                highColor_ = ApiColorTranslator.ApiColorIndexToColor(colorHigh, customColorPalette),
                lineColor_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorLine, customColorPalette)),
                openColor_ = ApiColorTranslator.ApiColorIndexToColor(colorOpen, customColorPalette),
                lowColor_ = ApiColorTranslator.ApiColorIndexToColor(colorLow, customColorPalette),
                referenceValueColor_ = ApiColorTranslator.ApiColorIndexToColor(colorReferenceValue, customColorPalette),
                pointColor_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorPoint, customColorPalette)),
                lineType_ = lineType,
                MissingValueHandling = missingValueHandling
            };
            if (hasMax)
                chart.Max = max;

            if (hasMin)
                chart.Min = min;

            chart.normalBandColor = ApiColorTranslator.ApiColorIndexToColor(colorNormalBandRange, customColorPalette);
            chart.normalBandTye_ = normalBandType;
            chart.ReferenceFontSize = 0;
            chart.referenceLineType_ = referenceLineType;
            chart.referenceValue_ = referenceValues;
            chart.ScaleFactor = scaleFactor;
            chart.NullableValues = nullableValues;
            chart.upperBoundNormalBandRange_ = upperBoundNormalBand;
            chart.lowerBoundNormalBandRange_ = lowerBoundNormalBand;

            if (colorBackground <= 0)
                chart.PlotAreaBackGroundColor = System.Drawing.Color.White;
            else
                chart.PlotAreaBackGroundColor = ApiColorTranslator.ApiColorIndexToColor(colorBackground, customColorPalette);

            chart.Size = size;
            return Imager.CreateAutoSizeBitmap(chart, 0);
        }

        /// <summary>
        /// Represents and changes SparkLine Renderer's CMicroLine.
        /// 
        /// This function creates auto sized bitmap.
        /// </summary>
        /// <param name="nullableValues">The values to be plotted.</param>
        /// <param name="fontSize">The size of the font.</param>
        /// <param name="colorLine">The Excel color code of the line.</param>
        /// <param name="colorPoint">The Excel color code of the point.</param>
        /// <param name="colorPeriod">The Excel color code of the axis line if periodLength is not zero. Use -1 to make no axis line.</param>
        /// <param name="periodLength">The period length.</param>
        /// <param name="lineType">The type of the line.</param>
        /// <param name="scaleFactor">The scale of the drawing. Non-negative.</param>
        /// <param name="colorOpen">The Excel color code of the first line point.</param>
        /// <param name="colorClose">The Excel color code of the last line point.</param>
        /// <param name="colorLow">The Excel color code of the minimum line point.</param>
        /// <param name="colorHigh">The Excel color code of the maximum line point.</param>
        /// <param name="colorNormalBandRange">The Excel color code of the normal band range. Use -1 to make no normal band range.</param>
        /// <param name="normalBandType">The type of the normal band range.</param>
        /// <param name="lowerBoundNormalBand">The lower normal range value. Use null if none.</param>
        /// <param name="upperBoundNormalBand">The upper normal range value. Use null if none.</param>
        /// <param name="standardDeviationFactor">The standard deviation factor for calculation of bounds of normal range.</param>
        /// <param name="colorReferenceValue">The Excel color code of the reference line. Use -1 to make no reference line.</param>
        /// <param name="referenceLineType">The type of reference line.</param>
        /// <param name="referenceValues">The reference values. Use null if none.</param>
        /// <param name="hasMin">Boolean value indicating that min has value.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="hasMax">Booleen value showing if chart has max value.</param>
        /// <param name="max">The maximum value.</param>
        /// <param name="colorArea">The Excel color code of the line area.</param>
        /// <param name="missingValueHandling">The type of handling the missing values.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <param name="properties">Represents extended properties to be used for sparkline.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroLine.</returns>
        public static Bitmap CMicroLine(double?[] nullableValues, float fontSize, int colorLine, int colorPoint, int colorPeriod,
                                        int periodLength, SparkLineRenderer.LineTypeValues lineType, float scaleFactor,
                                int colorOpen, int colorClose, int colorLow, int colorHigh, int colorNormalBandRange, SparkLineRenderer.NormalBandTypeValues normalBandType,
                                double[] lowerBoundNormalBand, double[] upperBoundNormalBand, double standardDeviationFactor,
                                int colorReferenceValue, SparkLineRenderer.ReferenceLineTypeValues referenceLineType, double[] referenceValues,
                                bool hasMin, double min, bool hasMax, double max, int colorArea,
                                SparkLineRenderer.MissingValueHandlingType missingValueHandling, int[] customColorPalette, int colorBackground, ExtendedProperties properties)
        {
            var chart = new LineChartC
            {
                axisColor_ = ApiColorTranslator.ApiColorIndexToColor(colorPeriod, customColorPalette),
                axisPeriod_ = periodLength,
                AreaColor = ApiColorTranslator.ApiColorIndexToColor(colorArea, customColorPalette),
                closeColor_ = ApiColorTranslator.ApiColorIndexToColor(colorClose, customColorPalette),
                highColor_ = ApiColorTranslator.ApiColorIndexToColor(colorHigh, customColorPalette),
                lineColor_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorLine, customColorPalette)),
                openColor_ = ApiColorTranslator.ApiColorIndexToColor(colorOpen, customColorPalette),
                lowColor_ = ApiColorTranslator.ApiColorIndexToColor(colorLow, customColorPalette),
                referenceValueColor_ = ApiColorTranslator.ApiColorIndexToColor(colorReferenceValue, customColorPalette),
                pointColor_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorPoint, customColorPalette)),
                lineType_ = lineType,
                MissingValueHandling = missingValueHandling
            };
            if (hasMax)
                chart.Max = max;

            if (hasMin)
                chart.Min = min;

            chart.normalBandColor = ApiColorTranslator.ApiColorIndexToColor(colorNormalBandRange, customColorPalette);
            chart.normalBandTye_ = normalBandType;
            chart.ReferenceFontSize = fontSize;
            chart.referenceLineType_ = referenceLineType;
            chart.referenceValue_ = referenceValues;
            chart.ScaleFactor = scaleFactor;
            chart.NullableValues = nullableValues;
            chart.upperBoundNormalBandRange_ = upperBoundNormalBand;
            chart.lowerBoundNormalBandRange_ = lowerBoundNormalBand;

            if (scaleFactor < 0)
            {
                if (referenceValues == null) referenceValues = new double[1];
                if (lowerBoundNormalBand == null) lowerBoundNormalBand = new double[0];
                if (upperBoundNormalBand == null) upperBoundNormalBand = new double[0]; 
                var objLine = new SparkLineRenderer
                                  {
                                      AreaColor = colorArea,
                                      AxisColor = colorPeriod,
                                      AxisPeriod = periodLength,
                                      CloseColor = colorClose,
                                      HighColor = colorHigh,
                                      LineColor = colorLine,
                                      LineType = lineType,
                                      LowColor = colorLow,
                                      LowerBoundNormalBandRange = lowerBoundNormalBand,
                                      UpperBoundNormalBandRange = upperBoundNormalBand,
                                  };
                if (hasMax) objLine.Maximum = max;
                if (hasMin) objLine.Minimum = min;
                objLine.MissingValueHandling = missingValueHandling;
                objLine.NormalBandRangeColor = colorNormalBandRange;
                objLine.NormalBandType = normalBandType; 
                objLine.NullableValues  = nullableValues;
                objLine.OpenColor = colorOpen;
                objLine.PointColor = colorPoint;
                objLine.ReferenceLineType = referenceLineType;
                objLine.ReferenceValue = referenceValues;
                objLine.ReferenceValueColor = colorReferenceValue;
                objLine.ScaleFactor = (int)scaleFactor;
 
                objLine.Calculate();
                chart.CopyValues(objLine, customColorPalette);
                chart.ScaleFactor = 1;
            }

            if (properties != null)
            { 
                chart.extendedProperties_ = properties;
            }

            if (colorBackground <= 0)
                chart.PlotAreaBackGroundColor = System.Drawing.Color.White;
            else
                chart.PlotAreaBackGroundColor = ApiColorTranslator.ApiColorIndexToColor(colorBackground, customColorPalette);

            return Imager.CreateAutoSizeBitmap(chart, fontSize);
        }

        /// <summary>
        /// Represents and changes SparkLine Renderer's CMicroLine.
        /// 
        /// This function needs the specified size.
        /// </summary>
        /// <param name="nullableValues">The values to be plotted.</param>
        /// <param name="size">The size.</param>
        /// <param name="colorLine">The Excel color code of the line.</param>
        /// <param name="colorPoint">The Excel color code of the point.</param>
        /// <param name="colorPeriod">The Excel color code of the axis line if periodLength is not zero. Use -1 to make no axis line.</param>
        /// <param name="periodLength">The period length.</param>
        /// <param name="lineType">The type of the line.</param>
        /// <param name="scaleFactor">The scale of the drawing. Non-negative.</param>
        /// <param name="colorOpen">The Excel color code of the first line point.</param>
        /// <param name="colorClose">The Excel color code of the last line point.</param>
        /// <param name="colorLow">The Excel color code of the minimum line point.</param>
        /// <param name="colorHigh">The Excel color code of the maximum line point.</param>
        /// <param name="colorNormalBandRange">The Excel color code of the normal band range. Use -1 to make no normal band range.</param>
        /// <param name="normalBandType">The type of the normal band range.</param>
        /// <param name="lowerBoundNormalBand">The lower normal range value. Use null if none.</param>
        /// <param name="upperBoundNormalBand">The upper normal range value. Use null if none.</param>
        /// <param name="standardDeviationFactor">The standard deviation factor for calculation of bounds of normal range.</param>
        /// <param name="colorReferenceValue">The Excel color code of the reference line. Use -1 to make no reference line.</param>
        /// <param name="referenceLineType">The type of reference line.</param>
        /// <param name="referenceValues">The reference values. Use null if none.</param>
        /// <param name="hasMin">Boolean value indicating that min has value.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="hasMax">Booleen value showing if chart has max value.</param>
        /// <param name="max">The maximum value.</param>
        /// <param name="colorArea">The Excel color code of the line area.</param>
        /// <param name="missingValueHandling">The type of handling the missing values.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <param name="properties">Represents extended properties to be used for sparkline.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroLine.</returns>
        public static Bitmap CMicroLine(double?[] nullableValues, Size size, int colorLine, int colorPoint, int colorPeriod,
                                 int periodLength, SparkLineRenderer.LineTypeValues lineType, float scaleFactor,
                                int colorOpen, int colorClose, int colorLow, int colorHigh, int colorNormalBandRange, SparkLineRenderer.NormalBandTypeValues normalBandType,
                                double[] lowerBoundNormalBand, double[] upperBoundNormalBand, double standardDeviationFactor,
                                int colorReferenceValue, SparkLineRenderer.ReferenceLineTypeValues referenceLineType, double[] referenceValues,
                                bool hasMin, double min, bool hasMax, double max, int colorArea,
                                SparkLineRenderer.MissingValueHandlingType missingValueHandling, int[] customColorPalette, int colorBackground, ExtendedProperties properties)
        {
            var chart = new LineChartC
            {
                axisColor_ = ApiColorTranslator.ApiColorIndexToColor(colorPeriod, customColorPalette),
                axisPeriod_ = periodLength,
                AreaColor = ApiColorTranslator.ApiColorIndexToColor(colorArea, customColorPalette),
                closeColor_ = ApiColorTranslator.ApiColorIndexToColor(colorClose, customColorPalette),
                highColor_ = ApiColorTranslator.ApiColorIndexToColor(colorHigh, customColorPalette),
                lineColor_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorLine, customColorPalette)),
                openColor_ = ApiColorTranslator.ApiColorIndexToColor(colorOpen, customColorPalette),
                lowColor_ = ApiColorTranslator.ApiColorIndexToColor(colorLow, customColorPalette),
                referenceValueColor_ = ApiColorTranslator.ApiColorIndexToColor(colorReferenceValue, customColorPalette),
                pointColor_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorPoint, customColorPalette)),
                lineType_ = lineType,
                MissingValueHandling = missingValueHandling
            };
            if (hasMax)
                chart.Max = max;

            if (hasMin)
                chart.Min = min;

            chart.normalBandColor = ApiColorTranslator.ApiColorIndexToColor(colorNormalBandRange, customColorPalette);
            chart.normalBandTye_ = normalBandType;
            chart.ReferenceFontSize = 0;
            chart.referenceLineType_ = referenceLineType;
            chart.referenceValue_ = referenceValues;
            chart.ScaleFactor = scaleFactor;
            chart.NullableValues = nullableValues;
            chart.upperBoundNormalBandRange_ = upperBoundNormalBand;
            chart.lowerBoundNormalBandRange_ = lowerBoundNormalBand;

            if (properties != null)
            {
                chart.extendedProperties_ = properties;
            }
            if (colorBackground <= 0)
                chart.PlotAreaBackGroundColor = System.Drawing.Color.White;
            else
                chart.PlotAreaBackGroundColor = ApiColorTranslator.ApiColorIndexToColor(colorBackground, customColorPalette);

            chart.Size = size;
            return Imager.CreateAutoSizeBitmap(chart, 0);
        }

        /// <summary>
        /// Represents and changes SparkLine Renderer's bullet graph.
        /// 
        /// This function creates auto sized bitmap.
        /// </summary>
        /// <param name="value">The values to be plotted.</param>
        /// <param name="fontSize">The font size.</param>
        /// <param name="colorPerformance">The Excel color code of the peformance.</param>
        /// <param name="qualitativeRanges">The qualitative ranges.</param>
        /// <param name="color1">The Excel color code of the first qualitative range.</param>
        /// <param name="color2">The Excel color code of the second qualitative range.</param>
        /// <param name="color3">The Excel color code of the third qualitative range.</param>
        /// <param name="color4">The Excel color code of the fourth qualitative range.</param>
        /// <param name="color5">The Excel color code of the fifth qualitative range.</param>
        /// <param name="bulletGraphType">The bullet graph type.</param>
        /// <param name="width">The width of the graph.</param>
        /// <param name="colorReferenceValue">The Excel color code of the reference line.Use null if none.</param>
        /// <param name="referenceValue">The reference value.</param>
        /// <param name="colorProjectionValue">The Excel color code of the projection line. Use null if none.</param>
        /// <param name="projectionValue">The projection value.</param>
        /// <param name="colorReferenceValue2">The Excel color code of the second reference line. Use null if none.</param>
        /// <param name="referenceValue2">The second reference value.</param>
        /// <param name="reverseRangeOrder">Boolean value indicating if the ranges are to be put in reverse order.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's bullet graph.</returns>
        public static Bitmap BulletGraph(double value, float fontSize, int colorPerformance, double[] qualitativeRanges, int color1, int color2, int color3, int color4, int color5,
                          BulletGraphRenderer.BulletGraphTypeType bulletGraphType, float width,
                          int colorReferenceValue, double referenceValue,
                          int colorProjectionValue, double projectionValue,
                          int colorReferenceValue2, double referenceValue2,
                          double reverseRangeOrder, int[] customColorPalette, int colorBackground)
        {
            var obj = new BulletGraphRenderer();
            int numRanges = 2;
            try
            {
                if (ApiColorTranslator.ApiColorIndexToPickerColorIndex(color1) < 0) return null;
                obj.Colors = new int[8];
                obj.Colors[0] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color1);
                double[] qualitativeRange = qualitativeRanges ?? new[] { 0D, 0.8D, 1D, 2D };
                if (ApiColorTranslator.ApiColorIndexToPickerColorIndex(color2) != -1 && qualitativeRange.Length >= 3 && qualitativeRange[2] > qualitativeRange[1])
                {
                    numRanges++;
                    obj.Colors[1] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color2);
                    if (ApiColorTranslator.ApiColorIndexToPickerColorIndex(color3) != -1 && qualitativeRange.Length >= 4 && qualitativeRange[3] > qualitativeRange[2])
                    {
                        numRanges++;
                        obj.Colors[2] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color3);
                        if (ApiColorTranslator.ApiColorIndexToPickerColorIndex(color4) != -1 && qualitativeRange.Length >= 5 && qualitativeRange[4] > qualitativeRange[3])
                        {
                            numRanges++;
                            obj.Colors[3] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color4);
                            if (ApiColorTranslator.ApiColorIndexToPickerColorIndex(color5) != -1 && qualitativeRange.Length >= 6 && qualitativeRange[5] > qualitativeRange[4])
                            {
                                numRanges++;
                                obj.Colors[4] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color5);
                            }
                        }
                    }
                }
                obj.QualitativeRanges = qualitativeRange;
                obj.PerformanceColor = ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorPerformance);
                obj.BulletGraphType = bulletGraphType;


                obj.ReferenceValue = referenceValue;
                obj.ReferenceValueColor = ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorReferenceValue);
                obj.ReferenceValue2 = referenceValue2;
                obj.ReferenceValue2Color = ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorReferenceValue2);

                obj.ProjectionValue = projectionValue;
                obj.ProjectionColor = ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorProjectionValue);
 
                obj.Width = width;
                obj.FormulaAddress = "";
                obj.ChartAddress = "";

                obj.RangeOrder = (int)reverseRangeOrder;
                   
                obj.Calculate(value);

                return ChartImager.GetBitmap(obj, fontSize, ApiColorTranslator.ColorPaletteToExcelPalette(customColorPalette), 
                    ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorBackground));
            }
            catch (Exception )
            {
                return null;
            }
        }

        /// <summary>
        /// Represents and changes SparkLine Renderer's bullet graph.
        /// 
        /// This function needs the specified size.
        /// </summary>
        /// <param name="value">The values to be plotted.</param>
        /// <param name="size">The size.</param>
        /// <param name="colorPerformance">The Excel color code of the peformance.</param>
        /// <param name="qualitativeRanges">The qualitative ranges.</param>
        /// <param name="color1">The Excel color code of the first qualitative range.</param>
        /// <param name="color2">The Excel color code of the second qualitative range.</param>
        /// <param name="color3">The Excel color code of the third qualitative range.</param>
        /// <param name="color4">The Excel color code of the fourth qualitative range.</param>
        /// <param name="color5">The Excel color code of the fifth qualitative range.</param>
        /// <param name="bulletGraphType">The bullet graph type.</param>
        /// <param name="colorReferenceValue">The Excel color code of the reference line.Use null if none.</param>
        /// <param name="referenceValue">The reference value.</param>
        /// <param name="colorProjectionValue">The Excel color code of the projection line. Use null if none.</param>
        /// <param name="projectionValue">The projection value.</param>
        /// <param name="colorReferenceValue2">The Excel color code of the second reference line. Use null if none.</param>
        /// <param name="referenceValue2">The second reference value.</param>
        /// <param name="reverseRangeOrder">Boolean value indicating if the ranges are to be put in reverse order.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's bullet graph.</returns>
        public static Bitmap BulletGraph(double value, Size size, int colorPerformance, double[] qualitativeRanges, int color1, int color2, int color3, int color4, int color5,
                         BulletGraphRenderer.BulletGraphTypeType bulletGraphType,
                         int colorReferenceValue, double referenceValue,
                         int colorProjectionValue, double projectionValue,
                         int colorReferenceValue2, double referenceValue2,
                         double reverseRangeOrder, int[] customColorPalette, int colorBackground)
        {
            var obj = new BulletGraphRenderer();
            int numRanges = 2;
            try
            {
                if (ApiColorTranslator.ApiColorIndexToPickerColorIndex(color1) < 0) return null;
                obj.Colors = new int[8];
                obj.Colors[0] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color1);
                double[] qualitativeRange = qualitativeRanges ?? new[] { 0D, 0.8D, 1D, 2D };
                if (ApiColorTranslator.ApiColorIndexToPickerColorIndex(color2) != -1)
                {
                    numRanges++;
                    obj.Colors[1] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color2);
                    if (ApiColorTranslator.ApiColorIndexToPickerColorIndex(color3) != -1)
                    {
                        numRanges++;
                        obj.Colors[2] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color3);
                        if (ApiColorTranslator.ApiColorIndexToPickerColorIndex(color4) != -1)
                        {
                            numRanges++;
                            obj.Colors[3] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color4);
                            if (ApiColorTranslator.ApiColorIndexToPickerColorIndex(color5) != -1)
                            {
                                numRanges++;
                                obj.Colors[4] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color5);
                            }
                        }
                    }
                }
                obj.QualitativeRanges = qualitativeRange;
                obj.PerformanceColor = ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorPerformance); 
                obj.BulletGraphType = bulletGraphType;

                obj.ReferenceValue = referenceValue;
                obj.ReferenceValueColor = ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorReferenceValue);
                obj.ReferenceValue2 = referenceValue2;
                obj.ReferenceValue2Color = ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorReferenceValue2);

                obj.ProjectionValue = projectionValue;
                obj.ProjectionColor = ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorProjectionValue);
 
                obj.RangeOrder = (int)reverseRangeOrder;

                obj.Width = 15;
                obj.FormulaAddress = "";
                obj.ChartAddress = "";

                obj.Calculate(value);

                obj.Size = size;
               
               return ChartImager.GetBitmap(obj, 0, ApiColorTranslator.ColorPaletteToExcelPalette(customColorPalette),
                                             ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorBackground));
            }
            catch (Exception )
            {
                return null;
            }
        }

        /// <summary>
        /// Represents SparkLine Renderer's CMicroWinLose.
        /// 
        /// This function creates auto sized bitmap.
        /// </summary>
        /// <param name="values">The numeric values to be plotted.</param>
        /// <param name="fontSize">The size of the font.</param>
        /// <param name="colorWinWhisker">The Excel color code of the bars for win Win/Lose charts.</param>
        /// <param name="colorLoseWhisker">The Excel code of the Lose whisker color.</param>
        /// <param name="colorTieWhisker">The Excel code of the Tie Whisker Color.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <param name="gapWidth">The width of the gap in relative terms from 0 to 1.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroWinLose.</returns>
        public static Bitmap CMicroWinLose(double[] values, float fontSize, 
                                           int colorWinWhisker, int colorLoseWhisker, int colorTieWhisker, int[] customColorPalette, int colorBackground, float gapWidth)
        {
            try
            {
                double[] displayValues = new double[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    if (values[i] > 0)
                    {
                        displayValues[i] = 1;
                    }
                    else if (values[i] < 0)
                    {
                        displayValues[i] = -1;
                    }
                    else
                    {
                        displayValues[i] = 0;
                    }
                }
                var chart = new ColumnsChart
                {
                    Values = displayValues,
                    barColor_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorWinWhisker, customColorPalette)),
                    barColorNegativeValues_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorLoseWhisker, customColorPalette)),
                    barColorZeroValues_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorTieWhisker, customColorPalette)),
                    PlotAreaPadding = new Padding(1),
                    Max = 1,
                    Min = -1
                };

                chart.PlotAreaPadding = new Padding(1);

                if (colorBackground <= 0)
                    chart.PlotAreaBackGroundColor = System.Drawing.Color.White;
                else
                    chart.PlotAreaBackGroundColor = ApiColorTranslator.ApiColorIndexToColor(colorBackground, customColorPalette);

                chart.gapWidth_ = gapWidth > 0 && gapWidth <= 1 ? gapWidth : 0.5f;

                var bmp = Imager.CreateAutoSizeBitmap(chart, fontSize);
                return bmp;
            }
            catch (Exception )
            {
                return null;
            }
        }

        /// <summary>
        /// Represents SparkLine Renderer's CMicroWinLose.
        /// 
        /// This function needs the specified size.
        /// </summary>
        /// <param name="values">The numeric values to be plotted.</param>
        /// <param name="size">The size.</param>
        /// <param name="colorWinWhisker">The Excel color code of the bars for win Win/Lose charts.</param>
        /// <param name="colorLoseWhisker">The Excel code of the Lose whisker color.</param>
        /// <param name="colorTieWhisker">The Excel code of the Tie Whisker Color.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <param name="gapWidth">The width of the gap in relative terms from 0 to 1.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroWinLose.</returns>
        public static Bitmap CMicroWinLose(double[] values, Size size, int colorWinWhisker, int colorLoseWhisker, int colorTieWhisker,
                  int[] customColorPalette, int colorBackground, float gapWidth)
        {
            try
            {
                double[] displayValues = new double[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    if (values[i] > 0)
                    {
                        displayValues[i] = 1;
                    }
                    else if (values[i] < 0)
                    {
                        displayValues[i] = -1;
                    }
                    else
                    {
                        displayValues[i] = 0;
                    }
                }
               
                var chart = new ColumnsChart
                {
                    Values = displayValues,
                    barColor_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorWinWhisker, customColorPalette)),
                    barColorNegativeValues_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorLoseWhisker, customColorPalette)),
                    barColorZeroValues_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorTieWhisker, customColorPalette)),
                    PlotAreaPadding = new Padding(1),

                    Max = 1,
                    Min = -1
                };

                chart.PlotAreaPadding = new Padding(1);

                if (colorBackground <= 0)
                    chart.PlotAreaBackGroundColor = System.Drawing.Color.White;
                else
                    chart.PlotAreaBackGroundColor = ApiColorTranslator.ApiColorIndexToColor(colorBackground, customColorPalette);

                chart.Width = size.Width;
                chart.Height = size.Height;
                chart.FixedPlotAreaWidth = chart.Width;
                chart.FixedPlotAreaHeight = chart.Height;
                chart.gapWidth_ = gapWidth > 0 && gapWidth <= 1 ? gapWidth : 0.5f;

                var bmp = Imager.CreateAutoSizeBitmap(chart, 0);
                return bmp;
            }
            catch (Exception )
            {
                return null;
            }
        }

        /// <summary>
        /// Represents SparkLine Renderer's CMicroWinLose.
        /// 
        /// This function creates auto sized bitmap.
        /// </summary>
        /// <param name="values">The numeric values to be plotted.</param>
        /// <param name="fontSize">The size of the font.</param>
        /// <param name="colorWinWhisker">The Excel color code of the bars for win Win/Lose charts.</param>
        /// <param name="colorLoseWhisker">The Excel code of the Lose whisker color.</param>
        /// <param name="colorTieWhisker">The Excel code of the Tie Whisker Color.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroWinLose.</returns>
        public static Bitmap CMicroWinLose(double[] values, float fontSize,
                                           int colorWinWhisker, int colorLoseWhisker, int colorTieWhisker, int[] customColorPalette, int colorBackground)
        {
            try
            {
                double[] displayValues = new double[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    if (values[i] > 0)
                    {
                        displayValues[i] = 1;
                    }
                    else if (values[i] < 0)
                    {
                        displayValues[i] = -1;
                    }
                    else
                    {
                        displayValues[i] = 0;
                    }
                }

                var chart = new ColumnsChart
                {
                    Values = displayValues,
                    barColor_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorWinWhisker, customColorPalette)),
                    barColorNegativeValues_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorLoseWhisker, customColorPalette)),
                    barColorZeroValues_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorTieWhisker, customColorPalette)),
                    PlotAreaPadding = new Padding(1),
                    Max = 1,
                    Min = -1
                };

                chart.PlotAreaPadding = new Padding(1);

                if (colorBackground <= 0)
                    chart.PlotAreaBackGroundColor = System.Drawing.Color.White;
                else
                    chart.PlotAreaBackGroundColor = ApiColorTranslator.ApiColorIndexToColor(colorBackground, customColorPalette);

                var bmp = Imager.CreateAutoSizeBitmap(chart, fontSize);
                return bmp;
            }
            catch (Exception )
            {
                return null;
            }
        }

        /// <summary>
        /// Represents SparkLine Renderer's CMicroWinLose.
        /// 
        /// This function needs the specified size.
        /// </summary>
        /// <param name="values">The numeric values to be plotted.</param>
        /// <param name="size">The size.</param>
        /// <param name="colorWinWhisker">The Excel color code of the bars for win Win/Lose charts.</param>
        /// <param name="colorLoseWhisker">The Excel code of the Lose whisker color.</param>
        /// <param name="colorTieWhisker">The Excel code of the Tie Whisker Color.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroWinLose.</returns>
        public static Bitmap CMicroWinLose(double[] values, Size size, int colorWinWhisker, int colorLoseWhisker, int colorTieWhisker,
                  int[] customColorPalette, int colorBackground)
        {
            try
            {
                double[] displayValues = new double[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    if (values[i] > 0)
                    {
                        displayValues[i] = 1;
                    }
                    else if (values[i] < 0)
                    {
                        displayValues[i] = -1;
                    }
                    else
                    {
                        displayValues[i] = 0;
                    }
                }

                var chart = new ColumnsChart
                {
                    Values = displayValues,
                    barColor_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorWinWhisker, customColorPalette)),
                    barColorNegativeValues_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorLoseWhisker, customColorPalette)),
                    barColorZeroValues_ = PickerColor.EmptyToDefault(ApiColorTranslator.ApiColorIndexToColor(colorTieWhisker, customColorPalette)),
                    PlotAreaPadding = new Padding(1),

                    Max = 1,
                    Min = -1
                };

                chart.PlotAreaPadding = new Padding(1);

                if (colorBackground <= 0)
                    chart.PlotAreaBackGroundColor = System.Drawing.Color.White;
                else
                    chart.PlotAreaBackGroundColor = ApiColorTranslator.ApiColorIndexToColor(colorBackground, customColorPalette);

                chart.Width = size.Width;
                chart.Height = size.Height;
                chart.FixedPlotAreaWidth = chart.Width;
                chart.FixedPlotAreaHeight = chart.Height;

                var bmp = Imager.CreateAutoSizeBitmap(chart, 0);
                return bmp;
            }
            catch (Exception )
            {
                return null;
            }
        }

        /// <summary>
        /// Represents SparkLine Renderer's MicroWinLose.
        /// 
        /// This function creates auto sized bitmap. This is the minimum version of CMicroWinLose.
        /// </summary>
        /// <param name="values">The numeric values to be plotted.</param>
        /// <param name="fontSize">The size of the font.</param>
        /// <param name="color">The Excel color code of the bar.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's MicroWinLose.</returns>
        public static Bitmap MicroWinLose(double[] values, float fontSize, int color,
                                          int[] customColorPalette, int colorBackground)
        {
            return CMicroWinLose(values, fontSize, color, color, color,
                                 customColorPalette, colorBackground);
        }

        /// <summary>
        /// Represents SparkLine Renderer's MicroWinLose.
        /// 
        /// This function needs the specified size. This is the minimum version of CMicroWinLose.
        /// </summary>
        /// <param name="values">The numeric values to be plotted.</param>
        /// <param name="size">The size.</param>
        /// <param name="color">The Excel color code of the bar.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's MicroWinLose.</returns>
        public static Bitmap MicroWinLose(double[] values, Size size, int color,
                                          int[] customColorPalette, int colorBackground)
        {
            return CMicroWinLose(values, size, color, color, color,
                                customColorPalette, colorBackground);
        }

        /// <summary>
        /// Represents and changes SparkLine Renderer's CMicroPie.
        /// 
        /// This function creates auto sized bitmap.
        /// </summary>
        /// <param name="values">The numeric values to be plotted.</param>
        /// <param name="fontSize">The size of the font.</param>
        /// <param name="color1">The Excel color code of the first pie.</param>
        /// <param name="color2">The Excel color code of the second pie.</param>
        /// <param name="color3">The Excel color code of the third pie.</param>
        /// <param name="color4">The Excel color code of the fourth pie.</param>
        /// <param name="color5">The Excel color code of the fifth pie.</param>
        /// <param name="color6">The Excel color code of the sixth pie.</param>
        /// <param name="color7">The Excel color code of the seventh pie.</param>
        /// <param name="color8">The Excel color code of the eighth pie.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation and changes SparkLine Renderer's CMicroPie.</returns>
        public static Bitmap CMicroPie(double[] values, float fontSize,
                                       int color1, int color2, int color3, int color4, int color5, int color6, int color7, int color8, int[] customColorPalette, int colorBackground)
        {
            var sparkPie = new SparkPieRenderer();
            try
            {
                sparkPie.Colors[0] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color1);
                sparkPie.Colors[1] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color2);
                sparkPie.Colors[2] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color3);
                sparkPie.Colors[3] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color4);
                sparkPie.Colors[4] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color5);
                sparkPie.Colors[5] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color6);
                sparkPie.Colors[6] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color7);
                sparkPie.Colors[7] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color8);
                sparkPie.Calculate(values);
                return ChartImager.GetBitmap(sparkPie, fontSize, ApiColorTranslator.ColorPaletteToExcelPalette(customColorPalette), ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorBackground));
            }
            catch (Exception )
            {
                return null;
            }
        }

        /// <summary>
        /// Represents and changes SparkLine Renderer's CMicroPie.
        /// 
        /// This function needs the specified size.
        /// </summary>
        /// <param name="values">The numeric values to be plotted.</param>
        /// <param name="size">The size.</param>
        /// <param name="color1">The Excel color code of the first pie.</param>
        /// <param name="color2">The Excel color code of the second pie.</param>
        /// <param name="color3">The Excel color code of the third pie.</param>
        /// <param name="color4">The Excel color code of the fourth pie.</param>
        /// <param name="color5">The Excel color code of the fifth pie.</param>
        /// <param name="color6">The Excel color code of the sixth pie.</param>
        /// <param name="color7">The Excel color code of the seventh pie.</param>
        /// <param name="color8">The Excel color code of the eighth pie.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation and changes SparkLine Renderer's CMicroPie.</returns>
        public static Bitmap CMicroPie(double[] values, Size size,
                                    int color1, int color2, int color3, int color4, int color5, int color6, int color7, int color8, int[] customColorPalette, int colorBackground)
        {
            var sparkPie = new SparkPieRenderer();
            try
            {
                sparkPie.Colors[0] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color1);
                sparkPie.Colors[1] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color2);
                sparkPie.Colors[2] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color3);
                sparkPie.Colors[3] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color4);
                sparkPie.Colors[4] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color5);
                sparkPie.Colors[5] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color6);
                sparkPie.Colors[6] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color7);
                sparkPie.Colors[7] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color8);
                sparkPie.Calculate(values);
                sparkPie.Size = size;

                return ChartImager.GetBitmap(sparkPie, 0, ApiColorTranslator.ColorPaletteToExcelPalette(customColorPalette), ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorBackground));
            }
            catch (Exception )
            {
                return null;
            }
        }

        /// <summary>
        /// Represents and changes SparkLine Renderer's MicroPie.
        /// 
        /// This function creates auto sized bitmap. This is the minimum version of CMicorPie.
        /// </summary>
        /// <param name="value">The numeric values to be plotted.</param>
        /// <param name="fontSize">The size of the font.</param>
        /// <param name="color">The Excel color code of the bar.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation and changes SparkLine Renderer's MicroPie.</returns>
        public static Bitmap MicroPie(double value, float fontSize,
                                      int color, int[] customColorPalette, int colorBackground)
        {
            var sparkPie = new SparkPieRenderer();
            try
            {
                sparkPie.Colors[0] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color);
                sparkPie.Monochrome = true;
                sparkPie.Calculated = true;
                sparkPie.Calculate(new double[]{value});

                return ChartImager.GetBitmap(sparkPie, fontSize, ApiColorTranslator.ColorPaletteToExcelPalette(customColorPalette), ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorBackground));
            }
            catch (Exception )
            {
                return null;
            }
        }

        /// <summary>
        /// Represents and changes SparkLine Renderer's MicroPie.
        /// 
        /// This function needs the specified size. This is the minimum version of CMicroPie.
        /// </summary>
        /// <param name="value">The numeric values to be plotted.</param>
        /// <param name="size">The size.</param>
        /// <param name="color">The Excel color code of the bar.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation and changes SparkLine Renderer's MicroPie.</returns>
        public static Bitmap MicroPie(double value, Size size,
                                      int color, int[] customColorPalette, int colorBackground)
        {
            var sparkPie = new SparkPieRenderer();
            try
            {
                sparkPie.Colors[0] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color);
                sparkPie.Monochrome = true;
                sparkPie.Calculated = true;
                sparkPie.Calculate(new double[] { value });
                sparkPie.Size = size;
                return ChartImager.GetBitmap(sparkPie, 0, ApiColorTranslator.ColorPaletteToExcelPalette(customColorPalette), ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorBackground));
            }
            catch (Exception )
            {
                return null;
            }
        }

        /// <summary>
        /// Represents and changes SparkLine Renderer's CMicroIcon.
        /// 
        /// This function creates auto sized bitmap.
        /// </summary>
        /// <param name="value">The value to be plotted.</param>
        /// <param name="fontSize">The size of the font.</param>
        /// <param name="iconSet">The set of icons to use.</param>
        /// <param name="operatorSet">The set operators to use.</param>
        /// <param name="rangeCount">The numver of ranges to plot.</param>
        /// <param name="border1">The value of the first boundary.</param>
        /// <param name="border2">The value of the second boundary.</param>
        /// <param name="border3">The value of the third boundary.</param>
        /// <param name="border4">The value of the fourth boundary.</param>
        /// <param name="color1">The Excel color cod of the first icon.</param>
        /// <param name="color2">The Excel color code of the second icon.</param>
        /// <param name="color3">The Excel color code of the third icon.</param>
        /// <param name="color4">The Excel color code of the fourth icon.</param>
        /// <param name="color5">The Excel color code of the fifth icon.</param>
        /// <param name="reverseRangeOrder">Boolean value indicating if the ranges are to be put in reverse order.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroIcon.</returns>
        public static Bitmap CMicroIcon(double value, float fontSize, string iconSet, string operatorSet, int rangeCount,
                                        double border1, double border2, double border3, double border4, int color1,  int color2, int color3, int color4, int color5, 
                                        int reverseRangeOrder, int[] customColorPalette, int colorBackground)
        {
            try
            {
                var sparkIconRenderer = new SparkIconRenderer();
                sparkIconRenderer.RangeCount = rangeCount;
                sparkIconRenderer.Borders[0] = border1;
                sparkIconRenderer.Borders[1] = border2;
                sparkIconRenderer.Borders[2] = border3;
                sparkIconRenderer.Borders[3] = border4;
                string[] operators = operatorSet.Split(new char[] { '|' });
                int i = 0;
                foreach (string op in operators)
                {
                    sparkIconRenderer.Operators[i] = op == ">=" ? SparkIconRenderer.OperatorType.greaterThanOrEqual : SparkIconRenderer.OperatorType.greaterThan;
                    i++;
                }

                if (rangeCount < 2) rangeCount = 2;

                else if (rangeCount > 5) rangeCount = 5;
                string[] icons = iconSet.Split(new char[] { '|' });
                if (reverseRangeOrder == 1)
                {
                    i = 0;
                    foreach (string icon in icons)
                    {
                        sparkIconRenderer.Icons[i] = icon;
                        if (i >= rangeCount - 1) break;
                        i++;
                    }
                }
                else
                {
                    i = rangeCount - 1;
                    foreach (string icon in icons)
                    {
                        sparkIconRenderer.Icons[i] = icon;
                        if (i == 0) break;
                        i--;
                    }
                }

                if (reverseRangeOrder==1)
                    {
                        sparkIconRenderer.Colors[0] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color1);
                        sparkIconRenderer.Colors[1] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color2);
                        sparkIconRenderer.Colors[2] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color3);
                        sparkIconRenderer.Colors[3] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color4);
                        sparkIconRenderer.Colors[4] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color5);
                    }
                    else if (rangeCount == 2)
                    {
                        sparkIconRenderer.Colors[0] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color2);
                        sparkIconRenderer.Colors[1] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color1);
                    }
                    else if (rangeCount == 3)
                    {
                        sparkIconRenderer.Colors[0] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color3);
                        sparkIconRenderer.Colors[1] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color2);
                        sparkIconRenderer.Colors[2] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color1);
                    }
                    else if (rangeCount == 4)
                    {
                        sparkIconRenderer.Colors[0] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color4);
                        sparkIconRenderer.Colors[1] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color3);
                        sparkIconRenderer.Colors[2] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color2);
                        sparkIconRenderer.Colors[3] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color1);
                    }
                    else if (rangeCount == 5)
                    {
                        sparkIconRenderer.Colors[0] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color5);
                        sparkIconRenderer.Colors[1] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color4);
                        sparkIconRenderer.Colors[2] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color3);
                        sparkIconRenderer.Colors[3] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color2);
                        sparkIconRenderer.Colors[4] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color1);
                    }
                sparkIconRenderer.Calculate(value);

                return ChartImager.GetBitmap(sparkIconRenderer, fontSize, ApiColorTranslator.ColorPaletteToExcelPalette(customColorPalette), ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorBackground));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Represents and changes SparkLine Renderer's CMicroIcon.
        /// 
        /// This function needs the specified size.
        /// </summary>
        /// <param name="value">The value to be plotted.</param>
        /// <param name="size">The size.</param>
        /// <param name="iconSet">The set of icons to use.</param>
        /// <param name="operatorSet">The set operators to use.</param>
        /// <param name="rangeCount">The numver of ranges to plot.</param>
        /// <param name="border1">The value of the first boundary.</param>
        /// <param name="border2">The value of the second boundary.</param>
        /// <param name="border3">The value of the third boundary.</param>
        /// <param name="border4">The value of the fourth boundary.</param>
        /// <param name="color1">The Excel color cod of the first icon.</param>
        /// <param name="color2">The Excel color code of the second icon.</param>
        /// <param name="color3">The Excel color code of the third icon.</param>
        /// <param name="color4">The Excel color code of the fourth icon.</param>
        /// <param name="color5">The Excel color code of the fifth icon.</param>
        /// <param name="reverseRangeOrder">Boolean value indicating if the ranges are to be put in reverse order.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's CMicroIcon.</returns> 
        public static Bitmap CMicroIcon(double value, Size size, string iconSet, string operatorSet, int rangeCount,
                                double border1, double border2, double border3, double border4, int color1, int color2, int color3, int color4, int color5, 
                                        int reverseRangeOrder, int[] customColorPalette, int colorBackground)
        {
            try
            {
                var sparkIconRenderer = new SparkIconRenderer();

                sparkIconRenderer.RangeCount = rangeCount;
                sparkIconRenderer.Borders[0] = border1;
                sparkIconRenderer.Borders[1] = border2;
                sparkIconRenderer.Borders[2] = border3;
                sparkIconRenderer.Borders[3] = border4;
                string[] operators = operatorSet.Split(new char[] { '|' });
                int i = 0;
                foreach (string op in operators)
                {
                    sparkIconRenderer.Operators[i] = op == ">=" ? SparkIconRenderer.OperatorType.greaterThanOrEqual : SparkIconRenderer.OperatorType.greaterThan;
                    i++;
                }

                rangeCount = rangeCount < 2 ? 2 : rangeCount > 5 ? 5 : rangeCount;

                string[] icons = iconSet.Split(new char[] { '|' });
                if (reverseRangeOrder == 1)
                {
                    i = 0;
                    foreach (string icon in icons)
                    {
                        sparkIconRenderer.Icons[i] = icon;
                        if (i >= rangeCount - 1) break;
                        i++;
                    }
                }
                else
                {
                    i = rangeCount - 1;
                    foreach (string icon in icons)
                    {
                        sparkIconRenderer.Icons[i] = icon;
                        if (i == 0) break;
                        i--;
                    }
                }

                if (reverseRangeOrder == 1)
                {
                    sparkIconRenderer.Colors[0] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color1);
                    sparkIconRenderer.Colors[1] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color2);
                    sparkIconRenderer.Colors[2] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color3);
                    sparkIconRenderer.Colors[3] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color4);
                    sparkIconRenderer.Colors[4] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color5);
                }
                else if (rangeCount == 2)
                {
                    sparkIconRenderer.Colors[0] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color2);
                    sparkIconRenderer.Colors[1] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color1);
                }
                else if (rangeCount == 3)
                {
                    sparkIconRenderer.Colors[0] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color3);
                    sparkIconRenderer.Colors[1] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color2);
                    sparkIconRenderer.Colors[2] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color1);
                }
                else if (rangeCount == 4)
                {
                    sparkIconRenderer.Colors[0] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color4);
                    sparkIconRenderer.Colors[1] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color3);
                    sparkIconRenderer.Colors[2] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color2);
                    sparkIconRenderer.Colors[3] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color1);
                }
                else if (rangeCount == 5)
                {
                    sparkIconRenderer.Colors[0] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color5);
                    sparkIconRenderer.Colors[1] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color4);
                    sparkIconRenderer.Colors[2] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color3);
                    sparkIconRenderer.Colors[3] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color2);
                    sparkIconRenderer.Colors[4] = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color1);
                }
                // Calculate values using renderer 
                sparkIconRenderer.Calculate(value);

                sparkIconRenderer.Size = size;

                // Return image of the sparkline 
                return ChartImager.GetBitmap(sparkIconRenderer, 0, ApiColorTranslator.ColorPaletteToExcelPalette(customColorPalette), ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorBackground));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Represents and changes SparkLine Renderer's MicroAxis.
        /// 
        /// This function creates auto sized bitmap.
        /// </summary>
        /// <param name="fontSize">The size of the font.</param>
        /// <param name="color">The Excel color code of the axis.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="max">The maximum value</param>
        /// <param name="units">The unit value for numbers on the scale.</param>
        /// <param name="width">The width of the graph.</param>
        /// <param name="tickmarkLabelStype">The style of the tickmarks.</param>
        /// <param name="autoRoundMinMax">Boolean value indicating if Min/Max are to be auto-rounded. Note: Min/Max are output parameters.</param>
        /// <param name="autoUnits">Boolean value indicating if unit are to be auto-sized.</param>
        /// <param name="numberTickmarks">The number of tick marks.</param>
        /// <param name="numberFormatTickmarkLabel">String that represents the format of the tickmark label.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's MicroAxis.</returns>
        public static Bitmap MicroAxis(float fontSize, int color, ref double min, ref double max, double units, 
                double width, SparkAxisRenderer.TickmarkLabelStyleType tickmarkLabelStype, 
                bool autoRoundMinMax, bool autoUnits, int numberTickmarks, 
                string numberFormatTickmarkLabel, int[] customColorPalette, int colorBackground)
        {
            try
            {
                var axis = new SparkAxisRenderer();
                axis.TickmarkLabelStyle = tickmarkLabelStype;
                axis.Width = width;
                axis.AutoRoundMinMax = autoRoundMinMax;
                axis.Min = min;
                axis.Max = max;
                axis.Unit = units;
                axis.AutoUnits = autoUnits;
                axis.NumberTickmarks = numberTickmarks;
                axis.NumberFormatTickMarksLabels = numberFormatTickmarkLabel;
                axis.Monochrome = false;
                axis.Color = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color);

                axis.Calculate(-1);

                if (axis.AutoRoundMinMax)
                {
                    min = axis.Min;
                    max = axis.Max;
                }

                return ChartImager.GetBitmap(axis, fontSize, ApiColorTranslator.ColorPaletteToExcelPalette(customColorPalette), ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorBackground));
            }
            catch (Exception )
            {
                return null;
            }
        }

        /// <summary>
        /// Represents and changes SparkLine Renderer's MicroAxis.
        /// 
        /// This function needs the specified size.
        /// </summary>
        /// <param name="size">The size.</param>
        /// <param name="color">The Excel color code of the axis.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="max">The maximum value</param>
        /// <param name="units">The unit value for numbers on the scale.</param>
        /// <param name="width">The width of the graph.</param>
        /// <param name="tickmarkLabelStype">The style of the tickmarks.</param>
        /// <param name="autoRoundMinMax">Boolean value indicating if Min/Max are to be auto-rounded. Note: Min/Max are output parameters.</param>
        /// <param name="autoUnits">Boolean value indicating if unit are to be auto-sized.</param>
        /// <param name="numberTickmarks">The number of tick marks.</param>
        /// <param name="numberFormatTickmarkLabel">String that represents the format of the tickmark label.</param>
        /// <param name="customColorPalette">The array of custom color palette of 56 colors.</param>
        /// <param name="colorBackground">The Excel color code of the background.</param>
        /// <returns>Representation of the SparkLine Renderer's MicroAxis.</returns>
        public static Bitmap MicroAxis(Size size, int color, ref double min, ref double max, double units,
                  double width, SparkAxisRenderer.TickmarkLabelStyleType tickmarkLabelStype,
                  bool autoRoundMinMax, bool autoUnits, int numberTickmarks,
                  string numberFormatTickmarkLabel, int[] customColorPalette, int colorBackground)
        {
            try
            {
                var axis = new SparkAxisRenderer();
                axis.TickmarkLabelStyle = tickmarkLabelStype;
                axis.Width = width;
                axis.AutoRoundMinMax = autoRoundMinMax;
                axis.Min = min;
                axis.Max = max;
                axis.Unit = units;
                axis.AutoUnits = autoUnits;
                axis.NumberTickmarks = numberTickmarks;
                axis.NumberFormatTickMarksLabels = numberFormatTickmarkLabel;
                axis.Monochrome = false;
                axis.Color = ApiColorTranslator.ApiColorIndexToPickerColorIndex(color);
                
                // for Reporting Services, the size is 15 times the width
                if (ImageSettings.GetInstance().IsReportingServices == true)
                    axis.Width = size.Width / 15;
                axis.Calculate(-1);

                if (axis.AutoRoundMinMax)
                {
                    min = axis.Min;
                    max = axis.Max;
                }
                axis.Size = size;

                return ChartImager.GetBitmap(axis, 0, ApiColorTranslator.ColorPaletteToExcelPalette(customColorPalette), ApiColorTranslator.ApiColorIndexToPickerColorIndex(colorBackground));
            }
            catch (Exception )
            {
                return null;
            }
        }
    }
}
