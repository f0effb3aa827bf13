/*
 * Exposes the settings of an ECU filter as named, grouped string properties. FilterProperty holds
 * the display name, group and read-only flag, and ECUFilterProperty ties each property to its
 * owning filter. Each subclass sets its display name and group from TextResources and maps Value
 * onto one member of the owner. The editable properties are writable only when the owner has a
 * database connection, while the database and ECU name properties stay read-only.
 */
namespace JaldaNex.CAN.FilterBlock
{  
  abstract class FilterProperty : IFilterProperty
  {
    protected FilterProperty()
    {
      // Every property starts read-only; subclasses opt out by setting mReadOnly.
      mReadOnly = true;
    }

    public abstract string Name
    {
      get;
    }

    public virtual string DisplayName
    {
      get
      {
        return mDisplayName;
      }
    }
    public virtual string Group
    {
      get
      {
        return mGroup;
      }
    }
    public virtual bool ReadOnly
    {
      get
      {
        return mReadOnly;
      }
    }

    public abstract string Value
    {
      get;
      set;
    }

    protected string mDisplayName;
    protected string mGroup;
    protected bool   mReadOnly;
  }  

  abstract class ECUFilterProperty : FilterProperty
  {
    protected ECUFilterProperty(IConfiguredECUFilter owner)
      {
        mOwner = owner;
      }
    public override string Name
    {
      get { return "show me ;)"; }
    }

    /// <summary>
    /// The base Value reads as empty and ignores writes; a subclass that overrides only the getter
    /// inherits this no-op setter.
    /// </summary>
    public override string Value
    {
      get
      {
        return string.Empty;
      }
      set
      {  }
    }

    protected IConfiguredECUFilter mOwner;
  }

  class ECUFilterPropertyChannel : ECUFilterProperty
  {
    public ECUFilterPropertyChannel(IConfiguredECUFilter owner) : base(owner)
    {
      mDisplayName = TextResources.TEXT_PROP_NAME_CHANNEL;
      mGroup = TextResources.TEXT_PROP_GROUP_COMMON;
      // Read-only unless the owning filter has a database connection, checked once when the
      // property is built; the enabled, messages, flag and diagnostics properties follow the same
      // rule.
      mReadOnly = !owner.HasDBConnection();
    }
    public override string Value
    {
      get{return mOwner.Channel.ToString();}
      set
      {
        // Only a parsed channel greater than zero is applied; zero or less leaves the owner's
        // channel unchanged.
        int channel = (int)Utils.GetChannelFromText(value);
        if (channel > 0)
        {
          mOwner.Channel = channel;
        }
      }
    }
  }

  class ECUFilterPropertyEnabled : ECUFilterProperty
  {
    public ECUFilterPropertyEnabled(IConfiguredECUFilter owner) : base(owner)
    {
      mDisplayName = TextResources.TEXT_PROP_NAME_ENABLED;
      mGroup = TextResources.TEXT_PROP_GROUP_COMMON;
      mReadOnly = !owner.HasDBConnection();
    }
    public override string Value
    {
      get 
      { 
        return mOwner.Enabled ? TextResources.TEXT_PROP_NAME_ENABLED_YES : TextResources.TEXT_PROP_NAME_ENABLED_NO;
      }
      set
      {
        // Only the exact yes text enables the filter; the no text or any other string disables it.
        mOwner.Enabled = (value == TextResources.TEXT_PROP_NAME_ENABLED_YES);
      }
    }
  }
  
  class ECUFilterPropertyMessages : ECUFilterProperty
  {
    public ECUFilterPropertyMessages(IConfiguredECUFilter owner) : base(owner)
    {
      mDisplayName = TextResources.TEXT_PROP_NAME_MESSAGES;
      mGroup = TextResources.TEXT_PROP_GROUP_COMMON;
      mReadOnly = !owner.HasDBConnection();
    }
    public override string Value
    {
      // The direction string is passed through as is, with no check here.
      get{return mOwner.Direction;}
      set
      {
        mOwner.Direction = value;
      }
    }
  }

  class ECUFilterPropertyFlagData : ECUFilterProperty
  {
    public ECUFilterPropertyFlagData(IConfiguredECUFilter owner) : base(owner)
    {
      mDisplayName = TextResources.TEXT_PROP_NAME_FLAGS_DATA;
      mGroup = TextResources.TEXT_PROP_GROUP_MESSAGE_FLAGS;
      mReadOnly = !owner.HasDBConnection();
    }
    public override string Value
    {
      get { return mOwner.DataFlag; }
      set
      {
        mOwner.DataFlag = value;
      }
    }
  }

  class ECUFilterPropertyFlagRemote : ECUFilterProperty
  {
    public ECUFilterPropertyFlagRemote(IConfiguredECUFilter owner) : base(owner)
    {
      mDisplayName = TextResources.TEXT_PROP_NAME_FLAGS_REMOTE;
      mGroup = TextResources.TEXT_PROP_GROUP_MESSAGE_FLAGS;
      mReadOnly = !owner.HasDBConnection();
    }
    public override string Value
    {
      get{return mOwner.RemoteFlag;}
      set
      {
        mOwner.RemoteFlag = value;
      }
    }
  }

  class ECUFilterPropertyFlagTxRequest : ECUFilterProperty
  {
    public ECUFilterPropertyFlagTxRequest(IConfiguredECUFilter owner) : base(owner)
    {
      mDisplayName = TextResources.TEXT_PROP_NAME_FLAGS_TXREQUEST;
      mGroup = TextResources.TEXT_PROP_GROUP_MESSAGE_FLAGS;
      mReadOnly = !owner.HasDBConnection();
    }
    public override string Value
    {
      get{return mOwner.TxRequestFlag;}
      set{
            mOwner.TxRequestFlag = value;
          }
    }
  }

  class ECUFilterPropertyDatabase : ECUFilterProperty
  {
    public ECUFilterPropertyDatabase(IConfiguredECUFilter owner) : base(owner)
    {
      mDisplayName = TextResources.TEXT_PROP_NAME_DATABASE;
      mGroup = TextResources.TEXT_PROP_GROUP_DATABASE;
    }
    /// <summary>
    /// Only the getter is overridden, so writes fall through to the no-op setter of
    /// ECUFilterProperty, and mReadOnly keeps its default of true.
    /// </summary>
    public override string Value
    {
      get{return mOwner.Database;}
    }
  }

  class ECUFilterPropertyName : ECUFilterProperty
  {
    public ECUFilterPropertyName(IConfiguredECUFilter owner) : base(owner)
    {
      mDisplayName = TextResources.TEXT_PROP_NAME_ECU;
      mGroup = TextResources.TEXT_PROP_GROUP_DATABASE;
    }
    /// <summary>
    /// Read-only in the same way as the database property: there is no setter override, and
    /// mReadOnly is left true.
    /// </summary>
    public override string Value
    {
      get{return mOwner.Name;}
    }
  }

  class ECUFilterPropertyDiagonstics : ECUFilterProperty
  {
    public ECUFilterPropertyDiagonstics(IConfiguredECUFilter owner) : base(owner)
    {
      mDisplayName = TextResources.TEXT_PROP_NAME_DIAGNOSTIC_EVENTS;
      mGroup = TextResources.TEXT_PROP_GROUP_DIAGNOSTICS;
      mReadOnly = !owner.HasDBConnection();
    }

    public override string Value
    {
      get { return mOwner.Diagnostics; }
      set { mOwner.Diagnostics = value; }
    }
  }
}
