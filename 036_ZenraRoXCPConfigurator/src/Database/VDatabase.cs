/*
 * Wraps one A2L database file loaded through the MC module. The constructor builds reader settings
 * and asks the module to create the database. Init then either marks the database invalid or
 * starts file watching, reads the supported transport protocols and builds the signal dictionary
 * and group tree. CreateDevice builds a VDevice for an XCP or CCP protocol entry from the
 * database's device configuration, fills many current and default settings, and keeps the device
 * so Dispose can release it. File watcher events update the stored path and are passed on as A2L
 * events; the deletion timer handler may call Reload, which frees the MC database, creates it
 * again and reruns Init.
 */
using McModule = Vector.McModule;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using JaldaNex;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Utilities;
using ZenraRo.XCPConfigurator.Interfaces;

namespace ZenraRo.XCPConfigurator.Database
{
    /// <summary>
    /// Owns the MC database handle, the file watcher and every device it creates; callers hold the
    /// object and subscribe to its A2L events to learn about changes to the file on disk.
    /// </summary>
    internal class VDatabase : IDisposable
    {
        #region Type Definition

        /// <summary>
        /// Raised after a rename; the database already carries the new path in AbsoluteFileName and
        /// FileName, while the string argument holds the path from before the rename.
        /// </summary>
        public delegate void A2LRenamedHandler(VDatabase database, string oldAbsoluteFileName);

        /// <summary>
        /// Raised when the watcher reports a change; handlers receive only the database, whose
        /// stored path has already been refreshed from the watcher's report.
        /// </summary>
        public delegate void A2LChangedHandler(VDatabase database);

        /// <summary>
        /// Raised as soon as the watcher reports a deletion, separately from the check done when
        /// the watcher's deletion timer elapses.
        /// </summary>
        public delegate void A2LDeletedHandler(VDatabase database);

        /// <summary>
        /// Raised from Init when the MC module returns a result other than Ok; during Reload this
        /// lets subscribers learn that the file could not be loaded again.
        /// </summary>
        public delegate void DatabaseDamagedHandler(VDatabase database);

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Order matters here: reader settings must be complete before CreateDatabase reads the
        /// file, and the watcher must exist before Init, which subscribes to it on success. The
        /// file is registered as used even when loading fails, and Dispose undoes that
        /// registration.
        /// </summary>
        public VDatabase(IDatabaseHandle handle, McModule.IModule mcModule, string absoluteFileName, 
            JaldaNex.IApplication application)
        {
            mDevices = new List<VDevice>();
            
            mDatabaseHandle = handle;
            mMcModule = mcModule;
            mMcDatabase = null;
            mAbsoluteFileName = absoluteFileName;
            // FileName is only the last path segment, e.g. a path ending in ecu\demo.a2l gives
            // demo.a2l; the watcher handlers keep both fields in step.
            mFileName = Path.GetFileName(mAbsoluteFileName);

            // The settings object is stored in a field because Reload passes the same instance
            // again, so the encoding and the HasAmd flag chosen here apply to every later load.
            mMcReaderSettings = new McModule.ReaderSettings();

            // HasAmd follows bit value 8 of the feature mode: a mode of 0x0C gives true, a mode of
            // 0x04 gives false.
            mMcReaderSettings.HasAmd = ((VCallbackProvider.Instance.GetFeatureMode() & 8) != 0);

            // When the ini entry is missing, the empty default leaves the reader's default
            // encoding as it was.
            string encoderString = VCallbackProvider.Instance.GetCANIniStringValue("XCP", "A2LEncoding", string.Empty);
            if (encoderString.Length > 0)
            {
                try
                {
                    // Encoding.GetEncoding throws for names the platform does not know; the catch
                    // reports the name and loading goes on with the previous default encoding.
                    mMcReaderSettings.DefaultEncoding = Encoding.GetEncoding(encoderString);
                }
                catch (Exception)
                {
                    string msg = string.Format(Properties.Resources.StrErrorEncodingNotAvailable, encoderString);
                    VCallbackProvider.Instance.Write(IWriteWindow.ESeverity.swsError, msg);
                }
            }

            // The module fills mMcDatabase through the ref argument; the returned result, not the
            // field, decides validity in Init.
            McModule.Result res = mMcModule.CreateDatabase(ref mMcDatabase, absoluteFileName, mMcReaderSettings);
            mFileWatcher = new VFileWatcher(application);

            Init(res);

            // Registration happens whether or not the load succeeded; Dispose unregisters the path
            // stored at the time it runs.
            VCallbackProvider.Instance.UsedFiles.Register(mAbsoluteFileName);
        }

        /// <summary>
        /// Callers must call this to release the devices, the MC database, the watcher
        /// subscriptions and the used-file registration.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Devices are disposed first, while the MC database they were built from is still
            // held, and the list is emptied so the devices are no longer tracked.
            if (mMcModule != null && mMcDatabase != null)
            {
                foreach (VDevice dev in mDevices)
                {
                    dev.Dispose(true);
                }
                mDevices.Clear();
            }

            if (mMcModule != null && mMcDatabase != null)
            {
                // here MC-Core releases the database
                mMcModule.ReleaseDatabase(mMcDatabase);
                // Clearing both fields turns the two guarded blocks above into no-ops on a
                // repeated Dispose.
                mMcDatabase = null;
                mMcModule = null;
            }

            if (mFileWatcher != null)
            {
                // Detaching the four handlers stops further rename, change and delete callbacks
                // from reaching this object; removal with a new delegate instance works because
                // delegates compare by target and method.
                mFileWatcher.ClearFileWatcher();

                mFileWatcher.FileRenamed -= new VFileWatcher.FileRenamedHandler(mFileWatcher_FileRenamed);
                mFileWatcher.FileChanged -= new VFileWatcher.FileChangedHandler(mFileWatcher_FileChanged);
                mFileWatcher.FileDeleted -= new VFileWatcher.FileDeletedHandler(mFileWatcher_FileDeleted);
                mFileWatcher.FileDeletedTimerElapsed -= new VFileWatcher.FileDeletedTimerHandler(mFileWatcher_FileDeletedTimerElapsed);
                mFileWatcher = null;
            }

            // Balances the Register call made in the constructor.
            VCallbackProvider.Instance.UsedFiles.Unregister(mAbsoluteFileName);
        }

        #endregion

        #region Event

