/*
 * Holds one palette entry: a Color, an optional display name (ToolTip, empty by default) and a
 * palette index (ExcelIndex, 0 unless given). Static helpers turn colours into long codes and
 * back. A code is 100 + R + 256·G + 65536·B, so every colour code is 100 or more, which leaves
 * lower values free for palette positions.
 */
namespace OfficePickers.ColorPicker
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    [Serializable]
    public class PickerColor
    {
        #region Fields
        /// <summary>
        /// This color.
        /// </summary>
        private Color _color;

        /// <summary>
        /// Excel-Index
        /// </summary>
        private int excelIndex_;

        public Color Color
        {
            get
            {
                return this._color;
            }

            set
            {
                this._color = value;
            }
        }

        private string _toolTip = string.Empty;
        #endregion

        #region Constructor
        /// <summary>
        /// Base-constructor.
        /// </summary>
        public PickerColor()
        {
            this._color = Color.Empty;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="color">Color</param>
        public PickerColor(Color color)
        {
            this._color = color;
        }

        public PickerColor(Color color, int excelIndex)
        {
            this._color = color;
            this.excelIndex_ = excelIndex;
        }

        /// <summary>
        /// Base-constructor.
        /// </summary>
        public PickerColor(int r, int g, int b, int excelIndex)
        {
            this._color = Color.FromArgb(r, g, b);
            this.excelIndex_ = excelIndex;
        }

        /// <summary>
        /// Base-constructor.
        /// </summary>
        public PickerColor(int r, int g, int b)
        {
            this._color = Color.FromArgb(r, g, b);
        }

        public PickerColor(long colorLong, int excelIndex)
        {
            this._color = PickerColor.LongToRGB(colorLong);
            this.excelIndex_ = excelIndex;
        }

        /// <summary>
        /// The colour is decoded from an RGB code through LongToRGB, in this and the constructor
        /// above.
        /// </summary>
        public PickerColor(long colorLong)
        {
            this._color = PickerColor.LongToRGB(colorLong);
        }
        #endregion


        public string ToolTip
        {
            get
            {
                return this._toolTip;
            }
            set
            {
                this._toolTip = value;
            }
        }

        public int ExcelIndex
        {
            get
            {
                return this.excelIndex_;
            }

            set
            {
                this.excelIndex_ = value;
            }
        }

        public long ColorLong
        {
            get
            {
                return PickerColor.RGBToLong(this.Color);
            }
        }

        /// <summary>
        /// Example: (10,20,30) gives 100 + 10 + 5120 + 1966080 = 1971310; black gives 100 and white
        /// 16777315.
        /// </summary>
        public static long RGBToLong(Color color)
        {
            return (100 + color.R + (color.G * 256) + (color.B * 256 * 256));
        }

        /// <summary>
        /// Inverts RGBToLong. After the offset is removed, the lowest byte (held in b) becomes red
        /// and the highest (held in r) becomes blue, as the argument order of FromArgb shows.
        /// Tracing 1971310: 1971210 % 256 = 10, 7700 % 256 = 20, 30 % 256 = 30, giving (10,20,30).
        /// A code such as 56 leaves a negative remainder (-44), which FromArgb rejects with an
        /// ArgumentException.
        /// </summary>
        public static Color LongToRGB(long colorLong)
        {
            int b, g, r;
            colorLong = colorLong - 100;
            b = (int)(colorLong % 256);
            colorLong = colorLong / 256;
            g = (int)(colorLong % 256);
            colorLong = colorLong / 256;
            r = (int)(colorLong % 256);

            return Color.FromArgb(b, g, r);
        }

        /// <summary>
        /// Returns null for a null array. Each entry that LongToRGB cannot turn into a colour, such
        /// as the palette position 56, is skipped, so the list can be shorter than the array.
        /// </summary>
        public static List<Color> LongArrayToColorList(long[] colorsLong)
        {
            var list = new List<Color>();
            if (colorsLong != null)
            {
                Color col;
                foreach (long clV in colorsLong)
                {
                    try
                    {
                        col = LongToRGB(clV);
                        list.Add(col);
                    }
                    catch
                    {
                    }
                }

                return list;
            }
            else
            {
                return null;
            }
        }
    }
}
