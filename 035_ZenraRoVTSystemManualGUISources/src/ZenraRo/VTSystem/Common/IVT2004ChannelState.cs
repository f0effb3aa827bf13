// Rack contract: the state of a VT2004 channel (the rack runtime fills it, the manual GUI reads it).
namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// State of VT2004Channel as the rack runtime reports it.
    /// </summary>
    public interface IVT2004ChannelState : IChannelState
    {
        bool IsStimulationStarted { get; set; }
        int StimulationMode { get; set; }
        int CurveType { get; set; }
        double PWMResistanceHigh { get; set; }
        double PWMResistanceLow { get; set; }
        double PWMVoltageHigh { get; set; }
        double PWMVoltageLow { get; set; }
        string LoadedWFVoltage { get; set; }
        string LoadedWFResistance { get; set; }
        int Repeats { get; set; }
        double WFTimeIncrement { get; set; }
        double WFPause { get; set; }
        double WFFactor { get; set; }
        double WFOffset { get; set; }
        double WFMin { get; set; }
        double WFMax { get; set; }
        double WFStartDelay { get; set; }
        int WFStartPoint { get; set; }
        double Resistor { get; set; }
        double Voltage { get; set; }
        double PWMFreq { get; set; }
        double PWMDC { get; set; }
        double Poti { get; set; }
        bool RelayOrgSensor { get; set; }
        bool RelayShortCircuit { get; set; }
        bool RelayBusBar1A { get; set; }
        bool RelayBusBar1B { get; set; }
        bool RelayBusBar2A { get; set; }
        bool RelayBusBar2B { get; set; }
    }
}
