// Host stand-in (part 011): the IOcab's PWM output (frequency in Hz, duty cycle in 1/100 %).
using System;
using JaldaNex.IO.IOCab;

namespace HostStart.IO011
{
    [Serializable]
    public class CabPWMSettings : IPWMSettings
    {
        public uint DutyCycle { get; set; } = 5000;
        public uint Frequency { get; set; } = 1000;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
