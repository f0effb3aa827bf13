using System;
using System.Collections.Generic;

using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitorServices;

namespace JaldaNex.StateMonitor.Buffers
{
    /// <summary>
    /// The local buffers of the monitored items: fetches the new values of each item from the
    /// host's buffer on every poll and tells the view about them.
    /// </summary>
    internal class DataBuffer : IDisposable
    {
        private const int cDefaultBufferSize = 10000;

        private IStateMonitor mStateMonitor;
        private StateMonitorComponent mComponent;
        private readonly Dictionary<IMonitoredSignal, SamplingSet> mSets = new Dictionary<IMonitoredSignal, SamplingSet>();
        private readonly Dictionary<IMonitoredSignal, long> mPolledUntil = new Dictionary<IMonitoredSignal, long>();

        /// <summary>
        /// A new value of an item.
        /// </summary>
        internal event EventHandler<RunningDataUpdateEventArgs> ValueChanged;

        /// <summary>
        /// The last value of an item was replaced (same time).
        /// </summary>
        internal event EventHandler<RunningDataUpdateEventArgs> ValueUpdated;

        /// <summary>
        /// The buffer of an item is about to be removed.
        /// </summary>
        internal event EventHandler<SamplingBufferDestroyingEventArgs> ValueBufferDestroying;

        internal DataBuffer(IStateMonitor sm, StateMonitorComponent component)
        {
            mStateMonitor = sm;
            mComponent = component;
            ProcessUpdates = true;
        }

        /// <summary>
        /// False while the display is paused: values are still buffered, but not announced.
        /// </summary>
        internal bool ProcessUpdates { get; set; }

        internal SamplingSet this[IMonitoredSignal signal]
        {
            get
            {
                SamplingSet set;
                return mSets.TryGetValue(signal, out set) ? set : null;
            }
        }

        /// <summary>
        /// Creates the local buffer of an item and lets the host record its values.
        /// </summary>
        internal void AddConfiguredItem(IMonitoredSignal signal)
        {
            if (mSets.ContainsKey(signal))
                return;
            if (signal.HostObject == null && mStateMonitor.Hook != null)
                signal.HostObject = mStateMonitor.Hook.Buffer.CreateHostValueObject(signal.ConfiguredValueObject);
            mSets.Add(signal, new SamplingSet(signal, mComponent, mComponent.Configuration.CalculateSamplingsCount()));
            mPolledUntil[signal] = long.MinValue;
        }

        internal void RemoveConfiguredItem(IMonitoredSignal signal)
        {
            if (!mSets.ContainsKey(signal))
                return;
            if (ValueBufferDestroying != null)
                ValueBufferDestroying(this, new SamplingBufferDestroyingEventArgs(signal));
            mSets.Remove(signal);
            mPolledUntil.Remove(signal);
        }

        /// <summary>
        /// Fetches the values the host recorded since the last poll.
        /// </summary>
        internal void PollData()
        {
            if (mStateMonitor.Hook == null)
                return;
            IStateMonitorBuffer buffer = mStateMonitor.Hook.Buffer;
            foreach (KeyValuePair<IMonitoredSignal, SamplingSet> pair in new List<KeyValuePair<IMonitoredSignal, SamplingSet>>(mSets))
            {
                IMonitoredSignal signal = pair.Key;
                if (signal.HostObject == null)
                    continue;
                long from = mPolledUntil[signal];
                using (IValueIterator iterator = buffer.CreateSystemBufferValueIterator(signal.HostObject, from == long.MinValue ? long.MinValue : from + 1, true, true))
                {
                    if (iterator == null)
                        continue;
                    while (iterator.Next())
                    {
                        SamplingValue value = iterator.Current();
                        if (value == null || value.Time <= from)
                            continue;
                        AddValue(signal, pair.Value, value);
                        mPolledUntil[signal] = value.Time;
                    }
                }
            }
        }

        private void AddValue(IMonitoredSignal signal, SamplingSet set, SamplingValue value)
        {
            SamplingValue last = set.LastSampling;
            bool update = last != null && last.Time == value.Time;
            if (update)
                set.UpdateRuntimeValue(value);
            else
                set.AddRuntimeValue(value);
            // the item's simple trigger sees every value (its manager ignores them while paused)
            if (signal.SimpleTrigger != null)
                signal.SimpleTrigger.Process(new Signals.Value(value), value.Time);
            if (!ProcessUpdates)
                return;
            EventHandler<RunningDataUpdateEventArgs> handler = update ? ValueUpdated : ValueChanged;
            if (handler != null)
                handler(this, new RunningDataUpdateEventArgs(signal, value));
        }

        internal void ClearMeasurementData()
        {
            foreach (SamplingSet set in mSets.Values)
                set.Clear();
            foreach (IMonitoredSignal signal in new List<IMonitoredSignal>(mPolledUntil.Keys))
                mPolledUntil[signal] = long.MinValue;
        }

        internal void SetupOnMeasurementStart()
        {
            foreach (SamplingSet set in mSets.Values)
                set.MeasurementStart(mComponent.Configuration);
            foreach (IMonitoredSignal signal in new List<IMonitoredSignal>(mPolledUntil.Keys))
                mPolledUntil[signal] = long.MinValue;
        }

        internal void SetupOnMeasurementStop(long measurementTime)
        {
            PollData();
            foreach (SamplingSet set in mSets.Values)
                set.MeasurementStop();
        }

        /// <summary>
        /// The time of the oldest and of the newest value of all items; without values the range
        /// ends at the given current time.
        /// </summary>
        internal void GetFirstAndLastSamplingTimeValues(out long firstTime, out long lastTime, long currentTime)
        {
            firstTime = long.MaxValue;
            lastTime = long.MinValue;
            foreach (SamplingSet set in mSets.Values)
            {
                if (set.GetNumSamples() == 0)
                    continue;
                firstTime = Math.Min(firstTime, set.GetFirstSamplingTime());
                lastTime = Math.Max(lastTime, set.GetLastSamplingTime());
            }
            if (firstTime == long.MaxValue)
                firstTime = 0L;
            lastTime = Math.Max(lastTime, currentTime);
            if (lastTime <= firstTime)
                lastTime = firstTime + GraphicsLayoutManager.DefaultTimeRange;
        }

        public void Dispose()
        {
            foreach (IMonitoredSignal signal in new List<IMonitoredSignal>(mSets.Keys))
                RemoveConfiguredItem(signal);
        }
    }
}
