/*
 * Supplies the View page of the trace configuration dialog. The controller creates its view on
 * first request, hands it the owning dialog and the current view settings, and returns the same
 * instance afterwards. The controller writes nothing back itself, and SavePageData always reports
 * no change.
 */
using System.Diagnostics.CodeAnalysis;

using Vector.Common.Forms;

namespace JaldaNex.Trace
{
    /// <summary>
    /// Represents the page of Configuration Dialog responsible for activation of the views (paint, statistics and send). 
    /// </summary>
    public class PageViewCfg : IConfigurationPageController
    {
        /// <summary>
        /// Doubles as page ID and help ID; the dialog's ShowHelp matches it to the View help topic.
        /// </summary>
        internal const uint pageID = 4;     // 4 -> View

        private PageViewCfgView mView;
        private TraceConfigurationDialog mMainDialog;

        internal PageViewCfg(TraceConfigurationDialog dlg)
        {
            mMainDialog = dlg;
        }

        #region IConfigurationPageController implementation
        public uint PageID { get { return HelpID; } }

        public uint HelpID 
        { 
            get 
            { 
                return pageID;
            } 
        }

        public bool SavePageData()
        {
            return false;
        }

        public virtual void CancelPageData()
        {
        }

        public System.Windows.Forms.Control ConfigurationPageView
        {
            get
            {
                if (mView == null)
                {
                    mView = new PageViewCfgView();

                    // Without view settings the view is still created, but it gets neither the
                    // dialog nor any data.
                    if (mMainDialog != null && mMainDialog.Settings != null && mMainDialog.Settings.ViewSettings != null)
                    {
                        // set the dialog input data
                        mView.MainDialog = mMainDialog;
                        mView.UpdateViewSettings(mMainDialog.Settings.ViewSettings);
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

        public bool OnViewClosing(System.Windows.Forms.DialogResult closingReason)
        {
            return true;
        }

        public void OnViewClosed()
        {
        }

        /// <summary>
        /// Dropping the view means the next request builds and fills a fresh one.
        /// </summary>
        public void Dispose()
        {
            if (mView != null)
            {
                mView.Dispose();
                mView = null;
            }
        }
        #endregion
    }
}
