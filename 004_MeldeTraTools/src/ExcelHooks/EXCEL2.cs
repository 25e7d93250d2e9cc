/*
 * Wraps the four EXCEL2 child windows of the main window and gives each a DockSide from its
 * creation order and the host executable's product major version. InstanceHolder finds them in
 * sequence, each search starting after the previous handle. It stores them in a four-slot array
 * indexed by DockSide, so callers reach a pane by side, by index or by enumeration. The creation
 * counter is static and never reset, so a fifth construction in the process matches no case and
 * throws.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;

using MeldeTra.Tools.WindowsHooks;

namespace MeldeTra.Tools.ExcelHooks
{
	public sealed class EXCEL2 : XlWnd
	{
		public const string WNDCLASS = "EXCEL2";

		// the instance count is used to track the dock 
		// side of formula bar, name box, and status bar
		static int _InstanceCount = 0;
		DockSide _DockSide;
		
		public EXCEL2(IntPtr hWndMain, IntPtr hWndChildAfter) 
			: base("EXCEL2", hWndMain, hWndChildAfter, null)
		{
			// The version is read from the main module of the current process, which is the
			// spreadsheet application hosting the add-in.
			FileVersionInfo vi;
			using (Process p = Process.GetCurrentProcess())
				vi = p.MainModule.FileVersionInfo;
			int verMajor = vi.ProductMajorPart;

			// setup dock pane for the window instance
			_DockSide = determineDockSide(_InstanceCount, verMajor);

			// Incremented only after determineDockSide returns, so a throw leaves the count
			// unchanged.
			_InstanceCount++;
		}

		/// <summary>
		/// The case is chosen from _InstanceCount. Example: the second construction under major
		/// version 10 has count 1 and gets Bottom, while version 12 matches no inner case and
		/// throws.
		/// </summary>
		DockSide determineDockSide(int count, int xlVersion)
		{
			// assume that all wants to fail from the start
			DockSide ds = (DockSide) ((int)this.DockSide - 1);

			switch ( _InstanceCount )
			{
				case 0:	// formula bar
					switch (xlVersion)
					{
						case 8:  // offset formula left
						case 9:
							ds = DockSide.Left;
							break;
						case 10: // offset formula top	
						case 11:
							ds = DockSide.Top;
							break;
					}
					break;
				case 1:	// name box
					switch (xlVersion)
					{
						case 8:  // offset formula/namebox is bottom
						case 9:
						case 10: // formula offset is top
						case 11:
							ds = DockSide.Bottom;
							break;
					}
					break;
				case 2:	// status bar
					switch (xlVersion)
					{
						case 8:
						case 9:
						case 10:
						case 11:
							ds = DockSide.Right;
							break;
					}
					break;
				case 3: // sheet view
					switch (xlVersion)
					{
						case 8: // offset formula/namebox is top
						case 9:
							ds = DockSide.Top;
							break;
						case 10: // formula offset is left
						case 11:
							ds = DockSide.Left;
							break;
					}
					break;
			}

			// if ds value was not set, it's either a mistake
			// the version of excel being used has changed its
			// window layout, or the number of child windows 
			// is different :)
			if ( ds == (DockSide) (-1) )
			{
				string msg = "unsupported excel version: "+xlVersion;

				// throwing an exception here, since if this code fails 
				// the add-in should simply give up, because 
				// it won't even know where to start docking host windows
				throw new Exception(msg);
			}

			return ds;
		}

		public DockSide DockSide
		{
			get { return _DockSide; }
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc (ref m);
		}

		public sealed class InstanceHolder : IInstances
		{
			/// <summary>
			/// DockSide values are used directly as indexes, so each must convert to 0–3; two
			/// windows with the same side would share one slot and leave another null.
			/// </summary>
			public EXCEL2[] _Instances = new EXCEL2[4];

			public InstanceHolder(IntPtr hWndMain)
			{
				EXCEL2 w = null;

				// formula bar
				w = new EXCEL2(hWndMain, IntPtr.Zero);

				this[w.DockSide] = w;

				// name box
				w = new EXCEL2(hWndMain, w.Handle);

				this[w.DockSide] = w;

				// status bar
				w = new EXCEL2(hWndMain, w.Handle);

				this[w.DockSide] = w;

				// sheetview
				w = new EXCEL2(hWndMain, w.Handle);

				this[w.DockSide] = w;
			}

			public EXCEL2 this[DockSide ds]
			{
				get { return _Instances[(int)ds]; }
				set { _Instances[(int)ds] = value; }
			}

			public EXCEL2 this[int i]
			{
				get { return _Instances[i]; }
				set { _Instances[i] = value; }
			}

			public int Count
			{
				// Always 4, the array length, whether or not every slot was filled.
				get { return _Instances.Length; }
			}

			// overkill, but makes calling stuff much nicer
			public EXCEL2 Left
			{
				get { return this[DockSide.Left]; }
			}

			public EXCEL2 Top
			{
				get { return this[DockSide.Top]; }
			}

			public EXCEL2 Bottom
			{
				get { return this[DockSide.Bottom]; }
			}

			public EXCEL2 Right
			{
				get { return this[DockSide.Right]; }
			}

			/// <summary>
			/// Enumerates in DockSide index order, not discovery order, and may yield nulls.
			/// </summary>
			public IEnumerator GetEnumerator()
			{
				return _Instances.GetEnumerator();
			}
		}

		public interface IInstances : IEnumerable
		{
			EXCEL2 this[DockSide ds] { get; }
			EXCEL2 this[int i] { get; }
			int Count { get; }
			EXCEL2 Left { get; }
			EXCEL2 Top { get; }
			EXCEL2 Bottom { get; }
			EXCEL2 Right { get; }
		}
	}
}
