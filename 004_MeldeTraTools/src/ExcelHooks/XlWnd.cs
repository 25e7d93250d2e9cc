using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using MeldeTra.Tools.WindowsHooks;

namespace MeldeTra.Tools.ExcelHooks
{
  /// <summary>
  /// any NativeWindow based window class that wraps its main window handle to interact with the OS
  /// </summary>
  public class XlWndBase : NativeWindow, IWin32Window
  {
		public XlWndBase() : base() {}
		#region NativeWindow props, methods, helpers
		public virtual IntPtr Handle
		{
				get { return base.Handle; }
		}
		public bool Visible
		{	
				get { return User32.IsWindowVisible(Handle); }

				set
				{
						if (value)
								User32.ShowWindow(Handle, ShowWindowStyles.SW_SHOW);
						else
								User32.ShowWindow(Handle, ShowWindowStyles.SW_HIDE);
				}
		}
		public bool Capture
		{

				get
				{
						return User32.GetCapture() == Handle;
				}

				set
				{
						if (value)
								User32.SetCapture(Handle);
						else
								User32.ReleaseCapture();
				}
		}

		public bool Focused  { get { return User32.GetFocus() == Handle; } }
		public bool ContainsFocus
		{
			get
			{
				IntPtr h = User32.GetFocus();
				if (h == IntPtr.Zero) return false;
				if (h == Handle) return true;
				else return User32.IsChild(Handle, h);
			}
		}
		public bool Focus()
		{
			User32.SetFocus(Handle);        
			return Focused;
		}

		public Rectangle ClientRectangle
		{
				get
				{ 
						RECT rc = new RECT();
						User32.GetClientRect(Handle, ref rc);
						return RECT.Convert(rc);
				}
		}

		public RECT ClientRect
		{
				get
				{
						RECT rc = new RECT();
						User32.GetClientRect(Handle, ref rc);
						return rc;
				}
		}

		public Rectangle WindowRectangle
		{
				get
				{
						RECT rc = new RECT();
						User32.GetWindowRect(Handle, ref rc);
						return RECT.Convert(rc);
				}
		}

		public RECT WindowRect
		{
				get
				{
						RECT rc = new RECT();
						User32.GetWindowRect(Handle, ref rc);
						return rc;
				}
		}

		public void ScreenToClient(ref Rectangle rc)
		{
				RECT rcScr = RECT.Convert(rc);
				Wnd.ScreenToClient(Handle, ref rcScr);
				rc = RECT.Convert(rcScr);
		}

		public void ScreenToClient(ref RECT rc)
		{
				Wnd.ScreenToClient(Handle, ref rc);
		}

		public void ScreenToClient(ref Point pt)
		{
				POINT pScr = POINT.Convert(pt);
				User32.ScreenToClient(Handle, ref pScr);
				pt = POINT.Convert(pScr);
		}

		public void ScreenToClient(ref POINT pt)
		{
				User32.ScreenToClient(Handle, ref pt);
		}

		public void ClientToScreen(ref Rectangle rc)
		{
				RECT rcScr = RECT.Convert(rc);
				Wnd.ClientToScreen(Handle, ref rcScr);
				rc = RECT.Convert(rcScr);
		}

		public void ClientToScreen(ref RECT rc)
		{
				Wnd.ClientToScreen(Handle, ref rc);
		}

		public void ClientToScreen(ref Point pt)
		{
				POINT pScr = POINT.Convert(pt);
				User32.ClientToScreen(Handle, ref pScr);
				pt = POINT.Convert(pScr);
		}

		public void ClientToScreen(ref POINT pt)
		{
				User32.ClientToScreen(Handle, ref pt);
		}

		//
		// LParam is caller-supplied which is either a POINT structure or a pointer to a RECT structure depending on the message
		//
		public int SendMessage(Msgs msg, IntPtr wParam, IntPtr lParam)
		{
				int n = 0;
				n = (int) User32.SendMessage(Handle, (int) msg, wParam, lParam);
				return n;
		}

		//
		// returns immediately (a.k.a. post it)
		//
		public bool PostMessage(Msgs msg, IntPtr wParam, IntPtr lParam)
		{
				return User32.PostMessage(Handle, (int) msg, wParam, lParam);
		}

