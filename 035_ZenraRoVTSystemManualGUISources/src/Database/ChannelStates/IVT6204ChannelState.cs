/*
 * Module-level state objects for several module types, each built from a name passed to
 * VTChannelState. Most add nothing to the base, while two preallocate or preset their values in
 * the constructor.
 */
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.ChannelStates
{
    public class VT2816ModuleState : VTChannelState, IVT2816ModuleState
    {
        public VT2816ModuleState(string name) : base(name) { }
    }

    public class VT2820ModuleState : VTChannelState, IVT2820ModuleState
    {
        public VT2820ModuleState(string name) : base(name) { }
    }

    public class VT2848ModuleState : VTChannelState, IVT2848ModuleState
    {
        public VT2848ModuleState(string name) : base(name)
        {
            // Fixed starting sizes of twelve output source slots and six thresholds, all zero
            // until set; assigning new arrays through the setters can change these lengths.
            OutputSources = new int[12];
            Thresholds = new double[6];
        }
        public int[] OutputSources { get; set; }
        public double[] Thresholds { get; set; }
    }

    public class VT7001ModuleState : VTChannelState, IVT7001ModuleState
    {
        public VT7001ModuleState(string name) : base(name)
        {
            // Starts at -1 instead of the int default 0, so a mode that was never set stays
            // distinct from mode 0.
            InterconnectionMode = -1;
        }
        public int InterconnectionMode { get; set; }
    }

    public class VT7900ModuleState : VTChannelState, IVT7900ModuleState
    {
        public VT7900ModuleState(string name) : base(name) { }
    }
}
