/*
 * Module and channel state for VT1004, plus module state for VT2004 and VT2516, as settable
 * properties on VTChannelState-derived classes. Only VT1004ModuleState does work when it is
 * constructed: it fills the Triggers collection it gets from VTChannelState with eight new
 * VTTrigger objects, so code that reads triggers by index 0 to 7 finds them there. The other
 * classes keep the type defaults (false, 0, 0.0) until something sets them.
 */
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.ChannelStates
{
    public class VT1004ModuleState : VTChannelState, IVT1004ModuleState
    {
        /// <summary>
        /// Number of triggers the constructor creates per module; changing it changes how many
        /// entries are added.
        /// </summary>
        private const int NumTriggers = 8;
        public VT1004ModuleState(string name) : base(name)
        {
            for (int i = 0; i < NumTriggers; ++i)
            {
                // Each pass adds a separate VTTrigger instance, so the eight entries share no
                // state.
                Triggers.Add(new VTTrigger());
            }
        }
        public bool RelaySwapBusBar1A { get; set; }
        public bool RelaySwapBusBar1B { get; set; }
        public bool RelaySwapBusBar2A { get; set; }
        public bool RelaySwapBusBar2B { get; set; }
    }

    public class VT2004ModuleState : VTChannelState, IVT2004ModuleState
    {
        public VT2004ModuleState(string name) : base(name) { }
        public bool RelaySwapBusBar1A { get; set; }
        public bool RelaySwapBusBar1B { get; set; }
        public bool RelaySwapBusBar2A { get; set; }
        public bool RelaySwapBusBar2B { get; set; }
    }

    public class VT2516ModuleState : VTChannelState, IVT2516ModuleState
    {
        public VT2516ModuleState(string name) : base(name) { }
        public double Threshold1To8 { get; set; }
        public double Threshold9To16 { get; set; }
        /// <summary>
        /// An int, unlike the bool relay flags in these classes, so it can hold more than an on/off
        /// state.
        /// </summary>
        public int RelayBusBarB { get; set; }
        public bool RelaySwapBusBar { get; set; }
    }

    public class VT1004ChannelState : VTChannelState, IVT1004ChannelState
    {
        public VT1004ChannelState(string name) : base(name) { }
        public int MeasurementMode { get; set; }
        public int LoadMode { get; set; }
        public double LoadControlTimeout { get; set; }
        public double PWMResolution { get; set; }
        public double PWMThreshold { get; set; }
        public double PWMMeasurementDuration { get; set; }
        public bool DoResetMinMax { get; set; }
        public int ImpedanceMode { get; set; }
        public double IntLoadResistor { get; set; }
        public double IntLoadCurrent { get; set; }
        public bool RelayOrgLoad { get; set; }
        public bool RelayShortCircuit { get; set; }
        public bool RelayIntLoadA { get; set; }
        public bool RelayIntLoadB { get; set; }
        public bool RelayBusBar1A { get; set; }
        public bool RelayBusBar1B { get; set; }
        public bool RelayBusBar2A { get; set; }
        public bool RelayBusBar2B { get; set; }
    }
}
