/*
 * Connects the general page's view to the dialog's general settings. The view is created on first
 * access and receives the stored time mode. SavePageData copies the mode back only when it
 * differs, and reports whether anything changed. Cancel, the view events and closing have nothing
 * to undo or check, so they are empty or return true.
 */
using System;
using System.Windows.Forms;
using Vector.Common.Forms;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// General page of the test trace configuration dialog: absolute or relative time.
    /// </summary>
    public class PageGeneralCfg : IConfigurationPageController
    {
        private PageGeneralCfgView mView;
        private TestTraceConfigurationDialog mMainDialog;

        internal PageGeneralCfg(TestTraceConfigurationDialog dlg)
        {
            mMainDialog = dlg;
        }

        public uint PageID
        {
            get { return HelpID; }
        }

        public uint HelpID
        {
            get { return (uint)ConfigurationPageHelpID.GeneralPage; }
        }

        /// <summary>
        /// Writes the time mode back into the dialog's settings; true when it changed. A page never
        /// shown changes nothing.
        /// </summary>
        public bool SavePageData()
        {
            // Missing settings or general settings also leave everything as it is and report no
            // change.
            if (mView == null || mMainDialog.Settings == null || mMainDialog.Settings.GeneralSettings == null)
            {
                return false;
            }
            if (mView.AbsoluteTimeMode != mMainDialog.Settings.GeneralSettings.AbsoluteTimeMode)
            {
                mMainDialog.Settings.GeneralSettings.AbsoluteTimeMode = mView.AbsoluteTimeMode;
                return true;
            }
            return false;
        }

        public void CancelPageData()
        { }

        public Control ConfigurationPageView
        {
            get
            {
                // Without settings the view keeps its constructor default, relative time.
                if (mView == null)
                {
                    mView = new PageGeneralCfgView();
                    if (mMainDialog.Settings != null && mMainDialog.Settings.GeneralSettings != null)
                    {
                        mView.AbsoluteTimeMode = mMainDialog.Settings.GeneralSettings.AbsoluteTimeMode;
                    }
                }
                return mView;
            }
        }

        public void OnViewOpening()
        { }

        public void OnViewOpened()
        { }

        /// <summary>
        /// Closing is never vetoed by this page.
        /// </summary>
        public bool OnViewClosing(DialogResult closingReason)
        {
            return true;
        }

        public void OnViewClosed()
        { }

        public void Dispose()
        {
            // Nulling the field after disposing lets a later read of ConfigurationPageView build a
            // fresh view.
            if (mView != null)
            {
                mView.Dispose();
                mView = null;
            }
        }
    }
}
