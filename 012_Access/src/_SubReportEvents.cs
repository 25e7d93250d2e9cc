/*
 * Declares the vtable-bound event sink a subreport control calls on Enter and on Exit. Exit's out
 * Cancel must be set by the handler, and the two methods must keep their order.
 */
namespace Access
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType((short) 1), TypeLibType((short) 0x10), Guid("BC9E4351-F037-11CD-8701-00AA003F0F07")]
    public interface _SubReportEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Enter();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Exit(out short Cancel);
    }
}
