/*
 * Describes an AFDX filter condition that matches packets by flag bits under a mask and by a BAG
 * range, and serializes these values with a version check. Changing any setting calls
 * SetupFilterEvent, which lazily creates a configured packet from the application's factory. It
 * copies the channel, direction and condition onto that packet and registers it once with the
 * hook's event configuration checker. Dispose unregisters and releases the packet. FlagInfo pairs
 * a named mask with a three-state activation that is read and written through resource strings.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex.Serialization;

using JaldaNex.IP.Protocols;

namespace JaldaNex.AFDX.FilterBlock
{
	[Serializable]
	[Versionable(1, 0, 0)]
	public class FlagsCondition 
		: BaseCondition
	{
		#region Members

		/// <summary>
		/// Created lazily by SetupFilterEvent, and disposed and set back to null by Dispose, so a
		/// later setup builds a fresh packet.
		/// </summary>
		private IAFDXConfiguredPacket mConfiguredPacket;

		private FilterChannel mAppChannel = new FilterChannel();
		private uint mFlags;
		private uint mMask;
		/// <summary>
		/// Defaults of 0 and UInt32.MaxValue give the widest BAG range; with Flags and Mask also 0,
		/// SetupFilterEvent treats the condition as empty.
		/// </summary>
		private uint mMinBAG;
		private uint mMaxBAG = UInt32.MaxValue;

		#endregion

		#region "Construction"

		public FlagsCondition(FilterConfiguration config)
			: base(config)
		{
		}

		public FlagsCondition(FilterConfiguration config, uint flags, uint mask, uint minBAG, uint maxBAG)
			: base(config)
		{
			mFlags = flags;
			mMask = mask;
			mMinBAG = minBAG;
			mMaxBAG = maxBAG;
		}

		#endregion

		#region plumbing

		protected FlagsCondition(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			SerializationVersion serialization_version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

			// Fields are read only for stored version 1.0.0 or later; otherwise the field
			// initializers remain, and the keys must match those written in GetObjectData.
			if (serialization_version.IsGreaterOrEqualTo(1, 0, 0))
			{
				mAppChannel.Text = info.GetString("AppChannel");
				mFlags = info.GetUInt32("Flags");
				mMask = info.GetUInt32("Mask");
				mMinBAG = info.GetUInt32("MinBAG");
				mMaxBAG = info.GetUInt32("MaxBAG");
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets/sets the application channel of the condition.
		/// </summary>
		public override FilterChannel AppChannel
		{
			get { return mAppChannel; }
			set
			{
				// A null assignment is ignored and keeps the previous channel.
				if (value != null)
				{
					mAppChannel = value;

					// The packet may not exist yet; SetupFilterEvent below creates it when needed.
					if (ConfiguredPacket != null)
					{
						ConfiguredPacket.AppChannel = mAppChannel.AppChannel;
					}
					SetupFilterEvent();
				}
			}
		}

		/// <summary>
		/// Gets/sets the flags that have to be set
		/// in the received packet.
		/// </summary>
		public uint Flags
		{
			get { return mFlags; }
			set 
			{ 
				mFlags = value;
				// Each setter reapplies the whole configuration, so setting several properties
				// runs SetupFilterEvent once per assignment.
				SetupFilterEvent();
			}
		}
		
		/// <summary>
		/// Gets/sets the mask that sepcifies which
		/// flags are relevant.
		/// </summary>
		public uint Mask
		{
			get { return mMask; }
			set 
			{ 
				mMask = value;
				SetupFilterEvent();
			}
		}
		
		/// <summary>
		/// Gets/sets the minimum bag.
		/// </summary>
		public uint MinBAG
		{
			get { return mMinBAG; }
			set 
			{ 
				mMinBAG = value;
				SetupFilterEvent();
			}
		}

		/// <summary>
		/// Gets/sets the maximum bag.
		/// </summary>
		public uint MaxBAG
		{
			get { return mMaxBAG; }
			set 
			{ 
				mMaxBAG = value;
				SetupFilterEvent();
			}
		}

		private IAFDXConfiguredPacket ConfiguredPacket
		{
			get { return mConfiguredPacket; }
			set { mConfiguredPacket = value;}
		}

		#endregion

		#region IFilterBlockCondition Members

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("AppChannel", mAppChannel.Text);
			info.AddValue("Flags", mFlags);
			info.AddValue("Mask", mMask);
			info.AddValue("MinBAG", mMinBAG);
			info.AddValue("MaxBAG", mMaxBAG);
		}

		public override void SetupFilterEvent()
		{
			// A newly created packet is not yet known to the checker, so the flag is cleared to
			// register it further down.
			if (ConfiguredPacket == null)
			{
				ConfiguredPacket = Configuration.FilterBlock.Application.ConfiguredEventFactory.CreateAFDXConfiguredPacket();
				WasAddedToChecker = false;
			}

			ConfiguredPacket.AppChannel  = AppChannel.AppChannel;

			ConfiguredPacket.DirFlag = Direction;

			// For example, flags 0, mask 0, MinBAG 0 and MaxBAG UInt32.MaxValue call
			// ResetCondition, while MinBAG 1 with the rest unchanged calls SetCondition with all
			// four values and the operation mode as an int.
			if ((mFlags != 0) || (mMask != 0) || (mMinBAG > 0) || (mMaxBAG < uint.MaxValue))
			{
				ConfiguredPacket.SetCondition(mFlags, mMask, mMinBAG, mMaxBAG, (int)Configuration.OperationMode);
			}
			else
			{
				ConfiguredPacket.ResetCondition();
			}

			// The cast throws InvalidCastException if the hook does not implement
			// IAFDXFilterBlockHook.
			IAFDXFilterBlockHook hook = (IAFDXFilterBlockHook)Configuration.FilterBlock.Hook;

			// The flag keeps each packet from being added to the checker more than once.
			if (!WasAddedToChecker)
			{
				hook.EventConfigurationChecker.AddConfiguredEvent(ConfiguredPacket);
				WasAddedToChecker = true;
			}

			base.SetupFilterEvent();
		}

		public override void Dispose()
		{
			// The packet is removed only if it was registered, and only while a configuration is
			// still attached.
			if (WasAddedToChecker && Configuration != null && ConfiguredPacket != null)
			{
				Configuration.FilterBlock.Hook.EventConfigurationChecker.RemoveConfiguredEvent(ConfiguredPacket);
			}

			if (ConfiguredPacket != null)
			{
                ConfiguredPacket.Dispose();
				ConfiguredPacket = null;
			}

			base.Dispose();
		}

		#endregion
	}

	/// <summary>
	/// Holds a flag name, its bit mask and a tri-state activation that defaults to Ignored.
	/// </summary>
	public class FlagInfo
	{
		public enum State
		{
			Ignored = 0,
			Activated = 1,
			Deactivated = 2,
		}

		private State mActivation;
		private uint mMask;
		private string mName = string.Empty;
		
		public FlagInfo(string name, uint mask)
		{
			mName = name;
			mMask = mask;
		}

		public State Activation
		{
			get
			{
				return mActivation;
			}
			set
			{
				mActivation = value;
			}
		}
		/// <summary>
		/// Maps the enum to its localized resource text, and values outside the enum fall back to
		/// the Ignored text.
		/// </summary>
		public string ActivationString
		{
			get
			{
				switch (mActivation)
				{
					case State.Ignored:
						return JaldaNex.AFDX.FilterBlock.Properties.Resources.StateIgnored;
					case State.Activated:
						return JaldaNex.AFDX.FilterBlock.Properties.Resources.StateActivated;
					case State.Deactivated:
						return JaldaNex.AFDX.FilterBlock.Properties.Resources.StateDeactivated;
					default:
						break;
				}
				//by default
				return JaldaNex.AFDX.FilterBlock.Properties.Resources.StateIgnored;
			}
			// Compares with the resource strings by ordinal equality, so any other string,
			// including null, sets Ignored.
			set
			{
				if (value == JaldaNex.AFDX.FilterBlock.Properties.Resources.StateActivated)
				{
					mActivation = State.Activated;
				}
				else if (value == JaldaNex.AFDX.FilterBlock.Properties.Resources.StateDeactivated)
				{
					mActivation = State.Deactivated;
				}
				else
				{
					mActivation = State.Ignored;
				}
			}
		}
		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				mName = value;
			}
		}
		public uint Mask
		{
			get
			{
				return mMask;
			}
			set
			{
				mMask = value;
			}
		}
	}
}
