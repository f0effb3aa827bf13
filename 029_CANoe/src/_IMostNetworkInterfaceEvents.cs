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
        void OnCMSRx(int A_1, int A_2, eMostRType A_3, int A_4, int A_5, int A_6, object A_7, int A_8);
        void OnCMSTx(int A_1, int A_2, eMostRType A_3, int A_4, int A_5, int A_6, object A_7, int A_8, int A_9);
        void OnAMSRx(int A_1, int A_2, int A_3, int A_4, int A_5, int A_6, int A_7, int A_8, int A_9, object A_10, int A_11);
        void OnAMSTx(int A_1, int A_2, int A_3, int A_4, int A_5, int A_6, int A_7, int A_8, int A_9, object A_10, int A_11);
        void OnPacketRx(int A_1, int A_2, int A_3, int A_4, int A_5, object A_6);
        void OnPacketTx(int A_1, int A_2, int A_3, int A_4, int A_5, object A_6);
        void OnControlSpyCMS(int A_1, int A_2, eMostRType A_3, int A_4, int A_5, int A_6, object A_7, int A_8, int A_9, int A_10);
        void OnControlSpyAMS(int A_1, int A_2, int A_3, int A_4, int A_5, int A_6, int A_7, int A_8, int A_9, object A_10, int A_11, int A_12);
        void OnAsynchronousSpy(int A_1, int A_2, int A_3, int A_4, int A_5, object A_6);
        void OnLight(int A_1, int A_2);
        void OnNoLight(int A_1, int A_2);
        void OnStableLock(int A_1, int A_2);
        void OnLock(int A_1, int A_2);
        void OnUnlock(int A_1, int A_2);
        void OnCriticalUnlock(int A_1, int A_2);
        void OnNetState(int A_1, int A_2, eMostNetState A_3);
        void OnAllocationTable(int A_1, int A_2, object A_3);
        void OnRegister(int A_1, int A_2, eMostChip A_3, int A_4, int A_5, object A_6);
        void OnNodeAddress(int A_1, int A_2, int A_3);
        void OnGroupAddress(int A_1, int A_2, int A_3);
        void OnAlternativePacketAddress(int A_1, int A_2, int A_3);
        void OnMPR(int A_1, int A_2, int A_3);
        void OnNPR(int A_1, int A_2, int A_3);
        void OnSBC(int A_1, int A_2, int A_3);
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
        void add_OnCMSRx(_IMostNetworkInterfaceEvents_OnCMSRxEventHandler A_1);
        void remove_OnCMSRx(_IMostNetworkInterfaceEvents_OnCMSRxEventHandler A_1);

        void add_OnCMSTx(_IMostNetworkInterfaceEvents_OnCMSTxEventHandler A_1);
        void remove_OnCMSTx(_IMostNetworkInterfaceEvents_OnCMSTxEventHandler A_1);

        void add_OnAMSRx(_IMostNetworkInterfaceEvents_OnAMSRxEventHandler A_1);
        void remove_OnAMSRx(_IMostNetworkInterfaceEvents_OnAMSRxEventHandler A_1);

        void add_OnAMSTx(_IMostNetworkInterfaceEvents_OnAMSTxEventHandler A_1);
        void remove_OnAMSTx(_IMostNetworkInterfaceEvents_OnAMSTxEventHandler A_1);

        void add_OnPacketRx(_IMostNetworkInterfaceEvents_OnPacketRxEventHandler A_1);
        void remove_OnPacketRx(_IMostNetworkInterfaceEvents_OnPacketRxEventHandler A_1);

        void add_OnPacketTx(_IMostNetworkInterfaceEvents_OnPacketTxEventHandler A_1);
        void remove_OnPacketTx(_IMostNetworkInterfaceEvents_OnPacketTxEventHandler A_1);

        void add_OnControlSpyCMS(_IMostNetworkInterfaceEvents_OnControlSpyCMSEventHandler A_1);
        void remove_OnControlSpyCMS(_IMostNetworkInterfaceEvents_OnControlSpyCMSEventHandler A_1);

        void add_OnControlSpyAMS(_IMostNetworkInterfaceEvents_OnControlSpyAMSEventHandler A_1);
        void remove_OnControlSpyAMS(_IMostNetworkInterfaceEvents_OnControlSpyAMSEventHandler A_1);

        void add_OnAsynchronousSpy(_IMostNetworkInterfaceEvents_OnAsynchronousSpyEventHandler A_1);
        void remove_OnAsynchronousSpy(_IMostNetworkInterfaceEvents_OnAsynchronousSpyEventHandler A_1);

        void add_OnLight(_IMostNetworkInterfaceEvents_OnLightEventHandler A_1);
        void remove_OnLight(_IMostNetworkInterfaceEvents_OnLightEventHandler A_1);

        void add_OnNoLight(_IMostNetworkInterfaceEvents_OnNoLightEventHandler A_1);
        void remove_OnNoLight(_IMostNetworkInterfaceEvents_OnNoLightEventHandler A_1);

        void add_OnStableLock(_IMostNetworkInterfaceEvents_OnStableLockEventHandler A_1);
        void remove_OnStableLock(_IMostNetworkInterfaceEvents_OnStableLockEventHandler A_1);

        void add_OnLock(_IMostNetworkInterfaceEvents_OnLockEventHandler A_1);
        void remove_OnLock(_IMostNetworkInterfaceEvents_OnLockEventHandler A_1);

        void add_OnUnlock(_IMostNetworkInterfaceEvents_OnUnlockEventHandler A_1);
        void remove_OnUnlock(_IMostNetworkInterfaceEvents_OnUnlockEventHandler A_1);

        void add_OnCriticalUnlock(_IMostNetworkInterfaceEvents_OnCriticalUnlockEventHandler A_1);
        void remove_OnCriticalUnlock(_IMostNetworkInterfaceEvents_OnCriticalUnlockEventHandler A_1);

        void add_OnNetState(_IMostNetworkInterfaceEvents_OnNetStateEventHandler A_1);
        void remove_OnNetState(_IMostNetworkInterfaceEvents_OnNetStateEventHandler A_1);

        void add_OnAllocationTable(_IMostNetworkInterfaceEvents_OnAllocationTableEventHandler A_1);
        void remove_OnAllocationTable(_IMostNetworkInterfaceEvents_OnAllocationTableEventHandler A_1);

        void add_OnRegister(_IMostNetworkInterfaceEvents_OnRegisterEventHandler A_1);
        void remove_OnRegister(_IMostNetworkInterfaceEvents_OnRegisterEventHandler A_1);

        void add_OnNodeAddress(_IMostNetworkInterfaceEvents_OnNodeAddressEventHandler A_1);
        void remove_OnNodeAddress(_IMostNetworkInterfaceEvents_OnNodeAddressEventHandler A_1);

        void add_OnGroupAddress(_IMostNetworkInterfaceEvents_OnGroupAddressEventHandler A_1);
        void remove_OnGroupAddress(_IMostNetworkInterfaceEvents_OnGroupAddressEventHandler A_1);

        void add_OnAlternativePacketAddress(_IMostNetworkInterfaceEvents_OnAlternativePacketAddressEventHandler A_1);
        void remove_OnAlternativePacketAddress(_IMostNetworkInterfaceEvents_OnAlternativePacketAddressEventHandler A_1);

        void add_OnMPR(_IMostNetworkInterfaceEvents_OnMPREventHandler A_1);
        void remove_OnMPR(_IMostNetworkInterfaceEvents_OnMPREventHandler A_1);

        void add_OnNPR(_IMostNetworkInterfaceEvents_OnNPREventHandler A_1);
        void remove_OnNPR(_IMostNetworkInterfaceEvents_OnNPREventHandler A_1);

        void add_OnSBC(_IMostNetworkInterfaceEvents_OnSBCEventHandler A_1);
        void remove_OnSBC(_IMostNetworkInterfaceEvents_OnSBCEventHandler A_1);
    }

    [ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnAllocationTableEventHandler(int A_1, int A_2, object A_3);
}
