/*
 * Declares the raw VT System calls. Each takes a target name and plain int, uint, double, string
 * or byte-array arguments and returns an int, whereas ICommandReceiver declares the same
 * operations with enum arguments and void results. IChannelStateManager repeats these signatures
 * and documents each int result as an error code. IMultistateSwitch.Clicked receives an
 * implementation of this interface.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    /// <summary>
    /// Provides the basic interface to control the communication with the VT System.
    /// </summary>
    public interface IVTSFunctionInterface
    {
        int LoadWFBitStream(string target, string fileName);
        int LoadWFResistance(string target, string fileName);
        int LoadWFVoltage(string target, string fileName);
        int ResetMinMax(string target);
        int SerialClose(string target);
        /// <summary>
        /// Baud rate, data bits, stop bits and parity are ints here, in the same order as the enum
        /// parameters of ICommandReceiver.SerialConfigure.
        /// </summary>
        int SerialConfigure(string target, int baudrate, int dataBits,
            int stopBits, int parity);
        int SerialOpen(string target);
        int SerialSend(string target, int channelIndex, byte[] data);
        int SetCurveType(string target, int type);
        int SetImpedanceMode(string target, int mode);
        int SetInterconnectionMode(string target, int mode);
        int SetLoadControlTimeout(string target, double timeout);
        int SetLoadMode(string target, int mode);
        int SetMaxCurrentFactor(string target, double factor);
        int SetMaxCurrentMode(string target, int mode);
        /// <summary>
        /// The three-argument overloads of SetMaxCurrentMode and SetRefVoltageMode set mode and
        /// factor in one call.
        /// </summary>
        int SetMaxCurrentMode(string target, int mode, double factor);
        int SetMeasurementMode(string target, int mode);
        int SetMeasurementModeVT2816(string target, int mode);
        int SetMinCurrentMeasurementRange(string target, int range);
        int SetOutputMask(string target, int mask);
        int SetOutputMode(string target, int mode);
        int SetOutputRange(string target, int range);
        /// <summary>
        /// The group is an int here. ICommandReceiver types this group as VT2848TOutputSourceGroups
        /// (0 to 11) and the group of SetThreshold below as VT2848ThresholdGroups (0 to 5).
        /// </summary>
        int SetOutputSource(string target, int group, int source);
        int SetPWMMeasurementDuration(string target, double duration);
        int SetPWMRepeats(string target, int numOfRepeats);
        int SetPWMResistanceHigh(string target, double resistance);
        int SetPWMResistanceLow(string target, double resistance);
        int SetPWMThreshold(string target, double threshold);
        int SetPWMVoltageHigh(string target, double voltage);
        int SetPWMVoltageLow(string target, double voltage);
        int SetRefVoltageFactor(string target, double factor);
        int SetRefVoltageMode(string target, int mode);
        int SetRefVoltageMode(string target, int mode, double factor);
        int SetStimulationMode(string target, int mode);
        int SetThreshold(string target, int group, double threshold);
        int SetThreshold1To8(string target, double threshold);
        int SetThreshold9To16(string target, double threshold);
        /// <summary>
        /// trigger, sourceChannel and edgeType are uints here, where ICommandReceiver uses
        /// Triggers, TriggerSourceChannels and TriggerEdgeType.
        /// </summary>
        int SetTriggerParams(string target, uint trigger, uint sourceChannel,
            uint edgeType);
        /// <summary>
        /// extSettings is a uint here and a TriggerType in ICommandReceiver; the three count
        /// arguments are uint in both.
        /// </summary>
        int SetTriggerParamsEx(string target, uint trigger, double minPulseWidth,
            double restartTime, uint preTriggers, uint restartTriggers,
            uint thresholdEventCount, uint extSettings);
        int SetWFParams(string target, double timeIncrement, double pause,
            int numOfRepeats);
        int SetWFPause(string target, double pause);
        int SetWFStartDelay(string target, double startDelay);
        int SetWFStartPoint(string target, int startPoint);
        int SetWFTimeIncrement(string target, double timeIncrement);
        int StartStimulation(string target);
        int StartTrigger(string target, uint trigger);
        int StopStimulation(string target);
    }
}
