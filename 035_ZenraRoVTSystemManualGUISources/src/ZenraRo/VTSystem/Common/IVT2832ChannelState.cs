// Rack contract: the state of a VT2832 channel (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT2832Channel as the rack runtime reports it.
    /// </summary>
    public interface IVT2832ChannelState : IChannelState
    {
        bool RowSwitch1 { get; set; }
        bool RowSwitch2 { get; set; }
        bool RowSwitch3 { get; set; }
        bool RowSwitch4 { get; set; }
        bool DirectSwitch { get; set; }
        bool IsStimulationStarted { get; set; }
        int CurveType { get; set; }
        int OutputMask { get; set; }
        string LoadedWFBitstream { get; set; }
        int Repeats { get; set; }
        double WFStartDelay { get; set; }
        int WFStartPoint { get; set; }
        double PWMOutputFreq { get; set; }
        double PWMOutputDC { get; set; }
        double WFPause { get; set; }
        double WFTimeIncrement { get; set; }
    }
}