        public event A2LRenamedHandler A2LRenamed;
        public event A2LChangedHandler A2LChanged;
        public event A2LDeletedHandler A2LDeleted;
        /// <summary>
        /// Only Init raises DatabaseDamaged, and only for a failed load.
        /// </summary>
        public event DatabaseDamagedHandler DatabaseDamaged;


        #endregion

        #region Public Methode

        /// <summary>
        /// Rebuilds the protocol list, signal dictionary and group list from scratch on every call,
        /// so after Reload callers must read SignalList, SignalGroupList and
        /// SupportedTransportProtocols again; objects obtained earlier are not updated. On failure
        /// the new lists stay empty and no watcher handlers are attached.
        /// </summary>
        private void Init(McModule.Result res)
        {
            mSupportedTransportProtocolList = new VProtocolTypeList();
            mDatabaseSignalList = new VDatabaseSignalDictionary();
            mDatabaseSignalGroupList = new VDatabaseSignalGroupList();

            // Any result other than Ok counts as failure; clearing the database field makes
            // McDatabase return null and CreateDevice return null.
            if (res != McModule.Result.Ok)
            {
                mMcDatabase = null;
                mValid = false;
                if (DatabaseDamaged != null)
                {
                    DatabaseDamaged(this);
                }
            }
            else
            {
                mValid = true;
                mFileWatcher.InitTimer();
                // The watcher is armed with the shared synchronizing object from
                // VSyncObjectHolder; RegisterFileWatcher also passes it the current path and
                // database.
                RegisterFileWatcher(VSyncObjectHolder.Instance.SynchronizingObject);
                mFileWatcher.FileRenamed += new VFileWatcher.FileRenamedHandler(mFileWatcher_FileRenamed);
                mFileWatcher.FileChanged += new VFileWatcher.FileChangedHandler(mFileWatcher_FileChanged);
                mFileWatcher.FileDeleted += new VFileWatcher.FileDeletedHandler(mFileWatcher_FileDeleted);
                mFileWatcher.FileDeletedTimerElapsed += new VFileWatcher.FileDeletedTimerHandler(mFileWatcher_FileDeletedTimerElapsed);
                
                // Both readers need a non-null MC database, which only this branch guarantees.
                InitSupportedProtocolList();
                LoadSignals();
            }
        }

        /// <summary>
        /// Passes the current path and MC database to the watcher, so a later call after a rename
        /// or Reload watches the new path and database.
        /// </summary>
        public void RegisterFileWatcher(ISynchronizeInvoke syncObject)
        {
            mFileWatcher.RegisterFileWatcher(mAbsoluteFileName, syncObject, mMcDatabase);
        }

        #endregion

        #region Properties

        public IDatabaseHandle Handle
        {
            get
            {
                return mDatabaseHandle;
            }
        }

        // public
        public VDatabaseSignalDictionary SignalList
        {
            get
            {
                return mDatabaseSignalList;
            }
        }

        // public
        public VDatabaseSignalGroupList SignalGroupList
        {
            get
            {
                return mDatabaseSignalGroupList;
            }
        }

        // public 
        public VDatabaseSignal FindSignal(string signalName)
        {
            // Linear search by exact, case-sensitive ordinal name, because the dictionary is keyed
            // by MC unique id and not by name. LoadSignals stores each name at most once per load,
            // so the first match is the only one; the result is null when nothing matches, e.g.
            // "speed" does not find a signal named "Speed".
            return mDatabaseSignalList.Values.FirstOrDefault(item =>
            {
                return String.CompareOrdinal(item.Name, signalName) == 0;
            });
        }

        /// <summary>
        /// Gets the MC legacy database.
        /// </summary>
        /// <value>
        /// The MC legacy database.
        /// </value>
        /// 
        public McModule.IDatabase McDatabase
        {
            // Null after a failed load or after Dispose.
            get
            {
                return mMcDatabase;
            }
        }

        /// <summary>
        /// Gets the absolute name of the file.
        /// </summary>
        /// <value>
        /// The absolute name of the file.
        /// </value>
        /// 
        public string AbsoluteFileName
        {
            get
            {
                return mAbsoluteFileName;
            }
        }

        // public
        public string FileName
        {
            get
            {
                return mFileName;
            }
        }

        // public
        public bool Valid
        {
            // Set by Init from the result of the last load; Reload can change it either way.
            get
            {
                return mValid;
            }
        }

        // public
        public VProtocolTypeList SupportedTransportProtocols
        {
            get
            {
                return mSupportedTransportProtocolList;
            }
        }

