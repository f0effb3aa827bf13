// Stand-in for the host's Car2x node update event data (namespace JaldaNex.Wlan).
using System;

namespace JaldaNex.Wlan
{
    /// <summary>
    /// The node that changed.
    /// </summary>
    public class Car2xNodeEventArgs : EventArgs
    {
        public Car2xNodeEventArgs(ICar2xNode node)
        {
            Node = node;
        }

        public ICar2xNode Node { get; private set; }
    }
}
