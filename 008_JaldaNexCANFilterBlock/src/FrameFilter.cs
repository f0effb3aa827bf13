using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JaldaNex.CAN.FilterBlock.Misc;
using JaldaNex.Serialization;

namespace JaldaNex.CAN.FilterBlock
{
    /// <summary>
    /// CAN specific message or symbol filter
    /// </summary>
    [Serializable]
    [Versionable(1,0,0)]
    internal class FrameFilter : IConfiguredFrameFilter, ISerializable
    {
        private bool mEnabled;
        private int mChannel;
        private int mLength;
        private MessageFlag mDataFlag;
        private MessageFlag mRemoteFlag;
        private MessageFlag mTxRequestFlag;
        private DataFieldFlag mDatafielFlag;
        private static readonly SerializationVersion WildcardCompatibilityVersion = new SerializationVersion(4, 5, 0);
        private FilterModel mModel;
        private IConfiguredCANFrame mConfigEvent;

        #region Implementation of IConfiguredFrameFilter

        /// <summary>
        /// Returns detailed filter information
        /// </summary>
        /// <returns>List of IFilterProperty</returns>
        /// <seealso cref="IFilterProperty"/>
        /// 
        public List<IFilterProperty> GetProperties()
        {
            List<IFilterProperty> l = new List<IFilterProperty>();

            l.Add(new FrameFilterPropertyID(this));
            l.Add(new FrameFilterPropertyChannel(this));
            l.Add(new FrameFilterPropertyEnabled(this));
            l.Add(new FrameFilterPropertyDataField(this));

            IsMsgId();

            l.Add(new FrameFilterPropertyDatabase(this));
            l.Add(new FrameFilterPropertySendNode(this));

            l.Add(new FrameFilterPropertyName(this));
            l.Add(new FrameFilterPropertyLength(this));
            l.Add(new FrameFilterPropertyFlagData(this));
            l.Add(new FrameFilterPropertyFlagRemote(this));
            l.Add(new FrameFilterPropertyFlagTxRequest(this));

            // The GMLan priority, PID and source columns are only offered for extended IDs on
            // channels that the application reports as GMLan.
            bool isGMLan = IsGMLan();
            if(isGMLan)
            {
                l.Add(new FrameFilterPropertyGMLanPriority(this));
                l.Add(new FrameFilterPropertyGMLanPID(this));
                l.Add(new FrameFilterPropertyGMLanSourceID(this));
            }

            return l;
        }

        /// <summary>
        /// Create a deep copy of the current filter. 
        /// This method is needed to edit the configured filters in the FilterdConfigDialog
        /// and only make changes permanent after a user click on the 'Apply' or 'Ok' button
        /// </summary>
        /// <returns>Clone of this object</returns>
        public IConfiguredFilter Clone()
        {

            IConfiguredEventFactory factory = mModel.Component.ApplicationInterface.Application.ConfiguredEventFactory;
            IConfiguredEvent newEvent;
            // Filters with symbolic data are recreated from database name, send node and network.
            // Filters without it are recreated from the raw ID and channel, so the copy does not
            // share the original's configured event.
            var result = ((IConfiguredEvent)mConfigEvent).GetSymbolicData();

            if(result != null)
            {
                newEvent = factory.CreateCANConfiguredFrame(mConfigEvent.Name,
                                                                    mConfigEvent.SendNode,
                                                                    mConfigEvent.DatabaseName,
                                                                    result.NetworkName);
            }
            else
            {
                newEvent = factory.CreateCANConfiguredFrame((uint)ID1, (uint) mChannel);
            }

            var frameEvent = newEvent as IConfiguredCANFrame;

            // Flags and data field are copied through the setters. Each setter writes into the new
            // event and raises change notifications on the model, and Enabled also registers the
            // copy with mModel.EnableFilter.
            return new FrameFilter(frameEvent, mModel)
            {
                Enabled = Enabled,
                DataFlag = DataFlag,
                RemoteFlag = RemoteFlag,
                TxRequestFlag = TxRequestFlag,
                DataField = DataField
            };
        }

