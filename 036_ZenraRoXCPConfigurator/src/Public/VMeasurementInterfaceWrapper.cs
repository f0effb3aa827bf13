using McModule = Vector.McModule;
using System;
using System.Collections.Generic;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Persistency;
using ZenraRo.XCPConfigurator.SysVar;
using Vector.McModule;

namespace ZenraRo.XCPConfigurator.Public
{
    #region VAxisSignal

    /// <summary>
    /// Implements the IAxisSignal interface
    /// </summary>
    internal class VAxisSignal : IAxisSignal
    {
        /// <summary>
        /// Wrapped McModule signal; assigned once in the constructor and never replaced.
        /// </summary>
        private Vector.McModule.ISignal mMcSignal = null;
        /// <summary>
        /// Snapshot of the axis points taken at construction, so it does not follow later changes
        /// to the McModule signal.
        /// </summary>
        private List<double> mAxisPoints = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mcSignal">Underlying McModule signal</param>
        public VAxisSignal(Vector.McModule.ISignal mcSignal)
        {
            mMcSignal = mcSignal;

            // Pre-fill axis points
            mAxisPoints = new List<double>();
            // Reads one point per dimension index. Each index is cast to ushort, so a dimension
            // above 65535 would wrap the index and repeat earlier points.
            for (int i = 0; i < mMcSignal.Dimension; i++)
            {
                // Get axis point at current index
                double axisPoint = mMcSignal.GetAxisPoint((ushort)i);

                // Add value to list
                mAxisPoints.Add(axisPoint);
            } // next i
        }

        #region Members

        #region McSignal
        /// <summary>
        /// Returns the underlying McModule.Signal object
        /// </summary>
        public Vector.McModule.ISignal McSignal
        {
            get
            {
                return mMcSignal;
            }
        }
        #endregion
        #region SignalDatabaseId
        /// <summary>
        /// Id of this signal in the database
        /// </summary>
        public uint SignalDatabaseId
        {
            get
            {
                return mMcSignal.UniqueId;
            }
        }
        #endregion
        #region Dimension
        /// <summary>
        /// Dimension of the axis signal
        /// </summary>
        public uint Dimension
        {
            get
            {
                return mMcSignal.Dimension;
            }
        }
        #endregion
        #region Offset
        /// <summary>
        /// Offset of the signal
        /// </summary>
        public uint Offset
        {
            get
            {
                return mMcSignal.Offset;
            }
        }
        #endregion
        #region Distance
        /// <summary>
        /// Distance of the signal
        /// </summary>
        public uint Distance
        {
            get
            {
                return mMcSignal.Distance;
            }
        }
        #endregion
        #region AxisType
        /// <summary>
        /// Returns the axis type
        /// </summary>
        public AxisType AxisType
        {
            get
            {
                // Converts the McModule axis type into the public AxisType on each read instead of
                // caching it.
                return VTypeConverter.Instance.ConvertAxisType(mMcSignal.AxisType);
            }
        }
        #endregion
        #region AxisPoints
        /// <summary>
        /// Returns the axis points
        /// </summary>
        public IList<double> AxisPoints
        {
            get
            {
                // Returns the live list, so a caller who edits it changes what every later reader
                // sees.
                return mAxisPoints;
            }
        }
        #endregion

        #endregion
    }

    #endregion VAxisSignal

    #region VConfigurationDevice

    /// <summary>
    /// Implements IConfigurationDevice
    /// </summary>
    internal class VConfigurationDevice : IConfigurationDevice, IDisposable
    {
        /// <summary>
        /// Set to null by Dispose. Every member that goes through mDevice throws
        /// NullReferenceException after disposal.
        /// </summary>
        private ZenraRo.XCPConfigurator.Model.VDevice mDevice = null;
        private VDatabase mDatabaseWrapper = null;
        private VDeviceData mDeviceDataWrapper = null;
        private List<IDatabaseSignal> mDatabaseSignalList = null;
        private List<IConfigurationMeasurementGroup> mMeasurementGroupList = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="device">VDevice</param>
        public VConfigurationDevice(ZenraRo.XCPConfigurator.Model.VDevice device)
        {
            mDevice = device;
            // The database and device-data wrappers are built once here. If the device later gets
            // a different Database or Data object, these wrappers still point to the old one.
            mDatabaseWrapper = new VDatabase(mDevice.Database);
            mDeviceDataWrapper = new VDeviceData(mDevice.ProtocolType, mDevice.Data);

            // Database signals are copied once from the device's dictionary values. This list is
            // not updated when that dictionary changes.
            mDatabaseSignalList = new List<IDatabaseSignal>();
            foreach (ZenraRo.XCPConfigurator.Database.VDatabaseSignal signal in mDevice.DatabaseSignalList.Values)
            {
                // VDatabaseSignal
                VDatabaseSignal signalWrapper = new VDatabaseSignal(signal);
                mDatabaseSignalList.Add(signalWrapper);
            } // next signal

            mMeasurementGroupList = new List<IConfigurationMeasurementGroup>();
            // Wraps the groups that already exist. Groups created or removed later are tracked
            // through the two event handlers attached below.
            foreach (ZenraRo.XCPConfigurator.Model.VMeasurementGroup measurementGroup in mDevice.MeasurementGroupList)
            {
                // VConfigurationMeasurementGroup
                VConfigurationMeasurementGroup configObject = new VConfigurationMeasurementGroup(measurementGroup);
                mMeasurementGroupList.Add(configObject);
            } // next measurementGroup

            // Attach event handlers
            mDevice.MeasurementGroupCreated += new ZenraRo.XCPConfigurator.Model.VDevice.MeasurementGroupCreatedHandler(mDevice_MeasurementGroupCreated);
            // These subscriptions keep this wrapper referenced by the device until Dispose removes
            // them.
            mDevice.MeasurementGroupRemoved += new ZenraRo.XCPConfigurator.Model.VDevice.MeasurementGroupRemovedHandler(mDevice_MeasurementGroupRemoved);
        }

