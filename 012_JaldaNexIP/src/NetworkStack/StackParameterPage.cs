/*
 * Shows and edits a stack configuration's TCP delayed-ack and routing flags. ReloadData must run
 * before StoreData, which writes into the configuration kept by ReloadData and always returns
 * true.
 */
using System.Windows.Forms;

using Vector.Common.Forms;

namespace JaldaNex.IP.NetworkStack
{
	public partial class StackParameterPage : UserControl
	{
        private NetworkStackConfiguration mConfiguration = null;

		public StackParameterPage()
		{
			InitializeComponent();
		}

		public void ReloadData(NetworkStackConfiguration configuration)
		{
			mConfiguration = configuration;

            mTcpDelayedAck.Checked = mConfiguration.TcpDelayedAckEnabled;

            // Routing is offered only with more than one application channel or VLANs on the first
            // channel, and only when the stack type matches the selection (CANwin/CANwin or
            // Node/Node). Example: one channel without VLANs gives a disabled, unchecked box, so
            // StoreData then writes false.
            mRoutingCheckBox.Enabled = ((mConfiguration.ApplicationChannelCount > 1 || (mConfiguration.Channels.Count > 0 && mConfiguration.Channels[0].Vlans.Count > 0)) 
                && (mConfiguration.StackType == StackType.CANwinNetworkStack && mConfiguration.StackSelection == StackSelection.CANwinNetworkStack || (mConfiguration.StackType == StackType.NodeNetworkStack && mConfiguration.StackSelection == StackSelection.NodeNetworkStack)));
            if (mRoutingCheckBox.Enabled)
            {
                mRoutingCheckBox.Checked = mConfiguration.RoutingEnabled;
            }
            else
            {
                mRoutingCheckBox.Checked = false;
            }
		}

		public bool StoreData(NetworkStackConfiguration configuration)
		{
            mConfiguration.TcpDelayedAckEnabled = mTcpDelayedAck.Checked;
            mConfiguration.RoutingEnabled = mRoutingCheckBox.Checked;
			return true;
		}
    }
}
