/*
 * State for VT7001 outputs and the VT7001 supply, held in two VTChannelState-derived classes. An
 * output object holds its activation, auxiliary flag, smallest current range and min/max reset
 * flag. The supply object holds the reference voltage, current limit, waveform and polarity
 * settings.
 */
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.ChannelStates
{
    public class VT7001OutputState : VTChannelState, IVT7001OutputState
    {
        public VT7001OutputState(string name) : base(name) { }
        /// <summary>
        /// An int rather than a bool, so it can carry more than on/off; AuxActive below is a plain
        /// flag.
        /// </summary>
        public int Active { get; set; }
        public bool AuxActive { get; set; }
        public int MinCurrentMeasurementRange { get; set; }
        public bool DoResetMinMax { get; set; }
    }

    public class VT7001SupplyState : VTChannelState, IVT7001SupplyState
    {
        public VT7001SupplyState(string name) : base(name) { }
        public bool IsStimulationStarted { get; set; }
        public int RefVoltageMode { get; set; }
        public double RefVoltageFactor { get; set; }
        public int MaxCurrentMode { get; set; }
        public double MaxCurrentFactor { get; set; }
        public string LoadedWFVoltage { get; set; }
        public double WFTimeIncrement { get; set; }
        public double WFPause { get; set; }
        public int Repeats { get; set; }
        public double RefVoltage { get; set; }
        public double MaxCurrent { get; set; }
        public bool ReversePolarity { get; set; }
    }
}
