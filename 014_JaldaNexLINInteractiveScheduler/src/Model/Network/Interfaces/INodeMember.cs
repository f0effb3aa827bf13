namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public interface INodeMember
	{
		#region Properties

		INode Node
		{
			get;
		}

		#endregion
	}
}
