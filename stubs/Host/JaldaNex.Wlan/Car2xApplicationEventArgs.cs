// Stand-in for the host's Car2x application event data (namespace JaldaNex.Wlan).
using System;

namespace JaldaNex.Wlan
{
    /// <summary>
    /// An application event that arrived.
    /// </summary>
    public class Car2xApplicationEventArgs : EventArgs
    {
        public Car2xApplicationEventArgs(Car2xApplicationEvent applicationEvent)
        {
            Event = applicationEvent;
        }

        public Car2xApplicationEvent Event { get; private set; }
    }
}
