/*
 * Declares a managed wrapper for a COM CAN controller object. No member has a managed body, so the
 * runtime forwards every call to the COM object, matched by its DispId.
 */
namespace CANoe
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ComImport, constructing this class activates the COM object registered under this GUID
    /// rather than running managed code.
    /// </summary>
    [ComImport, Guid("886978D1-CE60-11D3-85E2-00105A3E017B"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class CANControllerClass : ICANController4, CANController
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        public virtual extern void SetBTR([In] byte BTR0, [In] byte BTR1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        public virtual extern bool CANSetFDArbPhaseConfig([In] double Baudrate, [In] byte tseg1, [In] byte tseg2, [In] byte sjw, [In] byte flags);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        public virtual extern bool CANSetFDDataPhaseConfig([In] double Baudrate, [In] byte tseg1, [In] byte tseg2, [In] byte sjw, [In] byte flags);
        /// <summary>
        /// Takes the same values as the two FD phase setters, plus an extra sam byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        public virtual extern bool CANSetConfig([In] double Baudrate, [In] byte tseg1, [In] byte tseg2, [In] byte sjw, [In] byte sam, [In] byte flags);
    }
}
