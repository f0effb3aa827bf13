/*
 * Binds one MessageCondition to a display row and mirrors edits in both directions. The overridden
 * setters for Enabled, the displayed message ID and Direction write through to the condition once
 * it is attached. The constructor sets these values before it attaches the condition, so those
 * first writes stay local. The MessageCondition setter then copies the condition's values back and
 * forces the condition's channel to the wildcard.
 */
using IPDirection = JaldaNex.IP.Direction;
using IPDirFlag = JaldaNex.IP.DirFlag;

namespace JaldaNex.AFDX.FilterBlock
{
  public class MessageBinding : Binding
  {
    private MessageCondition mMessageCondition;
    private uint mMessageID;
    private string mDisplayedMessageId = string.Empty;
    private string mMessageName = TextResources.TEXT_MINUS;
    private string mVLName = TextResources.TEXT_MINUS;

    public MessageBinding(MessageCondition mc)
    {
      this.Enabled = mc.Enabled;
      this.MessageID = mc.MessageID;
      this.Direction = mc.DirectionText;
      this.MessageCondition = mc;
    }

    public override bool Enabled
    {
      set
      {
        base.Enabled = value;
        if (this.MessageCondition == null)
          return;
        this.MessageCondition.Enabled = value;
      }
    }

    public string MessageName
    {
      get => this.mMessageName;
      set => this.mMessageName = value;
    }

    public string DatabaseName { get; set; }

    public uint MessageID
    {
      get => this.mMessageID;
      set
      {
        this.mMessageID = value;
        // Goes through DisplayedMessageID so that setting a numeric ID also updates the condition.
        this.DisplayedMessageID = value.ToString();
      }
    }

    public string DisplayedMessageID
    {
      get => this.mDisplayedMessageId;
      set
      {
        this.mDisplayedMessageId = value;
        if (this.mMessageCondition == null)
          return;
        // Text that is not a plain decimal uint, such as "abc" or "0x10", leaves messageId at 0,
        // and 0 is then written to the condition.
        uint messageId = 0;
        uint.TryParse(this.mDisplayedMessageId, out messageId);
        this.mMessageCondition.MessageID = messageId;
      }
    }

    public string VLName
    {
      get => this.mVLName;
      set => this.mVLName = value;
    }

    public string ApplicationName { get; set; }

    public override string Direction
    {
      set
      {
        base.Direction = value;
        if (this.mMessageCondition == null)
          return;
        // The row's direction text is converted to the condition's int form through an IPDirection
        // seeded with RX|TX.
        IPDirection direction = new IPDirection(IPDirFlag.RX | IPDirFlag.TX);
        direction.InitFromString(value);
        this.mMessageCondition.Direction = direction.ToInt();
      }
    }

    public override string Channel
    {
      set
      {
        base.Channel = value;
        // Whatever text is given, the condition's channel number becomes the wildcard; the
        // condition must already be attached.
        this.MessageCondition.AppChannel.ChannelNumber = ApplicationChannel.CHANNEL_WILDCARD;
      }
    }

    public MessageCondition MessageCondition
    {
      get => this.mMessageCondition;
      set
      {
        this.mMessageCondition = value;
        this.Enabled = this.mMessageCondition.Enabled;
        this.MessageID = this.mMessageCondition.MessageID;
        // Using base.Direction skips the override, so the condition's own direction text is not
        // parsed and written back to it.
        base.Direction = this.mMessageCondition.DirectionText;
        this.Channel = TextResources.TEXT_ANY_CHANNEL;
      }
    }
  }
}
