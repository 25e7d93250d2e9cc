/*
 * Converts the positional string parameters of a sparkline formula into settings on
 * BraneTia.Drawing renderer objects, and turns those renderers into preview images. Each Write*
 * method reads fixed indices of one string array and converts entries with ColorIndexFromString,
 * GetInt, GetLong, GetDouble or GetDoubleNullable, which return defaults instead of throwing. The
 * UpdateChartPreview overloads choose a renderer by chart type, fill it through the matching
 * Write* method, then compute the chart string, colour formatters and a Metafile or Bitmap,
 * handing them back through ref parameters. The qualitative-range helpers convert between a
 * braced, separator-delimited list such as {0;0.8;1.2;2} and either numeric text boxes or a double
 * array. State shared by all callers lives in the static palette and in two optional static
 * delegates, which get the first attempt at resolving any string before numeric parsing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using BraneTia.Drawing; // BraneTia.Drawing
using BraneTia;

namespace BraneTiaUI
{
  /// <summary>
  /// Almost every member is static; GetSparkRenderer alone needs an instance.
  /// </summary>
  public class Util
  {
    #region publics

    /// <summary>
    /// Hook that tries to resolve a range string into several numbers; returning false means the
    /// string was not handled.
    /// </summary>
    public delegate bool GetArrayFromRangeStringDelegate(out double[] values, string rangeString);
    /// <summary>
    /// Null until assigned elsewhere. When set, SetQualRangesArrayFromParameterString uses it for
    /// any range text that is not a braced literal list.
    /// </summary>
    public static GetArrayFromRangeStringDelegate getArrayFromRangeStringDelegate = null;

    /// <summary>
    /// Hook that tries to resolve a string to a single number; returning false means the string was
    /// not handled.
    /// </summary>
    public delegate bool GetValueFromRangeStringDelegate(out double value, string rangeString);
    /// <summary>
    /// When set and returning true, GetLong, GetInt, GetDouble and GetDoubleNullable return its
    /// value before any numeric parsing. A string that would also parse as a number therefore takes
    /// the delegate's value.
    /// </summary>
    public static GetValueFromRangeStringDelegate getValueFromRangeStringDelegate = null;

    /// <summary>
    /// The getter returns the shared array itself and the setter stores the caller's array without
    /// copying. Writes made through either reference change the palette every caller sees.
    /// </summary>
    public static int[] ExcelColors
    {
      get
      {
        return excelColors;
      }
      set
      {
        excelColors = value;
      }
    }

    #endregion

    #region statics

    /// <summary>
    /// Default palette table behind ExcelColors. Its entries are used as given and not interpreted
    /// here.
    /// </summary>
    static int[] excelColors = new int[]
		{100, 16777315, 355, 65380, 16711780, 65635, 16712035, 16777060, 228,
		    32868, 8388708, 32996, 8388836, 8421476, 12632356, 8421604,
		    16751101, 6697981, 13434979, 16777264, 6684874, 8421731, 13395556,
        16764208, 8388708, 16712035, 65635, 16777060, 8388836, 228,
		    8421476, 16711780, 16764004, 16777264, 13434928, 10092643, 16764157,
        13408867, 16751152, 10079587, 16737943, 13421719, 52477,
        52579, 39523, 26467, 10053322, 9869050, 6697828, 6723991,
        13156, 13207, 13309, 6697981, 10040215, 3355543, };

    #endregion

    #region Static public methods to set properties of object from formula parameters

    /// <summary>
    /// Reads parameters 0 through 18, so the array must have at least 19 entries. Conversions fall
    /// back to defaults, but a short array or a malformed stat expression throws to the caller.
    /// </summary>
    public static void WriteLineChart(SparkLineRenderer sparkLineRenderer, string[] parameters, System.Globalization.NumberFormatInfo numberFormat)
    {
      sparkLineRenderer.LineColor = ColorIndexFromString(parameters[0]);

      sparkLineRenderer.PointColor = ColorIndexFromString(parameters[1]);
      sparkLineRenderer.AxisColor = ColorIndexFromString(parameters[2]);
      // Blank or non-numeric text gives an axis period of 1.
      sparkLineRenderer.AxisPeriod = GetLong(parameters[3], 1, numberFormat);
      // The parsed integer is cast straight to the enum; blank text gives value 1.
      sparkLineRenderer.LineType = (SparkLineRenderer.LineTypeValues)GetInt(parameters[4], 1, numberFormat);

      sparkLineRenderer.ScaleFactor = GetInt(parameters[5], 1, numberFormat);
      sparkLineRenderer.OpenColor = ColorIndexFromString(parameters[6]);
      sparkLineRenderer.CloseColor = ColorIndexFromString(parameters[7]);
      sparkLineRenderer.LowColor = ColorIndexFromString(parameters[8]);
      sparkLineRenderer.HighColor = ColorIndexFromString(parameters[9]);
      sparkLineRenderer.NormalBandRangeColor = ColorIndexFromString(parameters[10]);

      // Each band bound is a one-element array, so the renderer receives a single lower and a
      // single upper value.
      double[] lowerBound = new double[1];
      double[] upperBound = new double[1];
      // Text starting with "@AVG" selects a band derived from statistics. Parameter 11 only picks
      // the mode here; its own offset is not read.
      if (HasStatFunction(StripQuotes(parameters[11])))
      {
        sparkLineRenderer.NormalBandType = SparkLineRenderer.NormalBandTypeValues.Stats;
        // Both bounds take the offset from parameter 12. For "@AVG(1,1)+0.5" both become 0.5. The
        // null format means double.Parse uses the current culture.
        lowerBound[0] = GetStatFunctionStdFactor(StripQuotes(parameters[12]), null); // last argument in @AVG(1,1)+0.5
        upperBound[0] = lowerBound[0];
      }
      else
      {
        // Fixed-value band: both bounds are parsed as plain numbers and default to 0.0.
        sparkLineRenderer.NormalBandType = SparkLineRenderer.NormalBandTypeValues.Values;
        lowerBound[0] = GetDouble(parameters[11], 0.0, numberFormat);
        upperBound[0] = GetDouble(parameters[12], 0.0, numberFormat);
      }

      sparkLineRenderer.LowerBoundNormalBandRange = lowerBound;
      sparkLineRenderer.UpperBoundNormalBandRange = upperBound;

      sparkLineRenderer.ReferenceValueColor = ColorIndexFromString(parameters[13]);

      // For a stat reference line the value stays at the array's default 0; only a literal number
      // is parsed.
      double[] referenceValue = new double[1];

      if (HasStatFunction(StripQuotes(parameters[14])))
      {
        sparkLineRenderer.ReferenceLineType = SparkLineRenderer.ReferenceLineTypeValues.Stats;
      }
      else
      {
        sparkLineRenderer.ReferenceLineType = SparkLineRenderer.ReferenceLineTypeValues.Values;
        referenceValue[0] = GetDouble(parameters[14], 0.0, numberFormat);
      }

      sparkLineRenderer.ReferenceValue = referenceValue;

      // Blank or non-numeric text yields null here rather than 0. Only an exception falls back to
      // the default, which is also null.
      sparkLineRenderer.Minimum = GetDoubleNullable(parameters[15], null, numberFormat);
      sparkLineRenderer.Maximum = GetDoubleNullable(parameters[16], null, numberFormat);

      sparkLineRenderer.AreaColor = ColorIndexFromString(parameters[17]);

      sparkLineRenderer.MissingValueHandling = (SparkLineRenderer.MissingValueHandlingType)GetInt(parameters[18], 1, numberFormat);

      // Exact string comparison decides the final mode and replaces the cast assignment above. "0"
      // gives DoNotPlot and "2" gives InterpretValues. Everything else, including "2.0" or " 2",
      // gives UseZeros.
      if (parameters[18] == "0") // don't plot
      {
        sparkLineRenderer.MissingValueHandling = SparkLineRenderer.MissingValueHandlingType.DoNotPlot;
      }
      else if (parameters[18] == "2") // interpret
      {
        sparkLineRenderer.MissingValueHandling = SparkLineRenderer.MissingValueHandlingType.InterpretValues;
      }
      else // "1" for zeros, or anything else
      {
        sparkLineRenderer.MissingValueHandling = SparkLineRenderer.MissingValueHandlingType.UseZeros;
      }
    }

    /// <summary>
    /// Reads parameters 0 through 12. The layout parallels the line chart but puts separate
    /// negative-value colours at 1 and 3.
    /// </summary>
    public static void WriteColumnsChart(SparkColumnsRenderer sparkColumnsRenderer, string[] parameters, System.Globalization.NumberFormatInfo numberFormat)
    {
      sparkColumnsRenderer.BarColor = ColorIndexFromString(parameters[0]);
      sparkColumnsRenderer.BarColorNegativeValues = ColorIndexFromString(parameters[1]);

      sparkColumnsRenderer.AxisColor = ColorIndexFromString(parameters[2]);
      sparkColumnsRenderer.AxisColorNegativeValue = ColorIndexFromString(parameters[3]);

      sparkColumnsRenderer.AxisPeriod = GetLong(parameters[4], 1, numberFormat);

      sparkColumnsRenderer.OpenColor = ColorIndexFromString(parameters[5]);
      sparkColumnsRenderer.CloseColor = ColorIndexFromString(parameters[6]);
      sparkColumnsRenderer.LowColor = ColorIndexFromString(parameters[7]);
      sparkColumnsRenderer.HighColor = ColorIndexFromString(parameters[8]);
      sparkColumnsRenderer.ReferenceValueColor = ColorIndexFromString(parameters[9]);

      // With an "@AVG" reference the value stays 0; a literal is parsed with 0.0 as its default.
      double[] referenceValue = new double[1];
      if (HasStatFunction(StripQuotes(parameters[10])))
      {
        sparkColumnsRenderer.ReferenceLineType = SparkColumnsRenderer.ReferenceLineTypeValues.Stats;
      }
      else
      {
        sparkColumnsRenderer.ReferenceLineType = SparkColumnsRenderer.ReferenceLineTypeValues.Values;
        referenceValue[0] = GetDouble(parameters[10], 0.0, numberFormat);
      }

      sparkColumnsRenderer.ReferenceValue = referenceValue;

      // Blank or non-numeric bounds become null.
      sparkColumnsRenderer.Minimum = GetDoubleNullable(parameters[11], null, numberFormat);
      sparkColumnsRenderer.Maximum = GetDoubleNullable(parameters[12], null, numberFormat);
    }

    /// <summary>
    /// Only the first three parameters are read, as whisker colours for win, lose and tie.
    /// numberFormat is not used.
    /// </summary>
    public static void WriteWinLoseChart(SparkWinLoseRenderer sparkWinLoseRenderer, string[] parameters, System.Globalization.NumberFormatInfo numberFormat)
    {
      sparkWinLoseRenderer.WinWhiskerColor = ColorIndexFromString(parameters[0]);
      sparkWinLoseRenderer.LoseWhiskerColor = ColorIndexFromString(parameters[1]);
      sparkWinLoseRenderer.TieWhiskerColor = ColorIndexFromString(parameters[2]);
    }

    /// <summary>
    /// Sets eight slice colours. A blank, non-integer or out-of-range entry gives palette index 17
    /// to 24 for the corresponding slot. For example, an empty parameters[3] gives Colors[3] = 20.
    /// </summary>
    public static void WritePieChart(SparkPieRenderer sparkPieRenderer, string[] parameters, System.Globalization.NumberFormatInfo numberFormat)
    {
      sparkPieRenderer.Colors[0] = ColorIndexFromString(parameters[0], 17);
      sparkPieRenderer.Colors[1] = ColorIndexFromString(parameters[1], 18);
      sparkPieRenderer.Colors[2] = ColorIndexFromString(parameters[2], 19);
      sparkPieRenderer.Colors[3] = ColorIndexFromString(parameters[3], 20);
      sparkPieRenderer.Colors[4] = ColorIndexFromString(parameters[4], 21);
      sparkPieRenderer.Colors[5] = ColorIndexFromString(parameters[5], 22);
      sparkPieRenderer.Colors[6] = ColorIndexFromString(parameters[6], 23);
      sparkPieRenderer.Colors[7] = ColorIndexFromString(parameters[7], 24);
    }

    /// <summary>
    /// Parameter layout: 0 holds icon names, 1 holds operators, 2 the range count, 3-6 the borders
    /// and 7-11 the colours.
    /// </summary>
    public static void WriteIconChart(SparkIconRenderer sparkIconRenderer, string[] formulaParameters, System.Globalization.NumberFormatInfo numberFormat)
    {
      // Quotes are removed before splitting on '|'. For example, "\">|<\"" becomes ">|<" and then
      // [">", "<"].
      string opStr = StripQuotes(formulaParameters[1]);

      string[] operators = opStr.Split('|');
      // The loop stops at four operators or at the end of the split list, whichever comes first.
      for (int i = 0; (i != 4) && (i != 1 + operators.GetUpperBound(0)); i++)
      {
        // Only an exact ">" gives GreaterThan. Any other token, including ">=" or an empty one,
        // gives LessThan.
        sparkIconRenderer.Operators[i] = (operators[i] == ">") ? SparkIconRenderer.OperatorType.GreaterThan : SparkIconRenderer.OperatorType.LessThan;
      }

      string iconsStr = StripQuotes(formulaParameters[0]);
      string[] icons = iconsStr.Split('|');
      // Icons are applied only when the split gives at least two names. A single name leaves every
      // icon at the renderer's default.
      if ((icons != null) && (icons.GetUpperBound(0) > 0))
      {
        for (int i2 = 0; (i2 != 5) && (i2 != 1 + icons.GetUpperBound(0)); i2++)
        {
          // At most five icons are applied. Names not found in IconCodes leave that slot
          // unchanged.
          if (SparkIconRenderer.IconCodes.ContainsKey(icons[i2]) && (SparkIconRenderer.IconCodes.ContainsKey(icons[i2])))
          {
            sparkIconRenderer.Icons[i2] = icons[i2];
          }
        }
      }
      // The range count is kept between 2 and 5. "" or "-1" gives 2; "1", "0" or non-numeric text
      // (default 0) gives 2; "7" gives 5.
      int rangeCount;
      if (IsNa(formulaParameters[2]))
      {
        rangeCount = 2;
      }
      else
      {
        rangeCount = GetInt(formulaParameters[2], 0, numberFormat);
        if (rangeCount <= 1)
        {
          rangeCount = 2;
        }
        else if (rangeCount > 5)
        {
          rangeCount = 5;
        }
      }
      sparkIconRenderer.RangeCount = rangeCount;

      // Four border values, each defaulting to 0.0 when blank or non-numeric.
      sparkIconRenderer.Borders[0] = GetDouble(formulaParameters[3], 0.0, numberFormat);
      sparkIconRenderer.Borders[1] = GetDouble(formulaParameters[4], 0.0, numberFormat);
      sparkIconRenderer.Borders[2] = GetDouble(formulaParameters[5], 0.0, numberFormat);
      sparkIconRenderer.Borders[3] = GetDouble(formulaParameters[6], 0.0, numberFormat);

      // Five icon colours, with palette defaults 2, 22, 3, 1 and 1.
      sparkIconRenderer.Colors[0] = ColorIndexFromString(formulaParameters[7], 2);
      sparkIconRenderer.Colors[1] = ColorIndexFromString(formulaParameters[8], 22);
      sparkIconRenderer.Colors[2] = ColorIndexFromString(formulaParameters[9], 3);
      sparkIconRenderer.Colors[3] = ColorIndexFromString(formulaParameters[10], 1);
      sparkIconRenderer.Colors[4] = ColorIndexFromString(formulaParameters[11], 1);
    }

    /// <summary>
    /// Uses the same parameter array as WriteBarChart. The axis reads indices 16 to 21, and it
    /// takes its width from index 1, which the bar chart also uses.
    /// </summary>
    public static void WriteBarChartAxis(SparkAxisRenderer sparkAxisRenderer, string[] parameters, System.Globalization.NumberFormatInfo numberFormat)
    {
      sparkAxisRenderer.TickmarkLabelStyle = (SparkAxisRenderer.TickmarkLabelStyleType)GetInt(parameters[16], 0, numberFormat);
      sparkAxisRenderer.Min = GetDouble(parameters[17], 0.0, numberFormat);
      sparkAxisRenderer.Max = GetDouble(parameters[18], 0.0, numberFormat);
        
      // "" or "-1" turns on automatic units. Otherwise an explicit unit is set and AutoUnits is
      // left as it was.
      if (IsNa(parameters[19]))
      {
        sparkAxisRenderer.AutoUnits = true;
      }
      else
      {
        sparkAxisRenderer.Unit = GetDouble(parameters[19], 0.0, numberFormat);
      }
      sparkAxisRenderer.NumberTickmarks = GetInt(parameters[20], 0, numberFormat);
      sparkAxisRenderer.NumberFormatTickMarksLabels = parameters[21];
      // The axis width is the same parameters[1] value that WriteBarChart gives the bars.
      sparkAxisRenderer.Width = GetInt(parameters[1], 0, numberFormat);
    }

    /// <summary>
    /// Uses the same array as WriteBulletGraph. The axis reads 16 to 19 and takes its width from
    /// parameters[8], which the bullet graph uses too.
    /// </summary>
    public static void WriteBulletGraphAxis(SparkAxisRenderer sparkAxisRenderer, string[] parameters, System.Globalization.NumberFormatInfo numberFormat)
    {
      sparkAxisRenderer.TickmarkLabelStyle = (SparkAxisRenderer.TickmarkLabelStyleType)GetInt(parameters[16], 0, numberFormat);
      if (IsNa(parameters[17]))
      {
        sparkAxisRenderer.AutoUnits = true;
      }
      else
      {
        sparkAxisRenderer.Unit = GetDouble(parameters[17], 0.0, numberFormat);
      }
      sparkAxisRenderer.NumberTickmarks = GetInt(parameters[18], 0, numberFormat);
      sparkAxisRenderer.NumberFormatTickMarksLabels = parameters[19];
      // The axis width comes from parameters[8], the same index that sets the bullet graph's
      // width.
      sparkAxisRenderer.Width = GetInt(parameters[8], 0, numberFormat);
    }

    /// <summary>
    /// The values become the qualitative ranges. Parameters 0 to 15 set layout, colours and data
    /// labels.
    /// </summary>
    public static void WriteBarChart(SparkBarRenderer sparkBarRenderer, string[] parameters, double[] values, System.Globalization.NumberFormatInfo numberFormat)
    {
      // The copy has the same length as values, so an empty input gives an empty range array.
      double[] rangeValues = new double[values.GetLength(0)];
      if (rangeValues.Length > 0)
      {
        rangeValues[0] = 0;
      }
      for (int i = 0; i <= values.GetUpperBound(0); i++)
      {
        rangeValues[i] = values[i];
      }

      sparkBarRenderer.QualitativeRanges = rangeValues;

      // Only the exact string "1" turns on 100% stacking.
      sparkBarRenderer.Stacked100Percent = parameters[0] == "1";
      sparkBarRenderer.Width = GetInt(parameters[1], 0, numberFormat);
      sparkBarRenderer.WidthCell = 10;

      sparkBarRenderer.Colors[0] = ColorIndexFromString(parameters[2], 17);
      sparkBarRenderer.Colors[1] = ColorIndexFromString(parameters[3], 18);
      sparkBarRenderer.Colors[2] = ColorIndexFromString(parameters[4], 19);
      sparkBarRenderer.Colors[3] = ColorIndexFromString(parameters[5], 20);
      sparkBarRenderer.Colors[4] = ColorIndexFromString(parameters[6], 21);
      sparkBarRenderer.Colors[5] = ColorIndexFromString(parameters[7], 22);
      sparkBarRenderer.Colors[6] = ColorIndexFromString(parameters[8], 23);
      sparkBarRenderer.Colors[7] = ColorIndexFromString(parameters[9], 24);

      // The alignment code is "1" or "" for Outside and "2" for Center. Any other text, such as
      // "3" or "x", gives Inside.
      if ((parameters[10] == "1") || parameters[10] == "")
      {
        sparkBarRenderer.DataLabelAlignment = SparkFormattedRenderer.DataLabelAlignmentType.Outside;
      }
      else if (parameters[10] == "2")
      {
        sparkBarRenderer.DataLabelAlignment = SparkFormattedRenderer.DataLabelAlignmentType.Center;
      }
      else
      {
        sparkBarRenderer.DataLabelAlignment = SparkFormattedRenderer.DataLabelAlignmentType.Inside;
      }

      sparkBarRenderer.DataLabelColor = ColorIndexFromString(parameters[11]);
      // An empty format becomes "0.00". Quotes are removed in either case.
      sparkBarRenderer.DataLabelFormatString = StripQuotes(parameters[12] == "" ? "0.00" : parameters[12]);
      sparkBarRenderer.DataLabelFontName = StripQuotes(parameters[13] == "" ? "Arial" : parameters[13]);
      sparkBarRenderer.DataLabelFontSize = GetDouble(parameters[14], 10, numberFormat);
      sparkBarRenderer.ShowZeroBars = (parameters[15] == "1");
    }

    /// <summary>
    /// Reads parameters 0 to 14. Parameter 1 is a qualitative-range list such as {0;0.8;1.2;2},
    /// parsed with listSeperator.
    /// </summary>
    public static void WriteBulletGraph(BulletGraphRenderer bulletGraphRenderer, string[] parameters, System.Globalization.NumberFormatInfo numberFormat, string listSeperator)
    {
      bulletGraphRenderer.PerformanceColor = ColorIndexFromString(parameters[0]);

      int count;
      double[] rangeArray;
      // The range count is not used; the array length carries the same information.
      SetQualRangesArrayFromParameterString(out count, out rangeArray, parameters[1], numberFormat, listSeperator);
      bulletGraphRenderer.QualitativeRanges = rangeArray;

      bulletGraphRenderer.Colors[0] = ColorIndexFromString(parameters[2], 16);
      bulletGraphRenderer.Colors[1] = ColorIndexFromString(parameters[3], 48);
      bulletGraphRenderer.Colors[2] = ColorIndexFromString(parameters[4], 15);
      bulletGraphRenderer.Colors[3] = ColorIndexFromString(parameters[5], 20);
      bulletGraphRenderer.Colors[4] = ColorIndexFromString(parameters[6], 21);

      // "", "-1" or "0" gives Vertical; anything else gives Horizontal.
      if (IsNa(parameters[7]) || (parameters[7] == "0"))
      {
        bulletGraphRenderer.BulletGraphType = BulletGraphRenderer.BulletGraphTypeType.Vertical;
      }
      else
      {
        bulletGraphRenderer.BulletGraphType = BulletGraphRenderer.BulletGraphTypeType.Horizontal;
      }

      // The width is shared with WriteBulletGraphAxis through parameters[8]. The cell width is
      // fixed at 10.
      bulletGraphRenderer.Width = GetInt(parameters[8], 0, numberFormat);
      bulletGraphRenderer.WidthCell = 10;

      bulletGraphRenderer.ReferenceValueColor = ColorIndexFromString(parameters[9]);
      bulletGraphRenderer.ReferenceValue = GetDouble(parameters[10], 0.0, numberFormat);

      bulletGraphRenderer.ProjectionColor = ColorIndexFromString(parameters[11]);
      bulletGraphRenderer.ProjectionValue = GetDouble(parameters[12], 0.0, numberFormat);

      bulletGraphRenderer.ReferenceValue2Color = ColorIndexFromString(parameters[13]);
      bulletGraphRenderer.ReferenceValue2 = GetDouble(parameters[14], 0.0, numberFormat);
    }
    #endregion

    #region update chart preview: Metafile, Bitmap

    /// <summary>
    /// values must not be null, because it is cloned without a check. Each branch sets font_ first
    /// and runs its Write* call outside the try. It then computes chartString, colorFormatters and
    /// image in that order inside the try. If a step in the try throws, the later ref outputs keep
    /// their previous values while font_ is already replaced. Chart types with no branch leave
    /// every output unchanged.
    /// </summary>
    public static void UpdateChartPreview(SparkRenderer.ChartType chartType_, string[] formulaParameters, double[] values, ref Metafile image, ref string chartString, ref ColorFormatters colorFormatters, ref Font font_, int[] excelColors, System.Globalization.NumberFormatInfo numberFormat, string listSeperator)
    {
      // The clone keeps the renderers from changing the caller's array.
      double[] vals = (double[])values.Clone();

      if ((chartType_ == SparkRenderer.ChartType.LineChart) || (chartType_ == SparkRenderer.ChartType.LineChartWithDots))
      {
        // Each chart type gets its own 12-point font, and the image is scaled by that size.
        font_ = new System.Drawing.Font("Micro Line Charts 3.0", 12.0f);

        SparkLineRenderer sparkLineRenderer = new SparkLineRenderer();
        WriteLineChart(sparkLineRenderer, formulaParameters, numberFormat);
        try
        {
          chartString = sparkLineRenderer.Calculate(vals);
          colorFormatters = sparkLineRenderer.Formatters;
          LineChart lineChart = new LineChart(sparkLineRenderer, excelColors);
          image = Imager.CreateMetaFile(lineChart, font_.Size);
        }
        catch
        {
        }
      }
      else if (chartType_ == SparkRenderer.ChartType.ColumnsChart)
      {
        font_ = new System.Drawing.Font("Micro Columns Charts 3.0", 12.0f);

        SparkColumnsRenderer sparkColumnsRenderer = new SparkColumnsRenderer();
        WriteColumnsChart(sparkColumnsRenderer, formulaParameters, numberFormat);
        try
        {
          chartString = sparkColumnsRenderer.Calculate(vals);
          colorFormatters = sparkColumnsRenderer.Formatters;
          ColumnsChart columnsChart = new ColumnsChart(sparkColumnsRenderer, excelColors);
          image = Imager.CreateMetaFile(columnsChart, font_.Size);
        }
        catch
        {
        }
      }
      else if (chartType_ == SparkRenderer.ChartType.WinLoseChart)
      {
        font_ = new System.Drawing.Font("Micro WinLose Charts 3.0", 12.0f);

        SparkWinLoseRenderer sparkWinLoseRenderer = new SparkWinLoseRenderer();
        WriteWinLoseChart(sparkWinLoseRenderer, formulaParameters, numberFormat);
        try
        {
          chartString = sparkWinLoseRenderer.Calculate(vals);
          colorFormatters = sparkWinLoseRenderer.Formatters;
          ColumnsChart columnsChart = new ColumnsChart(sparkWinLoseRenderer, excelColors);
          image = Imager.CreateMetaFile(columnsChart, font_.Size);
        }
        catch
        {
        }
      }
      else if (chartType_ == SparkRenderer.ChartType.IconChart)
      {
        font_ = new System.Drawing.Font("Micro Icon Charts 3.0", 12.0f);

        SparkIconRenderer sparkIconRenderer = new SparkIconRenderer();
        WriteIconChart(sparkIconRenderer, formulaParameters, numberFormat);
        try
        {
          // The icon chart is calculated with -1 rather than with the data values.
          chartString = sparkIconRenderer.Calculate(-1);
          colorFormatters = sparkIconRenderer.Formatters;
          IconChart iconChart = new IconChart(sparkIconRenderer, excelColors);
          // The size is passed as a literal 12.0f, which equals font_.Size here.
          image = Imager.CreateMetaFile(iconChart, 12.0f);
        }
        catch
        {
        }
      }
      else if (chartType_ == SparkRenderer.ChartType.PieChart)
      {
        font_ = new System.Drawing.Font("Micro Pie Charts 3.0", 12.0f);

        SparkPieRenderer sparkPieRenderer = new SparkPieRenderer();
        WritePieChart(sparkPieRenderer, formulaParameters, numberFormat);
        try
        {
          chartString = sparkPieRenderer.Calculate(vals);
          colorFormatters = sparkPieRenderer.Formatters;
          PieChart iconChart = new PieChart(sparkPieRenderer, excelColors);
          image = Imager.CreateMetaFile(iconChart, font_.Size);
        }
        catch
        {
        }
      }
      else if (chartType_ == SparkRenderer.ChartType.BarChart)
      {
        font_ = new System.Drawing.Font("Micro Bar Charts 3.0", 12.0f);

        SparkBarRenderer sparkBarRenderer = new SparkBarRenderer();
        WriteBarChart(sparkBarRenderer, formulaParameters, vals, numberFormat);
        try
        {
          chartString = sparkBarRenderer.Calculate(-1);
          colorFormatters = sparkBarRenderer.Formatters;
          BarChart barChart = new BarChart(sparkBarRenderer, excelColors);
          image = Imager.CreateMetaFile(barChart, font_.Size);
        }
        catch
        {
        }
      }
      else if (chartType_ == SparkRenderer.ChartType.BoxPlotChart)
      {
        font_ = new System.Drawing.Font("Micro BoxPlot Charts 3.0", 12.0f);

        // The box plot has no Write* step and no Calculate call, so chartString stays as passed
        // in. Only the formatters and image are produced.
        SparkBoxPlotRenderer sparkBoxPlotRenderer = new SparkBoxPlotRenderer();
        try
        {
          colorFormatters = sparkBoxPlotRenderer.Formatters;
          BoxPlot boxPlotChart = new BoxPlot(sparkBoxPlotRenderer, excelColors);
          image = Imager.CreateMetaFile(boxPlotChart, font_.Size);
        }
        catch
        {
        }
      }
      else if (chartType_ == SparkRenderer.ChartType.BulletGraph)
      {
        font_ = new Font("Micro Bar Charts 3.0", 12.0f);

        var bulletGraphRenderer = new BulletGraphRenderer();
        WriteBulletGraph(bulletGraphRenderer, formulaParameters, numberFormat, listSeperator);
        try
        {
          // The bullet graph uses only the first value. Empty values throw inside the try and
          // leave chartString, colorFormatters and image unchanged.
          chartString = bulletGraphRenderer.Calculate(vals[0]);
          colorFormatters = bulletGraphRenderer.Formatters;
          BulletGraph bulletGraph = new BulletGraph(bulletGraphRenderer, excelColors);
          image = Imager.CreateMetaFile(bulletGraph, font_.Size);
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// This is the Bitmap version of the preview. A null values array returns at once with every
    /// output untouched. The box plot has no branch here.
    /// </summary>
    public static void UpdateChartPreview(SparkRenderer.ChartType chartType_, string[] formulaParameters, double[] values, ref Bitmap image, ref string chartString, ref ColorFormatters colorFormatters, ref System.Drawing.Font font_, int[] excelColors, System.Globalization.NumberFormatInfo numberFormat, string listSeperator)
    {
      if (values == null)
      {
        return;
      }

      double[] vals = (double[])values.Clone();

      if ((chartType_ == SparkRenderer.ChartType.LineChart) || (chartType_ == SparkRenderer.ChartType.LineChartWithDots))
      {
        font_ = new Font("Micro Line Charts 3.0", 12.0f);

        var sparkLineRenderer = new SparkLineRenderer();
        WriteLineChart(sparkLineRenderer, formulaParameters, numberFormat);
        try
        {
          chartString = sparkLineRenderer.Calculate(vals);
          colorFormatters = sparkLineRenderer.Formatters;
          // The line, columns, win/lose and pie charts are rendered at height 20; the bar, bullet
          // and icon charts use the font size for both arguments.
          image = ChartImager.GetInterpolatedBitmap(sparkLineRenderer, font_.Size, 20f, excelColors);
        }
        catch
        {
        }
      }
      else if (chartType_ == SparkRenderer.ChartType.ColumnsChart)
      {
        font_ = new Font("Micro Columns Charts 3.0", 12.0f);

        SparkColumnsRenderer sparkColumnsRenderer = new SparkColumnsRenderer();
        WriteColumnsChart(sparkColumnsRenderer, formulaParameters, numberFormat);
        try
        {
          chartString = sparkColumnsRenderer.Calculate(vals);
          colorFormatters = sparkColumnsRenderer.Formatters;
          image = ChartImager.GetInterpolatedBitmap(sparkColumnsRenderer, font_.Size, 20f, excelColors);
        }
        catch
        {
        }
      }
      else if (chartType_ == SparkRenderer.ChartType.WinLoseChart)
      {
        font_ = new Font("Micro WinLose Charts 3.0", 12.0f);

        SparkWinLoseRenderer sparkWinLoseRenderer = new SparkWinLoseRenderer();
        WriteWinLoseChart(sparkWinLoseRenderer, formulaParameters, numberFormat);
        try
        {
          chartString = sparkWinLoseRenderer.Calculate(vals);
          colorFormatters = sparkWinLoseRenderer.Formatters;
          image = ChartImager.GetInterpolatedBitmap(sparkWinLoseRenderer, font_.Size, 20f, excelColors);
        }
        catch
        {
        }
      }
      else if (chartType_ == SparkRenderer.ChartType.PieChart)
      {
        font_ = new Font("Micro Pie Charts 3.0", 12.0f);

        SparkPieRenderer sparkPieRenderer = new SparkPieRenderer();
        WritePieChart(sparkPieRenderer, formulaParameters, numberFormat);
        try
        {
          chartString = sparkPieRenderer.Calculate(vals);
          colorFormatters = sparkPieRenderer.Formatters;
          image = ChartImager.GetInterpolatedBitmap(sparkPieRenderer, font_.Size, 20f, excelColors);
        }
        catch
        {
        }
      }
      else if (chartType_ == SparkRenderer.ChartType.BarChart)
      {
        font_ = new Font("Micro Bar Charts 3.0", 12.0f);

        SparkBarRenderer sparkBarRenderer = new SparkBarRenderer();
        WriteBarChart(sparkBarRenderer, formulaParameters, vals, numberFormat);
        try
        {
          chartString = sparkBarRenderer.Calculate(-1);
          colorFormatters = sparkBarRenderer.Formatters;
          image = ChartImager.GetInterpolatedBitmap(sparkBarRenderer, font_.Size, font_.Size, excelColors);
        }
        catch
        {
        }
      }
      else if (chartType_ == SparkRenderer.ChartType.BulletGraph)
      {
        font_ = new Font("Micro Bar Charts 3.0", 12.0f);

        var bulletGraph = new BulletGraphRenderer();
        WriteBulletGraph(bulletGraph, formulaParameters, numberFormat, listSeperator);

        try
        {
          chartString = bulletGraph.Calculate(vals[0]);
          colorFormatters = bulletGraph.Formatters;
          image = ChartImager.GetInterpolatedBitmap(bulletGraph, font_.Size, font_.Size, excelColors);
        }
        catch
        {
        }
      }
      else if (chartType_ == SparkRenderer.ChartType.IconChart)
      {
        font_ = new Font("Micro Icon Charts 3.0", 12.0f);

        var iconSetRenderer = new SparkIconRenderer();
        WriteIconChart(iconSetRenderer, formulaParameters, numberFormat);

        try
        {
          // Unlike the Metafile version, the icon chart is calculated from the first data value,
          // so an empty array throws and is swallowed.
          chartString = iconSetRenderer.Calculate(vals[0]);
          colorFormatters = iconSetRenderer.Formatters;
          image = ChartImager.GetInterpolatedBitmap(iconSetRenderer, font_.Size, font_.Size, excelColors);
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Nullable-value version, used only for line charts; any other chart type returns with the
    /// outputs unchanged. Null entries are passed to the renderer as they are.
    /// </summary>
    public static void UpdateChartPreview(SparkRenderer.ChartType chartType_, string[] formulaParameters, double?[] nullableValues, ref Bitmap image, ref string chartString, ref ColorFormatters colorFormatters, ref Font font_, int[] excelColors, System.Globalization.NumberFormatInfo numberFormat, string listSeperator)
    {
      if (nullableValues == null)
      {
        return;
      }

      double?[] vals = (double?[])nullableValues.Clone();

      if ((chartType_ == SparkRenderer.ChartType.LineChart) || (chartType_ == SparkRenderer.ChartType.LineChartWithDots))
      {
        font_ = new Font("Micro Line Charts 3.0", 12.0f);

        var sparkLineRenderer = new SparkLineRenderer();
        WriteLineChart(sparkLineRenderer, formulaParameters, numberFormat);
        try
        {
          chartString = sparkLineRenderer.Calculate(vals);
          colorFormatters = sparkLineRenderer.Formatters;
          image = ChartImager.GetInterpolatedBitmap(sparkLineRenderer, font_.Size, 20f, excelColors);
        }
        catch
        {
        }
      }
    }
    /// <summary>
    /// Renders an already configured renderer into a Bitmap. Only axis and line renderers are
    /// handled.
    /// </summary>
    public static void UpdateChartPreview(double[] values, ref Bitmap bitmap, SparkRenderer sparkRenderer, float fontSize, int[] excelColors, int colorFont)
    {
      if (sparkRenderer is SparkAxisRenderer)
      {
        var sparkAxisRenderer = (SparkAxisRenderer)sparkRenderer;
        try
        {
          // The axis renderer's Color is replaced with colorFont before rendering.
          sparkAxisRenderer.Color = colorFont;

          bitmap = ChartImager.GetBitmap(sparkAxisRenderer, fontSize, excelColors);
        }
        catch
        {
        }
      }
      // This is a separate if rather than else-if, so it is tested even after the axis branch.
      if (sparkRenderer is SparkLineRenderer)
      {
        var sparkLineRenderer = (SparkLineRenderer)sparkRenderer;
        try
        {
          bitmap = ChartImager.GetBitmap(sparkLineRenderer, fontSize, excelColors);
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Renders an already configured renderer into a Metafile; the first matching type test wins.
    /// For monochrome line, columns, win/lose and pie renderers, colorFont is written into
    /// excelColors[0]. That changes the caller's array, and the change persists for later calls
    /// that share it.
    /// </summary>
    public static void UpdateChartPreview(double[] values, ref Metafile image, SparkRenderer sparkRenderer, float fontSize, int[] excelColors, int colorFont)
    {
      if (sparkRenderer is SparkLineRenderer)
      {
        var sparkLineRenderer = (SparkLineRenderer)sparkRenderer;
        try
        {
          if (sparkLineRenderer.Monochrome)
          {
            excelColors[0] = colorFont;
          }

          image = ChartImager.GetMetafile(sparkLineRenderer, fontSize, excelColors);
        }
        catch
        {
        }
      }
      else if (sparkRenderer is SparkColumnsRenderer)
      {
        var sparkColumnsRenderer = (SparkColumnsRenderer)sparkRenderer;
        try
        {
          if (sparkColumnsRenderer.Monochrome)
          {
            excelColors[0] = colorFont;
          }

          image = ChartImager.GetMetafile(sparkColumnsRenderer, fontSize, excelColors);
        }
        catch
        {
        }
      }
      else if (sparkRenderer is SparkWinLoseRenderer)
      {
        var sparkWinLoseRenderer = (SparkWinLoseRenderer)sparkRenderer;
        try
        {
          if (sparkWinLoseRenderer.Monochrome)
          {
            excelColors[0] = colorFont;
          }

          image = ChartImager.GetMetafile(sparkWinLoseRenderer, fontSize, excelColors);
        }
        catch
        {
        }
      }
      else if (sparkRenderer is SparkPieRenderer)
      {
        var sparkPieRenderer = (SparkPieRenderer)sparkRenderer;
        try
        {
          if (sparkPieRenderer.Monochrome)
          {
            excelColors[0] = colorFont;
          }

          image = ChartImager.GetMetafile(sparkPieRenderer, fontSize, excelColors);
        }
        catch
        {
        }
      }
      else if (sparkRenderer is BulletGraphRenderer)
      {
        var sparkBulletGraphRenderer = (BulletGraphRenderer)sparkRenderer;
        try
        {
          // For bullet graphs, and for bars below, the monochrome colour goes into the renderer's
          // own Colors[0] rather than into the palette.
          if (sparkBulletGraphRenderer.Monochrome)
          {
            sparkBulletGraphRenderer.Colors[0] = colorFont;
          }

          image = ChartImager.GetMetafile(sparkBulletGraphRenderer, fontSize, excelColors);
        }
        catch
        {
        }
      }
      else if (sparkRenderer is SparkBarRenderer)
      {
        var sparkBarRenderer = (SparkBarRenderer)sparkRenderer;
        try
        {
          if (sparkBarRenderer.Monochrome)
          {
            sparkBarRenderer.Colors[0] = colorFont;
          }

          image = ChartImager.GetMetafile(sparkBarRenderer, fontSize, excelColors);
        }
        catch
        {
        }
      }
      else if (sparkRenderer is SparkAxisRenderer)
      {
        var sparkAxisRenderer = (SparkAxisRenderer)sparkRenderer;
        try
        {
          image = ChartImager.GetMetafile(sparkAxisRenderer, fontSize, excelColors);
        }
        catch
        {
        }
      }
      else if (sparkRenderer is SparkIconRenderer)
      {
        var sparkIconRenderer = (SparkIconRenderer)sparkRenderer;
        try
        {
          image = ChartImager.GetMetafile(sparkIconRenderer, fontSize, excelColors);
        }
        catch
        {
        }
      }
    }
    #endregion

    #region qualitative ranges - strings, parameters, UI
    /// <summary>
    /// Builds the braced range list that SetQualRangesFromParameterString reads back. count n joins
    /// the first n+1 boxes. For example, count 2 with ";" gives "{a;b;c}".
    /// </summary>
    public static string GetQualRangesParameterString(int count, bool isReference, string rng1String, NumericTextBox rng1, NumericTextBox rng2, NumericTextBox rng3, NumericTextBox rng4, NumericTextBox rng5, NumericTextBox rng6, string listSeperator, System.Globalization.NumberFormatInfo numberFormat)
    {
      // A reference range is returned verbatim, and the boxes are ignored.
      if (isReference)
      {
        return rng1String;
      }

      switch (count)
      {
        // count 0 gives the fixed list "{0;1}", which reads back with count 1 rather than 0.
        case 0:
          return "{0" + listSeperator + "1}";
        case 1:
          return "{" + rng1.FormattedValue(numberFormat) + listSeperator + rng2.FormattedValue(numberFormat) + "}";
        case 2:
          return "{" + rng1.FormattedValue(numberFormat) + listSeperator + rng2.FormattedValue(numberFormat) + listSeperator + rng3.FormattedValue(numberFormat) + "}";
        case 3:
          return "{" + rng1.FormattedValue(numberFormat) + listSeperator + rng2.FormattedValue(numberFormat) + listSeperator + rng3.FormattedValue(numberFormat) + listSeperator + rng4.FormattedValue(numberFormat) + "}";
        case 4:
          return "{" + rng1.FormattedValue(numberFormat) + listSeperator + rng2.FormattedValue(numberFormat) + listSeperator + rng3.FormattedValue(numberFormat) + listSeperator + rng4.FormattedValue(numberFormat) + listSeperator + rng5.FormattedValue(numberFormat) + "}";
        case 5:
          return "{" + rng1.FormattedValue(numberFormat) + listSeperator + rng2.FormattedValue(numberFormat) + listSeperator + rng3.FormattedValue(numberFormat) + listSeperator + rng4.FormattedValue(numberFormat) + listSeperator + rng5.FormattedValue(numberFormat) + listSeperator + rng6.FormattedValue(numberFormat) + "}";
        // Any count above 5 or below 0 gives an empty string.
        default:
          return "";
      }
    }

    /// <summary>
    /// Reverse of GetQualRangesParameterString: fills the text boxes from a parameter string and
    /// sets count to the number of filled boxes minus one. Boxes beyond that count keep their old
    /// values. paramString must not be null, and every path returns true.
    /// </summary>
    public static bool SetQualRangesFromParameterString(out int count,
      CheckBox checkBoxBordersRange, TextBox textBoxQualitativeRangesRange, NumericTextBox textBoxQualitativeRanges1, NumericTextBox textBoxQualitativeRanges2, NumericTextBox textBoxQualitativeRanges3, NumericTextBox textBoxQualitativeRanges4, NumericTextBox textBoxQualitativeRanges5, NumericTextBox textBoxQualitativeRanges6, string paramString, System.Globalization.NumberFormatInfo numberFormat, string listSeperator)
    {
      // Any non-empty text not wrapped in braces counts as a reference, for example a cell range.
      // An empty string does not.
      bool retVal = (!paramString.StartsWith("{") || !paramString.EndsWith("}")) && paramString != "";

      if (retVal) // if default/reference range is set
      {
        count = 5;
        checkBoxBordersRange.Checked = true;
        textBoxQualitativeRangesRange.Text = paramString;

        return true;
      }

      // This catches "" and short texts such as "{}" or "{1}". They get the default four borders
      // 0, 0.8, 1.2 and 2.0, with count 3.
      if (paramString.Length <= 3)
      {
        count = 3;
        textBoxQualitativeRanges1.Value = 0.0;
        textBoxQualitativeRanges2.Value = 0.8;
        textBoxQualitativeRanges3.Value = 1.2;
        textBoxQualitativeRanges4.Value = 2.0;

        return true;
      }

      // The outer braces are removed before splitting. For example, "{0;0.5;1}" becomes "0;0.5;1".
      paramString = paramString.Substring(1, paramString.Length - 2);
      string[] qualitativeRanges;
      try
      {
        // Only the first character of listSeperator is used. An empty separator throws here and
        // falls back to the defaults.
        qualitativeRanges = paramString.Split(listSeperator[0]);
      }
      catch
      {
        count = 3;
        textBoxQualitativeRanges1.Value = 0.0;
        textBoxQualitativeRanges2.Value = 0.8;
        textBoxQualitativeRanges3.Value = 1.2;
        textBoxQualitativeRanges4.Value = 2.0;

        return true;
      }

      // n parts give count n-1 and fill boxes 1 to n. For example, "{0;0.5;1}" gives count 2.
      // Parts that are not numbers become 0.0.
      switch (qualitativeRanges.Length)
      {
        case 2:
          count = 1;

          textBoxQualitativeRanges1.Value = GetDouble(qualitativeRanges[0], 0.0, numberFormat);
          textBoxQualitativeRanges2.Value = GetDouble(qualitativeRanges[1], 0.0, numberFormat);
          break;
        case 3:
          count = 2;

          textBoxQualitativeRanges1.Value = GetDouble(qualitativeRanges[0], 0.0, numberFormat);
          textBoxQualitativeRanges2.Value = GetDouble(qualitativeRanges[1], 0.0, numberFormat);
          textBoxQualitativeRanges3.Value = GetDouble(qualitativeRanges[2], 0.0, numberFormat);
          break;
        case 4:
          count = 3;

          textBoxQualitativeRanges1.Value = GetDouble(qualitativeRanges[0], 0.0, numberFormat);
          textBoxQualitativeRanges2.Value = GetDouble(qualitativeRanges[1], 0.0, numberFormat);
          textBoxQualitativeRanges3.Value = GetDouble(qualitativeRanges[2], 0.0, numberFormat);
          textBoxQualitativeRanges4.Value = GetDouble(qualitativeRanges[3], 0.0, numberFormat);
          break;
        case 5:
          count = 4;

          textBoxQualitativeRanges1.Value = GetDouble(qualitativeRanges[0], 0.0, numberFormat);
          textBoxQualitativeRanges2.Value = GetDouble(qualitativeRanges[1], 0.0, numberFormat);
          textBoxQualitativeRanges3.Value = GetDouble(qualitativeRanges[2], 0.0, numberFormat);
          textBoxQualitativeRanges4.Value = GetDouble(qualitativeRanges[3], 0.0, numberFormat);
          textBoxQualitativeRanges5.Value = GetDouble(qualitativeRanges[4], 0.0, numberFormat);
          break;
        case 6:
          count = 5;

          textBoxQualitativeRanges1.Value = GetDouble(qualitativeRanges[0], 0.0, numberFormat);
          textBoxQualitativeRanges2.Value = GetDouble(qualitativeRanges[1], 0.0, numberFormat);
          textBoxQualitativeRanges3.Value = GetDouble(qualitativeRanges[2], 0.0, numberFormat);
          textBoxQualitativeRanges4.Value = GetDouble(qualitativeRanges[3], 0.0, numberFormat);
          textBoxQualitativeRanges5.Value = GetDouble(qualitativeRanges[4], 0.0, numberFormat);
          textBoxQualitativeRanges6.Value = GetDouble(qualitativeRanges[5], 0.0, numberFormat);
          break;
        // One part, or more than six, gives count 1 with boxes 0 and 1.
        default:
          count = 1;

          textBoxQualitativeRanges1.Value = 0;
          textBoxQualitativeRanges2.Value = 1;
          break;
      }

      return true;
    }

    /// <summary>
    /// Array form of the range parsing, used by WriteBulletGraph. It returns false only when a
    /// braced list cannot be split into at least two parts. In that case the result is still the
    /// default array [0, 0.8, 1.2, 2.0] with count 3.
    /// </summary>
    public static bool SetQualRangesArrayFromParameterString(out int count, out double[] qualitativeRanges, string paramString, System.Globalization.NumberFormatInfo numberFormat, string listSeperator)
    {
      // Text shorter than two characters, or not wrapped in braces, is treated as a range
      // reference.
      if ((paramString == "") || (paramString.Length <= 1) || ((paramString.Substring(0, 1) != "{") || (paramString.Substring(paramString.Length - 1, 1) != "}")))
      {
        if ((getArrayFromRangeStringDelegate != null) && getArrayFromRangeStringDelegate(out qualitativeRanges, paramString))
        {
          // On this path count equals the array length, whereas the braced path below sets it one
          // less than the length.
          count = qualitativeRanges.Length;

          return true;
        }
        else
        {
          // If there is no delegate, or it rejects the text, the defaults are used and the method
          // returns true.
          count = 3;
          qualitativeRanges = new double[1 + count];

          qualitativeRanges[0] = 0;
          qualitativeRanges[1] = 0.8;
          qualitativeRanges[2] = 1.2;
          qualitativeRanges[3] = 2.0;

          return true;
        }
      }
      
      paramString = paramString.Substring(1, paramString.Length - 2);
      string[] ranges;
      try
      {
        // Only listSeperator[0] is used. An empty separator throws and returns the defaults with
        // false.
        ranges = paramString.Split(listSeperator[0]);
      }
      catch
      {
        count = 3;
        qualitativeRanges = new double[1 + count];

        qualitativeRanges[0] = 0;
        qualitativeRanges[1] = 0.8;
        qualitativeRanges[2] = 1.2;
        qualitativeRanges[3] = 2.0;

        return false;
      }

      // "{}" gets here with one empty part and so returns the defaults.
      if (ranges.Length <= 1)
      {
        count = 3;
        qualitativeRanges = new double[1 + count];

        qualitativeRanges[0] = 0;
        qualitativeRanges[1] = 0.8;
        qualitativeRanges[2] = 1.2;
        qualitativeRanges[3] = 2.0;

        return false;
      }
      
      // Example: "{0;0.8;1.2;2}" gives four parts, count 3 and [0, 0.8, 1.2, 2]. Unparseable parts
      // become 0.0.
      count = ranges.Length - 1;
      qualitativeRanges = new double[1 + count];

      for (int i = 0; i != count + 1; i++)
      {
        qualitativeRanges[i] = GetDouble(ranges[i], 0.0, numberFormat);
      }

      return true;
    }

    #endregion

    #region set renderer params

    /// <summary>
    /// Builds a configured renderer for the line, columns and win/lose types only. The parameter
    /// array is read, not reassigned.
    /// </summary>
    public SparkFormattedRenderer GetSparkRenderer(ref string[] formulaParameters, SparkRenderer.ChartType chartType)
    {
      switch (chartType)
      {
        case SparkRenderer.ChartType.LineChart:
        case SparkRenderer.ChartType.LineChartWithDots:
          var sparkLineRenderer = new SparkLineRenderer();
          // The null format makes numeric parsing use the current culture.
          WriteLineChart(sparkLineRenderer, formulaParameters, null);
          return sparkLineRenderer;

        case SparkRenderer.ChartType.ColumnsChart:
          SparkColumnsRenderer sparkColumnsRenderer = new SparkColumnsRenderer();
          WriteColumnsChart(sparkColumnsRenderer, formulaParameters, null);
          return sparkColumnsRenderer;

        case SparkRenderer.ChartType.WinLoseChart:
          SparkWinLoseRenderer sparkWinLoseRenderer = new SparkWinLoseRenderer();
          WriteWinLoseChart(sparkWinLoseRenderer, formulaParameters, null);
          return sparkWinLoseRenderer;

        // Any other chart type throws ArgumentOutOfRangeException.
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    #endregion

    #region color index from string

    /// <summary>
    /// Returns the parsed index only when it lies in 1 to 16777315 (256*256*256 + 99). A null,
    /// blank, non-integer, zero, negative or larger value gives defaultIndex. For example, "0"
    /// gives the default and "5" gives 5.
    /// </summary>
    public static int ColorIndexFromString(string p, int defaultIndex)
    {
      int colorIndex = defaultIndex;

      if ((p == null) || (p == ""))
      {
        return defaultIndex;
      }
      try
      {
        colorIndex = int.Parse(p);
      }
      catch (Exception)
      {
        return defaultIndex;
      }

      if ((colorIndex <= 0) || (colorIndex > (256 * 256 * 256) + 99))
      {
        return defaultIndex;
      }
      else
      {
        return colorIndex;
      }
    }
    /// <summary>
    /// Unlike the overload above, there is no range check. Blank or non-integer text gives -1, and
    /// "-5" is returned as -5.
    /// </summary>
    public static int ColorIndexFromString(string p)
    {
      if ((p == null) || (p == ""))
      {
        return -1;
      }

      try
      {
        return int.Parse(p);
      }
      catch (Exception)
      {
        return -1;
      }
    }

    /// <summary>
    /// "" and "-1" both mean not available; null gives false.
    /// </summary>
    public static bool IsNa(string p)
    {
      if (p == "" || p == "-1")
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Turns the "-1" marker into an empty string and returns anything else unchanged.
    /// </summary>
    public static string ToEmpty(string p)
    {
      if (p == "-1")
      {
        return "";
      }

      return p;
    }

    public static bool IsEmpty(string p)
    {
      if (p == "")
      {
        return true;
      }

      return false;
    }

    #endregion - color index from string

    /// <summary>
    /// Removes every double quote, not only the outer pair. For example, "\"a\"b\"" becomes "ab". p
    /// must not be null.
    /// </summary>
    public static string StripQuotes(string p)
    {
      return p.Replace("\"", "");
    }

    #region conversions

    #region int

    /// <summary>
    /// The result is an int despite the name. Any exception returns defaultValue.
    /// </summary>
    public static int GetLong(string str, int defaultValue, System.Globalization.NumberFormatInfo numberFormat)
    {
      try
      {
        double doubleValue;
        // The delegate's value is truncated toward zero; 2.9 gives 2.
        if ((getValueFromRangeStringDelegate != null)
          && getValueFromRangeStringDelegate(out doubleValue, str))
        {
          return (int)doubleValue;
        }

        if (string.IsNullOrEmpty(str))
        {
          return defaultValue;
        }

        if (!IsNumeric(str))
        {
          return defaultValue;
        }

        // With a format, the text is parsed as a double and truncated, so "2.5" gives 2.
        if (numberFormat != null)
        {
          return (int)double.Parse(str, numberFormat);
        }
        else
        {
          // With no format, int.Parse rejects "2.5", and the caught exception returns defaultValue
          // rather than 2.
          return (int)int.Parse(str);
        }
      }
      catch
      {
        return defaultValue;
      }
    }

    /// <summary>
    /// Same steps as GetLong, but both branches parse a double and truncate toward zero. "2.7"
    /// gives 2 and "-2.7" gives -2. Blank or non-numeric text gives defaultValue.
    /// </summary>
    public static int GetInt(string str, int defaultValue, System.Globalization.NumberFormatInfo numberFormat)
    {
      try
      {
        double doubleValue;
        if (
          (getValueFromRangeStringDelegate != null)
          && getValueFromRangeStringDelegate(out doubleValue, str))
        {
          return (int)doubleValue;
        }

        if (string.IsNullOrEmpty(str))
        {
          return defaultValue;
        }

        if (!IsNumeric(str))
        {
          return defaultValue;
        }

        if (numberFormat != null)
        {
          return (int)double.Parse(str, numberFormat);
        }
        else
        {
          return (int)double.Parse(str);
        }
      }
      catch
      {
        return defaultValue;
      }
    }

    #endregion - int

    #region double

    /// <summary>
    /// Resolves text to a double. The delegate is tried first, then a trailing "%" scales the value
    /// by 0.01; blank or non-numeric text gives defaultValue. A null str reaches EndsWith, throws
    /// and is caught, so it also yields defaultValue.
    /// </summary>
    public static double GetDouble(string str, double defaultValue, System.Globalization.NumberFormatInfo numberFormat)
    {
      try
      {
        double doubleValue;
        if ((getValueFromRangeStringDelegate != null)
          && getValueFromRangeStringDelegate(out doubleValue, str))
        {
          return doubleValue;
        }

        bool percent = false;

        // Example: "50%" is trimmed to "50" and flagged, which gives 0.5. A bare "%" becomes empty
        // and returns the default.
        if (str.EndsWith("%"))
        {
          str = str.Substring(0, str.Length - 1);
          percent = true;
        }

        if (string.IsNullOrEmpty(str))
        {
          return defaultValue;
        }

        if (!IsNumeric(str))
        {
          return defaultValue;
        }

        if (numberFormat != null)
        {
          return double.Parse(str, numberFormat) * (percent ? 0.01 : 1);
        }
        else
        {
          return double.Parse(str) * (percent ? 0.01 : 1);
        }
      }
      catch
      {
        return defaultValue;
      }
    }

    /// <summary>
    /// Unlike GetDouble, the "%" is stripped before the delegate sees the text, and the delegate's
    /// value is not scaled. Blank or non-numeric text gives null instead of defaultValue; only
    /// exceptions return defaultValue.
    /// </summary>
    public static double? GetDoubleNullable(string str, double? defaultValue, System.Globalization.NumberFormatInfo numberFormat)
    {
      try
      {
        double doubleValue;

        bool percent = false;

        if (str.EndsWith("%"))
        {
          str = str.Substring(0, str.Length - 1);
          percent = true;
        }

        if ((getValueFromRangeStringDelegate != null)
          && getValueFromRangeStringDelegate(out doubleValue, str))
        {
          return doubleValue;
        }

        if (string.IsNullOrEmpty(str))
        {
          return null;
        }

        if (!IsNumeric(str))
        {
          return null;
        }

        if (numberFormat != null)
        {
          return double.Parse(str, numberFormat) * (percent ? 0.01 : 1);
        }
        else
        {
          return double.Parse(str) * (percent ? 0.01 : 1);
        }
      }
      catch
      {
        return defaultValue;
      }
    }

    #endregion - double

    public static bool HasStatFunction(string str)
    {

      return ((str.Length >= 4) && (str.Substring(0, 4) == "@AVG"));
    }

    public static double GetStatFunctionStdFactor(string str, System.Globalization.NumberFormatInfo numberFormat)
    {
      // to simplify, this is only currently only implemented for statistical functions being
      // @AVG(1,1)+number1 or @AVG(1,1)-number2

      int pos = str.IndexOf(')') + 1;
      // With no ')' the offset is taken right after the four-character prefix. For example,
      // "@AVG-1" gives -1.
      if (pos == 0)
      {
        pos = 4;
      }

      // At least a sign and one more character must follow pos; otherwise the offset is 0.
      if (str.Length >= pos + 2)
      {
        if ((str.Substring(pos, 1) == "+") || (str.Substring(pos, 1) == "-"))
        {
          if (numberFormat != null)
          {
            return double.Parse(str.Substring(pos), numberFormat);
          }
          else
          {
            return double.Parse(str.Substring(pos));
          }
        }
      }

      return 0;
    }

    /// <summary>
    /// Accepts an optional minus, digits and at most one '.' or ',' decimal part, with surrounding
    /// whitespace. " -3.5 " and "4,25" pass; "+2", ".5", "1e3" and "1,000.5" fail.
    /// </summary>
    public static bool IsNumeric(string text)
    {
      return !string.IsNullOrEmpty(text) && System.Text.RegularExpressions.Regex.IsMatch(text, @"^\s*\-?\d+([\.,]\d+)?\s*$");
    }

    #endregion - conversions

  }
}
