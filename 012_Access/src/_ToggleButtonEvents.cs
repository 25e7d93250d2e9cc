/*
 * A COM-imported event interface, identified by its Guid, with one method for each of fourteen
 * toggle button events. Each method matches the delegate of the same event name in its parameter
 * types and in its ref or out modes. Methods with an out short Cancel must assign it before
 * returning. Methods with ref parameters hand any changed values back to the caller.
 */
#pragma warning disable 1591

namespace Access
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(((short)(16)))]
    [Guid("BC9E434F-F037-11CD-8701-00AA003F0F07")]
    [InterfaceType(((short)(1)))]
    [ComImport()]
    public interface _ToggleButtonEvents
    {
        #region _ToggleButtonEvents Methods

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Click();
        
        /// <summary>
        /// An implementer must assign Cancel, because it is an out parameter, and the caller reads
        /// that value after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void BeforeUpdate(out short Cancel);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AfterUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Enter();
        
        /// <summary>
        /// Cancel is an out parameter, so every implementation must set it on every path.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Exit(out short Cancel);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GotFocus();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LostFocus();
        
        /// <summary>
        /// Cancel is an out parameter here as well, unlike Click, which takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DblClick(out short Cancel);
        
        /// <summary>
        /// Button, Shift and the float X and Y coordinates are passed by ref. The same
        /// four-parameter shape repeats in MouseMove and MouseUp.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y);
        
        /// <summary>
        /// KeyCode and Shift are passed by ref, so an implementation can change the values the
        /// caller sees after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void KeyDown(ref short KeyCode, ref short Shift);
        
        /// <summary>
        /// KeyAscii is passed by ref, so a replaced character code flows back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void KeyPress(ref short KeyAscii);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void KeyUp(ref short KeyCode, ref short Shift);
        #endregion
    }
}
