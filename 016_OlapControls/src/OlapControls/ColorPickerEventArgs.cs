/*
 * Event data of a colour click or colour change in the colour pickers: the colour, its palette
 * index, whether the swatch is now selected and which mouse button was pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
    public class ColorPickerEventArgs : EventArgs
    {
        public Color Color = Color.Empty;
        public int ColorIndex = -1;
        public bool Selected;
        public MouseButtons Button = MouseButtons.Left;

        public ColorPickerEventArgs()
        {
        }
    }
}
