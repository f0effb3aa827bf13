using System;
using System.Drawing;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Rendering;
using JaldaNex.StateMonitor.Buffers;
using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitor.Trigger;
using JaldaNex.StateMonitorServices;

using JaldaNex.StateMonitor.Utils;

namespace JaldaNex.StateMonitor.Signals
{
    /// <summary>
    /// Base for monitored signals. It forwards colour-table changes as ConfigurationModified,
    /// passes samples to the scene manager, and owns the persistence event and the scene manager,
    /// which Dispose releases.
    /// </summary>
    internal abstract class MonitoredSignal : IMonitoredSignal, IDisposable
    {
        #region Private Members
        private RenderingFactory mSceneFactory;
        private GraphicsLayoutManager mLayoutManager;
        
        #endregion

        #region Protected Members

        protected Value mCurrentValue;

        /// <summary>
        /// Rect-state rendering is the default and is restored after deserialization.
        /// </summary>
        protected DrawType mRendererType = DrawType.RectState;

        /// <summary>
        /// The simple trigger object configuration assigned to this signal.
        /// </summary>
        protected SimpleTrigger mSimpleTrigger;

        /// <summary>
        /// Color configuration.
        /// </summary>
        protected ColorConfiguration mColorTable;

        /// <summary>
        /// The display name of the mSignal for GUI display.
        /// </summary>
        protected String mDisplayName;

        /// <summary>
        /// The legend presenter, which holds the monitored signal and the symbols.
        /// </summary>
        protected LegendSignalPresenter mLegendPresenter;

        /// <summary>
        /// Indicates if the mSignal is active in overall or not.
        /// </summary>
        protected bool mActive;

        protected IStateMonitor mStateMonitor;

        #endregion
        #region IMonitored Interface
        /// <summary>
        /// Returns the signal which is monitored.
        /// </summary>
        public abstract IConfiguredEvent ConfiguredValueObject { get; }
        /// <summary>
        /// Returns the object which contains the mouse over tool tip text.
        /// </summary>
        public abstract String ToolTipText { get; }
        /// <summary>
        /// gets the display string to show
        /// </summary>
        public abstract String GetDynamicDisplayText(System.Drawing.Graphics g, Font f, int maxWdth);
        /// <summary>
        /// Returns an image containing the mSignal icon.
        /// </summary>
        public abstract Image Symbol { get; }
        /// <summary>
        /// Returns the display mode presenter for this mSignal.
        /// </summary>
        public abstract ValueDisplayModePresenter DisplayMode { get; }
        /// <summary>
        /// Returns the value description presenter.
        /// </summary>
        public abstract IValueDescription ValueDescription { get; }
        /// <summary>
        /// Gets the configuration object for the monitored signal.
        /// </summary>
        public abstract ObjectConfigurationPresenterBase GetConfigurationObject();
        /// <summary>
        /// Gets the last value.
        /// </summary>
        public Value LastValue { get; set; }
        /// <summary>
        /// Gets the first value displayed at startup.
        /// </summary>
        public virtual Value GetInitialValue() { return new Value(); }

        protected bool mDrawMissingUpdate = true;


        /// <summary>
        /// Gets or sets the scene manager.
        /// </summary>
        public ISceneManager SceneManager
        {
            get
            {
                return this.mSceneManager;
            }
            set
            {
                this.mSceneManager = value;
            }
        }

        public bool DrawMissingData { get { return mDrawMissingUpdate; } set {mDrawMissingUpdate = value;} }

        #endregion

        /// <summary>
        /// Constructor of the MonitoredSignal.
        /// </summary>
        protected MonitoredSignal()
        {
            // initialize all data members
            this.mDisplayName = string.Empty;
            // The colour table is created with this signal as owner. Its change event is forwarded
            // as ConfigurationModified and detached again in Dispose.
            this.mColorTable = new ColorConfiguration(this);
            this.mCurrentValue = new Value();

            // register to configuration events
            this.mColorTable.ValueConfigurationChanged += new EventHandler(this.mColorTable_ValueConfigurationChanged);
        }

        /// <summary>
        /// Initializes the object after deserialization
        /// </summary>
        public virtual void InitializeAfterDeserialization(IStateMonitor sm, RenderingFactory factory, GraphicsLayoutManager layoutManager)
        {
            // LegendPresenter passes this state monitor to a newly created presenter. A presenter
            // created before this call keeps the monitor it got then.
            this.mStateMonitor = sm;
            this.mSceneFactory = factory;
            this.mLayoutManager = layoutManager;

            // re-initialize not serialized members
            this.mRendererType = DrawType.RectState;
            this.mDisplayName = string.Empty;
            // The colour table's owner and the values below are reset here rather than taken over
            // from the serialized state.
            this.mColorTable.Owner = this;
            this.mCurrentValue = new Value();

        }


        /// <summary>
        /// Eventhandler for notification of view configuration changed.
        /// </summary>
        private void mColorTable_ValueConfigurationChanged(object sender, EventArgs e)
        {
            OnConfigurationModified();
        }

        /// <summary>
        /// Notifies listeners of a configuration changed message.
        /// Forces repaint and saving of component configuration.
        /// </summary>
        protected void OnConfigurationModified()
        {
            if (null != ConfigurationModified)
            {
                ConfigurationModified(this, EventArgs.Empty);
            }
        }

        private IHostValueObject mHostObject;

        /// <summary>
        /// Gets or sets the signal host value object behind this monitored signal.
        /// </summary>
        public IHostValueObject HostObject { get { return this.mHostObject; } set { this.mHostObject = value; } }

