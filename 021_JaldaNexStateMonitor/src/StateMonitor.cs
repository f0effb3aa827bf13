/*
 * Hosts the state monitor inside an application: it is built either from an application object or
 * from a saved configuration, and both paths run InitStateMonitor to create the hook, the database
 * and system-variable managers and the core component, and to subscribe to option, configuration
 * and simulation-setup events. Signals read back from a saved configuration are held in a pending
 * list and are only initialized and handed to the core component when ConfigurationOpened fires.
 * Measurement lifecycle calls from the host update a running flag and are re-raised as events, and
 * EndMeasurement issues a stop first if none arrived. Dispose detaches the handlers and releases
 * the component, the hook and the database manager.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using System.Windows.Forms;
using JaldaNex.GlobalMarkers;
using JaldaNex.Serialization;
using JaldaNex.StateMonitor.Component;
using JaldaNex.DatabaseUtils;
using JaldaNex.StateMonitor.Utils;

using JaldaNex.BasicTypes.Exceptions;

namespace JaldaNex.StateMonitor
{
	/// <summary>
	/// This class implements IRuntimeComponent in order to receive status change information from measurement,
	/// as well as serializable to save configuration information.
	/// Furthermore it holds the reference to the core component which implements compontent's actual behaviour.
	/// </summary>
	[Serializable]
    [Versionable(1, 0, 2)]
	[RequiredApplicationVersion(75)]
	public  class StateMonitor : 
        Interfaces.IStateMonitor, IControlProvider, IDisposable, IRuntimeComponent, IComponent, IMeasurementClient,
        System.Runtime.Serialization.ISerializable, IMeasurementSetupButtonClient, IDeactivatableComponent,
        IScreenshotProvider, StateMonitorServices.IStateMonitorComponent
	{
		#region constant definition section
		private const uint HELP_ID_MAIN = 269; // StateMonitor Topic ID in HTML Help file
		private const uint HELP_ID_CFG = 204; // Grid Configuration View Topic ID in HTML Help file

		#endregion


		/// <summary>
		/// This is the core component which implments functionality and holds actual business logic.
		/// </summary>
		private Component.StateMonitorComponent mComponent;
		/// <summary>
		/// Host application; both constructors assign it before calling InitStateMonitor, because
		/// that method reads it to create the hook and managers and to subscribe to events.
		/// </summary>
		private IApplication mApplication;
		private StateMonitorServices.IStateMonitorHook mHook;
		/// <summary>
		/// Created empty by the public constructor or read back by the deserialization constructor;
		/// serialized under the key "Configuration" and set to null on dispose.
		/// </summary>
		private ComponentConfiguration mComponentConfig;
		/// <summary>
		/// Set to true in InitMeasurement and to false in StopMeasurement; EndMeasurement reads it
		/// to decide whether a stop still has to be issued.
		/// </summary>
		private bool mRunning;

		/// <summary>
		/// Obtained with an as-cast, so it is null when the host returns a manager of another type;
		/// the SVManager property passes it on unchanged.
		/// </summary>
		private ZenraRo.SystemVariables.ISystemVariablesManager mSVManager;
		private DBLibManager mDBManager;

		/// <summary>
		/// Deserialized signals that are kept only until deserialization completed.
		/// </summary>
		private List<Interfaces.IMonitoredSignal> mDeserializedObjects = new List<Interfaces.IMonitoredSignal>();
        
#region init

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="app">the application</param>
		public StateMonitor(IApplication app)
		{
			// very important: set the CANalyzer application.
			this.mApplication = app;

            // The configuration is created here, while the deserialization constructor reads it
            // from the stream instead.
            mComponentConfig = new ComponentConfiguration();

            // The deserialization constructor calls the same method, so a new component and a
            // loaded one end up with identical subscriptions.
            InitStateMonitor();
		}

        /// <summary>
        /// init functions that are called at construction or deserialization time
        /// </summary>
        private void InitStateMonitor()
        {
            // StateMonitor uses IRuntimeHook in order to block measurement from being run.
            // By blocking measurement it can do things like init and config things before measurement can run faster.
            mHook = mApplication.CreateStateMonitorHook(this);

            // Wraps the application's database; Dispose releases it and sets the field to null.
            mDBManager = new DBLibManager(mApplication.Database);
            // get SV Manager
            mSVManager = mApplication.GetSystemVariablesManager() as ZenraRo.SystemVariables.ISystemVariablesManager;

            // The core component of the StateMonitor wich implements all defined functionality
            mComponent = new Component.StateMonitorComponent(this);

            // Listen for options to change, handle network setup change.
            mApplication.Options.OptionsChanged += new EventHandler(Options_OptionsChanged);

            // Listen for Configuration events
            mApplication.Configuration.ConfigurationOpened += new EventHandler(Configuration_ConfigurationOpened);

            // The simulation setup event is subscribed only when the application also implements
            // ZenraRo.IApplication, and Dispose applies the same test before detaching.
            if (mApplication is ZenraRo.IApplication)
            {
                ((ZenraRo.IApplication)mApplication).SimulationSetup.SimulationSetupChanged += SimulationSetup_SimulationSetupChanged;
            }
        }

        /// <summary>
        /// Handle opened configuration.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Configuration_ConfigurationOpened(object sender, EventArgs e)
        {
            // Initialize deserialized data
            mDeserializedObjects.ForEach(confObject =>
                {
                    // Each pending signal receives this monitor plus the component's scene factory
                    // and layout manager; the component already exists because InitStateMonitor
                    // ran in the deserialization constructor before any signal was collected.
                    confObject.InitializeAfterDeserialization(this, mComponent.SceneFactory, mComponent.LayoutManager);
                    mComponent.Buffer.AddConfiguredItem(confObject);
                });
            // add objects 
            mComponent.ConfiguredObjects.AddItems(mDeserializedObjects);
            // Clearing keeps a later ConfigurationOpened from initializing and adding the same
            // signals a second time.
            mDeserializedObjects.Clear(); // not necessary anymore
        }

        /// <summary>
        /// Handle change of simulation setup.
        /// </summary>
        private void SimulationSetup_SimulationSetupChanged()
        {
            // Simulation setup changes and option changes both end in the same NetworkSetupChanged
            // event.
            OnNetworksSetupChanged();
        }

        /// <summary>
        /// Handle change of options.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Options_OptionsChanged(object sender, EventArgs e)
        {
            // No check is made on which option changed, so every options change raises
            // NetworkSetupChanged.
            OnNetworksSetupChanged();
        }

        /// <summary>
        /// Fires event NetworkSetupChanged.
        /// </summary>
        private void OnNetworksSetupChanged()
        {
            // The event field is null while nobody is subscribed, so invoking it without this
            // check would throw.
            if (NetworkSetupChanged != null)
            {
                NetworkSetupChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Gets the StateMonitor Component.
        /// </summary>
        internal JaldaNex.StateMonitor.Component.StateMonitorComponent Component
        {
            get { return this.mComponent; }
        }
#endregion init

		#region IRuntimeComponent Members

		/// <summary>
		/// MeasurementInit and the other lifecycle events are raised by the matching lifecycle
		/// methods below, each with a new EventArgs.
		/// </summary>
		public event EventHandler MeasurementInit;

		public event EventHandler MeasurementStart;

		public event EventHandler MeasurementStop;

		public event EventHandler MeasurementEnd;
		
        /// <summary>
        /// Notifies components that the network setup (bus statistics on/off click) has changed
        /// </summary>
        public event EventHandler NetworkSetupChanged;

		/// <summary>
		/// Reflects mRunning, which turns true at init rather than at start and false at stop
		/// rather than at end.
		/// </summary>
		public bool MeasurementRunning
		{
			get { return this.mRunning; }
		}

        public bool Paused
        {
            // Delegates to the core component; it throws once Dispose has set mComponent to null.
            get { return mComponent.Paused; }
        }

		#endregion

        #region Interfaces.IStateMonitor (access functionality of StateMonitor)

        public IApplication Application
        {
            get { return this.mApplication; }
        }

        public StateMonitorServices.IStateMonitorHook Hook
        {
            get { return this.mHook; }
        }

        public ComponentConfiguration Configuration
        {
            get { return this.mComponentConfig; }
        }

        public ZenraRo.SystemVariables.ISystemVariablesManager SVManager
        {
            get { return mSVManager; }
        }
        
        /// <summary>
        /// Returns null after Dispose.
        /// </summary>
        public DBLibManager DBManager { get { return mDBManager; } }

        /// <summary>
        /// Delegates to the core component's simulation time.
        /// </summary>
        public long CurrentSimulationTime()
        {
            return mComponent.GetCurrentSimTime();
        }

        public void ShowMainHelp()
        {
            // Opens the help topic given by the constant declared above.
            this.mApplication.ShowHelp(HELP_ID_MAIN);
        }

        public void ShowConfigurationHelp()
        {
            this.mApplication.ShowHelp(HELP_ID_CFG);
        }

        public void SetConfigurationDirty()
        {
            // Marks the host configuration as modified, so the host regards it as having unsaved
            // changes.
            this.mApplication.Configuration.SetModified();
        }

        public IGlobalMarkersService GlobalMarkerService
        {
            // Fetched from the application on every access rather than cached.
            get { return this.mApplication.GetGlobalMarkersService(); }
        }


        public void ForceRefresh()
        {
            mComponent.ForceViewUpdate();
        }
        
        #endregion

        #region IControlProvider implementation

        public Control Control
        {
            get { return mComponent.MainControl; }
        }

        #endregion

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a newly created delegate works because delegate equality compares
                // target and method, so this detaches the handler that InitStateMonitor attached.
                mApplication.Options.OptionsChanged -= new EventHandler(Options_OptionsChanged);
                mApplication.Configuration.ConfigurationOpened -= new EventHandler(Configuration_ConfigurationOpened);

                if (mApplication is ZenraRo.IApplication)
                {
                    ((ZenraRo.IApplication)mApplication).SimulationSetup.SimulationSetupChanged -= SimulationSetup_SimulationSetupChanged;
                }                
                // A second Dispose call skips the members already set to null, and removing
                // handlers that are no longer attached does nothing.
                if (mComponent != null)
                {
                    mComponent.Dispose();
                    mComponent = null;
                }
                // The hook is disposed through an IDisposable cast, so its type must implement
                // that interface.
                if (this.mHook != null)
                {
                    ((IDisposable)this.mHook).Dispose();
                    mHook = null;
                }
                if (mDBManager != null)
                {
                    mDBManager.Dispose();
                    mDBManager = null;
                }
               
                mComponentConfig = null;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Dispose(true) releases the managed members, and SuppressFinalize tells the runtime
            // that no finalization is needed for this object.
            System.GC.SuppressFinalize(this);
        }
        #endregion
     
        #region IDeactivatableComponent Members
        /// <summary>
        /// Any value assigned here is ignored.
        /// </summary>
        public bool Activate
        {
            set
            {
                // do nothing, because canalyzer measurement components
                // are always active (in Control.Selected) themselves. 
            }
        }
        #endregion

        #region IRuntimeComponent Members
        public IRuntimeHook RuntimeHook
        {
            // Hands out the same hook object as Hook, cast to IRuntimeHook.
            get { return (IRuntimeHook)mHook; }
        }
		#endregion

        #region IDeactivatableComponent members
        public bool IsActivateAllowedWhileRunning
        {
            get 
            { 
                // Returning true allows activation to change while a measurement is running.
                return true; 
            }
        }
        #endregion

        #region IMeasurementClient Members
        #region IRuntimeComponent Members

        /// <summary>
        /// Called just before measurement start.
        /// Component may block measurement here in order to allow longer init work.
        /// Deserialization of configuration is still ongoing in this phase, so do not rely on any assigned objects.
        /// </summary>
        public void InitMeasurement()
        {
            // The flag is set before the event fires, so handlers of MeasurementInit already see
            // MeasurementRunning as true.
            mRunning = true;
            if (MeasurementInit != null)
            {
                MeasurementInit(this, new EventArgs());
            }
        }

        /// <summary>
        /// Called when measurement has been started.
        /// </summary>
        public void StartMeasurement()
        {
            if (MeasurementStart != null)
            {
                MeasurementStart(this, new EventArgs());
            }
        }

        /// <summary>
        /// Called when measurement stop is initiated.
        /// Components still receive data messages in this phase.
        /// </summary>
        public void StopMeasurement()
        {
            // The flag is cleared before the event fires, so MeasurementStop handlers see
            // MeasurementRunning as false.
            mRunning = false;
            if (MeasurementStop != null)
            {
                MeasurementStop(this, new EventArgs());
            }
        }

        /// <summary>
        /// Called when measurement has been stopped.
        /// </summary>
        public void EndMeasurement()
        {
            // After a normal stop, mRunning is false, so this branch is skipped and
            // MeasurementStop is raised only once; if EndMeasurement arrives without a stop, the
            // order is MeasurementStop and then MeasurementEnd.
            if (mRunning) // if the user clicks on the measurement setup button,
                StopMeasurement(); // a measurement stop is NOT issued. So the EndMeasurement has to call a Stop first!

            if (MeasurementEnd != null)
            {
                MeasurementEnd(this, new EventArgs());
            }
        }

		#endregion

		#region IMeasurementSetupClient Members

		public bool HelpRequested()
		{
            this.ShowMainHelp();
			// Always shows the main help topic and then returns true.
			return true;
		}

		/// <summary>
		/// Called when an additional button has been clicked.
		/// </summary>
		/// <param name="buttonIndex"></param>
		public void AdditionalButtonClicked(int buttonIndex)
		{
			// no additional buttons here.
		}

		public ushort NumberOfAdditionalButtons
		{
			// With zero additional buttons declared, get_AdditionalButton only returns empty image
			// paths.
			get { return 0; }
		}

		public JaldaNex.MeasurementSetupButtonInfo OpenWindowButton
		{
			get 
			{
                // Builds a new button description with its three image file names on every access.
                return new JaldaNex.MeasurementSetupButtonInfo() 
                { 
                    DisabledImagePath = "view_StateMonitor_off.wmf",
                    EnabledImagePath = "view_StateMonitor_on.wmf", 
                    SelectedImagePath = "view_StateMonitor_sel.wmf"
                }; 
			}
		}

		public JaldaNex.MeasurementSetupButtonInfo get_AdditionalButton(int buttonIndex)
		{
			// Returns empty paths for any index, which matches the zero count above.
			return new MeasurementSetupButtonInfo() { SelectedImagePath = "", EnabledImagePath = "", DisabledImagePath = "" };
		}
		#endregion IMeasurementSetup Members

        #endregion IMeasurementClient Members

        public bool Deactivated
        {
            set
            {
                // Forwarded directly to the core component; nothing is stored in this object.
                mComponent.Deactivated = value;
            }
        }

        #region Serialization

        /// <summary>
        /// Serializes configuration.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                                                    System.Runtime.Serialization.StreamingContext context)
        {
            // These key names have to match the ones the deserialization constructor reads.
            info.AddValue("Application", mApplication);

            info.AddValue("Configuration", mComponentConfig);

            int counter = 0;
            // The streaming context is expected to carry a SerializationVersion, and the cast
            // throws if it holds anything else.
            SerializationVersion ver = (SerializationVersion)context.Context;
            // Only the configured objects that the version-aware helper selects are written.
            ReadOnlyCollection<Interfaces.IMonitoredSignal> objectsWithConfigData = Utils.Common.GetAvailableSignalObjects(ver, mComponent.ConfiguredObjects);
            // The count is written first so the reader knows how many indexed keys follow; for
            // example, three signals give NumConfiguredSignals = 3 and the keys sig0, sig1 and
            // sig2.
            info.AddValue("NumConfiguredSignals", objectsWithConfigData.Count);
            foreach (Interfaces.IMonitoredSignal serializedObject in objectsWithConfigData)
            {
                info.AddValue("sig" + counter.ToString(), serializedObject);  
                counter++;
            }

            // Save Predefined Signals beginning with version 1.0.1
            {
                // Predefined signals come from the same ConfiguredObjects collection but use their
                // own count key, their own counter and the prefix "predefsig".
                ReadOnlyCollection<Interfaces.IMonitoredSignal> predSigData = Utils.Common.GetAvailablePredefinedSignalObjects(ver, mComponent.ConfiguredObjects);
                info.AddValue("NumConfiguredPredefinedSignals", predSigData.Count);

                int predefinedCounter = 0;
                foreach (Interfaces.IMonitoredSignal serializedObject in predSigData)
                {
                    info.AddValue("predefsig" + predefinedCounter.ToString(), serializedObject);
                    predefinedCounter++;
                }
            }
        }

        /// <summary>
        /// Deserializes data. 
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected StateMonitor(System.Runtime.Serialization.SerializationInfo info,
                          System.Runtime.Serialization.StreamingContext context)
        {
            // GetObjectData does not write this key itself; the value decides whether the
            // predefined-signal block is read.
            SerializationVersion ver = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));	

            // The application must be restored before InitStateMonitor, which uses it to create
            // the hook and managers.
            mApplication = (IApplication)info.GetValue("Application", typeof(IApplication));

            mComponentConfig = (ComponentConfiguration)info.GetValue("Configuration", typeof(ComponentConfiguration));

            // Runs before any signal is read, so the component and the event subscriptions exist
            // when ConfigurationOpened later initializes the pending signals.
            InitStateMonitor();

            // Deserialize Events
            int confObjectCount = info.GetInt32("NumConfiguredSignals");
            // Null entries are skipped, so the pending list can hold fewer items than the stored
            // count.
            for (int i = 0; i < confObjectCount; ++i)
            {
                Interfaces.IMonitoredSignal confObject = (Interfaces.IMonitoredSignal)info.GetValue("sig" + i.ToString(), typeof(Interfaces.IMonitoredSignal));
                if (confObject != null)
                {
                    mDeserializedObjects.Add(confObject);
                }
                // finally they get initialized when the configuration has been opened
            }

            // Deserialize additional Events
        
            if (ver.IsGreaterOrEqualTo(1, 0, 1))
            {
                // Deserialize Predefined Signals
                int predefConfObjectCount = info.GetInt32("NumConfiguredPredefinedSignals");
                // This block runs only for data at version 1.0.1 or newer; older data has no
                // NumConfiguredPredefinedSignals key, and GetInt32 would throw if it were read.
                for (int i = 0; i < predefConfObjectCount; ++i)
                {
                    // Predefined signals join the same pending list as the regular ones, so
                    // ConfigurationOpened initializes both kinds in the same way.
                    Interfaces.IMonitoredSignal predConfObject = (Interfaces.IMonitoredSignal)info.GetValue("predefsig" + i.ToString(), typeof(Interfaces.IMonitoredSignal));
                    if (predConfObject != null)
                    {
                        mDeserializedObjects.Add(predConfObject);
                    }
                    // finally they get initialized when the configuration has been opened
                }
            }
        }

        #endregion Serialization

        /// <summary>
        /// Do nothing in post control phase.
        /// </summary>
        public void PostCaptureControl()
        {

        }

        /// <summary>
        /// Return always true to hear evaluate event.
        /// </summary>
        /// <returns></returns>
        public bool PreCaptureControl()
        {
            // Always returns true and never checks any state.
            return true;
        }

        /// <summary>
        /// Callback for CANoe.Analysis.ISystemVariablesProvider
        /// </summary>
        /// <param name="pathList">Collection variable paths</param>
        public void ConfigureSystemVariables(IList<string> pathList)
        {
            // The path list is passed on to the core component without any filtering here.
            mComponent.AddSystemVariables(pathList);
        }
    }
}
