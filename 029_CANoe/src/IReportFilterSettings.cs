/*
 * Declares a dual COM interface that asks the COM object whether a given report event is active
 * and switches it on or off, one eReportEventId at a time.
 */
namespace CANoe
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("88399322-23E3-4241-832C-5B5B19F948DD"), ComImport, TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IReportFilterSettings
    {
        /// <summary>
        /// ComAliasName keeps the type-library name of the enum parameter for tools that read the
        /// metadata.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        bool IsActive([In, ComAliasName("CANoe.eReportEventId")] eReportEventId eventId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        void SetActive([In, ComAliasName("CANoe.eReportEventId")] eReportEventId eventId, [In] bool val);
    }
}
