// Stand-in for the host's timer (namespace JaldaNex): a timer the host runs in one of its threads.
using System;

namespace JaldaNex
{
    /// <summary>
    /// A timer created by the host.
    /// </summary>
    public interface ITimer : IDisposable
    {
        event EventHandler Elapsed;

        /// <summary>
        /// The interval in ms.
        /// </summary>
        uint Intervall { get; set; }

        void Start();

        void Stop();
    }
}
