/*
 * Holds one formatting run of a chart string: a 1-based start, a length and a colour index, plus a
 * font name and, for data labels, a font size and a label flag. The four-argument constructor
 * leaves the size at 0 and the flag false; the six-argument one chains to it and then sets both.
 * Only the colour index can be changed after construction.
 */
namespace BraneTia
{
    /// <summary>
    /// Colours (and for data labels, fonts) a run of characters of a chart string. From is 1-based.
    /// </summary>
    public class StringFormatter
    {
        private int from_;
        private int length_;
        private int colorIndex_;
        private string fontName_;
        private double fontSize_;
        private bool isDataLabel_;

        public StringFormatter(int from, int length, int colorIndex, string fontName)
        {
            from_ = from;
            length_ = length;
            colorIndex_ = colorIndex;
            fontName_ = fontName;
        }

        public StringFormatter(int from, int length, int colorIndex, string fontName, double fontSize, bool isDataLabel)
            : this(from, length, colorIndex, fontName)
        {
            fontSize_ = fontSize;
            isDataLabel_ = isDataLabel;
        }

        public int From { get { return from_; } }
        public int Length { get { return length_; } }
        public int ColorIndex { get { return colorIndex_; } set { colorIndex_ = value; } }
        public string FontName { get { return fontName_; } }
        public double FontSize { get { return fontSize_; } }
        public bool IsDataLabel { get { return isDataLabel_; } }
    }
}
