// Host stand-in (part 011): the IOpiggy's acquisition (cycle time in us, analog trigger level in V).
using System;
using JaldaNex.IO;
using JaldaNex.IO.IOPiggy;

namespace HostStart.IO011
{
    [Serializable]
    public class PiggyTriggerSettings : ITriggerSettings
    {
        public double AnalogTriggerLevel { get; set; } = 2.5;
        public uint CycleTime { get; set; } = 100000;
        public uint DigitalTriggerPinMask { get; set; }
        public TriggerType AnalogAcquisition { get; set; }
        public TriggerType DigitalAcquisition { get; set; }
        public TriggerType PWMAcquisition { get; set; }
        public EdgeType AnalogEdgeDetection { get; set; }
        public EdgeType DigitalEdgeDetection { get; set; }
        public double kMaxAnalogTriggerLevel { get { return 18.0; } }
        public uint kMaxCycleTime { get { return 60000000; } }
        public double kMinAnalogTriggerLevel { get { return 0; } }
        public uint kMinCycleTime { get { return 1000; } }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
