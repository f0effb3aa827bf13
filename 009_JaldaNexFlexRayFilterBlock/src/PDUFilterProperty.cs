/*
 * Exposes single attributes of an IConfiguredPDUFilter as named string properties, grouped as PDU
 * object or network. Every getter reads the owner or its ConfigEvent afresh, so nothing is cached.
 * Only ChannelMask and UpdateBit write back to the owner. The other setters discard values or are
 * absent. UpdateBit is the only property whose read-only state the caller chooses.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
	#region PDUFilterPropertyBase
	/// <summary>
	/// Base class for all PDU filter properties.
	/// </summary>
	abstract class PDUFilterProperty : FilterProperty
	{
		protected IConfiguredPDUFilter mOwner;

		protected PDUFilterProperty(IConfiguredPDUFilter owner)
		{
      // Repeats the read-only default of the base constructor, which runs first.
      mReadOnly = true; // default settings for all Properties
			mOwner = owner;
		}

		#region IFilterProperty Members

		/// <summary>
		/// Empty defaults for subclasses that do not override Name or Value.
		/// </summary>
		override public string Name
		{
			get { return string.Empty; }
		}

		override public string Value
		{
			get { return string.Empty; }
			set { }
		}

		#endregion
	}

	#endregion

	#region Labels

	class PDUFilterPropertyName : PDUFilterProperty
	{
		public PDUFilterPropertyName(IConfiguredPDUFilter owner)
			: base(owner)
		{
			mDisplayName = TextResources.TEXT_PROP_NAME;
			mGroup = TextResources.TEXT_PROP_GROUP_PDU_OBJECT;
		}

		override public string Name
		{
			get { return "Name"; }
		}

		override public string Value
		{
			get { return this.mOwner.Name; }
			set { }
		}
	}

	class PDUFilterPropertyChannel : PDUFilterProperty
	{
		public PDUFilterPropertyChannel(IConfiguredPDUFilter owner)
			: base(owner)
		{
			mDisplayName = TextResources.TEXT_CHANNEL;
			mGroup = TextResources.TEXT_PROP_GROUP_PDU_OBJECT;
		}

		override public string Name
		{
			get { return "Channel"; }
		}

		override public string Value
		{
			get { return this.mOwner.Channel.ToString(); }
			set { }
		}
	}

	class PDUFilterPropertyChannelMask : PDUFilterProperty
	{
		public PDUFilterPropertyChannelMask(IConfiguredPDUFilter owner)
			: base(owner)
		{
			mDisplayName = TextResources.TEXT_CHANNEL_MASK;
			mGroup = TextResources.TEXT_PROP_GROUP_PDU_OBJECT;
		}

		override public string Name
		{
			get { return "ChannelMask"; }
		}

		override public string Value
		{
			get { return this.mOwner.ChannelMask.ToString(); }
			set 
			{
				// The text is applied to a ChannelMask object that starts out as AB, and its
				// resulting Mask is stored on the owner.
				ChannelMask channelMask = new ChannelMask(ChannelMaskFlag.AB);
				channelMask.Text = value;
				this.mOwner.ChannelMask = channelMask.Mask;
			}
		}
	}

	class PDUFilterPropertyUpdateBit : PDUFilterProperty
	{
    public PDUFilterPropertyUpdateBit(IConfiguredPDUFilter owner, bool readOnly)
      : base(owner)
		{
			// The caller decides whether UpdateBit can be edited.
			mReadOnly = readOnly;
			mDisplayName = "Update Bit";
			mGroup = TextResources.TEXT_PROP_GROUP_PDU_OBJECT;
		}

		override public string Name
		{
			get { return "UpdateBit"; }
		}

		override public string Value
		{
      get { return mOwner.UpdateBit; }
      // The string is passed to the owner unchanged, with no parsing here.
      set { mOwner.UpdateBit = value; }
		}
	}

  class PDUFilterPropertyTimings : PDUFilterProperty
  {
    public PDUFilterPropertyTimings(IConfiguredPDUFilter owner)
      : base(owner)
    {
      mDisplayName = "Timing";
      mGroup = TextResources.TEXT_PROP_GROUP_PDU_OBJECT;
    }

    override public string Name
    {
      get { return "Timing"; }
    }

    override public string Value
    {
      // There is no setter, so Timing can only be read.
      get { return mOwner.Timing; }
    }
  }

	#endregion

	#region DataBase

	class PDUFilterPropertyDatabase : PDUFilterProperty
	{
		public PDUFilterPropertyDatabase(IConfiguredPDUFilter owner)
			: base(owner)
		{
			mDisplayName = TextResources.TEXT_PROP_NAME_DATABASE;
			mGroup = TextResources.TEXT_PROP_GROUP_NETWORK;
		}

		override public string Name
		{
			get { return "DBName"; }
		}

		override public string Value
		{
      get 
      {
        // When the PDU has no database connection, an empty string is returned. The same rule
        // holds for ShortName and LongName.
        IConfiguredFlexRayPDU f = this.mOwner.ConfigEvent as IConfiguredFlexRayPDU;

        if (!f.HasDBConnection)
        {
          return string.Empty;
        }

        return f.DatabaseName;
      }
		}
	}

	class PDUFilterPropertyShortName : PDUFilterProperty
	{
		public PDUFilterPropertyShortName(IConfiguredPDUFilter owner)
			: base(owner)
		{
			mDisplayName = TextResources.TEXT_SHORT_NAME;
			mGroup = TextResources.TEXT_PROP_GROUP_NETWORK;
		}

		override public string Name
		{
			get { return "ShortName"; }
		}

		override public string Value
		{
			get 
      {
        IConfiguredFlexRayPDU f = this.mOwner.ConfigEvent as IConfiguredFlexRayPDU;

        if (!f.HasDBConnection)
        {
          return string.Empty;
        }

        // Reads the name from ConfigEvent, whereas PDUFilterPropertyName reads the filter's own
        // Name.
        return f.Name; 
      }
		}
	}

	class PDUFilterPropertyLongName : PDUFilterProperty
	{
		public PDUFilterPropertyLongName(IConfiguredPDUFilter owner)
			: base(owner)
		{
			mDisplayName = TextResources.TEXT_LONG_NAME;
			mGroup = TextResources.TEXT_PROP_GROUP_NETWORK;
		}

		override public string Name
		{
			get { return "LongName"; }
		}

		override public string Value
		{
			get 
      {
        IConfiguredFlexRayPDU f = this.mOwner.ConfigEvent as IConfiguredFlexRayPDU;

        if (!f.HasDBConnection)
        {
          return string.Empty;
        }

        return f.LongName; 
      }
		}
	}

  class PDUFilterPropertyServiceType : PDUFilterProperty
  {
    public PDUFilterPropertyServiceType(IConfiguredPDUFilter owner)
      : base(owner)
    {
      mDisplayName = TextResources.TEXT_PROP_NAME_SERVICETYPE;
      mGroup = TextResources.TEXT_PROP_GROUP_NETWORK;
    }

    override public string Name
    {
      get { return "ServiceType"; }
    }

    override public string Value
    {
      // The ServiceType value is shown through its ToString form.
      get { return this.mOwner.ServiceType.ToString(); }
    }
  }

  class PDUFilterPropertySendNode : PDUFilterProperty
  {
    public PDUFilterPropertySendNode(IConfiguredPDUFilter owner)
      : base(owner)
    {
      mDisplayName = TextResources.TEXT_PROP_NAME_SEND_NODE;
      mGroup = TextResources.TEXT_PROP_GROUP_NETWORK;
    }

    override public string Name
    {
      get { return "SendNode"; }
    }

    override public string Value
    {
      // The send node string comes from the owner as is.
      get { return this.mOwner.SendNode; }
    }
  }

	#endregion
}
