/*
 * Connects a CAN filter block to its host application. It gets a runtime hook from the
 * application, holds the ComponentConfiguration and the FilterBlockComponent, and forwards host
 * events and measurement calls to that component. A block is built either fresh, taking its schema
 * from the hook, or from serialized data, which restores the application, the configuration and
 * the saved filters before the component is created. In both paths Application, Hook and the
 * configuration are assigned before the FilterBlockComponent is constructed with this proxy, and
 * event handlers are attached last. Dispose detaches the handlers, then disposes the component and
 * finally the hook.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex.Serialization;
using JaldaNex.CAN.FilterBlock.Misc;

namespace JaldaNex.CAN.FilterBlock
{
  [Serializable]
  [Versionable(1, 0, 0)]
  [RequiredApplicationVersion(75)]
  public class ApplicationProxy : IControlProvider, ISerializable, ICANFilterBlock
  {
    /* ----------------------------------- */
    /* *  ApplicationProxy()             * */
    /* ----------------------------------- */
    public ApplicationProxy(IApplication application)
    {
      Application = application;
      // The cast throws InvalidCastException if the host application does not implement
      // ICANApplication; the hook is handed this proxy.
      Hook = ((ICANApplication)Application).CreateCANFilterBlockHook(this);

      uint schema = Hook.SchemaType;
      // The hook's raw uint schema is cast straight to FilterSchemaType with no range check, so an
      // undefined value becomes an unnamed enum value.
      FilterSchemaType schemaType = (FilterSchemaType)schema;
      mConfiguration = new ComponentConfiguration(schemaType);

      mComponent = new FilterBlockComponent(this);
      // A fresh block starts with an event filter, whereas the deserializing constructor loads the
      // saved filters instead.
      mComponent.Model.CreateEventFilter();

      InitializeEventHandlers();
    }
    /* ----------------------------------- */
    /* *  ApplicationProxy()             * */
    /* ----------------------------------- */
    protected ApplicationProxy(SerializationInfo info, StreamingContext context)
    {
      SerializationVersion sVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

      Application     = (IApplication)          info.GetValue("Application",   typeof(IApplication));
      mConfiguration  = (ComponentConfiguration)info.GetValue("Configuration", typeof(ComponentConfiguration));

      // FiltersCount is the number GetObjectData wrote, so keys run from Filter_0 up to
      // Filter_(FiltersCount-1); a count of zero or less reads nothing, and null entries are
      // dropped rather than kept as gaps.
      int fcounter = (int)info.GetValue("FiltersCount", typeof(int));
      if (fcounter > 0)
      {
        for (int i = 0; i < fcounter; ++i)
        {
          IConfiguredFilter filter = (IConfiguredFilter)info.GetValue("Filter_" + i.ToString(), typeof(IConfiguredFilter));

          if (filter != null)
          {
            mSerializedFilters.Add(filter);
          }
        }
      }

      // The hook is not serialized; it is recreated from the restored application.
      Hook = ((ICANApplication)Application).CreateCANFilterBlockHook(this);

      // Data whose Configuration entry is null falls back to a CAN-schema configuration with
      // default settings.
      if (mConfiguration == null)
      {
        mConfiguration = new ComponentConfiguration(FilterSchemaType.CAN);
      }

      mComponent = new FilterBlockComponent(this);
      // LoadSerializedFilters runs after mSerializedFilters has been filled above; the component
      // reaches that list through SerializedFilters.
      mComponent.Model.LoadSerializedFilters();

      InitializeEventHandlers();
    }

    /* ----------------------------------- */
    /* *  InitializeEventHandlers()      * */
    /* ----------------------------------- */
    void InitializeEventHandlers()
    {
      Application.Database.DatabaseChanged    += new Database.DatabaseChangedEventHandler(Database_DatabaseChanged);
      Application.Configuration.ConfigurationOpened += new EventHandler(Configuration_ConfigurationOpened);
      Application.Configuration.ChannelConfigurationChanged += new EventHandler(Configuration_ChannelConfigurationChanged);
      Application.Configuration.CommitPendingActions += new EventHandler(Configuration_CommitPendingActions);
      // mApplication is the backing field of Application, so this is the same application object
      // as in the lines above.
      mApplication.Options.OptionsChanged     += new EventHandler(Options_OptionsChanged);
      Hook.ActivatedChanged                   += new EventHandler<IRuntimeHook.FunctionBlockActivatedChangedEventArgs>(Hook_ActivatedChanged);
    }
    /* ----------------------------------- */
    /* *  UninitializeEventHandlers()    * */
    /* ----------------------------------- */
    void UninitializeEventHandlers()
    {
      // Removing with a new delegate works because delegates compare equal when they share target
      // and method; this list mirrors InitializeEventHandlers and must stay in step with it.
      Application.Database.DatabaseChanged    -= new Database.DatabaseChangedEventHandler(Database_DatabaseChanged);
      Application.Configuration.ConfigurationOpened -= new EventHandler(Configuration_ConfigurationOpened);
      Application.Configuration.ChannelConfigurationChanged -= new EventHandler(Configuration_ChannelConfigurationChanged);
      Application.Configuration.CommitPendingActions -= new EventHandler(Configuration_CommitPendingActions);
      mApplication.Options.OptionsChanged     -= new EventHandler(Options_OptionsChanged);
      Hook.ActivatedChanged                   -= new EventHandler<IRuntimeHook.FunctionBlockActivatedChangedEventArgs>(Hook_ActivatedChanged);
    }
    /* ----------------------------------- */
    /* *  Configuration_CommitPendingActions() * */
    /* ----------------------------------- */
    void Configuration_CommitPendingActions(object sender, EventArgs e)
    {
      // A host commit of pending actions is republished to this block's PostEditor subscribers,
      // with this proxy as sender.
      if (PostEditor != null)
      {
        PostEditor(this, EventArgs.Empty);
      }
    }
    /* ----------------------------------- */
    /* *  Database_DatabaseChanged()     * */
    /* ----------------------------------- */
    void Database_DatabaseChanged()
    {
      mComponent.DatabaseChanged();
    }
    /* ----------------------------------- */
    /* *  Configuration_ConfigurationOpened() * */
    /* ----------------------------------- */
    void Configuration_ConfigurationOpened(object sender, EventArgs e)
    {
      mComponent.ConfigurationOpened();
    }
    /* ----------------------------------- */
    /* *  Configuration_ChannelConfigurationChanged() * */
    /* ----------------------------------- */
    void Configuration_ChannelConfigurationChanged(object sender, EventArgs e)
    {
      mComponent.ConfigurationChanged();
    }
    /* ----------------------------------- */
    /* *  Options_OptionsChanged()       * */
    /* ----------------------------------- */
    void Options_OptionsChanged(object sender, EventArgs e)
    {
      // Options changes are treated like channel configuration changes and reach the same
      // ConfigurationChanged call.
      mComponent.ConfigurationChanged();
    }
    /* ----------------------------------- */
    /* *  Hook_ActivatedChanged()        * */
    /* ----------------------------------- */
    void Hook_ActivatedChanged(object sender, IRuntimeHook.FunctionBlockActivatedChangedEventArgs e)
    {
      mComponent.SetActiveComponent(e.Activated);
    }

    /* ----------------------------------- */
    /* *  GetNetworkName()               * */
    /* ----------------------------------- */
    public string GetNetworkName(int appChannel)
    {
      // The int channel is cast to uint and paired with BusType.CAN before the host resolves the
      // network name.
      ApplicationChannel canChannel = new ApplicationChannel((uint)appChannel, BusType.CAN);
      return mApplication.Configuration.GetNetworkName(canChannel);
    }

    /* ----------------------------------- */
    /* *  Control                 * */
    /* ----------------------------------- */
    public System.Windows.Forms.Control Control
    {
      get
      {
        return mComponent.Control;
      }
    }


    /* ----------------------------------- */
    /* *  Application                    * */
    /* ----------------------------------- */
