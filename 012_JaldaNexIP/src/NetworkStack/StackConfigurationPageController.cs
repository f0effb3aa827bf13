using System.Windows.Forms;
using Vector.Common.Forms;

namespace JaldaNex.IP.NetworkStack
{
    /// <summary>
    /// Base of the controllers of the network stack dialog's pages: one page of one stack
    /// configuration, shown when its tree node is selected.
    /// </summary>
    public abstract class StackConfigurationPageController : IConfigurationPageController
    {
        /// <summary>
        /// The last page ID handed out; IDs are unique over all pages of the process.
        /// </summary>
        private static uint mLastPageID = 0;

        private readonly uint mPageID;

        /// <summary>
        /// The stack configuration the page edits.
        /// </summary>
        protected NetworkStackConfiguration mConfiguration;

        /// <summary>
        /// Creates the controller of a page of the given stack configuration.
        /// </summary>
        protected StackConfigurationPageController(NetworkStackConfiguration configuration)
        {
            mConfiguration = configuration;
            mPageID = ++mLastPageID;
        }

        /// <summary>Position among the sibling nodes of the tree (lower first).</summary>
        public abstract uint Order { get; }

        /// <summary>Help context ID of the page.</summary>
        public abstract uint HelpID { get; }

        /// <summary>Unique ID of the page.</summary>
        public virtual uint PageID
        {
            get { return mPageID; }
        }

        /// <summary>Text of the page's tree node.</summary>
        public abstract string PageName { get; }

        /// <summary>The stack configuration the page edits.</summary>
        public NetworkStackConfiguration StackConfiguration
        {
            get { return mConfiguration; }
        }

        /// <summary>The page's control.</summary>
        public abstract Control ConfigurationPageView { get; }

        /// <summary>Stores the page's data into the configuration.</summary>
        public abstract bool SavePageData();

        /// <summary>Drops the page's changes that are not stored yet.</summary>
        public abstract void CancelPageData();

        /// <summary>The page is about to be shown.</summary>
        public abstract void OnViewOpening();

        /// <summary>The page is shown.</summary>
        public abstract void OnViewOpened();

        /// <summary>The page is about to be left; false keeps it.</summary>
        public abstract bool OnViewClosing(DialogResult closingReason);

        /// <summary>The page was left.</summary>
        public abstract void OnViewClosed();

        public abstract void Dispose();
    }
}
