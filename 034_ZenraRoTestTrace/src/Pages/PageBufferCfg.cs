/*
 * Connects the buffer page view to the buffer settings of the owning dialog. The view is created
 * on first access to ConfigurationPageView and filled from the settings. SavePageData later copies
 * its three values back, and nothing is written before that, so cancelling needs no undo. Dispose
 * drops the view, so a later access builds a new one.
 */
using System;
using System.Windows.Forms;
using Vector.Common.Forms;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// Buffer page of the test trace configuration dialog (offered only with a system buffer): the
    /// memory and swap file sizes of the history buffer.
    /// </summary>
    public class PageBufferCfg : IConfigurationPageController
    {
        private PageBufferCfgView mView;
        private TestTraceConfigurationDialog mMainDialog;

        internal PageBufferCfg(TestTraceConfigurationDialog dlg)
        {
            mMainDialog = dlg;
        }

        public uint PageID
        {
            get { return HelpID; }
        }

        public uint HelpID
        {
            get { return (uint)ConfigurationPageHelpID.BufferPage; }
        }

        private TestTraceBufferSettings BufferSettings
        {
            // Null when the dialog has no settings; every user of this property checks for that.
            get { return (mMainDialog.Settings != null) ? mMainDialog.Settings.BufferSettings : null; }
        }

        /// <summary>
        /// Writes the buffer values back into the dialog's settings; true when one of them changed.
        /// </summary>
        public bool SavePageData()
        {
            TestTraceBufferSettings buffer = BufferSettings;
            if (mView == null || buffer == null)
            {
                // Nothing is saved when the page was never shown or there are no settings.
                return false;
            }
            bool changed = false;
            if (buffer.SBMemoryMode != mView.MemoryMode)
            {
                buffer.SBMemoryMode = mView.MemoryMode;
                changed = true;
            }
            if (buffer.SBSwapFileMode != mView.SwapFileMode)
            {
                buffer.SBSwapFileMode = mView.SwapFileMode;
                changed = true;
            }
            // The history size is compared and copied whatever memory mode is chosen.
            if (buffer.MaxHistorySize != mView.MaxHistorySize)
            {
                buffer.MaxHistorySize = mView.MaxHistorySize;
                changed = true;
            }
            // True if any of the three values differed; for example, a new swap file mode alone
            // still returns true.
            return changed;
        }

        public void CancelPageData()
        { }

        public Control ConfigurationPageView
        {
            get
            {
                if (mView == null)
                {
                    mView = new PageBufferCfgView();
                    if (BufferSettings != null)
                    {
                        // Filled once, at creation; later changes to the settings do not reach an
                        // existing view.
                        mView.SetSettings(BufferSettings);
                    }
                }
                return mView;
            }
        }

        public void OnViewOpening()
        { }

        public void OnViewOpened()
        { }

        public bool OnViewClosing(DialogResult closingReason)
        {
            return true;
        }

        public void OnViewClosed()
        { }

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
