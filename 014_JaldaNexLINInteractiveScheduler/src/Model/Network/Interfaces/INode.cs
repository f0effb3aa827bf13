/*
 * A network node that can be activated, links to its network and node, can connect to a database
 * object, and acts as a runtime configuration entry.
 */
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	using DbLib = Vector.COMdbLib;

	public interface INode : INameable, IActivatable, INetworkMember, INodeMember, IDatabaseConnectableObject, IRuntimeConfigurationEntry
	{
		#region Properties

		/// <summary>
		/// Read-only; whether a node is the master is not set through this interface.
		/// </summary>
		bool IsMasterNode
		{
			get;
		}

		/// <summary>
		/// From ILINNode.LINFrames
		/// </summary>
		IFrameList Frames
		{
			get;
		}
		#endregion Properties
	}
}
