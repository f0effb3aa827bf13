// Host stand-in (part 011): the IOcab's capture range.
using System;
using JaldaNex.IO.IOCab;

namespace HostStart.IO011
{
    [Serializable]
    public class CabCaptureSettings : ICaptureSettings
    {
        public VCaptureRange CaptureRange { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
