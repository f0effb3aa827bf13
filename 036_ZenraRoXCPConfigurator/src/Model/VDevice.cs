/*
 * Represents one configured device and owns its settings data, database link, DAQ events and
 * lists, system variables and measurement groups. The constructor picks the settings data class
 * from the protocol type and copies the A2L DAQ events and lists from the module's device config.
 * Measurement groups are created and removed through the keyed group list, while a second list
 * keeps creation order and the ActiveChanged subscriptions, so both lists must always change
 * together. State, name and validity events fire only when the value really changes, and Dispose
 * unhooks and disposes the groups before clearing the collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.SysVar;

using VDatabase = ZenraRo.XCPConfigurator.Database.VDatabase;
using VDatabaseSignal = ZenraRo.XCPConfigurator.Database.VDatabaseSignal;

namespace ZenraRo.XCPConfigurator.Model
{
    /// <summary>
    /// One configured slave (ECU) of the configurator: its name, handle, state, settings data, its A2L database,
    /// DAQ events and lists and its measurement groups.
    /// </summary>
    internal class VDevice : IDisposable
    {
        #region types

        /// <summary>
        /// Connection state of the device while a measurement runs.
        /// </summary>
        public enum DeviceState
        {
            /// <summary>
            /// Connected, Disconnected and the two error states follow an EcuRtStatus, and
            /// Connecting and Disconnecting follow a requested EcuRtAction. InitState and StopState
            /// also set Disconnected.
            /// </summary>
            Connected,
            Disconnected,
            Connecting,
            Disconnecting,
            ConnectError,
            DisconnectError,
            /// <summary>
            /// Set only by InitState for a device whose data is not active; no runtime status maps
            /// to it.
            /// </summary>
            Disabled
        }

        public delegate void DeviceStateChangedHandler(VDevice device);

        public delegate void DeviceNameChangedHandler(DeviceNameChangedEventArgs e);

        public delegate void ActivationChangedHandler();

        public delegate void ValidChangedHandler();

        public delegate void MeasurementGroupCreatedHandler(MeasurementGroupCreatedEventArgs e);

        public delegate void MeasurementGroupRemovedHandler(MeasurementGroupRemovedEventArgs e);

        public delegate void MeasurementGroupActiveChangedHandler(MeasurementGroupActiveChangedEventArgs e);

        /// <summary>
        /// Carries the affected group, the signals concerned and the action. When a group becomes
        /// active, the signal list is empty.
        /// </summary>
        public delegate void RuntimeDataChangedHandler(VMeasurementGroup group, VSignalInstanceList signalList, EcuRtAction rtAction);

        #endregion

        #region events

        public event DeviceStateChangedHandler DeviceStateChanged;

        public event DeviceNameChangedHandler DeviceNameChanged;

        public event ActivationChangedHandler ActivationChanged;

        public event ValidChangedHandler ValidChanged;

        public event MeasurementGroupCreatedHandler MeasurementGroupCreated;

        public event MeasurementGroupRemovedHandler MeasurementGroupRemoved;

        public event MeasurementGroupActiveChangedHandler MeasurementGroupActiveChanged;

        public event RuntimeDataChangedHandler RuntimeDataChanged;

        #endregion

        #region fields

        private IDeviceHandle mHandle;
        private string mName;
        /// <summary>
        /// Starts as Disconnected and changes only through the private SetState, so
        /// DeviceStateChanged stays in step with it.
        /// </summary>
        private DeviceState mState = DeviceState.Disconnected;
        /// <summary>
        /// Stays true until the Valid setter or UpdateDatabaseConfiguration says otherwise;
        /// IsRuntimeCapable requires it.
        /// </summary>
        private bool mValid = true;
        private VDatabase mDatabase;
        private Vector.McModule.IDeviceConfig mMcDevice;
        private XcpType mXcpType;
        private VDeviceData mData;
        private string mInstanceName;
        /// <summary>
        /// Keyed store of the groups, looked up by name. The code treats a null result from its
        /// CreateMeasurementGroup as no group created.
        /// </summary>
        private VMeasurementGroupList mMeasurementGroups;
        /// <summary>
        /// Holds the same groups in creation order, together with the ActiveChanged subscriptions.
        /// MeasurementGroupList, the active group search, Refresh and Dispose all walk this list.
        /// </summary>
        private List<VMeasurementGroup> mMeasurementGroupOrder;
        /// <summary>
        /// Events and DAQ lists read from the A2L are kept apart from the custom ones, which the
        /// Update methods and ResetDaqConfiguration replace as a whole.
        /// </summary>
        private VDaqEventList mDaqEventListA2L;
        private VDaqEventList mDaqEventListCustom;
        private IList<VDaqList> mDaqListsA2l;
        private IList<VDaqList> mDaqListsCustom;
        private VSysVarDictionary mSysVars;

        #endregion

        #region constructor

        public VDevice(IDeviceHandle handle, string name, VDatabase database, XcpType xcpType,
                       Vector.McModule.IDeviceConfig mcDevice, string instanceName)
        {
            mHandle = handle;
            mName = name;
            mDatabase = database;
            mXcpType = xcpType;
            mMcDevice = mcDevice;
            mInstanceName = instanceName;

            // The settings data class follows the protocol type; any type without its own case
            // gets VXcpOnCanDeviceData.
            switch (xcpType)
            {
                case XcpType.CcpOnCan: mData = new VCcpOnCanDeviceData(); break;
                case XcpType.XcpOnEthernet: mData = new VXcpOnEthernetDeviceData(); break;
                case XcpType.XcpOnFlexRay: mData = new VXcpOnFlexRayDeviceData(); break;
                case XcpType.XcpOnLin: mData = new VXcpOnLinDeviceData(); break;
                default: mData = new VXcpOnCanDeviceData(); break;
            }

            mDaqEventListA2L = new VDaqEventList();
            mDaqEventListCustom = new VDaqEventList();
            mDaqListsA2l = new List<VDaqList>();
            mDaqListsCustom = new List<VDaqList>();
            // Without a module device config or its Daq part, both A2L collections stay empty and
            // SetMcDaqConfig is not called.
            if (mcDevice != null && mcDevice.Daq != null)
            {
                foreach (Vector.McModule.IDaqEvent mcEvent in mcDevice.Daq.CreateDaqEventList())
                {
                    VDaqEvent daqEvent = new VDaqEvent(mcEvent);
                    // Keyed by DaqEventId through the indexer rather than through an Add call.
                    mDaqEventListA2L[daqEvent.DaqEventId] = daqEvent;
                }
                foreach (Vector.McModule.IDaqList mcDaqList in mcDevice.Daq.CreateDaqListList())
                {
                    mDaqListsA2l.Add(new VDaqList(mcDaqList));
                }
                mData.DaqConfigurationSettings.SetMcDaqConfig(mcDevice.Daq);
            }

            // The group list gets this device as its owner. All three collections start empty and
            // fill only through the methods below.
            mSysVars = new VSysVarDictionary();
            mMeasurementGroups = new VMeasurementGroupList(this);
            mMeasurementGroupOrder = new List<VMeasurementGroup>();
        }

        #endregion

        #region properties

        public IDeviceHandle Handle
        {
            get { return mHandle; }
        }

        public string Name
        {
            get { return mName; }
            set
            {
                // Null, empty or unchanged names are ignored, so DeviceNameChanged fires only for
                // a real rename.
                if (!string.IsNullOrEmpty(value) && mName != value)
                {
                    mName = value;
                    if (DeviceNameChanged != null)
                    {
                        DeviceNameChanged(new DeviceNameChangedEventArgs(this));
                    }
                }
            }
        }

        public DeviceState State
        {
            get { return mState; }
        }

        public bool Connected
        {
            get { return mState == DeviceState.Connected; }
        }

        public bool Valid
        {
            get { return mValid; }
            set
            {
                // Raises ValidChanged only on a real change; UpdateDatabaseConfiguration sets the
                // value through this setter.
                if (mValid != value)
                {
                    mValid = value;
                    if (ValidChanged != null)
                    {
                        ValidChanged();
                    }
                }
            }
        }

        public VDeviceData Data
        {
            get { return mData; }
        }

        public VNetworkSettings NetworkSettings
        {
            // Read through the settings data, so it follows the data class chosen in the
            // constructor.
            get { return mData.NetworkSettings; }
        }

        public VDatabase Database
        {
            get { return mDatabase; }
            // Setting the database alone does not touch Valid; UpdateDatabaseConfiguration
            // recomputes it.
            set { mDatabase = value; }
        }

        public Vector.McModule.IDeviceConfig McDevice
        {
            get { return mMcDevice; }
            set { mMcDevice = value; }
        }

        public XcpType XcpType
        {
            get { return mXcpType; }
        }

        public ProtocolType ProtocolType
        {
            // Only CCP on CAN counts as CCP; every other type, FlexRay and LIN included, reports
            // XCP.
            get { return mXcpType == XcpType.CcpOnCan ? ProtocolType.CCP : ProtocolType.XCP; }
        }

        public string InstanceName
        {
            get { return mInstanceName; }
            set { mInstanceName = value; }
        }

        public string TransportLayerInstanceName
        {
            // Returns the same value as InstanceName.
            get { return mInstanceName; }
        }

        public bool UseStructsForDAQ { get; set; }

        public VDatabaseSignalGroupList DatabaseSignalGroupList
        {
            // Without a database, a new empty list is returned on every call, so changes made to
            // it are not kept.
            get { return mDatabase != null ? mDatabase.SignalGroupList : new VDatabaseSignalGroupList(); }
        }

        public VDatabaseSignalDictionary DatabaseSignalList
        {
            // Same fallback: a fresh empty dictionary on each call, which makes InitSysVars do
            // nothing while no database is set.
            get { return mDatabase != null ? mDatabase.SignalList : new VDatabaseSignalDictionary(); }
        }

        /// <summary>
        /// The measurement groups in the order they were created.
        /// </summary>
        public List<VMeasurementGroup> MeasurementGroupList
        {
            get { return mMeasurementGroupOrder; }
        }

        public VDaqEventList DaqEventListA2L
        {
            get { return mDaqEventListA2L; }
        }

        public VDaqEventList DaqEventListCustom
        {
            get { return mDaqEventListCustom; }
        }

        public IList<VDaqList> DaqListsA2l
        {
            get { return mDaqListsA2l; }
        }

        public IList<VDaqList> DaqListsCustom
        {
            get { return mDaqListsCustom; }
        }

        /// <summary>
        /// The system variables of the device's signals, one per database signal.
        /// </summary>
        public VSysVarDictionary SysVars
        {
            get { return mSysVars; }
        }

        #endregion

        #region measurement groups

        public string GetDefaultMeasurementGroupName()
        {
            // Counts up from 1 and returns the first free name. With MeasurementGroup1 and
            // MeasurementGroup2 taken, the loop tries 1 and 2 and returns MeasurementGroup3.
            int i = 1;
            string name;
            do
            {
                name = "MeasurementGroup" + i++;
            }
            while (mMeasurementGroups.Contains(name));
            return name;
        }

        /// <summary>
        /// The keyed list creates the group. Only a non-null result is added to the order list,
        /// subscribed and announced, with the copy flag set to false.
        /// </summary>
        public VMeasurementGroup CreateMeasurementGroup(string name)
        {
            VMeasurementGroup group = mMeasurementGroups.CreateMeasurementGroup(name);
            if (group != null)
            {
                mMeasurementGroupOrder.Add(group);
                group.ActiveChanged += Group_ActiveChanged;
                if (MeasurementGroupCreated != null)
                {
                    MeasurementGroupCreated(new MeasurementGroupCreatedEventArgs(group, false));
                }
            }
            return group;
        }

        /// <summary>
        /// Creates a group with a new name that copies the settings of each signal of the given group.
        /// </summary>
        public VMeasurementGroup DuplicateMeasurementGroup(VMeasurementGroup source)
        {
            // Tries Name_Copy, then Name_Copy1, Name_Copy2 and so on. For a source named A with
            // A_Copy already taken, the result is A_Copy1.
            string name = source.Name + "_Copy";
            int i = 1;
            while (mMeasurementGroups.Contains(name))
            {
                name = source.Name + "_Copy" + i++;
            }
            VMeasurementGroup group = mMeasurementGroups.CreateMeasurementGroup(name);
            if (group != null)
            {
                group.Description = source.Description;
                foreach (VSignalInstance sourceSignal in source.SignalInstanceList)
                {
                    // Signals are matched by SignalDatabaseId in the new group, and a source
                    // signal with no match there is skipped.
                    VSignalInstance signal = group.GetSignalInstance(sourceSignal.SignalDatabaseId);
                    if (signal != null)
                    {
                        signal.CopySettings(sourceSignal);
                    }
                }
                // The group is added to the order list only after its settings were copied, so the
                // created event, with the copy flag set to true, sees the finished group.
                mMeasurementGroupOrder.Add(group);
                group.ActiveChanged += Group_ActiveChanged;
                if (MeasurementGroupCreated != null)
                {
                    MeasurementGroupCreated(new MeasurementGroupCreatedEventArgs(group, true));
                }
            }
            return group;
        }

        public bool RemoveMeasurementGroup(VMeasurementGroup group)
        {
            // Only a group that the keyed list actually removed is taken out of the order list and
            // unsubscribed. Otherwise nothing changes and false is returned.
            if (mMeasurementGroups.RemoveMeasurementGroup(group))
            {
                mMeasurementGroupOrder.Remove(group);
                group.ActiveChanged -= Group_ActiveChanged;
                if (MeasurementGroupRemoved != null)
                {
                    MeasurementGroupRemoved(new MeasurementGroupRemovedEventArgs(group));
                }
                return true;
            }
            return false;
        }

        public VMeasurementGroup GetMeasurementGroup(string name)
        {
            return mMeasurementGroups.GetMeasurementGroup(name);
        }

        public VMeasurementGroup GetActiveMeasurementGroup()
        {
            // Returns the first active group in creation order, or null if none is active.
            return mMeasurementGroupOrder.Find(group => group.Active);
        }

        private void Group_ActiveChanged(VMeasurementGroup group)
        {
            if (MeasurementGroupActiveChanged != null)
            {
                MeasurementGroupActiveChanged(new MeasurementGroupActiveChangedEventArgs(group));
            }
            // Group listeners always hear of the change, but runtime data listeners hear of it
            // only when the group became active, and then with an empty signal list.
            if (group.Active)
            {
                InvokeRuntimeDataChanged(group, new VSignalInstanceList(), EcuRtAction.MeasurementGroupActiveChanged);
            }
        }

        /// <summary>
        /// Passes its arguments unchanged to RuntimeDataChanged and does nothing when there are no
        /// subscribers.
        /// </summary>
        public void InvokeRuntimeDataChanged(VMeasurementGroup group, VSignalInstanceList signalList, EcuRtAction rtAction)
        {
            if (RuntimeDataChanged != null)
            {
                RuntimeDataChanged(group, signalList, rtAction);
            }
        }

        public void Refresh()
        {
            foreach (VMeasurementGroup group in mMeasurementGroupOrder)
            {
                group.Refresh();
            }
        }

        #endregion

        #region system variables

        /// <summary>
        /// Creates the system variable of each database signal that has none yet.
        /// </summary>
        public void InitSysVars()
        {
            // Existing entries are kept, so calling this again only adds variables for signals
            // that are new since the last call.
            foreach (VDatabaseSignal signal in DatabaseSignalList.Values)
            {
                if (!mSysVars.ContainsKey(signal))
                {
                    mSysVars[signal] = new VSysVar(this, signal);
                }
            }
        }

        /// <summary>
        /// The system variable of a database signal, created on first use.
        /// </summary>
        public VSysVar GetSysVar(VDatabaseSignal signal)
        {
            VSysVar sysVar;
            // Uses the same keying as InitSysVars, so a variable created here is reused by a later
            // InitSysVars, and the other way round.
            if (!mSysVars.TryGetValue(signal, out sysVar))
            {
                sysVar = new VSysVar(this, signal);
                mSysVars[signal] = sysVar;
            }
            return sysVar;
        }

        #endregion

        #region DAQ

        public void UpdateCustomDAQEventLists(VDaqEventList customEvents, bool useA2LEvents, IList<VDaqEvent> removedEvents)
        {
            // Takes the given list itself as the custom event list, not a copy, so later changes
            // the caller makes to it show here too.
            mDaqEventListCustom = customEvents;
            mData.DaqConfigurationSettings.UseA2LDaqEvents = useA2LEvents;
        }

        public void UpdateDaqLists(bool predefined, bool automaticOrDynamic, bool useA2LDaqLists,
                                   IList<VDaqList> customDaqLists, IList<VDaqList> removedDaqLists)
        {
            mData.DaqConfigurationSettings.UsePredefinedDaqLists = predefined;
            // The same flag means automatic detection for CCP on CAN and dynamic DAQ lists for
            // every other type. The other setting is left as it was.
            if (mXcpType == XcpType.CcpOnCan)
            {
                mData.DaqConfigurationSettings.UseDaqListsAutomaticDetection = automaticOrDynamic;
            }
            else
            {
                mData.DaqConfigurationSettings.UseDaqListsDynamic = automaticOrDynamic;
            }
            mData.DaqConfigurationSettings.UseA2LDaqLists = useA2LDaqLists;
            // Stored by reference, like the custom events.
            mDaqListsCustom = customDaqLists;
        }

        /// <summary>
        /// Goes back to the A2L's events, DAQ lists and DAQ list mode.
        /// </summary>
        public void ResetDaqConfiguration()
        {
            // The custom events and lists become new empty collections, so references handed out
            // earlier keep their old contents.
            mDaqEventListCustom = new VDaqEventList();
            mDaqListsCustom = new List<VDaqList>();
            mData.DaqConfigurationSettings.UseA2LDaqEvents = true;
            mData.DaqConfigurationSettings.UseA2LDaqLists = true;
            // Each mode flag goes back to the default that the settings data provides.
            mData.DaqConfigurationSettings.UseDaqListsAutomaticDetection = mData.DaqConfigurationSettings.DefaultUseDaqListsAutomaticDetection;
            mData.DaqConfigurationSettings.UseDaqListsDynamic = mData.DaqConfigurationSettings.DefaultUseDaqListsDynamic;
            mData.DaqConfigurationSettings.UsePredefinedDaqLists = mData.DaqConfigurationSettings.DefaultUsePredefinedDaqLists;
        }

        /// <summary>
        /// Takes the device settings of the database after it was replaced or reloaded.
        /// </summary>
        public void UpdateDatabaseConfiguration()
        {
            // The device is valid only with a database that is itself valid. A null database makes
            // it invalid and raises ValidChanged if it was valid before.
            Valid = mDatabase != null && mDatabase.Valid;
        }

        #endregion

        #region runtime

        /// <summary>
        /// Whether the runtime can connect the device: it is valid and active.
        /// </summary>
        public bool IsRuntimeCapable()
        {
            // Both the validity and the active flag in the settings data must hold.
            return mValid && mData.Active;
        }

        public void InitState()
        {
            // Goes through SetState, so listeners hear of it only if the state differs from the
            // current one.
            SetState(mData.Active ? DeviceState.Disconnected : DeviceState.Disabled);
        }

        public void StopState()
        {
            // Always returns to Disconnected, even for a device that was Disabled.
            SetState(DeviceState.Disconnected);
        }

        /// <summary>
        /// Sets the connection state from a runtime status and tells the listeners.
        /// </summary>
        public void SetState(EcuRtStatus status)
        {
            // Status values without a case leave the state unchanged.
            switch (status)
            {
                case EcuRtStatus.Connected: SetState(DeviceState.Connected); break;
                case EcuRtStatus.Disconnected: SetState(DeviceState.Disconnected); break;
                case EcuRtStatus.ConnectError: SetState(DeviceState.ConnectError); break;
                case EcuRtStatus.DisconnectError: SetState(DeviceState.DisconnectError); break;
            }
        }

        /// <summary>
        /// Sets the state that a requested runtime action starts.
        /// </summary>
        public void SetState(EcuRtAction action)
        {
            // Any other action, such as MeasurementGroupActiveChanged, leaves the state as it is.
            if (action == EcuRtAction.Connecting)
            {
                SetState(DeviceState.Connecting);
            }
            else if (action == EcuRtAction.Disconnecting)
            {
                SetState(DeviceState.Disconnecting);
            }
        }

        private void SetState(DeviceState state)
        {
            // All public state setters end here, and an equal state raises no event.
            if (mState != state)
            {
                mState = state;
                if (DeviceStateChanged != null)
                {
                    DeviceStateChanged(this);
                }
            }
        }

        /// <summary>
        /// Tells the listeners that the device was switched on or off.
        /// </summary>
        public void InvokeActivationChanged()
        {
            // Changes no state itself and only raises ActivationChanged; InitState is what maps
            // the active flag to a state.
            if (ActivationChanged != null)
            {
                ActivationChanged();
            }
        }

        #endregion

        #region dispose

        public void Dispose()
        {
            Dispose(true);
        }

        public void Dispose(bool disposing)
        {
            // Each group is unsubscribed before it is disposed. Then both group collections and
            // the system variables are cleared, while the DAQ collections and the database are
            // left as they are.
            foreach (VMeasurementGroup group in mMeasurementGroupOrder)
            {
                group.ActiveChanged -= Group_ActiveChanged;
                group.Dispose();
            }
            mMeasurementGroupOrder.Clear();
            mMeasurementGroups.Clear();
            mSysVars.Clear();
        }

        #endregion
    }
}
