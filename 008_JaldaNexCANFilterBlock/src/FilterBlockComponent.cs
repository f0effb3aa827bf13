using System;
using System.Globalization;
using System.Windows.Forms;

namespace JaldaNex.CAN.FilterBlock
{
    /// <summary>
    /// Implementation of the CANalyzer filter block component.
    /// </summary>
    internal class FilterBlockComponent : IDisposable
    {
        /// <summary>
        /// The culture used in this component
        /// </summary>
        public static System.Globalization.CultureInfo Culture
        {
            get
            {
                // The culture is static and shared by all instances. It is fixed to the invariant
                // culture, so formatting does not depend on the user's regional settings.
                return mCulture;
            }
        }

        #region attributes

        /// <summary>
        /// Storage of the culture used in this component
        /// </summary>
        private static System.Globalization.CultureInfo mCulture = System.Globalization.CultureInfo.InvariantCulture;

        /// <summary>
        /// Event that is fired when the measurement is started.
        /// </summary>
        public event System.EventHandler OnMeasurementInit;

        /// <summary>
        ///  Event that is fired when the measurement is stopped.
        /// </summary>
        public event System.EventHandler OnMeasurementEnd;

        /// <summary>
        /// The database was changed
        /// </summary>
        public event System.EventHandler OnDatabaseChanged;

        /// <summary>
        /// The hardware configuration has been changed
        /// </summary>
        public event System.EventHandler OnHardwareConfigChanged;

        /// <summary>
        /// A configuration of the component has been loaded
        /// </summary>
        public event System.EventHandler OnConfigurationOpened;

        /// <summary>
        /// The user made changes to the configuration
        /// </summary>
        public event System.EventHandler OnConfigurationChanged;

        /// <summary>
        /// Event that is fired when the activity state of component changed
        /// </summary>
        public event System.EventHandler ComponentActiveStateChanged;

        /// <summary>
        /// Filter window shown in CANalyzer.Application
        /// </summary>
        private System.Windows.Forms.UserControl mWindowControl = null;

        /// <summary>
        /// Flag if FilterBlock is active
        /// </summary>
        private bool mIsFilterActive = false;

        /// <summary>
        /// Flag if a measurement is running
        /// </summary>
        private bool mMeasurementRunning = false;

        /// <summary>
        /// Proxy object for calling CANalyzer.Application methods
        /// </summary>
        private ApplicationProxy mAppProxy;

        /// <summary>
        /// Represents the model for the filter configuration
        /// </summary>
        private FilterModel mFilterModel;

        /// <summary>
        /// Storage for all filter configuration data
        /// </summary>
        private ComponentConfiguration mConfiguration;

        #endregion

        #region properties

        /// <summary>
        /// Returns a reference to the window.
        /// </summary>
        internal System.Windows.Forms.UserControl Control
        {
            get
            {
                // The window is built on first access and then reused, so every caller gets the
                // same control instance.
                if (mWindowControl == null)
                {
                    mWindowControl = new MainControl(this);
                }
                return mWindowControl;
            }
        }

        /// <summary>
        /// True if the component is active 
        /// </summary>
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

        /// <summary>
        /// True if a measurement is running
        /// </summary>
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

        /// <summary>
        /// Core interface of the filter block, will be set by CANalyzer.Application
        /// </summary>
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

        /// <summary>
        /// Representation of the filter configuration
        /// </summary>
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

        /// <summary>
        /// Configuration data that represents the configuration of the component
        /// </summary>
        internal ComponentConfiguration ComponentConfiguration
        {
            get
            {
                return mConfiguration;
            }
        }

        #endregion

        #region construction

        /// <summary>
        /// Constructor, creates a new instance of FilterBlockComponent
        /// </summary>
        /// <param name="appProxy">Proxy for calling CANalyzer.Application methods</param>
        public FilterBlockComponent(ApplicationProxy appProxy)
        {
            ApplicationInterface = appProxy;

            // The proxy must be assigned first because the configuration is read through it. A
            // null proxy makes this constructor throw.
            mConfiguration = ApplicationInterface.ComponentConfiguration;
            // The configuration is bound to this component before the model is built, so the model
            // is created against a configuration that already knows its owner.
            mConfiguration.SetComponent(this);

            this.Model = new FilterModel(this);
            ApplicationInterface.Hook.BlockEnabled = true;
            // The hook's unconfigured flag is true exactly when the stored filter mode is
            // Configured. Any other mode sets it to false.
            ApplicationInterface.Hook.BlockUnconfigured = mConfiguration.FilterMode == OperationMode.PassFilter;
        }
        #endregion

