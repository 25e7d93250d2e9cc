using System.Drawing;

namespace BraneTia.Functions
{
    /// <summary>
    /// Colour to the RGB code of the functions and palettes (100 + R + 256G + 65536B).
    /// </summary>
    public static class ColorHelper
    {
        public static int ToRGB(Color color)
        {
            return 100 + color.R + color.G * 256 + color.B * 65536;
        }
    }
}
