/*
 * Holds the network's runtime state: baud rate, sync timings, sleep, scheduler and
 * master-simulation states, master mode, running schedule table index and current master node.
 * None of these has its own field; each property reads and writes a named entry in the inherited
 * SerializablePropertyList through GetPropertyValue and SetPropertyValue.
 * ReadValuesFromOtherInstance copies a whole INetworkState into this one, one setter at a time.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.Serialization;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class NetworkStateDataModel : SerializablePropertyList, INetworkState
    {
        #region Properties

        /// <summary>
        /// Each getter and setter pair must use the same key string; if only one of them is
        /// renamed, the getter looks up an entry that the setter never writes.
        /// </summary>
        public UInt32 Baudrate
        {
            get
            {
                return GetPropertyValue<UInt32>("Baudrate");
            }
            set
            {
                SetPropertyValue(value, "Baudrate");
            }
        }

        public Double SyncBreakLength
        {
            get
            {
                return GetPropertyValue<Double>("SyncBreakLength");
            }
            set
            {
                SetPropertyValue(value, "SyncBreakLength");
            }
        }

        public Double SyncDelimiterLength
        {
            get
            {
                return GetPropertyValue<Double>("SyncDelimiterLength");
            }
            set
            {
                SetPropertyValue(value, "SyncDelimiterLength");
            }
        }

        public SleepState SleepState
        {
            get
            {
                return GetPropertyValue<SleepState>("SleepState");
            }
            set
            {
                SetPropertyValue(value, "SleepState");
            }
        }

        public SchedulerState SchedulerState
        {
            get
            {
                return GetPropertyValue<SchedulerState>("SchedulerState");
            }
            set
            {
                SetPropertyValue(value, "SchedulerState");
            }
        }

        public MasterSimState MasterSimState
        {
            get
            {
                return GetPropertyValue<MasterSimState>("MasterSimState");
            }
            set
            {
                SetPropertyValue(value, "MasterSimState");
            }
        }

        public MasterMode MasterMode
        {
            get
            {
                return GetPropertyValue<MasterMode>("MasterMode");
            }
            set
            {
                SetPropertyValue(value, "MasterMode");
            }
        }

        public Int32 RunningScheduleTableIndex
        {
            get
            {
                return GetPropertyValue<Int32>("RunningScheduleTableIndex");
            }
            set
            {
                SetPropertyValue(value, "RunningScheduleTableIndex");
            }
        }

        /// <summary>
        /// IgnoreDataMember keeps data-contract serialization from picking up this property. The
        /// value itself is still kept in the same property list as every other property here.
        /// </summary>
        [IgnoreDataMember]
        public UInt32 CurrentMasterNode
        {
            get
            {
                return GetPropertyValue<UInt32>("CurrentMasterNode");
            }
            set
            {
                SetPropertyValue(value, "CurrentMasterNode");
            }
        }

        #endregion

        #region Construction & Destruction

        /// <summary>
        /// Only the two sync lengths get values here. The other properties are left as the base
        /// list supplies them.
        /// </summary>
        public NetworkStateDataModel()
        { 
            SyncBreakLength = 18;
            SyncDelimiterLength = 2;
        }

        /// <summary>
        /// The defaults from the parameterless constructor are not applied on this path; every
        /// value comes from the base deserialization constructor.
        /// </summary>
        protected NetworkStateDataModel(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #endregion

        /// <summary>
        /// Each assignment runs through a setter, so every copied value passes through
        /// SetPropertyValue exactly as a direct set would. A null other throws on the first line,
        /// before anything is copied.
        /// </summary>
        public void ReadValuesFromOtherInstance(INetworkState other)
        {
            Baudrate = other.Baudrate;
            SyncBreakLength = other.SyncBreakLength;
            SyncDelimiterLength = other.SyncDelimiterLength;
            SleepState = other.SleepState;
            SchedulerState = other.SchedulerState;
            MasterSimState = other.MasterSimState;
            MasterMode = other.MasterMode;
            RunningScheduleTableIndex = other.RunningScheduleTableIndex;
            // CurrentMasterNode is copied even though it is excluded from data-contract
            // serialization.
            CurrentMasterNode = other.CurrentMasterNode;
        }
    }
}
