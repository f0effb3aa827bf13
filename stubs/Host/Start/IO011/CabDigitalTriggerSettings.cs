// Host stand-in (part 011): the IOcab's digital trigger.
using System;
using JaldaNex.IO.IOCab;

namespace HostStart.IO011
{
    [Serializable]
    public class CabDigitalTriggerSettings : IDigitalTriggerSettings
    {
        public bool Active { get; set; }
        public VDigiTriggerPin TriggerPin { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
