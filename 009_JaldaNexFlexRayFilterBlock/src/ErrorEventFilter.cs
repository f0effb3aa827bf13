/*
 * Models one configurable filter for error events in a FlexRay filter model, pairing a configured
 * event with an activation state, a display name and an image. Setting Enabled pushes the new
 * state into the bound FilterModel, then raises a change on the model's event filter collection
 * and marks the model's data dirty. An instance is built either directly with a model or through
 * serialization. A deserialized instance holds no model until Bind2Model is called, so Enabled
 * must not be set before binding. The configured event belongs to this filter and is disposed with
 * it.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex;
using JaldaNex.Serialization;
using JaldaNex.FlexRay;

namespace JaldaNex.FlexRay.FilterBlock
{
    [Serializable]
    [Versionable(1, 0, 1)]
    internal class ErrorEventFilter : IConfiguredEventFilter, ISerializable, IDisposable
    {
        #region Members

        /// <summary>
        /// Activation state. It starts as Ignored and is persisted both as a bool and as an int.
        /// </summary>
        private ActivationFlag mEnabled;
        private string mName;
        private FilterModel mModel;
        private IConfiguredEvent mConfigEvent;
        private bool _disposed;

        #endregion

        #region Properties

        /// <summary>
        /// Each get wraps the current state in a new presenter. The setter applies the state to the
        /// model before notifying, so listeners see the model already updated.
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
                return Resources.ErrorEventFR;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// New filters start as Ignored, and the name comes from text resources rather than from
        /// the event.
        /// </summary>
        public ErrorEventFilter(IConfiguredEvent confEvent, FilterModel model)
            : base()
        {
            mModel = model;
            mConfigEvent = confEvent;
            mEnabled = ActivationFlag.Ignored;
            this.mName = TextResources.TEXT_FILTER_NAME_ERROR;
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
        /// Replaces any earlier model reference and registers this filter with the new model. A
        /// deserialized filter needs this call before Enabled is set.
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

        protected ErrorEventFilter(SerializationInfo info, StreamingContext context)
        {
            SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

            if (version.Patch >= 0)
            {
                this.mConfigEvent = (IConfiguredEvent)info.GetValue("ConfiguredErrorEvent", typeof(IConfiguredEvent));

                // Note: '.Patch' == 0 has stored 'Boolean'
                bool enabled = (bool)info.GetValue("Enabled", typeof(bool));
                // Data written before Patch_1 holds only a bool, so true maps to Enabled and false
                // maps to Ignored.
                this.mEnabled = enabled ? ActivationFlag.Enabled : ActivationFlag.Ignored;

                // From Patch_1 on, the exact state stored as an int replaces the bool mapping. For
                // example, a filter saved as Ignored writes false and (int)Ignored, and comes back
                // as Ignored either way.
                if (version.Patch >= (int)SerializationHistory.Patch_1)
                {
                    this.mEnabled = (ActivationFlag)info.GetValue("ActivationState", typeof(int));
                }
            }

            // The name is never stored; it is always reloaded from text resources.
            this.mName = TextResources.TEXT_FILTER_NAME_ERROR;
        }

        /// <summary>
        /// These keys must match the ones read in the serialization constructor, including the
        /// event-specific key for the configured event.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ConfiguredErrorEvent", ConfigEvent);
            // The bool lets readers of older data still work. Every state other than Enabled is
            // written as false.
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
        /// The _disposed flag makes repeated calls harmless. The configured event is disposed only
        /// on the explicit path, not from the finalizer.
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
                        // After disposal, clearing the reference makes ConfigEvent return null.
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
        ~ErrorEventFilter()
        {
            // Passing false leaves the configured event alone, since it is a managed object.
            Dispose(false);
        }

        #endregion

    }
      
}
