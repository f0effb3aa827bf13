/*
 * Holds the full per-channel setting set of a VT2004 channel as settable properties with no logic:
 * stimulation flag and mode, PWM levels, waveform parameters, fixed output values and relay flags.
 * Every value starts at its type default. The two loaded waveform name strings therefore start
 * null rather than empty, so readers must allow for null.
 */
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.ChannelStates
{
    public class VT2004ChannelState : VTChannelState, IVT2004ChannelState
    {
        public VT2004ChannelState(string name) : base(name) { }
        public bool IsStimulationStarted { get; set; }
        public int StimulationMode { get; set; }
        public int CurveType { get; set; }
        public double PWMResistanceHigh { get; set; }
        public double PWMResistanceLow { get; set; }
        public double PWMVoltageHigh { get; set; }
        public double PWMVoltageLow { get; set; }
        /// <summary>
        /// Null until a voltage waveform name is stored; LoadedWFResistance below behaves the same
        /// way for resistance.
        /// </summary>
        public string LoadedWFVoltage { get; set; }
        public string LoadedWFResistance { get; set; }
        public int Repeats { get; set; }
        public double WFTimeIncrement { get; set; }
        public double WFPause { get; set; }
        public double WFFactor { get; set; }
        public double WFOffset { get; set; }
        public double WFMin { get; set; }
        public double WFMax { get; set; }
        public double WFStartDelay { get; set; }
        public int WFStartPoint { get; set; }
        public double Resistor { get; set; }
        public double Voltage { get; set; }
        public double PWMFreq { get; set; }
        public double PWMDC { get; set; }
        public double Poti { get; set; }
        public bool RelayOrgSensor { get; set; }
        public bool RelayShortCircuit { get; set; }
        public bool RelayBusBar1A { get; set; }
        public bool RelayBusBar1B { get; set; }
        public bool RelayBusBar2A { get; set; }
        public bool RelayBusBar2B { get; set; }
    }
}
