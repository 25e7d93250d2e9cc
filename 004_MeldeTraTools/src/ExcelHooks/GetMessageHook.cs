/*
 * GetMessage hook on the calling thread. While CancelMessages is set, each mouse-button or key
 * message taken from the queue raises CancelledEvent and is turned into WM_NULL, unless a handler
 * clears Process; a handler that sets Quit ends the cancelling.
 */
using System;
using System.Runtime.InteropServices;

using MeldeTra.Tools.WindowsHooks;

namespace MeldeTra.Tools.ExcelHooks
{
	public sealed class GetMessageHook : Hook
	{
		public delegate void CancelledEventHandler(object sender, CancelledEventArgs e);
		public event CancelledEventHandler CancelledEvent;

		public bool CancelMessages;

		public GetMessageHook() : base(HookType.WH_GETMESSAGE)
		{
			m_pfnHookProc = new HookProc(CoreHookProc);
		}

		private int CoreHookProc(int code, IntPtr wParam, IntPtr lParam)
		{
			if ( code < 0 || !CancelMessages )
				return CallNextHookEx(code, wParam, lParam);

			IntPtr next = m_hHook;
			MSG msg = (MSG) Marshal.PtrToStructure(lParam, typeof(MSG));

			bool input = (msg.message >= Msgs.WM_KEYFIRST && msg.message <= Msgs.WM_KEYLAST)
				|| (msg.message >= Msgs.WM_LBUTTONDOWN && msg.message <= Msgs.WM_MBUTTONDBLCLK);
			if ( input )
			{
				CancelledEventArgs e = new CancelledEventArgs(msg.hwnd, (WindowsMessages)(int)msg.message);
				if ( CancelledEvent != null )
					CancelledEvent(this, e);

				if ( e.Process )
				{
					msg.message = Msgs.WM_NULL;
					Marshal.StructureToPtr(msg, lParam, false);
				}
				if ( e.Quit )
					CancelMessages = false;
			}

			return Hook.CallNextHookEx(next, code, wParam, lParam);
		}
	}

	public class CancelledEventArgs : EventArgs
	{
		public IntPtr Hwnd;
		public WindowsMessages Message;
		/// <summary>true: the message is cancelled; a handler clears it to let the message through.</summary>
		public bool Process = true;
		/// <summary>true: the hook stops cancelling messages.</summary>
		public bool Quit;

		public CancelledEventArgs(IntPtr hwnd, WindowsMessages message)
		{
			Hwnd = hwnd;
			Message = message;
		}
	}

	public enum WindowsMessages
	{
		WM_KEYFIRST = 0x0100,
		WM_LBUTTONDOWN = 0x0201
	}
}
