// Host stand-in (part 011): the I/O hardware connected to the machine, a plain list the stand-in is given.
using System.Collections.Generic;
using JaldaNex.IO;

namespace HostStart.IO011
{
    public class IOHardware
    {
        /// <summary>
        /// The devices found, as standard configurations.
        /// </summary>
        public List<IConfig> Devices { get; } = new List<IConfig>();
    }
}
