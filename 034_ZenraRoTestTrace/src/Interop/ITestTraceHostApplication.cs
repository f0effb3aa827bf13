using System;
using System.Windows.Forms;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// The host application as the test trace sees it: help, keys it does not handle itself and
    /// measurement start and stop. Implemented by the host.
    /// </summary>
    public interface ITestTraceHostApplication
    {
        event EventHandler MeasurementStarted;
        event EventHandler MeasurementStopped;

        void ShowHelp(TraceHelpID helpID);
        void KeyDown(Keys keyCode);
        void KeyUp(Keys keyCode);
    }
}
