/*
 * An item of PictureComboBox: an optional picture and a caption, which is also its text.
 */
using System.Drawing;

namespace OlapControls
{
    public class PictureComboBoxItem
    {
        private Image _image;
        private string _text = "";

        public PictureComboBoxItem()
        {
        }

        public PictureComboBoxItem(string text, Image image)
        {
            _text = text;
            _image = image;
        }

        public Image Image { get { return _image; } set { _image = value; } }
        public string Text { get { return _text; } set { _text = value; } }

        public override string ToString()
        {
            return _text;
        }
    }
}