        // public
        public VDevice CreateDevice(string deviceName, IDeviceHandle deviceHandle,
                                     VProtocolType protocolType,
                                     out string errorMessage)
        {
            // Stays empty when the database is not loaded; otherwise it receives the helper's
            // error text.
            errorMessage = string.Empty;
            VDevice device = null;

            // With no MC database the method returns null and tracks nothing.
            if (mMcDatabase != null)
            {
                McModule.IDeviceConfig devCfg = null;
                string error = string.Empty;

                // Only XCP and CCP are handled; any other protocol type leaves both devCfg and
                // device null, which leads to the critical-error message below.
                if (protocolType.ProtocolType == ProtocolType.XCP)
                {
                    devCfg = CreateXcpDevice(deviceName, deviceHandle, protocolType, ref device, ref error);
                }
                else if (protocolType.ProtocolType == ProtocolType.CCP)
                {
                    devCfg = CreateCcpDevice(deviceName, deviceHandle, protocolType, ref device, ref error);
                }

                // Both must be set: the helpers create the VDevice only when the MC module
                // returned a device configuration.
                if (devCfg != null && device != null)
                {
                    // From here on, each setting is written as a current value and, where a
                    // Default twin exists, as its default too, so a new device starts with both
                    // equal.
                    device.UseStructsForDAQ = false;

                    device.Data.Active = true;
                    device.Data.Observer = true;

                    // Page switching starts disabled, with RAM page and segment 0 and the same
                    // mode value for current and default settings.
                    device.Data.PageSwitchingData.Enabled = false;
                    device.Data.PageSwitchingData.RAMpage = 0;
                    device.Data.PageSwitchingData.RAMmode = 0x83;
                    device.Data.PageSwitchingData.RAMsegment = 0;
                    device.Data.PageSwitchingData.DefaultEnabled = false;
                    device.Data.PageSwitchingData.DefaultRAMpage = 0;
                    device.Data.PageSwitchingData.DefaultRAMmode = 0x83;
                    device.Data.PageSwitchingData.DefaultRAMsegment = 0;
                    device.Data.PageSwitchingData.RAMpageAsHex = false;
                    device.Data.PageSwitchingData.SegmentAsHex = false;

                    // Connection defaults: reconnect and automatic disconnect allowed,
                    // auto-connect on with zero delay, and NumberOfConnects set to 3, all mirrored
                    // into the defaults.
                    device.Data.AllowReconnect = true;
                    device.Data.DefaultAllowReconnect = true;
                    device.Data.AutoDisconnect = true;
                    device.Data.DefaultAutoDisconnect = true;
                    device.Data.NumberOfConnects = 3;
                    device.Data.DefaultNumberOfConnects = 3;
                    device.Data.AutoConnect = true;
                    device.Data.DefaultAutoConnect = true;
                    device.Data.AutoConnectDelay = 0;
                    device.Data.DefaultAutoConnectDelay = 0;

                    device.Data.ConnectMode = 0;
                    device.Data.DefaultConnectMode = 0;

                    device.Data.SKOnDemand = false;
                    device.Data.DefaultSKOnDemand = false;

                    // SysVarGenMode has no Default counterpart and is set to 1 only as the current
                    // value.
                    device.Data.SysVarGenMode = 1;
                    device.Data.ResetSysVarsToZero = false;
                    device.Data.DefaultResetSysVarsToZero = false;
                    device.Data.UpdateOnSysVarChanged = false;
                    device.Data.DefaultUpdateOnSysVarChanged = false;

                    device.Data.DefaultEPKActive = false;

                    device.Data.HierachicalPartialIds = true;
                    device.Data.DefaultHierachicalPartialIds = true;

                    // The DAQ timeout starts at 2000 for both the current and the default value.
                    device.Data.DaqTimeout = 2000;
                    device.Data.DefaultDaqTimeout = 2000;

                    device.Data.CompatibilityDatatypes = false;
                    device.Data.DefaultCompatibilityDatatypes = false;

                    // Tick count and unit come from the database's DAQ section; the ushort cast
                    // keeps only the low 16 bits, e.g. 70000 becomes 4464.
                    device.Data.TimeStampSettings.TimeStampTicks = (ushort)devCfg.Daq.TimestampTicks;
                    // The MC unit value is cast directly to the model's SampleUnit enum, so the
                    // numeric value is carried over unchanged.
                    device.Data.TimeStampSettings.TimeStampUnit = (Model.VTimestampSettings.SampleUnit)devCfg.Daq.Unit;
                    device.Data.TimeStampSettings.TimeStampOperatorDiv = false;
                    device.Data.TimeStampSettings.DefaultTimeStampOperatorDiv = false;
                    // Drift compensation and the time sync response delay of 50 are set only as
                    // defaults.
                    device.Data.TimeStampSettings.DefaultEnableDriftCompensation = true;
                    device.Data.TimeStampSettings.DefaultTimeSyncResponseDelay = 50;
                    
                    device.Data.TimeStampSettings.TimeStampSupported = devCfg.Daq.TimestampsSupported();
                    device.Data.TimeStampSettings.PIDoffSupported = devCfg.Daq.PidOffSupported();
                    device.Data.TimeStampSettings.Identifier = (int)devCfg.Daq.Identifier();
                    device.Data.TimeStampSettings.Size = devCfg.Daq.TimestampSize;

                    // Mode choice: supported and fixed gives Fixed, supported but not fixed gives
                    // Variable, and unsupported gives Unused.
                    if (devCfg.Daq.TimestampsSupported())
                    {
                        device.Data.TimeStampSettings.TimeStampMode = devCfg.Daq.TimestampsFixed ? Public.TimestampMode.Fixed : Public.TimestampMode.Variable;
                        device.Data.TimeStampSettings.DefaultTimeStampMode = devCfg.Daq.TimestampsFixed ? Public.TimestampMode.Fixed : Public.TimestampMode.Variable;
                    }
                    else
                    {
                        device.Data.TimeStampSettings.TimeStampMode = Public.TimestampMode.Unused;
                        device.Data.TimeStampSettings.DefaultTimeStampMode = Public.TimestampMode.Unused;
                    }

                    // Each device parameter from the database becomes one extended setting whose
                    // enum items are numbered 0 to Size-1, each labelled with the parameter's text
                    // for that index; a parameter of Size 3 yields items 0, 1 and 2, and Size 0
                    // yields an empty list.
                    IList<McModule.IDeviceParameter> mcDevicePrams = devCfg.GetDeviceParameters();
                    foreach (McModule.IDeviceParameter mcParam in mcDevicePrams)
                    {
                        VEnumList items = new VEnumList();
                        for (ushort i=0; i < mcParam.Size; i++)
                        {
                            items.Add(new VEnum(i, mcParam.GetText(i)));
                        }
                        // The parameter's Index is narrowed to ushort for the extended setting.
                        IXcpExtSettings param = new Model.VXcpExtSettingsCollection(mcParam.Name, mcParam.Description, (ushort)mcParam.Index, items);
                        device.Data.ExtendedSettings.Add(param);
                    }

                }
                else
                {
                    // Reached when the protocol type was neither XCP nor CCP, or when the MC
                    // module returned no configuration.
                    VCallbackProvider.Instance.Write(IWriteWindow.ESeverity.swsCriticalError, Properties.Resources.StrErrorReadDevice);
                }
                errorMessage = error;
            }

            // Only a fully initialised device reaches the list, so Dispose can release it later.
            if (device != null)
            {
                mDevices.Add(device);
            }
            
            return device;
        }

