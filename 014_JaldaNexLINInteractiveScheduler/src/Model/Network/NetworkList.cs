/*
 * Serializable, versioned list container for INetwork entries; its list and serialization
 * behaviour comes from SerializablePropertyListContainer.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.Serialization;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
	[Serializable()]
	[Versionable(1, 0, 0)]
	internal class NetworkList : SerializablePropertyListContainer<INetwork>, INetworkList
	{

		public NetworkList() : base()
		{  
		}

		/// <summary>
		/// Deserialization constructor; the base restores the stored entries.
		/// </summary>
		protected NetworkList(SerializationInfo info, StreamingContext context)  : base(info, context)
		{
		}
	}
}
