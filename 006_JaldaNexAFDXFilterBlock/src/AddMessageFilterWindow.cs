using System.Windows.Forms;

namespace JaldaNex.AFDX.FilterBlock
{
  /// <summary>
  /// Adds or edits a message filter: the message ID (virtual link in the high word, port in the
  /// low word).
  /// </summary>
  public class AddMessageFilterWindow : FilterEditWindow
  {
    #region Member Vars

    private readonly MessageCondition mCondition;
    private readonly TextBox mMessageID;

    #endregion

    #region Construction

    public AddMessageFilterWindow(ref MessageCondition condition, JaldaNex.IApplication application)
      : base(Properties.Resources.MessageFilterTitle, application)
    {
      mCondition = condition;
      mMessageID = AddField("Message ID", new TextBox());
      if (condition.MessageID != 0)
      {
        mMessageID.Text = FormatNumber(condition.MessageID);
      }
      AddButtons(false);
    }

    #endregion

    #region Methods

    protected override bool Accept()
    {
      ulong id;
      if (!ParseNumber(mMessageID, uint.MaxValue, out id))
      {
        return false;
      }
      mCondition.MessageID = (uint)id;
      return true;
    }

    #endregion
  }
}
