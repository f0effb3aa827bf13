using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// A channel (or a module's common channel) of the rack configuration.
    /// </summary>
    public interface IChannel
    {
        string Name { get; }

        string Description { get; }

        string Comment { get; }

        string MappedBusChannel { get; }

        List<IValueRead> Values { get; }

        List<IValueWrite> WriteValues { get; }

        ReadOnlyCollection<IConstrainable> Constrainables { get; }

        ReadOnlyCollection<IConstraint> Constraints { get; }

        IChannelState StartState { get; }

        IChannelState DefaultState { get; }

        /// <summary>
        /// Stores the start state with the configuration.
        /// </summary>
        void SaveStartState();

        /// <summary>
        /// Sets the start state back to the default state.
        /// </summary>
        void ResetStartState();
    }
}