        /// <summary>
        /// Gets a value indicating whether the signal has main buffer data.
        /// </summary>
        public bool HasMainBufferData
        {
            get
            {
                // False when no host object is attached.
                return mHostObject != null && mHostObject.HasMainBufferData();
            }
        }

        private SamplingSet mSamplingSet;

        /// <summary>
        /// Gets or sets the local reference to the monitored signals buffer to
        /// avoid repeatedly looking up the buffer via a dictionary when processing
        /// signal display requests during painting.
        /// </summary>
        public SamplingSet LocalSignalBuffer
        {
            get
            {
                return mSamplingSet;
            }
            set
            {
                mSamplingSet = value;
            }
        }


        #region Events

        /// <summary>
        /// Occurs when a configuration change of the Monitored Signal instance happens.
        /// </summary>
        public event EventHandler<EventArgs> ConfigurationModified;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the LegendSignal presenter.
        /// </summary>
        public LegendSignalPresenter LegendPresenter
        {
            get
            {
                // Created on first access and cached, so it captures mStateMonitor as it is at
                // that moment.
                if(mLegendPresenter == null)
                {
                    this.mLegendPresenter = new LegendSignalPresenter(this, mStateMonitor);
                }
                return mLegendPresenter;
            }
        }

        /// <summary>
        /// Current Value of the mSignal.
        /// </summary>
        public Value CurrentValue
        {
            get { return mCurrentValue; }
            set { mCurrentValue = value; }
        }


        /// <summary>
        /// Property for access to the configuration object
        /// </summary>
        public SimpleTrigger SimpleTrigger
        {
            get { return this.mSimpleTrigger; }
            set { this.mSimpleTrigger = value; }
        }

        /// <summary>
        /// Color settings of the mSignal.
        /// </summary>
        public ColorConfiguration ColorSettings
        {
            get { return this.mColorTable; }
        }

        /// <summary>
        /// Displayname of the mSignal.
        /// </summary>
        public string DisplayName
        {
            get { return this.mDisplayName; }
        }

        /// <summary>
        /// Flag for cyle time analysis to indicate if this mSignal is actively collecting values.
        /// </summary>
        public bool Active
        {
            get { return this.mActive; }
        }

        /// <summary>
        /// The type of drawing used to draw value changes. Details, Bar, Ramp, Rect.
        /// </summary>
        public DrawType RendererType
        {
            get
            {
                return this.mRendererType;
            }
            set
            {
                this.mRendererType = value;
            }
        }
        #endregion

        /// <summary>
        /// Updates the configuration, calls configuration changed for GUI notification or signal observing.
        /// </summary>
        public virtual void UpdateConfiguration()
        {
            // Call OnConfigurationModified to refresh GUI.
            OnConfigurationModified();
        }

        /// <summary>
        /// ReceiveSampling is called by the underlying SamplingBuffer object. This value is a value sampled based on the Main Buffer sampling.
        /// </summary>
        /// <param name="value">The sampled value.</param>
        public void ReceiveSampling(SamplingValue value)
        {
            // SceneManager must be assigned before samples arrive, since each sample goes straight
            // to it.
            this.mSceneManager.ReceiveSample(value);
        }

        private ISceneManager mSceneManager;


        /// <summary>
        /// Determines whether a specific signal supports sampling information reduction.
        /// </summary>
        public virtual bool SupportsSamplingReduction { get { return true; } }

        #region IDisposable Members

        /// <summary>
        /// Disposes the monitored signal.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool _disposed;

        /// <summary>
        /// Disposes all disposable objects.
        /// </summary>
        /// <param name="disposing">Indicates whether Dispose was called explicitly rather than by the finalizer.</param>
        protected virtual void Dispose(bool disposing)
        {
            // This guard makes repeated Dispose calls no-ops.
            if (!this._disposed)
            {
                // Managed members are released only on an explicit Dispose. From the finalizer
                // only the disposed flag is set.
                if (disposing)
                {
                    // Delegates compare by target and method, so removing a new delegate detaches
                    // the handler added in the constructor.
                    this.mColorTable.ValueConfigurationChanged -= new EventHandler(this.mColorTable_ValueConfigurationChanged);

                    // The persistence event is owned by this signal, so it is disposed and cleared
                    // here.
                    if (null != this.mOldEventForPersistency)
                    {
                        ((IDisposable)this.mOldEventForPersistency).Dispose();
                        this.mOldEventForPersistency = null;
                    }

                    if (null != this.mSceneManager)
                    {
                        this.mSceneManager.Dispose();
                    }
                }
                this._disposed = true;
            }
        }

        /// <summary>
        /// Finalizes the MonitoredSignal
        /// </summary>
        ~MonitoredSignal()
        {
            Dispose(false);
        }



        /// <summary>
        /// The event object being the basis for a MonitoredMessage.
        /// This is only taken over to the new instance at serialization steps for keeping a valid object.
        /// It should never be used else.
        /// </summary>
        protected IConfiguredEvent OldEventForPersistency
        {
            get { return mOldEventForPersistency; }
            set
            {
                // Assigning the same object again does not dispose it, but replacing it disposes
                // the previous one. The signal therefore owns whatever is assigned here.
                if ((null != mOldEventForPersistency) && (!ReferenceEquals(mOldEventForPersistency, value)))
                {
                    ((IDisposable)mOldEventForPersistency).Dispose();
                }
                mOldEventForPersistency = value;
            }
        }

        protected IConfiguredEvent mOldEventForPersistency;


        #endregion
    }
}
