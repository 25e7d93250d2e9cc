/*
 * Wraps the existing window of class EXCEL< found under the given main window, subclassing it
 * through XlWnd. Every message reaches the base handler unchanged, and the WM_NULL case only gives
 * a place to break in the debugger.
 */
using System;
using System.Security.Permissions;
using System.Security;
using System.Windows.Forms;
using MeldeTra.Tools.WindowsHooks;

namespace MeldeTra.Tools.ExcelHooks
{
  /// <summary>
  /// Summary description for EXCELR.
  /// </summary>
  public sealed class EXCELR : XlWnd
	{
		public const string WNDCLASS = "EXCEL<";
		public EXCELR(IntPtr hWndMain) : base(WNDCLASS, hWndMain) {}

		protected override void WndProc(ref Message m)
		{
		if (!MeldeTra.Tools.ExcelHooks.Excel.Running)
		    {
		      base.WndProc(ref m);
		      return;
		    }

		  Msgs msg = (Msgs) m.Msg;
		  switch (msg)
		    {
		      case MeldeTra.Tools.WindowsHooks.Msgs.WM_NULL:   //dbg
		        break;

		      default:
		        break;
		    } 

		  base.WndProc(ref m);
		}
	}
}