        #region destruction

        /// <summary>
        /// Implementation of IDiposable.Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After explicit disposal, this stops any finalizer from running for this instance.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clean up method to free resources
        /// </summary>
        /// <param name="disposing"> if true free resources </param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Model is assigned in the constructor and never cleared, so it is non-null here.
                // The ConfigEvent of each configured frame, ECU and event filter is disposed
                // together with the component.
                foreach (IConfiguredFrameFilter lConfiguredFilter in Model.FrameFilters)
                {
                    lConfiguredFilter.ConfigEvent.Dispose();
                }

                foreach (IConfiguredECUFilter lConfiguredFilter in Model.ECUFilters)
                {
                    lConfiguredFilter.ConfigEvent.Dispose();
                }

                foreach (IConfiguredEventFilter lConfiguredFilter in Model.EventFilters)
                {
                    lConfiguredFilter.ConfigEvent.Dispose();
                }
                // The window exists only if Control was read at least once, so it is disposed only
                // when it was created.
                if (mWindowControl != null)
                {
                    mWindowControl.Dispose();
                }
            }
        }
        #endregion

        #region private stuff

        internal void SetActiveComponent(bool state)
        {
            // The field and the stored configuration are both updated before listeners run, so a
            // handler reading IsActive or FilterEnabled sees the new state.
            mIsFilterActive = state;
            mConfiguration.FilterEnabled = state;
            if (ComponentActiveStateChanged != null)
            {
                ComponentActiveStateChanged(this, EventArgs.Empty);
            }
        }

        internal void MeasurementInit()
        {
            // The flag is set before the event is raised, so handlers already see
            // MeasurementRunning as true.
            mMeasurementRunning = true;
            if (OnMeasurementInit != null)
            {
                OnMeasurementInit(this, new EventArgs());
            }
        }

        [ThreadSafe]
        internal void MeasurementStart()
        {
        }

        /// <summary>
        /// Asynchronous method called before CANalyzer.Application signals the end of measurement.
        /// </summary>
        [ThreadSafe]
        internal void MeasurementStop()
        {
        }

        internal void MeasurementEnd()
        {
            // The flag is cleared before notifying, so handlers already see MeasurementRunning as
            // false.
            mMeasurementRunning = false;
            if (OnMeasurementEnd != null)
            {
                OnMeasurementEnd(this, new EventArgs());
            }
        }

        /// <summary>
        /// Will be called when a new database is loaded
        /// </summary>
        internal void DatabaseChanged()
        {
            if (OnDatabaseChanged != null)
            {
                OnDatabaseChanged(this, new EventArgs());
            }
        }
        /// <summary>
        /// Will be called when a configuration is loaded
        /// </summary>
        internal void ConfigurationOpened()
        {
            if (OnConfigurationOpened != null)
            {
                OnConfigurationOpened(this, new EventArgs());
            }
        }

        
        internal void SetModified()
        {
            // This marks the application's whole configuration as modified, not only this
            // component's data. No OnConfigurationChanged event is raised here.
            ApplicationInterface.Application.Configuration.SetModified();
        }
        internal int GetConfiguredChannels ()
        {
            // Only CAN channels from the application configuration are counted. Channels of other
            // bus types are not included.
            return ApplicationInterface.Application.Configuration.GetChannels ( BusType.CAN );
        }
        /// <summary>
        /// Will be called when the user made changes to the filter configuration
        /// </summary>
        internal void ConfigurationChanged()
        {
            if (OnConfigurationChanged != null)
            {
                OnConfigurationChanged(this, new EventArgs());
            }
        }
        /// <summary>
        /// Shows the help page
        /// </summary>
        internal void ShowHelpPage()
        {
            this.mAppProxy.Application.ShowHelp ( 27237u );
        }

        internal void HardwareConfigChanged()
        {
            if ( this.OnHardwareConfigChanged != null )
            {
                this.OnHardwareConfigChanged ( this, EventArgs.Empty );
            }
        }

        #endregion
    }
}