        /// <summary>
        /// Asks the MC database for a CCP-on-CAN configuration, wraps it in a new VDevice handed
        /// back through defaultDevice, and copies timeout, CAN ids, byte order and seed &amp; key
        /// paths from it. Returns the configuration, or null with defaultDevice left untouched when
        /// the module gives none.
        /// </summary>
        private McModule.IDeviceConfig CreateCcpDevice(string deviceName, IDeviceHandle deviceHandle,
                                                         VProtocolType protocolType,
                                                         ref VDevice defaultDevice, ref string error)
        {
            McModule.IDeviceConfig mcDeviceConfig = null;
            // Only protocol and transport are filled into the empty device info before the module
            // builds the configuration from it.
            McModule.IDeviceInfo mcDeviceInfo = mMcDatabase.CreateEmptyDeviceInfo();

            mcDeviceInfo.ProtocolType = McModule.EnumProtocolType.CCP;
            mcDeviceInfo.TransportType = McModule.EnumXcpTransportType.CAN;
            mMcDatabase.CreateDeviceConfig(ref mcDeviceConfig, mcDeviceInfo);
            if (mcDeviceConfig != null)
            {
                defaultDevice = new VDevice(deviceHandle, deviceName, this, 
                                            protocolType.XcpType, mcDeviceConfig, string.Empty);

                McModule.ICcpDeviceConfig ccpDevice = mcDeviceConfig as McModule.ICcpDeviceConfig;
                defaultDevice.Data.TimeoutT1 = ccpDevice.T1;
                defaultDevice.Data.DefaultTimeoutT1 = ccpDevice.T1;

                // Without a configured CAN bus the channel falls back to 1; otherwise the first
                // CAN bus's transport-layer channel is used, e.g. a first bus on channel 2 gives
                // 2.
                VBus bus = VBusListProvider.Instance.GetFirstBus(Public.BusType.CAN);

                defaultDevice.Data.NetworkSettings.Can.Channel = (bus == null) ? (ushort)1 : bus.TransportLayer.Channel; // Channel 1 as default for p2p

                // The master id becomes the request id and the slave id the response id; the slave
                // id is also the default DAQ CAN id set below.
                defaultDevice.Data.NetworkSettings.Can.RequestId = ccpDevice.CanIdMaster;
                defaultDevice.Data.NetworkSettings.Can.DefaultRequestId = ccpDevice.CanIdMaster;
                defaultDevice.Data.NetworkSettings.Can.ResponseId = ccpDevice.CanIdSlave;
                defaultDevice.Data.NetworkSettings.Can.DefaultResponseId = ccpDevice.CanIdSlave;
                // The fixed CAN id list is created by the CCP configuration itself.
                defaultDevice.Data.NetworkSettings.Can.FixedCanIdList = ccpDevice.CreateIMcFixedCanIdConstList();

                defaultDevice.Data.NetworkSettings.Can.IsByteOrderMotorola = ccpDevice.ByteOrderMotorola;

                // CAN FD and bitrate switching are off and max DLC use is on, in contrast to XCP,
                // which reads these from the database.
                defaultDevice.Data.NetworkSettings.Can.UseCanFD = false;
                defaultDevice.Data.NetworkSettings.Can.UseBitrateSwitch = false;
                defaultDevice.Data.NetworkSettings.Can.UseMaxDlc = true;
                defaultDevice.Data.NetworkSettings.Can.DefaultUseMaxDlc = true;

                defaultDevice.Data.DaqConfigurationSettings.DefaultDaqCanId = ccpDevice.CanIdSlave;

                // Bus initialisation follows the CAN fields, so it runs with the values set above.
                defaultDevice.NetworkSettings.InitializeBus();
                
                // Calibration seed & key: a non-empty path makes it active, is passed with the A2L
                // path to GetAbsoluteFileName and is registered as a used file; an empty path
                // leaves it inactive and stores GetAbsoluteFileName's result for an empty name.
                string seedAndKeyCal = ccpDevice.SeedAndKeyPathCal;
                defaultDevice.Data.SeedAndKeyCalibrationActive = false;
                defaultDevice.Data.DefaultSeedAndKeyCalibrationActive = false;
                if (seedAndKeyCal.Length > 0)
                {
                    defaultDevice.Data.SeedAndKeyCalibrationActive = true;
                    defaultDevice.Data.DefaultSeedAndKeyCalibrationActive = true;
                }
                if (defaultDevice.Data.SeedAndKeyCalibrationActive)
                {
                    defaultDevice.Data.SeedAndKeyDllCalibration = VCallbackProvider.Instance.GetAbsoluteFileName(seedAndKeyCal, mAbsoluteFileName);
                    defaultDevice.Data.DefaultSeedAndKeyDllCalibration = VCallbackProvider.Instance.GetAbsoluteFileName(seedAndKeyCal, mAbsoluteFileName);
                    VCallbackProvider.Instance.UsedFiles.Register(defaultDevice.Data.SeedAndKeyDllCalibration);
                }
                else
                {
                    defaultDevice.Data.SeedAndKeyDllCalibration = VCallbackProvider.Instance.GetAbsoluteFileName(string.Empty, mAbsoluteFileName);
                    defaultDevice.Data.DefaultSeedAndKeyDllCalibration = VCallbackProvider.Instance.GetAbsoluteFileName(string.Empty, mAbsoluteFileName);
                }

                // The DAQ seed & key path follows the same rule as the calibration path above.
                string seedAndKeyDaq = ccpDevice.SeedAndKeyPathDaq;
                defaultDevice.Data.SeedAndKeyActive = false;
                defaultDevice.Data.DefaultSeedAndKeyActive = false;
                if (seedAndKeyDaq.Length > 0)
                {
                    defaultDevice.Data.SeedAndKeyActive = true;
                    defaultDevice.Data.DefaultSeedAndKeyActive = true;
                }
                if (defaultDevice.Data.SeedAndKeyActive)
                {
                    defaultDevice.Data.SeedAndKeyDll = VCallbackProvider.Instance.GetAbsoluteFileName(seedAndKeyDaq, mAbsoluteFileName);
                    defaultDevice.Data.DefaultSeedAndKeyDll = VCallbackProvider.Instance.GetAbsoluteFileName(seedAndKeyDaq, mAbsoluteFileName);
                    VCallbackProvider.Instance.UsedFiles.Register(defaultDevice.Data.SeedAndKeyDll);
                }
                else
                {
                    defaultDevice.Data.SeedAndKeyDll = VCallbackProvider.Instance.GetAbsoluteFileName(string.Empty, mAbsoluteFileName);
                    defaultDevice.Data.DefaultSeedAndKeyDll = VCallbackProvider.Instance.GetAbsoluteFileName(string.Empty, mAbsoluteFileName);
                }

                // CCP devices are marked as version 2.1 for both the current and the default
                // value.
                defaultDevice.Data.XcpVersion = XcpVersion.Ccp_2_1;
                defaultDevice.Data.DefaultXcpVersion = XcpVersion.Ccp_2_1;
            }
            return mcDeviceConfig;
        }

