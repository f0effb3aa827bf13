/*
 * Plain data carriers for the real-time state of XCP slaves and their signals: per-signal read
 * settings, a list type for them, cancelable event arguments for an action on one ECU and group,
 * and a status record for one ECU.
 */
namespace ZenraRo.XCPConfigurator.Application
{
	using System;
    using ZenraRo.XCPConfigurator.Public;

    public class VXcpSignalRtStatusData
    {
        public bool AutoRead;
        public uint SignalUniqueId;
        public XcpSignalReadMode ReadMode;
        public uint EventCycle;
        public uint Prescaler;
        public VXcpSignalRtStatusData(bool autoRead, uint signalUniqueId, XcpSignalReadMode readMode, uint eventCycle, uint prescaler)
        {
            this.AutoRead = autoRead;
            this.SignalUniqueId = signalUniqueId;
            this.ReadMode = readMode;
            this.EventCycle = eventCycle;
            this.Prescaler = prescaler;
        }
    }

    public class VXcpSignalRtStatusDataList : System.Collections.Generic.List<VXcpSignalRtStatusData>
    {
    }

	/// <summary>
	/// Derives from CancelEventArgs, so a handler can set Cancel to refuse the requested action.
	/// </summary>
	public class XcpSlaveRtActionEventArgs : System.ComponentModel.CancelEventArgs
	{
		public VXcpSignalRtStatusDataList SignalList;
		public UInt32 EcuHandle;
		public UInt32 GroupHandle;
		public bool GroupActive;
		public EcuRtAction Action;

	    public XcpSlaveRtActionEventArgs(UInt32 ecuHandle, UInt32 groupHandle, bool groupActive, EcuRtAction action)
		{
			EcuHandle = ecuHandle;
			GroupHandle = groupHandle;
			GroupActive = groupActive;
			Action = action;
			// The signal list starts empty rather than null, so handlers can add entries without a
			// null check. VXcpSlaveRtStatusData follows the same rule.
			SignalList = new VXcpSignalRtStatusDataList();
		}
	}

	public class VXcpSlaveRtStatusData
	{
		public VXcpSignalRtStatusDataList SignalList;
		public UInt32 EcuHandle;
		public EcuRtStatus Status;

		public VXcpSlaveRtStatusData(UInt32 ecuHandle, EcuRtStatus status)
		{
			SignalList = new VXcpSignalRtStatusDataList();
			EcuHandle = ecuHandle;
			Status = status;
		}
	}
}
