namespace JaldaNex.AFDX.FilterBlock
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    using JaldaNex.AFDX.Extensions;
    using JaldaNex.DataExchange;
    using JaldaNex.DataExchange.SystemVariables;
    using JaldaNex.IP;
    using JaldaNex.IP.Protocols;
    using JaldaNex.Serialization;
    using AFDXDataModel.NET;

    using IApplication = JaldaNex.IApplication;

    #endregion

    /// <summary>
    /// AFDX filter block
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 1)]
    [RequiredApplicationVersion(80)]
    public sealed class FilterBlock :
        ISerializable, IControlProvider, IDisposable, IRuntimeComponent, IComponent,
        IMeasurementClient, IMeasurementSetupBoxClient, IAFDXFilterBlock
    {
        #region Member Vars

        private IApplication mApplication;
        private IAFDXFilterBlockHook mHook;
        private Help mHelp;
        private FilterBlockControl mControl;
        private FilterConfiguration mConfiguration;
        private Boolean mMeasurementRunning = false;
        private Int32 mSelectedChannel = 0;

        #endregion

        #region CTOR / DTOR

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="application">CANalyzer-Application</param>
        public FilterBlock(IApplication application)
        {
            mApplication = application;
            // The cast throws InvalidCastException if the application does not implement
            // IAFDXApplication.
            mHook = ((IAFDXApplication)mApplication).CreateAFDXFilterBlockHook(this);
            mHook.ActivatedChanged += OnHookActivationChanged;
            mConfiguration = new FilterConfiguration(this);
            mConfiguration.SetupFilterEvents();

            mHelp = new Help(this.Application.Options.GetSettingFileEntry(IGlobalOptions.SettingFile.MEASUREMENT, "Language", "Country", "01"));

            CSystemFactory.Instance.SystemChangedEvent += new SystemChangedEventHandler(OnSystemChangedEvent);
        }

        /// <summary>
        /// Serialization CTOR
        /// </summary>
        /// <param name="info">Serialization Information</param>
        /// <param name="context">Serialization Context</param>
        private FilterBlock(SerializationInfo info, StreamingContext context)
        {
            // The application is restored first because creating the hook below casts it and the
            // help setup reads its options.
            mApplication = (IApplication)info.GetValue("Application", typeof(IApplication));
            mHook = ((IAFDXApplication)mApplication).CreateAFDXFilterBlockHook(this);
            mHook.ActivatedChanged += OnHookActivationChanged;
            mConfiguration = (FilterConfiguration)info.GetValue("Configuration", typeof(FilterConfiguration));
            // The restored configuration is linked back to this block before its setter and event
            // setup run, since both follow this line.
            mConfiguration.FilterBlock = this;
            // Assigning the property to itself runs its setter on the restored value, so anything
            // the setter does beyond storing also happens after loading; removing this line skips
            // that.
            mConfiguration.OperationMode = mConfiguration.OperationMode;
            mConfiguration.SetupFilterEvents();

            mHelp = new Help(this.Application.Options.GetSettingFileEntry(IGlobalOptions.SettingFile.MEASUREMENT, "Language", "Country", "01"));
            // The key must match the one written in GetObjectData, or GetInt32 throws a
            // SerializationException.
            mSelectedChannel = info.GetInt32("SelectedChannel");

            // The singleton event holds a reference to this block until Dispose unsubscribes it.
            CSystemFactory.Instance.SystemChangedEvent += new SystemChangedEventHandler(OnSystemChangedEvent);
        }

        /// <summary>
        /// DTOR
        /// </summary>
        ~FilterBlock()
        {
        }

        #endregion

        #region Properties

        #region IFunctionBlock Members

        /// <summary>
        /// Set Function Block activation
        /// </summary>
        public Boolean Activate
        {
            set
            {
                // Also reached from the hook's activation event, so automation changes update the
                // configuration and any open control the same way.
                mConfiguration.FilterEnabled = value;
                // Update UI
                if (mControl != null)
                {
                    mControl.UpdateControls();
                }
            }
        }

        /// <summary>
        /// Activation is always allowed while running
        /// </summary>
        public Boolean IsActivateAllowedWhileRunning
        {
            get
            {
                // Activation may be toggled at any time, including during a measurement.
                return true;
            }
        }

        /// <summary>
        /// True if measurement is running
        /// </summary>
        public Boolean IsMeasurementRunning
        {
            get
            {
                return mMeasurementRunning;
            }
        }

        /// <summary>
        /// The underlying data hook for Microsoft Automation Support
        /// </summary>
        public IAFDXFilterBlockHook Hook
        {
            get
            {
                return mHook;
            }
        }
        /// <summary>
        ///  The underlying data hook for Microsoft Automation Support
        /// </summary>
        public IRuntimeHook RuntimeHook
        {
            get
            {
                return mHook;
            }
        }

        /// <summary>
        /// The filter configuration
        /// </summary>
        public FilterConfiguration Configuration
        {
            get { return mConfiguration; }
        }

        /// <summary>
        /// The control for the FB
        /// </summary>
        public Control Control
        {
            get
            {
                // The control is created on first access and kept until Dispose; the methods that
                // check mControl for null do nothing to the UI before then.
                if (mControl == null)
                {
                    mControl = new FilterBlockControl(this);
                }
                return mControl;
            }
        }
        #endregion

        /// <summary>
        /// Get the Application
        /// </summary>
        public IApplication Application
        {
            get
            {
                return mApplication;
            }
        }

        /// <summary>
        /// Get the Application specific for CANalyzer.AFDX
        /// </summary>
        public IAFDXApplication AFDXApplication
        {
            get
            {
                return (IAFDXApplication)this.mApplication;
            }
        }

        /// <summary>
        /// Get the Block-Id
        /// </summary>
        public string ShortName
        {
            get
            {
                return "AFB";
            }
        }

        /// <summary>
        /// Get configured channels
        /// </summary>
        public FilterChannel[] ConfiguredChannels
        {
            // The array always has count + 1 entries with the wildcard first, so configured
            // channel i sits at index i + 1; with no channels it holds only the wildcard.
            get
            {
                // List for configured channels
                List<FilterChannel> allChannels = new List<FilterChannel>();
                
                // How many configured channels do we have?
                uint count = (uint)Application.Configuration.GetChannels(BusType.BusType_AFDX);
                
                // Always add "All Channels"
                allChannels.Add(new FilterChannel((uint)ApplicationChannel.CHANNEL_WILDCARD,
                    BusType.BusType_AFDX));

                // Iterate all configured channels and add them to list
                for (uint iChannelIndex = 0; iChannelIndex < count; iChannelIndex++)
                {
                    allChannels.Add(new FilterChannel(iChannelIndex,
                                                          BusType.BusType_AFDX));
                }
                
                return allChannels.ToArray();
            }
        }

        /// <summary>
        /// Get/Set the former selected channel
        /// </summary>
        public Int32 SelectedChannel
        {
            get
            {
                return mSelectedChannel;
            }
            set
            {
                mSelectedChannel = value;
            }
        }

        /// <summary>
        /// Hardware filter conditions
        /// </summary>
        public System.Collections.ArrayList HWFilter { get; set; }

        /// <summary>
        /// Index of the channel to get the harware filter
        /// </summary>
        public Int32 Channel { get; set; }

        #endregion

        #region Methods

        #region ISerializable Members

        /// <summary>
        /// Populates a serializationinfo with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
        /// <param name="context">The destination (see System.Runtime.Serialization.StreamingContext) for this serialization</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These keys are read back by name in the serialization constructor; renaming one here
            // breaks restoring.
            info.AddValue("Application", mApplication);
            info.AddValue("Configuration", mConfiguration);
            info.AddValue("SelectedChannel", mSelectedChannel);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose resources.
        /// </summary>
        public void Dispose()
        {
            // Each field is nulled after disposal, so a second Dispose call skips it.
            if (mConfiguration != null)
            {
                mConfiguration.Dispose();
                mConfiguration = null;
            }
            if (mControl != null)
            {
                mControl.Dispose();
                mControl = null;
            }

            if (null != mHook)
            {
                // The handler is removed before disposing the hook, so no activation change
                // reaches this block during or after teardown.
                mHook.ActivatedChanged -= OnHookActivationChanged;
                mHook.Dispose();
                mHook = null;
            }

            // A new delegate instance still removes the handler, because delegates compare equal
            // by target and method.
            CSystemFactory.Instance.SystemChangedEvent -= new SystemChangedEventHandler(OnSystemChangedEvent);

            mApplication = null;
        }

        #endregion

        #region IContributingHelp Members

        /// <summary>
        /// The help system calls this method for context-sensitive help.
        /// </summary>
        /// <returns>True, if the help was requested.</returns>
        public Boolean HelpRequested()
        {
            // The help context is this base ID plus the selected tab index, e.g. tab 2 gives
            // 33052; without a control the base ID is used.
            uint contextID = 33050;

            // Context-sensitive help. 
            if (mControl != null)
            {
                contextID = contextID + (uint)mControl.SelectedTabIndex();
            }

            Application.ShowHelp(contextID);

            return true;
        }

        #endregion

        #region IMeasurementClient Members

        /// <summary>
        /// Initialize the function block.
        /// </summary>
        public void InitMeasurement()
        {
            // The running flag is set here and in EndMeasurement rather than in
            // Start/StopMeasurement, which run on another thread.
            mMeasurementRunning = true;
        }

        /// <summary>
        /// Shut down the function block.
        /// </summary>
        public void EndMeasurement()
        {
            mMeasurementRunning = false;
        }

        /// <summary>
        /// Start the function block. This interface is called in a thread context, so don't call UI functions.
        /// </summary>
        [ThreadSafe()]
        public void StartMeasurement()
        {
        }

        /// <summary>
        /// Stop the function block. This interface is called in a thread context, so don't call UI functions.
        /// </summary>
        [ThreadSafe()]
        public void StopMeasurement()
        {
        }

        #endregion

        /// <summary>
        /// Show the hardware filter dialog
        /// </summary>
        public void ShowHWDialog()
        {
            // Show dialog only if there is no configuring dialog
            if (mControl == null)
            {
                // HWFilter is passed as it stands and may be null if it was never assigned.
                HardwareFilterDlg dlg = new HardwareFilterDlg(this, HWFilter);
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Set configuration as dirty 
        /// This function has to be called, if any parameter in the configuration has changed.
        /// </summary>
        internal void SetConfigurationDirty()
        {
            // Marks the whole application configuration as modified, not just this block.
            Application.Configuration.SetModified();
        }

        /// <summary>
        /// Update Condition Negation Hints
        /// </summary>
        internal void UpdateConditionHints()
        {
            if (mControl != null)
            {
                mControl.UpdateConditionHints();
            }
        }

        private void OnHookActivationChanged(object sender, IRuntimeHook.FunctionBlockActivatedChangedEventArgs args)
        {
            Activate = args.Activated;
        }

        private void OnSystemChangedEvent(ISystem sys)
        {
            // Every address the network model knows about: each application's source IP address
            // and the addresses of its receive and transmit virtual links.
            List<JaldaNex.IP.Address> configuredAddresses = new List<JaldaNex.IP.Address>();
            foreach(IEquipment equipment in sys.Equipments.Values)
            {
                foreach(AFDXDataModel.NET.IApplication application in equipment.Applications.Values)
                {
                    configuredAddresses.Add(application.SourceIPAddress.FromIPAddress());

                    foreach(CVirtualLinkID rxVirtualLink in application.RxVirtualLinks.Keys)
                    {
                        configuredAddresses.Add(rxVirtualLink.FromVirtualLink());
                    }

                    foreach(CVirtualLinkID txVirtualLink in application.TxVirtualLinks.Keys)
                    {
                        configuredAddresses.Add(txVirtualLink.FromVirtualLink());
                    }
                }
            }

            List<FilterCondition> toBeDeleted = new List<FilterCondition>();
            foreach(BaseCondition filterCondition in Configuration.FilterConditions)
            {
                // Only FilterCondition entries carry an address; other BaseCondition kinds are
                // never listed.
                if(filterCondition is FilterCondition)
                {
                    FilterCondition condition = filterCondition as FilterCondition;
                    // A condition is listed when its address matches none of the addresses
                    // collected above.
                    if(!condition.Address.IsContained(configuredAddresses))
                    {
                        toBeDeleted.Add(condition);
                    }
                }
            }
        }

        #endregion
    }
}
