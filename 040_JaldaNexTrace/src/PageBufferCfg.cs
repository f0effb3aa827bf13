using System;
using System.Windows.Forms;

using Vector.Common.Forms;

namespace JaldaNex.Trace
{
  /// <summary>
  /// Controller for the buffer page (shown only where the host has a system buffer); the view is
  /// created lazily on first access to ConfigurationPageView and released in Dispose.
  /// </summary>
  public class PageBufferCfg : IConfigurationPageController
  {
    /// <summary>
    /// Also the value ShowHelp switches on (3) to pick the buffer help topic.
    /// </summary>
    internal const uint pageID = 3;

    private PageBufferCfgView mView;
    private TraceConfigurationDialog mMainDialog;

    internal PageBufferCfg(TraceConfigurationDialog dlg)
    {
      mMainDialog = dlg;
    }

    public uint PageID { get { return HelpID; } }

    public uint HelpID { get { return pageID; } }

    /// <summary>
    /// Writes the view's values into the dialog's buffer settings; returns whether one changed.
    /// </summary>
    public bool SavePageData()
    {
      if (mView == null || mMainDialog == null || mMainDialog.Settings == null || mMainDialog.Settings.BufferSettings == null)
      {
        return false;
      }
      TraceBufferSettings settings = mMainDialog.Settings.BufferSettings;
      bool changed = settings.HighPrioritySBClient != mView.HighPrioritySBClient
        || settings.SBMemoryMode != mView.SBMemoryMode
        || settings.SBSwapFileMode != mView.SBSwapFileMode
        || settings.MaxHistorySize != mView.MaxHistorySize
        || settings.ViewBufferSize != mView.ViewBufferSize
        || settings.NPBufferSize != mView.NPBufferSize;
      if (changed)
      {
        settings.HighPrioritySBClient = mView.HighPrioritySBClient;
        settings.SBMemoryMode = mView.SBMemoryMode;
        settings.SBSwapFileMode = mView.SBSwapFileMode;
        settings.MaxHistorySize = mView.MaxHistorySize;
        settings.ViewBufferSize = mView.ViewBufferSize;
        settings.NPBufferSize = mView.NPBufferSize;
      }
      return changed;
    }

    public virtual void CancelPageData()
    {
    }

    public Control ConfigurationPageView
    {
      get
      {
        if (mView == null)
        {
          mView = new PageBufferCfgView();
          if (mMainDialog != null && mMainDialog.Settings != null && mMainDialog.Settings.BufferSettings != null)
          {
            mView.UpdateBufferSettings(mMainDialog.Settings.BufferSettings);
          }
        }
        return mView;
      }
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
