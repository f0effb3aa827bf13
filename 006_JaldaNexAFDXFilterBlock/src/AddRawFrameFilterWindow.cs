/*
 * Edits a transmitter filter in one of two modes, chosen by the constructor: the source IPv4
 * address of a FilterCondition, or Field, Code and Mask of a hardware filter element. The
 * constructor that runs sets either mCondition or mElement and builds only that mode's fields.
 * Accept checks which reference is set, validates the input, and writes it into the same object
 * the caller passed. Invalid input leaves that object unchanged.
 */
using System;
using System.Windows.Forms;
using JaldaNex.IP;

namespace JaldaNex.AFDX.FilterBlock
{
  /// <summary>
  /// Adds or edits a transmitter filter: the source IP address of a condition, or the Field, Code
  /// and Mask of a source hardware filter element (Field: source MAC or source IP).
  /// </summary>
  public class AddRawFrameFilterWindow : FilterEditWindow
  {
    #region Member Vars

    private readonly FilterCondition mCondition;
    private readonly IAFDXHWFilterBlockElement mElement;
    private readonly TextBox mAddress;
    private readonly ComboBox mField;
    private readonly TextBox mCode;
    private readonly TextBox mMask;

    #endregion

    #region Construction

    /// <summary>
    /// The condition is kept, not copied, and Accept writes its result into it.
    /// </summary>
    public AddRawFrameFilterWindow(ref FilterCondition condition, JaldaNex.IApplication application)
      : base(Properties.Resources.TxAppFilterTitle, application)
    {
      mCondition = condition;
      mAddress = AddField("Source IP", new TextBox());
      // A null or wildcard address leaves the field empty.
      if (condition.Address != null && !condition.Address.IsWildcard)
      {
        mAddress.Text = condition.Address.ToString();
      }
      AddButtons(false);
    }

    public AddRawFrameFilterWindow(ref IAFDXHWFilterBlockElement element, JaldaNex.IApplication application)
      : base(Properties.Resources.TxAppFilterTitle, application)
    {
      mElement = element;
      mField = AddField("Field", new ComboBox());
      mField.DropDownStyle = ComboBoxStyle.DropDownList;
      mField.Items.AddRange(new object[] { "MAC", "IP" });
      // Any field other than source MAC is shown as IP.
      mField.SelectedIndex = element.Field == (int)AFDXHWFilterBlockElement.ETHERNET_FILTER_FIELD.kEthFilterFieldSrcMAC ? 0 : 1;
      mCode = AddField("Code", new TextBox());
      mMask = AddField("Mask", new TextBox());
      mCode.Text = FormatNumber((ulong)element.Code);
      // A mask of 0 is shown as 0xFFFFFFFF.
      mMask.Text = FormatNumber((ulong)(element.Mask != 0 ? element.Mask : 0xFFFFFFFFL));
      AddButtons(false);
    }

    #endregion

    #region Methods

    protected override bool Accept()
    {
      if (mCondition != null)
      {
        Address address = null;
        try
        {
          // A format error leaves address null, and the check below reports it.
          address = Address.Parse(mAddress.Text, false, 0);
        }
        catch (FormatException)
        {
        }
        // Only IPv4 addresses are accepted. On error, the field is marked and the condition keeps
        // its old address.
        if (address == null || address.Type != AddressType.IPv4)
        {
          SetError(mAddress, Properties.Resources.ErrorInvalidNumber);
          return false;
        }
        mCondition.Address = address;
        return true;
      }

      bool isMac = mField.SelectedIndex == 0;
      // The limit follows the field: 48 bits for a MAC address, 32 bits for IPv4.
      ulong max = isMac ? 0xFFFFFFFFFFFFUL : 0xFFFFFFFFUL;
      ulong code, mask;
      // Nothing is written unless both Code and Mask parse. Code is checked first, so a bad Code
      // leaves Mask unparsed.
      if (!ParseNumber(mCode, max, out code) || !ParseNumber(mMask, max, out mask))
      {
        return false;
      }
      mElement.Field = (int)(isMac ? AFDXHWFilterBlockElement.ETHERNET_FILTER_FIELD.kEthFilterFieldSrcMAC : AFDXHWFilterBlockElement.ETHERNET_FILTER_FIELD.kEthFilterFieldSrcIp);
      mElement.Code = (long)code;
      mElement.Mask = (long)mask;
      return true;
    }

    #endregion
  }
}
