using System.Collections.Generic;
using System.Drawing;

namespace BraneTia.Drawing
{
    /// <summary>
    /// Turns the renderers' colour codes into colours: -1 (or below 1) none, 1..56 an entry of the
    /// Excel palette, 100 and more an RGB value (100 + R + 256G + 65536B). Palette entries are
    /// coded the same way; the RGB part is BraneTia.ColorHandling's.
    /// </summary>
    public static class PickerColor
    {
        /// <summary>
        /// The standard 56-colour Excel palette, used where no palette is given.
        /// </summary>
        public static readonly int[] DefaultExcelPalette = new int[]
        {
            100, 16777315, 355, 65380, 16711780, 65635, 16712035, 16777060, 228,
            32868, 8388708, 32996, 8388836, 8421476, 12632356, 8421604,
            16751101, 6697981, 13434979, 16777264, 6684874, 8421731, 13395556,
            16764208, 8388708, 16712035, 65635, 16777060, 8388836, 228,
            8421476, 16711780, 16764004, 16777264, 13434928, 10092643, 16764157,
            13408867, 16751152, 10079587, 16737943, 13421719, 52477,
            52579, 39523, 26467, 10053322, 9869050, 6697828, 6723991,
            13156, 13207, 13309, 6697981, 10040215, 3355543
        };

        public static Color IntToMatchingRGB(int code, int[] excelPalette)
        {
            if (code >= 100)
            {
                return ColorHandling.Instance.IntToRGB(code - 100);
            }
            int[] palette = excelPalette != null && excelPalette.Length > 0 ? excelPalette : DefaultExcelPalette;
            if (code >= 1 && code <= palette.Length)
            {
                int entry = palette[code - 1];
                return ColorHandling.Instance.IntToRGB(entry >= 100 ? entry - 100 : entry);
            }
            return Color.Empty;
        }

        public static Color EmptyToDefault(Color color)
        {
            return color.IsEmpty ? Color.Black : color;
        }

        public static List<Color> IntArrayToMatchingColorList(int[] codes, int[] excelPalette)
        {
            List<Color> colors = new List<Color>();
            if (codes != null)
            {
                foreach (int code in codes)
                {
                    colors.Add(EmptyToDefault(IntToMatchingRGB(code, excelPalette)));
                }
            }
            return colors;
        }
    }
}
