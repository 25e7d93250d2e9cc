/*
 * Wraps a Windows hook on the calling thread. A constructor picks the hook type and procedure,
 * Install registers it, and Uninstall or Dispose removes it. The default procedure, CoreHookProc,
 * wraps each message in an EventArgs, raises HookInvoked, then passes the message on to the next
 * hook. The handle in m_hHook is the shared state, and CallNextHookEx and CoreHookProc throw once
 * it is zero.
 */
using System;
using System.Runtime.InteropServices;

namespace MeldeTra.Tools.WindowsHooks
{
	public class Hook : IDisposable
	{
		[DllImport("User32.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
		protected static extern IntPtr SetWindowsHookEx(HookType idHook, HookProc pfnHookProc, IntPtr hModule, int idThread);

		[DllImport("User32.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
		protected static extern bool UnhookWindowsHookEx(IntPtr hHook);

		[DllImport("User32.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
		protected static extern int CallNextHookEx(IntPtr hHook, int nCode, IntPtr wParam, IntPtr  lParam);
		
		
		public class EventArgs : System.EventArgs
		{
			public HookCode		code;
			public IntPtr		wParam;
			public IntPtr		lParam;
		}
		
		public delegate int HookProc(int nCode, IntPtr wParam, IntPtr lParam);
		
		public delegate int HookEventHandler(object sender, EventArgs e);
		public event HookEventHandler HookInvoked;
   
		protected IntPtr		m_hHook = IntPtr.Zero;
		/// <summary>
		/// Holding the delegate here keeps it reachable while native code holds a pointer to it, so
		/// the garbage collector cannot collect it during the hook's life.
		/// </summary>
		protected HookProc		m_pfnHookProc = null;
		protected HookType		m_eHookType;
		
		public Hook(HookType type)
		{
			this.m_eHookType = type;
			this.m_pfnHookProc = new HookProc(this.CoreHookProc);
		}
		
		/// <summary>
		/// CoreHookProc is not used, so HookInvoked is raised only if the supplied procedure or a
		/// subclass calls FireHookInvoked.
		/// </summary>
		public Hook(HookType type, HookProc pfnHookProc)
		{
			this.m_eHookType = type;
			this.m_pfnHookProc = pfnHookProc;
		}
		
		~Hook()
		{
			if (this.Installed)
			{
				// Exceptions must not escape the finalizer thread.
				try { this.Uninstall(); }
				catch (Exception) { }
			}
		}
		
		public bool Installed
		{
			get { return this.m_hHook != IntPtr.Zero; }
		}   
		
		protected void FireHookInvoked(EventArgs e)
		{
			if (this.HookInvoked != null)
				this.HookInvoked(this, e);
		}
		
		private int CoreHookProc(int code, IntPtr wParam, IntPtr lParam)
		{
			if (this.m_hHook == IntPtr.Zero)
			{
				throw new Exception("Stale Hook Handle (" + this.m_eHookType.ToString() + ")");
			}
			else
			{
				// Negative codes are passed straight on without raising the event.
				if (code < 0)
				{
					return this.CallNextHookEx(code, wParam, lParam);
				}
			
				// Copied before the event, so a handler that calls Uninstall still lets the
				// message reach the next hook through the original handle.
				IntPtr hHock = this.m_hHook;
				
				Hook.EventArgs e = new Hook.EventArgs();
				e.code = (HookCode) code;
				e.wParam = wParam;
				e.lParam = lParam;
				this.FireHookInvoked(e);

				return Hook.CallNextHookEx(hHock, code, wParam, lParam);
			}
		}
		
		public void Install()
		{
			if (this.m_hHook == IntPtr.Zero)
			{
				// A zero module handle with the current thread id makes the hook local to this
				// thread.
				this.m_hHook = SetWindowsHookEx(this.m_eHookType, this.m_pfnHookProc, IntPtr.Zero, AppDomain.GetCurrentThreadId());

				if (this.m_hHook == IntPtr.Zero)
				{
					string e = "SetWindowsHookEx(" + m_eHookType.ToString() + ", " + m_pfnHookProc.Target + "." + m_pfnHookProc.Method.Name + ") failed!";
					throw new Exception(e);
				}
			}
			else
			{
				string e = "the hook " + m_eHookType.ToString() + " is already installed!";
				throw new Exception(e);
			}
		}

		public void Uninstall()
		{
			if (this.m_hHook != IntPtr.Zero)
			{
				IntPtr hHock = this.m_hHook;
				// Cleared before the unhook call, so Installed reads false even if unhooking fails
				// and throws.
				this.m_hHook = IntPtr.Zero;
				
				bool	b = UnhookWindowsHookEx(hHock);

				if (!b)
				{
					string e = "UnhookWindowsHookEx (" + this.m_eHookType.ToString() + ") failed";
					throw new Exception(e);
				}
			}
			else
			{
				string e = "Uninstall: Hook not installed (" + this.m_eHookType.ToString() + ").";
				throw new Exception(e);
			}
		}
		
		public int CallNextHookEx(int nCode, IntPtr wParam, IntPtr lParam)
		{
			if (m_hHook == IntPtr.Zero)
			{
				string e = "CallNextHookEx: Hook not installed (" + this.m_eHookType.ToString() + ").";
				throw new Exception(e);
			}
			
			return Hook.CallNextHookEx(m_hHook, nCode, wParam, lParam);
		}
		
		protected virtual void Dispose(bool bDisposing)
		{
			if (bDisposing)
			{		
				// Uninstall runs here only on explicit disposal, and the finalizer makes its own
				// check.
				if (this.Installed)
					this.Uninstall();	
			}
		}

		public void Dispose()
		{
			this.Dispose(true);

			// Suppress the GC from calling the destructor since
			// we've just cleaned up the resources for this object.
			GC.SuppressFinalize(this);
		}
	} // public class Hook
} // namespace MeldeTra.Tools.WindowsHooks
