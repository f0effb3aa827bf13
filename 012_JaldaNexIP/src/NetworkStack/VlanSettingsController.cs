using System.Windows.Forms;

namespace JaldaNex.IP.NetworkStack
{
    /// <summary>
    /// Controller of the VLAN page (add, remove, ID and priority of the VLANs).
    /// </summary>
    public class VlanSettingsController : StackConfigurationPageController
    {
        private VlanSettingsPage mPage;
        private NetworkStackDialog mDialog;

        public VlanSettingsController(NetworkStackConfiguration configuration, NetworkStackDialog dialog) : base(configuration)
        {
            mDialog = dialog;
        }

        public override uint Order
        {
            get { return 2; }
        }

        public override uint HelpID
        {
            get { return 259; }
        }

        public override string PageName
        {
            get { return "VLANs"; }
        }

        public override Control ConfigurationPageView
        {
            get { return Page; }
        }

        private VlanSettingsPage Page
        {
            get
            {
                if (mPage == null)
                {
                    mPage = new VlanSettingsPage();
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
            Page.ReloadData(mConfiguration, mDialog);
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
