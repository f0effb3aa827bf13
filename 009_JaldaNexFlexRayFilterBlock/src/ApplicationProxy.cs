/*
 * Wraps a FlexRay filter block so the host application can create, show, store and run it. The
 * proxy owns a FilterBlockComponent, which provides the control and the filter model, and a
 * runtime hook that it gets from the application. Host events for the database, configuration,
 * options, hook activation and chip configuration are subscribed in InitializeEventHandlers and
 * passed on to the component, and measurement calls go straight through to it. Serialization
 * writes the model's dynamic and event filters. Deserialization reads them back into fields
 * exposed through IFlexRayFilterBlock, with the stored patch version deciding which keys are read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JaldaNex;
using JaldaNex.Database;
using JaldaNex.FlexRay.FilterBlock;
using JaldaNex.DataExchange;
using System.Runtime.Serialization;
using JaldaNex.Serialization;

namespace JaldaNex.FlexRay.FilterBlock
{
    /// <summary>
    /// This class is the proxy to the FlexRay FilterBlock Appllication.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 2)]
    [RequiredApplicationVersion(0x0048)]
    public class ApplicationProxy : 
        IControlProvider, 
        IDisposable,
        IRuntimeComponent,
        IComponent,
        IMeasurementClient,
        IMeasurementSetupBoxClient, 
        ISerializable,
        IFlexRayFilterBlock
    {
        IApplication mApplication;
        FilterBlockComponent mComponent;
        IFlexRayFilterBlockHook mHook;
        ComponentConfiguration mConfiguration;
        /// <summary>
        /// Filled only by the deserialization constructor; it stays empty after the public
        /// constructor or when the stored patch version is 0.
        /// </summary>
        List<IConfiguredFilter> mSerializedFilters = new List<IConfiguredFilter>();
        /// <summary>
        /// Set once cleanup has run, so later calls to Dispose(bool) do nothing.
        /// </summary>
        bool _disposed;


        IApplication IFlexRayFilterBlock.Application
        {
            get { return mApplication; }
        }
        
        IFilteringRuntimeHook IFlexRayFilterBlock.Hook
        {
            get { return mHook; }
        }

        ComponentConfiguration IFlexRayFilterBlock.Configuration
        {
            get { return mConfiguration; }
        }

        List<IConfiguredFilter> IFlexRayFilterBlock.SerializedFilters
        {
            get { return mSerializedFilters; }
        }

        /// <summary>
        /// This and the three event filter fields below are set only when the stored patch version
        /// is at least 2 and the stored value is not null; otherwise they stay null.
        /// </summary>
        IConfiguredFilter mSerStartCycleFilter = null;
        IConfiguredFilter IFlexRayFilterBlock.StartCycleFilter
        {
            get { return mSerStartCycleFilter; }
        }

        IConfiguredFilter mSerStatusFilter = null;
        IConfiguredFilter IFlexRayFilterBlock.StatusFilter
        {
            get { return mSerStatusFilter; }
        }

        IConfiguredFilter mSerErrorFilter = null;
        IConfiguredFilter IFlexRayFilterBlock.ErrorFilter
        {
            get { return mSerErrorFilter; }
        }

        IConfiguredFilter mSerFrameErrorFilter = null;
        IConfiguredFilter IFlexRayFilterBlock.FrameErrorFilter
        {
            get { return mSerFrameErrorFilter; }
        }



        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public ApplicationProxy(IApplication application)
        {
            mApplication = application;
            // The cast throws if the application is not an IFlexRayApplication. The hook must
            // exist before InitializeEventHandlers subscribes to its ActivatedChanged event, and
            // the component must exist before any forwarded event can reach it.
            mHook = ((IFlexRayApplication)mApplication).CreateFlexRayFilterBlockHook(this);
            mConfiguration = new ComponentConfiguration();
            mComponent = new FilterBlockComponent(this);
            InitializeEventHandlers();
        }

        /// <summary>
        /// Desrialization constructor.
        /// </summary>
        protected ApplicationProxy(SerializationInfo info, StreamingContext context)
        {
            // The version is read first because the stored patch number decides which keys exist:
            // patch 0 stores only Application, patch 1 adds Configuration and the dynamic filters,
            // and patch 2 also adds the four event filters.
            SerializationVersion version =
                (SerializationVersion)info.GetValue("SerializationVersion",
                typeof(SerializationVersion));

            mApplication = (IApplication)info.GetValue("Application", typeof(IApplication));

            if (version.Patch >= 1)
            {
                mConfiguration = (ComponentConfiguration)info.GetValue("Configuration", typeof(ComponentConfiguration));

                // With FiltersCount 3 the loop reads Filter_0, Filter_1 and Filter_2. Null entries
                // are skipped, so the list can end up shorter than the stored count.
                int fltCount = (int)info.GetValue("FiltersCount", typeof(int));

                if (fltCount > 0)
                {
                    for (int i = 0; i < fltCount; i++)
                    {
                        IConfiguredFilter filter = (IConfiguredFilter)info.GetValue("Filter_" + i.ToString(), typeof(IConfiguredFilter));

                        if (filter != null)
                        {
                            mSerializedFilters.Add(filter);
                        }
                    }
                }

                if (version.Patch >= 2)
                {
                    IConfiguredFilter flt = (IConfiguredFilter)info.GetValue("EventFilter_StartCycle", typeof(IConfiguredFilter));
                    if (flt != null)
                    {
                        mSerStartCycleFilter = flt;
                    }

                    flt = (IConfiguredFilter)info.GetValue("EventFilter_Status", typeof(IConfiguredFilter));
                    if (flt != null)
                    {
                        mSerStatusFilter = flt;
                    }

                    flt = (IConfiguredFilter)info.GetValue("EventFilter_Error", typeof(IConfiguredFilter));
                    if (flt != null)
                    {
                        mSerErrorFilter = flt;
                    }

                    flt = (IConfiguredFilter)info.GetValue("EventFilter_FrameError", typeof(IConfiguredFilter));
                    if (flt != null)
                    {
                        mSerFrameErrorFilter = flt;
                    }
                }
            }

            // The hook is not serialized; it is created again from the restored application, in
            // the same order as the public constructor.
            mHook = ((IFlexRayApplication)mApplication).CreateFlexRayFilterBlockHook(this);

            // Configuration is null when the stored patch is 0 or the stored value was null, so a
            // default one is used instead.
            if (mConfiguration == null)
            {
                mConfiguration = new ComponentConfiguration();
            }

            mComponent = new FilterBlockComponent(this);
            InitializeEventHandlers();
        }

        /// <summary>
        /// Each subscription here has a matching removal in UninitializeEventHandlers. Any event
        /// added here must also be removed there, or the application will keep calling into a
        /// disposed proxy.
        /// </summary>
        private void InitializeEventHandlers()
        {
            // register all event handling stuff here ...
            mApplication.Database.DatabaseChanged += new JaldaNex.Database.DatabaseChangedEventHandler(Database_DatabaseChanged);
            mApplication.Configuration.ConfigurationOpened += new EventHandler(Configuration_ConfigurationOpened);
            mApplication.Configuration.ChannelConfigurationChanged += new EventHandler(Configuration_ChannelConfigurationChanged);
            mApplication.Options.OptionsChanged += new EventHandler(Options_OptionsChanged);
            mApplication.Configuration.CommitPendingActions += new EventHandler(Configuration_CommitPendingActions);
            mHook.ActivatedChanged += new EventHandler<IRuntimeHook.FunctionBlockActivatedChangedEventArgs>(Hook_ActivatedChanged);
            // The chip configuration event exists only on IFlexRayApplication, so it is subscribed
            // only when the application implements that interface.
            IFlexRayApplication fApp = mApplication as IFlexRayApplication;
            if (null != fApp)
            {
                fApp.FlexRayChipCfgChanged +=new FlexRayChipCfgChangedEventHandler(FlexRayApplication_FlexRayChipCfgChanged);
            }
        }

        /// <summary>
        /// Removal works with new delegate instances because delegates compare equal when their
        /// target and method match.
        /// </summary>
        private void UninitializeEventHandlers()
        {
            // deregister all event handling stuff here ...
            mApplication.Database.DatabaseChanged -= new JaldaNex.Database.DatabaseChangedEventHandler(Database_DatabaseChanged);
            mApplication.Configuration.ConfigurationOpened -= new EventHandler(Configuration_ConfigurationOpened);
            mApplication.Configuration.ChannelConfigurationChanged -= new EventHandler(Configuration_ChannelConfigurationChanged);
            mApplication.Options.OptionsChanged -= new EventHandler(Options_OptionsChanged);
            mApplication.Configuration.CommitPendingActions -= new EventHandler(Configuration_CommitPendingActions);
            mHook.ActivatedChanged -= new EventHandler<IRuntimeHook.FunctionBlockActivatedChangedEventArgs>(Hook_ActivatedChanged);
            IFlexRayApplication fApp = mApplication as IFlexRayApplication;
            if (null != fApp)
            {
                fApp.FlexRayChipCfgChanged -= new FlexRayChipCfgChangedEventHandler(FlexRayApplication_FlexRayChipCfgChanged);
            }
        }

        /// <summary>
        /// Passes the host's commit request to PostEditor subscribers, with the proxy as sender. It
        /// does nothing when there are no subscribers.
        /// </summary>
        void Configuration_CommitPendingActions(object sender, EventArgs e)
        {
            if (null != PostEditor)
            {
                PostEditor(this, EventArgs.Empty);
            }
        }

        void Database_DatabaseChanged()
        {
            mComponent.DatabaseChanged();
        }

        void Configuration_ChannelConfigurationChanged(object sender, EventArgs e)
        {
            mComponent.ConfigurationChanged();
        }
        
        void Configuration_ConfigurationOpened(object sender, EventArgs e)
        {
            mComponent.ConfigurationOpened();
        }

        /// <summary>
        /// Changes to the options are handled the same way as changes to the channel configuration.
        /// </summary>
        void Options_OptionsChanged(object sender, EventArgs e)
        {
            mComponent.ConfigurationChanged();
        }

        /// <summary>
        /// The hook's activation state is the one source that switches the component between active
        /// and inactive.
        /// </summary>
        void Hook_ActivatedChanged(object sender, IRuntimeHook.FunctionBlockActivatedChangedEventArgs e)
        {
            mComponent.SetActiveComponent(e.Activated);
        }

        void FlexRayApplication_FlexRayChipCfgChanged()
        {
            mComponent.HardwareConfigChanged();
        }


        /// <summary>
        /// Show help page.
        /// </summary>
        public void ShowHelpPage()
        {
            mApplication.ShowHelp(27221u);
        }

        /// <summary>
        /// Get the configured FlexRay channels.
        /// </summary>
        /// <returns>number of configured channels</returns>
        public int GetConfiguredChannels()
        {
            return mApplication.Configuration.GetChannels(BusType.FlexRay);
        }

        /// <summary>
        /// Implementation of IControlProvider
        /// </summary>
        public Control Control
        {
            // After Dispose has run, mComponent is null and reading this property throws.
            get { return mComponent.Control; }
        }

        /// <summary>
        /// (IDisposable)
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) below.
            Dispose(true);
            // The finalizer is no longer needed because cleanup has already run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Implementation of IDisposable.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls, whether from Dispose or from the finalizer, do nothing after the
            // first.
            if (!_disposed)
            {
                // When called from the finalizer (disposing false), managed objects are left alone
                // because they may already have been finalized.
                if (disposing)
                {
                    // The handlers are removed before the component is disposed, so no forwarded
                    // event can reach a disposed component.
                    UninitializeEventHandlers();
                    if (mComponent != null)
                    {
                        mComponent.Dispose();
                        mComponent = null;
                    }
                    if (mHook != null)
                    {
                        mHook.Dispose();
                        mHook = null;
                    }
                }
                _disposed = true;
            }
        }

        /// <summary>
        /// Make sure all stuff gets cleanup-ed.
        /// </summary>
        ~ApplicationProxy()
        {
            Dispose(false);
        }
        
        /// <summary>
        /// Serialization method.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Application", mApplication);
            info.AddValue("Configuration", mConfiguration);

            // The reader loops Filter_i for i below this count, so the count must match the number
            // of filters the enumeration below writes.
            info.AddValue("FiltersCount", mComponent.Model.GetDynamicFiltersCount());
            
            int cnt = 0;
            // The keys are numbered from 0 in enumeration order, so the saved order is the order
            // in which the filters are restored.
            foreach (IConfiguredFilter filter in mComponent.Model.GetDynamicFilters())
            {
                info.AddValue("Filter_" + cnt.ToString(), filter);
                cnt++;
            }

            // All four event filters are always written, even when they are null; the reader
            // leaves the matching field null in that case. This needs mComponent, so it fails
            // after Dispose.
            info.AddValue("EventFilter_StartCycle", mComponent.Model.StartCycleFilter);
            info.AddValue("EventFilter_Status", mComponent.Model.StatusFilter);
            info.AddValue("EventFilter_Error", mComponent.Model.ErrorFilter);
            info.AddValue("EventFilter_FrameError", mComponent.Model.FrameErrorFilter);
        }

        /// <summary>
        /// Implementation of IRuntimeComponent.
        /// </summary>
        public IRuntimeHook RuntimeHook
        {
            get { return mHook; }
        }

        /// <summary>
        /// Implementation of IRuntimeComponent.
        /// </summary>
        public bool Activate
        {
            // The value is ignored; activation reaches the component only through the hook's
            // ActivatedChanged event.
            set { } 
        }

        /// <summary>
        /// Implementation of IMeasurementClient.
        /// </summary>
        public void InitMeasurement()
        {
            // This and the three measurement methods below pass the call to the component without
            // any added state or checks.
            mComponent.MeasurementInit();
        }

        /// <summary>
        /// Implementation of IMeasurementClient.
        /// </summary>
        [ThreadSafe]
        public void StartMeasurement()
        {
            mComponent.MeasurementStart();
        }

        /// <summary>
        /// Implementation of IMeasurementClient.
        /// </summary>
        [ThreadSafe]
        public void StopMeasurement()
        {
            mComponent.MeasurementStop();
        }

        /// <summary>
        /// Implementation of IMeasurementClient.
        /// </summary>
        public void EndMeasurement()
        {
            mComponent.MeasurementEnd();
        }

        /// <summary>
        /// Shows the help page.
        /// </summary>
        public bool HelpRequested()
        {
            ShowHelpPage();

            // Always returns true after showing the help page.
            return true;
        }

        /// <summary>
        /// Activation is allowed while the measurement is running.
        /// </summary>
        public bool IsActivateAllowedWhileRunning
        {
            get { return true; }
        }

        /// <summary>
        /// Short name of the block.
        /// </summary>
        public string ShortName
        {
            get { return "FFB"; }
        }


        /// <summary>
        /// Raised only from Configuration_CommitPendingActions.
        /// </summary>
        public event EventHandler PostEditor;
    }
}
