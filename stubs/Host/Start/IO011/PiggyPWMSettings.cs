// Host stand-in (part 011): the IOpiggy's PWM output and capture (frequency in Hz, duty cycle in %, timeout in s).
using System;
using JaldaNex.IO.IOPiggy;

namespace HostStart.IO011
{
    [Serializable]
    public class PiggyPWMSettings : IPWMSettings
    {
        public double CaptureTimeout { get; set; } = 0.1;
        public double DutyCycle { get; set; } = 50;
        public double Frequency { get; set; } = 1000;
        public double kMaxCaptureTimeout { get { return 10.0; } }
        public double kMaxDutyCycle { get { return 100; } }
        public double kMaxFrequency { get { return 100000; } }
        public double kMinCaptureTimeout { get { return 0.001; } }
        public double kMinDutyCylce { get { return 0; } }
        public double kMinFrequency { get { return 1; } }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
