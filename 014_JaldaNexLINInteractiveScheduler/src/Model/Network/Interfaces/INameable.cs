/*
 * A property list with a read-write Name, inherited by frames, nodes, networks and schedule
 * tables.
 */
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public interface INameable : IPropertyList
	{
		#region Properties

		string Name
		{
			get;
			set;
		}

		#endregion Properties
	}
}
