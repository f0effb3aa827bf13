/*
 * Runs a map window as a runtime component, building a simulation fed by the hook's event buffer
 * and a map control that shares the simulation, configuration and hook. The hook's activation and
 * global sync-time events are forwarded to the control and the simulation. The measurement calls
 * InitMeasurement, StartMeasurement, StopMeasurement and EndMeasurement drive the simulation and
 * the measurementRunning flag. Serialization stores only the application and the configuration,
 * and the private deserialization constructor rebuilds every other member from those two values.
 * Dispose releases the controls, subscriptions, simulation and hook in that order.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.IO;
using JaldaNex.BasicTypes;
using JaldaNex.DataExchange;
using JaldaNex.Serialization;
using JaldaNex.Wlan;
using Help = JaldaNex.Wlan.Help;

namespace JaldaNex.MapWindow
{
    [Serializable, Versionable(1, 0, 0), RequiredApplicationVersion(76)]
    public sealed class MainComponent : IRuntimeComponent, IMeasurementClient, IControlProvider, IComponent, IDisposable, IMeasurementSetupButtonClient, ISerializable
    {
        /// <summary>
        /// The cast to IWlanApplication throws InvalidCastException for any application that does
        /// not implement it. The hook is created before the simulation because the simulation reads
        /// the hook's EventBuffer, and the control is created last because it needs all of these
        /// members.
        /// </summary>
        private MainComponent(IApplication application, Configuration configuration)
        {
            IWlanApplication wlanApplication = (IWlanApplication)application;

            this.application = application;
            this.configuration = configuration;
            this.hook = wlanApplication.CreateMapWindowHook(this);
            this.simulation = new Simulation(this.hook.EventBuffer, application.ConfiguredEventFactory,
                                             wlanApplication.GetCar2xDataManager(), wlanApplication);
            this.contextActivation = new ContextActivatiton();

            this.hook.ActivatedChanged += this.Hook_ActivatedChanged;
            this.hook.GlobalSyncTimeChanged += this.Hook_GlobalSyncTimeChanged;

            // Set current help language
            Help.Language = Int32.Parse(application.Options.GetSettingFileEntry(IGlobalOptions.SettingFile.ConfigDotIni, "Language", "Country", "01"));

            // The saved pause state is applied before the control is created, so the new control
            // sees a paused simulation.
            if (configuration.Paused)
            {
                this.simulation.Pause();
            }

            // Create the control
            this.CreateMapControl();
        }

        public MainComponent(IApplication application)
            : this(application, new Configuration())
        {            
        }

        //////////////////////////////////////////////////////////////////////////////

        private MainComponent(SerializationInfo info, StreamingContext context)
            : this((IApplication)info.GetValue("Application", typeof(IApplication)),
                   (Configuration)info.GetValue("Configuration", typeof(Configuration)))
        {
        }

        /// <summary>
        /// Dispose never touches contextActivation, so this finalizer is the only place where the
        /// context is deactivated and released.
        /// </summary>
        ~MainComponent()
        {
            if (this.contextActivation != null)
            {
                this.contextActivation.Deactivate();
                this.contextActivation.Release();
            }
        }

        //////////////////////////////////////////////////////////////////////////////

        public void SetGlobalSyncTime(long time)
        {
            this.hook.SetGlobalSyncTime(time);
        }

        //////////////////////////////////////////////////////////////////////////////

        private void Hook_ActivatedChanged(object sender, IRuntimeHook.FunctionBlockActivatedChangedEventArgs e)
        {
            this.Activate = e.Activated;
        }

        //////////////////////////////////////////////////////////////////////////////

        private void Hook_GlobalSyncTimeChanged(object sender, SyncViewEventArgs e)
        {
            // This checks the application's flag, not this.measurementRunning, and ignores
            // sync-time changes while a measurement is running.
            if (!this.application.IsMeasurementRunning)
            {
                this.simulation.SyncTo(e.SyncTime);                
            }
        }

        //////////////////////////////////////////////////////////////////////////////

        public Control Control
        {
            // Each call with no control or no AxGPSx creates a new GPSxErrorControl and overwrites
            // errorControl, so Dispose reaches only the last one created.
            get
            {
                if (this.control == null)
                {
                    this.errorControl = new GPSxErrorControl();
                    return this.errorControl;
                }

                if (this.control.AxGPSx == null)
                {
                    this.errorControl = new GPSxErrorControl();
                    return this.errorControl;
                }

                // The sink receives the directory of the configuration file; for example,
                // "cfg\setup.cfg" gives "cfg". Removing the handler before adding it keeps exactly
                // one subscription, however often the getter is called.
                if (this.control.AxGPSx.MapWindowSink != null)
                {
                    string configPath = this.application.Configuration.ConfigurationPath;
                    string configDir = Path.GetDirectoryName(configPath);

                    this.control.AxGPSx.MapWindowSink.ConfigPath = configDir;
                    this.control.AxGPSx.MapWindowSink.UpdateRequest -= mapAxHost_UpdateRequest;
                    this.control.AxGPSx.MapWindowSink.UpdateRequest += mapAxHost_UpdateRequest;
                }                

                return this.control;
            }
        }

        //////////////////////////////////////////////////////////////////////////////

        private void CreateMapControl()
        {
            // The control is constructed while the context is activated. OnControlCreated is
            // called only after the context is deactivated again.
            this.contextActivation.Activate();
            this.control = new MainControl((IWlanApplication)this.application, this.simulation, this.configuration, this.hook);
            this.contextActivation.Deactivate();

            this.hook.OnControlCreated();
        }

        //////////////////////////////////////////////////////////////////////////////

        public IRuntimeHook RuntimeHook
        {
            get { return this.hook; }
        }

        public bool IsMeasurementRunning
        {
            get { return this.measurementRunning; }
        }

        /// <summary>
        /// The assigned value is ignored, and every assignment just refreshes the view when a
        /// control exists.
        /// </summary>
        public bool Activate
        {
            set
            {
                if (this.control != null)
                {
                    this.control.UpdateView();
                }
            }
        }

        public bool IsActivateAllowedWhileRunning
        {
            get { return true; }
        }

        //////////////////////////////////////////////////////////////////////////////

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The control first writes its current state into the configuration, and Paused is
            // then taken from the live simulation state, so the stored configuration matches what
            // is on screen.
            if (this.control != null)
            {
                this.control.UpdateConfiguration();
            }

            this.configuration.Paused = (this.simulation.State == SimulationState.Paused);

            info.AddValue("Application", this.application);
            info.AddValue("Configuration", this.configuration);
        }

        //////////////////////////////////////////////////////////////////////////////

        public void Dispose()
        {
            // The order matters: the control unbinds its events and drops the sink handler before
            // it is disposed, and the simulation is disposed only after the control that uses it.
            if (this.errorControl != null)
            {
                this.errorControl.Dispose();
            }

            if (this.control != null)
            {
                this.control.UnbindEvents();

                if (this.control.AxGPSx != null && this.control.AxGPSx.MapWindowSink != null)
                {
                    this.control.AxGPSx.MapWindowSink.UpdateRequest -= mapAxHost_UpdateRequest;
                }

                this.control.Dispose();
                this.control = null;
            }

            this.simulation.Dispose();
            this.simulation = null;

            // The hook is unsubscribed before disposal so that no later event reaches this
            // disposed component.
            if (this.hook != null)
            {
                this.hook.ActivatedChanged -= this.Hook_ActivatedChanged;
                this.hook.GlobalSyncTimeChanged -= this.Hook_GlobalSyncTimeChanged;

                this.hook.Dispose();
                this.hook = null;
            }

            this.application = null;
        }

        //////////////////////////////////////////////////////////////////////////////

        public void InitMeasurement()
        {
            this.measurementRunning = true;
        }

        //////////////////////////////////////////////////////////////////////////////

        public void StartMeasurement()
        {
            // The update interval is 100 when the application is online and 1000 otherwise, and it
            // is set only when the sink exists.
            int updateInterval = (this.application.Options.IsOnline) ? 100 : 1000;
            if (this.control != null && this.control.AxGPSx != null && this.control.AxGPSx.MapWindowSink != null)
            {
                this.control.AxGPSx.MapWindowSink.SetUpdateInternval(updateInterval);
            }

            // Clearing before Start makes every measurement begin with an empty simulation.
            this.simulation.Clear();
            this.simulation.Start();
        }

        //////////////////////////////////////////////////////////////////////////////

        public void StopMeasurement()
        {
            // A paused simulation is resumed so that Stop always runs from the running state.
            // Otherwise one last Update runs before stopping.
            if (this.simulation.State == SimulationState.Paused)
            {
                this.simulation.Resume();
            }
            else
            {
                this.simulation.Update();
            }

            this.simulation.Stop();
        }

        //////////////////////////////////////////////////////////////////////////////

        public void EndMeasurement()
        {
            // Clearing the flag here makes IsMeasurementRunning report false. The data source is
            // refreshed only when the ActiveX host exists.
            this.measurementRunning = false;

            if (this.control != null && this.control.AxGPSx != null)
            {
                this.control.RefreshDataSource();
            }
        }

        //////////////////////////////////////////////////////////////////////////////

        public bool HelpRequested()
        {
            return Help.ShowHelp("281");
        }

        //////////////////////////////////////////////////////////////////////////////

        internal void SetConfigurationDirty()
        {
            this.application.Configuration.SetModified();
        }

        #region IMeasurementSetupButtonClient Members

        /// <summary>
        /// NumberOfAdditionalButtons is zero, so every index is out of range.
        /// </summary>
        public void AdditionalButtonClicked(int buttonIndex)
        {
            throw new ArgumentOutOfRangeException();
        }

        public ushort NumberOfAdditionalButtons
        {
            get { return 0; /* Not used in this component */ }
        }

        public MeasurementSetupButtonInfo OpenWindowButton
        {
            get
            {
                return new MeasurementSetupButtonInfo()
                {
                    EnabledImagePath = @"view_map_on.wmf",
                    DisabledImagePath = @"view_map_off.wmf",
                    SelectedImagePath = @"view_map_sel.wmf",
                };
            }
        }

        /// <summary>
        /// Index 0 returns the open-window button description, and any other index throws.
        /// </summary>
        public MeasurementSetupButtonInfo get_AdditionalButton(int buttonIndex)
        {
            switch (buttonIndex)
            {
                case 0:
                    return this.OpenWindowButton;                

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        #endregion

        /// <summary>
        /// Each UpdateRequest raised by the map sink advances the simulation through Update, the
        /// same call that StopMeasurement makes.
        /// </summary>
        private void mapAxHost_UpdateRequest(object sender, EventArgs e)
        {
            this.simulation.Update();
        }

        //////////////////////////////////////////////////////////////////////////////

        private IApplication application;
        /// <summary>
        /// This stays null once Dispose has run, and Control then falls back to an error control.
        /// </summary>
        private MainControl control;
        private GPSxErrorControl errorControl;
        private IMapWindowHook hook;
        private Configuration configuration;

        /// <summary>
        /// Set by InitMeasurement and cleared by EndMeasurement, this flag is reported by
        /// IsMeasurementRunning.
        /// </summary>
        private bool measurementRunning = false;
        private Simulation simulation;
        /// <summary>
        /// Activated only around the control construction in CreateMapControl, and released in the
        /// finalizer.
        /// </summary>
        private ContextActivatiton contextActivation;
    }        
}
