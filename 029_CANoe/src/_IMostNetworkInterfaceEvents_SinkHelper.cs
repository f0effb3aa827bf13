/*
 * Receives MOST network interface event callbacks through the _IMostNetworkInterfaceEvents
 * interface and forwards each one to a matching public delegate field. Each of the 24 callback
 * methods checks its own field and, when it is set, calls it synchronously with the same arguments
 * in the same order; when the field is null, the event is dropped with no effect. The internal
 * constructor starts every delegate as null and m_dwCookie as zero, so whatever creates an
 * instance must assign delegates before any event reaches a handler. Nothing in this class reads
 * m_dwCookie.
 */
using System.Runtime.InteropServices;
using CANoe;
namespace CANoe
{
    /// <summary>
    /// ClassInterfaceType.None keeps COM from generating a class interface, so COM clients see this
    /// object only through the interfaces it implements. FHidden marks the type as hidden in the
    /// type library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IMostNetworkInterfaceEvents_SinkHelper : _IMostNetworkInterfaceEvents
    {
        /// <summary>
        /// Each delegate field pairs with exactly one callback below and is public so the creating
        /// code can set or clear it directly; a null field means that event is ignored. If a field
        /// holds a combined delegate, every target in its invocation list runs in order.
        /// </summary>
        public _IMostNetworkInterfaceEvents_OnCMSRxEventHandler m_OnCMSRxDelegate;
        public _IMostNetworkInterfaceEvents_OnCMSTxEventHandler m_OnCMSTxDelegate;
        public _IMostNetworkInterfaceEvents_OnAMSRxEventHandler m_OnAMSRxDelegate;
        public _IMostNetworkInterfaceEvents_OnAMSTxEventHandler m_OnAMSTxDelegate;
        public _IMostNetworkInterfaceEvents_OnPacketRxEventHandler m_OnPacketRxDelegate;
        public _IMostNetworkInterfaceEvents_OnPacketTxEventHandler m_OnPacketTxDelegate;
        public _IMostNetworkInterfaceEvents_OnControlSpyCMSEventHandler m_OnControlSpyCMSDelegate;
        public _IMostNetworkInterfaceEvents_OnControlSpyAMSEventHandler m_OnControlSpyAMSDelegate;
        public _IMostNetworkInterfaceEvents_OnAsynchronousSpyEventHandler m_OnAsynchronousSpyDelegate;
        public _IMostNetworkInterfaceEvents_OnLightEventHandler m_OnLightDelegate;
        public _IMostNetworkInterfaceEvents_OnNoLightEventHandler m_OnNoLightDelegate;
        public _IMostNetworkInterfaceEvents_OnStableLockEventHandler m_OnStableLockDelegate;
        public _IMostNetworkInterfaceEvents_OnLockEventHandler m_OnLockDelegate;
        public _IMostNetworkInterfaceEvents_OnUnlockEventHandler m_OnUnlockDelegate;
        public _IMostNetworkInterfaceEvents_OnCriticalUnlockEventHandler m_OnCriticalUnlockDelegate;
        public _IMostNetworkInterfaceEvents_OnNetStateEventHandler m_OnNetStateDelegate;
        public _IMostNetworkInterfaceEvents_OnAllocationTableEventHandler m_OnAllocationTableDelegate;
        public _IMostNetworkInterfaceEvents_OnRegisterEventHandler m_OnRegisterDelegate;
        public _IMostNetworkInterfaceEvents_OnNodeAddressEventHandler m_OnNodeAddressDelegate;
        public _IMostNetworkInterfaceEvents_OnGroupAddressEventHandler m_OnGroupAddressDelegate;
        public _IMostNetworkInterfaceEvents_OnAlternativePacketAddressEventHandler m_OnAlternativePacketAddressDelegate;
        public _IMostNetworkInterfaceEvents_OnMPREventHandler m_OnMPRDelegate;
        public _IMostNetworkInterfaceEvents_OnNPREventHandler m_OnNPRDelegate;
        public _IMostNetworkInterfaceEvents_OnSBCEventHandler m_OnSBCDelegate;
        /// <summary>
        /// An integer slot that starts at zero; no code in this class uses it, so its meaning
        /// depends entirely on whoever writes it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Forwards a received CMS event unchanged, including the object-typed dataArray, which
        /// this sink passes on as-is without copying or inspecting it. Any exception thrown by the
        /// handler propagates back to the caller of OnCMSRx.
        /// </summary>
        public void OnCMSRx(int timeHigh, int time, eMostRType rType, int sourceAddress, int destinationAddress, int DLC, object dataArray, int State)
        {
            if (m_OnCMSRxDelegate != null)
            {
                m_OnCMSRxDelegate(timeHigh, time, rType, sourceAddress, destinationAddress, DLC, dataArray, State);
                return;
            }
        }
        /// <summary>
        /// Same forwarding as OnCMSRx, with the extra ackNack argument passed through as the last
        /// parameter.
        /// </summary>
        public void OnCMSTx(int timeHigh, int time, eMostRType rType, int sourceAddress, int destinationAddress, int DLC, object dataArray, int State, int ackNack)
        {
            if (m_OnCMSTxDelegate != null)
            {
                m_OnCMSTxDelegate(timeHigh, time, rType, sourceAddress, destinationAddress, DLC, dataArray, State, ackNack);
                return;
            }
        }
        /// <summary>
        /// The receive and transmit AMS callbacks share one parameter list, from source and
        /// destination addresses through the function-block fields to dataLength and dataArray.
        /// Each forwards to its own field, so setting m_OnAMSRxDelegate has no effect on transmit
        /// events.
        /// </summary>
        public void OnAMSRx(int timeHigh, int time, int sourceAddress, int destinationAddress, int fBlockID, int instanceID, int FunctionID, int opType, int dataLength, object dataArray, int State)
        {
            if (m_OnAMSRxDelegate != null)
            {
                m_OnAMSRxDelegate(timeHigh, time, sourceAddress, destinationAddress, fBlockID, instanceID, FunctionID, opType, dataLength, dataArray, State);
                return;
            }
        }
        public void OnAMSTx(int timeHigh, int time, int sourceAddress, int destinationAddress, int fBlockID, int instanceID, int FunctionID, int opType, int dataLength, object dataArray, int State)
        {
            if (m_OnAMSTxDelegate != null)
            {
                m_OnAMSTxDelegate(timeHigh, time, sourceAddress, destinationAddress, fBlockID, instanceID, FunctionID, opType, dataLength, dataArray, State);
                return;
            }
        }
        /// <summary>
        /// The packet callbacks carry only addresses, DLC and dataArray. As with the others, no
        /// length check ties DLC to dataArray; both values go to the handler exactly as received.
        /// </summary>
        public void OnPacketRx(int timeHigh, int time, int sourceAddress, int destinationAddress, int DLC, object dataArray)
        {
            if (m_OnPacketRxDelegate != null)
            {
                m_OnPacketRxDelegate(timeHigh, time, sourceAddress, destinationAddress, DLC, dataArray);
                return;
            }
        }
        public void OnPacketTx(int timeHigh, int time, int sourceAddress, int destinationAddress, int DLC, object dataArray)
        {
            if (m_OnPacketTxDelegate != null)
            {
                m_OnPacketTxDelegate(timeHigh, time, sourceAddress, destinationAddress, DLC, dataArray);
                return;
            }
        }
        /// <summary>
        /// This is the widest CMS form: it adds both ackNack and CRC after State. The enum argument
        /// is named mostRTType here and rType in OnCMSRx, but it is the same eMostRType passed
        /// through untouched.
        /// </summary>
        public void OnControlSpyCMS(int timeHigh, int time, eMostRType mostRTType, int sourceAddress, int destinationAddress, int DLC, object dataArray, int State, int ackNack, int CRC)
        {
            if (m_OnControlSpyCMSDelegate != null)
            {
                m_OnControlSpyCMSDelegate(timeHigh, time, mostRTType, sourceAddress, destinationAddress, DLC, dataArray, State, ackNack, CRC);
                return;
            }
        }
        /// <summary>
        /// Like OnAMSRx, with ackNack appended after State.
        /// </summary>
        public void OnControlSpyAMS(int timeHigh, int time, int sourceAddress, int destinationAddress, int fBlockID, int instanceID, int FunctionID, int opType, int dataLength, object dataArray, int State, int ackNack)
        {
            if (m_OnControlSpyAMSDelegate != null)
            {
                m_OnControlSpyAMSDelegate(timeHigh, time, sourceAddress, destinationAddress, fBlockID, instanceID, FunctionID, opType, dataLength, dataArray, State, ackNack);
                return;
            }
        }
        /// <summary>
        /// Has the same parameter shape as OnPacketRx, but it is routed to the separate
        /// m_OnAsynchronousSpyDelegate field.
        /// </summary>
        public void OnAsynchronousSpy(int timeHigh, int time, int sourceAddress, int destinationAddress, int DLC, object dataArray)
        {
            if (m_OnAsynchronousSpyDelegate != null)
            {
                m_OnAsynchronousSpyDelegate(timeHigh, time, sourceAddress, destinationAddress, DLC, dataArray);
                return;
            }
        }
        /// <summary>
        /// The state callbacks from here to OnCriticalUnlock carry only the two time values. For
        /// example, OnLight(0, 500) does nothing while m_OnLightDelegate is null, and once it is
        /// set the handler receives exactly (0, 500).
        /// </summary>
        public void OnLight(int timeHigh, int time)
        {
            if (m_OnLightDelegate != null)
            {
                m_OnLightDelegate(timeHigh, time);
                return;
            }
        }
        public void OnNoLight(int timeHigh, int time)
        {
            if (m_OnNoLightDelegate != null)
            {
                m_OnNoLightDelegate(timeHigh, time);
                return;
            }
        }
        public void OnStableLock(int timeHigh, int time)
        {
            if (m_OnStableLockDelegate != null)
            {
                m_OnStableLockDelegate(timeHigh, time);
                return;
            }
        }
        public void OnLock(int timeHigh, int time)
        {
            if (m_OnLockDelegate != null)
            {
                m_OnLockDelegate(timeHigh, time);
                return;
            }
        }
        public void OnUnlock(int timeHigh, int time)
        {
            if (m_OnUnlockDelegate != null)
            {
                m_OnUnlockDelegate(timeHigh, time);
                return;
            }
        }
        public void OnCriticalUnlock(int timeHigh, int time)
        {
            if (m_OnCriticalUnlockDelegate != null)
            {
                m_OnCriticalUnlockDelegate(timeHigh, time);
                return;
            }
        }
        /// <summary>
        /// The eMostNetState value is passed on without any range check, so handlers should expect
        /// any value the caller supplies.
        /// </summary>
        public void OnNetState(int timeHigh, int time, eMostNetState netState)
        {
            if (m_OnNetStateDelegate != null)
            {
                m_OnNetStateDelegate(timeHigh, time, netState);
                return;
            }
        }
        /// <summary>
        /// allocationTable arrives as a plain object and is handed over untouched; interpreting its
        /// contents is left to the handler.
        /// </summary>
        public void OnAllocationTable(int timeHigh, int time, object allocationTable)
        {
            if (m_OnAllocationTableDelegate != null)
            {
                m_OnAllocationTableDelegate(timeHigh, time, allocationTable);
                return;
            }
        }
        /// <summary>
        /// Passes the eMostChip value together with Offset, dataLength and dataArray, in that
        /// order, matching the delegate's signature.
        /// </summary>
        public void OnRegister(int timeHigh, int time, eMostChip chip, int Offset, int dataLength, object dataArray)
        {
            if (m_OnRegisterDelegate != null)
            {
                m_OnRegisterDelegate(timeHigh, time, chip, Offset, dataLength, dataArray);
                return;
            }
        }
        /// <summary>
        /// The address and register-value callbacks from here to OnSBC each carry a single int
        /// after the time values and forward it unchanged.
        /// </summary>
        public void OnNodeAddress(int timeHigh, int time, int NodeAddress)
        {
            if (m_OnNodeAddressDelegate != null)
            {
                m_OnNodeAddressDelegate(timeHigh, time, NodeAddress);
                return;
            }
        }
        public void OnGroupAddress(int timeHigh, int time, int GroupAddress)
        {
            if (m_OnGroupAddressDelegate != null)
            {
                m_OnGroupAddressDelegate(timeHigh, time, GroupAddress);
                return;
            }
        }
        public void OnAlternativePacketAddress(int timeHigh, int time, int AlternativePacketAddress)
        {
            if (m_OnAlternativePacketAddressDelegate != null)
            {
                m_OnAlternativePacketAddressDelegate(timeHigh, time, AlternativePacketAddress);
                return;
            }
        }
        public void OnMPR(int timeHigh, int time, int MPR)
        {
            if (m_OnMPRDelegate != null)
            {
                m_OnMPRDelegate(timeHigh, time, MPR);
                return;
            }
        }
        public void OnNPR(int timeHigh, int time, int NPR)
        {
            if (m_OnNPRDelegate != null)
            {
                m_OnNPRDelegate(timeHigh, time, NPR);
                return;
            }
        }
        /// <summary>
        /// OnSBC is the last callback, and its pattern matches the others: check the field, then
        /// invoke it if present.
        /// </summary>
        public void OnSBC(int timeHigh, int time, int SBC)
        {
            if (m_OnSBCDelegate != null)
            {
                m_OnSBCDelegate(timeHigh, time, SBC);
                return;
            }
        }
        /// <summary>
        /// Being internal, only code in the same assembly can create a sink, and that code is the
        /// only place the public fields get their first values.
        /// </summary>
        internal _IMostNetworkInterfaceEvents_SinkHelper()
        {
            // These assignments repeat the default values the runtime already gives fields, so a
            // new sink forwards nothing until delegates are assigned.
            m_dwCookie = 0;
            m_OnCMSRxDelegate = null;
            m_OnCMSTxDelegate = null;
            m_OnAMSRxDelegate = null;
            m_OnAMSTxDelegate = null;
            m_OnPacketRxDelegate = null;
            m_OnPacketTxDelegate = null;
            m_OnControlSpyCMSDelegate = null;
            m_OnControlSpyAMSDelegate = null;
            m_OnAsynchronousSpyDelegate = null;
            m_OnLightDelegate = null;
            m_OnNoLightDelegate = null;
            m_OnStableLockDelegate = null;
            m_OnLockDelegate = null;
            m_OnUnlockDelegate = null;
            m_OnCriticalUnlockDelegate = null;
            m_OnNetStateDelegate = null;
            m_OnAllocationTableDelegate = null;
            m_OnRegisterDelegate = null;
            m_OnNodeAddressDelegate = null;
            m_OnGroupAddressDelegate = null;
            m_OnAlternativePacketAddressDelegate = null;
            m_OnMPRDelegate = null;
            m_OnNPRDelegate = null;
            m_OnSBCDelegate = null;
        }
    }
}
