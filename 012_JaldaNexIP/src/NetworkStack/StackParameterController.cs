using System.Windows.Forms;

namespace JaldaNex.IP.NetworkStack
{
    /// <summary>
    /// Controller of the stack parameter page (TCP delayed ACK, routing).
    /// </summary>
    public class StackParameterController : StackConfigurationPageController
    {
        private StackParameterPage mPage;

        public StackParameterController(NetworkStackConfiguration configuration) : base(configuration)
        {
        }

        public override uint Order
        {
            get { return 1; }
        }

        public override uint HelpID
        {
            get { return 259; }
        }

        public override string PageName
        {
            get { return "Parameters"; }
        }

        public override Control ConfigurationPageView
        {
            get { return Page; }
        }

        private StackParameterPage Page
        {
            get
            {
                if (mPage == null)
                {
                    mPage = new StackParameterPage();
                }
                return mPage;
            }
        }

        public override bool SavePageData()
        {
            return Page.StoreData(mConfiguration);
        }

        public override void CancelPageData()
        {
        }

        public override void OnViewOpening()
        {
            Page.ReloadData(mConfiguration);
        }

        public override void OnViewOpened()
        {
        }

        public override bool OnViewClosing(DialogResult closingReason)
        {
            return closingReason != DialogResult.OK || Page.StoreData(mConfiguration);
        }

        public override void OnViewClosed()
        {
        }

        public override void Dispose()
        {
            if (mPage != null)
            {
                mPage.Dispose();
                mPage = null;
            }
        }
    }
}
