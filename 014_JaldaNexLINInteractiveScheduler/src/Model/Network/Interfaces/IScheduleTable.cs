/*
 * A schedule table that links to its network and node, can connect to a database object, and
 * carries its slot list.
 */
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using DbLib = Vector.COMdbLib;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public interface IScheduleTable : INameable, IIndexable, INetworkMember, INodeMember, IDatabaseConnectableObject, IRuntimeConfigurationEntry
	{
		#region Properties

		/// <summary>
		/// Read-only; it separates user-defined tables from database tables.
		/// </summary>
		ScheduleTableType Type
		{
			get;
		}

		ISlotList Slots
		{
			get;
		}
		#endregion Properties
	}
}
