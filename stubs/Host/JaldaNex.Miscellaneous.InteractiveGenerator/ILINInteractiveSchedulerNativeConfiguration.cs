// Stand-in for the host's native configuration of the LIN interactive scheduler (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
using System;

namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    /// <summary>
    /// The host block's side of the LIN interactive scheduler: its simulation node and filters.
    /// </summary>
    public interface ILINInteractiveSchedulerNativeConfiguration
    {
        event EventHandler AssignedSimulationNetworkChanged;

        event EventHandler IsSelectedCANalyzerSimulationNodeChanged;

        /// <summary>
        /// The database file of the assigned simulation network.
        /// </summary>
        string AssignedDatabasePath { get; }

        string AssignedSimulationNetworkName { get; }

        bool IsSelectedCANalyzerSimulationNode { get; }

        /// <summary>
        /// The index of the block's node in the runtime.
        /// </summary>
        uint RuntimeNodeClientIndex { get; }

        void SetCaplCommandFilters(bool filterSchedulerCommands, bool filterMasterCommands);

        void SetMasterSimulationChannel(uint channel);
    }
}
