// Host stand-in: the simulation setup with one bus per LIN channel.
using System.Collections.Generic;
using JaldaNex;
using ZenraRo.Simulation;

namespace HostStart.Lin
{
    /// <summary>
    /// The buses of the simulation setup.
    /// </summary>
    public class HostSetup : ISetup
    {
        private readonly List<HostBus> mBuses = new List<HostBus>();

        public event SimulationSetupChangedHandler SimulationSetupChanged;

        public void Add(HostBus bus)
        {
            mBuses.Add(bus);
        }

        public List<IBus> GetAllBuses()
        {
            return new List<IBus>(mBuses);
        }

        public IBus GetBus(BusType busType, ushort channel)
        {
            return mBuses.Find(b => b.BusType == busType && b.Channel == channel);
        }

        /// <summary>
        /// Tells the blocks that buses were added or removed.
        /// </summary>
        public void RaiseSimulationSetupChanged()
        {
            if (SimulationSetupChanged != null)
                SimulationSetupChanged();
        }

        public event NetworkChangedHandler ChannelChanged;

        public event NetworkChangedHandler NetworkNameChanged;

        public event NetworkChangedHandler NetworkActivated;

        public event NetworkChangedHandler NetworkDeactivated;

        /// <summary>
        /// Renames a bus and tells the components.
        /// </summary>
        public void RenameBus(HostBus bus, string name)
        {
            bus.Name = name;
            if (NetworkNameChanged != null)
                NetworkNameChanged(new ApplicationChannel(bus.Channel, bus.BusType), name);
        }

        public event SimulationSetupCleanupHandler SimulationSetupCleanup;
    }
}
