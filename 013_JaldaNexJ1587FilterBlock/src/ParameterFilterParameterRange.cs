/*
 * A J1587 filter over a range of parameter IDs, backed by an IConfiguredJ1587ParameterRange that
 * holds the channel, both range ends, the parameter type and the source settings. Most setters
 * write into that event and then call NotifyPropertyChanged, which fires the model's
 * ParameterFilters change event and marks the model dirty. Whether the model treats the filter as
 * active depends on two flags: it must be Enabled and not RuntimeIgnored. GetProperties hands out
 * column property objects that wrap this instance, and serialization keeps only the event and the
 * Enabled flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JaldaNex;
using JaldaNex.Serialization;


namespace JaldaNex.J1587.FilterBlock
{
    [Serializable]
    [Versionable(1, 0, 0)]
    class ParameterFilterParameterRange : IConfiguredParameterFilter, IConfiguredFilter, ISerializable
    {
        private bool mRuntimeIgnored;
        private bool mEnabled;
        /// <summary>
        /// Owning model, set by the constructor or Bind2Model; the deserialization constructor
        /// leaves it null until Bind2Model is called.
        /// </summary>
        private FilterModel mModel;
        /// <summary>
        /// Holds all range, channel and source data; most properties read or write straight through
        /// it.
        /// </summary>
        private IConfiguredJ1587ParameterRange mConfigEvent;

        public bool RuntimeIgnored
        {
            set
            {
                // filter was disabled before runtime and is enabled now
                mModel.EnableFilter(this, (!value) && mEnabled);
                mRuntimeIgnored = value;
                NotifyPropertyChanged();
            }

            get
            {
                return mRuntimeIgnored;
            }
        }

        public bool Enabled
        {
            set
            {
                // Same rule as RuntimeIgnored: enabling while runtime-ignored still passes false
                // to the model, but mEnabled keeps true, so a later RuntimeIgnored = false
                // activates the filter.
                mModel.EnableFilter(this, value && !mRuntimeIgnored);
                mEnabled = value;

                NotifyPropertyChanged();
            }

            get
            {
                return mEnabled;
            }
        }

// Channel
        public string ChannelStr
        {
            set
            {
                mConfigEvent.Channel = Utils.GetChannelFromString(value);

                NotifyPropertyChanged();
            }

            get
            {
                // The display adds a "J1708 " prefix, while the setter parses the text through
                // Utils.GetChannelFromString.
                return "J1708 " + Utils.GetChannelStrFromInt(mConfigEvent.Channel);
            }
        }

        public int Channel
        {
            set
            {
                mConfigEvent.Channel = value;
                NotifyPropertyChanged();
            }

            get
            {
                return mConfigEvent.Channel;
            }
        }


        // has this entry an active link to any database?
        public System.Boolean HasDBConnection
        {
            get
            {
                return true;
            }
        }

        public string ParameterText
        {
            get
            {
                // Hex mode is read once so both ends use the same format; the second end is
                // formatted with ptUndefined, so only the first end's text reflects the parameter
                // type.
                bool bHexMode = this.HexDecMode;
                return Utils.GetParameterAsText(PG1, ParameterType, bHexMode) + "-" + Utils.GetParameterAsText(PG2, Parameters.ParameterType.ptUndefined, bHexMode);
            }

            set
            {
                uint pgn;
                uint pgn2;
                // J1587/J1708-Parameters don't have a name by definition, not bother with names
                Parameters.ParameterType eParameterType;
                // Invalid text stores nothing, yet NotifyPropertyChanged still fires so the view
                // shows the stored range again.
                bool valid = Utils.GetValidParameterRangeFromHexDecText(value, this.HexDecMode, out pgn, out pgn2, out eParameterType);
                if (valid)
                {
                    mConfigEvent.SetParameters((int)pgn, (int)pgn2);
                    mConfigEvent.ParameterType = (int)eParameterType;
                }
                this.NotifyPropertyChanged();
            }
        }

        public int PG1
        {
            // The setter ignores its value; the range ends change only through SetParameters, via
            // ParameterText, PageText or SetParameterRange.
            set
            {
            }

            get
            {
                return mConfigEvent.Parameter1;
            }
        }

        public int PG2
        {
            get
            {
                return mConfigEvent.Parameter2;
            }
        }

        public string PageText
        {
            set
            {
                int page;
                if (int.TryParse(value, out page) == true)
                {
                    // Keeps each end's offset within its 256-ID page and moves both ends to the
                    // given 1-based page, e.g. ends 10 and 20 with "3" become 522 and 532.
                    // Non-numeric text changes nothing and sends no notification.
                    mConfigEvent.SetParameters(mConfigEvent.Parameter1 % 256 + (page - 1) * 256, mConfigEvent.Parameter2 % 256 + (page - 1) * 256);
                    NotifyPropertyChanged();
                }

            }

            get
            {
                // Pages are 1-based blocks of 256 IDs, e.g. Parameter1 = 300 gives page 2.
                int firstPage = mConfigEvent.Parameter1 / 256 + 1;
                int lastPage = mConfigEvent.Parameter2 / 256 + 1;
                // When both ends of the range share a page a single number is shown, otherwise
                // "firstPage-lastPage".
                if (firstPage == lastPage)
                {
                    return firstPage.ToString();
                }
                else
                {
                    return firstPage.ToString() + "-" + lastPage.ToString();
                }
            }
        }

        public Parameters.ParameterType ParameterType
        {
            set
            {
                // Unlike the other setters this sends no change notification and does not mark the
                // model dirty.
                mConfigEvent.ParameterType = (int)value;
            }

            get
            {
                return (Parameters.ParameterType)mConfigEvent.ParameterType;
            }
        }

        public void SetParameterRange(int id1, int id2)
        {
            // Only non-negative ends with id1 strictly less than id2 are accepted; equal or
            // reversed ends are ignored without notification.
            if (id1 >= 0 && id2 >= 0 && id1 < id2)
            {
                mConfigEvent.SetParameters(id1, id2);
                this.NotifyPropertyChanged();
            }
        }

        public string Database
        {
            get
            {
                return "";
            }
        }

        public string Name
        {
            get
            {
                return ParameterText;
            }
        }

        public string NameRaw
        {
            get
            {
                return TextResources.TEXT_MSG_RANGE;
            }
        }

        public System.Boolean HasDst
        {
            get
            {
                return true;
            }
        }

        public string SrcText 
        {
           get
           {
                return mConfigEvent.SrcDisp;
           }
        }

        public string SrcDisp
        {
            set
            {
                SrcDisp2 = value;
                NotifyPropertyChanged();
            }

            get
            {
                // An empty stored display is shown as the wildcard "*".
                if (mConfigEvent.SrcDisp.Equals(String.Empty))
                {
                    return "*";
                }

                return mConfigEvent.SrcDisp;
            }
        }

        public string SrcDispText
        {
            set
            {
                SrcDisp2 = value;
                NotifyPropertyChanged();

            }

            get
            {
                // A source address that is set (>= 0) but has a wildcard or empty display shows
                // the unknown-node text; otherwise this matches SrcDisp.
                if (mConfigEvent.SrcAddr >= 0 && (mConfigEvent.SrcDisp.Equals("*") || mConfigEvent.SrcDisp.Equals("")))
                {
                    return TextResources.TEXT_UNKNOWN_NODE_NAME;
                }

                if (mConfigEvent.SrcDisp.Equals(String.Empty))
                {
                    return "*";
                }

                return mConfigEvent.SrcDisp;
            }
       }

        public bool IsSrcDispValid(string srcDisp)
        {
            return mConfigEvent.IsSrcDispValid(srcDisp);
        }

        public string SrcDisp2
        {
            set
            {
                string src;
                // The value is stored only if Utils.GetCanonicalDispValue accepts it for this
                // model, and then in its canonical form; rejected text keeps the old value. The
                // callers SrcDisp and SrcDispText send the notification.
                if (Utils.GetCanonicalDispValue(mModel, value, out src))
                {
                    mConfigEvent.SrcDisp = src;
                }
            }
        }

        public string SrcAddrText
        {
            get
            {
                // The text depends on the channel and the hex option; the setter goes through
                // SrcAddr so the change is notified.
                return Utils.AddressToText(this.Channel, this.SrcAddr, this.HexDecMode);
            }
            set
            {
                this.SrcAddr = Utils.AddressFromText(value, this.HexDecMode);
            }
        }

        public int SrcAddr
        {
            set 
            {
                mConfigEvent.SrcAddr = value;
                NotifyPropertyChanged();
            }

            get
            {
                return mConfigEvent.SrcAddr;
            }
        }

        public bool HexDecMode
        {
            get
            {
                // Read from the application options on each access, so every text property follows
                // the current hex or decimal setting.
                return (this.mModel.Component.ApplicationInterface.Application.Options.HexadecimalNumberDisplay);
            }
        }

        public ParameterFilterParameterRange(IConfiguredJ1587ParameterRange pgEvent, FilterModel model)
        {
            mModel = model;
            
            mConfigEvent = pgEvent;

            // New filters start enabled and not runtime-ignored.
            mEnabled = true;

            UpdateData();
        }

        public void NotifyPropertyChanged()
        {
            UpdateData();
            mModel.ParameterFilters.FirePropertyChanged(this);
            mModel.SetDataDirty();
        }

        #region IConfiguredFilter Members

        public IConfiguredEvent ConfigEvent
        {
            get { return mConfigEvent; }
        }

        /// <summary>
        /// Has no body, so the calls from the constructors and NotifyPropertyChanged have no
        /// effect.
        /// </summary>
        public void UpdateData()
        {
        }

        public void Bind2Model(FilterModel m)
        {
            mModel = m;
            // Replaces the model reference and registers the filter in it; RemoveBinding
            // unregisters it from ParameterFilters but keeps mModel.
            m.AddParameterFilter(this);
        }
        #endregion

        public void RemoveBinding()
        {
            mModel.ParameterFilters.RemoveFilter(this);
        }

        public List<IFilterProperty> GetProperties()
        {
            // One entry per display column, in column order; the database and name columns get
            // empty placeholders because this filter has neither.
            return new List<IFilterProperty> {
                                                        new ParameterFilterPropertyEnabled(mModel.Component.J1708Dictionary, this), 
                                                        new ParameterFilterPropertyChannel(mModel.Component.J1708Dictionary, this), 
                                                        new ParameterFilterPropertyEmpty(FilterColType.ParameterDatabase),
                                                        new ParameterFilterPropertyEmpty(FilterColType.ParameterName),
                                                        new ParameterFilterPropertyParameter(mModel.Component.J1708Dictionary, this), 
                                                        new ParameterFilterPropertyPage(mModel.Component.J1708Dictionary, this), 
                                                        new ParameterFilterPropertySrcDisp(mModel.Component.J1708Dictionary, this),
                                                        new ParameterFilterPropertySrcAddr(mModel.Component.J1708Dictionary, this)
                                                        };
        }

        public IConfiguredFilter Clone()
        {
            // The factory builds a new event with the same range, type and channel. Enabled,
            // source address and source display are then copied, while RuntimeIgnored stays false.
            // The display is written straight into the event, so it skips SrcDisp2's canonical
            // check, and the Enabled and SrcAddr setters fire change notifications on the shared
            // model.
            IConfiguredEvent configEvt = mModel.Component.ApplicationInterface.Application.ConfiguredEventFactory.CreateJ1587ConfiguredParameterRange((uint)this.PG1, (uint)this.PG2, (uint)this.ParameterType, (uint)this.Channel);

            ParameterFilterParameterRange pgfilter = new ParameterFilterParameterRange(configEvt as IConfiguredJ1587ParameterRange, mModel);

            pgfilter.Enabled = this.Enabled;
            pgfilter.SrcAddr = this.SrcAddr;
            pgfilter.mConfigEvent.SrcDisp = mConfigEvent.SrcDisp;

            return pgfilter;
        }

        #region Serialization
        protected ParameterFilterParameterRange(SerializationInfo info, StreamingContext context)
        {
            // Only the event and Enabled are restored; mModel stays null and RuntimeIgnored false
            // until Bind2Model is called.
            SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));


            if (version.Patch >= 0)
            {
                mConfigEvent = (IConfiguredJ1587ParameterRange)info.GetValue("ConfiguredJ1587ParameterRangeEvent", typeof(IConfiguredJ1587ParameterRange));
                mEnabled = (bool)info.GetValue("Enabled", typeof(bool));

                UpdateData();
            }
        }
        #endregion Serialization
        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These keys must match the names read in the deserialization constructor.
            info.AddValue("ConfiguredJ1587ParameterRangeEvent", ConfigEvent);
            info.AddValue("Enabled", Enabled);
        }

        #endregion
    }
}
