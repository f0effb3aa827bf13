using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	/// <summary>
	/// The frames of a container, bindable and saved with it.
	/// </summary>
	public interface IFrameList : IPropertyListContainer<IFrame>, INetworkMember, INodeMember
	{
	}
}
