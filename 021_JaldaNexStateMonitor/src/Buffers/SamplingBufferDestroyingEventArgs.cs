/*
 * Event data carrying only the monitored signal, which is set once in the constructor and exposed
 * read-only.
 */
using System;
using JaldaNex.StateMonitor.Interfaces;

namespace JaldaNex.StateMonitor.Buffers
{
    internal class SamplingBufferDestroyingEventArgs : EventArgs
    {
        IMonitoredSignal mSignal;

        internal SamplingBufferDestroyingEventArgs(IMonitoredSignal signal)
        {
            mSignal = signal;
        }

        public IMonitoredSignal Signal
        {
            get { return mSignal; }
        }
    }
}
