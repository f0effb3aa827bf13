// Host stand-in (part 011): the IOpiggy's digital levels (input threshold in V, output hold times in s).
using System;
using JaldaNex.IO;
using JaldaNex.IO.IOPiggy;

namespace HostStart.IO011
{
    [Serializable]
    public class PiggyDigiSettings : IDigiSettings
    {
        public double InputThreshold { get; set; } = 2.5;
        public double LowHoldTime { get; set; } = 0.0001;
        public double HighHoldTime { get; set; } = 0.0001;
        public HighLevel OutputHighLevel { get; set; }
        public double kMaxDigiInputThreshold { get { return 18.0; } }
        public double kMaxDigiOutputHoldTime { get { return 1.0; } }
        public double kMinDigiInputThreshold { get { return 0.5; } }
        public double kMinDigiOutputHoldTime { get { return 0.00001; } }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
