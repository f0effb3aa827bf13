using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JaldaNex.DataExchange;
using JaldaNex.Serialization;
using JaldaNex;

using JaldaNex.FlexRay.FilterBlock;
using JaldaNex.FlexRay;

using Vector.COMdbLib;
using JaldaNex.DatabaseUtils;

namespace JaldaNex.FlexRay.FilterBlock
{
  /// <summary>
  /// This wraps one configured FlexRay frame event. Grid properties write straight through to that
  /// event, and the filter disposes it.
  /// </summary>
  [Serializable]
  [Versionable(1, 0, 0)]
  class FrameFilter : IConfiguredFrameFilter, IConfiguredFilter, ISerializable, IDisposable
  {

    #region Private Member

    /*
     * Frame   Model property              configured event function            internal
     * Slot    SlotID1, SlotID2            Frame.SlotID
     * Cycle   BaseCycle                   Frame.BaseCycle
     *         CycleRepetition             Frame.CycleRepetition
     * Flags   <none>                      Flags.ChannelMask                    mChannelMask
     *         Direction                   Flags.DirFlag                        mDir
     *         NF                          Flags.NFFlag                         mNullframeFlag
     *         PP                          Flags.PPFlag                         mPPFlag
     *         Startup                     Flags.StartupFlag                    mStartupFlag
     *         SyncFlag                    Flags.SyncFlag                       mSyncFlag
     * General <none>                      CaplFilterFrame.Channel              mChannel
     *         Enabled                     CaplFilterFrame.Enabled              mEnabled
     *         HasDBConnection             Event.HasDBConnection
     *         Name                        Event.Name
     *         SendNode                    [database information]
     *         Schedule                    Schedule
     *         ServiceType                 Event.ServiceType                    mServiceType
     *         Timing                      <none>
     */

    private bool mEnabled;
    private FilterFlag mNullframeFlag;
    private FilterFlag mSyncFlag;
    private FilterFlag mStartupFlag;
    private FilterFlag mPPFlag;
    private Direction mDir;
    private ChannelMask mChannelMask;
    private int mChannel;
    private ServiceType mServiceType;
    private ScheduleSegment mSchedule;
    // model which is associated with this flex ray frame filter
    private FilterModel mModel;
    // configured event
    private IConfiguredFlexRayFrame mConfigEvent;
    private bool _disposed;

    #endregion

    #region Properties

    #region Properties used in Data Grid View

    /// <summary> Timing of Slot ID and Cycle Configutation. </summary>
    public string Timing
    {
      // slot/basecycle/cyclerepetition e.g. 5 (1, 2)
      get
      {
        return mConfigEvent.SlotID.ToString() + " (" + mConfigEvent.BaseCycle.ToString() + ", " + mConfigEvent.CycleRepetition.ToString() + ")";
      } //get
    } //Cycle

    /// <summary> Indicates whether event is enabled. </summary>
    public bool Enabled
    {
      get { return mEnabled; }
      set
      {
        // enable or disable filter on CANoe
        mModel.EnableFilter(this, value);
        mEnabled = value;
        NotifyPropertyChanged("Enabled");
      } //set
    } //Enabled

    /// <summary> Indicates whether event has connection to database. </summary>
    public bool HasDBConnection { get { return mConfigEvent.HasDBConnection; } }

    /// <summary> Name of configured event. </summary>
    public string Name { get; private set; }

    /// <summary> Determines the Nullframe flag. </summary>
    public string NF
    {
      get { return mNullframeFlag.ToString(); }
      set
      {
        // The text is held by the FilterFlag, and the configured event receives its integer form.
        mNullframeFlag.Text = value;
        mConfigEvent.NullframeFlag = mNullframeFlag.ToInt();
        NotifyPropertyChanged("NF");
      } //set
    } //NF

    /// <summary> Determines the Sync flag. </summary>
    public string Sync
    {
      get { return mSyncFlag.ToString(); }
      set
      {
        mSyncFlag.Text = value;
        mConfigEvent.SyncFlag = mSyncFlag.ToInt();
        NotifyPropertyChanged("Sync");
      } //set
    } //Sync

