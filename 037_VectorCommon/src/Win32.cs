using System;
using System.Runtime.InteropServices;

namespace Vector.Common
{
    /// <summary>
    /// Windows messages and functions the controls send.
    /// </summary>
    public static class Win32
    {
        /// <summary>
        /// List view message that sets the state of a group (LVM_FIRST + 147).
        /// </summary>
        public const int LVM_SETGROUPINFO = 0x1000 + 147;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(IntPtr window, uint message, IntPtr wParam, IntPtr lParam);
    }
}