        /// <summary>
        /// Counterpart of CreateCcpDevice for XCP: the device info carries the protocol entry's
        /// transport-layer instance name and transport type, and the transport part of the result
        /// is read according to the bus type. Returns null without creating a device when the
        /// module gives no configuration.
        /// </summary>
        private McModule.IDeviceConfig CreateXcpDevice(string deviceName, IDeviceHandle deviceHandle,
                                                         VProtocolType protocolType,
                                                         ref VDevice defaultDevice, ref string error)
        {
            McModule.IDeviceConfig mcDeviceConfig = null;
            McModule.IDeviceInfo mcDeviceInfo = mMcDatabase.CreateEmptyDeviceInfo();
            mcDeviceInfo.TransportLayerInstanceName = protocolType.InstanceName;
            mcDeviceInfo.ProtocolType = McModule.EnumProtocolType.XCP;
            // XcpUtilities maps the protocol entry to the MC transport type.
            mcDeviceInfo.TransportType = XcpUtilities.GetMcTransportType(protocolType);
            mMcDatabase.CreateDeviceConfig(ref mcDeviceConfig, mcDeviceInfo);
            if (mcDeviceConfig != null)
            {
                defaultDevice = new VDevice(deviceHandle, deviceName, this, 
                                            protocolType.XcpType,
                                            mcDeviceConfig, protocolType.InstanceName);
                // The instance name is read back from the device info, which was set from
                // protocolType.InstanceName above.
                defaultDevice.InstanceName = mcDeviceInfo.TransportLayerInstanceName;

                McModule.IXcpDeviceConfig xcpDevice = mcDeviceConfig as McModule.IXcpDeviceConfig;
                defaultDevice.Data.TimeoutT1 = xcpDevice.ProtocolConfig.T1;
                defaultDevice.Data.DefaultTimeoutT1 = xcpDevice.ProtocolConfig.T1;

                // Only CAN, IP, FlexRay and LIN fill transport settings; any other bus type keeps
                // the VDevice's own network values before InitializeBus.
                if (protocolType.BusType == Public.BusType.CAN)
                {
                    VBus bus = VBusListProvider.Instance.GetFirstBus(Public.BusType.CAN);

                    McModule.IXcpCanConfig canConfig = xcpDevice.TransportConfig as McModule.IXcpCanConfig;

                    // Same channel rule as for CCP: the first CAN bus's channel, or 1 when there
                    // is none.
                    defaultDevice.NetworkSettings.Can.Channel = (bus == null) ? (ushort)1 : bus.TransportLayer.Channel; // Channel 1 as default for p2p

                    defaultDevice.NetworkSettings.Can.RequestId = canConfig.IdMaster;
                    defaultDevice.NetworkSettings.Can.DefaultRequestId = canConfig.IdMaster;
                    defaultDevice.NetworkSettings.Can.ResponseId = canConfig.IdSlave;
                    defaultDevice.NetworkSettings.Can.DefaultResponseId = canConfig.IdSlave;
                    defaultDevice.NetworkSettings.Can.FixedCanIdList = canConfig.CreateIMcFixedCanIdConstList();

                    // CAN FD, bitrate switching and max DLC use come from the database's CAN
                    // configuration.
                    defaultDevice.NetworkSettings.Can.UseCanFD = canConfig.CanFD;
                    defaultDevice.NetworkSettings.Can.UseBitrateSwitch = canConfig.UseBitrateSwitch;

                    defaultDevice.Data.NetworkSettings.Can.UseMaxDlc = canConfig.MaxDlcRequired;
                    defaultDevice.Data.NetworkSettings.Can.DefaultUseMaxDlc = canConfig.MaxDlcRequired;

                    defaultDevice.Data.DaqConfigurationSettings.DefaultDaqCanId = canConfig.IdSlave;
                }
                else if (protocolType.BusType == Public.BusType.IP)
                {
                    VProtocolTypeEthernet etherType
                        = protocolType as VProtocolTypeEthernet;

                    // An IP bus type whose entry is not a VProtocolTypeEthernet skips all IP
                    // settings.
                    if (etherType != null)
                    {
                        McModule.IXcpIpConfig ipConfig = xcpDevice.TransportConfig as McModule.IXcpIpConfig;

                        // Any IpType other than TCP is treated as UDP.
                        if (etherType.IpType == IPType.TCP)
                        {
                            defaultDevice.NetworkSettings.Ip.IpType = IPType.TCP;
                            defaultDevice.NetworkSettings.Ip.DefaultIpType = IPType.TCP;
                        }
                        else // XcpTransportType.UDP
                        {
                            defaultDevice.NetworkSettings.Ip.IpType = IPType.UDP;
                            defaultDevice.NetworkSettings.Ip.DefaultIpType = IPType.UDP;
                        }

                        defaultDevice.NetworkSettings.Ip.Host = ipConfig.Host;
                        defaultDevice.NetworkSettings.Ip.DefaultHost = ipConfig.Host;

                        // The port is narrowed to ushort; values up to 65535 pass unchanged.
                        defaultDevice.NetworkSettings.Ip.Port = (ushort)ipConfig.Port;
                        defaultDevice.NetworkSettings.Ip.DefaultPort = (ushort)ipConfig.Port;

                    }
                }
                else if (protocolType.BusType == Public.BusType.FlexRay)
                {
                    VBus bus = VBusListProvider.Instance.GetFirstBus(Public.BusType.FlexRay);

                    McModule.IXcpFlexRayConfig flexRayConfig = xcpDevice.TransportConfig as McModule.IXcpFlexRayConfig;

                    // FlexRay uses the first FlexRay bus's channel, or 1 when there is none.
                    defaultDevice.NetworkSettings.FlexRay.Channel = (bus == null) ? (ushort)1 : bus.TransportLayer.Channel; // Channel 1 as default for p2p

                    defaultDevice.NetworkSettings.FlexRay.Nax = flexRayConfig.Nax;
                    defaultDevice.NetworkSettings.FlexRay.DefaultNax = flexRayConfig.Nax;
                    // Only the slot ids of the initial command and response buffers are kept.
                    defaultDevice.NetworkSettings.FlexRay.InitialCmdBuffer = flexRayConfig.InitialCmdBuffer.SlotId;
                    defaultDevice.NetworkSettings.FlexRay.InitialResBuffer = flexRayConfig.InitialResBuffer.SlotId;
                    defaultDevice.NetworkSettings.FlexRay.HeaderSize = flexRayConfig.HeaderSize;

                    // Collects the slot id of every pool buffer in index order; a PoolBufferSize
                    // of 0 leaves the pool list as the device created it.
                    for (uint i = 0; i < flexRayConfig.PoolBufferSize; i++)
                    {
                        McModule.IFlexRayBuffer flexRayBuffer = flexRayConfig.GetPoolBuffer(i);
                        defaultDevice.NetworkSettings.FlexRay.PoolBuffer.Add(flexRayBuffer.SlotId);
                    }
                    // DTO buffer off and zero minimum and additional buffer counts, for both
                    // current and default values.
                    defaultDevice.NetworkSettings.FlexRay.DtoBuffer = false;
                    defaultDevice.NetworkSettings.FlexRay.DefaultDtoBuffer = false;
                    defaultDevice.NetworkSettings.FlexRay.MinBufferCount = 0;
                    defaultDevice.NetworkSettings.FlexRay.DefaultMinBufferCount = 0;
                    defaultDevice.NetworkSettings.FlexRay.AdditionalBufferCount = 0;
                    defaultDevice.NetworkSettings.FlexRay.DefaultAdditionalBufferCount = 0;
                }
                else if (protocolType.BusType == Public.BusType.LIN)
                {
                    // LIN uses the first LIN bus's channel, or 1 when there is none, and copies
                    // the request id, response id and NAD from the database.
                    VBus bus = VBusListProvider.Instance.GetFirstBus(Public.BusType.LIN);

                    McModule.IXcpLinConfig linConfig = xcpDevice.TransportConfig as McModule.IXcpLinConfig;

                    defaultDevice.NetworkSettings.Lin.Channel = (bus == null) ? (ushort)1 : bus.TransportLayer.Channel; // Channel 1 as default for p2p

                    defaultDevice.NetworkSettings.Lin.RequestID = linConfig.RequestID;
                    defaultDevice.NetworkSettings.Lin.DefaultRequestID = linConfig.RequestID;
                    defaultDevice.NetworkSettings.Lin.ResponseID = linConfig.ResponseID;
                    defaultDevice.NetworkSettings.Lin.DefaultResponseID = linConfig.ResponseID;
                    defaultDevice.NetworkSettings.Lin.Nad = linConfig.Nad;
                    defaultDevice.NetworkSettings.Lin.DefaultNAD = linConfig.Nad;

                    // On LIN the optional GET_DAQ_PROCESSOR_INFO and GET_DAQ_RESOLUTION_INFO
                    // commands start disabled.
                    defaultDevice.Data.OptionalCommandSettings.UseGetDaqProcessorInfo = false;
                    defaultDevice.Data.OptionalCommandSettings.DefaultGetDaqProcessorInfo = false;
                    defaultDevice.Data.OptionalCommandSettings.UseGetDaqResolutionInfo = false;
                    defaultDevice.Data.OptionalCommandSettings.DefaultGetDaqResolutionInfo = false;
                }

                // Runs for every bus type, after the bus-specific values have been written.
                defaultDevice.NetworkSettings.InitializeBus();

                // The DAQ and calibration seed & key paths follow the same rule as in
                // CreateCcpDevice: a non-empty path is active, resolved with the A2L path and
                // registered as used.
                string seedAndKeyDaq = xcpDevice.ProtocolConfig.SeedAndKeyPathDaq;
                defaultDevice.Data.SeedAndKeyActive = false;
                defaultDevice.Data.DefaultSeedAndKeyActive = false;
                if (seedAndKeyDaq.Length > 0)
                    {
                    defaultDevice.Data.SeedAndKeyActive = true;
                    defaultDevice.Data.DefaultSeedAndKeyActive = true;
                    }
                if (defaultDevice.Data.SeedAndKeyActive)
                {
                    defaultDevice.Data.SeedAndKeyDll = VCallbackProvider.Instance.GetAbsoluteFileName(seedAndKeyDaq, mAbsoluteFileName);
                    defaultDevice.Data.DefaultSeedAndKeyDll = VCallbackProvider.Instance.GetAbsoluteFileName(seedAndKeyDaq, mAbsoluteFileName);
                    VCallbackProvider.Instance.UsedFiles.Register(defaultDevice.Data.SeedAndKeyDll);
                }
                else
                {
                    defaultDevice.Data.SeedAndKeyDll = VCallbackProvider.Instance.GetAbsoluteFileName(string.Empty, mAbsoluteFileName);
                    defaultDevice.Data.DefaultSeedAndKeyDll = VCallbackProvider.Instance.GetAbsoluteFileName(string.Empty, mAbsoluteFileName);
                }

                string seedAndKeyCal = xcpDevice.ProtocolConfig.SeedAndKeyPathCal;
                defaultDevice.Data.SeedAndKeyCalibrationActive = false;
                defaultDevice.Data.DefaultSeedAndKeyCalibrationActive = false;
                if (seedAndKeyCal.Length > 0)
                    {
                    defaultDevice.Data.SeedAndKeyCalibrationActive = true;
                    defaultDevice.Data.DefaultSeedAndKeyCalibrationActive = true;
                }
                if (defaultDevice.Data.SeedAndKeyCalibrationActive)
                    {
                    defaultDevice.Data.SeedAndKeyDllCalibration = VCallbackProvider.Instance.GetAbsoluteFileName(seedAndKeyCal, mAbsoluteFileName);
                    defaultDevice.Data.DefaultSeedAndKeyDllCalibration = VCallbackProvider.Instance.GetAbsoluteFileName(seedAndKeyCal, mAbsoluteFileName);
                    VCallbackProvider.Instance.UsedFiles.Register(defaultDevice.Data.SeedAndKeyDllCalibration);
                }
                else
                {
                    defaultDevice.Data.SeedAndKeyDllCalibration = VCallbackProvider.Instance.GetAbsoluteFileName(string.Empty, mAbsoluteFileName);
                    defaultDevice.Data.DefaultSeedAndKeyDllCalibration = VCallbackProvider.Instance.GetAbsoluteFileName(string.Empty, mAbsoluteFileName);
                }

                // XCP devices are marked as version 1.2 and start with DAQ configuration checking
                // on.
                defaultDevice.Data.XcpVersion = XcpVersion.Xcp_1_2;
                defaultDevice.Data.DefaultXcpVersion = XcpVersion.Xcp_1_2;
                defaultDevice.Data.DefaultCheckDaqConfiguration = true;
                defaultDevice.Data.CheckDaqConfiguration = true;
            }
            return mcDeviceConfig;
        }