#region IRuntimeComponent Members
    public IApplication Application
    {
      get
      {
        return mApplication;
      }
      private set
      {
        mApplication = value;
      }
    }

    public void Dispose()
    {
      // Handlers are detached first, so no host event reaches the component while it or the hook
      // is being disposed.
      UninitializeEventHandlers();
      mComponent.Dispose();
      Hook.Dispose();
    }

    IApplication mApplication;
#endregion

#region ISerializable Members
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      SerializationVersion version = null;
      // Saving requires the streaming context to carry a SerializationVersion; any other context
      // throws ArgumentOutOfRangeException before anything is written.
      if (context.Context is SerializationVersion)
      {
        version = (SerializationVersion)context.Context;
      }
      else
      {
        throw new ArgumentOutOfRangeException(ResourceStringCache.cannotSaveText, "context");
      }

      info.AddValue("Application", mApplication);
      info.AddValue("Configuration", mConfiguration);

      int counter = 0;
      // Only filters compatible with the target version are written, and counter advances only for
      // those, so keys stay contiguous: for filters A (compatible), B (not) and C (compatible) the
      // output is Filter_0 = A, Filter_1 = C and FiltersCount = 2.
      foreach (IConfiguredFilter filter in mComponent.Model.GetDynamicFilters())
      {
        if (filter.IsCompatibleWithVersion(version))
        {
          info.AddValue("Filter_" + counter.ToString(), filter);
          counter++;
        }
      }

      info.AddValue("FiltersCount", counter);
    }
