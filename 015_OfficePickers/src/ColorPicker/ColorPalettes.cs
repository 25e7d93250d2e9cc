/*
 * The palettes the pickers offer. ExcelStandard is the 56-colour spreadsheet palette in index
 * order (entry i holds index i + 1); ExcelColorMap gives, for each position of the 8 x 7 picker
 * grid, the spreadsheet index shown there. Distinct, Ordered and DualOrdered are the chart style
 * colours (series fills and lines, ordered shades of five hues, and four two-hue ramps), the same
 * values as the OLAP controls' palette. Empty holds free slots that take custom colours.
 */
namespace OfficePickers.ColorPicker
{
    using System.Collections.Generic;
    using System.Drawing;

    public class ColorPalettes
    {
        public enum Palette
        {
            ExcelStandard,
            Distinct,
            Ordered,
            DualOrdered,
            Empty
        }

        /// <summary>
        /// Grid position (row by row, 8 columns) to spreadsheet colour index: five rows of the
        /// standard colours, then the chart fills (17-24) and the chart lines (25-32).
        /// </summary>
        public static int[] ExcelColorMap = new int[]
        {
            1, 53, 52, 51, 49, 11, 55, 56,
            9, 46, 12, 10, 14, 5, 47, 16,
            3, 45, 43, 50, 42, 41, 13, 48,
            7, 44, 6, 4, 8, 33, 54, 15,
            38, 40, 36, 35, 34, 37, 39, 2,
            17, 18, 19, 20, 21, 22, 23, 24,
            25, 26, 27, 28, 29, 30, 31, 32
        };

        private static readonly int[] excelStandard_ = new int[]
        {
            0x000000, 0xFFFFFF, 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0xFF00FF, 0x00FFFF,
            0x800000, 0x008000, 0x000080, 0x808000, 0x800080, 0x008080, 0xC0C0C0, 0x808080,
            0x9999FF, 0x993366, 0xFFFFCC, 0xCCFFFF, 0x660066, 0xFF8080, 0x0066CC, 0xCCCCFF,
            0x000080, 0xFF00FF, 0xFFFF00, 0x00FFFF, 0x800080, 0x800000, 0x008080, 0x0000FF,
            0x00CCFF, 0xCCFFFF, 0xCCFFCC, 0xFFFF99, 0x99CCFF, 0xFF99CC, 0xCC99FF, 0xFFCC99,
            0x3366FF, 0x33CCCC, 0x99CC00, 0xFFCC00, 0xFF9900, 0xFF6600, 0x666699, 0x969696,
            0x003366, 0x339966, 0x003300, 0x333300, 0x993300, 0x993366, 0x333399, 0x333333
        };

        internal static readonly string[] ExcelStandardNames = new string[]
        {
            "Black", "White", "Red", "Bright Green", "Blue", "Yellow", "Pink", "Turquoise",
            "Dark Red", "Green", "Dark Blue", "Dark Yellow", "Violet", "Teal", "Gray-25%", "Gray-50%",
            "Periwinkle", "Plum", "Ivory", "Light Turquoise", "Dark Purple", "Coral", "Ocean Blue", "Ice Blue",
            "Dark Blue", "Pink", "Yellow", "Turquoise", "Violet", "Dark Red", "Teal", "Blue",
            "Sky Blue", "Light Turquoise", "Light Green", "Light Yellow", "Pale Blue", "Rose", "Lavender", "Tan",
            "Light Blue", "Aqua", "Lime", "Gold", "Light Orange", "Orange", "Blue-Gray", "Gray-40%",
            "Dark Teal", "Sea Green", "Dark Green", "Olive Green", "Brown", "Plum", "Indigo", "Gray-80%"
        };

        // two rows of 8: series fills, series lines
        private static readonly int[] distinct_ = new int[]
        {
            0x17579D, 0xD0761C, 0x3C6E28, 0xAF2626, 0x49474B, 0x7E7609, 0x771F1E, 0x5E329D,
            0x1868CF, 0xFF7F00, 0x3C961A, 0xDB0000, 0x525054, 0x958A00, 0x922120, 0x6F38BF
        };

        // five rows of 5 (blue, orange, green, red, gray), from medium to ultra light
        private static readonly int[] ordered_ = new int[]
        {
            0x7095DB, 0xFF9D43, 0x8CBF64, 0xEE5D5D, 0x7F8585,
            0x9DB6E8, 0xFFB673, 0xA8D27C, 0xF88F8F, 0xB9B4B4,
            0xC6D8F5, 0xFFCFA1, 0xC4E595, 0xFCBDBD, 0xD7D7D2,
            0xE1EBFA, 0xFFE8C7, 0xE0F2C7, 0xFFE0E0, 0xEEEEEE,
            0xF2F9FF, 0xFFF6E8, 0xF2FFDE, 0xFFF2F2, 0xF8F8F8
        };

        // four rows of 11: dark red-green, dark blue-orange, light red-green, light blue-orange
        private static readonly int[] dualOrdered_ = new int[]
        {
            0xB01818, 0xCF4E46, 0xEB7A76, 0xF29C9B, 0xE2B5B4, 0xCDCDCD, 0xC0CFAD, 0xB0D18D, 0x92BD6A, 0x669548, 0x3C6E28,
            0x17579D, 0x567BBB, 0x86A2D9, 0xA8BAE3, 0xBBC4D8, 0xCDCDCD, 0xE5C4A9, 0xF7BB85, 0xF6A962, 0xE38F41, 0xD0761C,
            0xFFE0E0, 0xFFE7E7, 0xFFEEEE, 0xFFF5F5, 0xFFFAFA, 0xFFFFFF, 0xFAFFF2, 0xF5FFE5, 0xEEFCD9, 0xE7F7D0, 0xE0F2C7,
            0xE1EBFA, 0xE8F1FC, 0xEFF6FE, 0xF5FAFF, 0xFAFDFF, 0xFFFFFF, 0xFFFBF6, 0xFFF8ED, 0xFFF3E1, 0xFFEED4, 0xFFE8C7
        };

        public const int EmptySlots = 16;

        /// <summary>
        /// A new list on every call, so callers may change or fill it.
        /// </summary>
        public List<PickerColor> GetPalette(Palette palette)
        {
            var list = new List<PickerColor>();
            switch (palette)
            {
                case Palette.ExcelStandard:
                    for (int i = 0; i < excelStandard_.Length; i++)
                    {
                        PickerColor pc = FromRgb(excelStandard_[i]);
                        pc.ExcelIndex = i + 1;
                        pc.ToolTip = ExcelStandardNames[i];
                        list.Add(pc);
                    }
                    break;
                case Palette.Distinct:
                    foreach (int rgb in distinct_) list.Add(FromRgb(rgb));
                    break;
                case Palette.Ordered:
                    foreach (int rgb in ordered_) list.Add(FromRgb(rgb));
                    break;
                case Palette.DualOrdered:
                    foreach (int rgb in dualOrdered_) list.Add(FromRgb(rgb));
                    break;
                case Palette.Empty:
                    for (int i = 0; i < EmptySlots; i++) list.Add(new PickerColor());
                    break;
            }
            return list;
        }

        private static PickerColor FromRgb(int rgb)
        {
            return new PickerColor((rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
        }
    }
}
