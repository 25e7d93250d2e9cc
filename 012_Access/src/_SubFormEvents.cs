/*
 * Declares the IUnknown-based event sink a subform control calls when focus enters or exits it.
 * Exit hands back a Cancel flag through an out parameter, and the vtable order is fixed.
 */
namespace Access
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("BC9E4350-F037-11CD-8701-00AA003F0F07"), InterfaceType((short) 1), TypeLibType((short) 0x10)]
    public interface _SubFormEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Enter();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Exit(out short Cancel);
    }
}