    /// <summary> Determines the Startup flag. </summary>
    public string Startup
    {
      get { return mStartupFlag.ToString(); }
      set
      {
        mStartupFlag.Text = value;
        mConfigEvent.StartupFlag = mStartupFlag.ToInt();
        NotifyPropertyChanged("Startup");
      } //set
    } //Startup

    /// <summary> Determines the Payload Preamble flag. </summary>
    public string PP
    {
      get { return mPPFlag.ToString(); }
      set
      {
        mPPFlag.Text = value;
        mConfigEvent.PPFlag = mPPFlag.ToInt();
        NotifyPropertyChanged("PP");
      } //set
    } //PP

    /// <summary> Determines the direction flag. </summary>
    public string Direction
    {
      get { return mDir.ToString(); }
      set
      {
        mDir.Text = value;
        mConfigEvent.DirFlag = mDir.ToInt();
        NotifyPropertyChanged("Direction");
      } //set
    } //Direction

    /// <summary>Determine the channel mask.</summary>
    public ChannelMaskFlag ChannelMask
    {
      get { return mChannelMask.Mask; }
      set
      {
        mChannelMask.Mask = value;
        mConfigEvent.ChannelMask = mChannelMask.ToInt();
        NotifyPropertyChanged("ChannelMask");
      } //set
    } //ChannelMask

    /// <summary> Determine the channel selector.  </summary>
    public int Channel
    {
      get { return mChannel; }
      set
      {
        // Schedule depends on mChannel but is recomputed only in InitSegmentType, not here.
        mChannel = value;
        mConfigEvent.ChannelNumber = mChannel;
        NotifyPropertyChanged("Channel");
      } //set
    } //Channel

    /// <summary> Name of the node which sends this frame. </summary>
    public string SendNode { get; private set; }

    /// <summary> Slot ID. </summary>
    public int SlotID1
    {
      get { return mConfigEvent.SlotID; }
      set
      {
        mConfigEvent.SlotID = value;
        InitSegmentType();
        NotifyPropertyChanged("SlotID1");
      } //set
    } //Slot

    /// <summary> Slot ID (e.g. for synchronized Startup Frames). </summary>
    public int SlotID2
    {
      // SlotID1 and SlotID2 read and write the same SlotID, so setting either one changes both.
      get { return mConfigEvent.SlotID; }
      set
      {
        mConfigEvent.SlotID = value;
        NotifyPropertyChanged("SlotID2");
      } //set
    } //Slot2

    /// <summary> Base Cycle. </summary>
    public int BaseCycle
    {
      get { return mConfigEvent.BaseCycle; }
      set
      {
        mConfigEvent.BaseCycle = value;
        NotifyPropertyChanged("BaseCycle");
      } //set
    } //Cycle

    /// <summary> Cycle Repetition. </summary>
    public int CycleRepetition
    {
      get { return mConfigEvent.CycleRepetition; }
      set
      {
        mConfigEvent.CycleRepetition = value;
        NotifyPropertyChanged("CycleRepetition");
      } //set
    } //Cycle2

    /// <summary> Determines the service type apart from classic ID/DLC filtering. </summary>
    public string ServiceType { get { return mServiceType.Type == (FlexRayServiceType)(-1) ? string.Empty : mServiceType.ToString(); } }

    /// <summary> Determines the segment type of this item. Static (A) or Dynamic (B). </summary>
    public ScheduleSegment Schedule
    {
      get { return mSchedule; }
      private set
      {
        mSchedule = value;
      } //set
    } //Schedule


    #endregion

    #endregion

    #region Constructor