        #endregion

        #region A2L Syncronization

        #region File watcher event handling

        /// <summary>
        /// Stores the new path before raising A2LRenamed, so handlers see the new name through the
        /// database and the old one through the argument.
        /// </summary>
        private void mFileWatcher_FileRenamed(string newFullPaht, string oldFullPath)
        {
            // Update known filename information
            mAbsoluteFileName = newFullPaht;
            mFileName = Path.GetFileName(mAbsoluteFileName);

            // fire File Renamed Event
            if (A2LRenamed != null)
            {
                A2LRenamed(this, oldFullPath);
            }
        }

        /// <summary>
        /// The path reported by the watcher replaces the stored one before A2LChanged is raised;
        /// the database itself is not reloaded here.
        /// </summary>
        private void mFileWatcher_FileChanged(string fullPath)
        {
            // Update known filename information
            mAbsoluteFileName = fullPath;
            mFileName = Path.GetFileName(mAbsoluteFileName);

            // fire File Changed Event
            if (A2LChanged != null)
            {
                A2LChanged(this);
            }
        }

        /// <summary>
        /// Only raises A2LDeleted; reporting a missing file or reloading is left to the deletion
        /// timer handler.
        /// </summary>
        private void mFileWatcher_FileDeleted(string fullPath)
        {
            // Update known filename information
            mAbsoluteFileName = fullPath;
            mFileName = Path.GetFileName(mAbsoluteFileName);

            // fire File Deleted Event
            if (A2LDeleted != null)
            {
                A2LDeleted(this);
            }
        }

