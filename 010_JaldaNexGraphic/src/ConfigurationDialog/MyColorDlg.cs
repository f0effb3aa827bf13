/*
 * Shows the standard color dialog at a position the caller chooses. The constructor stores the
 * coordinates, and the hook procedure moves the dialog window there once, when the dialog
 * initializes.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace JaldaNex.Graphic.ConfigurationDialog
{
    /// <summary>
    /// Class to show a ColorDlg in a predefined position
    /// </summary>
    public class MyColorDlg : ColorDialog
    {
        private int mX;
        private int mY;

        [DllImport("User32", SetLastError = true)]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags); 

        public MyColorDlg(int x,int y)
        {
            mX = x;
            mY = y;
        }

        protected override IntPtr HookProc(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam)
        {
            // The base hook runs first and its result is returned unchanged.
            IntPtr hr = base.HookProc(hWnd, msg, wparam, lparam);
            if (msg == 0x110)  // WM_INITDIALOG
            {
                // The zero width and height are ignored because the no-size flag is set.
                SetWindowPos(hWnd, IntPtr.Zero, mX, mY, 0, 0, 0x0001 | 0x0004| 0x0010); // SWP_NOSIZE | SWP_NOZORDER | SWP_NOACTIVATE
            }
            return hr;
        }
    }
}
