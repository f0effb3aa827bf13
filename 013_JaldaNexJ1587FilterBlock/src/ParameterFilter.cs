/*
 * Wraps one configured J1587 parameter event as a filter row bound to a FilterModel, exposing its
 * channel, parameter, page and source fields as text for editing. Setters write through to the
 * event and then call NotifyPropertyChanged, which refreshes the cached name and database, raises
 * a change on the model's parameter filter list and marks the model dirty. Enable state is pushed
 * to the model through EnableFilter. Only the event and the Enabled flag are serialized, so a
 * deserialized filter has no model until Bind2Model is called.
 */
namespace JaldaNex.J1587.FilterBlock
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using JaldaNex;
    using JaldaNex.J1587;
    using JaldaNex.Serialization;

    [Serializable]
    [Versionable(1, 0, 0)]
    internal class ParameterFilter : IConfiguredParameterFilter, IConfiguredFilter, ISerializable
    {
        /// <summary>
        /// This flag is not serialized; the constructor and deserialization both reset it to false.
        /// </summary>
        private bool mRuntimeDisabledAndInvisible;

        /// <summary>
        /// Setting this pushes (!value &amp;&amp; Enabled) to the model, so a filter is active there
        /// only when it is not flagged and enabled.
        /// </summary>
        public bool RuntimeDisabledAndInvisible
        {
            get
            {
                return this.mRuntimeDisabledAndInvisible;
            }
            set
            {
                this.mRuntimeDisabledAndInvisible = value;
                this.mModel.EnableFilter(this, !value && this.mEnabled);
                this.NotifyPropertyChanged();
            }
        }

        private bool mRuntimeIgnored;

        public bool RuntimeIgnored
        {
            get
            {
                return this.mRuntimeIgnored;
            }
            set
            {
                // Pushes the new value to the model before storing it, so the model treats the
                // filter as active only when it is not ignored and is enabled.
                this.mModel.EnableFilter(this, !value && this.mEnabled);
                this.mRuntimeIgnored = value;
                this.NotifyPropertyChanged();
            }
        }

        private bool mEnabled;

        public bool Enabled
        {
            get
            {
                return this.mEnabled;
            }
            set
            {
                // A filter ignored at runtime stays inactive in the model whatever Enabled says.
                this.mModel.EnableFilter(this, value && !this.mRuntimeIgnored);
                this.mEnabled = value;
                this.NotifyPropertyChanged();
            }
        }

        public string ChannelStr
        {
            get
            {
                // A wildcard channel shows as "J1708 all"; any other channel shows its number, so
                // channel 2 gives "J1708 2".
                if (this.mConfigEvent.Channel == ApplicationChannel.CHANNEL_WILDCARD)
                {
                    return "J1708 all";
                }
                return "J1708 " + this.mConfigEvent.Channel;
            }
            set
            {
                // Utils converts the text to a channel number, and the result is stored as
                // returned.
                this.mConfigEvent.Channel = Utils.GetChannelFromString(value);
                this.NotifyPropertyChanged();
            }
        }

        public int Channel
        {
            get
            {
                return this.mConfigEvent.Channel;
            }
            set
            {
                this.mConfigEvent.Channel = value;
                this.NotifyPropertyChanged();
            }
        }

        public bool HasDBConnection
        {
            get
            {
                // The event counts as linked to a database whenever its DatabaseName is non-empty.
                return this.mConfigEvent.DatabaseName != "";
            }
        }

        public string ParameterText
        {
            get
            {
                return Utils.GetParameterAsText(this.mConfigEvent.Parameter, this.ParameterType, this.HexDecMode);
            }
            set
            {
                uint num;
                Parameters.ParameterType parameterType;
                // Text that does not parse as a parameter in the current hex or decimal mode
                // leaves the event unchanged, but a notification still fires so the display
                // reverts. A valid entry notifies twice, the second time through the ParameterType
                // setter.
                if (Utils.GetValidParameterFromHexDecText(value, this.HexDecMode, out num, out parameterType))
                {
                    this.mConfigEvent.Parameter = (int)num;
                    this.ParameterType = parameterType;
                }
                this.NotifyPropertyChanged();
            }
        }

        public Parameters.ParameterType ParameterType
        {
            get
            {
                return (Parameters.ParameterType)this.mConfigEvent.ParameterType;
            }
            set
            {
                this.mConfigEvent.ParameterType = (int)value;
                this.NotifyPropertyChanged();
            }
        }

        private string mDatabase;

        public string Database
        {
            get
            {
                return this.mDatabase;
            }
        }

        private string mName;

        public string Name
        {
            get
            {
                // When the cached name is empty, the parameter text stands in, so an unnamed row
                // shows its parameter number.
                if (!(this.mName != ""))
                {
                    return this.ParameterText;
                }
                return this.mName;
            }
        }

        public string NameRaw
        {
            get
            {
                return this.mName;
            }
        }

        public bool HasDst
        {
            get
            {
                return false;
            }
        }

        public string SrcText
        {
            get
            {
                return this.mConfigEvent.SrcDisp;
            }
        }

        public string SrcDisp
        {
            get
            {
                // An empty source display name shows as the wildcard "*".
                if (!this.mConfigEvent.SrcDisp.Equals(string.Empty))
                {
                    return this.mConfigEvent.SrcDisp;
                }
                return "*";
            }
            set
            {
                // Notifies even when SrcDisp2 rejected the value, so the shown text reverts.
                this.SrcDisp2 = value;
                this.NotifyPropertyChanged();
            }
        }

        public string SrcDispText
        {
            get
            {
                // A concrete source address with no real name, such as SrcAddr 128 with SrcDisp ""
                // or "*", shows the unknown-node text. With a negative address, an empty name
                // falls back to "*".
                if (this.mConfigEvent.SrcAddr >= 0 && (this.mConfigEvent.SrcDisp.Equals("*") || this.mConfigEvent.SrcDisp.Equals("")))
                {
                    return TextResources.TEXT_UNKNOWN_NODE_NAME;
                }
                if (!this.mConfigEvent.SrcDisp.Equals(string.Empty))
                {
                    return this.mConfigEvent.SrcDisp;
                }
                return "*";
            }
            set
            {
                this.SrcDisp2 = value;
                this.NotifyPropertyChanged();
            }
        }

        public bool IsSrcDispValid(string srcDisp)
        {
            return this.mConfigEvent.IsSrcDispValid(srcDisp);
        }

        public string SrcDisp2
        {
            set
            {
                string text;
                // Only a value that Utils can turn into a canonical display name is stored;
                // otherwise the event keeps its old name.
                if (Utils.GetCanonicalDispValue(this.mModel, value, out text))
                {
                    this.mConfigEvent.SrcDisp = text;
                }
            }
        }

        public string SrcAddrText
        {
            get
            {
                return Utils.AddressToText(this.Channel, this.SrcAddr, this.HexDecMode);
            }
            set
            {
                // Parses the text in the current hex or decimal mode and goes through the SrcAddr
                // setter, which raises the notification.
                this.SrcAddr = Utils.AddressFromText(value, this.HexDecMode);
            }
        }

        public int SrcAddr
        {
            get
            {
                return this.mConfigEvent.SrcAddr;
            }
            set
            {
                this.mConfigEvent.SrcAddr = value;
                this.NotifyPropertyChanged();
            }
        }

        public string PageText
        {
            get
            {
                // Pages are 256 parameters wide and numbered from 1, so parameter 300 gives
                // 300/256 + 1 = page 2.
                return (this.mConfigEvent.Parameter / 256 + 1).ToString();
            }
            set
            {
                int page;
                if (int.TryParse(value, out page))
                {
                    // Keeps the offset within the page and replaces the page: entering page 3 with
                    // parameter 300 gives 300 % 256 + 2 * 256 = 44 + 512 = 556. Non-numeric text
                    // is ignored, and no notification fires.
                    this.mConfigEvent.Parameter = this.mConfigEvent.Parameter % 256 + (page - 1) * 256;
                    this.NotifyPropertyChanged();
                }
            }
        }

        public bool HexDecMode
        {
            get
            {
                // Read from the application options on each access, so text properties follow a
                // change of display mode at once; this needs a bound model.
                return this.mModel.Component.ApplicationInterface.Application.Options.HexadecimalNumberDisplay;
            }
        }

        public JaldaNex.IConfiguredEvent ConfigEvent
        {
            get
            {
                return this.mConfigEvent;
            }
        }

        private FilterModel mModel;

        private IConfiguredJ1587Parameter mConfigEvent;

        public ParameterFilter(IConfiguredJ1587Parameter pgEvent, FilterModel model)
        {
            this.mModel = model;
            this.mConfigEvent = pgEvent;
            this.mEnabled = true;
            this.mRuntimeDisabledAndInvisible = false;
            // Fills the cached name and database from the event before the filter is first shown.
            this.UpdateData();
        }

        public void NotifyPropertyChanged()
        {
            this.UpdateData();
            this.mModel.ParameterFilters.FirePropertyChanged(this);
            this.mModel.SetDataDirty();
        }

        public void UpdateData()
        {
            // Without a database link, the name becomes the unknown-message text and the database
            // becomes empty.
            if (this.HasDBConnection)
            {
                this.mName = this.mConfigEvent.Name;
                this.mDatabase = this.mConfigEvent.DatabaseName;
                return;
            }
            this.mName = TextResources.TEXT_MSG_UNKNOWN;
            this.mDatabase = "";
        }

        /// <summary>
        /// Replaces the model reference and registers this filter with it. A deserialized filter
        /// needs this before its setters are used, since they reach mModel.
        /// </summary>
        public void Bind2Model(FilterModel m)
        {
            this.mModel = m;
            m.AddParameterFilter(this);
        }

        public void RemoveBinding()
        {
            this.mModel.ParameterFilters.RemoveFilter(this);
        }

        public List<IFilterProperty> GetProperties()
        {
            // Builds eight editable properties, each sharing the component's J1708 dictionary and
            // pointing back at this filter.
            return new List<IFilterProperty>
            {
                new ParameterFilterPropertyEnabled(this.mModel.Component.J1708Dictionary, this),
                new ParameterFilterPropertyChannel(this.mModel.Component.J1708Dictionary, this),
                new ParameterFilterPropertyDatabase(this.mModel.Component.J1708Dictionary, this),
                new ParameterFilterPropertyName(this.mModel.Component.J1708Dictionary, this),
                new ParameterFilterPropertyParameter(this.mModel.Component.J1708Dictionary, this),
                new ParameterFilterPropertyPage(this.mModel.Component.J1708Dictionary, this),
                new ParameterFilterPropertySrcDisp(this.mModel.Component.J1708Dictionary, this),
                new ParameterFilterPropertySrcAddr(this.mModel.Component.J1708Dictionary, this)
            };
        }

        public IConfiguredFilter Clone()
        {
            // The clone gets a new event built from parameter, type and channel; the source
            // display name is copied onto it, and SrcAddr is set separately below.
            JaldaNex.IConfiguredEvent configuredEvent = this.mModel.Component.ApplicationInterface.Application.ConfiguredEventFactory.CreateJ1587ConfiguredParameter((uint)this.mConfigEvent.Parameter, (uint)this.ParameterType, (uint)this.Channel);
            ((IConfiguredJ1587Parameter)(object)configuredEvent).SrcDisp = this.mConfigEvent.SrcDisp;
            // The initializer assigns through the property setters, so each one pushes the enable
            // state to the model and raises a notification for the new filter.
            return new ParameterFilter((object)configuredEvent as IConfiguredJ1587Parameter, this.mModel)
            {
                Enabled = this.Enabled,
                RuntimeDisabledAndInvisible = this.RuntimeDisabledAndInvisible,
                SrcAddr = this.SrcAddr
            };
        }

        protected ParameterFilter(SerializationInfo info, StreamingContext context)
        {
            if (((SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion))).Patch >= 0)
            {
                this.mConfigEvent = (IConfiguredJ1587Parameter)info.GetValue("ConfiguredJ1587ParameterEvent", typeof(IConfiguredJ1587Parameter));
                this.mEnabled = (bool)info.GetValue("Enabled", typeof(bool));
                // Runtime state is not stored, so a restored filter starts without the runtime
                // flag, and mModel stays unset until Bind2Model.
                this.mRuntimeDisabledAndInvisible = false;
                this.UpdateData();
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the event and the Enabled flag are written; the name and database are rebuilt
            // from the event on load.
            info.AddValue("ConfiguredJ1587ParameterEvent", this.ConfigEvent);
            info.AddValue("Enabled", this.Enabled);
        }
    }
}
