/*
 * Keeps the filter block's configured filters in five typed lists (frame, PDU, ECU, event, service
 * type) and mirrors their enabled state into the application's event configuration checker.
 * Construction wires handlers to database, configuration-open and filter-mode changes, then
 * rebuilds the filters from the application proxy's serialized state, creating any of the four
 * fixed event filters that were not stored. Every add goes through EnableFilter, which converts a
 * filter's activation flag under the current filter mode into a boolean and registers or
 * unregisters its configured event only when that boolean actually changes. Create, clone and
 * delete methods mark the application configuration as modified so the change is persisted.
 */
using DevExpress.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex;
using JaldaNex.FlexRay;
using JaldaNex.DatabaseUtils;

namespace JaldaNex.FlexRay.FilterBlock
{
    /// <summary>
    /// Owned by FilterBlockComponent, which creates it after the component's configuration is set
    /// and disposes it with the component.
    /// </summary>
    internal class FilterModel : IDisposable
    {
        private FilterBlockComponent mComponent;
        private GenericFilterList<IConfiguredFrameFilter> mFrameFilterSet;
        private GenericFilterList<IConfiguredPDUFilter> mPDUFilterSet;
        private GenericFilterList<IConfiguredECUFilter> mECUFilterSet;
        private GenericFilterList<IConfiguredEventFilter> mEventFilterSet;
        private GenericFilterList<IConfiguredServiceTypeFilter> mServiceTypeFilterSet;

        /// <summary>
        /// The four fixed event filters, each either restored from the application proxy or newly
        /// created by LoadSerializedFilters; each stays null only if the event factory returned
        /// null for it.
        /// </summary>
        private IConfiguredFilter mStartCycleFilter = null, mStatusFilter = null, mErrorFilter = null, mFrameErrorFilter = null;
        /// <summary>
        /// Last boolean state pushed to the event configuration checker per filter; it lets
        /// EnableFilter skip redundant add or remove calls and tells it whether a filter has been
        /// seen before.
        /// </summary>
        private Dictionary<IConfiguredFilter, bool> mFilter2EnabledMap;
        private bool mDisposed = false;

        #region public properties

        internal FilterBlockComponent Component { get { return mComponent; } }
        public GenericFilterList<IConfiguredFrameFilter> FrameFilters { get { return mFrameFilterSet; } }
        public GenericFilterList<IConfiguredPDUFilter> PDUFilters { get { return mPDUFilterSet; } }
        public GenericFilterList<IConfiguredECUFilter> ECUFilters { get { return mECUFilterSet; } }
        public GenericFilterList<IConfiguredEventFilter> EventFilters { get { return mEventFilterSet; } }
        public GenericFilterList<IConfiguredServiceTypeFilter> ServiceTypeFilters { get { return mServiceTypeFilterSet; } }
        internal IConfiguredFilter StartCycleFilter { get { return mStartCycleFilter; } }
        internal IConfiguredFilter StatusFilter { get { return mStatusFilter; } }
        internal IConfiguredFilter ErrorFilter { get { return mErrorFilter; } }
        internal IConfiguredFilter FrameErrorFilter { get { return mFrameErrorFilter; } }

        #endregion public properties

        #region public methods

        /// <summary>
        /// The lists and the enabled map must exist before LoadSerializedFilters runs, because
        /// loading reaches the Add methods, which write to both.
        /// </summary>
        public FilterModel(FilterBlockComponent component)
        {
            mComponent = component;
            //init filter sets
            mFrameFilterSet = new GenericFilterList<IConfiguredFrameFilter>();
            mPDUFilterSet = new GenericFilterList<IConfiguredPDUFilter>();
            mECUFilterSet = new GenericFilterList<IConfiguredECUFilter>();
            mEventFilterSet = new GenericFilterList<IConfiguredEventFilter>();
            mServiceTypeFilterSet = new GenericFilterList<IConfiguredServiceTypeFilter>();
            mFilter2EnabledMap = new Dictionary<IConfiguredFilter, bool>();
            //register events
            RegisterEventHandler();
            //load the serialized filters
            LoadSerializedFilters();
        }
 
