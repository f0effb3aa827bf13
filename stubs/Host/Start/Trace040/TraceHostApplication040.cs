// Host stand-in for part 040: the host application as the trace window sees it (measurement state, keys the
// window does not handle, help topics, which it writes to the console).
using System;
using System.Windows.Forms;
using JaldaNex.Trace;

namespace HostStart.Trace040
{
    public class TraceHostApplication040 : ITraceHostApplication
    {
        public event EventHandler MeasurementStarted;
        public event EventHandler MeasurementStopped;

        public bool IsOnlineMode { get; set; } = true;
        public bool IsLoggingImportAllowed { get; set; } = true;
        public bool IsNegativeNavigationTimePossible { get; set; }

        /// <summary>The help topic last asked for.</summary>
        public TraceHelpID? LastHelp { get; private set; }

        public void StartMeasurement()
        {
            MeasurementStarted?.Invoke(this, EventArgs.Empty);
        }

        public void StopMeasurement()
        {
            MeasurementStopped?.Invoke(this, EventArgs.Empty);
        }

        public void KeyDown(Keys keyCode)
        {
        }

        public void KeyUp(Keys keyCode)
        {
        }

        public void ShowHelp(TraceHelpID helpID)
        {
            LastHelp = helpID;
            Console.WriteLine("Help: " + helpID);
        }
    }
}
