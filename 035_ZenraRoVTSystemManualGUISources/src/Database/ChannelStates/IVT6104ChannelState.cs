/*
 * Holds the settings of one VT6104 channel and of its module as plain settable properties. Each
 * channel object carries one flag per relay. The module object carries only the two bus bar swap
 * flags. Both classes just pass their name to VTChannelState and add no logic, so every flag
 * starts false until something sets it.
 */
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.ChannelStates
{
    public class VT6104ChannelState : VTChannelState, IVT6104ChannelState
    {
        public VT6104ChannelState(string name) : base(name) { }
        public bool RelayOpenHigh { get; set; }
        public bool RelayOpenLow { get; set; }
        public bool RelayTermination { get; set; }
        public bool RelayShortCircuit { get; set; }
        public bool RelayHighToVBatt { get; set; }
        public bool RelayHighToGnd { get; set; }
        public bool RelayLowToVBatt { get; set; }
        public bool RelayLowToGnd { get; set; }
        public bool RelayBusBarA { get; set; }
        public bool RelayBusBarB { get; set; }
        public bool RelayPin3 { get; set; }
        public bool RelayPin4 { get; set; }
        public bool RelayPin8 { get; set; }
        public bool RelayPin9 { get; set; }
        public bool RelayRLC0 { get; set; }
        public bool RelayRLC1 { get; set; }
        public bool RelayRLC2 { get; set; }
        public bool RelayRLC3 { get; set; }
        public bool RelayRLC4 { get; set; }
        public bool RelayRLC5 { get; set; }
        public bool RelayRLC6 { get; set; }
        public bool RelayRLC7 { get; set; }
        public bool RelayRLC8 { get; set; }
    }

    /// <summary>
    /// Module-wide state, kept apart from the per-channel relay flags above but built on the same
    /// VTChannelState base.
    /// </summary>
    public class VT6104ModuleState : VTChannelState, IVT6104ModuleState
    {
        public VT6104ModuleState(string name) : base(name) { }
        public bool RelaySwapBusBarA { get; set; }
        public bool RelaySwapBusBarB { get; set; }
    }
}
