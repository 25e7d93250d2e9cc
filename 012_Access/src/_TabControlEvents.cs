/*
 * Declares the IUnknown-based event sink a tab control calls for clicks, mouse and keyboard input
 * and page changes. Methods are bound by vtable position, so their order is fixed. Parameters
 * declared [In, Out] ref are marshalled both ways, so a handler's changes to them are passed back
 * to the caller. DblClick instead returns its Cancel flag through an out parameter.
 */
namespace Access
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3B06E972-E47C-11CD-8701-00AA003F0F07"), InterfaceType((short) 1), TypeLibType((short) 0x10)]
    public interface _TabControlEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Click();
        /// <summary>
        /// Cancel is out-only, so every handler must assign it before returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DblClick(out short Cancel);
        /// <summary>
        /// Button and Shift are short codes and X and Y are float coordinates. All four are passed
        /// by reference in both directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MouseDown([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
        /// <summary>
        /// Same four by-reference parameters as MouseDown, raised as the pointer moves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MouseMove([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MouseUp([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
        /// <summary>
        /// KeyCode and Shift go both ways, so a handler can overwrite them and the caller sees the
        /// new values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void KeyDown([In, Out] ref short KeyCode, [In, Out] ref short Shift);
        /// <summary>
        /// KeyAscii is a single short passed by reference in both directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void KeyPress([In, Out] ref short KeyAscii);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void KeyUp([In, Out] ref short KeyCode, [In, Out] ref short Shift);
        /// <summary>
        /// Change takes no arguments and returns nothing to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Change();
    }
}
