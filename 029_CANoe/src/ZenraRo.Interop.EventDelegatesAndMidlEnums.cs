/*
 * Declares the managed side of a COM event bridge: handler delegates that mirror the callback
 * signatures of several event sources, two dispatch-only sink interfaces that a COM server calls
 * by DispId, and integer enums for values that cross that boundary. The delegates are marked
 * invisible to COM, so only .NET subscribers use them. The interfaces are imported by GUID and
 * must match the server's type library exactly. Most timed callbacks pass a timestamp as two int
 * arguments, timeHigh and then time, ahead of any payload. Enum values travel as raw integers, so
 * their numbers, not their names, form the contract.
 */
namespace CANoe {
    /// <summary>
    /// ComVisible(false) keeps this delegate out of any type library exported from the assembly, so
    /// it is a managed handler type only. Its parameters follow the event's argument order, and the
    /// address arrives as a plain int with no range check.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnAlternativePacketAddressEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time,[System.Runtime.InteropServices.InAttribute] int AlternativePacketAddress) ;

    /// <summary>
    /// dataArray is marshaled as UnmanagedType.Struct, which is a COM VARIANT, so the handler
    /// receives it as object and must cast it to the array type actually delivered. DLC arrives
    /// separately, and nothing here ties it to the array's length.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnAsynchronousSpyEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time,[System.Runtime.InteropServices.InAttribute] int sourceAddress,[System.Runtime.InteropServices.InAttribute] int destinationAddress,[System.Runtime.InteropServices.InAttribute] int DLC, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object dataArray) ;

    /// <summary>
    /// ComAliasName only records the type-library alias for rType. The value still crosses as its
    /// underlying integer, so a number with no named member can arrive and compare unequal to every
    /// member.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnCMSRxEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time,[System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.ComAliasName("CANoe.eMostRType")] eMostRType rType,[System.Runtime.InteropServices.InAttribute] int sourceAddress,[System.Runtime.InteropServices.InAttribute] int destinationAddress,[System.Runtime.InteropServices.InAttribute] int DLC, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object dataArray,[System.Runtime.InteropServices.InAttribute] int State) ;

    /// <summary>
    /// This is the Rx argument list plus a trailing ackNack. A method written for the Rx delegate
    /// cannot be attached here, because a delegate's parameter list must match exactly.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnCMSTxEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time,[System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.ComAliasName("CANoe.eMostRType")] eMostRType rType,[System.Runtime.InteropServices.InAttribute] int sourceAddress,[System.Runtime.InteropServices.InAttribute] int destinationAddress,[System.Runtime.InteropServices.InAttribute] int DLC, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object dataArray,[System.Runtime.InteropServices.InAttribute] int State,[System.Runtime.InteropServices.InAttribute] int ackNack) ;

    /// <summary>
    /// This handler takes twelve positional parameters, and all but dataArray are int. Swapping two
    /// of them in a handler still compiles but silently misreads fields, so keep the declared
    /// order.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnControlSpyAMSEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time,[System.Runtime.InteropServices.InAttribute] int sourceAddress,[System.Runtime.InteropServices.InAttribute] int destinationAddress,[System.Runtime.InteropServices.InAttribute] int fBlockID,[System.Runtime.InteropServices.InAttribute] int instanceID,[System.Runtime.InteropServices.InAttribute] int FunctionID,[System.Runtime.InteropServices.InAttribute] int opType,[System.Runtime.InteropServices.InAttribute] int dataLength, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object dataArray,[System.Runtime.InteropServices.InAttribute] int State,[System.Runtime.InteropServices.InAttribute] int ackNack) ;

