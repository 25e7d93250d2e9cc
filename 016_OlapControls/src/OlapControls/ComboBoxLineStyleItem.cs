/*
 * An item of ComboBoxLineStyle: the picture of one line style.
 */
using System.Drawing;

namespace OlapControls
{
    public class ComboBoxLineStyleItem
    {
        private Image _image;

        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }
    }
}
