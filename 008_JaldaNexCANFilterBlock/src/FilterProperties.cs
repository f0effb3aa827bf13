using System;
using System.Windows.Forms;
using JaldaNex;
using JaldaNex.CAN;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DotNetBarEditors = DevComponents.Editors;
using DotNetBar = DevComponents.DotNetBar;

namespace JaldaNex.CAN.FilterBlock
{
	/// <summary>
	/// Represents an empty property.
	/// </summary>
	internal class FilterPropertyEmptyText : FilterProperty
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FilterPropertyEmptyText"/> class.
		/// </summary>
		/// <param name="group">A GROUP.</param>
		/// <param name="displayName">A DISPLAY NAME.</param>
		public FilterPropertyEmptyText(string group, string displayName)
		{
			mDisplayName = displayName;
			mGroup = group;
		}

		#region Properties

		/// <summary>
		/// Gets the name value of the <see cref="FilterProperty"/>
		/// </summary>
		/// <value></value>
		public override String Name { get { return String.Empty; } }
		/// <summary>
		/// Gets or sets the value content of the <see cref="FilterProperty"/>
		/// </summary>
		/// <value></value>
		public override String Value { get { return String.Empty; } set { } }
		#endregion
	}

	/// <summary>
	/// Abstract implementation of <see cref="FilterProperty"/>
	/// </summary>
	internal abstract class FrameFilterProperty : FilterProperty
	{
		/// <summary>
		/// The CAN filter frame configuration.
		/// </summary>
		protected IConfiguredFrameFilter mOwner;

		/// <summary>
		/// Initializes a new instance of the <see cref="FrameFilterProperty"/> class.
		/// </summary>
		/// <param name="owner">The OWNER.</param>
		protected FrameFilterProperty(IConfiguredFrameFilter owner)
		{
			mOwner = owner;
		}

		#region Public Properties
		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value></value>
		public override String Name { get { return "show me ;)"; ; } }
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value></value>
		public override String Value { get { return String.Empty; } set { } }
		#endregion
	}

	/// <summary>
	/// Represents the CAN IDentifier (property).
	/// </summary>
	internal class FrameFilterPropertyID : FrameFilterProperty
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FrameFilterPropertyID"/> class.
		/// </summary>
		/// <param name="owner">The OWNER.</param>
		public FrameFilterPropertyID(IConfiguredFrameFilter owner)
			: base(owner)
		{
			mDisplayName = TextResources.TEXT_PROP_NAME_CAN_ID;
			mGroup = TextResources.TEXT_PROP_GROUP_COMMON;
			mReadOnly = false;
		}

		/// <summary>
		/// Gets or sets the value (Name) content of the property.
		/// </summary>
		/// <value></value>
		public override String Value
		{
			get
			{
				// ConfigEvent is tested as a single frame first and then as an ID range; if it is
				// neither, the getter returns an empty string.
				IConfiguredCANFrame frame = mOwner.ConfigEvent as IConfiguredCANFrame;
				IConfiguredCANIDRange frameRange = mOwner.ConfigEvent as IConfiguredCANIDRange;
				
				String retVal = "";
				if (frame != null)
				{
					retVal = Utils.GetIDAsText(frame.ID, mOwner.HexDecMode);
				}
				else if (frameRange != null)
				{
					// A range is shown as the two IDs joined by a hyphen, each formatted in the
					// owner's hex/dec mode, for example "100-1FF" in hex mode.
					retVal = Utils.GetIDAsText(frameRange.ID1, mOwner.HexDecMode) + "-" + Utils.GetIDAsText(frameRange.ID2, mOwner.HexDecMode);
				}
				return retVal;
			}
			set
			{
				// The setter uses the same frame-then-range dispatch as the getter, so the parse
				// that applies depends on the kind of ConfigEvent and not on the text entered.
				IConfiguredCANFrame frame = mOwner.ConfigEvent as IConfiguredCANFrame;
				IConfiguredCANIDRange frameRange = mOwner.ConfigEvent as IConfiguredCANIDRange;
				
				uint id = 0;
				uint secondID = 0;

				if (frame != null)
				{
					// Text that does not parse as a valid ID is dropped silently and the owner's
					// ID1 stays unchanged.
					if (Utils.GetValidIdFromHexDecText(value, mOwner.HexDecMode, out id))
					{
						// The parsed ID is unsigned but the owner stores a signed int, so the
						// value is cast on assignment.
						mOwner.ID1 = (int)id;
					}
				}
				else if (frameRange != null)
				{
					// Both bounds come from one parse, and SetIDRange is called only when the
					// whole range text is valid, so a bad half never replaces either bound.
					bool rangeRet = Utils.GetValidIdRangeFromHexDecText(value, mOwner.HexDecMode, out id, out secondID);

					if (rangeRet)
					{
						mOwner.SetIDRange((int)id, (int)secondID);
					}
				}
			}
		}
	}

	/// <summary>
	/// Represents the Enabled (property).
	/// </summary>
	internal class FrameFilterPropertyEnabled : FrameFilterProperty
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FrameFilterPropertyEnabled"/> class.
		/// </summary>
		/// <param name="owner">The OWNER.</param>
		public FrameFilterPropertyEnabled(IConfiguredFrameFilter owner)
			: base(owner)
		{
			mDisplayName = TextResources.TEXT_PROP_NAME_ENABLED;
			mGroup = TextResources.TEXT_PROP_GROUP_COMMON;
			mReadOnly = false;
		}

		/// <summary>
		/// Gets or sets the value (Name) content of the <see cref="FrameFilterPropertyEnabled"/> property.
		/// </summary>
		/// <value></value>
		public override String Value 
		{ 
			get 
			{ 
				// The owner's Enabled flag is shown as the localized yes/no text.
				if (mOwner.Enabled)
				{
					return TextResources.TEXT_PROP_NAME_ENABLED_YES; 
	}
				else
				{
					return TextResources.TEXT_PROP_NAME_ENABLED_NO;
				}
			}
			set 
			{ 
				// Only an exact match with the localized "yes" text enables the filter; any other
				// string, including null or empty, disables it.
				mOwner.Enabled= (TextResources.TEXT_PROP_NAME_ENABLED_YES == value);				
} 
		}
	}

	/// <summary>
	/// Represents the Channel (property).
	/// </summary>
	internal class FrameFilterPropertyChannel : FrameFilterProperty
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FrameFilterPropertyChannel"/> class.
		/// </summary>
		/// <param name="owner">The OWNER.</param>
		public FrameFilterPropertyChannel(IConfiguredFrameFilter owner)
			: base(owner)
		{
			mDisplayName = TextResources.TEXT_PROP_NAME_CHANNEL;
			mGroup = TextResources.TEXT_PROP_GROUP_COMMON;
			mReadOnly = false;
		}

		/// <summary>
		/// Gets or sets the value (Name) content of the <see cref="FrameFilterPropertyChannel"/> property.
		/// </summary>
		/// <value></value>
		public override String Value
		{
			get
			{
				// The displayed text comes from ChannelText on the owner, not from ChannelNumber,
				// so the two can differ in format.
				return mOwner.ChannelText;
			}
			set
			{
				int channel;
				// The channel number is changed only when the text parses, so invalid input keeps
				// the current channel.
				bool success = Utils.TryParseChannelNumber(value, out channel);
				if (success)
				{
					mOwner.ChannelNumber = channel;
				}
			}
		}
	}

	/// <summary>
	/// Represents the database name (info) from <see cref="IConfiguredCANFrame"/> (property).
	/// </summary>
	internal class FrameFilterPropertyDatabase : FrameFilterProperty
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FrameFilterPropertyDatabase"/> class.
		/// </summary>
		/// <param name="owner">The OWNER.</param>
		public FrameFilterPropertyDatabase(IConfiguredFrameFilter owner)
			: base(owner)
		{
			// This local is not used; the frame is looked up again in the getter every time.
			IConfiguredCANFrame frame = mOwner.ConfigEvent as IConfiguredCANFrame;
			mDisplayName = TextResources.TEXT_PROP_NAME_DATABASE;
			mGroup = TextResources.TEXT_PROP_GROUP_DATABASE;
		}

		/// <summary>
		/// Gets or sets the value (Name) content of the <see cref="FrameFilterPropertyDatabase"/> property.
		/// </summary>
		/// <value></value>
		public override String Value 
		{ 
			get
			{
				IConfiguredCANFrame frame = mOwner.ConfigEvent as IConfiguredCANFrame;
				// Database details appear only for a single frame with a database connection on a
				// specific channel; ID ranges and the wildcard channel show an empty string.
				if (frame != null && 
					frame.HasDBConnection &&
					((mOwner.ChannelNumber != ApplicationChannel.CHANNEL_WILDCARD)))
				{
					return frame.DatabaseName;
}
				else
				{
					return "";
	}
}
		}
	}
	
	/// <summary>
	/// Represents the Sendnode name from <see cref="IConfiguredCANFrame"/> (property).
	/// </summary>
	internal class FrameFilterPropertySendNode : FrameFilterProperty
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FrameFilterPropertySendNode"/> class.
		/// </summary>
		/// <param name="owner">The OWNER.</param>
		public FrameFilterPropertySendNode(IConfiguredFrameFilter owner)
			: base(owner)
		{
			// This local is not used; the getter repeats the lookup.
			IConfiguredCANFrame frame = mOwner.ConfigEvent as IConfiguredCANFrame;
			mDisplayName = TextResources.TEXT_PROP_NAME_SENDNODE;
			mGroup = TextResources.TEXT_PROP_GROUP_DATABASE;
		}

		/// <summary>
		/// Gets or sets the value (Name) content of the <see cref="FrameFilterPropertySendNode"/> property.
		/// </summary>
		/// <value></value>
		public override String Value 
		{ 
			get
			{
				IConfiguredCANFrame frame = mOwner.ConfigEvent as IConfiguredCANFrame;
				// The same three-part condition as the database property decides whether the send
				// node is shown.
				if (frame != null && 
					frame.HasDBConnection && 
					((mOwner.ChannelNumber != ApplicationChannel.CHANNEL_WILDCARD)))
				{
					return frame.SendNode;
				}
				else
				{
					return "";
				}
			} 
		}
	}

	/// <summary>
	/// Represents the Name from <see cref="IConfiguredCANFrame"/> (property).
	/// </summary>
	internal class FrameFilterPropertyName : FrameFilterProperty
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FrameFilterPropertyName"/> class.
		/// </summary>
		/// <param name="owner">The OWNER.</param>
		public FrameFilterPropertyName(IConfiguredFrameFilter owner)
			: base(owner)
		{
			// This local is not used; the getter repeats the lookup.
			IConfiguredCANFrame frame = mOwner.ConfigEvent as IConfiguredCANFrame;
			mDisplayName = TextResources.TEXT_PROP_NAME_MESSAGE;
			mGroup = TextResources.TEXT_PROP_GROUP_DATABASE;
		}

		/// <summary>
		/// Gets or sets the value (Name) content of the <see cref="FrameFilterPropertyName"/> property.
		/// </summary>
		/// <value></value>
		public override String Value 
		{ 
			get
			{
				IConfiguredCANFrame frame = mOwner.ConfigEvent as IConfiguredCANFrame;
				// The message name appears only for a database-connected single frame on a
				// non-wildcard channel.
				if (frame != null && 
					frame.HasDBConnection && 
					((mOwner.ChannelNumber != ApplicationChannel.CHANNEL_WILDCARD)))
				{
					return frame.Name;
				}
				else
				{
					return "";
				}
			} 
		}
	}

	/// <summary>
	/// Represents the message length DLC from <see cref="IConfiguredCANFrame"/> (property).
	/// </summary>
	internal class FrameFilterPropertyLength : FrameFilterProperty
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FrameFilterPropertyLength"/> class.
		/// </summary>
		/// <param name="owner">The OWNER.</param>
		public FrameFilterPropertyLength(IConfiguredFrameFilter owner)
			: base(owner)
		{
			// This local is not used; the getter repeats the lookup.
			IConfiguredCANFrame frame = mOwner.ConfigEvent as IConfiguredCANFrame;
			mDisplayName = TextResources.TEXT_PROP_NAME_MESSAGE_LENGTH;
			mGroup = TextResources.TEXT_PROP_GROUP_DATABASE;
		}

		/// <summary>
		/// Gets or sets the value (Length) content of the <see cref="FrameFilterPropertyLength"/> property.
		/// </summary>
		/// <value></value>
		public override String Value
		{ 
			get
			{
				IConfiguredCANFrame frame = mOwner.ConfigEvent as IConfiguredCANFrame;
				// The DLC appears only under the same database and channel condition as the other
				// database properties, otherwise empty.
				if (frame != null && 
					frame.HasDBConnection && 
					((mOwner.ChannelNumber != ApplicationChannel.CHANNEL_WILDCARD)))
				{
					return frame.DLC.ToString();
				}
				else
				{
					return "";
				}
			} 
		}
	}

	/// <summary>
	/// Represents the DataFlag value (property).
	/// </summary>
	internal class FrameFilterPropertyFlagData : FrameFilterProperty
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FrameFilterPropertyFlagData"/> class.
		/// </summary>
		/// <param name="owner">The OWNER.</param>
		public FrameFilterPropertyFlagData(IConfiguredFrameFilter owner)
			: base(owner)
		{
			mDisplayName = TextResources.TEXT_PROP_NAME_FLAGS_DATA;
			mGroup = TextResources.TEXT_PROP_GROUP_MESSAGE_FLAGS;
			mReadOnly = false;
		}

		/// <summary>
		/// Gets or sets the value (Flag) content of the <see cref="FrameFilterPropertyFlagData"/> property.
		/// </summary>
		/// <value></value>
		public override String Value
		{
			get
			{
				// The flag is shown through MessageFlag.ToString, which gives the localized yes/no
				// text.
				return mOwner.DataFlag.ToString();
			}
			set
			{
				// Any text that is neither the yes nor the no string becomes Yes, because of how
				// MessageFlag parses strings.
				mOwner.DataFlag = new MessageFlag(value);
			}
		}
	}

	/// <summary>
	/// Represents the RemoteFlag value (property).
	/// </summary>
	internal class FrameFilterPropertyFlagRemote : FrameFilterProperty
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FrameFilterPropertyFlagRemote"/> class.
		/// </summary>
		/// <param name="owner">The OWNER.</param>
		public FrameFilterPropertyFlagRemote(IConfiguredFrameFilter owner)
			: base(owner)
		{
			mDisplayName = TextResources.TEXT_PROP_NAME_FLAGS_REMOTE;
			mGroup = TextResources.TEXT_PROP_GROUP_MESSAGE_FLAGS;
			mReadOnly = false;
		}

		/// <summary>
		/// Gets or sets the value (Flag) content of the <see cref="FrameFilterPropertyFlagRemote"/> property.
		/// </summary>
		/// <value></value>
		public override String Value
		{
			get
			{
				return mOwner.RemoteFlag.ToString();
			}
			set
			{
				// Parsing follows MessageFlag, so an unrecognized string sets the flag to Yes.
				mOwner.RemoteFlag = new MessageFlag(value);
			}
		}
	}

	/// <summary>
	/// Represents the TxRequestFlag value (property).
	/// </summary>
	internal class FrameFilterPropertyFlagTxRequest : FrameFilterProperty
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FrameFilterPropertyFlagTxRequest"/> class.
		/// </summary>
		/// <param name="owner">The OWNER.</param>
		public FrameFilterPropertyFlagTxRequest(IConfiguredFrameFilter owner)
			: base(owner)
		{
			mDisplayName = TextResources.TEXT_PROP_NAME_FLAGS_TXREQUEST;
			mGroup = TextResources.TEXT_PROP_GROUP_MESSAGE_FLAGS;
			mReadOnly = false;
		}
		/// <summary>
		/// Gets or sets the value (Flag) content of the <see cref="FrameFilterPropertyFlagTxRequest"/> property.
		/// </summary>
		/// <value></value>
		public override String Value
		{
			get
			{
				return mOwner.TxRequestFlag.ToString();
			}
			set
			{
				// Parsing follows MessageFlag, so an unrecognized string sets the flag to Yes.
				mOwner.TxRequestFlag = new MessageFlag(value);
			}
		}
	}

	/// <summary>
	/// Represents the CAN Filter GMLanPriority (property).
	/// </summary>
	internal class FrameFilterPropertyGMLanPriority : FrameFilterProperty
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FrameFilterPropertyGMLanPriority"/> class.
		/// </summary>
		/// <param name="owner">The OWNER.</param>
		public FrameFilterPropertyGMLanPriority (IConfiguredFrameFilter owner)
			: base(owner)
		{
			mDisplayName = TextResources.TEXT_PROP_NAME_GMLAN_PRIORITY;
			mGroup = TextResources.TEXT_PROP_GROUP_GMLAN;
			mReadOnly = false;
		}

		/// <summary>
		/// Gets or sets the value (Name) content of the <see cref="FrameFilterPropertyGMLanPriority"/> property.
		/// </summary>
		/// <value></value>
		public override String Value
		{
			get
			{
				return mOwner.GMLanPrio;
			}
			set
			{
				// The text is passed to the owner unchanged; any validation is up to the owner.
				mOwner.GMLanPrio = value;
			}
		}
	}

	/// <summary>
	/// Represents the CAN FilterPID (property).
	/// </summary>
	internal class FrameFilterPropertyGMLanPID : FrameFilterProperty
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FrameFilterPropertyGMLanPID"/> class.
		/// </summary>
		/// <param name="owner">The OWNER.</param>
		public FrameFilterPropertyGMLanPID (IConfiguredFrameFilter owner)
			: base(owner)
		{
			mDisplayName = TextResources.TEXT_PROP_NAME_GMLAN_PID;
			mGroup = TextResources.TEXT_PROP_GROUP_GMLAN;
		}

		/// <summary>
		/// Gets or sets the value (Name) content of the <see cref="FrameFilterPropertyGMLanPID"/> property.
		/// </summary>
		/// <value></value>
		public override String Value
		{
			get
			{
				// Only a getter is overridden here, so the base setter, which ignores writes,
				// applies.
				return mOwner.GMLanPID;
			}
		}
	}

	/// <summary>
	/// Represents the CAN Filter GMLanSourceID (property).
	/// </summary>
	internal class FrameFilterPropertyGMLanSourceID : FrameFilterProperty
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FrameFilterPropertyGMLanSourceID"/> class.
		/// </summary>
		/// <param name="owner">The OWNER.</param>
		public FrameFilterPropertyGMLanSourceID(IConfiguredFrameFilter owner)
			: base(owner)
		{
			mDisplayName = TextResources.TEXT_PROP_NAME_GMLAN_SOURCEID;
			mGroup = TextResources.TEXT_PROP_GROUP_GMLAN;
			mReadOnly = false;
		}

		/// <summary>
		/// Gets or sets the value (Name) content of the <see cref="FrameFilterPropertyGMLanSourceID"/> property.
		/// </summary>
		/// <value></value>
		public override String Value
		{
			get
			{
				return mOwner.GMLanSourceID;
			}
			set
			{
				// The text is passed to the owner unchanged.
				mOwner.GMLanSourceID = value;
			}
		}
	}

	/// <summary>
	/// Represents the CAN Filter MsgID (property).
	/// </summary>
	internal class FrameFilterPropertyMsgID : FrameFilterProperty
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FrameFilterPropertyMsgID"/> class.
		/// </summary>
		/// <param name="owner">The OWNER.</param>
		public FrameFilterPropertyMsgID(IConfiguredFrameFilter owner)
			: base(owner)
		{
			mDisplayName = TextResources.TEXT_PROP_NAME_MSG_ID;
			mGroup = TextResources.TEXT_PROP_GROUP_COMMON;
		}

		/// <summary>
		/// Gets or sets the value (Name) content of the <see cref="FrameFilterPropertyMsgID"/> property.
		/// </summary>
		/// <value></value>
		public override String Value
		{
			get
			{
				// Only a getter is overridden here, so writes go to the base setter, which ignores
				// them.
				return mOwner.MsgID;
			}
		}
	}

	/// <summary>
	/// Represents the CAN Filter Data Field(property).
	/// </summary>
	internal class FrameFilterPropertyDataField : FrameFilterProperty
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FrameFilterPropertyDataField"/> class.
		/// </summary>
		/// <param name="owner">The OWNER.</param>
		public FrameFilterPropertyDataField(IConfiguredFrameFilter owner)
			: base(owner)
		{
			mDisplayName = TextResources.TEXT_PROP_NAME_DATA_FIELD;
			mGroup = TextResources.TEXT_PROP_GROUP_COMMON;
			mReadOnly = false;
		}

		/// <summary>
		/// Gets or sets the value (Name) content of the <see cref="FrameFilterPropertyDataField"/> property.
		/// </summary>
		/// <value></value>
		public override String Value
		{
			get
			{
				return mOwner.DataField;
			}
			set
			{
				// The data field text is passed to the owner unchanged.
				mOwner.DataField = value;
			}
		}
	}

	/// <summary>
	/// A presenter for <see cref="ActivationFlag"/> that allows sorting
	/// and converting to string (localisation).
	/// </summary>
	class ActivationFlagPresenter : IComparable
	{
		/// <summary>
		/// The activation flag.
		/// </summary>
		private ActivationFlag mFlag;

		/// <summary>
		/// Initializes a new instance of the <see cref="ActivationFlagPresenter"/> class.
		/// </summary>
		/// <param name="flag">The flag.</param>
		public ActivationFlagPresenter(ActivationFlag flag)
		{
			mFlag = flag;
		}

		/// <summary>
		/// Gets the value of the underlying activation flag.
		/// </summary>
		/// <value>The value of the underlying activation flag.</value>
		public ActivationFlag Value { get { return mFlag; } }

		/// <summary>
		/// Returns a string representing the underlying activation flag.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			// A flag value outside the three handled cases is shown as an empty string.
			switch (mFlag)
			{
				case ActivationFlag.Disabled: return TextResources.TEXT_PROP_ACTIVATION_DISABLED;
				case ActivationFlag.Enabled:  return TextResources.TEXT_PROP_ACTIVATION_ENABLED;
				case ActivationFlag.Ignored:  return TextResources.TEXT_PROP_ACTIVATION_IGNORED;
			}
			return string.Empty;
		}

		#region IComparable Members

		/// <summary>
		/// Compares the current instance with another object of the same type.
		/// </summary>
		/// <param name="obj">An object to compare with this instance.</param>
		/// <returns>
		/// A 32-bit signed integer that indicates the relative order of the objects being compared.
		/// </returns>
		public int CompareTo(object obj)
		{
			ActivationFlagPresenter presenter = obj as ActivationFlagPresenter;
			if (presenter != null)
			{
				// Presenters are ordered by their localized text, not by enum value, so the sort
				// order changes with the UI language.
				return ToString().CompareTo(presenter.ToString());
			}
			// A null or non-presenter object compares equal to this instance.
			return 0;
		}

		#endregion
	}
}
