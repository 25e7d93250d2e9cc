/*
 * Watches messages passed to window procedures on the hooked thread. It raises Paint for WM_PAINT
 * and Move for WM_MOVE, with a null sender and plain hook event args, so subscribers learn only
 * that some window painted or moved.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using MeldeTra.Tools.WindowsHooks;

namespace MeldeTra.Tools.ExcelHooks
{
	public sealed class CallWndProcHook : Hook
	{
		PaintEventHandler paint;
		MoveEventHandler move;

		StringBuilder _StringBuffer =
			new StringBuilder(256);
		
		public event PaintEventHandler Paint {
			add {
				paint += value;
			}
			remove {
				paint -= value;
			}
		}

		public event MoveEventHandler Move {
			add {
				move += value;
			}
			remove {
				move -= value;
			}
		}
		
		public CallWndProcHook() : base(HookType.WH_CALLWNDPROC)
		{
			m_pfnHookProc = new HookProc(CoreHookProc);
		}


		private int CoreHookProc(int code, IntPtr wParam, IntPtr lParam)
		{
			if ( code < 0 )
				return CallNextHookEx(code, wParam, lParam);

		    IntPtr next = m_hHook;

			// For WH_CALLWNDPROC, lParam points to the CWPSTRUCT of the message about to be
			// delivered; it is copied out, not modified.
			CWPSTRUCT cwp = (CWPSTRUCT) 
				Marshal.PtrToStructure(lParam, typeof(CWPSTRUCT));

			switch ( cwp.message )
			{
				case Msgs.WM_PAINT:					
					if ( paint != null )
						paint(null, new Hook.EventArgs());

					break;
				case Msgs.WM_MOVE:
					if ( move != null )
						move(null, new Hook.EventArgs());
					
					break;
			}

			// Always passed on, so observing never blocks or alters the message.
			return Hook.CallNextHookEx(next, code, wParam, lParam);
		}

		//
		// Delegates
		//
		public delegate void PaintEventHandler(object sender, Hook.EventArgs e);
		public delegate void MoveEventHandler(object sender, Hook.EventArgs e);
	}
}
