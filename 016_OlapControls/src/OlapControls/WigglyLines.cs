/*
 * Records underlined character spans in the formula bar as start and end positions, and gathers
 * them in a list type.
 */
using System.Collections.Generic;

namespace OlapControls
{
	/// <summary>
    /// Maintains knowledge of all 'Wiggly' lines that exist within the formula bar
    /// used by functions to get the user to select / paste known good MDX code.
	/// </summary>
    public class WigglyLine
    {
        public int EndChar;
        public int StartChar;

        public WigglyLine(int pos, int len)
        {
            StartChar = pos;
            // The end is start plus length, e.g. pos 5 and len 3 give EndChar 8.
            EndChar = StartChar + len;
        }
    }

    public class WigglyLines : List<WigglyLine>
    {
        public WigglyLines()
        {
        }
    }
}
