/*
 * Internal contract for changing a network's runtime state. Each method takes the target INetwork
 * plus the requested value and returns a bool.
 */
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.NetworkManagement.Interfaces
{
	interface INetworkManager
	{
		#region Methods
		/// <summary>
		/// Selects a schedule table by its integer index; sendOnce is passed through with the
		/// request.
		/// </summary>
		bool ChangeNetworkScheduleTable(INetwork network, int tableIndex, bool sendOnce);

		bool SetNetworkMasterMode(INetwork network, MasterMode mode);

		bool SetNetworkMasterSimulationState(INetwork network, MasterSimState state);

		bool SetNetworkSchedulerState(INetwork network, SchedulerState state);

		bool SetNetworkSleepState(INetwork network, SleepState state);

		#endregion
	}
}
