/*
 * Extends IPanelSetup2 and again redeclares SavePositions with new, because COM interop does not
 * place inherited members into a derived interface's vtable on its own.
 */
namespace CANoe
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("6952A532-6F9B-459E-90EA-1CFBFF495FAF"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface IPanelSetup3 : IPanelSetup2
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        new void SavePositions();
    }
}
