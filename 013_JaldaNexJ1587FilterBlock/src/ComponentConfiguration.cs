using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using JaldaNex.Serialization;

namespace JaldaNex.J1587.FilterBlock
{
  /// <summary>
  /// Persisted view and filter settings of the block: filter mode, overview pane visibility and
  /// the view configurations of the parameter and node controls.
  /// </summary>
  [Serializable]
  [Versionable(1, 0, 0)]
  internal class ComponentConfiguration : ISerializable
  {
    #region public Eventhandling declartions
    /// <summary>
    /// Encapsulates the <see cref="ComponentConfiguration" /> filter mode changed notification.
    /// </summary>
    /// <param name="sender">Sender of this event.</param>
    /// <param name="mode">The new operation mode.</param>
    public delegate void FilterSettingsChanged(object sender, OperationMode mode);

    /// <summary>
    /// Indicates that the filter mode in <see cref="ComponentConfiguration" /> has been changed.
    /// </summary>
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
        // In pass-filter mode, unconfigured traffic is blocked. In block-filter mode it passes.
        mComponent.ApplicationInterface.Hook.BlockUnconfigured = mFilterMode == OperationMode.PassFilter;

        if (OnFilterSettingsChanged != null)
        {
          OnFilterSettingsChanged(this, mFilterMode);
        }

        SetConfigurationDirty();
      }
    }

    public bool FilterEnabled
    {
      get
      {
        return mComponent.ApplicationInterface.Hook.BlockEnabled;
      }
      set
      {
        mComponent.ApplicationInterface.Hook.BlockEnabled = value;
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

    public ComponentConfiguration()
    {
      Initialize();
    }

    /// <summary>
    /// Every control type gets a default configuration, so GetControlConfiguration never misses a key.
    /// </summary>
    void Initialize()
    {
      mFilterMode = OperationMode.PassFilter;
      mShowOverviewPane = true;

      mControlConfigurationMap = new Dictionary<ControlType, IControlConfiguration>();
      mControlConfigurationMap[ControlType.ParameterControl] = new ParameterControlConfiguration();
      mControlConfigurationMap[ControlType.NodeControl] = new NodeControlConfiguration();
    }

    internal void SetComponent(FilterBlockComponent component)
    {
      mComponent = component;
    }

    internal IControlConfiguration GetControlConfiguration(ControlType type)
    {
      return mControlConfigurationMap[type];
    }

    /// <summary>
    /// Tells the host that the configuration has to be saved; does nothing before SetComponent.
    /// </summary>
    internal void SetConfigurationDirty()
    {
      if (mComponent != null)
      {
        mComponent.ApplicationInterface.Application.Configuration.SetModified();
      }
    }

    #region ISerializable Members
    protected ComponentConfiguration(SerializationInfo info, StreamingContext context)
    {
      Initialize();

      SerializationVersion sVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

      if (sVersion.Patch < 0)
      {
        return;
      }

      mFilterMode = (OperationMode)(int)info.GetValue("Mode", typeof(int));
      mShowOverviewPane = (bool)info.GetValue("OverviewPane", typeof(bool));
      mVisibleTabIndex = (int)info.GetValue("VisibleTab", typeof(int));

      IControlConfiguration parameterView = (IControlConfiguration)info.GetValue("ParameterView", typeof(IControlConfiguration));
      IControlConfiguration nodeView = (IControlConfiguration)info.GetValue("NodeView", typeof(IControlConfiguration));

      mControlConfigurationMap[parameterView.Type] = parameterView;
      mControlConfigurationMap[nodeView.Type] = nodeView;
    }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("Mode", (int)mFilterMode);
      info.AddValue("OverviewPane", mShowOverviewPane);
      info.AddValue("VisibleTab", mVisibleTabIndex);

      info.AddValue("ParameterView", mControlConfigurationMap[ControlType.ParameterControl]);
      info.AddValue("NodeView", mControlConfigurationMap[ControlType.NodeControl]);
    }
    #endregion

    Dictionary<ControlType, IControlConfiguration> mControlConfigurationMap;
    bool mShowOverviewPane;
    OperationMode mFilterMode;
    int mVisibleTabIndex;
    FilterBlockComponent mComponent;
  }
}
