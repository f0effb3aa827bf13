/*
 * Edits a virtual link filter in one of two modes, set by the constructor: a receiver
 * FilterCondition or a hardware filter element. Both Accept and Apply first parse the link ID with
 * ParseLinkID and stop if it is invalid. Accept writes the link ID into the object being edited
 * through the SetLink overload for that mode. Apply builds a fresh object with the same SetLink
 * and passes it to the subscriber of the matching event, leaving the edited object untouched.
 */
using System.Windows.Forms;
using AFDXDataModel.NET;
using JaldaNex.IP;

namespace JaldaNex.AFDX.FilterBlock
{
  /// <summary>
  /// Adds or edits a virtual link filter: the link ID of a receiver condition (address
  /// 03:00:00:00:hi:lo), or of a destination hardware filter element (destination MAC, Code
  /// 0x030000000000 plus the link ID, Mask 0xFFFF). Apply hands a new filter to the view at once.
  /// </summary>
  public class AddVLMessageFilterWindow : FilterEditWindow
  {
    #region Delegates and Events

    public delegate void ApplyHardwareFilterEventHandler(object sender, IAFDXHWFilterBlockElement hwFilter);

    public delegate void ApplyMessageFilterEventHandler(object sender, FilterCondition filterCondition);

    public event ApplyHardwareFilterEventHandler ApplyHardwareFilterEvent;

    public event ApplyMessageFilterEventHandler ApplyMessageFilterEvent;

    #endregion

    #region Member Vars

    /// <summary>
    /// Base code for the destination MAC. The link ID is added to it in the low 16 bits.
    /// </summary>
    private const long cEthernetCode = 0x0000030000000000;

    private readonly FilterCondition mCondition;
    private readonly IAFDXHWFilterBlockElement mElement;
    private readonly TextBox mLinkID;

    #endregion

    #region Construction

    public AddVLMessageFilterWindow(ref FilterCondition condition, JaldaNex.IApplication application)
      : base(Properties.Resources.RxAppFilterTitle, application)
    {
      mCondition = condition;
      mLinkID = AddField("VL ID", new TextBox());
      // A link ID of 0 is shown as an empty field.
      if (condition.Identifier != 0)
      {
        mLinkID.Text = FormatNumber(condition.Identifier);
      }
      AddButtons(true);
    }

    public AddVLMessageFilterWindow(ref IAFDXHWFilterBlockElement element, JaldaNex.IApplication application)
      : base(Properties.Resources.RxAppFilterTitle, application)
    {
      mElement = element;
      mLinkID = AddField("VL ID", new TextBox());
      if (element.Code != 0)
      {
        // Only the low 16 bits of Code, where SetLink puts the link ID, are shown.
        mLinkID.Text = FormatNumber((ulong)(element.Code & 0xFFFF));
      }
      AddButtons(true);
    }

    #endregion

    #region Methods

    protected override bool Accept()
    {
      ushort linkID;
      if (!ParseLinkID(out linkID))
      {
        return false;
      }
      if (mCondition != null)
      {
        SetLink(mCondition, linkID);
      }
      else
      {
        SetLink(mElement, linkID);
      }
      return true;
    }

    /// <summary>
    /// Without a subscriber for the current mode, Apply does nothing.
    /// </summary>
    protected override void Apply()
    {
      ushort linkID;
      if (!ParseLinkID(out linkID))
      {
        return;
      }
      if (mCondition != null)
      {
        if (ApplyMessageFilterEvent != null)
        {
          // The new condition takes its configuration from the edited one.
          FilterCondition condition = new FilterCondition(mCondition.Configuration);
          SetLink(condition, linkID);
          ApplyMessageFilterEvent(this, condition);
        }
      }
      else if (ApplyHardwareFilterEvent != null)
      {
        IAFDXHWFilterBlockElement element = new AFDXHWFilterBlockElement();
        SetLink(element, linkID);
        ApplyHardwareFilterEvent(this, element);
      }
    }

    private bool ParseLinkID(out ushort linkID)
    {
      ulong value;
      bool ok = ParseNumber(mLinkID, ushort.MaxValue, out value);
      // The cast takes the parsed value, which is at most ushort.MaxValue. Callers use linkID only
      // when ok is true.
      linkID = (ushort)value;
      return ok;
    }

    private static void SetLink(FilterCondition condition, ushort linkID)
    {
      // The link ID is split into its high and low bytes: 0x1234 gives 03:00:00:00:12:34.
      condition.Address = new Address((byte)3, 0, 0, 0, (byte)(linkID >> 8), (byte)linkID, 48);
      condition.Identifier = linkID;
      IVirtualLink link;
      // The name comes from the current system's virtual links. An unknown ID leaves Name
      // unchanged.
      if (CSystemFactory.Instance.ActualSystem.VirtualLinks.TryGetValue(new CVirtualLinkID(linkID), out link))
      {
        condition.Name = link.Name;
      }
    }

    private static void SetLink(IAFDXHWFilterBlockElement element, ushort linkID)
    {
      element.Field = (int)AFDXHWFilterBlockElement.ETHERNET_FILTER_FIELD.kEthFilterFieldDstMAC;
      // For link ID 0x1234, Code becomes 0x030000001234 and Mask is 0xFFFF.
      element.Code = cEthernetCode + linkID;
      element.Mask = 0xFFFF;
    }

    #endregion
  }
}
