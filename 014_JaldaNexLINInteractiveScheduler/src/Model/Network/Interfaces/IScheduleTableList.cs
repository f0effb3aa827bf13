/*
 * Container of schedule tables that is also an IList, tied to a network and node.
 */
using System.Collections.Generic;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public interface IScheduleTableList : IPropertyListContainer<IScheduleTable>, INetworkMember, INodeMember
	{
		#region Methods

		/// <summary>
		/// Returns the tables of one ScheduleTableType as a list.
		/// </summary>
		IList<IScheduleTable> GetScheduleTablesByType(ScheduleTableType type);

		#endregion
	}
}
