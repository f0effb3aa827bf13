/*
 * Property list with a network's bus timing and runtime states: baudrate, sync break and delimiter
 * lengths, sleep, scheduler and master states, the running table index and the current master
 * node. INetwork holds two of these, StartUpState and CurrentState.
 */
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public interface INetworkState : IPropertyList
	{
		#region Properties

		uint Baudrate
		{
			get;
			set;
		}

		double SyncBreakLength
		{
			get;
			set;
		}

		double SyncDelimiterLength
		{
			get;
			set;
		}

		SleepState SleepState
		{
			get;
			set;
		}

		SchedulerState SchedulerState
		{
			get;
			set;
		}

		MasterSimState MasterSimState
		{
			get;
			set;
		}

		MasterMode MasterMode
		{
			get;
			set;
		}

		/// <summary>
		/// Signed int, unlike CurrentMasterNode, which is unsigned.
		/// </summary>
		int RunningScheduleTableIndex
		{
			get;
			set;
		}

		uint CurrentMasterNode
		{
			get;
			set;
		}
		#endregion Properties

		#region Methods

		/// <summary>
		/// Takes its values from another INetworkState instance.
		/// </summary>
		void ReadValuesFromOtherInstance(INetworkState other);
		#endregion
	}

}
