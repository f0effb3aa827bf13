/*
 * Adapts one VSignalInstance for display as a grid row. The constructor subscribes to the
 * instance's RefreshRequired and PropertyChanged events and fixes an image index from the signal
 * type. Getters read straight through to the instance. Setters write back only on a real change,
 * then usually call InvokeRuntimeDataChanged and mark the configuration dirty through
 * VCallbackProvider. Dispose removes both subscriptions and clears the instance that every other
 * member reads, so it must be the last call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using JaldaNex.Serialization;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Properties;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Views.CustomControls.ComboBox;
using ZenraRo.XCPConfigurator.Views.VariableView;
using Vector.McModule;

namespace ZenraRo.XCPConfigurator.Views.SignalView
{
    /// <summary>
    ///   View model class for the signal's grid presentation.
    /// </summary>
    internal class VSignalPresenter : INotifyPropertyChanged, IDisposable
    {
        #region public types

        /// <summary>
        /// Takes no arguments: the signal carried by the instance's event is dropped when it is
        /// forwarded.
        /// </summary>
        public delegate void RefreshRequiredHandler();

        #endregion

        #region public events

        public event RefreshRequiredHandler RefreshRequired;
        /// <summary>
        /// Raised only for "AutoRead" and "Enabled" changes of the wrapped instance, with this
        /// presenter as sender.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region public functions

        /// <summary>
        /// signalInstance and its DatabaseSignal.McSignal must be non-null, since both are
        /// dereferenced here.
        /// </summary>
        public VSignalPresenter(VSignalInstance signalInstance)
        {
            mSignalInstance = signalInstance;

            // Through these handlers the instance holds a reference to this presenter until
            // Dispose removes them.
            mSignalInstance.RefreshRequired += SignalInstance_RefreshRequiredHandler;
            mSignalInstance.PropertyChanged += mSignalInstance_PropertyChanged;

            mSysVarValue = string.Empty;

            // Maps the signal type to an image: UINT8 to 0, SINT8 to 1, UINT16 to 2, SINT16 to 3,
            // and any other type to 4.
            if (signalInstance.DatabaseSignal.McSignal.SignalType == EnumSignalType.UINT8)
            {
                mImageIndex = 0;
            }
            else if (signalInstance.DatabaseSignal.McSignal.SignalType == EnumSignalType.SINT8)
            {
                mImageIndex = 1;
            }
            else if (signalInstance.DatabaseSignal.McSignal.SignalType == EnumSignalType.UINT16)
            {
                mImageIndex = 2;
            }
            else if (signalInstance.DatabaseSignal.McSignal.SignalType == EnumSignalType.SINT16)
            {
                mImageIndex = 3;
            }
            else
            {
                mImageIndex = 4;
            }
        }

        /// <summary>
        ///   Mandatory implementation due to IDisposable. (Clean Up resources)
        /// </summary>
        public void Dispose()
        {
            // Dispose(bool) does not read its flag, so cleanup is the same for either argument.
            Dispose(true);
        }

        /// <summary>
        ///   Mandatory implementation to clean up resources.
        /// </summary>
        /// <param name="disposing"> Differentiate between an override-call and an interface-call. </param>
        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose finds the instance already null and does nothing.
            if (mSignalInstance != null)
            {
                mSignalInstance.RefreshRequired -= SignalInstance_RefreshRequiredHandler;
                mSignalInstance.PropertyChanged -= mSignalInstance_PropertyChanged;

                mSignalInstance = null;
            }
        }

        public VSignalInstance GetSignalInstance()
        {
            return mSignalInstance;
        }

        public string GetSysVarName()
        {
            return mSignalInstance.SysVar.SVHandle;
        }

        public VDaqEvent GetDAQEvent(uint daqEventId)
        {
            return mSignalInstance.GetDAQEvent(daqEventId);
        }

        private void SignalInstance_RefreshRequiredHandler(VSignalInstance signalInstance)
        {
            // With no subscribers the refresh request is dropped.
            if (RefreshRequired != null)
            {
                RefreshRequired();
            }
        }

        public bool IsDAQAllowed()
        {
            return mSignalInstance.IsDAQAllowed();
        }

        public bool IsMultisamplingUsed()
        {
            // False when no system variable is attached.
            return mSignalInstance.SysVar != null && mSignalInstance.SysVar.IsCSMMultisamplingUsed;
        }

        #endregion

        #region public properties

        /// <summary>
        /// Hidden from property browsers that honor BrowsableAttribute, such as a PropertyGrid.
        /// </summary>
        [Browsable(false)]
        public int ImageIndex
        {
            get { return mImageIndex; }
        }

        [Browsable(false)]
        public IList<ushort> DaqEventIdList
        {
            get { return mSignalInstance.DAQEventIdList; }
        }

        [Browsable(false)]
        public bool RuntimeConfigured
        {
            get { return mSignalInstance.RuntimeConfigured; }
        }

        public string Name
        {
            get { return mSignalInstance.Name; }
        }

        public bool Enabled
        {
            get { return mSignalInstance.Enabled; }
            set
            {
                // While a measurement is starting, writes are dropped without notice, so a bound
                // cell reads back the unchanged value.
                if (VXcpConfigurator.IsMeasurementStarting)
                {
                    return;
                }

                // Only a real change marks the configuration dirty; unlike the other setters, no
                // runtime-data notification is sent.
                if (mSignalInstance.Enabled != value)
                {
                    mSignalInstance.Enabled = value;
                    VCallbackProvider.Instance.SetDirty();
                }
            }
        }

        public bool AutoRead
        {
            get { return mSignalInstance.AutoRead; }
            set
            {
                if (mSignalInstance.AutoRead != value)
                {
                    mSignalInstance.AutoRead = value;
                    // Runtime listeners are notified before the configuration is marked dirty.
                    mSignalInstance.InvokeRuntimeDataChanged();
                    VCallbackProvider.Instance.SetDirty();
                }
            }
        }

        public VMeasurementMethodItem MeasurementMethod
        {
            get
            {
                if (mSignalInstance.ReadMode == XcpSignalReadMode.Polling)
                {
                    return VSignalGridControl.MeasurementMethodPollingItem;
                }

                if (mSignalInstance.ReadMode == XcpSignalReadMode.DAQ)
                {
                    return VSignalGridControl.MeasurementMethodDAQItem;
                }

                if (mSignalInstance.ReadMode == XcpSignalReadMode.Cyclic)
                {
                    return VSignalGridControl.MeasurementMethodCyclicItem;
                }

                // Any read mode other than Polling, DAQ or Cyclic falls back to the on-connect
                // item.
                return VSignalGridControl.MeasurementMethodOnConnectItem;
            }
            set
            {
                // value must be non-null; picking the item already shown changes nothing.
                if (mSignalInstance.ReadMode != value.ReadMode)
                {
                    mSignalInstance.ReadMode = value.ReadMode;
                    mSignalInstance.InvokeRuntimeDataChanged();
                    VCallbackProvider.Instance.SetDirty();
                }
            }
        }

        public string MeasurementCycle
        {
            get
            {
                // In DAQ mode the cell shows the event name, or Resources.StrInvalid when no event
                // is assigned.
                if (mSignalInstance.ReadMode == XcpSignalReadMode.DAQ)
                {
                    VDaqEvent daqEvent = mSignalInstance.GetDAQEvent();

                    if (daqEvent == null)
                    {
                        return Resources.StrInvalid;
                    }

                    return daqEvent.Name;
                }
                
                if (mSignalInstance.ReadMode == XcpSignalReadMode.Cyclic)
                {
                    // In Cyclic mode the shown cycle in milliseconds comes from the instance's
                    // current DAQ event and prescaler.
                    uint cycleTimeInMs = mSignalInstance.GetDaqEventCycleInMs();
                    return cycleTimeInMs.ToString();
                }
                
                if (mSignalInstance.ReadMode == XcpSignalReadMode.Polling)
                {
                    return mSignalInstance.PollingCycle.ToString();
                }

                // Modes without a cycle show a dash.
                return "-";
            }
            set
            {
                // The text is read according to the current read mode; in any other mode it is
                // ignored.
                if (mSignalInstance.ReadMode == XcpSignalReadMode.DAQ)
                {
                    string daqEventName = value;
                    VDaqEvent currentDAQEvent = mSignalInstance.GetDAQEvent();

                    if (currentDAQEvent == null || currentDAQEvent.Name != daqEventName)
                    {
                        // Choosing a different event resets the prescaler to 1.
                        mSignalInstance.SetDAQEvent(daqEventName);
                        mSignalInstance.Prescaler = 1;
                        mSignalInstance.InvokeRuntimeDataChanged();
                        VCallbackProvider.Instance.SetDirty();
                    }
                }
                else if (mSignalInstance.ReadMode == XcpSignalReadMode.Cyclic)
                {
                    uint newCycleTimeInMs = 0;
                    string newCycleValue = value;
                    // Only positive integers are accepted: "abc", "0" or "-5" fail here and leave
                    // everything unchanged.
                    if (uint.TryParse(newCycleValue, out newCycleTimeInMs) && newCycleTimeInMs > 0)
                    {
                        int daqEventId = 0;
                        uint prescaler = 0;
                        // The instance picks the DAQ event id and prescaler that it uses to
                        // realize the requested cycle.
                        mSignalInstance.GetEventChannel(newCycleTimeInMs, out daqEventId, out prescaler);

                        VDaqEvent currentDAQEvent = mSignalInstance.GetDAQEvent();

                        // The update happens when no event is assigned yet, or when either the
                        // chosen event or the prescaler differs from the current ones.
                        if (currentDAQEvent == null || currentDAQEvent.DaqEventId != daqEventId ||
                            mSignalInstance.Prescaler != prescaler)
                        {
                            mSignalInstance.DaqEventId = daqEventId;
                            mSignalInstance.Prescaler = prescaler;
                            mSignalInstance.InvokeRuntimeDataChanged();
                            VCallbackProvider.Instance.SetDirty();
                        }
                    }
                }
                else if (mSignalInstance.ReadMode == XcpSignalReadMode.Polling)
                {
                    uint newPollingInMs = 0;
                    string newPollingInMsValue = value;
                    // With PollingCycle 100, "100" changes nothing, "250" sets 250 and marks
                    // dirty, and "0" is ignored.
                    if (uint.TryParse(newPollingInMsValue, out newPollingInMs) && newPollingInMs > 0 &&
                        mSignalInstance.PollingCycle != newPollingInMs)
                    {
                        mSignalInstance.PollingCycle = newPollingInMs;
                        mSignalInstance.InvokeRuntimeDataChanged();
                        VCallbackProvider.Instance.SetDirty();
                    }
                }
            }
        }

        public string SignalGroupDisplayName
        {
            get { return mSignalInstance.DatabaseSignal.SignalGroupDisplayName; }
        }

        public string Comment
        {
            get { return mSignalInstance.Comment; }
        }

        public string Address
        {
            // Formats the address as uppercase hex with a prefix, e.g. 255 gives "ff" and then
            // "0xFF".
            get { return "0x" + System.Convert.ToString((long) mSignalInstance.Address, 16).ToUpperInvariant(); }
        }

        public string SysVarValue
        {
            get
            {
                if (mSignalInstance.SysVar != null)
                {
                    // Reads the value again on every get, formatted as hex or decimal per the
                    // grid's setting, and caches it.
                    return mSysVarValue = mSignalInstance.SysVar.GetSysVarValue(VSignalGridControl.HexadicimalNumberDisplay);
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                // An empty string is not forwarded to the system variable but is still stored
                // locally.
                if ((value != string.Empty) && (mSignalInstance.SysVar != null))
                {
                    mSignalInstance.SysVar.SetSysVarValue(value, VSignalGridControl.HexadicimalNumberDisplay);
                }

                mSysVarValue = value;
            }
        }

        #endregion

        #region private functions

        private void mSignalInstance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two names are forwarded; changes to any other property of the instance
            // raise nothing here.
            var isEnabled = (e.PropertyName == "Enabled");
            var isAutoRead = (e.PropertyName == "AutoRead");

            // Pass the event to the presenter class, which builds up the propertygrid within the UI. 
            if (PropertyChanged != null)
            {
                if (isAutoRead)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AutoRead"));
                }
                else if (isEnabled)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Enabled"));
                }
            }
        }

        #endregion

        #region members

        /// <summary>
        /// Null once Dispose has run.
        /// </summary>
        private VSignalInstance mSignalInstance;

        /// <summary>
        /// Fixed in the constructor from the signal type.
        /// </summary>
        private int mImageIndex;

        private string mSysVarValue;
        #endregion
    }
}
