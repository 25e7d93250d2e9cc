/*
 * Holds one shared instance of each hook wrapper as static readonly fields built by the type's
 * static initialization; the constructor adds nothing because every member is static.
 */
using MeldeTra.Tools.WindowsHooks;

namespace MeldeTra.Tools.ExcelHooks	
{
	public sealed class Hooks
	{
		public Hooks()
		{
		}

		public static readonly CbtHook cbt = new CbtHook();
		public static readonly MouseHook mouse = new MouseHook();
		public static readonly MouseHookLL mouseLL = new MouseHookLL();
		public static readonly GetMessageHook getmsg = new GetMessageHook();
		public static readonly KeyboardHook kbd = new KeyboardHook();
		public static readonly CallWndProcHook wndproc = new CallWndProcHook();
		public static readonly CallWndProcRetHook wndprocret = new CallWndProcRetHook();
		public static readonly DebugHook debug = new DebugHook();
		public static readonly ForegroundIdleHook fgidle = new ForegroundIdleHook();
		public static readonly MsgFilterHook msgfilter = new MsgFilterHook();
	}
}