#endregion

#region IRuntimeProvider Members
    public IRuntimeHook RuntimeHook
    {
      get
      {
        return Hook;
      }
    }

    public bool Activate
    {
      // The assigned value is discarded; nothing in this class stores it.
      set {  /* IGNORE */ }
    }
#endregion

#region IMeasurementClient Members
    public void InitMeasurement()
    {
      mComponent.MeasurementInit();
    }


    [ThreadSafe]
    public void StartMeasurement()
    {
      mComponent.MeasurementStart();
    }


    [ThreadSafe]
    public void StopMeasurement()
    {
      mComponent.MeasurementStop();
    }

    public void EndMeasurement()
    {
      mComponent.MeasurementEnd();
    }

    /// <summary>
    /// Shows the component's help page and always reports the request as handled.
    /// </summary>
    public bool HelpRequested()
    {
      mComponent.ShowHelpPage();
      return true;
    }

    public bool IsActivateAllowedWhileRunning
    {
      get { return true; }
    }

#endregion

#region ICANFilterBlock Members
    public string ShortName
    {
      get { return "CFB"; }
    }

    public ICANFilterBlockHook Hook
    {
      get
      {
        return mHook;
      }
      private set
      {
        mHook = value;
      }
    }

    internal ComponentConfiguration ComponentConfiguration
    {
      get
      {
        return mConfiguration;
      }
    }

    internal System.Collections.Generic.List<IConfiguredFilter> SerializedFilters
    {
      get { return mSerializedFilters; }
    }

    public event EventHandler PostEditor;

    /// <summary>
    /// Explicit interface implementation, so the configuration is reachable as Configuration only
    /// through an ICANFilterBlock reference; inside the assembly, ComponentConfiguration returns
    /// the same field.
    /// </summary>
    ComponentConfiguration ICANFilterBlock.Configuration { get { return mConfiguration; } }

#endregion

    FilterBlockComponent mComponent;
    /// <summary>
    /// Filled in this class only by the deserializing constructor; it stays empty for a freshly
    /// built block.
    /// </summary>
    System.Collections.Generic.List<IConfiguredFilter> mSerializedFilters = new System.Collections.Generic.List<IConfiguredFilter>();
    ICANFilterBlockHook mHook = null;
    ComponentConfiguration mConfiguration = null;
  }
}
