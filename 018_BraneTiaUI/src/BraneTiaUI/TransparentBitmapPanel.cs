/*
 * A panel that shows a bitmap (BackgroundImage) over its parent's background, used for the small
 * explanatory pictures of the format chart dialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BraneTiaUI
{
    public class TransparentBitmapPanel : Panel
    {
        public TransparentBitmapPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
            BackgroundImageLayout = ImageLayout.Center;
        }
    }
}
