namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	/// <summary>
	/// The master node of a network.
	/// </summary>
	public interface IMasterNode : INode
	{
	}
}
