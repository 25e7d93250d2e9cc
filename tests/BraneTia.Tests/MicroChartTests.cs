/*
 * Checks the chart renderers through the text they produce wherever it can: each test sets a
 * renderer's values and palette codes, calls Calculate, and compares the resulting chart string
 * and the colour runs read from its Formatters. Runs turns each formatter into
 * "start+length:colour", so "3+1:3" means one character at position 3 in palette code 3. Only the
 * box-plot and licence tests draw bitmaps, which are scanned pixel by pixel with the Extent and
 * Count helpers. Each test builds its own renderer.
 */
using System;
using System.Drawing;
using System.Linq;
using BraneTia;
using BraneTia.Drawing;
using BraneTia.Functions;
using Xunit;

/// <summary>
/// One test per chart kind: the chart-font string and colour runs of the 011 renderers, and what 010 (the
/// charts that ChartImager builds) and 017 (Image, Info) compute before they draw: values, scales, sizes.
/// With no MicroCharts licence the bitmaps stay blank (the last test); no test passes that check.
/// Palette codes: 1 black, 3 red, 4 green, 5 blue.
/// </summary>
public class MicroChartTests
{
    /// <summary>
    /// Built from RGB, which gives full alpha, so ToArgb equality matches pixels drawn in exactly
    /// these colours; edge pixels in any blended shade are not counted.
    /// </summary>
    static readonly Color Black = Color.FromArgb(0, 0, 0);
    static readonly Color Red = Color.FromArgb(255, 0, 0);
    static readonly Color Blue = Color.FromArgb(0, 0, 255);

    /// <summary>
    /// Returns the smallest rectangle holding every pixel of exactly that colour, with right and
    /// bottom exclusive, or Rectangle.Empty when none matches and right stays -1; for example,
    /// matches at x 2 to 5 on row 1 give FromLTRB(2, 1, 6, 2), which has width 4.
    /// </summary>
    static Rectangle Extent(Bitmap bitmap, Color color)
    {
        int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
        for (int y = 0; y < bitmap.Height; y++)
            for (int x = 0; x < bitmap.Width; x++)
                if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                {
                    left = Math.Min(left, x); top = Math.Min(top, y);
                    right = Math.Max(right, x); bottom = Math.Max(bottom, y);
                }
        return right < 0 ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
    }

    /// <summary>
    /// Exact matches over the whole bitmap; the blank-chart test compares this to width times
    /// height.
    /// </summary>
    static int Count(Bitmap bitmap, Color color)
    {
        int count = 0;
        for (int y = 0; y < bitmap.Height; y++)
            for (int x = 0; x < bitmap.Width; x++)
                if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                    count++;
        return count;
    }

    /// <summary>
    /// Cast throws on any formatter that is not a StringFormatter, so these tests also require that
    /// every formatter is one.
    /// </summary>
    static string Runs(SparkFormattedRenderer renderer)
    {
        return string.Join(" ", renderer.Formatters.Cast<StringFormatter>().Select(f => f.From + "+" + f.Length + ":" + f.ColorIndex));
    }

    /// <summary>
    /// Each int becomes one UTF-16 char, so codes must stay below 0x10000, as all those in these
    /// tests do.
    /// </summary>
    static string Chars(params int[] codes)
    {
        return new string(codes.Select(c => (char)c).ToArray());
    }

    [Fact]
    public void LineChart_RisesToTheHighestValue()
    {
        var renderer = new SparkLineRenderer { LineColor = 3 };
        string chart = renderer.Calculate(new double[] { 0, 10, 5 });
        // line 0->10 from position 1 to 40, line 10->5 from 40 to 21, between single-width spaces
        Assert.Equal(Chars(0xE000, 0xE029, 0xE000 + 40, 0xE000, 0xE000 + 39 * 41 + 21, 0xE000, 0xEFD9), chart);
        // From counts from 1, as the centre-mark test shows by reading ChartString[From - 1], so
        // runs 3 and 5 colour the two line characters at indices 2 and 4 and leave the spaces
        // uncoloured.
        Assert.Equal("3+1:3 5+1:3", Runs(renderer));
    }

