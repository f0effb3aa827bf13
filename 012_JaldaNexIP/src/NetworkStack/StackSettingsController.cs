using System.Windows.Forms;

namespace JaldaNex.IP.NetworkStack
{
    /// <summary>
    /// Controller of the settings page of a channel or VLAN (MAC, IPv4/IPv6 addresses, configuration method, MTU).
    /// </summary>
    public class StackSettingsController : StackConfigurationPageController
    {
        private StackSettingsPage mPage;
        private NetworkStackChannelConfiguration mChannel;

        public StackSettingsController(NetworkStackConfiguration configuration, NetworkStackChannelConfiguration channel) : base(configuration)
        {
            mChannel = channel;
        }

        /// <summary>The channel or VLAN the page edits.</summary>
        public NetworkStackChannelConfiguration ChannelConfiguration
        {
            get { return mChannel; }
        }

        public override uint Order
        {
            get { return 3; }
        }

        public override uint HelpID
        {
            get { return 259; }
        }

        public override string PageName
        {
            get
            {
                VlanConfiguration vlan = mChannel as VlanConfiguration;
                return (vlan != null) ? vlan.VlanName : mChannel.Name;
            }
        }

        public override Control ConfigurationPageView
        {
            get { return Page; }
        }

        private StackSettingsPage Page
        {
            get
            {
                if (mPage == null)
                {
                    mPage = new StackSettingsPage();
                }
                return mPage;
            }
        }

        public override bool SavePageData()
        {
            return Page.StoreData(mConfiguration, mChannel);
        }

        public override void CancelPageData()
        {
        }

        public override void OnViewOpening()
        {
            Page.ReloadData(mConfiguration, mChannel);
        }

        public override void OnViewOpened()
        {
        }

        public override bool OnViewClosing(DialogResult closingReason)
        {
            return closingReason != DialogResult.OK || Page.StoreData(mConfiguration, mChannel);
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
