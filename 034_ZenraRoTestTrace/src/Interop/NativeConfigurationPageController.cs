using System.Windows.Forms;
using Vector.Common.Forms;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// Puts a configuration page of the native side into the configuration dialog. Its help ID is 0,
    /// so the dialog asks the page itself for help.
    /// </summary>
    public class NativeConfigurationPageController : IConfigurationPageController
    {
        private INativeConfigurationPageHolder mPageHolder;

        public NativeConfigurationPageController(INativeConfigurationPageHolder pageHolder)
        {
            mPageHolder = pageHolder;
        }

        public uint PageID { get; set; }

        public uint HelpID
        {
            get { return 0; }
        }

        public Control ConfigurationPageView
        {
            get { return mPageHolder.PageControl; }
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
        { }

        public void OnViewOpened()
        { }

        public bool OnViewClosing(DialogResult closingReason)
        {
            return true;
        }

        public void OnViewClosed()
        { }

        /// <summary>
        /// Shows the native page's help; true when it did.
        /// </summary>
        public bool ShowHelp()
        {
            return mPageHolder.ShowHelp();
        }

        /// <summary>
        /// Takes the native page's control out of the dialog, so that closing the dialog does not
        /// dispose it.
        /// </summary>
        public void DetachFromParent()
        {
            Control page = mPageHolder.PageControl;
            if (page != null && page.Parent != null)
            {
                page.Parent.Controls.Remove(page);
            }
        }

        /// <summary>
        /// The native page belongs to the native side and is not disposed here.
        /// </summary>
        public void Dispose()
        { }
    }
}