		public int SetWindowPos(IntPtr hWndAfter, int X, int Y, int Width, int Height, int flags)
		{
				uint u = (uint) flags;
				return User32.SetWindowPos(Handle, hWndAfter, X,Y,Width,Height, u);
		}

		public int SetWindowPos(IntPtr hWndAfter, ref RECT rc, int flags)
		{
				uint u = (uint) flags;
				return User32.SetWindowPos(Handle, hWndAfter, rc.Left, rc.Top, rc.Width, rc.Height, u);
		}

		public int SetWindowPos(IntPtr hWndAfter, ref Rectangle rc, int flags)
		{
				uint u = (uint) flags;
				return User32.SetWindowPos(Handle, hWndAfter, rc.Left, rc.Top, rc.Width, rc.Height, u);
		}
		#endregion
  } //class XlWndBase

  /// <summary>
  /// XlWnd wraps an existing window of the current process.
  ///
  /// Members:
  ///     public event Terminate: fires when the wrapped window is destroyed (see OnTerminate())
  ///     public OnTerminate()  : releases the window handle and fires the Terminate event.
  ///     public Dispose()      : releases the window handle.
  /// </summary>
  public class XlWnd : XlWndBase, IDisposable
  {
    /// <summary>
    /// public event Terminate
    /// </summary>
    #region Event: Handle the Terminate event
    public delegate void TerminateHandler(XlWnd sender, EventArgs args);
    public event TerminateHandler Terminate;
    #endregion


    //
    // Fields
    //
		private static StringBuilder _StringBuffer = new StringBuilder(256);

    private IntPtr _Handle = IntPtr.Zero;

    /// <summary>
    ///  CTOR: Windows.NativeWindow: Gets the handle for this window.
    /// </summary>
    /// <param name="hWnd"></param>
    protected XlWnd( IntPtr hWnd)
    {
		  if ( hWnd == IntPtr.Zero )
		    {
		      throw new ArgumentException("NULL is not a valid value for the 'hWnd' parameter.", "Intptr hWnd");
		    }
				
		  //
		  // REMARK: ALL object attachments require the UI to live within the current process
		  //
		  checkProcessId(hWnd);

		  //_Handle / expose the window handle
		  _Handle = hWnd;
		  AssignHandle(hWnd);
    }

    #region CTOR
    /// <summary>
    /// Resolve the window handle using WndClass.
    /// </summary>
    /// <param name="WndClass"></param>
    protected XlWnd(string WndClass) : this(WndClass, IntPtr.Zero, IntPtr.Zero, null) {}
    #endregion

    #region CTOR
    /// <summary>
    /// Resolve the window handle using WndClass and hWndParent.
    /// </summary>
    /// <param name="WndClass"></param>
    /// <param name="hWndParent"></param>
    protected XlWnd(string WndClass, IntPtr hWndParent) : this(WndClass, hWndParent, IntPtr.Zero, null) {}
    #endregion

    #region CTOR
    /// <summary>
    /// Resolve the window handle using WndClass, WndTitle and hWndparent. 
    /// </summary>
    /// <param name="WndClass"></param>
    /// <param name="hWndParent"></param>
    protected XlWnd( string WndClass, IntPtr hWndParent, IntPtr hWndChildAfter, string title)
    {
			IntPtr hWnd = XlWnd.findWindow(hWndParent, hWndChildAfter, WndClass, title);
			if (hWnd == IntPtr.Zero)
			{
				string msg =  "cannot find window for \n\t[WNDCLASS = " + 
							((WndClass == null) ? "null" : WndClass) + "]\n\t[Parent   = " + 
							hWndParent.ToString() + "]\n\t[Child    = " + 
							hWndChildAfter.ToString() + "]\n\t[Title    = " + 
							((title == null) ? "null" : title.ToString()) + "]";
				throw new Exception(msg);
			}

			//
			// do not forget so it later gets released by OS !
			//
			_Handle = hWnd;
			AssignHandle(hWnd);
    }
    #endregion

    /// <summary>
    /// Releases the window handle associated with this window.
    /// </summary>
    ~XlWnd()
    {
		    ReleaseHandle();
    }

