/*
 * Supplies the General page of the trace configuration dialog, plus a list item type that carries
 * a column index and a flag. The page controller builds its view on first request and copies the
 * dialog's general settings into it. On save it writes back only the values the user changed and
 * reports whether anything differed. Settings are reached through the owning dialog's Settings
 * property on each call, so the page works on whatever object the dialog currently holds.
 * Disposing the controller drops the view, so a later request builds and fills a fresh one.
 */
using Vector.Common.Forms;

namespace JaldaNex.Trace
{
    /// <summary>
    /// List item that shows a field name, with its column name as the second cell; ColumnIndex and
    /// UserName are stored as given and carried over by Clone.
    /// </summary>
    internal class ColumnListViewItem : System.Windows.Forms.ListViewItem
    {
        internal int ColumnIndex;
        internal bool UserName;

        internal ColumnListViewItem(string field, string column, int imageIndex, int columnIndex, bool userName)
        {
            ColumnIndex = columnIndex;
            UserName = userName;
            Text = field;
            ToolTipText = field;
            SubItems.Add(column);
            ImageIndex = imageIndex;
        }

        /// <summary>
        /// Builds the copy through the constructor rather than copying members, so only the text,
        /// column name, image, ColumnIndex, UserName and checked state carry over.
        /// </summary>
        public override object Clone()
        {
            // The column name is the first added subitem; SubItems[0] is the item's own text,
            // so the clone reads the column argument from SubItems[1].
            ColumnListViewItem lNewItem = new ColumnListViewItem(Text, SubItems.Count > 1 ? SubItems[1].Text : "", ImageIndex, ColumnIndex, UserName);
            // Checked is not a constructor argument, so it has to be copied separately.
            lNewItem.Checked = this.Checked;

            return lNewItem;
        }
    }

    /// <summary>
    /// Represents the page of Configuration Dialog responsible for displaying the 
    /// general settings for the trace window. 
    /// </summary>
    public class PageGeneralCfg : IConfigurationPageController
    {
        /// <summary>
        /// Doubles as page ID and help ID; TraceConfigurationDialog.ShowHelp matches it to pick the
        /// General help topic.
        /// </summary>
        internal const uint pageID = 1; // 1 -> General

        private PageGeneralCfgView mView;
        private TraceConfigurationDialog mMainDialog;

        internal PageGeneralCfg(TraceConfigurationDialog dlg)
        {
            mMainDialog = dlg;
        }

        #region IConfigurationPageController implementation
        /// <summary>
        /// PageID and HelpID both return pageID, so they are always equal.
        /// </summary>
        public uint PageID { get { return HelpID; } }

        public uint HelpID
        {
            get
            {
                return pageID;
            }
        }

        /// <summary>
        /// Returns false without touching settings when the view was never created, since nothing
        /// could have been edited. Otherwise each of five view values is compared with the stored
        /// one and written only if it differs, and the result is true when at least one was
        /// written. FixedModeEnabled and SigSortingEnabled only feed the view and are never saved
        /// back.
        /// </summary>
        public bool SavePageData()
        {
            if (mView == null)
            {
                // nothing to be done 
                return false;
            }

            bool lSettingsValueChanged = false;

            // With no settings object there is nowhere to write, so the method reports no change.
            if (mMainDialog.Settings != null && mMainDialog.Settings.GeneralSettings != null)
            {
                if (mView.ContinuousMode != mMainDialog.Settings.GeneralSettings.ContinuousMode)
                {
                    mMainDialog.Settings.GeneralSettings.ContinuousMode = mView.ContinuousMode;
                    lSettingsValueChanged = true;
                }
                if (mView.AbsoluteTimeMode != mMainDialog.Settings.GeneralSettings.AbsoluteTimeMode)
                {
                    mMainDialog.Settings.GeneralSettings.AbsoluteTimeMode = mView.AbsoluteTimeMode;
                    lSettingsValueChanged = true;
                }
                // Compared as int; the view maps its radio buttons to TraceSignalSortCriteria
                // values.
                if (mView.SignalSortCriteria != mMainDialog.Settings.GeneralSettings.SignalSortCriteria)
                {
                    mMainDialog.Settings.GeneralSettings.SignalSortCriteria = mView.SignalSortCriteria;
                    lSettingsValueChanged = true;
                }
                if (mView.EventFading != mMainDialog.Settings.GeneralSettings.EventFadingEnabled)
                {
                    mMainDialog.Settings.GeneralSettings.EventFadingEnabled = mView.EventFading;
                    lSettingsValueChanged = true;
                }
                if (mView.ByteFading != mMainDialog.Settings.GeneralSettings.ByteFadingEnabled)
                {
                    mMainDialog.Settings.GeneralSettings.ByteFadingEnabled = mView.ByteFading;
                    lSettingsValueChanged = true;
                }
            }

            return lSettingsValueChanged;
        }

        /// <summary>
        /// Nothing to roll back here: settings change only in SavePageData, and unsaved edits exist
        /// only in the view.
        /// </summary>
        public virtual void CancelPageData()
        {
        }

        public System.Windows.Forms.Control ConfigurationPageView
        {
            get
            {
                // Creates and fills the view once; later calls return the same instance, so the
                // user's edits stay in it until SavePageData reads them.
                if (mView == null)
                {
                    mView = new PageGeneralCfgView();

                    // Without settings, the view keeps its designer defaults.
                    if (mMainDialog != null && mMainDialog.Settings != null && mMainDialog.Settings.GeneralSettings != null)
                    {
                        // set the dialog input data
                        mView.ContinuousMode = mMainDialog.Settings.GeneralSettings.ContinuousMode;
                        mView.FixedModeEnabled = mMainDialog.Settings.GeneralSettings.FixedModeEnabled;
                        mView.AbsoluteTimeMode = mMainDialog.Settings.GeneralSettings.AbsoluteTimeMode;
                        mView.SignalSortCriteria = mMainDialog.Settings.GeneralSettings.SignalSortCriteria;
                        mView.EventFading = mMainDialog.Settings.GeneralSettings.EventFadingEnabled;
                        mView.ByteFading = mMainDialog.Settings.GeneralSettings.ByteFadingEnabled;
                        mView.SigSortingEnabled = mMainDialog.Settings.GeneralSettings.SignalSortingEnabled;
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
        /// Nulling the view lets a later ConfigurationPageView call build a new one, and makes
        /// SavePageData report no change in the meantime.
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