        #region IDispose

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Handlers are unregistered first so a database change or configuration open arriving
        /// during teardown cannot call UpdateData on filters that are already disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!mDisposed)
            {
                if (disposing)
                {
                    UnRegisterEventHandler();
                    foreach (IConfiguredFrameFilter frame in mFrameFilterSet)
                    {
                        frame.Dispose();
                    }
                    mFrameFilterSet.Clear();
                    foreach (IConfiguredPDUFilter pdu in mPDUFilterSet)
                    {
                        pdu.Dispose();
                    }
                    mPDUFilterSet.Clear();
                    foreach (IConfiguredECUFilter ecu in mECUFilterSet)
                    {
                        ecu.Dispose();
                    }
                    mECUFilterSet.Clear();
                    // Event filters are not looped like the other lists; only the four fixed
                    // filters are disposed here before the event list is cleared.
                    DisposeEventFilters();
                    foreach (IConfiguredServiceTypeFilter st in mServiceTypeFilterSet)
                    {
                        st.Dispose();
                    }
                    mServiceTypeFilterSet.Clear();
                }
                mDisposed = true;
            }
        }

        #endregion IDispose

        #endregion public methods

        #region private methods
        #region handle events
        /// <summary>
        /// Must stay in step with UnRegisterEventHandler; any handler added here without a matching
        /// removal keeps this model reachable from the component and configuration after disposal.
        /// </summary>
        private void RegisterEventHandler()
        {
            mComponent.OnDatabaseChanged += mComponent_OnDatabaseChanged;
            mComponent.OnConfigurationOpened += mComponent_OnConfigurationOpened;
            mComponent.ApplicationInterface.Configuration.OnFilterSettingsChanged += Configuration_OnFilterSettingsChanged;
        }
        private void UnRegisterEventHandler()
        {
            mComponent.OnDatabaseChanged -= mComponent_OnDatabaseChanged;
            mComponent.OnConfigurationOpened -= mComponent_OnConfigurationOpened;
            mComponent.ApplicationInterface.Configuration.OnFilterSettingsChanged -= Configuration_OnFilterSettingsChanged;
        }
        /// <summary>
        /// The mapping from activation flag to enabled state depends on the filter mode, so after a
        /// mode change every event filter's flag is re-applied; EnableFilter then only touches the
        /// checker for filters whose effective state flipped.
        /// </summary>
        private void Configuration_OnFilterSettingsChanged(object sender, OperationMode mode)
        {
            foreach (var filter in mEventFilterSet)
            {
                EnableFilter(filter, filter.Enabled.Value);
            }
        }

        private void mComponent_OnConfigurationOpened(object sender, EventArgs e)
        {
            UpdateFilterProperties();
        }

        private void mComponent_OnDatabaseChanged(object sender, EventArgs e)
        {
            //updates data of configured filters
            UpdateFilterProperties();
        }
        /// <summary>
        /// Each filter reloads its data, then its list raises a property change for it so anything
        /// bound to that list refreshes; runs on database change and on configuration open.
        /// </summary>
        private void UpdateFilterProperties()
        {
            foreach (IConfiguredFrameFilter frame in mFrameFilterSet)
            {
                frame.UpdateData();
                mFrameFilterSet.FirePropertyChanged(frame);
            }
            foreach (IConfiguredPDUFilter pdu in mPDUFilterSet)
            {
                pdu.UpdateData();
                mPDUFilterSet.FirePropertyChanged(pdu);
            }
            foreach (IConfiguredECUFilter ecu in mECUFilterSet)
            {
                ecu.UpdateData();
                mECUFilterSet.FirePropertyChanged(ecu);
            }
            foreach (IConfiguredEventFilter evFilter in mEventFilterSet)
            {
                evFilter.UpdateData();
                mEventFilterSet.FirePropertyChanged(evFilter);
            }
            foreach (IConfiguredServiceTypeFilter st in mServiceTypeFilterSet)
            {
                st.UpdateData();
                mServiceTypeFilterSet.FirePropertyChanged(st);
            }
        }

        #endregion
        
        /// <summary>
        /// Event filters are left out, so the count covers frame, PDU, ECU and service type filters
        /// only and always equals the length of the list GetDynamicFilters returns.
        /// </summary>
        internal int GetDynamicFiltersCount()
        {
            int count = 0;
            count += mFrameFilterSet.Count;
            count += mPDUFilterSet.Count;
            count += mECUFilterSet.Count;
            count += mServiceTypeFilterSet.Count;
            return count;
        }

        /// <summary>
        /// Builds a new list each call in the order frame, PDU, ECU, service type; removing items
        /// from it does not affect the model's own lists.
        /// </summary>
        internal List<IConfiguredFilter> GetDynamicFilters()
        {
            List<IConfiguredFilter> allFilters = new List<IConfiguredFilter>();
            foreach (var filter in mFrameFilterSet)
            {
                allFilters.Add(filter);
            }
            foreach (var filter in mPDUFilterSet)
            {
                allFilters.Add(filter);
            }
            foreach (var filter in mECUFilterSet)
            {
                allFilters.Add(filter);
            }
            foreach (var filter in mServiceTypeFilterSet)
            {
                allFilters.Add(filter);
            }
            return allFilters;
        }
                
