using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace JaldaNex.Trace
{
    /// <summary>
    /// Calls into the Windows user interface: the cue banner (watermark) of an edit or combo box
    /// and the scroll bars of a window. Elsewhere (no user32) they leave the control as it is.
    /// </summary>
    internal static class Win32Utils
    {
        private const int EM_SETCUEBANNER = 0x1501;
        private const int CB_SETCUEBANNER = 0x1703;

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, string lParam);

        [DllImport("user32.dll", EntryPoint = "ShowScrollBar")]
        private static extern bool NativeShowScrollBar(IntPtr hWnd, int bar, bool show);

        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        /// <summary>
        /// Shows the text in the empty edit part of a text or combo box.
        /// </summary>
        internal static void SetWatermark(Control control, string text)
        {
            if (control == null || !IsWindows)
            {
                return;
            }
            int msg = control is ComboBox ? CB_SETCUEBANNER : EM_SETCUEBANNER;
            SendMessage(control.Handle, msg, IntPtr.Zero, text);
        }

        /// <summary>
        /// Shows or hides a scroll bar of the window (bar: 0 horizontal, 1 vertical, 3 both).
        /// </summary>
        internal static bool ShowScrollBar(IntPtr handle, int bar, bool show)
        {
            return IsWindows && NativeShowScrollBar(handle, bar, show);
        }
    }
}
