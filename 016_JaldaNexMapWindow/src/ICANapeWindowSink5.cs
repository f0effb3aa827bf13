/*
 * Declares an IUnknown COM interface through which the map window opens the host's selection
 * dialogs for measurement objects, device items, scripts and offline-file items. It can also close
 * a client dialog or pass a help request.
 */
using System;
using System.Runtime.InteropServices;

namespace JaldaNex.MapWindow
{
    [ComImport,
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
    Guid("f5bcc8b3-7cbc-4abc-b458-41074133ee7d")]
    public interface ICANapeWindowSink5
    {
        void SelectMeasurementObject(
            IntPtr hWnd,
            bool modalmode,
            int objectType);

        void SelectFromDeviceMultiple(
            IntPtr hWnd,
            uint flags);

        void SelectScriptObject(
            IntPtr hWnd,
            bool modalmode,
            uint flags);

        void SelectFromOfflineFileMultiple(
            IntPtr hWnd,
            uint flags);

        void CloseClientDlg(IntPtr hWnd, UInt32 reserved); 

        void OnWinHelp(UInt32 dwData, UInt16 nCmd);
    }
}
