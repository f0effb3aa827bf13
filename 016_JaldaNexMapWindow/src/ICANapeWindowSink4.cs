/*
 * Declares an IUnknown COM interface for an extended license check returned as two 64-bit halves,
 * mapping a multimedia sample position to a time, an extended object-info query and focus calls.
 */
using System;
using System.Runtime.InteropServices;

namespace JaldaNex.MapWindow
{
    [ComImport,
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("88fa5b33-5708-4341-ad01-666502f57ad3")]
    public interface ICANapeWindowSink4
    {
        void CheckLicenseEx(
            out Int64 pLicenseHi,
            out Int64 pLicenseLo,
            uint flags);

        void GetTimeByMultimediaSamplePos(
            uint objectHandle,
            double movietime,
            out Int64 pValue,
            uint reserved);

        /// <summary>
        /// The info is returned as an unmanaged pointer plus infoSize, not as an ObjectInfo struct.
        /// The caller must read it with Marshal.
        /// </summary>
        void GetObjectInfoEx(
            uint objectHandle,
            out IntPtr info,
            out int infoSize,
            uint flags);

        void SetFocus(uint reserved);

        void HasFocus(uint reserved);
    }
}