        /// <summary>
        /// Constructor, necessary to deserialize this object. This method must not throw exceptions.
        /// </summary>
        /// <param name="info">Contains all the serialized object data</param>
        /// <param name="context">Additional serialization context information (not used)</param>
        protected FrameFilter(SerializationInfo info, StreamingContext context)
        {
            // The version entry is read before anything else. The restore only runs when Patch is
            // non-negative, and otherwise the fields keep their defaults.
            SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion",typeof(SerializationVersion));
            if(version.Patch >= 0)
            {
                mConfigEvent = (IConfiguredCANFrame)info.GetValue("ConfiguredCANFrameEvent", typeof(IConfiguredCANFrame));
                mEnabled = (bool)info.GetValue("Enabled", typeof(bool));
                mChannel = (int)info.GetValue("Channel", typeof(int));
                // Flags and database details are not stored separately. They are rebuilt from the
                // restored configured event, so that event must be read before this line.
                mDatafielFlag = new DataFieldFlag((int)mConfigEvent.DataFieldFlags);
                GetFlagValues();
                // mModel is still null at this point, and UpdateData does not touch it.
                // NotifyPropertyChanged and any setter would fail until Bind2Model has run.
                UpdateData();
            }


        }

        /// <summary>
        /// Serialize this instance by adding all necessary values to info
        /// </summary>
        /// <param name="info">Contains serialized object data for this instance</param>
        /// <param name="context">Additional serialization context information (not used)</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the configured event, the enabled state and the channel are written. Flags,
            // data field and ID travel inside the configured event, and the deserializing
            // constructor reads them back from there.
            info.AddValue("ConfiguredCANFrameEvent", ConfigEvent);
            info.AddValue("Enabled", Enabled);
            info.AddValue("Channel", mChannel);
        }

