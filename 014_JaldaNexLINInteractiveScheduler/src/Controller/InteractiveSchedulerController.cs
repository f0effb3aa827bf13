/*
 * Hosts the LIN interactive scheduler inside the host application. Both constructors run
 * InitializeController, which builds the network manager, the command manager and the main view.
 * The measurement calls init, start, stop and end are passed to the network manager, and the
 * controller tracks whether a measurement is running. A native configuration object can be
 * attached at any time; it receives the CAPL filter settings, and its selection events combine
 * with Activated to drive ActivatedAndSelected and its change event. Edits to the network or
 * settings data mark the application's configuration as modified, and Dispose detaches the
 * handlers and releases every part the controller owns.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Runtime.Serialization;

using JaldaNex;
using JaldaNex.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Controller;
using JaldaNex.LIN.InteractiveScheduler.View.Controls;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Helper;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.LIN.InteractiveScheduler.Model;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement;
using JaldaNex.Miscellaneous.InteractiveGenerator;
using JaldaNex.LIN.InteractiveScheduler.Controller.NetworkManagement;
using JaldaNex.LIN.InteractiveScheduler.Controller.NetworkManagement.Interfaces;
using CANoe = ZenraRo;

namespace JaldaNex.LIN.InteractiveScheduler.Controller
{
  /// <summary>
  /// Only Application and Data are kept in the base property list; members marked IgnoreDataMember
  /// are rebuilt by InitializeController after construction or deserialization.
  /// </summary>
  [Serializable]
  [Versionable(1, 0, 0)]
  internal class InteractiveSchedulerController : SerializablePropertyList, IMeasurementClient,
                                                  ILINInteractiveScheduler, IInteractiveGenerator
  {
    #region EventDefs
    public event EventHandler IsMeasurementRunningChanged;
    #endregion

    #region Attributes
    private NetworkManager mNetworkManager;
    private InteractiveCommandManager mCommandManager;
    private bool mIsMeasurementRunning;
    private bool mActivated;
    /// <summary>
    /// Caches Activated &amp;&amp; Selected so ActivatedAndSelectedChanged fires only when the
    /// combined value actually changes.
    /// </summary>
    private bool mActivatedAndSelected;
    #endregion

    #region Decleration
    public event EventHandler ActivatedAndSelectedChanged;

    [IgnoreDataMember]
    public bool Activated
    {
      get { return mActivated; }
      set
      {
        mActivated = value;
        // Every change to Activated recomputes the combined flag; its setter stays silent when the
        // result is unchanged.
        ActivatedAndSelected = Activated && Selected;
      }
    }

    [IgnoreDataMember]
    public bool Selected
    {
      get
      {
        // Under CANoe this is always true; otherwise it needs an attached native configuration
        // that reports the node as selected, and a null configuration gives false.
        return IsCANoe ||
               (NativeConfiguration != null && NativeConfiguration.IsSelectedCANalyzerSimulationNode);
      }
    }

    [IgnoreDataMember]
    public bool ActivatedAndSelected
    {
      get { return mActivatedAndSelected; }
      private set
      {
        if (mActivatedAndSelected == value)
          return;
        mActivatedAndSelected = value;
        if (ActivatedAndSelectedChanged != null)
          ActivatedAndSelectedChanged(this, EventArgs.Empty);
      }
    }

    public IApplication Application
    {
      // Stored under the key "Application" in the base property list, so this value is what
      // serialization saves and restores.
      get { return GetPropertyValue<IApplication>("Application"); }
      protected set { SetPropertyValue(value, "Application"); }
    }

    public InteractiveSchedulerDataModel Data
    {
      get { return GetPropertyValue<InteractiveSchedulerDataModel>("Data"); }
      protected set { SetPropertyValue(value, "Data"); }
    }

    [IgnoreDataMember]
    public bool IsCANoe { get; private set; }

    [IgnoreDataMember]
    public bool IsMeasurementRunning
    {
      get { return mIsMeasurementRunning; }
      set
      {
        // Setting the same value twice raises no event, so two StartMeasurement calls in a row
        // notify listeners only once.
        if (value == mIsMeasurementRunning)
          return;
        mIsMeasurementRunning = value;
        if (IsMeasurementRunningChanged != null)
          IsMeasurementRunningChanged(this, EventArgs.Empty);
      }
    }

    [IgnoreDataMember]
    public bool IsReadOnly { get; private set; }

    [IgnoreDataMember]
    public InteractiveSchedulerMainViewControl MainView { get; private set; }
    [IgnoreDataMember]
    public ILINInteractiveSchedulerNativeConfiguration NativeConfiguration { get; private set; }

    [IgnoreDataMember]
    public INetworkManager NetworkManager { get { return mNetworkManager; } }
    #endregion

    /// <summary>
    /// C'tor
    /// </summary>
    /// <param name="application">Current application</param>
    public InteractiveSchedulerController(IApplication application)
    {
      Application = application;
      Data = new InteractiveSchedulerDataModel();
      // Data must exist before InitializeController runs, because that method hands it to the main
      // view and subscribes to its Networks and Settings.
      InitializeController();
    }

    /// <summary>
    /// C'tor for serialisation
    /// </summary>
    /// <param name="info">information for serialization</param>
    /// <param name="context">serialization context</param>
    protected InteractiveSchedulerController(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      // Application and Data are already restored by the base constructor, which
      // InitializeController needs because it reads Application.Options and Data.
      InitializeController();
    }

    #region Controller

    public void EndMeasurement()
    {
      if (mNetworkManager != null)
        mNetworkManager.EndMeasurement();
    }

    public bool HelpRequested()
    {
      // Always returns false, so help requests are never handled here.
      return false;
    }

    public void InitMeasurement()
    {
      if (mNetworkManager != null)
        mNetworkManager.InitMeasurement();
    }

    public void StartMeasurement()
    {
      if (mNetworkManager != null)
        mNetworkManager.StartMeasurement();
      // The running flag is set even when no network manager exists.
      IsMeasurementRunning = true;
    }

    public void StopMeasurement()
    {
      if (mNetworkManager != null)
        mNetworkManager.StopMeasurement();
      IsMeasurementRunning = false;
    }

    public void SetInteractiveSchedulerNativeConfiguration(ILINInteractiveSchedulerNativeConfiguration configuration)
    {
      // Unsubscribes from the previous configuration so it can no longer call this controller's
      // handlers after it is replaced.
      if (NativeConfiguration != null)
      {
        NativeConfiguration.AssignedSimulationNetworkChanged -= NativeConfiguration_AssignedSimulationNetworkChanged;
        NativeConfiguration.IsSelectedCANalyzerSimulationNodeChanged -= NativeConfiguration_IsSelectedCANalyzerSimulationNodeChanged;
      }

      NativeConfiguration = configuration;
      // Selected depends on NativeConfiguration, so the combined flag must be recomputed after
      // every assignment.
      ActivatedAndSelected = Activated && Selected;

      if (MainView != null)
        MainView.Invalidate();

      // A null configuration, which Dispose also passes, stops here, after the old handlers are
      // removed and the flag is recomputed.
      if (NativeConfiguration == null)
        return;

      if (Data != null)
      {
        // Pushes the CAPL filter settings currently stored in Data to the new configuration, then
        // lets the network manager update the native master simulation channel.
        SetCaplCommandFilters(Data.Settings.CaplFilterSettings.FilterCaplSchedulerCommands, Data.Settings.CaplFilterSettings.FilterCaplMasterCommands);
        if (mNetworkManager != null)
          mNetworkManager.UpdateNativeMasterSimulationChannel();
      }
      NativeConfiguration.AssignedSimulationNetworkChanged += NativeConfiguration_AssignedSimulationNetworkChanged;
      NativeConfiguration.IsSelectedCANalyzerSimulationNodeChanged += NativeConfiguration_IsSelectedCANalyzerSimulationNodeChanged;
    }

    #endregion

    #region InteractiveGenerator
    public IList<ICommand> GetInitialConfigurationCommands()
    {
      // Network states are reset before the initial commands are collected; without a command
      // manager an empty list is returned.
      if (mNetworkManager != null)
        mNetworkManager.ResetNetworkStates();

      if (mCommandManager != null)
        return mCommandManager.GetInitialRuntimeConfigurationCommands();

      return new List<ICommand>();
    }

    public void SetCommandInterface(ICommandInterface commandInterface)
    {
      if (mCommandManager != null)
        mCommandManager.SetRuntimeCommandInterface(commandInterface);
    }

    public void SetCaplCommandFilters(bool filterSchedulerCommands, bool filterMasterCommands)
    {
      if (NativeConfiguration != null)
        NativeConfiguration.SetCaplCommandFilters(filterSchedulerCommands, filterMasterCommands);
    }
    #endregion

    #region Util
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Handlers are detached before the owned parts are disposed and set to null.
        Data.Networks.PropertyChanged -= ConfigurationChanged;
        Data.Settings.PropertyChanged -= ConfigurationChanged;
        if (Application != null)
          Application.Options.OptionsChanged -= Application_OptionsChanged;

        if (mNetworkManager != null)
        {
          mNetworkManager.Dispose();
          mNetworkManager = null;
        }

        if (MainView != null)
        {
          MainView.Dispose();
          MainView = null;
        }

        if (mCommandManager != null)
        {
          mCommandManager.Dispose();
          mCommandManager = null;
        }

        if (Data != null)
        {
          Data.Dispose();
          Data = null;
        }
        // Detaches the native configuration's events and recomputes ActivatedAndSelected, which
        // then stays true only under CANoe.
        SetInteractiveSchedulerNativeConfiguration(null);
      }
      base.Dispose(disposing);
    }

    private void InitializeController()
    {
      // Product detection uses the runtime type of Application; read-only mode applies only to
      // CANoe when IsCANoePex is set.
      IsCANoe = Application is CANoe.IApplication;
      IsReadOnly = IsCANoe && ((CANoe.IApplication)Application).IsCANoePex;
      // At this point NativeConfiguration is still null, so ActivatedAndSelected can only become
      // true under CANoe.
      Activated = true;

      LocalizationHelper.SetProduct(IsCANoe);

      Application.Options.OptionsChanged += Application_OptionsChanged;

      // Both managers receive this controller, and the command manager must exist before the main
      // view, which is built from it.
      mNetworkManager = new NetworkManager(this);
      mCommandManager = new InteractiveCommandManager(this);
      MainView = new InteractiveSchedulerMainViewControl(Data, mCommandManager);
      MainView.SetNumberFormat(Application.Options.HexadecimalNumberDisplay);

      Data.Networks.PropertyChanged += ConfigurationChanged;
      Data.Settings.PropertyChanged += ConfigurationChanged;
    }

    private void Application_OptionsChanged(object sender, EventArgs e)
    {
      // Re-applies the hexadecimal display option whenever the application options change.
      MainView.SetNumberFormat(Application.Options.HexadecimalNumberDisplay);
    }

    private void ConfigurationChanged(object sender, PropertyChangedEventArgs e)
    {
      var changedEvent = e as ExtendedPropertyChangedEventArgs;

      if (Application != null)
      {
        // Plain PropertyChangedEventArgs always count as modifications; extended arguments count
        // only when ModifiesConfiguration is true.
        if (changedEvent == null || changedEvent.ModifiesConfiguration)
          Application.Configuration.SetModified();
      }
    }

    private void NativeConfiguration_AssignedSimulationNetworkChanged(object sender, EventArgs e)
    {
      // When the assigned simulation network changes, the network manager reloads its network
      // configuration.
      if (mNetworkManager != null)
        mNetworkManager.RefreshNetworkConfiguration();
    }

    private void NativeConfiguration_IsSelectedCANalyzerSimulationNodeChanged(object sender, EventArgs e)
    {
      // The selection state feeds Selected, so the combined flag is recomputed and may raise its
      // event.
      ActivatedAndSelected = Activated && Selected;
    }
    #endregion
  }
}
