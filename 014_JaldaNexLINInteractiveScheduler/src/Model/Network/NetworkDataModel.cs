#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using JaldaNex.ApplicationCom.RuntimeConfigurationPersistence;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Properties;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Attributes;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Validation;
using JaldaNex.Serialization;
using ZenraRo.Runtime;
using LibLIN = Vector.COMdbLib;

#endregion

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
    /// <summary>
    /// Implementation of <see cref="INetwork" />.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class NetworkDataModel : RuntimeConfigurationEntry, INetwork
    {
        #region Members

        private readonly NetworkPermissions mPermissions;

        private bool mSyncBreakValid;
        private bool mSyncDelimiterValid;

        private double mActiveSyncBreakLength;
        private double mActiveSyncDelimiterLength;

        #endregion Members

        #region INetworkMember

        /// <summary>
        /// Gets or sets a value indicating whether the network is active.
        /// </summary>
        [Browsable(false)]
        public bool Active
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        #endregion INetworkmember

        #region INameable

        /// <summary>
        /// Gets or sets the name of the network.
        /// </summary>
        [LocalizableDisplayName("DisplayName_Name", false)]
        [LocalizableCategory("Category_NetworkProperties", true)]
        public string Name
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }

        #endregion

        #region INetwork

        /// <summary>
        /// Gets or sets the application channel. This needs to be a valid application channel for the LIN type.
        /// </summary>
        [Browsable(false)]
        public ApplicationChannel Channel
        {
            get { return GetPropertyValue<ApplicationChannel>(); }

            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the protocol version of this network.
        /// </summary>
        [LocalizableDisplayName("DisplayName_ProtocolVersion", false)]
        [TypeConverter(typeof(Utilities.TypeConverters.LocalizableEnumTypeConverter<ProtocolVersion>))]
        [LocalizableCategory("Category_NetworkProperties", true)]
        public ProtocolVersion ProtocolVersion
        {
            get { return GetPropertyValue<ProtocolVersion>(); }

            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets the baudrate of this network in bit/s.
        /// </summary>
        [LocalizableCategory("Category_NetworkProperties", true)]
        [LocalizableDisplayName("DisplayName_Baudrate", false)]
        public uint Baudrate
        {
            get
            {
                // CurrentState is null after Dispose, so the getters report 0 instead of throwing.
                if (CurrentState == null)
                {
                    return 0;
                }

                return CurrentState.Baudrate;
            }
        }

        /// <summary>
        /// Gets or sets the sync break length of this network in bits.
        /// </summary>
        [IgnoreDataMember]
        [LocalizableDisplayName("DisplayName_SyncBreakLength", false)]
        [LocalizableCategory("Category_BreakFieldProperties", false)]
        [TypeConverter(typeof(Utilities.TypeConverters.DoubleTypeConverter))]
        public double SyncBreakLength
        {
            get
            {
                if (CurrentState == null)
                {
                    return 0D;
                }
                return CurrentState.SyncBreakLength;
            }
            set
            {
                SetSyncBreakLength(value);
            }
        }

        /// <summary>
        /// Gets or sets the sync delimiter length of this network in bits.
        /// </summary>
        [LocalizableCategory("Category_BreakFieldProperties", false)]
        [IgnoreDataMember]
        [LocalizableDisplayName("DisplayName_SyncDelimiterLength", false)]
        [TypeConverter(typeof(Utilities.TypeConverters.DoubleTypeConverter))]
        public double SyncDelimiterLength
        {
            get
            {
                if (CurrentState == null)
                {
                    return 0D;
                }
                return CurrentState.SyncDelimiterLength;
            }
            set
            {
                SetSyncDelimiterLength(value);
            }
        }

        /// <summary>
        /// Gets or sets the wake up parameters of this network.
        /// </summary>
        [CausesModelValidation(true)]
        [LocalizableCategory("Category_WakeUpProperties", false)]
        [TypeConverter(typeof(Utilities.TypeConverters.NestedPropertyListObjectConverter))]
        public IWakeUpParameters WakeUpParameters
        {
            get { return GetPropertyValue<IWakeUpParameters>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the parameters of the startup network state.
        /// </summary>
        [Browsable(false)]
        public INetworkState StartUpState
        {
            get { return GetPropertyValue<INetworkState>(); }
            protected set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the parameters that are used from now on.
        /// </summary>
        /// <remarks>
        /// The current values are the result of this network's
        /// start-up values modified by user and/or CAPL operations.
        /// </remarks>
        [Browsable(false)]
        [CausesModelValidation(true)]
        [ModifiesConfiguration(false)]
        [IgnoreDataMember]
        public INetworkState CurrentState
        {
            get { return GetPropertyValue<INetworkState>(); }
            protected set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the nodes of this network.
        /// </summary>
        [Browsable(false)]
        [IgnoreDataMember]
        public INodeList Nodes
        {
            get { return GetPropertyValue<INodeList>(); }
            protected set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets the schedule tables of this network.
        /// </summary>
        [Browsable(false)]
        public IScheduleTableList ScheduleTables
        {
            get { return GetPropertyValue<IScheduleTableList>(); }
            protected set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets the permissions for this network considering its configuration state.
        /// </summary>
        [Browsable(false)]
        [IgnoreDataMember]
        public INetworkPermissions Permissions
        {
            get { return mPermissions; }
        }

        /// <summary>
        /// Gets this network object.
        /// </summary>
        [Browsable(false)]
        [IgnoreDataMember]
        public INetwork Network
        {
            get { return this; }
        }
        #endregion INetwork

        #region RuntimeConfigurationEntry

        /// <summary>
        /// Gets the type of this <see cref="IInteractiveSchedulerEntry">entry</see>.
        /// </summary>
        [Browsable(false)]
        [IgnoreDataMember]
        public override InteractiveSchedulerEntryType EntryType
        {
            get { return InteractiveSchedulerEntryType.Network; }
        }

        #endregion RuntimeConfigurationEntry

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkDataModel"/> class.
        /// </summary>
        public NetworkDataModel()
            : base(1u)
        {
            Active = true;
            Channel = new ApplicationChannel(ApplicationChannel.CHANNEL_WILDCARD, BusType.BusType_LIN);
            StartUpState = new NetworkStateDataModel();
            CurrentState = new NetworkStateDataModel();
            // ProtocolVersion still has its default here, because it is read before any value is
            // assigned.
            WakeUpParameters = new WakeUpParametersDataModel(ProtocolVersion);
            Nodes = new NodeList();
            ScheduleTables = new ScheduleTableList();
            ScheduleTables.ListChanged += ScheduleTables_ListChanged;
            mPermissions = new NetworkPermissions(this);

            // Defaults that the range messages report as the active values until Validate or
            // SetRuntimePropertyValues first records real ones. Both mSync...Valid flags start
            // false, so nothing is exported before the first validation.
            mActiveSyncBreakLength = 18D;
            mActiveSyncDelimiterLength = 2D;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkDataModel"/> class.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        protected NetworkDataModel(SerializationInfo info, StreamingContext context)
            : base(info, context, 1u)
        {
            // Nodes, CurrentState and permissions are not serialized, so they are rebuilt after
            // deserialization.
            Nodes = new NodeList();
            // Data from before the wake-up settings existed may not contain them, so defaults are
            // created.
            if (WakeUpParameters == null)
            {
                WakeUpParameters = new WakeUpParametersDataModel(ProtocolVersion);
            }
            CurrentState = new NetworkStateDataModel();
            mPermissions = new NetworkPermissions(this);
            mActiveSyncBreakLength = 18D;
            mActiveSyncDelimiterLength = 2D;

            // The event subscription is not serialized and must be attached again to the
            // deserialized list.
            ScheduleTables.ListChanged += ScheduleTables_ListChanged;

            // The current state is rebuilt from the persisted start-up state, so runtime changes
            // are never restored.
            ResetCurrentNetworkStates();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Converts <see cref="LINProtocolVersion"/> to <see cref="ProtocolVersion"/>.
        /// </summary>
        /// <param name="version">The protocol version to convert.</param>
        /// <returns>Converted framing model.</returns>
        public static ProtocolVersion ConvertLINProtocolVersion(LINProtocolVersion version)
        {
            switch (version)
            {
                case LINProtocolVersion.LIN_PROTOCOL_1_1:
                    return ProtocolVersion.LIN11;
                case LINProtocolVersion.LIN_PROTOCOL_1_2:
                    return ProtocolVersion.LIN12;
                case LINProtocolVersion.LIN_PROTOCOL_1_3:
                    return ProtocolVersion.LIN13;
                case LINProtocolVersion.LIN_PROTOCOL_2_0:
                    return ProtocolVersion.LIN20;
                case LINProtocolVersion.LIN_PROTOCOL_2_1:
                    return ProtocolVersion.LIN21;
                case LINProtocolVersion.LIN_SAE_J2602:
                    return ProtocolVersion.SAEJ2602;
                // Both OEM-variant enum values map to the same OEMVariant.
                case LINProtocolVersion.LIN_VAR_SPEC:
                    return ProtocolVersion.OEMVariant;
                case LINProtocolVersion.LIN_VAR_COOL:
                    return ProtocolVersion.CoolLIN;
                case LINProtocolVersion.LIN_VAR_OEM:
                    return ProtocolVersion.OEMVariant;
                case LINProtocolVersion.LIN_PROTOCOL_2_2:
                    return ProtocolVersion.LIN22;
                case LINProtocolVersion.LIN_ISO17987_2015:
                    return ProtocolVersion.ISO17987_2015;
                // Unrecognized values map to Unknown rather than throwing.
                default:
                    return ProtocolVersion.Unknown;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the specified property may be modified by the properties dialog.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>
        /// <c>true</c> if this property may not be modified in the properties dialog; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsPropertyReadOnly(string propertyName)
        {
            // Only the two break-field lengths can be edited in the properties dialog; every other
            // property, including the name, is shown read-only.
            switch (propertyName)
            {
                case "SyncBreakLength":
                case "SyncDelimiterLength":
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Gets the master node of this network if it exists in the node collection.
        /// </summary>
        /// <returns>The network's master node; <c>null</c> if there isn't any.</returns>
        /// <remarks>The network should only have one master node by design.
        /// So if there is more than one master node in the list the first one gets returned.</remarks>
        public IMasterNode GetMasterNode()
        {
            // By design there is one master node; if there are several, the first one is returned.
            // Returns null when no node is a master or the match is not an IMasterNode.
            return Nodes == null ? null : Nodes.FirstOrDefault(n => n.IsMasterNode) as IMasterNode;
        }

        /// <summary>
        /// Sets a reference to a database object.
        /// </summary>
        /// <param name="linBus">The database object to refer to; <c>null</c> removes the reference.</param>
        public void SetDatabaseObject(LibLIN.ILINBus linBus)
        {
            DatabaseObject = linBus;
            // The connection flag is set before the refresh, because RefreshDatabaseScheduleTables
            // checks IsDatabaseConnectionValid.
            IsConnectedToDatabaseObject = linBus != null;
            RefreshDatabaseConnection();
        }

        /// <summary>
        /// Internally sets the value of the property for the specified property name.
        /// </summary>
        /// <typeparam name="T">Type of the property value.</typeparam>
        /// <param name="newValue">The new property value.</param>
        /// <param name="propertyName">Name of the changing property; automatically set when calling the set accessor.</param>
        /// <returns><c>true</c> if the property value changed.</returns>
        public override bool SetPropertyValue<T>(T newValue, [CallerMemberName] string propertyName = null)
        {
            // The two length properties are routed through their own setters so that start-up and
            // current state always change together. For a length, a non-double value is rejected
            // with false instead of being stored.
            switch (propertyName)
            {
                case "SyncBreakLength":
                    return newValue is double ? SetSyncBreakLength((double)(object)newValue) : false;
                case "SyncDelimiterLength":
                    return newValue is double ? SetSyncDelimiterLength((double)(object)newValue) : false;
                default:
                    return base.SetPropertyValue(newValue, propertyName);
            };
        }

        /// <summary>
        /// Refreshes the database connection of this object.
        /// </summary>
        public override void RefreshDatabaseConnection()
        {
            RefreshDatabaseScheduleTables();
        }

        /// <summary>
        /// Resets the current parameters to the start-up parameters.
        /// </summary>
        public void ResetCurrentNetworkStates()
        {
            // Copies values from the start-up state and does not replace the instance, so
            // references held elsewhere stay valid.
            CurrentState.ReadValuesFromOtherInstance(StartUpState);
        }

        /// <summary>
        /// Validates the object and adds warning and errors with their properties in the passed error collection.
        /// </summary>
        /// <param name="result">The collection of warnings and errors; empty if there are not any.</param>
        /// <returns><c>true</c> if the object is valid; <c>false</c> if there are warnings or errors.</returns>
        /// <remarks>value is not <c>null</c></remarks>
        public bool Validate(IDictionary<string, IValidationError> result)
        {
            // Any missing sub-object fails validation before any entry is added, so result can be
            // empty while the method returns false.
            if (StartUpState == null || CurrentState == null || WakeUpParameters == null)
            {
                return false;
            }

            // These flags decide whether SetRuntimePropertyValues exports the lengths. They must
            // be reset on every pass so a corrected value gets exported again.
            mSyncBreakValid = true;
            // The valid break length range is 10 to 30 bits inclusive. The message also shows the
            // last exported value, which stays in effect while the new one is out of range.
            if (SyncBreakLength < 10D
                || SyncBreakLength > 30D)
            {
                mSyncBreakValid = false;
                result.Add("SyncBreakLength",
                           new ValidationError(string.Format(Properties.Resources.ToolTipInvalidSyncBreakLength,
                               10,
                               30, mActiveSyncBreakLength)));
            }
            else if (Math.Abs(StartUpState.SyncBreakLength - CurrentState.SyncBreakLength) > 0.1)
            {
                // Records the externally changed value as the one now active, so a later range
                // error reports it.
                mActiveSyncBreakLength = CurrentState.SyncBreakLength;
                result.Add("SyncBreakLength",
                           new ValidationError(ErrorSeverity.Info,
                                               string.Format(
                                                   Properties.Resources.ToolTipSyncBreakLengthChangedExternally,
                                                   StartUpState.SyncBreakLength)));
            }

            mSyncDelimiterValid = true;
            // The delimiter range is 1 to 30 bits inclusive, a lower minimum than the break
            // length.
            if (SyncDelimiterLength < 1D
                || SyncDelimiterLength > 30D)
            {
                mSyncDelimiterValid = false;
                result.Add("SyncDelimiterLength",
                           new ValidationError(string.Format(Properties.Resources.ToolTipInvalidSyncDelimiterLength,
                               1,
                               30, mActiveSyncDelimiterLength)));
            }
            else if (Math.Abs(StartUpState.SyncDelimiterLength - CurrentState.SyncDelimiterLength) > 0.1)
            {
                mActiveSyncDelimiterLength = CurrentState.SyncDelimiterLength;
                result.Add("SyncDelimiterLength",
                           new ValidationError(ErrorSeverity.Info,
                                               string.Format(
                                                   Properties.Resources
                                                             .ToolTipSyncDelimiterLengthChangedExternally,
                                                   StartUpState.SyncDelimiterLength)));
            }

            IDictionary<object, IDictionary<string, IValidationError>> wakeUpResult
                = WakeUpParameters.GetValidationErrors();
            // Only the first entry of the wake-up result is used. First() throws if
            // GetValidationErrors returns an empty dictionary.
            var mainErrors = wakeUpResult.First();
            foreach(var error in mainErrors.Value)
            {
                // The prefix gives nested property paths such as "WakeUpParameters.X", so errors
                // land on the sub-property in the grid.
                result.Add(string.Concat("WakeUpParameters.", error.Key), error.Value);
            }

            return result.Count == 0;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// instance is reclaimed by garbage collection.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> disposing managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Permissions is disposed first, while the states and lists it was built on still
                // exist.
                Permissions.Dispose();
                DisposePropertyAndSetToNull(this, t => t.CurrentState);
                DisposePropertyAndSetToNull(this, t => t.StartUpState);
                DisposePropertyAndSetToNull(this, t => t.Nodes);
                // Unsubscribes before disposal so that removals made while the list is being torn
                // down do not reach the handler after CurrentState has been set to null.
                ScheduleTables.ListChanged -= ScheduleTables_ListChanged;
                DisposePropertyAndSetToNull(this, t => t.ScheduleTables);
                DisposePropertyAndSetToNull(this, t => t.WakeUpParameters);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the CAPL network persistence runtime property values.
        /// </summary>
        protected override void SetRuntimePropertyValues()
        {
            base.SetRuntimePropertyValues();

            RuntimeProperties[RuntimeProperty.ChannelNumber] = Channel.ChannelNumber;
            // Silent mode is exported as 1 when the start-up scheduler is stopped, and as 0
            // otherwise.
            RuntimeProperties[RuntimeProperty.StartUpScheduleTableIndex] = StartUpState.RunningScheduleTableIndex;
            RuntimeProperties[RuntimeProperty.StartUpSchedulerRunningState] =
                StartUpState.SchedulerState == SchedulerState.Stopped ? 1 : 0;
            RuntimeProperties[RuntimeProperty.StartUpMasterSimulationState] =
                StartUpState.MasterSimState == MasterSimState.Simulated ? 1 : 0;

            if (mSyncBreakValid)
            {
                // Exported in hundredths of a bit, truncated toward zero. For example, 13.456
                // becomes 1345. Invalid values are skipped, so the runtime keeps the previously
                // exported length.
                RuntimeProperties[RuntimeProperty.SyncBreakLength] = (long)(CurrentState.SyncBreakLength * 100);
                mActiveSyncBreakLength = CurrentState.SyncBreakLength;
            }
            if (mSyncDelimiterValid)
            {
                RuntimeProperties[RuntimeProperty.SyncDelimiterLength] = (long)(CurrentState.SyncDelimiterLength * 100);
                mActiveSyncDelimiterLength = CurrentState.SyncDelimiterLength;
            }
        }

        #endregion Protected Methods

        #region Private Methods

        #region Database Changed

        /// <summary>
        /// Refreshes the schedule tables of this network.
        /// </summary>
        private void RefreshDatabaseScheduleTables()
        {
            // Only database-type tables are matched against the database; user-created tables in
            // ScheduleTables are left alone here. The working list mirrors the database tables in
            // order, so the nth database-type entry corresponds to database table n.
            IList<IScheduleTable> dataModelScheduleTables
                = ScheduleTables.GetScheduleTablesByType(ScheduleTableType.DatabaseTable);

            if (IsDatabaseConnectionValid)
            {
                LibLIN.ILINScheduleTableSet dbScheduleTables = ((LibLIN.ILINBus)DatabaseObject).LINScheduleTables;

                // Remove model entries that aren't existing in database anymore
                while (dataModelScheduleTables.Count > dbScheduleTables.Count)
                {
                    IScheduleTable removeDataModelScheduleTable = dataModelScheduleTables.Last();
                    ScheduleTables.Remove(removeDataModelScheduleTable);
                    dataModelScheduleTables.Remove(removeDataModelScheduleTable);
                    removeDataModelScheduleTable.Dispose();
                }

                // Add new entries in data model for new database entries
                while (dataModelScheduleTables.Count < dbScheduleTables.Count)
                {
                    var newScheduleTable =
                        new ScheduleTableDataModel(dbScheduleTables[(uint)dataModelScheduleTables.Count].Name,
                                                   ScheduleTableType.DatabaseTable);
                    // Inserts at the count position rather than appending, so new database tables
                    // go right after the existing ones. Any user tables further along the list
                    // shift back.
                    ScheduleTables.Insert(dataModelScheduleTables.Count, newScheduleTable);
                    dataModelScheduleTables.Add(newScheduleTable);
                }
                
                // Update names of existing entries
                for (int index = 0; index < dataModelScheduleTables.Count; ++index)
                {
                    // Matching is by position, not by name, so a renamed database table keeps its
                    // model entry and only the name changes.
                    dataModelScheduleTables[index].Name = dbScheduleTables[(uint)index].Name;
                }
            }
            else    // Remove model entries that aren't existing in database anymore
            {
                // Without a valid connection every database-type table is removed and disposed.
                // The iteration runs over the separate working list, so removing from
                // ScheduleTables does not change the collection being enumerated.
                foreach (var scheduleTable in dataModelScheduleTables)
                {
                    ScheduleTables.Remove(scheduleTable);
                    scheduleTable.Dispose();
                }
            }

            // Update connection to database of all schedule tables
            foreach(var scheduleTable in ScheduleTables)
            {
                scheduleTable.RefreshDatabaseConnection();
            }
        }

        #endregion Database Changed

        /// <summary>
        /// Sets the sync break length and makes sure all other necessary parameters are set.
        /// </summary>
        /// <param name="value">The value to set the sync break length to.</param>
        /// <returns><c>true</c> if sync break length was changed.</returns>
        private bool SetSyncBreakLength(double value)
        {
            // Returns false during construction or after disposal, when the states are null.
            if (CurrentState == null || StartUpState == null)
            {
                return false;
            }

            // The start-up state is written as well, so a user edit never counts as an external
            // change in Validate.
            StartUpState.SyncBreakLength = value;
            CurrentState.SyncBreakLength = value;
            return true;
        }

        /// <summary>
        /// Sets the sync delimiter length and makes sure all other necessary parameters are set.
        /// </summary>
        /// <param name="value">The value to set the sync delimiter length to.</param>
        /// <returns><c>true</c> if sync delimiter length was changed.</returns>
        private bool SetSyncDelimiterLength(double value)
        {
            if (CurrentState == null || StartUpState == null)
            {
                return false;
            }

            StartUpState.SyncDelimiterLength = value;
            CurrentState.SyncDelimiterLength = value;
            return true;
        }

        /// <summary>
        /// Handles updating <see cref="NetworkStateDataModel.RunningScheduleTableIndex"/> if the running
        /// schedule table has been removed.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The <see cref="ListChangedEventArgs"/> instance containing the event data.</param>
        private void ScheduleTables_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only a deletion at the running index matters. Other changes, including deletions at
            // other indices, leave the running index unchanged even where positions shift.
            if (e.ListChangedType != ListChangedType.ItemDeleted || e.NewIndex != CurrentState.RunningScheduleTableIndex)
            {
                return;
            }

            // Both states fall back to the first table so the start-up and current running index
            // stay consistent. After a table is removed, index 0 is only valid if the list still
            // contains a table.
            CurrentState.RunningScheduleTableIndex = 0;
            StartUpState.RunningScheduleTableIndex = 0;
        }

        #endregion Private Methods
    }
}
