/*
 * Declares the GDI functions used for regions, clipping, brushes, pattern fills and memory device
 * contexts; these are bare P/Invoke stubs with no added logic.
 */
using System;
using System.Runtime.InteropServices;

namespace MeldeTra.Tools.WindowsHooks
{
	public sealed class Gdi32
	{
		#region GDI32 Declarations

		/// <summary>
		/// dest must already be a region; the result is the resulting region type, with zero
		/// meaning failure.
		/// </summary>
		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern int CombineRgn(IntPtr dest, IntPtr src1, IntPtr src2, 
			CombineFlags flags);

		/// <summary>
		/// Returns a new region the caller owns and must release with DeleteObject.
		/// </summary>
		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern IntPtr CreateRectRgnIndirect(ref RECT rect);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern int GetClipBox(IntPtr hDC, ref RECT rectBox);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern int SelectClipRgn(IntPtr hDC, IntPtr hRgn);

		/// <summary>
		/// The returned brush is owned by the caller and released with DeleteObject.
		/// </summary>
		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		[CLSCompliant(false)]
		public static extern IntPtr CreateBrushIndirect(ref LOGBRUSH brush);


		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern bool PatBlt(IntPtr hDC, int x, int y, int width,
			int height, RasterOperations flags);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern IntPtr DeleteObject(IntPtr hObject);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern bool DeleteDC(IntPtr hDC);

		/// <summary>
		/// Returns the previously selected object; selecting it back before deleting the new one
		/// keeps the device context from holding a freed handle.
		/// </summary>
		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

		/// <summary>
		/// The memory device context returned must be released with DeleteDC, not DeleteObject.
		/// </summary>
		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern DrawingModes SetROP2(IntPtr hDC, 
			DrawingModes mode);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern int GetDeviceCaps(IntPtr hDC, 
			GetDeviceCapsIndex index);

		#endregion
	}
}
