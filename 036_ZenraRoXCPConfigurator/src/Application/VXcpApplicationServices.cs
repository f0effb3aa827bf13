/*
 * Acts as the host-facing service over a shared VDataManager. It forwards configuration calls such
 * as import, export, device lists and database replacement to the manager. It also relays the
 * manager's device-created, removed, changed and runtime-data callbacks to subscribers of its own
 * four events, converting them to handle- and name-based arguments. The constructor subscribes to
 * the manager, and Dispose unsubscribes and drops the reference, so no member that uses
 * mDataManager may be called after Dispose. The interactive entry points prompt through dialogs
 * and create a device with initialized system variables and one active default measurement group.
 * CreateStreamData turns an active runtime device into two byte streams: the device configuration
 * and a signal database configuration built from its measurement groups.
 */
#region using

using McModule = Vector.McModule;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using JaldaNex.Serialization;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Persistency;
using ZenraRo.XCPConfigurator.Properties;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Utilities;
using ZenraRo.XCPConfigurator.Views.MainView;

#endregion

namespace ZenraRo.XCPConfigurator.Application
{
    [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP0100:AdvancedNamingRules", Justification = "Reviewed.")]
    internal class VXcpApplicationServices : IXcpApplicationServices, IDisposable
    {
        #region Variables

        /// <summary>
        /// Delegate behind XcpSlaveRtAction. It is invoked from the manager's runtime-data callback
        /// and from both RaiseXcpSlaveRtAction overloads.
        /// </summary>
        private XcpSlaveRtActionHandler mXcpSlaveAction;
        private XcpDeviceAddedHandler mXcpDeviceAdded;
        private XcpDeviceRemovedHandler mXcpDeviceRemoved;
        private XcpDeviceChangedHandler mXcpDeviceChanged;

        /// <summary>
        /// Set by the constructor and cleared by Dispose. The forwarding members dereference it
        /// without a null check.
        /// </summary>
        private VDataManager mDataManager;
        #endregion

        #region Event Handlers

        /// <summary>
        /// The accessors are marked Synchronized, so subscribing and unsubscribing lock on this
        /// instance. The three device events below follow the same pattern.
        /// </summary>
        public event XcpSlaveRtActionHandler XcpSlaveRtAction
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => mXcpSlaveAction += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => mXcpSlaveAction -= value;
        }

        public event XcpDeviceAddedHandler XcpDeviceAdded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => mXcpDeviceAdded += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => mXcpDeviceAdded -= value;
        }

