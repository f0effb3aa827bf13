using System;
using System.Runtime.Serialization;

namespace JaldaNex.CAN.FilterBlock
{
  /// <summary>
  /// Handles the activation state of error frame filters with the filter list.
  /// </summary>
  [Serializable]
  [JaldaNex.Serialization.Versionable(1,0,0)]
  class EventFilter: IConfiguredEventFilter,
                          ISerializable 
  {
    #region Fields
    /// <summary>
    /// Indicates the activation state of the event filter.
    /// </summary>
    private ActivationFlag mEnabled;

    /// <summary>
    /// Generic filter name.
    /// </summary>
    private string mName;

    /// <summary>
    /// Holds a reference to model object.
    /// </summary>
    private FilterModel mModel;

    /// <summary>
    /// Holds a configured v-api event type reference.
    /// </summary>
    private IConfiguredEventType mConfigEventType;
    #endregion

    #region Public properties
    /// <summary>
    /// Gets or sets the filter activation state.
    /// </summary>
    public ActivationFlagPresenter Enabled
    {
      // Each read builds a new presenter around a copy of the flag, so changing the returned
      // object does not change this filter; assign Enabled instead.
      get { return new ActivationFlagPresenter(mEnabled); }
      set
      {
        mEnabled = value.Value;
        // The model is told before listeners are notified, so handlers of the property-changed
        // event already see the new state in the model.
        mModel.EnableFilter(this, mEnabled);
        NotifyPropertyChanged();
      }
    }

    /// <summary>
    /// Gets the filter name.
    /// </summary>
    public string Name
    {
      get { return mName; }
      private set { mName = value; }
    }

    /// <summary>
    /// Gets the event type.
    /// </summary>
    private int EventType
    {
      get { return mConfigEventType.EventType; }
    }
    #endregion

    #region Constructor
    /// <summary>
    /// Creates a CAN event filter inclusive a reference to the
    /// acquisition-dll API.
    /// </summary>
    /// <param name="confEvent">Configured event type reference.</param>
    /// <param name="model">Filter model.</param>
    public EventFilter(IConfiguredEventType confEvent, FilterModel model)
    {
      mModel = model;
      mConfigEventType = confEvent;
      // New filters start as Ignored until the user or a restored configuration sets them.
      mEnabled = ActivationFlag.Ignored;
      UpdateData();
    }
    #endregion

    #region Methods
    /// <summary>
    /// Notifies all listeners about changes in CAN event filter.
    /// </summary>
    public void NotifyPropertyChanged()
    {
      UpdateData();
      // Passing the filter without a property name tells listeners the whole entry may have
      // changed.
      mModel.EventFilters.FirePropertyChanged(this);
      // Marks the configuration as modified so the new state gets saved.
      mModel.SetDataDirty();
    }

    /// <summary>
    /// Method for checking compatibility/deprecation of this filter.
    /// </summary>
    /// <param name="version">Version to check.</param>
    /// <returns>Always true.</returns>
    public bool IsCompatibleWithVersion(JaldaNex.Serialization.SerializationVersion version)
    {
      return true;
    }

    /// <summary>
    /// Gets a v-api event type reference.
    /// </summary>
    public JaldaNex.IConfiguredEvent ConfigEvent
    {
      get { return mConfigEventType; }
    }

    /// <summary>
    /// Updates the event entry in the filter list.
    /// </summary>
    public void UpdateData()
    {
      // The name is always the error-frame text, whatever event type is configured.
      mName = TextResources.TEXT_FILTER_ERROR_FRAME;
    }

    /// <summary>
    /// Binds the events or the list item to the given filter model
    /// event filter collection.
    /// </summary>
    /// <param name="m">Model to bind to.</param>
    public void Bind2Model(FilterModel m)
    {
      mModel = m;
      // The model reference is set first, so code reached through AddEventFilter can already use
      // mModel.
      m.AddEventFilter(this);
    }

    /// <summary>
    /// Indicates clean up operation before removing the filter item.
    /// </summary>
    public void RemoveBinding()
    {
      // Only the event filter collection is told; mModel keeps its reference afterwards.
      mModel.EventFilters.RemoveFilter(this);
    }
    #endregion

    #region ISerializable implementation
    /// <summary>
    /// Deserializes an EventFilter object.
    /// </summary>
    /// <param name="info">Information about serialized data.</param>
    /// <param name="context">Streaming context from which the object is
    /// deserialized.</param>
    protected EventFilter(SerializationInfo info, StreamingContext context)
    {
      // The version is read only to gate the restore; GetObjectData never writes it, so it must
      // come from elsewhere, and a missing entry makes GetValue throw. A Patch below zero leaves
      // the event type null and the flag at its default.
      if (((JaldaNex.Serialization.SerializationVersion)info.GetValue("SerializationVersion", typeof(JaldaNex.Serialization.SerializationVersion))).Patch >= 0)
      {
        mConfigEventType = (IConfiguredEventType)info.GetValue("ConfiguredEventType", typeof(IConfiguredEventType));
        // The flag is stored as an int, so the cast restores it without checking that the value is
        // a defined ActivationFlag member.
        mEnabled = (ActivationFlag)info.GetValue("ActivationState", typeof(int));
        UpdateData();
      }
    }

    /// <summary>
    /// Serializes this instance into the provided serialization 
    /// information object.
    /// </summary>
    /// <param name="info">Provided serialization information object.</param>
    /// <param name="context">Context provided for serialization.</param>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Only the event type and the activation state are saved; the model reference is not, so a
      // restored filter has no model until Bind2Model runs, and setting Enabled before that fails.
      info.AddValue("ConfiguredEventType", ConfigEvent);
      info.AddValue("ActivationState", (int)mEnabled);
    }
    #endregion
  }
}
