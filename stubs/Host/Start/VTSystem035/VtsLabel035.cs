// Host stand-in for part 035: a connector label of a rack module.
using ZenraRo.VTSystem.Common;

namespace HostStart.VTSystem035
{
    public class VtsLabel035 : ILabel
    {
        public VtsLabel035(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; private set; }

        public string Description { get; set; }
    }
}
