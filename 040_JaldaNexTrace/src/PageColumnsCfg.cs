/*
 * Controls the column-layout page of the trace configuration dialog. The view is built on first
 * request and filled from the dialog's layout settings, and SavePageData writes the user-editable
 * layouts back from it. OnViewOpened expects that view to exist already. Dispose releases the
 * view, so a later request builds a fresh one.
 */
using System;
using System.Windows.Forms;

using Vector.Common.Forms;

namespace JaldaNex.Trace
{
  public class PageColumnsCfg : IConfigurationPageController, IDisposable
  {
    internal const uint pageID = 2;
    private PageColumnsCfgView mView;
    private TraceConfigurationDialog mMainDialog = null;

    internal PageColumnsCfg(TraceConfigurationDialog dlg)
    {
      mMainDialog = dlg;
    }

    /// <summary>
    /// Both IDs resolve to the constant pageID, so each reports 2.
    /// </summary>
    public uint PageID
    {
      get
      {
        return HelpID;
      }
    }

    public uint HelpID
    {
      get
      {
        return pageID;
      }
    }

    public bool SavePageData()
    {
      // With no view built yet there is nothing to save, so the settings stay untouched.
      if (mView == null) { return false; }
      mView.SaveCurrentSettings();
      // Only own layouts and the default user layout go back; predefined and foreign layouts are
      // not written. Returns true only when the view reports a change and settings exist.
      if (mView.Changed && mMainDialog != null && mMainDialog.Settings != null)
      {
        mMainDialog.Settings.LayoutSettings.OwnLayouts = mView.OwnLayouts;
        mMainDialog.Settings.LayoutSettings.DefaultUserLayout = mView.DefaultUserLayout;
        return true;
      }
      return false;
    }


    public virtual void CancelPageData(){}

    public Control ConfigurationPageView
    {
      get 
      {
        if (mView == null)
        {
          mView = new PageColumnsCfgView();
          // If settings are missing, the new view is still cached but keeps its own initial
          // values.
          if (mMainDialog != null && mMainDialog.Settings != null && mMainDialog.Settings.LayoutSettings!=null)
          {
            mView.OwnLayouts = mMainDialog.Settings.LayoutSettings.OwnLayouts;
            mView.PredefinedLayouts = mMainDialog.Settings.LayoutSettings.PredefinedLayouts;
            mView.ForeignLayouts = mMainDialog.Settings.LayoutSettings.ForeignLayouts;

            mView.DefaultLayout = mMainDialog.Settings.LayoutSettings.DefaultLayout;
            mView.DefaultUserLayout = mMainDialog.Settings.LayoutSettings.DefaultUserLayout;
            mView.DefaultUserLayoutEnabled = mMainDialog.Settings.LayoutSettings.DefaultUserLayoutEnabled;
            mView.CurrentColumnLayoutIndex = mMainDialog.Settings.LayoutSettings.CurrentColumnLayoutIndex;
            mView.TraceHostApplication = mMainDialog.TraceViewController.TraceHostApplication;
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
      mView.AdjastDialogLayout();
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
        // Clearing the field lets ConfigurationPageView create a new view after disposal.
        mView = null;
      }
    }
  }
}
