/*
 * Exposes one signal instance from the model through the public configuration-signal interface.
 * Most properties read or write the wrapped instance directly. The AutoRead, EventCycle and
 * ReadMode setters raise the instance's runtime-data-changed notification only when the stored
 * value actually changes, so repeating a value triggers nothing. EventCycle means something
 * different in each read mode, so callers should set ReadMode before EventCycle.
 */
using ZenraRo.XCPConfigurator.Application;
namespace ZenraRo.XCPConfigurator.Public
{
	internal class VConfigurationSignal : IConfigurationSignal
	{
		private Model.VSignalInstance mSignalInstance;

		#region SignalInstanceWrapper

		public VConfigurationSignal(Model.VSignalInstance signal)
		{
			this.mSignalInstance = signal;
		}

		#endregion

		#region SignalDatabaseId

		public uint SignalDatabaseId
		{
			get { return this.mSignalInstance.SignalDatabaseId; }
		}

		#endregion

		#region Name

		public string Name
		{
			get { return this.mSignalInstance.Name; }
		}

		#endregion

		#region Enabled

		public bool Enabled
		{
            get { return this.mSignalInstance.Enabled;}
			set { this.mSignalInstance.Enabled = value; }
		}

		#endregion

        #region AutoRead

        public bool AutoRead
        {
            get { return mSignalInstance.AutoRead; }
            set 
            {
                // Comparing first keeps InvokeRuntimeDataChanged from firing when the value is
                // already the same.
                if (mSignalInstance.AutoRead != value)
                {
                    mSignalInstance.AutoRead = value;
                    mSignalInstance.InvokeRuntimeDataChanged();
                }
            }
        }

        #endregion

        #region EventCycle

        public uint EventCycle
        {
            // The returned number depends on ReadMode: the polling cycle for Polling, the DAQ
            // event cycle in milliseconds for Cyclic, the raw DAQ event id for DAQ, and 0 for any
            // other mode.
            get
            {
                if (mSignalInstance.ReadMode == XcpSignalReadMode.Polling)
                {
                    return mSignalInstance.PollingCycle;
                }
                if (mSignalInstance.ReadMode == XcpSignalReadMode.Cyclic)
                {
                    return mSignalInstance.GetDaqEventCycleInMs();
                }
                if (mSignalInstance.ReadMode == XcpSignalReadMode.DAQ)
                {
                    return (uint)mSignalInstance.DaqEventId;
                }
                return 0;
            }
            set
            {
                if (mSignalInstance.ReadMode == XcpSignalReadMode.Polling)
                {
                    if (mSignalInstance.PollingCycle != value)
                    {
                        mSignalInstance.PollingCycle = value;
                        mSignalInstance.InvokeRuntimeDataChanged();
                    }
                }
                else if (mSignalInstance.ReadMode == XcpSignalReadMode.Cyclic)
                {
                    uint eventCycle = value;
                    // In Cyclic mode a value of 0 is ignored and leaves the event channel and
                    // prescaler as they were.
                    if (eventCycle > 0)
                    {
                        int daqEventId = 0;
                        uint prescaler = 0;
                        // GetEventChannel turns the requested cycle into a DAQ event id and a
                        // prescaler. The pair is stored only when it differs from the current
                        // event or prescaler, or when no DAQ event is resolved yet.
                        mSignalInstance.GetEventChannel(eventCycle, out daqEventId, out prescaler);
                        Database.VDaqEvent daqEvent = this.mSignalInstance.GetDAQEvent();
                        if ((daqEvent == null) || (daqEvent.DaqEventId != daqEventId) || (mSignalInstance.Prescaler != prescaler))
                        {
                            this.mSignalInstance.DaqEventId = daqEventId;
                            this.mSignalInstance.Prescaler = prescaler;
                            mSignalInstance.InvokeRuntimeDataChanged();
                        }
                    }
                }
                else if (mSignalInstance.ReadMode == XcpSignalReadMode.DAQ)
                {
                    // The value is cast to ushort, so only the low 16 bits are kept; for example
                    // 65537 is stored as event id 1.
                    ushort daqId = (ushort)value;
                    if (mSignalInstance.DaqEventId != daqId)
                    {
                        mSignalInstance.DaqEventId = daqId;
                        mSignalInstance.InvokeRuntimeDataChanged();
                    }
                }
            }
        }

        #endregion

        #region ReadMode

        public XcpSignalReadMode ReadMode
        {
            get { return mSignalInstance.ReadMode; }
            set 
            {
                if (mSignalInstance.ReadMode != value)
                {
                    mSignalInstance.ReadMode = value;
                    mSignalInstance.InvokeRuntimeDataChanged();
                }
            }
        }

        #endregion

        #region Readonly

        public bool Readonly 
        {
            // Readonly is derived as the inverse of the database signal's WriteMode flag.
            get { return !mSignalInstance.DatabaseSignal.WriteMode; }
        }

        #endregion

        #region Dimension

        public uint Dimension
        {
            get { return this.mSignalInstance.DatabaseSignal.McSignal.Dimension; }
        }

        #endregion

        #region AxisType

        public AxisType AxisType
        {
            get 
            {
                // The model's axis type is translated into the public AxisType enum by the shared
                // converter singleton.
                return VTypeConverter.Instance.ConvertAxisType(mSignalInstance.DatabaseSignal.McSignal.AxisType);
            }
        }

        #endregion

        #region Refresh
        
	    public void Refresh()
	    {
		    this.mSignalInstance.Refresh();
	    }
        #endregion
    }
}
