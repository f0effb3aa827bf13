using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	/// <summary>
	/// The signals of a frame (the model declares no signal type of its own).
	/// </summary>
	public interface ISignalList : IPropertyListContainer<IPropertyList>
	{
	}
}
