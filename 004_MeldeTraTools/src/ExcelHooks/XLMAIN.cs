/*
 * Wrappers of Excel's main window (class XLMAIN) and its desktop child (class XLDESK) in the
 * current process.
 */
using System;

namespace MeldeTra.Tools.ExcelHooks
{
	public sealed class XLMAIN : XlWnd
	{
		public const string WNDCLASS = "XLMAIN";
		public XLMAIN() : base(WNDCLASS) {}
	}

	public sealed class XLDESK : XlWnd
	{
		public const string WNDCLASS = "XLDESK";
		public XLDESK(IntPtr hWndMain) : base(WNDCLASS, hWndMain) {}
	}
}
