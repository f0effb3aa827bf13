/*
 * Per-channel state of a VT2516 channel as plain settable properties covering stimulation, PWM
 * levels and timing, digital output and relay flags. The constructor sets nothing, so flags start
 * false, numbers start at zero and LoadedWFBitstream starts null.
 */
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.ChannelStates
{
    public class VT2516ChannelState : VTChannelState, IVT2516ChannelState
    {
        public VT2516ChannelState(string name) : base(name) { }
        public bool IsStimulationStarted { get; set; }
        public int StimulationMode { get; set; }
        public int CurveType { get; set; }
        public double PWMVoltageLow { get; set; }
        public double PWMVoltageHigh { get; set; }
        public int Repeats { get; set; }
        /// <summary>
        /// Null until a bitstream name is stored; no empty-string default is assigned.
        /// </summary>
        public string LoadedWFBitstream { get; set; }
        public double WFPause { get; set; }
        public double WFTimeIncrement { get; set; }
        public double PWMMeasurementDuration { get; set; }
        public bool DigitalOutput { get; set; }
        public double PWMOutputFreq { get; set; }
        public double PWMOutputDC { get; set; }
        public bool RelayOrgComponent { get; set; }
        public bool RelayLoadResistor { get; set; }
        public bool RelayVBatt { get; set; }
        public bool RelayGnd { get; set; }
        public bool RelayBusBar { get; set; }
    }
}
