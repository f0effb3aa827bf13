/*
 * Shows the settings of one I2C frame channel on a tab page and reloads them after every edit.
 * Each value, selection or check change marks the document modified and calls LoadChannel.
 * LoadChannel casts the channel at mChannel to I2CFrameChannel and copies its level, voltages, bit
 * rate and read/write lengths into the controls. It then fills the signal lists and rebuilds the
 * frame tree from the master's I2C frames.
 */
using System;
using System.Windows.Forms;
using JaldaNex.Sensor.Serializer;
using SK = JaldaNex.Sensor.Serializer.Constants;

namespace ZenraRo.SensorConfigurator
{
    public partial class SettingsPageChannelI2C : SettingsTabPage
    {
        #region Main

        public SettingsPageChannelI2C()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void mNum_ValueChanged(object sender, EventArgs e)
        {
            SetDocumentModified(true);
            LoadChannel();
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
            // The cast needs the entry at mChannel to be an I2CFrameChannel; any other channel
            // type throws InvalidCastException.
            StimChannel channel = mChannels[mChannel];
            I2CFrameChannel i2CChannel = (I2CFrameChannel)channel;

            mChkLowLevel.SetCtrlValue(i2CChannel.LowLevel);
            mNumHighVoltage.SetCtrlValue(i2CChannel.HighVoltageLevel);
            mNumLowVoltage.SetCtrlValue(i2CChannel.LowVoltageLevel);
            mCbxBitrate.SetCtrlValue(i2CChannel.BitRate);
            mNumReadLength.SetCtrlValue(i2CChannel.ReadLength);
            mNumWriteLength.SetCtrlValue(i2CChannel.WriteLength);

            // Every channel except the first in mChannels goes to the connected-signal list. With
            // three channels the array has length 2 and holds mChannels[1] and mChannels[2]. This
            // needs at least one channel, since a negative array size throws.
            StimChannel[] connectedChannels = new StimChannel[mChannels.Count - 1];
            mChannels.CopyTo(1, connectedChannels, 0, mChannels.Count - 1);
            LoadConnectedSignalList(connectedChannels);
            LoadFilteredSignalTree(new StimChannel[] { channel });
            mCbxChannels.SetCtrlValue(mChannel);

            // The frame tree is filled from the I2C frames held by the channel's Master.
            LoadCommonFrameData(mFrameTree, i2CChannel.Master.I2CFrames);
        }

        #endregion
    }
}
