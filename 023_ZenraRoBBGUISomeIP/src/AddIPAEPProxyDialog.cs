/*
 * Collects an endpoint's IP address, prefix, VLAN ID and UDP/TCP ports in a modal dialog and
 * exposes them through read-only properties for the caller to read after it closes. The
 * constructor seeds defaults from the binding wrapper's Ethernet segment list. The OK handler
 * validates the inputs and stores the parsed values in the backing fields. On any rejected input
 * it sets DialogResult to None, so the OK button's preset result does not close the dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
using ZenraRo.BBGUI.SomeIP.Properties;

namespace ZenraRo.BBGUI.SomeIP
{
    internal partial class AddIPAEPProxyDialog : Form
    {
        private SOMEIPBindingWrapper mSomeIPBindingWrapper;
        private uint mVlanID;
        private uint mPrefix;
        private string mIPAddress;
        private uint mUdpPort;
        private uint mTcpPort;

        public AddIPAEPProxyDialog(SOMEIPBindingWrapper someIPBindingWrapper)
        {
            InitializeComponent();
            mSomeIPBindingWrapper = someIPBindingWrapper;
            mPrefix = 32;
            mIPAddress = string.Empty;

            // VLAN ID defaults to the first segment's VLAN ID, or to 1 when the segment list is
            // empty; the combo text is set before its items are filled below.
            VEthernetSegment segment = null;
            if (mSomeIPBindingWrapper.EthernetSegmentList.Count > 0)
            {
                segment = mSomeIPBindingWrapper.EthernetSegmentList.First() as VEthernetSegment;
            }
            mVlanID = segment != null ? segment.VLANID : 1;
            mComboBoxEditVLANId.Text = mVlanID.ToString();
            mUdpPort = 0;
            mTcpPort = 0;

            // Every segment in the list is cast to VEthernetSegment, and its VLAN ID becomes one
            // combo entry.
            foreach (ModelItemBase item in mSomeIPBindingWrapper.EthernetSegmentList)
            {
                mComboBoxEditVLANId.Properties.Items.Add((item as VEthernetSegment).VLANID);
            }
        }

        internal uint Prefix
        {
            get { return mPrefix; }
        }

        internal string IPAddress
        {
            get { return mIPAddress; }
        }

        internal uint VLANID
        {
            get { return mVlanID; }
        }

        internal uint UDPPort
        {
            get { return mUdpPort; }
        }

        internal uint TCPPort
        {
            get { return mTcpPort; }
        }

        private void mBtnOk_Click(object sender, EventArgs e)
        {
            // Address and prefix are required, but only one of the two ports needs text; an empty
            // port parses to 0 below.
            if (string.IsNullOrWhiteSpace(mIPAddressControl.Text)
                || string.IsNullOrWhiteSpace(mTextEditPrefix.Text)
                || (string.IsNullOrWhiteSpace(mTextEditUDPPort.Text) && string.IsNullOrWhiteSpace(mTextEditTCPPort.Text)))
            {
                MessageBox.Show(this, Resources.StrWarningAEPCreationMissingInputData, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                DialogResult = DialogResult.None;
                return;
            }

            string ipAddress;
            // The address may be IPv4 or IPv6; ipAddress receives the output of whichever
            // validator succeeded, and that value is what gets stored.
            if ((SomeIPUtilities.ValitadeIPv4(mIPAddressControl.Text, out ipAddress) || SomeIPUtilities.ValitadeIPv6(mIPAddressControl.Text, out ipAddress))
                && SomeIPUtilities.ValidateIfNumber(mComboBoxEditVLANId.Text)
                && SomeIPUtilities.ValidateIfNumber(mTextEditTCPPort.Text)
                && SomeIPUtilities.ValidateIfNumber(mTextEditUDPPort.Text)
                && SomeIPUtilities.ValidateIfNumber(mTextEditPrefix.Text))
            {
                // The fields are overwritten here, before the range and prefix checks, so they
                // keep the new values even when the dialog is then held open.
                mIPAddress = ipAddress;
                uint.TryParse(mComboBoxEditVLANId.Text, out mVlanID);
                uint.TryParse(mTextEditPrefix.Text, out mPrefix);
                // A VLAN ID of 0 shows the warning but does not return, so the port and prefix
                // checks still run afterwards.
                if (mVlanID == 0)
                {
                    ShowMessageBoxVerifyValues();
                }
                uint.TryParse(mTextEditUDPPort.Text, out mUdpPort);
                uint.TryParse(mTextEditTCPPort.Text, out mTcpPort);

                if (!SomeIPUtilities.ValidatePortRanges(mUdpPort) || !SomeIPUtilities.ValidatePortRanges(mTcpPort))
                {
                    MessageBox.Show(this, string.Format(Resources.StrWarningAEPCreationPortRange, SomeIPUtilities.kMaxPortLimit), "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    DialogResult = DialogResult.None;
                    return;
                }

                if (!SomeIPUtilities.ValidatePrefix(mPrefix, ipAddress))
                {
                    ShowMessageBoxVerifyValues();
                }
            }
            else
            {
                ShowMessageBoxVerifyValues();
            }
        }

        /// <summary>
        /// Shows the wrong-input warning and cancels the close that the OK button would trigger;
        /// the caller decides whether to return.
        /// </summary>
        private void ShowMessageBoxVerifyValues()
        {
            MessageBox.Show(this, Resources.StrWarningAEPCreationWrongInputData, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            DialogResult = DialogResult.None;
        }
    }
}
