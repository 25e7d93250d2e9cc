/*
 * Draws each legend item itself: a square swatch in the colour at the item's index in Colors, then
 * the item text to its right. Items beyond the end of Colors, or with an empty colour, get text
 * only.
 */
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
    /// <summary>
    /// The item list of a categorical legend: each item (a colour member's caption) is drawn with
    /// a swatch of its series colour, Colors[index].
    /// </summary>
    public class LegendListBox : ListBox
    {
        private Color[] m_colors = new Color[0];

        public LegendListBox()
        {
            DrawMode = DrawMode.OwnerDrawVariable;
        }

        public Color[] Colors
        {
            get { return m_colors; }
            // A null array is stored as empty, so OnDrawItem can read Length without a null check.
            set { m_colors = value ?? new Color[0]; }
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            // Every item takes the list's ItemHeight, so the variable draw mode still gives
            // uniform rows.
            e.ItemHeight = ItemHeight;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= Items.Count)
                return;
            // The swatch is square and inset 3 pixels top and bottom; for a 17-pixel row it is 11
            // by 11 at left + 2.
            Rectangle swatch = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 3, e.Bounds.Height - 6, e.Bounds.Height - 6);
            Color color = e.Index < m_colors.Length ? m_colors[e.Index] : Color.Empty;
            if (!color.IsEmpty)
            {
                using (SolidBrush brush = new SolidBrush(color))
                    e.Graphics.FillRectangle(brush, swatch);
                e.Graphics.DrawRectangle(Pens.Gray, swatch);
            }
            TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), e.Font,
                new Point(swatch.Right + 4, e.Bounds.Top + (e.Bounds.Height - e.Font.Height) / 2), e.ForeColor);
            e.DrawFocusRectangle();
        }
    }
}
