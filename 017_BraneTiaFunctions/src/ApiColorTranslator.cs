using System.Drawing;
using BraneTia.Drawing;

namespace BraneTia.Functions
{
    /// <summary>
    /// Colour arguments of the functions: -1 (or 0 and below) none, 1..56 the palette position,
    /// 100 and more an RGB value (100 + R + 256G + 65536B), the codes of the renderers.
    /// </summary>
    public static class ApiColorTranslator
    {
        public static int ApiColorIndexToPickerColorIndex(int apiColor)
        {
            return apiColor <= 0 ? -1 : apiColor;
        }

        /// <summary>
        /// The 56-entry palette for the charts: the custom palette, or Excel's standard one.
        /// </summary>
        public static int[] ColorPaletteToExcelPalette(int[] customPalette)
        {
            if (customPalette == null || customPalette.Length == 0)
            {
                return PickerColor.DefaultExcelPalette;
            }
            int[] palette = (int[])PickerColor.DefaultExcelPalette.Clone();
            for (int i = 0; i < palette.Length && i < customPalette.Length; i++)
            {
                palette[i] = customPalette[i];
            }
            return palette;
        }

        public static Color ApiColorIndexToColor(int apiColor, int[] customPalette)
        {
            return PickerColor.IntToMatchingRGB(ApiColorIndexToPickerColorIndex(apiColor), ColorPaletteToExcelPalette(customPalette));
        }
    }
}