    /// <summary>
    /// Constructor of FrameFilter class.
    /// </summary>
    /// <param name="frameEvent">Configured Event. </param>
    /// <param name="model">FilterModel.</param>
    public FrameFilter(IConfiguredFlexRayFrame frameEvent, FilterModel model)
    {
      mModel = model;
      mConfigEvent = frameEvent;

      // A new filter starts enabled without calling EnableFilter on the model.
      mEnabled = true;

      mNullframeFlag = new FilterFlag(mConfigEvent.NullframeFlag);
      mDir = new Direction(mConfigEvent.DirFlag);
      mSyncFlag = new FilterFlag(mConfigEvent.SyncFlag);
      mStartupFlag = new FilterFlag(mConfigEvent.StartupFlag);
      mPPFlag = new FilterFlag(mConfigEvent.PPFlag);
      mChannelMask = new ChannelMask(mConfigEvent.ChannelMask);
      mChannel = mConfigEvent.ChannelNumber;
      mServiceType = new ServiceType(mConfigEvent.ServiceType);

      // This handler is removed again in Dispose from the component of the model current at that
      // time.
      mModel.Component.OnHardwareConfigChanged += new EventHandler(Component_OnHardwareConfigChanged);

      // This must follow the assignments above, because the segment depends on mModel and
      // mChannel.
      InitSegmentType();

      UpdateData();

    } // FrameFilter

    #endregion

    #region IConfiguredEvent Members

    /// <summary>
    /// Creates a copy of this filter.
    /// </summary>
    /// <returns>a dublicate of this IConfiguredEvent</returns>
    public IConfiguredFrameFilter Clone()
    {
      IConfiguredEventFactory factory = mModel.Component.ApplicationInterface.Application.ConfiguredEventFactory;

      // this acts as static filter on channel. It must be assigned to a specific channel 
      IConfiguredEvent copy = factory.CreateFlexRayConfiguredFrame(
        mConfigEvent.SlotID, mConfigEvent.BaseCycle, mConfigEvent.CycleRepetition,
        mConfigEvent.ChannelMask,
        (uint)mConfigEvent.ChannelNumber);

      // The factory copy carries only slot, cycle, channel mask and channel number. Enabled and
      // the flags are reapplied through their setters after the constructor has run. Each setter
      // writes to the new event, calls NotifyPropertyChanged and marks the model dirty. The
      // Enabled setter also calls EnableFilter on the model.
      return new FrameFilter(copy as IConfiguredFlexRayFrame, mModel)
      {
        Enabled = Enabled,
        PP = PP,
        NF = NF,
        Sync = Sync,
        Startup = Startup,
        Direction = Direction,
      };

    } //Clone

    /// <summary>
    /// generalupdate-function to be called when a value was changed
    /// </summary>
    /// <param name="info">name of the property which was changed</param>
    public void NotifyPropertyChanged(string info)
    {
      // Name and SendNode are refreshed before listeners are notified, so they already see the
      // data for the new slot, cycle and mask.
      UpdateData();
      mModel.FrameFilters.FirePropertyChanged(this, info);
      mModel.SetDataDirty();
    } //NotifyPropertyChanged

    /// <summary>
    /// IConfiguredEvent for connection with CANoe
    /// </summary>
    public IConfiguredEvent ConfigEvent { get { return mConfigEvent; } }

    #endregion

    #region IFrameFilter Members

    #region SAP

    /// <summary>
    /// Update relevant data due to model and configured event.
    /// </summary>
    public void UpdateData()
    {
      if (mConfigEvent.HasDBConnection)
      {
        Name = mConfigEvent.Name;

        if (mModel != null)
        {
          // Open DB for getting update informations.
          using (DBLibManager libMan = mModel.CreateDBLibManager())
          {
            // A database manager is opened and released on every call, and every property change
            // makes such a call. A null manager or an unknown database leaves the lookup empty.
            IDBNetwork net = (libMan == null) ? null : libMan.GetNetwork(mConfigEvent.DatabaseName);
            IFlexRayCluster cluster = (net == null) ? null : net as IFlexRayCluster;
            // Leaving here still disposes libMan. Name is already updated, but SendNode keeps its
            // previous value.
            if (cluster == null) return;

            IFlexRayFrame frame = cluster.FlexRayFrames.GetFlexRayFrameByTiming(mConfigEvent.SlotID, mConfigEvent.BaseCycle, mConfigEvent.CycleRepetition, (FlexRayChannel)mConfigEvent.ChannelMask);
            // If no database frame matches this timing and channel, SendNode keeps its previous
            // value.
            if (frame != null)
            {
              SendNode = string.Empty;
              foreach (var node in frame.TxNodes)
              {
                // Senders are joined with ", ", for example two nodes A and B give "A, B".
                if (SendNode.Length > 0)
                {
                  SendNode += ", ";
                }
                SendNode += node.Name;
              }
            }
          } //using
        } //if
      }
      else
      {
        // Without a database connection, the name shows the unknown text and no sending node is
        // listed.
        Name = TextResources.TEXT_MSG_UNKNOWN;
        SendNode = string.Empty;
      }
    } //UpdateData

