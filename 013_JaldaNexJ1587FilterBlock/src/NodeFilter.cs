/*
 * Wraps a configured J1708 node as a node filter. It adds an enabled flag, a name, database and
 * valid-channel list derived from the node, and a link to the owning FilterModel. Setters write to
 * the wrapped node and then call NotifyPropertyChanged. That call refreshes the derived data,
 * tells the model's NodeFilters collection, and marks the model dirty, so setters need a model to
 * be set. GetProperties builds the grid cells that read from and write to this filter. Clone and
 * the serialization members rebuild a filter from the node's display text, channel, address and
 * enabled flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JaldaNex.DatabaseUtils;
using JaldaNex.Serialization;

namespace JaldaNex.J1587.FilterBlock
{
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class NodeFilter : IConfiguredNodeFilter, ISerializable
    {
        private bool mEnabled;

        // Source Database
        private string mDatabase;
        /// <summary>
        /// Holds the part of the node display text after the last colon, or the unknown-node text
        /// when the node has no database.
        /// </summary>
        private string mName;
       
        private IConfiguredJ1708Node mConfigEvent;


        // parent model
        private FilterModel mModel;

        #region Properties

        /// <summary>
        /// Used for J1587 filter - either receive or reject
        /// </summary>
        public bool Enabled
        {
            get { return mEnabled; }
            set
            {
                // The model is told through EnableFilter before property-change notification runs.
                mEnabled = value;
                mModel.EnableFilter(this, value);
                NotifyPropertyChanged();
            }
        }

        public int Channel
        {
            get { return mConfigEvent.Channel; }
            set
            {
                mConfigEvent.Channel = value;
                NotifyPropertyChanged();
            }
        }

        public string ChannelStr
        {
            get { return "J1708 " + Utils.GetChannelStrFromInt(mConfigEvent.Channel); }
            set
            {
                mConfigEvent.Channel = Utils.GetChannelFromString(value);
                NotifyPropertyChanged();
            }
        }
       
        public bool HasDBConnection
        {
            // True when the node's DatabaseName is not an empty string.
            get { return mConfigEvent.DatabaseName != string.Empty; }
        }

        public string Database
        {
            get { return mDatabase; }
        }

        public string Name
        {
            // Name falls back to the formatted address when mName is empty. For example, Disp
            // "Engine:" gives an empty mName after the colon split.
            get { return mName != string.Empty ? mName : SrcAddrText; }
        }
        private List<ushort> mValidChannels = new List<ushort>();
        /// <summary>
        /// Returns the current list instance. UpdateChannels replaces that instance, so a reference
        /// kept from an earlier call does not see later updates.
        /// </summary>
        public List<ushort> ValidChannels()
        {
            return this.mValidChannels;
        }

        private string AddrText()
        {
            return Utils.AddressToText(this.Channel, this.SrcAddr, this.HexDecMode);
        }

        public string SrcText
        {
            get { return mConfigEvent.Disp; }
        }

        // For displaying in the grid only
        public string SrcDispText
        {
            get
            {
                // For a node with a non-negative address whose display text is "*" or empty, the
                // unknown-node text is shown. For example, Addr 128 with Disp "*" shows that text,
                // while Addr -1 with an empty Disp shows "*".
                if (mConfigEvent.Addr >= 0)
                {
                    if (mConfigEvent.Disp.Equals("*") || mConfigEvent.Disp.Equals(""))
                        return TextResources.TEXT_UNKNOWN_NODE_NAME;
                }

                return (!mConfigEvent.Disp.Equals(string.Empty)) ? mConfigEvent.Disp : "*";
            }
            set
            {
                // The value goes through the SrcDisp2 validation. Notification fires even when the
                // value is rejected.
                SrcDisp2 = value;
                NotifyPropertyChanged();
            }
        }
        
        public string SrcDisp
        {
            get
            {
                return (!mConfigEvent.Disp.Equals(string.Empty)) ? mConfigEvent.Disp : "*";
            }
            set
            {
                SrcDisp2 = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsDispValid(string disp)
        {
            return mConfigEvent.IsDispValid(disp);
        }
        
        public string SrcDisp2
        {
            set
            {
                string val;
                // check validity of input
                if (Utils.GetCanonicalDispValue(mModel, value, out val))
                    mConfigEvent.Disp = val;
            }
        }

        public string SrcAddrText
        {
            get { return AddrText(); }
            // The text is parsed with the current hex or decimal mode, and the SrcAddr setter then
            // stores the address and sends the notification.
            set { SrcAddr = Utils.AddressFromText(value, HexDecMode); }
        }

        public int SrcAddr
        {
            get { return mConfigEvent.Addr; }
            set
            {
                mConfigEvent.Addr = value; NotifyPropertyChanged();
            }
        }     
        public bool HexDecMode
        {
            // The application option is read on every access, so addresses are formatted and
            // parsed in whatever mode is active at that moment.
            get { return mModel.Component.ApplicationInterface.Application.Options.HexadecimalNumberDisplay; }
        }

        #endregion

        // Constructor with new source node
        public NodeFilter(IConfiguredJ1708Node confEvent, FilterModel model)
        {
            // The model must be assigned before UpdateData, because UpdateChannels uses it to open
            // the database.
            mModel = model;
            mConfigEvent = confEvent;
            mEnabled = true;
           
            this.UpdateData();
        }

        private void UpdateChannels()
        {
            mValidChannels.Clear();
            // Without a model the channel list stays empty. After deserialization it stays empty
            // until UpdateData runs again with a model set.
            if (mModel == null) return;
            using (DBLibManager dbMan = new DBLibManager(mModel.Component.ApplicationInterface.Application.Database))
            {
                // This uses Database, so mDatabase must already be updated, which UpdateData does
                // before calling this method.
                mValidChannels = Utils.GetAppChannelsForDB(dbMan, this.Database);
            }

        }
        // Helper, update modified property to make other filter know 
        // about our changes
        public void NotifyPropertyChanged()
        {
            // Derived data is refreshed first, so listeners notified next see the new name,
            // database and channels.
            UpdateData();
            mModel.NodeFilters.FirePropertyChanged(this);
            mModel.SetDataDirty();
        }

        /// <summary>
        /// Fundamental wrapped event in the filter.
        /// </summary>
        public IConfiguredEvent ConfigEvent
        {
            get { return mConfigEvent;}
        }

        public void UpdateData()
        {
            // Create an extra variable that lets us find the J1587 node name
            if (this.HasDBConnection)
			{
                mName = mConfigEvent.Disp;
                // LastIndexOf keeps only the text after the final colon. For example,
                // "Engine:ECM1" becomes "ECM1", and text with no colon is kept whole.
                int colonIdx = mName.LastIndexOf(':');
                if (colonIdx != -1)
                { 
                    mName = mName.Substring(colonIdx + 1);
                }
                mDatabase = mConfigEvent.DatabaseName;
			}
			else
			{
				mName = TextResources.TEXT_NODE_UNKNOWN;
                mDatabase = string.Empty;
			}
            UpdateChannels();
        }

        /// <summary>
        /// Binds this filter to a model.
        /// </summary>
        /// <param name="m">The model.</param>
        public void Bind2Model(FilterModel m)
        {
            // The model is set before registering, so code run during AddNodeFilter can already
            // reach this filter's model.
            mModel = m;
            m.AddNodeFilter(this);
        }

        /// <summary>
        /// Removes the binding from the current model.
        /// </summary>
        public void RemoveBinding()
        {
            // The filter is removed from the model's collection, but mModel stays set.
            mModel.NodeFilters.RemoveFilter(this);
        }
        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <returns></returns>
        public List<IFilterProperty> GetProperties()
        {
            // New cells are built on every call. Each cell captures its value when it is
            // constructed.
            return new List<IFilterProperty>
            {
                new NodeFilterPropertyEnabled(mModel.Component.J1708Dictionary, this),
                new NodeFilterPropertyChannel(mModel.Component.J1708Dictionary, this),
                new NodeFilterPropertyDatabase(mModel.Component.J1708Dictionary, this),
                new NodeFilterPropertyNameDb(mModel.Component.J1708Dictionary, this),
                new NodeFilterPropertyDisp(mModel.Component.J1708Dictionary, this),
                new NodeFilterPropertySrcAddr(mModel.Component.J1708Dictionary, this)
            };
        }

        /// <summary>
        /// Clones this object.
        /// </summary>
        /// <returns></returns>
        public IConfiguredFilter Clone()
        {
            // The new node is created from the shown display value ("*" when Disp is empty) and
            // the channel. The database link and other node data come only from what the factory
            // derives from these values.
            var confNode = mModel.Component.ApplicationInterface.Application.ConfiguredEventFactory.CreateJ1708ConfiguredNode(SrcDisp, (uint)Channel);
            // The object initializer runs the Enabled and SrcAddr setters, so the clone calls
            // EnableFilter on the model and fires notifications before it is returned.
            return new NodeFilter(confNode as IConfiguredJ1708Node, mModel) { Enabled = this.Enabled, SrcAddr = this.SrcAddr};
        }
    
        #region ISerializable Members
        protected NodeFilter(SerializationInfo info, StreamingContext context)
        {
            var version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
            if (version.Patch >= 0)
            {
                // Only the node and the enabled flag are restored. mModel is left unset, so
                // setters that notify would fail until Bind2Model runs.
                mConfigEvent = (IConfiguredJ1708Node)info.GetValue("ConfiguredJ1708Node", typeof(IConfiguredJ1708Node));
                mEnabled = (bool)info.GetValue("Enabled", typeof(bool));
                UpdateData();
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Name, database and channels are not written, because they are rebuilt from the node
            // through UpdateData when the filter is loaded.
            info.AddValue("ConfiguredJ1708Node", ConfigEvent);
            info.AddValue("Enabled", Enabled);
        }

        #endregion
    }
}
