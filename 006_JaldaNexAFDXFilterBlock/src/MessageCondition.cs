/*
 * A filter condition that matches AFDX packets by message ID, direction and application channel,
 * and keeps a runtime configured-packet object in step with these values. Each setter of these
 * values calls SetupFilterEvent. That method creates the packet on first use, copies the values
 * into it, and registers it with the hook's configuration checker while Enabled is true or
 * unregisters it when Enabled turns false. It then marks the filter block dirty. Dispose
 * unregisters and releases the packet before the configuration is cleared.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex.Serialization;
using IPDirection = JaldaNex.IP.Direction;
using IPDirFlag = JaldaNex.IP.DirFlag;

namespace JaldaNex.AFDX.FilterBlock
{
  [Serializable]
  [Versionable(1, 0, 0)]
  public class MessageCondition : BaseCondition
  {
    private IAFDXConfiguredPacket mConfiguredPacket;
    private FilterBlock mFilterBlock;
    private bool mEnabled;
    private uint mMessageID;
    private FilterChannel mAppChannel = new FilterChannel();

    public MessageCondition(FilterConfiguration config)
      : base(config)
    {
    }

    public MessageCondition(FilterConfiguration config, AFDXDataModel.NET.IVirtualLink link)
      : base(config)
    {
    }

    protected MessageCondition(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      this.mAppChannel = new FilterChannel();
      // The keys here match GetObjectData. "Dir" is applied after the base constructor has already
      // applied "Direction", so the "Dir" value is the one that remains.
      this.mAppChannel.Text = info.GetString(nameof (AppChannel));
      this.Enabled = info.GetBoolean("Enable");
      this.MessageID = info.GetUInt32(nameof (MessageID));
      IPDirection direction = new IPDirection(IPDirFlag.RX | IPDirFlag.TX);
      direction.InitFromString(info.GetString("Dir"));
      this.Direction = direction.ToInt();
    }

    public override FilterChannel AppChannel
    {
      get => this.mAppChannel;
      set
      {
        // A null channel is ignored, and the current channel is kept.
        if (value == null)
          return;
        this.mAppChannel = value;
        if (this.ConfiguredPacket != null)
          this.ConfiguredPacket.AppChannel = this.mAppChannel.AppChannel;
        this.SetupFilterEvent();
      }
    }

    public bool HookActivated
    {
      // Uses the FilterBlock assigned through the internal property, not
      // Configuration.FilterBlock.
      get => ((IRuntimeHook) this.FilterBlock.Hook).Activated;
      set => ((IRuntimeHook) this.FilterBlock.Hook).Activated = value;
    }

    public bool Enabled
    {
      get => this.mEnabled;
      set
      {
        this.mEnabled = value;
        this.SetupFilterEvent();
      }
    }

    public uint MessageID
    {
      get => this.mMessageID;
      set
      {
        this.mMessageID = value;
        this.SetupFilterEvent();
      }
    }

    public string DirectionText
    {
      get
      {
        // Converts the int through an IPDirection seeded with RX|TX to get its text.
        IPDirection direction = new IPDirection(IPDirFlag.RX | IPDirFlag.TX);
        direction.InitFromInt(this.Direction);
        return direction.Text;
      }
      set
      {
        IPDirection direction = new IPDirection(IPDirFlag.RX | IPDirFlag.TX);
        direction.InitFromString(value);
        this.Direction = direction.ToInt();
      }
    }

    internal FilterBlock FilterBlock
    {
      get => this.mFilterBlock;
      set => this.mFilterBlock = value;
    }

    private IAFDXConfiguredPacket ConfiguredPacket
    {
      get => this.mConfiguredPacket;
      set => this.mConfiguredPacket = value;
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue(nameof (AppChannel), this.mAppChannel.Text);
      info.AddValue("Enable", this.Enabled);
      info.AddValue(nameof (MessageID), this.MessageID);
      // Written alongside the base "Direction" entry; the constructor reads both.
      info.AddValue("Dir", this.DirectionText);
    }

    public override void SetupFilterEvent()
    {
      // The packet is created lazily, and only once Configuration.FilterBlock exists; until then
      // the call does nothing, not even mark the block dirty.
      if (this.ConfiguredPacket == null)
      {
        if (this.Configuration.FilterBlock == null)
          return;
        this.ConfiguredPacket = (IAFDXConfiguredPacket) this.Configuration.FilterBlock.Application.ConfiguredEventFactory.CreateAFDXConfiguredPacket();
        // A new packet is not yet registered, so the flag is reset before the check below.
        this.WasAddedToChecker = false;
      }
      this.ConfiguredPacket.AppChannel = this.AppChannel.AppChannel;
      this.ConfiguredPacket.DirFlag = this.Direction;
      this.ConfiguredPacket.MsgID = this.MessageID;
      IAFDXFilterBlockHook hook = this.Configuration.FilterBlock.Hook;
      // The flag makes registration happen once: repeated calls while enabled add the packet only
      // once, and disabling removes it only once.
      if (!this.WasAddedToChecker && this.Enabled)
      {
        ((IFilteringRuntimeHook) hook).EventConfigurationChecker.AddConfiguredEvent((IConfiguredEvent) this.ConfiguredPacket);
        this.WasAddedToChecker = true;
      }
      else if (this.WasAddedToChecker && !this.Enabled)
      {
        ((IFilteringRuntimeHook) hook).EventConfigurationChecker.RemoveConfiguredEvent((IConfiguredEvent) this.ConfiguredPacket);
        this.WasAddedToChecker = false;
      }
      base.SetupFilterEvent();
    }

    public override void Dispose()
    {
      // The removal needs Configuration, so it runs before base.Dispose clears it.
      if (this.WasAddedToChecker && this.Configuration != null && this.ConfiguredPacket != null)
        ((IFilteringRuntimeHook) this.Configuration.FilterBlock.Hook).EventConfigurationChecker.RemoveConfiguredEvent((IConfiguredEvent) this.ConfiguredPacket);
      if (this.ConfiguredPacket != null)
      {
        ((IDisposable) this.ConfiguredPacket).Dispose();
        this.ConfiguredPacket = null;
      }
      base.Dispose();
    }
  }
}
