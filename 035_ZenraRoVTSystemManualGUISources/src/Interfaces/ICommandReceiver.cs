/*
 * Declares the typed command surface for the VT System. Each hardware call takes a target name
 * plus enum-typed settings such as LoadMode, Triggers or VT2848ThresholdGroups, where
 * IVTSFunctionInterface takes plain ints or uints for the same calls. All members return void, so
 * unlike IVTSFunctionInterface no result code reaches the caller through this interface.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.CodeGen.Enums;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    /*
        This interface provides the basic methods to deal with channel/module specific settings
        within the application. Each module/channel implements the interface to provide access 
        to the more specialized features.
    */
    /// <summary>
    /// Receiver interface for commands from the GUI to the VT System.
    /// </summary>
    public interface ICommandReceiver
    {
        /// <summary>
        /// Takes no target name; the channel and module types come with a bool telling whether the
        /// caller is a channel.
        /// </summary>
        void SetCallingChannelType(ChannelType channelType, ModuleType moduleType, bool isChannel);
        void SetUserValueHint(bool isUserValue);
        /// <summary>
        /// These six sysvar setters match the setters of ISysvarProvider in name and parameter
        /// types, so an implementation can pass them straight through.
        /// </summary>
        void SetSVValueBool(string sysvarName, bool value);
        void SetSVValueBoolArray(string sysvarName, bool[] value);
        void SetSVValueDouble(string sysvarName, double value);
        void SetSVValueDoubleArray(string sysvarName, double[] value);
        void SetSVValueInteger(string sysvarName, long value);
        void SetSVValueIntegerArray(string sysvarName, long[] value);
        void LoadWFBitStream(string target, string fileName);
        void LoadWFResistance(string target, string fileName);
        void LoadWFVoltage(string target, string fileName);
        void ResetMinMax(string target);
        void RestoreState(string target);
        void SerialClose(string target);
        /// <summary>
        /// Takes the BaudRate, DataBits, StopBits and Parity enums, where
        /// IVTSFunctionInterface.SerialConfigure takes four ints in the same order.
        /// </summary>
        void SerialConfigure(string target,
            BaudRate baudrate, DataBits dataBits,
            StopBits stopBits, Parity parity);
        void SerialOpen(string target);
        void SerialSend(string target, int channelIndex, byte[] data);
        void SetCurveType(string target, CurveType type);
        void SetImpedanceMode(string target, ImpedanceMode mode);
        void SetIntegrationTime(string target, double intTime);
        void SetInterconnectionMode(string target,
            InterconnectionMode mode);
        void SetLoadControlTimeout(string target, double timeout);
        void SetLoadMode(string target, LoadMode mode);
        void SetMaxCurrentFactor(string target, double factor);
        void SetMaxCurrentMode(string target, MaxCurrentMode mode);
        /// <summary>
        /// This overload sets mode and factor in one call, alongside the separate
        /// SetMaxCurrentFactor; SetRefVoltageMode has the same pair of overloads.
        /// </summary>
        void SetMaxCurrentMode(string target, MaxCurrentMode mode,
            double factor);
        void SetMeasurementMode(string target, MeasurementMode mode);
        void SetMeasurementModeVT2816(string target, VT2816MeasurementMode mode);
        void SetMinCurrentMeasurementRange(string target,
            CurrentMeasurementRange range);
        void SetOutputMask(string target, int mask);
        void SetOutputMode(string target, VT2848OutputMode outputMode);
        void SetOutputRange(string target, OutputRange outputRange);
        /// <summary>
        /// The group is a VT2848TOutputSourceGroups member, values 0 to 11, while
        /// IVTSFunctionInterface.SetOutputSource takes an int group.
        /// </summary>
        void SetOutputSource(string target, VT2848TOutputSourceGroups group, OutputSource outputSource);
        void SetPWMMeasurementDuration(string target, double duration);
        void SetPWMRepeats(string target, int numOfRepeats);
        void SetPWMResistanceHigh(string target, double resistance);
        void SetPWMResistanceLow(string target, double resistance);
        void SetPWMThreshold(string target, double threshold);
        void SetPWMVoltageHigh(string target, double voltage);
        void SetPWMVoltageLow(string target, double voltage);
        void SetRefVoltageFactor(string target, double factor);
        void SetRefVoltageMode(string target, RefVoltageMode mode);
        void SetRefVoltageMode(string target, RefVoltageMode mode, double factor);
        void SetStimulationMode(string target, StimulationMode mode);
        /// <summary>
        /// The group is a VT2848ThresholdGroups member, values 0 to 5. SetThreshold1To8 and
        /// SetThreshold9To16 below take no group argument.
        /// </summary>
        void SetThreshold(string target, VT2848ThresholdGroups group, double threshold);
        void SetThreshold1To8(string target, double threshold);
        void SetThreshold9To16(string target, double threshold);
        void SetTransferCycle(string target, double cycletime);
        void SetTriggerParams(string target, Triggers trigger,
            TriggerSourceChannels sourceChannel, TriggerEdgeType edgeType);
        /// <summary>
        /// Only trigger and extSettings are enum-typed here; the pulse width and restart time stay
        /// double and the three counts stay uint, as in IVTSFunctionInterface.SetTriggerParamsEx.
        /// </summary>
        void SetTriggerParamsEx(string target, Triggers trigger,
            double minPulseWidth, double restartTime, uint preTriggers,
            uint restartTriggers, uint thresholdEventCount,
            TriggerType extSettings);
        void SetWFParams(string target, double timeIncrement, double pause,
            int numOfRepeats);
        void SetWFPause(string target,
            double pause);
        /// <summary>
        /// SetWFRepeats, SetIntegrationTime, SetTransferCycle, StoreState and RestoreState have no
        /// counterpart in IVTSFunctionInterface.
        /// </summary>
        void SetWFRepeats(string target, int numOfRepeats);
        void SetWFStartDelay(string target, double startDelay);
        void SetWFStartPoint(string target, int startPoint);
        void SetWFTimeIncrement(string target, double timeIncrement);
        void StartStimulation(string target);
        void StartTrigger(string target, Triggers trigger);
        void StopStimulation(string target);
        void StoreState(string target);
    }
}
