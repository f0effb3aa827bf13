/*
 * A serializable, versioned list of INode items exposed as INodeList; all behaviour comes from
 * SerializablePropertyListContainer, and the protected constructor hands loading to the base.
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
	internal class NodeList : SerializablePropertyListContainer<INode>, INodeList
	{
		public NodeList()
		{
		}

		protected NodeList(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
