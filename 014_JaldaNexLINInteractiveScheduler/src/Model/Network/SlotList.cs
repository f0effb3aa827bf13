/*
 * A serializable, versioned list of ISlot items exposed as ISlotList; all behaviour comes from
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
	internal class SlotList : SerializablePropertyListContainer<ISlot>, ISlotList
	{
		public SlotList()
		{
		}

		protected SlotList(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
