/*
 * Binds one FilterCondition to a display row. Attaching the condition copies its name, identifier
 * and enabled state into the row. When the condition has no name, a minus sign is written back as
 * its name. Attaching also forces the condition's channel to the wildcard, and later Enabled edits
 * are forwarded to the condition.
 */
namespace JaldaNex.AFDX.FilterBlock
{
  public class VLBinding : Binding
  {
    private FilterCondition mFilterCondition;
    private string mVL_ID = string.Empty;

    public VLBinding(FilterCondition filterCondition)
    {
      this.FilterCondition = filterCondition;
    }

    public string Name { get; set; }

    public string VL_ID
    {
      get => this.mVL_ID;
      set => this.mVL_ID = value;
    }

    public override string Channel
    {
      set
      {
        base.Channel = value;
        // Whatever text is given, the condition's channel number becomes the wildcard; a condition
        // must be attached.
        this.FilterCondition.AppChannel.ChannelNumber = ApplicationChannel.CHANNEL_WILDCARD;
      }
    }

    public override bool Enabled
    {
      set
      {
        base.Enabled = value;
        if (this.FilterCondition == null)
          return;
        this.FilterCondition.Enabled = value;
      }
    }

    public FilterCondition FilterCondition
    {
      get => this.mFilterCondition;
      set
      {
        this.mFilterCondition = value;
        this.Name = string.IsNullOrEmpty(value.Name) ? TextResources.TEXT_MINUS : value.Name;
        this.mFilterCondition.Name = this.Name;
        this.VL_ID = string.Empty + value.Identifier;
        // Writes the same value back to the condition through the Enabled override.
        this.Enabled = value.Enabled;
        this.Channel = TextResources.TEXT_ANY_CHANNEL;
      }
    }
  }
}
