/*
 * Extends IReportFilterSettings by redeclaring IsActive and SetActive with new, with the same
 * DispIds, so the vtable reproduces the base slots.
 */
namespace CANoe
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("F725388B-C761-4253-8614-84D979737488"), TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IReportFilterSettings2 : IReportFilterSettings
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        new bool IsActive([In, ComAliasName("CANoe.eReportEventId")] eReportEventId eventId);
        /// <summary>
        /// Keep this declaration order: swapping it would swap vtable slots, and early-bound calls
        /// would reach the wrong method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        new void SetActive([In, ComAliasName("CANoe.eReportEventId")] eReportEventId eventId, [In] bool val);
    }
}
