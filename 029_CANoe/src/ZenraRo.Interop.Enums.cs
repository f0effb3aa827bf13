/*
 * Declares integer-backed enumerations in two parallel sets. Every __MIDL___MIDL_itf_CANw type has
 * an e-prefixed twin with the same member names and values, while the e-prefixed set also holds
 * types with no twin, such as eBusType, eMostEventSource and eVerdictState. C# allows an explicit
 * cast between any two enum types, so a twin value converts by cast alone:
 * (eExportMode)__MIDL___MIDL_itf_CANw_0000_0000_0018.cOneTimeAxisForAllSignals_LastValue gives
 * cOneTimeAxisForAllSignals_LastValue, both 2. Most sets count up from zero, but several use
 * powers of two, leave gaps or start at one, so code that casts plain integers must check them
 * against the target set. No type carries the Flags attribute, so combined bit values print as
 * numbers rather than names.
 */
namespace CANoe {
    
    
    /// <summary>
    /// Shares members and values 0 to 3 with eExporterCsvLayout. Both cOneTable members sit below
    /// both cSeveralTables members, so the test value &lt;= cOneTableKeepLastValues picks out
    /// exactly the single-table layouts.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0017 {
        
        cOneTableEmptyCells = 0,
        
        cOneTableKeepLastValues = 1,
        
        cSeveralTables = 2,
        
