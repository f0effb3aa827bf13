namespace JaldaNex.FlexRay.FilterBlock
{
   using System;
   using System.Drawing;
   using System.Runtime.Serialization;
   using JaldaNex.Serialization;

   /// <summary>
   /// A configured status event filter.
   /// </summary>
   [Serializable]
   [Versionable(1 /*major*/, 0 /*minor*/, 1 /*patch*/)]
   internal class StatusEventFilter : IConfiguredEventFilter, ISerializable
   {
      #region Data members

      /// <summary>
      /// Activatin state.
      /// </summary>
      private ActivationFlag mEnabled;

      /// <summary>
      /// Name
      /// </summary>
      private string mName;

      /// <summary>
      /// Model instance.
      /// </summary>
      private FilterModel mModel;

      /// <summary>
      /// Configured status event instance.
      /// </summary>
      private IConfiguredEvent mConfigEvent;

      #endregion

      #region IConfiguredEventFilter

      /// <summary>
      /// Enabled / Disabled.
      /// </summary>
      public ActivationFlagPresenter Enabled
      {
         get
         {
            return new ActivationFlagPresenter(mEnabled);
         }

         set
         {
            // Unlike the slot range filter, the field is updated before the model is told, so
            // EnableFilter sees the new state.
            mEnabled = value.Value;
            mModel.EnableFilter(this, mEnabled);
            NotifyPropertyChanged("Enabled");
         }
      }

      /// <summary>
      /// Defines the name of the configured filter.
      /// </summary>
      public string Name
      {
         get
         {
            return mName;
         }

         private set
         {
            mName = value;
         }
      }

      /// <summary>
      /// Image for configreuation panel.
      /// </summary>
      public Image Image
      {
         get
         {
            return Resources.StatusEventFR;
         }
      }

      /// <summary>
      /// Constructor taking as argument a configured event and a model..
      /// </summary>
      /// <param name="confEvent">IConfiguredEvent.</param>
      /// <param name="model">FilterModel.</param>
      public StatusEventFilter(IConfiguredEvent confEvent, FilterModel model)
      {
         mModel = model;
         mConfigEvent = confEvent;
         // New filters start as Ignored, a third state beside Enabled and Disabled.
         mEnabled = ActivationFlag.Ignored;
         mName = TextResources.TEXT_FILTER_NAME_STATUS;
      }

      /// <summary>
      /// Property notification.
      /// </summary>
      /// <param name="info">string.</param>
      public void NotifyPropertyChanged(string info)
      {
         mModel.EventFilters.FirePropertyChanged(this);
         mModel.SetDataDirty();
      }

      /// <summary>
      /// Configuration event publish.
      /// </summary>
      public IConfiguredEvent ConfigEvent
      {
         get
         {
            return mConfigEvent;
         }
      }

      /// <summary>
      /// Updata data after property changes.
      /// </summary>
      public void UpdateData()
      {
      }

      /// <summary>
      /// Bind instance to a new fiter model.
      /// </summary>
      /// <param name="m">FilterModel.</param>
      public void Bind2Model(FilterModel m)
      {
         mModel = m;
         m.AddEventFilter(this);
      }

      /// <summary>
      /// Remove binding to model.
      /// </summary>
      public void RemoveBinding()
      {
      }

      #endregion

      #region ISerializable

      /// <summary>
      /// Deserialization constructor.
      /// </summary>
      /// <param name="info">SerializationInfo.</param>
      /// <param name="context">StreamingContext.</param>
      protected StatusEventFilter(SerializationInfo info, StreamingContext context)
      {
         SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
         if (version.Patch >= 0)
         {
            mConfigEvent = (IConfiguredEvent)info.GetValue("ConfiguredStatusEvent", typeof(IConfiguredEvent));
            // Patch 0 files hold only this bool, so they load as Enabled or Disabled and never as
            // Ignored.
            bool enabled = (bool)info.GetValue("Enabled", typeof(bool));
            mEnabled = enabled ? ActivationFlag.Enabled : ActivationFlag.Disabled;
            if (version.Patch >= 1)
            {
               // From patch 1 on, the stored three-state value replaces the one derived from the
               // bool.
               mEnabled = (ActivationFlag)info.GetValue("ActivationState", typeof(int));
            }
         }

         // Set outside the version check so the name is present whatever was loaded. mModel stays
         // unset until Bind2Model runs, and the Enabled setter needs it.
         mName = TextResources.TEXT_FILTER_NAME_STATUS;
      }

      /// <summary>
      /// Serialization method.
      /// </summary>
      /// <param name="info">SerializationInfo.</param>
      /// <param name="context">StreamingContext.</param>
      public void GetObjectData(SerializationInfo info, StreamingContext context)
      {
         info.AddValue("ConfiguredStatusEvent", ConfigEvent);
         // The bool is still written for patch 0 readers. Ignored and Disabled both store false
         // there, so only ActivationState keeps them apart.
         info.AddValue("Enabled", mEnabled == ActivationFlag.Enabled);
         info.AddValue("ActivationState", (int)mEnabled);
      }

      #endregion ISerializable

      #region IDisposable

      /// <summary>
      /// Disposed flag.
      /// </summary>
      private bool _disposed = false;

      /// <summary>
      /// Dispose method from the ineritated interface.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Realizes the dispose pattern: manages the object hierarchy..
      /// </summary>
      /// <param name="disposing">True if explicitly launched.</param>
      protected virtual void Dispose(bool disposing)
      {
         if (!_disposed)
         {
            if (disposing)
            {
               // There is no model subscription to remove, because this class never subscribes to
               // one.
               if (mConfigEvent != null)
               {
                  mConfigEvent.Dispose();
                  mConfigEvent = null;
               }
            }
            // Note disposing has been done.
            _disposed = true;
         }
      }

      /// <summary>
      /// Finalizer.
      /// </summary>
      ~StatusEventFilter()
      {
         Dispose(false);
      }

      #endregion IDisposable
   }
}
