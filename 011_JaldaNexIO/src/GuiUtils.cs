/*
 * WinForms helpers. One pair of calls turns a control's repainting off and back on through the
 * WM_SETREDRAW message. A set of overloads clamps a number into a NumericUpDown's Minimum..Maximum
 * range before assigning it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace JaldaNex.IO
{
    class GuiUtils
    {
        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd,
                                              int wMsg, bool wParam, int lParam);

        private const int WmSetredraw = 11;

        public static void SuspendDrawing(Control parent)
        {
            SendMessage(parent.Handle, WmSetredraw, false, 0);
        }

        public static void ResumeDrawing(Control parent)
        {

            SendMessage(parent.Handle, WmSetredraw, true, 0);
            // Turning redraw back on does not repaint by itself, so Refresh invalidates and
            // redraws the control and its children; pair this with an earlier SuspendDrawing on
            // the same control.
            parent.Refresh();

        }
        

        public static void SafelySetNumericUpDownValue(NumericUpDown ctrl, int value)
        {
            // Assigning Value outside Minimum..Maximum throws, so the input is clamped first: with
            // a range of 0..100, 150 sets 100 and -5 sets 0.
            if (value < ctrl.Minimum)
                ctrl.Value = ctrl.Minimum;
            else if (value > ctrl.Maximum)
                ctrl.Value = ctrl.Maximum;
            else
                ctrl.Value = value;
        }

        public static void SafelySetNumericUpDownValue(NumericUpDown ctrl, UInt32 value)
        {
            if (value < ctrl.Minimum)
                ctrl.Value = ctrl.Minimum;
            else if (value > ctrl.Maximum)
                ctrl.Value = ctrl.Maximum;
            else
                ctrl.Value = value;
        }

        public static void SafelySetNumericUpDownValue(NumericUpDown ctrl, double value)
        {
            if ((decimal)value < ctrl.Minimum)
                ctrl.Value = ctrl.Minimum;
            else if ((decimal)value > ctrl.Maximum)
                ctrl.Value = ctrl.Maximum;
            else
                ctrl.Value = (decimal)value;
        }
    }
}
