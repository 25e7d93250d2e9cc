/*
 * How a SelectableColor paints its swatch.
 */
namespace OlapControls
{
    public enum DrawStyle
    {
        Rectangle,
        Ellipse,
        EllipseWithRectagleSelection,
        Image
    }
}
