/*
 * Event data carrying a settable tooltip string. The parameterless constructor starts it as an
 * empty string rather than null.
 */
using System;

namespace ButtonControls
{
    public class ButtonToolTipEventArgs : EventArgs
    {
        private string text;

        public ButtonToolTipEventArgs()
        {
            text = "";
        }
        public ButtonToolTipEventArgs(string text)
        {
            this.text = text;
        }
        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }
    }
}
