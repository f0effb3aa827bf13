/*
 * Wraps one J1587 filter block around the application proxy it is given. The constructor reads the
 * component configuration and the J1708 network dictionary from the proxy, builds the FilterModel,
 * and switches on blocking in the proxy's hook. The host's lifecycle notifications arrive through
 * the internal methods, such as MeasurementInit, DatabaseChanged and ConfigurationOpened. Those
 * methods update the running or active flags and re-raise the notification as an event, and
 * FilterModel subscribes to several of these events. The window control is created on first use,
 * and Dispose releases the configured event of every filter the model holds.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace JaldaNex.J1587.FilterBlock
{
  internal class FilterBlockComponent : IDisposable
  {
    #region Events
    
    public event EventHandler OnMeasurementInit;
    public event EventHandler OnMeasurementEnd;
    public event EventHandler OnDatabaseChanged;
    public event EventHandler OnHardwareConfigChanged;
    public event EventHandler OnConfigurationOpened;
    public event EventHandler OnConfigurationChanged;
    public event EventHandler ComponentActiveStateChanged;

    #endregion

    #region Data Fields

    private UserControl mWindowControl;
    private bool mIsFilterActive;
    private bool mMeasurementRunning;
    private ApplicationProxy mAppProxy;
    private FilterModel mFilterModel;
    private ComponentConfiguration mConfiguration;
    private INetworkDictionary mJ1708Dictionary;

    #endregion

    #region Construction / Destruction

    #region Construction

    /// <summary>
    /// Creates the component of the given proxy: its configuration, the filter model and the
    /// J1708 node names of the host.
    /// </summary>
    public FilterBlockComponent(ApplicationProxy appProxy)
    {
      // The proxy must be stored first, because every following step of the constructor reads from
      // ApplicationInterface.
      ApplicationInterface = appProxy;

      mConfiguration = ApplicationInterface.ComponentConfiguration;
      // SetComponent runs before the model is built, so the configuration already knows its
      // component by the time FilterModel subscribes to its filter-settings event.
      mConfiguration.SetComponent(this);
      // The explicit cast throws InvalidCastException if the host application does not implement
      // IJ1587Application.
      mJ1708Dictionary = ((IJ1587Application)ApplicationInterface.Application).J1708NetworkDictionary;

      // FilterModel's constructor subscribes to this component's events and to
      // ComponentConfiguration, so it can only run after mConfiguration has been assigned above.
      this.Model = new FilterModel(this);
      ApplicationInterface.Hook.BlockEnabled = true;
      // Unconfigured traffic is blocked exactly in pass-filter mode.
      ApplicationInterface.Hook.BlockUnconfigured = mConfiguration.FilterMode == OperationMode.PassFilter;
    }

    /// <summary>
    /// Always returns the invariant culture; the backing field is static and has no setter.
    /// </summary>
    public static System.Globalization.CultureInfo Culture
    {
      get
      {
        return mCulture;
      }
    }

    private static System.Globalization.CultureInfo mCulture = System.Globalization.CultureInfo.InvariantCulture;

    /// <summary>
    /// Creates MainControl for this component on the first read and returns that same instance on
    /// every later read. A model warning box parented to Control can therefore be what first
    /// creates the window.
    /// </summary>
    internal System.Windows.Forms.UserControl Control
    {
      get
      {
        if (mWindowControl == null)
        {
          mWindowControl = new MainControl(this);
        }

        return mWindowControl;
      }
    }

    #endregion

    #region Dispose

    /// <summary>
    /// Disposes the configured event of every parameter filter and then every node filter. The
    /// model's lists themselves are left as they are.
    /// </summary>
    public void Dispose()
    {
      foreach (IConfiguredParameterFilter filter in Model.ParameterFilters)
      {
        filter.ConfigEvent.Dispose();
      }

      foreach (IConfiguredNodeFilter filter in Model.NodeFilters)
      {
        filter.ConfigEvent.Dispose();
      }
    }

    #endregion

    #endregion

    #region Properties

    public bool IsActive
    {
      get
      {
        return mIsFilterActive;
      }
      private set
      {
        mIsFilterActive = value;
      }
    }

    public bool MeasurementRunning
    {
      get
      {
        return mMeasurementRunning;
      }
      private set
      {
        mMeasurementRunning = value;
      }
    }

    public ApplicationProxy ApplicationInterface
    {
      get
      {
        return mAppProxy;
      }
      set
      {
        mAppProxy = value;
      }
    }

    public FilterModel Model
    {
      get
      {
        return mFilterModel;
      }
      private set
      {
        mFilterModel = value;
      }
    }

    internal ComponentConfiguration ComponentConfiguration
    {
      get
      {
        return mConfiguration;
      }
    }

    internal INetworkDictionary J1708Dictionary
    {
      get
      {
        return mJ1708Dictionary;
      }
    }

    #endregion

    #region Methods
    
    #region Event Handlers

    /// <summary>
    /// Writes the field directly instead of using the private IsActive setter, then notifies
    /// subscribers. The null check lets the method run when nobody has subscribed.
    /// </summary>
    internal void SetActiveComponent(bool state)
    {
      mIsFilterActive = state;

      if (ComponentActiveStateChanged != null)
      {
        ComponentActiveStateChanged(this, EventArgs.Empty);
      }
    }
    
    /// <summary>
    /// The flag is set before the event is raised, so handlers already see MeasurementRunning as
    /// true.
    /// </summary>
    internal void MeasurementInit()
    {
      MeasurementRunning = true;

      if( OnMeasurementInit != null )
      {
        OnMeasurementInit( this, new EventArgs() );
      }
    }

    internal void MeasurementStart()
    {

    }

    internal void MeasurementStop()
    {

    }

    /// <summary>
    /// The flag is cleared before OnMeasurementEnd is raised, so handlers already see the
    /// measurement as stopped.
    /// </summary>
    internal void MeasurementEnd()
    {
      MeasurementRunning = false;

      if( OnMeasurementEnd != null )
      {
        OnMeasurementEnd( this, new EventArgs() );
      }
    }

    internal void DatabaseChanged()
    {
      if( OnDatabaseChanged != null )
      {
        OnDatabaseChanged( this, new EventArgs() );
      }
    }

    internal void ConfigurationOpened()
    {
      if( OnConfigurationOpened != null )
      {
        OnConfigurationOpened( this, new EventArgs() );
      }
    }

    internal void SetModified()
    {
      ApplicationInterface.Application.Configuration.SetModified();
    }

    /// <summary>
    /// Returns the number of J1708 channels the host configuration reports.
    /// </summary>
    internal int GetConfiguredChannels()
    {
      return ApplicationInterface.Application.Configuration.GetChannels(BusType.BUS_J1708);
    }

    internal void ConfigurationChanged()
    {
      if( OnConfigurationChanged != null )
      {
        OnConfigurationChanged( this, new EventArgs() );
      }
    }

    /// <summary>
    /// Always reports success, whatever the host does with the help request.
    /// </summary>
    internal bool ShowHelpPage()
    {
      mAppProxy.Application.ShowHelp( 263u );

      return true;
    }

    internal bool ShowColumnConfigurationHelpPage()
    {
      mAppProxy.Application.ShowHelp( 264u );

      return true;
    }

    /// <summary>
    /// Re-raises the notification, and FilterModel answers it by refreshing every filter.
    /// </summary>
    internal void HardwareConfigChanged()
    {
      if(OnHardwareConfigChanged != null)
      {
        OnHardwareConfigChanged(this, new EventArgs());
      }
    }

    #endregion

    #endregion
 
  }
}
