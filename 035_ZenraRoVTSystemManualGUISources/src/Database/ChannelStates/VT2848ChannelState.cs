/*
 * Per-channel state of a VT2848 channel as settable properties for output mode, stimulation,
 * bitstream waveform, PWM and digital output.
 */
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.ChannelStates
{
    public class VT2848ChannelState : VTChannelState, IVT2848ChannelState
    {
        public VT2848ChannelState(string name) : base(name)
        {
            // Both values start at -1, so an unset curve type or output mode is distinct from 0;
            // all other values keep their type defaults.
            CurveType = -1;
            OutputMode = -1;
        }
        
        public bool IsStimulationStarted { get; set; }
        public int OutputMode { get; set; }
        public int CurveType { get; set; }
        
        public string LoadedWFBitstream { get; set; }
        public int Repeats { get; set; }

        public double PWMMeasurementDuration { get; set; }
        public double WFStartDelay { get; set; }
        public int WFStartPoint { get; set; }
        public bool DigitalOutput { get; set; }
        public double PWMOutputFreq { get; set; }
        public double PWMOutputDC { get; set; }

        public double WFPause { get; set; }
        public double WFTimeIncrement { get; set; }
    }
}
