/*
 * The list box of the border dialog: a ListBox whose items the owner draws (DrawItem), double
 * buffered so the owner-drawn line samples do not flicker.
 */
using System.Windows.Forms;

namespace OlapControls
{
    public class ExtendedListBox : ListBox
    {
        public ExtendedListBox()
        {
            DoubleBuffered = true;
        }
    }
}
