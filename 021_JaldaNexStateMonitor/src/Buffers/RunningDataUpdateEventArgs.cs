/*
 * Event data that pairs a monitored signal with a sampling value. The signal is fixed at
 * construction, while Value has a setter and can be replaced afterwards.
 */
using System;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitorServices;

namespace JaldaNex.StateMonitor.Buffers
{
    internal class RunningDataUpdateEventArgs: EventArgs
    {
        IMonitoredSignal mSignal;
        SamplingValue mValue;

        internal RunningDataUpdateEventArgs(IMonitoredSignal signal, SamplingValue val)
        {
            mSignal = signal;
            mValue = val;
        }

        public IMonitoredSignal Signal
        {
            get { return mSignal; }
        }

        public SamplingValue Value
        {
            get { return mValue; }
            set { mValue = value; }
        }
    }
}