        cSeveralTablesSideBySide = 3,
    }
    
    /// <summary>
    /// Twin of eExportMode. Values 1 to 4 carry the cOneTimeAxisForAllSignals prefix and 5 to 7 the
    /// cNewTimeAxisForAllSignals prefix, and the second group has no CurrentValue member. A fixed
    /// offset therefore cannot move a value between the groups: LastValue 2 pairs with 5, but
    /// CurrentValue 1 has no partner.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0018 {
        
        cOneTimeAxisPerSignal = 0,
        
        cOneTimeAxisForAllSignals_CurrentValue = 1,
        
        cOneTimeAxisForAllSignals_LastValue = 2,
        
        cOneTimeAxisForAllSignals_NextValue = 3,
        
        cOneTimeAxisForAllSignals_InterpolatedValue = 4,
        
        cNewTimeAxisForAllSignals_LastValue = 5,
        
        cNewTimeAxisForAllSignals_NextValue = 6,
        
        cNewTimeAxisForAllSignals_InterpolatedValue = 7,
    }
    
    /// <summary>
    /// Twin of eTimeStampMode. Zero, which is the value of an unset field, is cInSeconds.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0019 {
        
        cInSeconds = 0,
        
        cDateAndTime = 1,
    }
    
    /// <summary>
    /// Twin of eNMStatus, numbered 0 to 8 without gaps. A plain integer names a member exactly when
    /// it lies in that range, and an unset field reads as cNotAvailable.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0020 {
        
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
    
    /// <summary>
    /// Twin of eIGType. Numbering starts at 1, so default(...) and a zeroed field give 0, which
    /// names no member. Enum.IsDefined returns false for it, and ToString prints "0".
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0021 {
        
        cStandardIG = 1,
        
        cMostIG = 2,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0022 {
        
        cOnlineMode = 0,
        
        cOfflineMode = 1,
    }
    
    /// <summary>
    /// Twin of eEnvironmentNotificationType, numbered 0 to 2.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0023 {
        
        cValue = 0,
        
        cValueAndTime = 1,
        
        cValueAndTimeU = 2,
    }
    
    /// <summary>
    /// Twin of eSimulationNotificationType. Zero is cIdle.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0024 {
        
        cIdle = 0,
        
        cIdleU = 1,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0025 {
        
        cVariableValue = 0,
        
        cVariableValueAndTime = 1,
    }
    
    /// <summary>
    /// Twin of eMostRType, numbered 0 to 5 without gaps. cMostRType_Normal is the zero default.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0026 {
        
        cMostRType_Normal = 0,
        
        cMostRType_RemRead = 1,
        
        cMostRType_RemWrite = 2,
        
        cMostRType_Alloc = 3,
        
        cMostRType_Dealloc = 4,
        
        cMostRType_GetSource = 5,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0027 {
        
        cMostChip_Unknown = 0,
        
        cMostChip_OS8104 = 1,
    }
    
    /// <summary>
    /// Twin of eMostNetState. Value 1 is skipped, so a cast from 1 yields an unnamed value:
    /// ToString prints it as "1" and Enum.IsDefined rejects it. Values 2 to 6 follow without gaps.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0028 {
        
        cMostNetState_Unknown = 0,
        
        cMostNetState_PowerOff = 2,
        
        cMostNetState_NetInterfaceInit = 3,
        
        cMostNetState_ConfigNotOk = 4,
        
        cMostNetState_ConfigOk = 5,
        
        cMostNetState_NetOn = 6,
    }
    
    /// <summary>
    /// Twin of eMostLightLock, numbered 0 to 4. The zero default is cMostLightLock_Unknown.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0029 {
        
        cMostLightLock_Unknown = 0,
        
        cMostLightLock_CriticalUnlock = 1,
        
        cMostLightLock_Unlock = 2,
        
        cMostLightLock_Lock = 3,
        
        cMostLightLock_StableLock = 4,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0030 {
        
        cMostLineIn = 0,
        
        cMostLineOut = 1,
    }
    
    /// <summary>
    /// Twin of eDiagDescriptionMode. The member names repeat the eDiagDescriptionMode_ prefix in
    /// both types, so Enum.Parse needs the full prefixed text, for example
    /// "eDiagDescriptionMode_SendOnly" for 1.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0031 {
        
        eDiagDescriptionMode_InterpretationOnly = 0,
        
        eDiagDescriptionMode_SendOnly = 1,
        
        eDiagDescriptionMode_EcuSimulation = 2,
        
        eDiagDescriptionMode_PhysicalNetworkRequest = 3,
        
        eDiagDescriptionMode_FunctionalGroupDescription = 4,
    }
    
    /// <summary>
    /// Twin of eLinConfigurationServiceSupport. Here, and in the twins of eLinDeviceClass,
    /// eIUTResetType and eNodeCapabilitySource, zero is a cInvalid member. A field that is never
    /// assigned therefore reads as the invalid value, not as a usable choice.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0032 {
        
        cInvalidConfigurationServiceSupport = 0,
        
        cNoConfigurationServiceSupport = 1,
        
        cBasicConfigurationServiceSupport = 2,
        
        cPositiveResponseConfigurationServiceSupport = 3,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0033 {
        
        cInvalidDeviceClass = 0,
        
        cClassB = 1,
        
        cClassC = 2,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0034 {
        
        cInvalidIUTResetType = 0,
        
        cNoReset = 1,
        
        cVH1100_Family = 2,
        
        cVT7001 = 3,
        
        cManual = 4,
        
        cSoftware = 5,
        
        cRelayAndIOCab = 6,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0035 {
        
        cInvalidNodeCapabilitySource = 0,
        
        cUseLDF = 1,
        
        cUseNCF = 2,
    }
    
    /// <summary>
    /// Twin of eTestTreeElmentType, numbered 0 to 8. Zero is cTestTypeReserved, so an unset field
    /// names no real tree element.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0036 {
        
        cTestTypeReserved = 0,
        
        cTestConfiguration = 1,
        
        cTestUnit = 2,
        
        cTestGroup = 3,
        
        cTestSequence = 4,
        
        cTestCase = 5,
        
        cTestFixture = 6,
        
        cTestCaseList = 7,
        
        cTestSequenceList = 8,
    }
    
    /// <summary>
    /// Twin of eReportedTestSteps. It uses the same 0, 1, 2 pattern as the test-pattern twin below:
    /// all, failed only, none. A cast between the two therefore pairs like with like.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0037 {
        
        cAllTestSteps = 0,
        
        cFailedTestStepsOnly = 1,
        
        cNoTestSteps = 2,
    }
    
    /// <summary>
    /// Twin of eReportedTestCases. It has only 0 and 1, so there is no "none" member as there is
    /// for steps and patterns. A cast from 2 gives an unnamed value.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0038 {
        
        cTestCaseAll = 0,
        
        cTestCaseFailed = 1,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0039 {
        
        cAllTestPatterns = 0,
        
        cFailedTestPatternsOnly = 1,
        
        cNoTestPatterns = 2,
    }
    
    /// <summary>
    /// Twin of eReportFormat. Zero is cReportFormatDefault.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0040 {
        
        cReportFormatDefault = 0,
        
        cReportFormatVTestReport = 1,
        
        cReportFormatXml = 2,
    }
    
    /// <summary>
    /// Twin of eReportEventId. Values run 0 to 8 and then 10 to 13, with 9 skipped, so a loop from
    /// 0 to 13 meets one integer that names no member.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0041 {
        
        cEnvironmentInfo = 0,
        
        cCommentsAndDetails = 1,
        
        cVariableDefinition = 2,
        
        cTimeoutResume = 3,
        
        cComplexTimeoutResume = 4,
        
        cFirstConditionConstraintOnly = 5,
        
        cConditionConstraintResultAndStatistics = 6,
        
        cHardware = 7,
        
        cCheckEvents = 8,
        
        cGeneralInfo = 10,
        
        cSutAndTestSetupInfo = 11,
        
        cEngineerInfo = 12,
        
        cTestElementInfo = 13,
    }
    
    /// <summary>
    /// Twin of eCompileResult. Zero means success, so a zeroed field reads as cCompileSuccess.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0042 {
        
        cCompileSuccess = 0,
        
        cCompileError = 1,
    }
    
    /// <summary>
    /// Twin of eOpenConfigurationResult. cOpenConfigurationWarning is 2 and sits after the error
    /// value, so the check result &gt; success counts a warning along with an error.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0043 {
        
        cOpenConfigurationSuccess = 0,
        
        cOpenConfigurationError = 1,
        
        cOpenConfigurationWarning = 2,
    }
    
    /// <summary>
    /// Twin of eTestModuleExecutionMode. Cast by number into the test-configuration execution mode,
    /// 0, 1 and 2 pair cDefinedNumberOfRepeats, cRepeatForDefinedTime and cRepeatForever with
    /// cMultipleExecution, cTimedExecution and cContinuousExecution. The target's cSingleExecution
    /// (3) has no partner here.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0044 {
        
        cDefinedNumberOfRepeats = 0,
        
        cRepeatForDefinedTime = 1,
        
        cRepeatForever = 2,
    }
    
    /// <summary>
    /// Twin of eTestModuleVerdictImpact, numbered 0 to 2. cNoImpact is the zero default.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0045 {
        
        cNoImpact = 0,
        
        cEndTestCaseOnFail = 1,
        
        cEndTestModuleOnFail = 2,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0046 {
        
        cNoDebugPause = 0,
        
        cDebugPauseAfterFailedTestCaseOrPattern = 1,
        
        cDebugPauseAfterEachTestCaseOrPattern = 2,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0047 {
        
        cPauseAfterTestCaseOnly = 0,
        
        cPauseAfterTestCaseAndTestPattern = 1,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0048 {
        
        cMultipleExecution = 0,
        
        cTimedExecution = 1,
        
        cContinuousExecution = 2,
        
        cSingleExecution = 3,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0049 {
        
        cTestConfigurationVerdictImpactNone = 0,
        
        cTestConfigurationVerdictImpactEndOnFail = 1,
        
        cTestConfigurationVerdictImpactEndOnErrorInTestSystem = 2,
    }
    
    /// <summary>
    /// Twin of eTestConfigurationReportedTestCases. After zero the values are powers of two, so
    /// members combine by bitwise OR: Pass | Fail = 3, and (value &amp; cTestCaseFail) != 0 tests
    /// one bit. Zero, cNoTestCase, is the empty set.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0050 {
        
        cNoTestCase = 0,
        
        cTestCasePass = 1,
        
        cTestCaseFail = 2,
        
        cTestCaseNone = 4,
        
        cTestCaseInconclusive = 8,
        
        cTestCaseError = 16,
    }
    
    /// <summary>
    /// Twin of eTestConfigurationReportedTestStepsCommands, using the same 0, 1, 2, 4, 8, 16
    /// pattern as the test-case set above. All five bits together give 31.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0051 {
        
        cNoTestStepCommand = 0,
        
        cTestStepCommandPass = 1,
        
        cTestStepCommandFail = 2,
        
        cTestStepCommandWhitoutVerdict = 4,
        
        cTestStepCommandInconclusive = 8,
        
        cTestStepCommandError = 16,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0052 {
        
        cNoPause = 0,
        
        cPauseAfterEachElement = 1,
        
        cPauseAfterSpecificVerdict = 2,
    }
    
    /// <summary>
    /// Twin of eTestConfigurationRandomizeExecutionMode. cRandomizeOff is the zero default.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0053 {
        
        cRandomizeOff = 0,
        
        cRandomizeOnce = 1,
        
        cRandomizeEachCycle = 2,
    }
    
    /// <summary>
    /// Twin of eVerdictFlag. It uses the same power-of-two numbering, so cVerdictFlagPass |
    /// cVerdictFlagError = 17. Zero, cVerdictFlagDisabled, sets no bit.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0054 {
        
        cVerdictFlagDisabled = 0,
        
        cVerdictFlagPass = 1,
        
        cVerdictFlagFail = 2,
        
        cVerdictFlagNone = 4,
        
        cVerdictFlagInconclusive = 8,
        
        cVerdictFlagError = 16,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0055 {
        
        cKLine = 0,
        
        cDoIP = 1,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0056 {
        
        cUnused = 0,
        
        cPolling = 1,
        
        cDAQ = 2,
        
        cOnConnect = 3,
        
        cCyclic = 4,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0057 {
        
        cCCP = 0,
        
        cXCP = 1,
    }
    
    /// <summary>
    /// Twin of eMcBusType. Values 2 and 4 are skipped. cBtWildcard is -1, which in a 32-bit int has
    /// every bit set, so a bitwise AND with it returns the other operand unchanged.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0058 {
        
        cBtInvalid = 0,
        
        cBtCAN = 1,
        
        cBtVAN = 3,
        
        cBtLIN = 5,
        
        cBtMOST = 6,
        
        cBtFlexRay = 7,
        
        cBtBEAN = 8,
        
        cBtJ1708 = 9,
        
        cBtDAIO = 10,
        
        cBtEthernet = 11,
        
        cBtGlLogger = 12,
        
        cBtWlan = 13,
        
        cBtAFDX = 14,
        
        cBtKLine = 15,
        
        cBtA429 = 16,
        
        cBtWildcard = -1,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0059 {
        
        cTlCan = 0,
        
        cTlTcp = 1,
        
        cTlUdp = 2,
        
        cTlFlexRay = 3,
    }
    
    /// <summary>
    /// Twin of eTimeSectionType, numbered 0 to 8 without gaps. cEntire is the zero default.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0060 {
        
        cEntire = 0,
        
        cStartFromTimeStamp = 1,
        
        cIntervalBetweenTwoTimeStamps = 2,
        
        cBreakAtTimeStamp = 3,
        
        cBreakAtDateTime = 4,
        
        cStartFromDateTime = 5,
        
        cIntervalBetweenTwoDateTimes = 6,
        
        cStartFromTimeStampInSeconds = 7,
        
        cIntervalBetweenTwoTimeStampsInSeconds = 8,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0061 {
        
        cDriftJitterFixedDeviation = 0,
        
        cDriftJitterEvenDistribution = 1,
    }
    
    /// <summary>
    /// Twin of eDiagnosticWindowType. The window members are 1, 2 and 4, one bit each, and
    /// cAllWindows is 255, which contains all three bits: 255 &amp; 4 = 4. It is declared first,
    /// but declaration order does not change any value.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0062 {
        
        cAllWindows = 255,
        
        cDiagnosticConsole = 1,
        
        cDiagnosticSessionControl = 2,
        
        cFaultMemory = 4,
    }
    
    /// <summary>
    /// Twin of eLogEvents. These are sequential codes, not bits: cLogBusEvents | cLogTriggerEvents
    /// = 3, which is cLogStatisticEvents, so OR does not combine them.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0063 {
        
        cLogAllEvents = 0,
        
        cLogBusEvents = 1,
        
        cLogTriggerEvents = 2,
        
        cLogStatisticEvents = 3,
        
        cLogSysVarEvents = 4,
        
        cLogInternalEvents = 5,
        
        cLogCaplEvents = 6,
        
        cLogTestEvents = 7,
        
        cLogDiagEvents = 8,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0064 {
        
        cNoVideoInput = 0,
        
        cVideoFile = 1,
        
        cImageFolder = 2,
    }
    
    public enum __MIDL___MIDL_itf_CANw_0000_0000_0065 {
        
        cCamlog2 = 0,
        
        cHostCam = 1,
    }
    
    /// <summary>
    /// Twin of eTcpIpStackSelection. cWinStack is the zero default.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0001_0452_0001 {
        
        cWinStack = 0,
        
        cGlobalStack = 1,
        
        cNodeStack = 2,
    }
    
    /// <summary>
    /// Twin of eTcpIpConfigMethod. cConfigMethodManual is the zero default.
    /// </summary>
    public enum __MIDL___MIDL_itf_CANw_0001_0452_0002 {
        
        cConfigMethodManual = 0,
        
        cConfigMethodDhcp = 1,
        
        cConfigMethodDhcpPreassigned = 2,
        
        cConfigMethodLinkLocal = 3,
    }
    
    /// <summary>
    /// Zero, cHexaDecimal, is the value of any unset field of this type.
    /// </summary>
    public enum eASCIINumberFormat {
        
        cHexaDecimal = 0,
        
        cDecimal = 1,
    }
    
    public enum eASCIIRepresentation {
        
        cNumeric = 0,
        
        cSymbolic = 1,
    }
    
    public enum eASCIITimeFormat {
        
        cAbsolute = 0,
        
        cRelative = 1,
    }
    
    /// <summary>
    /// Differs from eMcBusType value by value. 2 (cJ1939) and 4 (cTTP) exist only here, 10 and 12
    /// exist only there, and 8 is reserved here but cBtBEAN there. A cast from eMcBusType.cBtBEAN
    /// therefore lands on reserved. Values 1, 3, 5, 6, 7, 9, 11 and 13 to 16 name matching buses in
    /// both types.
    /// </summary>
    public enum eBusType {
        
        cInvalid = 0,
        
        cCAN = 1,
        
        cJ1939 = 2,
        
        cVAN = 3,
        
        cTTP = 4,
        
        cLIN = 5,
        
        cMOST = 6,
        
        cFLEXRAY = 7,
        
        /// <summary>
        /// Occupies 8 so that the value stays named.
        /// </summary>
        reserved = 8,
        
        cJ1708 = 9,
        
        cEthernet = 11,
        
        cWlan = 13,
        
        cAFDX = 14,
        
        cKLineBt = 15,
        
        cA429 = 16,
    }
    
    /// <summary>
    /// Same names and values as the MIDL compile-result twin. Zero is cCompileSuccess.
    /// </summary>
    public enum eCompileResult {
        
        cCompileSuccess = 0,
        
        cCompileError = 1,
    }
    
    public enum eConfigurationMode {
        
        cOnlineMode = 0,
        
        cOfflineMode = 1,
    }
    
    /// <summary>
    /// cNone is zero, so an unset field selects no resampling.
    /// </summary>
    public enum eDiademResampling {
        
        cNone = 0,
        
        cLinear = 1,
        
        cConstant = 2,
    }
    
    public enum eDiagAccessType {
        
        cKLine = 0,
        
        cDoIP = 1,
    }
    
    /// <summary>
    /// Same members as the MIDL twin, names prefixed with eDiagDescriptionMode_.
    /// </summary>
    public enum eDiagDescriptionMode {
        
        eDiagDescriptionMode_InterpretationOnly = 0,
        
        eDiagDescriptionMode_SendOnly = 1,
        
        eDiagDescriptionMode_EcuSimulation = 2,
        
        eDiagDescriptionMode_PhysicalNetworkRequest = 3,
        
        eDiagDescriptionMode_FunctionalGroupDescription = 4,
    }
    
    /// <summary>
    /// cAllWindows, 255, includes the 1, 2 and 4 bits of the three single-window members.
    /// </summary>
    public enum eDiagnosticWindowType {
        
        cAllWindows = 255,
        
        cDiagnosticConsole = 1,
        
        cDiagnosticSessionControl = 2,
        
        cFaultMemory = 4,
    }
    
    public enum eDriftJitterMode {
        
        cDriftJitterFixedDeviation = 0,
        
        cDriftJitterEvenDistribution = 1,
    }
    
    public enum eEnvironmentNotificationType {
        
        cValue = 0,
        
        cValueAndTime = 1,
        
        cValueAndTimeU = 2,
    }
    
    public enum eExportMode {
        
        cOneTimeAxisPerSignal = 0,
        
        cOneTimeAxisForAllSignals_CurrentValue = 1,
        
        cOneTimeAxisForAllSignals_LastValue = 2,
        
        cOneTimeAxisForAllSignals_NextValue = 3,
        
        cOneTimeAxisForAllSignals_InterpolatedValue = 4,
        
        cNewTimeAxisForAllSignals_LastValue = 5,
        
        cNewTimeAxisForAllSignals_NextValue = 6,
        
        cNewTimeAxisForAllSignals_InterpolatedValue = 7,
    }
    
    public enum eExporterCsvLayout {
        
        cOneTableEmptyCells = 0,
        
        cOneTableKeepLastValues = 1,
        
        cSeveralTables = 2,
        
        cSeveralTablesSideBySide = 3,
    }
    
    /// <summary>
    /// Numbered from 1, so default(eIGType) is 0 and names no member.
    /// </summary>
    public enum eIGType {
        
        cStandardIG = 1,
        
        cMostIG = 2,
    }
    
    public enum eIUTResetType {
        
        cInvalidIUTResetType = 0,
        
        cNoReset = 1,
        
        cVH1100_Family = 2,
        
        cVT7001 = 3,
        
        cManual = 4,
        
        cSoftware = 5,
        
        cRelayAndIOCab = 6,
    }
    
    public enum eInputVideoSource {
        
        cNoVideoInput = 0,
        
        cVideoFile = 1,
        
        cImageFolder = 2,
    }
    
    public enum eLinConfigurationServiceSupport {
        
        cInvalidConfigurationServiceSupport = 0,
        
        cNoConfigurationServiceSupport = 1,
        
        cBasicConfigurationServiceSupport = 2,
        
        cPositiveResponseConfigurationServiceSupport = 3,
    }
    
    public enum eLinDeviceClass {
        
        cInvalidDeviceClass = 0,
        
        cClassB = 1,
        
        cClassC = 2,
    }
    
    /// <summary>
    /// Sequential codes from 0 to 8, where zero is cLogAllEvents. Values cannot be OR-combined: 1 |
    /// 4 = 5, which is cLogInternalEvents.
    /// </summary>
    public enum eLogEvents {
        
        cLogAllEvents = 0,
        
        cLogBusEvents = 1,
        
        cLogTriggerEvents = 2,
        
        cLogStatisticEvents = 3,
        
        cLogSysVarEvents = 4,
        
        cLogInternalEvents = 5,
        
        cLogCaplEvents = 6,
        
        cLogTestEvents = 7,
        
        cLogDiagEvents = 8,
    }
    
    public enum eLoggerCam {
        
        cCamlog2 = 0,
        
        cHostCam = 1,
    }
    
    /// <summary>
    /// Same values as the MIDL twin. Unlike eBusType, it names 8, 10 and 12 and has no member for 2
    /// or 4.
    /// </summary>
    public enum eMcBusType {
        
        cBtInvalid = 0,
        
        cBtCAN = 1,
        
        cBtVAN = 3,
        
        cBtLIN = 5,
        
        cBtMOST = 6,
        
        cBtFlexRay = 7,
        
        cBtBEAN = 8,
        
        cBtJ1708 = 9,
        
        cBtDAIO = 10,
        
        cBtEthernet = 11,
        
        cBtGlLogger = 12,
        
        cBtWlan = 13,
        
        cBtAFDX = 14,
        
        cBtKLine = 15,
        
        cBtA429 = 16,
        
        /// <summary>
        /// -1 sets every bit of the 32-bit value and sorts below every other member.
        /// </summary>
        cBtWildcard = -1,
    }
    
    public enum eMcProtocolType {
        
        cCCP = 0,
        
        cXCP = 1,
    }
    
    public enum eMcReadMode {
        
        cUnused = 0,
        
        cPolling = 1,
        
        cDAQ = 2,
        
        cOnConnect = 3,
        
        cCyclic = 4,
    }
    
    public enum eMcTransportLayer {
        
        cTlCan = 0,
        
        cTlTcp = 1,
        
        cTlUdp = 2,
        
        cTlFlexRay = 3,
    }
    
    public enum eMostChip {
        
        cMostChip_Unknown = 0,
        
        cMostChip_OS8104 = 1,
    }
    
    /// <summary>
    /// Bit flags from 1 to 1024 with no zero member, so a zeroed value prints as "0". Combine with
    /// OR, for example AMSTx | CMSTx = 1 | 16 = 17. Test with (value &amp;
    /// cMostEventSource_LightLock) != 0. All eleven bits together give 2047.
    /// </summary>
    public enum eMostEventSource {
        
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
    
    public enum eMostLightLock {
        
        cMostLightLock_Unknown = 0,
        
        cMostLightLock_CriticalUnlock = 1,
        
        cMostLightLock_Unlock = 2,
        
        cMostLightLock_Lock = 3,
        
        cMostLightLock_StableLock = 4,
    }
    
    public enum eMostLineInOut {
        
        cMostLineIn = 0,
        
        cMostLineOut = 1,
    }
    
    /// <summary>
    /// Value 1 is not named. A cast from 1 gives an undefined value that Enum.IsDefined rejects.
    /// </summary>
    public enum eMostNetState {
        
        cMostNetState_Unknown = 0,
        
        cMostNetState_PowerOff = 2,
        
        cMostNetState_NetInterfaceInit = 3,
        
        cMostNetState_ConfigNotOk = 4,
        
        cMostNetState_ConfigOk = 5,
        
        cMostNetState_NetOn = 6,
    }
    
    public enum eMostRType {
        
        cMostRType_Normal = 0,
        
        cMostRType_RemRead = 1,
        
        cMostRType_RemWrite = 2,
        
        cMostRType_Alloc = 3,
        
        cMostRType_Dealloc = 4,
        
        cMostRType_GetSource = 5,
    }
    
    public enum eNMStatus {
        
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
    
    /// <summary>
    /// Zero is cInvalidNodeCapabilitySource, so an unassigned field names no capability source.
    /// </summary>
    public enum eNodeCapabilitySource {
        
        cInvalidNodeCapabilitySource = 0,
        
        cUseLDF = 1,
        
        cUseNCF = 2,
    }
    
    public enum eOpenConfigurationResult {
        
        cOpenConfigurationSuccess = 0,
        
        cOpenConfigurationError = 1,
        
        cOpenConfigurationWarning = 2,
    }
    
    /// <summary>
    /// Sequential, not bits: cPermanent | cLoadAndStop = 1 | 2 = 3, which is cStart. Zero is
    /// cAllPanels.
    /// </summary>
    public enum ePanelsType {
        
        cAllPanels = 0,
        
        cPermanent = 1,
        
        cLoadAndStop = 2,
        
        cStart = 3,
        
        cTemporary = 4,
    }
    
    /// <summary>
    /// Value 9 is skipped between cCheckEvents (8) and cGeneralInfo (10).
    /// </summary>
    public enum eReportEventId {
        
        cEnvironmentInfo = 0,
        
        cCommentsAndDetails = 1,
        
        cVariableDefinition = 2,
        
        cTimeoutResume = 3,
        
        cComplexTimeoutResume = 4,
        
        cFirstConditionConstraintOnly = 5,
        
        cConditionConstraintResultAndStatistics = 6,
        
        cHardware = 7,
        
        cCheckEvents = 8,
        
        cGeneralInfo = 10,
        
        cSutAndTestSetupInfo = 11,
        
        cEngineerInfo = 12,
        
        cTestElementInfo = 13,
    }
    
    public enum eReportFormat {
        
        cReportFormatDefault = 0,
        
        cReportFormatVTestReport = 1,
        
        cReportFormatXml = 2,
    }
    
    public enum eReportedTestCases {
        
        cTestCaseAll = 0,
        
        cTestCaseFailed = 1,
    }
    
    public enum eReportedTestPatterns {
        
        cAllTestPatterns = 0,
        
        cFailedTestPatternsOnly = 1,
        
        cNoTestPatterns = 2,
    }
    
    public enum eReportedTestSteps {
        
        cAllTestSteps = 0,
        
        cFailedTestStepsOnly = 1,
        
        cNoTestSteps = 2,
    }
    
    /// <summary>
    /// Numbered 0 to 2. cSignal is the zero default.
    /// </summary>
    public enum eSignalFormat {
        
        cSignal = 0,
        
        cMessageSignal = 1,
        
        cDatabaseMessageSignal = 2,
    }
    
    /// <summary>
    /// Three offline states (0 to 2) sit below cSignalOnline (3), so value == cSignalOnline is the
    /// only online test. An unset field reads as cSignalOfflineDefault.
    /// </summary>
    public enum eSignalState {
        
        cSignalOfflineDefault = 0,
        
        cSignalOfflineTx = 1,
        
        cSignalOfflinePrevious = 2,
        
        cSignalOnline = 3,
    }
    
    public enum eSimulationNotificationType {
        
        cIdle = 0,
        
        cIdleU = 1,
    }
    
    /// <summary>
    /// Values 0 to 2 line up by number with eTestModuleStopReason: end, user abort, general error.
    /// cStopReasonVerdictImpact (3) has no partner there, so casting it gives an unnamed value.
    /// </summary>
    public enum eStopReason {
        
        cStopReasonEnd = 0,
        
        cStopReasonUserAbort = 1,
        
        cStopReasonGeneralError = 2,
        
        cStopReasonVerdictImpact = 3,
    }
    
    /// <summary>
    /// cRecessiveDominant is the zero default.
    /// </summary>
    public enum eSynchronisationType {
        
        cRecessiveDominant = 0,
        
        cAllEdges = 1,
    }
    
    public enum eTcpIpConfigMethod {
        
        cConfigMethodManual = 0,
        
        cConfigMethodDhcp = 1,
        
        cConfigMethodDhcpPreassigned = 2,
        
        cConfigMethodLinkLocal = 3,
    }
    
    public enum eTcpIpStackSelection {
        
        cWinStack = 0,
        
        cGlobalStack = 1,
        
        cNodeStack = 2,
    }
    
    /// <summary>
    /// Shares the numbers 0 to 2 with eTestModuleDebugMode but not the names. A cast maps
    /// cPauseAfterEachElement (1) to cDebugPauseAfterFailedTestCaseOrPattern (1), so matching by
    /// number pairs different names.
    /// </summary>
    public enum eTestConfigurationDebugMode {
        
        cNoPause = 0,
        
        cPauseAfterEachElement = 1,
        
        cPauseAfterSpecificVerdict = 2,
    }
    
    /// <summary>
    /// Numbered 0 to 3. cMultipleExecution is the zero default.
    /// </summary>
    public enum eTestConfigurationExecutionMode {
        
        cMultipleExecution = 0,
        
        cTimedExecution = 1,
        
        cContinuousExecution = 2,
        
        cSingleExecution = 3,
    }
    
    public enum eTestConfigurationRandomizeExecutionMode {
        
        cRandomizeOff = 0,
        
        cRandomizeOnce = 1,
        
        cRandomizeEachCycle = 2,
    }
    
    /// <summary>
    /// Power-of-two values. Pass | Inconclusive = 1 | 8 = 9 selects both, and zero selects none.
    /// </summary>
    public enum eTestConfigurationReportedTestCases {
        
        cNoTestCase = 0,
        
        cTestCasePass = 1,
        
        cTestCaseFail = 2,
        
        cTestCaseNone = 4,
        
        cTestCaseInconclusive = 8,
        
        cTestCaseError = 16,
    }
    
    /// <summary>
    /// Same bit layout as the test-case set above. ToString and Enum.Parse use the member names
    /// exactly as declared, including cTestStepCommandWhitoutVerdict.
    /// </summary>
    public enum eTestConfigurationReportedTestStepsCommands {
        
        cNoTestStepCommand = 0,
        
        cTestStepCommandPass = 1,
        
        cTestStepCommandFail = 2,
        
        cTestStepCommandWhitoutVerdict = 4,
        
        cTestStepCommandInconclusive = 8,
        
        cTestStepCommandError = 16,
    }
    
    /// <summary>
    /// Numbered 0 to 2. cTestConfigurationVerdictImpactNone is the zero default.
    /// </summary>
    public enum eTestConfigurationVerdictImpact {
        
        cTestConfigurationVerdictImpactNone = 0,
        
        cTestConfigurationVerdictImpactEndOnFail = 1,
        
        cTestConfigurationVerdictImpactEndOnErrorInTestSystem = 2,
    }
    
    public enum eTestModuleDebugMode {
        
        cNoDebugPause = 0,
        
        cDebugPauseAfterFailedTestCaseOrPattern = 1,
        
        cDebugPauseAfterEachTestCaseOrPattern = 2,
    }
    
    /// <summary>
    /// Has no single-run member, unlike eTestConfigurationExecutionMode.
    /// </summary>
    public enum eTestModuleExecutionMode {
        
        cDefinedNumberOfRepeats = 0,
        
        cRepeatForDefinedTime = 1,
        
        cRepeatForever = 2,
    }
    
    public enum eTestModulePauseMode {
        
        cPauseAfterTestCaseOnly = 0,
        
        cPauseAfterTestCaseAndTestPattern = 1,
    }
    
    /// <summary>
    /// Three members matching the first three values of eStopReason.
    /// </summary>
    public enum eTestModuleStopReason {
        
        cTestModuleEnd = 0,
        
        cUserAbortion = 1,
        
        cGeneralError = 2,
    }
    
    public enum eTestModuleVerdictImpact {
        
        cNoImpact = 0,
        
        cEndTestCaseOnFail = 1,
        
        cEndTestModuleOnFail = 2,
    }
    
    /// <summary>
    /// Zero is cTestTypeReserved. Real element kinds run from 1 to 8.
    /// </summary>
    public enum eTestTreeElmentType {
        
        cTestTypeReserved = 0,
        
        cTestConfiguration = 1,
        
        cTestUnit = 2,
        
        cTestGroup = 3,
        
        cTestSequence = 4,
        
        cTestCase = 5,
        
        cTestFixture = 6,
        
        cTestCaseList = 7,
        
        cTestSequenceList = 8,
    }
    
    /// <summary>
    /// Nine values, 0 to 8, with no gaps.
    /// </summary>
    public enum eTimeSectionType {
        
        cEntire = 0,
        
        cStartFromTimeStamp = 1,
        
        cIntervalBetweenTwoTimeStamps = 2,
        
        cBreakAtTimeStamp = 3,
        
        cBreakAtDateTime = 4,
        
        cStartFromDateTime = 5,
        
        cIntervalBetweenTwoDateTimes = 6,
        
        cStartFromTimeStampInSeconds = 7,
        
        cIntervalBetweenTwoTimeStampsInSeconds = 8,
    }
    
    public enum eTimeStampMode {
        
        cInSeconds = 0,
        
        cDateAndTime = 1,
    }
    
    public enum eVariableFormat {
        
        cVariable = 0,
        
        cDatabaseVariable = 1,
    }
    
    public enum eVariableNotificationType {
        
        cVariableValue = 0,
        
        cVariableValueAndTime = 1,
    }
    
    /// <summary>
    /// Power-of-two flags, unlike the sequential eVerdictState. For states 1 to 5, the flag of a
    /// state is 1 &lt;&lt; (state - 1): cVerdictNone 3 gives 1 &lt;&lt; 2 = 4, which is
    /// cVerdictFlagNone. State 0 has no flag bit.
    /// </summary>
    public enum eVerdictFlag {
        
        cVerdictFlagDisabled = 0,
        
        cVerdictFlagPass = 1,
        
        cVerdictFlagFail = 2,
        
        cVerdictFlagNone = 4,
        
        cVerdictFlagInconclusive = 8,
        
        cVerdictFlagError = 16,
    }
    
    /// <summary>
    /// Sequential 0 to 5, so a plain cast to eVerdictFlag matches only by chance. cVerdictPassed 1
    /// and cVerdictFailed 2 equal their flags, but cVerdictNone 3 casts to the value 3, which is
    /// Pass | Fail as flags.
    /// </summary>
    public enum eVerdictState {
        
        cVerdictNotAvailable = 0,
        
        cVerdictPassed = 1,
        
        cVerdictFailed = 2,
        
        cVerdictNone = 3,
        
        cVerdictInconclusive = 4,
        
        cVerdictErrorInTestSystem = 5,
    }
    
    /// <summary>
    /// Numbered 0 to 3. cMDI is the zero default.
    /// </summary>
    public enum eWindowType {
        
        cMDI = 0,
        
        cDocking = 1,
        
        cFloating = 2,
        
        cFrame = 3,
    }
    
    /// <summary>
    /// Numbered 0 to 3 without gaps. cCANTraceColumnLayout is the value of an unset field.
    /// </summary>
    public enum eXMLColumnsLayout {
        
        cCANTraceColumnLayout = 0,
        
        cMOSTTraceColumnLayout = 1,
        
        cISOTPTraceColumnLayout = 2,
        
        cDiagnosticsTraceColumnLayout = 3,
    }
}
