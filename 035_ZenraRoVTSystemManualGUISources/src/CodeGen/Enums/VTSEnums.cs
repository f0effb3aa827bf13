/*
 * Declares the enumerations for VTS settings, such as serial-line parameters, measurement ranges,
 * and output, stimulation and trigger modes. Every member carries a DotNetName and a CaplName
 * attribute, each holding a fixed string name for that member alongside its numeric value. The two
 * attributes are listed in varying order from member to member, and attribute order has no meaning
 * in C#. A DotNetName is unique only within its own enum, since Inactive, Constant and None each
 * appear in several enums.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.CodeGen.Enums
{
  /// <summary>
  /// Each member's value equals the rate itself, so casting BaudRate9600 to int gives 9600. No
  /// member has the value 0, so default(BaudRate) is not a named member.
  /// </summary>
  public enum BaudRate
  {
    /// <summary>
    /// Unlike most enums here, the DotNetName keeps the full member name instead of dropping the
    /// enum-type prefix.
    /// </summary>
    [DotNetName("BaudRate1200")]
    [CaplName("eVTSBaudRate1200")]
    BaudRate1200 = 1200,
    [DotNetName("BaudRate2400")]
    [CaplName("eVTSBaudRate2400")]
    BaudRate2400 = 2400,
    [DotNetName("BaudRate4800")]
    [CaplName("eVTSBaudRate4800")]
    BaudRate4800 = 4800,
    [CaplName("eVTSBaudRate9600")]
    [DotNetName("BaudRate9600")]
    BaudRate9600 = 9600,
    [DotNetName("BaudRate19200")]
    [CaplName("eVTSBaudRate19200")]
    BaudRate19200 = 19200,
    [CaplName("eVTSBaudRate38400")]
    [DotNetName("BaudRate38400")]
    BaudRate38400 = 38400,
  }

  /// <summary>
  /// Values are indexes 0 to 6, not amounts: the ranges step up by a factor of ten, from 100uA at 0
  /// to 100A at 6.
  /// </summary>
  public enum CurrentMeasurementRange
  {
    /// <summary>
    /// The DotNetName drops the CurrentMeasurement part of the member name, leaving Range100uA,
    /// while the CaplName keeps the whole member name after the eVTS prefix.
    /// </summary>
    [CaplName("eVTSCurrentMeasurementRange100uA")]
    [DotNetName("Range100uA")]
    CurrentMeasurementRange100uA = 0,
    [DotNetName("Range1mA")]
    [CaplName("eVTSCurrentMeasurementRange1mA")]
    CurrentMeasurementRange1mA = 1,
    [CaplName("eVTSCurrentMeasurementRange10mA")]
    [DotNetName("Range10mA")]
    CurrentMeasurementRange10mA = 2,
    [DotNetName("Range100mA")]
    [CaplName("eVTSCurrentMeasurementRange100mA")]
    CurrentMeasurementRange100mA = 3,
    [CaplName("eVTSCurrentMeasurementRange1A")]
    [DotNetName("Range1A")]
    CurrentMeasurementRange1A = 4,
    [CaplName("eVTSCurrentMeasurementRange10A")]
    [DotNetName("Range10A")]
    CurrentMeasurementRange10A = 5,
    [DotNetName("Range100A")]
    [CaplName("eVTSCurrentMeasurementRange100A")]
    CurrentMeasurementRange100A = 6,
  }

  /// <summary>
  /// Values run 0 to 4 without gaps, and each DotNetName is the member name with the CurveType
  /// prefix removed; for example, CurveTypePWM becomes PWM.
  /// </summary>
  public enum CurveType
  {
    [DotNetName("Constant")]
    [CaplName("eVTSCurveTypeConstant")]
    CurveTypeConstant = 0,
    [DotNetName("PWM")]
    [CaplName("eVTSCurveTypePWM")]
    CurveTypePWM = 1,
    [DotNetName("AnalogWaveform")]
    [CaplName("eVTSCurveTypeAnalogWaveform")]
    CurveTypeAnalogWaveform = 2,
    [DotNetName("BitStream")]
    [CaplName("eVTSCurveTypeBitStream")]
    CurveTypeBitStream = 3,
    [CaplName("eVTSCurveTypeUserFPGA")]
    [DotNetName("UserFPGA")]
    CurveTypeUserFPGA = 4,
  }

  /// <summary>
  /// As with BaudRate, the value is the count itself (7 or 8), and 0 has no member.
  /// </summary>
  public enum DataBits
  {
    [DotNetName("Seven")]
    [CaplName("eVTSDataBitsSeven")]
    DataBitsSeven = 7,
    [DotNetName("Eight")]
    [CaplName("eVTSDataBitsEight")]
    DataBitsEight = 8,
  }

  /// <summary>
  /// High is 0, so an ImpedanceMode left at its default reads as ImpedanceModeHigh.
  /// </summary>
  public enum ImpedanceMode
  {
    [CaplName("eVTSImpedanceModeHigh")]
    [DotNetName("High")]
    ImpedanceModeHigh = 0,
    [CaplName("eVTSImpedanceModeLow")]
    [DotNetName("Low")]
    ImpedanceModeLow = 1,
  }

  /// <summary>
  /// Eleven members with values 0 to 10 in sequence; each DotNetName is the member name without the
  /// InterconnectionMode prefix.
  /// </summary>
  public enum InterconnectionMode
  {
    [CaplName("eVTSInterconnectionModeSupInt")]
    [DotNetName("SupInt")]
    InterconnectionModeSupInt = 0,
    [CaplName("eVTSInterconnectionModeSup1")]
    [DotNetName("Sup1")]
    InterconnectionModeSup1 = 1,
    [DotNetName("Sup2")]
    [CaplName("eVTSInterconnectionModeSup2")]
    InterconnectionModeSup2 = 2,
    [DotNetName("SupIntSup1")]
    [CaplName("eVTSInterconnectionModeSupIntSup1")]
    InterconnectionModeSupIntSup1 = 3,
    [CaplName("eVTSInterconnectionModeSupIntSup2")]
    [DotNetName("SupIntSup2")]
    InterconnectionModeSupIntSup2 = 4,
    [DotNetName("Sup1SupInt")]
    [CaplName("eVTSInterconnectionModeSup1SupInt")]
    InterconnectionModeSup1SupInt = 5,
    [DotNetName("Sup1Sup2")]
    [CaplName("eVTSInterconnectionModeSup1Sup2")]
    InterconnectionModeSup1Sup2 = 6,
    [CaplName("eVTSInterconnectionModeSup2SupInt")]
    [DotNetName("Sup2SupInt")]
    InterconnectionModeSup2SupInt = 7,
    [CaplName("eVTSInterconnectionModeSup2Sup1")]
    [DotNetName("Sup2Sup1")]
    InterconnectionModeSup2Sup1 = 8,
    [DotNetName("SupSeries")]
    [CaplName("eVTSInterconnectionModeSupSeries")]
    InterconnectionModeSupSeries = 9,
    [CaplName("eVTSInterconnectionModeSupParallel")]
    [DotNetName("SupParallel")]
    InterconnectionModeSupParallel = 10,
  }

  public enum LoadMode
  {
    [DotNetName("Inactive")]
    [CaplName("eVTSLoadModeInactive")]
    LoadModeInactive = 0,
    [CaplName("eVTSLoadModeCurrentControl")]
    [DotNetName("CurrentControl")]
    LoadModeCurrentControl = 1,
    [DotNetName("ResistanceControl")]
    [CaplName("eVTSLoadModeResistanceControl")]
    LoadModeResistanceControl = 2,
  }

  public enum MaxCurrentMode
  {
    [DotNetName("Inactive")]
    [CaplName("eVTSMaxCurrentModeInactive")]
    MaxCurrentModeInactive = 0,
    [DotNetName("Constant")]
    [CaplName("eVTSMaxCurrentModeConstant")]
    MaxCurrentModeConstant = 1,
  }

  public enum MeasurementMode
  {
    [CaplName("eVTSMeasurementModeDirect")]
    [DotNetName("Direct")]
    MeasurementModeDirect = 0,
    [CaplName("eVTSMeasurementModeFiltered")]
    [DotNetName("Filtered")]
    MeasurementModeFiltered = 1,
    [CaplName("eVTSMeasurementModeLineAToGnd")]
    [DotNetName("LineAToGnd")]
    MeasurementModeLineAToGnd = 2,
    [DotNetName("LineBToGnd")]
    [CaplName("eVTSMeasurementModeLineBToGnd")]
    MeasurementModeLineBToGnd = 3,
  }

  /// <summary>
  /// The values do not follow declaration order: ShortCircuit is -1 and is declared after Active
  /// (1), so sorting by value puts ShortCircuit first.
  /// </summary>
  public enum OutputMode
  {
    [CaplName("eVTSOutputModeInactive")]
    [DotNetName("Inactive")]
    OutputModeInactive = 0,
    [DotNetName("Active")]
    [CaplName("eVTSOutputModeActive")]
    OutputModeActive = 1,
    [CaplName("eVTSOutputModeShortCircuit")]
    [DotNetName("ShortCircuit")]
    OutputModeShortCircuit = -1,
  }

  /// <summary>
  /// ZeroTo28V is 0, so an OutputRange left at its default reads as the 0 to 28 V range.
  /// </summary>
  public enum OutputRange
  {
    [DotNetName("ZeroTo28V")]
    [CaplName("eVTSOutputRangeZeroTo28V")]
    OutputRangeZeroTo28V = 0,
    [CaplName("eVTSOutputRangePlusMinus10V")]
    [DotNetName("PlusMinus10V")]
    OutputRangePlusMinus10V = 1,
  }

  public enum OutputSource
  {
    [DotNetName("VExt")]
    [CaplName("eVTSOutputSourceVExt")]
    OutputSourceVExt = 0,
    [CaplName("eVTSOutputSourceVBat")]
    [DotNetName("VBat")]
    OutputSourceVBat = 1,
  }

  public enum Parity
  {
    [CaplName("eVTSParityNone")]
    [DotNetName("None")]
    ParityNone = 0,
    [DotNetName("Odd")]
    [CaplName("eVTSParityOdd")]
    ParityOdd = 1,
    [DotNetName("Even")]
    [CaplName("eVTSParityEven")]
    ParityEven = 2,
  }

  /// <summary>
  /// Here the DotNetName repeats the full member name rather than removing the RefVoltageMode
  /// prefix, and both names keep the capital F in WaveForm.
  /// </summary>
  public enum RefVoltageMode
  {
    [CaplName("eVTSRefVoltageModeInactive")]
    [DotNetName("RefVoltageModeInactive")]
    RefVoltageModeInactive = 0,
    [DotNetName("RefVoltageModeConstant")]
    [CaplName("eVTSRefVoltageModeConstant")]
    RefVoltageModeConstant = 1,
    [CaplName("eVTSRefVoltageModeAnalogWaveForm")]
    [DotNetName("RefVoltageModeAnalogWaveForm")]
    RefVoltageModeAnalogWaveForm = 2,
  }

  public enum StimulationMode
  {
    [CaplName("eVTSStimulationModeNone")]
    [DotNetName("None")]
    StimulationModeNone = 0,
    [CaplName("eVTSStimulationModeVoltage")]
    [DotNetName("Voltage")]
    StimulationModeVoltage = 1,
    [DotNetName("Potentiometer")]
    [CaplName("eVTSStimulationModePotentiometer")]
    StimulationModePotentiometer = 2,
    [DotNetName("ResistanceGreater")]
    [CaplName("eVTSStimulationModeResistanceGreater")]
    StimulationModeResistanceGreater = 3,
    [CaplName("eVTSStimulationModeResistanceLower")]
    [DotNetName("ResistanceLower")]
    StimulationModeResistanceLower = 4,
  }

  /// <summary>
  /// Values equal the number of stop bits, 1 or 2; there is no member for 0.
  /// </summary>
  public enum StopBits
  {
    [CaplName("eVTSStopBitsOne")]
    [DotNetName("One")]
    StopBitsOne = 1,
    [CaplName("eVTSStopBitsTwo")]
    [DotNetName("Two")]
    StopBitsTwo = 2,
  }

  public enum TriggerEdgeType
  {
    [CaplName("eVTSTriggerEdgeTypeRising")]
    [DotNetName("Rising")]
    TriggerEdgeTypeRising = 0,
    [DotNetName("Falling")]
    [CaplName("eVTSTriggerEdgeTypeFalling")]
    TriggerEdgeTypeFalling = 1,
  }

  /// <summary>
  /// Inactive is 0, and each channel member carries its channel number as its value, so
  /// TriggerSourceChannel3 is 3. DotNetName keeps the full member name.
  /// </summary>
  public enum TriggerSourceChannels
  {
    [CaplName("eVTSTriggerSourceChannelInactive")]
    [DotNetName("TriggerSourceChannelInactive")]
    TriggerSourceChannelInactive = 0,
    [CaplName("eVTSTriggerSourceChannel1")]
    [DotNetName("TriggerSourceChannel1")]
    TriggerSourceChannel1 = 1,
    [CaplName("eVTSTriggerSourceChannel2")]
    [DotNetName("TriggerSourceChannel2")]
    TriggerSourceChannel2 = 2,
    [DotNetName("TriggerSourceChannel3")]
    [CaplName("eVTSTriggerSourceChannel3")]
    TriggerSourceChannel3 = 3,
    [CaplName("eVTSTriggerSourceChannel4")]
    [DotNetName("TriggerSourceChannel4")]
    TriggerSourceChannel4 = 4,
  }

  public enum TriggerType
  {
    [DotNetName("Edge")]
    [CaplName("eVTSTriggerTypeEdge")]
    TriggerTypeEdge = 0,
    [CaplName("eVTSTriggerTypeLevel")]
    [DotNetName("Level")]
    TriggerTypeLevel = 1,
  }

  /// <summary>
  /// Values 1 to 8 match the trigger number; 0 has no member, so default(Triggers) is not a named
  /// value.
  /// </summary>
  public enum Triggers
  {
    [DotNetName("Trigger1")]
    [CaplName("eVTSTrigger1")]
    Trigger1 = 1,
    [CaplName("eVTSTrigger2")]
    [DotNetName("Trigger2")]
    Trigger2 = 2,
    [DotNetName("Trigger3")]
    [CaplName("eVTSTrigger3")]
    Trigger3 = 3,
    [DotNetName("Trigger4")]
    [CaplName("eVTSTrigger4")]
    Trigger4 = 4,
    [CaplName("eVTSTrigger5")]
    [DotNetName("Trigger5")]
    Trigger5 = 5,
    [DotNetName("Trigger6")]
    [CaplName("eVTSTrigger6")]
    Trigger6 = 6,
    [CaplName("eVTSTrigger7")]
    [DotNetName("Trigger7")]
    Trigger7 = 7,
    [DotNetName("Trigger8")]
    [CaplName("eVTSTrigger8")]
    Trigger8 = 8,
  }

  /// <summary>
  /// Unlike every other enum here, the CaplName carries no eVTS prefix and equals the member name
  /// itself. Values are signed: Ground is -1, Open is 0 and VBat is 1.
  /// </summary>
  public enum VT2516RelayBusBarBState
  {
    [DotNetName("Ground")]
    [CaplName("Ground")]
    Ground = -1,
    [DotNetName("Open")]
    [CaplName("Open")]
    Open = 0,
    [CaplName("VBat")]
    [DotNetName("VBat")]
    VBat = 1,
  }

  /// <summary>
  /// The CaplName prefix is eVTS2816MeasurementMode rather than eVTS followed by the member name,
  /// so prepending eVTS to VT2816MeasurementModeCurrent does not reproduce it.
  /// </summary>
  public enum VT2816MeasurementMode
  {
    [DotNetName("VoltageDifferential60V")]
    [CaplName("eVTS2816MeasurementModeVoltageDifferential60V")]
    VT2816MeasurementModeVoltageDifferential60V = 0,
    [CaplName("eVTS2816MeasurementModeVoltageDifferential10V")]
    [DotNetName("VoltageDifferential10V")]
    VT2816MeasurementModeVoltageDifferential10V = 1,
    [DotNetName("VoltageLineAToGnd60V")]
    [CaplName("eVTS2816MeasurementModeVoltageLineAToGnd60V")]
    VT2816MeasurementModeVoltageLineAToGnd60V = 2,
    [DotNetName("VoltageLineAToGnd10V")]
    [CaplName("eVTS2816MeasurementModeVoltageLineAToGnd10V")]
    VT2816MeasurementModeVoltageLineAToGnd10V = 3,
    [DotNetName("Current")]
    [CaplName("eVTS2816MeasurementModeCurrent")]
    VT2816MeasurementModeCurrent = 4,
  }

  /// <summary>
  /// The CaplName uses the prefix eVTS2848OutputMode, following the same pattern as
  /// VT2816MeasurementMode.
  /// </summary>
  public enum VT2848OutputMode
  {
    [DotNetName("Inactive")]
    [CaplName("eVTS2848OutputModeInactive")]
    VT2848OutputModeInactive = 0,
    [CaplName("eVTS2848OutputModeHighsideSwitch")]
    [DotNetName("HighsideSwitch")]
    VT2848OutputModeHighsideSwitch = 1,
    [CaplName("eVTS2848OutputModeLowsideSwitch")]
    [DotNetName("LowsideSwitch")]
    VT2848OutputModeLowsideSwitch = 2,
    [DotNetName("PushPull")]
    [CaplName("eVTS2848OutputModePushPull")]
    VT2848OutputModePushPull = 3,
  }
}
