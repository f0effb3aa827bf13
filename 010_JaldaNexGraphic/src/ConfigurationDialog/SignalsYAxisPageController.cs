/*
 * Builds the Y-axis configuration page from host data and writes the user's edits back to the
 * host. The view is created the first time ConfigurationPageView is read. When it opens, it is
 * refreshed with the host's X-axis mode and groups. Its data goes back to the host in two ways:
 * all of it on save, and only the groups on a non-cancel close. OnViewOpening and
 * OnViewClosing(DialogResult) use mView directly, so they expect the view to exist already.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace JaldaNex.Graphic.ConfigurationDialog
{
    public class SignalsYAxisPageController : Vector.Common.Forms.IConfigurationPageController, IDisposable
    {
        #region Private Members

        SignalsYAxisPage mView = null;
        ISignalsYAxisDataHost mHost = null;

        #endregion

        internal SignalsYAxisPageController(ISignalsYAxisDataHost host)
        {
            mHost = host;
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (mView != null)
            {
                mView.Dispose();
                mView = null;
            }
        }

        #endregion
        #region IConfigurationPageController Members

        public uint PageID
        {
            get { return 0; /* Standard page. */ }
        }

        public uint HelpID
        {
            get { return 273; /* YAxis page. */ }
        }

        /// <summary>
        /// Writes only if the view was created, so a page that was never shown leaves the host data
        /// untouched; it returns false in every case.
        /// </summary>
        public bool SavePageData()
        {
            // If this pageController was initializes, 
            // restore some data in the DataHost.
            if (mView != null)
            {
                SignalsYAxisDataNet data = new SignalsYAxisDataNet();
                mView.GetData(ref data);
                mHost.SetSignalsYAxisData(data);
            }

            return false;
        }

        public virtual void CancelPageData()
        {
        }

        #endregion

        #region IConfigurationPageViewController Members

        public System.Windows.Forms.Control ConfigurationPageView
        {
            get
            {
                // The view is created once and cached, and later reads return the same control
                // until Dispose clears it.
                if (mView == null)
                {
                    SignalsYAxisDataNet data;
                    mHost.GetSignalsYAxisData(out data);
                    mView = new SignalsYAxisPage(this);
                    mView.SetData(data);
                }
                return mView;
            }
        }

        /// <summary>
        /// Called when the pageview is added to the dialog.
        /// </summary>
        public void OnViewOpening()
        {
            mView.SetXAxisMode(mHost.GetXAxisMode());
            // Reads the view's current data back so that only its group list is replaced with the
            // host's, keeping the other values shown.
            SignalsYAxisDataNet signalsYAxisItemListData = new SignalsYAxisDataNet();
            mView.GetData(ref signalsYAxisItemListData);
            List<SignalsGroupNet> groups = mHost.GetGroups();
            // Clearing before AddRange stops the host's groups from being appended to the existing
            // ones.
            signalsYAxisItemListData.Groups.Clear();
            signalsYAxisItemListData.Groups.AddRange(groups);
            mView.SetData(signalsYAxisItemListData);
        }

        public void OnViewOpened()
        {
        }

        public bool OnViewClosing()
        {
            // Not needed.
            return true;
        }

        public void OnViewClosed()
        {
        }


        #endregion

        #region IConfigurationPageViewController Members


        public bool OnViewClosing(DialogResult closingReason)
        {
            // A non-cancel close is refused while the view reports errors; Cancel skips this
            // check.
            if (mView.HasErrors() && closingReason != DialogResult.Cancel)
            {
                MessageBox.Show(ConfigurationDialog.StringResources.InvalidInput, ConfigurationDialog.StringResources.DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            // A close is refused during an active drag-and-drop, whatever the reason.
            if (mView != null && mView.DragDropActive == true)
            {
                return false;
            }

            // Only the groups are pushed here; SavePageData writes the rest of the data.
            if (!mView.HasErrors() && closingReason != DialogResult.Cancel)
            {
                SignalsYAxisDataNet data = new SignalsYAxisDataNet();
                mView.GetData(ref data);
                mHost.SetGroups(data.Groups);

                return true;

            }

            // Cancel closes without writing the groups back.
            return true;
        }

        #endregion
    }
}
