/*
 * Keeps filter settings for CAN ECUs in step with the configured ECU events they wrap, and saves
 * the view settings of the filter controls. ECUFilter holds editable text-form flags. Each setter
 * turns its text into bits on the wrapped event, then calls NotifyPropertyChanged, which reloads
 * name, database and valid channels, tells the model's filter list and marks the model dirty. The
 * model gets the filter as enabled only if the user enabled it, the ECU's channel is one the
 * database maps, and the event reports a database connection. Saving keeps only the event, the
 * enabled state and the diagnostics text; the other flags are read back from the event when
 * loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using JaldaNex;
using JaldaNex.BasicTypes;
using JaldaNex.Serialization;
namespace JaldaNex.CAN.FilterBlock
{
    /// <summary>
    /// The <em>ECUFilterPropertyDataField</em> class implements the userinterface - part
    /// for data field filtering.
    /// </summary>
    internal class ECUFilterPropertyDataField : ECUFilterProperty
    {
        /// <summary>
        /// Makes the data field entry editable only if the owner has a database connection. The
        /// check runs once, here, so the read-only state does not follow later channel or database
        /// changes.
        /// </summary>
        public ECUFilterPropertyDataField(IConfiguredECUFilter owner)
            : base(owner)
        {
            mDisplayName = TextResources.TEXT_PROP_NAME_DATA_FIELD;
            mGroup = TextResources.TEXT_PROP_GROUP_COMMON;
            mReadOnly = !owner.HasDBConnection();
        }

        public override string Value
        {
            get { return mOwner.DataField; }
            // Writes through the owner's DataField setter, which converts the text to bits on the
            // event and raises change notification.
            set { mOwner.DataField = value; }
        }

    } // internal class ECUFilterPropertyDataField : ECUFilterProperty


    /// <summary>
    /// Saves only the group index for the event control, which has no configurable columns.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class EventControlConfiguration : IControlConfiguration, ISerializable
    {
        private int mGroupIndex;
        public int GroupIndex
        {
            get { return mGroupIndex; }
            set { mGroupIndex = value; }
        }

        public EventControlConfiguration()
        {
            mGroupIndex = 0;
        }

        protected EventControlConfiguration(SerializationInfo info, StreamingContext context)
        {
            var version = (SerializationVersion) info.GetValue("SerializationVersion", typeof (SerializationVersion));

            // Any non-negative patch number passes, so data written at 1.0.0 (patch 0) loads the
            // group index.
            if (version.Patch >= 0)
            {
                mGroupIndex = (int) info.GetValue("GroupIndex", typeof (int));
            }
        }

        public ControlType Type
        {
            get { return ControlType.EventControl; }
        }

        public List<IConfiguredColumn> ColumnConfig
        {
            // Returns a new empty list on every call, so anything a caller adds to it is lost.
            get { return new List<IConfiguredColumn>(); }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("GroupIndex", mGroupIndex);
        }
    }

    [Serializable]
    [Versionable(1, 0, 0)]
    internal class ECUControlConfiguration : IControlConfiguration, ISerializable
    {
        private int mGroupIndex;
        public int GroupIndex
        {
            get { return mGroupIndex; }
            set { mGroupIndex = value; }
        }

        /// <summary>
        /// Starts with the four default columns added by the parameterless constructor;
        /// deserialization replaces the whole list with the stored one.
        /// </summary>
        private List<IConfiguredColumn> mColumnConfig = new List<IConfiguredColumn>();

        public ECUControlConfiguration()
        {
            mGroupIndex = 0;
            // Default column order is enabled, name, messages, channel, each created with true.
            mColumnConfig.Add(new ConfiguredColumn(FilterColType.ECUEnabled, true));
            mColumnConfig.Add(new ConfiguredColumn(FilterColType.ECUName, true));
            mColumnConfig.Add(new ConfiguredColumn(FilterColType.ECUMessages, true));
            mColumnConfig.Add(new ConfiguredColumn(FilterColType.ECUChannel, true));
        }

        protected ECUControlConfiguration(SerializationInfo info, StreamingContext context)
        {
            var version = (SerializationVersion) info.GetValue("SerializationVersion", typeof (SerializationVersion));

            if (version.Patch >= 0)
            {
                mGroupIndex = (int) info.GetValue("GroupIndex", typeof (int));
                mColumnConfig = (List<IConfiguredColumn>) info.GetValue("ColumnConfiguration", typeof (List<IConfiguredColumn>));
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("GroupIndex", mGroupIndex);
            info.AddValue("ColumnConfiguration", mColumnConfig);
        }

        public ControlType Type
        {
            get { return ControlType.ECUControl; }
        }

        public List<IConfiguredColumn> ColumnConfig
        {
            get { return mColumnConfig; }
        }
    }

    [Serializable]
    [Versionable(1, 0, 0)]
    internal class ECUFilter : IConfiguredECUFilter, IConfiguredFilter, ISerializable
    {
        private bool mEnabled;
        private string mDatabase;
        private string mName;
        private MessageFlag mDataFlag;
        private MessageFlag mRemoteFlag;
        private MessageFlag mTxRequestFlag;
        private Direction mDir;
        private FilterFlag mDiagnostics;
        private DataFieldFlag mDatafielFlag;
        private FilterModel mModel;
        private IConfiguredCANECU mConfigEvent;

        /// <summary>
        /// Channels the ECU's database is mapped to in the application. UpdateChannels rebuilds it,
        /// and HasDBConnection checks the current channel against it.
        /// </summary>
        private List<ushort> mValidChannels = new List<ushort>();

        public bool Enabled
        {
            get { return mEnabled; }
            set
            {
                // The model gets the user's choice AND the connection state, while mEnabled keeps
                // the raw choice. A filter enabled without a connection therefore stays marked
                // enabled, and UpdateChannels activates it in the model once a connection is
                // found.
                var enable = value && HasDBConnection();
                mModel.EnableFilter(this, enable);
                mEnabled = value;
                NotifyPropertyChanged();
            }
        }

        public int Channel
        {
            get { return (int) mConfigEvent.ChannelNumber; }
            set
            {
                // Negative values wrap in the uint cast. Through NotifyPropertyChanged, the new
                // channel leads to recomputing valid channels and model enablement.
                mConfigEvent.ChannelNumber = (uint) value;
                NotifyPropertyChanged("Channel");
            }
        }

        public string Database
        {
            get { return mDatabase; }
        }

        public string Name
        {
            get { return mName; }
        }

        public string DataFlag
        {
            get { return mDataFlag.Text; }
            set
            {
                mDataFlag.Text = value;
                // Rewrites all three direction bits from the current flag objects, not just the
                // one that changed.
                SetFlagValues();
                NotifyPropertyChanged();
            }
        }

        public string RemoteFlag
        {
            get { return mRemoteFlag.Text; }
            set
            {
                mRemoteFlag.Text = value;
                SetFlagValues();
                NotifyPropertyChanged();
            }
        }

        public string TxRequestFlag
        {
            get { return mTxRequestFlag.Text; }
            set
            {
                mTxRequestFlag.Text = value;
                SetFlagValues();
                NotifyPropertyChanged();
            }
        }

        public string Direction
        {
            get { return mDir.ToString(); }
            set
            {
                mDir.Text = value;
                // Replaces the event's whole message value with the one derived from the direction
                // type.
                SetMessageFlagValues();
                NotifyPropertyChanged();
            }
        }

        public string Diagnostics
        {
            get { return mDiagnostics.Text; }
            set
            {
                mDiagnostics.Text = value;
                SetDiagnosticsFlagValues();
                NotifyPropertyChanged();
            }
        }

        public string DataField
        {
            get { return mDatafielFlag.Text; }
            set
            {
                mDatafielFlag.Text = value;
                // Stores the numeric form of the parsed data field text on the event, so the event
                // and the text stay in step.
                mConfigEvent.DataFieldFlags = (uint)mDatafielFlag.ToInt();
                NotifyPropertyChanged();
            }
        }

        public void ResetDataField()
        {
            mConfigEvent.ResetDataField();
        }

        public bool HasDBConnection()
        {
            // Both conditions must hold. The ushort cast truncates, so channel 65537 is checked as
            // channel 1.
            if (mValidChannels.Contains((ushort) Channel) && mConfigEvent.HasDBConnection)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public List<ushort> ValidChannels()
        {
            // Returns the live list, not a copy. UpdateChannels clears this instance before
            // assigning a new one, so a list a caller got earlier ends up empty.
            return mValidChannels;
        }

        private void SetFlagValues()
        {
            // Starts from the event's current bits, so bits other than TXRQ, data and remote are
            // kept.
            var dirFlags = mConfigEvent.DirFlags;
            
            var flags = dirFlags;
            flags = Utils.SetFlagValueType(flags, VDirFlags.kTXRQ, mTxRequestFlag.Flag);
            flags = Utils.SetFlagValueType(flags, VDirFlags.kData, mDataFlag.Flag);
            flags = Utils.SetFlagValueType(flags, VDirFlags.kRemote, mRemoteFlag.Flag);

            mConfigEvent.DirFlags = flags;
        }

        private void SetMessageFlagValues()
        {
            var message = Utils.SetDirFlagValue(mDir.DirectionType);

            mConfigEvent.Message = message;
        }

        private void SetDiagnosticsFlagValues()
        {
            // The diagnostics bits depend on whether the component runs as a pass or block filter.
            // They must be recomputed after a model is bound, because without one IsPassFilter
            // assumes pass mode.
            var diag = Utils.SetDiagFlagValue(mDiagnostics.Flag, IsPassFilter());

            mConfigEvent.Diagnostics = diag;
        }

        private void UpdateChannels()
        {
            // Cleared first, so with no model the filter has no valid channels and HasDBConnection
            // is false.
            mValidChannels.Clear();
            if (mModel == null)
            {
                return;
            }

            var dbManager =
                new DatabaseUtils.DBLibManager(
                    mModel.Component.ApplicationInterface.Application.Database
                    );
            
            // The using block disposes the database manager as soon as the channel list is read.
            using (dbManager)
            {
                mValidChannels = Utils.GetAppChannelsForDB(dbManager, this.Database);
            }

            // Re-evaluates model enablement after every channel refresh, since a new database or
            // channel can add or remove the connection.
            var ok = Enabled && HasDBConnection();
            mModel.EnableFilter(this ,ok);
        }

        private void GetFlagValues()
        {
            // Does the reverse of SetFlagValues and SetMessageFlagValues: it rebuilds the
            // text-form flags from the event's stored bits.
            var dirFlags = mConfigEvent.DirFlags;
            var dataFlag = Utils.GetFlagValueType(dirFlags, VDirFlags.kData);
            mDataFlag = new MessageFlag(dataFlag);
            var remoteFlag = Utils.GetFlagValueType(dirFlags, VDirFlags.kRemote);
            mRemoteFlag = new MessageFlag(remoteFlag);
            var txRequestFlag = Utils.GetFlagValueType(dirFlags, VDirFlags.kTXRQ);
            mTxRequestFlag = new MessageFlag(txRequestFlag);

            var message = mConfigEvent.Message;
            var dir = Utils.GetDirFlagValue(message);
            mDir = new Direction(dir);
        }

        private bool IsPassFilter()
        {
            // Without a model, pass mode is assumed.
            var passFilter = true;
            if (mModel != null)
            {
                passFilter = ( mModel.Component.ComponentConfiguration.FilterMode == OperationMode.PassFilter);
            }

            return passFilter;
        }

        /// <summary>
        /// Order matters here. Diagnostics bits are pushed using the model's mode, GetFlagValues
        /// reads the other flags from the event, and UpdateData fills name, database and channels
        /// and enables the filter in the model. mEnabled is set before UpdateData so the model sees
        /// the filter as enabled.
        /// </summary>
        public ECUFilter(IConfiguredCANECU confEvent, FilterModel model)
        {
            mModel = model;
            mConfigEvent = confEvent;
            mEnabled = true;
            mDiagnostics = new FilterFlag(FlagType.Ignore);
            mDatafielFlag = new DataFieldFlag((int) mConfigEvent.DataFieldFlags);

            SetDiagnosticsFlagValues();
            GetFlagValues();
            UpdateData();
        }

        public void NotifyPropertyChanged()
        {
            NotifyPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Every setter passes through here. It reloads the event data, which reopens the database,
        /// and it dereferences mModel, so a deserialized filter must be bound with Bind2Model
        /// before any property is set.
        /// </summary>
        public void NotifyPropertyChanged(string property)
        {
            UpdateData();
            mModel.ECUFilters.FirePropertyChanged(this, property);
            mModel.SetDataDirty();
        }

        public bool IsCompatibleWithVersion(SerializationVersion version)
        {
            // Accepts every version.
            return true;
        }

        public IConfiguredEvent ConfigEvent
        {
            get { return mConfigEvent; }
        }

        public void UpdateData()
        {
            mName = mConfigEvent.Name;
            mDatabase = mConfigEvent.DatabaseName;
            UpdateChannels();
        }

        /// <summary>
        /// Attaches a filter that has no model, such as one just deserialized. The model is set
        /// first because UpdateChannels needs it to reach the database. Registration follows, and
        /// the diagnostics bits are then recomputed against the model's filter mode.
        /// </summary>
        public void Bind2Model(FilterModel m)
        {
            mModel = m;
            UpdateChannels();
            m.AddECUFilter(this);
            SetDiagnosticsFlagValues();
        }

        public void RemoveBinding()
        {
            mModel.ECUFilters.RemoveFilter(this);
        }

        public List<IFilterProperty> GetProperties()
        {
            return new List<IFilterProperty>()
            {
                new ECUFilterPropertyChannel(this),
                new ECUFilterPropertyEnabled(this),
                new ECUFilterPropertyMessages(this),
                new ECUFilterPropertyDataField(this),
                new ECUFilterPropertyDatabase(this),
                new ECUFilterPropertyName(this),
                new ECUFilterPropertyFlagData(this),
                new ECUFilterPropertyFlagRemote(this),
                new ECUFilterPropertyFlagTxRequest(this)
            };
        }

        public IConfiguredFilter Clone()
        {
            // Without a database connection no clone is made and null is returned.
            if (HasDBConnection())
            {
                // Creates a new configured ECU event with the same name, channel and database, and
                // an empty final argument.
                var confEvent = mModel.Component.ApplicationInterface.Application.ConfiguredEventFactory
    .CreateCANConfiguredECU(Name, (uint)Channel, Database, "");

                // The object initializer runs each setter after the constructor, so every copied
                // setting is written to the new event and raises a notification against the shared
                // model.
                return new ECUFilter(confEvent as IConfiguredCANECU, mModel)
                {
                    Enabled = Enabled,
                    DataFlag = DataFlag,
                    RemoteFlag = RemoteFlag,
                    TxRequestFlag = TxRequestFlag,
                    Direction = Direction,
                    Diagnostics = Diagnostics,
                    DataField = DataField
                };
            }

            return null;
        }

        protected ECUFilter(SerializationInfo info, StreamingContext context)
        {
            var version = (SerializationVersion) info.GetValue("SerializationVersion", typeof (SerializationVersion));

            // mModel stays null here, so UpdateData leaves the channel list empty. Diagnostics
            // text is restored, but its bits are written to the event only in Bind2Model.
            if (version.Patch >= 0)
            {
                mConfigEvent = (IConfiguredCANECU) info.GetValue("ConfiguredCANECU", typeof (IConfiguredCANECU));
                mEnabled = (bool) info.GetValue("Enabled", typeof (bool));
                var strDiag = (string) info.GetValue("Diagnostics", typeof (string));
                mDiagnostics = new FilterFlag(FlagType.Ignore);
                mDiagnostics.Text = strDiag;
                mDatafielFlag = new DataFieldFlag((int) mConfigEvent.DataFieldFlags);
                GetFlagValues();
                UpdateData();
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only three values are written: flags other than diagnostics are held in the bits of
            // the serialized event, and the constructor reads them back.
            info.AddValue("ConfiguredCANECU", ConfigEvent);
            info.AddValue("Enabled", Enabled);
            info.AddValue("Diagnostics", mDiagnostics.Text);
        }

    }
}
