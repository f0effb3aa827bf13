/*
 * Edits a SENT sensor channel. LoadChannel copies SensorChannel's message layout, scaling, nibble
 * order, pause, CRC and serial schemes, stimulation source and frame timing into the controls,
 * then loads the signal list. Numeric and combo edits mark the document modified and refresh the
 * signal tree. The browse button loads a user stimulation file for this channel's index into its
 * UserStimulation, creating that object when it is null.
 */
using DevExpress.XtraTreeList; //tree control
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using JaldaNex.Sensor.Serializer;
using JaldaNex.Sensor.Serializer.XmlFragments;
using ZenraRo.SensorConfigurator.Resources.Strings;
using SK = JaldaNex.Sensor.Serializer.Constants;

namespace ZenraRo.SensorConfigurator
{
    public partial class SettingsPageSensorSent : SettingsTabPage
    {
        // inherits SettingsTabPage => Init()
        #region Main

        /// <summary>
        /// Constructor for sensor settings
        /// </summary>
        public SettingsPageSensorSent()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Both change handlers set the modified flag first and then rebuild the signal tree, so
        /// the tree is redrawn on every single value change.
        /// </summary>
        private void IndividualControl_mNum_ValueChanged(object sender, EventArgs e)
        {
            SetDocumentModified(true);
            UpdateSignalTree();
        }

        private void IndividualControl_mCbx_Changed(object sender, EventArgs e)
        {
            SetDocumentModified(true);
            UpdateSignalTree();
        }

        private void mBtnStimArrayBrowse_Click(object sender, EventArgs e)
        {
            if (mOpenStimFileDlg.ShowDialog() == DialogResult.OK)
            {
                // A fresh reader replaces mFileReader on each browse. Data is gathered for the
                // channel's index before RetrieveChannelData returns that channel's samples as
                // ushort values.
                mFileReader = new UserStimFileReader();
                mFileReader.GatherStimData(mOpenStimFileDlg.FileName, SensorChannel.ChannelIndex);

                ushort[] userArray = mFileReader.RetrieveChannelData(SensorChannel.ChannelIndex);

                if (SensorChannel.UserStimulation == null)
                {
                    SensorChannel.UserStimulation = new UserStimulation();
                }

                // The samples are stored on the channel's UserStimulation, which the lines above
                // create on first use. The text box then gets just the file name without its
                // folder.
                SensorChannel.UserStimulation.SetStimData(userArray);
                mTxtStimDataSource.SetCtrlValue(Path.GetFileName(mOpenStimFileDlg.FileName));
                SetDocumentModified(true);
            }
        }

        #endregion

        #region Local Methods/Functions

        /// <summary>
        /// Used in Init()
        /// </summary>
        private void LoadChannel()
        {
            mNumMessageId.SetCtrlValue(SensorChannel.Identifier);
            mNumLayoutOffset.SetCtrlValue(SensorChannel.DataOffset);
            mNumLayoutLength.SetCtrlValue(SensorChannel.DataLength);
            mNumInitValue.SetCtrlValue(SensorChannel.InitialValue);
            mCbxDataRegion.SetCtrlValue(SensorChannel.DataSource.ToString());
            mCbxNibbleOrder.SetCtrlValue(SensorChannel.NibbleTransmissionOrder.ToString());
            mNumFactor.SetCtrlValue(SensorChannel.Factor);
            mNumOffset.SetCtrlValue(SensorChannel.Offset);
            mChkSigned.Checked = SensorChannel.IsSigned;
            mTxtUnit.SetCtrlValue(SensorChannel.Unit);
            mChkReplayFileData.Checked = SensorChannel.StimFileBypassSensor;
            mCbxPauseMode.SetCtrlValue(SensorChannel.SignalPauseScheme.ToString());
            mCbxCrcMode.SetCtrlValue(SensorChannel.CrcScheme.ToString());
            mCbxSerialMode.SetCtrlValue(SensorChannel.SerialMode.ToString());
            // A user-sourced channel shows its stimulation file path; any other source shows the
            // description of its ChannelSource value.
            if (SensorChannel.ChannelSource == GenericChannel.ChannelType.ChannelUser)
            {
                mTxtStimDataSource.SetCtrlValue(SensorChannel.UserStimulationFilePath);
            }
            else
            {
                mTxtStimDataSource.SetCtrlValue(EnumDescription.Get(SensorChannel.ChannelSource));
            }

            // The SENT frame timing values are loaded after the source text. The start delay box
            // shows the channel's FrameStartOffset.
            mNumDataNibbles.SetCtrlValue(SensorChannel.NibbleDataCount);
            mNumTickTime.SetCtrlValue(SensorChannel.TickTime);
            mNumSupplyTriggerLevel.SetCtrlValue(SensorChannel.SupplyVoltageTriggerMode);
            mNumLowTicks.SetCtrlValue(SensorChannel.LowTicks);
            mNumPauseTicks.SetCtrlValue(SensorChannel.PauseTicks);
            mNumStartDelay.SetCtrlValue(SensorChannel.FrameStartOffset);

            LoadSignalList();
        }

        #endregion
    }
}
