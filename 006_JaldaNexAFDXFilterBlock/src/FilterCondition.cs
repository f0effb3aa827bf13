/*
 * A serializable filter rule that matches packets on one channel by IPv4 source or MAC destination
 * address and registers itself with the filter block's hook. Setting Address, AppChannel or
 * Enabled calls SetupFilterEvent. That method creates the configured packet on first use and,
 * while enabled, updates its channel, direction and condition. It adds the packet to or removes it
 * from the hook's event configuration checker, using WasAddedToChecker to keep these calls paired.
 * Serialization stores the channel as text and the address as a string, and the protected
 * constructor reads them back. Dispose unregisters and releases the configured packet.
 */
using System;
using System.Linq;
using System.Security;
using System.Runtime.Serialization;

using JaldaNex;
using JaldaNex.ApplicationBlocks;
using JaldaNex.IP;
using JaldaNex.IP.Protocols;
using JaldaNex.Serialization;
using NAFDX = global::AFDXDataModel.NET;

namespace JaldaNex.AFDX.FilterBlock;

/// <summary>
/// The filter condition contains all the fields that have to match to pass a message.
/// </summary>
[Serializable]
[Versionable(1, 0, 1)]
public class FilterCondition : BaseCondition
{
    #region Private Fields
    /// <summary>
    /// Created on the first SetupFilterEvent call and released in Dispose.
    /// </summary>
    private IConfiguredPacket mConfiguredPacket;
    private Condition mCondition;
    private FilterChannel mAppChannel;
    private UInt16 mIdentifier;
    private Boolean mEnabled;
    private String mName = String.Empty;
    private Address mAddress;

    #endregion

    #region Constructor
    public FilterCondition(FilterConfiguration config)
        : base(config)
    {
        mCondition = new Condition();
        mAppChannel = new FilterChannel();
        mAddress = new Address();
        // The token manager comes from the AFDX application for the current channel, which is
        // still the default wildcard channel here.
        mCondition.Resolve(TokenManager);
    }

    public FilterCondition(FilterConfiguration config, NAFDX.IVirtualLink link) : base(config)
    {
        mCondition = new Condition();
        mAppChannel = new FilterChannel();
        mName = link.Name;
        mIdentifier = (UInt16)link.Identifier;
        mAddress = new Address();
        mCondition.Resolve(TokenManager);
    }
    #endregion

    #region Protected Constructor
    protected FilterCondition(SerializationInfo info, StreamingContext context) : base(info, context)
    {
        // A null stored condition is replaced by an empty one; unlike the public constructors,
        // this path does not resolve it.
        mCondition = (Condition)info.GetValue("Condition", typeof(Condition));
        if (mCondition == null)
        {
            mCondition = new Condition();
        }
        mAppChannel = new FilterChannel();
        // Reads the same Text form that GetObjectData writes.
        mAppChannel.Text = info.GetString("AppChannel");
        mEnabled = info.GetBoolean("Enable");
        mName = info.GetString("Name");
        mIdentifier = info.GetUInt16("Identifier");
        // If parsing yields null, a default Address is used.
        mAddress = Address.Parse(info.GetString("Address"), false, 0);
        if (mAddress == null)
        {
            mAddress = new Address();
        }
    }
    #endregion

    #region Public Properties
    public Address Address
    {
        get
        {
            return mAddress;
        }
        set
        {
            mAddress = value;
            SetupFilterEvent();
        }
    }

    public override FilterChannel AppChannel
    {
        set
        {
            if (value != null)
            {
                // A null value is ignored. The configured packet's channel is updated directly
                // even when the condition is disabled.
                mAppChannel = value;
                if (mConfiguredPacket != null)
                {
                    mConfiguredPacket.AppChannel = mAppChannel.AppChannel;
                }
                SetupFilterEvent();
            }
        }
        get
        {
            return mAppChannel;
        }
    }

    public Boolean Enabled
    {
        set
        {
            mEnabled = value;
            SetupFilterEvent();
        }
        get
        {
            return mEnabled;
        }
    }

    public UInt16 Identifier
    {
        get { return mIdentifier; }
        // Identifier and Name do not call SetupFilterEvent, because neither one feeds the built
        // condition.
        set { mIdentifier = value; }
    }

