using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	/// <summary>
	/// The slots of a container, bindable and saved with it.
	/// </summary>
	public interface ISlotList : IPropertyListContainer<ISlot>
	{
	}
}
