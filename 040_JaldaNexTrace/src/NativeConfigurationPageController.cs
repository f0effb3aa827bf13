using System;
using System.Windows.Forms;

using Vector.Common.Forms;

namespace JaldaNex.Trace
{
  /// <summary>
  /// Controller of a configuration page the native trace window supplies: the page is placed on
  /// a panel of the dialog while it is shown and taken off again when the dialog closes.
  /// </summary>
  internal class NativeConfigurationPageController : IConfigurationPageController
  {
    private INativeConfigurationPageHolder mPageHolder;
    private Panel mView;

    internal NativeConfigurationPageController(INativeConfigurationPageHolder pageHolder)
    {
      mPageHolder = pageHolder;
    }

    /// <summary>
    /// Given by the dialog (the pages after its own ones).
    /// </summary>
    public uint PageID { get; set; }

    /// <summary>
    /// 0: the dialog asks the page for its help (ShowHelp).
    /// </summary>
    public uint HelpID
    {
      get { return 0; }
    }

    public Control ConfigurationPageView
    {
      get
      {
        if (mView == null)
        {
          mView = new Panel();
          mView.Dock = DockStyle.Fill;
          mPageHolder.AttachToParent(mView);
        }
        return mView;
      }
    }

    public bool SavePageData()
    {
      return mPageHolder.SavePageData();
    }

    public void CancelPageData()
    {
      mPageHolder.CancelPageData();
    }

    public void OnViewOpening()
    {
    }

    public void OnViewOpened()
    {
    }

    public bool OnViewClosing(DialogResult closingReason)
    {
      return true;
    }

    public void OnViewClosed()
    {
    }

    /// <summary>
    /// Shows the page's own help; false when it has none.
    /// </summary>
    internal bool ShowHelp()
    {
      return mPageHolder.ShowHelp();
    }

    /// <summary>
    /// Takes the native page off the dialog (only when it was placed there).
    /// </summary>
    internal void DetachFromParent()
    {
      if (mView != null)
      {
        mPageHolder.DetachFromParent();
      }
    }

    public void Dispose()
    {
      if (mView != null)
      {
        mView.Dispose();
        mView = null;
      }
    }
  }
}
