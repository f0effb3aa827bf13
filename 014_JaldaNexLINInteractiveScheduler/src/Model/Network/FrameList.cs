using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
	/// <summary>
	/// Frame list that can locate its owning network and node through the parent chain.
	/// </summary>
	[ Serializable ]
	[ Versionable( 1, 0, 0 ) ]
	internal class FrameList : SerializablePropertyListContainer< IFrame >,
	                           IFrameList
	{
		#region Node Member

		/// <summary>
		/// Access to the parent network.
		/// In case the stored object instance does not have a parent network,
		/// <i>null</i> will be returned.
		/// </summary>
		[ IgnoreDataMember ]
		[ Browsable( false ) ]
		public INetwork Network
		{
			// Resolved on every access, not stored, which is why it is excluded from
			// serialization.
			get { return FindParentWhichImplementsInterface< INetwork >(); }
		}

		[ Browsable( false ) ]
		[ IgnoreDataMember ]
		public INode Node
		{
			get { return FindParentWhichImplementsInterface< INode >(); }
		}

		#endregion

		#region (De-Serialization

		public FrameList()
		{
		}

		/// <summary>
		/// Required by ISerializable. All element restoring is done by the base constructor.
		/// </summary>
		protected FrameList( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		#endregion
	}
}