        #region Members

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The null check makes a second Dispose call skip the unsubscribe step.
            if (mDevice != null)
            {
                // Remove event handler
                mDevice.MeasurementGroupCreated -= new ZenraRo.XCPConfigurator.Model.VDevice.MeasurementGroupCreatedHandler(mDevice_MeasurementGroupCreated);
                // Removing works with a new delegate instance because delegate equality compares
                // the target and the method.
                mDevice.MeasurementGroupRemoved -= new ZenraRo.XCPConfigurator.Model.VDevice.MeasurementGroupRemovedHandler(mDevice_MeasurementGroupRemoved);

                mDevice = null;
            } // if mDevice

            mDatabaseWrapper = null;
            mDeviceDataWrapper = null;
            mDatabaseSignalList = null;
            mMeasurementGroupList = null;
        }
        #endregion

        #region mDevice_MeasurementGroupRemoved()
        /// <summary>
        /// Matches by reference to the model group. The loop breaks right after Remove, because
        /// changing the list while enumerating it would throw.
        /// </summary>
        private void mDevice_MeasurementGroupRemoved(MeasurementGroupRemovedEventArgs e)
        {
            // The cast in the foreach throws InvalidCastException if the list holds any other
            // IConfigurationMeasurementGroup implementation.
            foreach (VConfigurationMeasurementGroup configObject in mMeasurementGroupList)
            {
                if (configObject.MeasurementGroup == e.MeasurementGroup)
                {
                    mMeasurementGroupList.Remove(configObject);
                    break;
                } // if configObject
            } // next configObject
        }
        #endregion
        #region mDevice_MeasurementGroupCreated()
        /// <summary>
        /// Runs synchronously while CreateMeasurementGroup executes, and AddMeasurementGroup
        /// depends on that to find the new wrapper.
        /// </summary>
        private void mDevice_MeasurementGroupCreated(MeasurementGroupCreatedEventArgs e)
        {
            VConfigurationMeasurementGroup configObject = new VConfigurationMeasurementGroup(e.MeasurementGroup);
            mMeasurementGroupList.Add(configObject);
        }
        #endregion

