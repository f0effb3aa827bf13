// Host stand-in for part 035: a module of the rack configuration.
using System.Collections.Generic;
using ZenraRo.VTSystem.Common;

namespace HostStart.VTSystem035
{
    public class VtsModule035 : IModule
    {
        public VtsModule035(IChannel commonChannel)
        {
            CommonChannel = commonChannel;
        }

        public List<IChannel> Channels { get; } = new List<IChannel>();
        public IChannel CommonChannel { get; private set; }
        public bool HasUserFPGA { get; set; }
        public int HardwareVariant { get; set; }
        public bool IsOffline { get; set; }
        public List<ILabel> Labels { get; } = new List<ILabel>();

        public void AddLabel(string name, string description)
        {
            Labels.Add(new VtsLabel035(name, description));
        }

        public void ClearLabels()
        {
            Labels.Clear();
        }
    }
}