        /// <summary>
        /// Indicated if the filter is enabled
        /// </summary>
        public bool Enabled
        {
            get
            {
                return mEnabled;
            }

            set
            {
                // The model is told before the field changes, so it sees the old state while it
                // handles the enable request.
                mModel.EnableFilter(this, value);
                mEnabled = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Channel number
        /// </summary>
        public int ChannelNumber
        {
            get 
            { 
                return mChannel; 
            }
            set
            {
                mChannel = value;
                // The configured event holds the channel as uint. The cast keeps the event in step
                // with mChannel, which UpdateData also pushes on every notification.
                mConfigEvent.ChannelNumber = (uint)mChannel;
                NotifyPropertyChanged("ChannelNumber");
            }
        }

        public string ChannelText
        {
            get
            {
                if (ApplicationChannel.CHANNEL_WILDCARD == mChannel)
                {
                    return ResourceStringCache.anyChannelText;
                }

                return mChannel.ToString();
            }
            set
            {
                int channel = 0;
                // Text that cannot be parsed as a channel is ignored, and the old channel stays in
                // place.
                bool parsedSuccessfully = Utils.TryParseChannelNumber(value, out channel);
                if (parsedSuccessfully)
                {
                    ChannelNumber = channel;
                }
            }
        }

        public String IDText
        {
            set
            {
                uint newId = 0;
                // An ID that is invalid for the current hex or decimal display mode is ignored,
                // and no change is reported.
                if (Utils.GetValidIdFromHexDecText(value, HexDecMode, out newId))
                {
                    ID1 = (int)newId;
                }
            }
            get
            {
                return Utils.GetIDAsText((uint)ID1, HexDecMode);
            }
        }

        /// <summary>
        /// Message identifier 1 (Wildcard)
        /// </summary>
        public int ID1
        {
            get
            {
                return (int)mConfigEvent.ID;
            }
            set
            {
                mConfigEvent.ID = (uint)value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Message identifier 2
        /// </summary>
        public int ID2
        {
            get
            {
                // This returns the same event ID as ID1, so a range always collapses to a single
                // identifier.
                return (int)mConfigEvent.ID;
            }
        }

        /// <summary>
        /// Set the range or wildcard
        /// </summary>
        /// <param name="id1">new ID1</param>
        /// <param name="id2">new ID2</param>
        public void SetIDRange(int id1, int id2)
        {
        }

        public void ResetDataField()
        {
            mConfigEvent.ResetDataField();
        }

        /// <summary>
        /// Message database name attached to the filter
        /// </summary>
        public string Database
        {
            get; private set;
        }

        /// <summary>
        /// Message send node name of the attached database
        /// </summary>
        public string SendNode
        {
            get; private set;
        }

        /// <summary>
        /// Message name, taken from the attached database
        /// </summary>
        public string Name
        {
            get; private set;
        }

        /// <summary>
        /// Message length, taken from the attached database
        /// </summary>
        public int Length
        {
            get { return mLength; }
        }

        public MessageFlag DataFlag
        {
            get
            {
                return mDataFlag;
            }
            set
            {
                mDataFlag = value;
                SetFlagValues();
                NotifyPropertyChanged();
            }
        }

        public MessageFlag RemoteFlag
        {
            get
            {
                return mRemoteFlag;
            }
            set
            {
                mRemoteFlag = value;
                SetFlagValues();
                NotifyPropertyChanged();
            }
        }

        public MessageFlag TxRequestFlag
        {
            get
            {
                return mTxRequestFlag;
            }
            set
            {
                mTxRequestFlag = value;
                SetFlagValues();
                NotifyPropertyChanged();
            }
        }

        // Properties related to GMLan Messages
        public string GMLanPrio
        {
            get
            {
                if (!IsGMLan())
                {
                    return "";
                }

                uint prio = mConfigEvent.Priority;
                return Utils.GetGMLanNumberAsText(prio, HexDecMode);                
            }
            set
            {
                uint prio = 0;
                if(Utils.GetGMLanTextAsNumber(value, HexDecMode, out prio))
                {
                    // uint.MaxValue is accepted next to valid priorities. Any other out-of-range
                    // value is dropped silently.
                    if (prio == uint.MaxValue ||  GMLanIdentifier.IsValidPriority(prio))
                    {
                        mConfigEvent.Priority = prio;
                        NotifyPropertyChanged();
                    }
                }
            }
        }

        public string GMLanPID
        {
            get
            {
                uint pid = GMLanIdentifier.GetPIDFromId((uint)ID1);
                return Utils.GetGMLanNumberAsText(pid, HexDecMode);                
            }
        }

        public string GMLanSourceID
        {
            get
            {
                if (!IsGMLan())
                {
                    return "";
                }
                uint source = mConfigEvent.SourceID;
                return Utils.GetGMLanNumberAsText(source, HexDecMode);
            }
            set
            {
                uint sourceID = 0;
                if (Utils.GetGMLanTextAsNumber(value, HexDecMode, out sourceID))
                {
                    // The same rule as for the priority applies: uint.MaxValue or a valid source
                    // ID is stored, and anything else is ignored.
                    if (sourceID == uint.MaxValue || GMLanIdentifier.IsValidSource(sourceID))
                    {
                        mConfigEvent.SourceID = sourceID;
                        NotifyPropertyChanged();
                    }   
                }
            }
        }

        public string MsgID
        {
            get
            {
                uint msgID = (uint)ID1;

                return Utils.GetMsgIdAsText(msgID, mConfigEvent.HasDBConnection, HexDecMode);
            }
        }

        public string DataField
        {
            get
            {
                return mDatafielFlag.Text;
            }
            set
            {
                mDatafielFlag.Text = value;
                // Changing the text rewrites the bit pattern stored in the configured event, which
                // keeps the serialized event consistent with the text.
                mConfigEvent.DataFieldFlags = (uint)mDatafielFlag.ToInt();
                NotifyPropertyChanged();
            }
        }

        public IConfiguredEvent ConfigEvent
        {
            get
            {
                return mConfigEvent;
            }
        }

        public void UpdateData()
        {
            mConfigEvent.ChannelNumber = (uint)mChannel;
            // Database details are only shown for a frame with a database connection on a concrete
            // channel. A wildcard channel shows the unknown-message text and a length of 0, even
            // when a database is attached.
            if (mConfigEvent.HasDBConnection && mChannel != ApplicationChannel.CHANNEL_WILDCARD)
            {
                Name = mConfigEvent.Name;
                SendNode = mConfigEvent.SendNode;
                Database = mConfigEvent.DatabaseName;
                mLength = mConfigEvent.DLC;
            }
            else
            {
                Name = TextResources.TEXT_MSG_UNKNOWN;
                SendNode = "";
                Database = "";
                mLength = 0;
            }
        }

        public bool HexDecMode
        {
            get
            {
                return mModel.Component.ApplicationInterface.Application.Options.HexadecimalNumberDisplay;
            }
        }

        /// <summary>
        /// Tells whether this filter stands for a GM Lan Message ID
        /// </summary>
        /// <returns>true if the FrameFilter is a GMLanMessage</returns>
        private bool IsGMLan()
        {
            // Only extended identifiers can be GMLan frames. The channel check is made after this
            // one and also needs a bound model.
            if(!CANId.IsXtd((uint)ID1))
            {
                return false;
            }

            ICANApplication application = null;
            // An unbound model or a non-CAN application is treated as not GMLan rather than an
            // error.
            if (mModel == null || null == (application = mModel.Component.ApplicationInterface.Application as ICANApplication))
            {
                return false;
            }
            
            return application.GMLanUtils.IsGMLan((ushort)mChannel);
        }

        private bool IsMsgId()
        {
            if (mModel == null || !(mModel.Component.ApplicationInterface.Application is ICANApplication))
            {
                return false;
            }

            return false;
        }

        private void SetFlagValues()
        {
            uint oldFlags = mConfigEvent.DirFlags;
            uint newFlags = oldFlags;

            // Only the TX request, data and remote bits are replaced. All other direction bits
            // already in DirFlags are kept.
            newFlags = Utils.SetFlagValueType(newFlags, VDirFlags.kTXRQ, mTxRequestFlag.Flag);
            newFlags = Utils.SetFlagValueType(newFlags, VDirFlags.kData, mDataFlag.Flag);
            newFlags = Utils.SetFlagValueType(newFlags, VDirFlags.kRemote, mRemoteFlag.Flag);

            mConfigEvent.DirFlags = newFlags;
        }

        private void GetFlagValues()
        {
            uint flags = mConfigEvent.DirFlags;

            MessageFlagType tmpFlag = Utils.GetFlagValueType(flags, VDirFlags.kData);
            this.mDataFlag = new MessageFlag(tmpFlag);
            
            
            MessageFlagType tmpFlag2 = Utils.GetFlagValueType(flags, VDirFlags.kRemote);
            this.mRemoteFlag = new MessageFlag(tmpFlag2);


            MessageFlagType tmpFlag3 = Utils.GetFlagValueType(flags, VDirFlags.kTXRQ);
            this.mTxRequestFlag = new MessageFlag(tmpFlag3);
        }
        #endregion

        public FrameFilter(IConfiguredCANFrame frameEvent, FilterModel model)
        {
            mModel = model;
            mConfigEvent = frameEvent;
            // New filters start out enabled. This sets the field directly and does not go through
            // EnableFilter on the model.
            mEnabled = true;
            // The channel is taken from the event, so the filter starts out in step with it.
            mChannel = (int)mConfigEvent.ChannelNumber;
            mDatafielFlag = new DataFieldFlag((int)mConfigEvent.DataFieldFlags);
            GetFlagValues();
            UpdateData();
        }

        /// <summary>
        /// Inform the model that something of this fitler has changed.
        /// No parameters are passed because there are to many to specify
        /// </summary>
        public void NotifyPropertyChanged()
        {
            // Database details are refreshed before listeners are told of the change, so a
            // refreshed view reads current values.
            UpdateData();
            // An empty hint means many properties may have changed at once.
            mModel.FrameFilters.FirePropertyChanged(this, string.Empty);
            // Every change marks the configuration as modified.
            mModel.SetDataDirty();
        }

        /// <summary>
        /// Inform the model that something of this filter has changed.
        /// With the added flag field the view can be updated more quickly
        /// </summary>
        /// <param name="info">String containing a hint what so reassemble</param>
        public void NotifyPropertyChanged(string info)
        {
            UpdateData();
            mModel.FrameFilters.FirePropertyChanged(this, info);
            mModel.SetDataDirty();
        }

        /// <summary>
        /// Checks whether this FrameFilter is compatible with the serialization version
        /// passed as a parameter. This method will be checked for loading/saving configurations.
        /// </summary>
        /// <param name="version">The version of the Filter Model</param>
        /// <returns>true if the FrameFilter can be processed by the version indicated</returns>
        public bool IsCompatibleWithVersion(SerializationVersion version)
        {
            // Filters on a concrete channel are compatible with every version; a wildcard channel
            // needs a filter model of at least version 4.5.0, so older versions reject it here.
            if (ApplicationChannel.CHANNEL_WILDCARD != mChannel || version >= WildcardCompatibilityVersion)
            {
                return true;
            }

            return false;
        }    

        /// <summary>
        /// Makes the frame filter working with all databases loaded. This will be called after
        /// all elements has been loaded from the XML-File
        /// </summary>
        /// <param name="m">Model the fitler will be bound to</param>
        public void Bind2Model(FilterModel m)
        {
            mModel = m;
            // The model is replaced first and then registered, so later notifications reach the
            // new model.
            m.AddFrameFilter(this);
        }

        /// <summary>
        /// Removes this filter from the frame filters of its model.
        /// </summary>
        public void RemoveBinding()
        {
            mModel.FrameFilters.RemoveFilter(this);
        }
    }
}
