/*
 * Runs an action on the control's UI thread, queued with BeginInvoke from other threads and run at
 * once otherwise.
 */
using System;
using System.Windows.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Common
{
    internal static class WinformsExtensions
    {
        public static void UIThreadInvoke(this Control control, System.Action code)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke(code);
            }
            else
            {
                code.Invoke();
            }
        }
    }
}
