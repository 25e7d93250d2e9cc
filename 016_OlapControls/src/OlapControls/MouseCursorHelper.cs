/*
 * Drag cursor of the pivot drop areas: a picture of the dragged button (its caption in the
 * button's colours) with a glyph for what a drop would do - not allowed, remove, move, insert or
 * replace - set as the current cursor.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OlapControls
{
    public static class MouseCursorHelper
    {
        public enum eButtonCursorState
        {
            No,
            Delete,
            Normal,
            Insert,
            Change
        }

        public static void DrawButtonCursor(string text, eButtonCursorState state, int width, Font font,
            Color borderColor, Color backColor, Color foreColor)
        {
            width = Math.Max(40, Math.Min(width, 300));
            int height = font.Height + 8;
            using (Bitmap bmp = new Bitmap(width + 20, height + 20))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Transparent);
                    Rectangle r = new Rectangle(0, 0, width - 1, height - 1);
                    using (SolidBrush back = new SolidBrush(Color.FromArgb(200, backColor)))
                        g.FillRectangle(back, r);
                    using (Pen border = new Pen(borderColor))
                        g.DrawRectangle(border, r);
                    TextRenderer.DrawText(g, text, font, new Rectangle(4, 0, width - 8, height), foreColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                    Rectangle glyph = new Rectangle(width - 6, height - 6, 16, 16);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    switch (state)
                    {
                        case eButtonCursorState.No:
                            using (Pen p = new Pen(Color.Red, 2))
                            {
                                g.DrawEllipse(p, glyph);
                                g.DrawLine(p, glyph.Left + 3, glyph.Top + 3, glyph.Right - 3, glyph.Bottom - 3);
                            }
                            break;
                        case eButtonCursorState.Delete:
                            using (Pen p = new Pen(Color.Red, 3))
                            {
                                g.DrawLine(p, glyph.Left + 2, glyph.Top + 2, glyph.Right - 2, glyph.Bottom - 2);
                                g.DrawLine(p, glyph.Right - 2, glyph.Top + 2, glyph.Left + 2, glyph.Bottom - 2);
                            }
                            break;
                        case eButtonCursorState.Insert:
                            using (Pen p = new Pen(Color.Green, 3))
                            {
                                g.DrawLine(p, glyph.Left + 8, glyph.Top + 2, glyph.Left + 8, glyph.Bottom - 2);
                                g.DrawLine(p, glyph.Left + 2, glyph.Top + 8, glyph.Right - 2, glyph.Top + 8);
                            }
                            break;
                        case eButtonCursorState.Change:
                            using (Pen p = new Pen(Color.Blue, 2))
                            {
                                p.EndCap = LineCap.ArrowAnchor;
                                g.DrawLine(p, glyph.Left + 2, glyph.Top + 5, glyph.Right - 2, glyph.Top + 5);
                                g.DrawLine(p, glyph.Right - 2, glyph.Bottom - 5, glyph.Left + 2, glyph.Bottom - 5);
                            }
                            break;
                    }
                }
                Cursor.Current = new Cursor(bmp.GetHicon());
            }
        }
    }
}