    /// <summary>
    /// The enum parameter is named mostRTType here, and a CRC value follows ackNack. Parameter
    /// names play no part in binding, but position does, so a handler must take CRC as its tenth
    /// argument.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnControlSpyCMSEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time,[System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.ComAliasName("CANoe.eMostRType")] eMostRType mostRTType,[System.Runtime.InteropServices.InAttribute] int sourceAddress,[System.Runtime.InteropServices.InAttribute] int destinationAddress,[System.Runtime.InteropServices.InAttribute] int DLC, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object dataArray,[System.Runtime.InteropServices.InAttribute] int State,[System.Runtime.InteropServices.InAttribute] int ackNack,[System.Runtime.InteropServices.InAttribute] int CRC) ;

    /// <summary>
    /// Time-only notifications like this one carry no payload; the arrival of the callback is
    /// itself the information.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnCriticalUnlockEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time) ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnGroupAddressEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time,[System.Runtime.InteropServices.InAttribute] int GroupAddress) ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnLightEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time) ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnLockEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time) ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnMPREventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time,[System.Runtime.InteropServices.InAttribute] int MPR) ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnNPREventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time,[System.Runtime.InteropServices.InAttribute] int NPR) ;

    /// <summary>
    /// netState crosses as an integer under the eMostNetState alias, so an undefined number is
    /// possible and should fall to a default branch in any switch.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnNetStateEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time,[System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.ComAliasName("CANoe.eMostNetState")] eMostNetState netState) ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnNoLightEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time) ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnNodeAddressEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time,[System.Runtime.InteropServices.InAttribute] int NodeAddress) ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnPacketRxEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time,[System.Runtime.InteropServices.InAttribute] int sourceAddress,[System.Runtime.InteropServices.InAttribute] int destinationAddress,[System.Runtime.InteropServices.InAttribute] int DLC, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object dataArray) ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnPacketTxEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time,[System.Runtime.InteropServices.InAttribute] int sourceAddress,[System.Runtime.InteropServices.InAttribute] int destinationAddress,[System.Runtime.InteropServices.InAttribute] int DLC, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object dataArray) ;

