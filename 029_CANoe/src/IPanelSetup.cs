/*
 * Declares a dual COM interface whose single call, SavePositions, has no managed body and is
 * forwarded by the runtime to the underlying COM object.
 */
namespace CANoe
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("2FCA3561-CDA6-11D3-85E1-00105A3E017B"), ComImport, TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IPanelSetup
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void SavePositions();
    }
}
