/*
 * Edits the SPI ECU page. Selecting a signal in the tree loads its data. The bit position box
 * writes the assigned signal's BitPosition. The polarity combo sets the clock polarity and phase
 * of the channel selected in the channel combo. Each edit except the tree selection marks the
 * document modified.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using JaldaNex.Sensor.Serializer;

namespace ZenraRo.SensorConfigurator
{
    public partial class SettingsPageEcuSpi : SettingsTabPage
    {
        // inherits SettingsTabPage => Init()
        #region Main

        public SettingsPageEcuSpi()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void mSignalTree_SelectionChanged(object sender, EventArgs e)
        {
            LoadDefinedSignalData(GetSelectedSignal(SignalTree));
        }

        private void BitPosition_ValueChanged(object sender, EventArgs e)
        {
            if (AssignedSignal != null)
                AssignedSignal.BitPosition = (byte)(mNumSignalBitPosition.Value - NumericDeltaPositions);
            SetDocumentModified(true);
        }

        private void mCbxPolarity_SelectedValueChanged(object sender, EventArgs e)
        {
            Debug.Assert(mCbxChannels.SelectedItem != null);
            // The selected combo item is found by reference in mChannels, and its position is then
            // used to fetch the same channel for the update.
            int ch = mChannels.IndexOf((SpiSlaveChannel)(mCbxChannels.SelectedItem));
            PrepareForChannel(mCbxPolarity.SelectedIndex, mCbxPolarity.Items.Count, (SpiSlaveChannel)mChannels[ch]);
            SetDocumentModified(true);
        }
        #endregion

        #region Local Methods/Functions

        private void PrepareForChannel(int index, int count, SpiSlaveChannel channel)
        {
            Debug.Assert(index < count);
            // The index gives polarity as the high bit and phase as the low bit: 0 gives 0/0, 1
            // gives 0/1, 2 gives 1/0 and 3 gives 1/1. Any other index leaves both fields
            // unchanged; the assert only checks that the index is below the item count.
            switch (index)
            {
                case 0:
                    channel.ClockPolarity = 0;
                    channel.ClockPhase = 0;
                    break;
                case 1:
                    channel.ClockPolarity = 0;
                    channel.ClockPhase = 1;
                    break;
                case 2:
                    channel.ClockPolarity = 1;
                    channel.ClockPhase = 0;
                    break;
                case 3:
                    channel.ClockPolarity = 1;
                    channel.ClockPhase = 1;
                    break;
            }
        }

        #endregion
    }
}
