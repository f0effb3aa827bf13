using System.ComponentModel;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces
{
	/// <summary>
	/// Untyped list of property lists: a bindable list that is a tree item itself.
	/// </summary>
	public interface IPropertyListContainer : IBindingList, ICloneableObject
	{
	}
}
