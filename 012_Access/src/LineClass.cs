/*
 * Declares the wrapper class for a line COM object. Its extern members forward to COM by DispId,
 * and only SizeToFit and _Evaluate are declared here.
 */
namespace Access
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("3B06E94B-E47C-11CD-8701-00AA003F0F07"), ComSourceInterfaces("Access._LineEvents\0\0"), TypeLibType((short) 0x22), ClassInterface((short) 0)]
    [ComImport]
    public class LineClass : _Line, Line, _LineEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x867)]
        public virtual extern void SizeToFit();
        /// <summary>
        /// The hidden DispId -5 evaluate member takes an expression string plus optional inline
        /// arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(-5), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object _Evaluate([MarshalAs(UnmanagedType.BStr), In] string bstrExpr, [In] params object[] ppsa);
    }
}
