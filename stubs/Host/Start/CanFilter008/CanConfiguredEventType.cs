// Host stand-in for part 008: a configured bus event type (error frames etc.) with its event mask.
using System;
using JaldaNex;

namespace HostStart.CanFilter008
{
    [Serializable]
    public class CanConfiguredEventType : CanConfiguredEvent, IConfiguredEventType
    {
        public int EventType { get; set; }

        public uint EventMask { get; set; }
    }
}