    [Fact]
    public void LineChart_InterpolatesMissingValues()
    {
        // as LineChart.Draw fills the gaps of the values it plots
        var chart = new LineChart { MissingValueHandling = SparkLineRenderer.MissingValueHandlingType.InterpolateValue };
        int first, last;
        // The two gaps lie between 2 at index 0 and 8 at index 3, so they rise by (8 - 2) / 3 = 2
        // per step, giving 4 and 6.
        chart.CalculateMissingValues(new double?[] { 2, null, null, 8, 5 }, out first, out last);
        Assert.Equal(new double[] { 2, 4, 6, 8, 5 }, chart.Values);
        Assert.Equal(0, first);
        Assert.Equal(4, last);
    }

    [Fact]
    public void ColumnsChart_HeightsFollowTheValues()
    {
        var renderer = new SparkColumnsRenderer { BarColor = 5 };
        string chart = renderer.Calculate(new double[] { 1, 2 });
        Assert.Equal(Chars(58000, 58000 + 41 * 20 + 1, 58000, 58000 + 41 * 39 + 1, 58000, 60672), chart);
        // Only the two column characters, at positions 2 and 4, get a run, both in BarColor 5.
        Assert.Equal("2+1:5 4+1:5", Runs(renderer));
    }

    [Fact]
    public void WinLoseChart_WinsAboveLosses()
    {
        var renderer = new SparkWinLoseRenderer { WinWhiskerColor = 4, LoseWhiskerColor = 3, TieWhiskerColor = 1 };
        Assert.Equal("\uE290\uE5B0\uE290\uE59C\uE290\uE2F7\uE290\uED00", renderer.Calculate(new double[] { 1, -1, 0 }));
        // One run per outcome in input order: the win (1) in code 4, the loss (-1) in code 3 and
        // the tie (0) in code 1.
        Assert.Equal("2+1:4 4+1:3 6+1:1", Runs(renderer));
    }

    [Fact]
    public void BulletGraph_PerformanceBarEndsAtTheValue()
    {
        // Over the span 0 to 100 on 173 steps, the border 50 gives 173 × 0.5 = 86.5, written as
        // 86, and the value 75 gives 129.75, written as 130.
        var renderer = new BulletGraphRenderer { QualitativeRanges = new double[] { 0, 50, 100 }, PerformanceColor = 1, Colors = new[] { 4, 5, 1, 1, 1, 1, 1, 1 } };
        // of 173 steps: the range 50..100 (blue) over all, 0..50 (green) over half, the performance bar to 75
        Assert.StartsWith(Chars(58000 + 173, 58000 + 86, 58400 + 130), renderer.Calculate(75));
        // The runs follow the characters: the range 50..100 in Colors[1] = 5, then 0..50 in
        // Colors[0] = 4, then the performance bar in 1.
        Assert.Equal("1+1:5 2+1:4 3+1:1", Runs(renderer));
    }

    [Fact]
    public void BulletGraph_RecalculationKeepsTheRangeColoursAndTheCallersRanges()
    {
        double[] ranges = { 0, 50, 100 };
        // Calling Calculate twice with RangeOrder 2 and Max 80 must give equal strings and runs,
        // so the second call has to start from the same state; and ranges[2] still being 100 shows
        // that the renderer does not write Max into the caller's array.
        var renderer = new BulletGraphRenderer { QualitativeRanges = ranges, PerformanceColor = 1, Colors = new[] { 4, 5, 1, 1, 1, 1, 1, 1 }, RangeOrder = 2, Max = 80 };
        string chart = renderer.Calculate(75);
        string runs = Runs(renderer);
        Assert.Equal(chart, renderer.Calculate(75));
        Assert.Equal(runs, Runs(renderer));
        Assert.Equal(100, ranges[2]);
    }

    [Fact]
    public void BarChart_SegmentsInProportion()
    {
        var renderer = new SparkBarRenderer { QualitativeRanges = new double[] { 30, 10 }, Colors = new[] { 3, 4, 5, 5, 5, 5, 5, 5 } };
        // of 173 steps: the second segment (green) to the end, the first (red) over three quarters of it
        Assert.StartsWith(Chars(58000 + 173, 58000 + 130), renderer.Calculate(0));
        Assert.Equal("1+1:4 2+1:3", Runs(renderer));

        // the scale that ChartImager's bar chart takes: the segments stacked from 0 to 40
        var chart = new BarChart(renderer, null);
        Assert.Equal(new double[] { 0, 30, 40 }, chart.ValueRanges);
        Assert.Equal(0, chart.XMin);
        Assert.Equal(40, chart.XMax);
    }

