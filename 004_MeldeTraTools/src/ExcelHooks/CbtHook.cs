/*
 * Watches window creation and destruction through a WH_CBT hook set up by the Hook base class.
 * When a window of class MSOUNISTAT is created, Excel.FireMsoUniStat is raised with its handle;
 * when a window that an XlWnd wrapper has taken over is destroyed, that wrapper's OnTerminate
 * releases the handle and raises Terminate. Every call ends by passing on to the next hook.
 */
using System;
using System.Text;
using System.Windows.Forms;
using MeldeTra.Tools.WindowsHooks;

namespace MeldeTra.Tools.ExcelHooks
{
	/// <summary>
	/// Summary description for CbtHooks.
	/// </summary>
	public sealed class CbtHook : Hook
	{
		public CbtHook()
			: base(MeldeTra.Tools.WindowsHooks.HookType.WH_CBT)
		{
			m_pfnHookProc = new HookProc(this.CoreHookProc);
		}

		private const string  DIALOG		= "#32770";
		private const string  MSOUNISTAT	= "MSOUNISTAT";
		private StringBuilder _StringBuffer = new StringBuilder(256);

		private int CoreHookProc(int code, IntPtr wParam, IntPtr lParam)
		{
		  // Negative codes, and any code while Excel is not running, go straight to the next hook
		  // without being handled.
		  if ((code < 0) || (Excel.Running == false))
			{
			  return CallNextHookEx(code, wParam, lParam);           //doesn't fire dialog event, send message to next proc
			}

		  IntPtr hHook = m_hHook;
		  IntPtr hWnd;

		  #region HookProc
		  switch ((CbtHookCode) code)
		  {
		    case MeldeTra.Tools.WindowsHooks.CbtHookCode.HCBT_CREATEWND :
		      hWnd = wParam;

		      User32.GetClassName(hWnd, _StringBuffer, _StringBuffer.Capacity);
		      string wndClass = _StringBuffer.ToString();

		      if (wndClass == MSOUNISTAT)
		        {
		          Excel.FireMsoUniStat(this, hWnd);
		        }
		    break;
				
		    case MeldeTra.Tools.WindowsHooks.CbtHookCode.HCBT_DESTROYWND:
		      hWnd = wParam;
		      NativeWindow w1 = NativeWindow.FromHandle(hWnd);
		      {
		        if (w1 != null)
				    {
				      if (w1 is XlWnd)
				        {
				          (w1 as XlWnd).OnTerminate();
				        }
		          w1 = null;
				    }
		      }
		    break;
	    }  //switch
		  #endregion

		  return Hook.CallNextHookEx(hHook, code, wParam, lParam);
		} 
	}
}
