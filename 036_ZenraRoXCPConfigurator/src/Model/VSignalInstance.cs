/*
 * Holds the measuring settings of one signal in one measurement group: whether it is enabled, its
 * read mode, its DAQ event with prescaler, and its polling cycle. The setters raise
 * PropertyChanged only on a real change, while InitEnabled and CopySettings write the fields
 * silently. Every DAQ lookup goes through CurrentDaqEvents, so event ids, names and cycles always
 * come from the same list of the owning device. GetEventChannel and GetDaqEventCycleInMs turn
 * event units and rates into milliseconds to map between a wanted cycle and an event with a
 * prescaler. Dispose drops all subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Vector.McModule;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.SysVar;

using VDatabase = ZenraRo.XCPConfigurator.Database.VDatabase;
using VDatabaseSignal = ZenraRo.XCPConfigurator.Database.VDatabaseSignal;

namespace ZenraRo.XCPConfigurator.Model
{
    /// <summary>
    /// One A2L signal in a measurement group: whether it is measured, how (polling, DAQ, cyclic) and how often.
    /// </summary>
    internal class VSignalInstance : IDisposable, INotifyPropertyChanged
    {
        #region types

        public delegate void RefreshRequiredHandler(VSignalInstance signalInstance);

        #endregion

        #region events

        public event RefreshRequiredHandler RefreshRequired;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region fields

        private ISignalHandle mHandle;
        private VDatabaseSignal mDatabaseSignal;
        private VMeasurementGroup mMeasurementGroup;
        private bool mEnabled;
        private bool mAutoRead;
        private XcpSignalReadMode mReadMode;
        private int mDaqEventId;
        private uint mPrescaler;
        private uint mPollingCycle;

        #endregion

        #region constructor

        public VSignalInstance(ISignalHandle handle, VDatabaseSignal databaseSignal, VMeasurementGroup measurementGroup)
        {
            mHandle = handle;
            mDatabaseSignal = databaseSignal;
            mMeasurementGroup = measurementGroup;
            mEnabled = false;
            mAutoRead = true;
            // The defaults come from the database signal; a signal starts disabled with auto read
            // on and prescaler 1.
            mReadMode = databaseSignal.ReadMode;
            mPrescaler = 1;
            // An event cycle of 0 in the database gives a polling cycle of 100.
            mPollingCycle = databaseSignal.EventCycle > 0 ? databaseSignal.EventCycle : 100;
            mDaqEventId = 0;
            // This needs mMeasurementGroup, which is assigned above, because the list is read from
            // the group's device. The list is sorted, so the default event is the lowest id, and 0
            // when the device has no events.
            List<ushort> events = DAQEventIdList;
            if (events.Count > 0)
            {
                mDaqEventId = events[0];
            }
        }

        #endregion

        #region properties

        public ISignalHandle Handle
        {
            get { return mHandle; }
        }

        public VDatabaseSignal DatabaseSignal
        {
            get { return mDatabaseSignal; }
        }

        public VMeasurementGroup MeasurementGroup
        {
            get { return mMeasurementGroup; }
        }

        public uint SignalDatabaseId
        {
            get { return mDatabaseSignal.SignalDatabaseId; }
        }

        public string Name
        {
            get { return mDatabaseSignal.Name; }
        }

        public string Comment
        {
            get { return mDatabaseSignal.Comment; }
        }

        public uint Address
        {
            get { return mDatabaseSignal.Address; }
        }

        public bool WriteMode
        {
            get { return mDatabaseSignal.WriteMode; }
        }

        /// <summary>
        /// The system variable that shows the signal's value.
        /// </summary>
        public VSysVar SysVar
        {
            // Looked up on the device at each access, not cached.
            get { return mMeasurementGroup.Device.GetSysVar(mDatabaseSignal); }
        }

        public bool Enabled
        {
            get { return mEnabled; }
            set
            {
                // Assigning the same value raises no PropertyChanged.
                if (mEnabled != value)
                {
                    mEnabled = value;
                    OnPropertyChanged("Enabled");
                }
            }
        }

        /// <summary>
        /// Sets the enabled state as read from a file, without telling the listeners.
        /// </summary>
        public bool InitEnabled
        {
            // Unlike Enabled, this raises no PropertyChanged.
            set { mEnabled = value; }
        }

        public bool Active
        {
            get { return mEnabled; }
        }

        public bool AutoRead
        {
            get { return mAutoRead; }
            set
            {
                if (mAutoRead != value)
                {
                    mAutoRead = value;
                    OnPropertyChanged("AutoRead");
                }
            }
        }

        public XcpSignalReadMode ReadMode
        {
            get { return mReadMode; }
            set
            {
                if (mReadMode != value)
                {
                    mReadMode = value;
                    OnPropertyChanged("ReadMode");
                }
            }
        }

        public int DaqEventId
        {
            get { return mDaqEventId; }
            set
            {
                if (mDaqEventId != value)
                {
                    mDaqEventId = value;
                    OnPropertyChanged("DaqEventId");
                }
            }
        }

        public uint Prescaler
        {
            get { return mPrescaler; }
            set
            {
                if (mPrescaler != value)
                {
                    mPrescaler = value;
                    OnPropertyChanged("Prescaler");
                }
            }
        }

        public uint PollingCycle
        {
            get { return mPollingCycle; }
            set
            {
                if (mPollingCycle != value)
                {
                    mPollingCycle = value;
                    OnPropertyChanged("PollingCycle");
                }
            }
        }

        /// <summary>
        /// Whether the signal is part of the runtime (scripting) interface of the measurement.
        /// </summary>
        public bool RuntimeConfigured { get; set; }

        /// <summary>
        /// The ids of the DAQ events the device offers: the A2L's or the user's, as the device is set.
        /// </summary>
        public List<ushort> DAQEventIdList
        {
            get
            {
                // Sorted by id, so index 0 is the smallest id; the constructor relies on that for
                // its default.
                return CurrentDaqEvents().Select(daqEvent => daqEvent.DaqEventId).OrderBy(id => id).ToList();
            }
        }

        #endregion

        #region methods

        private IEnumerable<VDaqEvent> CurrentDaqEvents()
        {
            VDevice device = mMeasurementGroup.Device;
            // The custom list is used only when the A2L setting is off and the custom list has
            // entries. An empty custom list falls back to the A2L events.
            bool useA2L = device.Data.DaqConfigurationSettings.UseA2LDaqEvents || device.DaqEventListCustom.Count == 0;
            return (useA2L ? device.DaqEventListA2L : device.DaqEventListCustom).Values;
        }

        /// <summary>
        /// The DAQ event the signal is measured on, or null.
        /// </summary>
        public VDaqEvent GetDAQEvent()
        {
            // A negative id becomes a large uint and matches no event, which gives null.
            return GetDAQEvent((uint)mDaqEventId);
        }

        public VDaqEvent GetDAQEvent(uint daqEventId)
        {
            // Returns null when the id is not in the current list, for example after the device
            // switches between the A2L and the custom events.
            return CurrentDaqEvents().FirstOrDefault(daqEvent => daqEvent.DaqEventId == daqEventId);
        }

        /// <summary>
        /// Measures the signal on the DAQ event of the given name.
        /// </summary>
        public void SetDAQEvent(string daqEventName)
        {
            // The first event with that name wins. An unknown name leaves DaqEventId unchanged and
            // raises nothing.
            VDaqEvent daqEvent = CurrentDaqEvents().FirstOrDefault(item => item.Name == daqEventName);
            if (daqEvent != null)
            {
                DaqEventId = daqEvent.DaqEventId;
            }
        }

        /// <summary>
        /// DAQ needs at least one DAQ event.
        /// </summary>
        public bool IsDAQAllowed()
        {
            return CurrentDaqEvents().Any();
        }

        /// <summary>
        /// The cycle of the current event in ms, times the prescaler; 0 without an event.
        /// </summary>
        public uint GetDaqEventCycleInMs()
        {
            VDaqEvent daqEvent = GetDAQEvent();
            if (daqEvent == null)
            {
                return 0;
            }
            // Rounded to whole ms after the prescaler is applied: a 10 ms event with prescaler 3
            // gives 30, and a 0.25 ms event with prescaler 3 gives 0.75, which rounds to 1.
            return (uint)Math.Round(GetCycleInMs(daqEvent) * mPrescaler);
        }

        /// <summary>
        /// Picks the cyclic event whose cycle divides the wanted cycle with the smallest prescaler, the
        /// fastest event otherwise.
        /// </summary>
        public void GetEventChannel(uint cycleTimeInMs, out int daqEventId, out uint prescaler)
        {
            // When no event fits, the outputs stay as they are here: the current event id and
            // prescaler 1.
            daqEventId = mDaqEventId;
            prescaler = 1;
            uint bestPrescaler = uint.MaxValue;
            foreach (VDaqEvent daqEvent in CurrentDaqEvents())
            {
                double cycle = GetCycleInMs(daqEvent);
                // Events with an unknown unit (cycle 0) are skipped, as are events slower than the
                // wanted cycle.
                if (cycle <= 0 || cycle > cycleTimeInMs)
                {
                    continue;
                }
                double ratio = cycleTimeInMs / cycle;
                uint candidate = (uint)Math.Round(ratio);
                // The tolerance absorbs floating error from sub-ms units. For a wanted cycle of
                // 100 ms with events of 10 ms and 25 ms, the ratios are 10 and 4, so the 25 ms
                // event wins with prescaler 4. A ratio of 2.5 fails the check. Only a strictly
                // smaller prescaler replaces the best, so on a tie the first event enumerated
                // stays.
                if (Math.Abs(ratio - candidate) < 1e-9 && candidate >= 1 && candidate < bestPrescaler)
                {
                    bestPrescaler = candidate;
                    daqEventId = daqEvent.DaqEventId;
                    prescaler = candidate;
                }
            }
        }

        private static double GetCycleInMs(VDaqEvent daqEvent)
        {
            double factor;
            switch (daqEvent.Unit)
            {
                case EnumSampleUnit.kSampleUnit1ns: factor = 1e-6; break;
                case EnumSampleUnit.kSampleUnit10ns: factor = 1e-5; break;
                case EnumSampleUnit.kSampleUnit100ns: factor = 1e-4; break;
                case EnumSampleUnit.kSampleUnit1us: factor = 1e-3; break;
                case EnumSampleUnit.kSampleUnit10us: factor = 1e-2; break;
                case EnumSampleUnit.kSampleUnit100us: factor = 1e-1; break;
                case EnumSampleUnit.kSampleUnit1ms: factor = 1; break;
                case EnumSampleUnit.kSampleUnit10ms: factor = 10; break;
                case EnumSampleUnit.kSampleUnit100ms: factor = 100; break;
                case EnumSampleUnit.kSampleUnit1s: factor = 1000; break;
                default: factor = 0; break;
            }
            // Rate counts units: a rate of 5 at the 10 ms unit gives 50 ms. An unknown unit gives
            // 0.
            return daqEvent.Rate * factor;
        }

        /// <summary>
        /// Takes over the measuring settings of a signal of another group.
        /// </summary>
        public void CopySettings(VSignalInstance source)
        {
            // Writes the fields directly, so no PropertyChanged is raised. RuntimeConfigured is
            // not copied.
            mEnabled = source.mEnabled;
            mAutoRead = source.mAutoRead;
            mReadMode = source.mReadMode;
            mDaqEventId = source.mDaqEventId;
            mPrescaler = source.mPrescaler;
            mPollingCycle = source.mPollingCycle;
        }

        public void InvokeRuntimeDataChanged()
        {
            mMeasurementGroup.InvokeRuntimeDataChanged(this);
        }

        public void Refresh()
        {
            // With no subscriber, nothing happens.
            if (RefreshRequired != null)
            {
                RefreshRequired(this);
            }
        }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public void Dispose()
        {
            // After this, property changes and Refresh reach no one.
            RefreshRequired = null;
            PropertyChanged = null;
        }

        #endregion
    }
}