    /// <summary>
    /// chip, Offset and dataLength accompany a VARIANT payload, as in the other array-carrying
    /// handlers. Nothing in this signature guarantees that the array length equals dataLength.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnRegisterEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time,[System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.ComAliasName("CANoe.eMostChip")] eMostChip chip,[System.Runtime.InteropServices.InAttribute] int Offset,[System.Runtime.InteropServices.InAttribute] int dataLength, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object dataArray) ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnSBCEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time,[System.Runtime.InteropServices.InAttribute] int SBC) ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnStableLockEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time) ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnUnlockEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time) ;
    /// <summary>
    /// ComImport with this GUID binds to an interface defined in the server's type library.
    /// InterfaceIsIDispatch means the server calls members through IDispatch.Invoke by DispId
    /// rather than by vtable slot, so member order here is irrelevant but each DispId must match.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3BC4EED1-D25F-11D3-85E6-00105A3E017B")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _IPanelSetupEvents {
        /// <summary>
        /// If this DispId differs from the server's, Invoke targets a different id and OnChange is
        /// never reached.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnChange() ;
    }

    /// <summary>
    /// This parameterless delegate matches OnChange, for .NET code that subscribes rather than
    /// implementing the sink interface.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IPanelSetupEvents_OnChangeEventHandler() ;
    /// <summary>
    /// This interface uses the same IDispatch binding as the panel sink. Any implementing class
    /// must supply both members, because a C# interface requires every member.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0D44F5D1-9B74-11D4-86D0-00105A3E017B")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _ISimulationEvents {
        /// <summary>
        /// OnIdle receives the current time as two signed ints under DispId 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnIdle([System.Runtime.InteropServices.In] int CurrentTimeHigh, [System.Runtime.InteropServices.In] int CurrentTime) ;
        /// <summary>
        /// FRestricted hides this member from macro and scripting clients. It carries the same two
        /// values unsigned, so a half at or above 2^31 differs in sign: bit pattern 0x80000000 is
        /// -2147483648 in OnIdle but 2147483648 here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2), System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        void OnIdleU([System.Runtime.InteropServices.In] uint CurrentTimeHigh, [System.Runtime.InteropServices.In] uint CurrentTime) ;
    }

    /// <summary>
    /// This delegate mirrors OnIdle for managed subscribers. If code combines the two halves into
    /// one 64-bit value, it should widen time without sign extension.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ISimulationEvents_OnIdleEventHandler([System.Runtime.InteropServices.InAttribute()] int CurrentTimeHigh, [System.Runtime.InteropServices.InAttribute()] int CurrentTime) ;

    /// <summary>
    /// Because this unsigned variant takes uint parameters, no sign adjustment is needed when the
    /// halves are combined.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ISimulationEvents_OnIdleUEventHandler([System.Runtime.InteropServices.InAttribute()] uint CurrentTimeHigh, [System.Runtime.InteropServices.InAttribute()] uint CurrentTime) ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ITSTestModuleEvents_OnPauseEventHandler() ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ITSTestModuleEvents_OnStartEventHandler() ;

    /// <summary>
    /// reason arrives under the eTestModuleStopReason alias as an integer, so unnamed values are
    /// possible.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ITSTestModuleEvents_OnStopEventHandler([System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.ComAliasName("CANoe.eTestModuleStopReason")] eTestModuleStopReason reason) ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ITSTestModuleEvents_OnVerdictFailEventHandler() ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ITestConfigurationEvents_OnStartEventHandler() ;

    /// <summary>
    /// This stop delegate uses a different alias, eStopReason, from the test-module stop delegate,
    /// so the two reason types cannot be passed to each other without a cast.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ITestConfigurationEvents_OnStopEventHandler([System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.ComAliasName("CANoe.eStopReason")] eStopReason reason) ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ITestConfigurationEvents_OnVariantsChangedEventHandler() ;

    /// <summary>
    /// Verdict is passed as an aliased enum integer; handlers should not assume it is one of the
    /// named values.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ITestConfigurationEvents_OnVerdictChangedEventHandler([System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.ComAliasName("CANoe.eVerdictState")] eVerdictState Verdict) ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ITestConfigurationEvents_OnVerdictFailEventHandler() ;

    /// <summary>
    /// SetTime and SetTimeNS have identical signatures but are distinct delegate types. A method
    /// group converts to either, but an instance of one cannot be stored in a variable of the
    /// other.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IViewSynchronizationEvents_OnSetTimeEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time) ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IViewSynchronizationEvents_OnSetTimeNSEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time) ;

    /// <summary>
    /// The enable and disable notifications are parameterless, so a handler cannot tell the two
    /// apart unless it is attached to only one of them.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IViewSynchronizationEvents_OnSynchronizationDisabledEventHandler() ;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IViewSynchronizationEvents_OnSynchronizationEnabledEventHandler() ;
    /// <summary>
    /// These values are sequential from 0, so default(T) and a zeroed field both read as
    /// cSignalOfflineDefault.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0001 {
        cSignalOfflineDefault = 0,
        cSignalOfflineTx = 1,
        cSignalOfflinePrevious = 2,
        cSignalOnline = 3,
    }

    /// <summary>
    /// Each member is a distinct power of two, so the values combine with bitwise OR. For example,
    /// AMSTx | AMSRx is 3, and all eleven together give 2047. The enum has no Flags attribute and
    /// no member for 0, so such combinations and the default value print as bare numbers through
    /// ToString.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0002 {
        cMostEventSource_AMSTx = 1,
        cMostEventSource_AMSRx = 2,
        cMostEventSource_AMSSpy = 4,
        cMostEventSource_LightLock = 8,
        cMostEventSource_CMSTx = 16,
        cMostEventSource_CMSRx = 32,
        cMostEventSource_CMSSpy = 64,
        cMostEventSource_OtherEvents = 128,
        cMostEventSource_PacketTx = 256,
        cMostEventSource_PacketRx = 512,
        cMostEventSource_PacketSpy = 1024,
    }

    /// <summary>
    /// default(T) here is cVerdictNotAvailable (0), which is separate from cVerdictNone (3). Code
    /// that tests for "no verdict" must choose which of the two it means.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0003 {
        cVerdictNotAvailable = 0,
        cVerdictPassed = 1,
        cVerdictFailed = 2,
        cVerdictNone = 3,
        cVerdictInconclusive = 4,
        cVerdictErrorInTestSystem = 5,
    }

    /// <summary>
    /// Members are numbered 0 to 2 with no gaps.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0004 {
        cTestModuleEnd = 0,
        cUserAbortion = 1,
        cGeneralError = 2,
    }

    /// <summary>
    /// The first three numbers coincide with the previous enum, so an integer cast between the two
    /// keeps 0 to 2. Value 3, cStopReasonVerdictImpact, has no counterpart there and becomes an
    /// unnamed value.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0005 {
        cStopReasonEnd = 0,
        cStopReasonUserAbort = 1,
        cStopReasonGeneralError = 2,
        cStopReasonVerdictImpact = 3,
    }

    /// <summary>
    /// The numbering skips 10 and 12, and 8 is named reserved. Casting 10 therefore yields a value
    /// for which Enum.IsDefined returns false and ToString prints "10".
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0006 {
        cInvalid = 0,
        cCAN = 1,
        cJ1939 = 2,
        cVAN = 3,
        cTTP = 4,
        cLIN = 5,
        cMOST = 6,
        cFLEXRAY = 7,
        reserved = 8,
        cJ1708 = 9,
        cEthernet = 11,
        cWlan = 13,
        cAFDX = 14,
        cKLineBt = 15,
        cA429 = 16,
    }

    /// <summary>
    /// Values run 0 to 4, and the default of 0 is cAllPanels.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0007 {
        cAllPanels = 0,
        cPermanent = 1,
        cLoadAndStop = 2,
        cStart = 3,
        cTemporary = 4,
    }

    /// <summary>
    /// Four consecutive values starting at cMDI = 0.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0008 {
        cMDI = 0,
        cDocking = 1,
        cFloating = 2,
        cFrame = 3,
    }

    /// <summary>
    /// Only 0 and 1 are named, so any other integer passed through this type is unnamed.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0009 {
        cRecessiveDominant = 0,
        cAllEdges = 1,
    }

    /// <summary>
    /// Zero, the default, selects cVariable.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0010 {
        cVariable = 0,
        cDatabaseVariable = 1,
    }

    /// <summary>
    /// Three consecutive values; an uninitialized field reads as cSignal.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0011 {
        cSignal = 0,
        cMessageSignal = 1,
        cDatabaseMessageSignal = 2,
    }

    /// <summary>
    /// cNone is 0, so a zeroed value means cNone rather than an error.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0012 {
        cNone = 0,
        cLinear = 1,
        cConstant = 2,
    }

    /// <summary>
    /// Layouts are numbered 0 to 3, and adding a member must not renumber the existing ones, since
    /// the integer is what crosses the interop boundary.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0013 {
        cCANTraceColumnLayout = 0,
        cMOSTTraceColumnLayout = 1,
        cISOTPTraceColumnLayout = 2,
        cDiagnosticsTraceColumnLayout = 3,
    }

    /// <summary>
    /// A two-value enum in which cHexaDecimal, at 0, is also the default.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0014 {
        cHexaDecimal = 0,
        cDecimal = 1,
    }

    /// <summary>
    /// cAbsolute is 0, so it is the default for this enum.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0015 {
        cAbsolute = 0,
        cRelative = 1,
    }

    /// <summary>
    /// cNumeric is 0 and so is the default; any integer other than 0 or 1 cast to this type is
    /// unnamed.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0016 {
        cNumeric = 0,
        cSymbolic = 1,
    }
}
