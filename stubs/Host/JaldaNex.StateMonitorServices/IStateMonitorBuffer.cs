// Stand-in for the host's state monitor buffer (namespace JaldaNex.StateMonitorServices): the recorded value changes.
using System;

namespace JaldaNex.StateMonitorServices
{
    /// <summary>
    /// The host's buffer of recorded value changes.
    /// </summary>
    public interface IStateMonitorBuffer
    {
        /// <summary>
        /// Raised before the buffer is destroyed.
        /// </summary>
        event EventHandler<EventArgs> ClientBufferDestroying;

        /// <summary>
        /// The current simulation time in ns.
        /// </summary>
        long GetCurrentSimulationTimeNS();

        /// <summary>
        /// An iterator over the recorded values of an object from the given time on, forward or backward.
        /// </summary>
        IValueIterator CreateSystemBufferValueIterator(IHostValueObject valueObject, long startTime, bool forward, bool includeStartValue);

        /// <summary>
        /// Lets the host record the values of a configured object; the returned object names it
        /// in the buffer.
        /// </summary>
        IHostValueObject CreateHostValueObject(JaldaNex.IConfiguredEvent configuredObject);
    }
}
