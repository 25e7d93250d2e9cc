/*
 * The resources of BraneTiaUI's forms read through Properties.Resources. No image files
 * exist: each bitmap is a blank (transparent) placeholder of the size its caller shows.
 */
using System.Drawing;

namespace BraneTiaUI.Properties
{
    /// <summary>
    /// Gives BraneTiaUI's forms their gallery and help bitmaps by property name. Each getter calls
    /// Blank, so every read builds a new, empty Bitmap of a fixed size: 96 by 48 pixels for the
    /// wizard gallery entries and 200 by 120 for the two time-series help pictures.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Creates a fresh bitmap on every call, so two reads of the same property give two
        /// different objects. Each one must be disposed on its own, and comparing them by reference
        /// never finds them equal. A Bitmap built from only a width and height uses the 32-bit ARGB
        /// format, and its pixels start at zero, which is why the result shows as fully
        /// transparent.
        /// </summary>
        private static Bitmap Blank(int width, int height)
        {
            // A width or height of zero or less would make this constructor throw
            // ArgumentException on the first read of the property, not when the class loads.
            return new Bitmap(width, height);
        }

        /// <summary>
        /// Every wizardGallery property from here through wizardGalleryWinLose_Standard returns 96
        /// by 48. Changing one of these sizes changes only that gallery entry.
        /// </summary>
        internal static Bitmap wizardGalleryAlea_LineAndPoints { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryArea_Blue { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryArea_Reference { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryArea_Standard { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryArea_Statistics { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryBar_100Percent { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryBar_Colored { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryBar_Gray { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryBar_Standard { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryBar_WithLabels { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryBar_WithLabelsLeft { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryBulletGraph_Colored { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryBulletGraph_Dot { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryBulletGraph_Dot_Colored { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryBulletGraph_Standard { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryColumns_Periods { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryColumns_PosAndNeg { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryColumns_Reference { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryColumns_Standard { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryColumns_Statistics { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryIcons_BlueCicles { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryIcons_BlueSquares { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryIcons_OnOff { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryIcons_RedGreenArrows { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryIcons_RedShade { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryIcons_TrafficLights { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryLines_LineAndPoints { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryLines_NormalBand { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryLines_Periods { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryLines_Reference { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryLines_Standard { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryLines_Statistics { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryPie_BlackAndWhite { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryPie_Colored { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryPie_Standard { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryWinLose_BlackAndWhite { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryWinLose_Colored { get { return Blank(96, 48); } }
        internal static Bitmap wizardGalleryWinLose_Standard { get { return Blank(96, 48); } }
        /// <summary>
        /// The two Help_TimeSeries properties are the only ones with a different size, 200 by 120.
        /// </summary>
        internal static Bitmap Help_TimeSeries_Descendants { get { return Blank(200, 120); } }
        internal static Bitmap Help_TimeSeries_LastPeriods { get { return Blank(200, 120); } }
    }
}
