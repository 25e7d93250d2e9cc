/*
 * Declares the event sink a report section calls while it is formatted, printed and retreated.
 * InterfaceType 1 makes it an IUnknown-based vtable interface, so its three methods are bound by
 * position and must keep their order.
 */
namespace Access
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("BC9E4361-F037-11CD-8701-00AA003F0F07"), TypeLibType((short) 0x10), InterfaceType((short) 1)]
    public interface _SectionInReportEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Format(out short Cancel, [In, Out] ref short FormatCount);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Print(out short Cancel, [In, Out] ref short PrintCount);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Retreat();
    }
}
