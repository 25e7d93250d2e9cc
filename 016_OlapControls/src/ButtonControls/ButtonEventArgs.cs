/*
 * Event data of a click on a button of a ButtonListBox or ButtonTreeView: where it happened (in
 * screen coordinates), the item (list item or tree node) and its index; and the handler types of
 * the button controls' events.
 */
using System;
using System.Drawing;

namespace ButtonControls
{
    public delegate void GetToolTipTextEventHandler(object item, ButtonToolTipEventArgs e);
    public delegate void ButtonClickEventHandler(object sender, ButtonEventArgs e);
    public delegate void ButtonDoubleClickEventHandler(object sender, ButtonEventArgs e);
    public delegate void ExtensionButtonClickEventHandler(object sender, ButtonEventArgs e);
    public delegate void ExtensionButtonDoubleClickEventHandler(object sender, ButtonEventArgs e);

    public class ButtonEventArgs : EventArgs
    {
        private readonly Point _location;
        private readonly object _item;
        private readonly int _itemIndex;

        public ButtonEventArgs(Point screenLocation, object item, int index)
        {
            _location = screenLocation;
            _item = item;
            _itemIndex = index;
        }

        public Point Location { get { return _location; } }
        public object Item { get { return _item; } }
        public int ItemIndex { get { return _itemIndex; } }
    }
}