        #region Device
        /// <summary>
        /// Returns the underlying VDevice object
        /// </summary>
        public ZenraRo.XCPConfigurator.Model.VDevice Device
        {
            get
            {
                return mDevice;
            }
        }
        #endregion
        #region Name
        /// <summary>
        /// Name of the device
        /// </summary>
        public string Name
        {
            get
            {
                return mDevice.Name;
            }
            set
            {
                mDevice.Name = value;
            }
        }
        #endregion
        #region DatabasePath
        /// <summary>
        /// Path to the device database
        /// If the database wasn't found during CANoe start, the path is empty
        /// </summary>
        public string DatabasePath
        {
            get
            {
                // Reads through the raw device's Database, not the cached wrapper, so it reflects
                // the device's current database.
                return mDevice.Database.AbsoluteFileName;
            }
        }
        #endregion
        #region UseStructsForDAQ
        /// <summary>
        /// Switch if structures are used during DAQ configuration
        /// </summary>
        public bool UseStructsForDAQ
        {
            get
            {
                return mDevice.UseStructsForDAQ;
            }
            set
            {
                mDevice.UseStructsForDAQ = value;
            }
        }
        #endregion
        #region Handle
        /// <summary>
        /// ECU handle
        /// </summary>
        public uint Handle
        {
            get
            {
                // Assumes the device handle is always set; Value is read with no check.
                return mDevice.Handle.Value;
            }
        }
        #endregion
        #region DatabaseHandle
        /// <summary>
        /// Database handle
        /// </summary>
        public uint DatabaseHandle
        {
            get
            {
                return mDevice.Database.Handle.Value;
            }
        }
        #endregion
        #region Database
        /// <summary>
        /// Returns the Database object for this Device object
        /// </summary>
        public IDatabase Database
        {
            get
            {
                return mDatabaseWrapper;
            }
        }
        #endregion
        #region Active
        /// <summary>
        /// Activates/deactivates the use of a device
        /// </summary>
        public bool Active
        {
            get
            {
                return mDevice.Data.Active;
            }
            set
            {
                // Set the device active flag
                mDevice.Data.Active = value;
            }
        }
        #endregion
        #region Data
        /// <summary>
        /// Returns the DeviceData object of this Device object
        /// </summary>
        public IDeviceData Data
        {
            get
            {
                return mDeviceDataWrapper;
            }
        }
        #endregion
        #region McDeviceHandle
        /// <summary>
        /// Returns the MC Device handle of this Device object
        /// Returns INVALID_DEVICE_HANDLE (-1) if there is no #MCDeviceInformation
        /// </summary>
        public long McDeviceHandle
        {
            get
            {
                // Per the summary above, this returns -1 when the device has no MC device
                // information, so callers must check for it.
                return mDevice.McDevice.DeviceHandle;
            }
        }
        #endregion
        #region DatabaseSignalList
        /// <summary>
        /// Returns the database signal list
        /// </summary>
        public List<IDatabaseSignal> DatabaseSignalList
        {
            get
            {
                return mDatabaseSignalList;
            }
        }
        #endregion
        #region GetActiveMeasurementGroup()
        /// <summary>
        /// Returns the active measurement group
        /// </summary>
        /// <returns>Active measurement group if found, otherwise <b>null</b></returns>
        public IConfigurationMeasurementGroup GetActiveMeasurementGroup()
        {
            // Returns the first active group in list order. If several groups are flagged active,
            // only the earliest one is returned.
            foreach (IConfigurationMeasurementGroup measurementGroup in mMeasurementGroupList)
            {
                if (measurementGroup.Active)
                {
                    return measurementGroup;
                } // if measurementGroup
            } // next measurementGroup

            return null;
        }
        #endregion
        #region GetMeasurementGroup()
        /// <summary>
        /// Returns a measurement group object based on a specific handle
        /// </summary>
        /// <param name="groupHandle">Group handle</param>
        /// <returns>IConfigurationMeasurementGroup if handle was found, otherwise <b>null</b></returns>
        public IConfigurationMeasurementGroup GetMeasurementGroup(ushort groupHandle)
        {
            // Linear search that returns the first match. Handles are assumed to be unique within
            // a device.
            foreach (IConfigurationMeasurementGroup measurementGroup in mMeasurementGroupList)
            {
                if (measurementGroup.Handle == groupHandle)
                {
                    return measurementGroup;
                } // if measurementGroup
            } // next measurementGroup

            return null;
        }
        #endregion
        #region GetMeasurementGroups()
        /// <summary>
        /// Returns all available measurement groups
        /// </summary>
        /// <returns>List of IConfigurationMeasurementGroup</returns>
        public List<IConfigurationMeasurementGroup> GetMeasurementGroups()
        {
            // Returns the internal list itself. Callers who add or remove items here bypass the
            // device model.
            return mMeasurementGroupList;
        }
        #endregion
        #region AddMeasurementGroup()
        /// <summary>
        /// Add a new measurement group to the measurement setup
        /// </summary>
        /// <returns>Return IConfigurationMeasurementGroup if successful, otherwise <b>null</b></returns>
        public IConfigurationMeasurementGroup AddMeasurementGroup()
        {
            // Create new measurement group
            VMeasurementGroup group = mDevice.CreateMeasurementGroup(mDevice.GetDefaultMeasurementGroupName());

            // Find measurement group wrapper
            foreach (VConfigurationMeasurementGroup measurementGroup in mMeasurementGroupList)
            {
                if (measurementGroup.Handle == group.Handle.Value)
                {
                    return measurementGroup;
                } // if measurementGroup
            } // next measurementGroup

            return null;
        }
        #endregion
        #region AddMeasurementGroup()
        /// <summary>
        /// Add a new measurement group to the measurement setup from a configuration file
        /// </summary>
        /// <param name="fileName">Absolute path to a file</param>
        /// <returns>IConfigurationMeasurementGroup if successful, otherwise <b>null</b></returns>
        public IConfigurationMeasurementGroup AddMeasurementGroup(string fileName)
        {
            // Get import file object
            IMeasurementGroupImport import = VXcpPeristencyFactory.CreateImportFileReader(fileName, mDevice);
            // A null reader means the file could not be handled, and the method returns null.
            if (import != null)
            {
                List<string> messages = new List<string>();
                // Import messages are collected and then discarded, so the caller only sees null
                // on failure.
                VMeasurementGroup measurementGroup = import.ImportMeasurementGroup(messages);
                if (measurementGroup != null)
                {
                    // Find measurement group
                    return GetMeasurementGroup(measurementGroup.Handle.Value);
                } // if measurementGroup
            } // if import

            return null;
        }
        #endregion
        #region RemoveMeasurementGroup()
        /// <summary>
        /// Removes a measurement group from the measurement setup
        /// </summary>
        /// <param name="groupHandle">Group handle</param>
        public void RemoveMeasurementGroup(ushort groupHandle)
        {
            // Find measurement group wrapper
            VConfigurationMeasurementGroup configObject = GetMeasurementGroup(groupHandle) as VConfigurationMeasurementGroup;
            // An unknown handle is silently ignored.
            if (configObject == null)
            {
                return;
            } // if configObject

            // Remove measurement group
            mDevice.RemoveMeasurementGroup(configObject.MeasurementGroup);
        }
        #endregion
        #region Refresh()
        public void Refresh()
        {
            mDevice.Refresh();
        }
        #endregion

