// Stand-in for the Excel host program (plain): Windows calls an add-in's mouse hooks (SetWindowsHookEx
// WH_MOUSE) before the sheet gets a button message. Here the hooks live in the native user32 stand-in
// (stubs/Win32Native, libmeldetrawin32.so beside the add-in), which records them; the host hands each
// button message at its screen point to them through the stand-in's MeldeTraCallMouseHooks.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace ExcelHost
{
    static class MouseHooks
    {
        public const uint WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202, WM_RBUTTONDOWN = 0x0204, WM_RBUTTONUP = 0x0205;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int CallMouseHooks(uint msg, int x, int y);

        [DllImport("libdl.so.2")] static extern IntPtr dlopen(string file, int mode);
        [DllImport("libdl.so.2")] static extern IntPtr dlsym(IntPtr handle, string name);

        static CallMouseHooks s_call;

        /// <summary>The add-in's folder: the stand-in library the add-in loaded is the one whose hooks are called.</summary>
        public static string Folder { get; set; }

        /// <summary>Hands a mouse button message to the recorded hooks; 0 when there are none (or no stand-in).</summary>
        public static int Send(uint msg, System.Drawing.Point screen)
        {
            try
            {
                if (s_call == null)
                {
                    string file = Path.Combine(Folder ?? AppDomain.CurrentDomain.BaseDirectory, "libmeldetrawin32.so");
                    if (!File.Exists(file)) return 0;
                    IntPtr lib = dlopen(file, 2);
                    IntPtr f = lib == IntPtr.Zero ? IntPtr.Zero : dlsym(lib, "MeldeTraCallMouseHooks");
                    if (f == IntPtr.Zero) return 0;
                    s_call = (CallMouseHooks)Marshal.GetDelegateForFunctionPointer(f, typeof(CallMouseHooks));
                }
                return s_call(msg, screen.X, screen.Y);
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                return 0;
            }
        }
    }
}
