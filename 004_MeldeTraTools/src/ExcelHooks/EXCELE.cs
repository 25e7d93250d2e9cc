/*
 * Subclasses an EXCELE window so that, while Excel.Running, WindowProc subscribers see each
 * message first; they may rewrite it or cancel the base processing through the event args.
 */
using System;
using System.Windows.Forms;

using MeldeTra.Tools.WindowsHooks;

namespace MeldeTra.Tools.ExcelHooks
{	
	public class EXCELE : XlWnd
	{
		public const string WNDCLASS = "EXCELE";

		WindowProcHandler windowProc;

		//
		// Events
		//
		public event WindowProcHandler WindowProc {
			add {
				windowProc += value;
			}
			remove {
				windowProc -= value;
			}
		}

		public EXCELE(IntPtr hWnd) : base(hWnd)
		{
		}

		protected override void AssignHandle(IntPtr hWnd)
		{
			base.AssignHandle(hWnd);
		}

		protected override void WndProc(ref Message m)
		{
			if ( !Excel.Running )
			{
				base.WndProc (ref m);
				return;
			}

			if ( windowProc != null )
			{
				WindowProcEventArgs e = new WindowProcEventArgs(m);

				windowProc(this,e);

				// Copied back before the base call so a handler's edits reach default processing.
				m = e.Message;

				if ( e.CallBaseClass )
					base.WndProc(ref m);
			}
			else
				base.WndProc(ref m);
		}
	}	
}
