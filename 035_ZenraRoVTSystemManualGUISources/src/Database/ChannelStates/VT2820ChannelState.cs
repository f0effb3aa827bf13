/*
 * Per-channel state of a VT2820 channel: one general relay flag and two bus bar relay flags, all
 * false until set.
 */
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.ChannelStates
{
    public class VT2820ChannelState : VTChannelState, IVT2820ChannelState
    {
        public VT2820ChannelState(string name) : base(name) { }

        public bool Relay { get; set; }
        public bool RelayBusBarA { get; set; }
        public bool RelayBusBarB { get; set; }
    }
}
