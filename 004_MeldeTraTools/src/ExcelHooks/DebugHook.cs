/*
 * Passes every debug hook call down the chain unchanged, reading the DEBUGHOOKINFO from lParam
 * only while Excel.Running is true.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using MeldeTra.Tools.WindowsHooks;

namespace MeldeTra.Tools.ExcelHooks
{
	public sealed class DebugHook : Hook
	{
		public DebugHook() : base(HookType.WH_DEBUG)
		{
			m_pfnHookProc = new HookProc(CoreHookProc);
		}

		private int CoreHookProc(int code, IntPtr wParam, IntPtr lParam)
		{
			if ( code < 0 || !Excel.Running )
				return CallNextHookEx(code, wParam, lParam);

			DEBUGHOOKINFO info = (DEBUGHOOKINFO)
				Marshal.PtrToStructure(lParam, typeof(DEBUGHOOKINFO));

			return CallNextHookEx(code, wParam, lParam);
		}
	}
}
