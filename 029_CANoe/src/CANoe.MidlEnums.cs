/*
 * Assigns fixed integer codes to named options in a series of enums, with no state or logic. Every
 * value is written out explicitly, so the numbers stay stable even if members are reordered. Code
 * that stores or exchanges these values as plain integers relies on those exact numbers.
 */
namespace CANoe {
    
    
    /// <summary>
    /// The values run from 0 to 4 with no gaps. A field of this type that is never set reads as
    /// cAllPanels, because an enum's default is 0.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0286_0001 {
        
        cAllPanels = 0,
        
        cPermanent = 1,
        
        cLoadAndStop = 2,
        
        cStart = 3,
        
        cTemporary = 4,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0286_0002 {
        
        cMDI = 0,
        
        cDocking = 1,
        
        cFloating = 2,
        
        cFrame = 3,
    }
    
    /// <summary>
    /// There are only two codes. Casting any integer other than 0 or 1 still succeeds, but the
    /// result matches no named member.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0290_0001 {
        
        cRecessiveDominant = 0,
        
        cAllEdges = 1,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0311_0001 {
        
        cVariable = 0,
        
        cDatabaseVariable = 1,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0311_0002 {
        
        cSignal = 0,
        
        cMessageSignal = 1,
        
        cDatabaseMessageSignal = 2,
    }
    
    /// <summary>
    /// cNone takes 0, so a zero-initialized value of this type reads as cNone.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0314_0001 {
        
        cNone = 0,
        
        cLinear = 1,
        
        cConstant = 2,
    }
    
    /// <summary>
    /// There are nine consecutive codes, 0 to 8, and the default value is cNotAvailable.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0329_0001 {
        
        cNotAvailable = 0,
        
        cConfigStable = 1,
        
        cDriverOff = 2,
        
        cError = 3,
        
        cRingDataAllowed = 4,
        
        cBusSleep = 5,
        
        cLimpHome = 6,
        
        cNmOn = 7,
        
        cSleepInd = 8,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0349_0001 {
        
        cOnlineMode = 0,
        
        cOfflineMode = 1,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0363_0001 {
        
        cValue = 0,
        
        cValueAndTime = 1,
        
        cValueAndTimeU = 2,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0376_0001 {
        
        cIdle = 0,
        
        cIdleU = 1,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0382_0001 {
        
        cVariableValue = 0,
        
        cVariableValueAndTime = 1,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0393_0001 {
        
        cMostRType_Normal = 0,
        
        cMostRType_RemRead = 1,
        
        cMostRType_RemWrite = 2,
        
        cMostRType_Alloc = 3,
        
        cMostRType_Dealloc = 4,
        
        cMostRType_GetSource = 5,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0393_0002 {
        
        cMostChip_Unknown = 0,
        
        cMostChip_OS8104 = 1,
    }
    
    /// <summary>
    /// The numbering skips 1. Casting 1 to this type gives a value with no name, and
    /// cMostNetState_PowerOff is 2 rather than 1.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0393_0003 {
        
        cMostNetState_Unknown = 0,
        
        cMostNetState_PowerOff = 2,
        
        cMostNetState_NetInterfaceInit = 3,
        
        cMostNetState_ConfigNotOk = 4,
        
        cMostNetState_ConfigOk = 5,
        
        cMostNetState_NetOn = 6,
    }
    
    /// <summary>
    /// The codes run 0 to 4 in declaration order, so comparing them as integers follows that order.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0393_0004 {
        
        cMostLightLock_Unknown = 0,
        
        cMostLightLock_CriticalUnlock = 1,
        
        cMostLightLock_Unlock = 2,
        
        cMostLightLock_Lock = 3,
        
        cMostLightLock_StableLock = 4,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0397_0001 {
        
        cMostLineIn = 0,
        
        cMostLineOut = 1,
    }
    
    /// <summary>
    /// The codes are 0 to 4, and the default value is eDiagDescriptionMode_InterpretationOnly.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0421_0001 {
        
        eDiagDescriptionMode_InterpretationOnly = 0,
        
        eDiagDescriptionMode_SendOnly = 1,
        
        eDiagDescriptionMode_EcuSimulation = 2,
        
        eDiagDescriptionMode_PhysicalNetworkRequest = 3,
        
        eDiagDescriptionMode_FunctionalGroupDescription = 4,
    }
}
