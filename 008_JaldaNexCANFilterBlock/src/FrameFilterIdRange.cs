using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using JaldaNex;
using JaldaNex.CAN.FilterBlock.Misc;
using JaldaNex.Serialization;

namespace JaldaNex.CAN.FilterBlock
{
    /// <summary>
    /// Versionable and IsCompatibleWithVersion decide whether a saved filter may be loaded by an
    /// older package.
    /// </summary>
    [Serializable(), Versionable(1, 0, 1)]
    class FrameFilterIdRange : IConfiguredFrameFilter, IConfiguredFilter, ISerializable
    {
        private bool mEnabled;
        private int mChannel;
        private MessageFlag mDataFlag;
        private MessageFlag mRemoteFlag;
        private MessageFlag mTxRequestFlag;
        private DataFieldFlag mDatafielFlag;
        private FilterModel mModel;
        private IConfiguredCANIDRange mConfigEvent;

        /// <summary>
        /// Wildcard channel filters can only be read by packages at version 4.5.0 or later.
        /// </summary>
        private static readonly SerializationVersion WildcardCompatibilityVersion = new SerializationVersion(4, 5, 0);

        /// <inheritdoc/>
        public bool IsCompatibleWithVersion(SerializationVersion version)
        {
            // we want to know if a filter can be loaded in packages from 
            // 4.5
            if ((mChannel != (int)ApplicationChannel.CHANNEL_WILDCARD) || (version >= WildcardCompatibilityVersion))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Gets or sets the enabled flag
        /// </summary>
        public bool Enabled
        {
            get { return mEnabled; }
            set
            {
                // The model is told before the field changes, so EnableFilter still sees the old
                // Enabled value on this filter.
                mModel.EnableFilter(this, value);
                this.mEnabled = value;
                NotifyPropertyChanged();
            }
        }
        /// <summary>
        /// Gets or set the channel number
        /// </summary>
        public int ChannelNumber
        {
            get { return mChannel; }
            set
            {
                this.mChannel = value;
                // The cast to uint also writes the wildcard channel value into the event as a raw
                // bit pattern.
                mConfigEvent.ChannelNumber = (uint)mChannel;
                NotifyPropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets the channel number. (==ChannelText)
        /// </summary>
        public string ChannelText
        {
            get 
            {
                // The wildcard shows the localized any-channel text instead of its number.
                if ((int)ApplicationChannel.CHANNEL_WILDCARD == mChannel)
                    return ResourceStringCache.anyChannelText;
                else
                    return mChannel.ToString(); 
            }
            set
            {
                int ch=0;
                bool retVal=Utils.TryParseChannelNumber(value,out ch);
                // Text that does not parse as a channel is ignored and the channel keeps its
                // value.
                if (retVal)
                    ChannelNumber = ch;
            }
        }
        

        /// <summary>
        /// Gets or sets the ID range number. The ID range to which this event applies. (==IDText)
        /// </summary>
        public string IDText
        {
            get 
            {
                bool hexDecMode = this.HexDecMode;
                // For example, IDs 0x100 and 0x1FF give "100-1FF" in hex mode, or "256-511" in
                // decimal.
                return Utils.GetIDAsText((uint)ID1, hexDecMode) + "-"
                    + Utils.GetIDAsText((uint)ID2, hexDecMode);
            }
            set
            {
                bool _Hex = this.HexDecMode;
                uint id1;
                uint id2;
                // Text that is not a valid range leaves the IDs unchanged, but listeners are still
                // notified.
                if (Utils.GetValidIdRangeFromHexDecText(value, HexDecMode, out id1, out id2))
                {
                    mConfigEvent.SetIDRange(id1, id2);
                }
                NotifyPropertyChanged();
            }
        }

        /// <inheritdoc/>
        public int ID1
        {
            get { return (int)mConfigEvent.ID1; }
            set { return /* IDs are read-only for this kind of filter */; }
        }

        /// <inheritdoc/>
        public int ID2
        {
            get { return (int)mConfigEvent.ID2; }
        }

        /// <inheritdoc/>
        public void SetIDRange(int id1, int id2)
        {
            // Only a strictly ascending range of non-negative IDs is applied; 5-5 or 7-3 is
            // ignored without notice.
            if (id1 >= 0 && id2 >= 0 && id1 < id2)
            {
                mConfigEvent.SetIDRange((uint)id1, (uint)id2);
                NotifyPropertyChanged();
            }
        }

        /// <inheritdoc/>
        public void ResetDataField()
        {
            mConfigEvent.ResetDataField();
        }
        /// <inheritdoc/>
        public string Database
        {
            get { return ""; }
        }
        /// <inheritdoc/>
        public string SendNode
        {
            get { return ""; }
        }
        /// <inheritdoc/>
        public string Name
        {
            get { return sRangeNameString; }
        }
        /// <inheritdoc/>
        public int Length
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets or sets the master Data flag.
        /// </summary>
        public MessageFlag DataFlag
        {
            get { return mDataFlag; }
            set
            {
                mDataFlag = value;
                // All three flags are written back together, so each setter also reapplies the
                // other two current flags.
                SetFlagValues();
                NotifyPropertyChanged();
            }

        }
        /// <summary>
        /// Gets or sets the master remote flag.
        /// </summary>
        public MessageFlag RemoteFlag
        {
            get { return mRemoteFlag; }
            set
            {
                mRemoteFlag = value;
                SetFlagValues();
                NotifyPropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets the master Tx-Request flag.
        /// </summary>
        public MessageFlag TxRequestFlag
        {
            get { return mTxRequestFlag; }
            set
            {
                mTxRequestFlag = value;
                SetFlagValues();
                NotifyPropertyChanged();
            }
        }
        /// <inheritdoc/>
        public string GMLanPrio
        {
            get { return ""; }
            set { }
        }
        /// <inheritdoc/>
        public string GMLanPID
        {
            get { return ""; }
        }
        /// <inheritdoc/>
        public string GMLanSourceID
        {
            get { return ""; }
            set { }
        }
        /// <inheritdoc/>
        public string MsgID
        {
            get { return ""; }
        }
        /// <summary>
        /// Gets or the data field flag.
        /// </summary>
        public string DataField
        {
            get { return mDatafielFlag.Text; }
            set
            {
                mDatafielFlag.Text = value;
                mConfigEvent.DataFieldFlags = (uint)mDatafielFlag.ToInt();
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the Hexadecimal mode.
        /// </summary>
        public bool HexDecMode
        {
            get { return mModel.Component.ApplicationInterface.Application.Options.HexadecimalNumberDisplay; }
        }

        /// <summary>
        /// Sets the requested flag values into the configured event.
        /// </summary>
        private void SetFlagValues()
        {
            // Each flag changes only its own bits, so the other direction bits in the event are
            // kept.
            uint dirFlags = mConfigEvent.DirFlags;
            uint dirFlags2 = dirFlags;

            dirFlags2 = Utils.SetFlagValueType(dirFlags2, VDirFlags.kTXRQ, mTxRequestFlag.Flag);
            dirFlags2 = Utils.SetFlagValueType(dirFlags2, VDirFlags.kData, mDataFlag.Flag);
            dirFlags2 = Utils.SetFlagValueType(dirFlags2, VDirFlags.kRemote, mRemoteFlag.Flag);
            // The event is written once at the end, after all three flags are merged.
            mConfigEvent.DirFlags = dirFlags2;
        }

        /// <summary>
        /// Gets the flag values from the event structure and sets the internal flag variables.
        /// </summary>
        private void GetFlagValues()
        {
            uint dirFlags = mConfigEvent.DirFlags;

            // Flags are rebuilt from the event's bits, so after construction or loading the
            // event's state wins.
            MessageFlagType mft = Utils.GetFlagValueType(dirFlags, VDirFlags.kData);
            mDataFlag = new MessageFlag(mft);
            mft = Utils.GetFlagValueType(dirFlags, VDirFlags.kRemote);
            mRemoteFlag = new MessageFlag(mft);
            mft = Utils.GetFlagValueType(dirFlags, VDirFlags.kTXRQ);
            mTxRequestFlag = new MessageFlag(mft);

        }
        /// <summary>
        /// Constructor used when creating a filter row without
        /// conifgured event by the block.
        /// </summary>
        /// <param name="frameEvent">The basic configured event.</param>
        /// <param name="model">The associated model</param>
        public FrameFilterIdRange(IConfiguredCANIDRange frameEvent, FilterModel model)
        {
            this.mModel = model;
            this.mConfigEvent = frameEvent;
            this.mEnabled = true;
            // The data field flag, flags and channel are all read from the event, so the event
            // must be set first.
            this.mDatafielFlag = new DataFieldFlag((int)this.mConfigEvent.DataFieldFlags);
            GetFlagValues();
            this.mChannel = (int)mConfigEvent.ChannelNumber;
            // UpdateData is empty here, and NotifyPropertyChanged is not called, so building a
            // filter does not mark the model dirty.
            this.UpdateData();
        }
        /// <summary>
        /// Inform the model about changed properties
        /// </summary>
        public void NotifyPropertyChanged()
        {
            UpdateData();
            // Every property change marks the model dirty so that the configuration will be saved.
            this.mModel.FrameFilters.FirePropertyChanged(this);
            this.mModel.SetDataDirty();
        }

        /// <inheritdoc/>
        public IConfiguredEvent ConfigEvent
        {
            get { return mConfigEvent; }
        }

        /// <inheritdoc/>
        public void UpdateData()
        {
        }
      
        /// <summary>
        /// Use this method if this filter was deserialized or copied.
        /// The method installs the filter in the current model.
        /// </summary>
        /// <param name="m">The model to install the filter in</param>
        public void Bind2Model(FilterModel m)
        {
            // A loaded or copied filter has no model until this runs, and Enabled and the other
            // setters fail until then.
            this.mModel = m;
            m.AddFrameFilter(this);
        }
        /// <summary>
        /// Removes the filter from its model.
        /// </summary>
        public void RemoveBinding()
        {
            this.mModel.FrameFilters.RemoveFilter(this);
        }

        /// <inheritdoc/>
        public List<IFilterProperty> GetProperties()
        {
            // One property object per column; the order here is the order they are listed.
            List<IFilterProperty> result = new List<IFilterProperty>
                { new FrameFilterPropertyID(this)
                , new FrameFilterPropertyChannel(this)
                , new FrameFilterPropertyEnabled(this)
                , new FrameFilterPropertyDataField(this)
                , new FrameFilterPropertyDatabase(this)
                , new FrameFilterPropertySendNode(this)
                , new FrameFilterPropertyName(this)
                , new FrameFilterPropertyLength(this)
                , new FrameFilterPropertyFlagData(this)
                , new FrameFilterPropertyFlagRemote(this)
                , new FrameFilterPropertyFlagTxRequest(this)
               };
            return result;
        }
        /// <inheritdoc/>
        public IConfiguredFilter Clone()
        {
            // The clone gets a new event with the same IDs and channel, so changes to it never
            // reach this filter's event.
            JaldaNex.IConfiguredEvent ev = mModel.Component.ApplicationInterface.Application.ConfiguredEventFactory.CreateCANConfiguredIDRange((uint)ID1, (uint)ID2, (uint)mChannel);
            // The initializer runs the setters on the clone, so cloning notifies the model and
            // marks it dirty once per property.
            FrameFilterIdRange ff = new FrameFilterIdRange(ev as IConfiguredCANIDRange, this.mModel)
            {
                Enabled = this.Enabled
                , DataFlag = this.DataFlag
                , RemoteFlag = this.RemoteFlag
                , TxRequestFlag = this.TxRequestFlag
                ,
                DataField = this.DataField
            };
            return ff;
        }

        #region Serializable stuff...
        /// <inheritdoc/>
        protected FrameFilterIdRange(SerializationInfo info, StreamingContext context)
        {
            SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
            // Patch is compared with zero, so every saved version is loaded the same way.
            if (version.Patch >= 0)
            {
                // Only the event and the Enabled flag are stored; all other state is rebuilt from
                // the event below.
                this.mConfigEvent = (IConfiguredCANIDRange)info.GetValue("ConfiguredIDRangeEvent", typeof(IConfiguredCANIDRange));
                // mModel stays null after loading, so Bind2Model must run before anything that
                // notifies the model.
                this.mEnabled = (bool)info.GetValue("Enabled", typeof(bool));
                GetFlagValues();
                this.mChannel=(int)this.mConfigEvent.ChannelNumber;
                this.mDatafielFlag=new DataFieldFlag((int)this.mConfigEvent.DataFieldFlags);
                this.UpdateData();
            }
        }

        /// <inheritdoc/>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These names must match the ones read back in the deserialization constructor.
            info.AddValue("ConfiguredIDRangeEvent", this.mConfigEvent);
            info.AddValue("Enabled", this.Enabled);
        }

        #endregion
        /// <summary>
        /// String constant
        /// </summary>
        private static readonly string sRangeNameString = TextResources.TEXT_MSG_RANGE;
    }
}
