using System;

namespace JaldaNex.MOST.SystemViewer
{
    /// <summary>
    /// enum to describe the net state
    /// </summary>
    public enum NetState : int
    {
        /// <summary>
        ///This might be the best option to describe the state because it's unknown :-)
        /// </summary>
        NetState_Unknown,
        /// <summary>
        /// Reserved => not used here but in MOST2.0 spec
        /// </summary>
        NetState_Reserved,
        /// <summary>
        /// Node saySHUTDOWN
        /// </summary>
        NetState_PowerOff,
        /// <summary>
        /// Initialization for receiver and synthesizer
        /// </summary>
        NetState_NetInterfaceInit,
        /// <summary>
        /// Init failed
        /// </summary>
        NetState_ConfigNotOk,
        /// <summary>
        /// synthesizer was able to synthesize the clock
        /// </summary>
        NetState_ConfigOk,
        /// <summary>
        /// Lock state stable lock and power management forward or master.
        /// </summary>
        NetState_NetOn,
    }

    /// <summary>
    /// Enumeration to describe the lock state.
    /// </summary>
    public enum LockState
    {
        /// <summary>
        /// Please use this so interpretate a failing conversation
        /// </summary>
        LockState_Unknown,
        /// <summary>
        /// CriticalUnlock means No sync to signal, and settings of the
        ///  receiver
        ///  or the synthesizer are are not valid in the parameter
        ///  settings.
        ///  NI_OFF in the corresponding process data telegram sent
        ///  (transparent mode
        ///  interface) can only have the value "1", if the actual
        ///  status of the lock is
        ///  "CriticalUnlock".
        /// </summary>
        LockState_CriticalUnlock,
        /// <summary>
        /// At least one of the two states: "ShortUnlock" or
        // "StableLock" , Sync to signal and the receiver and
        // synthesizer settings are valid.
        /// </summary>
        LockState_ShortUnlock,
        /// <summary>
        /// LockState_Lock and LockState_StableLock carry no description of their own; only their
        /// position after LockState_ShortUnlock fixes their values, so inserting or reordering
        /// members shifts every value after the change.
        /// </summary>
        LockState_Lock,
        /// <summary>
        /// Being the last member, StableLock has the highest value of the enumeration; any code
        /// comparing lock states by magnitude relies on this order.
        /// </summary>
        LockState_StableLock,

    }

    /// <summary>
    /// Enum to describe the measurement status
    /// </summary>
    public enum MeasurementStatus:int
    {
        /// <summary>
        /// The four members take the implicit values 0 to 3 in declaration order, so Init is also
        /// the default value of an uninitialized MeasurementStatus field.
        /// </summary>
        Init, Running, Stop, End
    }

    /// <summary>
    /// Values that represent scan states.
    /// </summary>
    public enum ScanState
    {
        /// <summary>
        /// Request for a chip type.
        /// </summary>
        Scan_ChipType,
        /// <summary>
        /// Request for node address.
        /// </summary>
        Scan_NodeAddress,
        /// <summary>
        /// Request for group address.
        /// </summary>
        Scan_GroupAddress,
        /// <summary>
        /// Request for MOST version.
        /// </summary>
        Scan_DeviceInfo_MOSTVersion,
        /// <summary>
        /// Update the GUI.
        /// </summary>
        Scan_UpdateGUI,
        /// <summary>
        /// Scan job is done.
        /// </summary>
        Scan_Finished,
    }

    /// <summary>
    /// Values that represent scan transitions.
    /// </summary>
    public enum ScanTransition
    {
        /// <summary>
        /// Answer received.
        /// </summary>
        Scan_GotAnswer,
        /// <summary>
        /// No answer received.
        /// </summary>
        Scan_NoAnswer,
    }

    /// <summary>
    /// Enumerates the types of scanning.
    /// </summary>
    public enum ScanType
    {
        /// <summary>
        /// Scan whole ring.
        /// </summary>
        Scan_Ring,
        /// <summary>
        /// Scan selected node.
        /// </summary>
        Scan_Node,
        /// <summary>
        /// Scan selected node address.
        /// </summary>
        Scan_NodeAdr,
    }

    /// <summary>
    /// Specifies the context topics to be updated.
    /// </summary>
    public enum UpdateMatter
    {
        /// <summary>
        /// Update GUI nodes.
        /// </summary>
        UM_GUINodes,
        /// <summary>
        /// Update Virtual network and bypass GUI nodes.
        /// </summary>
        UM_GUIBypassVN,
        /// <summary>
        /// Update GUI bypass nodes.
        /// </summary>
        UM_GUIBypassAll,
        /// <summary>
        /// Update Virtual network GUI nodes.
        /// </summary>
        UM_GUIVN,
        /// <summary>
        /// Update all GUI nodes.
        /// </summary>
        UM_GUIAll,
        /// <summary>
        /// Update GUI node positions.
        /// </summary>
        UM_GUINodePositions,
        /// <summary>
        /// Update node information about functions for example.
        /// </summary>
        UM_NodesInfo,
        /// <summary>
        /// Number of symbolic values.
        /// </summary>
        Count
    }
}
