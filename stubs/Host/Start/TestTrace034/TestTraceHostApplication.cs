// Host stand-in for part 034: the host application as the test trace sees it (help, keys, measurement).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenraRo.TestTrace;

namespace HostStart.TestTrace034
{
    /// <summary>
    /// Records help requests and the keys handed to the host in its log and raises measurement start and stop.
    /// </summary>
    public class TestTraceHostApplication : ITestTraceHostApplication
    {
        private readonly List<string> mLog = new List<string>();

        public event EventHandler MeasurementStarted;
        public event EventHandler MeasurementStopped;

        /// <summary>
        /// Raised with each line the host writes to its log (the status bar).
        /// </summary>
        public event EventHandler Logged;

        public IList<string> Log
        {
            get { return mLog; }
        }

        public bool MeasurementRunning { get; private set; }

        public void ShowHelp(TraceHelpID helpID)
        {
            Write("Help: " + helpID);
        }

        public void KeyDown(Keys keyCode)
        {
            Write("Key down: " + keyCode);
        }

        public void KeyUp(Keys keyCode)
        {
            Write("Key up: " + keyCode);
        }

        public void StartMeasurement()
        {
            MeasurementRunning = true;
            Write("Measurement started");
            if (MeasurementStarted != null)
            {
                MeasurementStarted(this, EventArgs.Empty);
            }
        }

        public void StopMeasurement()
        {
            MeasurementRunning = false;
            Write("Measurement stopped");
            if (MeasurementStopped != null)
            {
                MeasurementStopped(this, EventArgs.Empty);
            }
        }

        public void Write(string line)
        {
            mLog.Add(line);
            if (Logged != null)
            {
                Logged(this, EventArgs.Empty);
            }
        }
    }
}
