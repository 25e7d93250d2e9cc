using System;
using System.Runtime.InteropServices;

namespace OlapControls
{
    /// <summary>
    /// Window redraw lock that may be taken more than once: the window is redrawn again when the
    /// outermost lock is released (user32).
    /// </summary>
    internal static class NativeMethods
    {
        private const int WM_SETREDRAW = 0x000B;

        private static int s_lockCount;
        private static IntPtr s_lockedWindow = IntPtr.Zero;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public static void NestedLockWindowUpdate(IntPtr hWnd)
        {
            if (s_lockCount++ == 0)
            {
                s_lockedWindow = hWnd;
                SendMessage(hWnd, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
            }
        }

        public static void NestedUnlockWindowUpdate()
        {
            if (s_lockCount > 0 && --s_lockCount == 0)
            {
                SendMessage(s_lockedWindow, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
                s_lockedWindow = IntPtr.Zero;
            }
        }
    }
}
