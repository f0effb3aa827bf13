/*
 * Models one configurable filter for frame error events in a FlexRay filter model, holding a
 * configured event, an activation state, a resource-based name and an image. A change to Enabled
 * flows into the bound FilterModel through EnableFilter, then through the model's event filter
 * collection as a property change, and finally marks the model's data dirty. Filters come from the
 * public constructor with a model, or from deserialization without one. In the deserialization
 * case, Bind2Model has to run before Enabled is assigned. Disposing the filter also disposes its
 * configured event.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex;
using JaldaNex.DataExchange;
using JaldaNex.Database;
using JaldaNex.Serialization;
using JaldaNex.FlexRay;

namespace JaldaNex.FlexRay.FilterBlock
{
    [Serializable]
    [Versionable(1, 0, 1)]
    class FrameErrorFilter : IConfiguredEventFilter, ISerializable, IDisposable
    {
        #region Members

        /// <summary>
        /// Current activation state. Its default is Ignored, and it is saved in two forms for older
        /// and newer readers.
        /// </summary>
        private ActivationFlag mEnabled;
        private string mName;
        private FilterModel mModel;
        private IConfiguredEvent mConfigEvent;
        private bool _disposed;

        #endregion

        #region Properties

        /// <summary>
        /// The getter returns a fresh presenter on each call. The setter updates the model first
        /// and notifies afterwards.
        /// </summary>
        public ActivationFlagPresenter Enabled
        {
            get { return new ActivationFlagPresenter(mEnabled); }

            set
            {
                mEnabled = value.Value;
                mModel.EnableFilter(this, mEnabled);
                NotifyPropertyChanged("Enabled");
            }
        }

        public String Name
        {
            get
            {
                return mName;
            }
            private set
            {
                this.mName = value;
            }
        }

        public System.Drawing.Image Image
        {
            get
            {
                return Resources.ErrorFrameFR;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The filter starts as Ignored, and its display name is fixed from text resources.
        /// </summary>
        public FrameErrorFilter(IConfiguredEvent confEvent, FilterModel model)
            : base()
        {
            mModel = model;
            mConfigEvent = confEvent;
            mEnabled = ActivationFlag.Ignored;
            this.mName = TextResources.TEXT_FILTER_NAME_FRAME_ERROR;
        }

        #endregion

        #region Methods

        public void NotifyPropertyChanged(string info)
        {
            mModel.EventFilters.FirePropertyChanged(this);
            mModel.SetDataDirty();
        }

        public IConfiguredEvent ConfigEvent
        {
            get { return mConfigEvent; }
        }

        public void UpdateData()
        {
        }

        #endregion

        #region IFlexRayFilter Members

        /// <summary>
        /// Swaps in the given model and adds this filter to it. Without this call, a deserialized
        /// filter has a null model.
        /// </summary>
        public void Bind2Model(FilterModel m)
        {
            mModel = m;
            m.AddEventFilter(this);
        }

        public void RemoveBinding()
        {
        }

        #endregion

        #region ISerializable Members

        protected FrameErrorFilter(SerializationInfo info, StreamingContext context)
        {
            SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

            if (version.Patch >= 0)
            {
                // The key for the configured event is specific to frame errors and must match
                // GetObjectData.
                this.mConfigEvent = (IConfiguredEvent)info.GetValue("ConfiguredFrameErrorEvent", typeof(IConfiguredEvent));

                // Note: '.Patch' == 0 has stored 'Boolean'
                bool enabled = (bool)info.GetValue("Enabled", typeof(bool));
                // Before Patch_1 only a bool was stored, so it can restore just Enabled or
                // Ignored.
                this.mEnabled = enabled ? ActivationFlag.Enabled : ActivationFlag.Ignored;

                // Patch_1 and later also carry the full state as an int, which overrides the bool.
                // A filter saved as Enabled reads back as Enabled by both routes.
                if (version.Patch >= (int)SerializationHistory.Patch_1)
                {
                    this.mEnabled = (ActivationFlag)info.GetValue("ActivationState", typeof(int));
                }
            }

            // The name is not part of the stored data and is re-read from text resources.
            this.mName = TextResources.TEXT_FILTER_NAME_FRAME_ERROR;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ConfiguredFrameErrorEvent", ConfigEvent);
            // Any state other than Enabled is written as false here; the exact value goes into
            // ActivationState.
            info.AddValue("Enabled", (this.mEnabled == ActivationFlag.Enabled) ? true : false);
            info.AddValue("ActivationState", (int)this.mEnabled);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The configured event is disposed only when called from Dispose. The guard flag keeps a
        /// second call from disposing it again.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    if (mConfigEvent != null)
                    {
                        mConfigEvent.Dispose();
                        // Nulling the field makes ConfigEvent return null once the filter is
                        // disposed.
                        mConfigEvent = null;
                    }
                }

                _disposed = true;
            }
        }

        #endregion

        #region Destructor

        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method 
        // does not get called.
        ~FrameErrorFilter()
        {
            // The finalizer path skips disposing the managed configured event.
            Dispose(false);
        }

        #endregion
    }

}
