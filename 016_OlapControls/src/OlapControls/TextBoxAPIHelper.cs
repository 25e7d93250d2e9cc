/*
 * Wraps three edit-control messages, sent through user32 SendMessage, to read a text box's
 * vertical scroll position and move it one line at a time.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OlapControls
{
    /// <summary>
    /// Scroll position of a text box through its edit-control messages (user32).
    /// </summary>
    internal static class TextBoxAPIHelper
    {
        private const int EM_LINESCROLL = 0x00B6;
        private const int EM_GETFIRSTVISIBLELINE = 0x00CE;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public static int GetFirstVisibleLine(TextBoxBase textBox)
        {
            // Reading Handle creates the window if it does not exist yet; the message returns the
            // zero-based index of the topmost visible line.
            return SendMessage(textBox.Handle, EM_GETFIRSTVISIBLELINE, IntPtr.Zero, IntPtr.Zero).ToInt32();
        }

        /// <summary>
        /// EM_LINESCROLL takes the vertical line count in lParam, so -1 scrolls up one line and 1
        /// scrolls down one.
        /// </summary>
        public static void ScrollLineUp(TextBoxBase textBox)
        {
            SendMessage(textBox.Handle, EM_LINESCROLL, IntPtr.Zero, new IntPtr(-1));
        }

        public static void ScrollLineDown(TextBoxBase textBox)
        {
            SendMessage(textBox.Handle, EM_LINESCROLL, IntPtr.Zero, new IntPtr(1));
        }
    }
}
