/*
 * Static helpers for WinForms controls that keep a control inside its screen's working area,
 * select combo box items and set NumericUpDown values without going out of range, and pause or
 * resume window painting. SuspendDrawing and ResumeDrawing are meant to be called as a pair around
 * bulk layout changes.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Common
{
    internal class GuiUtils
    {
        /// <summary>
        /// Windows WM_SETREDRAW message: a false wParam stops repainting and a true one resumes it.
        /// </summary>
        private const Int32 WmSetredraw = 11;

        private GuiUtils()
        {
        }

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern Int32 SendMessage(IntPtr hWnd, Int32 wMsg, bool wParam, Int32 lParam);

        public static void EnsureVisible(Control ctrl)
        {
            Rectangle rect = ctrl.DisplayRectangle;
            rect.Y = ctrl.Top;
            rect.X = ctrl.Left;
            Rectangle workingArea = Screen.GetWorkingArea(ctrl);
            // A right or bottom overflow moves the control back first, then a left or top overflow
            // moves it forward. With a working area spanning 0 to 1920, Left 1800 and Width 300
            // give 1920 - 1800 - 300 = -180, so Left becomes 1620. A control wider than the area
            // ends with its left edge aligned.
            ctrl.Left += Math.Min(0, workingArea.Left + workingArea.Width - ctrl.Left - ctrl.Width);
            ctrl.Left -= Math.Min(0, ctrl.Left - workingArea.Left);
            ctrl.Top += Math.Min(0, workingArea.Top + workingArea.Height - ctrl.Top - ctrl.Height);
            ctrl.Top -= Math.Min(0, ctrl.Top - workingArea.Top);
        }

        public static bool IsLastComboBoxItemSelected(ComboBox cbx)
        {
            // An empty combo box counts as having its last item selected.
            if (cbx.Items.Count == 0)
            {
                return true;
            }

            return cbx.SelectedIndex == cbx.Items.Count - 1;
        }

        public static void ResumeDrawing(Control parent)
        {
            SendMessage(parent.Handle, WmSetredraw, true, 0);
            // Refresh repaints everything that changed while drawing was suspended.
            parent.Refresh();
        }

        public static void SafelySetComboBoxIndex(ComboBox cbx, int index, bool defaultToFirstItem = true)
        {
            // An index past the end selects the first item when allowed and otherwise leaves the
            // selection unchanged.
            if (index > cbx.Items.Count - 1)
            {
                if (defaultToFirstItem && cbx.Items.Count > 0)
                {
                    cbx.SelectedIndex = 0;
                }
            }
            else if (index < 0)
            {
                // A negative index selects the first item when allowed and otherwise clears the
                // selection.
                if (defaultToFirstItem && cbx.Items.Count > 0)
                {
                    cbx.SelectedIndex = 0;
                }
                else
                {
                    cbx.SelectedIndex = -1;
                }
            }
            else
            {
                cbx.SelectedIndex = index;
            }
        }

        public static void SafelySetNumericUpDown(NumericUpDown num, decimal value)
        {
            // The value is clamped because setting Value outside Minimum and Maximum throws
            // ArgumentOutOfRangeException.
            if (value < num.Minimum)
            {
                value = num.Minimum;
            }

            if (value > num.Maximum)
            {
                value = num.Maximum;
            }

            num.Value = value;
        }

        public static void SelectLastComboBoxItem(ComboBox cbx)
        {
            // On an empty combo box this does nothing.
            if (cbx.Items.Count > 0)
            {
                cbx.SelectedIndex = cbx.Items.Count - 1;
            }
        }

        public static void SuspendDrawing(Control parent)
        {
            SendMessage(parent.Handle, WmSetredraw, false, 0);
        }
    }
}
