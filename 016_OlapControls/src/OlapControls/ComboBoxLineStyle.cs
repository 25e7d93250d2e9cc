/*
 * Fixed-height owner-drawn drop-down list holding five line-style items, each carrying an image
 * from the project resources. The constructor switches drawing to owner mode and fills the list,
 * and OnDrawItem then paints each row white and centers that row's image in it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using OlapControls.Properties;

namespace OlapControls
{
    /// <summary>
	/// Owner-drawn combo box that lists line styles as images.
	/// </summary>
    public class ComboBoxLineStyle : System.Windows.Forms.ComboBox
    {
        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            // Returns early when there is nothing to paint, including the -1 index used for the
            // edit area when nothing is selected.
            if ( Items.Count==0 || e.Index==-1)
                return;
            
            base.OnDrawItem (e);
            e.DrawBackground();
            
            Rectangle rct = e.Bounds;
            // The white fill is inset 2 pixels on every side of the row bounds.
            e.Graphics.FillRectangle(Brushes.White, e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Width - 4, e.Bounds.Height - 4);
            // Width and height are reduced by 1 because DrawRectangle extends one pixel past the
            // given size on the right and bottom.
            e.Graphics.DrawRectangle(Pens.White, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);

            int index1 = 0;

            if(e.Index == -1)
                index1 = SelectedIndex;
            else
                index1 = e.Index;
            
    
            if (Items.Count > 0 && index1 != -1)
            {   
                // The cast holds because the constructor adds only ComboBoxLineStyleItem objects.
                ComboBoxLineStyleItem item = (ComboBoxLineStyleItem)Items[index1];
		        Image img = item.Image;
                // Centers the image: a 100-pixel-wide row with a 60-pixel image gives an x offset
                // of (100-60)/2 = 20.
                e.Graphics.DrawImage (item.Image, rct.X+(rct.Width-img.Width)/2, rct.Y+(rct.Height-img.Height)/2);
            }
            
        }

        public ComboBoxLineStyle ()
		{
			// Fixed owner drawing makes every row the same height and routes its painting through
			// OnDrawItem.
			this.DrawMode  = DrawMode.OwnerDrawFixed;

			// DropDownList keeps the closed box from offering a text field, so it shows only the
			// drawn image of the selection.
			this.DropDownStyle = ComboBoxStyle.DropDownList;

			Items.Clear();

			ComboBoxLineStyleItem item1 = new ComboBoxLineStyleItem();
			item1.Image = Resources.xlContinuous;
			Items.Add (item1);

			ComboBoxLineStyleItem item2 = new ComboBoxLineStyleItem();
			item2.Image = Resources.xlDash;
			Items.Add (item2);

			ComboBoxLineStyleItem item3 = new ComboBoxLineStyleItem();
			item3.Image = Resources.xlDashDot;
			Items.Add (item3);

			ComboBoxLineStyleItem item4 = new ComboBoxLineStyleItem();
			item4.Image = Resources.xlDashDotDot;
			Items.Add (item4);

			ComboBoxLineStyleItem item5 = new ComboBoxLineStyleItem();
			item5.Image = Resources.xlDot;
			Items.Add (item5);
		}
    }
}
