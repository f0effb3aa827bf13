/*
 * Holds the frame control's group index and its ordered column list, and saves and restores both
 * through ISerializable. The default constructor sets up five message columns. The deserialization
 * constructor reads the stored version and then the two values written by GetObjectData.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JaldaNex.Serialization;

namespace JaldaNex.CAN.FilterBlock
{
	/// <summary>
	/// Configuration of the frame control
	/// </summary>
	[JaldaNex.Serialization.Versionable(1, 0, 0)]
	[Serializable]
	internal class FrameControlConfiguration : IControlConfiguration, ISerializable
	{
		private int mGroupIndex = 0;
		public int GroupIndex
		{
			get { return mGroupIndex; }
			set { mGroupIndex = value; }
		}

		private List<IConfiguredColumn> mColumnConfig = new List<IConfiguredColumn>();

		public FrameControlConfiguration()
		{
			mGroupIndex = 0;

			// Columns are added in display order, each created with its flag set to true.
			mColumnConfig.Add(new ConfiguredColumn(FilterColType.MsgEnabled, true));
			mColumnConfig.Add(new ConfiguredColumn(FilterColType.MsgName, true));
			mColumnConfig.Add(new ConfiguredColumn(FilterColType.MsgCANID, true));
			mColumnConfig.Add(new ConfiguredColumn(FilterColType.MsgSendNode, true));
			mColumnConfig.Add(new ConfiguredColumn(FilterColType.MsgChannel, true));
		}

		#region Serialization
		protected FrameControlConfiguration(SerializationInfo info, StreamingContext context)
		{
			SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

			// Field initializers still run before this body, so a version with a negative patch
			// number leaves group index 0 and an empty column list.
			if (version.Patch >= 0)
			{
				mGroupIndex = (int)info.GetValue("GroupIndex", typeof(int));
				mColumnConfig = (List<IConfiguredColumn>) info.GetValue("ColumnConfiguration", typeof (List<IConfiguredColumn>));
			}
		}

		/// <summary>
		/// The key names here must match those read in the deserialization constructor.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("GroupIndex", mGroupIndex);
			info.AddValue("ColumnConfiguration", mColumnConfig);
		}
		#endregion Serialization

		#region IControlConfiguration Members
		public ControlType Type
		{
			get { return ControlType.FrameControl; }
		}

		/// <summary>
		/// Returns the live list, so callers that change it change this configuration directly.
		/// </summary>
		public List<IConfiguredColumn> ColumnConfig
		{
			get { return mColumnConfig; }
		}

		#endregion
	}
}
