/*
 * Per-channel state of a VT2816 channel: stimulation, output range, measurement mode, waveform
 * parameters, fixed voltage and ground relay flags, all as settable properties. The constructor
 * presets only CurveType.
 */
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.ChannelStates
{
    public class VT2816ChannelState : VTChannelState, IVT2816ChannelState
    {
        public VT2816ChannelState(string name) : base(name)
        {
            // Preset to -1, so a channel with no curve chosen differs from curve type 0, which is
            // the default every other int here keeps.
            CurveType = -1;
        }
        public bool IsStimulationStarted { get; set; }
        public int OutputRange { get; set; }
        public int CurveType { get; set; }
        public int StimulationMode { get; set; }
        public string LoadedWFVoltage { get; set; }
        public int MeasurementMode { get; set; }
        public double WFStartDelay { get; set; }
        public int WFStartPoint { get; set; }
        public bool DoResetMinMax { get; set; }
        public double Voltage { get; set; }
        public bool RelayGnd { get; set; }
        public bool RelayDGnd { get; set; }
        public double WFPause { get; set; }
        public double WFTimeIncrement { get; set; }
        public double WFFactor { get; set; }
        public double WFOffset { get; set; }
        public double WFMin { get; set; }
        public double WFMax { get; set; }
        public int Repeats { get; set; }
    }
}
