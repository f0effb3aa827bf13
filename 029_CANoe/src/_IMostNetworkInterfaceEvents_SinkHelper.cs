using System.Runtime.InteropServices;
using CANoe;
namespace CANoe
{
    /// <summary>
    /// Each call on the event interface goes to the delegate in the matching field, with the same
    /// arguments in the same order and no conversion. ClassInterfaceType.None exposes no class
    /// interface, so COM callers reach this object only through the interface it implements.
    /// FHidden keeps the type out of type-library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IMostNetworkInterfaceEvents_SinkHelper : _IMostNetworkInterfaceEvents
    {
        /// <summary>
        /// There is one public field per event. Assigning null stops delivery of that event. A
        /// multicast delegate runs each of its targets in turn.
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
        /// The constructor sets this to 0, and nothing in this class reads or changes it
        /// afterwards, so any other value is written from outside.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// The handler type must take these eight parameters in this order. If a parameter is
        /// added, removed or reordered on either side, the forwarding call stops compiling.
        /// </summary>
        public void OnCMSRx(int A_1, int A_2, eMostRType A_3, int A_4, int A_5, int A_6, object A_7, int A_8)
        {
            // A null field means no handler is registered, and the event is dropped with nothing
            // reported back. Every method below follows the same rule.
            if (m_OnCMSRxDelegate != null)
            {
                // The handler runs on the thread that delivered the event, and this method returns
                // only after it finishes. An exception from the handler is not caught here, so it
                // passes back to the caller.
                m_OnCMSRxDelegate(A_1, A_2, A_3, A_4, A_5, A_6, A_7, A_8);
                return;
            }
        }
        public void OnCMSTx(int A_1, int A_2, eMostRType A_3, int A_4, int A_5, int A_6, object A_7, int A_8, int A_9)
        {
            if (m_OnCMSTxDelegate != null)
            {
                m_OnCMSTxDelegate(A_1, A_2, A_3, A_4, A_5, A_6, A_7, A_8, A_9);
                return;
            }
        }
        public void OnAMSRx(int A_1, int A_2, int A_3, int A_4, int A_5, int A_6, int A_7, int A_8, int A_9, object A_10, int A_11)
        {
            if (m_OnAMSRxDelegate != null)
            {
                m_OnAMSRxDelegate(A_1, A_2, A_3, A_4, A_5, A_6, A_7, A_8, A_9, A_10, A_11);
                return;
            }
        }
        public void OnAMSTx(int A_1, int A_2, int A_3, int A_4, int A_5, int A_6, int A_7, int A_8, int A_9, object A_10, int A_11)
        {
            if (m_OnAMSTxDelegate != null)
            {
                m_OnAMSTxDelegate(A_1, A_2, A_3, A_4, A_5, A_6, A_7, A_8, A_9, A_10, A_11);
                return;
            }
        }
        /// <summary>
        /// The object argument is handed on as received, and its contents are not examined here.
        /// </summary>
        public void OnPacketRx(int A_1, int A_2, int A_3, int A_4, int A_5, object A_6)
        {
            if (m_OnPacketRxDelegate != null)
            {
                m_OnPacketRxDelegate(A_1, A_2, A_3, A_4, A_5, A_6);
                return;
            }
        }
        public void OnPacketTx(int A_1, int A_2, int A_3, int A_4, int A_5, object A_6)
        {
            if (m_OnPacketTxDelegate != null)
            {
                m_OnPacketTxDelegate(A_1, A_2, A_3, A_4, A_5, A_6);
                return;
            }
        }
        public void OnControlSpyCMS(int A_1, int A_2, eMostRType A_3, int A_4, int A_5, int A_6, object A_7, int A_8, int A_9, int A_10)
        {
            if (m_OnControlSpyCMSDelegate != null)
            {
                m_OnControlSpyCMSDelegate(A_1, A_2, A_3, A_4, A_5, A_6, A_7, A_8, A_9, A_10);
                return;
            }
        }
        public void OnControlSpyAMS(int A_1, int A_2, int A_3, int A_4, int A_5, int A_6, int A_7, int A_8, int A_9, object A_10, int A_11, int A_12)
        {
            if (m_OnControlSpyAMSDelegate != null)
            {
                m_OnControlSpyAMSDelegate(A_1, A_2, A_3, A_4, A_5, A_6, A_7, A_8, A_9, A_10, A_11, A_12);
                return;
            }
        }
        public void OnAsynchronousSpy(int A_1, int A_2, int A_3, int A_4, int A_5, object A_6)
        {
            if (m_OnAsynchronousSpyDelegate != null)
            {
                m_OnAsynchronousSpyDelegate(A_1, A_2, A_3, A_4, A_5, A_6);
                return;
            }
        }
        public void OnLight(int A_1, int A_2)
        {
            if (m_OnLightDelegate != null)
            {
                m_OnLightDelegate(A_1, A_2);
                return;
            }
        }
        public void OnNoLight(int A_1, int A_2)
        {
            if (m_OnNoLightDelegate != null)
            {
                m_OnNoLightDelegate(A_1, A_2);
                return;
            }
        }
        public void OnStableLock(int A_1, int A_2)
        {
            if (m_OnStableLockDelegate != null)
            {
                m_OnStableLockDelegate(A_1, A_2);
                return;
            }
        }
        public void OnLock(int A_1, int A_2)
        {
            if (m_OnLockDelegate != null)
            {
                m_OnLockDelegate(A_1, A_2);
                return;
            }
        }
        public void OnUnlock(int A_1, int A_2)
        {
            if (m_OnUnlockDelegate != null)
            {
                m_OnUnlockDelegate(A_1, A_2);
                return;
            }
        }
        public void OnCriticalUnlock(int A_1, int A_2)
        {
            if (m_OnCriticalUnlockDelegate != null)
            {
                m_OnCriticalUnlockDelegate(A_1, A_2);
                return;
            }
        }
        /// <summary>
        /// The enum value is passed to the handler unchanged, with no check against its named
        /// members.
        /// </summary>
        public void OnNetState(int A_1, int A_2, eMostNetState A_3)
        {
            if (m_OnNetStateDelegate != null)
            {
                m_OnNetStateDelegate(A_1, A_2, A_3);
                return;
            }
        }
        public void OnAllocationTable(int A_1, int A_2, object A_3)
        {
            if (m_OnAllocationTableDelegate != null)
            {
                m_OnAllocationTableDelegate(A_1, A_2, A_3);
                return;
            }
        }
        public void OnRegister(int A_1, int A_2, eMostChip A_3, int A_4, int A_5, object A_6)
        {
            if (m_OnRegisterDelegate != null)
            {
                m_OnRegisterDelegate(A_1, A_2, A_3, A_4, A_5, A_6);
                return;
            }
        }
        public void OnNodeAddress(int A_1, int A_2, int A_3)
        {
            if (m_OnNodeAddressDelegate != null)
            {
                m_OnNodeAddressDelegate(A_1, A_2, A_3);
                return;
            }
        }
        public void OnGroupAddress(int A_1, int A_2, int A_3)
        {
            if (m_OnGroupAddressDelegate != null)
            {
                m_OnGroupAddressDelegate(A_1, A_2, A_3);
                return;
            }
        }
        public void OnAlternativePacketAddress(int A_1, int A_2, int A_3)
        {
            if (m_OnAlternativePacketAddressDelegate != null)
            {
                m_OnAlternativePacketAddressDelegate(A_1, A_2, A_3);
                return;
            }
        }
        public void OnMPR(int A_1, int A_2, int A_3)
        {
            if (m_OnMPRDelegate != null)
            {
                m_OnMPRDelegate(A_1, A_2, A_3);
                return;
            }
        }
        public void OnNPR(int A_1, int A_2, int A_3)
        {
            if (m_OnNPRDelegate != null)
            {
                m_OnNPRDelegate(A_1, A_2, A_3);
                return;
            }
        }
        public void OnSBC(int A_1, int A_2, int A_3)
        {
            if (m_OnSBCDelegate != null)
            {
                m_OnSBCDelegate(A_1, A_2, A_3);
                return;
            }
        }
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create a sink.
        /// </summary>
        internal _IMostNetworkInterfaceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            // Every handler starts null, so a new sink ignores all events until a field is
            // assigned.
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