        public event XcpDeviceRemovedHandler XcpDeviceRemoved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => mXcpDeviceRemoved += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => mXcpDeviceRemoved -= value;
        }

        public event XcpDeviceChangedHandler XcpDeviceChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => mXcpDeviceChanged += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => mXcpDeviceChanged -= value;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Subscribes to four manager events. The unsubscriptions in Dispose(bool) must list the
        /// same four handlers, otherwise the manager keeps referencing and calling this object.
        /// </summary>
        public VXcpApplicationServices(VDataManager dataManager)
        {
            mDataManager = dataManager;
            mDataManager.DeviceCreated += mDataManager_DeviceCreated;
            mDataManager.DeviceRemoved += mDataManager_DeviceRemoved;
            mDataManager.DeviceChanged += mDataManager_DeviceChanged;
            mDataManager.RuntimeDataChanged += mDataManager_RuntimeDataChanged;
        }


        #endregion

        #region Functions

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Unsubscribes only once: after the first call mDataManager is null, so later calls do
        /// nothing. The disposing flag is not consulted.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (mDataManager != null)
            {
                mDataManager.DeviceCreated -= mDataManager_DeviceCreated;
                mDataManager.DeviceRemoved -= mDataManager_DeviceRemoved;
                mDataManager.DeviceChanged -= mDataManager_DeviceChanged;
                mDataManager.RuntimeDataChanged -= mDataManager_RuntimeDataChanged;
                mDataManager = null;
            }
        }

        /// <summary>
        /// Maps the model change to XcpDeviceChangedEventArgs with the device handle value, name
        /// and current UpdateOnSysVarChanged flag. Nothing is raised when there are no subscribers.
        /// </summary>
        private void mDataManager_DeviceChanged(DeviceChangedEventArgs e)
        {
            if (mXcpDeviceChanged != null)
            {
                mXcpDeviceChanged(this, new XcpDeviceChangedEventArgs(e.Device.Handle.Value, e.Device.Name,
                                                                      e.Device.Data.UpdateOnSysVarChanged));
            }
        }

        /// <summary>
        /// Removal is reported to subscribers by device name only, not by handle.
        /// </summary>
        private void mDataManager_DeviceRemoved(DeviceRemovedEventArgs e)
        {
            if (mXcpDeviceRemoved != null)
            {
                mXcpDeviceRemoved(this, e.Device.Name);
            }
        }

        /// <summary>
        /// Creation is likewise reported by device name only.
        /// </summary>
        private void mDataManager_DeviceCreated(DeviceCreatedEventArgs e)
        {
            if (mXcpDeviceAdded != null)
            {
                mXcpDeviceAdded(this, e.Device.Name);
            }
        }

        /// <summary>
        /// Forwards runtime-data changes only while VXcpConfigurator.IsMeasurementStarting is true
        /// and only for runtime-capable devices. Otherwise the change is dropped without any
        /// notification.
        /// </summary>
        private void mDataManager_RuntimeDataChanged(VMeasurementGroup group, VSignalInstanceList signalList, EcuRtAction rtAction)
        {
            if (!VXcpConfigurator.IsMeasurementStarting)
            {
                return;
            }

            if (!group.Device.IsRuntimeCapable())
            {
                return;
            }

            if (mXcpSlaveAction != null)
            {
                // One args object per call, carrying the device and group handle values, the
                // group's Active flag and the action. The loop below fills its SignalList.
                XcpSlaveRtActionEventArgs actionArgs = new XcpSlaveRtActionEventArgs(group.Device.Handle.Value, group.Handle.Value, group.Active, rtAction);
                foreach (VSignalInstance signalInstance in signalList)
                {
                    // The fourth and fifth values depend on read mode. DAQ sends the DAQ event id
                    // with a fixed 1, Cyclic sends the DAQ event id with the signal's prescaler,
                    // and Polling sends the polling cycle with 1. Other read modes are left out.
                    // Example: a Cyclic signal with DaqEventId 3 and Prescaler 5 is added as (…,
                    // 3, 5).
                    if (signalInstance.ReadMode == XcpSignalReadMode.DAQ)
                    {
                        actionArgs.SignalList.Add(new VXcpSignalRtStatusData(signalInstance.AutoRead, signalInstance.SignalDatabaseId,
                                                signalInstance.ReadMode, (uint)signalInstance.DaqEventId, 1));
                    }
                    else if (signalInstance.ReadMode == XcpSignalReadMode.Cyclic)
                    {
                        actionArgs.SignalList.Add(new VXcpSignalRtStatusData(signalInstance.AutoRead, signalInstance.SignalDatabaseId,
                                                signalInstance.ReadMode, (uint)signalInstance.DaqEventId, signalInstance.Prescaler));
                    }
                    else if (signalInstance.ReadMode == XcpSignalReadMode.Polling)
                    {
                        actionArgs.SignalList.Add(new VXcpSignalRtStatusData(signalInstance.AutoRead, signalInstance.SignalDatabaseId,
                                                signalInstance.ReadMode, signalInstance.PollingCycle, 1));
                    }
                }
                // Raised even when the list ends up empty, so subscribers still receive the
                // group's active state and the action.
                mXcpSlaveAction(this, actionArgs);
            }
        }

        /// <summary>
        /// Single-signal variant. AutoRead is sent as false for an inactive signal, the event value
        /// is always 0, and the prescaler is passed whatever the read mode.
        /// </summary>
        internal void RaiseXcpSlaveRtAction(VSignalInstance signal, EcuRtAction rtAction)
        {
            if (mXcpSlaveAction != null)
            {
                var actionArgs = new XcpSlaveRtActionEventArgs(signal.MeasurementGroup.Device.Handle.Value, signal.MeasurementGroup.Handle.Value, signal.MeasurementGroup.Active, rtAction);
                actionArgs.SignalList.Add(new VXcpSignalRtStatusData((signal.Active ? signal.AutoRead : false), signal.SignalDatabaseId, signal.ReadMode, 0, signal.Prescaler));
                mXcpSlaveAction(this, actionArgs);
            }
        }

        /// <summary>
        /// Group-only variant: the args carry an empty SignalList.
        /// </summary>
        internal void RaiseXcpSlaveRtAction(VMeasurementGroup group, EcuRtAction rtAction)
        {
            if (mXcpSlaveAction != null)
            {
                var actionArgs = new XcpSlaveRtActionEventArgs(group.Device.Handle.Value, group.Handle.Value, group.Active, rtAction);
                mXcpSlaveAction(this, actionArgs);
            }
        }

        public void ImportData(string xmlCfg, bool merge)
        {
            mDataManager.ImportData(xmlCfg, merge);
        }

        /// <summary>
        /// Maps the internal persistency version number to its export format. An unknown number
        /// yields an empty string rather than an exception.
        /// </summary>
        public string ExportData(ushort internalVersion)
        {
            VXcpPersistencyVersion version = VXcpPersistencyVersionManager.Instance.GetVersion(internalVersion);
            if (version != null)
            {
                return mDataManager.ExportData(version.GetCANwinVersion());
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Each read asks the manager for a new runtime device list.
        /// </summary>
        public List<IRuntimeDevice> RuntimeDeviceList
        {
            get
            {
                return mDataManager.GetRuntimeDeviceList();
            }
        }

        public List<IConfigurationDevice> ConfigurationDeviceList
        {
            get
            {
                return mDataManager.ConfigurationDeviceList;
            }
        }

        public IRuntimeDevice GetRuntimeDevice(int ecuHandle)
        {
            return mDataManager.GetRuntimeDevice(ecuHandle);
        }

        public List<IDatabase> DatabaseList
        {
            get
            {
                return mDataManager.DatabaseList;
            }
        }

        /// <summary>
        /// Marks the configuration dirty only when devices existed, so calling this on an empty
        /// list leaves the dirty state unchanged.
        /// </summary>
        public void RemoveDevices()
        {
            if (mDataManager.DeviceList.Count > 0)
            {
                mDataManager.RemoveDevices();
                VCallbackProvider.Instance.SetDirty();
            }
        }

        /// <summary>
        /// True as soon as at least one device is configured.
        /// </summary>
        public bool IsFeatureRequired()
        {
            return (mDataManager.DeviceList.Count > 0);
        }

        public bool ShouldWriteXcpConfiguration(SerializationVersion version)
        {
            // The target version is dereferenced without a check, so GetTargetVersion has to
            // return a version for every SerializationVersion passed in.
            VXcpPersistencyVersion xcpVersion = VXcpPersistencyVersionManager.Instance.GetTargetVersion(version);
            if (xcpVersion.GetCANwinVersion() <= XcpCANwinVersion.eCANwin82)
            {
                // In previous versions write XCP configuration only if devices using different protocol than lin are configured.
                return VXcpPersistencyHelper.Instance.ContainsOthersThanLIN(mDataManager.DeviceList);
            }
            else
            {
                // Otherwise write XCP configuration whenever a device is configured.
                return (mDataManager.DeviceList.Count > 0);
            }
        }

        public bool ContainsLIN()
        {
            return VXcpPersistencyHelper.Instance.ContainsLIN(mDataManager.DeviceList);
        }

        /// <summary>
        /// Checks only active, valid devices on CAN, FlexRay or LIN; other bus types pass. The
        /// first device with an invalid bus is written to the error window and ends the scan with
        /// false, so further invalid devices are not reported in the same call.
        /// </summary>
        public bool CheckChannelAssignments()
        {
            foreach (VDevice device in mDataManager.DeviceList)
            {
                if (device.Data.Active && device.Valid)
                {
                    if ((device.NetworkSettings.Active == BusType.CAN) ||
                        (device.NetworkSettings.Active == BusType.FlexRay) ||
                        (device.NetworkSettings.Active == BusType.LIN))
                    {
                        if (!device.NetworkSettings.Bus.Valid)
                        {
                            string msg = string.Format(Resources.StrErrorChannelConfiguration, device.Name);
                            VCallbackProvider.Instance.Write(JaldaNex.IWriteWindow.ESeverity.swSevError, msg);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Loads the A2L database, settles the transport protocol, checks that its bus type is
        /// available, then creates the device. An empty path, a failed load or a cancelled dialog
        /// ends without creating anything.
        /// </summary>
        public void AddA2LFile(string a2LFile)
        {
            if (a2LFile != string.Empty)
            {
                Database.VDatabase database = null;
                mDataManager.LoadDatabase(a2LFile, out database);

                if (database != null)
                {
                    VProtocolType protocolType = null;
                    // With more than one supported protocol, the user chooses among them; with
                    // exactly one, it is taken as is. With none, a fixed list of XCP on CAN, TCP
                    // and UDP is offered, with the dialog's second argument set to true.
                    // Cancelling either dialog aborts the add.
                    if (database.SupportedTransportProtocols.Count > 1)
                    {
                        VProtocolChoiceDialog choiceDialog = new VProtocolChoiceDialog(database.SupportedTransportProtocols, false);
                        if (choiceDialog.ShowDialog() == DialogResult.OK)
                        {
                            protocolType = choiceDialog.ProtocolChoice;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (database.SupportedTransportProtocols.Count == 1)
                    {
                        protocolType = database.SupportedTransportProtocols[0];
                    }
                    else
                    {
                        if (database.SupportedTransportProtocols.Count == 0)
                        {
                            VProtocolChoiceDialog choiceDialog = new VProtocolChoiceDialog(
                                new VProtocolTypeList()
                                {
                                    new VProtocolTypeCAN( ProtocolType.XCP, string.Empty),
                                    new VProtocolTypeEthernet(IPType.TCP, string.Empty),
                                    new VProtocolTypeEthernet(IPType.UDP, string.Empty)
                                }, true);

                            if (choiceDialog.ShowDialog() == DialogResult.OK)
                            {
                                protocolType = choiceDialog.ProtocolChoice;
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }

                    // protocolType must get checked against VBusListProvider.Instance.BusList.BusChannels
                    // because it's possible that e.g. XCP on FR is not available in the current simulation setup
                    if (!VBusListProvider.Instance.IsBusTypeAllowed(protocolType.BusType))
                    {
                        string errorMsg = string.Format(Resources.StrErrorChannel, protocolType.BusType.ToString());
                        XcpUtilities.ShowInfoMsgBox(errorMsg);
                        return;
                    }

                    string tmp;
                    // The out string is discarded. When CreateDevice returns null, no system
                    // variables or measurement group are set up.
                    VDevice device = mDataManager.CreateDevice(mDataManager.GetDefaultDeviceName(database), protocolType, database, out tmp);
                    if (device != null)
                    {
                        device.InitSysVars();
                        VMeasurementGroup measGroup = device.CreateMeasurementGroup(device.GetDefaultMeasurementGroupName());
                        measGroup.Active = true;
                    }
                }
            }
        }

        /// <summary>
        /// Refused while a measurement is starting. Otherwise each file the user picks goes through
        /// AddA2LFile in turn, so cancelling one protocol dialog skips only that file.
        /// </summary>
        public void AddDevice()
        {
            if (VXcpConfigurator.IsMeasurementStarting)
            {
                return;
            }

            string[] fileNames = XcpUtilities.GetA2LFilesFromUser(false);
            foreach (string file in fileNames)
            {
                AddA2LFile(file);
            }
        }

        public void RemoveDevice(VDevice device)
        {
            mDataManager.RemoveDevice(device);
        }

        public void ImportDevice()
        {
            if (VXcpConfigurator.IsMeasurementStarting)
            {
                return;
            }

            // Only the first returned name is used. An empty array or an empty first name does
            // nothing.
            string[] fileNames = XcpUtilities.GetXcpFileFromUser();
            if (fileNames.Length > 0)
            {
                string fileName = fileNames[0];
                if (fileName == string.Empty)
                {
                    return;
                }

                ImportDevice(fileName);
            }
        }

        /// <summary>
        /// Sets the callback provider's base directory to the file's folder for the import and
        /// restores the previous value afterwards. Import exceptions are caught and shown in a
        /// message box, so the restore still runs.
        /// </summary>
        public void ImportDevice(string fileName)
        {
            if (VXcpConfigurator.IsMeasurementStarting || (fileName == string.Empty))
            {
                return;
            }

            string baseDir = VCallbackProvider.Instance.GetBaseDir();
            VCallbackProvider.Instance.SetBaseDir(Path.GetDirectoryName(fileName));

            try
            {
                mDataManager.ImportData(fileName);
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.StrErrorImportFile, "XCP Import", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            VCallbackProvider.Instance.SetBaseDir(baseDir);
        }

        /// <summary>
        /// The XML is produced while the base directory points at the target folder. File.Create
        /// creates or overwrites the file with the UTF-8 bytes of that text, and a write failure is
        /// shown in a message box instead of propagating.
        /// </summary>
        public void ExportDevice(string fileName, XcpCANwinVersion version)
        {
            string baseDir = VCallbackProvider.Instance.GetBaseDir();
            VCallbackProvider.Instance.SetBaseDir(Path.GetDirectoryName(fileName));

            string xmlCfg = mDataManager.ExportData(version);

            try
            {
                FileStream fs = File.Create(fileName);
                byte[] info = new UTF8Encoding(true).GetBytes(xmlCfg);
                fs.Write(info, 0, info.Length);
                fs.Close();
                fs.Dispose();
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.StrErrorExportFile, "XCP Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            VCallbackProvider.Instance.SetBaseDir(baseDir);
        }

        /// <summary>
        /// Does nothing when the handle matches no device.
        /// </summary>
        public void UpdateDatabaseDeviceConfiguration(uint ecuHandle)
        {
            VDevice device = mDataManager.GetDevice(ecuHandle);
            if (device != null)
            {
                device.UpdateDatabaseConfiguration();
            }
        }

        /// <summary>
        /// Both outputs start as null and stay null on every early exit. This covers an unknown or
        /// inactive runtime device, a database without McDatabase, a device without McDevice, a
        /// failed signal-config creation or a BSW licence error. Callers must treat null as no
        /// configuration.
        /// </summary>
        public void CreateStreamData(int ecuHandle, out byte[] deviceConfigStream, out byte[] signalDatabaseConfigStream)
        {
            deviceConfigStream = null;
            signalDatabaseConfigStream = null;
            VRuntimeDevice deviceConfiguration = mDataManager.GetRuntimeDevice(ecuHandle) as VRuntimeDevice;
            if (deviceConfiguration == null)
            {
                return;
            }

            if (!deviceConfiguration.Active)
            {
                return;
            }

            VDevice device = deviceConfiguration.Device;

            Database.VDatabase database = device.Database;
            if (database.McDatabase == null)
            {
                string err = string.Format(Resources.StrErrorLoadFileForDevice, database.AbsoluteFileName, device.Name);
                VCallbackProvider.Instance.Write(JaldaNex.IWriteWindow.ESeverity.swSevError, err);
                return;
            }

            // set configuration for protocol specific settings
            if (device.McDevice == null)
            {
                string err = string.Format(Resources.StrErrorReadDeviceData, device.Name);
                VCallbackProvider.Instance.Write(JaldaNex.IWriteWindow.ESeverity.swSevError, err);
                return;
            }

            // Seed-and-key paths are written into McDevice here, before McDevice is serialized at
            // the end, so this call has to come first.
            CreateRtConfigurationProtocolSpecific(deviceConfiguration);

            // set config including the relevant signals
            bool isBSWLicenseError = false;
            Vector.McModule.ISignalDatabaseConfig signalDatabaseConfigForDevice = null;
            // Signals are added only for active groups. Inactive groups are still walked, so
            // missing McSignal entries are reported for them too.
            if (database.McDatabase.CreateSignalDatabaseConfig(ref signalDatabaseConfigForDevice) == Vector.McModule.Result.McS_SUCCESS)
            {
                List<IRuntimeMeasurementGroup> measGroupList = deviceConfiguration.MeasurementGroupList;
                foreach (IRuntimeMeasurementGroup measGroup in measGroupList)
                {
                    // Reset for each group, so the missing-signal error appears at most once per
                    // group.
                    bool errorReported = false;

                    List<IRuntimeSignal> signalList = measGroup.SignalList;
                    foreach (VRuntimeSignal signal in signalList)
                    {
                        if (signal.SignalInstance.DatabaseSignal.McSignal != null)
                        {
                            // A signal whose BswIdentifier is not uint.MaxValue needs the
                            // BSWSignalMeasurement feature bit. The first such signal without it
                            // logs two errors and sets isBSWLicenseError, which suppresses both
                            // streams. Later BSW signals then take the else branch and are added,
                            // but the result is not written out.
                            if ((signal.SignalInstance.DatabaseSignal.McSignal.BswIdentifier != uint.MaxValue) &&
                                ((VCallbackProvider.Instance.GetFeatureMode() & (int)FeatureMode.BSWSignalMeasurement) == 0)
                                && !isBSWLicenseError)
                            {
                                // No licence for BSW multi-signal measurement
                                isBSWLicenseError = true;
                                VCallbackProvider.Instance.Write(JaldaNex.IWriteWindow.ESeverity.swSevError, Resources.StrErrorBSWSignal);
                                VCallbackProvider.Instance.Write(JaldaNex.IWriteWindow.ESeverity.swSevError, Resources.StrErrorBSWLicense);
                            }
                            else
                            {
                                List<IAxisSignal> axisSignalList = signal.AxisSignalList;
                                if (measGroup.Active)
                                {
                                    // DAQ uses the event cycle with prescaler 1, Cyclic uses the
                                    // event cycle and the signal's prescaler, and any other mode
                                    // uses the overload without timing. EventCycle and Prescaler
                                    // are cast to ushort, so values above 65535 wrap; for example,
                                    // 65536 becomes 0.
                                    if (signal.ReadMode == XcpSignalReadMode.DAQ)
                                    {
                                        signalDatabaseConfigForDevice.AddSignal(signal.SignalInstance.DatabaseSignal.McSignal,
                                            (ushort)signal.EventCycle, 1);

                                        // add multisample parameters
                                        if (signal.SignalInstance.SysVar.IsCSMMultisamplingUsed)
                                        {
                                            signal.SignalInstance.DatabaseSignal.McSignal.SetMultisampleCount(
                                                signal.SignalInstance.SysVar.MultisampleCount);
                                            signal.SignalInstance.DatabaseSignal.McSignal.SetDaqEventCycleInNS(
                                                signal.SignalInstance.SysVar.MultisampleDaqEventCycleInNS);
                                        }
                                    }
                                    else if (signal.ReadMode == XcpSignalReadMode.Cyclic)
                                    {
                                        signalDatabaseConfigForDevice.AddSignal(signal.SignalInstance.DatabaseSignal.McSignal,
                                            (ushort)signal.EventCycle, (ushort)signal.Prescaler);
                                    }
                                    else
                                    {
                                        signalDatabaseConfigForDevice.AddSignal(signal.SignalInstance.DatabaseSignal.McSignal);
                                    }
                                }

                                // Axis signals of non-fixed axes follow the owning signal's read
                                // mode and timing. Fixed axes are never added.
                                foreach (VAxisSignal axisSignal in axisSignalList)
                                {
                                    if (axisSignal.AxisType != AxisType.kFixed)
                                    {
                                        if (measGroup.Active)
                                        {
                                            if (signal.ReadMode == XcpSignalReadMode.DAQ)
                                            {
                                                signalDatabaseConfigForDevice.AddSignal(axisSignal.McSignal,
                                                    (ushort)signal.EventCycle, 1);
                                            }
                                            else if (signal.ReadMode == XcpSignalReadMode.Cyclic)
                                            {
                                                signalDatabaseConfigForDevice.AddSignal(axisSignal.McSignal,
                                                    (ushort)signal.EventCycle, (ushort)signal.Prescaler);
                                            }
                                            else
                                            {
                                                signalDatabaseConfigForDevice.AddSignal(axisSignal.McSignal);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (!errorReported)
                        {
                            errorReported = true;
                            string err = string.Format(Resources.StrErrorLoadSignalsForDevice, device.Name);
                            VCallbackProvider.Instance.Write(JaldaNex.IWriteWindow.ESeverity.swSevError, err);
                        }
                    }
                }

                if (!isBSWLicenseError)
                {
                    // Both streams are written together, and only when no BSW licence error
                    // occurred.
                    deviceConfigStream = device.McDevice.WriteDataToByteArray();
                    signalDatabaseConfigStream = signalDatabaseConfigForDevice.WriteDataToByteArray();
                }
            }
        }

        /// <summary>
        /// Applies seed-and-key library paths, resolved through GetEffectiveFileName, separately
        /// for DAQ and calibration. XCP sets them on the ProtocolConfig of McDevice cast to
        /// IXcpDeviceConfig, and CCP sets them directly on ICcpDeviceConfig. Other protocols get
        /// nothing. The as-casts are dereferenced unchecked, so McDevice must match the protocol
        /// type.
        /// </summary>
        private void CreateRtConfigurationProtocolSpecific(VRuntimeDevice deviceConfiguration)
        {
            ProtocolType protocolType = deviceConfiguration.Data.ProtocolType;
            switch (protocolType)
            {
                case ProtocolType.XCP:
                    if (deviceConfiguration.Device.Data.SeedAndKeyActive)
                    {
                        string seedAndKeyDAQ = VCallbackProvider.Instance.GetEffectiveFileName(deviceConfiguration.Device.Data.SeedAndKeyDll);
                        Vector.McModule.IXcpDeviceConfig xcpDevice = deviceConfiguration.Device.McDevice as Vector.McModule.IXcpDeviceConfig;
                        xcpDevice.ProtocolConfig.SeedAndKeyPathDaq = seedAndKeyDAQ;
                    }
                    if (deviceConfiguration.Device.Data.SeedAndKeyCalibrationActive)
                    {
                        string seedAndKeyCAL = VCallbackProvider.Instance.GetEffectiveFileName(deviceConfiguration.Device.Data.SeedAndKeyDllCalibration);
                        Vector.McModule.IXcpDeviceConfig xcpDevice = deviceConfiguration.Device.McDevice as Vector.McModule.IXcpDeviceConfig;
                        xcpDevice.ProtocolConfig.SeedAndKeyPathCal = seedAndKeyCAL;
                    }
                    break;
                case ProtocolType.CCP:
                    if (deviceConfiguration.Device.Data.SeedAndKeyCalibrationActive)
                    {
                        string seedAndKeyCAL = VCallbackProvider.Instance.GetEffectiveFileName(deviceConfiguration.Device.Data.SeedAndKeyDllCalibration);
                        Vector.McModule.ICcpDeviceConfig ccpDevice = deviceConfiguration.Device.McDevice as Vector.McModule.ICcpDeviceConfig;
                        ccpDevice.SeedAndKeyPathCal = seedAndKeyCAL;
                    }
                    if (deviceConfiguration.Device.Data.SeedAndKeyActive)
                    {
                        string seedAndKeyDAQ = VCallbackProvider.Instance.GetEffectiveFileName(deviceConfiguration.Device.Data.SeedAndKeyDll);
                        Vector.McModule.ICcpDeviceConfig ccpDevice = deviceConfiguration.Device.McDevice as Vector.McModule.ICcpDeviceConfig;
                        ccpDevice.SeedAndKeyPathDaq = seedAndKeyDAQ;
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes the parameter value into UpdateOnSysVarChanged of every device whose handle
        /// matches, and only when it differs from the current value.
        /// </summary>
        public void DisableSysVarUpdates(bool disableSysVarUpdates, uint ecuHandle)
        {
            foreach (VDevice device in mDataManager.DeviceList)
            {
                if ((device.Handle.Value == ecuHandle) && (device.Data.UpdateOnSysVarChanged != disableSysVarUpdates))
                {
                    device.Data.UpdateOnSysVarChanged = disableSysVarUpdates;
                }
            }
        }

        public void ReplaceDatabase(VDevice device, string newAbsoluteDatabaseFileName)
        {
            mDataManager.ReplaceDatabase(device, newAbsoluteDatabaseFileName);
        }

        public void NotifyEthernetStackSettingChanged()
        {
            VEthernetStackProvider.Instance.NotifyStackSettingChanged();
        }

        #endregion

    }
}
