// Host stand-in: a host timer, ticking in the GUI thread.
using System;
using JaldaNex;

namespace HostStart.StateMonitor021
{
    /// <summary>
    /// A timer created by the host; its owner disposes it.
    /// </summary>
    public class HostTimer : ITimer, IDisposable
    {
        private readonly System.Windows.Forms.Timer mTimer = new System.Windows.Forms.Timer();

        public HostTimer()
        {
            mTimer.Tick += delegate { if (Elapsed != null) Elapsed(this, EventArgs.Empty); };
        }

        public event EventHandler Elapsed;

        public uint Intervall
        {
            get { return (uint)mTimer.Interval; }
            set { mTimer.Interval = (int)Math.Max(1, value); }
        }

        public void Start()
        {
            mTimer.Start();
        }

        public void Stop()
        {
            mTimer.Stop();
        }

        public void Dispose()
        {
            mTimer.Dispose();
        }
    }
}