    [Fact]
    public void PieChart_SlicesInProportion()
    {
        var renderer = new SparkPieRenderer { Colors = new[] { 3, 4, 5, 5, 5, 5, 5, 5 } };
        // cumulative shares 1.0 and 0.25 of 40 steps, largest slice first
        Assert.Equal(Chars(0xE000 + 40 * 39 + 1, 0xE000 + 40 * 9 + 1, 0xE000, 0xE100), renderer.Calculate(new double[] { 1, 3 }));
        Assert.Equal("1+1:4 2+1:3", Runs(renderer));

        // the slice borders that ChartImager's pie chart takes
        Assert.Equal(new double[] { 0, 0.25, 1 }, new PieChart(renderer, null).ValueRanges);
    }

    [Fact]
    public void IconChart_PicksTheIconOfTheValuesRange()
    {
        var renderer = new SparkIconRenderer { Icons = new[] { "Circle", "Square", "X", "X", "X" }, Colors = new[] { 4, 3, 1, 1, 1 }, RangeCount = 2 };
        renderer.Borders[0] = 5;
        // With two ranges split at Borders[0] = 5, the value 7 takes the first icon and colour
        // (Circle, 4) and the value 3 takes the second, so only the icon character differs between
        // the two strings.
        Assert.Equal("\uE041\uED01", renderer.Calculate(7));
        Assert.Equal("1+1:4", Runs(renderer));
        Assert.Equal("\uE042\uED01", renderer.Calculate(3));
    }

    [Fact]
    public void BoxPlot_BoxWithinWhiskersOfNegativeValues()
    {
        var renderer = new SparkBoxPlotRenderer
        {
            BoxPlotType = BoxPlotType.Value5Box, BottomOfLine = -100, TopOfLine = -10, BottomOfBox = -80, TopOfBox = -40,
            CenterMark = -60, Width = 10, WhiskerColor = 1, BoxColor = 5, CenterMarkColor = 3
        };
        renderer.Calculate();
        Assert.NotEqual("", renderer.ChartString);
        // One colour each for whiskers, centre mark and box: codes 1, 3 and 5.
        Assert.Equal(new[] { 1, 3, 5 }, renderer.Formatters.Cast<StringFormatter>().Select(f => f.ColorIndex).Distinct().OrderBy(c => c));

        Bitmap bitmap = ChartImager.GetBitmap(renderer, 10, null);
        Rectangle whisker = Extent(bitmap, Black), box = Extent(bitmap, Blue), centre = Extent(bitmap, Red);
        // The line spans -100 to -10, which is 90, so the box starts at 20 / 90 ≈ 0.22 and ends at
        // 60 / 90 ≈ 0.67, and the centre mark falls at 40 / 90 ≈ 0.44; each range allows about
        // 0.05 either side for pixel rounding and mark width.
        Assert.InRange(whisker.Width / (double)bitmap.Width, 0.95, 1.0);
        Assert.InRange((box.Left - whisker.Left) / (double)whisker.Width, 0.17, 0.27);
        Assert.InRange((box.Right - whisker.Left) / (double)whisker.Width, 0.62, 0.72);
        Assert.InRange((centre.Left - whisker.Left) / (double)whisker.Width, 0.38, 0.5);
    }

    [Fact]
    public void BoxPlot_CentreMarkFollowsItsType()
    {
        // the centre mark is the one character of the mark's colour (3), at 5 of 11 steps: cross, up arrow, down arrow
        Func<CenterMarkType, int> mark = type =>
        {
            var renderer = new SparkBoxPlotRenderer { BottomOfLine = 0, BottomOfBox = 1, TopOfBox = 3, TopOfLine = 4, CenterMark = 2, Width = 1, CenterMarkColor = 3, CenterMarkType = type };
            renderer.Calculate();
            // Only the mark has colour 3, so Single finds exactly one formatter, and From - 1
            // turns its 1-based start into a string index; CenterMark 2 lies halfway along 0 to 4,
            // hence step 5 of the steps 0 to 10.
            return renderer.ChartString[renderer.Formatters.Cast<StringFormatter>().Single(f => f.ColorIndex == 3).From - 1];
        };
        Assert.Equal(new[] { 0xF42C + 5, 0xF468 + 5, 0xF4A4 + 5 }, new[] { CenterMarkType.Cross, CenterMarkType.High, CenterMarkType.Low }.Select(mark));
    }