    public String Name
    {
        get { return mName; }
        set { mName = value; }
    }
    #endregion

    #region Public Methods
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        base.GetObjectData(info, context);
        info.AddValue("Condition", mCondition);
        // Text is saved instead of ToString, because ToString adds one to the channel number and
        // InitFromString parses the Text form.
        info.AddValue("AppChannel", mAppChannel.Text);
        info.AddValue("Enable", mEnabled);
        info.AddValue("Name", mName);
        info.AddValue("Identifier", mIdentifier);
        info.AddValue("Address", this.mAddress.ToString());
    }

    /// <summary>
    /// Method for building the condition and configure the ConfiguredPacket Object.
    /// </summary>
    public override void SetupFilterEvent()
    {
        if (mConfiguredPacket == null)
        {
            // The new packet is not yet registered with the checker, so the flag is reset.
            mConfiguredPacket = (IConfiguredPacket)Configuration.FilterBlock.Application.ConfiguredEventFactory.CreateIPConfiguredPacket(BusType.Ethernet);
            WasAddedToChecker = false;
        }

        // When disabled, the packet keeps its last settings and is only unregistered below.
        if (Enabled)
        {
            // Define where to look.
            mConfiguredPacket.AppChannel = AppChannel.AppChannel;
            // Define traffic direction.
            mConfiguredPacket.DirFlag = Direction;
            // Define what to look for
            mConfiguredPacket.SetCondition(BuildCondition());
        }

        var hook = Configuration.FilterBlock.Hook;
        // The flag stops repeated calls with the same Enabled value from adding or removing the
        // packet twice.
        if (Enabled && !WasAddedToChecker)
        {
            hook.EventConfigurationChecker.AddConfiguredEvent(mConfiguredPacket);
            WasAddedToChecker = true;
        }
        else if (!Enabled && WasAddedToChecker)
        {
            hook.EventConfigurationChecker.RemoveConfiguredEvent(mConfiguredPacket);
            WasAddedToChecker = false;
        }
        base.SetupFilterEvent();
    }

    public override void Dispose()
    {
        // Remove packet filter from hook.
        if (WasAddedToChecker && Configuration != null && mConfiguredPacket != null)
        {
            // Unregisters only if the packet was registered and the configuration is still
            // attached.
            Configuration.FilterBlock.Hook.EventConfigurationChecker.RemoveConfiguredEvent(mConfiguredPacket);
        }

        // Dispose packet filter.
        if (mConfiguredPacket != null)
        {
            mConfiguredPacket.Dispose();
            // Nulled so that a later SetupFilterEvent would build a new packet.
            mConfiguredPacket = null;
        }

        base.Dispose();
    }

    public TokenDefinition FindToken(string designator)
    {
        return TokenManager.FindTokenDefinition(designator);
    }
    #endregion

    #region Private Methods

    private TokenManager TokenManager
    {
        // Looked up on each access for the current channel, so conditions resolve against the
        // channel set at that moment.
        get { return (TokenManager)this.Configuration.FilterBlock.AFDXApplication.GetTokenManager(this.AppChannel.AppChannel); }
    }

    /// <summary>
    /// Method for building the condition.
    /// </summary>
    private Condition BuildCondition()
    {
        Condition condition = new Condition();

        // A wildcard address yields a condition with no items.
        if (!Address.IsWildcard)
        {
            TokenDefinition tokenDefinition = null;

            // IPv4 addresses are compared with the IPv4 source field and MAC addresses with the
            // Ethernet destination field; other types add nothing.
            switch (Address.Type)
            {
                case AddressType.IPv4:
                    tokenDefinition = FindToken("ipv4.source");
                    break;

                case AddressType.MacId:
                    tokenDefinition = FindToken("eth.destination");
                    break;
            }
            // If the token is not found, the condition stays empty.
            if (tokenDefinition != null)
            {
                condition.Items.Add(new ConditionItem(condition, tokenDefinition, Operation.IsEqual, Address));
                condition.Resolve(TokenManager);
            }
        }
        
        return condition;
    }
    #endregion
}