        /// <summary>
        /// Three outcomes: a file that is still missing gives a deleted message; a file present
        /// while a measurement is starting gives a changed message and no reload; a file present
        /// otherwise is reloaded and reported. Exceptions, including any thrown by Reload, are
        /// swallowed.
        /// </summary>
        private void mFileWatcher_FileDeletedTimerElapsed()
        {
            try
            {
                if (!File.Exists(mAbsoluteFileName))
                {
                    string msg = String.Format(Properties.Resources.StrWarningA2LDeleted, mAbsoluteFileName);
                    VCallbackProvider.Instance.Write(IWriteWindow.ESeverity.swsError, msg);
                }
                else if (VXcpConfigurator.IsMeasurementStarting)
                {
                    // The measurement is running. Reloading should only be done during the measurement is stopped.
                    string msg = String.Format(Properties.Resources.StrWarningA2LChanged, mAbsoluteFileName);
                    VCallbackProvider.Instance.Write(IWriteWindow.ESeverity.swsError, msg);
                    return;
                }
                else
                {
                    Reload();
                    string msg = String.Format(Properties.Resources.StrWarningA2LChangedReloaded, mAbsoluteFileName);
                    VCallbackProvider.Instance.Write(IWriteWindow.ESeverity.swsError, msg);
                }
            }
            catch (Exception)
            {
                // seems file no longer exist, can do nothing.
            }
        }
        #endregion

        // public
        public void Reload()
        {
            if (mMcDatabase != null)
            {
                // The old database is released before CreateDatabase overwrites the field through
                // its ref argument.
                mMcModule.ReleaseDatabase(mMcDatabase);
            }

            McModule.Result res = mMcModule.CreateDatabase(ref mMcDatabase, mAbsoluteFileName, mMcReaderSettings);

            // The handlers are detached before Init because Init attaches them again on success;
            // without this step each watcher event would call its handler twice after one reload.
            // On a failed reload they stay detached.
            mFileWatcher.FileRenamed -= new VFileWatcher.FileRenamedHandler(mFileWatcher_FileRenamed);
            mFileWatcher.FileChanged -= new VFileWatcher.FileChangedHandler(mFileWatcher_FileChanged);
            mFileWatcher.FileDeleted -= new VFileWatcher.FileDeletedHandler(mFileWatcher_FileDeleted);
            mFileWatcher.FileDeletedTimerElapsed -= new VFileWatcher.FileDeletedTimerHandler(mFileWatcher_FileDeletedTimerElapsed);

            Init(res);
        }
        #endregion

        #region IL

        // private 
        private void LoadSignals()
        {
            if (mMcDatabase != null)
            {
                ISet<string> dbSignalNames = new SortedSet<string>();
                ISet<string> multipleSignalNames = new SortedSet<string>();

                IList<McModule.ISignalGroup> mcSignalGroupList = mMcDatabase.CreateSignalGroupList();
                foreach (McModule.ISignalGroup mcRootSignalGroup in mcSignalGroupList)
                {
                    LoadSignalGroup(null, null, mcRootSignalGroup, dbSignalNames, multipleSignalNames);
                }

                foreach (string name in multipleSignalNames)
                {
                    string msg = String.Format(Properties.Resources.StrMultipleSignalNamesWarning, name);
                    VCallbackProvider.Instance.Write(IWriteWindow.ESeverity.swsError, msg);
                }
            }
        }

