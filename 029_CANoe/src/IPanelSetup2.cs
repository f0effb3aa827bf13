/*
 * Extends IPanelSetup and redeclares SavePositions with new at the same DispId, so this
 * interface's vtable repeats the base slot first.
 */
namespace CANoe
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("6C0F41B3-BA71-4DD2-8D5C-EE263A874125"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface IPanelSetup2 : IPanelSetup
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        new void SavePositions();
    }
}