    /// <summary>
    /// Helpers... =>
    /// </summary>
    /// <param name="hWndParent"></param>
    /// <param name="hWndChildAfter"> next child window (enumeration starts from the 1st one if NULL)</param>
    /// <param name="WndClass"> expected window class name</param>
    /// <param name="title"> expected window title</param>
    /// <returns></returns>
    public static IntPtr findWindow(IntPtr hWndParent, IntPtr hWndChildAfter, string WndClass, string title)
    {
			for (;;)
			{
					IntPtr hFound = User32.FindWindowEx(hWndParent, hWndChildAfter, WndClass, title);
					if (hFound == IntPtr.Zero)
					{
						return hFound;
					}

					try
					{
						checkProcessId(hFound);
						return hFound;
					}
					catch(Exception e)
					{
						System.Diagnostics.Debug.WriteLine("");
						System.Diagnostics.Debug.WriteLine("");
						System.Diagnostics.Debug.Write(e.ToString());
						System.Diagnostics.Debug.WriteLine("");
						System.Diagnostics.Debug.WriteLine("");
					}
					
					hWndChildAfter = hFound;
			}//while!
    }
    
		#region EnsureWindowProcessId(IntPtr hWnd)
    /// <summary>
    /// there is a possibility that we may find 3rd party aplications with the same window class name
    /// so this function will try to confirm the window belongs to this Process
    /// </summary>
    /// <param name="hWnd"></param>
    public static void checkProcessId(IntPtr hWnd)
    {
			Process p = Process.GetCurrentProcess();
			IntPtr psid_window = IntPtr.Zero;
			User32.GetWindowThreadProcessId(hWnd, ref psid_window);

			if (psid_window.ToInt32() != p.Id)
			{
				string msg = "the found window belongs NOT to the current process!";
				throw new Exception(msg);
			}
    }
    #endregion

    #region EnsureWindowClass(string WndClass, IntPtr hWnd)
    /// <summary>
    /// Make sure the window class of hWnd is the expected one
    /// </summary>
    /// <param name="WndClass"></param>
    /// <param name="hWnd"></param>
    public static void checkWindowClass(string WndClass, IntPtr hWnd)
    {
			int CopiedChars = User32.GetClassName(hWnd, _StringBuffer, _StringBuffer.MaxCapacity);

			System.Diagnostics.Debug.Assert( ((CopiedChars > 0) && (CopiedChars <= _StringBuffer.Length)) );

			if (WndClass != _StringBuffer.ToString())
			{
				string msg =  "Illegal Window Class:\r\n\t[Expected = '" + WndClass + 
							"']\r\n\t[Found    = '" + _StringBuffer.ToString() + 
							"']\r\n\t[Handle   = " + hWnd.ToString() + "]";

				throw new Exception(msg);
			}
    }
    #endregion
    
    #region AssignHandle(IntPtr hWnd)
    /// <summary>
    /// assigns the window handle to the underlying NativeWindow
    /// </summary>
    /// <param name="hWnd"></param>
    protected virtual void AssignHandle(IntPtr hWnd)
    {
			base.AssignHandle(hWnd);
    }
    #endregion
  
    #region ReleaseHandle()
     /// <summary>
     /// Release window handle only if necessary
     ///</summary>
    protected virtual void ReleaseHandle()
    {
      if (base.Handle != IntPtr.Zero)
      {
          base.ReleaseHandle();
      }
    } 
  
    public override IntPtr Handle 
    {
			get { return _Handle; }
    }
    #endregion
  	
  	#region public virtual OnTerminate()...
  	
    public virtual void OnTerminate()
    {
			//
			// release the window handle
			//
			ReleaseHandle();

			//
			// notify the listeners that the window is being destroyed 
			//
			if (Terminate != null)
			{
				Terminate(this, EventArgs.Empty);
			}
    }
    #endregion

    #region public implements IDisposable...
    #region Class deallocation public operations:
    /// <summary>
    /// Release the window handle.
    /// </summary>
    public void Dispose()
    {
			//
			// release the window handle
			//
			ReleaseHandle();

			System.GC.SuppressFinalize(this);
    }
    #endregion
    #endregion
  } //class XlWnd
}  //namespace ExcelHooks
