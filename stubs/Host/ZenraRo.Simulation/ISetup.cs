// Stand-in for the host's simulation setup (namespace ZenraRo.Simulation).
using System.Collections.Generic;
using JaldaNex;

namespace ZenraRo.Simulation
{
    /// <summary>
    /// The simulation setup: the buses of the configuration.
    /// </summary>
    public interface ISetup
    {
        /// <summary>
        /// Raised when buses were added, removed or changed.
        /// </summary>
        event SimulationSetupChangedHandler SimulationSetupChanged;

        List<IBus> GetAllBuses();

        /// <summary>
        /// The bus of the given type on the given channel, or null.
        /// </summary>
        IBus GetBus(BusType busType, ushort channel);

        /// <summary>
        /// Raised when a network is attached to another channel.
        /// </summary>
        event NetworkChangedHandler ChannelChanged;

        event NetworkChangedHandler NetworkNameChanged;

        event NetworkChangedHandler NetworkActivated;

        event NetworkChangedHandler NetworkDeactivated;

        event SimulationSetupCleanupHandler SimulationSetupCleanup;
    }
}
