namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface of this event connection point: the methods
    /// _IMostNetworkInterfaceEvents_SinkHelper implements. The Guid is the interface ID that
    /// _IMostNetworkInterfaceEvents_EventProvider looks up; the code gives no DispIds for the
    /// methods.
    /// </summary>
    [ComImport]
    [Guid("3A4DC1F2-D27C-454D-B1D8-B76D53B7B049")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMostNetworkInterfaceEvents
    {
        void OnCMSRx(int timeHigh, int time, eMostRType rType, int sourceAddress, int destinationAddress, int DLC, object dataArray, int State);
        void OnCMSTx(int timeHigh, int time, eMostRType rType, int sourceAddress, int destinationAddress, int DLC, object dataArray, int State, int ackNack);
        void OnAMSRx(int timeHigh, int time, int sourceAddress, int destinationAddress, int fBlockID, int instanceID, int FunctionID, int opType, int dataLength, object dataArray, int State);
        void OnAMSTx(int timeHigh, int time, int sourceAddress, int destinationAddress, int fBlockID, int instanceID, int FunctionID, int opType, int dataLength, object dataArray, int State);
        void OnPacketRx(int timeHigh, int time, int sourceAddress, int destinationAddress, int DLC, object dataArray);
        void OnPacketTx(int timeHigh, int time, int sourceAddress, int destinationAddress, int DLC, object dataArray);
        void OnControlSpyCMS(int timeHigh, int time, eMostRType mostRTType, int sourceAddress, int destinationAddress, int DLC, object dataArray, int State, int ackNack, int CRC);
        void OnControlSpyAMS(int timeHigh, int time, int sourceAddress, int destinationAddress, int fBlockID, int instanceID, int FunctionID, int opType, int dataLength, object dataArray, int State, int ackNack);
        void OnAsynchronousSpy(int timeHigh, int time, int sourceAddress, int destinationAddress, int DLC, object dataArray);
        void OnLight(int timeHigh, int time);
        void OnNoLight(int timeHigh, int time);
        void OnStableLock(int timeHigh, int time);
        void OnLock(int timeHigh, int time);
        void OnUnlock(int timeHigh, int time);
        void OnCriticalUnlock(int timeHigh, int time);
        void OnNetState(int timeHigh, int time, eMostNetState netState);
        void OnAllocationTable(int timeHigh, int time, object allocationTable);
        void OnRegister(int timeHigh, int time, eMostChip chip, int Offset, int dataLength, object dataArray);
        void OnNodeAddress(int timeHigh, int time, int NodeAddress);
        void OnGroupAddress(int timeHigh, int time, int GroupAddress);
        void OnAlternativePacketAddress(int timeHigh, int time, int AlternativePacketAddress);
        void OnMPR(int timeHigh, int time, int MPR);
        void OnNPR(int timeHigh, int time, int NPR);
        void OnSBC(int timeHigh, int time, int SBC);
    }

    /// <summary>
    /// Event interface served by _IMostNetworkInterfaceEvents_EventProvider. The provider
    /// implements its add_ and remove_ pairs as plain methods, so they stand here as methods; a
    /// call on a COM object cast to this interface is routed to the provider method of the same
    /// name.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_IMostNetworkInterfaceEvents), typeof(_IMostNetworkInterfaceEvents_EventProvider))]
    public interface _IMostNetworkInterfaceEvents_Event
    {
        void add_OnCMSRx(_IMostNetworkInterfaceEvents_OnCMSRxEventHandler handler);
        void remove_OnCMSRx(_IMostNetworkInterfaceEvents_OnCMSRxEventHandler handler);

        void add_OnCMSTx(_IMostNetworkInterfaceEvents_OnCMSTxEventHandler handler);
        void remove_OnCMSTx(_IMostNetworkInterfaceEvents_OnCMSTxEventHandler handler);

        void add_OnAMSRx(_IMostNetworkInterfaceEvents_OnAMSRxEventHandler handler);
        void remove_OnAMSRx(_IMostNetworkInterfaceEvents_OnAMSRxEventHandler handler);

        void add_OnAMSTx(_IMostNetworkInterfaceEvents_OnAMSTxEventHandler handler);
        void remove_OnAMSTx(_IMostNetworkInterfaceEvents_OnAMSTxEventHandler handler);

        void add_OnPacketRx(_IMostNetworkInterfaceEvents_OnPacketRxEventHandler handler);
        void remove_OnPacketRx(_IMostNetworkInterfaceEvents_OnPacketRxEventHandler handler);

        void add_OnPacketTx(_IMostNetworkInterfaceEvents_OnPacketTxEventHandler handler);
        void remove_OnPacketTx(_IMostNetworkInterfaceEvents_OnPacketTxEventHandler handler);

        void add_OnControlSpyCMS(_IMostNetworkInterfaceEvents_OnControlSpyCMSEventHandler handler);
        void remove_OnControlSpyCMS(_IMostNetworkInterfaceEvents_OnControlSpyCMSEventHandler handler);

        void add_OnControlSpyAMS(_IMostNetworkInterfaceEvents_OnControlSpyAMSEventHandler handler);
        void remove_OnControlSpyAMS(_IMostNetworkInterfaceEvents_OnControlSpyAMSEventHandler handler);

        void add_OnAsynchronousSpy(_IMostNetworkInterfaceEvents_OnAsynchronousSpyEventHandler handler);
        void remove_OnAsynchronousSpy(_IMostNetworkInterfaceEvents_OnAsynchronousSpyEventHandler handler);

        void add_OnLight(_IMostNetworkInterfaceEvents_OnLightEventHandler handler);
        void remove_OnLight(_IMostNetworkInterfaceEvents_OnLightEventHandler handler);

        void add_OnNoLight(_IMostNetworkInterfaceEvents_OnNoLightEventHandler handler);
        void remove_OnNoLight(_IMostNetworkInterfaceEvents_OnNoLightEventHandler handler);

        void add_OnStableLock(_IMostNetworkInterfaceEvents_OnStableLockEventHandler handler);
        void remove_OnStableLock(_IMostNetworkInterfaceEvents_OnStableLockEventHandler handler);

        void add_OnLock(_IMostNetworkInterfaceEvents_OnLockEventHandler handler);
        void remove_OnLock(_IMostNetworkInterfaceEvents_OnLockEventHandler handler);

        void add_OnUnlock(_IMostNetworkInterfaceEvents_OnUnlockEventHandler handler);
        void remove_OnUnlock(_IMostNetworkInterfaceEvents_OnUnlockEventHandler handler);

        void add_OnCriticalUnlock(_IMostNetworkInterfaceEvents_OnCriticalUnlockEventHandler handler);
        void remove_OnCriticalUnlock(_IMostNetworkInterfaceEvents_OnCriticalUnlockEventHandler handler);

        void add_OnNetState(_IMostNetworkInterfaceEvents_OnNetStateEventHandler handler);
        void remove_OnNetState(_IMostNetworkInterfaceEvents_OnNetStateEventHandler handler);

        void add_OnAllocationTable(_IMostNetworkInterfaceEvents_OnAllocationTableEventHandler handler);
        void remove_OnAllocationTable(_IMostNetworkInterfaceEvents_OnAllocationTableEventHandler handler);

        void add_OnRegister(_IMostNetworkInterfaceEvents_OnRegisterEventHandler handler);
        void remove_OnRegister(_IMostNetworkInterfaceEvents_OnRegisterEventHandler handler);

        void add_OnNodeAddress(_IMostNetworkInterfaceEvents_OnNodeAddressEventHandler handler);
        void remove_OnNodeAddress(_IMostNetworkInterfaceEvents_OnNodeAddressEventHandler handler);

        void add_OnGroupAddress(_IMostNetworkInterfaceEvents_OnGroupAddressEventHandler handler);
        void remove_OnGroupAddress(_IMostNetworkInterfaceEvents_OnGroupAddressEventHandler handler);

        void add_OnAlternativePacketAddress(_IMostNetworkInterfaceEvents_OnAlternativePacketAddressEventHandler handler);
        void remove_OnAlternativePacketAddress(_IMostNetworkInterfaceEvents_OnAlternativePacketAddressEventHandler handler);

        void add_OnMPR(_IMostNetworkInterfaceEvents_OnMPREventHandler handler);
        void remove_OnMPR(_IMostNetworkInterfaceEvents_OnMPREventHandler handler);

        void add_OnNPR(_IMostNetworkInterfaceEvents_OnNPREventHandler handler);
        void remove_OnNPR(_IMostNetworkInterfaceEvents_OnNPREventHandler handler);

        void add_OnSBC(_IMostNetworkInterfaceEvents_OnSBCEventHandler handler);
        void remove_OnSBC(_IMostNetworkInterfaceEvents_OnSBCEventHandler handler);
    }

    [ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnAllocationTableEventHandler(int timeHigh, int time, object allocationTable);
}