    #endregion

    #region helper functions

    #region Bind / Remove Binding


    /// <summary>
    /// Bind a new model 
    /// </summary>
    /// <param name="m">New model</param>
    public void Bind2Model(FilterModel m)
    {
      mModel = m;
      // The filter is added to the new model's list, and its segment is recomputed with that
      // model's static slot limit.
      m.AddFrameFilter(this);

      m.Component.OnHardwareConfigChanged += new EventHandler(Component_OnHardwareConfigChanged);
      InitSegmentType();
    }

    void Component_OnHardwareConfigChanged(object sender, EventArgs e)
    {
      InitSegmentType();
    }

    void InitSegmentType()
    {
      if ((mModel != null) && (mConfigEvent != null))
      {
        // Slots above the highest static slot ID of mChannel are dynamic, and the boundary slot
        // itself is static. With a maximum of 60, slot 60 is Static and slot 61 is Dynamic. This
        // needs both mModel and mChannel, so mChannel must be set before this runs.
        mSchedule = mConfigEvent.SlotID > mModel.GetMaxStaticSlotID(mChannel) ?
          ScheduleSegment.Dynamic : ScheduleSegment.Static;
      }
    }


    /// <summary> 
    /// Cleans up before removing this instance. 
    /// </summary>
    /// <remarks> Rejects connection to 
    /// @li filtermodel 
    /// </remarks>
    public void RemoveBinding()
    {
      // This only removes the filter from the model's list. The event handler and the configured
      // event stay in place.
      mModel.FrameFilters.RemoveFilter(this);
    }

    #endregion

    /// <summary> 
    /// Generates a list with properties that belong to the frame filter. 
    /// </summary>
    /// <remarks> 
    /// @par Properties refer to 
    /// @li Name 
    /// @li Slot 
    /// @li BaseCycle 
    /// @li CycleRepetition 
    /// @li ChannelMask 
    /// @li Channel 
    /// @li Sync 
    /// @li Startup 
    /// @li PP 
    /// @li NF 
    /// @li Database 
    /// @li ShortName 
    /// @li LongName 
    /// @li SendNode 
    /// @li ServiceType 
    /// </remarks>
    /// <returns> A list with FilterProperties of the filter object. </returns>
    public List<IFilterProperty> GetProperties()
    {

      return new List<IFilterProperty>()
                {
                    new FrameFilterPropertyName(this),
                    new FrameFilterPropertySlot(this),
                    new FrameFilterPropertyBaseCycle(this),
                    new FrameFilterPropertyCycleRepetition(this),
                    new FrameFilterPropertyChannelMask(this),
                    new FrameFilterPropertyChannel(this),
                    new FrameFilterPropertySync(this),
                    new FrameFilterPropertyStartup(this),
                    new FrameFilterPropertyPP(this),
                    new FrameFilterPropertyNF(this),
                    new FrameFilterPropertyDatabase(this),
                    new FrameFilterPropertyShortName(this),
                    new FrameFilterPropertyLongName(this),
                    new FrameFilterPropertySendNode(this),
                    new FrameFilterPropertyServiceType(this),
                };

    } //GetProperties

    #endregion

    #endregion

    #region ISerializable Members

    #region Serialization data string

