using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	using Vector.CANdb.Interop.LIN;
	using DbLib = Vector.COMdbLib;

	/// <summary>
	/// One bus network with its configuration, nodes, schedule tables and live state.
	/// </summary>
	public interface INetwork : INameable, IActivatable, INetworkMember, IDatabaseConnectableObject, IRuntimeConfigurationEntry, IValidatable
	{
		#region Properties

		/// <summary>
		/// From ILINBus
		/// </summary>
		JaldaNex.ApplicationChannel Channel
		{
			get;
			set;
		}

		/// <summary>
		/// From ILINBus
		/// </summary>
		ProtocolVersion ProtocolVersion
		{
			get;
			set;
		}

		/// <summary>
		/// From ILINBus
		/// </summary>
		uint Baudrate
		{
			// Read-only here; the live value is kept in CurrentState.Baudrate.
			get;
		}

		/// <summary>
		/// From ILINBus
		/// </summary>
		double SyncBreakLength
		{
			get;
			set;
		}

		/// <summary>
		/// From ILINBus
		/// </summary>
		double SyncDelimiterLength
		{
			get;
			set;
		}

		/// <summary>
		/// From ILINBus
		/// </summary>
		INetworkState StartUpState
		{
			// Values that apply at measurement start, kept apart from CurrentState so a reset can
			// restore them.
			get;
		}

		/// <summary>
		/// Needs to be updated periodically
		/// </summary>
		INetworkState CurrentState
		{
			// Live values that change while the measurement runs.
			get;
		}

		/// <summary>
		/// From ILINBus
		/// </summary>
		INodeList Nodes
		{
			get;
		}

		/// <summary>
		/// From ILINBus
		/// </summary>
		IScheduleTableList ScheduleTables
		{
			get;
		}

		/// <summary>
		/// What the user may do on this network while it runs.
		/// </summary>
		INetworkPermissions Permissions
		{
			get;
		}

		IWakeUpParameters WakeUpParameters
		{
			get;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns the node that acts as master of this network.
		/// </summary>
		IMasterNode GetMasterNode();
		void SetDatabaseObject(DbLib.ILINBus linBus);
		/// <summary>
		/// Puts CurrentState back to its start-up values.
		/// </summary>
		void ResetCurrentNetworkStates();

		#endregion
	}
}
