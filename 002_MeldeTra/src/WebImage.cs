/*
 * Describes one image for web display: its source path, position, cell span, size and z-order; the
 * Bitmap is left out of serialization.
 */
using System;
using System.Drawing;

[Serializable]
public class WebImage
{
    public string Path;
    public string ID;
    public int Top;
    public int Left;
    public int zOrder;
    public int ColumnLeft;
    public int ColumnRight;
    public int RowTop;
    public int RowBottom;
    public string Range;
    public string URI;
    public int Width;
    public int Height;
    public int Trans;
    [NonSerialized]
    public Bitmap bmp;
}
