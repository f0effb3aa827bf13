/*
 * Declares a dual COM interface whose calls the runtime forwards to the COM object. Each method
 * except SIMGetAnimationFactor reports status through an out ushort result rather than a return
 * value, and frame fields travel as separate parameters.
 */
namespace CANoe
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("73F7D5C1-E5BC-11D2-A3D7-00609768736E"), TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), ComImport]
    public interface ISIM
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void SIMReset(out ushort result);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SIMGetBaudrate(out ushort result, out double Baudrate, [In] ushort Channel);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void SIMGetAnimationFactor(out double animationfactor);
        /// <summary>
        /// Ident, rtr, DLC and Data are in/out, so the caller's values go to the COM object and may
        /// come back overwritten. Data is marshaled as a VARIANT.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SIMRequest(out ushort result, [In, Out] ref uint Ident, [In, Out] ref byte rtr, [In, Out] ref byte DLC, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Data, [In] ushort action, [In] uint timeInc, [In] ushort Channel);
        /// <summary>
        /// Unlike SIMRequest, Ident, rtr and DLC are out only here, so nothing is sent in through
        /// them. Data stays in/out.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SIMGetState(out ushort result, out uint Ident, out byte rtr, out byte DLC, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Data, [In] uint timeInc, [In] ushort Channel);
    }
}
