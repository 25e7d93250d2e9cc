/*
 * Declares the user32 functions used by the hooks and the Excel window wrappers; bare P/Invoke
 * declarations, plus Wnd, which converts whole rectangles between screen and client coordinates.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MeldeTra.Tools.WindowsHooks
{
	public sealed class User32
	{
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern int GetClassName(IntPtr hWnd, StringBuilder className, int maxCount);

		[DllImport("user32.dll")]
		public static extern IntPtr GetFocus();

		[DllImport("user32.dll")]
		public static extern IntPtr SetFocus(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern IntPtr GetCapture();

		[DllImport("user32.dll")]
		public static extern IntPtr SetCapture(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool ReleaseCapture();

		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern IntPtr FindWindowEx(IntPtr hWndParent, IntPtr hWndChildAfter, string className, string windowTitle);

		[DllImport("user32.dll")]
		public static extern bool IsChild(IntPtr hWndParent, IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool IsWindowVisible(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool ShowWindow(IntPtr hWnd, ShowWindowStyles cmdShow);

		[DllImport("user32.dll")]
		public static extern IntPtr GetMessagePos();

		[DllImport("user32.dll")]
		public static extern int GetMessageTime();

		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern bool TranslateMessage(ref MSG msg);

		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern bool PeekMessage(ref MSG msg, IntPtr hWnd, int msgFilterMin, int msgFilterMax, PeekMessageFlags flags);

		[DllImport("user32.dll")]
		public static extern bool GetClientRect(IntPtr hWnd, ref RECT rect);

		[DllImport("user32.dll")]
		public static extern bool GetWindowRect(IntPtr hWnd, ref RECT rect);

		[DllImport("user32.dll")]
		public static extern bool ScreenToClient(IntPtr hWnd, ref POINT pt);

		[DllImport("user32.dll")]
		public static extern bool ClientToScreen(IntPtr hWnd, ref POINT pt);

		[DllImport("user32.dll")]
		public static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int width, int height, uint flags);

		[DllImport("user32.dll")]
		public static extern int GetWindowThreadProcessId(IntPtr hWnd, ref IntPtr processId);
	}

	public sealed class Wnd
	{
		public static void ScreenToClient(IntPtr hWnd, ref RECT rc)
		{
			POINT lt = new POINT(); lt.X = rc.Left; lt.Y = rc.Top;
			POINT rb = new POINT(); rb.X = rc.Right; rb.Y = rc.Bottom;
			User32.ScreenToClient(hWnd, ref lt);
			User32.ScreenToClient(hWnd, ref rb);
			rc.Left = lt.X; rc.Top = lt.Y; rc.Right = rb.X; rc.Bottom = rb.Y;
		}

		public static void ClientToScreen(IntPtr hWnd, ref RECT rc)
		{
			POINT lt = new POINT(); lt.X = rc.Left; lt.Y = rc.Top;
			POINT rb = new POINT(); rb.X = rc.Right; rb.Y = rc.Bottom;
			User32.ClientToScreen(hWnd, ref lt);
			User32.ClientToScreen(hWnd, ref rb);
			rc.Left = lt.X; rc.Top = lt.Y; rc.Right = rb.X; rc.Bottom = rb.Y;
		}
	}
}
