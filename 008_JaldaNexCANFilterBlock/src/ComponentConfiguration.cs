/*
 * Holds the persistent settings of a filter block: filter mode, schema, overview pane visibility
 * and one view configuration per control type. It writes the mode and the enable state through to
 * the component's runtime hook. Setters that change saved settings mark the host configuration as
 * modified so that it gets saved. FilterMode, FilterEnabled and HookActivated dereference the
 * component given to SetComponent, so that call must come before them; only SetConfigurationDirty
 * tolerates a missing component. Serialization stores the mode, the schema, the pane flag and the
 * three view configurations, but not the visible tab or the enabled flag.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using JaldaNex.Serialization;

namespace JaldaNex.CAN.FilterBlock
{
  [Serializable]
  [Versionable(1, 0, 0)]
  class ComponentConfiguration : ISerializable
  {
    #region public Eventhandling declartions
    /// <summary>
    /// Encapsulates the <see cref="ComponentConfiguration" /> filter mode changed notification.
    /// </summary>
    /// <param name="sender">
    /// Sender of this event.
    /// </param>
    /// <param name="mode">
    /// The new operation mode.
    /// </param>
    public delegate void FilterSettingsChanged(object sender, OperationMode mode);
    ///<summary>
    ///<para>Indicates that the filter mode in <see cref="ComponentConfiguration" />  has been changed.</para>
    ///<para>Event arguments of changed value.</para>
    ///</summary>
    public event FilterSettingsChanged OnFilterSettingsChanged;
    #endregion


    public bool OverviewVisible
    {
      get
      {
        return mShowOverviewPane;
      }
      set
      {
        mShowOverviewPane = value;
        SetConfigurationDirty();
      }
    }

    public OperationMode FilterMode
    {
      get
      {
        return mFilterMode;
      }
      set
      {
        mFilterMode = value;
        // The hook blocks unconfigured traffic only in PassFilter mode; any other mode sets
        // BlockUnconfigured to false.
        mComponent.ApplicationInterface.Hook.BlockUnconfigured = (mFilterMode == OperationMode.PassFilter) ? true : false;

        if (OnFilterSettingsChanged != null)
        {
          OnFilterSettingsChanged(this, mFilterMode);
        }

        // Notify the application in order to request the saving of the remote component file.
        // Otherwise, the changes will get lost after restart.
        this.SetConfigurationDirty();
      }
    }

    public bool FilterEnabled
    {
      get
      {
        // The getter reads the hook, not mFilterEnabled, so callers see the hook's state.
        return mComponent.ApplicationInterface.Hook.BlockEnabled;
      }
      set
      {
        mFilterEnabled = value;
        mComponent.ApplicationInterface.Hook.BlockEnabled = mFilterEnabled;
      }
    }

    public bool HookActivated
    {
      get
      {
        return mComponent.ApplicationInterface.Hook.Activated;
      }
      set
      {
        mComponent.ApplicationInterface.Hook.Activated = value;
      }
    }

    public int VisibleTab
    {
      get
      {
        return mVisibleTabIndex; 
      }
      set
      {
        mVisibleTabIndex = value; 
      }
    }

    public FilterSchemaType SchemaType
    {
      get
      {
        return mSchema;
      }
    }

    /// <summary>
    /// Initialize fills this map with one entry each for the frame, ECU and event controls.
    /// </summary>
    Dictionary<ControlType, IControlConfiguration> mControlConfigurationMap;

    public ComponentConfiguration(FilterSchemaType schema)
    {
      mSchema = schema;
      Initialize();

    }

    void Initialize()
    {
      mFilterMode = OperationMode.PassFilter;
      mShowOverviewPane = true;

      mControlConfigurationMap = new Dictionary<ControlType, IControlConfiguration>();
      mControlConfigurationMap[ControlType.FrameControl] = new FrameControlConfiguration();
      mControlConfigurationMap[ControlType.ECUControl] = new ECUControlConfiguration();
      mControlConfigurationMap[ControlType.EventControl] = new EventControlConfiguration();
    }


    internal void SetComponent(FilterBlockComponent component)
    {
      mComponent = component;
    }

    /// <summary>
    /// Throws KeyNotFoundException for a control type that has no entry; Initialize provides
    /// FrameControl, ECUControl and EventControl.
    /// </summary>
    internal IControlConfiguration GetControlConfiguration(ControlType type)
    {
      return mControlConfigurationMap[type];
    }

    #region ISerializable Members
    protected ComponentConfiguration(SerializationInfo info, StreamingContext context)
    {
      // Initialize runs first so that the defaults (PassFilter, pane shown, fresh view
      // configurations) remain in place when the data below is skipped.
      Initialize();

      SerializationVersion sVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

      // A negative Patch in the stored version makes the constructor keep only those defaults.
      if (sVersion.Patch < 0)
      {
        return;
      }

      mFilterMode = (OperationMode)(int)  info.GetValue("Mode",         typeof(int));
      mSchema     = (FilterSchemaType)(uint)info.GetValue("Schema",       typeof(uint));
      mShowOverviewPane                   = (bool)info.GetValue("OverviewPane", typeof(bool));
      
      IControlConfiguration frmeView      = (IControlConfiguration)info.GetValue("FrameView", typeof(IControlConfiguration));
      IControlConfiguration idView  = (IControlConfiguration)info.GetValue("ECUView",      typeof(IControlConfiguration));
      IControlConfiguration evntView      = (IControlConfiguration)info.GetValue("EventView",    typeof(IControlConfiguration));

      // Each view is stored under its own Type rather than under the key it was saved with, and
      // replaces the default created by Initialize.
      mControlConfigurationMap[frmeView.Type] = frmeView;
      mControlConfigurationMap[idView.Type] = idView;
      mControlConfigurationMap[evntView.Type] = evntView;
        
    }

    internal void SetConfigurationDirty()
    {
      // Nothing is marked until SetComponent has been called.
      if (mComponent != null)
      {
        mComponent.ApplicationInterface.Application.Configuration.SetModified();
      }
    }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("Mode",         (int)mFilterMode);
      info.AddValue("Schema",       (uint)mSchema);
      info.AddValue("OverviewPane", mShowOverviewPane);

      info.AddValue("FrameView", mControlConfigurationMap[ControlType.FrameControl]);
      info.AddValue("ECUView", mControlConfigurationMap[ControlType.ECUControl]);
      info.AddValue("EventView", mControlConfigurationMap[ControlType.EventControl]);
    }

    #endregion

    bool mShowOverviewPane;
    OperationMode mFilterMode;
    bool mFilterEnabled;
    int  mVisibleTabIndex;
    FilterSchemaType mSchema;    
    FilterBlockComponent mComponent;
  }
}
