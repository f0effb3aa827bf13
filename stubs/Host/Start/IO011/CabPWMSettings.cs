// Host stand-in (part 011): the IOcab's PWM output.
using System;
using JaldaNex.IO.IOCab;

namespace HostStart.IO011
{
    [Serializable]
    public class CabPWMSettings : IPWMSettings
    {
        public uint DutyCycle { get; set; } = 50;
        public uint Frequency { get; set; } = 1000;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
