/*
 * P/Invoke declaration of the Win32 CreateFile function, with the read-access and open-existing
 * constants it takes.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace JaldaNex.OfflineMode.GUI.Helpers.Win32
{
    /// <summary>
    /// Native file functions of kernel32.
    /// </summary>
    internal static class NativeFileHelper
    {
        public const uint GENERIC_READ = 0x80000000;

        public const uint OPEN_EXISTING = 3;

        /// <summary>
        /// SetLastError lets callers read the Win32 error with Marshal.GetLastWin32Error after an
        /// invalid handle comes back.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern SafeFileHandle CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode,
            IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);
    }
}