        /// <summary>
        /// Each serialized filter attaches itself through Bind2Model. For each fixed event filter
        /// the proxy's stored instance is bound if present; otherwise a fresh one is created from
        /// the event factory, so a first-time configuration still gets all four when the factory
        /// supplies them.
        /// </summary>
        internal void LoadSerializedFilters()
        {
            foreach (IConfiguredFilter filter in mComponent.ApplicationInterface.SerializedFilters)
            {
                filter.Bind2Model(this);
            }
            mStartCycleFilter = mComponent.ApplicationInterface.StartCycleFilter;
            if (mStartCycleFilter == null)
            {
                CreateStartCycleEventFilter();
            }
            else
            {
                mStartCycleFilter.Bind2Model(this);
            }
            mStatusFilter = mComponent.ApplicationInterface.StatusFilter;
            if (mStatusFilter == null)
            {
                CreateStatusEventFilter();
            }
            else
            {
                mStatusFilter.Bind2Model(this);
            }
            mErrorFilter = mComponent.ApplicationInterface.ErrorFilter;
            if (mErrorFilter == null)
            {
                CreateErrorEventFilter();
            }
            else
            {
                mErrorFilter.Bind2Model(this);
            }
            mFrameErrorFilter = mComponent.ApplicationInterface.FrameErrorFilter;
            if (mFrameErrorFilter == null)
            {
                CreateFrameErrorEventFilter();
            }
            else
            {
                mFrameErrorFilter.Bind2Model(this);
            }
        }
        /// <summary>
        /// Adds to the list first, then applies the filter's activation flag, so the checker
        /// registration follows the current filter mode.
        /// </summary>
        internal void AddEventFilter(IConfiguredEventFilter evFilter)
        {
            mEventFilterSet.AddFilter(evFilter);
            EnableFilter(evFilter, evFilter.Enabled.Value);
        }
        internal void AddFrameFilter(IConfiguredFrameFilter frame)
        {
            mFrameFilterSet.AddFilter(frame);
            EnableFilter(frame, frame.Enabled);
        }
        internal void AddPDUFilter(IConfiguredPDUFilter pdu)
        {
            mPDUFilterSet.AddFilter(pdu);
            EnableFilter(pdu, pdu.Enabled);
        }
        internal void AddECUFilter(IConfiguredECUFilter ecu)
        {
            mECUFilterSet.AddFilter(ecu);
            EnableFilter(ecu, ecu.Enabled);
        }
        internal void AddServiceTypeFilter(IConfiguredServiceTypeFilter st)
        {
            mServiceTypeFilterSet.AddFilter(st);
            EnableFilter(st, st.Enabled);
        }

        /// <summary>
        /// If the factory returns null, no filter is created and the field stays null.
        /// </summary>
        private void CreateStartCycleEventFilter()
        {
            //create start cycle event filter
            IConfiguredEvent startCycleEvent = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateFlexRayConfiguredStartCycle();
            if (startCycleEvent != null)
            {
                var ev = new StartCycleEventFilter(startCycleEvent, this);
                mStartCycleFilter = ev;
                AddEventFilter(ev);
            }
        }
        private void CreateStatusEventFilter()
        {
            //create status event filter
            IConfiguredEvent statusEvent = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateFlexRayConfiguredStatus();
            if (statusEvent != null)
            {
                var ev = new StatusEventFilter(statusEvent, this);
                mStatusFilter = ev;
                AddEventFilter(ev);
            }
        }
        private void CreateErrorEventFilter()
        {
            //create error event filter
            IConfiguredEvent errorEvent = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateFlexRayConfiguredError();
            if (errorEvent != null)
            {
                var ev = new ErrorEventFilter(errorEvent, this);
                mErrorFilter = ev;
                AddEventFilter(ev);
            }
        }
        private void CreateFrameErrorEventFilter()
        {
            //create frame error event filter
            IConfiguredEvent errorEvent = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateFlexRayConfiguredFrameError();
            if (errorEvent != null)
            {
                var ev = new FrameErrorFilter(errorEvent, this);
                mFrameErrorFilter = ev;
                AddEventFilter(ev);
            }
        }

