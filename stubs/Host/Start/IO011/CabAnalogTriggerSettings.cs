// Host stand-in (part 011): the IOcab's analog trigger settings.
using System;
using JaldaNex.IO.IOCab;

namespace HostStart.IO011
{
    [Serializable]
    public class CabAnalogTriggerSettings : IAnalogTriggerSettings
    {
        public bool Active { get; set; }
        public uint TriggerLevel { get; set; } = 2500;
        public VTriggerType TriggerType { get; set; } = VTriggerType.RisingEdge;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
