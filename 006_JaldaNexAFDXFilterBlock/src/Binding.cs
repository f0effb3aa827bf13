/*
 * Plain holder for the text shown in one filter binding row. Its defaults are the any-channel
 * text, an empty direction and a minus sign as the end system name. The properties are virtual so
 * that subclasses can forward edits to the condition behind the row.
 */
namespace JaldaNex.AFDX.FilterBlock
{
  public class Binding
  {
    private bool mEnabled;
    /// <summary>
    /// Static, so one value is shared by every binding.
    /// </summary>
    private static bool mIsHex;
    private string mChannel = TextResources.TEXT_ANY_CHANNEL;
    private string mDirection = string.Empty;
    private string mEsName = TextResources.TEXT_MINUS;

    public static bool IsHex
    {
      get => mIsHex;
      set => mIsHex = value;
    }

    public virtual string EsName
    {
      get => this.mEsName;
      set => this.mEsName = value;
    }

    public virtual bool Enabled
    {
      get => this.mEnabled;
      set => this.mEnabled = value;
    }

    public virtual string Channel
    {
      get => this.mChannel;
      set => this.mChannel = value;
    }

    public virtual string Direction
    {
      get => this.mDirection;
      set => this.mDirection = value;
    }
  }
}
