/*
 * Wraps a configured FlexRay ECU event as an entry in a filter model. It keeps helper objects for
 * direction, channel mask and service type, built from the event's integer values. Each setter
 * updates its helper or field, writes the integer form back into the event, then calls
 * NotifyPropertyChanged, which refreshes the cached names, raises a change on the model's ECU
 * filter list and marks the model dirty. Serialization stores only the event and the enabled flag,
 * and the rest is rebuilt from the event on load. Disposing releases the wrapped event.
 */
using JaldaNex.Serialization;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JaldaNex.FlexRay.FilterBlock
{
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class ECUFilter : IConfiguredECUFilter
    {
        public bool Enabled
        {
            get { return mEnabled; }
            set
            {
                // The model is told before mEnabled changes, so during EnableFilter this filter
                // still reports its old Enabled value.
                mModel.EnableFilter(this, value);
                mEnabled = value;
                NotifyPropertyChanged("Enabled");
            }
        }

        public bool HasDBConnection
        {
            get { return mConfigEvent.HasDBConnection; }
        }

        private bool mEnabled;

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

        public string Direction
        {
            get { return mDir.ToString(); }
            set
            {
                // The text is parsed by the helper first, and its integer form is then stored in
                // the event, which is what serialization and cloning read back.
                mDir.Text = value;
                mConfigEvent.DirFlag = mDir.ToInt();
                NotifyPropertyChanged("Direction");
            }
        }

        public ChannelMaskFlag ChannelMask
        {
            get { return mChannelMask.Mask; }
            set
            {
                mChannelMask.Mask = value;
                mConfigEvent.ChannelMask = mChannelMask.ToInt();
                NotifyPropertyChanged("ChannelMask");
            }
        }

        public int Channel
        {
            get { return mChannel; }
            set
            {
                mChannel = value;
                mConfigEvent.ChannelNumber = mChannel;
                NotifyPropertyChanged("Channel");
            }
        }

        public string ServiceType
        {
            get { return mServiceType.ToString(); }
            set
            {
                mServiceType.Text = value;
                mConfigEvent.ServiceType = (int)mServiceType.Type;
                NotifyPropertyChanged("ServiceType");
            }
        }

        private string mName;
        private string mLongName;
        private string mDatabaseName;
        private Direction mDir;
        private ChannelMask mChannelMask;
        private Int32 mChannel;
        private ServiceType mServiceType;

        /// <summary>
        /// The deserialization constructor does not assign this, so Bind2Model must run before any
        /// setter or NotifyPropertyChanged is used on a loaded instance.
        /// </summary>
        private FilterModel mModel;
        private IConfiguredFlexRayECU mConfigEvent;
        private bool _disposed;

        public ECUFilter(IConfiguredFlexRayECU confEvent, FilterModel model)
        {
            mModel = model;
            mConfigEvent = confEvent;
            mEnabled = true;
            mDir = new Direction(confEvent.DirFlag);
            mChannelMask = new ChannelMask(mConfigEvent.ChannelMask);
            // This goes through the Channel setter, so it raises a notification and marks the
            // model dirty during construction; that is why mModel and mConfigEvent are assigned
            // first.
            Channel = mConfigEvent.ChannelNumber;
            mServiceType = new ServiceType(mConfigEvent.ServiceType);
            UpdateData();
        }
        
        public IConfiguredECUFilter Clone()
        {
            // A clone gets a new event from the application's factory, built from this event's
            // name, database name and the network name in its symbolic data; with no symbolic data
            // no clone is made and null is returned.
            IConfiguredEventFactory factory = mModel.Component.ApplicationInterface.Application.ConfiguredEventFactory;
            SymbolSelectionItem symbol = mConfigEvent.GetSymbolicData();
            if (symbol != null)
            {
                IConfiguredEvent ev = factory.CreateFlexRayConfiguredECU(mConfigEvent.Name, mConfigEvent.DatabaseName, symbol.NetworkName);
                // The initializer copies enabled, service type, direction and channel mask through
                // the setters, so each copy notifies the model and Enabled also calls
                // EnableFilter.
                return new ECUFilter(ev as IConfiguredFlexRayECU, mModel)
                {
                    Enabled = Enabled,
                    ServiceType = this.ServiceType,
                    Direction = this.Direction,
                    ChannelMask = this.ChannelMask
                };
            }
            return null;
        }

        /// <summary>
        /// The info argument is not used; every change triggers the same refresh, list notification
        /// and dirty flag.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            UpdateData();
            mModel.ECUFilters.FirePropertyChanged(this);
            mModel.SetDataDirty();
        }

        public IConfiguredEvent ConfigEvent
        {
            get { return mConfigEvent; }
        }

        public void UpdateData()
        {
            mName = mConfigEvent.Name;
            mLongName = mConfigEvent.LongName;
            mDatabaseName = mConfigEvent.DatabaseName;
        }
        
        public void Bind2Model(FilterModel m)
        {
            mModel = m;
            // The model reference is set before registering, so the model can already reach this
            // filter through its own mModel.
            m.AddECUFilter(this);
        }
        
        public void RemoveBinding()
        {
            mModel.ECUFilters.RemoveFilter(this);
        }

        protected ECUFilter(SerializationInfo info, StreamingContext context)
        {
            var version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

            // only clone data if new version is compatible with this class deserialization code
            if(version.Patch >= 0)
            {
                mConfigEvent = (IConfiguredFlexRayECU)info.GetValue("ConfiguredECUEvent", typeof(IConfiguredFlexRayECU));
                mEnabled = (Boolean)info.GetValue("Enabled", typeof(bool));

                // The same rebuild as the normal constructor, but mChannel is assigned directly so
                // no notification runs while mModel is still unset.
                mDir = new Direction(mConfigEvent.DirFlag);
                mChannelMask = new ChannelMask(mConfigEvent.ChannelMask);
                mChannel = mConfigEvent.ChannelNumber;
                mServiceType = new ServiceType(mConfigEvent.ServiceType);

                UpdateData();
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These two keys must match the ones read in the deserialization constructor; every
            // other value is taken from the event itself.
            info.AddValue("ConfiguredECUEvent", ConfigEvent);
            info.AddValue("Enabled", Enabled);
        }
        
        public List<IFilterProperty> GetProperties()
        {
            // The second argument is true only when the event has no database connection, except
            // for the channel entry, which always gets true.
            return new List<IFilterProperty>()
            {
                new ECUFilterPropertyName(this),
                new ECUFilterPropertyFramesOrPDUs(this, !mConfigEvent.HasDBConnection),
                new ECUFilterPropertyChannelMask(this, !mConfigEvent.HasDBConnection),
                new ECUFilterPropertyServiceType(this, !mConfigEvent.HasDBConnection),
                new ECUFilterPropertyChannel(this, true),
                new ECUFilterPropertyDatabase(this),
                new ECUFilterPropertyShortName(this),
                new ECUFilterPropertyLongName(this)
            };
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes repeated calls do nothing; the event is released only on an
        /// explicit Dispose, because the finalizer passes false and skips other managed objects.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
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

        ~ECUFilter()
        {
            // Reached only if Dispose was never called, since Dispose suppresses finalization.
            Dispose(false);
        }
    }
}
