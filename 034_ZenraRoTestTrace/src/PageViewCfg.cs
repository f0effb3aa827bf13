/*
 * Backs the View page of the test trace configuration dialog. The page's view is built on first
 * request and then reused; it is tied to the owning dialog and its view settings only when those
 * exist. Dispose releases the view. The page saves nothing, needs no cleanup on cancel and never
 * blocks the dialog from closing.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Vector.Common;
using Vector.Common.Forms;

#endregion

namespace ZenraRo.TestTrace
{
    #region controller

    public class PageViewCfg : IConfigurationPageController, IDisposable
    {
        /// <summary>
        /// Holds the same value that PageID and HelpID return.
        /// </summary>
        internal const UInt32 pageID = (UInt32)ConfigurationPageHelpID.ViewPage;
        private PageViewCfgView mView = null;
        private TestTraceConfigurationDialog mMainDialog = null;

        #region IConfigurationPageController

        internal PageViewCfg(TestTraceConfigurationDialog dlg)
        {
            mMainDialog = dlg;
        }

        /// <summary>
        /// PageID and HelpID return the same value, so page lookup and help lookup cannot disagree
        /// for this page.
        /// </summary>
        public uint PageID
        { get { return HelpID; } }

        public uint HelpID
        { get { return (UInt32)ConfigurationPageHelpID.ViewPage; } }

        public bool SavePageData()
        {
            return false;
        }

        /// <remarks>
        /// Allows to provide cleanup-code on canceling the dialog.
        /// </remarks> 
        public virtual void CancelPageData()
        { }


        public Control ConfigurationPageView
        {
            get
            {
                // The view is created once; later calls return the cached instance.
                if (mView == null)
                {
                    mView = new PageViewCfgView();
                    // If the dialog or its settings are missing, the view is still created and
                    // returned, but it is neither wired to the dialog nor filled with settings.
                    if (mMainDialog != null && mMainDialog.Settings != null && mMainDialog.Settings.ViewSettings != null)
                    {
                        mView.MainDialog = mMainDialog;
                        mView.UpdateViewSettings(mMainDialog.Settings.ViewSettings);
                    }
                }
                return mView;
            }
        }
 
        public void OnViewOpening()
        {}

        public void OnViewOpened()
        { }

        public bool OnViewClosing(DialogResult closingReason)
        {
            return true;
        }

        public void OnViewClosed()
        { }

        #endregion

        #region IDisposable implementation

        public void Dispose()
        {
            if (mView != null)
            {
                mView.Dispose();
                // Clearing the field means a later ConfigurationPageView request builds a fresh
                // view instead of returning a disposed one.
                mView = null;
            }
        }

        #endregion
    }

    #endregion
}
