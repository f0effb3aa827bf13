/*
 * Edits a PSI5 sensor channel. LoadChannel copies SensorChannel's message ID, layout, scaling,
 * unit, replay flag, startup time and stimulation source into the controls, then loads the signal
 * list. Numeric edits mark the document modified and refresh the signal tree. The browse button
 * reads a user stimulation file, takes the data for this channel's index and stores it in the
 * channel's UserStimulation, creating that object on first use.
 */
using System;
using System.Windows.Forms;
using System.IO;
using JaldaNex.Sensor.Serializer;
using ZenraRo.SensorConfigurator.Resources.Strings;

namespace ZenraRo.SensorConfigurator
{
    /// <summary>
    /// Partial class to edit sensor configuration
    /// </summary>
    public partial class SettingsPageSensorPsi5 : SettingsTabPage
    {
        #region Main

        /// <summary>
        /// Constructor
        /// </summary>
        public SettingsPageSensorPsi5()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void mNum_ValueChanged(object sender, EventArgs e)
        {
            SetDocumentModified(true);
            UpdateSignalTree();
        }

        private void mBtnStimSourceBrowse_Click(object sender, EventArgs e)
        {
            if (mOpenStimFileDlg.ShowDialog() == DialogResult.OK)
            {
                // A new reader replaces mFileReader for each chosen file. GatherStimData must run
                // before RetrieveChannelData, which returns the data gathered for the same channel
                // index.
                mFileReader = new UserStimFileReader();
                mFileReader.GatherStimData(mOpenStimFileDlg.FileName, SensorChannel.ChannelIndex);

                ushort[] userArray = mFileReader.RetrieveChannelData(SensorChannel.ChannelIndex);

                if (SensorChannel.UserStimulation == null)
                {
                    SensorChannel.UserStimulation = new UserStimulation();
                }

                SensorChannel.UserStimulation.SetStimData(userArray);
                // The text box shows only the file name, while LoadChannel shows the channel's
                // UserStimulationFilePath.
                mTxtStimDataSource.SetCtrlValue(Path.GetFileName(mOpenStimFileDlg.FileName));
                SetDocumentModified(true);
            }
        }

        #endregion

        #region Local Methods/Functions

        private void LoadChannel()
        {
            mNumMessageId.SetCtrlValue(SensorChannel.Identifier);
            mNumLayoutOffset.SetCtrlValue(SensorChannel.DataOffset);
            mNumLayoutLength.SetCtrlValue(SensorChannel.DataLength);
            mNumInitValue.SetCtrlValue(SensorChannel.InitialValue);
            mCbxDataRegion.SetCtrlValue(SensorChannel.DataSource.ToString());
            mNumFactor.SetCtrlValue(SensorChannel.Factor);
            mNumOffset.SetCtrlValue(SensorChannel.Offset);
            mChkSigned.Checked = SensorChannel.IsSigned;
            mTxtUnit.SetCtrlValue(SensorChannel.Unit);
            mChkReplayFileData.Checked = SensorChannel.StimFileBypassSensor;
            mNumMaxStartupTime.SetCtrlValue(SensorChannel.StartupTime);
            // Channels with a user source show their stimulation file path; any other source shows
            // the description text of its ChannelSource value.
            if (SensorChannel.ChannelSource == GenericChannel.ChannelType.ChannelUser)
            {
                mTxtStimDataSource.SetCtrlValue(SensorChannel.UserStimulationFilePath);
            }
            else
            {
                mTxtStimDataSource.SetCtrlValue(EnumDescription.Get(SensorChannel.ChannelSource));
            }

            LoadSignalList();
        }

        #endregion
    }
}