        /// <summary>
        /// A database-backed frame filter is identified by slot, base cycle, cycle repetition and
        /// channel mask together with database and network name; nothing is added and the
        /// configuration is not marked modified when the factory returns null.
        /// </summary>
        internal void CreateDatabaseFrameFilter(int slotId, int baseCycle, int cycleRepetition, int channelMask, string dbName, string nwName)
        {
            //create frame filter
            IConfiguredEvent newConfiguredFrameEvent = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateFlexRayConfiguredFrame(slotId, baseCycle, cycleRepetition, channelMask, dbName, nwName);
            if (newConfiguredFrameEvent != null)
            {
                var frame = new FrameFilter(newConfiguredFrameEvent as IConfiguredFlexRayFrame, this);
                AddFrameFilter(frame);
                mComponent.ApplicationInterface.Application.Configuration.SetModified(); 
            }
        }

        /// <summary>
        /// Same as the database variant, but the frame is tied to a raw channel number instead of a
        /// database and network.
        /// </summary>
        internal void CreateRawFrameFilter(int slotId, int baseCycle, int cycleRepetition, int channelMask, int channel)
        {
            //create raw frame filter
            IConfiguredEvent newRawFrameEvent = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateFlexRayConfiguredFrame(slotId, baseCycle, cycleRepetition, channelMask, (uint)channel);
            if (newRawFrameEvent != null)
            { 
                var frame = new FrameFilter(newRawFrameEvent as IConfiguredFlexRayFrame, this);
                AddFrameFilter(frame);
                mComponent.ApplicationInterface.Application.Configuration.SetModified(); 
            }
        }
        /// <summary>
        /// A slot range is stored in the frame filter list, so it is counted, cloned and disposed
        /// as a frame filter.
        /// </summary>
        internal void CreateSlotRangeFilter(int slotId1, int slotId2, int baseCycle, int cycleRepetition, int channelMask, int channel)
        {
            IConfiguredEvent newRawRangeEvent = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateFlexRayConfiguredSlotRange(slotId1, slotId2, baseCycle, cycleRepetition, channelMask, (uint)channel);
            if (newRawRangeEvent != null)
            {
                var range = new SlotRangeFilter(newRawRangeEvent as IConfiguredFlexRaySlotRange, this);
                AddFrameFilter(range);
                mComponent.ApplicationInterface.Application.Configuration.SetModified(); 
            }
        }
        /// <summary>
        /// A PDU filter is identified by PDU id plus database and network name; the configuration
        /// is marked modified only when the factory produced an event.
        /// </summary>
        internal void CreatePDUFilter(int pduId, string dbName, string networkName)
        { 
            IConfiguredEvent newConfiguredPDUEvent = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateFlexRayConfiguredPDU(pduId, dbName, networkName);
            if (newConfiguredPDUEvent != null)
            {
                var pdu = new PDUFilter(newConfiguredPDUEvent as IConfiguredFlexRayPDU, this);
                AddPDUFilter(pdu);
                mComponent.ApplicationInterface.Application.Configuration.SetModified(); 
            }
        }
        internal void CreateECUFilter(string ecuName, string dbName, string networkName)
        {
            IConfiguredEvent newConfiguredECUEvent = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateFlexRayConfiguredECU(ecuName, dbName, networkName);
            if (newConfiguredECUEvent != null)
            {
                var ecu = new ECUFilter(newConfiguredECUEvent as IConfiguredFlexRayECU, this);
                AddECUFilter(ecu);
                mComponent.ApplicationInterface.Application.Configuration.SetModified(); 
            }
        }
        
        /// <summary>
        /// Turns the three-state flag into a boolean using the filter mode: in PassFilter mode
        /// Ignored and Enabled both mean enabled, in any other mode Ignored and Disabled both mean
        /// disabled. For example, an Ignored filter is registered with the checker in PassFilter
        /// mode but removed in the other mode.
        /// </summary>
        internal void EnableFilter(IConfiguredFilter filter, ActivationFlag enable)
        {
            if (mComponent.ApplicationInterface.Configuration.FilterMode == OperationMode.PassFilter)
            {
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
                if (enable == ActivationFlag.Ignored || enable == ActivationFlag.Disabled)
                {
                    EnableFilter(filter, false);
                }
                else
                {
                    EnableFilter(filter, true);
                }
            }
        }

