// Host stand-in: the buffer of recorded value changes the state monitor windows read (kept in memory).
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.StateMonitorServices;

namespace HostStart.StateMonitor021
{
    /// <summary>
    /// The recorded value changes per object, in time order, and the current simulation time.
    /// </summary>
    public class HostStateMonitorBuffer : IStateMonitorBuffer
    {
        private readonly Dictionary<IHostValueObject, List<SamplingValue>> mValues = new Dictionary<IHostValueObject, List<SamplingValue>>();

        public event EventHandler<EventArgs> ClientBufferDestroying;

        /// <summary>
        /// The current simulation time in ns.
        /// </summary>
        public long CurrentTime { get; set; }

        public long GetCurrentSimulationTimeNS()
        {
            return CurrentTime;
        }

        /// <summary>
        /// Records a value change of an object.
        /// </summary>
        public void Record(IHostValueObject valueObject, SamplingValue value)
        {
            List<SamplingValue> values;
            if (!mValues.TryGetValue(valueObject, out values))
            {
                values = new List<SamplingValue>();
                mValues.Add(valueObject, values);
            }
            values.Add(value);
            if (value.Time > CurrentTime)
                CurrentTime = value.Time;
        }

        /// <summary>
        /// The recorded values of an object in time order.
        /// </summary>
        public IList<SamplingValue> GetValues(IHostValueObject valueObject)
        {
            List<SamplingValue> values;
            return mValues.TryGetValue(valueObject, out values) ? values : new List<SamplingValue>();
        }

        public IValueIterator CreateSystemBufferValueIterator(IHostValueObject valueObject, long startTime, bool forward, bool includeStartValue)
        {
            IList<SamplingValue> values = GetValues(valueObject);
            IEnumerable<SamplingValue> selection = forward
                ? values.Where(v => v.Time >= startTime)
                : values.Where(v => v.Time <= startTime).Reverse();
            return new HostValueIterator(selection.ToList());
        }

        /// <summary>
        /// Drops every recorded value.
        /// </summary>
        public void Clear()
        {
            if (ClientBufferDestroying != null)
                ClientBufferDestroying(this, EventArgs.Empty);
            mValues.Clear();
            CurrentTime = 0;
        }
        private readonly Dictionary<JaldaNex.IConfiguredEvent, HostValueObject> mObjects = new Dictionary<JaldaNex.IConfiguredEvent, HostValueObject>();

        /// <summary>
        /// One buffer object per configured object.
        /// </summary>
        public IHostValueObject CreateHostValueObject(JaldaNex.IConfiguredEvent configuredObject)
        {
            HostValueObject valueObject;
            if (!mObjects.TryGetValue(configuredObject, out valueObject))
            {
                valueObject = new HostValueObject(this, configuredObject);
                mObjects.Add(configuredObject, valueObject);
            }
            return valueObject;
        }

        /// <summary>
        /// The configured objects the windows have their values recorded for.
        /// </summary>
        public ICollection<JaldaNex.IConfiguredEvent> ConfiguredObjects
        {
            get { return mObjects.Keys; }
        }

        /// <summary>
        /// Records a value change of a configured object.
        /// </summary>
        public void Record(JaldaNex.IConfiguredEvent configuredObject, SamplingValue value)
        {
            Record(CreateHostValueObject(configuredObject), value);
        }
    }
}
