/*
 * Describes the placement, colours and identity of a worksheet shape. Position and size are
 * floats, and anchoring is given both as a range string and as top-left and bottom-right cell rows
 * and columns.
 */
using System;
using System.Drawing;

namespace MeldeTra.Documents.Publisher
{
    #region IShapeSettings
    internal interface IShapeSettings
    {
        string Guid { get; set; }
        int BottomRightCellColumn { get; set; }
        int BottomRightCellRow { get; set; }
        Color FillColor { get; set; }
        float Height { get; set; }
        int Id { get; set; }
        float Left { get; set; }
        Color LineColor { get; set; }
        string Name { get; set; }
        string Range { get; set; }
        float Top { get; set; }
        int TopLeftCellColumn { get; set; }
        int TopLeftCellRow { get; set; }
        float Width { get; set; }
        int ZOrder { get; set; }
    }
    #endregion
}
