/*
 * Per-channel state of a VT7900 channel; it adds nothing to VTChannelState beyond taking its name.
 */
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.ChannelStates
{
    public class VT7900ChannelState : VTChannelState, IVT7900ChannelState
    {
        public VT7900ChannelState(string name) : base(name) { }
    }
}
