/*
 * Represents one configured FlexRay PDU used as a filter entry. It wraps an IConfiguredFlexRayPDU,
 * keeps direction and update-bit flags on that event, and fills display fields (names, channel
 * mask, sending nodes, timings, service types) from the database through the owning FilterModel.
 * Each property change runs UpdateData, tells the model's PDU list and marks the model dirty.
 * Serialization stores only the configured event and the enabled flag, and rebuilds everything
 * else from the event. Bind2Model attaches a deserialized instance to a model.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    using System;
    using System.Collections.Generic;

    using JaldaNex;
    using JaldaNex.Serialization;
    using JaldaNex.DatabaseUtils;

    using System.Runtime.Serialization;


    /// <summary>
    /// Versionable marks this layout as serialization version 1.0.0, which the deserializing
    /// constructor checks through its Patch component.
    /// </summary>
    [Serializable, Versionable(1, 0, 0)]
    internal class PDUFilter : IConfiguredPDUFilter, IConfiguredFilter, ISerializable, IDisposable
    {
        private bool mEnabled;

        private string mName;
        private string mLongName;
        private string mDatabaseName;
        private int mChannel;
        private string mSendNode;
        private ChannelMaskFlag mChannelMask;
        private Direction mDir;
        private FilterFlag mUBit;
        private string mTiming;

        private FilterModel mModel;
        /// <summary>
        /// Source of the direction, update bit, channel and names, and owned by this filter:
        /// Dispose releases it.
        /// </summary>
        private IConfiguredFlexRayPDU mConfigEvent;

        public bool Enabled
        {
            get { return mEnabled; }
            set
            {
                // The model is told before mEnabled changes, so during EnableFilter the Enabled
                // getter still returns the old value while the new one comes as the argument.
                mModel.EnableFilter(this, value);
                mEnabled = value;
                NotifyPropertyChanged("Enabled");
            }
        }

        public bool HasDBConnection
        {
            // Delegates to the configured event with no caching; this throws once Dispose has
            // nulled the event.
            get { return mConfigEvent.HasDBConnection; }
        }

        public string Name
        {
            get { return mName; }
            private set { mName = value; }
        }

        public string LongName
        {
            get { return mLongName; }
            private set { mLongName = value; }
        }

        public string DatabaseName
        {
            get { return mDatabaseName; }
            private set { mDatabaseName = value; }
        }

        public int Channel
        {
            get { return mChannel; }
            private set { mChannel = value; }
        }

        public string SendNode
        {
            // Filled only by UpdateData when the database PDU is found; until then it is null, or
            // the last value found.
            get { return mSendNode; }
        }

        public ChannelMaskFlag ChannelMask
        {
            get { return mChannelMask; }
            set
            {
                // NotifyPropertyChanged then runs UpdateData, which overwrites mChannelMask with
                // the database mask whenever the PDU is found. The assigned value therefore lasts
                // only when no database PDU matches.
                mChannelMask = value;
                NotifyPropertyChanged("ChannelMask");
            }
        }


        public string Direction
        {
            get { return mDir.ToString(); }
            set
            {
                // The text is parsed into mDir and written back as an integer onto the configured
                // event. That event is the persisted copy, because GetObjectData does not store
                // mDir.
                mDir.Text = value;
                mConfigEvent.DirFlag = mDir.ToInt();
                NotifyPropertyChanged("Direction");
            }
        }

        public string UpdateBit
        {
            get { return mUBit.ToString(); }
            set
            {
                this.mUBit.Text = value;
                // Like Direction, the flag is mirrored onto the configured event, which is what
                // survives serialization.
                this.mConfigEvent.UpdateBit = this.mUBit.ToInt();
                NotifyPropertyChanged("UpdateBit");
            }
        }

        public string Timing
        {
            get { return mTiming; }
        }

        /// <summary>
        /// Rebuilt by UpdateData from each FlexRay frame the PDU maps to, so one PDU can yield
        /// several entries.
        /// </summary>
        private List<ServiceType> mServiceTypes = new List<ServiceType>();
        public string ServiceType
        {
            get
            {
                string value = string.Empty;
                foreach (ServiceType type in mServiceTypes)
                {
                    // Entries whose Type is -1 are skipped. For example, types [A, -1, B] give "A,
                    // B", and an empty list gives an empty string.
                    if ((int)type.Type != -1)
                    {
                        if (value.Length > 0)
                        {
                            value += ", " + type.ToString();
                        }
                        else
                        {
                            value = type.ToString();
                        }
                    }
                }
                return value;
            }
        }

        /// <summary>
        /// Clone the current configured PDU filter.
        /// </summary>
        public IConfiguredPDUFilter Clone()
        {
            // Builds a new configured PDU from this event's symbolic ID, database and network,
            // rather than copying the event object.
            IConfiguredEventFactory factory = mModel.Component.ApplicationInterface.Application.ConfiguredEventFactory;
            SymbolSelectionItem item = mConfigEvent.GetSymbolicData();
            if (item != null)
            {
                IConfiguredEvent newConfiguredPDU = factory.CreateFlexRayConfiguredPDU(item.ID, item.DatabaseName, item.NetworkName);
                // The object initializer runs the Enabled and UpdateBit setters, so the model is
                // notified for the clone. Direction and ChannelMask are not copied.
                return new PDUFilter(newConfiguredPDU as IConfiguredFlexRayPDU, mModel)
                {
                    Enabled = this.Enabled,
                    UpdateBit = this.UpdateBit
                };
            }
            // Null when the configured event has no symbolic data to rebuild from.
            return null;
        }

        public PDUFilter(IConfiguredFlexRayPDU confEvent, FilterModel model)
        {
            mModel = model;
            mConfigEvent = confEvent;
            // Set on the field, so construction does not call EnableFilter on the model.
            mEnabled = true;
            mDir = new Direction(mConfigEvent.DirFlag);
            mUBit = new FilterFlag(mConfigEvent.UpdateBit);
            Channel = mConfigEvent.ChannelNumber;

            UpdateData();
        }

        public void NotifyPropertyChanged(string info)
        {
            UpdateData();
            // Only the filter is passed on; the changed property's name goes no further than this
            // method.
            mModel.PDUFilters.FirePropertyChanged(this);
            mModel.SetDataDirty();
        }

        public IConfiguredEvent ConfigEvent
        {
            get { return mConfigEvent; }
        }

        public void UpdateData()
        {
            // These three values always come from the configured event. The database-derived
            // fields below are refreshed only when a model, a FlexRay cluster and a matching PDU
            // are all found; otherwise they keep their earlier values.
            mName = mConfigEvent.Name;
            mLongName = mConfigEvent.LongName;
            mDatabaseName = mConfigEvent.DatabaseName;

            if (mModel != null)
            {
                using (DBLibManager dbManager = mModel.CreateDBLibManager())
                {
                    var network = dbManager == null ? null : dbManager.GetNetwork(mDatabaseName);
                    // A network that is not an IFlexRayCluster is treated the same as a missing
                    // one. The early return still disposes the manager through the using block.
                    var cluster = network == null ? null : network as Vector.COMdbLib.IFlexRayCluster;

                    if (cluster == null)
                    {
                        return;
                    }

                    // The PDU is matched by its short name within the cluster of the event's
                    // database.
                    Vector.COMdbLib.IFlexRayPDU pdu = cluster.FlexRayPDUs.GetFlexRayPDUByName(mName);

                    if (pdu != null)
                    {
                        mChannelMask = new ChannelMask((int)pdu.ChannelMask).Mask;

                        mSendNode = string.Empty;
                        foreach (Vector.COMdbLib.IFlexRayNode node in pdu.TxNodes)
                        {
                            if (mSendNode.Length > 0)
                            {
                                mSendNode += ", ";
                            }
                            mSendNode += node.Name;
                        }

                        mTiming = string.Empty;
                        // Reset only when the PDU is found, so a failed lookup leaves the previous
                        // service types visible.
                        mServiceTypes = new List<ServiceType>();
                        foreach (Vector.COMdbLib.IMappedPDU mappedPDU in pdu.MappedPDUs)
                        {
                            Vector.COMdbLib.IFlexRayFrame frame = mappedPDU.Frame as Vector.COMdbLib.IFlexRayFrame;
                            if (frame != null)
                            {
                                mServiceTypes.Add(new ServiceType((int)frame.ServiceType));
                                foreach (Vector.COMdbLib.IAbsolutelyScheduledTiming timing in frame.AbsolutelyScheduledTimings)
                                {
                                    if (mTiming.Length > 0)
                                    {
                                        mTiming += ", ";
                                    }
                                    // Each timing is written as "SlotID (BaseCycle,
                                    // CycleRepetition)". For example, slot 5 with base cycle 0 and
                                    // repetition 4 gives "5 (0, 4)", and several timings are
                                    // joined with ", ".
                                    mTiming += timing.SlotID + " (" + timing.BaseCycle + ", " + timing.CycleRepetition + ")";
                                }
                            }
                        }
                    }
                }
            }
        }


        public void Bind2Model(FilterModel m)
        {
            mModel = m;
            // The model is stored before AddPDUFilter runs, so the model can already use this
            // filter's model reference during registration.
            m.AddPDUFilter(this);
        }

        public void RemoveBinding()
        {
            // Only unregisters the filter from the PDU list; mModel stays set.
            mModel.PDUFilters.RemoveFilter(this);
        }

        // De-Serializing constructor
        protected PDUFilter(SerializationInfo info, StreamingContext context): base()
        {
            SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
            // Fields are read only when the stored version's Patch is at least 0; otherwise every
            // field keeps its default.
            if (version.Patch >= 0)
            {
                mConfigEvent = (IConfiguredFlexRayPDU)info.GetValue("ConfiguredPDUEvent", typeof(IConfiguredFlexRayPDU));
                mEnabled = (bool)info.GetValue("Enabled", typeof(bool));

                mDir = new Direction(mConfigEvent.DirFlag);
                mUBit = new FilterFlag(mConfigEvent.UpdateBit);
                Channel = mConfigEvent.ChannelNumber;
                // mModel is still null here, so UpdateData copies only the name fields until
                // Bind2Model supplies a model.
                UpdateData();
            }
        }

        // Serializing method
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Direction, update bit and channel are carried inside the configured event; other
            // display fields are recomputed from the database on load.
            info.AddValue("ConfiguredPDUEvent", ConfigEvent);
            info.AddValue("Enabled", Enabled);
        }

        public List<IFilterProperty> GetProperties()
        {
            // The list order is the order the properties are shown in. The update-bit property
            // receives true exactly when the configured event has no database connection.
            return new List<IFilterProperty>() {                
                new PDUFilterPropertyName(this),
                new PDUFilterPropertyChannelMask(this),
                new PDUFilterPropertyChannel(this),
                new PDUFilterPropertyUpdateBit(this, !mConfigEvent.HasDBConnection),
                new PDUFilterPropertyTimings(this),
                new PDUFilterPropertyDatabase(this),
                new PDUFilterPropertyShortName(this),
                new PDUFilterPropertyLongName(this),
                new PDUFilterPropertySendNode(this),
                new PDUFilterPropertyServiceType(this)
            };
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool _disposed = false;
        protected virtual void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls harmless, and the event is released at most
            // once.
            if (!_disposed)
            {
                if (disposing)
                {
                    if (mConfigEvent != null)
                    {
                        mConfigEvent.Dispose();
                        mConfigEvent = null;
                    }
                }
                _disposed = true;
            }
        }

        ~PDUFilter()
        {
            // The finalizer passes false, so the managed configured event is not touched during
            // finalization.
            Dispose(false);
        }

        #endregion
    }
}
