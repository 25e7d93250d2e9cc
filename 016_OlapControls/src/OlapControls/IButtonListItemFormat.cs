/*
 * What a button list item tells the button controls about its look: bold caption, an error
 * ("title|text" or "") shown as a squiggle and tooltip, and its colours.
 */
using System.Drawing;

namespace OlapControls
{
    public interface IButtonListItemFormat
    {
        bool isBold();
        void setBold(bool isBold);
        string getError();
        Color getColor();
        Color getSelectedButtonBorderColor();
        Color getSelectedButtonBackgoundColor();
        Color getUnselectedButtonBorderColor();
        Color getUnselectedButtonBackgoundColor();
    }
}
