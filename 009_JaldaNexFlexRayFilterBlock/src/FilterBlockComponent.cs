using System;
using System.Windows.Forms;
using JaldaNex.FlexRay;

namespace JaldaNex.FlexRay.FilterBlock
{
   
    /// <summary>The central class of the filter block component.</summary>
    internal class FilterBlockComponent : IDisposable
    {
        #region private fields

        /// <summary>
        /// Created on first access through Control and disposed together with the component.
        /// </summary>
        private UserControl mMainWindowControl;
        private bool mIsFilterActive;
        private bool mMeasurementRunning;
        private IFlexRayFilterBlock mAppProxy;
        private FilterModel mFilterModel;
        private ComponentConfiguration mComponentConfiguration;
        private DataExchangeServer mDataExchangeServer;
        private bool mDisposed;

        #endregion private fields

        #region public events

        public event EventHandler OnMeasurementInit;
        public event EventHandler OnMeasurementEnd;
        public event EventHandler OnDatabaseChanged;
        public event EventHandler OnHardwareConfigChanged;
        public event EventHandler OnConfigurationOpened;
        public event EventHandler OnConfigurationChanged;
        public event EventHandler ComponentActiveStateChanged;

        #endregion public events

        #region public properties
        /// <summary>The main control of the Filter block.</summary>
        internal UserControl Control
        {
            get
            {
                if (mMainWindowControl == null)
                {
                    mMainWindowControl = new MainControl(this);
                }
                return mMainWindowControl;
            }
        }

        /// <summary>Indicates if the block is active at the moment.</summary>
        public bool IsActive
        {
            get { return mIsFilterActive; }
            private set { mIsFilterActive = value; }
        }

        /// <summary>Indicates if the measurement is running at the moment.</summary>
        public bool MeasurementRunning 
        {
            get { return mMeasurementRunning; }
            private set { mMeasurementRunning = value; }
        }

        /// <summary>The application proxy. </summary>
        public IFlexRayFilterBlock ApplicationInterface
        {
            get { return mAppProxy; }
            set { mAppProxy = value; }
        }

        public FilterModel Model 
        { 
            get { return mFilterModel; }
            private set{mFilterModel = value; }
        }

        internal ComponentConfiguration ComponentConfiguration
        {
            get { return mComponentConfiguration; }
        }

        public DataExchangeServer DataExchangeServer
        {
            get { return mDataExchangeServer; }
        }

        #endregion public properties

        #region public methods

        /// <summary>
        /// ApplicationInterface has to be set before the model is built, because the FilterModel
        /// constructor subscribes to ApplicationInterface.Configuration and reads the serialized
        /// filters through it. The data exchange server is created last, so it is still null while
        /// the model is built.
        /// </summary>
        public FilterBlockComponent(IFlexRayFilterBlock appProxy)
        {
            ApplicationInterface = appProxy;
            //get configuration
            mComponentConfiguration = ApplicationInterface.Configuration;
            mComponentConfiguration.SetComponent(this);

            //create filter model
            mFilterModel = new FilterModel(this);
            //enable component
            ApplicationInterface.Hook.BlockEnabled = true;
            // BlockUnconfigured is set from the filter mode once, at construction: true in accept
            // mode, false in reject mode.
            ApplicationInterface.Hook.BlockUnconfigured = (mComponentConfiguration.FilterMode == OperationMode.PassFilter);
            //init data
            mDataExchangeServer = new DataExchangeServer();            
        }

        #region IDispose

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The control is disposed before the model. Disposing the model also detaches its handlers
        /// from this component's events. mDisposed makes later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!mDisposed)
            {
                if (disposing)
                {
                    if (mMainWindowControl != null)
                    {
                        mMainWindowControl.Dispose();
                        mMainWindowControl = null;
                    }
                    if (mFilterModel != null)
                    {
                        mFilterModel.Dispose();
                        mFilterModel = null;
                    }
                }
                mDisposed = true;
            }
        }
        #endregion IDispose

        #endregion public methods

        #region RDI interface methods
       
        /// <summary>Is called when the block has been activated or deactivated
        /// by the user.</summary>
        /// <param name="state">The new state of the block:
        /// <c>true</c> if the block should be activated,
        /// <c>false</c> if the block should be deactivated.</param>
        internal void SetActiveComponent(bool state)
        {
            // The new state is stored and written to the configuration before the event is raised,
            // so handlers already see it.
            mIsFilterActive = state;
            mComponentConfiguration.FilterEnabled = state;
            if (ComponentActiveStateChanged != null)
            {
                ComponentActiveStateChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Is called at the start of a new measurement.</summary>
        internal void MeasurementInit()
        {
            // Set before raising the event so OnMeasurementInit handlers already see the
            // measurement as running.
            MeasurementRunning = true;
            if (OnMeasurementInit != null)
            {
                OnMeasurementInit(this, new EventArgs());
            }
        }

        /// <summary>Is called when the user pressed the start button,
        /// but the measurement has not actually be initialized yet.
        /// </summary>
        [ThreadSafeAttribute]
        internal void MeasurementStart()
        {
       
        }

        /// <summary>Is called when the user pressed the stop button,
        /// but the measurement has not actually be stopped yet.
        /// </summary>
        [ThreadSafeAttribute]
        internal void MeasurementStop()
        {
         
        }

        /// <summary>Is called when the measurement has finished.</summary>
        internal void MeasurementEnd()
        {
            // Cleared before raising the event so OnMeasurementEnd handlers already see the
            // measurement as stopped.
            MeasurementRunning = false;      
            if (OnMeasurementEnd != null)
            {
                OnMeasurementEnd(this, new EventArgs());
            }
        }

        /// <summary>
        /// Called when the database has been changed.
        /// </summary>
        internal void DatabaseChanged()
        {
            // FilterModel subscribes to this event and refreshes the data of every configured
            // filter.
            if (OnDatabaseChanged != null)
            {
                OnDatabaseChanged(this, new EventArgs());
            }
        }
        
        /// <summary> Handles the callback for project or configuration file open 
        /// </summary>
        internal void ConfigurationOpened() 
        {
            // FilterModel also subscribes to this event and refreshes the data of every configured
            // filter.
            if (OnConfigurationOpened != null)
            {
                OnConfigurationOpened(this, new EventArgs());
            }
        }

        
        internal void ConfigurationChanged() 
        {
            if (OnConfigurationChanged != null)
            {
                OnConfigurationChanged(this, new EventArgs());
            }
        }
        
        internal void HardwareConfigChanged()
        {
            if (OnHardwareConfigChanged != null)
            {
                OnHardwareConfigChanged(this, new EventArgs());
            }
        }
    
        #endregion RDI interface methods
    }
}
