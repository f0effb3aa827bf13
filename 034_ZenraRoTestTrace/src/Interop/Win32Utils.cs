using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// Win32 helpers of the test trace window.
    /// </summary>
    internal static class Win32Utils
    {
        private const int EM_SETCUEBANNER = 0x1501;
        private const int CB_SETCUEBANNER = 0x1703;

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, string lParam);

        /// <summary>
        /// Shows the hint text in the empty edit field of a text or combo box (cue banner). The cue
        /// banner is a Windows common control feature; elsewhere the field stays without a hint.
        /// </summary>
        internal static void SetWatermark(Control control, string hintText)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }
            int message = (control is ComboBox) ? CB_SETCUEBANNER : EM_SETCUEBANNER;
            SendMessage(control.Handle, message, IntPtr.Zero, hintText);
        }
    }
}