        /// <summary>
        /// First call for a filter records the state and registers the event only if enabled, since
        /// the checker never had it; later calls act only when the state differs. For example, two
        /// calls with true register once, and a following call with false removes it once.
        /// </summary>
        internal void EnableFilter(IConfiguredFilter filter, bool enable)
        {
            bool bEnabled;
            if (mFilter2EnabledMap.TryGetValue(filter, out bEnabled))
            {
                if (bEnabled != enable)
                {
                    //enable state has changed
                    mFilter2EnabledMap[filter] = enable;
                    if (enable)
                    {
                        mComponent.ApplicationInterface.Hook.EventConfigurationChecker.AddConfiguredEvent(filter.ConfigEvent);
                    }
                    else
                    {
                        mComponent.ApplicationInterface.Hook.EventConfigurationChecker.RemoveConfiguredEvent(filter.ConfigEvent);
                    }
                }
            }
            else
            {
                mFilter2EnabledMap[filter] = enable;
                if (enable)
                {
                    mComponent.ApplicationInterface.Hook.EventConfigurationChecker.AddConfiguredEvent(filter.ConfigEvent);
                }
            }
        }
        /// <summary>
        /// Disabling has to happen before the map entry is removed: with the entry gone,
        /// EnableFilter would treat the filter as new and skip removing its event from the checker.
        /// </summary>
        private void DeleteFilter(IConfiguredFilter filter)
        {
            EnableFilter(filter, false);
            mFilter2EnabledMap.Remove(filter);
            filter.RemoveBinding();
            filter.Dispose();
        }
        /// <summary>
        /// setDirty lets callers delete filters without marking the configuration modified; the
        /// flag applies once after the whole list is processed.
        /// </summary>
        internal void DeleteFilters(List<IConfiguredFilter> filters,bool setDirty)
        {
            foreach (var filter in filters)
            {
                DeleteFilter(filter);
            }
            if (setDirty)
            {
                mComponent.ApplicationInterface.Application.Configuration.SetModified();
            }
        }

        /// <summary>
        /// Disposes all the event filters.
        /// </summary>
        internal void DisposeEventFilters()
        {
            // Only the four fixed filters are disposed; any other entries in the event list are
            // just dropped by the Clear below.
            if (mStartCycleFilter != null)
            {
                mStartCycleFilter.Dispose();
            }
            if (mStatusFilter != null)
            {
                mStatusFilter.Dispose();
            }
            if (mErrorFilter != null)
            {
                mErrorFilter.Dispose();
            }
            if (mFrameErrorFilter != null)
            {
                mFrameErrorFilter.Dispose();
            }
            mEventFilterSet.Clear();
        }

        /// <summary>
        /// Checks frame, then ECU, then PDU and stops at the first match, so a filter matching more
        /// than one kind is cloned once; event and service type filters fall through and are not
        /// cloned.
        /// </summary>
        private void CloneAndAddfilter(IConfiguredFilter filter)
        {
            var frame = filter as IConfiguredFrameFilter;
            if (frame != null)
            {
                var clonedFrame = frame.Clone();
                AddFrameFilter(clonedFrame);
                return;
            }
            var ecu = filter as IConfiguredECUFilter;
            if (ecu != null)
            {
                var clonedECU=ecu.Clone();
                if(clonedECU!=null)
                    AddECUFilter(clonedECU);
                return;
            }
            var pdu = filter as IConfiguredPDUFilter;
            if (pdu != null)
            {
                var clonedPDU = pdu.Clone();
                if(clonedPDU!=null)
                  AddPDUFilter(clonedPDU);
            }
        }

        /// <summary>
        /// A null or empty list returns without marking the configuration modified; otherwise the
        /// configuration is marked modified once after all clones, even when no clone was added.
        /// </summary>
        internal void CreateClonedFilters(List<IConfiguredFilter> filters)
        {
            //check if at least one filter has to be cloned 
            if (filters == null || !filters.Any())
                return;
            
            filters.ForEach(f => CloneAndAddfilter(f));
            SetDataDirty();
        }

        /// <summary>
        /// Reads the static slot count for the channel from the cluster parameters when the
        /// application is an IFlexRayApplication and has parameters for that channel; in every
        /// other case it returns 2.
        /// </summary>
        internal int GetMaxStaticSlotID(int channel)
        {
            var flexApp = mComponent.ApplicationInterface.Application as IFlexRayApplication;
            if (flexApp != null)
            {
                var clusterParam = flexApp.GetClusterParameter((uint)channel);
                if(clusterParam != null)
                    return flexApp.GetClusterParameter((uint)channel).numberStaticSlots;
            }
            int min_static_slot_id = 2;
            return min_static_slot_id;
        }

        /// <summary>
        /// Marks the application configuration as modified, the same call the create and delete
        /// methods make inline.
        /// </summary>
        internal void SetDataDirty()
        {
            mComponent.ApplicationInterface.Application.Configuration.SetModified();
        }

        /// <summary>
        /// Creates a new manager over the application's current database on every call, so each
        /// caller gets its own instance.
        /// </summary>
        internal DBLibManager CreateDBLibManager()
        {
            return new DBLibManager(mComponent.ApplicationInterface.Application.Database);
        }
        
        #endregion private methods


    }
}
