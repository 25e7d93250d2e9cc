/*
 * Declares the sink interface whose methods receive the CheckBoxInOption control's focus, mouse
 * and key events, and the _CheckBoxInOptionEvents_*EventHandler delegates mirror these signatures.
 */
namespace Access
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceIsIUnknown makes this a vtable interface that binds calls by slot order, so
    /// reordering these methods would misroute events.
    /// </summary>
    [Guid("BC9E435D-F037-11CD-8701-00AA003F0F07")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComImport]
    public interface _CheckBoxInOptionEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GotFocus();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LostFocus();
        /// <summary>
        /// Button, Shift, X and Y are in/out references, so a sink can change them before they go
        /// back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MouseDown([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MouseMove([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MouseUp([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void KeyDown([In, Out] ref short KeyCode, [In, Out] ref short Shift);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void KeyPress([In, Out] ref short KeyAscii);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void KeyUp([In, Out] ref short KeyCode, [In, Out] ref short Shift);
    }
}
