using System;
using System.Windows.Forms;

namespace JaldaNex.Trace
{
    /// <summary>
    /// The host application as the trace window sees it: measurement state, keys it does not
    /// handle itself, and help.
    /// </summary>
    public interface ITraceHostApplication
    {
        event EventHandler MeasurementStarted;
        event EventHandler MeasurementStopped;

        bool IsOnlineMode { get; }
        bool IsLoggingImportAllowed { get; }
        bool IsNegativeNavigationTimePossible { get; }

        void KeyDown(Keys keyCode);
        void KeyUp(Keys keyCode);
        void ShowHelp(TraceHelpID helpID);
    }
}
