/*
 * Where the row markers of a colour grid are drawn. None (the default) draws no marker;
 * Separator is the name another version of the dialogs gives the right-hand marker strip.
 */
namespace OfficePickers.ColorPicker
{
    public enum RowSelectionStyleType
    {
        None,
        MarkerLeft,
        MarkerRight,
        MarkerBoth,
        Separator = MarkerRight
    }
}
