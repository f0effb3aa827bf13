/*
 * Shows a device's auto-connect flag and delay in a modal dialog and writes them back to the
 * device data only when OK is pressed, then marks the configuration dirty; Cancel changes nothing.
 */
using ZenraRo.XCPConfigurator.Application; using ZenraRo.XCPConfigurator.Model;
using System;
using System.Windows.Forms;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General {
    internal partial class VAutoConnectDialog : Form {
        private VDevice mDevice;

        internal VAutoConnectDialog(VDevice device) {
            InitializeComponent();
            mDevice = device;
            mConnect.Checked = mDevice.Data.AutoConnect;
            mDelay.Enabled = mConnect.Checked;
            mDelayMs.Enabled = mConnect.Checked;
            // A stored delay of 0 is shown as the delay option being off.
            mDelay.Checked = mDevice.Data.AutoConnectDelay != 0;
            mDelayMs.Text = mDevice.Data.AutoConnectDelay.ToString();
        }

        private void mConnect_CheckedChanged(object sender, EventArgs e) {
            mDelay.Enabled = mConnect.Checked;
            mDelayMs.Enabled = mConnect.Checked;
        }

        private void mOk_Click(object sender, EventArgs e) {
            mDevice.Data.AutoConnect = mConnect.Checked;
            if (mDelay.Checked) {
                UInt32 delay = 0;
                // Text such as "abc" or "-5" fails to parse and stores 0, the same as leaving the
                // delay unchecked.
                if (UInt32.TryParse(mDelayMs.Text, out delay)) {
                    mDevice.Data.AutoConnectDelay = delay;
                } else {
                    mDevice.Data.AutoConnectDelay = 0;
                }
            } else {
                mDevice.Data.AutoConnectDelay = 0;
            }

            // Records that the data changed.
            VCallbackProvider.Instance.SetDirty();

            DialogResult = DialogResult.OK;
            Close();
        }

    }
}
