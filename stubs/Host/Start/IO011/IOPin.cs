// Host stand-in (part 011): a pin of an I/O device, with its function and system variable name.
using System;
using JaldaNex.IO;
using JaldaNex.IO.IOCab;

namespace HostStart.IO011
{
    /// <summary>
    /// One pin: its mode (disabled or one of the device's functions) and the name of its system variable.
    /// </summary>
    [Serializable]
    public class IOPin : IIOPin, IIOElement
    {
        public IOPin(string name, IOMode mode)
        {
            Name = name;
            Mode = mode;
        }

        public IOMode Mode { get; set; }

        public string Name { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
