/*
 * Owns the configured devices, the loaded A2L databases, and the runtime views of the devices for
 * a measurement. Each database is loaded once per file name, compared without regard to case, and
 * gets an increasing handle; each device gets the lowest free byte handle and a unique name. The
 * constructor wires DeviceCreated and DeviceRemoved to the configuration device list and
 * DatabaseAdded to the database list, so those lists follow mDeviceList and mDatabases without
 * being filled directly. Runtime views are made on first request and dropped by ResetRuntimeData
 * when the measurement exits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JaldaNex;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Persistency;
using ZenraRo.XCPConfigurator.Public;

using VDatabase = ZenraRo.XCPConfigurator.Database.VDatabase;
using VDatabaseSignal = ZenraRo.XCPConfigurator.Database.VDatabaseSignal;

namespace ZenraRo.XCPConfigurator.Application
{
    /// <summary>
    /// Holds the configured devices and the A2L databases they use: creates, removes, imports and exports them
    /// and passes on their changes.
    /// </summary>
    internal class VDataManager : IDisposable
    {
        #region types

        public delegate void DeviceCreatedHandler(DeviceCreatedEventArgs e);

        public delegate void DeviceRemovedHandler(DeviceRemovedEventArgs e);

        public delegate void DeviceChangedHandler(DeviceChangedEventArgs e);

        public delegate void DatabaseAddedHandler(DatabaseAddedEventArgs e);

        public delegate void DataLoadedHandler();

        public delegate void RefreshRequiredHandler();

        /// <summary>
        /// Handle of an A2L database: its number among the loaded ones.
        /// </summary>
        private class VDatabaseHandle : IDatabaseHandle
        {
            /// <summary>
            /// The value is fixed at construction. Handles come from mNextDatabaseHandle, so the
            /// first one is 1.
            /// </summary>
            private uint mValue;

            public VDatabaseHandle(uint value)
            {
                mValue = value;
            }

            public uint Value
            {
                get { return mValue; }
            }
        }

        #endregion

        #region events

        public event DeviceCreatedHandler DeviceCreated;

        public event DeviceRemovedHandler DeviceRemoved;

        public event DeviceChangedHandler DeviceChanged;

        public event DatabaseAddedHandler DatabaseAdded;

        public event DataLoadedHandler DataLoaded;

        public event RefreshRequiredHandler RefreshRequired;

        public event VDevice.RuntimeDataChangedHandler RuntimeDataChanged;

        #endregion

        #region fields

        private JaldaNex.IApplication mApplication;
        private Vector.McModule.IModule mMcModule;
        private List<VDevice> mDeviceList;
        private List<VDatabase> mDatabases;
        /// <summary>
        /// Starts at 0 and is incremented before use, giving handles 1, 2, 3 and so on in load
        /// order. A file that fails to load still uses up a number.
        /// </summary>
        private uint mNextDatabaseHandle;
        private VConfigurationDeviceList mConfigurationDeviceList;
        private VDatabaseList mDatabaseList;
        /// <summary>
        /// Runtime views keyed by device. GetRuntimeDevice fills it lazily, and ResetRuntimeData
        /// and RemoveDevice empty it.
        /// </summary>
        private Dictionary<VDevice, VRuntimeDevice> mRuntimeDevices;

        #endregion

        #region constructor

        public VDataManager(JaldaNex.IApplication application)
        {
            mApplication = application;
            mMcModule = Vector.McModule.ModuleFactory.CreateModule();
            mDeviceList = new List<VDevice>();
            mDatabases = new List<VDatabase>();
            mConfigurationDeviceList = new VConfigurationDeviceList();
            mDatabaseList = new VDatabaseList();
            mRuntimeDevices = new Dictionary<VDevice, VRuntimeDevice>();
            // Subscribing the lists here, before anything else can subscribe, makes them the first
            // handlers of these events, so they are updated before other listeners run.
            DeviceCreated += mConfigurationDeviceList.VDataManager_DeviceCreated;
            DeviceRemoved += mConfigurationDeviceList.VDataManager_DeviceRemoved;
            DatabaseAdded += mDatabaseList.VDataManager_DatabaseAdded;
        }

        #endregion

        #region properties

        /// <summary>
        /// Returns the live list, not a copy. Adding or removing through it skips the events and
        /// handle bookkeeping of CreateDevice and RemoveDevice.
        /// </summary>
        public List<VDevice> DeviceList
        {
            get { return mDeviceList; }
        }

        /// <summary>
        /// Returned as List&lt;IConfigurationDevice&gt;, so VConfigurationDeviceList derives from
        /// it; callers get the live list.
        /// </summary>
        public List<IConfigurationDevice> ConfigurationDeviceList
        {
            get { return mConfigurationDeviceList; }
        }

        public List<Public.IDatabase> DatabaseList
        {
            get { return mDatabaseList; }
        }

        #endregion

        #region databases

        /// <summary>
        /// Loads an A2L file, or finds it among the loaded ones. False if the file can not be read.
        /// </summary>
        public bool LoadDatabase(string absoluteFileName, out VDatabase database)
        {
            // An already loaded file is found by its absolute name, ignoring case, so Dev.a2l and
            // DEV.A2L give the same database and no second load.
            database = mDatabases.Find(item => string.Equals(item.AbsoluteFileName, absoluteFileName, StringComparison.OrdinalIgnoreCase));
            if (database == null)
            {
                database = new VDatabase(new VDatabaseHandle(++mNextDatabaseHandle), mMcModule, absoluteFileName, mApplication);
                // A file that cannot be read is disposed and not kept, and database is null when
                // false is returned.
                if (!database.Valid)
                {
                    database.Dispose();
                    database = null;
                    return false;
                }
                mDatabases.Add(database);
                // DatabaseAdded is raised only for a newly loaded file, not when an existing one
                // is found.
                if (DatabaseAdded != null)
                {
                    DatabaseAdded(new DatabaseAddedEventArgs(database));
                }
            }
            return true;
        }

        /// <summary>
        /// Gives the device the database of another A2L file and builds its groups again with the same names.
        /// </summary>
        public void ReplaceDatabase(VDevice device, string newAbsoluteDatabaseFileName)
        {
            VDatabase database;
            // On failure only an error is written. The device keeps its old database and groups.
            if (!LoadDatabase(newAbsoluteDatabaseFileName, out database))
            {
                VCallbackProvider.Instance.Write(IWriteWindow.ESeverity.swsError,
                    string.Format(Properties.Resources.StrErrorReplaceDatabase, newAbsoluteDatabaseFileName));
                return;
            }
            // The group names and the active group's name are saved before the device is disposed,
            // so the groups can be rebuilt afterwards.
            List<string> groupNames = device.MeasurementGroupList.Select(group => group.Name).ToList();
            // This is null when no group is active, and then no rebuilt group is activated.
            string activeName = device.GetActiveMeasurementGroup() != null ? device.GetActiveMeasurementGroup().Name : null;
            device.Dispose(true);
            device.Database = database;
            VProtocolType protocolType = database.SupportedTransportProtocols.GetProtocolType(device.XcpType);
            string error;
            // A second device is built with the same name and handle only to take its McDevice. If
            // there is no protocol for the device's XcpType, or creation fails, McDevice is not
            // replaced.
            VDevice fresh = protocolType != null ? database.CreateDevice(device.Name, device.Handle, protocolType, out error) : null;
            if (fresh != null)
            {
                device.McDevice = fresh.McDevice;
            }
            device.InitSysVars();
            foreach (string name in groupNames)
            {
                VMeasurementGroup group = device.CreateMeasurementGroup(name);
                // A null group is skipped. The group whose name matches the saved active name is
                // made active again.
                if (group != null && name == activeName)
                {
                    group.Active = true;
                }
            }
            device.UpdateDatabaseConfiguration();
            OnDeviceChanged(device);
            // RefreshRequired is raised after DeviceChanged, so listeners refresh once the change
            // is known.
            if (RefreshRequired != null)
            {
                RefreshRequired();
            }
        }

        #endregion

        #region devices

        /// <summary>
        /// A device name that is not taken yet, made from the A2L file's name.
        /// </summary>
        public string GetDefaultDeviceName(VDatabase database)
        {
            // Worked example: for Engine.a2l, with Engine and Engine_1 already taken, the loop
            // tries Engine, Engine_1 and Engine_2, and returns Engine_2.
            string baseName = Path.GetFileNameWithoutExtension(database.FileName);
            string name = baseName;
            int i = 1;
            // Names are compared with ==, so case matters: engine is free even when Engine is
            // taken.
            while (GetDevice(name) != null)
            {
                name = baseName + "_" + i++;
            }
            return name;
        }

        /// <summary>
        /// Creates a device of the database for the protocol and adds it. Null if the database can not create it.
        /// </summary>
        public VDevice CreateDevice(string name, VProtocolType protocolType, VDatabase database, out string errorMessage)
        {
            errorMessage = string.Empty;
            // A name that is already taken is replaced by a default name from the database, not
            // reported as an error.
            if (GetDevice(name) != null)
            {
                name = GetDefaultDeviceName(database);
            }
            // Picks the lowest unused handle starting from 1; for example, with devices 1, 2 and 4
            // the new device gets 3.
            byte handle = 1;
            while (mDeviceList.Exists(item => item.Handle.Value == handle))
            {
                handle++;
            }
            VDevice device = database.CreateDevice(name, new VDeviceHandle(handle), protocolType, out errorMessage);
            if (device != null)
            {
                mDeviceList.Add(device);
                // The manager subscribes so that each device's runtime changes are raised again as
                // its own RuntimeDataChanged.
                device.RuntimeDataChanged += Device_RuntimeDataChanged;
                if (DeviceCreated != null)
                {
                    DeviceCreated(new DeviceCreatedEventArgs(device));
                }
            }
            return device;
        }

        public void RemoveDevice(VDevice device)
        {
            // Remove returns false for a device not in the list, so nothing happens for an unknown
            // or already removed device.
            if (mDeviceList.Remove(device))
            {
                device.RuntimeDataChanged -= Device_RuntimeDataChanged;
                mRuntimeDevices.Remove(device);
                if (DeviceRemoved != null)
                {
                    // DeviceRemoved is raised before Dispose, so handlers still see a device that
                    // has not been disposed.
                    DeviceRemoved(new DeviceRemovedEventArgs(device));
                }
                device.Dispose();
            }
        }

        public void RemoveDevices()
        {
            // ToList copies the list first, because RemoveDevice changes mDeviceList during the
            // loop.
            foreach (VDevice device in mDeviceList.ToList())
            {
                RemoveDevice(device);
            }
        }

        public VDevice GetDevice(string name)
        {
            return mDeviceList.Find(item => item.Name == name);
        }

        public VDevice GetDevice(uint handle)
        {
            return mDeviceList.Find(item => item.Handle.Value == handle);
        }

        public IConfigurationDevice GetConfigurationDevice(int ecuHandle)
        {
            // Every entry is cast to VConfigurationDevice, so an entry of another type would throw
            // InvalidCastException.
            return mConfigurationDeviceList.Find(item => ((VConfigurationDevice)item).Device.Handle.Value == ecuHandle);
        }

        public List<IRuntimeDevice> GetRuntimeDeviceList()
        {
            // This also creates runtime views for any devices that do not have one yet.
            return mDeviceList.Select(device => GetRuntimeDevice(device.Handle.Value)).ToList();
        }

        /// <summary>
        /// The runtime view of a device, made once per measurement.
        /// </summary>
        public IRuntimeDevice GetRuntimeDevice(int ecuHandle)
        {
            // The int handle is cast to uint. Device handles are bytes, so a negative handle
            // matches no device and gives null.
            VDevice device = GetDevice((uint)ecuHandle);
            if (device == null)
            {
                return null;
            }
            VRuntimeDevice runtimeDevice;
            // The view is keyed by the device object, so the same view is returned until
            // ResetRuntimeData or RemoveDevice drops it.
            if (!mRuntimeDevices.TryGetValue(device, out runtimeDevice))
            {
                runtimeDevice = new VRuntimeDevice(device);
                mRuntimeDevices[device] = runtimeDevice;
            }
            return runtimeDevice;
        }

        /// <summary>
        /// Drops the runtime views, so the next measurement starts from the devices' initial state.
        /// </summary>
        public void ResetRuntimeData()
        {
            mRuntimeDevices.Clear();
            foreach (VDevice device in mDeviceList)
            {
                // StopState is called on every device after the views are gone.
                device.StopState();
            }
        }

        /// <summary>
        /// Has the EventHandler signature, so it can be attached directly to a measurement-exit
        /// event.
        /// </summary>
        public void MeasurementExit(object sender, EventArgs e)
        {
            ResetRuntimeData();
        }

        private void OnDeviceChanged(VDevice device)
        {
            if (DeviceChanged != null)
            {
                DeviceChanged(new DeviceChangedEventArgs(device));
            }
        }

        private void Device_RuntimeDataChanged(VMeasurementGroup group, VSignalInstanceList signalList, EcuRtAction rtAction)
        {
            if (RuntimeDataChanged != null)
            {
                RuntimeDataChanged(group, signalList, rtAction);
            }
        }

        #endregion

        #region import and export

        /// <summary>
        /// Reads devices from the XML of a configuration; without merge the present devices go first.
        /// </summary>
        public void ImportData(string xmlCfg, bool merge)
        {
            // Without merge, all devices are removed, raising DeviceRemoved for each, before the
            // XML is read.
            if (!merge)
            {
                RemoveDevices();
            }
            if (!string.IsNullOrEmpty(xmlCfg))
            {
                // A byte order mark that the writer's encoding put before the XML is not part of the text.
                IXcpConfigurationReader reader = VXcpPeristencyFactory.CreateReader(this);
                reader.ReadXcpConfigurationFromString(xmlCfg.TrimStart('\uFEFF'), merge);
            }
            // DataLoaded is raised even when the XML was empty and nothing was read.
            if (DataLoaded != null)
            {
                DataLoaded();
            }
        }

        /// <summary>
        /// Adds the devices of a device configuration file (.xcpcfg).
        /// </summary>
        public void ImportData(string fileName)
        {
            // Always merges, so devices already present stay. File.ReadAllText throws if the file
            // cannot be read.
            ImportData(File.ReadAllText(fileName), true);
        }

        /// <summary>
        /// The XML of all devices in the format of the given version; empty if the version has no writer.
        /// </summary>
        public string ExportData(XcpCANwinVersion version)
        {
            IXcpConfigurationWriter writer = VXcpPeristencyFactory.CreateWriter(mDeviceList, version);
            // A version with no writer gives an empty string rather than an exception.
            return writer != null ? writer.WriteXcpConfigurationToString(false, string.Empty) : string.Empty;
        }

        #endregion

        #region dispose

        public void Dispose()
        {
            // Devices are removed first, raising their events while the databases they point to
            // still exist, and then each database is disposed.
            RemoveDevices();
            foreach (VDatabase database in mDatabases)
            {
                database.Dispose();
            }
            mDatabases.Clear();
        }

        #endregion
    }
}