        /// <summary>
        /// Loads the signal group.
        /// </summary>
        /// <param name="signalGroup">The signal group.</param>
        /// <param name="parentGroup">The parent group.</param>
        /// <param name="mcSignalGroup">The mc signal group.</param>
        /// <param name="dbSignalNames">The names of the signals already loaded.</param>
        /// <param name="multipleSignalNames">The signal names found more than once.</param>
        private void LoadSignalGroup(VDatabaseSignalGroup signalGroup, VDatabaseSignalGroup parentGroup,
                                     McModule.ISignalGroup mcSignalGroup, ISet<string> dbSignalNames, ISet<string> multipleSignalNames)
        {
            // isRootGroup marks the top call, where a placeholder "(No Group)" group with an empty
            // parent path is created to hold the root's own signals.
            bool isRootGroup = false;

            if (parentGroup == null && signalGroup == null)
            {
                isRootGroup = true;
                signalGroup = new VDatabaseSignalGroup(string.Empty, "(No Group)");
            }

            // Placement: groups without a parent, meaning the placeholder and the direct children
            // of a root, go into the top-level list; all others are added to their parent's group
            // list.
            if (parentGroup == null && signalGroup != null)
            {
                mDatabaseSignalGroupList.Add(signalGroup);
            }

            if (parentGroup != null && signalGroup != null)
            {
                parentGroup.SignalGroupList.Add(signalGroup);
            }

            IList<McModule.ISignal> mcSignalList = mcSignalGroup.CreateSignalList();
            foreach (McModule.ISignal mcSignal in mcSignalList)
            {
                // Signals of type fix are skipped entirely.
                if (mcSignal.SignalType != McModule.EnumSignalType.fix) // Fixed signals are not needed
                {
                    VDatabaseSignal signal = null;
                    // Lookup by MC unique id: a signal already loaded from another group is reused
                    // and also linked to this group.
                    mDatabaseSignalList.TryGetValue(mcSignal.UniqueId, out signal);

                    if (signal == null)
            {
                        // Signal id doesn't exist yet
                        string name = mcSignal.Name;

                        // A new id whose name is already taken by another id is not loaded; the
                        // name is noted once as a duplicate and the signal joins no group. The
                        // first id seen with a name wins, e.g. two signals named Rpm with ids 10
                        // and 11 keep only id 10.
                        if (!dbSignalNames.Contains(name))
                {
                            // New signal creation
                            signal = new VDatabaseSignal(this, mcSignal);
                            // The index in the signal dictionary is the unique id from MC-Core, that's why to use mcSignal.UniqueId
                            mDatabaseSignalList[mcSignal.UniqueId] = signal;
                            dbSignalNames.Add(name);
                        }
                        else if (!multipleSignalNames.Contains(name))
                        {
                            // Signal name is double but the signal seems to be new. 
                            multipleSignalNames.Add(name);
                        }
                    }

                    // Links go both ways, so a signal knows its groups and a group knows its
                    // signals.
                    if (signal != null)
                    {
                        signal.AddSignalGroup(signalGroup);
                        signalGroup.AddSignal(signal);
                    }
                }
            }

            IList<McModule.ISignalGroup> mcSignalGroupList = mcSignalGroup.CreateSignalGroupList();
            foreach (McModule.ISignalGroup mcLocalSignalGroup in mcSignalGroupList)
            {
                // Children of the root get an empty parent path and a null parent, so they land in
                // the top-level list rather than under the placeholder.
                string groupFullName = isRootGroup || signalGroup == null ? string.Empty : signalGroup.FullName;
                var groupNames = groupFullName.Split(new string[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
                // A child whose name already appears in the current group's path split at "::" is
                // skipped, which keeps the recursion from descending into a name already on the
                // current path; e.g. with FullName "Engine::Sensors" a child named "Engine" or
                // "Sensors" is not loaded.
                if (!groupNames.Contains(mcLocalSignalGroup.Name))
                {
                    // The child's parent path is the current group's FullName, so each call nests
                    // names one level deeper.
                    VDatabaseSignalGroup localSignalGroup = new VDatabaseSignalGroup(groupFullName, mcLocalSignalGroup.Name);
                    LoadSignalGroup(localSignalGroup, isRootGroup ? null : signalGroup, mcLocalSignalGroup, dbSignalNames, multipleSignalNames);
                }
            }
        }

        /// <summary>
        /// Inits the supported protocol list.
        /// </summary>
        /// 
        // private
        private void InitSupportedProtocolList()
        {
            // Adds one protocol entry per MC device info. CCP is recognised by protocol type first
            // and gets no instance name; the others map by transport type to CAN, TCP, UDP,
            // FlexRay or LIN entries that carry the transport-layer instance name. Device infos
            // with any other transport type add nothing. It reads mMcDatabase without a null check
            // and is called only from Init after a successful load.
            IList<McModule.IDeviceInfo> mcDeviceInfoList = mMcDatabase.CreateDeviceInfoList();

            // Update the list of supported protocol types
            foreach (McModule.IDeviceInfo mcDeviceInfo in mcDeviceInfoList)
            {
                if (mcDeviceInfo.ProtocolType == McModule.EnumProtocolType.CCP)
                {
                    // CCP
                    mSupportedTransportProtocolList.Add(new VProtocolTypeCAN(ProtocolType.CCP, ""));
                    continue;
                }

                if (mcDeviceInfo.TransportType == McModule.EnumXcpTransportType.CAN)
                {
                    // XCP on CAN
                    mSupportedTransportProtocolList.Add(new VProtocolTypeCAN(ProtocolType.XCP, mcDeviceInfo.TransportLayerInstanceName));
                    continue;
                }

                if (mcDeviceInfo.TransportType == McModule.EnumXcpTransportType.TCP_IP)
                {
                    // XCP on TCP
                    mSupportedTransportProtocolList.Add(new VProtocolTypeEthernet(IPType.TCP, mcDeviceInfo.TransportLayerInstanceName));
                    continue;
                }

                if (mcDeviceInfo.TransportType == McModule.EnumXcpTransportType.UDP_IP)
                {
                    // XCP on UDP
                    mSupportedTransportProtocolList.Add(new VProtocolTypeEthernet(IPType.UDP, mcDeviceInfo.TransportLayerInstanceName));
                    continue;
                }

                if (mcDeviceInfo.TransportType == McModule.EnumXcpTransportType.FLX)
                {
                    // XCP on FlexRay
                    mSupportedTransportProtocolList.Add(new VProtocolTypeFlexRay(mcDeviceInfo.TransportLayerInstanceName));
                    continue;
                }

                if (mcDeviceInfo.TransportType == McModule.EnumXcpTransportType.LIN)
                {
                    // XCP on Lin
                    mSupportedTransportProtocolList.Add(new VProtocolTypeLIN(mcDeviceInfo.TransportLayerInstanceName));
                    continue;
                }
            }
        }


        #endregion

        #region Member Variables

        // MC core
        private McModule.IModule mMcModule;
        /// <summary>
        /// Null when the last load failed or after Dispose; CreateDevice and LoadSignals check it
        /// before use.
        /// </summary>
        private McModule.IDatabase mMcDatabase;
        /// <summary>
        /// Kept for Reload, so the file is read again with the same encoding and flags.
        /// </summary>
        private McModule.ReaderSettings mMcReaderSettings;

        // file name handling
        private string mAbsoluteFileName;
        /// <summary>
        /// Last segment of mAbsoluteFileName; the constructor and the watcher handlers change both
        /// together.
        /// </summary>
        private string mFileName;

        //state
        private bool mValid;

        // transport protocol type
        private VProtocolTypeList mSupportedTransportProtocolList;

        // signal list
        private VDatabaseSignalDictionary mDatabaseSignalList;
        /// <summary>
        /// Holds only top-level groups; nested groups are added to their parent's SignalGroupList.
        /// Init replaces this list and the signal dictionary on every load.
        /// </summary>
        private VDatabaseSignalGroupList mDatabaseSignalGroupList;

        // data base handle
        private IDatabaseHandle mDatabaseHandle;

        // devices using this DB
        private List<VDevice> mDevices;

        // file watcher for A2L sync
        private VFileWatcher mFileWatcher;

        #endregion
    }
}
