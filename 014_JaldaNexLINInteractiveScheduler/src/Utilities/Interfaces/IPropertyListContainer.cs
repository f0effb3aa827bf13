/*
 * A typed list of property lists that also implements the non-generic IPropertyListContainer.
 */
using System.Collections.Generic;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces
{
	using System.Collections;
	using JaldaNex.LIN.InteractiveScheduler.Managers;
	using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;

	/// <summary>
	/// T must be an IPropertyList, so each item supports property access and serialization.
	/// </summary>
	public interface IPropertyListContainer<T> : IPropertyListContainer, IList<T> where T : IPropertyList
	{
		#region Properties

		int Count { get; }
		#endregion Propeties
	}
}