    [Fact]
    public void BoxPlot_LastSegmentEndsAtTheChartWidth()
    {
        var renderer = new SparkBoxPlotRenderer { BottomOfLine = 0, BottomOfBox = 1, TopOfBox = 2, TopOfLine = 3, Width = 10 };
        renderer.Calculate();
        // of 115 steps: two segments of 50, the last step of 15
        Assert.Equal((char)(0xF3EF + 14), renderer.ChartString.Last());
    }

    [Fact]
    public void Imager_ObsoleteInterpolatedBitmapTakesTheFontSize()
    {
        var chart = new ColumnsChart { Values = new double[] { 1, 2, 3 } };
        // Compares only the sizes: the obsolete method must give the same size as
        // CreateAutoSizeBitmap for the same chart and font size.
        Assert.Equal(Imager.CreateAutoSizeBitmap(chart, 10).Size, Imager.CreateInterpolatedBitmap(chart, 10).Size);
    }

    [Fact]
    public void Axis_RoundsTheScaleAndMarksEachUnit()
    {
        double min = 0, max = 97;
        Assert.NotNull(BraneTia.Functions.Image.MicroAxis(10, 1, ref min, ref max, 0, 10, SparkAxisRenderer.TickmarkLabelStyleType.Low,
            true, true, 0, "0", null, -1));
        // min and max are passed by ref and come back rounded: 97 rises to 100 while 0 stays 0.
        Assert.Equal(0, min);
        Assert.Equal(100, max);

        var axis = new SparkAxisRenderer { Max = 97, AutoRoundMinMax = true, AutoUnits = true, NumberFormatTickMarksLabels = "0",
            TickmarkLabelStyle = SparkAxisRenderer.TickmarkLabelStyleType.LowWithLabels };
        // With the same Max and automatic units, the ticks fall every 20 from 0 to 100, which
        // makes six labels.
        Assert.Equal("0 20 40 60 80 100", axis.Calculate(-1));
    }

    [Fact]
    public void Info_PredictsTheDrawnWidths()
    {
        // Each Info size is given the same font size 10 and point count as the drawing call: three
        // columns, four line points with the null counted, two pie values, and three win/lose
        // outcomes sized like columns.
        Assert.Equal(Info.ColumnsChartSize(10, 3).Width, BraneTia.Functions.Image.CMicroColumns(new double[] { 1, 2, 3 }, 10, 5, 5, -1, -1, 0, -1, -1, -1, -1, -1,
            SparkLineRenderer.ReferenceLineTypeValues.None, null, false, 0, false, 0, null, -1).Width);
        Assert.Equal(Info.LineChartSize(10, 4, 1).Width, BraneTia.Functions.Image.MicroLine(new double?[] { 1, 3, null, 2 }, 10, 3,
            SparkLineRenderer.LineTypeValues.Lines, 1, false, 0, false, 0, SparkLineRenderer.MissingValueHandlingType.Interpolated, null, -1).Width);
        Assert.Equal(Info.PieChartWidth(10).Width, BraneTia.Functions.Image.CMicroPie(new double[] { 1, 1 }, 10, 3, 4, 5, 5, 5, 5, 5, 5, null, -1).Width);
        Assert.Equal(Info.ColumnsChartSize(10, 3).Width, BraneTia.Functions.Image.CMicroWinLose(new double[] { 1, -1, 0 }, 10, 4, 3, 1, null, -1).Width);
        Assert.Equal(Info.IconChartSize(10).Width, BraneTia.Functions.Image.CMicroIcon(7, 10, "Circle|Square", ">|>", 2, 5, 0, 0, 0, 3, 4, 1, 1, 1, 0, null, -1).Width);
    }

    [Fact]
    public void NoLicence_LeavesChartsBlank()
    {
        // LicenseExpired must be true here, so this test holds only without a MicroCharts licence;
        // then the bitmap has the predicted width and every one of its pixels is white.
        Assert.True(ImageSettings.GetInstance().LicenseExpired());
        Bitmap bitmap = BraneTia.Functions.Image.CMicroColumns(new double[] { 1, 2, 3 }, 10, 5, 5, -1, -1, 0, -1, -1, -1, -1, -1,
            SparkLineRenderer.ReferenceLineTypeValues.None, null, false, 0, false, 0, null, -1);
        Assert.Equal(Info.ColumnsChartSize(10, 3).Width, bitmap.Width);
        Assert.Equal(bitmap.Width * bitmap.Height, Count(bitmap, Color.White));
    }
}
