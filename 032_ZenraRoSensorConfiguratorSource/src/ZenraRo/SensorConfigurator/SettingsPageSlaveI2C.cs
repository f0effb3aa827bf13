/*
 * Shows one I2C filter channel, the slave side, on a tab page. LoadChannel casts the channel at
 * mChannel to I2CFilterChannel and shows its address mode, limiting address and general-call flag.
 * It then fills the connected-signal list from every channel but the first and rebuilds the frame
 * tree from the slave's I2C frames. Combo and check edits mark the document modified and reload.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using JaldaNex.Sensor.Serializer;
using SK = JaldaNex.Sensor.Serializer.Constants;

namespace ZenraRo.SensorConfigurator
{
    public partial class SettingsPageSlaveI2C : SettingsTabPage
    {
        #region Main

        public SettingsPageSlaveI2C()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Numeric edits only mark the document modified and, unlike combo and check edits, do not
        /// reload the controls.
        /// </summary>
        private void mNum_ValueChanged(object sender, EventArgs e)
        {
            SetDocumentModified(true);
        }

        private void mCbx_SelectedValueChanged(object sender, EventArgs e)
        {
            SetDocumentModified(true);
            LoadChannel();
        }

        private void mChk_CheckedChanged(object sender, EventArgs e)
        {
            SetDocumentModified(true);
            LoadChannel();
        }

        #endregion

        #region Local Methods/Functions

        private void LoadChannel()
        {
            StimChannel channel = mChannels[mChannel];
            I2CFilterChannel filterChannel = (I2CFilterChannel)channel;

            // A nonzero UseAddress7Bit selects the 7-bit label; zero selects the 10-bit label.
            mCbxAddressMode.SetCtrlValue((filterChannel.UseAddress7Bit != 0) ? SK.ParamValueBit7 : SK.ParamValueBit10);
            mNumAddress.SetCtrlValue(filterChannel.LimitingAddress);
            // The check box is ticked for any nonzero AcknowledgeGeneralCall; the assert expects
            // only 0 or 1.
            mChkAckGeneralCall.Checked  = (filterChannel.AcknowledgeGeneralCall != 0);
            Debug.Assert(filterChannel.AcknowledgeGeneralCall == 0 || filterChannel.AcknowledgeGeneralCall == 1);

            mCbxChannels.SetCtrlValue(mChannel);
            // The connected list skips mChannels[0]; with two channels it holds only mChannels[1].
            // At least one channel must exist, or the array size is negative and throws.
            StimChannel[] connectedChannels = new StimChannel[mChannels.Count - 1];
            mChannels.CopyTo(1, connectedChannels, 0, mChannels.Count - 1);
            LoadConnectedSignalList(connectedChannels);

            LoadCommonFrameData(mFrameTree, filterChannel.Slave.I2CFrames);
        }
        #endregion
    }
}
