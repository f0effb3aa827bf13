/*
 * Holds the CAN filter block's frame, ECU and event filters and keeps the runtime filtering hook
 * in step with which filters are active. The Create and Clone methods build filters through the
 * application's configured event factory and pass them to the Add methods, and the Add methods
 * route each filter through EnableFilter. EnableFilter records the last applied state per filter,
 * so a filter's configured event is added to or removed from the hook's event checker only when
 * that state changes. Handlers hooked up in the constructor refresh filter data when the database,
 * hardware or configuration changes, and clear runtime data when a measurement starts. The model
 * reads settings and the application interface through the component it was given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

using JaldaNex.DatabaseUtils;

namespace JaldaNex.CAN.FilterBlock
{
    /// <summary>
    /// Owns the three filter lists and the enabled-state cache. Every filter added or deleted here
    /// must go through EnableFilter, or the hook and the cache fall out of step.
    /// </summary>
    class FilterModel
    {
        private FilterBlockComponent mComponent = null;

        private GenericFilterList<IConfiguredFrameFilter> mFrameFilterSet = null;
        private GenericFilterList<IConfiguredECUFilter> mECUFilterSet = null;
        private GenericFilterList<IConfiguredEventFilter> mEventFilterSet = null;

        /// <summary>
        /// Last enabled state pushed to the hook for each filter object. A filter missing from the
        /// map has never been handled, which EnableFilter treats differently from one recorded as
        /// disabled.
        /// </summary>
        private Dictionary<IConfiguredFilter, bool> mFilter2EnabledMap = null;

        public FilterBlockComponent Component
        {
            get { return mComponent; }
        }

        public GenericFilterList<IConfiguredFrameFilter> FrameFilters
        {
            get { return mFrameFilterSet; }
        }

        public GenericFilterList<IConfiguredECUFilter> ECUFilters
        {
            get { return mECUFilterSet; }
        }

        public GenericFilterList<IConfiguredEventFilter> EventFilters
        {
            get { return mEventFilterSet; }
        }



        /// <summary>
        /// The component must already expose its ComponentConfiguration, because the
        /// settings-changed handler is attached to it here. The lists and map are created before
        /// any handler is attached, so a handler that runs afterwards never sees null collections.
        /// </summary>
        public FilterModel(FilterBlockComponent component)
        {
            mComponent = component;



            mFrameFilterSet = new GenericFilterList<IConfiguredFrameFilter>();
            mECUFilterSet = new GenericFilterList<IConfiguredECUFilter>();
            mEventFilterSet = new GenericFilterList<IConfiguredEventFilter>();
            mFilter2EnabledMap = new Dictionary<IConfiguredFilter, bool>();

            /* Register event handlers */
            mComponent.OnDatabaseChanged += new EventHandler(mComponent_OnDatabaseChanged);
            mComponent.OnHardwareConfigChanged += new EventHandler(mComponent_OnHardwareConfigChanged);
            mComponent.OnConfigurationOpened += new EventHandler(mComponent_OnConfigurationOpened);
            mComponent.ComponentConfiguration.OnFilterSettingsChanged += new ComponentConfiguration.FilterSettingsChanged(Configuration_OnFilterSettingsChanged);
            mComponent.OnMeasurementInit += new EventHandler(mComponent_OnMeasurementInit);
        }


        /// <summary>
        /// Clears the runtime data of frame and ECU filters at measurement start. Event filters are
        /// not reset here.
        /// </summary>
        void mComponent_OnMeasurementInit(object sender, EventArgs e)
        {
            foreach (IConfiguredFrameFilter filter in mFrameFilterSet)
            {
                filter.ResetDataField();
            }
            foreach (IConfiguredECUFilter filter in mECUFilterSet)
            {
                filter.ResetDataField();
            }
        }

        /// <summary>
        /// Re-applies the activation flag of each event filter so the new filter mode takes effect.
        /// Frame and ECU filters are not re-evaluated in this handler.
        /// </summary>
        void Configuration_OnFilterSettingsChanged(object sender, OperationMode mode)
        {
            foreach (IConfiguredEventFilter filter in mEventFilterSet)
            {
                EnableFilter(filter, filter.Enabled.Value);
            }
        }




        void mComponent_OnConfigurationOpened(object sender, EventArgs e)
        {
            UpdateFilterProperties();
        }

        void mComponent_OnHardwareConfigChanged(object sender, EventArgs e)
        {
            UpdateFilterProperties();
        }

        void mComponent_OnDatabaseChanged(object sender, EventArgs e)
        {
            UpdateFilterProperties();

        } // mComponent_OnDatabaseChanged

        /// <summary>
        /// Each filter first refreshes its own data from the current database or hardware setup.
        /// Its list then raises a property change so anything bound to the list shows the new
        /// values.
        /// </summary>
        void UpdateFilterProperties()
        {
            // Update the frame filter set
            foreach (IConfiguredFrameFilter filter in mFrameFilterSet)
            {
                filter.UpdateData();
                mFrameFilterSet.FirePropertyChanged(filter);
            }

            // Update the ECU filter set
            foreach (IConfiguredECUFilter filter in mECUFilterSet)
            {
                filter.UpdateData();
                mECUFilterSet.FirePropertyChanged(filter);
            }

            // Update the event filter set
            foreach (IConfiguredEventFilter filter in mEventFilterSet)
            {
                filter.UpdateData();
                mEventFilterSet.FirePropertyChanged(filter);
            }
        } // UpdateFilterProperties



        /// <summary>
        /// Sums the three list counts, which gives the number of filters GetDynamicFilters
        /// collects.
        /// </summary>
        internal int GetDynamicFiltersCount()
        {
            int totalFilterCount = 0;
            totalFilterCount += mFrameFilterSet.Count;
            totalFilterCount += mECUFilterSet.Count;
            totalFilterCount += mEventFilterSet.Count;
            return totalFilterCount;

        } // GetDynamicFiltersCount


        /// <summary>
        /// Builds a new list in a fixed order: frame filters first, then ECU filters, then event
        /// filters. The caller gets its own list, so changing it does not change the model's sets.
        /// </summary>
        internal List<IConfiguredFilter> GetDynamicFilters()
        {
            List<IConfiguredFilter> filters = new List<IConfiguredFilter>();

            foreach (IConfiguredFrameFilter filter in mFrameFilterSet)
            {
                filters.Add(filter);
            }

            foreach (IConfiguredECUFilter filter in mECUFilterSet)
            {
                filters.Add(filter);
            }

            foreach (IConfiguredEventFilter filter in mEventFilterSet)
            {
                filters.Add(filter);
            }

            return filters;
        }


        /// <summary>
        /// Binds the filters stored in the configuration file to this model
        /// </summary>
        internal void LoadSerializedFilters()
        {
            //Get the Initial instances of the Configured Filters
            foreach (IConfiguredFilter filter in mComponent.ApplicationInterface.SerializedFilters)
            {
                // Each serialized filter attaches itself to this model through its own Bind2Model
                // code.
                filter.Bind2Model(this);
            }

            // Guarantees at least one event filter after loading. If the configuration held none,
            // a default one is created, and creating it also marks the configuration as modified.
            if (mEventFilterSet.Count == 0)
            {
                this.CreateEventFilter();
            }


        }// LoadSerializedFilters


        internal void AddEventFilter(IConfiguredEventFilter evFilter)
        {
            mEventFilterSet.AddFilter(evFilter);

            // The filter is stored before it is enabled, so it is already in its list when its
            // event reaches the hook.
            EnableFilter(evFilter, evFilter.Enabled.Value);
        }

        internal void AddFrameFilter(IConfiguredFrameFilter frame)
        {
            mFrameFilterSet.AddFilter(frame);
            EnableFilter(frame, frame.Enabled);
        }

        internal void AddECUFilter(IConfiguredECUFilter ecu)
        {
            mECUFilterSet.AddFilter(ecu);
            EnableFilter(ecu, ecu.Enabled);
        }

        private string GetNetworkName(uint channel)
        {
            // The hook API takes an int channel. A uint above int.MaxValue does not fit in an int
            // and is converted to a negative value.
            return mComponent.ApplicationInterface.GetNetworkName((int)channel);
        }

        internal void CreateDatabaseFrameFilter(JaldaNex.SymbolSelectionItem item)
        {
            // Builds a symbolic frame from the selected database item's names. The frame filter
            // then gets enabled through AddFrameFilter.
            IConfiguredCANFrame configured = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateCANConfiguredFrame(item.Name, item.NodeName, item.DatabaseName, item.NetworkName) as IConfiguredCANFrame;
            FrameFilter addFilter = new FrameFilter(configured, this);
            this.AddFrameFilter(addFilter);
            mComponent.ApplicationInterface.Application.Configuration.SetModified();
        }

        internal void CreateRawFrameFilter(int id, int channel)
        {
            // The int arguments are converted to uint, so a negative value wraps, for example -1
            // becomes 4294967295.
            IConfiguredCANFrame configuredFrame = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateCANConfiguredFrame((uint)id, (uint)channel) as IConfiguredCANFrame;
            FrameFilter addFilter = new FrameFilter(configuredFrame, this);
            this.AddFrameFilter(addFilter);
            mComponent.ApplicationInterface.Application.Configuration.SetModified();
        }

        internal void CreateIDRangeFilter(int id1, int id2, int channel)
        {
            // Creates a configured ID range from id1 to id2 on one channel. Like the single-frame
            // case, it is wrapped as a frame filter and goes in the frame list.
            IConfiguredCANIDRange range = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateCANConfiguredIDRange((uint)id1, (uint)id2, (uint)channel) as IConfiguredCANIDRange;

            FrameFilterIdRange addFilter = new FrameFilterIdRange(range, this);
            this.AddFrameFilter(addFilter);
            mComponent.ApplicationInterface.Application.Configuration.SetModified();
        }

        /// <summary>
        /// Sorts a filter by its interface, clones it and adds the clone through the matching Add
        /// method. An ECU clone is added only when the cast succeeds. A filter that is neither a
        /// frame nor an ECU filter is not cloned.
        /// </summary>
        private void CloneAndAddFilter(IConfiguredFilter filter)
        {
            IConfiguredFrameFilter frame = filter as IConfiguredFrameFilter;
            if (frame != null)
            {
                IConfiguredFrameFilter clonedFrame = frame.Clone() as IConfiguredFrameFilter;
                this.AddFrameFilter(clonedFrame);
                return;
            }

            IConfiguredECUFilter ecu = filter as IConfiguredECUFilter;
            if (ecu != null)
            {
                IConfiguredECUFilter clonedEcu = ecu.Clone() as IConfiguredECUFilter;
                if (clonedEcu != null)
                {
                    this.AddECUFilter(clonedEcu);
                }
            }
        }

        internal void CreateClonedFilters(List<IConfiguredFilter> filters)
        {
            // A null or empty list returns early and does not mark the configuration as modified.
            if (filters == null || !filters.Any())
            {
                return;
            }

            filters.ForEach(CloneAndAddFilter);
            SetDataDirty();
        }

        internal void CreateECUFilter(string ecuName, string dbName, string networkName)
        {
            uint canChannel = 1;

            // The database manager is disposed as soon as the channel has been looked up.
            // GetNetworkName serves as the callback that maps channel numbers to network names
            // during that lookup.
            using (DBLibManager database = new DBLibManager(mComponent.ApplicationInterface.Application.Database))
            {
                Utils.ResolveChannel(database, dbName, networkName, out canChannel, GetNetworkName);
            }

            // The channel resolved from the database name and network name is the channel stored
            // in the ECU filter.
            IConfiguredCANECU configuredECU = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateCANConfiguredECU(ecuName, canChannel, dbName, networkName) as IConfiguredCANECU;
            ECUFilter addFilter = new ECUFilter(configuredECU, this);
            this.AddECUFilter(addFilter);
            mComponent.ApplicationInterface.Application.Configuration.SetModified();
        }

        internal void CreateEventFilter()
        {
            uint evMask = uint.MaxValue;
            // All bits of the mask are set.
            IConfiguredEventType configured = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateConfiguredEventType(9, evMask) as IConfiguredEventType;
            EventFilter addFilter = new EventFilter(configured, this);
            this.AddEventFilter(addFilter);
            mComponent.ApplicationInterface.Application.Configuration.SetModified();
        }

        /// <summary>
        /// Turns an activation flag into an on or off state that depends on the filter mode. In
        /// PassFilter mode, Ignored and Enabled turn the filter on and any other flag turns it off.
        /// In any other mode, Ignored and Disabled turn it off and any other flag turns it on. So
        /// Ignored gives the opposite result in the two modes.
        /// </summary>
        internal void EnableFilter(IConfiguredFilter filter, ActivationFlag enable)
        {
            if (mComponent.ComponentConfiguration.FilterMode == OperationMode.PassFilter)
            {
                // stop mode - either ignore or disable!
                if (enable == ActivationFlag.Ignored || enable == ActivationFlag.Enabled)
                {
                    EnableFilter(filter, true);
                }
                else
                {
                    EnableFilter(filter, false);
                }
            }
            else
            {
                 // run mode - either ignore or enable!
                if ((enable == ActivationFlag.Ignored) || (enable == ActivationFlag.Disabled))
                {
                    EnableFilter(filter, false);
                }
                else
                {
                    EnableFilter(filter, true);
                }
            } // run mode
        }

        /// <summary>
        /// Keeps the hook free of duplicate events. For example, enabling the same filter twice
        /// adds its configured event only once, and disabling it afterwards removes it once. For a
        /// filter seen for the first time, the state is recorded, and its event is added only if
        /// that state is on.
        /// </summary>
        internal void EnableFilter(IConfiguredFilter filter, bool enable)
        {
            bool stateEnabled;
            if (mFilter2EnabledMap.TryGetValue(filter, out stateEnabled))
            {
                if (stateEnabled != enable)
                {
                    // new filter state - add or remove it from EventFilter
                    // and fill cache back
                    mFilter2EnabledMap[filter] = enable;
                    if (enable)
                    {
                        ((IFilteringRuntimeHook)mComponent.ApplicationInterface.Hook).EventConfigurationChecker.AddConfiguredEvent(filter.ConfigEvent);
                    }
                    else
                    {
                        ((IFilteringRuntimeHook)mComponent.ApplicationInterface.Hook).EventConfigurationChecker.RemoveConfiguredEvent(filter.ConfigEvent);
                    }
                }
            }
            else
            {
                // first time handling of this filter
                mFilter2EnabledMap[filter] = enable;
                if (enable)
                {
                    ((IFilteringRuntimeHook)mComponent.ApplicationInterface.Hook).EventConfigurationChecker.AddConfiguredEvent(filter.ConfigEvent);
                }
            }
        } // EnableFilter

        private void DeleteFilter(IConfiguredFilter filter)
        {
            // Running this before the map entry is removed takes a still-enabled event out of the
            // checker. For a filter that was never recorded, the call only stores false, and the
            // next line drops it again.
            EnableFilter(filter, false); // do an unconditionally call
            mFilter2EnabledMap.Remove(filter);
            ((IDisposable)filter.ConfigEvent).Dispose();
            // The binding is removed only after the configured event has been disposed.
            filter.RemoveBinding();
        }

        internal void DeleteFilters(List<IConfiguredFilter> filters, bool setDirty)
        {
            foreach (IConfiguredFilter filter in filters)
            {
                DeleteFilter(filter);
            }

            // Lets a caller delete filters without flagging the configuration as changed.
            if (setDirty)
            {
                mComponent.ApplicationInterface.Application.Configuration.SetModified();
            }
        }

        internal void DisposeEventFilters()
        {
        }

        internal void SetDataDirty()
        {
            mComponent.ApplicationInterface.Application.Configuration.SetModified();
        }
    } // class FilterModel
} // ns