        #endregion
    }

    #endregion VConfigurationDevice

    #region VConfigurationDeviceList

    /// <summary>
    /// List of IConfigurationDevice objects
    /// </summary>
    internal class VConfigurationDeviceList : List<IConfigurationDevice>, IDisposable
    {
        public VConfigurationDeviceList()
        {

        }

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The foreach cast throws if anything other than a VConfigurationDevice was added to
            // this list.
            foreach (VConfigurationDevice device in this)
            {
                device.Dispose();
            } // next device

            Clear();
        }
        #endregion

        #region VDataManager_DeviceCreated()
        /// <summary>
        /// Handles event message DeviceCreated
        /// </summary>
        /// <param name="e">Message</param>
        public void VDataManager_DeviceCreated(ZenraRo.XCPConfigurator.Application.DeviceCreatedEventArgs e)
        {
            VConfigurationDevice device = new VConfigurationDevice(e.Device);
            // Called as a DeviceCreated event handler, so it keeps this list in step with the data
            // manager.
            Add(device);
        }
        #endregion
        #region VDataManager_DeviceRemoved()
        /// <summary>
        /// Handles event message DeviceRemoved
        /// </summary>
        /// <param name="e">Message</param>
        public void VDataManager_DeviceRemoved(ZenraRo.XCPConfigurator.Application.DeviceRemovedEventArgs e)
        {
            foreach (VConfigurationDevice configObject in this)
            {
                // Matches by reference to the device. The loop breaks at once because the list was
                // changed during enumeration.
                if (configObject.Device == e.Device)
                {
                    // The removed wrapper is not disposed, so its handlers stay attached to the
                    // device.
                    Remove(configObject);
                    break;
                } // if device
            } // next devices
        }
        #endregion
    }

    #endregion VConfigurationDeviceList

    #region VDatabaseSignal

    /// <summary>
    /// Implements IDatabaseSignal
    /// </summary>
    internal class VDatabaseSignal : IDatabaseSignal
    {
        private ZenraRo.XCPConfigurator.Database.VDatabaseSignal mSignal = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="signal">ZenraRo.XCPConfigurator.Database.VDatabaseSignal</param>
        public VDatabaseSignal(ZenraRo.XCPConfigurator.Database.VDatabaseSignal signal)
        {
            mSignal = signal;
        }

        #region Name
        /// <summary>
        /// Name of the signal
        /// </summary>
        public string Name
        {
            get
            {
                return mSignal.Name;
            }
        }
        #endregion
        #region UniqueId
        /// <summary>
        /// Identifier of the signal
        /// </summary>
        public uint UniqueId
        {
            get
            {
                return mSignal.McSignal.UniqueId;
            }
        }
        #endregion
        #region DefaultEventCycle
        /// <summary>
        /// Default event cycle time in milliseconds
        /// </summary>
        public uint DefaultEventCycle
        {
            get
            {
                return mSignal.EventCycle;
            }
        }
        #endregion
        #region DefaultReadMode
        /// <summary>
        /// Default read-out mode
        /// </summary>
        public XcpSignalReadMode DefaultReadMode
        {
            get
            {
                return mSignal.ReadMode;
            }
        }
        #endregion
        #region Readonly
        /// <summary>
        /// Reflects the read-only status of the signal in the A2L file, or the status modified at runtime
        /// </summary>
        public bool Readonly
        {
            get
            {
                // Readonly is the inverse of the database signal's WriteMode flag.
                return !(mSignal.WriteMode);
            }
        }
        #endregion
        #region Dimension
        /// <summary>
        /// Returns the dimension of this Signal object
        /// </summary>
        public uint Dimension
        {
            get
            {
                return mSignal.McSignal.Dimension;
            }
        }
        #endregion
        #region AxisType
        /// <summary>
        /// Returns the axis type
        /// </summary>
        public AxisType AxisType
        {
            get
            {
                return VTypeConverter.Instance.ConvertAxisType(mSignal.McSignal.AxisType);
            }
        }
        #endregion
    }

    #endregion VDatabaseSignal

    #region VDatabase
    /// <summary>
    /// Implements the IDatabase interface
    /// </summary>
    internal class VDatabase : IDatabase
    {
        ZenraRo.XCPConfigurator.Database.VDatabase mDatabase = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="database">VDatabase</param>
        public VDatabase(ZenraRo.XCPConfigurator.Database.VDatabase database)
        {
            mDatabase = database;
        }

        #region Members

        #region FullPath
        /// <summary>
        /// Full qualified path to this A2L database
        /// </summary>
        public string FullPath
        {
            get
            {
                return mDatabase.AbsoluteFileName;
            }
        }
        #endregion
        #region FileName
        /// <summary>
        /// File name of the A2L database
        /// </summary>
        public string FileName
        {
            get
            {
                return mDatabase.FileName;
            }
        }
        #endregion
        #region McDatabase
        /// <summary>
        /// Returns the underlying McModule.Database object
        /// </summary>
        public Vector.McModule.IDatabase McDatabase
        {
            get
            {
                return mDatabase.McDatabase;
            }
        }
        #endregion

        #endregion
    }
    #endregion VDatabase

    #region VDatabaseList

    /// <summary>
    /// List of IConfigurationDatabase objects
    /// </summary>
    internal class VDatabaseList : List<IDatabase>
    {
        #region VDataManager_DatabaseAdded()
        /// <summary>
        /// Handles event DatabaseAdded
        /// </summary>
        /// <param name="e">Message</param>
        public void VDataManager_DatabaseAdded(ZenraRo.XCPConfigurator.Application.DatabaseAddedEventArgs e)
        {
            // This list only ever grows; no removal handler is shown.
            Add(new VDatabase(e.Database));
        }
        #endregion
    }
    #endregion VDatabaseList

    #region VConfigurationMeasurementGroup

    /// <summary>
    /// Implements IConfigurationMeasurementGroup
    /// </summary>
    internal class VConfigurationMeasurementGroup : IConfigurationMeasurementGroup
    {
        private ZenraRo.XCPConfigurator.Model.VMeasurementGroup mMeasurementGroup = null;
        private List<IConfigurationSignal> mSignalInstanceList = null;
        /// <summary>
        /// Tracks whether a BeginUpdate is open. This is a single flag, not a counter, so nested
        /// Begin calls are not counted.
        /// </summary>
        private bool mBatchUpdate = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="measurementGroup">VMeasurementGroup</param>
        public VConfigurationMeasurementGroup(ZenraRo.XCPConfigurator.Model.VMeasurementGroup measurementGroup)
        {
            mMeasurementGroup = measurementGroup;

            mSignalInstanceList = new List<IConfigurationSignal>();
            mBatchUpdate = false;
            // Signal wrappers are built once here. Later changes to the model's SignalInstanceList
            // are not reflected in this list.
            foreach (ZenraRo.XCPConfigurator.Model.VSignalInstance signalInstance in mMeasurementGroup.SignalInstanceList)
            {
                // Create config object wrapper
                VConfigurationSignal configObject = new VConfigurationSignal(signalInstance);
                mSignalInstanceList.Add(configObject);
            } // next signalInstance
        }



        #region Members

        #region MeasurementGroup
        /// <summary>
        /// Returns the underlying VMeasurementGroup object
        /// </summary>
        public ZenraRo.XCPConfigurator.Model.VMeasurementGroup MeasurementGroup
        {
            get
            {
                return mMeasurementGroup;
            }
        }
        #endregion
        #region Handle
        /// <summary>
        /// Identifier for the measurement list
        /// </summary>
        public ushort Handle
        {
            get
            {
                return mMeasurementGroup.Handle.Value;
            }
        }
        #endregion
        #region Active
        /// <summary>
        /// Returns the active state of this VMeasurementGroup object (xml value)
        /// </summary>
        public bool Active
        {
            get
            {
                return mMeasurementGroup.Active;
            }
        }
        #endregion
        #region Activate
        public void Activate()
        {
            // The guard means an already active group does not trigger another GUI refresh.
            if (mMeasurementGroup.Active == false)
            {
                mMeasurementGroup.Active = true;

                // Refresh GUIs
                mMeasurementGroup.InvokeRuntimeDataChanged();
            } // if MeasurementGroup.Active
        }
        #endregion
        #region Name
        /// <summary>
        /// Name of the measurement list
        /// </summary>
        public string Name
        {
            get
            {
                return mMeasurementGroup.Name;
            }
            set
            {
                mMeasurementGroup.Name = value;
            }
        }
        #endregion
        #region SignalList
        /// <summary>
        /// List of IConfigurationSignal objects
        /// </summary>
        public List<IConfigurationSignal> SignalList
        {
            get
            {
                return mSignalInstanceList;
            }
        }
        #endregion
        #region GetSignal()
        /// <summary>
        /// Returns an IConfigurationSignal object based on its database signal id
        /// </summary>
        /// <param name="signalDatabaseId">Database signal id</param>
        /// <returns>IConfigurationSignal</returns>
        public IConfigurationSignal GetSignal(uint signalDatabaseId)
        {
            foreach (IConfigurationSignal signal in mSignalInstanceList)
            {
                if (signal.SignalDatabaseId == signalDatabaseId)
                {
                    return signal;
                }
            } // next signal
            return null;
        }
        #endregion
        #region BeginUpdate()
        public void BeginUpdate()
        {
            mBatchUpdate = true;
            // The group batch and the system-variable definition batch are opened together.
            // EndUpdate closes them in the same order and must be called once for each
            // BeginUpdate.
            mMeasurementGroup.BeginUpdate();
            VSysVarManager.Instance.Manager.StartDefinitionBatch();
        }
        #endregion
        #region EndUpdate()
        public void EndUpdate()
        {
            mBatchUpdate = false;
            mMeasurementGroup.EndUpdate();
            VSysVarManager.Instance.Manager.StopDefinitionBatch();
            // Refresh comes last, after both batches are closed, so the accumulated changes are
            // applied at once.
            mMeasurementGroup.Refresh();
        }
        #endregion
        #region BatchUpdate
        public bool BatchUpdate
        {
            get
            {
                return mBatchUpdate;
            }
        }
        #endregion
        #region Refresh()
        public void Refresh()
        {
            mMeasurementGroup.Refresh();
        }
        #endregion

        #endregion
    }

    #endregion VConfigurationMeasurementGroup

    #region VNetworkSettingsLin

    /// <summary>
    /// Implements INetworkSettingsLIN
    /// </summary>
    internal class VNetworkSettingsLin : INetworkSettingsLIN
    {
        private ZenraRo.XCPConfigurator.Model.VNetworkSettings mNetworkSettings = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="settings">Network settings object</param>
        public VNetworkSettingsLin(ZenraRo.XCPConfigurator.Model.VNetworkSettings settings)
        {
            mNetworkSettings = settings;
        }

        #region Members

        #region Channel
        /// <summary>
        /// LIN channel (mandatory if more than one LIN node calibration block is declared for a device) - Default: 1
        /// </summary>
        public byte Channel
        {
            get
            {
                // Reads the LIN channel from the settings. The setter below instead swaps the
                // whole Bus object.
                return (byte)mNetworkSettings.Lin.Channel;
            }
            set
            {
                // An unknown LIN channel gives no bus, and the setter then leaves the settings
                // unchanged without any error.
                VBus mBus = VBusListProvider.Instance.GetBus(BusType.LIN, value);
                if (mBus != null)
                {
                    mNetworkSettings.Bus = mBus;
                }
            }
        }
        #endregion
        #region RequestId
        /// <summary>
        /// LIN request identifier
        /// </summary>
        public byte RequestId
        {
            get
            {
                return mNetworkSettings.Lin.RequestID;
            }
            set
            {
                mNetworkSettings.Lin.RequestID = value;
            }
        }
        #endregion
        #region ResponseId
        /// <summary>
        /// LIN response identifier (optional)
        /// </summary>
        public byte ResponseId
        {
            get
            {
                return mNetworkSettings.Lin.ResponseID;
            }
            set
            {
                mNetworkSettings.Lin.ResponseID = value;
            }
        }
        #endregion
        #region Nad
        /// <summary>
        /// LIN node address (NAD) (optional)
        /// </summary>
        public byte Nad
        {
            get
            {
                return mNetworkSettings.Lin.Nad;
            }
            set
            {
                mNetworkSettings.Lin.Nad = value;
            }
        }
        #endregion

        #endregion
    }

    #endregion VNetworkSettingsLIN

    #region VOptionalCommandSettings

    /// <summary>
    /// Implements IOptionalCommandSettings
    /// </summary>
    internal class VOptionalCommandSettings : IOptionalCommandSettings
    {
        ZenraRo.XCPConfigurator.Model.VOptionalCommandSettings mSettings = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="settings">ZenraRo.XCPConfigurator.Model.VOptionalCommandSettings</param>
        public VOptionalCommandSettings(ZenraRo.XCPConfigurator.Model.VOptionalCommandSettings settings)
        {
            mSettings = settings;
        }

        #region Members

        #region UseModifyBits
        /// <summary>
        /// Use command MODIFY_BITS
        /// </summary>
        public bool UseModifyBits
        {
            get
            {
                return mSettings.UseModifyBits;
            }
            set
            {
                mSettings.UseModifyBits = value;
            }
        }
        #endregion
        #region UseShortDownload
        /// <summary>
        /// Use command SHORT_DOWNLOAD
        /// </summary>
        public bool UseShortDownload
        {
            get
            {
                return mSettings.UseShortDownload;
            }
            set
            {
                mSettings.UseShortDownload = value;
            }
        }
        #endregion
        #region UseShortUpload
        /// <summary>
        /// Use command SHORT_UPLOAD
        /// </summary>
        public bool UseShortUpload
        {
            get
            {
                return mSettings.UseShortUpload;
            }
            set
            {
                mSettings.UseShortUpload = value;
            }
        }
        #endregion
        #region UseGetDaqProcessorInfo
        /// <summary>
        /// Use command GET_DAQ_PROCESSOR_INFO
        /// </summary>
        public bool UseGetDaqProcessorInfo
        {
            get
            {
                return mSettings.UseGetDaqProcessorInfo;
            }
            set
            {
                mSettings.UseGetDaqProcessorInfo = value;
            }
        }
        #endregion
        #region UseGetDaqResolutionInfo
        /// <summary>
        /// Use command GET_DAQ_RESOLUTION_INFO
        /// </summary>
        public bool UseGetDaqResolutionInfo
        {
            get
            {
                return mSettings.UseGetDaqResolutionInfo;
            }
            set
            {
                mSettings.UseGetDaqResolutionInfo = value;
            }
        }
        #endregion
        #region UseSetSessionStatusCAL
        /// <summary>
        /// Use command SET_SESSION_STATUS for CAL
        /// </summary>
        public bool UseSetSessionStatusCAL
        {
            get
            {
                return mSettings.UseSetSessionStatusCAL;
            }
            set
            {
                mSettings.UseSetSessionStatusCAL = value;
            }
        }
        #endregion
        #region UseSetSessionStatusDAQ
        /// <summary>
        /// Use command SET_SESSION_STATUS for DAQ
        /// </summary>
        public bool UseSetSessionStatusDAQ
        {
            get
            {
                return mSettings.UseSetSessionStatusDAQ;
            }
            set
            {
                mSettings.UseSetSessionStatusDAQ = value;
            }
        }
        #endregion

        #endregion
    }

    #endregion VOptionalCommandSettings

    #region VPageSwitchingData

    /// <summary>
    /// Implements IPageSwitching
    /// </summary>
    internal class VPageSwitchingData : IPageSwitching
    {
        private ZenraRo.XCPConfigurator.Model.VPageSwitchingData mData = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">VPageSwitchingData</param>
        public VPageSwitchingData(ZenraRo.XCPConfigurator.Model.VPageSwitchingData data)
        {
            mData = data;
        }

        #region Members

        #region Enabled
        /// <summary>
        /// Global page switching flag
        /// </summary>
        public bool Enabled
        {
            get
            {
                return mData.Enabled;
            }
            set
            {
                mData.Enabled = value;
            }
        }
        #endregion
        #region RAMpage
        /// <summary>
        /// RAM segment paging byte value.
        /// </summary>
        public uint RAMpage
        {
            get
            {
                return mData.RAMpage;
            }
            set
            {
                mData.RAMpage = value;
            }
        }
        #endregion
        #region RAMsegment
        /// <summary>
        /// RAM segment paging byte value.
        /// </summary>
        public uint RAMsegment
        {
            get
            {
                return mData.RAMsegment;
            }
            set
            {
                mData.RAMsegment = value;
            }
        }
        #endregion
        #region RAMmode
        /// <summary>
        /// RAM page switching mode
        /// </summary>
        public uint RAMmode
        {
            get
            {
                return mData.RAMmode;
            }
            set
            {
                mData.RAMmode = value;
            }
        }
        #endregion

        #endregion
    }

    #endregion VPageSwitchingData

    #region VRuntimeMeasurementGroup

    /// <summary>
    /// Represents a measurement group for user scripting. This interface is used during start simulation or if the measurement is active.
    /// You cannot make any changes within this object.
    /// </summary>
    internal class VRuntimeMeasurementGroup : IRuntimeMeasurementGroup, IDisposable
    {
        private ZenraRo.XCPConfigurator.Model.VMeasurementGroup mMeasurementGroup = null;
        private List<IRuntimeSignal> mRuntimeSignalList = null;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="group">ZenraRo.XCPConfigurator.Model.VMeasurementGroup</param>
        public VRuntimeMeasurementGroup(ZenraRo.XCPConfigurator.Model.VMeasurementGroup group)
        {
            mMeasurementGroup = group;

            // Only enabled signals get a runtime wrapper. This list is built once when the object
            // is created.
            mRuntimeSignalList = new List<IRuntimeSignal>();
            // Create runtime signals
            foreach (ZenraRo.XCPConfigurator.Model.VSignalInstance signalInstance in mMeasurementGroup.SignalInstanceList)
            {
                // Add signal to runtime list only as long as they are enabled
                if (signalInstance.Enabled)
                {
                    VRuntimeSignal runtimeSignal = new VRuntimeSignal(signalInstance);
                    // Marks included signals as runtime configured, the counterpart to the else
                    // branch below.
                    runtimeSignal.RuntimeConfigured = true;
                    mRuntimeSignalList.Add(runtimeSignal);
                }
                else
                {
                    // Signals not part of the user scripting interface must be flagged as not runtime configurable
                    signalInstance.RuntimeConfigured = false;
                }
            } // next signalInstance
        }



        #region Members

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (mRuntimeSignalList != null)
            {
                // Disposes each runtime signal. Setting the list to null makes a second Dispose a
                // no-op.
                foreach (VRuntimeSignal signal in mRuntimeSignalList)
                {
                    signal.Dispose();
                }
                mRuntimeSignalList = null;
            } // if mRuntimeSignalList
        }
        #endregion

        #region Handle
        /// <summary>
        /// Handle for the measurement list
        /// </summary>
        public ushort Handle
        {
            get
            {
                return mMeasurementGroup.Handle.Value;
            }
        }
        #endregion
        #region Active
        /// <summary>
        /// Returns the active state of this VMeasurementGroup object (xml value)
        /// </summary>
        public bool Active
        {
            get
            {
                return mMeasurementGroup.Active;
            }
        }
        #endregion
        #region Activate
        public void Activate()
        {
            // Unlike the configuration group, activation here does not call
            // InvokeRuntimeDataChanged.
            if (mMeasurementGroup.Active == false)
            {
                mMeasurementGroup.Active = true;
            } // if MeasurementGroup.Active
        }
        #endregion
        #region Name
        /// <summary>
        /// Name of the measurement list
        /// </summary>
        public string Name
        {
            get
            {
                return mMeasurementGroup.Name;
            }
        }
        #endregion
        #region SignalList
        /// <summary>
        /// List of IRuntimeSignal objects
        /// </summary>
        public List<IRuntimeSignal> SignalList
        {
            get
            {
                return mRuntimeSignalList;
            }
        }
        #endregion
        #region GetSignal()
        /// <summary>
        /// Returns an IRuntimeSignal object based on its database signal id
        /// </summary>
        /// <param name="signalDatabaseId">Database signal id</param>
        /// <returns>IRuntimeSignal</returns>
        public IRuntimeSignal GetSignal(uint signalDatabaseId)
        {
            foreach (IRuntimeSignal signal in mRuntimeSignalList)
            {
                if (signal.SignalDatabaseId == signalDatabaseId)
                {
                    return signal;
                }
            } // next signal
            return null;
        }
        #endregion

        #endregion
    }

    #endregion VRuntimeMeasurementGroup

    #region VRuntimeSignal

    /// <summary>
    /// Implements IRuntimeSignal
    /// </summary>
    internal class VRuntimeSignal : IRuntimeSignal, IDisposable
    {
        private ZenraRo.XCPConfigurator.Model.VSignalInstance mSignalInstance = null;
        private VSysVarWrapper mSysVarWrapper = null;
        private List<IAxisSignal> mAxisSignalList = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="signal">ZenraRo.XCPConfigurator.Model.VSignalInstance</param>
        public VRuntimeSignal(ZenraRo.XCPConfigurator.Model.VSignalInstance signal)
        {
            mSignalInstance = signal;
            mSysVarWrapper = new VSysVarWrapper(mSignalInstance.SysVar);

            mAxisSignalList = new List<IAxisSignal>();
            // One axis wrapper per database axis signal. Each wrapper snapshots its axis points
            // when it is created.
            foreach (Vector.McModule.ISignal axisSignal in mSignalInstance.DatabaseSignal.AxisList)
            {
                // Create VAxisSignal wrapper object
                VAxisSignal vAxisSignal = new VAxisSignal(axisSignal);
                mAxisSignalList.Add(vAxisSignal);
            } // next axisSignal
        }


        #region Members

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (mSignalInstance != null)
            {
                mSignalInstance = null;
            }
            mSysVarWrapper = null;
        }
        #endregion

        #region Readonly
        /// <summary>
        /// Reflects the current read-only status of the signal. This field may be different from the write mode defined in A2L.
        /// </summary>
        public bool Readonly
        {
            get
            {
                // This reads the database signal's WriteMode, not a separate per-instance runtime
                // state.
                return !(mSignalInstance.DatabaseSignal.WriteMode);
            }
        }
        #endregion
        #region Dimension
        /// <summary>
        /// Returns the dimension of this Signal object
        /// </summary>
        public uint Dimension
        {
            get
            {
                return mSignalInstance.DatabaseSignal.McSignal.Dimension;
            }
        }
        #endregion
        #region AxisType
        /// <summary>
        /// Returns the axis type
        /// </summary>
        public AxisType AxisType
        {
            get
            {
                return VTypeConverter.Instance.ConvertAxisType(mSignalInstance.DatabaseSignal.McSignal.AxisType);
            }
        }
        #endregion
        #region SignalInstance
        /// <summary>
        /// Returns the underlying VSignalInstance object
        /// </summary>
        public ZenraRo.XCPConfigurator.Model.VSignalInstance SignalInstance
        {
            get
            {
                return mSignalInstance;
            }
        }
        #endregion
        #region SignalDatabaseId
        /// <summary>
        /// Id of this signal in the database
        /// </summary>
        public uint SignalDatabaseId
        {
            get
            {
                return mSignalInstance.SignalDatabaseId;
            }
        }
        #endregion
        #region Name
        /// <summary>
        /// Name of the signal
        /// </summary>
        public string Name
        {
            get
            {
                return mSignalInstance.Name;
            }
        }
        #endregion
        #region Enabled
        /// <summary>
        /// Switch signal on or off
        /// </summary>
        public bool Enabled
        {
            get
            {
                return mSignalInstance.Enabled;
            }
            set
            {
                mSignalInstance.Enabled = value;
            }
        }
        #endregion
        #region AutoRead
        /// <summary>
        /// Automatic read signal: TRUE for Automatic measurement values, FALSE for Manual values
        /// </summary>
        public bool AutoRead
        {
            get
            {
                return mSignalInstance.AutoRead;
            }
            set
            {
                mSignalInstance.AutoRead = value;
            }
        }
        #endregion
        #region EventCycle
        /// <summary>
        /// Contains reference to event channel. It links the signal with the adequate event channel.
        /// </summary>
        public uint EventCycle
        {
            get
            {
                // The same property maps to different storage depending on ReadMode: the polling
                // cycle for Polling, and the DAQ event id for DAQ or Cyclic.
                if (ReadMode == XcpSignalReadMode.Polling)
                {
                    return mSignalInstance.PollingCycle;
                }
                else
                {
                    // DAQ/Cyclic
                    if ((ReadMode == XcpSignalReadMode.DAQ) || (ReadMode == XcpSignalReadMode.Cyclic))
                    {
                        return (uint)mSignalInstance.DaqEventId;
                    }
                }
                // Any other read mode reads as 0.
                return 0;
            }
            set
            {
                if (ReadMode == XcpSignalReadMode.Polling)
                {
                    mSignalInstance.PollingCycle = value;
                }
                else
                {
                    // DAQ/Cyclic
                    if ((ReadMode == XcpSignalReadMode.DAQ) || (ReadMode == XcpSignalReadMode.Cyclic))
                    {
                        // The value is truncated to ushort; for example, 65537 is stored as 1. In
                        // any other read mode the setter does nothing.
                        mSignalInstance.DaqEventId = (ushort)value;
                    }
                }
            }
        }
        #endregion
        #region Prescaler
        /// <summary>
        /// Valid only in DAQ mode
        /// </summary>
        public uint Prescaler
        {
            get
            {
                return mSignalInstance.Prescaler;
            }
            set
            {
                mSignalInstance.Prescaler = value;
            }
        }
        #endregion
        #region ReadMode
        /// <summary>
        /// Readout mode
        /// </summary>
        public XcpSignalReadMode ReadMode
        {
            get
            {
                return mSignalInstance.ReadMode;
            }
            set
            {
                mSignalInstance.ReadMode = value;
            }
        }
        #endregion
        #region SysVar
        /// <summary>
        /// Measurement value, valid when the signal is enabled
        /// </summary>
        public ISysVar SysVar
        {
            get
            {
                return mSysVarWrapper;
            }
        }
        #endregion
        #region AxisSignalList
        /// <summary>
        /// List of axis signals
        /// </summary>
        public List<IAxisSignal> AxisSignalList
        {
            get
            {
                return mAxisSignalList;
            }
        }
        #endregion
        #region RuntimeConfigured
        /// <summary>
        /// Runtime configured flag
        /// </summary>
        public bool RuntimeConfigured
        {
            get
            {
                return mSignalInstance.RuntimeConfigured;
            }
            set
            {
                mSignalInstance.RuntimeConfigured = value;
            }
        }
        #endregion
        #region Refresh()
        public void Refresh()
        {
            mSignalInstance.Refresh();
        }
        #endregion

        #endregion
    }

    #endregion VRuntimeSignal
}
