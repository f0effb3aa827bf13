/*
 * Gives any member a read-only link back to its owning INetwork.
 */
namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public interface INetworkMember
	{
		#region Properties

		INetwork Network
		{
			get;
		}

		#endregion
	}
}
