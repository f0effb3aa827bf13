// Host stand-in for part 035: the rack's function calls; no rack hardware is here, so each call is
// noted (and what it sets is written to the rack's variables) and succeeds.
using System.Collections.Generic;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace HostStart.VTSystem035
{
    public class VtsFunctions035 : IVTSFunctionInterface
    {
        private readonly VtsSysvars035 mSysvars;

        public VtsFunctions035(VtsSysvars035 sysvars)
        {
            mSysvars = sysvars;
        }

        /// <summary>
        /// The calls made, e.g. "SetMeasurementMode VTS::M1_Ch1 2".
        /// </summary>
        public List<string> Calls { get; } = new List<string>();

        private int Call(string function, string target, params object[] args)
        {
            Calls.Add(function + " " + target + (args.Length > 0 ? " " + string.Join(" ", args) : string.Empty));
            return 0;
        }

        private int Set(string function, string target, string variable, object value)
        {
            mSysvars.Register(target + "::" + variable, value);
            return Call(function, target, value);
        }

        public int LoadWFBitStream(string target, string fileName) { return Call("LoadWFBitStream", target, fileName); }
        public int LoadWFResistance(string target, string fileName) { return Call("LoadWFResistance", target, fileName); }
        public int LoadWFVoltage(string target, string fileName) { return Call("LoadWFVoltage", target, fileName); }
        public int ResetMinMax(string target) { return Call("ResetMinMax", target); }
        public int SerialClose(string target) { return Call("SerialClose", target); }
        public int SerialConfigure(string target, int baudrate, int dataBits, int stopBits, int parity) { return Call("SerialConfigure", target, baudrate, dataBits, stopBits, parity); }
        public int SerialOpen(string target) { return Call("SerialOpen", target); }
        public int SerialSend(string target, int channelIndex, byte[] data) { return Call("SerialSend", target, channelIndex, data.Length); }
        public int SetCurveType(string target, int type) { return Set("SetCurveType", target, "CurveType", type); }
        public int SetImpedanceMode(string target, int mode) { return Set("SetImpedanceMode", target, "ImpedanceMode", mode); }
        public int SetInterconnectionMode(string target, int mode) { return Set("SetInterconnectionMode", target, "InterconnectionMode", mode); }
        public int SetLoadControlTimeout(string target, double timeout) { return Set("SetLoadControlTimeout", target, "LoadControlTimeout", timeout); }
        public int SetLoadMode(string target, int mode) { return Set("SetLoadMode", target, "LoadMode", mode); }
        public int SetMaxCurrentFactor(string target, double factor) { return Set("SetMaxCurrentFactor", target, "MaxCurrentFactor", factor); }
        public int SetMaxCurrentMode(string target, int mode) { return Set("SetMaxCurrentMode", target, "MaxCurrentMode", mode); }
        public int SetMaxCurrentMode(string target, int mode, double factor) { Set("SetMaxCurrentFactor", target, "MaxCurrentFactor", factor); return Set("SetMaxCurrentMode", target, "MaxCurrentMode", mode); }
        public int SetMeasurementMode(string target, int mode) { return Set("SetMeasurementMode", target, "MeasurementMode", mode); }
        public int SetMeasurementModeVT2816(string target, int mode) { return Set("SetMeasurementModeVT2816", target, "MeasurementMode", mode); }
        public int SetMinCurrentMeasurementRange(string target, int range) { return Set("SetMinCurrentMeasurementRange", target, "MinCurrentMeasurementRange", range); }
        public int SetOutputMask(string target, int mask) { return Set("SetOutputMask", target, "OutputMask", mask); }
        public int SetOutputMode(string target, int mode) { return Set("SetOutputMode", target, "OutputMode", mode); }
        public int SetOutputRange(string target, int range) { return Call("SetOutputRange", target, range); }
        public int SetOutputSource(string target, int group, int source) { return Call("SetOutputSource", target, group, source); }
        public int SetPWMMeasurementDuration(string target, double duration) { return Set("SetPWMMeasurementDuration", target, "PWMMeasurementDuration", duration); }
        public int SetPWMRepeats(string target, int numOfRepeats) { return Set("SetPWMRepeats", target, "Repeats", numOfRepeats); }
        public int SetPWMResistanceHigh(string target, double resistance) { return Call("SetPWMResistanceHigh", target, resistance); }
        public int SetPWMResistanceLow(string target, double resistance) { return Call("SetPWMResistanceLow", target, resistance); }
        public int SetPWMThreshold(string target, double threshold) { return Set("SetPWMThreshold", target, "PWMThreshold", threshold); }
        public int SetPWMVoltageHigh(string target, double voltage) { return Call("SetPWMVoltageHigh", target, voltage); }
        public int SetPWMVoltageLow(string target, double voltage) { return Call("SetPWMVoltageLow", target, voltage); }
        public int SetRefVoltageFactor(string target, double factor) { return Set("SetRefVoltageFactor", target, "RefVoltageFactor", factor); }
        public int SetRefVoltageMode(string target, int mode) { return Set("SetRefVoltageMode", target, "RefVoltageMode", mode); }
        public int SetRefVoltageMode(string target, int mode, double factor) { Set("SetRefVoltageFactor", target, "RefVoltageFactor", factor); return Set("SetRefVoltageMode", target, "RefVoltageMode", mode); }
        public int SetStimulationMode(string target, int mode) { return Set("SetStimulationMode", target, "StimulationMode", mode); }
        public int SetThreshold(string target, int group, double threshold) { return Call("SetThreshold", target, group, threshold); }
        public int SetThreshold1To8(string target, double threshold) { return Set("SetThreshold1To8", target, "Threshold1To8", threshold); }
        public int SetThreshold9To16(string target, double threshold) { return Set("SetThreshold9To16", target, "Threshold9To16", threshold); }
        public int SetTriggerParams(string target, uint trigger, uint sourceChannel, uint edgeType) { return Call("SetTriggerParams", target, trigger, sourceChannel, edgeType); }
        public int SetTriggerParamsEx(string target, uint trigger, double minPulseWidth, double restartTime, uint preTriggers, uint restartTriggers, uint thresholdEventCount, uint extSettings) { return Call("SetTriggerParamsEx", target, trigger, minPulseWidth, restartTime, preTriggers, restartTriggers, thresholdEventCount, extSettings); }
        public int SetWFParams(string target, double timeIncrement, double pause, int numOfRepeats) { return Call("SetWFParams", target, timeIncrement, pause, numOfRepeats); }
        public int SetWFPause(string target, double pause) { return Set("SetWFPause", target, "WFPause", pause); }
        public int SetWFStartDelay(string target, double startDelay) { return Set("SetWFStartDelay", target, "WFStartDelay", startDelay); }
        public int SetWFStartPoint(string target, int startPoint) { return Set("SetWFStartPoint", target, "WFStartPoint", startPoint); }
        public int SetWFTimeIncrement(string target, double timeIncrement) { return Set("SetWFTimeIncrement", target, "WFTimeIncrement", timeIncrement); }
        public int StartStimulation(string target) { return Set("StartStimulation", target, "IsStimulationStarted", true); }
        public int StartTrigger(string target, uint trigger) { return Call("StartTrigger", target, trigger); }
        public int StopStimulation(string target) { return Set("StopStimulation", target, "IsStimulationStarted", false); }
    }
}
