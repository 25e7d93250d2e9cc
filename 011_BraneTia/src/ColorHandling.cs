using System;

namespace BraneTia
{
    /// <summary>
    /// color utility for color matching
    /// </summary>
    public class ColorHandling
    {
        private System.Drawing.Color[] excelColors_;
        private int[] excelPalette_;
        public bool IsExcel12 = false;

        /// <summary>
        /// get the singleton instance
        /// </summary>
        public static ColorHandling Instance = new ColorHandling();

        /// <summary>
        /// set the excel palette
        /// </summary>
        /// <param name="excelPalette">integer list of 56 colors</param>
        public void SetPalette(int[] excelPalette)
        {
            excelPalette_ = excelPalette;
            excelColors_ = new System.Drawing.Color[excelPalette_.Length];

            for (int i = 0; i < excelPalette_.Length; i++)
            {
                this.excelColors_[i] = this.IntToRGB(excelPalette_[i]);
            }
        }

        /// <summary>
        /// get the nearest pre-set color
        /// </summary>
        /// <param name="colorInt">color integer</param>
        /// <returns>nearest color integer</returns>
        public Int32 GetMatchingPaletteColor(Int32 colorInt)
        {
            // leave early if no palette is set
            if (excelPalette_ == null)
            {
                return colorInt;
            }

            // if not a custom color
            if (colorInt < 100)
            {
                return colorInt;
            }

            // cut off the color
            colorInt -= 100;

            // if already within the set, return
            for (int i = 0; i < excelPalette_.Length; i++)
            {
                if (colorInt == excelPalette_[i])
                {
                    return colorInt + 100;
                }
            }

            // get the rgb
            System.Drawing.Color color = this.IntToRGB(colorInt);

            // match the nearest color
            System.Drawing.Color nearestColor = this.GetNearestColor(color);

            // return to int
            return RGBToInt(nearestColor);
        }

        private Int32 RGBToInt(System.Drawing.Color color)
        {
            return 100 + (color.R + (color.G * 256) + (color.B * 256 * 256));
        }

        /// <summary>
        /// INt to RGB
        /// </summary>
        /// <param name="colorInt"></param>
        /// <returns></returns>
        public System.Drawing.Color IntToRGB(Int32 colorInt)
        {
            // if negative it is empty, autocolor,etc
            if (colorInt < 0) return System.Drawing.Color.Empty;

            int i_r = colorInt % 256;
            colorInt = colorInt / 256;
            int i_g = colorInt % 256;
            colorInt = colorInt / 256;
            int i_b = colorInt % 256;

            return System.Drawing.Color.FromArgb(i_r, i_g, i_b);
        }

        /// <summary>
        /// identify nearest color
        /// </summary>
        /// <param name="inputColor"></param>
        /// <returns></returns>
        private System.Drawing.Color GetNearestColor(System.Drawing.Color inputColor)
        {
            double inputRed = Convert.ToDouble(inputColor.R);
            double inputGreen = Convert.ToDouble(inputColor.G);
            double inputBlue = Convert.ToDouble(inputColor.B);

            double distance = 500.0f;
            System.Drawing.Color currentColor = System.Drawing.Color.Empty;
            for (int i = 0; i < excelColors_.Length; i++)
            {
                System.Drawing.Color nearestColor = excelColors_[i];

                double redDiff = Math.Pow(Convert.ToDouble(nearestColor.R) - inputRed, 2.0);
                double greenDiff = Math.Pow(Convert.ToDouble(nearestColor.G) - inputGreen, 2.0);
                double blueDiff = Math.Pow(Convert.ToDouble(nearestColor.B) - inputBlue, 2.0);
                double calculatedDistance = Math.Sqrt(blueDiff + greenDiff + redDiff);

                if (calculatedDistance == 0.0)
                {
                    currentColor = nearestColor;
                    break;
                }

                if (calculatedDistance < distance)
                {
                    distance = calculatedDistance;
                    currentColor = nearestColor;
                }
            }
            return currentColor;
        }
    }
}
