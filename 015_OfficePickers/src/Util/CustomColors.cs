/*
 * Colours shared by all pickers (swatch borders, button hover, focus) and the names of the 56
 * swatches of the standard grid, in grid order (position p shows spreadsheet colour
 * ColorPalettes.ExcelColorMap[p]).
 */
namespace OfficePickers.Util
{
    using System.Drawing;
    using OfficePickers.ColorPicker;

    public static class CustomColors
    {
        public static Color ButtonBorder = Color.Gray;
        public static Color ButtonHoverDark = Color.DarkGray;
        public static Color ButtonHoverLight = Color.LightGray;
        public static Color SelectedBorder = Color.Black;
        public static Color FocusDashedBorder = Color.Black;

        public static readonly string[] SelectableColorsNames = GridNames();

        private static string[] GridNames()
        {
            string[] names = new string[ColorPalettes.ExcelColorMap.Length];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = ColorPalettes.ExcelStandardNames[ColorPalettes.ExcelColorMap[i] - 1];
            }
            return names;
        }
    }
}