    /*
      SerializationVersion       Enum SerializationVersion             
      ConfiguredFrameEvent       Serialization.IConfiguredFlexRayFrame mConfigEvent
      Enabled                    bool                                  mEnabled

      internal members which are not serialized
      _disposed				   bool
      mChannel                   int
      mDir                       Direction
      mChannelMask               ChannelMask
      mModel                     FilterModel
      mNullframeFlag             FilterFlag 
      mServiceType               ServiceType
      mStartupFlag               FilterFlag
      mSyncFlag                  FilterFlag
      mPPFlag                    FilterFlag
    */

    #endregion

    #region Serialization Constructor

    /// <summary>
    /// Special constructor used for deserializing.
    /// </summary>
    /// <param name="info">Data which have to be serialized.</param>
    /// <param name="context">Not used.</param>
    protected FrameFilter(SerializationInfo info, StreamingContext context)
    {

      // restore state
      SerializationVersion saveState = ((SerializationVersion)
                    (info.GetValue("SerializationVersion", typeof(SerializationVersion))));

      // downwards comp.
      if (saveState.Patch >= 0)
      {

        // mModel is not restored here and stays null. No hardware config handler is attached, and
        // Schedule keeps its default until Bind2Model supplies a model.
        mConfigEvent = (IConfiguredFlexRayFrame)info.GetValue("ConfiguredFrameEvent", typeof(IConfiguredFlexRayFrame));
        // The field is assigned directly, so loading does not call EnableFilter on any model.
        mEnabled = (bool)info.GetValue("Enabled", typeof(bool));
        mNullframeFlag = new FilterFlag(mConfigEvent.NullframeFlag);
        mDir = new Direction(mConfigEvent.DirFlag);
        mSyncFlag = new FilterFlag(mConfigEvent.SyncFlag);
        mStartupFlag = new FilterFlag(mConfigEvent.StartupFlag);
        mPPFlag = new FilterFlag(mConfigEvent.PPFlag);
        mChannelMask = new ChannelMask(mConfigEvent.ChannelMask);
        mChannel = mConfigEvent.ChannelNumber;
        mServiceType = new ServiceType(mConfigEvent.ServiceType);
        // With mModel null, this sets Name only and skips the database lookup for SendNode.
        UpdateData();
      }
    } //FrameFilter


    #endregion

    #region Serialization implementation

    /// <summary>
    /// Stores the configured event and the enabled state of this filter.
    /// </summary>
    /// <param name="info">used for storing data</param>
    /// <param name="context">Not used.</param>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Only the configured event and the enabled state are stored. The flag, mask, channel and
      // service type members are rebuilt from the event on load, so every setter must write its
      // value into mConfigEvent or it is lost.
      info.AddValue("ConfiguredFrameEvent", ConfigEvent);
      info.AddValue("Enabled", Enabled);
    }

    #endregion

    #endregion


    #region Dispose

    /// <summary> Implementation of IDisposable. </summary>
    public void Dispose()
    {
      this.Dispose(true);
      // Explicit disposal has already released everything, so the finalizer is not needed.
      GC.SuppressFinalize(this);
    } //Dispose


    /// <summary>
    /// Dispose unmanages resources of member.
    /// </summary>
    /// <param name="disposing">flag indicating whether method was called by Dispose()</param>
    protected virtual void Dispose(bool disposing)
    {
      // Repeated calls to Dispose do nothing after the first.
      if (!this._disposed)
      {
        // On the finalizer path the model and the configured event are not touched, because they
        // may already have been finalized.
        if (disposing)
        {
          // prevent updating from HardwareConfig
          mModel.Component.OnHardwareConfigChanged -= new EventHandler(Component_OnHardwareConfigChanged);
          if (mConfigEvent != null)
          {
            // The filter owns its configured event. After this, every property that reads
            // mConfigEvent throws NullReferenceException.
            mConfigEvent.Dispose();
            mConfigEvent = null;
          }
        }
        _disposed = true;
      }
    }

    /// <summary>
    /// Dispose unmanages resources of member.
    /// </summary>
    ~FrameFilter()
    {
      this.Dispose(false);
    }

    #endregion

  }
}
