/*
 * Hosts the XCP configurator inside the host application and keeps its configuration and view
 * layout across serialization. Init subscribes to the host's measurement and configuration events
 * and creates the data manager, which both service facades wrap. The Control getter builds the
 * main view lazily on first access and connects it to the data manager and the host events.
 * Configuration data read during deserialization is kept as a string and imported only when
 * XcpCallbackProvider is assigned. GetObjectData writes the application, the exported data and any
 * view settings, and Dispose removes every subscription before it disposes the owned objects and
 * the shared singletons.
 */
namespace ZenraRo.XCPConfigurator.Application
{
    using System;
    using System.Runtime.Serialization;
    using System.Windows.Forms;

    using JaldaNex;
    using JaldaNex.Serialization;
    using ZenraRo.XCPConfigurator.Persistency;
    using ZenraRo.XCPConfigurator.Views.MainView;

    [Versionable((ushort)1, (ushort)0, (ushort)5)]
    [RequiredApplicationVersion((short)85)]
    [Serializable]
    public class VXcpConfigurator : IControlProvider, IComponent, System.Runtime.Serialization.ISerializable, IDisposable
    {
        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        #region Constructor/Destructor/Init

        public VXcpConfigurator(IApplication application)
        {
            mMainControl = null;
            mMainViewPersistency = null;
            mSignalViewPersistency = null;
            mSelectionViewPersistency = null;
            mDeviceViewPersistency = null;
            mLoadedConfigurationData = string.Empty;
            mXcpApplicationServices = null;
            mXcpCOMServices = null;

            Init(application as IApplication);
        }

