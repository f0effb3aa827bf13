// Host stand-in: the Interactive Generator block's side of the LIN interactive scheduler: the simulation network and
// database it is assigned to, its node's runtime index, the CAPL command filters and the master simulation channel it gets.
using System;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace HostStart.Lin
{
    /// <summary>
    /// The native configuration of the interactive scheduler's block.
    /// </summary>
    public class HostSchedulerConfiguration : ILINInteractiveSchedulerNativeConfiguration
    {
        public HostSchedulerConfiguration()
        {
            RuntimeNodeClientIndex = 1;
            IsSelectedCANalyzerSimulationNode = true;
        }

        public event EventHandler AssignedSimulationNetworkChanged;

        public event EventHandler IsSelectedCANalyzerSimulationNodeChanged;

        public string AssignedDatabasePath { get; private set; }

        public string AssignedSimulationNetworkName { get; private set; }

        public bool IsSelectedCANalyzerSimulationNode { get; private set; }

        public uint RuntimeNodeClientIndex { get; set; }

        /// <summary>
        /// The filters last set: CAPL scheduler commands, CAPL master commands.
        /// </summary>
        public bool FilterSchedulerCommands { get; private set; }

        public bool FilterMasterCommands { get; private set; }

        /// <summary>
        /// The channel whose master the block simulates (0: none).
        /// </summary>
        public uint MasterSimulationChannel { get; private set; }

        public void SetCaplCommandFilters(bool filterSchedulerCommands, bool filterMasterCommands)
        {
            FilterSchedulerCommands = filterSchedulerCommands;
            FilterMasterCommands = filterMasterCommands;
            Console.WriteLine("CAPL command filters: scheduler {0}, master {1}", filterSchedulerCommands, filterMasterCommands);
        }

        public void SetMasterSimulationChannel(uint channel)
        {
            MasterSimulationChannel = channel;
        }

        /// <summary>
        /// Assigns the block to a network of the simulation setup and its database file.
        /// </summary>
        public void AssignSimulationNetwork(string networkName, string databasePath)
        {
            AssignedSimulationNetworkName = networkName;
            AssignedDatabasePath = databasePath;
            if (AssignedSimulationNetworkChanged != null)
                AssignedSimulationNetworkChanged(this, EventArgs.Empty);
        }

        public void SelectSimulationNode(bool selected)
        {
            IsSelectedCANalyzerSimulationNode = selected;
            if (IsSelectedCANalyzerSimulationNodeChanged != null)
                IsSelectedCANalyzerSimulationNodeChanged(this, EventArgs.Empty);
        }
    }
}
