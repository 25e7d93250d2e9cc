/*
 * Mouse hook on the calling thread: raises MouseDown and MouseUp for the button messages, with
 * the screen position of the mouse, and always passes the message on.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using MeldeTra.Tools.WindowsHooks;

namespace MeldeTra.Tools.ExcelHooks
{
	public class MouseHook : Hook
	{
		[StructLayout(LayoutKind.Sequential)]
		private struct MOUSEHOOKSTRUCT
		{
			public POINT pt;
			public IntPtr hwnd;
			public int wHitTestCode;
			public IntPtr dwExtraInfo;
		}

		public delegate void MouseDownEventHandler(object sender, MouseEventArgs e);
		public delegate void MouseUpEventHandler(object sender, MouseEventArgs e);

		public event MouseDownEventHandler MouseDown;
		public event MouseUpEventHandler MouseUp;

		public MouseHook() : this(HookType.WH_MOUSE)
		{
		}

		protected MouseHook(HookType type) : base(type)
		{
			m_pfnHookProc = new HookProc(CoreHookProc);
		}

		private int CoreHookProc(int code, IntPtr wParam, IntPtr lParam)
		{
			if ( code < 0 )
				return CallNextHookEx(code, wParam, lParam);

			IntPtr next = m_hHook;
			// WH_MOUSE and WH_MOUSE_LL both start their structure with the screen point.
			POINT pt = ((MOUSEHOOKSTRUCT) Marshal.PtrToStructure(lParam, typeof(MOUSEHOOKSTRUCT))).pt;

			switch ( (Msgs) wParam.ToInt32() )
			{
				case Msgs.WM_LBUTTONDOWN:
					if ( MouseDown != null ) MouseDown(this, new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
					break;
				case Msgs.WM_RBUTTONDOWN:
					if ( MouseDown != null ) MouseDown(this, new MouseEventArgs(MouseButtons.Right, 1, pt.X, pt.Y, 0));
					break;
				case Msgs.WM_MBUTTONDOWN:
					if ( MouseDown != null ) MouseDown(this, new MouseEventArgs(MouseButtons.Middle, 1, pt.X, pt.Y, 0));
					break;
				case Msgs.WM_LBUTTONUP:
					if ( MouseUp != null ) MouseUp(this, new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
					break;
				case Msgs.WM_RBUTTONUP:
					if ( MouseUp != null ) MouseUp(this, new MouseEventArgs(MouseButtons.Right, 1, pt.X, pt.Y, 0));
					break;
				case Msgs.WM_MBUTTONUP:
					if ( MouseUp != null ) MouseUp(this, new MouseEventArgs(MouseButtons.Middle, 1, pt.X, pt.Y, 0));
					break;
			}

			return Hook.CallNextHookEx(next, code, wParam, lParam);
		}
	}

	/// <summary>
	/// The same events from the low-level mouse hook.
	/// </summary>
	public sealed class MouseHookLL : MouseHook
	{
		public MouseHookLL() : base(HookType.WH_MOUSE_LL)
		{
		}
	}
}
