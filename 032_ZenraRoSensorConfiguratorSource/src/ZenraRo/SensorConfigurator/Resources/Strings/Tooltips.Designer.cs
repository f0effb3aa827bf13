using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ZenraRo.SensorConfigurator.Resources.Strings
{
    /// <summary>
    /// Strongly typed access to the localized tooltip texts and titles.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class Tooltips
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Tooltips()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ZenraRo.SensorConfigurator.Resources.Strings.Tooltips", typeof(Tooltips).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static string Get(string key)
        {
            return ResourceManager.GetString(key, resourceCulture);
        }

        #region InitDataDialog

        internal static string InitDataDialog_mCbxManufacturer { get { return Get("InitDataDialog_mCbxManufacturer"); } }
        internal static string InitDataDialog_mCbxManufacturer_title { get { return Get("InitDataDialog_mCbxManufacturer_title"); } }
        internal static string InitDataDialog_mCbxRevision { get { return Get("InitDataDialog_mCbxRevision"); } }
        internal static string InitDataDialog_mCbxRevision_title { get { return Get("InitDataDialog_mCbxRevision_title"); } }
        internal static string InitDataDialog_mCbxSensorType { get { return Get("InitDataDialog_mCbxSensorType"); } }
        internal static string InitDataDialog_mCbxSensorType_title { get { return Get("InitDataDialog_mCbxSensorType_title"); } }
        internal static string InitDataDialog_mNumInitCodeSensor { get { return Get("InitDataDialog_mNumInitCodeSensor"); } }
        internal static string InitDataDialog_mNumInitCodeSensor_title { get { return Get("InitDataDialog_mNumInitCodeSensor_title"); } }
        internal static string InitDataDialog_mNumInitCodeVehicle { get { return Get("InitDataDialog_mNumInitCodeVehicle"); } }
        internal static string InitDataDialog_mNumInitCodeVehicle_title { get { return Get("InitDataDialog_mNumInitCodeVehicle_title"); } }
        internal static string InitDataDialog_mNumInitDateDay { get { return Get("InitDataDialog_mNumInitDateDay"); } }
        internal static string InitDataDialog_mNumInitDateDay_title { get { return Get("InitDataDialog_mNumInitDateDay_title"); } }
        internal static string InitDataDialog_mNumInitDateMonth { get { return Get("InitDataDialog_mNumInitDateMonth"); } }
        internal static string InitDataDialog_mNumInitDateMonth_title { get { return Get("InitDataDialog_mNumInitDateMonth_title"); } }
        internal static string InitDataDialog_mNumInitDateYear { get { return Get("InitDataDialog_mNumInitDateYear"); } }
        internal static string InitDataDialog_mNumInitDateYear_title { get { return Get("InitDataDialog_mNumInitDateYear_title"); } }
        internal static string InitDataDialog_mNumInitNibbleCount { get { return Get("InitDataDialog_mNumInitNibbleCount"); } }
        internal static string InitDataDialog_mNumInitNibbleCount_title { get { return Get("InitDataDialog_mNumInitNibbleCount_title"); } }
        internal static string InitDataDialog_mNumInitRepeats { get { return Get("InitDataDialog_mNumInitRepeats"); } }
        internal static string InitDataDialog_mNumInitRepeats_title { get { return Get("InitDataDialog_mNumInitRepeats_title"); } }
        internal static string InitDataDialog_mNumInitSensorParam { get { return Get("InitDataDialog_mNumInitSensorParam"); } }
        internal static string InitDataDialog_mNumInitSensorParam_title { get { return Get("InitDataDialog_mNumInitSensorParam_title"); } }
        internal static string InitDataDialog_mTxtInitSpecificData { get { return Get("InitDataDialog_mTxtInitSpecificData"); } }
        internal static string InitDataDialog_mTxtInitSpecificData_title { get { return Get("InitDataDialog_mTxtInitSpecificData_title"); } }

        #endregion

        #region SettingsControlSlaveSpi

        internal static string SettingsControlSlaveSpi_mNumFrequency { get { return Get("SettingsControlSlaveSpi_mNumFrequency"); } }
        internal static string SettingsControlSlaveSpi_mNumFrequency_title { get { return Get("SettingsControlSlaveSpi_mNumFrequency_title"); } }
        internal static string SettingsControlSlaveSpi_mNumWaitAfterActive { get { return Get("SettingsControlSlaveSpi_mNumWaitAfterActive"); } }
        internal static string SettingsControlSlaveSpi_mNumWaitAfterActive_title { get { return Get("SettingsControlSlaveSpi_mNumWaitAfterActive_title"); } }
        internal static string SettingsControlSlaveSpi_mNumWaitBeforeActive { get { return Get("SettingsControlSlaveSpi_mNumWaitBeforeActive"); } }
        internal static string SettingsControlSlaveSpi_mNumWaitBeforeActive_title { get { return Get("SettingsControlSlaveSpi_mNumWaitBeforeActive_title"); } }
        internal static string SettingsControlSlaveSpi_mNumWaitInactive { get { return Get("SettingsControlSlaveSpi_mNumWaitInactive"); } }
        internal static string SettingsControlSlaveSpi_mNumWaitInactive_title { get { return Get("SettingsControlSlaveSpi_mNumWaitInactive_title"); } }

        #endregion

        #region SettingsPageChannelI2C

        internal static string SettingsPageChannelI2C_mCbxBitrate { get { return Get("SettingsPageChannelI2C_mCbxBitrate"); } }
        internal static string SettingsPageChannelI2C_mCbxBitrate_title { get { return Get("SettingsPageChannelI2C_mCbxBitrate_title"); } }
        internal static string SettingsPageChannelI2C_mChkLowLevel { get { return Get("SettingsPageChannelI2C_mChkLowLevel"); } }
        internal static string SettingsPageChannelI2C_mChkLowLevel_title { get { return Get("SettingsPageChannelI2C_mChkLowLevel_title"); } }
        internal static string SettingsPageChannelI2C_mNumHighVoltage { get { return Get("SettingsPageChannelI2C_mNumHighVoltage"); } }
        internal static string SettingsPageChannelI2C_mNumHighVoltage_title { get { return Get("SettingsPageChannelI2C_mNumHighVoltage_title"); } }
        internal static string SettingsPageChannelI2C_mNumLowVoltage { get { return Get("SettingsPageChannelI2C_mNumLowVoltage"); } }
        internal static string SettingsPageChannelI2C_mNumLowVoltage_title { get { return Get("SettingsPageChannelI2C_mNumLowVoltage_title"); } }
        internal static string SettingsPageChannelI2C_mNumReadLength { get { return Get("SettingsPageChannelI2C_mNumReadLength"); } }
        internal static string SettingsPageChannelI2C_mNumReadLength_title { get { return Get("SettingsPageChannelI2C_mNumReadLength_title"); } }
        internal static string SettingsPageChannelI2C_mNumWriteLength { get { return Get("SettingsPageChannelI2C_mNumWriteLength"); } }
        internal static string SettingsPageChannelI2C_mNumWriteLength_title { get { return Get("SettingsPageChannelI2C_mNumWriteLength_title"); } }

        #endregion

        #region SettingsPageChannelPsi5

        internal static string SettingsPageChannelPsi5_mCbxBitrate { get { return Get("SettingsPageChannelPsi5_mCbxBitrate"); } }
        internal static string SettingsPageChannelPsi5_mCbxBitrate_title { get { return Get("SettingsPageChannelPsi5_mCbxBitrate_title"); } }
        internal static string SettingsPageChannelPsi5_mCbxChannels { get { return Get("SettingsPageChannelPsi5_mCbxChannels"); } }
        internal static string SettingsPageChannelPsi5_mCbxChannels_title { get { return Get("SettingsPageChannelPsi5_mCbxChannels_title"); } }
        internal static string SettingsPageChannelPsi5_mCbxMode { get { return Get("SettingsPageChannelPsi5_mCbxMode"); } }
        internal static string SettingsPageChannelPsi5_mCbxMode_title { get { return Get("SettingsPageChannelPsi5_mCbxMode_title"); } }
        internal static string SettingsPageChannelPsi5_mNumCurrentIdle { get { return Get("SettingsPageChannelPsi5_mNumCurrentIdle"); } }
        internal static string SettingsPageChannelPsi5_mNumCurrentIdle_title { get { return Get("SettingsPageChannelPsi5_mNumCurrentIdle_title"); } }
        internal static string SettingsPageChannelPsi5_mNumCurrentSend { get { return Get("SettingsPageChannelPsi5_mNumCurrentSend"); } }
        internal static string SettingsPageChannelPsi5_mNumCurrentSend_title { get { return Get("SettingsPageChannelPsi5_mNumCurrentSend_title"); } }
        internal static string SettingsPageChannelPsi5_mNumCycleTime { get { return Get("SettingsPageChannelPsi5_mNumCycleTime"); } }
        internal static string SettingsPageChannelPsi5_mNumCycleTime_title { get { return Get("SettingsPageChannelPsi5_mNumCycleTime_title"); } }
        internal static string SettingsPageChannelPsi5_mNumStartDelay { get { return Get("SettingsPageChannelPsi5_mNumStartDelay"); } }
        internal static string SettingsPageChannelPsi5_mNumStartDelay_title { get { return Get("SettingsPageChannelPsi5_mNumStartDelay_title"); } }
        internal static string SettingsPageChannelPsi5_mNumSupVoltageTrigger { get { return Get("SettingsPageChannelPsi5_mNumSupVoltageTrigger"); } }
        internal static string SettingsPageChannelPsi5_mNumSupVoltageTrigger_title { get { return Get("SettingsPageChannelPsi5_mNumSupVoltageTrigger_title"); } }
        internal static string SettingsPageChannelPsi5_mNumSyncVoltageTriggerLevel { get { return Get("SettingsPageChannelPsi5_mNumSyncVoltageTriggerLevel"); } }
        internal static string SettingsPageChannelPsi5_mNumSyncVoltageTriggerLevel_title { get { return Get("SettingsPageChannelPsi5_mNumSyncVoltageTriggerLevel_title"); } }
        internal static string SettingsPageChannelPsi5_mPathStimFile { get { return Get("SettingsPageChannelPsi5_mPathStimFile"); } }
        internal static string SettingsPageChannelPsi5_mPathStimFile_title { get { return Get("SettingsPageChannelPsi5_mPathStimFile_title"); } }

        #endregion

        #region SettingsPageChannelSent / Spi

        internal static string SettingsPageChannelSent_mCbxChannels { get { return Get("SettingsPageChannelSent_mCbxChannels"); } }
        internal static string SettingsPageChannelSent_mCbxChannels_title { get { return Get("SettingsPageChannelSent_mCbxChannels_title"); } }
        internal static string SettingsPageChannelSent_mPathStimFile { get { return Get("SettingsPageChannelSent_mPathStimFile"); } }
        internal static string SettingsPageChannelSent_mPathStimFile_title { get { return Get("SettingsPageChannelSent_mPathStimFile_title"); } }
        internal static string SettingsPageChannelSpi_mNumHighVoltage { get { return Get("SettingsPageChannelSpi_mNumHighVoltage"); } }
        internal static string SettingsPageChannelSpi_mNumHighVoltage_title { get { return Get("SettingsPageChannelSpi_mNumHighVoltage_title"); } }
        internal static string SettingsPageChannelSpi_mNumLowVoltage { get { return Get("SettingsPageChannelSpi_mNumLowVoltage"); } }
        internal static string SettingsPageChannelSpi_mNumLowVoltage_title { get { return Get("SettingsPageChannelSpi_mNumLowVoltage_title"); } }

        #endregion

        #region SettingsPageChannelUart

        internal static string SettingsPageChannelUart_mCbxBaudrate { get { return Get("SettingsPageChannelUart_mCbxBaudrate"); } }
        internal static string SettingsPageChannelUart_mCbxBaudrate_title { get { return Get("SettingsPageChannelUart_mCbxBaudrate_title"); } }
        internal static string SettingsPageChannelUart_mCbxChannels { get { return Get("SettingsPageChannelUart_mCbxChannels"); } }
        internal static string SettingsPageChannelUart_mCbxChannels_title { get { return Get("SettingsPageChannelUart_mCbxChannels_title"); } }
        internal static string SettingsPageChannelUart_mCbxDataBits { get { return Get("SettingsPageChannelUart_mCbxDataBits"); } }
        internal static string SettingsPageChannelUart_mCbxDataBits_title { get { return Get("SettingsPageChannelUart_mCbxDataBits_title"); } }
        internal static string SettingsPageChannelUart_mCbxParity { get { return Get("SettingsPageChannelUart_mCbxParity"); } }
        internal static string SettingsPageChannelUart_mCbxParity_title { get { return Get("SettingsPageChannelUart_mCbxParity_title"); } }
        internal static string SettingsPageChannelUart_mCbxStopBits { get { return Get("SettingsPageChannelUart_mCbxStopBits"); } }
        internal static string SettingsPageChannelUart_mCbxStopBits_title { get { return Get("SettingsPageChannelUart_mCbxStopBits_title"); } }
        internal static string SettingsPageChannelUart_mNumHighVoltage { get { return Get("SettingsPageChannelUart_mNumHighVoltage"); } }
        internal static string SettingsPageChannelUart_mNumHighVoltage_title { get { return Get("SettingsPageChannelUart_mNumHighVoltage_title"); } }
        internal static string SettingsPageChannelUart_mNumTimeBytes { get { return Get("SettingsPageChannelUart_mNumTimeBytes"); } }
        internal static string SettingsPageChannelUart_mNumTimeBytes_title { get { return Get("SettingsPageChannelUart_mNumTimeBytes_title"); } }
        internal static string SettingsPageChannelUart_mRadCustom { get { return Get("SettingsPageChannelUart_mRadCustom"); } }
        internal static string SettingsPageChannelUart_mRadCustom_title { get { return Get("SettingsPageChannelUart_mRadCustom_title"); } }
        internal static string SettingsPageChannelUart_mRadRs232 { get { return Get("SettingsPageChannelUart_mRadRs232"); } }
        internal static string SettingsPageChannelUart_mRadRs232_title { get { return Get("SettingsPageChannelUart_mRadRs232_title"); } }

        #endregion

        #region SettingsPageEcu

        internal static string SettingsPageEcuPsi5_mNumEcuDelay { get { return Get("SettingsPageEcuPsi5_mNumEcuDelay"); } }
        internal static string SettingsPageEcuPsi5_mNumEcuDelay_title { get { return Get("SettingsPageEcuPsi5_mNumEcuDelay_title"); } }
        internal static string SettingsPageEcuPsi5_mNumFallTime { get { return Get("SettingsPageEcuPsi5_mNumFallTime"); } }
        internal static string SettingsPageEcuPsi5_mNumFallTime_title { get { return Get("SettingsPageEcuPsi5_mNumFallTime_title"); } }
        internal static string SettingsPageEcuPsi5_mNumRiseTime { get { return Get("SettingsPageEcuPsi5_mNumRiseTime"); } }
        internal static string SettingsPageEcuPsi5_mNumRiseTime_title { get { return Get("SettingsPageEcuPsi5_mNumRiseTime_title"); } }
        internal static string SettingsPageEcuPsi5_mNumSendCurrentTriggerLevel { get { return Get("SettingsPageEcuPsi5_mNumSendCurrentTriggerLevel"); } }
        internal static string SettingsPageEcuPsi5_mNumSendCurrentTriggerLevel_title { get { return Get("SettingsPageEcuPsi5_mNumSendCurrentTriggerLevel_title"); } }
        internal static string SettingsPageEcuPsi5_mNumShortDuration { get { return Get("SettingsPageEcuPsi5_mNumShortDuration"); } }
        internal static string SettingsPageEcuPsi5_mNumShortDuration_title { get { return Get("SettingsPageEcuPsi5_mNumShortDuration_title"); } }
        internal static string SettingsPageEcuPsi5_mNumSupplyVoltage { get { return Get("SettingsPageEcuPsi5_mNumSupplyVoltage"); } }
        internal static string SettingsPageEcuPsi5_mNumSupplyVoltage_title { get { return Get("SettingsPageEcuPsi5_mNumSupplyVoltage_title"); } }
        internal static string SettingsPageEcuPsi5_mNumSyncHighVoltage { get { return Get("SettingsPageEcuPsi5_mNumSyncHighVoltage"); } }
        internal static string SettingsPageEcuPsi5_mNumSyncHighVoltage_title { get { return Get("SettingsPageEcuPsi5_mNumSyncHighVoltage_title"); } }
        internal static string SettingsPageEcuSent_mNumSupplyVoltage { get { return Get("SettingsPageEcuSent_mNumSupplyVoltage"); } }
        internal static string SettingsPageEcuSent_mNumSupplyVoltage_title { get { return Get("SettingsPageEcuSent_mNumSupplyVoltage_title"); } }
        internal static string SettingsPageEcuSpi_mCbxPolarity { get { return Get("SettingsPageEcuSpi_mCbxPolarity"); } }
        internal static string SettingsPageEcuSpi_mCbxPolarity_title { get { return Get("SettingsPageEcuSpi_mCbxPolarity_title"); } }

        #endregion

        #region SettingsPageFrameSpi

        internal static string SettingsPageFrameSpi_mNumFrameLength { get { return Get("SettingsPageFrameSpi_mNumFrameLength"); } }
        internal static string SettingsPageFrameSpi_mNumMappedAddress { get { return Get("SettingsPageFrameSpi_mNumMappedAddress"); } }
        internal static string SettingsPageFrameSpi_mNumMappedAddress_title { get { return Get("SettingsPageFrameSpi_mNumMappedAddress_title"); } }

        #endregion

        #region SettingsPageSensor

        internal static string SettingsPageSensorPsi5_mChkReplayFileData { get { return Get("SettingsPageSensorPsi5_mChkReplayFileData"); } }
        internal static string SettingsPageSensorPsi5_mChkReplayFileData_title { get { return Get("SettingsPageSensorPsi5_mChkReplayFileData_title"); } }
        internal static string SettingsPageSensorPsi5_mNumMaxStartupTime { get { return Get("SettingsPageSensorPsi5_mNumMaxStartupTime"); } }
        internal static string SettingsPageSensorPsi5_mNumMaxStartupTime_title { get { return Get("SettingsPageSensorPsi5_mNumMaxStartupTime_title"); } }
        internal static string SettingsPageSensorPsi5_mTxtStimDataSource { get { return Get("SettingsPageSensorPsi5_mTxtStimDataSource"); } }
        internal static string SettingsPageSensorPsi5_mTxtStimDataSource_title { get { return Get("SettingsPageSensorPsi5_mTxtStimDataSource_title"); } }
        internal static string SettingsPageSensorSent_mCbxCrcMode { get { return Get("SettingsPageSensorSent_mCbxCrcMode"); } }
        internal static string SettingsPageSensorSent_mCbxCrcMode_title { get { return Get("SettingsPageSensorSent_mCbxCrcMode_title"); } }
        internal static string SettingsPageSensorSent_mCbxPauseMode { get { return Get("SettingsPageSensorSent_mCbxPauseMode"); } }
        internal static string SettingsPageSensorSent_mCbxPauseMode_title { get { return Get("SettingsPageSensorSent_mCbxPauseMode_title"); } }
        internal static string SettingsPageSensorSent_mCbxSerialMode { get { return Get("SettingsPageSensorSent_mCbxSerialMode"); } }
        internal static string SettingsPageSensorSent_mCbxSerialMode_title { get { return Get("SettingsPageSensorSent_mCbxSerialMode_title"); } }
        internal static string SettingsPageSensorSent_mChkReplayFileData { get { return Get("SettingsPageSensorSent_mChkReplayFileData"); } }
        internal static string SettingsPageSensorSent_mChkReplayFileData_title { get { return Get("SettingsPageSensorSent_mChkReplayFileData_title"); } }
        internal static string SettingsPageSensorSent_mNumDataNibbles { get { return Get("SettingsPageSensorSent_mNumDataNibbles"); } }
        internal static string SettingsPageSensorSent_mNumDataNibbles_title { get { return Get("SettingsPageSensorSent_mNumDataNibbles_title"); } }
        internal static string SettingsPageSensorSent_mNumLowTicks { get { return Get("SettingsPageSensorSent_mNumLowTicks"); } }
        internal static string SettingsPageSensorSent_mNumLowTicks_title { get { return Get("SettingsPageSensorSent_mNumLowTicks_title"); } }
        internal static string SettingsPageSensorSent_mNumPauseTicks { get { return Get("SettingsPageSensorSent_mNumPauseTicks"); } }
        internal static string SettingsPageSensorSent_mNumPauseTicks_title { get { return Get("SettingsPageSensorSent_mNumPauseTicks_title"); } }
        internal static string SettingsPageSensorSent_mNumStartDelay { get { return Get("SettingsPageSensorSent_mNumStartDelay"); } }
        internal static string SettingsPageSensorSent_mNumStartDelay_title { get { return Get("SettingsPageSensorSent_mNumStartDelay_title"); } }
        internal static string SettingsPageSensorSent_mNumSupplyTriggerLevel { get { return Get("SettingsPageSensorSent_mNumSupplyTriggerLevel"); } }
        internal static string SettingsPageSensorSent_mNumSupplyTriggerLevel_title { get { return Get("SettingsPageSensorSent_mNumSupplyTriggerLevel_title"); } }
        internal static string SettingsPageSensorSent_mNumTickTime { get { return Get("SettingsPageSensorSent_mNumTickTime"); } }
        internal static string SettingsPageSensorSent_mNumTickTime_title { get { return Get("SettingsPageSensorSent_mNumTickTime_title"); } }
        internal static string SettingsPageSensorSent_mTxtStimDataSource { get { return Get("SettingsPageSensorSent_mTxtStimDataSource"); } }
        internal static string SettingsPageSensorSent_mTxtStimDataSource_title { get { return Get("SettingsPageSensorSent_mTxtStimDataSource_title"); } }

        #endregion

        #region SettingsPageSignalPsi5

        internal static string SettingsPageSignalPsi5_mCbxDataRegion { get { return Get("SettingsPageSignalPsi5_mCbxDataRegion"); } }
        internal static string SettingsPageSignalPsi5_mCbxDataRegion_title { get { return Get("SettingsPageSignalPsi5_mCbxDataRegion_title"); } }
        internal static string SettingsPageSignalPsi5_mChkSigned { get { return Get("SettingsPageSignalPsi5_mChkSigned"); } }
        internal static string SettingsPageSignalPsi5_mChkSigned_title { get { return Get("SettingsPageSignalPsi5_mChkSigned_title"); } }
        internal static string SettingsPageSignalPsi5_mNumFactor { get { return Get("SettingsPageSignalPsi5_mNumFactor"); } }
        internal static string SettingsPageSignalPsi5_mNumFactor_title { get { return Get("SettingsPageSignalPsi5_mNumFactor_title"); } }
        internal static string SettingsPageSignalPsi5_mNumInitValue { get { return Get("SettingsPageSignalPsi5_mNumInitValue"); } }
        internal static string SettingsPageSignalPsi5_mNumInitValue_title { get { return Get("SettingsPageSignalPsi5_mNumInitValue_title"); } }
        internal static string SettingsPageSignalPsi5_mNumLayoutLength { get { return Get("SettingsPageSignalPsi5_mNumLayoutLength"); } }
        internal static string SettingsPageSignalPsi5_mNumLayoutLength_title { get { return Get("SettingsPageSignalPsi5_mNumLayoutLength_title"); } }
        internal static string SettingsPageSignalPsi5_mNumLayoutOffset { get { return Get("SettingsPageSignalPsi5_mNumLayoutOffset"); } }
        internal static string SettingsPageSignalPsi5_mNumLayoutOffset_title { get { return Get("SettingsPageSignalPsi5_mNumLayoutOffset_title"); } }
        internal static string SettingsPageSignalPsi5_mNumMessageId { get { return Get("SettingsPageSignalPsi5_mNumMessageId"); } }
        internal static string SettingsPageSignalPsi5_mNumMessageId_title { get { return Get("SettingsPageSignalPsi5_mNumMessageId_title"); } }
        internal static string SettingsPageSignalPsi5_mNumOffset { get { return Get("SettingsPageSignalPsi5_mNumOffset"); } }
        internal static string SettingsPageSignalPsi5_mNumOffset_title { get { return Get("SettingsPageSignalPsi5_mNumOffset_title"); } }
        internal static string SettingsPageSignalPsi5_mTxtUnit { get { return Get("SettingsPageSignalPsi5_mTxtUnit"); } }
        internal static string SettingsPageSignalPsi5_mTxtUnit_title { get { return Get("SettingsPageSignalPsi5_mTxtUnit_title"); } }

        #endregion

        #region SettingsPageSignalSent

        internal static string SettingsPageSignalSent_mCbxDataRegion { get { return Get("SettingsPageSignalSent_mCbxDataRegion"); } }
        internal static string SettingsPageSignalSent_mCbxDataRegion_title { get { return Get("SettingsPageSignalSent_mCbxDataRegion_title"); } }
        internal static string SettingsPageSignalSent_mCbxNibbleOrder { get { return Get("SettingsPageSignalSent_mCbxNibbleOrder"); } }
        internal static string SettingsPageSignalSent_mCbxNibbleOrder_title { get { return Get("SettingsPageSignalSent_mCbxNibbleOrder_title"); } }
        internal static string SettingsPageSignalSent_mChkSigned { get { return Get("SettingsPageSignalSent_mChkSigned"); } }
        internal static string SettingsPageSignalSent_mChkSigned_title { get { return Get("SettingsPageSignalSent_mChkSigned_title"); } }
        internal static string SettingsPageSignalSent_mNumFactor { get { return Get("SettingsPageSignalSent_mNumFactor"); } }
        internal static string SettingsPageSignalSent_mNumFactor_title { get { return Get("SettingsPageSignalSent_mNumFactor_title"); } }
        internal static string SettingsPageSignalSent_mNumInitValue { get { return Get("SettingsPageSignalSent_mNumInitValue"); } }
        internal static string SettingsPageSignalSent_mNumInitValue_title { get { return Get("SettingsPageSignalSent_mNumInitValue_title"); } }
        internal static string SettingsPageSignalSent_mNumLayoutLength { get { return Get("SettingsPageSignalSent_mNumLayoutLength"); } }
        internal static string SettingsPageSignalSent_mNumLayoutLength_title { get { return Get("SettingsPageSignalSent_mNumLayoutLength_title"); } }
        internal static string SettingsPageSignalSent_mNumLayoutOffset { get { return Get("SettingsPageSignalSent_mNumLayoutOffset"); } }
        internal static string SettingsPageSignalSent_mNumLayoutOffset_title { get { return Get("SettingsPageSignalSent_mNumLayoutOffset_title"); } }
        internal static string SettingsPageSignalSent_mNumMessageId { get { return Get("SettingsPageSignalSent_mNumMessageId"); } }
        internal static string SettingsPageSignalSent_mNumMessageId_title { get { return Get("SettingsPageSignalSent_mNumMessageId_title"); } }
        internal static string SettingsPageSignalSent_mNumOffset { get { return Get("SettingsPageSignalSent_mNumOffset"); } }
        internal static string SettingsPageSignalSent_mNumOffset_title { get { return Get("SettingsPageSignalSent_mNumOffset_title"); } }
        internal static string SettingsPageSignalSent_mTxtUnit { get { return Get("SettingsPageSignalSent_mTxtUnit"); } }
        internal static string SettingsPageSignalSent_mTxtUnit_title { get { return Get("SettingsPageSignalSent_mTxtUnit_title"); } }

        #endregion

        #region SettingsPageSignalSpi

        internal static string SettingsPageSignalSpi_mCbxBitOrder { get { return Get("SettingsPageSignalSpi_mCbxBitOrder"); } }
        internal static string SettingsPageSignalSpi_mCbxBitOrder_title { get { return Get("SettingsPageSignalSpi_mCbxBitOrder_title"); } }
        internal static string SettingsPageSignalSpi_mChkConst { get { return Get("SettingsPageSignalSpi_mChkConst"); } }
        internal static string SettingsPageSignalSpi_mChkConst_title { get { return Get("SettingsPageSignalSpi_mChkConst_title"); } }
        internal static string SettingsPageSignalSpi_mNumInitValue { get { return Get("SettingsPageSignalSpi_mNumInitValue"); } }
        internal static string SettingsPageSignalSpi_mNumInitValue_title { get { return Get("SettingsPageSignalSpi_mNumInitValue_title"); } }
        internal static string SettingsPageSignalSpi_mNumLayoutLength { get { return Get("SettingsPageSignalSpi_mNumLayoutLength"); } }
        internal static string SettingsPageSignalSpi_mNumLayoutLength_title { get { return Get("SettingsPageSignalSpi_mNumLayoutLength_title"); } }
        internal static string SettingsPageSignalSpi_mNumLayoutOffset { get { return Get("SettingsPageSignalSpi_mNumLayoutOffset"); } }
        internal static string SettingsPageSignalSpi_mNumLayoutOffset_title { get { return Get("SettingsPageSignalSpi_mNumLayoutOffset_title"); } }

        #endregion

        #region SettingsPageSlaveI2C

        internal static string SettingsPageSlaveI2C_mCbxAddressMode { get { return Get("SettingsPageSlaveI2C_mCbxAddressMode"); } }
        internal static string SettingsPageSlaveI2C_mCbxAddressMode_title { get { return Get("SettingsPageSlaveI2C_mCbxAddressMode_title"); } }
        internal static string SettingsPageSlaveI2C_mChkAckGeneralCall { get { return Get("SettingsPageSlaveI2C_mChkAckGeneralCall"); } }
        internal static string SettingsPageSlaveI2C_mChkAckGeneralCall_title { get { return Get("SettingsPageSlaveI2C_mChkAckGeneralCall_title"); } }
        internal static string SettingsPageSlaveI2C_mNumAddress { get { return Get("SettingsPageSlaveI2C_mNumAddress"); } }
        internal static string SettingsPageSlaveI2C_mNumAddress_title { get { return Get("SettingsPageSlaveI2C_mNumAddress_title"); } }

        #endregion

        #region SettingsPageSlaveSpi

        internal static string SettingsPageSlaveSpi_mCbxChipSelect { get { return Get("SettingsPageSlaveSpi_mCbxChipSelect"); } }
        internal static string SettingsPageSlaveSpi_mCbxChipSelect_title { get { return Get("SettingsPageSlaveSpi_mCbxChipSelect_title"); } }
        internal static string SettingsPageSlaveSpi_mCbxDecoderBehavior { get { return Get("SettingsPageSlaveSpi_mCbxDecoderBehavior"); } }
        internal static string SettingsPageSlaveSpi_mCbxDecoderBehavior_title { get { return Get("SettingsPageSlaveSpi_mCbxDecoderBehavior_title"); } }
        internal static string SettingsPageSlaveSpi_mCbxMode { get { return Get("SettingsPageSlaveSpi_mCbxMode"); } }
        internal static string SettingsPageSlaveSpi_mCbxMode_title { get { return Get("SettingsPageSlaveSpi_mCbxMode_title"); } }
        internal static string SettingsPageSlaveSpi_mCbxPhase { get { return Get("SettingsPageSlaveSpi_mCbxPhase"); } }
        internal static string SettingsPageSlaveSpi_mCbxPhase_title { get { return Get("SettingsPageSlaveSpi_mCbxPhase_title"); } }
        internal static string SettingsPageSlaveSpi_mCbxPolarity { get { return Get("SettingsPageSlaveSpi_mCbxPolarity"); } }
        internal static string SettingsPageSlaveSpi_mCbxPolarity_title { get { return Get("SettingsPageSlaveSpi_mCbxPolarity_title"); } }
        internal static string SettingsPageSlaveSpi_mNumDecoderPhaseMisoData { get { return Get("SettingsPageSlaveSpi_mNumDecoderPhaseMisoData"); } }
        internal static string SettingsPageSlaveSpi_mNumDecoderPhaseMisoData_title { get { return Get("SettingsPageSlaveSpi_mNumDecoderPhaseMisoData_title"); } }
        internal static string SettingsPageSlaveSpi_mNumFrameLength_title { get { return Get("SettingsPageSlaveSpi_mNumFrameLength_title"); } }
        internal static string SettingsPageSlaveSpi_mNumMaskLength { get { return Get("SettingsPageSlaveSpi_mNumMaskLength"); } }
        internal static string SettingsPageSlaveSpi_mNumMaskLength_title { get { return Get("SettingsPageSlaveSpi_mNumMaskLength_title"); } }
        internal static string SettingsPageSlaveSpi_mNumMaskValue { get { return Get("SettingsPageSlaveSpi_mNumMaskValue"); } }
        internal static string SettingsPageSlaveSpi_mNumMaskValue_title { get { return Get("SettingsPageSlaveSpi_mNumMaskValue_title"); } }

        #endregion

        #region SettingsPageTimeSlotPsi5

        internal static string SettingsPageTimeSlotPsi5_mBtnEditInitData { get { return Get("SettingsPageTimeSlotPsi5_mBtnEditInitData"); } }
        internal static string SettingsPageTimeSlotPsi5_mBtnEditInitData_title { get { return Get("SettingsPageTimeSlotPsi5_mBtnEditInitData_title"); } }
        internal static string SettingsPageTimeSlotPsi5_mBtnEditStatusValues { get { return Get("SettingsPageTimeSlotPsi5_mBtnEditStatusValues"); } }
        internal static string SettingsPageTimeSlotPsi5_mBtnEditStatusValues_title { get { return Get("SettingsPageTimeSlotPsi5_mBtnEditStatusValues_title"); } }
        internal static string SettingsPageTimeSlotPsi5_mCbxErrorDetection { get { return Get("SettingsPageTimeSlotPsi5_mCbxErrorDetection"); } }
        internal static string SettingsPageTimeSlotPsi5_mCbxErrorDetection_title { get { return Get("SettingsPageTimeSlotPsi5_mCbxErrorDetection_title"); } }
        internal static string SettingsPageTimeSlotPsi5_mCbxFillBits { get { return Get("SettingsPageTimeSlotPsi5_mCbxFillBits"); } }
        internal static string SettingsPageTimeSlotPsi5_mCbxFillBits_title { get { return Get("SettingsPageTimeSlotPsi5_mCbxFillBits_title"); } }
        internal static string SettingsPageTimeSlotPsi5_mCbxInitMode { get { return Get("SettingsPageTimeSlotPsi5_mCbxInitMode"); } }
        internal static string SettingsPageTimeSlotPsi5_mCbxInitMode_title { get { return Get("SettingsPageTimeSlotPsi5_mCbxInitMode_title"); } }
        internal static string SettingsPageTimeSlotPsi5_mNumBitsA { get { return Get("SettingsPageTimeSlotPsi5_mNumBitsA"); } }
        internal static string SettingsPageTimeSlotPsi5_mNumBitsA_title { get { return Get("SettingsPageTimeSlotPsi5_mNumBitsA_title"); } }
        internal static string SettingsPageTimeSlotPsi5_mNumBitsB { get { return Get("SettingsPageTimeSlotPsi5_mNumBitsB"); } }
        internal static string SettingsPageTimeSlotPsi5_mNumBitsB_title { get { return Get("SettingsPageTimeSlotPsi5_mNumBitsB_title"); } }
        internal static string SettingsPageTimeSlotPsi5_mNumBitsStatus { get { return Get("SettingsPageTimeSlotPsi5_mNumBitsStatus"); } }
        internal static string SettingsPageTimeSlotPsi5_mNumBitsStatus_title { get { return Get("SettingsPageTimeSlotPsi5_mNumBitsStatus_title"); } }
        internal static string SettingsPageTimeSlotPsi5_mNumFrameControlBits { get { return Get("SettingsPageTimeSlotPsi5_mNumFrameControlBits"); } }
        internal static string SettingsPageTimeSlotPsi5_mNumFrameControlBits_title { get { return Get("SettingsPageTimeSlotPsi5_mNumFrameControlBits_title"); } }
        internal static string SettingsPageTimeSlotPsi5_mNumFrameStartUs { get { return Get("SettingsPageTimeSlotPsi5_mNumFrameStartUs"); } }
        internal static string SettingsPageTimeSlotPsi5_mNumFrameStartUs_title { get { return Get("SettingsPageTimeSlotPsi5_mNumFrameStartUs_title"); } }
        internal static string SettingsPageTimeSlotPsi5_mNumMessagingBits { get { return Get("SettingsPageTimeSlotPsi5_mNumMessagingBits"); } }
        internal static string SettingsPageTimeSlotPsi5_mNumMessagingBits_title { get { return Get("SettingsPageTimeSlotPsi5_mNumMessagingBits_title"); } }
        internal static string SettingsPageTimeSlotPsi5_mNumReadyCount { get { return Get("SettingsPageTimeSlotPsi5_mNumReadyCount"); } }
        internal static string SettingsPageTimeSlotPsi5_mNumReadyCount_title { get { return Get("SettingsPageTimeSlotPsi5_mNumReadyCount_title"); } }
        internal static string SettingsPageTimeSlotPsi5_mNumSlotLength { get { return Get("SettingsPageTimeSlotPsi5_mNumSlotLength"); } }
        internal static string SettingsPageTimeSlotPsi5_mNumSlotLength_title { get { return Get("SettingsPageTimeSlotPsi5_mNumSlotLength_title"); } }
        internal static string SettingsPageTimeSlotPsi5_mNumStartTime { get { return Get("SettingsPageTimeSlotPsi5_mNumStartTime"); } }
        internal static string SettingsPageTimeSlotPsi5_mNumStartTime_title { get { return Get("SettingsPageTimeSlotPsi5_mNumStartTime_title"); } }

        #endregion
    }
}
