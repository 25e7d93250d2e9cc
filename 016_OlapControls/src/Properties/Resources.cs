/*
 * The resources of OlapControls's forms read through Properties.Resources. No image files
 * exist: each bitmap is a blank (transparent) placeholder of the size its caller shows.
 */
using System.Drawing;

namespace OlapControls.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        internal static Bitmap Bars { get { return Blank(48, 48); } }
        internal static Bitmap Bars2 { get { return Blank(48, 48); } }
        internal static Bitmap Bars2_Disabled { get { return Blank(48, 48); } }
        internal static Bitmap Bars_Disabled { get { return Blank(48, 48); } }
        internal static Bitmap Bars_Stacked { get { return Blank(48, 48); } }
        internal static Bitmap Bars_Stacked2 { get { return Blank(48, 48); } }
        internal static Bitmap Bars_Stacked2_Disabled { get { return Blank(48, 48); } }
        internal static Bitmap Bars_Stacked_Disabled { get { return Blank(48, 48); } }
        internal static Bitmap Bubble { get { return Blank(48, 48); } }
        internal static Bitmap Bubble_Disabled { get { return Blank(48, 48); } }
        internal static Bitmap Columns { get { return Blank(48, 48); } }
        internal static Bitmap Columns2 { get { return Blank(48, 48); } }
        internal static Bitmap Columns2_Disabled { get { return Blank(48, 48); } }
        internal static Bitmap Columns_Disabled { get { return Blank(48, 48); } }
        internal static Bitmap Columns_Stacked { get { return Blank(48, 48); } }
        internal static Bitmap Columns_Stacked2 { get { return Blank(48, 48); } }
        internal static Bitmap Columns_Stacked2_Disabled { get { return Blank(48, 48); } }
        internal static Bitmap Columns_Stacked_Disabled { get { return Blank(48, 48); } }
        internal static Bitmap Lines { get { return Blank(48, 48); } }
        internal static Bitmap LinesAndDots { get { return Blank(48, 48); } }
        internal static Bitmap LinesAndDots_Disabled { get { return Blank(48, 48); } }
        internal static Bitmap Lines_Disabled { get { return Blank(48, 48); } }
        internal static Bitmap ScatterPlot { get { return Blank(48, 48); } }
        internal static Bitmap ScatterPlot_Disabled { get { return Blank(48, 48); } }
        internal static Bitmap BottomBorder { get { return Blank(16, 16); } }
        internal static Bitmap CenterBorder { get { return Blank(16, 16); } }
        internal static Bitmap LeftBorder { get { return Blank(16, 16); } }
        internal static Bitmap MiddleBorder { get { return Blank(16, 16); } }
        internal static Bitmap RightBorder { get { return Blank(16, 16); } }
        internal static Bitmap TopBorder { get { return Blank(16, 16); } }
        internal static Bitmap PresetBordersIndide { get { return Blank(32, 32); } }
        internal static Bitmap PresetBordersNone { get { return Blank(32, 32); } }
        internal static Bitmap PresetBordersOutline { get { return Blank(32, 32); } }
        internal static Bitmap ExcelName2 { get { return Blank(16, 16); } }
        internal static Bitmap Filter2 { get { return Blank(16, 16); } }
        internal static Bitmap Function { get { return Blank(16, 16); } }
        internal static Bitmap Function3 { get { return Blank(16, 16); } }
        internal static Bitmap Hierarchy { get { return Blank(16, 16); } }
        internal static Bitmap Level { get { return Blank(16, 16); } }
        internal static Bitmap Measure { get { return Blank(16, 16); } }
        internal static Bitmap MeasureDimension { get { return Blank(16, 16); } }
        internal static Bitmap Member { get { return Blank(16, 16); } }
        internal static Bitmap Members { get { return Blank(16, 16); } }
        internal static Bitmap SelectLastPeriods { get { return Blank(16, 16); } }
        internal static Bitmap Undo { get { return Blank(16, 16); } }
        internal static Bitmap ZeroSuppresion { get { return Blank(16, 16); } }
        internal static Bitmap cube { get { return Blank(16, 16); } }
        internal static Bitmap delete21 { get { return Blank(16, 16); } }
        internal static Bitmap dimension { get { return Blank(16, 16); } }
        internal static Bitmap keyword { get { return Blank(16, 16); } }
        internal static Bitmap xlContinuous { get { return Blank(60, 8); } }
        internal static Bitmap xlDash { get { return Blank(60, 8); } }
        internal static Bitmap xlDashDot { get { return Blank(60, 8); } }
        internal static Bitmap xlDashDotDot { get { return Blank(60, 8); } }
        internal static Bitmap xlDot { get { return Blank(60, 8); } }
    }
}
