/*
 * State of the Excel host shared by the hooks and window wrappers: whether the add-in runs inside
 * Excel, the dock host windows that receive keys, the registered shortcut keys, and the event for
 * the creation of Excel's MSOUNISTAT window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MeldeTra.Tools.ExcelHooks
{
	public static class Excel
	{
		public static bool Running;

		public static readonly List<DockHost> DockHosts = new List<DockHost>();

		public static event MsoUniStatHandler MsoUniStat;

		public delegate void MsoUniStatHandler(object sender, IntPtr hWnd);

		public static void FireMsoUniStat(object sender, IntPtr hWnd)
		{
			if (MsoUniStat != null)
				MsoUniStat(sender, hWnd);
		}

		public static class Shortcuts
		{
			public static readonly List<Keys> Keys = new List<Keys>();

			public static bool IsRegistered(IntPtr key)
			{
				return Keys.Contains((Keys)key.ToInt32());
			}
		}
	}

	/// <summary>
	/// A window that hosts WinForms controls docked in Excel.
	/// </summary>
	public class DockHost
	{
		public IntPtr Handle;
	}

	/// <summary>
	/// Used as an array index by EXCEL2, so the values stay 0..3.
	/// </summary>
	public enum DockSide
	{
		Left = 0,
		Top = 1,
		Right = 2,
		Bottom = 3
	}

	public delegate void WindowProcHandler(object sender, WindowProcEventArgs e);

	public class WindowProcEventArgs : EventArgs
	{
		public Message Message;
		public bool CallBaseClass = true;

		public WindowProcEventArgs(Message m)
		{
			Message = m;
		}
	}
}
