// Stand-in for a bus of the host's simulation setup (namespace ZenraRo.Simulation).
using System;
using JaldaNex;

namespace ZenraRo.Simulation
{
    /// <summary>
    /// A bus of the simulation setup.
    /// </summary>
    public interface IBus
    {
        event EventHandler ChannelAttachmentChanged;

        event EventHandler NameChanged;

        BusType BusType { get; }

        string Name { get; }

        /// <summary>
        /// True when the bus takes part in the measurement.
        /// </summary>
        bool Active { get; }

        /// <summary>
        /// The application channel the bus is attached to.
        /// </summary>
        ushort Channel { get; }
    }
}
