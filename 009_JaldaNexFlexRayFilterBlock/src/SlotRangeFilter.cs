namespace JaldaNex.FlexRay.FilterBlock
{
   using System;
   using System.Collections.Generic;
   using System.Runtime.Serialization;
   using JaldaNex.Serialization;

   /// <summary>
   /// A configured ranged filter.
   /// </summary>
   [Serializable]
   [Versionable(1 /*major*/, 0 /*minor*/, 0 /*patch*/)]
   internal class SlotRangeFilter : IConfiguredFrameFilter, ISerializable
   {
      #region Data members

      /// <summary>
      /// Name is dynamically created.
      /// </summary>
      private static readonly string sRangeNameString = TextResources.TEXT_MSG_RANGE;

      /// <summary>
      /// Beeing enabled?
      /// </summary>
      private bool mEnabled;

      /// <summary>
      /// Nullframe flag;
      /// </summary>
      private FilterFlag mNullframeFlag;

      /// <summary>
      /// Sync flag.
      /// </summary>
      private FilterFlag mSyncFlag;

      /// <summary>
      /// Startup flag.
      /// </summary>
      private FilterFlag mStartupFlag;

      /// <summary>
      /// Payload preamble flag.
      /// </summary>
      private FilterFlag mPPFlag;

      /// <summary>
      /// Direction Rx, Tx, Rx Tx
      /// </summary>
      private Direction mDir;

      /// <summary>
      /// Channel mask A, B, AB.
      /// </summary>
      private ChannelMask mChannelMask;

      /// <summary>
      /// Channel.
      /// </summary>
      private int mChannel;

      /// <summary>
      /// Schedule where the filter belongs to: Static, Dynamic, unknown.
      /// </summary>
      private ScheduleSegment mSchedule;

      /// <summary>
      /// Model instance.
      /// </summary>
      private FilterModel mModel;

      /// <summary>
      /// Configured FlexRay slot range instance.
      /// </summary>
      private IConfiguredFlexRaySlotRange mConfigEvent;

      #endregion

      #region IConfiguredFrameFilter

      /// <summary>
      /// String representationen for the timing.
      /// </summary>
      public string Timing
      {
         get
         {
            // Range and cycle settings shown as "first.. last (base, repetition)". Slots 10 to 20
            // with base cycle 0 and repetition 4 give "10.. 20 (0, 4)".
            return mConfigEvent.SlotID1.ToString() + ".. " + mConfigEvent.SlotID2.ToString() + " ("
            + mConfigEvent.BaseCycle.ToString() + ", " + mConfigEvent.CycleRepetition.ToString() + ")";
         }
      }

      /// <summary>
      /// Enabled / Disabled.
      /// </summary>
      public bool Enabled
      {
         get
         {
            return mEnabled;
         }

         set
         {
            // The model is told before mEnabled changes, so during EnableFilter the field still
            // holds the old state.
            mModel.EnableFilter(this, value);
            mEnabled = value;
            NotifyPropertyChanged("Enabled");
         }
      }

      /// <summary>
      /// an awful notification to check if the drag drop indicate the db icon or not
      /// </summary>
      public bool HasDBConnection
      {
         get
         {
            return false;
         }
      }

      /// <summary>
      /// Defines the name of the configured range.
      /// </summary>
      public string Name
      {
         get
         {
            // The name is static, so every slot range filter shows the same name whatever its
            // slots.
            return sRangeNameString;
         }
      }

      /// <summary>
      /// Nullframe flag publish.
      /// </summary>
      public string NF
      {
         get
         {
            return mNullframeFlag.ToString();
         }

         set
         {
            // Each setter of this kind parses the text into its wrapper and then pushes the
            // numeric form into the configured event. Only the event is serialized, so a value
            // that does not reach the event is lost on save.
            mNullframeFlag.Text = value;
            mConfigEvent.NullframeFlag = mNullframeFlag.ToInt();
            NotifyPropertyChanged("NF");
         }
      }

      /// <summary>
      /// Sync flag publish.
      /// </summary>
      public string Sync
      {
         get
         {
            return mSyncFlag.ToString();
         }

         set
         {
            mSyncFlag.Text = value;
            mConfigEvent.SyncFlag = mSyncFlag.ToInt();
            NotifyPropertyChanged("Sync");
         }
      }

      /// <summary>
      /// Startup flag publish.
      /// </summary>
      public string Startup
      {
         get
         {
            return mStartupFlag.ToString();
         }

         set
         {
            mStartupFlag.Text = value;
            mConfigEvent.StartupFlag = mStartupFlag.ToInt();
            NotifyPropertyChanged("Startup");
         }
      }

      /// <summary>
      /// Payload preamble flag publish.
      /// </summary>
      public string PP
      {
         get
         {
            return mPPFlag.ToString();
         }

         set
         {
            mPPFlag.Text = value;
            mConfigEvent.PPFlag = mPPFlag.ToInt();
            NotifyPropertyChanged("PP");
         }
      }

      /// <summary>
      /// Direction RX/TX/TXRX publish.
      /// </summary>
      public string Direction
      {
         get
         {
            return mDir.ToString();
         }

         set
         {
            mDir.Text = value;
            mConfigEvent.DirFlag = mDir.ToInt();
            NotifyPropertyChanged("Direction");
         }
      }

      /// <summary>
      /// Channel mask A/B/AB publish.
      /// </summary>
      public ChannelMaskFlag ChannelMask
      {
         get
         {
            return mChannelMask.Mask;
         }

         set
         {
            mChannelMask.Mask = value;
            mConfigEvent.ChannelMask = mChannelMask.ToInt();
            NotifyPropertyChanged("ChannelMask");
         }
      }

      /// <summary>
      /// Channel publish.
      /// </summary>
      public int Channel
      {
         get
         {
            return mChannel;
         }

         set
         {
            mChannel = value;
            mConfigEvent.ChannelNumber = mChannel;
            NotifyPropertyChanged("Channel");
         }
      }

      /// <summary>
      /// Sendnode publish (no filtering for the filterblock possible right now).
      /// Therefore an empty string.
      /// </summary>
      public string SendNode
      {
         get
         {
            return string.Empty;
         }
      }

      /// <summary>
      /// Slot ID 1 publish.
      /// </summary>
      public int SlotID1
      {
         get
         {
            return mConfigEvent.SlotID1;
         }

         set
         {
            // Unlike the other setters, this raises no notification; the caller notifies once
            // both IDs are stored. Schedule is recomputed for the new range.
            mConfigEvent.SlotID1 = value;
            InitSegmentType();
         }
      }

      /// <summary>
      /// Slot ID 2 publish.
      /// </summary>
      public int SlotID2
      {
         get
         {
            return mConfigEvent.SlotID2;
         }

         set
         {
            mConfigEvent.SlotID2 = value;
            InitSegmentType();
         }
      }

      /// <summary>
      /// Base cycle publish.
      /// </summary>
      public int BaseCycle
      {
         get
         {
            return mConfigEvent.BaseCycle;
         }

         set
         {
            mConfigEvent.BaseCycle = value;
            NotifyPropertyChanged("BaseCycle");
         }
      }

      /// <summary>
      /// Cycle repetition publish.
      /// </summary>
      public int CycleRepetition
      {
         get
         {
            return mConfigEvent.CycleRepetition;
         }

         set
         {
            mConfigEvent.CycleRepetition = value;
            NotifyPropertyChanged("CycleRepetition");
         }
      }

      /// <summary>
      /// Service type.
      /// Note: Only AUTOSAR SOMEIP protocol is supported in filter blocks
      /// </summary>
      public string ServiceType
      {
         get
         {
            return string.Empty;
         }
      }

      /// <summary>
      /// Schedule where filter is running on.
      /// </summary>
      public ScheduleSegment Schedule
      {
         get
         {
            return mSchedule;
         }

         private set
         {
            mSchedule = value;
         }
      }

      /// <summary>
      /// Constructor taking as argument a configure frame and a model..
      /// </summary>
      /// <param name="frameEvent">IConfiguredFlexRaySlotRange.</param>
      /// <param name="model">FilterModel.</param>
      public SlotRangeFilter(IConfiguredFlexRaySlotRange frameEvent, FilterModel model)
      {
         // The model must not be null here, since it is dereferenced for the hardware config
         // subscription. Dispose(true) removes that subscription again.
         mModel = model;
         mConfigEvent = frameEvent;
         // Set directly, so the model is not told about this initial state.
         mEnabled = true; // Enabled by default
         // The wrappers are built from the event so the published values start in step with it.
         mNullframeFlag = new FilterFlag(mConfigEvent.NullframeFlag);
         mDir = new Direction(frameEvent.DirFlag);
         mSyncFlag = new FilterFlag(mConfigEvent.SyncFlag);
         mStartupFlag = new FilterFlag(mConfigEvent.StartupFlag);
         mPPFlag = new FilterFlag(mConfigEvent.PPFlag);
         mChannelMask = new ChannelMask(mConfigEvent.ChannelMask);
         mChannel = mConfigEvent.ChannelNumber;
         mModel.Component.OnHardwareConfigChanged += Component_OnHardwareConfigChanged;
         // Runs after mChannel is set, because the static slot limit is looked up per channel.
         InitSegmentType();
      }

      /// <summary>
      /// Clone method.
      /// </summary>
      /// <returns>IConfiguredFrameFilter.</returns>
      public IConfiguredFrameFilter Clone()
      {
         var factory = mModel.Component.ApplicationInterface.Application.ConfiguredEventFactory;
         // Only the slot range, base cycle, repetition, channel mask and channel go to the
         // factory. The flags and direction are copied onto the event the factory creates.
         IConfiguredEvent ev = factory.CreateFlexRayConfiguredSlotRange(mConfigEvent.SlotID1, mConfigEvent.SlotID2, mConfigEvent.BaseCycle,  mConfigEvent.CycleRepetition, mConfigEvent.ChannelMask, (uint)mConfigEvent.ChannelNumber);
         var range = ev as IConfiguredFlexRaySlotRange;
         range.NullframeFlag = mConfigEvent.NullframeFlag;
         range.SyncFlag = mConfigEvent.SyncFlag;
         range.StartupFlag = mConfigEvent.StartupFlag;
         range.PPFlag = mConfigEvent.PPFlag;
         range.DirFlag = mConfigEvent.DirFlag;
         // The initializer goes through the Enabled setter, so the copy reports its state to the
         // model and marks the data dirty.
         return new SlotRangeFilter(ev as IConfiguredFlexRaySlotRange, mModel) { Enabled = Enabled };
      }

      /// <summary>
      /// Property notification.
      /// </summary>
      /// <param name="info">string.</param>
      public void NotifyPropertyChanged(string info)
      {
         // The info argument is not used; the whole filter is reported as changed.
         UpdateData();
         mModel.FrameFilters.FirePropertyChanged(this);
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
      /// Init the schedule type: Static, Dynamic, Unknown
      /// </summary>
      private void InitSegmentType()
      {
         // Without a model or event, mSchedule keeps its previous value.
         if (mModel != null && mConfigEvent != null)
         {
            // With a static slot limit of 60 on this channel, 61..80 gives Dynamic, 10..50 gives
            // Static and 50..70 spans both segments and gives Uknown. Only SlotID1 decides Dynamic
            // and only SlotID2 decides Static.
            if (mConfigEvent.SlotID1 > mModel.GetMaxStaticSlotID(mChannel))
            {
               mSchedule = ScheduleSegment.Dynamic;
               return;
            }
            else if (mConfigEvent.SlotID2 <= mModel.GetMaxStaticSlotID(mChannel))
            {
               mSchedule = ScheduleSegment.Static;
            }
            else
            {
               mSchedule = ScheduleSegment.Uknown;
            }
         }
      }

      /// <summary>
      /// Bind instance to a new fiter model.
      /// </summary>
      /// <param name="m">FilterModel.</param>
      public void Bind2Model(FilterModel m)
      {
         // Needed after deserialization, which leaves mModel unset. Until this runs, setters,
         // Clone and Dispose(true) dereference a null model and Schedule is not computed.
         mModel = m;
         m.AddFrameFilter(this);
         m.Component.OnHardwareConfigChanged += Component_OnHardwareConfigChanged;
         InitSegmentType();
      }

      /// <summary>
      /// Reinit segment type..
      /// </summary>
      /// <param name="sender">object.</param>
      /// <param name="e">EventArgs.</param>
      private void Component_OnHardwareConfigChanged(object sender, EventArgs e)
      {
         // The segment is recomputed because the static slot limit can change with the hardware
         // configuration.
         InitSegmentType();
      }

      /// <summary>
      /// Remove binding to model.
      /// </summary>
      public void RemoveBinding()
      {
         mModel.FrameFilters.RemoveFilter(this);
      }

      /// <summary>
      /// IConfiguredFilter GetProperties().
      /// </summary>
      /// <returns>List of IFilterPropertys for property grid.</returns>
      public List<IFilterProperty> GetProperties()
      {
         return new List<IFilterProperty>() {
                     new FrameFilterPropertyName(this),
                     new FrameFilterPropertySlotRange(this),
                     new FrameFilterPropertyBaseCycle(this),
                     new FrameFilterPropertyCycleRepetition(this),
                     new FrameFilterPropertyChannelMask(this),
                     new FrameFilterPropertyChannel(this),
                     new FrameFilterPropertySync(this),
                     new FrameFilterPropertyStartup(this),
                     new FrameFilterPropertyPP(this),
                     new FrameFilterPropertyNF(this),
                     new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_NETWORK, TextResources.TEXT_PROP_NAME_DATABASE),
                     new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_NETWORK, "Short Name"),
                     new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_NETWORK, "Long Name"),
                        new FrameFilterPropertyServiceType(this)
                 };
      }

      #endregion

      #region ISerializable

      /// <summary>
      /// Deserialization constructor.
      /// </summary>
      /// <param name="info">SerializationInfo.</param>
      /// <param name="context">StreamingContext.</param>
      protected SlotRangeFilter(SerializationInfo info, StreamingContext context)
      {
         SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
         // Version 1.0.0 stores only the event and Enabled. Flags, direction, channel mask and
         // channel are rebuilt from the event rather than saved separately.
         if (version.Patch >= 0)
         {
            mConfigEvent = (IConfiguredFlexRaySlotRange)info.GetValue("ConfiguredSlotRangeEvent", typeof(IConfiguredFlexRaySlotRange));
            mEnabled = (bool)info.GetValue("Enabled", typeof(bool));
            mNullframeFlag = new FilterFlag(mConfigEvent.NullframeFlag);
            mDir = new Direction(mConfigEvent.DirFlag);
            mSyncFlag = new FilterFlag(mConfigEvent.SyncFlag);
            mStartupFlag = new FilterFlag(mConfigEvent.StartupFlag);
            mPPFlag = new FilterFlag(mConfigEvent.PPFlag);
            mChannelMask = new ChannelMask(mConfigEvent.ChannelMask);
            mChannel = mConfigEvent.ChannelNumber;
            UpdateData();
         }
      }

      /// <summary>
      /// Serialization method.
      /// </summary>
      /// <param name="info">SerializationInfo.</param>
      /// <param name="context">StreamingContext.</param>
      public void GetObjectData(SerializationInfo info, StreamingContext context)
      {
         // Only these two values persist. The model binding, the hardware config subscription and
         // Schedule come back through Bind2Model after loading.
         info.AddValue("ConfiguredSlotRangeEvent", ConfigEvent);
         info.AddValue("Enabled", Enabled);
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
               // The filter owns its configured event and disposes it here. It must not be
               // disposed while the event is still used elsewhere.
               mModel.Component.OnHardwareConfigChanged -= Component_OnHardwareConfigChanged;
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
      ~SlotRangeFilter()
      {
         // With false only the flag is set. The model and event are not touched because they may
         // already have been finalized.
         Dispose(false);
      }

      #endregion IDisposable
   }
}