        /// <summary>
        /// Deserialization constructor. It restores the application first, then the pending
        /// configuration data, then whichever view settings are present. Any view entry missing
        /// from the stream leaves its field null, and Control then creates a default one for it.
        /// </summary>
        protected VXcpConfigurator(SerializationInfo info, StreamingContext context)
        {
            mMainControl = null;
            mLoadedConfigurationData = string.Empty;
            SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
            
            // Init runs before the data is read, so the services exist by the time
            // XcpCallbackProvider imports the pending data.
            Init((IApplication)info.GetValue("Application", typeof(IApplication)));

            // configuration data
            if (version.IsGreaterOrEqualTo(SerializationVersion.MakeVersion(1, 0, 1)))
            {
                mLoadedConfigurationData = (string)info.GetValue("Data", typeof(string));
            }

            // user interface settings
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "MainView":
                        mMainViewPersistency = (VMainViewPersistency)info.GetValue("MainView", typeof(VMainViewPersistency));
                        break;

                    case "SignalView":
                        mSignalViewPersistency = (VSignalViewPersistency)info.GetValue("SignalView", typeof(VSignalViewPersistency));
                        break;

                    case "SelectionView":
                        mSelectionViewPersistency = (VSelectionViewPersistency)info.GetValue("SelectionView", typeof(VSelectionViewPersistency));
                        break;

                    case "DeviceView":
                        mDeviceViewPersistency = (VDeviceViewPersistency)info.GetValue("DeviceView", typeof(VDeviceViewPersistency));
                        break;
                }
            }
        }

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The target format comes from StreamingContext.Context, cast to SerializationVersion.
            // If the manager has no matching version, nothing at all is written.
            VXcpPersistencyVersion version = VXcpPersistencyVersionManager.Instance.GetTargetVersion((SerializationVersion)context.Context);
            if (version != null)
            {
                info.AddValue("Application", mApplication);

                // Configuration data is exported in the format of the host version that belongs to
                // the target version.
                string data = mDataManager.ExportData(version.GetCANwinVersion());
                info.AddValue("Data", data);

                // A view setting is non-null only after it was loaded or after Control has been
                // built. Null settings are skipped, which matches the constructor's tolerance for
                // missing entries.
                if (mMainViewPersistency != null)
                {
                    info.AddValue("MainView", mMainViewPersistency);
                }

                if (mSignalViewPersistency != null)
                {
                    info.AddValue("SignalView", mSignalViewPersistency);
                }

                if (mSelectionViewPersistency != null)
                {
                    info.AddValue("SelectionView", mSelectionViewPersistency);
                }

                if (mDeviceViewPersistency != null)
                {
                    info.AddValue("DeviceView", mDeviceViewPersistency);
                }

            }
        }
        #endregion

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The disposing flag is not consulted, so every step runs on each call. Control handlers
        /// are removed before the control is disposed, and the application handlers are removed
        /// before the data manager is disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (mXcpApplicationServices != null)
            {
                mXcpApplicationServices.Dispose();
                mXcpApplicationServices = null;
            }
            
            if (mXcpCOMServices != null)
            {
                mXcpCOMServices = null;
            }

            if (mMainControl != null)
            {
                if (mApplication != null)
                {
                    // Removal works with new delegate instances because delegates compare equal
                    // when their target and method match those added in the Control getter.
                    mApplication.Measurement.Init -= new EventHandler(mMainControl.MeasurementInit);
                    mApplication.Measurement.Stop -= new EventHandler(mMainControl.MeasurementStop);
                    mApplication.Options.OptionsChanged -= new EventHandler(mMainControl.GlobalOptionsChanged);
                }

                if (mDataManager != null)
                {
                    mDataManager.DeviceCreated -= new VDataManager.DeviceCreatedHandler(this.mMainControl.Model_DeviceCreated);
                    mDataManager.DeviceRemoved -= new VDataManager.DeviceRemovedHandler(this.mMainControl.Model_DeviceRemoved);
                    mDataManager.DataLoaded -= new VDataManager.DataLoadedHandler(this.mMainControl.Model_DataLoaded);
                    mDataManager.RefreshRequired -= new VDataManager.RefreshRequiredHandler(this.mMainControl.Model_RefreshRequired);
                }

                mMainControl.Dispose();
                mMainControl = null;
            }

            if (mApplication != null)
            {
                mApplication.Measurement.Init -= new EventHandler(this.MeasurementInit);
                mApplication.Measurement.Start -= new EventHandler(this.MeasurementStart);
                mApplication.Measurement.Stop -= new EventHandler(this.MeasurementStop);
                mApplication.Configuration.ConfigurationOpened -= new EventHandler(this.Configuration_ConfigurationOpened);
                if (mDataManager != null)
                {
                    // This must happen before mDataManager is disposed and cleared further down,
                    // or this handler could no longer be named.
                    mApplication.Measurement.Exit -= new EventHandler(mDataManager.MeasurementExit);
                }

                mApplication = null;
            }
            
            if (mDataManager != null)
            {
                mDataManager.Dispose();
                mDataManager = null;
            }

            // These singletons are shared process-wide. Disposing them here affects every user of
            // their Instance.
            VCallbackProvider.Instance.Dispose();
            VBusListProvider.Instance.Dispose();
            VEthernetStackProvider.Instance.Dispose();
            VSyncObjectHolder.Instance.Dispose();
        }

        #region IUserInterfaceComponent Members

        /// <summary>
        /// On first access this builds the main control, wires it to the host and data manager
        /// events, fills it with existing devices, and then applies stored view settings or
        /// captures new ones. It requires Init to have run, because it dereferences mApplication
        /// and mDataManager. DirtyLock is set true before the build and set false afterwards.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get
            {
                if (mMainControl == null)
                {
                    VCallbackProvider.Instance.DirtyLock = true;

                    mMainControl = new VMainControl(mApplication, this.mXcpApplicationServices);

                    mApplication.Measurement.Init += new EventHandler(mMainControl.MeasurementInit);
                    mApplication.Measurement.Stop += new EventHandler(mMainControl.MeasurementStop);
                    mApplication.Options.OptionsChanged += new EventHandler(mMainControl.GlobalOptionsChanged);

                    mDataManager.DeviceCreated += new VDataManager.DeviceCreatedHandler(this.mMainControl.Model_DeviceCreated);
                    mDataManager.DeviceRemoved += new VDataManager.DeviceRemovedHandler(this.mMainControl.Model_DeviceRemoved);
                    mDataManager.DataLoaded += new VDataManager.DataLoadedHandler(this.mMainControl.Model_DataLoaded);
                    mDataManager.RefreshRequired += new VDataManager.RefreshRequiredHandler(this.mMainControl.Model_RefreshRequired);

				    // The control is initialised with devices only when some exist, for example
				    // after data was imported.
				    if (mDataManager.DeviceList.Count > 0)
				    {
					    this.mMainControl.Init(mDataManager.DeviceList);
				    }

                    // Each of the four view settings follows the same rule: a loaded object is
                    // applied to its control, and otherwise a new one is created from the control.
                    // This way GetObjectData has something to write after the view exists.
                    if (mMainViewPersistency != null)
                    {
                        mMainViewPersistency.Apply(mMainControl);
                    }
                    else
                    {
                        mMainViewPersistency = new VMainViewPersistency(mMainControl);
                    }

                    if (mSignalViewPersistency != null)
                    {
                        mSignalViewPersistency.Apply(mMainControl.SignalGridControl);
                    }
                    else
                    {
                        mSignalViewPersistency = new VSignalViewPersistency(mMainControl.SignalGridControl);
                    }

                    if (mSelectionViewPersistency != null)
                    {
                        mSelectionViewPersistency.Apply(mMainControl.TreeControl);
                    }
                    else
                    {
                        mSelectionViewPersistency = new VSelectionViewPersistency(mMainControl.TreeControl);
                    }

                    if (mDeviceViewPersistency != null)
                    {
                        mDeviceViewPersistency.Apply(mMainControl);
                    }
                    else
                    {
                        mDeviceViewPersistency = new VDeviceViewPersistency(mMainControl);
                    }

                    VCallbackProvider.Instance.DirtyLock = false;
                }

                return mMainControl;
            }
        }

        /// <summary>
        /// Write-only. It initializes the three singletons with the provider and the application,
        /// and then imports any pending configuration data exactly once. The pending string is
        /// cleared afterwards so a repeated assignment does not import it again. DirtyLock is set
        /// true here and is not reset in this setter.
        /// </summary>
        public IXcpCallbackProvider XcpCallbackProvider
        {
            set
            {
                VCallbackProvider.Instance.Initialize(value, mApplication);
                VCallbackProvider.Instance.DirtyLock = true;
                VBusListProvider.Instance.Initialize(value, mApplication);
                VEthernetStackProvider.Instance.Initialize(value, mApplication);

                if (mLoadedConfigurationData != string.Empty)
                {
                    mXcpApplicationServices.ImportData(mLoadedConfigurationData, false);
                    mLoadedConfigurationData = string.Empty;				
                }
            }
        }

        public IXcpApplicationServices ApplicationServices
        {
            get
            {
                return mXcpApplicationServices;
            }
        }

        public IXcpCOMServices COMServices
        {
            get
            {
                return mXcpCOMServices;
            }
        }

        /// <summary>
        /// mApplication must be non-null here because it is dereferenced right away. The data
        /// manager is created before the two services because both wrap it.
        /// </summary>
        private void Init(IApplication application)
        {
            mApplication = application;

            mApplication.Measurement.Init += new EventHandler(this.MeasurementInit);
            mApplication.Measurement.Start += new EventHandler(this.MeasurementStart);
            mApplication.Measurement.Stop += new EventHandler(this.MeasurementStop);
            mApplication.Configuration.ConfigurationOpened += new EventHandler(this.Configuration_ConfigurationOpened);

            mDataManager = new VDataManager(mApplication);
            mXcpApplicationServices = new VXcpApplicationServices(mDataManager);
            mXcpCOMServices = new VXcpCOMServices(mDataManager);

            mApplication.Measurement.Exit += new EventHandler(mDataManager.MeasurementExit);
        }
        #endregion
        #endregion

        /// <summary>
        /// DirtyLock is held true while the bus list and Ethernet stack singletons react to the
        /// newly opened configuration, and is released afterwards.
        /// </summary>
        private void Configuration_ConfigurationOpened(object sender, EventArgs e)
        {
            VCallbackProvider.Instance.DirtyLock = true;
            VBusListProvider.Instance.NotifyConfigurationOpened();
            VEthernetStackProvider.Instance.NotifyConfigurationOpened();
            VCallbackProvider.Instance.DirtyLock = false;
        }

        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        internal const int WM_HELP = 83;

        /// <summary>
        /// This flag is static, so it is shared across all instances. MeasurementInit sets it and
        /// MeasurementStop clears it.
        /// </summary>
        private static bool mIsMeasurementStarting = false;
        internal static bool IsMeasurementStarting { get { return mIsMeasurementStarting; } }
        
        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        #region Private Methods

        private void MeasurementInit(object sender, EventArgs e)
        {
            mIsMeasurementStarting = true;
        }

        /// <summary>
        /// Real-time notifications are registered only when the host is online and devices exist.
        /// MeasurementStop checks the same condition before it unregisters them.
        /// </summary>
        private void MeasurementStart(object sender, EventArgs e)
        {
            if (mApplication.Options.IsOnline && (mDataManager.DeviceList.Count > 0))
            {
                VCallbackProvider.Instance.RegisterRtNotifications();
            }
        }

        /// <summary>
        /// The runtime data reset runs on every stop, whether or not notifications were
        /// unregistered.
        /// </summary>
        private void MeasurementStop(object sender, EventArgs e)
        {
            mIsMeasurementStarting = false;

            if (mApplication.Options.IsOnline && (mDataManager.DeviceList.Count > 0))
            {
                VCallbackProvider.Instance.UnregisterRtNotifications();
            }

            mDataManager.ResetRuntimeData();
        }
        #endregion
        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        #region Attributes

        private ZenraRo.XCPConfigurator.Views.MainView.VMainControl mMainControl;
        private VDataManager mDataManager;
        private IApplication mApplication;
        /// <summary>
        /// Configuration data held between deserialization and the XcpCallbackProvider assignment.
        /// It is empty when nothing is pending.
        /// </summary>
        private string mLoadedConfigurationData;

        private VXcpApplicationServices mXcpApplicationServices;
        private VXcpCOMServices mXcpCOMServices;

        private VMainViewPersistency mMainViewPersistency;
        private VSignalViewPersistency mSignalViewPersistency;
        private VSelectionViewPersistency mSelectionViewPersistency;
        private VDeviceViewPersistency mDeviceViewPersistency;
        #endregion
    }
}
