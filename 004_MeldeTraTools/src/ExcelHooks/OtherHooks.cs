/*
 * Hooks with no handling of their own: each raises the base class's HookInvoked for every call
 * and passes it on.
 */
using MeldeTra.Tools.WindowsHooks;

namespace MeldeTra.Tools.ExcelHooks
{
	public sealed class CallWndProcRetHook : Hook
	{
		public CallWndProcRetHook() : base(HookType.WH_CALLWNDPROCRET) {}
	}

	public sealed class ForegroundIdleHook : Hook
	{
		public ForegroundIdleHook() : base(HookType.WH_FOREGROUNDIDLE) {}
	}

	public sealed class MsgFilterHook : Hook
	{
		public MsgFilterHook() : base(HookType.WH_MSGFILTER) {}
	}
}
