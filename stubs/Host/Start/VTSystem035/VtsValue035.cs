// Host stand-in for part 035: a value (system variable) of a rack channel, readable and writable.
using ZenraRo.VTSystem.Common;

namespace HostStart.VTSystem035
{
    public class VtsValue035 : IValueRead, IValueWrite
    {
        public VtsValue035(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public bool Active
        {
            get { return true; }
        }
    }
}
