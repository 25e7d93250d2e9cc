/*
 * Picks one of up to five icon glyphs for a single value by testing it against up to four borders
 * in order. Calculate returns that glyph followed by a closing character, with a formatter that
 * colors it when a color is set. Icon names map to private-use codes through a static dictionary
 * shared by every instance. Borders, Operators, Icons, Colors and RangeCount must all be set
 * before Calculate.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BraneTia
{
    /// <summary>
    /// Summary description for SparkIconRenderer.	
    /// </summary>
    public class SparkIconRenderer : SparkFormattedRenderer
    {
        private int rangeCount;

        public enum OperatorType
        {
            /// <summary>
            /// Only the numeric value counts: Calculate treats 0 as a strict greater-than test and
            /// 1 as greater-or-equal, so names that share a value behave the same.
            /// </summary>
            GreaterThan = 0, greaterThan = 0,
            // the dialogs offer ">" and ">="; LessThan is their name for the second
            GreaterThanOrEqual = 1, greaterThanOrEqual = 1, LessThan = 1
        }

        /// <summary>
        /// Static and replaceable through IconCodes, so adding or swapping entries changes the
        /// lookup for every SparkIconRenderer at once.
        /// </summary>
        private static Dictionary<string, char> dicIconCodes = new Dictionary<string, char>();

        public static Dictionary<string, char> IconCodes
        {
            get { return SparkIconRenderer.dicIconCodes; }
            set { SparkIconRenderer.dicIconCodes = value; }
        }

        /// <summary>
        /// Parallel arrays: Icons and Colors have one slot per icon (five), Borders and Operators
        /// one per border (four); border k separates icon k from icon k + 1.
        /// </summary>
        private string[] icons = new string[5];
        private double[] borders = new double[4];
        private int[] colors = new int[5];
        private OperatorType[] operators = new OperatorType[4];
        private double value_;
        private static int codeOffset_ = 0xE000;

        public int RangeCount
        {
            get { return rangeCount; }
            set { rangeCount = value; }
        }

        public string[] Icons
        {
            get { return icons; }
            set { icons = value; }
        }

        public OperatorType[] Operators
        {
            get { return operators; }
            set { operators = value; }
        }

        public int[] Colors
        {
            get { return colors; }
            set { colors = value; }
        }

        public double[] Borders
        {
            get { return borders; }
            set { borders = value; }
        }

        public double Value
        {
            get { return value_; }
            set { value_ = value; }
        }

        public SparkIconRenderer()
        {
            values_ = null;
            ChartFontName = "Micro Icon Charts 3.0";
        }

        /// <summary>
        /// Fills the shared table once per type; each name maps to 0xE000 plus its offset, so
        /// "Circle" becomes U+E041 and "Square100" U+E053.
        /// </summary>
        static SparkIconRenderer()
        {
            dicIconCodes.Add("Circle", (char)(codeOffset_ + 65));
            dicIconCodes.Add("Square", (char)(codeOffset_ + 66));
            dicIconCodes.Add("ArrowUp", (char)(codeOffset_ + 67));
            dicIconCodes.Add("ArrowDown", (char)(codeOffset_ + 68));
            dicIconCodes.Add("Rhomb", (char)(codeOffset_ + 69));
            dicIconCodes.Add("Asterisks", (char)(codeOffset_ + 70));
            dicIconCodes.Add("X", (char)(codeOffset_ + 71));
            dicIconCodes.Add("Checkmark", (char)(codeOffset_ + 72));
            dicIconCodes.Add("Triangle", (char)(codeOffset_ + 73));
            dicIconCodes.Add("Circle20", (char)(codeOffset_ + 74));
            dicIconCodes.Add("Circle40", (char)(codeOffset_ + 75));
            dicIconCodes.Add("Circle60", (char)(codeOffset_ + 76));
            dicIconCodes.Add("Circle80", (char)(codeOffset_ + 77));
            dicIconCodes.Add("Circle100", (char)(codeOffset_ + 78));
            dicIconCodes.Add("Square20", (char)(codeOffset_ + 79));
            dicIconCodes.Add("Square40", (char)(codeOffset_ + 80));
            dicIconCodes.Add("Square60", (char)(codeOffset_ + 81));
            dicIconCodes.Add("Square80", (char)(codeOffset_ + 82));
            dicIconCodes.Add("Square100", (char)(codeOffset_ + 83));
        }

        /// <summary>
        /// The first test that passes decides. Icon k is chosen when the value passes border k, or
        /// when it has failed every earlier border and RangeCount is k + 1, so RangeCount 2 to 4
        /// caps the choice at icon RangeCount - 1; icon 4 is the fallback. Example: borders [80,
        /// 50, 20, 0], all GreaterThanOrEqual, RangeCount 3: 50 picks icon 1 and 10 picks icon 2.
        /// </summary>
        public string Calculate(double value)
        {
            value_ = value;
            formatterList.Clear();
            if ((operators[0] == OperatorType.GreaterThanOrEqual && value >= borders[0]) || (operators[0] == OperatorType.GreaterThan && value > borders[0]))
            {
                // Each chosen name must be a key in IconCodes; an unknown name throws
                // KeyNotFoundException and a null one, as new Icons slots start out, throws
                // ArgumentNullException.
                chartString_ = dicIconCodes[icons[0]].ToString();
                if (colors[0] != -1)
                {
                    // The formatter covers position 1 only, the icon itself; a color of -1 leaves
                    // the icon without a formatter, and the trailing U+ED01 never gets one.
                    formatterList.Add(new StringFormatter(1, 1, colors[0], ChartFontName));
                }
            }
            else if (rangeCount == 2 || ((operators[0] == OperatorType.GreaterThanOrEqual && value < borders[0] || operators[0] == OperatorType.GreaterThan && value <= borders[0]) &&
                    ((operators[1] == OperatorType.GreaterThanOrEqual && value >= borders[1]) || (operators[1] == OperatorType.GreaterThan && value > borders[1]))))
            {
                chartString_ = dicIconCodes[icons[1]].ToString();
                if (colors[1] != -1)
                {
                    formatterList.Add(new StringFormatter(1, 1, colors[1], ChartFontName));
                }
            }
            else if (rangeCount == 3 || ((operators[1] == OperatorType.GreaterThanOrEqual && value < borders[1] || operators[1] == OperatorType.GreaterThan && value <= borders[1]) &&
                     ((operators[2] == OperatorType.GreaterThanOrEqual && value >= borders[2]) || (operators[2] == OperatorType.GreaterThan && value > borders[2]))))
            {
                chartString_ = dicIconCodes[icons[2]].ToString();
                if (colors[2] != -1)
                {
                    formatterList.Add(new StringFormatter(1, 1, colors[2], ChartFontName));
                }
            }
            else if (rangeCount == 4 || ((operators[2] == OperatorType.GreaterThanOrEqual && value < borders[2] || operators[2] == OperatorType.GreaterThan && value <= borders[2]) &&
                    ((operators[3] == OperatorType.GreaterThanOrEqual && value >= borders[3]) || (operators[3] == OperatorType.GreaterThan && value > borders[3]))))
            {
                chartString_ = dicIconCodes[icons[3]].ToString();
                if (colors[3] != -1)
                {
                    formatterList.Add(new StringFormatter(1, 1, colors[3], ChartFontName));
                }
            }
            else
            {
                chartString_ = dicIconCodes[icons[4]].ToString();
                if (colors[4] != -1)
                {
                    formatterList.Add(new StringFormatter(1, 1, colors[4], ChartFontName));
                }
            }
            chartString_ += '\uED01'.ToString();			
            return chartString_;
        }
    }
}
